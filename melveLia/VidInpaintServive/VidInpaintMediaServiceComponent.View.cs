using System;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// How the frame is shown: the split screen mode (source, result, result with the unedited
	/// layers, only the mask) and whether a selected layer is being looked at.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private Guid mDisplayMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
		private bool mSelectedLayerViewMode;

		public event EventHandler DisplayModeChanged;
		public event EventHandler ViewModeChanged;

		/// <summary>
		/// The split screen mode (MediaParam's or VidInpaintParam's MediaSplitscreenValue_*).
		/// </summary>
		[Browsable(false)]
		public Guid DisplayMode
		{
			get { return mDisplayMode; }
			set
			{
				if (mDisplayMode == value)
					return;
				mDisplayMode = value;
				if (DisplayModeChanged != null)
					DisplayModeChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// True while the pointer rests on a selected layer of the still frame.
		/// </summary>
		[Browsable(false)]
		public bool SelectedLayerViewMode
		{
			get { return mSelectedLayerViewMode; }
		}

		/// <summary>
		/// Tells whether a selected layer is being looked at; ViewModeChanged is raised when that
		/// changes.
		/// </summary>
		public void ChooseViewMode(bool selectedVisibleLayer)
		{
			if (mSelectedLayerViewMode == selectedVisibleLayer)
				return;
			mSelectedLayerViewMode = selectedVisibleLayer;
			if (ViewModeChanged != null)
				ViewModeChanged(this, EventArgs.Empty);
		}
	}
}
