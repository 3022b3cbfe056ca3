using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// The track builder: the engine walks the ranges of the clips given to it, finds their scenes
	/// and, with the detector of a profile, the objects in each scene, which it tracks into layers
	/// of the clips' units. Its state is read on the caller's thread (Update, or a timer while it
	/// runs), which raises ProgressChanged, then Finished or Failed.
	/// </summary>
	public class TrackBuilderComponentClr : Component, ISupportInitialize
	{
		public struct MediaInfo
		{
			public Guid ID;
			public Guid GID;
			public string Name;
			public float Progress;
			public TimeBounds Range;
		}

		public struct SceneInfo
		{
			public Guid ID;
			public Guid GID;
			public float Progress;
			public TimeBounds Range;
		}

		/// <summary>
		/// A row of the tracks: MIdx 0 for a clip, the object's number (from 1) for its track.
		/// </summary>
		public struct TrackInfo
		{
			public Guid GID;
			public int MIdx;
			public float Progress;
			public int BoxCount;
			public TimeBounds Range;
		}

		private TrackBuilderStandIn mEngine;
		private readonly MediaClipCollection mMediaBin = new MediaClipCollection();
		private readonly List<KeyValuePair<int, KeyValuePair<Guid, string>>> mClasses = new List<KeyValuePair<int, KeyValuePair<Guid, string>>>();
		private readonly Timer mTimer = new Timer { Interval = 100 };
		private float mLastProgress = -1;
		private TrackBuilderStandIn.StateType mLastState;

		public event EventHandler ProgressChanged;
		public event EventHandler Finished;
		public event EventHandler Failed;

		public TrackBuilderComponentClr()
		{
			mTimer.Tick += (s, e) => Update();
		}

		public TrackBuilderComponentClr(IContainer container) : this()
		{
			container.Add(this);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Stop();
				mTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Settings of the detector

		// The profile's detector and its classes (its index of each, the class's id and name) are
		// the engine's; its stand-in has no detector to hand them to.

		public bool SceneDetectionEnabled { get; set; }
		public string CfgFileName { get; set; }
		public string DataFileName1 { get; set; }
		public string DataFileName2 { get; set; }
		public Guid DetectorClsid { get; set; }
		public float YoloThreshold { get; set; }
		public Guid YoloMethod { get; set; }
		public Guid YoloResolution { get; set; }

		public void ClearClasses()
		{
			mClasses.Clear();
		}

		public void AddClass(int index, Guid id, string name)
		{
			mClasses.Add(new KeyValuePair<int, KeyValuePair<Guid, string>>(index, new KeyValuePair<Guid, string>(id, name)));
		}

		#endregion

		/// <summary>
		/// The clips given to the builder.
		/// </summary>
		public MediaClipCollection MediaBin
		{
			get { return mMediaBin; }
		}

		/// <summary>
		/// Makes the engine's builder (again, empty).
		/// </summary>
		public void Create()
		{
			Stop();
			mEngine = new TrackBuilderStandIn();
			mMediaBin.Clear();
		}

		public void ClearMedia()
		{
			mMediaBin.Clear();
			if (mEngine != null)
				mEngine.ClearMedia();
		}

		/// <summary>
		/// Gives the clip to the builder: each of its time slices when useSlices is set and it has
		/// any, else its cut range (the whole clip without one).
		/// </summary>
		public void AddMedia(MediaClip clip, bool useSlices)
		{
			if (clip == null || !MediaBinComponent.PerformUpdateClipStreamInfo(clip, false) || !clip.HasVideoStream)
				return;
			List<TimeBounds> ranges = new List<TimeBounds>();
			if (useSlices)
			{
				foreach (MediaTimeSlice slice in clip.TimeSlices)
				{
					if (!slice.IsFolder && !TimeBounds.IsDisabledOrInvalid(slice.SliceTimeRange))
						ranges.Add(slice.SliceTimeRange);
				}
			}
			if (ranges.Count == 0)
			{
				TimeCode cutIn = clip.CutInTimeCode, cutOut = clip.CutOutTimeCode;
				double start = TimeCode.IsDisabledOrInvalid(cutIn) ? 0 : cutIn.Time;
				double end = TimeCode.IsDisabledOrInvalid(cutOut) ? clip.VideoStreamInf.Duration.Time : cutOut.Time;
				ranges.Add(TimeBounds.FromFromAbsSeconds(start, end));
			}
			mMediaBin.Add(clip);
			foreach (TimeBounds range in ranges)
				mEngine.AddMedia(clip.GID, clip.GetFullFileName(), range.Start.Time, range.End.Time);
		}

		/// <summary>
		/// Hands the engine the unit of each clip given (made when it has none), which takes the
		/// tracks found in the clip as layers.
		/// </summary>
		public unsafe void RegisterUnits(VidInpaintMediaServiceComponent service)
		{
			foreach (MediaClip clip in mMediaBin)
				mEngine.SetUnit(clip.GID, service.VIProjectExt.GetVidInpaintUnitFor(clip, true).Pointer);
		}

		public void Start()
		{
			mLastProgress = -1;
			mLastState = TrackBuilderStandIn.StateType.Running;
			mEngine.Start();
			mTimer.Start();
		}

		public void Stop()
		{
			mTimer.Stop();
			if (mEngine != null)
				mEngine.Stop();
		}

		/// <summary>
		/// Reads the engine's state: ProgressChanged when the progress moved, then Finished or
		/// Failed once the engine has ended so.
		/// </summary>
		public void Update()
		{
			if (mEngine == null)
				return;
			TrackBuilderStandIn.StateType state = mEngine.State;
			float progress = Progress;
			if (progress != mLastProgress)
			{
				mLastProgress = progress;
				if (ProgressChanged != null)
					ProgressChanged(this, EventArgs.Empty);
			}
			if (state == mLastState)
				return;
			mLastState = state;
			if (state == TrackBuilderStandIn.StateType.Finished || state == TrackBuilderStandIn.StateType.Failed)
				mTimer.Stop();
			if (state == TrackBuilderStandIn.StateType.Finished && Finished != null)
				Finished(this, EventArgs.Empty);
			else if (state == TrackBuilderStandIn.StateType.Failed && Failed != null)
				Failed(this, EventArgs.Empty);
		}

		/// <summary>
		/// The layers of the clips' units changed: the views draw them again.
		/// </summary>
		public void RedrawTimeline(VidInpaintMediaServiceComponent service)
		{
			service.TriggerTimerUpdate();
		}

		#region Progress

		private static float Mean(float[] values)
		{
			return values.Length == 0 ? 0 : values.Average();
		}

		/// <summary>
		/// The whole run: the walk of the clips' ranges, then of the scenes found in them.
		/// </summary>
		public float Progress
		{
			get
			{
				int scenes, media, tracks;
				return (GetMediaProgress(out scenes, out media) + GetSceneProgress(out tracks, out scenes)) / 2;
			}
		}

		/// <summary>
		/// How far the clips' ranges were walked, with the number of scenes found in them and of
		/// the ranges.
		/// </summary>
		public float GetMediaProgress(out int sceneCount, out int mediaCount)
		{
			TrackBuilderStandIn.Item[] media = mEngine == null ? new TrackBuilderStandIn.Item[0] : mEngine.Media;
			sceneCount = mEngine == null ? 0 : mEngine.Scenes.Length;
			mediaCount = media.Length;
			return Mean(media.Select(m => m.Progress).ToArray());
		}

		/// <summary>
		/// How far the scenes were examined, with the number of objects tracked and of the scenes.
		/// </summary>
		public float GetSceneProgress(out int trackCount, out int sceneCount)
		{
			TrackBuilderStandIn.Item[] scenes = mEngine == null ? new TrackBuilderStandIn.Item[0] : mEngine.Scenes;
			trackCount = mEngine == null ? 0 : mEngine.Tracks.Length;
			sceneCount = scenes.Length;
			return Mean(scenes.Select(s => s.Progress).ToArray());
		}

		public float GetTrackProgress()
		{
			return mEngine == null ? 0 : Mean(mEngine.Tracks.Select(t => t.Progress).ToArray());
		}

		#endregion

		#region Infos

		private string NameOf(Guid gid)
		{
			MediaClip clip = mMediaBin.FindByGID(gid);
			return clip == null ? "" : clip.FileName;
		}

		public MediaInfo[] GetMediaInfos()
		{
			if (mEngine == null)
				return new MediaInfo[0];
			return mEngine.Media.Select(m => new MediaInfo { ID = m.ID, GID = m.GID, Name = NameOf(m.GID), Progress = m.Progress, Range = TimeBounds.FromFromAbsSeconds(m.Start, m.End) }).ToArray();
		}

		public SceneInfo[] GetSceneInfos()
		{
			if (mEngine == null)
				return new SceneInfo[0];
			return mEngine.Scenes.Select(s => new SceneInfo { ID = s.ID, GID = s.GID, Progress = s.Progress, Range = TimeBounds.FromFromAbsSeconds(s.Start, s.End) }).ToArray();
		}

		/// <summary>
		/// For each clip whose scenes are being examined, a row of the clip (how far its scenes
		/// are), then a row for each object tracked in it.
		/// </summary>
		public TrackInfo[] GetTrackInfos()
		{
			List<TrackInfo> infos = new List<TrackInfo>();
			if (mEngine == null)
				return infos.ToArray();
			TrackBuilderStandIn.Item[] scenes = mEngine.Scenes;
			TrackBuilderStandIn.Track[] tracks = mEngine.Tracks;
			foreach (Guid gid in scenes.Select(s => s.GID).Distinct())
			{
				infos.Add(new TrackInfo { GID = gid, Progress = Mean(scenes.Where(s => s.GID == gid).Select(s => s.Progress).ToArray()), Range = TimeBounds.Disabled });
				foreach (TrackBuilderStandIn.Track t in tracks.Where(t => t.GID == gid))
					infos.Add(new TrackInfo { GID = gid, MIdx = t.Index, Progress = t.Progress, BoxCount = t.BoxCount, Range = TimeBounds.FromFromAbsSeconds(t.Start, t.End) });
			}
			return infos.ToArray();
		}

		#endregion
	}
}
