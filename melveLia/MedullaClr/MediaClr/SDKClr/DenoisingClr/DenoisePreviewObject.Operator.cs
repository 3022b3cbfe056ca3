using System;

using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr
{
	public partial class DenoisePreviewObject
	{
		/// <summary>
		/// The operator shows the source alone while bypassed, source and result side by side in
		/// split screen, else the result alone.
		/// </summary>
		private void UpdateSplitscreenMode()
		{
			ComObject op = mOperator as ComObject;
			if (op != null)
			{
				Guid mode = mBypass ? MediaParam.MediaSplitscreenValue_OnlySource
					: (mSplitscreen ? MediaParam.MediaSplitscreenValue_LeftToRightSplit : MediaParam.MediaSplitscreenValue_OnlyTarget);
				new ValueSetObject(op).SetGuid(MediaParam.ID_SplitscreenMode, mode);
			}
		}
	}

	public partial class DenoiseTranscoderObject
	{
		/// <summary>
		/// Frees the engine's transcode process once.
		/// </summary>
		private unsafe void OnCleanup()
		{
			if (mTranscoderProcess != null)
			{
				mTranscoderProcess->free(1);
				mTranscoderProcess = null;
			}
		}
	}
}
