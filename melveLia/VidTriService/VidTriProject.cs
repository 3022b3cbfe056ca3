/*
 * Bundles three project extensions behind one project object: one for this service, one for media
 * and one further extension. It creates them together and hands each out by interface type through
 * GetObject. Dispose releases all three through their ObjectDispose methods. A separate pair of
 * counters tracks edits: Touch counts each change, Saved records the count at a save, and both
 * raise TouchChanged so listeners can refresh the unsaved state.
 */
namespace melveLia.VidTriService {
        public class VidTriProject : melveLia.pProject.IProject {
                // Fields
                private melveLia.VidTriService.VidTriProjectExt mVidTriProject;
                private melveLia.MedullaClr.MediaClr.Service.MediaProjectExt mMediaProject;
                private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectExt mMercalliProject;

                // Constructors
                public VidTriProject() {
                        // All three extensions are created up front and this class never reassigns
                        // the fields, so GetObject hands out these same instances for the
                        // project's whole lifetime.
                        mVidTriProject = new melveLia.VidTriService.VidTriProjectExt();
                        mMediaProject = new melveLia.MedullaClr.MediaClr.Service.MediaProjectExt();
                        mMercalliProject = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectExt();
                }

                // Methods
                private void ReleaseProjects() {
                        // The extensions are released in a fixed order, this service's extension
                        // first. The fields stay set afterwards, so a second Dispose calls
                        // ObjectDispose on the same objects again.
                        if (mVidTriProject != null) {
                                mVidTriProject.ObjectDispose();
                        }
                        if (!object.ReferenceEquals(mMercalliProject, null)) {
                                mMercalliProject.ObjectDispose();
                        }
                        if (!object.ReferenceEquals(mMediaProject, null)) {
                                mMediaProject.ObjectDispose();
                        }
                }

                private void DisposeManaged() {
                        ReleaseProjects();
                }

                protected virtual void Dispose( bool disposing ) {
                        // Both branches end in ReleaseProjects, so the false branch releases
                        // exactly what the true branch does.
                        if (disposing) {
                                DisposeManaged();
                        } else {
                                ReleaseProjects();
                        }
                }

                public virtual System.Object GetObject( System.Type objectType ) {
                        // A null type throws NullReferenceException carrying the parameter name.
                        // Any type other than the three extension interfaces throws a general
                        // Exception that names it. Matching is by exact type, so passing a
                        // concrete extension class instead of its interface also throws.
                        if (objectType == null) {
                                throw new System.NullReferenceException("objectType");
                        }
                        if (objectType == typeof(melveLia.VidTriService.IVidTriProjectExt)) {
                                return mVidTriProject;
                        }
                        if (objectType == typeof(melveLia.MedullaClr.MediaClr.Service.IMediaProjectExt)) {
                                return mMediaProject;
                        }
                        if (objectType == typeof(melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.IMercalliProjectExt)) {
                                return mMercalliProject;
                        }
                        throw new System.Exception("Unsupported type: " + objectType.ToString());
                }

                public void Dispose() {
                        Dispose(true);
                        System.GC.SuppressFinalize(this);
                }

                /// <summary>
                /// Both counters start at zero, so a new project counts as saved until its first
                /// Touch.
                /// </summary>
                private int mTouchCount;
                private int mLastSaveTouchCount;

                public event System.EventHandler TouchChanged;

                public int TouchCount {
                        get { return mTouchCount; }
                }

                public int LastSaveTouchCount {
                        get { return mLastSaveTouchCount; }
                }

                /// <summary>
                /// Each change raises the count by one; the project is unsaved while it differs
                /// from the count at the last save.
                /// </summary>
                public void Touch() {
                        ++mTouchCount;
                        // The handlers run synchronously after the count has already been raised,
                        // so any listener that reads TouchCount sees the new value.
                        if (TouchChanged != null) {
                                TouchChanged(this, System.EventArgs.Empty);
                        }
                }

                public void Saved() {
                        // TouchChanged is raised only when the count moved since the previous
                        // save. After three Touch calls, TouchCount is 3 and LastSaveTouchCount is
                        // 0. Saved then sets the saved count to 3 and fires once, and a second
                        // Saved does nothing.
                        if (mLastSaveTouchCount != mTouchCount) {
                                mLastSaveTouchCount = mTouchCount;
                                if (TouchChanged != null) {
                                        TouchChanged(this, System.EventArgs.Empty);
                                }
                        }
                }
        }
}
