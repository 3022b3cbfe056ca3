using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace melveLia.UI.FacileCanvas
{
    public enum KnobType
    {
        /// <summary>
        /// Draw a circular outline.
        /// </summary>
        Cycle,
        /// <summary>
        /// Draw circular a filled with a background color and an outline.
        /// </summary>
        CycleFilled,
        /// <summary>
        /// Draw a rectangular outline.
        /// </summary>
        Rectangle,
        /// <summary>
        /// Draw a rectangular filled with a background color and an outline.
        /// </summary>
        RectangleFilled,
        /// <summary>
        /// Draw nothing.
        /// </summary>
        None,
        /// <summary>
        /// Draw a circle filled with the background color and an outline.
        /// </summary>
        Circle,
        /// <summary>
        /// Draw a filled circle with an outline and a cross in it.
        /// </summary>
        CircleX,
        /// <summary>
        /// Draw a rhombus filled with the background color and an outline.
        /// </summary>
        Rhombus,
    }
}

namespace melveLia.UI.FacileCanvas.Painters
{
	/// <summary>
	/// Paint a rectangle, circle, etc.
	/// </summary>
	public class KnobPainter : Painter
	{
        private KnobType mDesign;
        private StylePack mStyle;
        private float mOutlineSize;
        private DashStyle mOutlineDashStyle = DashStyle.Custom;

        /// <summary>
        /// Initialize with a specific style.
        /// </summary>
        /// <param name="style"></param>
        public KnobPainter(StylePack style)
        {
            mStyle = style;
        }
        /// <summary>
        /// Initialize with a default design ( StyleA() ).
        /// </summary>
        public KnobPainter()
            : this(StylePack.StyleA())
        {
        }

        /// <summary>
        /// Get or set the knob design type.
        /// </summary>
        public KnobType Knob
        {
            get { return mDesign; }
            set { mDesign = value; }
        }

        /// <summary>
        /// Get or set the style to use.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StylePack Style
        {
            get { return mStyle; }
            set { mStyle = value; }
        }

        /// <summary>
        /// Get or set an explicit outline size for this painter.  If this 
        /// value is 0, then the <see cref="melveLia.UI.FacileCanvas.DesignParam.OutlineSize"/>
        /// design param is queried to determine the size of the outline.
        /// </summary>
        public float OutlineSize
        {
            get { return mOutlineSize; }
            set { mOutlineSize = value; }
        }

        /// <summary>
        /// Get or set the dash style to use when drawing the outline of this painter. If this 
        /// value is <see cref="DashStyle.Custom"/>(default), then the the
        /// <see cref="melveLia.UI.FacileCanvas.DesignParam.OutlineDashStyle"/>
        /// design param is queried to determine the dash style of the outline.
        /// </summary>
        public DashStyle OutlineDashStyle
        {
            get { return mOutlineDashStyle; }
            set { mOutlineDashStyle = value; }
        }

		/// <summary>
		/// Resolves the outline settings from the gadget's current state, then paints by knob
		/// design. A painter value of 0 or less for outline size and DashStyle.Custom for dash
		/// style both defer to the style pack.
		/// </summary>
		public override void Paint(PaintArgs args)
		{
            RectangleF rect = args.ViewPaintBounds;
            Color color = Style.OutlineColor(args.Gadget);
            float outlineSize = this.OutlineSize <= 0 ? Style.OutlineSize(args.Gadget) : this.OutlineSize;
            DashStyle outlineDashStyle = this.OutlineDashStyle == DashStyle.Custom ? Style.OutlineDashStyle(args.Gadget) : this.OutlineDashStyle;
            // A state design may also report zero or a negative size, so this clamps the final pen
            // width to at least one pixel.
            if (outlineSize <= 0) outlineSize = 1;
            switch (Knob)
            {
                case KnobType.Cycle:
                    DrawCycleOutline(args.Graphics, rect, color, outlineSize, outlineDashStyle);
                    break;
                // The fill is painted before the outline so that the outline stays visible on top
                // of it.
                case KnobType.CycleFilled:
                    DrawCycleFill(args.Graphics, rect, Style.BackgroundColor(args.Gadget));
                    DrawCycleOutline(args.Graphics, rect, color, outlineSize, outlineDashStyle);
                    break;
                case KnobType.Rectangle:
                    DrawRectangleOutline(args.Graphics, rect, color, outlineSize, outlineDashStyle);
                    break;
                case KnobType.RectangleFilled:
                    DrawRectangleFill(args.Graphics, rect, Style.BackgroundColor(args.Gadget));
                    DrawRectangleOutline(args.Graphics, rect, color, outlineSize, outlineDashStyle);
                    break;
                case KnobType.Circle:
                case KnobType.CircleX:
                    DrawCycleFill(args.Graphics, rect, Style.BackgroundColor(args.Gadget));
                    DrawCycleOutline(args.Graphics, rect, color, outlineSize, outlineDashStyle);
                    if (Knob == KnobType.CircleX)
                        using (Pen p = new Pen(color, outlineSize))
                        {
                            float d = rect.Width * 0.15f, e = rect.Height * 0.15f;
                            args.Graphics.DrawLine(p, rect.Left + 2 * d, rect.Top + 2 * e, rect.Right - 2 * d, rect.Bottom - 2 * e);
                            args.Graphics.DrawLine(p, rect.Right - 2 * d, rect.Top + 2 * e, rect.Left + 2 * d, rect.Bottom - 2 * e);
                        }
                    break;
                case KnobType.Rhombus:
                    PointF[] corners = {
                        new PointF(rect.Left + rect.Width / 2, rect.Top), new PointF(rect.Right, rect.Top + rect.Height / 2),
                        new PointF(rect.Left + rect.Width / 2, rect.Bottom), new PointF(rect.Left, rect.Top + rect.Height / 2) };
                    using (Brush b = new SolidBrush(Style.BackgroundColor(args.Gadget)))
                        args.Graphics.FillPolygon(b, corners);
                    using (Pen p = new Pen(color, outlineSize) { DashStyle = outlineDashStyle })
                        args.Graphics.DrawPolygon(p, corners);
                    break;
            }
		}

        /// <summary>
        /// Turns on antialiasing on the shared Graphics object and does not restore the previous
        /// setting, so later painters inherit it.
        /// </summary>
        private void DrawCycleOutline(Graphics g, RectangleF rect, Color otColor, float outlineSize, DashStyle outlineDashStyle)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The pen is disposed on every call, so each paint creates a fresh GDI+ pen.
            using (Pen p = new Pen(otColor, outlineSize))
            {
                p.DashStyle = outlineDashStyle;
                g.DrawEllipse(p, rect);
            }
        }
        /// <summary>
        /// The smoothing mode is left as the caller set it. An earlier outline call may already
        /// have turned on antialiasing.
        /// </summary>
        private void DrawCycleFill(Graphics g, RectangleF rect, Color fill)
        {
            using (Brush b = new SolidBrush(fill))
            {
                g.FillEllipse(b, rect);
            }
        }
        private void DrawRectangleOutline(Graphics g, RectangleF rect, Color otColor, float outlineSize, DashStyle outlineDashStyle)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen p = new Pen(otColor, outlineSize))
            {
                p.DashStyle = outlineDashStyle;
                // DrawRectangle has no RectangleF overload that takes a pen, which is why the
                // rectangle is passed as four floats.
                g.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }
        private void DrawRectangleFill(Graphics g, RectangleF rect, Color fill)
        {
            using (Brush b = new SolidBrush(fill))
            {
                g.FillRectangle(b, rect);
            }
        }
    }
}
