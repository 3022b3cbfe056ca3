using System;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A value editor whose value may change over the media time: either one value for all times
	/// (time invariant) or keyframes. The keyframe calls take a value set holding the time range
	/// (TimeBounds.WriteTo); ModifyCount changes whenever the value read may have changed.
	/// </summary>
	public interface IMediaKeyframeInstantEditorService
	{
		bool TimeInvariant { get; set; }

		uint ModifyCount { get; }

		/// <summary>
		/// ValueStatusParam_True when the range holds keyframes, _False when not, _Ambivalent when
		/// only some of the values edited hold some.
		/// </summary>
		void ContainsKeyframes(ValueSet bounds, out Guid status);

		/// <summary>
		/// Adds keyframes at the start and end of the range, each with the value at its time.
		/// </summary>
		void AddKeyframes(ValueSet bounds);

		void DeleteKeyframes(ValueSet bounds);
	}
}

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// A control that shows and edits a keyframed value.
	/// </summary>
	public interface IInstantKeyframeControl
	{
		bool Enabled { get; set; }

		void Update();
	}

	/// <summary>
	/// A value of a parameter group that its header can reset to the value's neutral one;
	/// Neutralized tells whether it is there, and the element tells its manager when that changes.
	/// </summary>
	public interface IInstantKeyframeElement
	{
		TripleBoolean Neutralized { get; }

		void Register(IInstantManager manager);

		void Unregister(IInstantManager manager);

		void Reset();
	}

	/// <summary>
	/// Keeps the elements registered with it; TouchState tells it an element's state changed.
	/// </summary>
	public interface IInstantManager
	{
		void TouchState();
	}
}
