using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace melveLia.UI.FacileCanvas
{
    public enum TextType
    {
        /// <summary>
        /// Draws plain text.
        /// </summary>
        Normal,
        /// <summary>
        /// Default to draw text with a drop shadow.
        /// </summary>
        Label,
        /// <summary>
        /// Plain text centred in the bounds, as every text is drawn.
        /// </summary>
        Center,
    }
}

namespace melveLia.UI.FacileCanvas.Painters
{
	/// <summary>
	/// Draws text, with optional border and fill color.
	/// Using an orthogonal text alignment will neutralize the gadget if a nonzero rotation is applied.
	/// </summary>
	public class TextPainter : Painter
	{
        private float mOutlineSize;
        private bool mShowText = true;
        private bool mShowOutline = true;
        private bool mShowBackground = true;
        private TextType mDesign;
        private StylePack mStyle;
        private string mText;
        private Padding mPadding;
        private KnobType mKnob = KnobType.Rectangle;
        private DashStyle mOutlineDashStyle = DashStyle.Custom;
        private HatchStyle mBackgroundHatchStyle = HatchStyle.Cross;
        private bool mSolidBackground = true;
        private bool mOrthogonal = false;
        private Size mMinSize = Size.Empty;
        private PointF mTextOffset = PointF.Empty;

        /// <summary>
        /// Initialize with a specific style.
        /// </summary>
        /// <param name="style"></param>
        public TextPainter(StylePack style)
        {
            mStyle = style;
            mPadding = new Padding(1);
        }
        /// <summary>
        /// Initialize with a default design ( StyleA() ).
        /// </summary>
        public TextPainter()
            : this(StylePack.StyleA())
        {
        }

        /// <summary>
        /// Show or hide the text.
        /// </summary>
        public bool ShowText
        {
            get { return mShowText; }
            set { mShowText = value; }
        }

        /// <summary>
        /// Show or hide the outline.
        /// </summary>
        public bool ShowOutline
        {
            get { return mShowOutline; }
            set { mShowOutline = value; }
        }

        /// <summary>
        /// Show or hide the background/fill.
        /// </summary>
        public bool ShowBackground
        {
            get { return mShowBackground; }
            set { mShowBackground = value; }
        }

        /// <summary>
        /// Get or set the painter design. Default to <see cref="TextType.Normal"/>.
        /// </summary>
        public TextType Type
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
        /// Get or set the text to paint.  If this string is empty or null, then
        /// no text will be displayed and <see cref="MeasureText"/> will return
        /// the value of <see cref="MinSize"/> instead.
        /// </summary>
        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        /// <summary>
        /// Get or set the padding around the text.
        /// </summary>
        public Padding Padding
        {
            get { return mPadding; }
            set { mPadding = value; }
        }

