using System;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.TranscodeClr
{
	/// <summary>
	/// One clip's transcode from a source clip to a target clip, run a step at a time by the
	/// transcode service: Create, Begin, NextFrame until it returns false, then Finish.
	/// </summary>
	public abstract class MediaClipTranscoder : IDisposable
	{
		protected MediaClipTranscoder(MediaClip sourceClip, MediaClip targetClip)
		{
			SourceClip = sourceClip;
			TargetClip = targetClip;
		}

		public MediaClip SourceClip { get; private set; }

		public MediaClip TargetClip { get; private set; }

		/// <summary>
		/// The combined-file transcoder this clip writes into, or null for a file of its own.
		/// </summary>
		public IMediaMonolithicTranscoderClr MonolithicTranscoder { get; set; }

		public string SourceFileName
		{
			get { return SourceClip == null ? null : SourceClip.GetFullFileName(); }
		}

		public string TargetFileName
		{
			get { return TargetClip == null ? null : TargetClip.GetFullFileName(); }
		}

		/// <summary>
		/// The target's cut points where set, else the source's.
		/// </summary>
		public TimeCode CutInTimeCode
		{
			get { return TargetClip != null && !TimeCode.IsDisabledOrInvalid(TargetClip.CutInTimeCode) ? TargetClip.CutInTimeCode : (SourceClip == null ? TimeCode.Disabled : SourceClip.CutInTimeCode); }
		}

		public TimeCode CutOutTimeCode
		{
			get { return TargetClip != null && !TimeCode.IsDisabledOrInvalid(TargetClip.CutOutTimeCode) ? TargetClip.CutOutTimeCode : (SourceClip == null ? TimeCode.Disabled : SourceClip.CutOutTimeCode); }
		}

		/// <summary>
		/// Seconds to transcode, the weight of this clip in the batch's progress.
		/// </summary>
		public virtual float Duration
		{
			get { return MediaClipTranscoderExtraAction.DurationOf(SourceClip, CutInTimeCode, CutOutTimeCode); }
		}

		public abstract float Progress { get; }

		public abstract void Create();

		public abstract void Begin();

		public abstract bool NextFrame();

		public abstract void Finish();

		public abstract void Abort();

		/// <summary>
		/// An object the transcode made that others may ask for by key (none by default).
		/// </summary>
		public virtual object GetExtraObject(Guid key)
		{
			return null;
		}

		public virtual void PrvDispose()
		{
		}

		public virtual void Dispose()
		{
			PrvDispose();
		}
	}

	/// <summary>
	/// Work run over a source clip before its transcode (an analysis pass): Begin, MoveNext until
	/// it returns false, then Finish.
	/// </summary>
	public abstract class MediaClipTranscoderExtraAction : IDisposable
	{
		protected MediaClipTranscoderExtraAction(MediaClip sourceClip, MediaClip targetClip)
		{
			SourceClip = sourceClip;
			TargetClip = targetClip;
		}

		public MediaClip SourceClip { get; private set; }

		public MediaClip TargetClip { get; private set; }

		public virtual float Duration
		{
			get { return SourceClip == null ? 0 : DurationOf(SourceClip, SourceClip.CutInTimeCode, SourceClip.CutOutTimeCode); }
		}

		public abstract float Progress { get; }

		public virtual void Begin()
		{
		}

		public abstract bool MoveNext();

		public abstract void Finish();

		public abstract void Abort();

		/// <summary>
		/// An object the transcode made that others may ask for by key (none by default).
		/// </summary>
		public virtual object GetExtraObject(Guid key)
		{
			return null;
		}

		public virtual void PrvDispose()
		{
		}

		public virtual void Dispose()
		{
			PrvDispose();
		}

		/// <summary>
		/// The seconds between the cut points, or to the clip's end when the cut-out is unset.
		/// </summary>
		internal static float DurationOf(MediaClip clip, TimeCode cutIn, TimeCode cutOut)
		{
			double start = TimeCode.IsDisabledOrInvalid(cutIn) ? 0 : cutIn.Time;
			double end = !TimeCode.IsDisabledOrInvalid(cutOut) ? cutOut.Time
				: (clip != null && clip.VideoStreamInf != null ? clip.VideoStreamInf.Duration.Time : start);
			return (float)Math.Max(0, end - start);
		}
	}
}
