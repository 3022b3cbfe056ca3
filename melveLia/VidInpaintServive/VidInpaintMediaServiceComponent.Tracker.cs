using System;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// Moving the tracker along the clip: the engine's tracker follows the tracked layer's object
	/// through the frames on the way, and the layer's orientation it reports for each frame is
	/// kept as a keyframe there (in the tracking's orientation recording).
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private VidInpaintTrackerStandIn mTracker;

		private VidInpaintTrackerStandIn Tracker
		{
			get { return mTracker ?? (mTracker = new VidInpaintTrackerStandIn()); }
		}

		/// <summary>
		/// The kinds of tracker the engine offers, each under its id (Key).
		/// </summary>
		public melveLia.pSystemClr.ContainerClr.CommonItem[] TrackerTypes
		{
			get { return new[] { new melveLia.pSystemClr.ContainerClr.CommonItem("Standard", VidInpaintTrackerStandIn.TypeStandard, null) }; }
		}

		[System.ComponentModel.Browsable(false)]
		public Guid TrackerType
		{
			get { return Tracker.Type; }
			set { Tracker.Type = value; }
		}

		/// <summary>
		/// The spacing (pixels) of the grid of features the tracker follows.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int TrackerGridSize
		{
			get { return Tracker.GridSize; }
			set { Tracker.GridSize = value; }
		}

		/// <summary>
		/// Tracks the layer from the time shown to the time (a frame time), which is then shown;
		/// with recapture the object is first taken again at the time shown. False when the tracker
		/// does not run or tracked no frame.
		/// </summary>
		public bool TrackTo(TimeCode tc, bool recapture)
		{
			var l = TrackingActivated ? FindCurrentLayer(TrackingLayerID) : null;
			if (l == null)
				return false;
			double from = CurrentTime;
			if (recapture || double.IsNaN(Tracker.CaptureTime))
				Tracker.Capture(from);
			float[] orientation = InterpolateOrientation(l, from).ToArray();
			double[] frames = Tracker.Track(from, tc.Time, mMediaProperty.FrameDuration.ToDouble());
			foreach (double time in frames)
				AddKeyframeAt(l, time).Orientation = (float[])orientation.Clone();
			if (frames.Length > 0)
				RecordCommand(null, "Track");
			mMediaProperty.SetMediaTimeCode(tc);
			if (frames.Length > 0)
			{
				OnLayerModified();
				if (TrackingFrameChanged != null)
					TrackingFrameChanged(this, EventArgs.Empty);
			}
			return frames.Length > 0;
		}

		/// <summary>
		/// Takes the tracked object again as it stands in the frame shown.
		/// </summary>
		public void RecaptureTracker()
		{
			if (TrackingActivated)
				Tracker.Capture(CurrentTime);
		}
	}
}
