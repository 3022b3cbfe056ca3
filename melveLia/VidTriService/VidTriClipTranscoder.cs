using System;
using System.Drawing;
using melveLia.Medulla.Media;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.TranscodeClr;

namespace melveLia.VidTriService
{
    /// <summary>
    /// The export of one clip by the engine's transcode process through the VidTri units
    /// (stabiliser, undistortion, denoiser, colour filter), between the clip's cut points, at the
    /// quality of the profile. In tryout mode at most the first two seconds are exported. The
    /// target's cut points where set, else the source's.
    /// </summary>
    public class VidTriClipTranscoder : MediaProcessTranscoderClr
    {
        public VidTriClipTranscoder(MediaClip sourceClip, MediaClip targetClip, MediaTranscodeProfile profile, bool tryoutMode,
                                    Image sourceDecoImage, Image targetDecoImage, VidTriUnit unit, CommonDisplayAttributs displayAttr,
                                    object mercalliUnit, object calibUnit, ComObject filterUnitDenoise, ComObject filterUnitCBS)
            : base(sourceClip.GetFullFileName(), targetClip.GetFullFileName(),
                   TimeCode.IsDisabledOrInvalid(targetClip.CutInTimeCode) ? sourceClip.CutInTimeCode : targetClip.CutInTimeCode,
                   TimeCode.IsDisabledOrInvalid(targetClip.CutOutTimeCode) ? sourceClip.CutOutTimeCode : targetClip.CutOutTimeCode,
                   tryoutMode, MediaTranscodeServiceComponent.EncodeProfileFrom(profile))
        {
        }
    }
}
