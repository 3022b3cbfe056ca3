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
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the time and rate events are raised
        /// there. Its 100 ms interval gives about ten updates a second.
        /// </summary>
        private System.Windows.Forms.Timer positionTimer;
        private decimal mCurrentTime;
        private bool mPlaying;
        private DeshakeGraphDesc mDeshakeDesc;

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
                // CloseMedia stops the timer and the graph before the timer is disposed with
                // components.
                CloseMedia();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        public event EventHandler CurrentTimeChanged;
        public event EventHandler CurrentPlaybackFrameRateChanged;
        /// <summary>Playing started or stopped.</summary>
        public event EventHandler StatusChanged;
        public event EventHandler GraphChanged;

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

        [Browsable(false)]
        public bool IsPlayPossible { get { return Graph != null && !mPlaying; } }

        [Browsable(false)]
        public bool IsPausePossible { get { return Graph != null && mPlaying; } }

        /// <summary>Frames a second the filter passed on while playing, measured at each position step.</summary>
        [Browsable(false)]
        public decimal CurrentPlaybackFrameRate { get; private set; }

        /// <summary>The position of the frame last shown, in seconds.</summary>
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
            // Bypass is turned off for this open only. The changed description is stored in
            // DeshakeDesc once the graph is built.
            DeshakeGraphDesc dsc = DeshakeDesc;
            dsc.Bypass = false;
            OpenMedia(fileName, dsc);
        }

        public void OpenMedia(string fileName, DeshakeGraphDesc dsc)
        {
            // Any current graph is closed first, so there is only ever one graph. Closing it also
            // closes FilterGraphComponent.
            CloseMedia();
            if (FilterGraphComponent == null)
                throw new NullReferenceException("FilterGraphComponent");
            Graph = DeshakeGraph.FromMedia(FilterGraphComponent, fileName, dsc);
            Graph.FileName = fileName;
            // The description is stored only after FromMedia succeeds. If FromMedia throws, Graph
            // stays null and DeshakeDesc keeps its old value.
            DeshakeDesc = dsc;
            if (Format != null)
                Format.UpdateFormat(Graph);
            // CurrentTimeChanged is raised only when the time was not already 0.
            CurrentTime = 0;
            Raise(GraphChanged);
        }

        public void CloseMedia()
        {
            positionTimer.Stop();
            mPlaying = false;
            if (Graph == null)
                return;
            // The graph is stopped before it is disposed.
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
            // A failing Run throws before mPlaying is set, so the component stays paused.
            DirectShowLib.DsError.ThrowExceptionForHR(Graph.Run());
            mPlaying = true;
            // The frame count and the clock are taken as a fresh baseline, so the first tick
            // measures from Play and not from the last pause.
            mLastFrames = ProcessedFrames;
            mLastFramesTime = DateTime.Now;
            positionTimer.Start();
            Raise(StatusChanged);
        }

        /// <summary>Stops playing and shows the current frame.</summary>
        public void Pause()
        {
            // The timer stops and Playing turns false even when there is no graph.
            positionTimer.Stop();
            mPlaying = false;
            if (Graph == null)
                return;
            DirectShowLib.DsError.ThrowExceptionForHR(Graph.Pause());
            // The time is read after pausing, so it is the frame that stays shown.
            CurrentTime = Graph.CurrentTime;
            Raise(StatusChanged);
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
            // While playing, this does nothing.
            if (Graph != null && !Playing)
                SeekToTime(CurrentTime);
        }

        private int mLastFrames;
        private DateTime mLastFramesTime;

        private int ProcessedFrames
        {
            // Without a Mercalli component the count is 0, so the measured rate reads 0.
            get { return FilterGraphComponent == null || FilterGraphComponent.MercalliComponent == null ? 0 : FilterGraphComponent.MercalliComponent.ProcessFrameCount; }
        }

        private void positionTimer_Tick(object sender, EventArgs e)
        {
            if (Graph == null)
                return;
            int frames = ProcessedFrames;
            DateTime now = DateTime.Now;
            double seconds = (now - mLastFramesTime).TotalSeconds;
            // Two ticks with the same clock value would divide by zero, so the rate is left as it
            // was.
            if (seconds > 0)
            {
                // Max keeps the rate from going negative if the count falls, as it would with a
                // new filter that counts from 0. For example, 3 frames in 0.1 s gives 30.
                CurrentPlaybackFrameRate = (decimal)(Math.Max(0, frames - mLastFrames) / seconds);
                mLastFrames = frames;
                mLastFramesTime = now;
                Raise(CurrentPlaybackFrameRateChanged);
            }
            CurrentTime = Graph.CurrentTime;
            // Reaching the stop time pauses playback, and Pause also stops the timer.
            if (CurrentTime >= Graph.StopTime)
            {
                Trace.WriteLine("Deshake playback reached its stop time");
                Pause();
            }
        }
    }
}
