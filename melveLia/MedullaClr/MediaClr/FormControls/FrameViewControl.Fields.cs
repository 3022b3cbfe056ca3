using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// The frame view's state, its construction and its links to the media services; the other
    /// pieces hold its methods.
    /// </summary>
    public partial class FrameViewControl
    {
        #region construction

        public FrameViewControl()
        {
            InitializeComponent();
            // All painting happens in the paint handler, into a back buffer. ResizeRedraw repaints
            // the whole view on every resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            mEditors = new EditorCollection();
            mEditors.Modifiled += Editors_Modified;
            mEditors.ItemRemoved += Editors_ItemRemoved;
            // The view owns this metric; PrvDispose disposes it.
            Metric = new NormalMetric(this, 0);
            // Application.Idle is static and keeps this control reachable until PrvDispose removes
            // the handler.
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// Starts true so a view built in code reacts at once. Between BeginInit and EndInit, link
        /// changes and service events don't load media or MIDI.
        /// </summary>
        bool Initialized = true;

        void ISupportInitialize.BeginInit()
        {
            Initialized = false;
        }

        void ISupportInitialize.EndInit()
        {
            Initialized = true;
            // Media and MIDI are set up once, here, after all linked properties have been
            // assigned, and never in the designer.
            if (!DesignMode && !Medulla.IsInDesigner)
            {
                UpdateMedia();
                SetupMIDI();
            }
        }

        void PrvDispose()
        {
            // The idle handler goes first so no idle work runs during teardown. Then the play
            // thread stops before the services, frame and bitmap it may still use are let go.
            Application.Idle -= Application_Idle;
            StopPlayThread();
            CleanupMIDI();
            // Setting the links to null goes through their setters, which remove the event
            // handlers and the key handler registration.
            MediaService = null;
            MediaProperty = null;
            MediaBinService = null;
            AppKeys = null;
            MidiInputDevice = null;
            ClearDisplayFrame();
            FrameBitmap = null;
            if (Metric != null)
                Metric.Dispose();
        }

        #endregion

        #region events

        public event EventHandler<PropertyEventArgs> PropertyChanged;
        public event EventHandler PreFrameDisplayFrame;
        public event EventHandler<DisplayFrameEventArgs> DisplayFrameChanged;
        public event EventHandler<AddMediaEventArgs> AddMedia;
        public event EventHandler<DragValueEventArgs> ExtraDragOver;
        public event EventHandler<DragValueEventArgs> ExtraDragDrop;
        public event EventHandler RenderFrameTimeChanged;
        public event EventHandler DisplayScaleChanged;
        public event EventHandler DisplayFieldTypeChanged;
        public event EventHandler<MSSaveImage.Args> SaveImage;

        /// <summary>
        /// ?.Invoke reads the delegate once; with no subscriber nothing is called.
        /// </summary>
        void OnPropertyChanged(PropertyEventArgs e) { PropertyChanged?.Invoke(this, e); }
        void OnPreFrameDisplayFrame(EventArgs e) { PreFrameDisplayFrame?.Invoke(this, e); }
        void OnDisplayFrameChanged(DisplayFrameEventArgs e) { DisplayFrameChanged?.Invoke(this, e); }
        /// <summary>
        /// The event carries the frame together with the current CurrentTC.
        /// </summary>
        void OnDisplayFrameChanged(ISuperVidFrame frame) { OnDisplayFrameChanged(new DisplayFrameEventArgs(frame, CurrentTC)); }
        void OnAddMedia(AddMediaEventArgs e) { AddMedia?.Invoke(this, e); }
        void OnExtraDragOver(DragValueEventArgs e) { ExtraDragOver?.Invoke(this, e); }
        void OnExtraDragDrop(DragValueEventArgs e) { ExtraDragDrop?.Invoke(this, e); }
        void OnRenderFrameTimeChanged(EventArgs e) { RenderFrameTimeChanged?.Invoke(this, e); }
        void OnDisplayScaleChanged(EventArgs e) { DisplayScaleChanged?.Invoke(this, e); }
        void OnDisplayFieldTypeChanged(EventArgs e) { DisplayFieldTypeChanged?.Invoke(this, e); }
        void OnSaveImageHandler(MSSaveImage.Args e) { SaveImage?.Invoke(this, e); }

        #endregion

        #region linking

        MediaServiceComponent mMediaService;
        [Category("Linking"), DefaultValue(typeof(MediaServiceComponent), "null")]
        public MediaServiceComponent MediaService
        {
            get { return mMediaService; }
            set
            {
                // Setting the same service again does nothing. The old service's handler is
                // removed before the switch.
                if (mMediaService != value)
                {
                    if (mMediaService != null)
                        mMediaService.MediaChanged -= MediaService_MediaChanged;
                    mMediaService = value;
                    if (mMediaService != null)
                        mMediaService.MediaChanged += MediaService_MediaChanged;
                    // Skipped during initialization and in the designer; EndInit loads the media
                    // then.
                    if (Initialized && !DesignMode)
                        UpdateMedia();
                }
            }
        }

        MediaPropertyComponent mMediaProperty;
        [Category("Linking"), DefaultValue(typeof(MediaPropertyComponent), "null")]
        public MediaPropertyComponent MediaProperty
        {
            get { return mMediaProperty; }
            set
            {
                // The three handlers are always moved together. Unlike MediaService, a change here
                // loads no media and refreshes no frame.
                if (mMediaProperty != value)
                {
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged -= MediaProperty_MediaTimeChanged;
                        mMediaProperty.PlayingChanged -= MediaProperty_PlayingChanged;
                        mMediaProperty.EditTimeRangeChanged -= MediaProperty_TimeRangeChanged;
                    }
                    mMediaProperty = value;
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged += MediaProperty_MediaTimeChanged;
                        mMediaProperty.PlayingChanged += MediaProperty_PlayingChanged;
                        mMediaProperty.EditTimeRangeChanged += MediaProperty_TimeRangeChanged;
                    }
                }
            }
        }

        /// <summary>The view's time is copied to this property during playback.</summary>
        [Category("Linking"), DefaultValue(typeof(MediaPropertyComponent), "null")]
        public MediaPropertyComponent MediaRenderTimeProperty { get; set; }

        /// <summary>A media service that opens the media this view shows.</summary>
        [Category("Linking"), DefaultValue(typeof(MediaServiceComponent), "null")]
        public MediaServiceComponent MediaServiceTarget { get; set; }

        [Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
        public MediaBinComponent MediaBinService { get; set; }

        [Category("Linking"), DefaultValue(typeof(MediaPlaybackComponent), "null")]
        public MediaPlaybackComponent MediaPlayback { get; set; }

        AppKeysComponent mAppKeys;
        [Category("Linking"), DefaultValue(typeof(AppKeysComponent), "null")]
        public AppKeysComponent AppKeys
        {
            get { return mAppKeys; }
            set
            {
                // The key handler is registered with at most one AppKeys at a time.
                if (mAppKeys != value)
                {
                    if (mAppKeys != null)
                        mAppKeys.UnregisterCtrlKeyHandler(this);
                    mAppKeys = value;
                    if (mAppKeys != null)
                        mAppKeys.RegisterCtrlKeyHandler(this);
                }
            }
        }

        MediaInputDeviceComponent mMidiInputDevice;
        [Category("Linking"), DefaultValue(typeof(MediaInputDeviceComponent), "null")]
        public MediaInputDeviceComponent MidiInputDevice
        {
            get { return mMidiInputDevice; }
            set
            {
                if (mMidiInputDevice != value)
                {
                    // Runs while mMidiInputDevice still holds the old device, so its MIDI setup is
                    // torn down before the switch.
                    CleanupMIDI();
                    mMidiInputDevice = value;
                    if (Initialized && !DesignMode)
                        SetupMIDI();
                }
            }
        }
        MediaInputDeviceEventItem MidiHrzScroll, MidiVrtScroll, MidiZoom, MidiZeroParallaxDepth;

        /// <summary>
        /// The media shown: the media service's, or one set here.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISuperMedia Media
        {
            get { return mMedia; }
            set { SetMedia(value, Guid.Empty); }
        }
        ISuperMedia mMedia;

        [Browsable(false)]
        public FrameToBitmapCall FrameToBitmap { get; set; }
        [Browsable(false)]
        public DrawBitmapCall DrawBitmap { get; set; }
        [Browsable(false)]
        public GetFrameCall GetFrame { get; set; }
        [Browsable(false)]
        public CreateMediaCall CreateMedia { get; set; }

        [DefaultValue(false)]
        public bool DisplayOrientationEnabled { get; set; }

        void MediaService_MediaChanged(object sender, EventArgs e)
        {
            // Events before EndInit are ignored, since EndInit calls UpdateMedia itself.
            if (Initialized)
            {
                // The play thread stops before the media changes, so it doesn't go on with the old
                // media.
                StopPlayThread();
                UpdateMedia();
                RefreshFrame();
            }
        }

        void MediaProperty_MediaTimeChanged(object sender, EventArgs e)
        {
            // While the playback thread runs, time changes are left to it.
            if (Initialized && PlaybackThread == null)
            {
                RefreshFrame();
                // playing without the playback thread (the view's frame callbacks are set):
                // Invalidate leaves the frames to that thread, so the time's frame is painted here
                if (IsPlayback)
                    OnlyInvalidate();
            }
        }

        void MediaProperty_TimeRangeChanged(object sender, EventArgs e)
        {
            if (Initialized)
            {
                // The time values are read again before the optional refresh, so the refresh sees
                // the new range.
                ReadTimeValues();
                if (RefreshFrameOnTimeRangeChanged)
                    RefreshFrame();
            }
        }

        void MediaProperty_PlayingChanged(object sender, EventArgs e)
        {
            if (!Initialized)
                return;
            // The time values are read before the thread starts, so it starts with the current
            // range. When playback ends or the thread is disabled, the frame at the current time
            // is shown instead.
            if (MediaProperty.Playing && PlayThreadEnabled)
            {
                ReadTimeValues();
                StartPlayThreadIfGood();
            }
            else
            {
                StopPlayThread();
                RefreshFrame();
            }
        }

        #endregion

        #region shown frame

        ISuperVidFrame mDisplayFrame;
        /// <summary>
        /// The frame shown; a new one replaces and closes the old one.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISuperVidFrame DisplayFrame
        {
            get { return mDisplayFrame; }
            set
            {
                // Assigning the frame already shown is ignored. Otherwise ClearDisplayFrame would
                // close it and then keep the closed frame.
                if (mDisplayFrame != value)
                {
                    ClearDisplayFrame();
                    mDisplayFrame = value;
                    // Before initialization ends, or in the designer, the frame is stored but no
                    // repaint is asked for.
                    if (Initialized && !DesignMode)
                        Invalidate();
                }
            }
        }

        void ClearDisplayFrame()
        {
            if (mDisplayFrame != null)
            {
                // Closed once, then dropped, so a second clear does nothing.
                mDisplayFrame.Close();
                mDisplayFrame = null;
            }
        }

        Bitmap mFrameBitmap;
        Bitmap FrameBitmap
        {
            get { return mFrameBitmap; }
            set
            {
                // The view owns the bitmap: a replaced or nulled bitmap is disposed, and the same
                // instance set again is kept.
                if (mFrameBitmap != value)
                {
                    if (mFrameBitmap != null)
                        mFrameBitmap.Dispose();
                    mFrameBitmap = value;
                }
            }
        }

        double DisplayFrameTimeCode = double.MaxValue;
        DisplayFrameStatusType DisplayFrameStatus;
        IAsyncProgress AsyncFrameProgress;
        string InternalErrorText;
        DisplayOption LastDisplayOption;
        SmartMetric Metric;
        VideoStreamInfo VideoStreamInf;
        MediaDisplayClr MediaDisplay;
        TimeBounds mPlayTimeBounds;
        /// <summary>
        /// The range playback runs in: from its start to its last frame.
        /// </summary>
        TimeBounds PlayTimeBounds
        {
            get { return mPlayTimeBounds; }
            set
            {
                mPlayTimeBounds = value;
                // The end is exclusive; the last time code is one step before it. Example: start
                // 0, duration 300, step 10 gives end 300 and last 290. A zero duration gives a
                // last time one step before the start.
                TimeCode end = value.Start + value.Duration;
                PlaybackStartTimeCode = value.Start;
                PlaybackLastTimeCode = new TimeCode(end.Value - end.Step, end.Step, end.Scale);
                PlaybackDurationTime = value.Duration.Time;
            }
        }

        #endregion

        #region property fields

        EditorCollection mEditors;
        EditorBase mFocusedEditor;
        Overlay mCurrentOverlay, mExtraOverlay;
        Color mEmptyBackgroundForeColor = Color.Gray;
        Color mEmptyBackgroundColor = Color.Black;
        int mBorderSize;
        Color mBorderColor = Color.Orange;
        HatchStyle mBorderHatchStyle = HatchStyle.BackwardDiagonal;
        Color mExtraTextFgColor = Color.Silver;
        string mNoMediaText = "";
        Point mBackgroundImageOffset;
        float mBackgroundImageOpacity = 1, mBackgroundImageScale = 1, mBackgroundImageColors = 1;
        float mDisplayScale = 1;
        Padding mScrollEnlargement;
        Guid mDisplayType = Guid.Empty;
        float mZeroParallaxDepth = 1;
        bool mShowDefaultNoMediaText = true;
        bool mAutoMedia = true;
        bool mAutoCloseMedia;
        MedullaMedia.DeinterlaceModeType mDisplayFieldType = MedullaMedia.DeinterlaceModeType.OnlyTopField;
        bool mPlayThreadEnabled = true;
        bool mPlayDetailsViewVisible;
        InvalidateModeType mInvalidateMode = InvalidateModeType.NewRenderFrame;
        bool mAutoDetectImageSequence;
        bool mLowPlaybackWarningEnabled = true;
        bool mUseDisplaySizeAtPlaybackEnabled, mReducePlaybackFrameSizeAtLowSpeedEnabled;
        float mMaximumPlaybackRenderScale = 1, mMaximumPauseRenderScale = 1;
        bool mUseHighPlaybackRateEnabled, mNonePlaybackLatency, mReduceEditFrameSize, mImageZoomViaDecoder;
        bool mFireDisplayFrameEventOnPlayback = true;
        bool mPaintEditorsOnPlayback;
        RefreshBehave mDisplayFrameRefresh = RefreshBehave.Default;
        bool mRefreshFrameOnTimeRangeChanged;
        bool mMediaDisplayAllowed;
        bool mShowSphereOverlayGrid;
        bool mAsynRefresh = true;
        double mRenderFrameTime;
        double RenderFrameStartTime;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VerboseFlagsType VerboseFlags { get; set; } = VerboseFlagsType.Default;

        #endregion

        #region view state

        const float SphericalSliderScale = 10;
        static readonly bool DbgPrintGraphics = false;
        static readonly bool DbgPrintMouseEvents = false;
        /// <summary>The largest view rotation of a spherical media, in radians.</summary>
        static readonly PointF MaximumSphericalRotationRAD = new PointF((float)Math.PI, (float)(Math.PI / 2));

        Point mScrollOffset;
        Point mSphericalOffset;
        int DisableNotifyCount;
        int DisableTimerEvent;
        int RefreshFrameEnterCount;
        int RefreshAfterTimeSlideEnableCount = RefreshAfterTimeSlideEnableCountDefault;
        bool RedrawRequired;
        bool NeedUpdateSliders;
        bool NeedUpdateDisplayFrameStatus;
        bool NeedShowDirectMsg;
        bool CtrlLoaded;
        bool IgnoreNextOpenContextMenu;
        /// <summary>True while the control is disposed, and once its window is gone, so a late
        /// paint does nothing.</summary>
        new bool Disposing
        {
            get { return mHandleGone || base.Disposing; }
            set { mHandleGone = value; }
        }
        bool mHandleGone;
        double LastMouseDownTime0, LastMouseDownTime1, LastDoubleClickTime;
        Point LastMouseDownLocation0, LastMouseDownLocation1;
        MouseButtons LastMouseDownButtons;

        static double SystemTime { get { return Performence.PerformanceTime(); } }

        #endregion

        #region playback state

        readonly object CS = new object();
        readonly List<PlayFrame> PlayFrames = new List<PlayFrame>();
        readonly List<PlayFrame> DelPlayFrames = new List<PlayFrame>();
        Thread PlaybackThread, PlaybackTriggerThread;
        ComObject ThreadMedia;
        /// <summary>
        /// Volatile, so a write on one thread is seen by reads on another without a lock.
        /// </summary>
        volatile bool Playing;
        PlayFrame PlaybackDisplayPFrame;
        VideoStreamInfo PlaybackVideoInfo;
        TimeCode PlaybackTimeCode, PlaybackStartTimeCode, PlaybackLastTimeCode;
        FrameRate PlaybackRate;
        /// <summary>
        /// 1/30 ≈ 0.0333 seconds per frame at start.
        /// </summary>
        double PlaybackSysTime, PlaybackRateTime, PlaybackFrameTime = 1.0 / 30;
        double PlaybackDurationTime, MaxForecastTime;
        double PlaybackAvgDisplayFrameTime, PlaybackAvgRenderFrameTime;
        double PlaybackCurrDisplayFrameTime, PlaybackPredDisplayFrameTime;
        long PlaybackCurrDisplayFrameNumber, PlaybackPredDisplayFrameNumber;
        double PlaybackExtraScale0 = 1, PlaybackExtraScale1 = 1;
        Size PlaybackRenderSize;
        bool PlaybackIsRealtime = true;
        int PlaybackDeleteUnusedFrameCount;
        int MaxPlayFrameCount = 8;
        float mPlaybackFrameStep = 1;
        readonly int[] mPlaybackFrameStepArray = new int[256];

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer AsyncFrameProgessTimer;
    }

    /// <summary>
    /// How the frame view refreshes when its DisplayFrame is set.
    /// </summary>
    public enum RefreshBehave
    {
        Default
    }
}
