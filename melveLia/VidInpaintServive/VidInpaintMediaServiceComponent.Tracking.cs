using System;
using System.ComponentModel;
using System.Drawing;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// What the tracker found in a frame: its time and the feature points it follows (frame
	/// coordinates), null when it has none.
	/// </summary>
	public class TrackingFrameInfo
	{
		public TimeCode TC = TimeCode.Disabled;
		public PointF[] GoodFeaturePoints;
	}

	/// <summary>
	/// The tracker and the recording of a layer's orientation. Following features from frame to
	/// frame is the engine's work, which is not rebuilt: the tracker finds no feature points and
	/// moves no layer. A recording gathers the orientation keyframes set while it runs (by hand
	/// while the clip plays, or by the tracker) into one transaction.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private bool mTrackingActivated;
		private Guid mTrackingLayerID;
		private VidServiceTransactionClr mOrientationRecording;

		public event EventHandler TrackingStateChanged;
		public event EventHandler TrackingFrameChanged;
		public event EventHandler OrientationRecordingChanged;

		/// <summary>
		/// True while the tracker runs.
		/// </summary>
		[Browsable(false)]
		public bool TrackingActivated
		{
			get { return mTrackingActivated; }
		}

		/// <summary>
		/// The tracker can start: one layer of the clip shown is selected.
		/// </summary>
		[Browsable(false)]
		public bool TrackingEnabled
		{
			get { return Loaded && SelectedLayerCount == 1; }
		}

		/// <summary>
		/// The layer the tracker follows; Guid.Empty when it does not run.
		/// </summary>
		[Browsable(false)]
		public Guid TrackingLayerID
		{
			get { return mTrackingActivated ? mTrackingLayerID : Guid.Empty; }
		}

		/// <summary>
		/// Starts the tracker on the selected layer when exactly one is selected.
		/// </summary>
		public void StartTracking()
		{
			if (mTrackingActivated || !TrackingEnabled)
				return;
			mTrackingLayerID = FindSelectedLayers()[0];
			mTrackingActivated = true;
			StartOrientationRecording(mTrackingLayerID, "Tracking");
			if (TrackingStateChanged != null)
				TrackingStateChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Stops the tracker; apply keeps what it recorded, else it is taken back with the
		/// orientation recording.
		/// </summary>
		public void StopTracking(bool apply)
		{
			if (!mTrackingActivated)
				return;
			mTrackingActivated = false;
			EndOrientationRecording(apply);
			if (TrackingStateChanged != null)
				TrackingStateChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// What the tracker found at the time shown for the layer standing at the orientation.
		/// </summary>
		public TrackingFrameInfo GetCurrentTrackingFrameInfo(LayerOrientation orientation)
		{
			return new TrackingFrameInfo { TC = mMediaProperty == null ? TimeCode.Disabled : mMediaProperty.MediaTimeCode };
		}

		/// <summary>
		/// True while a layer's orientation is being recorded.
		/// </summary>
		[Browsable(false)]
		public bool IsOrientationRecording
		{
			get { return mOrientationRecording != null; }
		}

		/// <summary>
		/// Starts recording the layer's orientation in a transaction named name.
		/// </summary>
		public void StartOrientationRecording(Guid layerID, string name)
		{
			if (mOrientationRecording != null || FindCurrentLayer(layerID) == null)
				return;
			mOrientationRecording = CreateTransaction();
			mOrientationRecording.BeginSection(name);
			mOrientationRecording.AddCommand("Record Orientation");
			OnOrientationRecordingChanged();
		}

		public void CommitOrientationRecording()
		{
			EndOrientationRecording(true);
		}

		/// <summary>
		/// Ends the recording and puts the keyframes back as they were at its start.
		/// </summary>
		public void AbortOrientationRecording()
		{
			EndOrientationRecording(false);
		}

		private void EndOrientationRecording(bool commit)
		{
			VidServiceTransactionClr trans = mOrientationRecording;
			if (trans == null)
				return;
			mOrientationRecording = null;
			if (commit)
				trans.Commit();
			else
				trans.Abort();
			OnOrientationRecordingChanged();
		}

		private void OnOrientationRecordingChanged()
		{
			if (OrientationRecordingChanged != null)
				OrientationRecordingChanged(this, EventArgs.Empty);
		}
	}
}
