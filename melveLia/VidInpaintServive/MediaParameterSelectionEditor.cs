using System;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	using Medulla = melveLia.MedullaClr.Medulla;
	/// <summary>
	/// The value editor of one parameter of the selected layers at the time shown: it holds the
	/// value they share (none when they differ), writes to those not locked, and edits their
	/// keyframes of the parameter in a time range (the value set's TimeBounds).
	/// </summary>
	public class MediaParameterSelectionEditor : ValueEditor, IMediaKeyframeInstantEditorService
	{
		private readonly VidInpaintMediaServiceComponent Service;

		internal MediaParameterSelectionEditor(VidInpaintMediaServiceComponent service, Guid paramID)
		{
			Service = service;
			ParamID = paramID;
		}

		public Guid ParamID { get; private set; }

		protected override Guid ValueType
		{
			get
			{
				byte[] bytes;
				return Service.GetSelectionValue(ParamID, out bytes);
			}
		}

		protected override byte[] GetBytes()
		{
			byte[] bytes;
			Service.GetSelectionValue(ParamID, out bytes);
			return bytes;
		}

		protected override void SetBytes(Guid dataType, byte[] bytes)
		{
			Service.SetSelectionValue(ParamID, dataType, bytes);
		}

		/// <summary>
		/// True while no selected layer has keyframes of the parameter; setting it keeps the value
		/// shown, for all times or as a keyframe at the time shown.
		/// </summary>
		public bool TimeInvariant
		{
			get { return Service.GetSelectionTimeInvariant(ParamID); }
			set { Service.SetSelectionTimeInvariant(ParamID, value); }
		}

		public uint ModifyCount
		{
			get { return Service.EffectParamModifiedCounter; }
		}

		internal static TimeBounds BoundsOf(ValueSet vs)
		{
			TimeBounds bounds = TimeBounds.Disabled;
			if (bounds.ReadFrom(vs) != 0)
				throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "vs");
			return bounds;
		}

		public void ContainsKeyframes(ValueSet bounds, out Guid status)
		{
			status = Service.SelectionContainsKeyframes(ParamID, BoundsOf(bounds));
		}

		public void AddKeyframes(ValueSet bounds)
		{
			Service.SelectionAddKeyframes(ParamID, BoundsOf(bounds));
		}

		public void DeleteKeyframes(ValueSet bounds)
		{
			Service.SelectionDeleteKeyframes(ParamID, BoundsOf(bounds));
		}

		/// <summary>
		/// Changes the keyframes in the range by the value set's EvaluateValue_Mul, _Add, _Min and
		/// _Max.
		/// </summary>
		public void EvalKeyframeValue(ValueSet vs)
		{
			Service.SelectionEvalKeyframeValue(ParamID, vs);
		}
	}
}
