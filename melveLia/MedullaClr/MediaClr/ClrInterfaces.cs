using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A span of a media's time that a cache holds.
	/// </summary>
	public interface IMediaTimeRegionClr
	{
	}

	/// <summary>
	/// A transcode from a source file to a target file, run a step at a time: Create, Begin,
	/// NextFrame until it returns 1, then Finish; Abort stops it.
	/// </summary>
	public interface IMediaTranscoderClr : IDisposable
	{
		int Create();

		int Begin();

		/// <summary>
		/// 0 while there is more to do, 1 when done, negative on a fault.
		/// </summary>
		int NextFrame();

		int Finish();

		int Abort();

		int GetProgress(out long done, out long total);
	}

	/// <summary>
	/// How a time code is written: SMPTE non-drop (HH:MM:SS:FF), SMPTE drop-frame (HH:MM:SS;FF),
	/// or, unspecified, drop-frame for the NTSC rates (n/1001) and non-drop for the others.
	/// </summary>
	public enum TimeCodeFormatType
	{
		Unspecified = 0,
		SmpteNonDropped = 1,
		SmpteDropped = 2,
	}
}
