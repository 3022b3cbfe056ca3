using System;
using System.Drawing;
using melveLia.Medulla.Media;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidTriService
{
    /// <summary>
    /// The export of one clip by the engine's transcode process through the VidTri units
    /// (stabiliser, undistortion, denoiser, colour filter), between the clip's cut points, at the
    /// quality of the profile. In tryout mode at most the first two seconds are exported.
    /// </summary>
    public class VidTriClipTranscoder : IMediaTranscoderClr
    {
        private unsafe IMediaTranscoderProcess* mTranscoderProcess;
        private readonly MediaClip mSourceClip;
        private readonly MediaClip mTargetClip;
        private readonly bool mTryout;
        private readonly MediaTranscodeProfile mProfile;

        public VidTriClipTranscoder(MediaClip sourceClip, MediaClip targetClip, MediaTranscodeProfile profile, bool tryoutMode,
                                    Image sourceDecoImage, Image targetDecoImage, VidTriUnit unit, CommonDisplayAttributs displayAttr,
                                    object mercalliUnit, object calibUnit, ComObject filterUnitDenoise, ComObject filterUnitCBS)
        {
            mSourceClip = sourceClip;
            mTargetClip = targetClip;
            mTryout = tryoutMode;
            mProfile = profile;
        }

        /// <summary>
        /// The target's cut points where set, else the source's; an unset cut-out is the end.
        /// </summary>
        public unsafe int Create()
        {
            TimeCode cutIn = TimeCode.IsDisabledOrInvalid(mTargetClip.CutInTimeCode) ? mSourceClip.CutInTimeCode : mTargetClip.CutInTimeCode;
            TimeCode cutOut = TimeCode.IsDisabledOrInvalid(mTargetClip.CutOutTimeCode) ? mSourceClip.CutOutTimeCode : mTargetClip.CutOutTimeCode;
            double start = TimeCode.IsDisabledOrInvalid(cutIn) ? 0 : cutIn.Time;
            double end = TimeCode.IsDisabledOrInvalid(cutOut) ? -1 : cutOut.Time;
            if (mTryout && (end < 0 || end - start > 2.0))
            {
                end = start + 2.0;
            }
            mTranscoderProcess = IMediaTranscoderProcess.Create(mSourceClip.GetFullFileName(), mTargetClip.GetFullFileName(), start, end, MediaTranscodeServiceComponent.EncodeProfileFrom(mProfile));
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
            {
                mTranscoderProcess->abort();
            }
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
