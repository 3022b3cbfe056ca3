using System;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaFormControls.Services;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.Medulla.SDK.CameraCalibrationClr;
using melveLia.Medulla.SDK.DenoisingClr;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pProject;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Reflection;
using melveLia.Medulla.Media;

namespace melveLia.VidTriService
{
    /// <summary>
    /// メディア処理、及び、メディアの表示などを行う
    /// コンポーネントクラスです。
    /// </summary>
    public partial class VidTriMediaServiceComponent : Component , ISupportInitialize
    {
        /// <summary>
        /// This is static, so the value is shared by every instance in the process.
        /// </summary>
        public static bool AlwaysTryout = false;
        
        [DllImport("Product.dll",
            EntryPoint="melveliaPA_CloseSupportLibrary" ,
            CallingConvention=CallingConvention.StdCall ,
            SetLastError = true)]
        private static extern void melveliaPA_CloseSupportLibrary();

        private int UpdatePropertiesNestCount;
        private int SettingsChangeCount;
        private bool FixedUnit;
        private bool Initialized;
        private bool Disposing;

        public string ProgressiveText;
        public string TopFieldFirstText;
        public string BottomFieldFirstText;
        public string FpsUnitText;
        public string SecondUnitText;

        private bool mMediaTimeModified;
        private bool mProcessingEnabled;
        private bool mProcessingRenderEnabled;
        private IProjectManager mProjectManager;
        private IProject mCurrentProject;
        private VidTriUnit mUnit;
        private ComObject mFilterCBSUnit;
        private ComObject mFilterCBSEngine;
        private MediaServiceComponent mMediaService;
        private MediaPropertyComponent mMediaProperty;
        private MediaPlaybackComponent mMediaPlayback;
        private MediaExportBinServiceComponent mExportBinService;
        private MediaBinComponent mSourceMediaBin;
        private MediaClip mCaretClip;
        private IMediaClipCollection mSourceClips;
        private ISuperMedia mSuperMedia;
        private VideoStreamInfo mVideoStreamInfo;
        private MercalliMediaServiceComponent mMercalliMediaService;
        private CalibMediaServiceComponent mCalibMediaService;
        private DenoisingMediaServiceComponentClr mDenoisingMediaService;
        private int mAnalysisRequired;
        private bool mRollingShutterCompenstationEnabled;
        private string mVideoFormatText;
        private string mVideoRateText;
        private string mMediaDurationText;
        private string mFieldOrderText;
        private string mCutInTimeText;
        private string mCutOutTimeText;
        private string mCutInOutDurationText;
        private bool mStabilizeEnabled;
        private bool mDenoiseEnabled;
        private bool mCalibEnabled;
        private bool mViewDenoiseResult;
        private Guid mSplitscreenMode;
        private Image mSourceDecoImage;
        private Image mTargetDecoImage;
        private VidTriLookCollection mLooks;
        private bool NeedUpdateProperties;
        private bool NeedNewTargetMedia;
        private bool NeedUpdateText;
        private uint LastFilterCBSRedrawCounter;
        private uint LastFilterCBSModifyCounter;
        private ISuperMedia mLastTargetMedia;
        private ComObject mMediaSplitscreenOperator;
        private unsafe melveLia.Medulla.Media.IMediaRenderFrameOperator* mFisheyeOperator;
        private unsafe melveLia.Medulla.Media.IMediaRenderFrameOperator* mCameraLocationOperator;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer propertyChangedTimer;

        public VidTriMediaServiceComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }

        public VidTriMediaServiceComponent()
        {
            InitializeComponent();
            Init();
        }

        public virtual void BeginInit()
        {
            // While this is false the setters store values without raising events. This lets the
            // designer assign linked components in any order.
            Initialized = false;
        }

