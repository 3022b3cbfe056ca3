using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
	/// <summary>
	/// How layers are edited, kept by the inpainting service: whether a new layer starts at the
	/// time shown.
	/// </summary>
	public class PropPageEditCustomize : PropPageRows
	{
		private readonly CheckBox atCursorCheck = new CheckBox { Text = "A new layer starts at the time cursor", AutoSize = true };
		private bool mEditNewLayerAtCursor;

		public PropPageEditCustomize()
		{
			Text = "Layer";
			AddRow(null, atCursorCheck);
			// The row stays hidden until EditNewLayerAtCursor is set to true.
			ShowRow(atCursorCheck, false);
		}

		[DefaultValue(null)]
		public VidInpaintMediaServiceComponent VidInpaintMediaService { get; set; }

		[DefaultValue(false)]
		public bool EditNewLayerAtCursor
		{
			get { return mEditNewLayerAtCursor; }
			// Stores the value and shows or hides the check box along with it.
			set { ShowRow(atCursorCheck, mEditNewLayerAtCursor = value); }
		}

		public override bool Modified
		{
			get { return VidInpaintMediaService != null && atCursorCheck.Checked != VidInpaintMediaService.NewLayerAtCursor; }
		}

		public override void Setup()
		{
			if (VidInpaintMediaService != null)
				atCursorCheck.Checked = VidInpaintMediaService.NewLayerAtCursor;
		}

		public override bool Apply()
		{
			// While the row is hidden, Apply leaves the service unchanged even if the box is
			// ticked, and it still reports success.
			if (VidInpaintMediaService != null && mEditNewLayerAtCursor)
				VidInpaintMediaService.NewLayerAtCursor = atCursorCheck.Checked;
			return true;
		}
	}
}
