using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.pSystemClr.ContainerClr;
using melveLia.VidInpaintServive;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The tracker's settings page: the grid size of the features it follows and its kind, each
	/// shown when its Edit* is on; Apply hands them to the inpainting service.
	/// </summary>
	public class PropPageTrackerSettings : UserControl, ISupportInitialize, IPropertryPage
	{
		private readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, RowCount = 2 };
		private readonly KryptonLabel gridSizeLabel = new KryptonLabel { Text = "Grid size (pixels)", Anchor = AnchorStyles.Left };
		/// <summary>
		/// 16 matches mGridSize's start value, and Undo clamps the service's grid size to 4..64.
		/// </summary>
		private readonly KryptonNumericUpDown gridSizeNumericUpDown = new KryptonNumericUpDown { Minimum = 4, Maximum = 64, Value = 16, Width = 64 };
		private readonly KryptonLabel trackerTypeLabel = new KryptonLabel { Text = "Tracker", Anchor = AnchorStyles.Left };
		private readonly KryptonComboBox trackerTypeComboBox = new KryptonComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
		private int mGridSize = 16;
		private Guid mTrackerType;

		public PropPageTrackerSettings()
		{
			Text = "Tracker";
			panel.Controls.Add(gridSizeLabel, 0, 0);
			panel.Controls.Add(gridSizeNumericUpDown, 1, 0);
			panel.Controls.Add(trackerTypeLabel, 0, 1);
			panel.Controls.Add(trackerTypeComboBox, 1, 1);
			Controls.Add(panel);
			// Both rows start hidden, and the Edit* flags show them.
			EditGridSize = false;
			EditTrackerType = false;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		[Category("Linking"), DefaultValue(null)]
		public VidInpaintMediaServiceComponent VidInpaintMediaService { get; set; }

		[DefaultValue(false)]
		public bool EditGridSize
		{
			get { return gridSizeNumericUpDown.Visible; }
			set { gridSizeLabel.Visible = gridSizeNumericUpDown.Visible = value; }
		}

		[DefaultValue(false)]
		public bool EditTrackerType
		{
			get { return trackerTypeComboBox.Visible; }
			set { trackerTypeLabel.Visible = trackerTypeComboBox.Visible = value; }
		}

		private Guid SelectedTrackerType
		{
			get
			{
				CommonItem item = trackerTypeComboBox.SelectedItem as CommonItem;
				// With nothing selected the stored type counts, so an empty combo is no change.
				return item != null ? item.Key : mTrackerType;
			}
		}

		public bool Modified
		{
			get { return (int)gridSizeNumericUpDown.Value != mGridSize || SelectedTrackerType != mTrackerType; }
		}

		public bool UndoAble
		{
			// Undo brings back the values from the last Setup or Apply.
			get { return true; }
		}

		/// <summary>
		/// Shows the service's tracker settings.
		/// </summary>
		public void Setup()
		{
			if (VidInpaintMediaService == null)
				return;
			mGridSize = VidInpaintMediaService.TrackerGridSize;
			mTrackerType = VidInpaintMediaService.TrackerType;
			trackerTypeComboBox.Items.Clear();
			trackerTypeComboBox.Items.AddRange(VidInpaintMediaService.TrackerTypes);
			// Undo shows the stored values, so Setup reuses it once the items are filled.
			Undo();
		}

		public void Undo()
		{
			// The value is clamped to the box's range: a grid size of 100 shows 64, and 2 shows 4.
			gridSizeNumericUpDown.Value = Math.Max(gridSizeNumericUpDown.Minimum, Math.Min(gridSizeNumericUpDown.Maximum, mGridSize));
			// When no item has the stored key, the selection stays as it was.
			foreach (CommonItem item in trackerTypeComboBox.Items)
				if (item.Key == mTrackerType)
					trackerTypeComboBox.SelectedItem = item;
		}

		public bool Apply()
		{
			if (VidInpaintMediaService == null)
				return false;
			if (EditGridSize)
				VidInpaintMediaService.TrackerGridSize = mGridSize = (int)gridSizeNumericUpDown.Value;
			if (EditTrackerType)
				VidInpaintMediaService.TrackerType = mTrackerType = SelectedTrackerType;
			return true;
		}
	}
}