        public virtual void EndInit()
        {
            // Looks are filled only at run time, after all designer-set properties have been
            // applied.
            Initialized = true;
            if (!DesignMode)
            {
                ResetLooks();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // This is set first so that the property setters called by Cleanup raise no change
                // events and start no updates during teardown.
                Disposing = true;
                Cleanup();
                if (disposing && components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected unsafe void Init()
        {
            Disposing = false;
            // Initialized starts as true, so an instance built in code without BeginInit/EndInit
            // raises events at once.
            Initialized = true;
            FixedUnit = false;
            LastFilterCBSRedrawCounter = 0;
            LastFilterCBSModifyCounter = 0;
            mStabilizeEnabled = false;
            mCalibEnabled = false;
            mDenoiseEnabled = false;
            mViewDenoiseResult = false;
            mFisheyeOperator = null;
            mCameraLocationOperator = null;
            mProcessingEnabled = false;
            mProcessingRenderEnabled = false;
            UpdatePropertiesNestCount = 0;
            SettingsChangeCount = 0;
            mAnalysisRequired = 0;
            mRollingShutterCompenstationEnabled = false;
            mSplitscreenMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
            Looks = new VidTriLookCollection();
            ProgressiveText = "Progressive";
            TopFieldFirstText = "Top Field First";
            BottomFieldFirstText = "Bottom Field First";
            FpsUnitText = "f/s";
            SecondUnitText = "sec.";
            mUnit = new VidTriUnit();
        }

        protected unsafe void Cleanup()
        {
            // Linked components are cleared through their setters so that every event subscription
            // made in those setters is removed.
            MediaService = null;
            MediaProperty = null;
            ExportBinService = null;
            Media = null;
            LastTargetMedia = null;
            Unit = null;
            FilterCBSUnit = null;
            FilterCBSEngine = null;
            SourceClips = null;
            MercalliMediaService = null;
            CalibMediaService = null;
            DenoisingMediaService = null;
            CurrentProject = null;
            ProjectManager = null;
            SourceMediaBin = null;
            CaretClip = null;
            // After cleanup Looks is null, so ResetLooks cannot run on a disposed instance.
            Looks = null;
            mFisheyeOperator = null;
            mCameraLocationOperator = null;
        }

        public event EventHandler UnitChanged;
        public event EventHandler MediaChanged;
        public event EventHandler MediaPropertyChanged;
        public event EventHandler TimePositionChanged;
        public event EventHandler SettingsChanged;
        public event EventHandler FilterCBSParameterChanged;
        public event EventHandler ProcessingEnabledChanged;
        public event EventHandler ProcessingRenderEnabledChanged;
        public event EventHandler AnalysisRequiredChanged;
        public event EventHandler RollingShutterCompenstationEnabledChanged;
        public event EventHandler VideoFormatTextChanged;
        public event EventHandler VideoRateTextChanged;
        public event EventHandler MediaDurationTextChanged;
        public event EventHandler FieldOrderTextChanged;
        public event EventHandler CutInOutTextChanged;
        public event EventHandler CutInOutDurationTextChanged;
        public event EventHandler StabilizeEnabledChanged;
        public event EventHandler DenoiseEnabledChanged;
        public event EventHandler CalibEnabledChanged;
        public event EventHandler SplitscreenModeChanged;

        public void OnUnitChanged(EventArgs e)
        {
            UnitChanged?.Invoke(this, e);
        }

        private void OnMediaChanged(object sender, EventArgs e)
        {
            if (Initialized && !DesignMode)
            {
                Media = mMediaService.Media;
            }
        }

        public void OnMediaChanged(EventArgs e)
        {
            MediaChanged?.Invoke(this, e);
        }

        public void OnSettingsChanged(EventArgs e)
        {
            SettingsChanged?.Invoke(this, e);
        }

        public void OnTimePositionChanged(EventArgs e)
        {
            TimePositionChanged?.Invoke(this, e);
        }

        public void OnMediaPropertyChanged(EventArgs e)
        {
            MediaPropertyChanged?.Invoke(this, e);
        }

        public void OnProcessingEnabledChanged(EventArgs e)
        {
            ProcessingEnabledChanged?.Invoke(this, e);
        }

        public void OnProcessingRenderEnabledChanged(EventArgs e)
        {
            ProcessingRenderEnabledChanged?.Invoke(this, e);
        }

        public void OnAnalysisRequiredChanged(EventArgs e)
        {
            // SettingsChangeCount is raised only for changes that affect processing, not for text
            // or time updates.
            SettingsChangeCount++;
            AnalysisRequiredChanged?.Invoke(this, e);
        }

        public void OnRollingShutterCompenstationEnabledChanged(EventArgs e)
        {
            SettingsChangeCount++;
            RollingShutterCompenstationEnabledChanged?.Invoke(this, e);
        }

        public void OnVideoFormatTextChanged(EventArgs e)
        {
            VideoFormatTextChanged?.Invoke(this, e);
        }

        public void OnVideoRateTextChanged(EventArgs e)
        {
            VideoRateTextChanged?.Invoke(this, e);
        }

        public void OnMediaDurationTextChanged(EventArgs e)
        {
            MediaDurationTextChanged?.Invoke(this, e);
        }

        public void OnFieldOrderTextChanged(EventArgs e)
        {
            FieldOrderTextChanged?.Invoke(this, e);
        }

        public void OnCutInOutTextChanged(EventArgs e)
        {
            CutInOutTextChanged?.Invoke(this, e);
        }

        public void OnCutInOutDurationTextChanged(EventArgs e)
        {
            CutInOutDurationTextChanged?.Invoke(this, e);
        }

        public void OnStabilizeEnabledChanged(EventArgs e)
        {
            SettingsChangeCount++;
            StabilizeEnabledChanged?.Invoke(this, e);
        }

        public void OnDenoiseEnabledChanged(EventArgs e)
        {
            SettingsChangeCount++;
            DenoiseEnabledChanged?.Invoke(this, e);
        }

        public void OnCalibEnabledChanged(EventArgs e)
        {
            SettingsChangeCount++;
            CalibEnabledChanged?.Invoke(this, e);
        }

        public void OnSplitscreenModeChanged(EventArgs e)
        {
            SettingsChangeCount++;
            SplitscreenModeChanged?.Invoke(this, e);
        }

        public void OnFilterCBSParameterChanged(EventArgs e)
        {
            FilterCBSParameterChanged?.Invoke(this, e);
        }

        [Category("Linking")]
        public IProjectManager ProjectManager
        {
            [DebuggerStepThrough]
            get { return mProjectManager; }
            set
            {
                if (mProjectManager != value)
                {
                    if (mProjectManager != null)
                    {
                        mProjectManager.CurrentProjectChanged -= new EventHandler(OnCurrentProjectChanged);
                    }
                    mProjectManager = value;
                    if (mProjectManager != null)
                    {
                        mProjectManager.CurrentProjectChanged += new EventHandler(OnCurrentProjectChanged);
                    }
                }
            }
        }

        private void OnCurrentProjectChanged(object sender, EventArgs e)
        {
            if (Initialized && !DesignMode)
            {
                CurrentProject = mProjectManager.CurrentProject;
            }
        }

        [Browsable(false)]
        public IProject CurrentProject
        {
            [DebuggerStepThrough]
            get { return mCurrentProject; }
            private set
            {
                if (mCurrentProject != value)
                {
                    mCurrentProject = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        UpdateUnitCBS();
                    }
                }
            }
        }

        [Browsable(false)]
        public VidTriUnit Unit
        {
            [DebuggerStepThrough]
            get { return mUnit; }
            private set
            {
                if (mUnit != value)
                {
                    mUnit = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnUnitChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public ComObject FilterCBSUnit
        {
            [DebuggerStepThrough]
            get { return mFilterCBSUnit; }
            private set
            {
                if (mFilterCBSUnit != value)
                {
                    mFilterCBSUnit = value;
                }
            }
        }

        [Browsable(false)]
        public ComObject FilterCBSEngine
        {
            [DebuggerStepThrough]
            get { return mFilterCBSEngine; }
            private set
            {
                if (mFilterCBSEngine != value)
                {
                    mFilterCBSEngine = value;
                }
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaServiceComponent), "null")]
        public MediaServiceComponent MediaService
        {
            [DebuggerStepThrough]
            get { return mMediaService; }
            set
            {
                if (mMediaService != value)
                {
                    if (mMediaService != null)
                    {
                        mMediaService.MediaChanged -= new EventHandler(OnMediaChanged);
                        mMediaService.PropertyTick -= new EventHandler(OnMediaPropertyTick);
                    }
                    mMediaService = value;
                    if (mMediaService != null)
                    {
                        mMediaService.MediaChanged += new EventHandler(OnMediaChanged);
                        mMediaService.PropertyTick += new EventHandler(OnMediaPropertyTick);
                    }
                    // These flags are set even before initialisation. The timer applies them on
                    // its next tick.
                    NeedUpdateProperties = true;
                    NeedUpdateText = true;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        // This pulls the current media at once instead of waiting for the next
                        // MediaChanged event.
                        Media = (mMediaService == null) ? null : mMediaService.Media;
                    }
                }
            }
        }

        private void OnMediaPropertyTick(object sender, EventArgs e)
        {
            if (Initialized && !DesignMode && Media != null)
            {
                VideoStreamInfo info = Media.VideoStreamInf;
                // The stream info is compared by value. The texts are rebuilt only when it really
                // differs from the last copy seen.
                if (!info.Equals(mVideoStreamInfo))
                {
                    mVideoStreamInfo = info;
                    NeedUpdateProperties = true;
                    NeedUpdateText = true;
                }
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaPropertyComponent), "null")]
        public MediaPropertyComponent MediaProperty
        {
            [DebuggerStepThrough]
            get { return mMediaProperty; }
            set
            {
                if (mMediaProperty != value)
                {
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged -= new EventHandler(OnMediaTimeChanged);
                        mMediaProperty.MediaRangeChanged -= new EventHandler(OnMediaRangeChanged);
                        mMediaProperty.PlayingChanged -= new EventHandler(OnPlayingChanged);
                    }
                    mMediaProperty = value;
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged += new EventHandler(OnMediaTimeChanged);
                        mMediaProperty.MediaRangeChanged += new EventHandler(OnMediaRangeChanged);
                        mMediaProperty.PlayingChanged += new EventHandler(OnPlayingChanged);
                    }
                    // The event is raised before the flags are set, so listeners see the new
                    // MediaProperty with the old texts.
                    OnMediaPropertyChanged(EventArgs.Empty);
                    mMediaTimeModified = true;
                    NeedUpdateProperties = true;
                    NeedUpdateText = true;
                }
            }
        }

