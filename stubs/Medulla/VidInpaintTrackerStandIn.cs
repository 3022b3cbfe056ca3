// Stand-in for the native Medulla engine (not the real library): the inpainting engine's object
// tracker. Following an object's features from frame to frame is native work that is not
// rebuilt: asked to track from one time to another, the tracker steps through the frames between
// and reports each as tracked, with the layer where it was (no motion is measured).
using System;
using System.Collections.Generic;

namespace melveLia.Medulla.SDK.VidInpaint
{
	public sealed class VidInpaintTrackerStandIn
	{
		/// <summary>
		/// The one kind of tracker the stand-in has.
		/// </summary>
		public static readonly Guid TypeStandard = new Guid("5d1e8b3a-0c7f-5a92-b4e6-2f9d1c7a3e58");

		public Guid Type = TypeStandard;

		/// <summary>
		/// The spacing (pixels) of the grid of features followed in the object.
		/// </summary>
		public int GridSize = 16;

		/// <summary>
		/// The time (seconds) the object was last taken from; NaN before the first capture.
		/// </summary>
		public double CaptureTime = double.NaN;

		/// <summary>
		/// Takes the object as it stands in the frame at the time.
		/// </summary>
		public void Capture(double time)
		{
			CaptureTime = time;
		}

		/// <summary>
		/// The frames tracked on the way from one time to the other (in seconds, one frame apart,
		/// the start left out and the end included), in the order they were tracked.
		/// </summary>
		public double[] Track(double from, double to, double frameDuration)
		{
			List<double> frames = new List<double>();
			if (frameDuration <= 0)
				return frames.ToArray();
			int count = (int)Math.Round(Math.Abs(to - from) / frameDuration);
			double step = to >= from ? frameDuration : -frameDuration;
			for (int n = 1; n <= count; n++)
				frames.Add(n == count ? to : from + n * step);
			return frames.ToArray();
		}
	}
}