        /// <summary>
        /// Get or set the knob type on which to draw.
        /// </summary>
        public KnobType Knob
        {
            get { return mKnob; }
            set { mKnob = value; }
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
        /// Get or set the hatch style when painting the background.
        /// </summary>
        public HatchStyle BackgroundHatchStyle
        {
            get { return mBackgroundHatchStyle; }
            set { mBackgroundHatchStyle = value; }
        }

        /// <summary>
        /// Enable or disable a solid brush for background painting. Otherwise, a background 
        /// hatch brush is employed.
        /// </summary>
        public bool SolidBackground
        {
            get { return mSolidBackground; }
            set { mSolidBackground = value; }
        }

        /// <summary>
        /// Determines if the gadget that owns this painter must maintain an orthogonal alignment.
        /// No matter a gadget rotation, an orthogonal alignment is one that is aligned to the
        /// horizontal and vertical axis.
        /// </summary>
        public bool Orthogonal
        {
            get { return mOrthogonal; }
            set { mOrthogonal = value; }
        }

        /// <summary>
        /// Get or set the minimal size a gadget can allocated for this painter. This value is tested before
        /// returning to the size needed to allocate the text specified by <see cref="Text"/>.
        /// This value is included implicitly when the returns valued of <see cref="MeasureText"/> is consumed
        /// by a clever gadget. 
        /// </summary>
        public Size MinSize
        {
            get { return mMinSize; }
            set { mMinSize = value; }
        }

        /// <summary>
        /// Get or set the text offset. This offset is shared for the component border, background and drop shadow.
        /// This value will have the effect of enlarging or reducing the apparent size of the component as well as
        /// reducing the size of the drop shadow.
        /// </summary>
        public PointF TextOffset
        {
            get { return mTextOffset; }
            set { mTextOffset = value; }
        }

        /// <summary>
        /// Calculate the size of the text just as it would be drawn. Take into account padding,
        /// orthogonal alignment, etc.
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        public SizeF MeasureText(Graphics g)
        {
            SizeF size;
            if (string.IsNullOrEmpty(Text))
            {
                size = MinSize;
            }
            else
            {
                // Measures with the state (true, true, true), which is the HoverChecked design,
                // and not with the gadget's actual state. This keeps the reported size the same
                // whatever state the gadget is in.
                size = g.MeasureString(Text, Style.TextFont(true, true, true));
                // The text is squared up to its larger side so that it still fits when rotated.
                // For example, 40x12 becomes 40x40.
                if (Orthogonal)
                {
                    float value = (float)Math.Max(size.Width, size.Height);
                    size.Width = value;
                    size.Height = value;
                }
                // MinSize is applied before the padding is added. With MinSize 50x20 and
                // Padding(1), a 40x12 text gives 52x22.
                if (size.Width < MinSize.Width) size.Width = MinSize.Width;
                if (size.Height < MinSize.Height) size.Height = MinSize.Height;
                size.Width += Padding.Horizontal;
                size.Height += Padding.Vertical;
            }
            return size;
        }

        /// <summary>
        /// Paints in this order: background, then text, then outline, so the border stays on top of
        /// both.
        /// </summary>
        public override void Paint(PaintArgs args)
        {
            // Calculate positioning, padding and offset
            RectangleF rect = args.ViewPaintBounds;
            // The text area is the paint bounds shrunk by the padding. Only the text uses it; the
            // background and border use the full bounds.
            RectangleF absPaintRect = new RectangleF(rect.Left + Padding.Left, rect.Top + Padding.Top, rect.Width - Padding.Horizontal, rect.Height - Padding.Vertical);

            if (ShowBackground) DrawBackground(args.Graphics, rect, Style.BackgroundColor(args.Gadget));
            if (ShowText && !string.IsNullOrEmpty(Text))
            {
                // TextOffset shifts only the text. The background and border stay where they are.
                absPaintRect.Offset(TextOffset);
                switch (Type)
                {
                    case TextType.Normal:
                    case TextType.Center:
                        DrawText(args.Graphics, absPaintRect, Style.TextFont(args.Gadget), Style.ForegroundColor(args.Gadget));
                        break;
                    // The shadow is drawn first, offset by one pixel down and to the right. The
                    // foreground text is then drawn over it.
                    case TextType.Label:
                        DrawText(args.Graphics, new RectangleF(absPaintRect.X + 1, absPaintRect.Y + 1, absPaintRect.Width, absPaintRect.Height), Style.TextFont(args.Gadget), Style.ShadowColor(args.Gadget));
                        DrawText(args.Graphics, absPaintRect, Style.TextFont(args.Gadget), Style.ForegroundColor(args.Gadget));
                        break;
                }
            }
            if (ShowOutline) DrawBorder(args.Graphics, rect, Style.OutlineColor(args.Gadget), OutlineSize <= 0 ? Style.OutlineSize(args.Gadget) : OutlineSize, OutlineDashStyle == DashStyle.Custom ? Style.OutlineDashStyle(args.Gadget) : OutlineDashStyle);
        }

        /// <summary>
        /// Centres the text in the given rectangle by measuring it with the same font used to draw
        /// it. If the text is larger than the rectangle, the offsets turn negative and the text
        /// spills evenly on both sides.
        /// </summary>
        private void DrawText(Graphics g, RectangleF rect, Font font, Color fgColor)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush b = new SolidBrush(fgColor))
            {
                SizeF size = g.MeasureString(Text, font);
                PointF point = new PointF(
                    rect.Left + (rect.Width - size.Width) / 2F,
                    rect.Top + (rect.Height - size.Height) / 2F
                );
                g.DrawString(Text, font, b, point);
            }
        }

        /// <summary>
        /// Only Cycle gives an ellipse. All other knob types, including CycleFilled, give a
        /// rectangle drawn without antialiasing so its edges stay crisp.
        /// </summary>
        private void DrawBorder(Graphics g, RectangleF rect, Color color, float outlineSize, DashStyle outlineDashStyle)
        {
            using (Pen p = new Pen(color, outlineSize))
            {
                p.DashStyle = outlineDashStyle;
                switch (Knob)
                {
                    case KnobType.Cycle:
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.DrawEllipse(p, rect.X, rect.Y, rect.Width, rect.Height);
                        break;
                    default:
                        g.SmoothingMode = SmoothingMode.Default;
                        g.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
                        break;
                }
            }
        }

        private void DrawBackground(Graphics g, RectangleF rect, Color color)
        {
            Brush brush;
            if (SolidBackground)
            {
                brush = new SolidBrush(color);
            }
            else
            {
                // The hatch is drawn in the state colour over a transparent backing, so whatever
                // lies beneath shows through the gaps.
                brush = new HatchBrush(BackgroundHatchStyle, color, Color.Transparent);
            }
            g.SmoothingMode = SmoothingMode.Default;
            // Uses the same knob rule as DrawBorder, so the fill and the border always have the
            // same shape.
            switch (Knob)
            {
                case KnobType.Cycle:
                    g.FillEllipse(brush, rect.X, rect.Y, rect.Width, rect.Height);
                    break;
                default:
                    g.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
                    break;
            }
        }
    }
}
