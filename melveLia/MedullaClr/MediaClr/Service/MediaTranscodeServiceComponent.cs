/*
 * Batch-transcodes media clips from a source collection into new target files, either one file per
 * clip or one combined (monolithic) file that every clip is written into. The linking properties
 * bind SourceClips and TargetClips to media bins or to an export bin service. Settings changes
 * push an identity string to the export request, and the count of clips still needing work is
 * recomputed lazily on idle ticks. Start checks its inputs, builds one TranscodeTask per clip
 * through BuildTranscoderTasks, GetTargetFileName and CreateConfigClr, checks or deletes existing
 * target files, then runs the tasks one after another on the calling thread, pumping the message
 * loop so that Stop can end the run. Encode settings and two options persist in the per-user
 * application registry key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.Generic;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.ExportClr;
using melveLia.MedullaClr.MediaClr.TranscodeClr;
using melveLia.pSystemClr.PhaseClr;
using melveLia.pSystemClr.ContainerClr;


namespace melveLia.MedullaClr.MediaClr.Service
{
    /// <summary>
    /// Most setters act only while Initialized is true and the component is neither disposing nor
    /// in design mode. Initialized starts true, so an instance built in code reacts at once;
    /// BeginInit clears it and EndInit then performs the skipped linking, settings load and idle
    /// subscription in one place.
    /// </summary>
    public class MediaTranscodeServiceComponent : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {

        //---------------------------------------------------------------------
        // Registry-Persistent-Path: MediaTranscodeServiceComponent
        private static readonly string RegistryRootPath = "MediaTranscodeServiceComponent";


        //---------------------------------------------------------------------
        // Member Variables
        private bool Initialized = true;
        /// <summary>
        /// While this is nonzero, the CurrentStatus, EncodeMovieSettings and
        /// DefaultEncodeMovieSettings setters still store the new value but raise no change event.
        /// </summary>
        private int DisableNotityCount = 0;
        /// <summary>
        /// Set once at the start of PrvDispose; the setters test it so that clearing every link
        /// during disposal triggers no relinking and no change events.
        /// </summary>
        private bool PrvDisposing = false;


        //---------------------------------------------------------------------
        // neu
        [DefaultValue(true)]
        public bool ExportAudioEnabled { get; set; } = true;
        /// <summary>
        /// Transcoder of the task now running; non-null only inside the per-task block of the
        /// public PerformTranscoding. CurrentTranscodingSourceClip, CurrentTranscodingTargetClip,
        /// Stop and GetTranscoderExtraObject read it.
        /// </summary>
        private MediaClipTranscoder ProcessingTranscoder = null;
        /// <summary>
        /// Pre-action of the task now running; set only while PerformPreAction works, and it takes
        /// precedence over the transcoder in CurrentProcessingType and GetTranscoderExtraObject.
        /// </summary>
        private MediaClipTranscoderExtraAction ProcessingPreAction = null;
        /// <summary>
        /// Zero means no recount is pending; otherwise it holds the idle tick that must be passed
        /// before UpdateTranscodeRequired runs. Example: a request at IdleTick 10 stores 15, and
        /// the recount runs on tick 16.
        /// </summary>
        private int NeedUpdateTranscodeRequired = 0;
        /// <summary>
        /// Counts idle events received since EndInit subscribed to the singleton Idle event; it
        /// only grows.
        /// </summary>
        private int IdleTick = 0;


        //---------------------------------------------------------------------
        // Linking
        private MediaBinComponent                      mSourceMediaBin             = null;
        private MediaBinComponent                      mTargetMediaBin             = null;
        /// <summary>
        /// By default the source follows the source bin's selection, so only selected clips are
        /// exported.
        /// </summary>
        private BinClipsLinking                        mSourceClipsLinkedTo        = BinClipsLinking.SelectedClips;
        /// <summary>
        /// By default finished target clips are added to the whole clip collection of the target
        /// bin.
        /// </summary>
        private BinClipsLinking                        mTargetClipsLinkedTo        = BinClipsLinking.BinClips;
        /// <summary>
        /// When set, it also becomes ExportClipRequest unless a request was already assigned, and
        /// its change events drive relinking and the deferred recount.
        /// </summary>
        private MediaExportBinServiceComponent         mExportBinService           = null;
        private MediaServiceComponent                  mMediaService               = null;
        private MedullaUndoServiceComponentClr         mUndoService                = null;
        private MediaPropertyComponent                 mMediaProperty              = null;


        //---------------------------------------------------------------------
        // Status
        private ProcessStatus mStatus = ProcessStatus.Stopped;
        /// <summary>
        /// In tryout mode target names get "-" plus TryoutFileNameExtension inserted before the
        /// other suffixes, and the flag is copied into every transcoder config.
        /// </summary>
        private bool              mTryoutMode             = false;

        /// <summary>
        /// Fraction of the whole batch, 0 to 1, weighted by task durations.
        /// </summary>
        private float             mProgressTotal          = 0;
        /// <summary>
        /// Fraction of the task now running, 0 to 1, as reported by its transcoder or pre-action.
        /// </summary>
        private float         mProgressLocal          = 0;

        private bool         mTranscodeRequired      = false;
        /// <summary>
        /// Number of source clips that UpdateTranscodeRequired counted as still needing a
        /// transcode.
        /// </summary>
        private int         mTranscodeRequiredClipCount = 0;


        //---------------------------------------------------------------------
        // Edit
        private bool                mAutoLoadPersistentSettings         = false;
        /// <summary>
        /// The collection whose Modifiled event schedules a deferred recount; the SourceClips
        /// setter moves that subscription whenever the collection is replaced.
        /// </summary>
        private IMediaClipCollection            mSourceClips                        = null;
        /// <summary>
        /// Secondary collection set only in the BinClips and LinkedToExportBinService modes; its
        /// changes trigger an immediate recount.
        /// </summary>
        private IMediaClipCollection            mSelectedSourceClips                = null;
        private IMediaClipCollection            mTargetClips                        = null;
        private bool                     mClearTargetBin                     = false;



        //---------------------------------------------------------------------
        // Target
        private TargetPathModeType          mTargetPathMode                     = TargetPathModeType.IntoSourcePath;
        /// <summary>
        /// Used only by the ExtraTragetPath mode, both for naming targets and for the drive check
        /// before a run.
        /// </summary>
        private string                          mTargetDirectoryPath                = "";
        /// <summary>
        /// Suffix inserted into target names in tryout mode.
        /// </summary>
        private string                          mTryoutFileNameExtension            = "tryout";
        private string                          mNewFileNameExtension               = "new";
        /// <summary>
        /// When true, existing targets are deleted before a run and partial outputs are deleted
        /// after an abort; when false, per-file runs skip clips whose target already exists.
        /// </summary>
        private bool                         mRemoveExistsFiles                  = true;
        /// <summary>
        /// When false, no frames are transcoded and the file checks before a run are skipped;
        /// pre-actions still run.
        /// </summary>
        private bool                         mWriteOutputFile                    = true;
        /// <summary>
        /// Makes RemoveExistsTargetFiles ask before deleting existing targets; the monolithic file
        /// is deleted without asking.
        /// </summary>
        private bool                         mAskDeleteFile                      = true;
        private MediaTranscodeProfile           mProfile;
        /// <summary>
        /// Must agree with the argument of Start: true for per-clip files, false when a monolithic
        /// target name is given.
        /// </summary>
        private bool                         mCreateSingleFiles                  = true;
        /// <summary>
        /// When true, each written target gets the source file's creation and last-write times, the
        /// creation time shifted by the clip's cut-in.
        /// </summary>
        private bool                         mUseSourceFileDateStamp             = false;
        private Guid                            mTargetCryptType                    = Guid.Empty;
        private string                          mTargetCryptKey                     = "";
        private ContainerFormatType             mPictureContainerFormat             = ContainerFormatType.JPG;
        private ContainerFormatType             mVideoContainerFormat               = ContainerFormatType.MP4;
        private MediaEncodeSettings.DepthFormat       mPixelDepthFormat                   = MediaEncodeSettings.DepthFormat.Int8;
        /// <summary>
        /// CutRange keeps each source clip's own cut in and out; Timeline and Workarea replace them
        /// in BuildTranscoderTasks.
        /// </summary>
        private TimeRangeTypeEnum               mTimeRangeType                      = TimeRangeTypeEnum.CutRange;
        /// <summary>
        /// Receives the settings identity, creates per-clip target clips and decides whether a clip
        /// is already up to date.
        /// </summary>
        private IMediaExportClipRequest         mExportClipRequest                  = null;


        //---------------------------------------------------------------------
        // Splitscreen
        private Guid                            mSplitscreenMode                    = MediaParam.MediaSplitscreenValue_OnlyTarget;

        //---------------------------------------------------------------------
        // Settings
        private MediaEncodeSettings                 mEncodeMovieSettings                = MediaEncodeSettings.Default;
        /// <summary>
        /// Fallback used when loading persisted settings fails and when the persisted settings are
        /// reset.
        /// </summary>
        private MediaEncodeSettings                 mDefaultEncodeMovieSettings         = MediaEncodeSettings.Default;
        /// <summary>
        /// Null means the default RegistryRootPath is used; the setter stores null for an empty
        /// value or the default name.
        /// </summary>
        private string                              mRegistryPersistentPath             = null;

        /// <summary>
        /// Every existence, delete, writability and drive check goes through this object, so
        /// DummyIOService can be put in place to run without touching the disk.
        /// </summary>
        public IIOService                       IOService                           = new StdIOService();


        //---------------------------------------------------------------------
        // Container
        private System.ComponentModel.IContainer    components                          = null;


        //---------------------------------------------------------------------
        //---------------------------------------------------------------------
        // Property/Event [Changed/Ask] 
        //---------------------------------------------------------------------

        // Event 'Changed'
        [Description("Property Status Changed: 'Status', 'StartEnabled', 'StopEnabled', 'CurrentTranscodingSourceClip', 'CurrentTranscodingTargetClip' ")]
        public event System.EventHandler                      StatusChanged = null;
        [Description("Property 'Progress' changed ")]
        public event System.EventHandler                      ProgressChanged = null;
        [Description("Property 'TargetPathMode' changed ")]
        public event System.EventHandler                      TargetPathModeChanged = null;
        [Description("Property 'TargetDirectoryPath' changed ")]
        public event System.EventHandler                      TargetDirectoryPathChanged = null;
        /// <summary>
        /// When subscribed, the handler must set a Transcoder and leave Cancel false; otherwise
        /// CreateTranscoder returns null and BuildTranscoderTasks drops the whole batch.
        /// </summary>
        [Description("Create a MediaClipTranscoder Instance")]
        public event System.EventHandler<CreateClipTranscoderEventArgs> CreateClipTranscoder = null;
        /// <summary>
        /// Raised only in per-file mode, after a clip's target file was written and exists on disk.
        /// </summary>
        [Description("Clip Transcoding finished")]
        public event System.EventHandler<FinishedClipTranscoderEventArgs> FinishedClipTranscoder = null;
        /// <summary>
        /// When subscribed, the handler must set args.Transcoder; if it stays null, Start throws
        /// because no combined file can be written.
        /// </summary>
        [Description("Create a MediaClipMonolithicTranscoder Instance")]
        public event System.EventHandler<CreateMonolithicTranscoderEventArgs> CreateMonolithicTranscoder = null;
        /// <summary>
        /// Raised once for each call of the public PerformTranscoding that has at least one task,
        /// after the status switched to Running.
        /// </summary>
        [Description("Wird zum Beginn einer Transkodierung (bei mehreren Clips nur einmal) ausgelöst")]
        public event System.EventHandler                      BeginTranscoding = null;
        /// <summary>
        /// Raised once when that run ends, whether it finished, failed or was stopped.
        /// </summary>
        [Description("Wird zum End einer Transkodierung ausgelöst (Gegenstück zu BeginTranscoding)")]
        public event System.EventHandler                      EndTranscoding = null;
        [Description("Property 'Profile' changed")]
        public event System.EventHandler                      ProfileChanged = null;
        /// <summary>
        /// Raised only from the TranscodeRequired setter, so only when the boolean result actually
        /// flips.
        /// </summary>
        [Description("The method result TranscodeRequired() has changed. U.U. müssen Clips jetzt neu berechnet werden.\r\nNur in Verbindung mit \"ExportBinService\" möglich.")]
        public event System.EventHandler                      TranscodeRequiredChanged = null;
        [Description("Property 'TranscodeRequiredClipCount' changed")]
        public event System.EventHandler                      TranscodeRequiredClipCountChanged = null;
        [Description("Property 'SourceClips' changed")]
        public event System.EventHandler                      SourceClipsChanged = null;
        [Description("Property 'TargetClips' changed")]
        public event System.EventHandler                      TargetClipsChanged = null;
        [Description("Property 'PictureContainerFormat' changed")]
        public event System.EventHandler                      PictureContainerFormatChanged = null;
        [Description("Property 'VideoContainerFormat' changed")]
        public event System.EventHandler                      VideoContainerFormatChanged = null;
        [Description("Property 'EncodeSettings' changed")]
        public event System.EventHandler                      EncodeSettingsChanged = null;
        [Description("Property 'CreateSingleFiles' changed")]
        public event System.EventHandler                      CreateSingleFilesChanged = null;
        [Description("Property 'UseSourceFileDateStamp' changed")]
        public event System.EventHandler                      UseSourceFileDateStampChanged = null;
        [Description("Property 'TimeRangeType' changed")]
        public event System.EventHandler                      TimeRangeTypeChanged = null;
        public event System.EventHandler                      SplitscreenChanged = null;


        /// <summary>
        /// Each of these raisers checks for subscribers and then calls them synchronously on the
        /// calling thread with this component as sender.
        /// </summary>
        public void OnVideoContainerFormatChanged( System.EventArgs e ) { if (VideoContainerFormatChanged != null) VideoContainerFormatChanged(this, e); }
        public void OnPictureContainerFormatChanged( System.EventArgs e ) { if (PictureContainerFormatChanged != null) PictureContainerFormatChanged(this, e); }
        public void OnTargetClipsChanged( System.EventArgs e ) { if (TargetClipsChanged != null) TargetClipsChanged(this, e); }
        public void OnSourceClipsChanged( System.EventArgs e ) { if (SourceClipsChanged != null) SourceClipsChanged(this, e); }
        public void OnTranscodeRequiredClipCountChanged(System.EventArgs e) { if (TranscodeRequiredClipCountChanged != null) TranscodeRequiredClipCountChanged(this, e); }
        public void OnTranscodeRequiredChanged( System.EventArgs e ) { if (TranscodeRequiredChanged != null) TranscodeRequiredChanged(this, e); }
        public void OnProfileChanged( System.EventArgs e ) { if (ProfileChanged != null) ProfileChanged(this, e); }
        public void OnEndTranscoding( System.EventArgs e ) { if (EndTranscoding != null) EndTranscoding(this, e); }
        public void OnBeginTranscoding( System.EventArgs e ) { if (BeginTranscoding != null) BeginTranscoding(this, e); }
        public void OnTargetDirectoryPathChanged(System.EventArgs e) { if (TargetDirectoryPathChanged != null) TargetDirectoryPathChanged(this, e); }
        public void OnTargetPathModeChanged( System.EventArgs e ) { if (TargetPathModeChanged != null) TargetPathModeChanged(this, e); }
        public void OnProgressChanged( System.EventArgs e ) { if (ProgressChanged != null) ProgressChanged(this, e); }
        public void OnCreateClipTranscoder( CreateClipTranscoderEventArgs e ) { if (CreateClipTranscoder != null) CreateClipTranscoder(this, e); }
        public void OnStatusChanged( System.EventArgs e ) { if (StatusChanged != null) StatusChanged(this, e); }
        public void OnFinishedClipTranscoder(FinishedClipTranscoderEventArgs e) { if (FinishedClipTranscoder != null) FinishedClipTranscoder(this, e); }
        public void OnEncodeSettingsChanged(System.EventArgs e) { if (EncodeSettingsChanged != null) EncodeSettingsChanged(this, e); }
        public void OnCreateSingleFilesChanged(System.EventArgs e) { if (CreateSingleFilesChanged != null) CreateSingleFilesChanged(this, e); }
        public void OnCreateMonolithicTranscoder(CreateMonolithicTranscoderEventArgs e) { if (CreateMonolithicTranscoder != null) CreateMonolithicTranscoder(this, e); }
        public void OnUseSourceFileDateStampChanged(System.EventArgs e) { if (UseSourceFileDateStampChanged != null) UseSourceFileDateStampChanged(this, e); }
        public void OnTimeRangeTypeChanged( System.EventArgs e ) { if (TimeRangeTypeChanged != null) TimeRangeTypeChanged(this, e); }
        public void OnSplitscreenChanged( System.EventArgs e ) { if (SplitscreenChanged != null) SplitscreenChanged(this, e); }


        // Category 'Linking'

        [Category("Linking")]
        [DefaultValue(typeof(MediaBinComponent), "null")]
        public MediaBinComponent SourceMediaBin
        {
            get
            {
                return mSourceMediaBin; 
            }

            set
            {
                if (mSourceMediaBin != value)
                {
                    mSourceMediaBin = value;
                    // Relinking waits until initialization ends and is skipped during disposal and
                    // in the designer; EndInit relinks once afterwards.
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateSourceClipsLinking();
                    }
                }
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaBinComponent), "null")]
        public MediaBinComponent TargetMediaBin      
        {
            get 
            { 
                return mTargetMediaBin; 
            }

            set
            {
                if (mTargetMediaBin != value)
                {
                    mTargetMediaBin = value;
                    // Same guard as the source bin; TargetClips is rebuilt from the new bin and
                    // the current TargetClipsLinkedTo mode.
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateTargetClipsLinking();
                    }
                }
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(BinClipsLinking), "SelectedClips")]
        public BinClipsLinking SourceClipsLinkedTo
        {
            get { return mSourceClipsLinkedTo; }

            set
            {
                if (mSourceClipsLinkedTo != value)
                {
                    mSourceClipsLinkedTo = value;
                    // A new mode rebuilds SourceClips and SelectedSourceClips from the current bin
                    // or export bin service.
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateSourceClipsLinking();
                    }
                }
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(BinClipsLinking), "BinClips")]
        public BinClipsLinking TargetClipsLinkedTo
        {
            get { return mTargetClipsLinkedTo; }

            set
            {
                if (mTargetClipsLinkedTo != value)
                {
                    mTargetClipsLinkedTo = value;
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateTargetClipsLinking();
                    }
                }
            }
        }
        
        [Category("Linking")]
        [DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
        public MediaExportBinServiceComponent ExportBinService
        {
            get
            {
                return mExportBinService;
            }
            set
            {
                if (mExportBinService != value)
                {
                    // Handlers are removed from the old service first so that it no longer drives
                    // this component.
                    if (mExportBinService != null)
                    {
                        // The request is cleared only when it was the old service itself, so a
                        // separately assigned request survives the swap.
                        if (ExportClipRequest == mExportBinService)
                        {
                            ExportClipRequest = null;
                        }
                        mExportBinService.SourceClipsChanged -= new System.EventHandler(mExportBinService_SourceClipsChanged);
                        mExportBinService.TargetClipsChanged -= new System.EventHandler(mExportBinService_TargetClipsChanged);
                        mExportBinService.TranscodeRequiredChanged -= new System.EventHandler(mExportBinService_TranscodeRequiredChanged);
                    }
                    mExportBinService = value;
                    if (mExportBinService != null)
                    {
                        // The new service becomes the request only when none is set, so an
                        // explicitly assigned request is kept.
                        if (ExportClipRequest == null)
                        {
                            ExportClipRequest = mExportBinService;
                        }
                        mExportBinService.SourceClipsChanged += new System.EventHandler(mExportBinService_SourceClipsChanged);
                        mExportBinService.TargetClipsChanged += new System.EventHandler(mExportBinService_TargetClipsChanged);
                        mExportBinService.TranscodeRequiredChanged += new System.EventHandler(mExportBinService_TranscodeRequiredChanged); 
                    }
                    // Both sides are relinked because either one may be in
                    // LinkedToExportBinService mode and point at the swapped service.
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        UpdateSourceClipsLinking();
                        UpdateTargetClipsLinking();
                    }
                }
            }

        }
        /// <summary>
        /// The recount is deferred through idle ticks, so a burst of notifications from the service
        /// leads to a single UpdateTranscodeRequired call.
        /// </summary>
        private void mExportBinService_TranscodeRequiredChanged(object sender, EventArgs e)
        {
            if (Initialized && !PrvDisposing && !DesignMode)
            {
                NeedAsyncUpdateTranscodeRequired();
            }
        }

        /// <summary>
        /// The target collection of the service may have been replaced, so the target link is
        /// rebuilt.
        /// </summary>
        private void mExportBinService_TargetClipsChanged(object sender, EventArgs e)
        {
            if (Initialized && !PrvDisposing && !DesignMode)
            {
                UpdateTargetClipsLinking();
            }
        }

        /// <summary>
        /// The source collection of the service may have been replaced, so the source link is
        /// rebuilt.
        /// </summary>
        private void mExportBinService_SourceClipsChanged(object sender, EventArgs e)
        {
            if (Initialized && !PrvDisposing && !DesignMode)
            {
                UpdateSourceClipsLinking();
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaServiceComponent), "null")]
        public MediaServiceComponent MediaService
        {
            get
            {
                return mMediaService;
            }
            set
            {
                // Plain assignment with no event; BuildTranscoderTasks sets this service's Waiting
                // flag around the media probing.
                mMediaService = value;
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MedullaUndoServiceComponentClr), "null")]
        public MedullaUndoServiceComponentClr UndoService
        {
            get
            {
                return mUndoService;
            }
            set
            {
                mUndoService = value;
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaPropertyComponent), "null")]
        public MediaPropertyComponent MediaProperty
        {
            get
            {
                return mMediaProperty;
            }
            set
            {
                mMediaProperty = value;
            }
        }


        // Category 'Action'
        private bool StatusEnabled
        {
            // True in the states where a new run may begin; Running and Aborting block Start.
            get { return CurrentStatus == ProcessStatus.Stopped || CurrentStatus == ProcessStatus.Finished || CurrentStatus == ProcessStatus.Aborted; }
        }


        // Category 'Status'

        [Category("Status")]
        public bool StartEnabled
        {
            // A run needs at least one source clip and a target collection, which may be empty.
            get { return StatusEnabled && SourceClips != null && SourceClips.Count > 0 && TargetClips != null; }
        }

        [Category("Status")]
        public bool StopEnabled
        {
            // True only while a run is active; once Stop sets Aborting this is false.
            get { return CurrentStatus == ProcessStatus.Running; }
        }


        [Category("Status")]
        [DefaultValue(typeof(ProcessStatus), "Stopped" )]
        public ProcessStatus CurrentStatus
        {
            get { return mStatus; }
            // Notification is suppressed during initialization, during disposal and while
            // DisableNotityCount is nonzero.
            private set
            {
                if (mStatus != value)
                {
                    mStatus = value;
                    if (Initialized && !PrvDisposing && DisableNotityCount == 0)
                    {
                        OnStatusChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        [Category("Status")]
        public ProcessingType CurrentProcessingType
        {
            get
            {
                // During a pre-action both fields are set, because ProcessingTranscoder is
                // assigned before the pre-action starts, so the pre-action check has to come
                // first.
                if (ProcessingPreAction != null) return ProcessingType.PreAction;
                else if (ProcessingTranscoder != null) return ProcessingType.Transcode;
                return ProcessingType.None;
            }
        }

        [Category("Status")]
        [DefaultValue(typeof(bool), "false")]
        public bool TryoutMode
        {
            get { return mTryoutMode; }
            set { mTryoutMode = value; }
        }


        [Category("Status")]
        [Browsable(false)]
        public float ProgressTotal { 
            get { return mProgressTotal; }
            // Unlike SetProgress, this setter raises ProgressChanged on any change, with no
            // tolerance.
            private set
            {
                if (mProgressTotal != value)
                {
                    mProgressTotal = value;
                    OnProgressChanged(System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Set to the number of tasks when a run starts; ProgressCurrentClipNumber is the 1-based
        /// index of the task being processed.
        /// </summary>
        public int ProgressTotalClipCount { get; private set; }
        public int ProgressCurrentClipNumber { get; private set; }

        [Category("Status")]
        [Browsable(false)]
        public float ProgressLocal { 
            get { return mProgressLocal; }
            private set
            {
                if (mProgressLocal != value)
                {
                    mProgressLocal = value;
                    OnProgressChanged(System.EventArgs.Empty);
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TranscodeRequired
        {
            get { return mTranscodeRequired; }
            // Written only by UpdateTranscodeRequired; the event is suppressed in design mode.
            private set
            {
                if (mTranscodeRequired != value)
                {
                    mTranscodeRequired = value;
                    if (!DesignMode)
                    {
                       OnTranscodeRequiredChanged( System.EventArgs.Empty );
                    }
                }
            }
        }

        [Browsable(false)]
        public int TranscodeRequiredClipCount
        {
            get { return mTranscodeRequiredClipCount; }
            // Written only by UpdateTranscodeRequired, together with TranscodeRequired.
            private set
            {
                if (mTranscodeRequiredClipCount != value)
                {
                    mTranscodeRequiredClipCount = value;
                    if (!DesignMode)
                    {
                        OnTranscodeRequiredClipCountChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        // Category 'Edit'

        [Category("Edit")]
        [DefaultValue(false)]
        public bool AutoLoadPersistentSettings
        {
            get { return mAutoLoadPersistentSettings; }
            set { mAutoLoadPersistentSettings = value; }
        }


        [Category("Status")]
        public MediaClip CurrentTranscodingSourceClip
        {
            get
            {
                // Null between tasks and outside a run, because ProcessingTranscoder is cleared in
                // each task's finally block.
                if (ProcessingTranscoder != null)
                {
                    return ProcessingTranscoder.SourceClip;
                }
                return null;
            }
        }

        [Category("Status")]
        public MediaClip CurrentTranscodingTargetClip
        {
            get
            {
                if (ProcessingTranscoder != null)
                {
                    return ProcessingTranscoder.TargetClip;
                }
                return null;
            }
        }


        // Category 'Clips'
        [Category("Clips")]
        [Browsable(false)]
        [DefaultValue(typeof(IMediaClipCollection), "null")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMediaClipCollection SourceClips
        {
            get 
            { 
                return mSourceClips; 
            }

            set 
            {
                if (mSourceClips != value)
                {
                    // The Modifiled subscription is moved from the old collection to the new one,
                    // so only the current collection schedules recounts.
                    if (mSourceClips != null)
                    {
                        mSourceClips.Modifiled -= mSourceClips_Modifiled;
                    }
                    mSourceClips = value;
                    if (mSourceClips != null)
                    {
                        mSourceClips.Modifiled += mSourceClips_Modifiled;
                    }
                    // Two separate guards: SourceClipsChanged is raised in design mode as well,
                    // StatusChanged is not.
                    if (Initialized && !PrvDisposing)
                    {
                        OnSourceClipsChanged(System.EventArgs.Empty);
                    }
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        OnStatusChanged(System.EventArgs.Empty);
                    }
                }
            }
        }


        private void mSourceClips_Modifiled(object sender, EventArgs e)
        {
            // Schedules a deferred recount instead of counting at once, because a collection may
            // report many modifications in a row.
            if (Initialized && !Medulla.IsInDesigner)
            {
                NeedAsyncUpdateTranscodeRequired();
            }
        }

        /// <summary>
        /// Private, so only the linking code sets it; the setter moves the Modifiled subscription
        /// the same way SourceClips does.
        /// </summary>
        private IMediaClipCollection SelectedSourceClips
        {
            get
            {
                return mSelectedSourceClips;
            }
            set
            {
                if (mSelectedSourceClips != value)
                {
                    if (mSelectedSourceClips != null)
                    {
                        mSelectedSourceClips.Modifiled -= mSelectedSourceClips_Modifiled;
                    }
                    mSelectedSourceClips = value;
                    if (mSelectedSourceClips != null)
                    {
                        mSelectedSourceClips.Modifiled += mSelectedSourceClips_Modifiled;
                    }
                }
            }
        }

        private void mSelectedSourceClips_Modifiled(object sender, EventArgs e)
        {
            // Skipped when both properties reference the same collection, since the SourceClips
            // handler already schedules a recount for it.
            if (Initialized && mSelectedSourceClips != mSourceClips && !Medulla.IsInDesigner)
            {
                // Unlike the SourceClips handler, this recounts immediately and then raises
                // StatusChanged so StartEnabled is reevaluated.
                UpdateTranscodeRequired();
                OnStatusChanged(System.EventArgs.Empty);
            }
        }

        [Category("Clips")]
        [Browsable(false)]
        [DefaultValue(typeof(IMediaClipCollection), "null")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMediaClipCollection TargetClips
        {
            get
            {
                return mTargetClips; 
            }

            set
            {
                if (mTargetClips != value)
                {
                    // Target collections are not watched for modifications; only replacing the
                    // whole collection raises events.
                    mTargetClips = value;
                    if (Initialized && !PrvDisposing)
                    {
                        OnTargetClipsChanged(System.EventArgs.Empty);
                    }
                    if (Initialized && !PrvDisposing && !DesignMode)
                    {
                        OnStatusChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public IMediaClipCollection  SourceClipsToExport
        {
            get
            {
                // OnlyCaretFile exports just the source bin's caret clip through a new collection,
                // which is empty when there is no bin or caret; all other modes return
                // SourceClips, which may be null.
                switch (TargetPathMode)
                {
                    case TargetPathModeType.OnlyCaretFile:
                        MediaClipCollection mc = new MediaClipCollection();
                        if ((SourceMediaBin != null) && (SourceMediaBin.CaretClip != null))
                        {
                            mc.Add(SourceMediaBin.CaretClip);
                        }
                        return mc;
                    case TargetPathModeType.IntoSourcePath:
                    case TargetPathModeType.ExtraTragetPath:
                    case TargetPathModeType.SystemTemp:
                    default:
                        return SourceClips;
                }
            }
        }

        // Category 'Target'


        [Category("Target")]
        [DefaultValue(typeof(TargetPathModeType), "IntoSourcePath")]
        public TargetPathModeType TargetPathMode
        {
            get
            {
                return mTargetPathMode;
            }

            set
            {
                if (mTargetPathMode != value)
                {
                    mTargetPathMode = value;
                    // The identity is pushed to the export request before the change event, so
                    // handlers already see requests based on the new mode.
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnTargetPathModeChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        [Category("Target")]
        [DefaultValue("")]
        public string TargetDirectoryPath
        {
            get
            {
                return mTargetDirectoryPath;
            }

            set
            {
                if (mTargetDirectoryPath != value)
                {
                    mTargetDirectoryPath = value;
                    // A new directory changes target names in ExtraTragetPath mode, so the
                    // identity is refreshed as well.
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnTargetDirectoryPathChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        [Category("Target")]
        [DefaultValue(typeof(string), "tryout")]
        public string TryoutFileNameExtension
        {
            get { return mTryoutFileNameExtension; }

            // Plain assignment: it does not refresh the identity or schedule a recount.
            set { mTryoutFileNameExtension = value; }
        }

        [Category("Target")]
        [DefaultValue(typeof(string), "new")]
        public string NewFileNameExtension
        {
            get { return mNewFileNameExtension; }

            set { mNewFileNameExtension = value; }
        }

        [Category("Target")]
        [Description("Vorhandene Zieldateien überschreiben. Bei False werden vorhandene Dateien nicht neu berechnet.")]
        [DefaultValue(typeof(bool), "true")]
        public bool RemoveExistsFiles
        {
            get { return mRemoveExistsFiles; }
            set { mRemoveExistsFiles = value; }
        }

        [Category("Target")]
        [Description("Zieldatei wirklich erstellen")]
        [DefaultValue(typeof(bool), "true")]
        public bool WriteOutputFile
        {
            get { return mWriteOutputFile; }
            set { mWriteOutputFile = value; }
        }

       
        [Category("Target")]
        [Description("Rückfrage vor dem Löschen von vorhandenen Zieldateien anzeigen.")]
        [DefaultValue(typeof(bool), "true")]
        public bool AskDeleteFile
        {
            get { return mAskDeleteFile; }
            set { mAskDeleteFile = value; }
        }

        [Category("Target")]
        [Description("TargetBin vor jeder Berechnung komplett leeren")]
        [DefaultValue(typeof(bool), "false")]
        public bool ClearTargetBin
        {
            get { return mClearTargetBin; }
            set { mClearTargetBin = value; }
        }

        [Category("Target")]
        [DefaultValue(typeof(MediaTranscodeProfile), "Medium")]
        public MediaTranscodeProfile Profile
        {
            get
            {
                return mProfile;
            }

            set
            {
                if (mProfile != value)
                {
                    mProfile = value;
                    // After the event, the matching encode profile id is written into the settings
                    // field directly rather than through EncodeMovieSettings, so the setter's
                    // back-propagation does not run again.
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner )
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnProfileChanged(System.EventArgs.Empty);

                        // Example: Profile High gives the NormalHigh profile id; the settings
                        // change event fires only when the stored id differs.
                        Guid e = EncodeProfileFrom(mProfile);
                        if (mEncodeMovieSettings.EncodeProfile != e)
                        {
                            mEncodeMovieSettings.EncodeProfile = e;
                            OnEncodeSettingsChanged(System.EventArgs.Empty);
                        }
                    }
                }
            }
        }

        [Category("Target")]
        [DefaultValue(true)]
        [Description("Legt fest, dass für jeden Clip ein extra Target-File erstellt wird. Ansonsten wird ein gemeinsames Target-File verwendet.")]
        public bool CreateSingleFiles
        {
            get
            {
                return mCreateSingleFiles;
            }
            // Notified whenever initialized, in the designer too; Start throws when this flag
            // disagrees with whether a monolithic file name was given.
            set
            {
                if (mCreateSingleFiles != value)
                {
                    mCreateSingleFiles = value;
                    if (Initialized)
                    {
                        OnCreateSingleFilesChanged(EventArgs.Empty);
                    }
                }
            }
        }


        [Category("Target")]
        [DefaultValue(false)]
        [Description("Dem Target-File den Date-stamp des Source-Files zuweisen")]
        public bool UseSourceFileDateStamp
        {
            get
            {
                return mUseSourceFileDateStamp;
            }
            set
            {
                if (mUseSourceFileDateStamp != value)
                {
                    mUseSourceFileDateStamp = value;
                    if (Initialized)
                    {
                        OnUseSourceFileDateStampChanged(EventArgs.Empty);
                    }
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Guid TargetCryptType
        {
            get
            {
                return mTargetCryptType;
            }

            set
            {
                if (mTargetCryptType != value)
                {
                    mTargetCryptType = value;
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TargetCryptKey
        {
            get
            {
                return mTargetCryptKey;
            }

            set
            {
                if (mTargetCryptKey != value)
                {
                    mTargetCryptKey = value;
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                    }
                }
            }
        }

        [Category("Target")]
        [DefaultValue(typeof(ContainerFormatType), "JPG")]
        public ContainerFormatType PictureContainerFormat
        {
            get { return mPictureContainerFormat; }

            set
            {
                if (mPictureContainerFormat != value)
                {
                    mPictureContainerFormat = value;
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnPictureContainerFormatChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        [Category("Target")]
        [DefaultValue(typeof(ContainerFormatType), "MP4")]
        public ContainerFormatType VideoContainerFormat
        {
            get { return mVideoContainerFormat; }

            set
            {
                if (mVideoContainerFormat != value)
                {
                    mVideoContainerFormat = value;
                    // As with Profile, the identity and the event come first, then the container
                    // id in the encode settings is brought in line.
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnVideoContainerFormatChanged(System.EventArgs.Empty);

                        // Example: MOV gives the MOV container id; if the settings already hold
                        // it, no second EncodeSettingsChanged is raised.
                        Guid e = ContainerFormatFrom(mVideoContainerFormat);
                        if (mEncodeMovieSettings.Container != e)
                        {
                            mEncodeMovieSettings.Container = e;
                            OnEncodeSettingsChanged(System.EventArgs.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Private setter: only the EncodeMovieSettings setter changes it, copying the settings'
        /// pixel depth.
        /// </summary>
        public MediaEncodeSettings.DepthFormat PixelDepthFormat
        {
            get { return mPixelDepthFormat; }
            private set { mPixelDepthFormat = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeRangeTypeEnum TimeRangeType
        {
            get
            {
                return mTimeRangeType;
            }

            // Part of the identity, because it decides which time range BuildTranscoderTasks
            // writes into each target clip.
            set
            {
                if (mTimeRangeType != value)
                {
                    mTimeRangeType = value;
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnTimeRangeTypeChanged(System.EventArgs.Empty);
                    }
                }
            }
        }

        public ExportFileFormat ExportFileFormat { get; set; }

        // Category 'Splitscreen'

        [Category("Splitscreen")]
        public Bitmap SplitscreenSourceDecoImage { get; set; }

        [Category("Splitscreen")]
        public Bitmap SplitscreenTargetDecoImage { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid SplitscreenMode 
        {
            get
            {
                return mSplitscreenMode; 
            }

            set
            {
                if (mSplitscreenMode != value)
                {
                    mSplitscreenMode = value;
                    // Raised whenever initialized, without a disposal or design-mode check, and
                    // without an identity refresh.
                    if (Initialized)
                    {
                        OnSplitscreenChanged(EventArgs.Empty);
                    }
                }
            }
        }

        // Category 'Settings'

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public MediaEncodeSettings EncodeMovieSettings 
        {
            get { return mEncodeMovieSettings; }
            set
            {
                // The new settings are pushed out to VideoContainerFormat, Profile and
                // PixelDepthFormat so those properties match them.
                if (mEncodeMovieSettings != value)
                {
                    mEncodeMovieSettings = value;
                    if (Initialized && DisableNotityCount == 0)
                    {
                        UpdateGlobalTranscodeIdentity();
                        OnEncodeSettingsChanged( System.EventArgs.Empty );

                        // Those setters write ids back into the settings only when the mapped id
                        // differs. Example: a MOV container id maps to MOV, which maps back to the
                        // same id, so nothing changes; an id outside the four known ones maps to
                        // Unknown, and that setter then stores what ContainerFormatFrom(Unknown)
                        // returns.
                        VideoContainerFormat = ContainerFormatFrom(value.Container);
                        Profile = EncodeProfileFrom(value.EncodeProfile);
                        PixelDepthFormat = value.PixelDepth;
                    }
                }
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public MediaEncodeSettings EncodePictureSettings
        {
            get
            {
                // Built from the movie settings with codecs cleared, audio off and video on;
                // chosen for targets whose extension is JPG.
                MediaEncodeSettings pictureSettings = mEncodeMovieSettings;
                pictureSettings.AudioCodec = Guid.Empty;
                pictureSettings.VideoCodec = Guid.Empty;
                pictureSettings.AudioEnabled = false;
                pictureSettings.VideoEnabled = true;
                return pictureSettings;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public MediaEncodeSettings DefaultEncodeMovieSettings
        {
            get { return mDefaultEncodeMovieSettings; }
            set
            {
                // Raises EncodeSettingsChanged too, but does not touch the identity or the current
                // settings.
                if (mDefaultEncodeMovieSettings != value)
                {
                    mDefaultEncodeMovieSettings = value;
                    if (Initialized && DisableNotityCount == 0)
                    {
                        OnEncodeSettingsChanged( System.EventArgs.Empty );
                    }
                }
            }
        }

        // Category 'Request'
        
        [Category("Request")]
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public IMediaExportClipRequest ExportClipRequest
        {
            get { return mExportClipRequest; }
            set
            {
                // The identity is pushed to the new request only after initialization and outside
                // the designer.
                if (mExportClipRequest != value)
                {
                    mExportClipRequest = value;
                    if (Initialized && !PrvDisposing && !DesignMode && !Medulla.IsInDesigner)
                    {
                        UpdateGlobalTranscodeIdentity();
                    }
                }
            }
        }

        // Category 'Config'
        [Category("Config")]
        public string RegistryPersistentPath
        {
            get
            {
                // The getter falls back to the default name, so callers always receive a usable
                // subkey path.
                if (!string.IsNullOrEmpty(mRegistryPersistentPath))
                {
                    return mRegistryPersistentPath;
                }
                return RegistryRootPath;
            }
            set
            {
                // Storing null for the default name lets ShouldSerializeRegistryPersistentPath
                // report false, so the designer writes no value for the default.
                if (string.IsNullOrEmpty(value) || value == RegistryRootPath )
                {
                    value = null;
                }
                mRegistryPersistentPath = value;
            }
        }

        /// <summary>
        /// ResetX and ShouldSerializeX are the names the component model looks for to reset a
        /// property and to decide whether to serialize it.
        /// </summary>
        public void ResetRegistryPersistentPath()
        {
            mRegistryPersistentPath = null;
        }

        private bool ShouldSerializeRegistryPersistentPath()
        {
            return !string.IsNullOrEmpty(mRegistryPersistentPath);
        }

        //---------------------------------------------------------------------
        // Constructor
        //---------------------------------------------------------------------
        public MediaTranscodeServiceComponent()
        {
            // InitializeComponent creates the components container that Dispose releases later.
            InitializeComponent();
            PrvInit();
        }


        public MediaTranscodeServiceComponent(IContainer container)
        {
            // Adding to the container first means disposing the container also disposes this
            // component.
            container.Add( this );
            InitializeComponent();
            PrvInit();
        }


        private void PrvInit()
        { }


        private void PrvDispose()
        {
            // The flag is set before anything else, so the setter calls below clear links without
            // raising events or relinking.
            PrvDisposing = true;

            // Removes the subscription that EndInit added to the static Idle event, which would
            // otherwise keep calling into this component.
            MedullaSingletonComponentClr.Idle -= new System.EventHandler(MedullaSingletonComponentClr_Idle);
            StatusChanged = null;
            CreateClipTranscoder = null;
            ProgressChanged = null;
            TargetPathModeChanged = null;
            TargetDirectoryPath = null;
            BeginTranscoding = null;
            EndTranscoding = null;
            ProfileChanged = null;
            TranscodeRequiredChanged = null;
            TranscodeRequiredClipCountChanged = null;
            SourceClipsChanged = null;
            TargetClipsChanged = null;
            FinishedClipTranscoder = null;
            EncodeSettingsChanged = null;
            CreateMonolithicTranscoder = null;
            CreateSingleFilesChanged = null;
            UseSourceFileDateStampChanged = null;
            TimeRangeTypeChanged = null;
            SplitscreenChanged = null;
            // Going through the property removes the three handlers from the export service, and
            // clears ExportClipRequest when it referenced that service.
            ExportBinService = null;
            SourceMediaBin = null;
            TargetMediaBin = null;
            // Going through the properties also detaches the Modifiled handlers from the source
            // and selection collections.
            SourceClips = null;
            SelectedSourceClips = null;
            TargetClips = null;
            ExportClipRequest = null;
            MediaService = null;
            UndoService = null;
            MediaProperty = null;
        }

        /// <summary>
        /// Releases handlers and links without disposing the component or its container.
        /// </summary>
        public void ObjectDispose()
        {
            PrvDispose();
        }


        //---------------------------------------------------------------------
        // ISupoortInitialize implementation
        public void BeginInit()                                                 
        { 
            // From here until EndInit the setters only store values.
            Initialized = false;
        }


        public void EndInit()                                                   
        { 
            // Nothing after this flag runs in the designer, so the idle subscription and the
            // persisted-settings load happen only at run time.
            Initialized = true;

            if (!DesignMode && !Medulla.IsInDesigner)
            {
                // Linking comes first so SourceClips exists before the first recount is scheduled.
                UpdateSourceClipsLinking();
                UpdateTargetClipsLinking();
                // Saved settings are loaded only on request and only when the environment is
                // readable; passing false keeps the designer values when loading fails.
                if (AutoLoadPersistentSettings && Medulla.EnvReadable)
                {
                    LoadPersistentEncodeSettings(false);

                    LoadPersistentOptions();

                }
                // The identity is pushed once with the final settings, since the setters skipped
                // it during initialization.
                UpdateGlobalTranscodeIdentity();
                NeedAsyncUpdateTranscodeRequired();

                // From now on each idle event advances IdleTick and may run the deferred recount.
                MedullaSingletonComponentClr.Idle += new EventHandler(MedullaSingletonComponentClr_Idle);
            }
        }


        //---------------------------------------------------------------------
        // helper
        //---------------------------------------------------------------------
        #region helper
        public class ExportException : Exception
        {
            /// <summary>
            /// Carries the source and target names and a result code; the message text is built
            /// each time Message is read.
            /// </summary>
            public ExportException(string sourceFileName, string targetFileName, int hr, string message ) : base(message )
            { 
                SourceFileName = sourceFileName;
                TargetFileName = targetFileName;
                this.hr = hr;
            }

            /// <summary>
            /// Overridden so every display of the exception includes file names, the error text,
            /// free disk space and memory status.
            /// </summary>
            public override string Message { get { return GetMessageText(); } }

            /// <summary>
            /// Finds the first ready drive whose name occurs in the target's root and reports used
            /// percentage and sizes in decimal gigabytes. Example: 500e9 bytes total, 125e9 free
            /// gives "75.00%  Free:125.0 GB  Total:500.0 GB".
            /// </summary>
            private string DiscFreeText( string fileName )
            {
                string rootName = Path.GetPathRoot(fileName);
                DriveInfo[] dvs = DriveInfo.GetDrives();
                foreach (DriveInfo di in dvs)
                {
                    if (di.IsReady && rootName.IndexOf(di.Name) >= 0 )
                    {
                        return String.Format("Drive: {0} {1:f2}%  Free:{2:f1} GB  Total:{3:f1} GB", di.Name, ( 100.0 - 100.0*di.AvailableFreeSpace / di.TotalSize), di.AvailableFreeSpace*1e-9,  di.TotalSize*1e-9);
                    }
                }

                // No matching ready drive, as for a network share, yields an empty line in the
                // report.
                return "";
            }

            private string MemoryStatusText()
            {
                MemoryStatusInfo mem = Medulla.MemoryStatus;
                // Sizes above 8 GiB are shown in GiB, smaller ones in MiB, chosen separately for
                // physical and virtual memory.
                bool gb30 = mem.TotalPhys > 8ul*1024*1024*1024;
                bool gb40 = mem.TotalVirtual > 8ul*1024*1024*1024;
                string magPhys = gb30 ? "GB" : "MB";
                string magVirt = gb40 ? "GB" : "MB";
                ulong divPhys = gb30 ? 1024ul*1024*1024 : 1024ul*1024;
                ulong divVirt = gb40 ? 1024ul*1024*1024 : 1024ul*1024;


                // Free values are rounded down and totals rounded up. Example: 6 GiB of physical
                // memory stays under the threshold and shows "Total:6144 MB"; 16 GiB shows
                // "Total:16 GB".
                return String.Format("Physical Mem:  Free:{0}  Total:{1} {2}\r\nVirtual Mem:   Free:{3}  Total:{4} {5}", mem.AvailPhys/divPhys, (mem.TotalPhys+divPhys-1)/divPhys, magPhys, mem.AvailVirtual/divVirt, (mem.TotalVirtual+divVirt-1)/divVirt, magVirt );
            }
            
            /// <summary>
            /// Any failure while building the full report, such as a null target name in the drive
            /// lookup, falls back to the base message plus the target name.
            /// </summary>
            private string GetMessageText()
            {
                try
                {
                    string sExportFailed = "Export failed";
                    // The localized text replaces the English literal assigned just before.
                    sExportFailed = Localize.Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2;

                    return String.Format("{0}\r\n\r\nSource File:\n    \"{1}\"\nTarget File:\r\n    \"{2}\"\r\n\r\nError:\r\n    {3}\r\n    {4}\r\n\r\n\r\n\r\n{5}\n\n{6}\r\n",
                        sExportFailed, SourceFileName, TargetFileName, Medulla.HRText(hr), base.Message, DiscFreeText(TargetFileName), MemoryStatusText() );
                }
                catch (Exception ex)
                {
                    Medulla.DebugException(ex);
                    return base.Message + "  " + TargetFileName;
                }
            }

            public string SourceFileName;
            public string TargetFileName;
            public int hr;
        }

        /// <summary>
        /// Every file system query the component makes goes through this interface.
        /// </summary>
        public interface IIOService
        {
            bool FileExists( string fileName );

            void DeleteFile( string fileName );

            bool WriteableFolder( string dirName );

            bool DriveAccessible( string driveName );
        }

        /// <summary>
        /// Works on the real file system.
        /// </summary>
        public class StdIOService : IIOService
        {
            public bool FileExists( string fileName )
            {
                return System.IO.File.Exists( fileName );
            }

            public void DeleteFile( string fileName )
            {
                System.IO.File.Delete( fileName );
            }

            /// <summary>
            /// A missing folder gives false without probing; otherwise writability is proved by
            /// creating and deleting a probe file, and any exception, such as access denied or
            /// read-only media, gives false.
            /// </summary>
            public bool WriteableFolder( string dirName )
            {
                if (!Directory.Exists(dirName))
                {
                    return false;
                }
                string test = Path.Combine(dirName, ".writeabletest");
                try
                {
                    
                    // File.Create replaces an existing probe file of that name, and Close releases
                    // the handle so the delete can succeed.
                    File.Create(test, 64, FileOptions.RandomAccess).Close();
                    File.Delete(test);
                }
                catch (Exception ex)
                {
                    Medulla.VerboseException(ex);
                    return false;
                }
                return true;
            }

            public bool DriveAccessible(string path)
            {
                try
                {
                    string rootName = Path.GetPathRoot(path);
                    // Network paths starting with two backslashes count as accessible without any
                    // check.
                    if (rootName.StartsWith(@"\\"))
                    {
                        return true;
                    }
                    // A local drive must be ready and report some free space.
                    DriveInfo di = new DriveInfo(rootName);
                    return di.IsReady && di.AvailableFreeSpace > 0;
                }
                catch (Exception ex)
                {
                    // A path without a root gives an empty root, and DriveInfo above then
                    // throws. So rootless and null paths return false here.
                    Medulla.VerboseException(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Answers the constructor flag for every FileExists call, deletes nothing and treats every
        /// folder and drive as usable.
        /// </summary>
        public class DummyIOService : IIOService
        {
            private bool mFileExists;

            public DummyIOService( bool fileExists )
            {
                mFileExists = fileExists;
            }

            #region IIOService inplementation
            public bool FileExists( string fileName )
            {
                return mFileExists;
            }

            public void DeleteFile( string fileName )
            { }

            public bool WriteableFolder( string dirName )
            {
                return true;
            }

            public bool DriveAccessible(string driveName)
            {
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Pairs a clip transcoder with an optional pre-action that runs before it.
        /// </summary>
        public class TranscodeTask
        {
            public MediaClipTranscoder          Transcoder      = null;
            public MediaClipTranscoderExtraAction   PreAction       = null;

            /// <summary>
            /// Disposes both parts and clears the fields, so a second call does nothing; the
            /// per-task finally and Start's finally both call it on the same task.
            /// </summary>
            public void Dispose()
            { 
                if (PreAction != null)
                {
                    PreAction.Dispose();
                }
                
                if (Transcoder != null)
                {
                        Transcoder.Dispose();
                }
                PreAction = null;
                Transcoder = null;
            }

        }

        #endregion
        #region Event ClipTranscoderCreate handler

        /// <summary>
        /// Lets a handler inspect the prepared config and supply its own transcoder and pre-action
        /// or cancel the clip.
        /// </summary>
        public class CreateClipTranscoderEventArgs : System.EventArgs
        {
            public CreateClipTranscoderEventArgs(MediaTranscoderConfigClr config)
            {
                Config = config;
                Cancel = false;
            }

            public MediaTranscoderConfigClr     Config { get; private set; }

            public MediaClip                    SourceClip { get { return (MediaClip)Config.SourceClip; } }
            public MediaClip                    TargetClip { get { return (MediaClip)Config.TargetClip; } }
            public bool                         TryoutMode { get { return Config.TryoutMode; } }
            public MediaTranscodeProfile        Profile { get; set; }
            public MediaEncodeSettings          Settings { get; set; }
            public ExportFileFormat             ExportFileFormat { get; set; }
            /// <summary>
            /// CreateTranscoder reads back only Cancel, Transcoder, PreAction and the config
            /// itself.
            /// </summary>
            public bool                         Cancel { get; set; }
            public IMediaTranscoderClr          Transcoder { get; set; }
            public MediaClipTranscoderExtraAction     PreAction = null;
        }
        #endregion

        #region Event FinishedClipTranscoder handler
        /// <summary>
        /// Sent after a per-file target was written and confirmed on disk.
        /// </summary>
        public class FinishedClipTranscoderEventArgs : System.EventArgs
        {
            public FinishedClipTranscoderEventArgs( MediaClip sourceClip, MediaClip targetClip )
            {
                SourceClip = sourceClip;
                TargetClip = targetClip;
            }

            public MediaClip        SourceClip  { get; private set; }
            public MediaClip        TargetClip  { get; private set; }
        }
        #endregion

        #region Event MonolithicTranscoderCreate handler

        /// <summary>
        /// Lets a handler supply the transcoder for the combined file; its config has a target clip
        /// but no source clip.
        /// </summary>
        public class CreateMonolithicTranscoderEventArgs : System.EventArgs
        {
            public CreateMonolithicTranscoderEventArgs(MediaTranscoderConfigClr config)
            {
                Config = config;
            }

            public MediaTranscoderConfigClr     Config { get; private set; }

            public MediaClip                    TargetClip { get { return (MediaClip)Config.TargetClip; } }
            public string                       TargetFileName { get { return Config.TargetFileName; } }
            public bool                         TryoutMode { get { return Config.TryoutMode; } }
            public MediaEncodeSettings          Settings { get; set; }
            public ExportFileFormat             ExportFileFormat { get; set; }
            public IMediaMonolithicTranscoderClr    Transcoder { get; set; }
        }
        #endregion

        #region Status stuff
        //---------------------------------------------------------------------
        // Status stuff
        //---------------------------------------------------------------------
        public enum BinClipsLinking
        {
            /// <summary>
            /// None clears the link, BinClips and SelectedClips use the bin's collections,
            /// CaretClip the bin's caret collection, and LinkedToExportBinService the export
            /// service's collections, which also works without a bin.
            /// </summary>
            None = 0,
            BinClips,
            SelectedClips,
            CaretClip,
            LinkedToExportBinService    
        }

        public enum TargetPathModeType
        {
            /// <summary>
            /// IntoSourcePath writes next to each source, ExtraTragetPath into TargetDirectoryPath,
            /// SystemTemp into the temp folder, and OnlyCaretFile exports only the caret clip,
            /// named after its own file.
            /// </summary>
            Unknown = 0,
            IntoSourcePath,
            ExtraTragetPath,
            SystemTemp,
            OnlyCaretFile
        }

        public enum ContainerFormatType
        {
            Unknown = 0,
            JPG,
            MP4,
            MOV,
            AVI
        }

        public enum TimeRangeTypeEnum
        {
            Unknown = 0,
            CutRange,
            Timeline,
            Workarea
        }

        /// <summary>
        /// Returns a "Name|*.ext" pair for a file dialog filter; Unknown gives an empty string and
        /// any value outside the enum throws.
        /// </summary>
        public static string FileDialogFilterTextOf(ContainerFormatType fmt)
        {
            switch (fmt)
            {
                case ContainerFormatType.Unknown: return "";
                case ContainerFormatType.JPG: return "Jpeg|*.jpg";
                case ContainerFormatType.MP4: return "MP4|*.mp4";
                case ContainerFormatType.MOV: return "Quicktime|*.mov";
                case ContainerFormatType.AVI: return "AVI|*.avi";
            }
            throw new System.NotSupportedException("Format");
        }

        public static string SuffixOf(ContainerFormatType fmt)
        {
            switch (fmt)
            {
                case ContainerFormatType.Unknown: return "";
                case ContainerFormatType.JPG: return "jpg";
                case ContainerFormatType.MP4: return "mp4";
                case ContainerFormatType.MOV: return "mov";
                case ContainerFormatType.AVI: return "avi";
            }
            throw new System.NotSupportedException("Format");
        }

        /// <summary>
        /// Strips one leading dot, then compares case-insensitively with each known suffix.
        /// Example: ".MOV" gives MOV; an empty or unknown suffix gives Unknown.
        /// </summary>
        public static ContainerFormatType ContainerFormatFromSuffix(string suffix)
        {
            ContainerFormatType cft = ContainerFormatType.Unknown;

            ContainerFormatType[] types = new ContainerFormatType[] { ContainerFormatType.AVI, ContainerFormatType.JPG, ContainerFormatType.MOV, ContainerFormatType.MP4 };

            if (suffix.Length > 0 && suffix[0] == '.')
            {
                suffix = suffix.Substring(1);
            }

            foreach (ContainerFormatType cf in types)
            {
                if (string.Equals(SuffixOf(cf), suffix, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    cft = cf;
                    break;
                }
            }
            return cft;
        }

        /// <summary>
        /// Only JPG counts as a single-image container; it selects the picture settings instead of
        /// the movie settings.
        /// </summary>
        public static bool IsSingleImage( ContainerFormatType type )
        {
            return type == ContainerFormatType.JPG;
        }

        /// <summary>
        /// Maps the three named profiles to their encode profile ids; any other value gives
        /// Guid.Empty.
        /// </summary>
        public static Guid EncodeProfileFrom(MediaTranscodeProfile m)
        {
            switch (m)
            {
                case MediaTranscodeProfile.Medium: return MediaParam.MediaObjectValue_EncodeProfile_NormalMedium;
                case MediaTranscodeProfile.Low: return MediaParam.MediaObjectValue_EncodeProfile_NormalLow;
                case MediaTranscodeProfile.High: return MediaParam.MediaObjectValue_EncodeProfile_NormalHigh;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Reverse mapping; an id outside the three gives Unknown.
        /// </summary>
        public static MediaTranscodeProfile EncodeProfileFrom( Guid id )
        {
            if (id == MediaParam.MediaObjectValue_EncodeProfile_NormalMedium) return MediaTranscodeProfile.Medium;
            if (id == MediaParam.MediaObjectValue_EncodeProfile_NormalHigh) return MediaTranscodeProfile.High;
            if (id == MediaParam.MediaObjectValue_EncodeProfile_NormalLow) return MediaTranscodeProfile.Low;
            return MediaTranscodeProfile.Unknown;
        }


        /// <summary>
        /// Localized display text for the three named profiles; any other value gives an empty
        /// string.
        /// </summary>
        public static string EncodeProfileText(MediaTranscodeProfile m)
        {
            switch (m)
            {
                case MediaTranscodeProfile.Medium: return Localize.ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1;
                case MediaTranscodeProfile.Low: return Localize.ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD;
                case MediaTranscodeProfile.High: return Localize.ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9;
            }
            return "";
        }

        /// <summary>
        /// Appends the list of affected files below the localized question; callers treat Cancel as
        /// abandoning the run.
        /// </summary>
        public static DialogResult ShowFileOverwriteDialog(string extraText)
        {
            string s = Localize.Dialog_OverwriteFile_4DD86998496749E0A80E8F0AADFE416E;
            if (!string.IsNullOrEmpty(extraText))
            {
                s += "\n\n" + extraText;
            }
            return MessageBox.Show(s, Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Maps the four container types to their container ids; Unknown gives Guid.Empty.
        /// </summary>
        private static Guid ContainerFormatFrom(ContainerFormatType m)
        {
            switch (m)
            {
                case ContainerFormatType.JPG: return MediaParam.MediaContainerType_JPEG;
                case ContainerFormatType.MOV: return MediaParam.MediaContainerType_MOV;
                case ContainerFormatType.MP4: return MediaParam.MediaContainerType_MP4;
                case ContainerFormatType.AVI: return  MediaParam.MediaContainerType_AVI;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Reverse mapping used by the EncodeMovieSettings setter; unrecognized ids give Unknown.
        /// </summary>
        private static ContainerFormatType ContainerFormatFrom(Guid id)
        {
            if (id == MediaParam.MediaContainerType_JPEG) return ContainerFormatType.JPG;
            if (id == MediaParam.MediaContainerType_MOV) return ContainerFormatType.MOV;
            if (id == MediaParam.MediaContainerType_MP4) return ContainerFormatType.MP4;
            if (id == MediaParam.MediaContainerType_AVI) return ContainerFormatType.AVI;
            return ContainerFormatType.Unknown;
        }

        /// <summary>
        /// A run goes from Stopped, Finished or Aborted to Running, then to Finished when it
        /// completes, or through Aborting to Aborted after Stop or an exception.
        /// </summary>
        public enum ProcessStatus
        {
            Unknown = 0,
            Stopped,
            Running,
            Aborting, 
            Aborted,
            Finished
        };

        /// <summary>
        /// Reported by CurrentProcessingType from ProcessingPreAction and ProcessingTranscoder.
        /// </summary>
        public enum ProcessingType
        {
            None = 0,
            Transcode,
            PreAction
        }
        #endregion



        //---------------------------------------------------------------------
        // private Methoden 
        //---------------------------------------------------------------------
        private void SetProgress(float total, float local)
        {
            // Changes of 0.001 or less are ignored to limit events. Example: total 0.5000 to
            // 0.5004 is ignored, while local 0.10 to 0.12 is stored.
            float closeBy = 0.001f;
            bool change = false;
            if (Math.Abs(mProgressTotal - total) > closeBy)
            {
                mProgressTotal = total;
                change = true;
            }

            if (Math.Abs(mProgressLocal - local) > closeBy)
            {
                mProgressLocal = local;
                change = true;
            }

            // The fields are written directly so at most one ProgressChanged is raised per call,
            // even when both values change.
            if (change)
            {
                OnProgressChanged(System.EventArgs.Empty);
            }
        }

        // Bind-Routinen

        private void UpdateSourceClipsLinking()
        {
            // Without a source bin only the export-service mode yields clips; every other mode
            // clears both collections.
            if (SourceMediaBin == null)
            {
                if (ExportBinService != null && SourceClipsLinkedTo == BinClipsLinking.LinkedToExportBinService)
                {
                    SourceClips = ExportBinService.SourceClips;
                    SelectedSourceClips = null;

                }
                else
                {
                    SourceClips = null;
                    SelectedSourceClips = null;
                }
                return;
            }

            // With a bin, the mode chooses which of its collections become the source;
            // LinkedToExportBinService with no service leaves both properties as they were.
            switch (SourceClipsLinkedTo)
            {
                case BinClipsLinking.None:
                    SourceClips = null;
                    SelectedSourceClips = null;
                    break;
                case BinClipsLinking.BinClips:
                    SourceClips = SourceMediaBin.BinClips;
                    SelectedSourceClips = SourceMediaBin.SelectedClips;
                    break;
                // The selection is cleared before SourceClips is replaced, so its Modifiled
                // handler is detached when the new source raises its events.
                case BinClipsLinking.SelectedClips:
                    SelectedSourceClips = null;
                    SourceClips = SourceMediaBin.SelectedClips;
                    break;
                case BinClipsLinking.CaretClip:
                    SelectedSourceClips = null;
                    SourceClips = SourceMediaBin.BinCaretClips;
                    break;
                case BinClipsLinking.LinkedToExportBinService:
                    if (ExportBinService != null)
                    {
                        SourceClips = ExportBinService.SourceClips;
                        SelectedSourceClips = SourceMediaBin.SelectedClips;
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors the source linking for the target side, without a selection collection.
        /// </summary>
        private void UpdateTargetClipsLinking()
        {

            if (TargetMediaBin == null)
            {
                if (ExportBinService != null && TargetClipsLinkedTo == BinClipsLinking.LinkedToExportBinService)
                {
                    TargetClips = ExportBinService.TargetClips;
                }
                else
                {
                    TargetClips = null;
                }
                return;
            }

            switch (TargetClipsLinkedTo)
            {
                case BinClipsLinking.None:
                    TargetClips = null;
                    break;
                case BinClipsLinking.BinClips:
                    TargetClips = TargetMediaBin.BinClips;
                    break;
                case BinClipsLinking.SelectedClips:
                    TargetClips = TargetMediaBin.SelectedClips;
                    break;
                case BinClipsLinking.CaretClip:
                    TargetClips = TargetMediaBin.BinCaretClips;
                    break;
                case BinClipsLinking.LinkedToExportBinService:
                    if (ExportBinService != null)
                    {
                        TargetClips = ExportBinService.TargetClips;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the output path for a source clip from its resolved output name, the path mode
        /// and the container suffixes.
        /// </summary>
        private string GetTargetFileName(MediaClip clip)
        {
            string result;
            // The tryout suffix starts with a dash and is empty outside tryout mode.
            string tryoutExtension = TryoutMode ? "-" + TryoutFileNameExtension : "";
            string newExtension = "-" + NewFileNameExtension;

            string sourceFileName = clip.OutputFileName;
            // The output name is resolved through the media singleton before the directory and
            // file name are taken from it.
            sourceFileName = MediaSingletonComponent.SolveMediaPath(sourceFileName);

            // Example with source "D:\v\clip.mov", suffix "new" and MP4 video: IntoSourcePath
            // gives "D:\v\clip-new.mp4", and with tryout on "D:\v\clip-tryout-new.mp4".
            switch (TargetPathMode)
            {
                case TargetPathModeType.IntoSourcePath:
                    result = Path.Combine(Path.GetDirectoryName(sourceFileName), Path.GetFileNameWithoutExtension(sourceFileName) + tryoutExtension + newExtension);
                    break;
                case TargetPathModeType.ExtraTragetPath:
                    // The extra target path adds no "-new" suffix. Example: TargetDirectoryPath
                    // "E:\out" gives "E:\out\clip.mp4".
                    result = Path.Combine(TargetDirectoryPath, Path.GetFileNameWithoutExtension(sourceFileName) + tryoutExtension);
                    break;
                case TargetPathModeType.SystemTemp:
                    result = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(sourceFileName) + tryoutExtension + newExtension);
                    break;
                // The full source name, extension included, is kept, so the container suffix is
                // added after it, unless an export format's container replaces the extension.
                case TargetPathModeType.OnlyCaretFile:
                    result = sourceFileName;
                    break;
                default:
                    result = null;
                    break;
            }

            // An export file format with a container overrides both enum-based suffixes by
            // replacing the extension.
            if (ExportFileFormat != null && ExportFileFormat.Container != null)
            {
                result = Path.ChangeExtension( result, ExportFileFormat.Container.Suffix );
            }
            else if (clip.VideoStreamInf != null && clip.VideoStreamInf.Duration.FrameNumber < 2)
            {
                result += "." + SuffixOf( PictureContainerFormat );
            }
            else
            {
                // A clip with no video stream info, or one with two frames or more, gets the video
                // container suffix; a clip with fewer than two frames gets the picture suffix
                // instead.
                result = result + "." + SuffixOf(VideoContainerFormat);
            }

            return result;
        }

        /// <summary>
        /// Fills a transcoder config from this component's settings and the two clips; later steps
        /// override earlier ones, so target cut times beat source cut times and an export file
        /// format beats the encode settings.
        /// </summary>
        private MediaTranscoderConfigClr CreateConfigClr(MediaClip sourceClip, MediaClip targetClip, IMediaMonolithicTranscoderClr monolithicTranscoder)
        {
            MediaTranscoderConfigClr config = new MediaTranscoderConfigClr();

            // Any profile other than Low or High, Unknown included, falls to the Medium id here.
            switch (Profile)
            {
                default:
                case MediaTranscodeProfile.Medium:
                    config.EncodeProfile = MediaParam.MediaObjectValue_EncodeProfile_NormalMedium;
                break;
                case MediaTranscodeProfile.Low:
                    config.EncodeProfile = MediaParam.MediaObjectValue_EncodeProfile_NormalLow;
                break;
                case MediaTranscodeProfile.High:
                    config.EncodeProfile = MediaParam.MediaObjectValue_EncodeProfile_NormalHigh;
                break;
            }

            config.MonolithicTranscoder = monolithicTranscoder;
            config.TryoutMode = TryoutMode;
            config.SourceClip = sourceClip;
            config.TargetClip = targetClip;
            config.SourceDecoImage = SplitscreenSourceDecoImage;
            config.TargetDecoImage = SplitscreenTargetDecoImage;
            config.SplitscreenMode = SplitscreenMode;
            config.ShowForensicDetails = MediaSingletonComponent.Singleton.ShowForensicDetails;
            config.TimeCodeFormat = MediaSingletonComponent.Singleton.TimeCodeFormat;

            // A null source clip, as for the monolithic config, leaves cut times, source name and
            // the optional stream properties unset.
            if (sourceClip != null)
            {
                config.CutIn = sourceClip.CutInTimeCode;
                config.CutOut = sourceClip.CutOutTimeCode;
                config.SourceFileName = sourceClip.GetFullFileName();
                Guid framePacking;
                if (sourceClip.TryGetFramePacking(out framePacking))
                {
                    config.VideoFormatPacking = framePacking;
                }
                Guid cameraType;
                if (sourceClip.TryGetCameraType(out cameraType))
                {
                    config.CameraType = cameraType;
                }
                Guid displayOrientation;
                if (sourceClip.TryGetDisplayOrientation(out displayOrientation))
                {
                    config.DisplayOrientation = displayOrientation;
                }
            }

            // Crypt settings are set only when there is a target clip.
            if (targetClip != null)
            {
                config.TargetFileName = targetClip.GetFullFileName();

                config.TargetCryptType = TargetCryptType;
                config.TargetCryptKey = TargetCryptKey;

                // The target's cut times already hold the range chosen by TimeRangeType in
                // BuildTranscoderTasks, so they replace the source's values when valid.
                if (!TimeCode.IsDisabledOrInvalid(targetClip.CutInTimeCode))
                {
                    config.CutIn = targetClip.CutInTimeCode;
                }

                if (!TimeCode.IsDisabledOrInvalid(targetClip.CutOutTimeCode))
                {
                    config.CutOut = targetClip.CutOutTimeCode;
                }
            }

            // An export file format overrides container, profile and codecs; no export format
            // means the encode settings are used, which requires a non-null target clip for its
            // file extension.
            if (ExportFileFormat != null)
            {
                if (ExportFileFormat.Container != null)
                {
                    config.Container = ExportFileFormat.Container.ID;
                }
                config.EncodeProfile = ExportFileFormat.EncodeProfile;
                
                // Video and audio are enabled exactly when the format names a codec; pixel size
                // and formats are copied only then.
                config.VideoEnabled = ExportFileFormat.VideoCodec != null;
                if (config.VideoEnabled)
                {
                    config.PixelSize = ExportFileFormat.VideoSize;
                    config.VideoCodec = ExportFileFormat.VideoCodec.ID;
                    if (ExportFileFormat.VideoFormat != null)
                    {
                        config.VideoFormat = ExportFileFormat.VideoFormat.ID;
                    }
                }

                config.AudioEnabled = ExportFileFormat.AudioCodec != null;
                if (config.AudioEnabled)
                {
                    config.AudioCodec = ExportFileFormat.AudioCodec.ID;
                    if (ExportFileFormat.AudioFormat != null)
                    {
                        config.AudioFormat = ExportFileFormat.AudioFormat.ID;
                    }
                }
            }
            else
            {
                // A JPG target extension selects the picture settings, any other extension the
                // movie settings.
                MediaEncodeSettings settings = IsSingleImage(ContainerFormatFromSuffix(Path.GetExtension(targetClip.OutputFileName))) ? EncodePictureSettings : EncodeMovieSettings;
                config.VideoEnabled = settings.VideoEnabled;
                config.VideoCodec = settings.VideoCodec;
                config.AudioEnabled = settings.AudioEnabled;
                config.AudioCodec = settings.AudioCodec;
                config.Container = settings.Container;
                config.PixelSize = settings.PixelSize;
            }

            return config;
        }

        /// <summary>
        /// Builds a task for one clip; with a CreateClipTranscoder handler the handler supplies the
        /// transcoder and may add a pre-action, otherwise a default shell wraps the config.
        /// </summary>
        private TranscodeTask CreateTranscoder(MediaClip sourceClip, MediaClip targetClip, IMediaMonolithicTranscoderClr monolithicTranscoder)
        {
            ContainerFormatType cf = ContainerFormatFromSuffix(Path.GetExtension(targetClip.OutputFileName));

            TranscodeTask task = new TranscodeTask();

            CreateClipTranscoderEventArgs args = new CreateClipTranscoderEventArgs(CreateConfigClr(sourceClip, targetClip, monolithicTranscoder));

            args.Settings = args.Settings = IsSingleImage(cf) ? EncodePictureSettings : EncodeMovieSettings;
            args.Profile = Profile;
            args.ExportFileFormat = ExportFileFormat;

            // A null result tells BuildTranscoderTasks to abandon the whole batch.
            if (CreateClipTranscoder != null)
            {
                OnCreateClipTranscoder( args );
                if (args.Cancel || args.Transcoder == null)
                {
                    return null;
                }
                // The shell gets the handler's config and transcoder; the pre-action comes from
                // the handler too.
                task.Transcoder = new MediaClipTranscoderShell(args.Config, args.Transcoder);
                task.PreAction = args.PreAction;
            }
            else
            {
                task.Transcoder = new MediaClipTranscoderShell(args.Config);
            }

            return task;
        }

        /// <summary>
        /// Builds the transcoder for the combined target file; its config has no source clip.
        /// </summary>
        private IMediaMonolithicTranscoderClr CreateMediaClipMonolithicTranscoder(MediaClip targetClip)
        {
            ContainerFormatType cf = ContainerFormatFromSuffix(Path.GetExtension(targetClip.OutputFileName));

            CreateMonolithicTranscoderEventArgs args = new CreateMonolithicTranscoderEventArgs(CreateConfigClr(null, targetClip, null));

            args.Settings = args.Settings = IsSingleImage( cf) ? EncodePictureSettings : EncodeMovieSettings;
            args.ExportFileFormat = ExportFileFormat;

            // Without a handler the base monolithic transcoder is created; with a handler whatever
            // it set is returned, possibly null.
            if (CreateMonolithicTranscoder == null)
            {
                args.Transcoder = new MediaBaseMonolithicTranscoderClr(args.Config);
            }
            else
            {
                OnCreateMonolithicTranscoder(args);
            }
            
            return args.Transcoder;
        }
        
        //---------------------------------------------------------------------
        private void PerformTranscoding(melveLia.MedullaClr.MediaClr.TranscodeClr.MediaClipTranscoder transcoder, float startProgress, float lengthProgress )
        {
            // Runs one transcoder from start to end, mapping its progress into the slice of total
            // progress that starts at startProgress and has width lengthProgress.
            MedullaUndoServiceComponentClr.Branch undoBranch = null;
            ProgressTotal = startProgress;

            string info = null;
            
            Medulla.WriteLine("Begin Transcode: " + transcoder.SourceClip.FileName + " -> " + transcoder.TargetClip.FileName);

            try
            {
                // Start is the time of the last progress update; TickCount differences are
                // computed in int, which stays correct across the counter's wrap in the default
                // unchecked context.
                Int32 Start = Environment.TickCount;

                if (UndoService != null)
                {
                    TimeCodeFormatType timeCodeFormat = MediaSingletonComponent.Singleton.TimeCodeFormat;
                    string sourceFileName = transcoder.SourceFileName;
                    string targetFileName = transcoder.TargetFileName;
                    TimeCode cutIn = transcoder.CutInTimeCode;
                    TimeCode cutOut = transcoder.CutOutTimeCode;
                       
                    // Only per-file exports open their own undo branch; monolithic runs share the
                    // branch opened by the public PerformTranscoding.
                    if (transcoder.MonolithicTranscoder == null)
                    {
                        undoBranch = UndoService.NewBranch();
                        undoBranch.Open();

                        info = string.Format("{0} => {1}  {2} => {3}",
                            Path.GetFileName(sourceFileName),
                            targetFileName,
                            MedullaMedia.SmpteTimeCodeTextFrom(cutIn, timeCodeFormat),
                            MedullaMedia.SmpteTimeCodeTextFrom(cutOut, timeCodeFormat));
                    }
                    else
                    {
                        info = string.Format("{0}  {1} => {2}",
                            Path.GetFileName(sourceFileName),
                            MedullaMedia.SmpteTimeCodeTextFrom(cutIn, timeCodeFormat),
                            MedullaMedia.SmpteTimeCodeTextFrom(cutOut, timeCodeFormat));
                    }

                    // Opens an undo section with the export description; it is committed after the
                    // frame loop, whether or not the run was stopped.
                    UndoService.BeginSection("Render Media");
                    UndoService.RecordEmptySection = true;
                    UndoService.AddTextCmd(transcoder.MonolithicTranscoder == null ? MediaParam.UndoText_ExportMedia : Medulla.UndoText_Comment, info);
                }

                // Create and Begin run before the first StatusChanged, so handlers already see the
                // running transcoder.
                transcoder.Create();
                transcoder.Begin();

                OnStatusChanged(System.EventArgs.Empty);

                // Frames are pulled until the transcoder is done or the status leaves Running
                // because Stop was called.
                while (CurrentStatus == ProcessStatus.Running)
                {
                    if (!transcoder.NextFrame())
                    {
                        break;
                    }

                    // Progress is published at most about every 100 ms. Example: start 0.25, width
                    // 0.5 and transcoder progress 0.4 give a total of 0.45.
                    if (Environment.TickCount - Start > 100)
                    {
                        float t = transcoder.Progress;
                        SetProgress(startProgress + lengthProgress * t, t);
                        // DoEvents lets the UI repaint and handle a Stop click in the middle of
                        // the loop, which is why the loop tests CurrentStatus on every frame.
                        Application.DoEvents();
                        Start = Environment.TickCount;
                    }
                }

                // On abort the transcoder is disposed and set to null, so the finally block skips
                // Finish and no history or export record is written for it.
                if (CurrentStatus != ProcessStatus.Running)
                {
                    string fileName = transcoder.TargetFileName;

                    transcoder.Dispose();
                    transcoder = null;

                    // The partial output is deleted only when existing files may be removed;
                    // delete failures are only logged.
                    if (RemoveExistsFiles)
                    {
                        SilentDeleteFile(fileName);
                    }
                }

                if (UndoService != null)
                {
                    UndoService.CommitSection();
                }
                
                // Media history, and optionally a PDF, is saved only for per-file exports that
                // were not aborted.
                if (undoBranch != null)
                {
                    if (transcoder != null && !string.IsNullOrEmpty(transcoder.TargetFileName))
                    {
                        string logFilename = UndoService.SaveMediaHistory(transcoder.TargetFileName);
                        if (UndoService.PdfSaveable && MediaSingletonComponent.Singleton.SaveLogginPDF)
                        {
                            UndoService.SavePDF(logFilename);
                        }
                    }
                }

            }
            finally
            {
                // The branch is discarded in every case, after any history has been saved and also
                // when an exception propagates.
                if (undoBranch != null)
                {
                    undoBranch.Discard();
                }

                // Finish runs only for a transcoder that was not aborted and disposed.
                if (transcoder != null)
                {
                    transcoder.Finish();
                }
            }

            // Runs only after a normal return, and adds an "Export Media" record for completed
            // per-file exports.
            if (UndoService != null && !string.IsNullOrEmpty(info) && transcoder != null && transcoder.MonolithicTranscoder == null)
            {
                UndoService.BeginSection("Export Media");
                UndoService.RecordEmptySection = true;
                UndoService.AddTextCmd( MediaParam.UndoText_ExportMedia, info );
                UndoService.CommitSection();
            }

            // The log line marks the clip as aborted when the status left Running.
            Medulla.WriteLine("End Transcode " + (CurrentStatus != ProcessStatus.Running ? " [Aborted]" : ""));
        }

        /// <summary>
        /// Runs a pre-action the same way as a transcoder: stepping with MoveNext, progress into
        /// its slice of the total, message pumping and an abort check on every step.
        /// </summary>
        private void PerformPreAction(MediaClipTranscoderExtraAction action, float startProgress, float lengthProgress)
        {
            ProgressTotal = startProgress;
            try
            {
                Int32 Start = Environment.TickCount;

                // Unlike a transcoder, a pre-action has no Create step; Begin starts it directly.
                action.Begin();
                while (CurrentStatus == ProcessStatus.Running)
                {
                    if (!action.MoveNext())
                    {
                        break;
                    }
                    if (Environment.TickCount - Start > 100)
                    {
                        float t = action.Progress;
                        SetProgress(startProgress + lengthProgress * t, t);
                        Application.DoEvents();
                        Start = Environment.TickCount;
                    }
                }

                // A stopped run aborts and disposes the action; Finish below still runs in every
                // case.
                if (CurrentStatus != ProcessStatus.Running)
                {
                    action.Abort();
                    action.Dispose();
                }
            }
            finally
            {
                action.Finish();
            }
        }

        /// <summary>
        /// Lists the target files that already exist; every task must have a transcoder.
        /// </summary>
        private string[] GetExistsTargetFiles( TranscodeTask[] ttasks )
        {
            List<string> li = new List<string>();
            for (int i = 0; i < ttasks.Length; i++)
            {
                string fileName = ttasks[i].Transcoder.TargetFileName;

                if (IOService.FileExists( fileName))
                {
                    li.Add(fileName);
                }
            }
            return li.ToArray();
        }

        /// <summary>
        /// Lists the target directories that exist but are not writable or do not exist, once per
        /// task, so one folder may appear several times; a target with no directory part is not
        /// checked.
        /// </summary>
        private string[] GetWrongTargetFiles(TranscodeTask[] ttasks)
        {
            List<string> li = new List<string>();
            for (int i = 0; i < ttasks.Length; i++)
            {
                string dirName = Path.GetDirectoryName(ttasks[i].Transcoder.TargetFileName);
                // A missing folder also lands here, because WriteableFolder reports false for it.
                if (!string.IsNullOrEmpty( dirName ) && !IOService.WriteableFolder(dirName))
                {
                    li.Add(dirName);
                }
            }
            return li.ToArray();
        }

        /// <summary>
        /// Runs before a per-file batch; any false result cancels the run. With WriteOutputFile
        /// false no checks are needed and it returns true.
        /// </summary>
        private bool RemoveExistsTargetFiles(TranscodeTask[] ttasks)
        {
            if (WriteOutputFile == false)
            {
                return true;
            }

            try
            {
                // A configured target directory on a drive that is missing or full stops the run
                // with an error box.
                if (TargetPathMode == TargetPathModeType.ExtraTragetPath && !IOService.DriveAccessible(TargetDirectoryPath))
                {
                    MessageBox.Show(Localize.Dialog_ExportDriveNotAvailable_EE4963B4B6444101A77BA7160E2956AE + "\n\n" + Path.GetPathRoot(TargetDirectoryPath) + "\n\n(" + TargetDirectoryPath + ")", Localize.Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Both lists are collected before any dialog, so one error box reports every
                // unwritable folder.
                string[] wrongs = GetWrongTargetFiles(ttasks);
                string[] exists = RemoveExistsFiles ? GetExistsTargetFiles(ttasks) : new string[0];
                
                if (wrongs.Length > 0)
                {
                    // At most eight entries are shown, with "..." after them. Example: ten folders
                    // show the first eight, then "...".
                    string s = string.Join("\n", wrongs, 0, Math.Min(8, wrongs.Length));
                    if (wrongs.Length > 8)
                    {
                        s += "\n...";
                    }
                    MessageBox.Show(Localize.Dialog_FolderProtectedOrInaccessible_C9786C091AF241049E48CD07DC92BBEC + "\n\n" + s, Localize.Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Existing targets are confirmed only when they will be deleted and confirmation
                // is on; Cancel abandons the run.
                if (RemoveExistsFiles && AskDeleteFile && exists.Length > 0)
                {
                    string s = string.Join("\n", exists, 0, Math.Min( 8, exists.Length ));
                    if (exists.Length > 8)
                    {
                        s += "\n...";
                    }
                    if (ShowFileOverwriteDialog(s) == DialogResult.Cancel)
                    {
                        return false;
                    }
                
               }

               // Every existing target is deleted and any clip with that file name is removed from
               // TargetClips, so the new result takes its place.
               for (int i = 0; i < ttasks.Length; i++)
               {
                   string fileName = ttasks[i].Transcoder.TargetFileName;

                   if (RemoveExistsFiles)
                   {
                       if (IOService.FileExists(fileName))
                       {
                           IOService.DeleteFile(fileName);
                       }

                       if (TargetClips != null)
                       {
                           MediaClip clip = TargetClips.FindByFileName(fileName);
                           if (clip != null)
                           {
                               TargetClips.Remove(clip);
                           }
                       }
                   }
               }
            }
            catch (Exception ex)
            {
                // A delete that fails, for example on a locked file, stops the run and asks the
                // user to close other programs.
                Medulla.VerboseException( ex );
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + Localize.Dialog_ClosePrgsAndTryAgain_E6CA35FB15774C96BAA519AE7CD7B6E3, Localize.Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes an existing combined target file before a monolithic run, with a drive check but
        /// no confirmation; a false result stops Start.
        /// </summary>
        private bool DeleteExistsFile(string fileName)
        {
            if (WriteOutputFile == false)
            {
                return true;
            }

            try
            {
                // The drive is checked on the target's directory, so a rootless name fails the
                // check.
                if (!IOService.DriveAccessible(Path.GetDirectoryName(fileName)))
                {
                    MessageBox.Show(Localize.Dialog_ExportDriveNotAvailable_EE4963B4B6444101A77BA7160E2956AE + "\n\n" + Path.GetPathRoot(fileName) + "\n\n(" + fileName + ")", Localize.Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (IOService.FileExists(fileName))
                {
                    IOService.DeleteFile(fileName);
                }
            }
            catch (Exception ex)
            {
                Medulla.VerboseException( ex );
                System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + Localize.Dialog_ClosePrgsAndTryAgain_E6CA35FB15774C96BAA519AE7CD7B6E3, Localize.Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The date-stamp copy is the only action performed on a finished per-file target.
        /// </summary>
        private void PerformTargetFileAction(TranscodeTask task )
        {
            if (UseSourceFileDateStamp)
            {
                SetTargetFileDateStamp(task.Transcoder.SourceClip, task.Transcoder.TargetFileName);
           }
        }

        /// <summary>
        /// Pushes every setting that changes the output into the export request, so it can tie
        /// target clips to the settings they were made with.
        /// </summary>
        private void UpdateGlobalTranscodeIdentity()
        {
            if (ExportClipRequest != null)
            {
                // The parts are joined with semicolons in a fixed order; changing the order or the
                // set changes the identity of every existing export.
                string iden = TargetDirectoryPath + ";" + TargetPathMode.ToString() + ";" + TimeRangeType.ToString() + ";" +
                    Profile.ToString() + ";" + PictureContainerFormat.ToString() + ";" + VideoContainerFormat.ToString() + ";" +
                    EncodeMovieSettings.ToString() + ";" + TargetCryptKey.ToString() + ";" + TargetCryptType.ToString();

                // The identity is passed as UTF-16 bytes under this type's GUID, with a fixed
                // description.
                ExportClipRequest.SetExportIdentity(this.GetType().GUID, Encoding.Unicode.GetBytes(iden), "MediaTranscodeServiceComponent Globals");
            }
        }

        /// <summary>
        /// Counts the source clips that still need a transcode and publishes the count and whether
        /// it is above zero.
        /// </summary>
        private void UpdateTranscodeRequired()
        {
            int needCnt = 0;
            int clpCnt = 0;
            
            if (SourceClips != null)
            {
                // With more than 100 clips or no export request, every clip is counted without
                // checking files, to keep the recount cheap.
                if (SourceClips.Count > 100 || ExportClipRequest == null )
                {
                    clpCnt = SourceClips.Count;
                }
                else
                {
                    // A clip is up to date only when the request says no transcode is needed and
                    // its target file exists. Example: three clips, one of them up to date, give a
                    // count of 2 and TranscodeRequired true.
                    foreach (MediaClip clip in SourceClips)
                    {
                        bool need = true;
                        MediaClip target = null;
                        if (ExportClipRequest != null)
                        {
                            target = ExportClipRequest.NewTranscodeTargetClipFrom(clip, GetTargetFileName(clip));
                        }
                        else
                        {
                            target = new MediaClip();
                        }
                        target.FileName = GetTargetFileName(clip);
                        target.CutInTimeCode = clip.CutInTimeCode;
                        target.CutOutTimeCode = clip.CutOutTimeCode;

                        if (ExportClipRequest == null)
                        {
                            if (IOService.FileExists(target.FileName))
                            {
                                need = false;
                            }
                        }
                        else if (!ExportClipRequest.TranscodeRequired(clip, target) && IOService.FileExists(target.FileName))
                        {
                            need = false;
                        }
                        // Only clpCnt feeds the published count.
                        if (need)
                        {
                            clpCnt++;
                        }
                        else
                        {
                            needCnt++;
                        }
                    }
                }
            }
            // A null SourceClips gives a count of 0 and TranscodeRequired false.
            TranscodeRequiredClipCount = clpCnt;
            TranscodeRequired = clpCnt > 0;
        }

        /// <summary>
        /// Probes the media file only when the clip has no video stream info yet, and stores what
        /// the probe found; returns whether stream info is now available.
        /// </summary>
        private bool ValidateMediaAndStreamInf(MediaClip clip)
        {
            // The probe is disposed by the using block right after its information is copied into
            // the clip.
            if (clip.VideoStreamInf == null)
            {
                using (SuperMedia media = SuperMedia.FromPath(clip.GetFullFileName()))
                {
                    if (media != null)
                    {
                        clip.SetMediaInfos( media.MediaFileInf, media.VideoStreamInf, media.AudioStreamInf);
                    }
                }
            }
            return clip.VideoStreamInf != null;
        }


        /// <summary>
        /// Copies the source file's times to the target; errors are only logged, so a failed stamp
        /// never stops a run.
        /// </summary>
        private void SetTargetFileDateStamp( MediaClip clip, string targetFileName )
        {
            try
            {
                string sourceFileName = clip.GetFullFileName();

                DateTime dt = File.GetCreationTimeUtc(sourceFileName);
                Medulla.WriteLine(string.Format("CreationTime:  {0} <- {1}", targetFileName, dt));
                // The creation time is shifted by the cut-in. Example: a source created at
                // 10:00:00 and a cut-in at 90 s give 10:01:30.
                if (!TimeCode.IsDisabledOrInvalid(clip.CutInTimeCode))
                {
                    dt = dt.AddSeconds(clip.CutInTimeCode.Time);
                }

                File.SetCreationTimeUtc(targetFileName, dt);

                // The last-write time is copied unchanged, without the cut-in shift.
                dt = File.GetLastWriteTimeUtc(sourceFileName);

                File.SetLastWriteTimeUtc(targetFileName, dt);
                Medulla.WriteLine(string.Format("LastWriteTime: {0} <- {1}", targetFileName, dt));
            }
            catch (Exception ex)
            {
                Medulla.DebugException(ex);
            }
        }

        private void GC_Flush()
        {
            // Runs after every task. The collection and the finalizer wait block the UI thread,
            // which adds time per clip. (No wait for a full-GC notification: none is registered,
            // so it would only answer NotApplicable, and Mono does not implement it.)
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Used after an aborted clip; a failed delete is only logged, with no dialog.
        /// </summary>
        private void SilentDeleteFile(string fileName)
        {
            try
            {
                IOService.DeleteFile(fileName);
            }
            catch(Exception ex)
            {
                Medulla.DebugException( ex );
            }
        }

        //---------------------------------------------------------------------
        // public-Methoden 
        //---------------------------------------------------------------------
        public void BuildTranscoderTasks(IEnumerable<MediaClip> sourceClips, IMediaMonolithicTranscoderClr monolithicTranscoder, MediaClip monolithicTargetClip, out List<TranscodeTask> transcoderTasks, out List<MediaClip> readyClips)
        {
            // Turns source clips into transcoder tasks and lists the target clips that are already
            // up to date. If any task cannot be created, the loop stops and the task list is
            // cleared, while readyClips keeps what it had.
            bool aborted = false;

            transcoderTasks = new List<TranscodeTask>();
            readyClips = new List<MediaClip>();

            aborted = false;
            try
            {
                if (MediaService != null)
                {
                    MediaService.Waiting = true;    // um Fehler beim ValidateMediaAndStreamInf verhindern zu können
                }
                // Each pass runs the steps in order: probe, pick a target clip, copy properties,
                // set the time range, name the file, set crypt and fill missing cut times, decide,
                // create the task.
                foreach (MediaClip sourceClip in sourceClips)
                {
                    bool do_transcoding = true;
                    MediaClip targetClip = null;

                    if (aborted)
                    {
                        break;
                    }

                    // Probing first gives the later steps the frame rate and duration they need.
                    ValidateMediaAndStreamInf(sourceClip);
                    
                    // The monolithic target clip is used for the first clip only; later clips get
                    // their own target clips whose file name is then set to the combined file.
                    if (monolithicTargetClip != null)
                    {
                        targetClip = monolithicTargetClip;
                        monolithicTargetClip = null;
                    }
                    else if (ExportClipRequest != null)
                    {
                        targetClip = ExportClipRequest.NewTranscodeTargetClipFrom(sourceClip, GetTargetFileName(sourceClip));
                    }
                    else
                    {
                        targetClip = new MediaClip();
                    }
                    // Cut times are set after the property copy, so the values below are the ones
                    // kept.
                    sourceClip.CopyPropertiesTo(targetClip);

                    targetClip.CutInTimeCode = sourceClip.CutInTimeCode;
                    targetClip.CutOutTimeCode = sourceClip.CutOutTimeCode;

                    // The selected time slice drives the Timeline and Workarea ranges; CutRange
                    // keeps the source cut times already copied.
                    MediaTimeSlice timeSlice = sourceClip.TimeSlices.FindByID(sourceClip.SelectedSlice);
                    // Timeline uses the slice range when valid. Workarea uses the slice's mark
                    // range, or, without a slice, the clip's mark in and out separately.
                    switch (TimeRangeType)
                    {
                        case TimeRangeTypeEnum.Timeline:
                            if (timeSlice != null && !TimeBounds.IsDisabledOrInvalid(timeSlice.SliceTimeRange))
                            {
                                targetClip.CutInTimeCode = timeSlice.SliceTimeRange.Start;
                                targetClip.CutOutTimeCode = timeSlice.SliceTimeRange.End;
                            }
                            break;
                        case TimeRangeTypeEnum.Workarea:
                            if (timeSlice != null)
                            {
                                if (!TimeBounds.IsDisabledOrInvalid(timeSlice.MarkTimeRange))
                                {
                                    targetClip.CutInTimeCode = timeSlice.MarkTimeRange.Start;
                                    targetClip.CutOutTimeCode = timeSlice.MarkTimeRange.End;
                                }
                            }
                            else
                            {
                                if (!TimeCode.IsDisabledOrInvalid( sourceClip.MarkInTimeCode ))
                                {
                                    targetClip.CutInTimeCode = sourceClip.MarkInTimeCode;
                                }
                                if (!TimeCode.IsDisabledOrInvalid(sourceClip.MarkOutTimeCode))
                                {
                                    targetClip.CutOutTimeCode = sourceClip.MarkOutTimeCode;
                                }
                            }
                            break;
                    }

                    // Per-file targets are named by GetTargetFileName; in monolithic mode every
                    // target clip carries the combined file name.
                    if (monolithicTranscoder == null)
                    {
                        targetClip.FileName = GetTargetFileName(sourceClip);
                    }
                    else
                    {
                        targetClip.FileName = monolithicTranscoder.TargetFileName;
                    }

                    // Crypt settings are applied to every target clip, whichever mode runs.
                    targetClip.SetCryptType( TargetCryptType, TargetCryptKey);
                    if (sourceClip.VideoStreamInf != null)
                    {
                        // A disabled cut-in becomes zero seconds at the clip's frame rate, and a
                        // disabled cut-out the full stream duration, only when the rate and
                        // duration parts are positive. Example: 25/1 fps gives a cut-in of 0 s at
                        // 25 fps.
                        if (targetClip.CutInTimeCode == TimeCode.Disabled && sourceClip.VideoStreamInf.FrameRate.Num > 0 && sourceClip.VideoStreamInf.FrameRate.Den > 0)
                        {
                            targetClip.CutInTimeCode = TimeCode.FromRoundSeconds(0, sourceClip.VideoStreamInf.FrameRate);
                        }
                        if (targetClip.CutOutTimeCode == TimeCode.Disabled && sourceClip.VideoStreamInf.Duration.Value > 0 && sourceClip.VideoStreamInf.Duration.Step > 0 && sourceClip.VideoStreamInf.Duration.Scale > 0)
                        {
                            targetClip.CutOutTimeCode = sourceClip.VideoStreamInf.Duration;
                        }
                    }

                    // Monolithic runs transcode every clip; per-file runs with an export request
                    // skip clips that are up to date and already exist; without a request every
                    // clip is transcoded.
                    if (monolithicTranscoder != null)
                    {
                        do_transcoding = true;
                    }
                    else if (ExportClipRequest != null)
                    {
                        if (!ExportClipRequest.TranscodeRequired(sourceClip, targetClip) && IOService.FileExists(targetClip.FileName))
                        {
                            do_transcoding = false;
                        }
                    }

                    // Clips that need no transcode are reported as ready, so the caller can list
                    // them in the target collection.
                    if (do_transcoding)
                    {
                        TranscodeTask task = CreateTranscoder(sourceClip, targetClip, monolithicTranscoder);
                        // A null task ends the loop on the next pass, because one missing
                        // transcoder also means no combined file can be made.
                        if (task == null)
                        {
                            aborted = true; // Wird keine Transkodierung erzeugt, dann kann auch keine Monolithische erzeugt werden.
                        }
                        else if (task != null && task.Transcoder != null)
                        {
                            transcoderTasks.Add(task);
                        }
                        else
                        {
                            readyClips.Add(targetClip);
                        }
                    }
                    else
                    {
                        readyClips.Add(targetClip);
                    }
                }
            }
            finally
            {
                if (MediaService != null)
                {
                    MediaService.Waiting = false;    // um Fehler beim ValidateMediaAndStreamInf verhindern zu können
                }
            }

            // The task list is emptied so the caller starts nothing after an abort.
            if (aborted)
            {
                transcoderTasks.Clear();
            }
        }

        /// <summary>
        /// Builds per-file tasks and returns only their transcoders; pre-actions and ready clips
        /// are dropped, and the caller owns the returned transcoders.
        /// </summary>
        public MediaClipTranscoder[] CreateTranscoders(IEnumerable<MediaClip> sourceClips)
        {
            List<TranscodeTask> transcoderTasks;
            List<MediaClip> readyClips;

            BuildTranscoderTasks( sourceClips, null, null, out transcoderTasks, out readyClips );
            MediaClipTranscoder[] res = new MediaClipTranscoder[transcoderTasks.Count];

            // Copies the transcoders in task order.
            for (int i = res.Length - 1; i >= 0; i--)
            {
                res[i] = transcoderTasks[i].Transcoder;
            }

            return res;
        }


        /// <summary>
        /// Runs a prepared batch on the calling thread and sets the final status; exceptions are
        /// shown to the user and not rethrown.
        /// </summary>
        public void PerformTranscoding( TranscodeTask[] transcoderTasks, IMediaMonolithicTranscoderClr MonolithicTranscoder)
        {
            MedullaUndoServiceComponentClr.Branch undoBranch = null;

            // A second run while one is active is refused by throwing, since DoEvents lets UI code
            // call in during a run.
            if (CurrentStatus == ProcessStatus.Running)
            {
                throw new Exception( "Transcoding already performing" );
            }

            // Null or empty input returns before any status change or event.
            if (transcoderTasks == null || transcoderTasks.Length == 0)
            {
                return;
            }

            // Running is set before BeginTranscoding, so handlers already see the run as active.
            CurrentStatus = ProcessStatus.Running;
            OnBeginTranscoding(System.EventArgs.Empty);

            // Kept for the date stamp of a combined file; it is the first task's source clip.
            MediaClip lastSourceClip = transcoderTasks[0].Transcoder.SourceClip;
            string targetFileName = null;

            try
            {
                ProgressTotal = 0.0f;


                // length is the sum of all durations, and offs is the duration already done, in
                // the same units.
                float length = 0;
                float offs = 0;

                // A combined export gets one undo branch and one "Export Media" record for the
                // whole run.
                if (UndoService != null && MonolithicTranscoder != null)
                {
                    undoBranch = UndoService.NewBranch();
                    undoBranch.Open();
                    UndoService.BeginSection("Export Media");
                    UndoService.RecordEmptySection = true;
                    UndoService.AddTextCmd(MediaParam.UndoText_ExportMedia, MonolithicTranscoder.TargetFileName);
                    UndoService.CommitSection();
                    Medulla.WriteLine("Begin Monolithic Transcode: " + MonolithicTranscoder.TargetFileName);
                }

                // Example: durations 10 and 30 give length 40, so the first clip covers progress 0
                // to 0.25 and the second 0.25 to 1.0.
                for (int i = 0; i < transcoderTasks.Length; i++)
                {
                    if (WriteOutputFile && transcoderTasks[i].Transcoder != null)
                    {
                        length += transcoderTasks[i].Transcoder.Duration;
                    }
                    if (transcoderTasks[i].PreAction != null)
                    {
                        length += transcoderTasks[i].PreAction.Duration;
                    }
                }

                // Every clip transcoder gets the combined transcoder, so their frames go into one
                // output; null means separate files.
                for (int i = 0; i < transcoderTasks.Length; ++i)
                {
                    if (WriteOutputFile && transcoderTasks[i].Transcoder != null)
                    {
                        transcoderTasks[i].Transcoder.MonolithicTranscoder = MonolithicTranscoder;
                    }
                }

                // One flusher bracket spans the whole run, and per-file runs open another one
                // around each clip.
                MedullaMedia.CallBeginExportMediaFlusher();
                // The clip counters are published before the loop for progress displays.
                ProgressTotalClipCount = transcoderTasks.Length;
                for (int i = 0; i < transcoderTasks.Length; ++i)
                {
                    ProgressCurrentClipNumber = i + 1;
                    if (CurrentStatus != ProcessStatus.Running)
                    {
                        break;
                    }

                    bool do_transcoding = true;
                    // When existing files are kept, a per-file clip whose target already exists is
                    // skipped entirely.
                    if (CreateSingleFiles && WriteOutputFile && IOService.FileExists(transcoderTasks[i].Transcoder.TargetFileName) && !RemoveExistsFiles)
                    {
                        do_transcoding = false;
                    }

                    if (do_transcoding)
                    {
                        try
                        {
                            // Assigned before the pre-action starts, so the target clip is already
                            // visible while the pre-action runs.
                            ProcessingTranscoder = transcoderTasks[i].Transcoder;
                            OnStatusChanged(System.EventArgs.Empty);
                            // The per-clip flusher bracket closes after the success check below.
                            if (CreateSingleFiles)
                            {
                                MedullaMedia.CallBeginExportMediaFlusher();
                            }

                            // A pre-action runs first with its own slice of the progress range.
                            ProcessingPreAction = transcoderTasks[i].PreAction;
                            if (ProcessingPreAction != null)
                            {
                                OnStatusChanged(System.EventArgs.Empty);
                                // The slice starts at offs / length with width duration / length,
                                // the same scheme as the transcoder.
                                PerformPreAction(transcoderTasks[i].PreAction, offs / length, ProcessingPreAction.Duration / length);
                                offs += ProcessingPreAction.Duration;
                                ProcessingPreAction = null;
                                OnStatusChanged(System.EventArgs.Empty);
                            }

                            // A Stop during the pre-action ends the loop before the transcoder
                            // starts; the finally block still cleans up this task.
                            if (CurrentStatus != ProcessStatus.Running)
                            {
                                break;
                            }

                            // With WriteOutputFile off, no frames are transcoded and progress
                            // skips this clip's duration.
                            if (WriteOutputFile)
                            {
                                PerformTranscoding(transcoderTasks[i].Transcoder, offs / length, ProcessingTranscoder.Duration / length);
                                offs += ProcessingTranscoder.Duration;

                            }
                          
                            if (CurrentStatus != ProcessStatus.Running)
                            {
                                break;
                            }

                            // A per-file clip counts as successful only when its target exists on
                            // disk; in a monolithic run each clip counts as successful.
                            bool successful = false;
                            if (CreateSingleFiles)
                            {
                                if (WriteOutputFile && IOService.FileExists(ProcessingTranscoder.TargetFileName))
                                {
                                    PerformTargetFileAction(transcoderTasks[i]);
                                    OnFinishedClipTranscoder(new FinishedClipTranscoderEventArgs(ProcessingTranscoder.SourceClip, ProcessingTranscoder.TargetClip));
                                    if (ExportClipRequest != null)
                                    {
                                        ExportClipRequest.TranscodeFinished(ProcessingTranscoder.SourceClip, ProcessingTranscoder.TargetClip);
                                    }
                                    successful = true;
                                }
                            }
                            else
                            {
                                successful = true;
                            }

                            // Closes the per-clip flusher bracket opened above.
                            if (CreateSingleFiles)
                            {
                                MedullaMedia.CallEndExportMediaFlusher();
                            }
                    
                            // A successful target is added to TargetClips only if no clip there
                            // already has that file name.
                            if (successful && TargetClips != null && !TargetClips.ContainsFileName(ProcessingTranscoder.TargetFileName))
                            {
                                Guid gid = Guid.Empty;
                                // Per-file runs look up an existing clip with the target clip's
                                // GID and exchange it, so a rerun replaces its earlier entry
                                // instead of adding another.
                                if (CreateSingleFiles)
                                {
                                    gid = ProcessingTranscoder.TargetClip.GID;
                                }
                                MediaClip oldClip = TargetClips.FindByGID(gid);
                                if (oldClip == null)
                                {
                                    TargetClips.Add(ProcessingTranscoder.TargetClip);
                                }
                                else
                                {
                                    TargetClips.ExchangeItem(oldClip, ProcessingTranscoder.TargetClip);
                                }
                            }

                        }
                        finally
                        {
                            // Runs for every task, also on break or exception: clears the
                            // processing state, notifies, disposes the task and forces a
                            // collection.
                            ProcessingPreAction = null;
                            ProcessingTranscoder = null;
                            OnStatusChanged(System.EventArgs.Empty);
                            // Disposing here frees each task's resources before the next clip
                            // starts; Start's own Dispose on the same task does nothing after
                            // this.
                            transcoderTasks[i].Dispose();
                            GC_Flush();
                        }
                    }
                }

                // Total progress is forced to 1 for every end state except Stopped.
                if (CurrentStatus != ProcessStatus.Stopped)
                {
                    ProgressTotal = 1.0f;
                
                }
                // The name is read before Close so the date stamp can use it after the transcoder
                // has been disposed.
                if (MonolithicTranscoder != null)
                {
                    targetFileName = MonolithicTranscoder.TargetFileName;
                    MonolithicTranscoder.Close();
                }

                
                // Closes the run-wide flusher bracket opened before the loop.
                MedullaMedia.CallEndExportMediaFlusher();

                // Media history and the optional PDF are saved for a combined file under its
                // target name.
                if (undoBranch != null && MonolithicTranscoder != null && !string.IsNullOrEmpty(MonolithicTranscoder.TargetFileName))
                {
                    string logFilename = UndoService.SaveMediaHistory(MonolithicTranscoder.TargetFileName);
                    if (UndoService.PdfSaveable && MediaSingletonComponent.Singleton.SaveLogginPDF)
                    {
                        UndoService.SavePDF(logFilename);
                    }
                }
            }
            catch (MediaTranscodeServiceComponent.ExportException mste)
            {
                // Any failure ends the run as Aborting, and the exception is shown instead of
                // rethrown, so Start reports false.
                CurrentStatus = ProcessStatus.Aborting;
                Medulla.ShowException(mste);
            }
            catch (Exception ex)
            {
                CurrentStatus = ProcessStatus.Aborting;
                Medulla.ShowException(ex);
            }
            finally
            {
                // The combined transcoder is disposed here in every case; Start clears its own
                // reference after this call so it is not disposed twice.
                if (MonolithicTranscoder != null)
                {
                    MonolithicTranscoder.Dispose();
                }

                if (undoBranch != null)
                {
                    undoBranch.Discard();
                }
            }


            // Aborting becomes Aborted before EndTranscoding is raised, while a normal run raises
            // EndTranscoding first and then switches to Finished.
            if (CurrentStatus == ProcessStatus.Aborting)
            {
                CurrentStatus = ProcessStatus.Aborted;
                OnEndTranscoding(System.EventArgs.Empty);
            }
            else if (CurrentStatus == ProcessStatus.Running)
            {
                OnEndTranscoding(System.EventArgs.Empty);
                CurrentStatus = ProcessStatus.Finished;
            }
            else
            {
                OnEndTranscoding(System.EventArgs.Empty);
                CurrentStatus = ProcessStatus.Stopped;
            }

            // The export bin service is told to recount, since targets may now exist.
            if (ExportBinService != null)
            {
                ExportBinService.OnTranscodeRequiredChanged(System.EventArgs.Empty);
            }

            // A combined file gets the date stamp of the first task's source clip, after the file
            // was closed.
            if (UseSourceFileDateStamp && lastSourceClip != null && !string.IsNullOrEmpty(targetFileName))
            {
                SetTargetFileDateStamp(lastSourceClip, targetFileName);
            }
        }
        
        /// <summary>
        /// Wraps bare transcoders into tasks without pre-actions and runs them as a per-file batch.
        /// </summary>
        public void PerformTranscoding(MediaClipTranscoder[] transcoders)
        {
            TranscodeTask[] transcoderTasks = new TranscodeTask[transcoders.Length];
            for (int i = transcoderTasks.Length - 1; i >= 0; --i)
            {
                transcoderTasks[i] = new TranscodeTask();
                transcoderTasks[i].Transcoder = transcoders[i];
            }

            PerformTranscoding(transcoderTasks, null);
        }

        // Control methods
        
        public bool Start()
        {
            // Per-file run; throws when CreateSingleFiles is false.
            return Start(null);
        }

        public bool Start(string monolithicTargetFileName)
        {
            // An empty name requires CreateSingleFiles true and a name requires it false. Example:
            // Start("D:\all.mp4") with CreateSingleFiles true throws.
            if (string.IsNullOrEmpty(monolithicTargetFileName) != CreateSingleFiles)
            {
                throw new Exception( "Property CreateSingleFiles not match monolithic status" );
            }
            
            // In OnlyCaretFile mode this is never null, but in the other modes it is null while no
            // source collection is linked.
            if (SourceClipsToExport == null)
            {
                throw new ArgumentNullException("SourceClipsToExport");
            }

            // While a run is active or aborting nothing happens and the result is false, because
            // the status is not Finished.
            if (StatusEnabled)
            {
                IMediaMonolithicTranscoderClr monolithicTranscoder = null;

                MediaClip monolithicTargetClip = null;
                TranscodeTask[] transcoders = null;

                try
                {
                    // With ClearTargetBin the whole target collection is emptied before anything
                    // is checked.
                    if (ClearTargetBin && TargetClips != null)
                    {
                        TargetClips.Clear();
                    }

                    // If the existing combined file cannot be removed, the run does not start.
                    if (!CreateSingleFiles && !DeleteExistsFile(monolithicTargetFileName))
                    {
                        // The run does not start; the false result comes straight from here, not
                        // from the status.
                        return false;
                    }
                    // The combined target clip and its transcoder exist before the tasks are
                    // built, so each task can write into it.
                    if (!CreateSingleFiles)
                    {
                        monolithicTargetClip = new MediaClip(monolithicTargetFileName);
                        monolithicTranscoder = CreateMediaClipMonolithicTranscoder(monolithicTargetClip);
                        if (monolithicTranscoder == null)
                        {
                            throw new Exception( "Couldn't create Monolithic-Transcoder: " + monolithicTargetFileName );
                        }
                    }

                    List<TranscodeTask> ttl;
                    List<MediaClip> alreadyDone;
                    // Ready clips are only needed in per-file mode.
                    BuildTranscoderTasks(SourceClipsToExport, monolithicTranscoder, monolithicTargetClip, out ttl, out alreadyDone);

                    // Nothing to transcode returns false, even when every clip was already up to
                    // date, and in that case the ready clips are not added to TargetClips.
                    if (ttl == null || ttl.Count == 0)
                    {
                        return false;
                    }

                    transcoders = ttl.ToArray();

                    // Combined runs skip RemoveExistsTargetFiles, since the one output was already
                    // deleted above.
                    if (monolithicTranscoder != null)
                    {
                        PerformTranscoding(transcoders, monolithicTranscoder);
                        // PerformTranscoding has disposed the combined transcoder, so the
                        // reference is dropped before the finally block.
                        monolithicTranscoder = null;
                    }
                    else
                    {
                        // Up-to-date targets are listed in TargetClips, unless a clip with that
                        // file name is already there, before the remaining clips run.
                        if (TargetClips != null)
                        {
                            foreach (MediaClip clip in alreadyDone)
                            {
                                if (!TargetClips.ContainsFileName(clip.FileName))
                                {
                                    TargetClips.Add(clip);
                                }
                            }
                        }

                        // The batch runs only when the folder, drive and overwrite checks all
                        // pass.
                        if (RemoveExistsTargetFiles(transcoders))
                        {
                            PerformTranscoding(transcoders, null);
                        }
                    }
                }
                finally
                {
                    // Disposes every task even when the run never started; tasks already disposed
                    // by PerformTranscoding do nothing.
                    if ( transcoders != null )
                    {
                        foreach(MediaTranscodeServiceComponent.TranscodeTask ttask in transcoders )
                        {
                            ttask.Dispose();
                        }
                    }

                    // Reached with a non-null transcoder only when the run did not start, for
                    // example when building the tasks threw.
                    if (monolithicTranscoder != null)
                    {
                        monolithicTranscoder.Dispose();
                        monolithicTranscoder = null;
                    }
                }

            }
            // True only when the run ended normally.
            return CurrentStatus == ProcessStatus.Finished;
        }


        //---------------------------------------------------------------------
        public bool Stop()
        {
            // Only a running batch is stopped: the status turns to Aborting, and the frame loops,
            // which test the status on every step, stop on their next check.
            if (CurrentStatus == ProcessStatus.Running)
            {
                CurrentStatus = ProcessStatus.Aborting;
                // The current transcoder is told to abort at once, rather than waiting for the
                // loop to notice.
                if (ProcessingTranscoder != null)
                {
                    ProcessingTranscoder.Abort();
                }
            }

            // Returns true only if the status is Stopped; right after stopping a running batch it
            // is Aborting, so the result is false.
            return CurrentStatus == ProcessStatus.Stopped;
        }

        /// <summary>
        /// Asks the running pre-action first, then the running transcoder; with nothing running the
        /// result is null.
        /// </summary>
        public object GetTranscoderExtraObject(Guid key)
        {
            object result = null;
            if (ProcessingPreAction != null)
            {
                result = ProcessingPreAction.GetExtraObject(key);
            }
            if (result == null && ProcessingTranscoder != null)
            {
                result = ProcessingTranscoder.GetExtraObject(key);
            }
            return result;
        }

        // Persistence


        public void SavePersistentEncodeSettings()
        {
            try
            {
                // CreateSubKey opens the key or creates it under the per-user application key; any
                // failure is only logged.
                RegistryKey key = Application.UserAppDataRegistry.CreateSubKey(RegistryPersistentPath);
                EncodeMovieSettings.Save(key);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }


        /// <summary>
        /// True when the settings were read; on any failure the default settings are returned with
        /// false.
        /// </summary>
        public bool LoadPersistentEncodeSettings(out MediaEncodeSettings Settings)
        {
            try
            {
                RegistryKey key = Application.UserAppDataRegistry.CreateSubKey(RegistryPersistentPath);
                Settings = MediaEncodeSettings.Load(key, DefaultEncodeMovieSettings);
                return true;
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
            // Reached only through the catch, so the out value always holds something usable.
            Settings = DefaultEncodeMovieSettings;
            return false;
        }


        /// <summary>
        /// A successful load replaces the current settings; a failed load replaces them only when
        /// useDefaults is true.
        /// </summary>
        public void LoadPersistentEncodeSettings( bool useDefaults )
        {
            MediaEncodeSettings s;

            if (LoadPersistentEncodeSettings(out s))
            {
                EncodeMovieSettings = s;
            }
            else if (useDefaults)
            {
                // Going through the EncodeMovieSettings setter also updates container, profile and
                // pixel depth.
                EncodeMovieSettings = DefaultEncodeMovieSettings;
            }
        }

        public void ResetPersistentEncodeSettings()
        {
            try
            {
                // The saved value is deleted before the defaults are applied; a failure leaves the
                // current settings as they are.
                MediaEncodeSettings.DeleteValue(Application.UserAppDataRegistry.CreateSubKey(RegistryPersistentPath));
                EncodeMovieSettings = DefaultEncodeMovieSettings;
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        public void SavePersistentOptions()
        {
            try
            {
                RegistryKey key = Application.UserAppDataRegistry.CreateSubKey(RegistryPersistentPath);
                // Both options are stored as integers 1 or 0 under the same subkey as the encode
                // settings.
                key.SetValue("CreateSingleFiles", CreateSingleFiles ? 1 : 0);
                key.SetValue("UseSourceFileDateStamp", UseSourceFileDateStamp ? 1 : 0);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        public void LoadPersistentOptions()
        {
            try
            {
                // Missing values leave the properties as they are.
                RegistryKey key = Application.UserAppDataRegistry.CreateSubKey(RegistryPersistentPath);

                object val = key.GetValue("CreateSingleFiles", null);
                if (val != null)
                {
                    // A value of another type makes the cast throw, so it is logged and the
                    // remaining values are not read. Example: CreateSingleFiles stored as text
                    // skips UseSourceFileDateStamp too.
                    CreateSingleFiles = (int)val != 0;
                }

                val = key.GetValue("UseSourceFileDateStamp", null);
                
                if (val != null)
                {
                    UseSourceFileDateStamp = (int)val != 0;
                }

            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }


        /// <summary>
        /// Reports target names that equal a source file name, ignoring case, so a run cannot
        /// overwrite its own input; returns false with a localized list when it finds any.
        /// </summary>
        public bool CheckTragetFileCollision(string monolithicTargetFileName, out string infoText)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            string s = "";

            infoText = "";
            IEnumerator<string> e = SourceFileNames(SourceClipsToExport);
            while (e.MoveNext())
            {
                // Source names are stored upper-cased, once each, so duplicates among the sources
                // are harmless.
                string fileName = e.Current.ToUpper();

                if (!dict.ContainsKey(fileName))
                {
                    dict.Add(fileName, 0);
                }
            }

            // For a combined export only the one target name is checked; otherwise every per-clip
            // target name is.
            if (!string.IsNullOrEmpty(monolithicTargetFileName))
            {
                string fileName = monolithicTargetFileName.ToUpper();

                if (dict.ContainsKey(fileName))
                {
                    s += "\t" + monolithicTargetFileName + "\n";
                }
            }
            else
            {
                // The list shows each colliding target as written, not upper-cased, one per line.
                e = TargetFileNames(SourceClipsToExport);
                while (e.MoveNext())
                {
                    string fileName = e.Current.ToUpper();

                    if (dict.ContainsKey(fileName))
                    {
                        s += "\t" + e.Current + "\n";
                    }
                }
            }

            // An empty list means no collision and leaves infoText empty.
            if (!string.IsNullOrEmpty(s))
            {
                string info = Localize.Dialog_FileExportCollision_CF6A804CF5B4434B9F4AC9D0DAE279F7;
                infoText = info + "\n\n" + s;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Both helpers are iterators, so each name is computed only when the caller moves to it.
        /// </summary>
        public IEnumerator<string> SourceFileNames(IEnumerable<MediaClip> sourceClips)
        {
            foreach (MediaClip sourceClip in sourceClips)
            {
                yield return sourceClip.GetFullFileName();
            }
        }

        public IEnumerator<string> TargetFileNames(IEnumerable<MediaClip> sourceClips)
        {
            foreach (MediaClip sourceClip in sourceClips)
            {
                yield return GetTargetFileName(sourceClip);
            }
        }


        //---------------------------------------------------------------------
        // Idle-Behandlung
        //---------------------------------------------------------------------
        private void NeedAsyncUpdateTranscodeRequired()
        {
            // Each request moves the deadline to five ticks ahead, so a burst of requests leads to
            // one recount. Example: requests at ticks 3 and 4 move the deadline to 9, and the
            // recount runs on tick 10.
            NeedUpdateTranscodeRequired = IdleTick + 5;
        }

        private void AsyncUpdateTranscodeRequired()
        {
            // Zero means no pending request; the recount runs only once IdleTick has passed the
            // deadline.
            if (NeedUpdateTranscodeRequired > 0 && IdleTick > NeedUpdateTranscodeRequired)
            {
                NeedUpdateTranscodeRequired = 0;
                // The old values are kept so StatusChanged is raised only when the recount changes
                // something.
                int cnt = TranscodeRequiredClipCount;
                bool b = TranscodeRequired;

                UpdateTranscodeRequired();
                // The two setters have already raised their own events; StatusChanged is added
                // here so StartEnabled displays update.
                if (b != TranscodeRequired || cnt != TranscodeRequiredClipCount)
                {
                    OnStatusChanged(System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Each idle event advances the tick and checks for a due recount.
        /// </summary>
        private void MedullaSingletonComponentClr_Idle(object sender, System.EventArgs e)
        {
            IdleTick++;
            AsyncUpdateTranscodeRequired();
        }
        #region Component Designer generated code

        /// <summary>
        /// Managed cleanup runs only when disposing; PrvDispose detaches from the static Idle event
        /// and the linked objects before the container is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                PrvDispose();
            }
            // The container from InitializeComponent is disposed together with this component.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
