using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// A round gauge: a dial from MinValue to MaxValue over three quarters of a circle, a needle at
    /// Value, a mark at RecommendedValue, the unit text below the hub, and a gloss over the upper
    /// half. A new value moves the needle only when it differs by more than ThresholdPercent of
    /// the range, so the needle does not tremble.
    /// </summary>
    public class TachometerControl : Control
    {
        private const float StartAngle = 135f, SweepAngle = 270f;
        private float mMinValue, mMaxValue = 100f, mValue, mRecommendedValue, mThresholdPercent, mGlossiness = 40f;
        private Color mDialColor = Color.Lavender;
        private string mDialText = "";

        public TachometerControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        [DefaultValue(0f)]
        public float MinValue { get { return mMinValue; } set { mMinValue = value; Invalidate(); } }

        [DefaultValue(100f)]
        public float MaxValue { get { return mMaxValue; } set { mMaxValue = value; Invalidate(); } }

        public float Value
        {
            get { return mValue; }
            set
            {
                if (Math.Abs(value - mValue) > (mMaxValue - mMinValue) * mThresholdPercent / 100f || value == mMinValue)
                {
                    mValue = value;
                    Invalidate();
                }
            }
        }

        public float RecommendedValue { get { return mRecommendedValue; } set { mRecommendedValue = value; Invalidate(); } }

        /// <summary>The share of the range (in percent) a value must change by to move the needle.</summary>
        [DefaultValue(0f)]
        public float ThresholdPercent { get { return mThresholdPercent; } set { mThresholdPercent = Math.Max(0, value); } }

        /// <summary>Opacity of the gloss in percent.</summary>
        [DefaultValue(40f)]
        public float Glossiness { get { return mGlossiness; } set { mGlossiness = Math.Max(0, Math.Min(100, value)); Invalidate(); } }

        public Color DialColor { get { return mDialColor; } set { mDialColor = value; Invalidate(); } }

        [DefaultValue("")]
        public string DialText { get { return mDialText; } set { mDialText = value ?? ""; Invalidate(); } }

        /// <summary>The angle of a value on the dial in degrees, clamped to the dial's ends.</summary>
        public float ValueToAngle(float value)
        {
            float range = mMaxValue - mMinValue;
            float f = range <= 0 ? 0 : Math.Max(0, Math.Min(1, (value - mMinValue) / range));
            return StartAngle + f * SweepAngle;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(ClientSize.Width, ClientSize.Height) - 4;
            if (size <= 10)
                return;
            RectangleF dial = new RectangleF((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);
            PointF hub = new PointF(dial.X + size / 2, dial.Y + size / 2);
            using (SolidBrush brush = new SolidBrush(mDialColor))
                g.FillEllipse(brush, dial);
            using (Pen pen = new Pen(ForeColor, 2))
            {
                g.DrawEllipse(pen, dial);
                for (int i = 0; i <= 10; i++)
                {
                    float a = (StartAngle + i * SweepAngle / 10) * (float)Math.PI / 180;
                    g.DrawLine(pen, Polar(hub, size * 0.42f, a), Polar(hub, size * 0.47f, a));
                }
            }
            using (Pen mark = new Pen(Color.Green, 4))
            {
                float a = ValueToAngle(mRecommendedValue) * (float)Math.PI / 180;
                g.DrawLine(mark, Polar(hub, size * 0.36f, a), Polar(hub, size * 0.47f, a));
            }
            using (Pen needle = new Pen(Color.Red, 3))
            {
                float a = ValueToAngle(mValue) * (float)Math.PI / 180;
                g.DrawLine(needle, hub, Polar(hub, size * 0.4f, a));
            }
            using (SolidBrush text = new SolidBrush(ForeColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                g.DrawString(mValue.ToString("0"), Font, text, hub.X, hub.Y + size * 0.12f, center);
                g.DrawString(mDialText, Font, text, hub.X, hub.Y + size * 0.22f, center);
            }
            RectangleF gloss = new RectangleF(dial.X + size * 0.1f, dial.Y + size * 0.03f, size * 0.8f, size * 0.45f);
            using (LinearGradientBrush brush = new LinearGradientBrush(gloss, Color.FromArgb((int)(mGlossiness * 2.55f), Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical))
                g.FillEllipse(brush, gloss);
        }

        private static PointF Polar(PointF center, float radius, float angle)
        {
            return new PointF(center.X + radius * (float)Math.Cos(angle), center.Y + radius * (float)Math.Sin(angle));
        }
    }
}
