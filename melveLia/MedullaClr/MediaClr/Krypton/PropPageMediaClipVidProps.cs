using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The video page of media clips: the camera type (flat or spherical) and the frame packing of
	/// stereo 3D video, written as the clips' properties through the media bin (which records them
	/// in the history). With ImmediatelyApply a change is written at once.
	/// </summary>
	public class PropPageMediaClipVidProps : PropPageRows, ISupportInitialize
	{
		/// <summary>
		/// These follow the same order as the combo items below, so one index selects in both.
		/// Index 0, "Standard", writes Guid.Empty.
		/// </summary>
		private static readonly Guid[] CameraTypes = { Guid.Empty, MediaParam.CameraType_Spherical };
		private static readonly Guid[] FramePackings = { MediaParam.FramePacking_Standard, MediaParam.FramePacking_S3D_SideBySide, MediaParam.FramePacking_S3D_TopBottom };
		private readonly ComboBox cameraCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
		private readonly ComboBox packingCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
		/// <summary>
		/// These stay -1 until Setup runs, and changes before then are not applied.
		/// </summary>
		private int mCamera = -1, mPacking = -1;
		/// <summary>
		/// This is false between BeginInit and EndInit, so combo changes during that time apply
		/// nothing.
		/// </summary>
		private bool Initialized = true;

		public PropPageMediaClipVidProps()
		{
			cameraCombo.Items.AddRange(new object[] { "Standard", "Spherical (360°)" });
			packingCombo.Items.AddRange(new object[] { "2D", "3D side by side", "3D top and bottom" });
			AddRow("Camera", cameraCombo);
			AddRow("Frame packing", packingCombo);
			cameraCombo.SelectedIndexChanged += Combo_SelectedIndexChanged;
			packingCombo.SelectedIndexChanged += Combo_SelectedIndexChanged;
		}

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
			// The camera row shows if either camera flag is on.
			ShowRow(cameraCombo, EditCameraType || EditSphericalCamera);
			ShowRow(packingCombo, EditFramePacking);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MediaClip[] Clips { get; set; }

		[DefaultValue(null)]
		public MediaServiceComponent MediaService { get; set; }

		[DefaultValue(null)]
		public MedullaUndoServiceComponentClr UndoService { get; set; }

		[DefaultValue(null)]
		public MediaBinComponent MediaBin { get; set; }

		[DefaultValue(false)]
		public bool ImmediatelyApply { get; set; }

		[DefaultValue(false)]
		public bool EditCameraType { get; set; }

		[DefaultValue(false)]
		public bool EditSphericalCamera { get; set; }

		[DefaultValue(false)]
		public bool EditFramePacking { get; set; }

		/// <summary>
		/// The clips hold no eye distance of their own here; the page shows none.
		/// </summary>
		[DefaultValue(false)]
		public bool EditInterpupillaryDistance { get; set; }

		private static int IndexOf(Guid[] values, MediaClip clip, Guid key)
		{
			object value;
			// A missing property, a non-Guid value or an unknown Guid gives index 0, because
			// Array.IndexOf's -1 is raised to 0.
			if (clip != null && clip.TryGetProperty(key, out value) && value is Guid)
				return Math.Max(0, Array.IndexOf(values, (Guid)value));
			return 0;
		}

		public override bool Modified
		{
			get { return cameraCombo.SelectedIndex != mCamera || packingCombo.SelectedIndex != mPacking; }
		}

		public override void Setup()
		{
			// The first clip stands for all of them. With no clips, both combos show their first
			// item.
			MediaClip first = Clips != null && Clips.Length > 0 ? Clips[0] : null;
			mCamera = IndexOf(CameraTypes, first, MediaClip.Property_CameraType);
			mPacking = IndexOf(FramePackings, first, MediaClip.Property_FramePacking);
			cameraCombo.SelectedIndex = mCamera;
			packingCombo.SelectedIndex = mPacking;
		}

		public override bool Apply()
		{
			if (Clips == null || MediaBin == null)
				return false;
			// Only changed combos are written, and an empty selection (-1) never is. The last
			// argument is true only with a linked undo service.
			if (cameraCombo.SelectedIndex != mCamera && cameraCombo.SelectedIndex >= 0)
				MediaBin.SetProperty(Clips, MediaClip.Property_CameraType, CameraTypes[cameraCombo.SelectedIndex], true, UndoService != null);
			if (packingCombo.SelectedIndex != mPacking && packingCombo.SelectedIndex >= 0)
				MediaBin.SetProperty(Clips, MediaClip.Property_FramePacking, FramePackings[packingCombo.SelectedIndex], true, UndoService != null);
			// The written values become the baseline, so Modified reads false after Apply.
			mCamera = cameraCombo.SelectedIndex;
			mPacking = packingCombo.SelectedIndex;
			// The clip shown opens again, so that its stream has the properties set.
			if (MediaService != null)
				foreach (MediaClip clip in Clips)
					if (MediaService.IsClipLoaded(clip))
						MediaService.OpenFromFileName(clip);
			return true;
		}

		private void Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Initialized && ImmediatelyApply && mCamera >= 0 && Modified)
				Apply();
		}
	}
}
