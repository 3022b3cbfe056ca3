using System;
using melveLia.Medulla;
using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The transcode itself, run by the engine's transcode process: the source from CutIn to
	/// CutOut (each when enabled), with video and audio as enabled, scaled to PixelSize when one
	/// is set, at the quality of EncodeProfile.
	/// </summary>
	public unsafe partial class MediaSimpleTranscoderClr
	{
		private IUnknown* mTranscoderProcess;

		protected TranscoderStandIn Process
		{
			get { return NativeObject.Target<TranscoderStandIn>(mTranscoderProcess); }
		}

		public int Create()
		{
			if (string.IsNullOrEmpty(SourceFileName) || string.IsNullOrEmpty(TargetFileName))
				return unchecked((int)0x80070057);
			DoDispose();
			mTranscoderProcess = NativeObject.Create<IUnknown>(new TranscoderStandIn
			{
				Source = SourceFileName,
				Target = TargetFileName,
				Start = TimeCode.IsDisabledOrInvalid(CutIn) ? 0.0 : CutIn.Time,
				End = TimeCode.IsDisabledOrInvalid(CutOut) ? -1.0 : CutOut.Time,
				Video = VideoEnabled,
				Audio = AudioEnabled,
				PixelSize = PixelSize,
				Profile = EncodeProfile,
			});
			return 0;
		}

		public int Begin()
		{
			TranscoderStandIn p = Process;
			return p == null ? unchecked((int)0x8000FFFF) : p.Begin();
		}

		public int NextFrame()
		{
			TranscoderStandIn p = Process;
			return p == null ? unchecked((int)0x8000FFFF) : p.Step();
		}

		public int Finish()
		{
			TranscoderStandIn p = Process;
			return p == null ? unchecked((int)0x8000FFFF) : Math.Min(0, p.Wait());
		}

		public int GetProgress(out long done, out long total)
		{
			TranscoderStandIn p = Process;
			if (p == null)
			{
				done = total = 0;
				return unchecked((int)0x8000FFFF);
			}
			p.GetProgress(out done, out total);
			return 0;
		}

		private void DoDispose()
		{
			IUnknown* p = mTranscoderProcess;
			mTranscoderProcess = null;
			NativeObject.Release(p);
		}
	}
}
