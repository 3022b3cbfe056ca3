using System;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;

namespace melveLia.VidTriService
{
    /// <summary>
    /// Keeps the current project's clips those of the source bin: a clip added to the bin joins
    /// the project, a removed one leaves it with its units, and each change touches the project.
    /// </summary>
    public class VidTriProjectServiceComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// This is true outside BeginInit/EndInit, so a component created in code syncs as soon as
        /// both links are set.
        /// </summary>
        private bool Initialized = true;
        private IProjectManager mProjectManager;
        private MediaBinComponent mMediaBinService;

        public VidTriProjectServiceComponent()
        {
        }

        public VidTriProjectServiceComponent(IContainer container)
        {
            container.Add(this);
        }

        public void BeginInit()
        {
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
            // Links set during initialisation skipped their sync. This runs the one sync they put
            // off.
            UpdateProjectClips();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the links to null unsubscribes from their events. That sync call returns
                // at once because both links are null.
                ProjectManager = null;
                MediaBinService = null;
                VidTriMediaService = null;
            }
            base.Dispose(disposing);
        }

        [Category("Linking")]
        public IProjectManager ProjectManager
        {
            get { return mProjectManager; }
            set
            {
                if (mProjectManager != value)
                {
                    if (mProjectManager != null)
                    {
                        mProjectManager.CurrentProjectChanged -= OnChanged;
                    }
                    mProjectManager = value;
                    if (mProjectManager != null)
                    {
                        mProjectManager.CurrentProjectChanged += OnChanged;
                    }
                    UpdateProjectClips();
                }
            }
        }

        [Category("Linking")]
        public MediaBinComponent MediaBinService
        {
            get { return mMediaBinService; }
            set
            {
                if (mMediaBinService != value)
                {
                    if (mMediaBinService != null)
                    {
                        mMediaBinService.BinClipsChanged -= OnChanged;
                    }
                    mMediaBinService = value;
                    if (mMediaBinService != null)
                    {
                        mMediaBinService.BinClipsChanged += OnChanged;
                    }
                    UpdateProjectClips();
                }
            }
        }

        [Category("Linking")]
        public VidTriMediaServiceComponent VidTriMediaService { get; set; }

        private void OnChanged(object sender, EventArgs e)
        {
            UpdateProjectClips();
        }

        private void UpdateProjectClips()
        {
            IProject project = mProjectManager == null ? null : mProjectManager.CurrentProject;
            // With no project or no bin clip list, there is nothing to compare against. The
            // project is left as it is rather than emptied.
            if (!Initialized || DesignMode || project == null || mMediaBinService == null || mMediaBinService.BinClips == null)
            {
                return;
            }
            IMediaClipCollection clips = ((IMediaProjectExt)project.GetObject(typeof(IMediaProjectExt))).Clips;
            IVidTriProjectExt units = (IVidTriProjectExt)project.GetObject(typeof(IVidTriProjectExt));
            bool changed = false;
            // Clips are removed inside this loop, so it walks the ToArray result instead of the
            // collection being changed.
            foreach (MediaClip clip in clips.ToArray())
            {
                if (!mMediaBinService.BinClips.Contains(clip))
                {
                    clips.Remove(clip);
                    // A clip that leaves the project also loses both of its filter units.
                    units.SetFilterUnitCBSFor(clip, null);
                    units.SetFilterUnitDenoiseFor(clip, null);
                    changed = true;
                }
            }
            // Removal runs before adding, so a clip present in both the bin and the project is
            // never touched. New clips join in the bin's order.
            foreach (MediaClip clip in mMediaBinService.BinClips)
            {
                if (!clips.Contains(clip))
                {
                    clips.Add(clip);
                    changed = true;
                }
            }
            // The project is touched only on a real change, so an event for a bin that already
            // matches leaves the project as it was.
            if (changed)
            {
                project.Touch();
            }
        }
    }
}
