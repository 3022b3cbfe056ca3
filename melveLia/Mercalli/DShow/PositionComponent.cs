/*
 * Holds an editor's position state as decimals: the current time, a cut range, the clip's duration
 * and frame rate, and a visible display range. Each setter raises its change event only when the
 * value really changes. Duration, Fps and Enabled change only through SetClip or DisableClip, and
 * Enabled follows from the other two. Between BeginInit and EndInit the current, range, clip and
 * display events are held back, while StatusChanged and AbortPlayback still fire. Every navigation
 * method raises AbortPlayback before Current moves so listeners can stop playback.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;


namespace melveLia.Mercalli.DShow
{
    public class PositionComponent
        : Component, ISupportInitialize
    {
        private System.ComponentModel.IContainer components = null;
        #region Construct
        public PositionComponent()
        {
            InitializeComponent();
        }
        public PositionComponent(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #region Event-Declarations
        /// <summary>
        /// Set between ISupportInitialize.BeginInit and EndInit; EndInit does not replay events
        /// suppressed in the meantime.
        /// </summary>
        private bool IsInitializing;
        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }
        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
        }
        [Description("Propertie 'Current' changed")]
        public event EventHandler CurrentChanged;
        [Description("Propertie 'CutIn' or 'CutOut' changed")]
        public event EventHandler RangeChanged;
        [Description("Propertie 'Duration', 'Enabled' or 'Fps' changed")]
        public event EventHandler ClipChanged;
        [Description("Propertie 'DisplayStart' or 'DisplayEnd' changed")]
        public event EventHandler DisplayChanged;
        [Description("Propertie 'CutInEnabled' or 'Enabled' changed")]
        public event EventHandler StatusChanged;
        [Description("Playback must be stoped")]
        public event EventHandler AbortPlayback;
        #endregion
        #region Event-Methods
        public virtual void OnAbortPlayback(EventArgs e)
        {
            if (AbortPlayback != null)
            {
                AbortPlayback(this, e);
            }
        }
        public virtual void OnStatusChanged(EventArgs e)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, e);
            }
        }
        public virtual void OnDisplayChanged(EventArgs e)
        {
            if (DisplayChanged != null && !IsInitializing)
            {
                DisplayChanged(this, e);
            }
        }
        public virtual void OnClipChanged(EventArgs e)
        {
            if (ClipChanged != null && !IsInitializing)
            {
                ClipChanged(this, e);
            }
        }
        public virtual void OnRangeChanged(EventArgs e)
        {
            if (RangeChanged != null && !IsInitializing)
            {
                RangeChanged(this, e);
            }
        }
        public virtual void OnCurrentChanged(EventArgs e)
        {
            if (CurrentChanged != null && !IsInitializing)
            {
                CurrentChanged(this, e);
            }
        }
        #endregion
        #region Properties
        decimal mCurrent;
        [Category("Edit")]
        public decimal Current
        {
            [DebuggerStepThrough]
            get { return mCurrent; }
            // No clamping here; only the frame-step methods keep Current inside 0..Duration.
            set
            {
                if (mCurrent != value)
                {
                    mCurrent = value;
                    OnCurrentChanged(EventArgs.Empty);
                }
            }
        }
        decimal mCutIn;
        [Category("Edit")]
        public decimal CutIn
        {
            [DebuggerStepThrough]
            get { return mCutIn; }

            set
            {
                if (mCutIn != value)
                {
                    mCutIn = value;
                    OnRangeChanged(EventArgs.Empty);
                }
            }
        }
        decimal mCutOut;
        [Category("Edit")]
        public decimal CutOut
        {
            [DebuggerStepThrough]
            get { return mCutOut; }

            set
            {
                if (mCutOut != value)
                {
                    mCutOut = value;
                    OnRangeChanged(EventArgs.Empty);
                }
            }
        }
        decimal mDuration;
        [Category("Edit")]
        public decimal Duration
        {
            [DebuggerStepThrough]
            get { return mDuration; }

            private set
            {
                if (mDuration != value)
                {
                    mDuration = value;
                    OnClipChanged(EventArgs.Empty);
                }
            }
        }
        decimal mFps;
        [Category("Edit")]
        public decimal Fps
        {
            [DebuggerStepThrough]
            get { return mFps; }

            private set
            {
                if (mFps != value)
                {
                    mFps = value;
                    OnClipChanged(EventArgs.Empty);
                }
            }
        }
        bool mEnabled;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Enabled
        {
            [DebuggerStepThrough]
            get { return mEnabled; }

            private set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    OnClipChanged(EventArgs.Empty);
                    OnStatusChanged(EventArgs.Empty);
                }
            }
        }
        decimal mDisplayStart;
        [Category("Edit")]
        public decimal DisplayStart
        {
            [DebuggerStepThrough]
            get { return mDisplayStart; }

            set
            {
                if (mDisplayStart != value)
                {
                    mDisplayStart = value;
                    OnDisplayChanged(EventArgs.Empty);
                }
            }
        }
        decimal mDisplayEnd;
        [Category("Edit")]
        public decimal DisplayEnd
        {
            [DebuggerStepThrough]
            get { return mDisplayEnd; }

            set
            {
                if (mDisplayEnd != value)
                {
                    mDisplayEnd = value;
                    OnDisplayChanged(EventArgs.Empty);
                }
            }
        }
        bool mCutInEnabled = true;
        [DefaultValue(typeof(bool), "true")]
        [Category("Edit")]
        [Browsable(true)]
        public bool CutInEnabled
        {
            [DebuggerStepThrough]
            get { return mCutInEnabled; }

            set
            {
                if (mCutInEnabled != value)
                {
                    mCutInEnabled = value;
                    OnStatusChanged(EventArgs.Empty);
                }
            }
        }
        #endregion
        #region Range-Methods
        /// <summary>
        /// Writes both fields directly so one RangeChanged is raised for a change to both ends; the
        /// order of the ends is not checked here, FitRange does that.
        /// </summary>
        public void SetRange(decimal cutIn, decimal cutOut)
        {
            if (cutIn != CutIn || cutOut != CutOut)
            {
                mCutIn = cutIn;
                mCutOut = cutOut;
                OnRangeChanged(EventArgs.Empty);
            }
        }
        public void ResetRange()
        {
            SetRange(0, Duration);
        }
        /// <summary>
        /// Clamps both ends into 0..Duration and raises CutOut to CutIn if needed. Example:
        /// Duration 10, CutIn 12, CutOut -1 becomes 10 and 0, then 10 and 10. A disabled clip
        /// resets to 0..0.
        /// </summary>
        public void FitRange()
        {
            if (Enabled)
            {
                decimal cutIn = CutIn;
                decimal cutOut = CutOut;
                if (cutIn < 0)
                {
                    cutIn = 0;
                }
                if (cutIn > Duration)
                {
                    cutIn = Duration;
                }
                if (cutOut < 0)
                {
                    cutOut = 0;
                }
                if (cutOut > Duration)
                {
                    cutOut = Duration;
                }
                if (cutIn > cutOut)
                {
                    cutOut = cutIn;
                }
                SetRange(cutIn, cutOut);
            }
            else
            {
                SetRange(0, 0);
            }
        }
        #endregion
        #region Clip-Methods
        /// <summary>
        /// Enabled is true only when both duration and fps are positive. ClipChanged is raised
        /// here, and StatusChanged as well when Enabled flips.
        /// </summary>
        public void SetClip(decimal duration, decimal fps)
        {
            // Writes the fields directly so one ClipChanged covers both values; Duration 0 with
            // Fps 25 gives Enabled false.
            if (mDuration != duration || mFps != fps)
            {
                mDuration = duration;
                mFps = fps;
                bool wasEnabled = mEnabled;
                mEnabled = mDuration > 0 && mFps > 0;
                OnClipChanged(EventArgs.Empty);
                if (wasEnabled != mEnabled)
                {
                    OnStatusChanged(EventArgs.Empty);
                }
            }
        }
        public void DisableClip()
        {
            // If duration and fps are already 0, SetClip raises no events.
            SetClip(0, 0);
        }
        #endregion
        #region Display-Methods
        /// <summary>
        /// Like SetRange, updates both ends with one DisplayChanged and no ordering check.
        /// </summary>
        public void SetDisplayRange(decimal start, decimal end)
        {
            if (start != DisplayStart || end != DisplayEnd)
            {
                mDisplayStart = start;
                mDisplayEnd = end;
                OnDisplayChanged(EventArgs.Empty);
            }
        }
        public void DisplayToFullRange()
        {
            SetDisplayRange(0, Duration);
        }
        #endregion
        #region Position-Methods
        /// <summary>
        /// Same effect as EnableSeeking: raises AbortPlayback, even when the clip is disabled and
        /// no move follows.
        /// </summary>
        void PrepSeeking()
        {
            OnAbortPlayback(EventArgs.Empty);
        }
        public void EnableSeeking()
        {
            OnAbortPlayback(EventArgs.Empty);
        }
        public void FrameForward()
        {
            PrepSeeking();
            if (Duration > 0 && Fps > 0)
            {
                // Example: Fps 25 gives a step of 0.04; with Duration 10 and Current 9.98 the
                // result is min(9.96, 10.02) = 9.96, so Current stays one frame before the end.
                decimal add = 1 / Fps;
                Current = Math.Min(Duration - add, Current + add);
            }
        }
        public void FrameBackward()
        {
            PrepSeeking();
            if (Duration > 0 && Fps > 0)
            {
                decimal sub = 1 / Fps;
                // Steps back one frame and stops at 0.
                Current = Math.Max(0, Current - sub);
            }
        }
        public void ToCutIn()
        {
            PrepSeeking();
            // Jumps only for an enabled clip, checked here as Duration and Fps both positive.
            if (Duration > 0 && Fps > 0)
            {
                Current = CutIn;
            }
        }
        public void ToCutOut()
        {
            PrepSeeking();
            if (Duration > 0 && Fps > 0)
            {
                Current = CutOut;
            }
        }
        #endregion
    }
}
