using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Calib.Krypton {
	public class EmbeddedPlayerControl : UserControl 	{
		private System.ComponentModel.IContainer components = null;
		
		
		public EmbeddedPlayerControl() {
			InitializeComponent();
			this.frameView.DrawBitmap = new FrameViewControl.DrawBitmapCall(DrawBitmap);
			}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
					components.Dispose();
					}
			base.Dispose(disposing);
			}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.frameView = new FrameViewControl();
			this.mediaProperty = new MediaPropertyComponent(this.components);
			this.mediaService = new MediaServiceComponent(this.components);
			this.mediaPlayback = new MediaPlaybackComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).BeginInit();
			this.SuspendLayout();
			// 
			// frameView
			// 
			this.frameView.AllowDrop = true;
			this.frameView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.frameView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameView.ForeColor = System.Drawing.Color.White;
			this.frameView.Location = new System.Drawing.Point(0, 0);
			this.frameView.MediaProperty = this.mediaProperty;
			this.frameView.MediaService = this.mediaService;
			this.frameView.Name = "frameView";
			this.frameView.Size = new System.Drawing.Size(232, 150);
			this.frameView.TabIndex = 0;
			this.frameView.Click += new System.EventHandler(this.frameView_Click);
			// 
			// mediaProperty
			// 
			this.mediaProperty.MediaService = this.mediaService;
			// 
			// mediaPlayback
			// 
			this.mediaPlayback.MediaPropertyService = this.mediaProperty;
			// 
			// EmbeddedPlayerControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.frameView);
			this.Name = "EmbeddedPlayerControl";
			this.Size = new System.Drawing.Size(232, 150);
			((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).EndInit();
			this.ResumeLayout(false);

			}
		
		private FrameViewControl frameView;
		
		private string mFileName;
		[CategoryAttribute("Media")]
		[DefaultValue(typeof(string), "")]
		public string FileName {
			get { return mFileName; }
			set { if (mFileName!=value) {
					mFileName=value;
					}
				}
			}
		
		public bool Playing { get { return this.mediaPlayback.Playing; } }
		
		public void Open(string fileName) {
			FileName = fileName;
			this.mediaService.OpenFromPath(FileName);
			}
		
		public void Close() {
			FileName = "";
			this.mediaService.Close();
			}
		 
		private MediaPropertyComponent mediaProperty;
		private MediaServiceComponent mediaService;
		private MediaPlaybackComponent mediaPlayback;
		
		public void PerformAutoSize() {
			if (this.mediaProperty.Online && this.mediaProperty.VideoStreamInf!=null) {
				Size sz = this.mediaProperty.VideoStreamInf.Size;
				this.Size = new Size(sz.Width, sz.Height+20);
				}
			}
		
		public void Play() {
			if (!Playing && this.mediaService.Media==null) {
				this.mediaService.OpenFromPath(FileName);
				}
			this.mediaPlayback.Play();
			}

		public void Stop() {
			this.mediaPlayback.Stop();
			}
		
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if (this.mediaService.Media==null && !string.IsNullOrEmpty(FileName)) {
					this.mediaService.OpenFromPath(FileName);
				}
			}
		
		private void frameView_Click(object sender, EventArgs e) {
			if (Playing) {
					Stop();
					}
				else {
					Play();
					}
			this.frameView.Invalidate();
			}
		
		
		private void DrawBitmap(FrameViewControl.DrawBitmapParam view) {
			view.DrawBitmap();

			if (!Playing) {
				using (StringFormat sf = new StringFormat()) {
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
						using (Font f = new Font(FontFamily.GenericSansSerif, 10.0f, FontStyle.Bold)) {
							int rheight = 10+f.Height;
							Rectangle rfill = new Rectangle(view.BitmapBounds.Left, view.BitmapBounds.Top+view.BitmapBounds.Height/2-rheight/2, view.BitmapBounds.Width, rheight);
							using (Brush b1 = new SolidBrush(Color.FromArgb(160, Color.Black))) {
								view.G.FillRectangle(b1, view.BitmapBounds);
								}
					using (Brush b2 = new SolidBrush(Color.FromArgb(60, Color.Black))) {
								view.G.FillRectangle(b2, rfill);
								}

							view.G.DrawString(Localize.Txt_Button_ClickToPlay_19575239BB4D4EE88F14C8837F6B428C, f, Brushes.White, rfill, sf);
							}
						}
				}
				else {
				Rectangle rclip = new Rectangle(view.BitmapBounds.Left, view.BitmapBounds.Bottom, view.BitmapBounds.Width, 10);
				
				if (rclip.Y+rclip.Height>this.Height)
					rclip.Y = this.Height- rclip.Height;
				
				using (Brush b1 = new SolidBrush(Color.FromArgb(80, Color.DimGray))) {
					view.G.FillRectangle(b1, rclip);
				}
				
				
				double progress = (this.mediaProperty.MediaTime -this.mediaProperty.MediaCutInTime) / System.Math.Max(1, this.mediaProperty.MediaCutOutTime - this.mediaProperty.MediaCutInTime);
				Rectangle rfill = new Rectangle(rclip.Left+4, rclip.Top+3, (int)((rclip.Width-8)*progress), 4);
				
					using (Brush b2 = new SolidBrush(Color.FromArgb(80, Color.Gold))) {
						view.G.FillRectangle(b2, rfill);
						}
				
				}
			}
		}
}
