namespace melveLia.VidTriService {
        /// <summary>
        /// The VidTri part of a project: a colour-correction and a noise-reduction unit per clip.
        /// </summary>
        public interface IVidTriProjectExt {
                melveLia.MedullaClr.ComObject GetFilterUnitCBSFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip );
                void SetFilterUnitCBSFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip,  melveLia.MedullaClr.ComObject mUnit );
                melveLia.MedullaClr.ComObject GetFilterUnitDenoiseFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip );
                void SetFilterUnitDenoiseFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip,  melveLia.MedullaClr.ComObject mUnit );
        }
}

// Namespaces that callers name in using lines; the types they hold come with those callers.
namespace melveLia.MedullaClr.MediaFormControls.Services { }
