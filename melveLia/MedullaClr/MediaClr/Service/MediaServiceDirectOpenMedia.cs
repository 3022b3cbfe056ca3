/*
 * Lazily opens an IMedia for the clip on the first OpenMedia call, caches the COM wrapper for
 * later calls, and releases it on Dispose or finalization.
 */
using System;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service {
    /// <summary>
    /// Service class, which opens a media instance directly from a MediaClip on demand
    /// </summary>
    public class MediaServiceDirectOpenMedia : IMediaSourceOpenable, IDisposable {

        /// <summary>
        /// Null until an open succeeds; Dispose resets it, so a later OpenMedia opens the clip
        /// again.
        /// </summary>
        private ComInterface<IMedia> MediaInterface = null;
        private MediaClip Clip = null;
        private bool ForExporting = false;

        public MediaServiceDirectOpenMedia(MediaClip clip, bool forExporting) {
            Clip = clip;
            ForExporting = forExporting;
        }

        ~MediaServiceDirectOpenMedia() {
            Dispose();
        }

        public void Dispose() {
            if (MediaInterface != null) {
                MediaInterface.Dispose();
                MediaInterface = null;
            }
        }

        public int OpenMedia(out IMedia media) {
            if (MediaInterface == null) {
                // If this yields null, the field stays null and the next call tries again.
                MediaInterface = MediaServiceComponent.DirectOpenIMedia(Clip);
            }
            media = MediaInterface == null ? null : MediaInterface.Interface;
            // Returns 0 with the interface, or -1 with media set to null.
            if (media != null) {
                return 0;
            }
            return -1;
        }

        int IMediaSourceOpenable.OpenMedia(out IMedia media) {
            return OpenMedia(out media);
        }

    }
}
