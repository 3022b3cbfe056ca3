using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DirectShowLib.Conversion;
using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.DShow
{
    public class WorkflowComponent : System.ComponentModel.Component
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer controlTimer;
        private int DisablePositionComponentNotifyCount;
        private int InnerPerfomCount;
        private int InnerControlTimerCount;
        private FieldOrderMode mLastAnalysisFieldOrder;
        private bool IsDisposed;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.controlTimer = new System.Windows.Forms.Timer(this.components);
            // 
            // controlTimer
            // 
            this.controlTimer.Interval = 500;
            this.controlTimer.Tick += new System.EventHandler(this.controlTimer_Tick);
        }

        #endregion

        #region Fields
        bool mSmartAnalysisExecution = true;
        bool mReallyCancelAnalysis = true;
        bool mSmartOpenMedia = true;
        string mOverlayButtonAnalysisText = "Press to start Video-Analysis";
        string mOverlayButtonOpenMediaText = "Drop Media Here";
        #endregion
        #region (ctor)
        public WorkflowComponent()
        {
            InitializeComponent();
            Init();
        }

        public WorkflowComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }


        #region Init
        private void Init()
        {
            this.IsDisposed = false;
            this.Disposed += new EventHandler(WorkflowComponent_Disposed);
            UpdateSmartHandlingStat();
        }

        void WorkflowComponent_Disposed(object sender, EventArgs e)
        {
            IsDisposed = true;
            Mercalli = null;
            FilterGraphComponent = null;
            Analysis = null;
            AnalysisEvaluation = null;
            Deshake = null;
            Position = null;
            Pathology = null;
            Transform = null;
            Profile = null;
            DeshakePreview = null;
            Export = null;
        }
        #endregion
        #endregion
        #region Events

        #region Component-Events

        #region StatusChanged
        /// <summary>
        ///     'Property 'Status' changed'  
        /// </summary>
        [Description("Property 'Status' changed")]
        public event System.EventHandler StatusChanged;

        /// <summary>
        ///     The UI should invoke the method "OnStatusChanged(EventArgs)" 
        /// </summary>    
        public virtual void OnStatusChanged(EventArgs e)
        {
            if (this.StatusChanged != null)
            {
                this.StatusChanged(this, e);
            }
        }
        #endregion
        #region MediaFileNameChanged
        /// <summary>
        ///     'Property 'MediaFileName' changed'  
        /// </summary>
        [Description("Property 'MediaFileName' changed")]
        public event System.EventHandler MediaFileNameChanged;

        /// <summary>
        ///     The UI should invoke the method "OnMediaFileNameChanged(EventArgs)" 
        /// </summary>    
        public virtual void OnMediaFileNameChanged(EventArgs e)
        {
            if (this.MediaFileNameChanged != null)
            {
                this.MediaFileNameChanged(this, e);
            }
        }
        #endregion
        #region Analysing
        /// <summary>
        ///     'Analysis is started'  
        /// </summary>
        [Description("Analysis is started")]
        public event System.EventHandler Analysing;

        /// <summary>
        ///     The UI should invoke the method "OnAnalysing(EventArgs)" 
        /// </summary>    
        public virtual void OnAnalysing(EventArgs e)
        {
            if (this.Analysing != null)
            {
                this.Analysing(this, e);
            }
        }
        #endregion
        #region Analized
        /// <summary>
        ///     'Analysis is finished'  
        /// </summary>
        [Description("Analysis is finished")]
        public event System.EventHandler<System.ComponentModel.CancelEventArgs> Analized;

        /// <summary>
        ///     The UI should invoke the method "OnAnalized(CancelEventArgs)" 
        /// </summary>    
        public virtual void OnAnalized(System.ComponentModel.CancelEventArgs e)
        {
            if (this.Analized != null)
            {
                this.Analized(this, e);
            }
        }
        #endregion
        #region WaitingChanged
        /// <summary>
        ///     'Property 'Waiting' changed'  
        /// </summary>
        [Description("Property 'Waiting' changed")]
        public event System.EventHandler WaitingChanged;

        /// <summary>
        ///     The UI should invoke the method "OnWaitingChanged(EventArgs)" 
        /// </summary>    
        public virtual void OnWaitingChanged(EventArgs e)
        {
            if (this.WaitingChanged != null)
            {
                this.WaitingChanged(this, e);
            }
        }
        #endregion
        #region SmartAnalysisExecutionChanged
        /// <summary>
        ///     'Property 'SmartAnalysisExecution' changed'  
        /// </summary>
        [Description("Property 'SmartAnalysisExecution' changed")]
        public event System.EventHandler SmartAnalysisExecutionChanged;

        /// <summary>
        ///     The UI should invoke the method "OnSmartAnalysisExecutionChanged(EventArgs)" 
        /// </summary>    
        public virtual void OnSmartAnalysisExecutionChanged(EventArgs e)
        {
            if (this.SmartAnalysisExecutionChanged != null)
            {
                this.SmartAnalysisExecutionChanged(this, e);
            }
        }
        #endregion
        #region LoadMedia
        /// <summary>
        ///     'Event to Load a Media; Triggered by 'SmartOpenMedia''  
        /// </summary>
        [Description("Event to Load a Media; Triggered by 'SmartOpenMedia'")]
        public event System.EventHandler LoadMedia;

        /// <summary>
        ///     The UI should invoke the method "OnLoadMedia(EventArgs)" 
        /// </summary>    
        public virtual void OnLoadMedia(EventArgs e)
        {
            if (this.LoadMedia != null)
            {
                this.LoadMedia(this, e);
            }
        }
        #endregion
        #region ExportStatusChanged
        /// <summary>
        ///     'Zustand von 'Export' hat sich geändert'  
        /// </summary>
        [Description("Zustand von 'Export' hat sich geändert")]
        public event System.EventHandler ExportStatusChanged;

        /// <summary>
        ///     The UI should invoke the method "OnExportStatusChanged(EventArgs)" 
        /// </summary>    
        public virtual void OnExportStatusChanged(EventArgs e)
        {
            if (this.ExportStatusChanged != null)
            {
                this.ExportStatusChanged(this, e);
            }
        }
        #endregion
        #region AnalysisStatusChanged
        /// <summary>
        ///     'Zustand von 'Analysis' hat sich geändert'  
        /// </summary>
        [Description("Zustand von 'Analysis' hat sich geändert")]
        public event System.EventHandler AnalysisStatusChanged;

        /// <summary>
        ///     The UI should invoke the method "OnAnalysisStatusChanged(EventArgs)" 
        /// </summary>    
        public virtual void OnAnalysisStatusChanged(EventArgs e)
        {
            if (this.AnalysisStatusChanged != null)
            {
                this.AnalysisStatusChanged(this, e);
            }
        }
        #endregion
        #region WrongFieldOrderDetected
        /// <summary>
        ///     'Wir nach der Analyse aufgerufen, wenn vermutlich eine falschhe FieldOrder verwendet wurde.'  
        /// </summary>
        [Description("Wir nach der Analyse aufgerufen, wenn vermutlich eine falschhe FieldOrder verwendet wurde.")]
        public event System.EventHandler WrongFieldOrderDetected;

        /// <summary>
        ///     The UI should invoke the method "OnWrongFieldOrderDetected(EventArgs)" 
        /// </summary>    
        public virtual void OnWrongFieldOrderDetected(EventArgs e)
        {
            if (this.WrongFieldOrderDetected != null)
            {
                this.WrongFieldOrderDetected(this, e);
            }
        }
        #endregion
        #region ExceptionCatched
        public event EventHandler<ExceptionEventArgs> ExceptionCatched;
        public virtual void OnExceptionCatched(ExceptionEventArgs e)
        {
            if (this.ExceptionCatched != null)
                this.ExceptionCatched(this, e);
        }
        #endregion
        #endregion
        #endregion


        #region Components
        #region Mercalli
        MercalliBaseFilterComponent mMercalli;
        [Category("Linking")]
        public MercalliBaseFilterComponent Mercalli
        {
            [DebuggerStepThrough]
            get { return mMercalli; }
            set
            {
                if (mMercalli != value)
                {
                    if (mMercalli != null)
                    {
                        mMercalli.MercalliChanged -= new EventHandler(MercalliChanged);
                        mMercalli.AnalysisRequiredChanged -= new EventHandler(mMercalli_AnalysisRequiredChanged);
                    }
                    mMercalli = value;
                    if (mMercalli != null)
                    {
                        mMercalli.MercalliChanged += new EventHandler(MercalliChanged);
                        mMercalli.AnalysisRequiredChanged += new EventHandler(mMercalli_AnalysisRequiredChanged);
                    }
                    UpdateSmartHandlingStat();
                }
            }
        }



        void mMercalli_AnalysisRequiredChanged(object sender, EventArgs e)
        {
            UpdateSmartHandlingStat();
        }

        void MercalliChanged(object sender, EventArgs e)
        {
        }
        void mFilterGraphComponent_GraphDisposed(object sender, EventArgs e)
        {
        }

        void mFilterGraphComponent_GraphCreated(object sender, EventArgs e)
        {
        }

        void mFilterGraphComponent_GraphChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region FilterGraphComponent
        FilterGraphComponent mFilterGraphComponent;
        [Category("Linking")]
        public FilterGraphComponent FilterGraphComponent
        {
            [DebuggerStepThrough]
            get { return mFilterGraphComponent; }
            set
            {
                if (mFilterGraphComponent != value)
                {
                    if (mFilterGraphComponent != null)
                    {
                        mFilterGraphComponent.GraphChanged -= new EventHandler(mFilterGraphComponent_GraphChanged);
                        mFilterGraphComponent.GraphCreated -= new EventHandler(mFilterGraphComponent_GraphCreated);
                        mFilterGraphComponent.GraphDisposed -= new EventHandler(mFilterGraphComponent_GraphDisposed);
                    }
                    mFilterGraphComponent = value;
                    if (mFilterGraphComponent != null)
                    {
                        mFilterGraphComponent.GraphChanged += new EventHandler(mFilterGraphComponent_GraphChanged);
                        mFilterGraphComponent.GraphCreated += new EventHandler(mFilterGraphComponent_GraphCreated);
                        mFilterGraphComponent.GraphDisposed += new EventHandler(mFilterGraphComponent_GraphDisposed);
                    }
                }
            }
        }

        #endregion
        #region Analysis
        AnalysisComponent mAnalysis;
        [Category("Linking")]
        public AnalysisComponent Analysis
        {
            [DebuggerStepThrough]
            get { return mAnalysis; }
            set
            {
                if (mAnalysis != null)
                {
                    mAnalysis.Started -= new EventHandler(mAnalysis_Started);
                    mAnalysis.Completed -= new EventHandler(mAnalysis_Completed);
                    mAnalysis.FieldOrderChanged -= new EventHandler(mAnalysis_FieldOrderChanged);
                    mAnalysis.Stoped -= new EventHandler(mAnalysis_Stoped);
                    mAnalysis.RunningChanged -= new EventHandler(mAnalysis_RunningChanged);
                }
                mAnalysis = value;
                if (mAnalysis != null)
                {
                    mAnalysis.Started += new EventHandler(mAnalysis_Started);
                    mAnalysis.Completed += new EventHandler(mAnalysis_Completed);
                    mAnalysis.FieldOrderChanged += new EventHandler(mAnalysis_FieldOrderChanged);
                    mAnalysis.Stoped += new EventHandler(mAnalysis_Stoped);
                    mAnalysis.RunningChanged += new EventHandler(mAnalysis_RunningChanged);
                }
            }
        }
        #region Analyse Events
        void mAnalysis_RunningChanged(object sender, EventArgs e)
        {
            OnAnalysisStatusChanged(EventArgs.Empty);
        }

        void mAnalysis_Stoped(object sender, EventArgs e)
        {
            UpdateSmartHandlingStat();
            System.ComponentModel.CancelEventArgs ea = new System.ComponentModel.CancelEventArgs(true);
            OnAnalized(ea);
        }

        void mAnalysis_FieldOrderChanged(object sender, EventArgs e)
        {
            UpdateSmartHandlingStat();
        }
        void mAnalysis_Completed(object sender, EventArgs e)
        {
            DeshakeAvailable = true;
            AnalyseFinishSync();
            UpdatePositionComp();
            System.ComponentModel.CancelEventArgs ea = new System.ComponentModel.CancelEventArgs(this.Cancled);
            OnAnalized(ea);
        }

        void mAnalysis_Started(object sender, EventArgs e)
        {
            mLastAnalysisFieldOrder = this.Analysis.FieldOrder;
            UpdateSmartHandlingStat();
            OnAnalysing(EventArgs.Empty);
        }

        void AnalyseFinishSync()
        {
            try
            {
                StartWaiting();
                Mercalli.Mercalli.put_WorkMode(WorkModeType.Preview);
            }
            finally
            {
                EndWaiting();
            }
        }
        #endregion
        #endregion
        #region AnalysisEvaluation
        AnalysisEvaluationComponent mAnalysisEvaluation;
        [Category("Linking")]
        public AnalysisEvaluationComponent AnalysisEvaluation
        {
            [DebuggerStepThrough]
            get
            {
                return mAnalysisEvaluation;
            }
            set
            {
                if (mAnalysisEvaluation != value)
                {
                    if (mAnalysisEvaluation != null)
                    {
                        mAnalysisEvaluation.CorrectFieldOrder -= new System.EventHandler<AnalysisEvaluationComponent.CorrectFieldOrderEventArgs>(mAnalysisEvaluation_CorrectFieldOrder);
                    }
                    mAnalysisEvaluation = value;
                    if (mAnalysisEvaluation != null)
                    {
                        mAnalysisEvaluation.CorrectFieldOrder += new EventHandler<AnalysisEvaluationComponent.CorrectFieldOrderEventArgs>(mAnalysisEvaluation_CorrectFieldOrder);
                    }
                }
            }
        }

        void mAnalysisEvaluation_CorrectFieldOrder(object sender, AnalysisEvaluationComponent.CorrectFieldOrderEventArgs e)
        {
            RestartAnalysis(e.FieldOrder);
        }
        #endregion
        #region Deshake
        DeshakeComponent mDeshake;
        [Category("Linking")]
        public DeshakeComponent Deshake
        {
            [DebuggerStepThrough]
            get { return mDeshake; }
            set
            {
                if (mDeshake != null)
                {
                    mDeshake.CurrentTimeChanged -= new EventHandler(mDeshake_CurrentClipTimeChanged);
                }
                mDeshake = value;
                if (mDeshake != null)
                {
                    mDeshake.CurrentTimeChanged += new EventHandler(mDeshake_CurrentClipTimeChanged);
                }
            }
        }

        void mDeshake_CurrentClipTimeChanged(object sender, EventArgs e)
        {
            if ((this.Deshake.Graph != null) && (this.Position != null))
            {
                DisablePositionComponentNotifyCount += 1;
                this.Position.Current = Deshake.CurrentTime;
                DisablePositionComponentNotifyCount -= 1;
            }
        }
        #endregion
        #region Position
        PositionComponent mPositionComp;
        [Category("Linking")]
        public PositionComponent Position
        {
            [DebuggerStepThrough]
            get { return mPositionComp; }
            set
            {
                if (mPositionComp != null)
                {
                    mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged);
                    mPositionComp.RangeChanged -= new EventHandler(mPositionComp_RangeChanged);
                    mPositionComp.AbortPlayback -= new EventHandler(mPositionComp_AbortPlayback);
                }
                mPositionComp = value;
                if (mPositionComp != null)
                {
                    mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged);
                    mPositionComp.RangeChanged += new EventHandler(mPositionComp_RangeChanged);
                    mPositionComp.AbortPlayback += new EventHandler(mPositionComp_AbortPlayback);
                }
            }
        }

        void mPositionComp_AbortPlayback(object sender, EventArgs e)
        {
            AbortPlayback();
        }

        void mPositionComp_RangeChanged(object sender, EventArgs e)
        {
            if (DisablePositionComponentNotifyCount == 0)
            {
                if (Deshake != null)
                {
                    Deshake.SetStartStopTime(Position.CutIn, Position.CutOut);
                }
                if (Export != null)
                {
                    Export.SetStartStopTime(Position.CutIn, Position.CutOut);
                }
            }
        }

        void mPositionComp_CurrentChanged(object sender, EventArgs e)
        {
            if ((DisablePositionComponentNotifyCount == 0) && (Deshake != null))
            {
                if (!Deshake.Playing)
                {
                    Deshake.SeekToTime(Position.Current);
                }
            }
        }
        #endregion
        #region Pathology
        PathologyComponent mPathology;
        [Category("Linking")]
        public PathologyComponent Pathology
        {
            [DebuggerStepThrough]
            get { return mPathology; }
            set
            {
                mPathology = value;
            }
        }
        #endregion
        #region Transform
        TransformComponent mTransform;
        [Category("Linking")]
        public TransformComponent Transform
        {
            [DebuggerStepThrough]
            get { return mTransform; }
            set
            {
                if (mTransform != value)
                {
                    if (mTransform != null)
                    {
                        mTransform.PropertyChanged -= new EventHandler(mTransform_PropertyChanged);
                    }
                    mTransform = value;
                    if (mTransform != null)
                    {
                        mTransform.PropertyChanged += new EventHandler(mTransform_PropertyChanged);
                    }
                }
            }
        }

        void mTransform_PropertyChanged(object sender, EventArgs e)
        {
            RepaintPreview();
        }
        #endregion
        #region Profile
        ProfileComponent mProfile;
        bool mProfileWaitingStat;
        [Category("Linking")]
        public ProfileComponent Profile
        {
            [DebuggerStepThrough]
            get { return mProfile; }
            set
            {
                if (mProfile != null)
                {
                    mProfile.Waiting -= new EventHandler<ProfileComponent.WaitingEventArgs>(mProfile_Waiting);
                    mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);
                }
                mProfile = value;
                if (mProfile != null)
                {
                    mProfile.Waiting += new EventHandler<ProfileComponent.WaitingEventArgs>(mProfile_Waiting);
                    mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);
                }
            }
        }

        void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            RepaintPreview();
            OnAnalysisStatusChanged(EventArgs.Empty);
        }

        void mProfile_Waiting(object sender, ProfileComponent.WaitingEventArgs e)
        {
            if (mProfileWaitingStat != e.Waiting)
            {
                mProfileWaitingStat = e.Waiting;
                if (mProfileWaitingStat)
                {
                    StartWaiting();
                }
                else
                {
                    EndWaiting();
                }
            }
        }
        #endregion
        #region DeshakePreview
        DeshakePreviewControl mDeshakePreview;
        [Category("Linking")]
        public DeshakePreviewControl DeshakePreview
        {
            [DebuggerStepThrough]
            get { return mDeshakePreview; }
            set
            {
                if (mDeshakePreview != null)
                {
                    mDeshakePreview.OverlayButtonClick -= new EventHandler(mDeshakePreview_OverlayButtonClick);
                }
                mDeshakePreview = value;
                if (mDeshakePreview != null)
                {
                    mDeshakePreview.OverlayButtonClick += new EventHandler(mDeshakePreview_OverlayButtonClick);
                }
            }
        }

        void mDeshakePreview_OverlayButtonClick(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            if (Mercalli != null)
            {
                if (!this.MediaLoaded)
                {
                    if (SmartOpenMedia)
                    {
                        OnLoadMedia(EventArgs.Empty);
                    }
                }
                else if (AnalysisRequired && SmartAnalysisExecution)
                {
                    PerformAnalysis();
                }
            }
        }
        #endregion
        #region Export
        ExportComponent mExport;
        [Category("Linking")]
        public ExportComponent Export
        {
            [DebuggerStepThrough]
            get { return mExport; }
            set
            {
                if (mExport != value)
                {
                    if (mExport != null)
                    {
                        mExport.ExportAbleChanged -= new System.EventHandler(mExport_ExportAbleChanged);
                        mExport.RunningChanged -= new System.EventHandler(mExport_RunningChanged);
                    }
                    mExport = value;
                    if (mExport != null)
                    {
                        mExport.ExportAbleChanged += new System.EventHandler(mExport_ExportAbleChanged);
                        mExport.RunningChanged += new System.EventHandler(mExport_RunningChanged);
                    }
                }
            }
        }
        #region Export Events
        void mExport_RunningChanged(object sender, EventArgs e)
        {
            OnExportStatusChanged(EventArgs.Empty);
        }

        void mExport_ExportAbleChanged(object sender, EventArgs e)
        {
            OnExportStatusChanged(EventArgs.Empty);
        }
        #endregion
        #endregion
        #region Format
        [Category("Linking")]
        public FormatComponent Format
        {
            [DebuggerStepThrough]
            get
            {
                if ((Analysis != null) && (Analysis.Format != null))
                {
                    return Analysis.Format;
                }
                if ((Deshake != null) && (Deshake.Format != null))
                {
                    return Deshake.Format;
                }
                return null;
            }
        }
        #endregion
        #endregion

        #region Properties
        #region Status
        WorkflowStatus mStatus;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public WorkflowStatus Status
        {
            [DebuggerStepThrough]
            get
            {
                return mStatus;
            }
            private set
            {
                if (mStatus != value)
                {
                    mStatus = value;
                    System.Diagnostics.Trace.WriteLine("Workflow Status=" + mStatus);
                    if (!DesignMode && !IsDisposed)
                    {
                        OnStatusInternalChanged();
                        OnStatusChanged(EventArgs.Empty);
                        OnAnalysisStatusChanged(EventArgs.Empty);
                        OnExportStatusChanged(EventArgs.Empty);
                    }
                }
            }
        }

        #endregion
        #region MediaLoaded
        bool mDeshakeAvailable;
        public bool MediaLoaded
        {
            get
            {
                return !String.IsNullOrEmpty(MediaFileName);
            }
        }
        #endregion
        #region DeshakeAvailable
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeshakeAvailable
        {
            [DebuggerStepThrough]
            get { return mDeshakeAvailable; }
            private set { mDeshakeAvailable = value; }
        }
        #endregion
        #region Cancled
        bool mCancled;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Cancled
        {
            [DebuggerStepThrough]
            get
            {
                return mCancled;
            }
            private set
            {
                System.Diagnostics.Trace.WriteLine("Workflow Cancled=" + mCancled);
                mCancled = value;
            }
        }
        #endregion
        #region Running
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Running
        {
            [DebuggerStepThrough]
            get
            {
                switch (Status)
                {
                    case WorkflowStatus.Analysis:
                        if (Analysis != null)
                        {
                            return Analysis.Running;
                        }
                        return false;
                    case WorkflowStatus.Deshake:
                        return false;
                    case WorkflowStatus.Export:
                        return false;
                    default:
                        return false;
                }
            }

        }
        #endregion
        #region Waiting

        int mWaitingCount;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Waiting
        {
            [DebuggerStepThrough]
            get
            {
                return (mWaitingCount != 0);
            }
        }
        public void StartWaiting()
        {
            mWaitingCount++;
            if (mWaitingCount == 1)
            {
                if (DesignMode)
                {
                    return;
                }
                System.Diagnostics.Trace.WriteLine("Workflow StartWaiting");
                OnWaitingChanged(EventArgs.Empty);
            }
        }

        public void EndWaiting()
        {
            mWaitingCount--;
            if (mWaitingCount == 0)
            {
                if (DesignMode)
                {
                    return;
                }
                System.Diagnostics.Trace.WriteLine("Workflow EndWaiting");
                OnWaitingChanged(EventArgs.Empty);
            }
        }

        #endregion
        #region AnalysisRequired
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AnalysisRequired
        {
            get
            {
                if (!DesignMode && !IsDisposed)
                {
                    if ((Mercalli != null) && Mercalli.AnalysisRequired)
                    {
                        return true;
                    }
                    if (Analysis != null)
                    {
                        if ((Status == WorkflowStatus.Analysis) && Analysis.Running)
                        {
                            return false;
                        }
                        if (!DeshakeAvailable || !Analysis.Validated)
                        {
                            return true;
                        }
                        if (mLastAnalysisFieldOrder != Analysis.FieldOrder)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #endregion
        #region PossibleWrongFieldOrder
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool PossibleWrongFieldOrder
        {
            [DebuggerStepThrough]
            get
            {
                if (this.AnalysisEvaluation == null)
                {
                    return false;
                }
                return this.AnalysisEvaluation.PossibleWrongFieldOrder;
            }
            set
            {
                if (this.AnalysisEvaluation != null)
                {
                    this.AnalysisEvaluation.PossibleWrongFieldOrder = value;
                }
            }
        }
        #endregion
        #region SmartAnalysisExecution
        [Category("Settings Analysis")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Description("Analysis mittels eines Buttons im Display starten")]
        public bool SmartAnalysisExecution
        {
            [DebuggerStepThrough]
            get
            {
                return mSmartAnalysisExecution;
            }
            set
            {
                if (mSmartAnalysisExecution != value)
                {
                    mSmartAnalysisExecution = value;
                    if (!DesignMode)
                    {
                        UpdateSmartHandlingStat();
                        OnSmartAnalysisExecutionChanged(EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
        #region ReallyCancelAnalysis
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("Settings Analysis")]
        [Description("Legt fest, dass Analyse-Abbruch keine Weiterverarbeitungsdaten bereitstellt.\r\n"
                   + "'false' - Nach dem Abbruch werden die ermittelten Daten als Deshake bereitgestellt.\r\n"
            )]
        public bool ReallyCancelAnalysis
        {
            [DebuggerStepThrough]
            get
            {
                return mReallyCancelAnalysis;
            }
            set
            {
                mReallyCancelAnalysis = value;
            }
        }
        #endregion
        #region AnalysisWithWrongFieldOrderWarnText
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string AnalysisWithWrongFieldOrderWarnText
        {
            get
            {
                return Properties.Resources.AnalysisWithWrongFieldOrder;
            }
        }
        #endregion
        #region MediaFileName
        string mMediaFileName;
        [DefaultValue(typeof(string), "")]
        [Category("Settings")]
        [Browsable(true)]
        public string MediaFileName
        {
            [DebuggerStepThrough]
            get
            {
                return mMediaFileName;
            }
            set
            {
                if (mMediaFileName != value)
                {
                    mMediaFileName = value;
                    if (!DesignMode)
                    {
                        OnMediaFileNameChanged(EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
        #region SmartOpenMedia
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("Settings")]
        [Description("Button im Display für Load anzeigen")]
        public bool SmartOpenMedia
        {
            [DebuggerStepThrough]
            get
            {
                return mSmartOpenMedia;
            }
            set
            {
                if (mSmartOpenMedia != value)
                {
                    mSmartOpenMedia = value;
                    if (!DesignMode)
                    {
                        UpdateSmartHandlingStat();
                    }
                }
            }
        }
        #endregion
        #region OverlayButtonAnalysisText
        Image mOverlayButtonAnalysisImage;
        [Localizable(true)]
        [Category("Overlay Button")]
        public string OverlayButtonAnalysisText
        {
            [DebuggerStepThrough]
            get
            {
                return mOverlayButtonAnalysisText;
            }
            set
            {
                mOverlayButtonAnalysisText = value;
            }
        }
        #endregion
        #region OverlayButtonOpenMediaText
        Image mOverlayButtonOpenMediaImage;
        [Category("Overlay Button")]
        [Localizable(true)]
        public string OverlayButtonOpenMediaText
        {
            [DebuggerStepThrough]
            get
            {
                return mOverlayButtonOpenMediaText;
            }
            set
            {
                mOverlayButtonOpenMediaText = value;
                UpdateSmartHandlingStat();
            }
        }
        #endregion
        #region OverlayButtonAnalysisImage
        [Category("Overlay Button")]
        public Image OverlayButtonAnalysisImage
        {
            [DebuggerStepThrough]
            get
            {
                return mOverlayButtonAnalysisImage;
            }
            set
            {
                mOverlayButtonAnalysisImage = value;
            }
        }
        #endregion
        #region OverlayButtonOpenMediaImage
        [Category("Overlay Button")]
        public Image OverlayButtonOpenMediaImage
        {
            [DebuggerStepThrough]
            get
            {
                return mOverlayButtonOpenMediaImage;
            }
            set
            {
                mOverlayButtonOpenMediaImage = value;
                UpdateSmartHandlingStat();
            }
        }
        #endregion
        #region ExportCancelAction
        /// <summary>
        /// Möglich Export Aktionen nach einem Cancel.
        /// </summary>
        public enum ExportCancelActionModes
        {
            None,
            ReopenExport
        }

        ExportCancelActionModes mExportCancelAction;
        [Category("Settings Export")]
        [Browsable(true)]
        [DefaultValue(typeof(ExportCancelActionModes), "None")]
        public ExportCancelActionModes ExportCancelAction
        {
            [DebuggerStepThrough]
            get
            {
                return mExportCancelAction;
            }
            set
            {
                mExportCancelAction = value;
            }
        }
        #endregion
        #endregion

        #region Methods
        #region OnStatus
        void OnStatusInternalChanged()
        {
            switch (Status)
            {
                case WorkflowStatus.Initial:
                    OnStatusInitial();
                    break;
                case WorkflowStatus.Analysis:
                    OnStatusAnalysis();
                    break;
                case WorkflowStatus.Deshake:
                    OnStatusDeshake();
                    break;
                case WorkflowStatus.Export:
                    OnStatusExport();
                    break;
            }
        }

        protected void OnStatusInitial()
        {
        }

        protected void OnStatusAnalysis()
        {
        }

        protected void OnStatusDeshake()
        {
            if (Pathology != null)
            {
                Pathology.Refresh();
            }
        }

        protected void OnStatusExport()
        {
        }
        #endregion
        #region UpdateSmartHandlingStat
        void UpdateSmartHandlingStat()
        {
            bool openAnalysis = false;
            bool openMedia = false;
            if (Mercalli != null)
            {
                if (!MediaLoaded)
                {
                    if (SmartOpenMedia)
                    {
                        openMedia = true;
                    }
                }
                else if (AnalysisRequired && SmartAnalysisExecution)
                {
                    openAnalysis = true;
                }
            }
            if (DeshakePreview != null)
            {
                if (openAnalysis)
                {
                    DeshakePreview.OverlayButtonText = OverlayButtonAnalysisText;
                    DeshakePreview.OverlayButtonImage = OverlayButtonAnalysisImage;
                    DeshakePreview.OverlayButtonVisible = true;
                }
                else if (openMedia)
                {
                    DeshakePreview.OverlayButtonText = OverlayButtonOpenMediaText;
                    DeshakePreview.OverlayButtonImage = OverlayButtonOpenMediaImage;
                    DeshakePreview.OverlayButtonVisible = true;
                }
                else
                {
                    DeshakePreview.OverlayButtonVisible = false;
                }
            }
        }
        #endregion
        #region UpdatePositionComp
        void UpdatePositionComp()
        {
            if (DesignMode)
            {
                return;
            }
            if (Position == null)
            {
                return;
            }
            decimal durationTime = 0;
            decimal analysedTime = 0;
            decimal fps = 0;
            if (Analysis != null && Analysis.Graph != null)
            {
                uint analysedFrames = 0;
                durationTime = Analysis.Graph.DurationTime;
                fps = Analysis.Graph.Fps;
                analysedFrames = Analysis.AnalysedFrames;
                if ((analysedFrames > 5) && (fps > 0))
                {
                    analysedTime = ((decimal)analysedFrames) / fps;
                }
            }
            if (Deshake != null && Deshake.Graph != null)
            {
                durationTime = Deshake.Graph.DurationTime;
                fps = Deshake.Graph.Fps;
            }
            if (durationTime <= 0 || fps <= 0)
            {
                Position.DisableClip();
                return;
            }
            Position.SetClip(durationTime, fps);
            Position.DisplayToFullRange();
            if (analysedTime <= 0)
            {
                Position.ResetRange();
            }
            else
            {
                Position.SetRange(0, analysedTime);
            }
            Position.Current = 0;
            if (Format != null)
            {
                Position.CutInEnabled = Format.AbsoluteSeekSupported;
            }
            else
            {
                if (this.Deshake != null && this.Deshake.Graph != null)
                {
                    Position.CutInEnabled = Deshake.Graph.AbsoluteSeekSupported;
                }
            }
        }
        #endregion
        #region RepaintPreview
        void RepaintPreview()
        {
            switch (Status)
            {
                case WorkflowStatus.Analysis:
                case WorkflowStatus.Initial:
                case WorkflowStatus.Export:
                    return;
                case WorkflowStatus.Deshake:
                    if (Deshake != null)
                    {
                        Deshake.Repaint();
                    }
                    return;
                default:
                    return;
            }
        }
        #endregion
        #region CloseMedia
        void CloseComponetMedia()
        {
            if (Analysis != null)
            {
                Analysis.CloseMedia();
            }
            if (Deshake != null)
            {
                Deshake.CloseMedia();
            }
            if (Export != null)
            {
                Export.CloseMedia();
            }
        }
        #endregion


        public void ActivateStatus(WorkflowStatus stat)
        {
            if (DesignMode)
            {
                return;
            }
            switch (stat)
            {
                case WorkflowStatus.Analysis:
                    if ((Analysis != null) && MediaLoaded)
                    {
                        PerformAnalysis();
                    }
                    break;
                case WorkflowStatus.Deshake:
                    if (Deshake != null)
                    {
                        AutoPerformDeshake();
                    }
                    break;
                case WorkflowStatus.Export:
                    if (Export != null)
                    {
                        AutoPerformExport();
                    }
                    break;
            }
        }

        public void CloseMedia()
        {
            CloseComponetMedia();
            UpdatePositionComp();
            Status = WorkflowStatus.Initial;
        }



        public void ResetMediaProperties()
        {
            if (Analysis != null)
            {
                Analysis.FieldOrder = FieldOrderMode.Auto;
            }
            if (Position != null)
            {
                Position.ResetRange();
            }
        }


        public void OpenMedia(string fileName)
        {
            if (Mercalli == null)
            {
                throw new NullReferenceException("Mercalli");
            }
            if (FilterGraphComponent == null)
            {
                throw new NullReferenceException("FilterGraphComponent");
            }
            try
            {
                CloseMedia();
                this.FilterGraphComponent.Close();
            }
            catch (Exception e)
            {
                throw new System.Exception("Mercalli-DirectShow-Filter Problem", e);
            }
            DeshakeAvailable = false;
            MediaFileName = fileName;
            ResetMediaProperties();
            OpenMedia();
        }

        public void OpenMedia()
        {
            controlTimer.Start();
            try
            {
                StartWaiting();
                FormatDetector dtcr = new FormatDetector(MediaFileName);
                if (dtcr.Valid)
                {
                    if (Analysis != null)
                    {
                        Analysis.FieldOrder = dtcr.FieldOrder;
                    }
                }
                ActivateStatus(Status);
            }
            finally
            {
                EndWaiting();
            }
        }
        public void Cancel()
        {
            if (!Cancled)
            {
                switch (Status)
                {
                    case WorkflowStatus.Analysis:
                        if ((Analysis != null) && Analysis.Running)
                        {
                            if (ReallyCancelAnalysis)
                            {
                                System.Diagnostics.Trace.WriteLine("Cancel analysing!");
                                Observer.Default.WriteEvent(ObserverInterest.Information, null, "Workflow Cancel Analysis");
                                Cancled = true;
                                Analysis.Stop();
                                Status = WorkflowStatus.AnalysisCancled;
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine("Abort analysing!");
                                Analysis.Abort();
                            }
                        }
                        break;
                    case WorkflowStatus.Export:
                        if ((Export != null) && Export.Running)
                        {
                            System.Diagnostics.Trace.WriteLine("Cancel exporting!");
                            Observer.Default.WriteEvent(ObserverInterest.Information, null, "Workflow Cancel Export");
                            Cancled = true;
                            Export.Stop();
                            Status = WorkflowStatus.ExportCancled;
                            PerformExportCancelAction();
                        }
                        break;
                }
            }
        }


        public void AbortPlayback()
        {
            System.Diagnostics.Trace.WriteLine("WorkflowComponent AbortPlayback [" + Status + "]");
            switch (Status)
            {
                case WorkflowStatus.Deshake:
                    Deshake.Pause();
                    break;
            }
        }

        public void SolvePossibleWrongFieldOrder()
        {
            if (this.AnalysisEvaluation != null)
            {
                this.AnalysisEvaluation.PerformOverlayClick();
            }
            this.PossibleWrongFieldOrder = false;
        }
        #region PerformException
        void PerformException(Exception e)
        {
            OnExceptionCatched(new ExceptionEventArgs(e));
            throw Exceptions.Forward(e);
        }
        #endregion
        #region PerformAnalysis
        public void PerformAnalysis()
        {
            if (InnerPerfomCount != 0)
            {
                return;
            }
            if (Analysis == null)
            {
                throw new NullReferenceException("Analysis");
            }
            if (String.IsNullOrEmpty(MediaFileName))
            {
                throw new MissingFieldException("MediaFileName");
            }
            try
            {
                Observer.Default.EnterSequence("Perform Analysis");
                StartWaiting();
                InnerPerfomCount++;
                DeshakeAvailable = false;
                Cancled = false;
                CloseComponetMedia();
                Status = WorkflowStatus.Analysis;
                Analysis.OpenMedia(MediaFileName);
                Analysis.Start();
            }
            catch (Exception e)
            {
                Cancled = true;
                CloseMedia();
                PerformException(e);
            }
            finally
            {
                Observer.Default.LevelSequence();
                InnerPerfomCount--;
                EndWaiting();
            }
        }
        #endregion
        #region PerformDeshake
        public void PerformDeshake()
        {
            if (InnerPerfomCount != 0)
            {
                return;
            }
            if (Deshake == null)
            {
                throw new NullReferenceException("Deshake");
            }
            if (String.IsNullOrEmpty(MediaFileName))
            {
                throw new MissingFieldException("MediaFileName");
            }
            if (!DeshakeAvailable)
            {
                throw new Exception("DeshakeAvailable==false; Der Clip wurde noch nicht analysiert");
            }
            if ((Status == WorkflowStatus.Deshake) && (Deshake.Graph != null))
            {
                return;
            }
            try
            {
                Observer.Default.EnterSequence("Perform Deshake");
                StartWaiting();
                InnerPerfomCount++;
                Cancled = false;
                CloseComponetMedia();
                Status = WorkflowStatus.Deshake;
                Deshake.OpenMedia(MediaFileName);
                if (Position != null)
                {
                    Deshake.SetStartStopTime(Position.CutIn, Position.CutOut);
                }
                Deshake.Pause();
            }
            catch (Exception e)
            {
                Cancled = true;
                CloseMedia();
                PerformException(e);
            }
            finally
            {
                Observer.Default.LevelSequence();
                InnerPerfomCount--;
                EndWaiting();
            }
        }
        #endregion
        #region PerformBypassDeshake
        public void PerformBypassDeshake()
        {
            if (InnerPerfomCount != 0)
            {
                return;
            }
            if (Deshake == null)
            {
                throw new NullReferenceException("Deshake");
            }
            if (String.IsNullOrEmpty(MediaFileName))
            {
                throw new MissingFieldException("MediaFileName");
            }
            if ((Status == WorkflowStatus.Deshake) && (Deshake.Graph != null))
            {
                return;
            }
            try
            {
                Observer.Default.EnterSequence("Perform Deshake (bypass)");
                StartWaiting();
                InnerPerfomCount++;
                Cancled = false;
                CloseComponetMedia();
                DeshakeGraphDesc dgd = Deshake.DeshakeDesc;
                dgd.Bypass = true;
                Status = WorkflowStatus.Deshake;
                Deshake.OpenMedia(MediaFileName, dgd);
                UpdatePositionComp();
            }
            catch (Exception e)
            {
                Cancled = true;
                CloseMedia();
                PerformException(e);
            }
            finally
            {
                Observer.Default.LevelSequence();
                InnerPerfomCount--;
                EndWaiting();
            }
        }
        #endregion
        #region PerformExport
        public void PerformExport()
        {
            if (InnerPerfomCount != 0)
            {
                return;
            }
            if (Export == null)
            {
                throw new NullReferenceException("Export");
            }
            if (String.IsNullOrEmpty(MediaFileName))
            {
                throw new MissingFieldException("MediaFileName");
            }
            if (Status == WorkflowStatus.Export)
            {
                return;
            }
            try
            {
                Observer.Default.EnterSequence("Perform Export");
                StartWaiting();
                InnerPerfomCount++;
                Cancled = false;
                CloseComponetMedia();
                Status = WorkflowStatus.Export;
                Export.OpenMedia(MediaFileName);
                if (Position != null)
                {
                    Export.SetStartStopTime(Position.CutIn, Position.CutOut);
                }
            }
            catch (Exception e)
            {
                Cancled = true;
                CloseMedia();
                PerformException(e);
            }
            finally
            {
                Observer.Default.LevelSequence();
                InnerPerfomCount--;
                EndWaiting();
            }
        }
        #endregion
        #region PerformAndStartExport
        public void PerformAndStartExport()
        {
            if (Export.CheckOverwrite())
            {
                try
                {
                    StartWaiting();
                    PerformExport();
                    if (Status == WorkflowStatus.Export)
                    {
                        Export.Start();
                    }
                }
                finally
                {
                    EndWaiting();
                }
            }
        }
        #endregion
        #region AutoPerformExport
        public void AutoPerformExport()
        {
            if (!MediaLoaded)
            {
                return;
            }
            PerformExport();
        }
        #endregion
        #region AutoPerformDeshake
        public void AutoPerformDeshake()
        {
            if (!MediaLoaded)
            {
                return;
            }
            if (DeshakeAvailable)
            {
                PerformDeshake();
            }
            else
            {
                PerformBypassDeshake();
            }
        }
        #endregion


        #region PerformExportCancelAction
        void PerformExportCancelAction()
        {
            switch (ExportCancelAction)
            {
                case ExportCancelActionModes.ReopenExport:
                    PerformExport();
                    break;
            }
        }
        #endregion
        #endregion


        #region RestartAnalysis
        public void RestartAnalysis(FieldOrderMode newFieldOrder)
        {
            if (Status == WorkflowStatus.Analysis)
            {
                this.Analysis.Stop();
            }
            this.Analysis.FieldOrder = newFieldOrder;
            this.PerformAnalysis();
        }
        #endregion

        #region ControlTimer_Tick
        private void controlTimer_Tick(object sender, EventArgs e)
        {
            #region Hinweis auf falsche FieldOrder
            if (InnerControlTimerCount == 0)
            {
                try
                {
                    InnerControlTimerCount++;
                    if (!this.Cancled && (AnalysisEvaluation != null) && (this.Status == WorkflowStatus.Deshake) && this.AnalysisEvaluation.PossibleWrongFieldOrder)
                    {
                        OnWrongFieldOrderDetected(EventArgs.Empty);
                    }
                }
                finally
                {
                    InnerControlTimerCount--;
                }
            }
            #endregion
        }
        #endregion
    }
}
