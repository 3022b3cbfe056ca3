/*
 * Implements the standard dispose pattern with nothing to release: ReleaseResources is empty, so
 * Dispose has no effect beyond suppressing finalization.
 */
namespace melveLia.VidTriService {
        public class VidTriUnit : System.IDisposable {
                // Constructors
                public VidTriUnit() {
                }

                // Methods
                private void ReleaseResources() {
                }

                private void DisposeManaged() {
                        ReleaseResources();
                }

                protected virtual void Dispose( bool disposing ) {
                        // Both branches call the same release method, so any resource added to
                        // ReleaseResources is released for either argument.
                        if (disposing) {
                                DisposeManaged();
                        } else {
                                ReleaseResources();
                        }
                }

                public void Dispose() {
                        Dispose(true);
                        System.GC.SuppressFinalize(this);
                }
        }
}
