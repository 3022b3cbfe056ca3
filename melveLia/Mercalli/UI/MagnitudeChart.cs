/*
 * Keeps a rolling history of float samples and paints them as a scrolling filled curve inside a
 * rectangle of a MagnitudeChartControl. AddValue puts new values at index 0 of Items and trims the
 * list to fewer than 4000 entries beforehand. Collection events and property setters call
 * Invalidate, which asks the control to repaint only this chart's Bounds. PaintBackground draws
 * the gradient panel, horizontal scale lines, vertical time ticks and headline, and Paint draws
 * the clipped curve, its area and a gloss. Both need Control to be set, since they take the
 * rounded path, font and time offset from it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// ToolboxItem(false) keeps the component out of the designer toolbox, and
    /// ExpandableObjectConverter lets the property grid show it as an expandable node.
    /// </summary>
    [ToolboxItem(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class MagnitudeChart : Component
	{
        /// <summary>
        /// One sample of the chart; A is the raw value before PrintValue maps it to a vertical
        /// offset.
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Leaves A at 0.
            /// </summary>
            public Item()
            {
            }
            public Item(float a)
            {
                A = a;
            }
            public float A { get; set; }
        }
        /// <summary>
        /// Index 0 holds the newest sample; higher indices are older and are drawn further left.
        /// </summary>
        private TypedCollection<Item> mItems;
        #region Construction
        /// <summary>
        /// Subscribing to all three collection events means any change made through Items,
        /// including by outside code, repaints the chart.
        /// </summary>
        public MagnitudeChart()
        {
            mItems = new TypedCollection<Item>();
            mItems.Cleared += new EventHandler(mItems_Cleared);
            mItems.Inserted += new TypedHandler<Item>(mItems_Inserted);
            mItems.Removed += new TypedHandler<Item>(mItems_Removed);
        }
        /// <summary>
        /// Skipped while AddItem is trimming old entries, so a trim followed by an insert causes
        /// one repaint instead of many.
        /// </summary>
        private void mItems_Removed(Object sender, TypedCollectionEventArgs<Item> e)
        {
            if (DisableNotifyCount == 0)
                Invalidate();
        }
        private void mItems_Inserted(Object sender, TypedCollectionEventArgs<Item> e)
        {
            if (DisableNotifyCount == 0)
                Invalidate();
        }
        private void mItems_Cleared(Object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
                Invalidate();
        }
		#endregion
        /// <summary>
        /// Only drops the reference to the owning control; the control itself is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Control = null;
            }
            base.Dispose(disposing);
        }
        #region PropertyChanged
        /// <summary>
        /// Greater than zero while AddItem trims; the three collection handlers skip their repaint
        /// until it drops back to zero.
        /// </summary>
        private int DisableNotifyCount = 0;

        private EventHandler mPropertyChanged;
        /// <summary>
        /// Add and remove are marked Synchronized, so subscribers from several threads cannot lose
        /// each other's handlers.
        /// </summary>
        public event EventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mPropertyChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mPropertyChanged -= value; }
        }
        /// <summary>
        /// Raised only by LayoutWeight, Logarithmical, MagnitudeScale, Speed and NoniusSpeed; the
        /// colour, style, padding and headline setters only repaint.
        /// </summary>
        public virtual void OnPropertyChanged(EventArgs e)
        {
            if (mPropertyChanged != null)
            {
                mPropertyChanged(this, e);
            }
        }
		#endregion
		#region Internal
        /// <summary>
        /// Removes from the end until the count is below MaxItems, then inserts at the front. With
        /// 4000 items, index 3999 is removed once, leaving 3999, and the insert brings the count
        /// back to 4000.
        /// </summary>
        internal void AddItem(Item it)
        {
            // Suppression must wrap only the removals, so that the following Insert still triggers
            // the single repaint.
            DisableNotifyCount++;
            while (Items.Count >= MaxItems)
            {
                Items.RemoveAt(MaxItems - 1);
            }
            DisableNotifyCount--;

            Items.Insert(0, it);
        }
		#endregion
        /// <summary>
        /// Upper bound on stored samples; AddItem enforces it, but inserts made directly through
        /// Items are not trimmed.
        /// </summary>
        private int MaxItems = 4000;
		#region Control
        private MagnitudeChartControl mControl;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MagnitudeChartControl Control
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mControl; }
            set
            {
                // Compared as object references, so any overloaded equality on the control type is
                // not used.
                if ((object)mControl != (object)value)
                {
                    mControl = value;
                }
            }
        }
		#endregion
		#region Bounds
        /// <summary>
        /// The chart's whole rectangle in the control's client coordinates; it is used for
        /// invalidation, the rounded frame and, after padding, the drawing area.
        /// </summary>
        private Rectangle mBounds;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal Rectangle Bounds
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mBounds; }
            set { mBounds = value; }
        }
		#endregion
		#region LayoutWeight
        private float mLayoutWeight = 1.0F;
        [DefaultValue(typeof(float), "1")]
        [Category("Behavior")]
        [Description("Größe des Charts als Verhälnis")]
        [Browsable(true)]
        public float LayoutWeight
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mLayoutWeight; }
            // A weight change alters how the control divides space between charts, so it asks the
            // control to relayout rather than just repaint this chart.
            set
            {
                if (mLayoutWeight != value)
                {
                    mLayoutWeight = value;
                    if (Control != null)
                        Control.RelayoutCharts();
                    OnPropertyChanged(EventArgs.Empty);
                }
            }
        }
		#endregion
		#region Logarithmical
        private bool mLogarithmical = true;
        [DefaultValue(typeof(bool), "true")]
        [Category("Behavior")]
        [Description("Anzeige logarithmisch abstufen")]
        [Browsable(true)]
        public bool Logarithmical
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mLogarithmical; }
            // Switches PrintValue between a signed log10 compression and plain linear values.
            set
            {
                if (mLogarithmical != value)
                {
                    mLogarithmical = value;
                    Invalidate();
                    OnPropertyChanged(EventArgs.Empty);
                }
            }
        }
		#endregion
		#region MagnitudeScale
        private float mMagnitudeScale = 1.0F;
        [DefaultValue(typeof(float), "1")]
        [Category("Behavior")]
        [Browsable(true)]
        public float MagnitudeScale
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mMagnitudeScale; }
            // Final multiplier in PrintValue; a printed value of 1 reaches half the inner height
            // from the centre line.
            set
            {
                if (mMagnitudeScale != value)
                {
                    mMagnitudeScale = value;
                    Invalidate();
                    OnPropertyChanged(EventArgs.Empty);
                }
            }
        }
		#endregion
		#region Speed
        private float mSpeed = 2f;
        [DefaultValue(typeof(float), "2")]
        [Category("Behavior")]
        [Browsable(true)]
        public float Speed
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mSpeed; }
            // Horizontal distance in pixels between consecutive samples, also used to convert the
            // control's time offset into tick movement.
            set
            {
                if (mSpeed != value)
                {
                    mSpeed = value;
                    Invalidate();
                    OnPropertyChanged(EventArgs.Empty);
                }
            }
        }
		#endregion
		#region NoniusSpeed
        private float mNoniusSpeed = 12f;
        [DefaultValue(typeof(float), "12")]
        [Category("Behavior")]
        [Browsable(true)]
        public float NoniusSpeed
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mNoniusSpeed; }
            // Spacing in pixels between the vertical tick lines; DrawRulerNonius uses at least 1
            // so its loop always ends.
            set
            {
                if (mNoniusSpeed != value)
                {
                    mNoniusSpeed = value;
                    Invalidate();
                    OnPropertyChanged(EventArgs.Empty);
                }
            }
        }

		#endregion
		#region DotASize
        private float mDotASize = 1f;
        [DefaultValue(typeof(float), "1")]
        [Category("Behavior")]
        [Browsable(true)]
        public float DotASize
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDotASize; }
            set
            {
                // Used as the pen width of the curve line.
                if (mDotASize != value)
                {
                    mDotASize = value;
                    Invalidate();
                }
            }
        }

		#endregion
		#region DotAStyle
        private DashStyle mDotAStyle = DashStyle.Solid;
        [DefaultValue(typeof(DashStyle), "Solid")]
        [Category("Behavior")]
        [Browsable(true)]
        public DashStyle DotAStyle
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDotAStyle; }
            set
            {
                if (mDotAStyle != value)
                {
                    mDotAStyle = value;
                    Invalidate();
                }
            }
        }
		#endregion
		#region DotACap
        private DashCap mDotACap = DashCap.Round;
        [DefaultValue(typeof(DashCap), "Round")]
        [Category("Behavior")]
        [Browsable(true)]
        public DashCap DotACap
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDotACap; }
            set
            {
                if (mDotACap != value)
                {
                    mDotACap = value;
                    Invalidate();
                }
            }
        }

		#endregion
		#region DotAColor
        private Color mDotAColor = Color.Red;
        [DefaultValue(typeof(Color), "Red")]
        [Category("Behavior")]
        [Browsable(true)]
        public Color DotAColor
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDotAColor; }
            set
            {
                if (mDotAColor != value)
                {
                    mDotAColor = value;
                    Invalidate();
                }
            }
        }

		#endregion
		#region DotASmoothing
        private SmoothingMode mDotASmoothing = SmoothingMode.AntiAlias;
        [DefaultValue(typeof(SmoothingMode), "AntiAlias")]
        [Category("Behavior")]
        [Browsable(true)]
        public SmoothingMode DotASmoothing
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDotASmoothing; }
            set
            {
                if (mDotASmoothing != value)
                {
                    mDotASmoothing = value;
                    Invalidate();
                }
            }
        }
		#endregion
		#region DotAOpacity
        /// <summary>
        /// Multiplied by 255 to give the pen's alpha, so it must stay within 0 to 1; values outside
        /// make Color.FromArgb throw when the curve is drawn, and 0 skips the line entirely.
        /// </summary>
        private float mDotAOpacity = 1F;
        [DefaultValue(typeof(float), "1")]
        [Category("Behavior")]
        [Browsable(true)]
        public float DotAOpacity
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDotAOpacity; }
            set
            {
                if (mDotAOpacity != value)
                {
                    mDotAOpacity = value;
                    Invalidate();
                }
            }
        }

		#endregion
		#region AreaAColor
        private Color mAreaAColor = Color.Red;
        [DefaultValue(typeof(Color), "Red")]
        [Category("Behavior")]
        [Browsable(true)]
        public Color AreaAColor
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mAreaAColor; }
            set
            {
                if (mAreaAColor != value)
                {
                    mAreaAColor = value;
                    Invalidate();
                }
            }
        }

		#endregion
		#region AreaAOpacity
        /// <summary>
        /// Same 0 to 1 range as DotAOpacity, applied to the filled area between the curve and the
        /// centre line; 0 skips the fill.
        /// </summary>
        private float mAreaAOpacity = 0.3F;
        [DefaultValue(typeof(float), "0.3")]
        [Category("Behavior")]
        [Browsable(true)]
        public float AreaAOpacity
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mAreaAOpacity; }
            set
            {
                if (mAreaAOpacity != value)
                {
                    mAreaAOpacity = value;
                    Invalidate();
                }
            }
        }
		#endregion
		#region Padding
        /// <summary>
        /// Space between Bounds and the drawing area, in left, top, right, bottom order.
        /// </summary>
        private Padding mPadding = new Padding(4, 8, 4, 8);
        [Category("Behavior")]
        public Padding Padding
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPadding; }
            set
            {
                if (mPadding != value)
                {
                    mPadding = value;
                    Invalidate();
                }
            }
        }
		#endregion
		#region Text
        private string mHeadline;
        [Category("Behavior")]
        public string Headline
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mHeadline; }
            set
            {
                if (mHeadline != value)
                {
                    mHeadline = value;
                    Invalidate();
                }
            }
        }

		#endregion
		#region Items
        /// <summary>
        /// Content serialization lets the designer write the individual items rather than replace
        /// the collection object.
        /// </summary>
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TypedCollection<Item> Items
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mItems; }
        }
		#endregion
        /// <summary>
        /// Bounds shrunk by Padding. With Bounds (0, 0, 200, 100) and the default padding (4, 8, 4,
        /// 8) this gives (4, 8, 192, 84).
        /// </summary>
        Rectangle InnerBounds
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return new Rectangle(Bounds.Left + Padding.Left, Bounds.Top + Padding.Top, Bounds.Width - Padding.Horizontal, Bounds.Height - Padding.Vertical); }
        }
        public void AddValue(float a)
        {
            AddItem(new Item(a));
        }
        /// <summary>
        /// Repainting comes from the Cleared subscription; DisableNotifyCount is zero here, so the
        /// handler invalidates.
        /// </summary>
        public void ClearValues()
        {
            Items.Clear();
        }
		#region Invalidate
        /// <summary>
        /// Does nothing until a control is attached, so properties can be set beforehand without
        /// error.
        /// </summary>
        internal void Invalidate()
        {
            if (Control != null)
                Control.Invalidate(Bounds);
        }
		#endregion
		#region Paint
        /// <summary>
        /// Panel, scale lines and ticks are drawn first so that the curve from Paint lies on top of
        /// them.
        /// </summary>
        internal void PaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            using (GraphicsPath gp = Control.CreateRoundRectanglePath(e.Graphics, Bounds, 6))
            {
                DrawBackground(e.Graphics, Bounds, gp);
                DrawRulerScale(e.Graphics, InnerBounds);
                DrawRulerNonius(e.Graphics, InnerBounds);

                if (!string.IsNullOrEmpty(Headline))
                    DrawHeadline(e.Graphics, InnerBounds, Control.Font, Headline);
            }
        }

        internal void Paint(System.Windows.Forms.PaintEventArgs e)
        {
            using (GraphicsPath gp = Control.CreateRoundRectanglePath(e.Graphics, Bounds, 6))
            {
                // The clip keeps curve segments from spilling into the padding and the rounded
                // corners.
                e.Graphics.SetClip(InnerBounds);
                DrawCurve(e.Graphics, InnerBounds);
                // Cleared before the gloss so the gloss covers the whole rounded panel, not only
                // the inner area.
                e.Graphics.ResetClip();
                DrawGloss(e.Graphics, Bounds, gp, 0.3F, 0.05F, 30);
            }
        }

        /// <summary>
        /// Linear mode returns value times MagnitudeScale. Logarithmic mode uses log10(1 + |value|)
        /// with the original sign restored: -99 becomes -2, 0 stays 0, and 9 becomes 1.
        /// </summary>
        private float PrintValue(float value)
        {
            float old_value = value;
            if (Logarithmical)
            {
                // Adding 1 keeps the logarithm defined and non-negative for every input, including
                // zero.
                value = (float)Math.Log10(1 + Math.Abs(value));

                if (old_value < 0)
                    value = -value;
            }
            return value * MagnitudeScale;
        }
        #endregion

		#region DrawBackground
        private void DrawBackground(Graphics g, Rectangle bounds, GraphicsPath path)
        {
            Rectangle r = bounds;
            // An angle of 90 degrees runs the gradient from black at the top to dark grey at the
            // bottom.
            using (Brush b = new LinearGradientBrush(r, Color.FromArgb(0, 0, 0), Color.FromArgb(50, 50, 50), 90.0F))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(b, path);
            }
            using (Pen p = new Pen(Color.Black, 2f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(p, path);
            }
        }
		#endregion
		#region DrawGloss
        private void DrawGloss(Graphics g, Rectangle bounds, GraphicsPath path, float topOpacuty, float opacity, float angle)
        {
            // Bounds is a copy, so the caller's rectangle is not changed; the brush rectangle
            // extends one pixel above and below the chart bounds.
            bounds.Y -= 1;
            bounds.Height += 2;
            // Alphas are the two opacities times 255 and truncated; the call from Paint gives 76
            // at the start of the gradient and 12 at its end.
            using (Brush b = new LinearGradientBrush(bounds, Color.FromArgb((int)(topOpacuty * 255), Color.White), Color.FromArgb((int)(opacity * 255), Color.White), angle))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(b, path);
            }
        }
		#endregion
		#region CurveAPath
        /// <summary>
        /// Builds an open line path that starts at the right edge on the centre line. The path
        /// steps left Speed pixels per sample, so item 0 sits at the right edge, and it ends with a
        /// vertical drop back to the centre line. Filling it shades the area between curve and
        /// centre.
        /// </summary>
        private GraphicsPath CurveAPath(Rectangle bounds)
        {
            int cy = bounds.Y + bounds.Height / 2;

            GraphicsPath path = new GraphicsPath();

            // Half the inner height, so a printed value of ±1 moves a point from the centre to the
            // top or bottom edge.
            float yScale = 0.5F * bounds.Height;
            float old_x = bounds.Right;
            float old_y = cy;

            for (int n = 0; n < Items.Count; n++)
            {
                float x = (bounds.Right) - n * Speed;
                float y = cy + PrintValue(Items[n].A) * (yScale);
                // With Speed 2 and a width of 300, samples 0 through 150 are drawn and sample 151
                // stops the loop, so older samples are kept but not shown.
                if (x < bounds.Left)
                    break;
                path.AddLine(old_x, old_y, x, y);
                old_x = x;
                old_y = y;
            }
            // With no items, this closing segment is the only one and has zero length from (Right,
            // cy) to itself.
            path.AddLine(old_x, old_y, old_x, cy);
            return path;
        }
		#endregion
		#region DrawCurve
        private void DrawCurve(Graphics g, Rectangle bounds)
        {
            using (GraphicsPath path = CurveAPath(bounds))
            {
                if (DotAOpacity > 0)
                {
                    using (Pen pen = new Pen(Color.FromArgb((int)(255f * DotAOpacity), DotAColor), DotASize))
                    {
                        // Only the line uses the configurable smoothing; the fill that follows
                        // reuses whatever mode is then set.
                        g.SmoothingMode = DotASmoothing;
                        pen.DashStyle = DotAStyle;
                        pen.DashCap = DotACap;
                        g.DrawPath(pen, path);
                    }
                }
                if (AreaAOpacity > 0)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb((int)(255f * AreaAOpacity), AreaAColor)))
                    {
                        // FillPath closes the open figure itself, which joins the final drop back
                        // to the centre line with the starting point on the right edge.
                        g.FillPath(brush, path);
                    }
                }
            }
        }
		#endregion
		#region DrawRulerScale
        /// <summary>
        /// Dotted lines every 8 pixels mirrored above and below the centre; starting from the full
        /// height guarantees the grid reaches both edges.
        /// </summary>
        private void DrawRulerScale(Graphics g, Rectangle bounds)
        {
            int cy = bounds.Y + bounds.Height / 2;
            g.SmoothingMode = SmoothingMode.HighSpeed;

            using (Pen p = new Pen(Color.FromArgb(60, Color.Silver)))
            {
                p.DashStyle = DashStyle.Dot;
                for (int n = bounds.Height; n >= 0; n -= 8)
                {
                    int y1 = cy + n;
                    int y2 = cy - n;
                    // Strict comparisons leave out lines lying exactly on the top or bottom edge;
                    // at n equal to 0 the centre line is drawn by both branches.
                    if (y1 < bounds.Bottom)
                        g.DrawLine(p, bounds.Left, y1, bounds.Right, y1);
                    if (y2 > bounds.Top)
                        g.DrawLine(p, bounds.Left, y2, bounds.Right, y2);
                }
            }
        }
		#endregion
		#region DrawRulerNonius
        /// <summary>
        /// Vertical tick lines that scroll with the control's TimeOffset. The time is turned into
        /// pixels with Speed and reduced modulo the inner width, so the pattern repeats every
        /// width.
        /// </summary>
        private void DrawRulerNonius(Graphics g, Rectangle bounds)
        {
            decimal timeA = (-Control.TimeOffset);
            decimal timeB = (timeA * (decimal)Speed);
            // Floored modulo in decimal, so the result lies in [0, width) even for negative times.
            // Example: TimeOffset -10, Speed 2, width 300 gives timeB 20 and newOffset 20. A zero
            // inner width makes the decimal division throw.
            float newOffset = (float)(timeB - Math.Floor(timeB / bounds.Width) * bounds.Width);

            float FSpeed = Math.Max(1, NoniusSpeed);

            float nn = newOffset;
            // Since newOffset is always below the width, this always adds it, so drawing starts
            // between one and two widths right of Left and ticks cover the whole area.
            if (nn < bounds.Width)
                nn += bounds.Width;

            g.SmoothingMode = SmoothingMode.HighSpeed;

            using (Pen pen1 = new Pen(Color.FromArgb(40, Color.Silver)), pen2 = new Pen(Color.FromArgb(70, Color.Silver)))
            {
                // Continuing the example with NoniusSpeed 12, ticks fall at Left + 320, 308, 296
                // and so on until x passes Left.
                for (float x = bounds.Left + nn; x >= bounds.Left; x -= FSpeed)
                {
                    int n = 1;
                    g.DrawLine(n % 5 == 0 ? pen2 : pen1, x, bounds.Top, x, bounds.Bottom);
                }
            }
        }
		#endregion
		#region DrawHeadline
        private void DrawHeadline(Graphics g, Rectangle bounds, Font fnt, string name)
        {
            using (Brush brush = new SolidBrush(Color.Silver))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Offset of 2 and 1 pixels from the padded corner, drawn in silver at the top left
                // over the background.
                g.DrawString(name, fnt, brush, bounds.X + 2, bounds.Y + 1);
            }
        }
		#endregion
	}
}
