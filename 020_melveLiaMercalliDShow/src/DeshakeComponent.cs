using System;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// Plays the stabilised preview: a deshake graph renders the clip through the Mercalli filter
    /// (or past it, in bypass). While it plays, a timer reports the current time.
    /// </summary>
    public class DeshakeComponent : Component
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer positionTimer;
        private decimal mCurrentTime;
        private bool mPlaying;
        private DeshakeGraphDesc mDeshakeDesc;
        private decimal mCurrentPlaybackFrameRate;
        private DateTime mLastTickTime;

        public DeshakeComponent()
        {
            InitializeComponent();
        }

        public DeshakeComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.positionTimer = new System.Windows.Forms.Timer(this.components);
            this.positionTimer.Interval = 100;
            this.positionTimer.Tick += new EventHandler(this.positionTimer_Tick);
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

        public event EventHandler CurrentTimeChanged;
        public event EventHandler GraphChanged;
        /// <summary>Raised when the playback starts or stops.</summary>
        public event EventHandler StatusChanged;
        public event EventHandler CurrentPlaybackFrameRateChanged;

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        [Category("Linking")]
        public FilterGraphComponent FilterGraphComponent { get; set; }

        [Category("Linking")]
        public FormatComponent Format { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeshakeGraph Graph { get; private set; }

        /// <summary>How the next graph is built (a copy: change it and pass it to OpenMedia).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeshakeGraphDesc DeshakeDesc
        {
            get { return mDeshakeDesc; }
            set { mDeshakeDesc = value; }
        }

        [Browsable(false)]
        public bool Playing { get { return mPlaying; } }

        /// <summary>The position of the frame last shown, in seconds.</summary>
        [Browsable(false)]
        public bool IsPlayPossible { get { return Graph != null && !mPlaying; } }

        [Browsable(false)]
        public bool IsPausePossible { get { return Graph != null && mPlaying; } }

        /// <summary>Frames shown per second while playing, measured between two position ticks.</summary>
        [Browsable(false)]
        public decimal CurrentPlaybackFrameRate
        {
            get { return mCurrentPlaybackFrameRate; }
            private set
            {
                if (mCurrentPlaybackFrameRate != value)
                {
                    mCurrentPlaybackFrameRate = value;
                    Raise(CurrentPlaybackFrameRateChanged);
                }
            }
        }

        private void SetPlaying(bool playing)
        {
            if (mPlaying != playing)
            {
                mPlaying = playing;
                Raise(StatusChanged);
            }
        }

        [Browsable(false)]
        public decimal CurrentTime
        {
            get { return mCurrentTime; }
            private set
            {
                if (mCurrentTime != value)
                {
                    mCurrentTime = value;
                    Raise(CurrentTimeChanged);
                }
            }
        }

        public void OpenMedia(string fileName)
        {
            DeshakeGraphDesc dsc = DeshakeDesc;
            dsc.Bypass = false;
            OpenMedia(fileName, dsc);
        }

        public void OpenMedia(string fileName, DeshakeGraphDesc dsc)
        {
            CloseMedia();
            if (FilterGraphComponent == null)
                throw new NullReferenceException("FilterGraphComponent");
            Graph = DeshakeGraph.FromMedia(FilterGraphComponent, fileName, dsc);
            Graph.FileName = fileName;
            DeshakeDesc = dsc;
            if (Format != null)
                Format.UpdateFormat(Graph);
            mCurrentTime = 0;
            Raise(GraphChanged);
        }

        public void CloseMedia()
        {
            positionTimer.Stop();
            SetPlaying(false);
            if (Graph == null)
                return;
            Graph.Stop();
            Graph.Dispose();
            Graph = null;
            if (FilterGraphComponent != null)
                FilterGraphComponent.Close();
            Raise(GraphChanged);
        }

        public void Play()
        {
            if (Graph == null)
                return;
            DirectShowLib.DsError.ThrowExceptionForHR(Graph.Run());
            mLastTickTime = DateTime.Now;
            SetPlaying(true);
            positionTimer.Start();
        }

        /// <summary>Stops playing and shows the current frame.</summary>
        public void Pause()
        {
            positionTimer.Stop();
            SetPlaying(false);
            CurrentPlaybackFrameRate = 0;
            if (Graph == null)
                return;
            DirectShowLib.DsError.ThrowExceptionForHR(Graph.Pause());
            CurrentTime = Graph.CurrentTime;
        }

        public void SeekToTime(decimal time)
        {
            if (Graph == null)
                return;
            Graph.SetStartStopTime(time, -1);
            CurrentTime = Graph.CurrentTime;
        }

        public void SetStartStopTime(decimal startTime, decimal stopTime)
        {
            if (Graph == null)
                return;
            Graph.SetStartStopTime(startTime, stopTime);
        }

        /// <summary>Shows the current frame again, as the filter's new settings transform it.</summary>
        public void Repaint()
        {
            if (Graph != null && !Playing)
                SeekToTime(CurrentTime);
        }

        private void positionTimer_Tick(object sender, EventArgs e)
        {
            if (Graph == null)
                return;
            decimal lastTime = CurrentTime;
            DateTime now = DateTime.Now;
            CurrentTime = Graph.CurrentTime;
            double seconds = (now - mLastTickTime).TotalSeconds;
            mLastTickTime = now;
            if (seconds > 0)
                CurrentPlaybackFrameRate = Math.Round(Math.Max(0, CurrentTime - lastTime) * Graph.Fps / (decimal)seconds, 1);
            if (CurrentTime >= Graph.StopTime)
            {
                Trace.WriteLine("Deshake playback reached its stop time");
                Pause();
            }
        }
    }
}
