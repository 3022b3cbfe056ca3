/*
 * Shows the camera intrinsic presets of a linked presets component as rows with a name and two
 * apertures in degrees, and lets the user rename presets in place. Setting the service property
 * subscribes to its Modified event, and each change, or EndInit, rebuilds the rows through
 * BulidItems and then resizes the name column. A counter shared by the rebuild and the event
 * handlers keeps selection and Modified notifications quiet while rows are rebuilt. Protected
 * names are greyed out, and an accepted label edit renames the preset through the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.SDK.CameraCalibrationClr;
using melveLia.SDK.CameraCalibrationClr.Service;

namespace melveLia.Calib.Krypton
{
	/// <summary>
	/// ListView for <see cref="CameraIntrinsic"/>.
	/// </summary>
	public partial class IntrinsicPresetListViewControl : UserControl, ISupportInitialize
	{
		#region Construction

		/// <summary>
		/// True outside a BeginInit/EndInit pair; while false, setting the service does not build
		/// rows.
		/// </summary>
		private bool Initialized = true;

		public IntrinsicPresetListViewControl()
		{
			InitializeComponent();
			PrvInit();
		}

		private void PrvInit()
		{
			this.nameColumnHeader.Text = Localize.Txt_Status_Name_7422BD323035441BA283237680AD7490;
			this.angularApertureColumnHeader.Text = Localize.Txt_Status_AngularAperture_2DEFF8D7D317489CA61AACB2822B1571;
			this.angularApertureUndistortColumnHeader.Text = Localize.Txt_Status_UndistortAngularAperture_4AEC0ABE88CD4E57825AF19F0A1DF343;
		}

		private void PrvDispose()
		{
			SelectionChanged = null;
			// Going through the property setter detaches the Modified handler before the service
			// reference is dropped.
			IntrinsicPresetService = null;
		}

		public void BeginInit()
		{
			this.Initialized = false;
		}

		public void EndInit()
		{
			this.Initialized = true;
			// Rows skipped while the service was assigned during initialization are built here.
			BulidItems();
			RelayoutColumns();
		}
		#endregion

		#region Events

		/// <summary>
		/// Event if the selection changed.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Raises the <see cref="SelectionChanged"/> event.
		/// </summary>
		/// <param name="e">Event argument.</param>
		public virtual void OnSelectionChanged(EventArgs e)
		{
			EventHandler handler = this.SelectionChanged;
			if ( handler != null )
				handler(this, e);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="CameraIntrinsicPresetsComponent"/>.
		/// </summary>
		[Category("Linking")]
		public CameraIntrinsicPresetsComponent IntrinsicPresetService
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.mIntrinsicPresetService;
			}
			set 
			{
				// Assigning the same service again does nothing, so the handler is never attached
				// twice.
				if ( this.mIntrinsicPresetService != value )
				{
					if ( this.mIntrinsicPresetService != null )
						this.mIntrinsicPresetService.Modified -= new EventHandler(mIntrinsicPresetService_Modified);
					this.mIntrinsicPresetService = value;
					if ( this.mIntrinsicPresetService != null )
						this.mIntrinsicPresetService.Modified += new EventHandler(mIntrinsicPresetService_Modified);
					if ( this.Initialized )
					{
						BulidItems();
						RelayoutColumns();
					}
				}
			}
		}

		private void mIntrinsicPresetService_Modified(object sender, EventArgs e)
		{
			// Skipped while a rebuild is running (count above zero) so the list is not rebuilt
			// re-entrantly.
			if ( this.Initialized )
				if ( !this.DesignMode )
					if ( this.DisableNotifyCount == 0 )
					{
						BulidItems();
						RelayoutColumns();
					}
		}

		/// <summary>
		/// Returns the list of currently selected indices.
		/// </summary>
		[Browsable(false)]
		public IList<int> SelectedIndices 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ 
				// A new list is returned, so callers get a copy that later selection changes do
				// not alter.
				List<int> r = new List<int>();
				foreach ( int index in this.listView.SelectedIndices )
					if ( index >= 0 )
						r.Add(index);
				return r;
			}
		}		
		#endregion

		#region Private Methods

		private ListViewItem MakeLVItem(CameraIntrinsic cam)
		{
			ListViewItem r = new ListViewItem(cam.Text);
			r.Tag = cam;
			// Protected presets are drawn gray; BeforeLabelEdit also refuses to edit them.
			if ( this.IntrinsicPresetService.ProtectedNames.Contains(cam.Text) )
				r.ForeColor = Color.Gray;
			// Converts the aperture from radians to degrees with one decimal, e.g. 1.0 gives
			// 180/3.1415 ≈ 57.3°.
			r.SubItems.Add(string.Format("{0:0.0}°", cam.AngularAperture * 180f / 3.1415f));
			r.SubItems.Add(string.Format("{0:0.0}°", cam.AngularApertureUndistort * 180f / 3.1415f));
			return r;
		}

		private void BulidItems()
		{
			this.listView.BeginUpdate();
			// Raised for the whole rebuild so removals and inserts do not raise SelectionChanged.
			this.DisableNotifyCount++;
			if ( this.IntrinsicPresetService == null || this.IntrinsicPresetService.Intrinsics.Count == 0 )
			{
				listView.Items.Clear();
			} else
			{
				int i = 0;
				for ( ; i < this.IntrinsicPresetService.Intrinsics.Count; i++ )
				{
					if ( listView.Items.Count <= i )
					{
						listView.Items.Insert(i, MakeLVItem(this.IntrinsicPresetService.Intrinsics[i]));
					} else
					{
						CameraIntrinsic cam = (CameraIntrinsic)listView.Items[i].Tag;
						// Items are matched by position and name: with service A,B and rows A,C, B
						// is inserted at 1 giving A,B,C, and the trailing C is removed after the
						// loop.
						if ( cam.Text != this.IntrinsicPresetService.Intrinsics[i].Text )
						{
							listView.Items.Insert(i, MakeLVItem(this.IntrinsicPresetService.Intrinsics[i]));
						}
					}
				}
				// After the loop i equals the service count, so every row past it is dropped from
				// the end.
				while ( listView.Items.Count > i )
				{
					listView.Items.RemoveAt(listView.Items.Count - 1);
				}
			}
			this.DisableNotifyCount--;
			this.listView.EndUpdate();
		}

		private void RelayoutColumns()
		{
			// Only the name column is fitted to its content; the aperture columns keep their
			// width.
			this.nameColumnHeader.AutoResize(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
		}
		
		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selection changes during initialization, a rebuild or in the designer are not
			// forwarded.
			if ( this.Initialized )
				if ( this.DisableNotifyCount == 0 )
					if ( this.DesignMode == false ) 
					{
						OnSelectionChanged(EventArgs.Empty);
					}
		}
		
		private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			if ( this.IntrinsicPresetService == null )
			{
				e.CancelEdit = true;
				return;
			}
			// e.Item is the row index, so the check uses the row's current text.
			if ( this.IntrinsicPresetService.ProtectedNames.Contains(this.listView.Items[e.Item].Text) )
			{
				e.CancelEdit = true;
				return;
			}
		}
		
		private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// An empty or cancelled label keeps the old name.
			if ( e.Label == null || e.Label == "" )
			{
				e.CancelEdit = true;
				return;
			}
			if ( this.IntrinsicPresetService.ProtectedNames.Contains(e.Label) )
			{
				e.CancelEdit = true;
				return;
			}
			// Renaming to a name another preset already uses is refused, so names stay unique.
			if ( this.IntrinsicPresetService.Names.Contains(e.Label) )
			{
				e.CancelEdit = true;
				return;
			}
			CameraIntrinsic cam = (CameraIntrinsic)listView.Items[e.Item].Tag;
			string oldName = cam.Text;
			cam.Text = e.Label;
			this.listView.Items[e.Item].Tag = cam;
			// The old name is captured before the tag's text changes so the service can find the
			// preset.
			this.IntrinsicPresetService.Rename(oldName, e.Label);
			RelayoutColumns();
		}
		#endregion
		
		/// <summary>
		/// Greater than zero while BulidItems runs; the event handlers check for zero.
		/// </summary>
		private int DisableNotifyCount;
		private CameraIntrinsicPresetsComponent mIntrinsicPresetService;
	}
}
