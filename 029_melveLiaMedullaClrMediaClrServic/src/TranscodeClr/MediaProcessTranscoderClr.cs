using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr.TranscodeClr
{
	/// <summary>
	/// The export of a file's range by the engine's transcode process, between cut points (an
	/// unset cut-in is the start, an unset cut-out the end), at the quality of the encode profile
	/// (none: the encoder's own). In tryout mode at most the first two seconds are exported.
	/// </summary>
	public class MediaProcessTranscoderClr : IMediaTranscoderClr
	{
		/// <summary>Seconds a tryout export keeps.</summary>
		public const double TryoutDuration = 2.0;

		private unsafe IMediaTranscoderProcess* mTranscoderProcess;
		private readonly string mSourceFileName;
		private readonly string mTargetFileName;
		private readonly TimeCode mCutIn;
		private readonly TimeCode mCutOut;
		private readonly bool mTryout;
		private readonly System.Guid mEncodeProfile;

		public MediaProcessTranscoderClr(string sourceFileName, string targetFileName, TimeCode cutIn, TimeCode cutOut, bool tryoutMode, System.Guid encodeProfile = default(System.Guid))
		{
			mSourceFileName = sourceFileName;
			mTargetFileName = targetFileName;
			mCutIn = cutIn;
			mCutOut = cutOut;
			mTryout = tryoutMode;
			mEncodeProfile = encodeProfile;
		}

		public unsafe int Create()
		{
			double start = TimeCode.IsDisabledOrInvalid(mCutIn) ? 0 : mCutIn.Time;
			double end = TimeCode.IsDisabledOrInvalid(mCutOut) ? -1 : mCutOut.Time;
			if (mTryout && (end < 0 || end - start > TryoutDuration))
				end = start + TryoutDuration;
			mTranscoderProcess = IMediaTranscoderProcess.Create(mSourceFileName, mTargetFileName, start, end, mEncodeProfile);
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
