namespace melveLia.MedullaClr.MediaClr.TranscodeClr
{
	/// <summary>
	/// The export of a file's range by the engine's transcode process, between cut points (an
	/// unset cut-in is the start, an unset cut-out the end), at the quality of the encode profile
	/// (none: the encoder's own). In tryout mode at most the first two seconds are exported.
	/// </summary>
	public class MediaProcessTranscoderClr : MediaSimpleTranscoderClr, IMediaTranscoderClr
	{
		/// <summary>Seconds a tryout export keeps.</summary>
		public const double TryoutDuration = 2.0;

		public MediaProcessTranscoderClr(string sourceFileName, string targetFileName, TimeCode cutIn, TimeCode cutOut, bool tryoutMode, System.Guid encodeProfile = default(System.Guid))
		{
			SourceFileName = sourceFileName;
			TargetFileName = targetFileName;
			CutIn = cutIn;
			CutOut = cutOut;
			EncodeProfile = encodeProfile;
			double start = TimeCode.IsDisabledOrInvalid(cutIn) ? 0 : cutIn.Time;
			if (tryoutMode && (TimeCode.IsDisabledOrInvalid(cutOut) || cutOut.Time - start > TryoutDuration))
				CutOut = TimeCode.FromSeconds(start + TryoutDuration);
		}

		/// <summary>Stops a running transcode.</summary>
		public new int Abort()
		{
			Process?.Abort();
			return 0;
		}
	}
}
