using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// Runs the video analysis: an analysis graph plays the clip through the Mercalli filter in
    /// scanning mode, as fast as it can; a timer reports progress and speed and ends the analysis
    /// when the graph has reached its stop time.
    /// </summary>
    public class AnalysisComponent : Component
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer progressTimer;
        private FieldOrderMode mFieldOrder;
        private bool mRunning;
        private uint mLastProcessedFrames;
        private DateTime mLastSpeedTime;

        public AnalysisComponent()
        {
            InitializeComponent();
        }

        public AnalysisComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.progressTimer.Interval = 250;
            this.progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseMedia();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Events
        public event EventHandler Started;
        public event EventHandler Completed;
        public event EventHandler Stoped;
        public event EventHandler FieldOrderChanged;
        public event EventHandler RunningChanged;
        public event EventHandler GraphChanged;
        public event EventHandler Progress;
        public event EventHandler AnalysisSpeedChanged;
        /// <summary>Opening or starting failed; a handler that sets Cancel takes the failure over, else it is thrown.</summary>
        public event EventHandler<CancelEventArgs> AnalysisFailedOnStartup;

        protected virtual void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        #region Linking
        [Category("Linking")]
        public FilterGraphComponent FilterGraphComponent { get; set; }

        /// <summary>The Mercalli filter that analyses.</summary>
        [Category("Linking")]
        public MercalliBaseFilterComponent Deshaker { get; set; }

        /// <summary>Takes the format of each opened clip.</summary>
        [Category("Linking")]
        public FormatComponent Format { get; set; }
        #endregion

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnalysisGraph Graph { get; private set; }

        /// <summary>The field order the clip is analysed with; the filter takes it when a clip is opened.</summary>
        [DefaultValue(typeof(FieldOrderMode), "Auto")]
        public FieldOrderMode FieldOrder
        {
            get { return mFieldOrder; }
            set
            {
                if (mFieldOrder != value)
                {
                    mFieldOrder = value;
                    Raise(FieldOrderChanged);
                }
            }
        }

        [Browsable(false)]
        public bool Running
        {
            get { return mRunning; }
            private set
            {
                if (mRunning != value)
                {
                    mRunning = value;
                    Raise(RunningChanged);
                }
            }
        }

        /// <summary>True from an analysis completed with analysed frames until a graph opens on another clip; the stabilised view's graph on that clip keeps it, and so does the time no graph is open.</summary>
        [Browsable(false)]
        public bool Validated { get { return mValidatedFile != null && FilterGraphComponent != null && (FilterGraphComponent.SourceFileName ?? mValidatedFile) == mValidatedFile; } }
        private string mValidatedFile;

        [Browsable(false)]
        public uint AnalysedFrames
        {
            get
            {
                uint frames = 0;
                if (Deshaker != null && Deshaker.Mercalli != null)
                    Deshaker.Mercalli.get_ScannedFrames(out frames);
                return frames;
            }
        }

        /// <summary>Frames a second the filter processed over the last progress step.</summary>
        [Browsable(false)]
        public float CurrentAnalysisSpeed { get; private set; }

        /// <summary>The clip's own frame rate: the speed of playing in real time.</summary>
        [Browsable(false)]
        public float MaximalAnalysisSpeed { get { return Graph == null ? 0 : (float)Graph.Fps; } }

        [Browsable(false)]
        public SizeF VideoResolution { get { return Graph == null ? SizeF.Empty : (SizeF)Graph.PixelVideoSize; } }

        /// <summary>The share of the clip the filter has analysed (0..1).</summary>
        [Browsable(false)]
        public float ProgressFactor { get { return Graph == null ? 0 : Graph.ProgressFactor; } }

        /// <summary>The time of the frame the filter analysed last, in seconds.</summary>
        [Browsable(false)]
        public decimal CurrentTime { get { return Graph == null ? 0 : Graph.CurrentMercalliTime; } }

        [Browsable(false)]
        public decimal DurationTime { get { return Graph == null ? 0 : Graph.DurationTime; } }

        /// <summary>True when the clip has a length the current time can be told against.</summary>
        [Browsable(false)]
        public bool IsCurrentTimeReadable { get { return DurationTime > 0; } }

        [Browsable(false)]
        public string AnalysisFailedOnStartupErrorText { get { return Properties.Resources.AnalysisFailedOnStartupError; } }
        #endregion

        #region Methods
        public void OpenMedia(string fileName)
        {
            CloseMedia();
            if (FilterGraphComponent == null)
                throw new NullReferenceException("FilterGraphComponent");
            if (Deshaker == null)
                throw new NullReferenceException("Deshaker");
            try
            {
                Graph = AnalysisGraph.FromMedia(FilterGraphComponent, fileName);
            }
            catch
            {
                if (!FailedOnStartup())
                    throw;
                return;
            }
            Graph.FileName = fileName;
            Deshaker.FieldOrder = FieldOrder;
            if (Format != null)
                Format.UpdateFormat(Graph);
            Graph.TracePrintMedia();
            Raise(GraphChanged);
        }

        public void CloseMedia()
        {
            if (Running)
                Stop();
            if (Graph == null)
                return;
            Graph.Dispose();
            Graph = null;
            if (FilterGraphComponent != null)
                FilterGraphComponent.Close();
            if (Format != null)
                Format.InvalidateFormat();
            Raise(GraphChanged);
        }

        /// <summary>Sets the filter to scanning and runs the graph; without a graph (its opening failed) nothing starts.</summary>
        public void Start()
        {
            if (Graph == null)
                return;
            mValidatedFile = null;
            try
            {
                Graph.Start();
                DirectShowLib.DsError.ThrowExceptionForHR(Graph.Run());
            }
            catch
            {
                if (!FailedOnStartup())
                    throw;
                return;
            }
            mLastProcessedFrames = 0;
            mLastSpeedTime = DateTime.Now;
            Running = true;
            progressTimer.Start();
            Raise(Started);
        }

        /// <summary>Cancels: what was analysed is not taken.</summary>
        public void Stop()
        {
            progressTimer.Stop();
            if (Graph != null)
                Graph.Stop();
            Running = false;
            Raise(Stoped);
        }

        /// <summary>Ends the analysis early: what was analysed so far is taken as the result.</summary>
        public void Abort()
        {
            Complete();
        }

        private bool FailedOnStartup()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (AnalysisFailedOnStartup != null)
                AnalysisFailedOnStartup(this, e);
            return e.Cancel;
        }

        private void Complete()
        {
            progressTimer.Stop();
            if (Graph != null)
                Graph.Stop();
            mValidatedFile = AnalysedFrames > 0 && Graph != null ? Graph.FileName : null;
            Running = false;
            Trace.WriteLine("Analysis completed, frames: " + AnalysedFrames);
            Raise(Completed);
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            if (!Running || Graph == null || Deshaker == null || Deshaker.Mercalli == null)
                return;
            uint processed = (uint)Math.Max(0, Deshaker.ProcessFrameCount);
            DateTime now = DateTime.Now;
            double seconds = (now - mLastSpeedTime).TotalSeconds;
            if (seconds > 0)
            {
                CurrentAnalysisSpeed = (float)(Math.Max(0, (long)processed - mLastProcessedFrames) / seconds);
                mLastProcessedFrames = processed;
                mLastSpeedTime = now;
                Raise(AnalysisSpeedChanged);
            }
            Raise(Progress);
            if (Graph.CurrentTime >= Graph.StopTime)
                Complete();
        }
        #endregion
    }
}
