using System;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// A layer of the inpainting unit as the views read it: its id, group, mix mode, time range,
	/// the class a detector gave it (0 for one drawn by hand) and its states.
	/// </summary>
	public class LayerDesciption
	{
		public Guid LayerID;
		public Guid LayerGroupID;
		public LayerMixModeType MixMode;
		public TimeBounds LayerRange;
		public Guid ClassificationID;
		public float Probability;
		public bool Enabled;
		public bool Locked;
		public bool Visible;
		public bool Selected;
		/// <summary>
		/// True for the head layer of a group.
		/// </summary>
		public bool Group;
		public int ShapeCount;
		public float MaskBoldSize;

		/// <summary>
		/// True when what may change along the time is the same in both.
		/// </summary>
		public static bool TimevariantEqual(LayerDesciption a, LayerDesciption b)
		{
			return a.MaskBoldSize == b.MaskBoldSize && a.Visible == b.Visible && a.ShapeCount == b.ShapeCount;
		}
	}

	/// <summary>
	/// What a new layer starts with.
	/// </summary>
	public struct AddLayerParams
	{
		public LayerMixModeType LayerMixMode;
		/// <summary>
		/// Disabled for the whole clip.
		/// </summary>
		public TimeBounds LayerRange;
		public Guid ClassificationID;
		public float Probability;
		public SelectBehavierType Select;

		public static AddLayerParams DefaultPaint
		{
			get { return new AddLayerParams { LayerMixMode = LayerMixModeType.Paint, LayerRange = TimeBounds.Disabled }; }
		}

		public static AddLayerParams DefaultProtection
		{
			get { return new AddLayerParams { LayerMixMode = LayerMixModeType.Occlusion, LayerRange = TimeBounds.Disabled }; }
		}
	}

	/// <summary>
	/// The content of a clip at one time and event: its mask and exclude layers, keyframes and
	/// duration, counted apart for the layers a detector added (AI) and those drawn by hand.
	/// </summary>
	public class ContentRecord
	{
		public DateTime Time;
		public Guid Event;
		public ContentRecordOwner Manual;
		public ContentRecordOwner AI;
	}
}
