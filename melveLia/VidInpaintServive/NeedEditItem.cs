using System;
using System.Drawing;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// A place in the source media that still needs editing: a clip, a time in it, and the boxes
	/// that a detector found there.
	/// </summary>
	public class NeedEditItem
	{
		public Guid ClipID;
		public TimeCode TC;
		public ClassificationBox[] ClassificationBoxes;

		public NeedEditItem(Guid clipID, TimeCode tc)
		{
			ClipID = clipID;
			TC = tc;
		}
	}

	/// <summary>
	/// A detected object: its class and its box in the frame.
	/// </summary>
	public class ClassificationBox
	{
		public int ClassID;
		public RectangleF Bounds;
	}
}
