using System;
using System.ComponentModel;
using System.Diagnostics;
using melveLia.pProject;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.Calib
{
    /// <summary>
    /// The clips of a project: all clips, the ones selected (for export) and the caret clip that
    /// is shown. The project keeps its clips as the AVClipCollection it hands out by
    /// GetObject(typeof(AVClipCollection)); a clip is selected there when XmlSelected is set.
    /// </summary>
    public class ProjectClipsComponent : Component, ISupportInitialize
    {
        public class ClipEventArgs : EventArgs
        {
            public ClipEventArgs(AVClip clip)
            {
                Clip = clip;
            }

            public AVClip Clip { get; private set; }
        }

        private IContainer components;
        /// <summary>
        /// This starts true so a component built in code raises events at once; BeginInit and
        /// EndInit silence them during designer set-up.
        /// </summary>
        private bool Initialized = true;
        private AVClipCollection mClips = new AVClipCollection();
        private AVClipCollection mSelectedClips = new AVClipCollection();
        private AVClip mCaretClip;
        private ProjectManagerComponent mProjectManager;

        public event EventHandler ClipsChanged;
        public event EventHandler SelectedClipsChanged;
        public event EventHandler CaretClipChanged;
        public event EventHandler<ClipEventArgs> ClipPropertiesChanged;

        public ProjectClipsComponent()
        {
            InitializeComponent();
        }

        public ProjectClipsComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new Container();
            mClips.ItemInserted += mClips_ItemInserted;
            mClips.ItemRemoved += mClips_ItemRemoved;
            mClips.Modifiled += mClips_Modifiled;
            mSelectedClips.Modifiled += mSelectedClips_Modifiled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClipsChanged = null;
                SelectedClipsChanged = null;
                CaretClipChanged = null;
                ClipPropertiesChanged = null;
                // The events are set to null first, so clearing the clips here tells no listener.
                mClips.Clear();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void BeginInit()
        {
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
        }

        private bool Notify
        {
            get { return Initialized && !DesignMode; }
        }

        public virtual void OnClipsChanged(EventArgs e)
        {
            if (ClipsChanged != null) ClipsChanged(this, e);
        }

        public virtual void OnSelectedClipsChanged(EventArgs e)
        {
            if (SelectedClipsChanged != null) SelectedClipsChanged(this, e);
        }

        public virtual void OnCaretClipChanged(EventArgs e)
        {
            if (CaretClipChanged != null) CaretClipChanged(this, e);
        }

        public virtual void OnClipPropertiesChanged(ClipEventArgs e)
        {
            if (ClipPropertiesChanged != null) ClipPropertiesChanged(this, e);
        }

        [Category("Linking")]
        public ProjectManagerComponent ProjectManager
        {
            [DebuggerStepThrough]
            get { return mProjectManager; }
            set { mProjectManager = value; }
        }

        [Browsable(false)]
        public IAVClipCollection Clips
        {
            [DebuggerStepThrough]
            get { return mClips; }
        }

        [Browsable(false)]
        public IAVClipCollection SelectedClips
        {
            [DebuggerStepThrough]
            get { return mSelectedClips; }
        }

        /// <summary>
        /// The clip that is shown; only a clip of Clips, or null.
        /// </summary>
        [Browsable(false)]
        public AVClip CaretClip
        {
            [DebuggerStepThrough]
            get { return mCaretClip; }
            set
            {
                // A clip that is not in Clips becomes null, so the caret is always null or a clip
                // of Clips at the time it is set.
                if (value != null && !mClips.Contains(value)) value = null;
                if (mCaretClip != value)
                {
                    mCaretClip = value;
                    // Within BeginInit/EndInit or in the designer the caret still changes, but no
                    // event is raised.
                    if (Notify) OnCaretClipChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Adds a clip for each file not yet in Clips; the first file becomes the caret clip if
        /// setCaret, and the new clips are selected if select.
        /// </summary>
        public void NewClips(string[] fileNames, bool setCaret, bool select)
        {
            AVClip first = null;
            foreach (string fileName in fileNames)
            {
                // A file already listed keeps its clip, so a file named twice adds one clip.
                AVClip clip = mClips.FindByFileName(fileName);
                if (clip == null)
                {
                    clip = new AVClip(fileName);
                    mClips.Add(clip);
                    // Only new clips are selected; a clip already listed keeps its selection as it
                    // was.
                    if (select) mSelectedClips.Add(clip);
                }
                // first is the clip of the first file, whether it is new or already listed.
                if (first == null) first = clip;
            }
            // An empty fileNames leaves the caret as it is.
            if (setCaret && first != null) CaretClip = first;
        }

        /// <summary>
        /// Hands the clips and their selection to the current project before it is saved.
        /// </summary>
        public void PreSerialization()
        {
            AVClipCollection projectClips = ProjectClipsCollection;
            if (projectClips == null) return;
            // The project's collection is rebuilt in the order of Clips. The selection travels in
            // XmlSelected, since only the clips are stored.
            projectClips.Clear();
            foreach (AVClip clip in mClips)
            {
                clip.XmlSelected = mSelectedClips.Contains(clip);
                projectClips.Add(clip);
            }
        }

        /// <summary>
        /// Takes the clips and their selection from the project just loaded; the first clip
        /// becomes the caret clip.
        /// </summary>
        public void PostDeserialization()
        {
            AVClipCollection projectClips = ProjectClipsCollection;
            // Clips is emptied even when no project is linked, so the component then ends with no
            // clips.
            mClips.Clear();
            if (projectClips == null) return;
            foreach (AVClip clip in projectClips)
            {
                mClips.Add(clip);
                // This restores the selection that PreSerialization recorded in XmlSelected.
                if (clip.XmlSelected) mSelectedClips.Add(clip);
            }
            // The first clip becomes the caret, or null when the project has no clips.
            CaretClip = mClips.Count > 0 ? mClips[0] : null;
        }

        private AVClipCollection ProjectClipsCollection
        {
            get
            {
                if (ProjectManager == null || ProjectManager.CurrentProject == null) return null;
                // The result is null when the project holds no AVClipCollection; the callers then
                // do nothing.
                return ProjectManager.CurrentProject.GetObject(typeof(AVClipCollection)) as AVClipCollection;
            }
        }

        private void mClips_ItemInserted(object sender, ContainerCollectionItemEventArgs<AVClip> e)
        {
            // A clip's own changes are forwarded as ClipPropertiesChanged. These handlers are
            // removed again in mClips_ItemRemoved, so a clip that has left raises nothing here.
            e.Item.FileNameChanged += Clip_PropertiesChanged;
            e.Item.VideoStreamInfChanged += Clip_PropertiesChanged;
            e.Item.TimeRangeChanged += Clip_PropertiesChanged;
        }

        /// <summary>
        /// A clip that leaves Clips leaves the selection too, and stops being the caret clip.
        /// </summary>
        private void mClips_ItemRemoved(object sender, ContainerCollectionItemEventArgs<AVClip> e)
        {
            e.Item.FileNameChanged -= Clip_PropertiesChanged;
            e.Item.VideoStreamInfChanged -= Clip_PropertiesChanged;
            e.Item.TimeRangeChanged -= Clip_PropertiesChanged;
            mSelectedClips.Remove(e.Item);
            // This goes through the setter, so CaretClipChanged is raised as Notify allows.
            if (mCaretClip == e.Item) CaretClip = null;
        }

        private void mClips_Modifiled(object sender, EventArgs e)
        {
            if (Notify) OnClipsChanged(EventArgs.Empty);
        }

        private void mSelectedClips_Modifiled(object sender, EventArgs e)
        {
            if (Notify) OnSelectedClipsChanged(EventArgs.Empty);
        }

        private void Clip_PropertiesChanged(object sender, EventArgs e)
        {
            // sender is always an AVClip, since only clip events are hooked to this handler.
            if (Notify) OnClipPropertiesChanged(new ClipEventArgs((AVClip)sender));
        }
    }
}
