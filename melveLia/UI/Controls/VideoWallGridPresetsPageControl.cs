/*
 * Wraps one VideoWallGridPresetsControl that fills this user control, forwarding properties and
 * methods to it unchanged. Its SelectedGridChanged and LoadImage events are re-raised with this
 * control as sender, and its DoubleClick becomes this control's own DoubleClick. The View setter
 * picks between two image sizes kept here. On disposal, the inner selection is cleared and all
 * subscribers are dropped.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.UI.Picture;
using melveLia.UI.Video;

namespace melveLia.UI.Controls
{
	public class VideoWallGridPresetsPageControl : UserControl
	{
		#region Members
		private IContainer components;
		private VideoWallGridPresetsControl videoWallGridPresets;
		/// <summary>
		/// This default equals the ImageSize set in InitializeComponent, so the initial view and
		/// LargeImageSize agree until one of them is changed.
		/// </summary>
		private System.Drawing.Size mLargeImageSize = new Size(120, 110);
		private System.Drawing.Size mSmallImageSize = new Size(80, 60);
		#endregion
		#region Initialization
		public VideoWallGridPresetsPageControl()
		{
			InitializeComponent();
			Disposed += VideoWallGridPresetsPageControl_Disposed;
		}
		private void VideoWallGridPresetsPageControl_Disposed(object sender, EventArgs e)
		{
			// The handler unsubscribes itself, so it runs at most once per instance.
			Disposed -= VideoWallGridPresetsPageControl_Disposed;
			// The selection is cleared before the handler fields are nulled. If the inner control
			// raises SelectedGridChanged for this change, current subscribers still receive it.
			videoWallGridPresets.SelectedGrid = null;
			mSelectedGridChanged = null;
			mLoadImageEvent = null;
		}
		#endregion
		#region Overrides
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion
		#region Events
		[Category("Grid")]
		public event EventHandler SelectedGridChanged
		{
			// Add and remove lock on this instance, so concurrent subscriptions cannot lose a
			// delegate from the combined field.
			add { lock (this) mSelectedGridChanged += value; }
			remove { lock (this) mSelectedGridChanged -= value; }
		}
		[Category("Grid")]
		public event EventHandler<ImageLoadEventArgs> LoadImage
		{
			add { lock (this) mLoadImageEvent += value; }
			remove { lock (this) mLoadImageEvent -= value; }
		}
		#endregion
		#region Properties
		[Category("Grid")]
		public VideoWallGridCollection Grids
		{ 
			get { return videoWallGridPresets.Grids; }
		}
		[Category("Grid"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VideoWallGrid SelectedGrid
		{
			get { return videoWallGridPresets.SelectedGrid; }
			set { videoWallGridPresets.SelectedGrid = value; }
		}
		[Category("Grid")]
		public Size LargeImageSize
		{
			get { return mLargeImageSize; }
			// Setting LargeImageSize or SmallImageSize does not touch the inner ImageSize; the new
			// size applies only the next time View is assigned.
			set { mLargeImageSize = value; }
		}
		[Category("Grid")]
		public Size SmallImageSize
		{
			get { return mSmallImageSize; }
			set { mSmallImageSize = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public View View
		{
			get { return videoWallGridPresets.View; }
			set 
			{ 
				videoWallGridPresets.View = value;
				// The switch reads View back from the inner control, so the image size follows the
				// value it actually holds. Only SmallIcon gets SmallImageSize; every other View
				// gets LargeImageSize. For example, List gives 120x110 with the defaults.
				switch (videoWallGridPresets.View)
				{
					case View.SmallIcon:
					{
						videoWallGridPresets.ImageSize = SmallImageSize;
					}
					break;
					default:
					{
						videoWallGridPresets.ImageSize = LargeImageSize;
					}
					break;
				}
			} 
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RootNodeText
		{
			get { return videoWallGridPresets.RootNodeText; }
			set { videoWallGridPresets.RootNodeText = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MosaicText
		{
			get { return videoWallGridPresets.MosaicText; }
			set { videoWallGridPresets.MosaicText = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CanvasText
		{
			get { return videoWallGridPresets.CanvasText; }
			set { videoWallGridPresets.CanvasText = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BoardText
		{
			get { return videoWallGridPresets.BoardText; }
			set { videoWallGridPresets.BoardText = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ClassicText
		{
			get { return videoWallGridPresets.ClassicText; }
			set { videoWallGridPresets.ClassicText = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string InlayText
		{
			get { return videoWallGridPresets.InlayText; }
			set { videoWallGridPresets.InlayText = value; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BorderText
		{
			get { return videoWallGridPresets.BorderText; }
			set { videoWallGridPresets.BorderText = value; }
		}
		#endregion
		#region Methods
		public void CreatePresets()
		{
			videoWallGridPresets.CreatePresets();
		}
		/// <summary>
		/// BeginUpdate and EndUpdate are passed straight through; any pairing or nesting rules are
		/// those of the inner control.
		/// </summary>
		public void BeginUpdate()
		{
			videoWallGridPresets.BeginUpdate();
		}
		public void EndUpdate()
		{
			videoWallGridPresets.EndUpdate();
		}
		public void AddPuzzelDefinition(string type, StringCollection maskFileNames, Size[] pixSizes, string category, string name, SizeF kerning, Size grid, 
			Padding border, Size[] cells)
		{
			// All nine arguments are forwarded as given, with no checks made here.
			videoWallGridPresets.AddPuzzelDefinition(type, maskFileNames, pixSizes, category, name, kerning, grid, border, cells);
		}
		#endregion
		#region Eventhandler
		private void videoWallGridPresets_SelectedGridChanged(object sender, EventArgs e)
		{
			// With no subscribers, the event is dropped. Otherwise the sender is replaced by this
			// control, so listeners never see the inner control.
			if (mSelectedGridChanged != null)
				mSelectedGridChanged(this, e);
		}
		private void videoWallGridPresets_DoubleClick(object sender, EventArgs e)
		{
			// OnDoubleClick raises this control's DoubleClick event, so hosts can subscribe to the
			// page control directly.
			OnDoubleClick(e);
		}
		private void videoWallGridPresets_LoadImage(object sender, ImageLoadEventArgs e)
		{
			// Passes the same ImageLoadEventArgs instance, so anything a subscriber sets on it is
			// visible to the inner control after the call.
			if (mLoadImageEvent != null)
				mLoadImageEvent(this, e);
		}
		#endregion
		#region Event fields
		private EventHandler mSelectedGridChanged;
		private EventHandler<ImageLoadEventArgs> mLoadImageEvent;
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Docks the inner control to fill this one and subscribes the three forwarding handlers
		/// above; disposal unsubscribes none of them.
		/// </summary>
		private void InitializeComponent()
		{
			this.videoWallGridPresets = new VideoWallGridPresetsControl();
			this.SuspendLayout();
			// 
			// videoWallGridPresets
			// 
			this.videoWallGridPresets.CustomizeGridCellSize = new System.Drawing.Size(10, 10);
			this.videoWallGridPresets.CustomizeGridControlSize = new System.Drawing.Size(260, 260);
			this.videoWallGridPresets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.videoWallGridPresets.ImageSize = new System.Drawing.Size(120, 110);
			this.videoWallGridPresets.Location = new System.Drawing.Point(0, 0);
			this.videoWallGridPresets.Name = "videoWallGridPresets";
			this.videoWallGridPresets.Size = new System.Drawing.Size(490, 265);
			this.videoWallGridPresets.TabIndex = 0;
			this.videoWallGridPresets.DoubleClick += new System.EventHandler(this.videoWallGridPresets_DoubleClick);
			this.videoWallGridPresets.LoadImage += new System.EventHandler<melveLia.UI.Picture.ImageLoadEventArgs>(this.videoWallGridPresets_LoadImage);
			this.videoWallGridPresets.SelectedGridChanged += new System.EventHandler(this.videoWallGridPresets_SelectedGridChanged);
			// 
			// VideoWallGridPresetsPageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.videoWallGridPresets);
			this.Name = "VideoWallGridPresetsPageControl";
			this.Size = new System.Drawing.Size(490, 265);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
