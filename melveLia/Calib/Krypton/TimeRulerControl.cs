using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// The time line of the linked media property: its range with the cut-in and cut-out bobs and
    /// the needle at the media time. Dragging a bob moves that cut, clicking or dragging elsewhere
    /// moves the media time.
    /// </summary>
    public class TimeRulerControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Pixel margin at each end; times map onto ClientSize.Width - 2 * Pad.
        /// </summary>
        private const int Pad = 8;
        private bool Initialized = true;
        private MediaPropertyComponent mMediaProperty;
        private Point mNeedleKnobOffset;
        private TimeRulerBobItem mDragBob;
        private bool mDragNeedle;

        public TimeRulerControl()
        {
            // Positions depend on the width, so the ruler repaints fully on resize,
            // double-buffered to avoid flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            CutIn = new TimeRulerBobItem(TimeRulerBobItem.RulerBobType.CutIn);
            CutOut = new TimeRulerBobItem(TimeRulerBobItem.RulerBobType.CutOut);
            CutIn.Ruler = this;
            CutOut.Ruler = this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MediaProperty = null;
                // The ruler creates the bobs and so disposes them.
                CutIn.Dispose();
                CutOut.Dispose();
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
            UpdateBobs();
        }

        [Browsable(false)]
        public TimeRulerBobItem CutIn { get; private set; }

        [Browsable(false)]
        public TimeRulerBobItem CutOut { get; private set; }

        /// <summary>
        /// Where the needle's knob is drawn, relative to the needle's top.
        /// </summary>
        [Category("Appearance"), DefaultValue(typeof(Point), "0;0")]
        public Point NeedleKnobOffset
        {
            [DebuggerStepThrough]
            get { return mNeedleKnobOffset; }
            set
            {
                mNeedleKnobOffset = value;
                Invalidate();
            }
        }

        [Category("Linking")]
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
                        mMediaProperty.MediaTimeChanged -= MediaProperty_Changed;
                        mMediaProperty.MediaRangeChanged -= MediaProperty_Changed;
                        mMediaProperty.OnlineChanged -= MediaProperty_Changed;
                    }
                    mMediaProperty = value;
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged += MediaProperty_Changed;
                        mMediaProperty.MediaRangeChanged += MediaProperty_Changed;
                        mMediaProperty.OnlineChanged += MediaProperty_Changed;
                    }
                    if (Initialized) UpdateBobs();
                }
            }
        }

        /// <summary>
        /// Repaints the ruler; the bobs call it when they change.
        /// </summary>
        public new void Update()
        {
            Invalidate();
        }

        private bool Online
        {
            // A zero duration counts as offline, because TimeToX divides by it.
            get { return MediaProperty != null && MediaProperty.Online && MediaProperty.MediaDuration > 0; }
        }

        private void MediaProperty_Changed(object sender, EventArgs e)
        {
            if (Initialized && !DesignMode) UpdateBobs();
        }

        private void UpdateBobs()
        {
            // While offline the bobs keep their last times.
            if (Online)
            {
                CutIn.Time = MediaProperty.MediaCutInTime;
                CutOut.Time = MediaProperty.MediaCutOutTime;
            }
            Invalidate();
        }

        /// <summary>
        /// The x position of a media time, and the media time of an x position.
        /// </summary>
        public float TimeToX(double time)
        {
            // With start 10, duration 20 and width 216, time 20 maps to 8 + 10 / 20 * 200 = 108.
            double start = MediaProperty.MediaStartTimeCode.Time;
            return (float)(Pad + (time - start) / MediaProperty.MediaDuration * (ClientSize.Width - 2 * Pad));
        }

        public double XToTime(int x)
        {
            double start = MediaProperty.MediaStartTimeCode.Time;
            // Max(1, ...) avoids dividing by zero when the width is 16 or less. With the numbers
            // above, x 108 gives 10 + 100 * 20 / 200 = 20. The result is clamped to start through
            // start + duration.
            double t = start + (x - Pad) * MediaProperty.MediaDuration / Math.Max(1, ClientSize.Width - 2 * Pad);
            return Math.Max(start, Math.Min(start + MediaProperty.MediaDuration, t));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.FromArgb(64, 64, 64));
            int bottom = ClientSize.Height - 1;
            using (Pen tick = new Pen(Color.Silver))
            {
                // Eleven ticks at tenths of the width; those at 0, 5 and 10 are longer.
                for (int i = 0; i <= 10; i++)
                {
                    float x = Pad + i * (ClientSize.Width - 2 * Pad) / 10f;
                    g.DrawLine(tick, x, bottom, x, bottom - (i % 5 == 0 ? 10 : 5));
                }
            }
            // The ticks are drawn even when offline, and nothing else is.
            if (!Online) return;
            float cutIn = TimeToX(CutIn.Time), cutOut = TimeToX(CutOut.Time);
            using (Brush range = new SolidBrush(Color.FromArgb(80, Color.SkyBlue)))
                g.FillRectangle(range, cutIn, 0, cutOut - cutIn, bottom);
            PaintBob(g, CutIn, cutIn);
            PaintBob(g, CutOut, cutOut);
            float needle = TimeToX(MediaProperty.MediaTime);
            g.DrawLine(Pens.Red, needle, 0, needle, bottom);
            // An 8-pixel knob centred on the needle, shifted by NeedleKnobOffset.
            g.FillEllipse(Brushes.Red, needle - 4 + NeedleKnobOffset.X, NeedleKnobOffset.Y, 8, 8);
        }

        private void PaintBob(Graphics g, TimeRulerBobItem bob, float x)
        {
            if (!bob.Visible) return;
            // The bob being dragged gets its highlighted image.
            Image image = bob.GetImage(bob == mDragBob, false);
            if (image != null)
            {
                g.DrawImage(image, x - image.Width / 2 + bob.ImageOffset.X, bob.ImageOffset.Y);
                return;
            }
            // Without an image the bob is an upward triangle a third of the height tall on the
            // bottom edge, grey when disabled.
            int h = ClientSize.Height / 3;
            using (Brush b = new SolidBrush(bob.Enabled ? bob.NormalColor : Color.Gray))
                g.FillPolygon(b, new PointF[] { new PointF(x, ClientSize.Height - 1 - h), new PointF(x - h / 2f, ClientSize.Height - 1), new PointF(x + h / 2f, ClientSize.Height - 1) });
        }

        /// <summary>
        /// The editable bob within a few pixels of x, the nearer one first.
        /// </summary>
        private TimeRulerBobItem BobAt(int x)
        {
            TimeRulerBobItem found = null;
            // The hit radius is 6 pixels; with "<=" a tie goes to CutOut, which is checked last.
            float best = 6;
            foreach (TimeRulerBobItem bob in new TimeRulerBobItem[] { CutIn, CutOut })
            {
                float d = Math.Abs(TimeToX(bob.Time) - x);
                if (bob.Editable && d <= best)
                {
                    best = d;
                    found = bob;
                }
            }
            return found;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Online || e.Button != MouseButtons.Left) return;
            mDragBob = BobAt(e.X);
            // A press that hits no bob drags the needle.
            mDragNeedle = mDragBob == null;
            // The press itself already moves the target, so a click without a move still takes
            // effect.
            Drag(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Online && (mDragBob != null || mDragNeedle)) Drag(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release anywhere ends the drag, and the repaint drops the bob's highlight.
            mDragBob = null;
            mDragNeedle = false;
            Invalidate();
        }

        private void Drag(int x)
        {
            double time = XToTime(x);
            // Each cut is clamped against the other, so the cut-in never passes the cut-out.
            if (mDragBob == CutIn && mDragBob != null)
                MediaProperty.MediaCutInTime = Math.Min(time, MediaProperty.MediaCutOutTime);
            else if (mDragBob == CutOut && mDragBob != null)
                MediaProperty.MediaCutOutTime = Math.Max(time, MediaProperty.MediaCutInTime);
            else
                MediaProperty.MediaTime = time;
        }
    }
}