        private void OnMediaTimeChanged(object sender, EventArgs e)
        {
            // While playing, a time change only raises TimePositionChanged. When stopped, it marks
            // the properties for refresh instead.
            if (MediaProperty.Playing)
            {
                mMediaTimeModified = false;
                OnTimePositionChanged(EventArgs.Empty);
            }
            else
            {
                mMediaTimeModified = true;
                NeedUpdateProperties = true;
            }
        }

        private void OnPlayingChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
        }

        private void OnMediaRangeChanged(object sender, EventArgs e)
        {
            mMediaTimeModified = true;
            NeedUpdateProperties = true;
            NeedUpdateText = true;
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaPlaybackComponent), "null")]
        public MediaPlaybackComponent MediaPlayback
        {
            [DebuggerStepThrough]
            get { return mMediaPlayback; }
            set
            {
                if (mMediaPlayback != value)
                {
                    mMediaPlayback = value;
                    NeedUpdateProperties = true;
                    NeedUpdateText = true;
                }
            }
        }

        [Category("Linking")]
        [DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
        public MediaExportBinServiceComponent ExportBinService
        {
            [DebuggerStepThrough]
            get { return mExportBinService; }
            set
            {
                if (mExportBinService != value)
                {
                    if (mExportBinService != null)
                    {
                        mExportBinService.SourceClipsChanged -= new EventHandler(OnSourceClipsChanged);
                        // SourceClips is cleared only if it still belongs to the service being
                        // detached, so a list set by other means is kept.
                        if (mExportBinService.SourceClips == SourceClips)
                        {
                            SourceClips = null;
                        }
                    }
                    mExportBinService = value;
                    if (mExportBinService != null)
                    {
                        mExportBinService.SourceClipsChanged += new EventHandler(OnSourceClipsChanged);
                        // The current clip list is taken over at once, not only on the next change
                        // event.
                        SourceClips = mExportBinService.SourceClips;
                    }
                }
            }
        }

        private void OnSourceClipsChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                SourceClips = mExportBinService.SourceClips;
            }
        }

        [Category("Linking")]
        public MediaBinComponent SourceMediaBin
        {
            [DebuggerStepThrough]
            get { return mSourceMediaBin; }
            set
            {
                if (mSourceMediaBin != value)
                {
                    if (mSourceMediaBin != null)
                    {
                        mSourceMediaBin.CaretClipChanged -= new EventHandler(OnCaretClipChanged);
                    }
                    mSourceMediaBin = value;
                    if (mSourceMediaBin != null)
                    {
                        mSourceMediaBin.CaretClipChanged += new EventHandler(OnCaretClipChanged);
                    }
                }
            }
        }

        private void OnCaretClipChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                CaretClip = SourceMediaBin.CaretClip;
            }
        }

        [Browsable(false)]
        public MediaClip CaretClip
        {
            [DebuggerStepThrough]
            get { return mCaretClip; }
            private set
            {
                if (mCaretClip != value)
                {
                    mCaretClip = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        UpdateUnitCBS();
                    }
                }
            }
        }

        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
        [Category("Linking")]
        public MercalliMediaServiceComponent MercalliMediaService
        {
            [DebuggerStepThrough]
            get { return mMercalliMediaService; }
            set
            {
                if (mMercalliMediaService != value)
                {
                    if (mMercalliMediaService != null)
                    {
                        mMercalliMediaService.AnalysisRequiredChanged -= new EventHandler(OnMercalliAnalysisRequiredChanged);
                        mMercalliMediaService.ProcessingEnabledChanged -= new EventHandler(OnMercalliProcessingEnabledChanged);
                        mMercalliMediaService.ProcessingRenderEnabledChanged -= new EventHandler(OnMercalliProcessingRenderEnabledChanged);
                        mMercalliMediaService.RollingShutterCompenstationEnabledChanged -= new EventHandler(OnMercalliRollingShutterCompenstationEnabledChanged);
                        mMercalliMediaService.MercalliUnitChanged -= new EventHandler(OnMercalliUnitChanged);
                        mMercalliMediaService.OperationEnabledChanged -= new EventHandler(OnMercalliOperationEnabledChanged);
                    }
                    mMercalliMediaService = value;
                    if (mMercalliMediaService != null)
                    {
                        mMercalliMediaService.AnalysisRequiredChanged += new EventHandler(OnMercalliAnalysisRequiredChanged);
                        mMercalliMediaService.ProcessingEnabledChanged += new EventHandler(OnMercalliProcessingEnabledChanged);
                        mMercalliMediaService.ProcessingRenderEnabledChanged += new EventHandler(OnMercalliProcessingRenderEnabledChanged);
                        mMercalliMediaService.RollingShutterCompenstationEnabledChanged += new EventHandler(OnMercalliRollingShutterCompenstationEnabledChanged);
                        mMercalliMediaService.MercalliUnitChanged += new EventHandler(OnMercalliUnitChanged);
                        mMercalliMediaService.OperationEnabledChanged += new EventHandler(OnMercalliOperationEnabledChanged);
                    }
                    NeedUpdateProperties = true;
                }
            }
        }

        private void OnMercalliUnitChanged(object sender, EventArgs e)
        {
            // A unit change in this service also requires a new target media.
            NeedNewTargetMedia = true;
            NeedUpdateProperties = true;
        }

        private void OnMercalliAnalysisRequiredChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
        }

        private void OnMercalliProcessingEnabledChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
        }

        private void OnMercalliProcessingRenderEnabledChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
        }

        private void OnMercalliRollingShutterCompenstationEnabledChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
            // Service-side changes bump the counter directly, because the local setter may see no
            // difference.
            SettingsChangeCount++;
        }

        private void OnMercalliOperationEnabledChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
            SettingsChangeCount++;
        }

        [Category("Linking")]
        [DefaultValue(typeof(CalibMediaServiceComponent), "null")]
        public CalibMediaServiceComponent CalibMediaService
        {
            [DebuggerStepThrough]
            get { return mCalibMediaService; }
            set
            {
                if (mCalibMediaService != value)
                {
                    if (mCalibMediaService != null)
                    {
                        mCalibMediaService.UnitChanged -= new EventHandler(OnCalibUnitChanged);
                        mCalibMediaService.OperationEnabledChanged -= new EventHandler(OnCalibOperationEnabledChanged);
                    }
                    mCalibMediaService = value;
                    if (mCalibMediaService != null)
                    {
                        mCalibMediaService.UnitChanged += new EventHandler(OnCalibUnitChanged);
                        mCalibMediaService.OperationEnabledChanged += new EventHandler(OnCalibOperationEnabledChanged);
                    }
                    NeedUpdateProperties = true;
                }
            }
        }

        private void OnCalibUnitChanged(object sender, EventArgs e)
        {
            NeedNewTargetMedia = true;
            NeedUpdateProperties = true;
        }

        private void OnCalibOperationEnabledChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
            SettingsChangeCount++;
        }

        [DefaultValue(typeof(DenoisingMediaServiceComponentClr), "null")]
        [Category("Linking")]
        public DenoisingMediaServiceComponentClr DenoisingMediaService
        {
            [DebuggerStepThrough]
            get { return mDenoisingMediaService; }
            set
            {
                if (mDenoisingMediaService != value)
                {
                    if (mDenoisingMediaService != null)
                    {
                        mDenoisingMediaService.UnitChanged -= new EventHandler(OnDenoisingUnitChanged);
                        mDenoisingMediaService.OperationEnabledChanged -= new EventHandler(OnDenoisingOperationEnabledChanged);
                        mDenoisingMediaService.ProfileChanged -= new EventHandler(OnDenoisingProfileChanged);
                    }
                    mDenoisingMediaService = value;
                    if (mDenoisingMediaService != null)
                    {
                        mDenoisingMediaService.UnitChanged += new EventHandler(OnDenoisingUnitChanged);
                        mDenoisingMediaService.OperationEnabledChanged += new EventHandler(OnDenoisingOperationEnabledChanged);
                        mDenoisingMediaService.ProfileChanged += new EventHandler(OnDenoisingProfileChanged);
                    }
                    NeedUpdateProperties = true;
                }
            }
        }

        private void OnDenoisingUnitChanged(object sender, EventArgs e)
        {
            // A unit change in the denoising service does not request a new target media, unlike
            // the other two services.
            NeedUpdateProperties = true;
        }

        private void OnDenoisingOperationEnabledChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
            SettingsChangeCount++;
        }

        private void OnDenoisingProfileChanged(object sender, EventArgs e)
        {
            NeedUpdateProperties = true;
            SettingsChangeCount++;
        }

        [DefaultValue(typeof(ISuperMedia), "null")]
        [Browsable(false)]
        public ISuperMedia Media
        {
            [DebuggerStepThrough]
            get { return mSuperMedia; }
            set
            {
                if (mSuperMedia != value)
                {
                    mSuperMedia = value;
                    NeedUpdateText = true;
                    NeedUpdateProperties = true;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnSuperMediaExchanged();
                    }
                }
            }
        }

        [DefaultValue(typeof(IMediaClipCollection), "null")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IMediaClipCollection SourceClips
        {
            [DebuggerStepThrough]
            get { return mSourceClips; }
            set
            {
                if (mSourceClips != value)
                {
                    if (mSourceClips != null)
                    {
                        ((IContainerCollection<MediaClip>)mSourceClips).ItemInserted -= new ContainerCollectionItemHandler<MediaClip>(OnSourceClipItemInserted);
                    }
                    mSourceClips = value;
                    if (mSourceClips != null)
                    {
                        ((IContainerCollection<MediaClip>)mSourceClips).ItemInserted += new ContainerCollectionItemHandler<MediaClip>(OnSourceClipItemInserted);
                    }
                }
            }
        }

        private void OnSourceClipItemInserted(object sender, ContainerCollectionItemEventArgs<MediaClip> e)
        {
        }

        [Description("Ermitteln, ob die Bearbeitung möglich ist. Z.B muss ein Media geöffnet sein.")]
        public bool ProcessingEnabled
        {
            get { return mProcessingEnabled; }
            private set
            {
                if (mProcessingEnabled != value)
                {
                    mProcessingEnabled = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnProcessingEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Description("Ermitteln, ob Video-Frames verarbeitet angezeigt werden können.")]
        public bool ProcessingRenderEnabled
        {
            get { return mProcessingRenderEnabled; }
            private set
            {
                if (mProcessingRenderEnabled != value)
                {
                    mProcessingRenderEnabled = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnProcessingRenderEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public bool AnalysisRequired
        {
            // Only a positive state reads as true, so both the unknown state 0 and -1 read as
            // false.
            get { return mAnalysisRequired > 0; }
            private set
            {
                // The backing field is three-state: 0 means "not yet known", 1 means required and
                // -1 means not required. Mapping the value to ±1 means the first assignment after
                // a reset to 0 always counts as a change, so AnalysisRequiredChanged is raised
                // even when the value is false.
                int state = value ? 1 : -1;
                if (mAnalysisRequired != state)
                {
                    mAnalysisRequired = state;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnAnalysisRequiredChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public bool RollingShutterCompenstationEnabled
        {
            get { return mRollingShutterCompenstationEnabled; }
            private set
            {
                if (mRollingShutterCompenstationEnabled != value)
                {
                    mRollingShutterCompenstationEnabled = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnRollingShutterCompenstationEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [DefaultValue(typeof(double), "0")]
        public double TimePosition
        {
            // The time getters return 0 without a MediaProperty, and the setters then do nothing.
            get { return (MediaProperty == null) ? 0d : MediaProperty.MediaTime; }
            set
            {
                if (MediaProperty != null)
                {
                    MediaProperty.MediaTime = value;
                }
            }
        }

        [Browsable(false)]
        public TimeCode TimeCodePosition
        {
            // Without a MediaProperty this returns a fixed frame-zero time code, not null.
            get { return (MediaProperty == null) ? TimeCode.Ntsc2997Frame0 : MediaProperty.MediaTimeCode; }
            private set
            {
                if (MediaProperty != null)
                {
                    MediaProperty.MediaTimeCode = value;
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(typeof(double), "0")]
        public double MediaCutInTime
        {
            get { return (MediaProperty == null) ? 0d : MediaProperty.MediaCutInTime; }
            set
            {
                if (MediaProperty != null)
                {
                    MediaProperty.MediaCutInTime = value;
                }
            }
        }

        [DefaultValue(typeof(double), "0")]
        [Browsable(false)]
        public double MediaCutOutTime
        {
            get { return (MediaProperty == null) ? 0d : MediaProperty.MediaCutOutTime; }
            set
            {
                if (MediaProperty != null)
                {
                    MediaProperty.MediaCutOutTime = value;
                }
            }
        }

        [Browsable(false)]
        public string VideoFormatText
        {
            get { return mVideoFormatText; }
            private set
            {
                if (mVideoFormatText != value)
                {
                    mVideoFormatText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoFormatTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public string VideoRateText
        {
            get { return mVideoRateText; }
            private set
            {
                if (mVideoRateText != value)
                {
                    mVideoRateText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnVideoRateTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public string MediaDurationText
        {
            get { return mMediaDurationText; }
            private set
            {
                if (mMediaDurationText != value)
                {
                    mMediaDurationText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnMediaDurationTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public string FieldOrderText
        {
            get { return mFieldOrderText; }
            private set
            {
                if (mFieldOrderText != value)
                {
                    mFieldOrderText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnFieldOrderTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public string CutInTimeText
        {
            get { return mCutInTimeText; }
            private set
            {
                if (mCutInTimeText != value)
                {
                    mCutInTimeText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        // Both cut texts share one event, so a listener may receive it twice when
                        // both points change in the same pass.
                        OnCutInOutTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public string CutOutTimeText
        {
            get { return mCutOutTimeText; }
            private set
            {
                if (mCutOutTimeText != value)
                {
                    mCutOutTimeText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCutInOutTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public string CutInOutDurationText
        {
            get { return mCutInOutDurationText; }
            private set
            {
                if (mCutInOutDurationText != value)
                {
                    mCutInOutDurationText = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCutInOutDurationTextChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public bool StabilizeEnabled
        {
            get { return mStabilizeEnabled; }
            private set
            {
                if (mStabilizeEnabled != value)
                {
                    mStabilizeEnabled = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnStabilizeEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public bool DenoiseEnabled
        {
            get { return mDenoiseEnabled; }
            private set
            {
                if (mDenoiseEnabled != value)
                {
                    mDenoiseEnabled = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnDenoiseEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public bool CalibEnabled
        {
            get { return mCalibEnabled; }
            private set
            {
                if (mCalibEnabled != value)
                {
                    mCalibEnabled = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnCalibEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        [Browsable(false)]
        public Guid SplitscreenMode
        {
            get { return mSplitscreenMode; }
            private set
            {
                if (mSplitscreenMode != value)
                {
                    mSplitscreenMode = value;
                    if (Initialized && !DesignMode && !Disposing)
                    {
                        OnSplitscreenModeChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public Image SourceDecoImage
        {
            get { return mSourceDecoImage; }
            set { mSourceDecoImage = value; }
        }

        public Image TargetDecoImage
        {
            get { return mTargetDecoImage; }
            set { mTargetDecoImage = value; }
        }

        public VidTriLookCollection Looks
        {
            get { return mLooks; }
            private set { mLooks = value; }
        }

        public bool ViewDenoiseResult
        {
            get { return mViewDenoiseResult; }
            set { mViewDenoiseResult = value; }
        }

        private ISuperMedia LastTargetMedia
        {
            get { return mLastTargetMedia; }
            set
            {
                if (mLastTargetMedia != value)
                {
                    // The splitscreen operator is dropped whenever the target media is replaced or
                    // cleared, because it was created together with the previous media.
                    mMediaSplitscreenOperator = null;
                    if (mLastTargetMedia != null)
                    {
                        mLastTargetMedia.Close();
                    }
                    mLastTargetMedia = value;
                }
            }
        }

        public ISuperMedia ObtainTargetMedia()
        {
            // The target media is created lazily, once, and reused until LastTargetMedia is
            // cleared.
            if (LastTargetMedia == null)
            {
                ComObject splitscreenOperator;
                LastTargetMedia = CreateTargetMedia(out splitscreenOperator);
                // The operator must be stored only after LastTargetMedia is assigned, because that
                // setter clears mMediaSplitscreenOperator.
                mMediaSplitscreenOperator = splitscreenOperator;
                UpdateSplitscreenOperator();
            }
            return LastTargetMedia;
        }

        public void SetUnit(VidTriUnit unit)
        {
            // This is a reference comparison, so passing the same unit again does nothing.
            if (Unit != unit)
            {
                // mUnit is written directly, bypassing the Unit setter. UnitChanged is raised
                // once, through Refresh, rather than from the setter.
                FixedUnit = true;
                mUnit = unit;
                Refresh();
            }
        }

        public void SetRollingShutterCompenstationEnabled(bool value)
        {
            if (MercalliMediaService != null)
            {
                MercalliMediaService.SetRollingShutterCompenstationEnabled(value);
            }
            // The status is read back from the service on the next pass, so the property does not
            // follow the requested value directly.
            NeedUpdateProperties = true;
        }

        public void SetStabilizeEnabled(bool value)
        {
            if (MercalliMediaService != null)
            {
                MercalliMediaService.SetOperationEnabled(value);
            }
            NeedUpdateProperties = true;
        }

        public void SetCalibEnabled(bool value)
        {
            if (CalibMediaService != null)
            {
                CalibMediaService.SetOperationEnabled(value);
            }
            NeedUpdateProperties = true;
        }

        public void SetDenoiseEnabled(bool value)
        {
            if (DenoisingMediaService != null)
            {
                DenoisingMediaService.SetOperationEnabled(value);
            }
            NeedUpdateProperties = true;
        }

        public void SetSplitscreenMode(Guid value)
        {
            if (mSplitscreenMode != value)
            {
                // The flag is set before the setter raises SplitscreenModeChanged, so listeners
                // trigger a later refresh too.
                NeedUpdateProperties = true;
                SplitscreenMode = value;
                // This runs after the mode is stored so that the operator picks up the new value.
                UpdateSplitscreenOperator();
            }
        }

        public void FrameForward()
        {
            if (MediaPlayback != null)
            {
                // Playback is stopped before stepping, so the step starts from a fixed frame.
                MediaPlayback.Stop();
            }
            if (MediaProperty != null)
            {
                MediaProperty.FrameForward();
            }
            // The status is refreshed on the next timer tick, not at once.
            NeedUpdateProperties = true;
        }

        public void FrameBackward()
        {
            if (MediaPlayback != null)
            {
                MediaPlayback.Stop();
            }
            if (MediaProperty != null)
            {
                MediaProperty.FrameBackward();
            }
            NeedUpdateProperties = true;
        }

        public CommonDisplayAttributs GetCommonDisplayAttributs()
        {
            CommonDisplayAttributs attributs = new CommonDisplayAttributs();
            // In the designer the attributes keep their defaults.
            if (!DesignMode)
            {
                attributs.SplitscreenMode = SplitscreenMode;
            }
            return attributs;
        }

        public void UpdateExportClipIdentity(MediaClip clip, VidTriUnit unitObject)
        {
            // Null arguments raise NullReferenceException, not ArgumentNullException.
            if (clip == null)
            {
                throw new NullReferenceException("clip");
            }
            if (unitObject == null)
            {
                throw new NullReferenceException("unitObject");
            }
        }

        public void UpdateExportClipIdentity()
        {
            Guid globalsIdentity = new Guid("a4812f78-920e-42c1-a7cb-5eba1bda9578");
            // The export identity is written only when the component is live, an export bin and
            // its source bin exist, and a unit is set.
            if (Initialized && !DesignMode && !Disposing && ExportBinService != null && Unit != null && ExportBinService.SourceMediaBin != null)
            {
                // The identity text is the mode Guid in its default string form.
                string identityText = SplitscreenMode.ToString();
                ExportBinService.SetExportIdentity(globalsIdentity, identityText, "VidTri Globals");
                if (CaretClip != null)
                {
                    UpdateExportFilterCBSIdentity(CaretClip, FilterCBSUnit);
                }
            }
        }

        public void ResetStatusProperties()
        {
            NeedUpdateProperties = true;
            // This writes the field directly, without the setter and without an event, so the next
            // UpdateProperties pass is sure to raise AnalysisRequiredChanged.
            mAnalysisRequired = 0;
        }

        public void Refresh()
        {
            // This resets the analysis state to "unknown" and bumps the settings counter, so every
            // listener re-evaluates.
            ResetStatusProperties();
            NeedUpdateProperties = true;
            NeedUpdateText = true;
            SettingsChangeCount++;
            if (Initialized && !DesignMode && !Disposing)
            {
                OnUnitChanged(EventArgs.Empty);
            }
        }

        public void ResetLooks()
        {
            // Clearing first keeps the list free of duplicates when the looks are reset more than
            // once.
            Looks.Clear();
            // The "Original" entry sets no adjustment values, so it keeps the type's defaults.
            Looks.Add(new VidTriLook { GroupTitle = "Original", Name = "Original" });

            // The adjustments are signed offsets. Looks that omit WhiteBalance keep its default.
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#100", Contrast = 0.1f, Brightness = -0.1f, Saturation = -0.1f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#101", Contrast = 0.2f, Brightness = -0.2f, Saturation = -0.15f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#102", Contrast = -0.1f, Brightness = 0.1f, Saturation = 0.1f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#103", Contrast = -0.2f, Brightness = 0.2f, Saturation = 0.15f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#104", Contrast = 0.1f, Brightness = 0.1f, Saturation = 0.13f, WhiteBalance = 0.25f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#105", Contrast = 0.2f, Brightness = -0.23f, Saturation = 0.1f, WhiteBalance = 0.42f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#106", Contrast = 0.1f, Brightness = 0.1f, Saturation = 0.13f, WhiteBalance = -0.25f });
            Looks.Add(new VidTriLook { GroupTitle = "Contrast Looks", Name = "#107", Contrast = 0.2f, Brightness = -0.23f, Saturation = 0.1f, WhiteBalance = -0.42f });

            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#108", Contrast = -0.2f, Brightness = 0.3f, Saturation = 0.4f, WhiteBalance = 0f });
            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#109", Contrast = -0.12f, Brightness = 0.25f, Saturation = -0.45f, WhiteBalance = 0f });
            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#110", Contrast = 0.25f, Brightness = -0.55f, Saturation = -0.6f, WhiteBalance = -0.7f });
            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#111", Contrast = -0.1f, Brightness = 0.25f, Saturation = -0.25f, WhiteBalance = 0.5f });
            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#112", Contrast = -0.1f, Brightness = 0.25f, Saturation = -0.25f, WhiteBalance = -0.5f });
            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#113", Contrast = 0.22f, Brightness = 0.22f, Saturation = -0.81f, WhiteBalance = -0.92f });
            Looks.Add(new VidTriLook { GroupTitle = "Crime Looks", Name = "#114", Contrast = 0.4f, Brightness = -0.25f, Saturation = -0.74f, WhiteBalance = 0.92f });

            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#115", Contrast = 0.2f, Brightness = 0f, Saturation = 0.6f, WhiteBalance = 0f });
            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#116", Contrast = 0.6f, Brightness = 0.37f, Saturation = -0.09f, WhiteBalance = 0f });
            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#117", Contrast = 0.56f, Brightness = -0.2f, Saturation = 0.5f, WhiteBalance = 0f });
            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#118", Contrast = -0.22f, Brightness = 0.23f, Saturation = 0.6f, WhiteBalance = 0.4f });
            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#119", Contrast = -0.22f, Brightness = 0.23f, Saturation = 0.6f, WhiteBalance = -0.6f });
            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#120", Contrast = 0.22f, Brightness = 0.23f, Saturation = 0.6f, WhiteBalance = 0.92f });
            Looks.Add(new VidTriLook { GroupTitle = "Pop Art", Name = "#121", Contrast = 0.22f, Brightness = 0.23f, Saturation = 0.6f, WhiteBalance = -0.92f });
        }

        private void UpdateProperties()
        {
            // This guard stops re-entry while a property or text update is running. UpdateText
            // raises the same counter, so a handler fired from either pass cannot start
            // UpdateProperties again. The flag stays set and the next tick runs the pass instead.
            if (UpdatePropertiesNestCount != 0)
            {
                return;
            }

            // The flag is cleared before the work, not after it. If a handler sets it again during
            // this pass, another pass is scheduled instead of the change being lost.
            NeedUpdateProperties = false;
            try
            {
                UpdatePropertiesNestCount++;
                // If any one of the three services or the unit is missing, every status flag is
                // forced to false. None of them is then read from a partial set of services.
                if (MercalliMediaService == null || CalibMediaService == null || DenoisingMediaService == null || Unit == null)
                {
                    ProcessingEnabled = false;
                    ProcessingRenderEnabled = false;
                    AnalysisRequired = false;
                    RollingShutterCompenstationEnabled = false;
                    StabilizeEnabled = false;
                    CalibEnabled = false;
                    DenoiseEnabled = false;
                }
                else
                {
                    RollingShutterCompenstationEnabled = MercalliMediaService.RollingShutterCompenstationEnabled;
                    ProcessingEnabled = MercalliMediaService.ProcessingEnabled;
                    ProcessingRenderEnabled = MercalliMediaService.ProcessingRenderEnabled;
                    StabilizeEnabled = MercalliMediaService.OperationEnabled;
                    CalibEnabled = CalibMediaService.OperationEnabled;
                    DenoiseEnabled = DenoisingMediaService.OperationEnabled;
                    // This is assigned after StabilizeEnabled because it reads the value just set.
                    // Analysis is reported only while stabilising is on.
                    AnalysisRequired = StabilizeEnabled && MercalliMediaService.AnalysisRequired;
                }
            }
            finally
            {
                // This runs in finally so that an exception from a service getter cannot leave the
                // counter raised, which would block every later update.
                UpdatePropertiesNestCount--;
            }
        }

        private void UpdateText()
        {
            NeedUpdateText = false;
            try
            {
                UpdatePropertiesNestCount++;
                // With no media, or with a wrapper that holds no inner media, every text becomes
                // an empty string, not null.
                if (Media == null || Media.Media == null)
                {
                    VideoFormatText = "";
                    VideoRateText = "";
                    MediaDurationText = "";
                    FieldOrderText = "";
                    CutInTimeText = "";
                    CutOutTimeText = "";
                    CutInOutDurationText = "";
                }
                else
                {
                    VideoStreamInfo info = Media.VideoStreamInf;
                    // The pixel aspect ratio is printed with three decimals, for example
                    // "1920x1080 : 1.000".
                    VideoFormatText = string.Format("{0}x{1} : {2:0.000}", info.Size.Width, info.Size.Height, info.PixelAspectRatio.Rate);
                    // Example: a rate of 29.97 with the default unit text gives "29.970 f/s".
                    VideoRateText = string.Format("{0:0.000} {1}", info.FrameRate.Rate, FpsUnitText);
                    MediaDurationText = TimeText(info.Duration.Time);
                    // Progressive media always shows ProgressiveText. The top-field flag is read
                    // only for interlaced media.
                    if (!info.Interlaced)
                    {
                        FieldOrderText = ProgressiveText;
                    }
                    else
                    {
                        FieldOrderText = info.TopFieldFirst ? TopFieldFirstText : BottomFieldFirstText;
                    }

                    // Without a MediaProperty there is no cut range, so only the three cut texts
                    // are blanked. The format texts stay filled.
                    if (MediaProperty == null)
                    {
                        CutInTimeText = "";
                        CutOutTimeText = "";
                        CutInOutDurationText = "";
                    }
                    else
                    {
                        CutInTimeText = MedullaMedia.SmpteTimeCodeTextFrom(MediaProperty.MediaCutInTimeCode);
                        CutOutTimeText = MedullaMedia.SmpteTimeCodeTextFrom(MediaProperty.MediaCutOutTimeCode);
                        TimeCode cutOut = MediaProperty.MediaCutOutTimeCode;
                        TimeCode cutIn = MediaProperty.MediaCutInTimeCode;
                        // The duration is the difference of the two time codes in seconds.
                        // Example: cut in at 10.0 and cut out at 85.5 gives "1m 15.50s".
                        CutInOutDurationText = TimeText(cutOut.Time - cutIn.Time);
                    }
                }
            }
            finally
            {
                UpdatePropertiesNestCount--;
            }
        }

        private string TimeText(double timeValue)
        {
            // The cast applies before the division, so this is integer division on the truncated
            // seconds while the fraction stays in timeValue. Example: 3725.5 gives 1 hour, then 2
            // minutes, then 5.5, so the result is "1h 2m 5.50s". 75.25 gives "1m 15.25s". 12.5
            // gives "12.500 sec.".
            int hours = (int)timeValue / 3600;
            timeValue = timeValue - hours * 3600;
            int minutes = (int)timeValue / 60;
            timeValue = timeValue - minutes * 60;

            // The unit chosen depends on the largest non-zero part. A negative input yields zero
            // hours and minutes and falls through to the seconds form.
            if (hours > 0)
            {
                return string.Format("{0}h {1}m {2:0.00}s", hours, minutes, timeValue);
            }
            if (minutes > 0)
            {
                return string.Format("{0}m {1:0.00}s", minutes, timeValue);
            }
            return string.Format("{0:0.000} {1}", timeValue, SecondUnitText);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertyChangedTimer = new System.Windows.Forms.Timer(this.components);
            // 
            // propertyChangedTimer
            // 
            this.propertyChangedTimer.Enabled = true;
            this.propertyChangedTimer.Interval = 100;
            this.propertyChangedTimer.Tick += new System.EventHandler(this.propertyChangedTimer_Tick);
        }

        private void propertyChangedTimer_Tick(object sender, EventArgs e)
        {
            // The timer fires every 100 ms. Changes flagged between ticks are merged into one
            // update.
            if (Initialized && !Disposing)
            {
                TriggerPropertyChangedTimer();
            }
        }

        private static unsafe int CreateOperatorVideoStream
                            (melveLia.Medulla.Media.IMediaStream *sourceVideoStream ,
                             melveLia.Medulla.Media.IMediaRenderFrameOperator *pOperator ,
                             melveLia.Medulla.Media.IMediaStream **targetVideoStream)
        {
            // This overload passes null for the second stream argument.
            return CreateOperatorVideoStream(sourceVideoStream, null, pOperator, targetVideoStream);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AddSerial(string serial)
        {
            string path;
            string workpath;
            Process pp;
            Exception exp;

            workpath = null;
            path = null;
            pp = null;
            exp = null;

            // checking Path exist.
            workpath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            path = Path.Combine(workpath, "pa\\rk.exe");
            // The support library is closed before the helper tool is located or started.
            melveliaPA_CloseSupportLibrary();

            if (!File.Exists(path)) 
            {
                // The fallback path is relative, so it is resolved against the current working
                // directory, not the program folder.
                path = "rk.exe";

                if (!File.Exists(path)) 
                {
                    Trace.WriteLine("File not found: " + path);
                    return false;
                }
            }

            // 以下の行で死ぬかもしれないって、例外が出るって！
            try 
            {
                // Embedded quotes are removed so that the serial cannot end the quoted argument
                // early. The key is passed in upper case.
                pp = Process.Start(path, "Product ProDRENALIN addkey \"" + serial.ToUpper().Replace("\"", "") + "\"");
                // This blocks the calling thread until the helper tool exits.
                pp.WaitForExit();
            }
            catch (Exception e) 
            {
                exp = e;
                Trace.WriteLine(exp.Message);
            }

            // This is cleared whether or not the tool ran successfully.
            AlwaysTryout = false;

            return CheckLiz();
        }
    }
}
