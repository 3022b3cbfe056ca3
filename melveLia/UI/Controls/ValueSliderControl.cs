using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.UI.Controls
{
    /// <summary>
    /// A slider for a decimal value between Minimum and Maximum: a track (filled up to the value),
    /// ticks, a button at the value that the mouse drags, a label and the texts of its shapes.
    /// Clicking the track jumps to the place clicked; the arrow keys and the wheel step by
    /// SmallChange, page keys by LargeChange. ValueChanged tells of every change of the value.
    /// </summary>
    public class ValueSliderControl : Control
    {
        public enum AnimateSpeed { Slowest, Slow, Medium, Fast, Fastest }
        public enum ButtonType { None, Invisible, Rounded, Rectangle, RoundSlider, Parallelogram, Line, Position, CircularBar, PictureReversLeft }
        public enum FlyOutStyle { None, Disabled, Basic, Value, Bubble, AutoHide, Both, Opacity, ValueLeftButtonRight }
        public enum TickMode { None, Continuous, Periodic, Top_Left, Both, WithMinMax }
        public enum TrackType { Default, Normal, Standard, Flat, Enabled, Fader, DataTrack, ProgressLinear, SolidTrackWithBorders, ValueTrack }

        public delegate void ValueChangedDelegate(object sender, EventArgs e);

        /// <summary>
        /// Defaults: range 0 to 100, value 0, arrows and wheel step 1, page keys step 10.
        /// </summary>
        private decimal mMinimum, mMaximum = 100, mValue, mSmallChange = 1, mLargeChange = 10;
        private Orientation mOrientation = Orientation.Horizontal;
        private ButtonType mButtonStyle = ButtonType.Rounded;
        private TickMode mTickType = TickMode.None;
        private bool mDragging, mHover;
        private string mLabelText;
        private readonly ShapeCollection mShapes;

        public ValueSliderControl()
        {
            // Selectable lets Focus() in OnMouseDown take the keys. ResizeRedraw repaints on
            // resize, which TrackBounds depends on. The double-buffering flags keep the many fills
            // in OnPaint from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            mShapes = new ShapeCollection(this);
            ButtonSize = new Size(20, 12);
            ButtonColor = Color.FromArgb(160, Color.Black);
            ButtonBorderColor = Color.Black;
            ButtonAccentColor = Color.FromArgb(128, 64, 64, 64);
            TickColor = Color.FromArgb(64, 64, 64);
            TrackBorderColor = Color.FromArgb(160, Color.White);
            TrackFillColor = Color.Transparent;
            TrackProgressColor = Color.FromArgb(5, 101, 188);
            TrackShadowColor = Color.DarkGray;
            TrackDepth = 5;
            AnimationSize = 0.2f;
            AnimationSpeed = AnimateSpeed.Medium;
            // FlyOutFont takes the font of this moment, and a later change of Font doesn't reach
            // it. A null FlyOutFont falls back to Font when painting.
            FlyOutFont = Font;
        }

        public event ValueChangedDelegate ValueChanged;

        #region Value
        /// <summary>
        /// Raising Minimum above Maximum pulls Maximum along, so Minimum &lt;= Maximum holds. Value
        /// is then clamped again, and ValueChanged is raised if that moved it.
        /// </summary>
        public decimal Minimum { get { return mMinimum; } set { mMinimum = value; if (mMaximum < value) mMaximum = value; Value = mValue; Invalidate(); } }
        /// <summary>
        /// Lowering Maximum below Minimum pulls Minimum along, and the value is clamped again as
        /// with Minimum.
        /// </summary>
        public decimal Maximum { get { return mMaximum; } set { mMaximum = value; if (mMinimum > value) mMinimum = value; Value = mValue; Invalidate(); } }
        /// <summary>
        /// Neither step is checked: zero makes the keys and wheel do nothing, and a negative step
        /// reverses them.
        /// </summary>
        public decimal SmallChange { get { return mSmallChange; } set { mSmallChange = value; } }
        public decimal LargeChange { get { return mLargeChange; } set { mLargeChange = value; } }

        /// <summary>Kept between Minimum and Maximum.</summary>
        public decimal Value
        {
            get { return mValue; }
            set
            {
                // Clamp first: with 0 to 100, setting 130 gives 100. ValueChanged is raised only
                // when the clamped value differs, so setting the current value, or one clamped to
                // it, is silent.
                decimal v = Math.Max(mMinimum, Math.Min(mMaximum, value));
                if (v != mValue)
                {
                    // The field is set before the event, so a handler reading Value sees the new
                    // one, and a handler setting the same value again doesn't recurse.
                    mValue = v;
                    Invalidate();
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Look
        public Orientation Orientation { get { return mOrientation; } set { mOrientation = value; Invalidate(); } }
        public ButtonType ButtonStyle { get { return mButtonStyle; } set { mButtonStyle = value; Invalidate(); } }
        /// <summary>
        /// These setters don't repaint. ButtonSize also moves the ends of the track.
        /// </summary>
        public Size ButtonSize { get; set; }
        public Color ButtonColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public Color ButtonAccentColor { get; set; }
        public uint ButtonCornerRadius { get; set; }
        /// <summary>Draws the button only while the mouse is over the slider.</summary>
        public bool ShowButtonOnHover { get; set; }
        public TickMode TickType { get { return mTickType; } set { mTickType = value; Invalidate(); } }
        public TickStyle TickStyle { get; set; }
        public Color TickColor { get; set; }
        public TrackType TrackStyle { get; set; }
        public int TrackDepth { get; set; }
        public Color TrackBorderColor { get; set; }
        public Color TrackFillColor { get; set; }
        public Color TrackProgressColor { get; set; }
        public bool TrackShadow { get; set; }
        public Color TrackShadowColor { get; set; }
        public Image BackGroundImage { get; set; }
        /// <summary>How the value is shown beside the button while it is dragged (None, Disabled: not shown).</summary>
        public FlyOutStyle SliderFlyOut { get; set; }
        public Font FlyOutFont { get; set; }
        public bool Animated { get; set; }
        public AnimateSpeed AnimationSpeed { get; set; }
        public float AnimationSize { get; set; }
        public bool SmoothScrolling { get; set; }
        public string LabelText { get { return mLabelText; } set { mLabelText = value; Invalidate(); } }
        public Point LabelTextLocation { get; set; }

        /// <summary>
        /// The designer writes the shapes into the existing collection, which has no setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ShapeCollection Shapes { get { return mShapes; } }
        #endregion

        /// <summary>The texts drawn over the slider; each added shape belongs to it.</summary>
        public class ShapeCollection : List<ValueSliderShape>
        {
            private readonly ValueSliderControl mOwner;
            internal ShapeCollection(ValueSliderControl owner) { mOwner = owner; }

            /// <summary>
            /// Hides List.Add. Only calls through a ShapeCollection reference tie the shape to this
            /// control and repaint. Calls through List&lt;ValueSliderShape&gt; or IList, Insert and
            /// the indexer skip both.
            /// </summary>
            public new void Add(ValueSliderShape shape) { shape.Control = mOwner; base.Add(shape); mOwner.Invalidate(); }

            public new void AddRange(IEnumerable<ValueSliderShape> shapes)
            {
                // Each shape goes through Add, so each gets its owner.
                foreach (ValueSliderShape s in shapes) Add(s);
            }
        }

        #region Geometry
        /// <summary>The track: across the middle, inset by half a button at both ends.</summary>
        private Rectangle TrackBounds
        {
            get
            {
                // Depth and length are at least 1 pixel, so ValueAt never divides by zero, even
                // when the control is narrower than the button. Example: width 200 with a button
                // 20 wide gives a track from x 10, 180 long.
                int depth = Math.Max(1, TrackDepth);
                if (mOrientation == Orientation.Horizontal)
                    return new Rectangle(ButtonSize.Width / 2, (ClientSize.Height - depth) / 2, Math.Max(1, ClientSize.Width - ButtonSize.Width), depth);
                return new Rectangle((ClientSize.Width - depth) / 2, ButtonSize.Height / 2, depth, Math.Max(1, ClientSize.Height - ButtonSize.Height));
            }
        }

        /// <summary>The value at a point of the slider (the bottom of a vertical one is the minimum).</summary>
        public decimal ValueAt(Point p)
        {
            Rectangle t = TrackBounds;
            decimal f = mOrientation == Orientation.Horizontal
                ? (decimal)(p.X - t.Left) / t.Width
                : (decimal)(t.Bottom - p.Y) / t.Height;
            // Points past either end give Minimum or Maximum, so a drag beyond the track stops at
            // the ends.
            f = Math.Max(0, Math.Min(1, f));
            // Example: a track from x 10, 180 long, range 0 to 100: x 100 gives f 0.5 and value
            // 50.
            return mMinimum + f * (mMaximum - mMinimum);
        }

        private Point PositionOf(decimal value)
        {
            Rectangle t = TrackBounds;
            decimal range = mMaximum - mMinimum;
            // An empty range puts the button at the minimum end instead of dividing by zero.
            float f = range == 0 ? 0 : (float)((value - mMinimum) / range);
            // Vertical positions count up from the bottom, mirroring ValueAt.
            return mOrientation == Orientation.Horizontal
                ? new Point(t.Left + (int)(f * t.Width), t.Top + t.Height / 2)
                : new Point(t.Left + t.Width / 2, t.Bottom - (int)(f * t.Height));
        }
        #endregion

        #region Input
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            // Focus, so the keys that follow reach OnKeyDown.
            Focus();
            mDragging = true;
            // A click jumps straight to the point, and the drag continues from there.
            Value = ValueAt(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mDragging)
                Value = ValueAt(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button's release ends the drag. The repaint drops the flyout and, with
            // ShowButtonOnHover, possibly the button.
            mDragging = false;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); mHover = true; Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); mHover = false; Invalidate(); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One step per wheel message, whatever its size: a delta of -240 still lowers the
            // value by one SmallChange only.
            Value += Math.Sign(e.Delta) * mSmallChange;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Modifiers are masked off. Without this, the arrows would be taken to move the focus
            // and never reach OnKeyDown.
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                // Down lowers the value, matching a vertical slider whose bottom is the minimum.
                case Keys.Left: case Keys.Down: Value -= mSmallChange; break;
                case Keys.Right: case Keys.Up: Value += mSmallChange; break;
                case Keys.PageDown: Value -= mLargeChange; break;
                case Keys.PageUp: Value += mLargeChange; break;
                case Keys.Home: Value = mMinimum; break;
                case Keys.End: Value = mMaximum; break;
            }
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (BackGroundImage != null)
                g.DrawImage(BackGroundImage, ClientRectangle);
            // Order matters: each layer paints over the one before it, and the button comes last,
            // on top.
            Rectangle track = TrackBounds;
            Point at = PositionOf(mValue);
            if (TrackShadow)
                using (SolidBrush shadow = new SolidBrush(TrackShadowColor))
                    g.FillRectangle(shadow, new Rectangle(track.X + 1, track.Y + 1, track.Width, track.Height));
            using (SolidBrush fill = new SolidBrush(TrackFillColor))
                g.FillRectangle(fill, track);
            // Filled from the minimum end to the button centre. At the minimum it is zero wide or
            // tall.
            Rectangle progress = mOrientation == Orientation.Horizontal
                ? Rectangle.FromLTRB(track.Left, track.Top, at.X, track.Bottom)
                : Rectangle.FromLTRB(track.Left, at.Y, track.Right, track.Bottom);
            using (SolidBrush brush = new SolidBrush(Enabled ? TrackProgressColor : SystemColors.GrayText))
                g.FillRectangle(brush, progress);
            using (Pen border = new Pen(TrackBorderColor))
                g.DrawRectangle(border, track);
            if (mTickType != TickMode.None)
                using (Pen tick = new Pen(TickColor))
                    for (int i = 0; i <= 10; i++)
                    {
                        // Example: a range of 0 to 100 gives ticks at 0, 10, ... 100.
                        Point p = PositionOf(mMinimum + (mMaximum - mMinimum) * i / 10);
                        if (mOrientation == Orientation.Horizontal)
                            g.DrawLine(tick, p.X, track.Top - 4, p.X, track.Top - 1);
                        else
                            g.DrawLine(tick, track.Left - 4, p.Y, track.Left - 1, p.Y);
                    }
            using (SolidBrush text = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                if (!string.IsNullOrEmpty(mLabelText))
                    g.DrawString(mLabelText, Font, text, LabelTextLocation);
                foreach (ValueSliderShape shape in mShapes)
                    if (shape.Visible && !string.IsNullOrEmpty(shape.Text1))
                        using (SolidBrush sb = new SolidBrush(shape.ForeColor))
                            g.DrawString(shape.Text1, Font, sb, shape.TextOrigin(ClientSize.Width, g.MeasureString(shape.Text1, Font).Width));
                // The flyout shows only while dragging, with at most two decimals: 3.456 shows as
                // 3.46, 12.5 as 12.5.
                if (mDragging && SliderFlyOut != FlyOutStyle.None && SliderFlyOut != FlyOutStyle.Disabled)
                    g.DrawString(mValue.ToString("0.##"), FlyOutFont ?? Font, text, at.X + ButtonSize.Width / 2 + 2, Math.Max(0, at.Y - ButtonSize.Height));
            }
            // While dragging, the button stays even with ShowButtonOnHover set and the mouse
            // outside.
            if (mButtonStyle == ButtonType.None || mButtonStyle == ButtonType.Invisible || (ShowButtonOnHover && !mHover && !mDragging))
                return;
            // Centred on the value's point, so it reaches half a button beyond the track; this is
            // why the track is inset by half a button.
            Rectangle button = new Rectangle(at.X - ButtonSize.Width / 2, at.Y - ButtonSize.Height / 2, ButtonSize.Width, ButtonSize.Height);
            using (SolidBrush brush = new SolidBrush(ButtonColor))
            using (Pen pen = new Pen(ButtonBorderColor))
            {
                g.FillRectangle(brush, button);
                g.DrawRectangle(pen, button);
            }
        }
        #endregion
    }
}
