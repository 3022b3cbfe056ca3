using melveLia.Medulla.Media;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.TranscodeClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// The export of one clip by the engine's transcode process through the clip's inpainting
	/// unit, between the cut points of the config. Inpainting the layers is the engine's work
	/// (the frames pass as they are here). In tryout mode at most the first two seconds are
	/// exported.
	/// </summary>
	public class VidInpaintClipTranscoder : IMediaTranscoderClr
	{
		/// <summary>Seconds a tryout export keeps.</summary>
		public const double TryoutDuration = 2.0;

		private unsafe IMediaTranscoderProcess* mTranscoderProcess;
		private readonly MediaTranscoderConfigClr mConfig;
		private readonly VidInpaintUnitStandIn mUnit;

		public VidInpaintClipTranscoder(MediaTranscoderConfigClr config, VidInpaintUnitStandIn unit)
		{
			mConfig = config;
			mUnit = unit;
		}

		public unsafe int Create()
		{
			double start = TimeCode.IsDisabledOrInvalid(mConfig.CutIn) ? 0 : mConfig.CutIn.Time;
			double end = TimeCode.IsDisabledOrInvalid(mConfig.CutOut) ? -1 : mConfig.CutOut.Time;
			if (mConfig.TryoutMode && (end < 0 || end - start > TryoutDuration))
				end = start + TryoutDuration;
			mTranscoderProcess = IMediaTranscoderProcess.Create(mConfig.SourceClip.GetFullFileName(), mConfig.TargetClip.GetFullFileName(), start, end);
			return 0;
		}

		public unsafe int Begin()
		{
			return mTranscoderProcess->begin();
		}

		public unsafe int NextFrame()
		{
			return mTranscoderProcess->next();
		}

		public unsafe int Finish()
		{
			return mTranscoderProcess->finish();
		}

		public unsafe int Abort()
		{
			if (mTranscoderProcess != null)
				mTranscoderProcess->abort();
			return 0;
		}

		/// <summary>
		/// Progress in thousandths.
		/// </summary>
		public unsafe int GetProgress(out long done, out long total)
		{
			total = 1000;
			done = mTranscoderProcess == null ? 0 : (long)(mTranscoderProcess->getProgress() * 1000);
			return 0;
		}

		public unsafe void Dispose()
		{
			if (mTranscoderProcess != null)
			{
				mTranscoderProcess->free(1);
				mTranscoderProcess = null;
			}
		}
	}
}
