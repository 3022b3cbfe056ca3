/*
 * Runs a batch export of clips on the calling UI thread. The clip list mirrors the selection of a
 * linked ProjectClipsComponent. Start checks each clip and asks before overwriting existing
 * targets, then hands each clip to an ExportClipItem from the CreateExportClipItem event and
 * drives it frame by frame. Progress, status and the start and stop enabled states are properties
 * that raise change events only when their value changes. Stopping works because the frame loop
 * calls Application.DoEvents, letting a UI handler change Status, which the loop checks after
 * every frame; target files that exist after export are collected in FinishedClips.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using System.IO;
using System.Diagnostics;

namespace melveLia.Calib
{
    public class ExportClipsComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// SourceDirectory and TargetDirectory share their values with the first two members, so
        /// either pair of names selects the same mode.
        /// </summary>
        public enum TargetPathModeType
        {
            IntoSourcePath
            , ExtraTragetPath
            // The names the undistort program uses.
            , SourceDirectory = IntoSourcePath
            , TargetDirectory = ExtraTragetPath
        }

        /// <summary>
        /// Status moves from Stopped to Running in Start; Stop moves it through Aborting to
        /// Stopped.
        /// </summary>
        public enum ExportStatus
        {
            Stopped
            , Running
            , Aborting
        }

        /// <summary>
        /// A CreateExportClipItem handler reads Clip, TryoutMode and Profile and is expected to set
        /// Item; if Item stays null, PerformExportClips raises an error naming the clip.
        /// </summary>
        public class CreateExportClipItemEventArgs : EventArgs
        {
            public AVClip Clip;
            public ExportClipItem Item;
            public MediaTranscodeProfile Profile;
            public bool TryoutMode;
        }


        /// <summary>
        /// This constructor also calls PrvInit, so Clips and FinishedClips are created at once.
        /// </summary>
        public ExportClipsComponent()
        {
            InitializeComponent();
            PrvInit();
        }

        /// <summary>
        /// Registering with the container first lets the container dispose this component along
        /// with its other members.
        /// </summary>
        public ExportClipsComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            PrvInit();
        }

        private IContainer components;

        /// <summary>
        /// While above zero, changes to Clips and FinishedClips do not raise ClipsChanged or
        /// FinishedClipsChanged; ProjectClipsToExportClips raises it to batch many changes into one
        /// event.
        /// </summary>
        private int DisableNotityCount;

        /// <summary>
        /// Set once by PrvDispose so that property setters and handlers skip resynchronizing while
        /// links are torn down.
        /// </summary>
        private bool PrvDisposing;

        /// <summary>
        /// Dispose managed resources that allocated by component or container
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // PrvDispose runs before the child container is disposed and before the base class
            // runs.
            if (disposing) PrvDispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        private void PrvInit()
        {
            Clips = new AVClipCollection();
            FinishedClips = new AVClipCollection();
        }

        private void PrvDispose()
        {
            // This must come first: setting ProjectClips to null below would otherwise rebuild
            // Clips and update states during teardown.
            PrvDisposing = true;
            ClipsChanged = null;
            FinishedClipsChanged = null;
            StatusChanged = null;
            StartEnabledChanged = null;
            StopEnabledChanged = null;
            TargetPathModeChanged = null;
            TargetDirectoryPathChanged = null;
            CreateExportClipItem = null;
            CurrentExportClipItemChanged = null;
            ExportProgressChanged = null;
            ProfileChanged = null;
            // Going through the setters also unsubscribes the Modifiled and SelectedClipsChanged
            // handlers from the old objects.
            Clips = null;
            FinishedClips = null;
            ProjectClips = null;
            CurrentExportClipItem = null;
        }

        /// <summary>
        /// Defaults to true so code that never calls BeginInit behaves as initialized.
        /// </summary>
        private bool Initialized = true;

        public void BeginInit()
        {
            // Between BeginInit and EndInit, property changes store values but skip
            // resynchronizing with ProjectClips and raising change events.
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
            // Brings StartEnabled and StopEnabled up to date with whatever was set during
            // initialization.
            UpdateStates();
        }

        public event EventHandler ClipsChanged;
		public event EventHandler FinishedClipsChanged;
		public event EventHandler StatusChanged;
		public event EventHandler StartEnabledChanged;
		public event EventHandler StopEnabledChanged;
		public event EventHandler TargetPathModeChanged;
		public event EventHandler TargetDirectoryPathChanged;
		public event EventHandler<CreateExportClipItemEventArgs> CreateExportClipItem;
		public event EventHandler CurrentExportClipItemChanged;
		public event EventHandler ExportProgressChanged;
		public event EventHandler ProfileChanged;

		public virtual void OnProfileChanged(EventArgs e)
		{
			if (ProfileChanged != null) ProfileChanged(this, e);
		}

		public virtual void OnCreateExportClipItem(CreateExportClipItemEventArgs e)
		{
			if (CreateExportClipItem != null) CreateExportClipItem(this, e);
		}

		public virtual void OnFinishedClipsChanged(EventArgs e)
		{
			if (FinishedClipsChanged != null) FinishedClipsChanged(this, e);
		}
		public virtual void OnExportProgressChanged(EventArgs e)
		{
			if (ExportProgressChanged != null) ExportProgressChanged(this, e);
		}

		public virtual void OnCurrentExportClipItemChanged(EventArgs e)
		{
			if (CurrentExportClipItemChanged != null) CurrentExportClipItemChanged(this, e);
		}

		public virtual void OnTargetDirectoryPathChanged(EventArgs e)
		{
			if (TargetDirectoryPathChanged != null) TargetDirectoryPathChanged(this, e);
		}

        public virtual void OnTargetPathModeChanged(EventArgs e)
        {
            if (TargetPathModeChanged != null) TargetPathModeChanged(this, e);
        }

        public virtual void OnStopEnabledChanged(EventArgs e)
        {
            if (StopEnabledChanged != null) StopEnabledChanged(this, e);
        }

        public virtual void OnStartEnabledChanged(EventArgs e)
        {
            if (StartEnabledChanged != null) StartEnabledChanged(this, e);
        }

        public virtual void OnStatusChanged(EventArgs e)
        {
            if (StatusChanged != null) StatusChanged(this, e);
        }

        public virtual void OnClipsChanged(EventArgs e)
        {
            if (ClipsChanged != null) ClipsChanged(this, e);
        }

        #region Properties

        #region Linking

        private ProjectClipsComponent mProjectClips;

        /// <summary>
        /// Gets/sets a reference to an ProjectClipsComponent that is used for exporting clips
        /// </summary>
        [Category("Linking")]
        public ProjectClipsComponent ProjectClips
        {
            [DebuggerStepThrough]
            get { return mProjectClips; }
            set
            {
                if (mProjectClips != value)
                {
                    // Moves the SelectedClipsChanged subscription from the old component to the
                    // new one so only the current link drives Clips.
                    if (mProjectClips != null) mProjectClips.SelectedClipsChanged -= mProjectClips_SelectedClipsChanged;
                    mProjectClips = value;
                    if (mProjectClips != null) mProjectClips.SelectedClipsChanged += mProjectClips_SelectedClipsChanged;
                    if (Initialized && (!PrvDisposing))
                    {
                        // Rebuilds Clips from the new selection at once; during initialization
                        // this is left out, and EndInit only refreshes the states.
                        ProjectClipsToExportClips();
                        UpdateStates();
                    }
                }
            }
        }

        private void mProjectClips_SelectedClipsChanged(object sender, EventArgs e)
        {
            // Each selection change in the linked component replaces Clips with the new selection
            // and recomputes whether Start is allowed.
            if (Initialized && (!PrvDisposing))
            {
                ProjectClipsToExportClips();
                UpdateStates();
            }
        }
        #endregion

        #region Clips

        private IAVClipCollection mClips;

        /// <summary>
        /// Gets a list of clips that should be exported
        /// </summary>
        /// <remarks>Background: This property is private writable because Component Model doesn't work with interface-typed properties.
        /// PrvInit() is called whenever the system is initialized (eg. after DesignerLoaded, start of RunTime), and the container is create
        /// clip.</remarks>
        [Category("Clips")]
        public IAVClipCollection Clips
        {
            [DebuggerStepThrough]
            get { return mClips; }
            private set
            {
                if (mClips != value)
                {
                    // Moves the Modifiled subscription to the new collection so only the current
                    // list raises ClipsChanged.
                    if (mClips != null) mClips.Modifiled -= mClips_Modifiled;
                    mClips = value;
                    if (mClips != null) mClips.Modifiled += mClips_Modifiled;
                }
            }
        }

        private void mClips_Modifiled(object sender, EventArgs e)
        {
            if (Initialized && (!PrvDisposing) && (DisableNotityCount == 0))
                OnClipsChanged(EventArgs.Empty);
        }
        #endregion

        #region FinishedClips

        private IAVClipCollection mFinishedClips;

        /// <summary>
        /// Gets a list of clips that have been successfully exported
        /// </summary>
        /// <remarks>Background: This property is private writable because Component Model doesn't work with interface-typed properties.
        /// PrvInit() is called whenever the system is initialized (eg. after DesignerLoaded, start of RunTime), and the container is create
        /// clip.</remarks>
        [Category("Clips")]
        public IAVClipCollection FinishedClips
        {
            [DebuggerStepThrough]
            get { return mFinishedClips; }
            private set
            {
                if (mFinishedClips != value)
                {
                    if (mFinishedClips != null) mFinishedClips.Modifiled -= mFinishedClips_Modifiled;
                    mFinishedClips = value;
                    if (mFinishedClips != null) mFinishedClips.Modifiled += mFinishedClips_Modifiled;
                }
            }
        }

		private void mFinishedClips_Modifiled(object sender, EventArgs e)
		{
			if (Initialized && (!PrvDisposing) && (DisableNotityCount == 0))
				OnFinishedClipsChanged(EventArgs.Empty);
		}
        #endregion

        #region Mode

        /// <summary>
        /// Only the target name and the CreateExportClipItem arguments read this; changing it
        /// raises no event.
        /// </summary>
        private bool mTryoutMode = false;

        /// <summary>
        /// Gets/sets whether to encode a tryout move or the real thing. Tryout moves saved with a "-tryout" suffix
        /// </summary>
        [Category("Mode")]
        [DefaultValue(typeof(bool), "false")]
        public bool TryoutMode
        {
            [DebuggerStepThrough]
            get { return mTryoutMode; }
            set 
            {
                mTryoutMode = value;
            }
        }
        #endregion

        #region Export

        private ExportStatus mStatus;

        /// <summary>
        /// Gets/sets the export state
        /// </summary>
        [Category("Export")]
        [DefaultValue(typeof(ExportStatus), "Stopped")]
        public ExportStatus Status
        {
            [DebuggerStepThrough]
            get { return mStatus; }
            // Each status change also recomputes StartEnabled and StopEnabled, so the UI follows
            // Start and Stop without extra calls.
            private set
            {
                if (mStatus != value)
                {
                    mStatus = value;
                    OnStatusChanged(EventArgs.Empty);
                    UpdateStates();
                }
            }
        }
        #endregion

        #region States

        private bool mStartEnabled;

        /// <summary>
        /// Gets whether it's allowed to start export processes
        /// </summary>
        [Category("States")]
        public bool StartEnabled
        {
            [DebuggerStepThrough]
            get { return mStartEnabled; }
            private set
            {
                if (mStartEnabled != value)
                {
                    mStartEnabled = value;
                    OnStartEnabledChanged(EventArgs.Empty);
                }
            }
        }

        private bool mStopEnabled;

        /// <summary>
        /// Gets whether it's allowed to stop export processes
        /// </summary>
        [Category("States")]
        public bool StopEnabled
        {
            [DebuggerStepThrough]
            get { return mStopEnabled; }
            private set
            {
                if (mStopEnabled != value)
                {
                    mStopEnabled = value;
                    OnStopEnabledChanged(EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Target

        #region PathMode

        private TargetPathModeType mTargetPathMode = TargetPathModeType.IntoSourcePath;

        /// <summary>
        /// Gets/sets whether clips are saved into original path or whether there is an extra targer path set
        /// </summary>
        [Category("Target")]
        [DefaultValue(typeof(TargetPathModeType), "IntoSourcePath")]
        public TargetPathModeType TargetPathMode
        {
            [DebuggerStepThrough]
            get { return mTargetPathMode; }
            set 
            {
                if (mTargetPathMode != value)
                {
                    mTargetPathMode = value;
                    OnTargetPathModeChanged(EventArgs.Empty);
                }
            }
        }
        #endregion

        #region TargetDirectoryPath

        /// <summary>
        /// GetTargetFileName reads this only in ExtraTragetPath mode.
        /// </summary>
        private string mTargetDirectoryPath = "";

        /// <summary>
        /// Gets/sets an extra targer path where clips are saved to. Only valid if TargetPathMode = ExtraTargetPath
        /// </summary>
        [Category("Target")]
        [DefaultValue(typeof(String), "")]
        public String TargetDirectoryPath
        {
            [DebuggerStepThrough]
            get { return mTargetDirectoryPath; }
            set 
            {
                if (mTargetDirectoryPath != value)
                {
                    mTargetDirectoryPath = value;
                    OnTargetDirectoryPathChanged(EventArgs.Empty);
                }
            }
        }
        #endregion
        #endregion

        #region Process

        private ExportClipItem mCurrentExportClipItem;

        /// <summary>
        /// Gets the clip that is currently exported
        /// </summary>
        [Category("Process")]
        public ExportClipItem CurrentExportClipItem
        {
            [DebuggerStepThrough]
            get { return mCurrentExportClipItem; }
            // Set for each clip while exporting and cleared to null when the export ends.
            private set
            {
                if (mCurrentExportClipItem != value)
                {
                    mCurrentExportClipItem = value;
                    OnCurrentExportClipItemChanged(EventArgs.Empty);
                }
            }
        }

        #region ExportProgress

        /// <summary>
        /// Derived from the clip index and the current item's progress; see ExportClip for the
        /// calculation.
        /// </summary>
        private float mExportProgress;

        /// <summary>
        /// Gets a value between 0..1 indicate how much clips were exported
        /// </summary>
        [Category("Export")]
        public float ExportProgress
        {
            [DebuggerStepThrough]
            get { return mExportProgress; }
            private set
            {
                if (mExportProgress != value)
                {
                    mExportProgress = value;
                    OnExportProgressChanged(EventArgs.Empty);
                }
            }
        }
        #endregion
        #endregion


        private MediaTranscodeProfile mProfile;

        /// <summary>
        /// Gets/sets the transcode profile for the exported clips
        /// </summary>
        [DefaultValue(typeof(MediaTranscodeProfile), "Medium")]
        [Category("Target")]
        public MediaTranscodeProfile Profile
        {
            [DebuggerStepThrough]
            get { return mProfile; }
            set
            {
                if (mProfile != value) 
                {
                    mProfile = value;
                    // The event is withheld during initialization, disposal and in the designer,
                    // while the value itself is always stored.
                    if (Initialized && (!PrvDisposing) && (!DesignMode))
                        OnProfileChanged(EventArgs.Empty);
                }
            }
        }
        #endregion



        #region Methods

        /// <summary>
        /// Tests internal states and updates inms able to export or to stop exports
        /// </summary>
        private void UpdateStates()
        {
            // Aborting disables both Start and Stop; Start also needs at least one clip.
            StartEnabled = (Status == ExportStatus.Stopped) && (Clips != null) && (Clips.Count > 0);
            StopEnabled = Status == ExportStatus.Running;
        }

        private void ProjectClipsToExportClips()
        {
            if (Clips != null)
            {
                // No linked component or an empty selection simply empties Clips; this Clear is
                // not wrapped in DisableNotityCount, so any Modifiled it raises reaches
                // ClipsChanged through mClips_Modifiled.
                if ((ProjectClips == null) || (ProjectClips.SelectedClips.Count == 0))
                {
                    Clips.Clear();
                }
                else
                {
                    try
                    {
                        // Suppresses the per-item notifications of Clear and each Add, so
                        // listeners get one ClipsChanged after the loop instead of one per clip.
                        DisableNotityCount++;
                        Clips.Clear();
                        foreach (AVClip iClip in ProjectClips.SelectedClips)
                        {
                            Clips.Add(iClip);
                        }
                    }
                    finally
                    {
                        // Decrementing in finally keeps the counter balanced even if Add throws,
                        // so notifications are not left switched off.
                        DisableNotityCount--;
                    }
                    // its okay to call Clips.Changed manuall here because Clips.Comparer compares references only, no data 
                    OnClipsChanged(EventArgs.Empty);
                }
            }
        }

        private void AddFinishedMedia(string fileName)
        {
            // Stores only the target path; the new AVClip has no stream information or cut points.
            FinishedClips.Add(new AVClip(fileName));
        }

        private string GetTargetFileName(AVClip clip)
        {
            string NewFolder;
            string NewFileName;
            // Example: clip "C:\v\a.mov" in tryout mode gives "C:\v\a-tryout-defishr.mp4" into the
            // source path, or "D:\out\a-tryout.mp4" with TargetDirectoryPath "D:\out", since the
            // "-defishr" suffix is added only in the source-path mode.
            string TryoutStr = TryoutMode ? "-tryout" : "";
            string SuffixStr = "-defishr";
            switch (TargetPathMode)
            {
                case TargetPathModeType.IntoSourcePath:
                default:
                    NewFolder = Path.GetDirectoryName(clip.FileName);
                    NewFileName = Path.GetFileNameWithoutExtension(clip.FileName) + TryoutStr + SuffixStr;
                    break;
                case TargetPathModeType.ExtraTragetPath:
                    NewFolder = TargetDirectoryPath;
                    NewFileName = Path.GetFileNameWithoutExtension(clip.FileName) + TryoutStr;
                    break;
            }
            string FileName = Path.Combine(NewFolder, NewFileName);
            // A known stream whose duration frame number is below 2 is treated as a still image
            // and gets ".jpg"; a null VideoStreamInf falls through to ".mp4", so the stream
            // information must be loaded before the name is computed.
            if ((clip.VideoStreamInf != null) && (clip.VideoStreamInf.Duration.FrameNumber < 2))
                FileName += ".jpg";
            else
                FileName += ".mp4";
            return FileName;
        }

        /// <summary>
        /// Create an exportItem by calloing the proper OnCreateExportClipItem() event
        /// </summary>
        private ExportClipItem NewExportClipItem(AVClip clip)
        {
            // With no handler subscribed, the built-in TestExportClipItem is returned; it sleeps
            // through 1000 frames and writes no file.
            if(CreateExportClipItem == null) return new TestExportClipItem(clip);
            CreateExportClipItemEventArgs e = new CreateExportClipItemEventArgs();
            e.Clip = clip;
            e.TryoutMode = this.TryoutMode;
            e.Profile = this.Profile;
            OnCreateExportClipItem(e);
            // May be null if no handler set Item.
            return e.Item;
        }

        /// <summary>
        /// Workaround for a 64bit bug. In case of "sudden death" of the client,
        /// the following routine shows that the value is negative
        /// </summary>
        private static void Workaround64bit(float value)
        {
            // Only writes a trace line when the value is below -1; the value itself is not
            // changed.
            if (value < (-1))
                Trace.WriteLine("Workaround64bit");
        }

        private void ExportClip(ExportClipItem ClipItem, float startProgress, float lengthProgress)
        {
            // Example: with 4 clips, the clip at index 2 starts at 0.5 with length 0.25, and an
            // item progress of 0.4 gives 0.5 + 0.25 * 0.4 = 0.6.
            ExportProgress = startProgress;
            try
            {
                ClipItem.BeginExport();
                // Status is checked before each frame, so a Stop issued from a UI handler during
                // DoEvents ends the loop after the current frame.
                while ((Status == ExportStatus.Running) && ClipItem.NextFrame())
                {
                    float ClipItemProgress = ClipItem.GetProgress();
                    Workaround64bit(lengthProgress);
                    ExportProgress = startProgress + (lengthProgress * ClipItemProgress);
                    // Pumps the message queue so the UI repaints the progress and can process Stop
                    // clicks while this loop runs on the UI thread.
                    Application.DoEvents();
                }
                // An aborted clip has its item disposed and its partial target deleted, so
                // PerformExportClips does not see it and it never reaches FinishedClips.
                if (Status != ExportStatus.Running)
                {
                    ClipItem.Dispose(); // close the file
                    File.Delete(ClipItem.TargetFileName);
                }
            }
            finally
            {
                // FinishExport runs on every path, including after an abort or an exception from
                // BeginExport or NextFrame.
                ClipItem.FinishExport();
            }
        }

        private void PerformExportClips()
        {
            try
            {
                // Any exception, including a null item, ends the whole batch, shows one error box
                // and skips the final ExportProgress = 1.
                ExportProgress = 0;
                for (int i = 0; i < Clips.Count; i++)
                {
                    if (Status != ExportStatus.Running)
                        break;
                    // Each clip gets an equal share of the 0..1 range regardless of its length.
                    float ClipProgressLength = 1.0f / Clips.Count;
                    ExportClipItem ClipItem = NewExportClipItem(Clips[i]);
                    if (ClipItem == null) throw new Exception(Localize.Txt_Dialog_CouldNotCreateTargetFile_1B3F2836BAFD4D2C97169292B3753E63 + ": " + Clips[i].FileName);
                    // Overwrites whatever the handler put in Clip, and the target name is always
                    // computed here rather than by the handler.
                    ClipItem.Clip = Clips[i];
                    ClipItem.TargetFileName = GetTargetFileName(Clips[i]);
                    CurrentExportClipItem = ClipItem;
                    // Targets that still exist are skipped: PreparePerformExportClips deleted
                    // those the user agreed to overwrite, but it did not check clips whose stream
                    // information could not be loaded.
                    if (!File.Exists(ClipItem.TargetFileName))
                    {
                        ExportClip(CurrentExportClipItem, i * ClipProgressLength, ClipProgressLength);
                        // Only a target file that exists after export is counted as finished.
                        if (File.Exists(ClipItem.TargetFileName))
                            AddFinishedMedia(ClipItem.TargetFileName);
                    }
                    // The item stays in CurrentExportClipItem after this; the next clip replaces
                    // it, and the finally block disposes whatever item is still current and sets
                    // it to null.
                    CurrentExportClipItem.Dispose();
                }
                ExportProgress = 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                if (CurrentExportClipItem != null)
                {
                    CurrentExportClipItem.Dispose();
                    CurrentExportClipItem = null;
                }
            }
        }

        /// <summary>
        /// Only VideoStream of a media will be rendered, so VideoStream must available
        /// </summary>
        private bool ValidateVideoStreamInf(AVClip clip)
        {
            if (clip.VideoStreamInf == null)
            {
                // Opens the media only when the stream information is missing, and the using block
                // closes it right after reading.
                using (SuperMedia Media = SuperMedia.FromPath(clip.FileName))
                {
                    clip.VideoStreamInf = Media.VideoStreamInf;
                }
            }
            return (clip.VideoStreamInf != null);
        }

        private bool PreparePerformExportClips()
        {
            try
            {
                for (int i = 0; i < Clips.Count; i++)
                {
                    // Loading the stream information must come before GetTargetFileName because
                    // the extension depends on the frame count; clips without a video stream are
                    // skipped here but stay in Clips.
                    if (!ValidateVideoStreamInf(Clips[i]))
                        continue;
                    string FileName = GetTargetFileName(Clips[i]);
                    if (File.Exists(FileName))
                    {
                        // Cancel on any single file aborts the whole start with no files deleted
                        // after that point; OK deletes the existing target so export can write a
                        // new one.
                        if (MessageBox.Show(Localize.Txt_Dialog_OverwriteFile_4DD86998496749E0A80E8F0AADFE416E + "\n" + FileName
                            , Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            return false;
                        File.Delete(FileName);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors such as a failed media open or delete are reported here and stop the
                // start as well.
                MessageBox.Show(e.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts export processes
        /// </summary>
        /// <returns>returns true if "RunningStatus" can be reached, the false if starting Export aborted by the user</returns>
        public bool Start()
        {
            // Clips is dereferenced without a null check. It is null after Dispose.
            if ((Status == ExportStatus.Stopped) && (Clips.Count > 0))
            {
                // FinishedClips lists only the results of the current run.
                FinishedClips.Clear();
                if (PreparePerformExportClips())
                {
                    // The export runs to completion on the calling thread inside this block, so by
                    // the time Start returns Status is back to Stopped.
                    Status = ExportStatus.Running;
                    PerformExportClips();
                    Status = ExportStatus.Stopped;
                }
            }
            return Status == ExportStatus.Running;
        }

        public bool Stop()
        {
            if (Status == ExportStatus.Running)
            {
                // Going through Aborting raises StatusChanged twice and disables both Start and
                // Stop in between; the running frame loop sees Stopped on its next check and ends.
                Status = ExportStatus.Aborting;
                Status = ExportStatus.Stopped; // instantly, no concurrent threads used here
            }
            return Status == ExportStatus.Stopped;
        }
        #endregion
    }
}
