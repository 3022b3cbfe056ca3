// Stand-in for the Krypton toolkit (palettes, state values and the renderer), written from this
// project's callers: not the real library. A palette answers colours from its base mode and from
// what a caller has set on it; state objects keep the values set on them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public interface IPaletteBack
    {
        Color GetBackColor1(PaletteState state);
        Color GetBackColor2(PaletteState state);
    }

    public interface IPaletteBorder
    {
        Color GetBorderColor1(PaletteState state);
    }

    public interface IPalette
    {
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);
        Color GetBackColor2(PaletteBackStyle style, PaletteState state);
        float GetBackColorAngle(PaletteBackStyle style, PaletteState state);
        Color GetBorderColor1(PaletteBorderStyle style, PaletteState state);
        Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state);
        Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state);
        Font GetContentLongTextFont(PaletteContentStyle style, PaletteState state);
        IRenderer GetRenderer();
    }

    /// <summary>Back values of a state.</summary>
    public class PaletteBack : IPaletteBack
    {
        public Color Color1 { get; set; } = Color.Empty;
        public Color Color2 { get; set; } = Color.Empty;
        public float ColorAngle { get; set; } = -1;
        public PaletteColorStyle ColorStyle { get; set; }
        public InheritBool Draw { get; set; }
        public Image Image { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        /// <summary>
        /// This stub returns only what was set on this object, Color.Empty when unset, while
        /// Krypton's PaletteBack falls back to the palette it inherits from.
        /// </summary>
        public Color GetBackColor1(PaletteState state) { return Color1; }
        public Color GetBackColor2(PaletteState state) { return Color2.IsEmpty ? Color1 : Color2; }
    }

    /// <summary>Border values of a state.</summary>
    public class PaletteBorder : IPaletteBorder
    {
        public Color Color1 { get; set; } = Color.Empty;
        public Color Color2 { get; set; } = Color.Empty;
        public PaletteColorStyle ColorStyle { get; set; }
        public InheritBool Draw { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; } = PaletteDrawBorders.All;
        public int Rounding { get; set; } = -1;
        public int Width { get; set; } = -1;
        public Color GetBorderColor1(PaletteState state) { return Color1; }
    }

    /// <summary>Text values of a content.</summary>
    public class PaletteContentText
    {
        public Font Font { get; set; }
        public Color Color1 { get; set; } = Color.Empty;
        public PaletteRelativeAlign TextH { get; set; } = PaletteRelativeAlign.Inherit;
        public PaletteRelativeAlign TextV { get; set; } = PaletteRelativeAlign.Inherit;
        public PaletteImageStyle ImageStyle { get; set; }
    }

    /// <summary>Image values of a content.</summary>
    public class PaletteContentImage
    {
        public PaletteRelativeAlign ImageH { get; set; } = PaletteRelativeAlign.Inherit;
        public PaletteRelativeAlign ImageV { get; set; } = PaletteRelativeAlign.Inherit;
        public PaletteImageEffect Effect { get; set; }
    }

    /// <summary>Content values (texts, image, padding) of a state.</summary>
    public class PaletteContent
    {
        public PaletteContentText ShortText { get; } = new PaletteContentText();
        public PaletteContentText LongText { get; } = new PaletteContentText();
        public PaletteContentImage Image { get; } = new PaletteContentImage();
        public Padding Padding { get; set; } = new Padding(-1);
        public Color Color1 { get { return ShortText.Color1; } set { ShortText.Color1 = value; } }
        public Font Font { get { return ShortText.Font; } set { ShortText.Font = value; } }
        public InheritBool Draw { get; set; }
        public InheritBool DrawFocus { get; set; }

        public Font GetContentLongTextFont(PaletteState state) { return LongText.Font ?? SystemFonts.DefaultFont; }
    }

    /// <summary>Back, border and content of a state.</summary>
    public class PaletteTriple
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBorder Border { get; } = new PaletteBorder();
        public PaletteContent Content { get; } = new PaletteContent();
    }

    /// <summary>Back and border of a state.</summary>
    public class PaletteDouble
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBorder Border { get; } = new PaletteBorder();
    }

    /// <summary>The states of a palette style (a button or input control style of a KryptonPalette).</summary>
    public class PaletteStyleStates
    {
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public PaletteTriple StateTracking { get; } = new PaletteTriple();
        public PaletteTriple StatePressed { get; } = new PaletteTriple();

        public PaletteTriple For(PaletteState state)
        {
            switch (state)
            {
                case PaletteState.Disabled: return StateDisabled;
                case PaletteState.Tracking: return StateTracking;
                case PaletteState.Pressed: return StatePressed;
                default: return StateNormal;
            }
        }
    }

    public class KryptonPaletteButtonStyles
    {
        public PaletteStyleStates ButtonStandalone { get; } = new PaletteStyleStates();
    }

    public class KryptonPaletteInputControlStyles
    {
        public PaletteStyleStates InputControlStandalone { get; } = new PaletteStyleStates();
    }

    /// <summary>
    /// A palette: colours come from what a caller set on its styles, else from the base mode's
    /// light and dark tones (the system colours for the light modes).
    /// </summary>
    public class KryptonPalette : Component, IPalette
    {
        private static readonly IRenderer mRenderer = new RenderStandard();

        public KryptonPalette() { }
        public KryptonPalette(IContainer container) { container.Add(this); }
        internal KryptonPalette(PaletteMode mode) { BasePaletteMode = mode; }

        public PaletteMode BasePaletteMode { get; set; } = PaletteMode.Global;
        public KryptonPaletteButtonStyles ButtonStyles { get; } = new KryptonPaletteButtonStyles();
        public KryptonPaletteInputControlStyles InputControlStyles { get; } = new KryptonPaletteInputControlStyles();

        private bool Dark
        {
            get { return BasePaletteMode == PaletteMode.Office2010Black || (BasePaletteMode == PaletteMode.Global && KryptonManager.GlobalDark); }
        }

        private static Color Set(PaletteStyleStates s, PaletteState state)
        {
            Color c = s.For(state).Back.Color1;
            return c.IsEmpty ? s.StateCommon.Back.Color1 : c;
        }

        public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
        {
            Color c = Color.Empty;
            if (style == PaletteBackStyle.ButtonStandalone) c = Set(ButtonStyles.ButtonStandalone, state);
            else if (style == PaletteBackStyle.InputControlStandalone) c = Set(InputControlStyles.InputControlStandalone, state);
            if (!c.IsEmpty) return c;
            Color back = Dark ? Color.FromArgb(64, 64, 64) : SystemColors.Control;
            switch (state)
            {
                case PaletteState.Disabled: return ControlPaint.Light(back);
                case PaletteState.Tracking: return Dark ? ControlPaint.Light(back) : SystemColors.ControlLight;
                case PaletteState.Pressed:
                case PaletteState.CheckedNormal: return ControlPaint.Dark(back, 0.1f);
            }
            if (style == PaletteBackStyle.InputControlStandalone || style == PaletteBackStyle.TextBoxForm)
                return Dark ? Color.FromArgb(40, 40, 40) : SystemColors.Window;
            if (style == PaletteBackStyle.PanelAlternate || style == PaletteBackStyle.ControlAlternate)
                return ControlPaint.Dark(back, 0.05f);
            return back;
        }

        public Color GetBackColor2(PaletteBackStyle style, PaletteState state) { return ControlPaint.Light(GetBackColor1(style, state)); }
        public float GetBackColorAngle(PaletteBackStyle style, PaletteState state) { return 90f; }

        /// <summary>
        /// This stub ignores the border style, as the content methods below ignore theirs, while
        /// Krypton's palettes give each style its own colours.
        /// </summary>
        public Color GetBorderColor1(PaletteBorderStyle style, PaletteState state)
        {
            return state == PaletteState.Disabled ? SystemColors.GrayText : (Dark ? Color.Black : SystemColors.ControlDark);
        }

        public Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state)
        {
            if (state == PaletteState.Disabled) return SystemColors.GrayText;
            return Dark ? Color.WhiteSmoke : SystemColors.ControlText;
        }

        public Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state)
        {
            return style == PaletteContentStyle.LabelLarge ? new Font(SystemFonts.DefaultFont.FontFamily, 12f) : SystemFonts.DefaultFont;
        }

        public Font GetContentLongTextFont(PaletteContentStyle style, PaletteState state) { return SystemFonts.DefaultFont; }
        public IRenderer GetRenderer() { return mRenderer; }
    }

    /// <summary>Hands every palette request on to its target palette.</summary>
    public class PaletteRedirect : IPalette
    {
        public PaletteRedirect() { }
        public PaletteRedirect(IPalette target) { Target = target; }
        public IPalette Target { get; set; }
        private IPalette T { get { return Target ?? KryptonManager.CurrentGlobalPalette; } }
        public Color GetBackColor1(PaletteBackStyle style, PaletteState state) { return T.GetBackColor1(style, state); }
        public Color GetBackColor2(PaletteBackStyle style, PaletteState state) { return T.GetBackColor2(style, state); }
        public float GetBackColorAngle(PaletteBackStyle style, PaletteState state) { return T.GetBackColorAngle(style, state); }
        public Color GetBorderColor1(PaletteBorderStyle style, PaletteState state) { return T.GetBorderColor1(style, state); }
        public Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state) { return T.GetContentShortTextColor1(style, state); }
        public Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state) { return T.GetContentShortTextFont(style, state); }
        public Font GetContentLongTextFont(PaletteContentStyle style, PaletteState state) { return T.GetContentLongTextFont(style, state); }
        public IRenderer GetRenderer() { return T.GetRenderer(); }
    }

    /// <summary>Back and border of the given styles, read through a redirector.</summary>
    public class PaletteTripleRedirect
    {
        private class Back : IPaletteBack
        {
            public PaletteRedirect R; public PaletteBackStyle S;
            public Color GetBackColor1(PaletteState state) { return R.GetBackColor1(S, state); }
            public Color GetBackColor2(PaletteState state) { return R.GetBackColor2(S, state); }
        }

        private class Border : IPaletteBorder
        {
            public PaletteRedirect R; public PaletteBorderStyle S;
            public Color GetBorderColor1(PaletteState state) { return R.GetBorderColor1(S, state); }
        }

        public PaletteTripleRedirect(PaletteRedirect redirect, PaletteBackStyle backStyle, PaletteBorderStyle borderStyle, PaletteContentStyle contentStyle)
        {
            PaletteBack = new Back { R = redirect, S = backStyle };
            PaletteBorder = new Border { R = redirect, S = borderStyle };
        }

        public IPaletteBack PaletteBack { get; private set; }
        public IPaletteBorder PaletteBorder { get; private set; }
    }

    /// <summary>The global palette and its mode.</summary>
    public class KryptonManager : Component
    {
        private static PaletteModeManager mMode = PaletteModeManager.Office2010Blue;
        private static IPalette mCustom;
        private static readonly Dictionary<PaletteMode, KryptonPalette> mPalettes = new Dictionary<PaletteMode, KryptonPalette>();

        public KryptonManager() { }
        public KryptonManager(IContainer container) { container.Add(this); }

        public static event EventHandler GlobalPaletteChanged;

        internal static bool GlobalDark { get { return mMode == PaletteModeManager.Office2010Black; } }

        public static IPalette CurrentGlobalPalette
        {
            get { return mMode == PaletteModeManager.Custom && mCustom != null ? mCustom : GetPaletteForMode(PaletteMode.Global); }
        }

        public static IPalette GetPaletteForMode(PaletteMode mode)
        {
            KryptonPalette p;
            if (!mPalettes.TryGetValue(mode, out p))
                mPalettes[mode] = p = new KryptonPalette(mode);
            return p;
        }

        public PaletteModeManager GlobalPaletteMode
        {
            get { return mMode; }
            set
            {
                if (mMode != value)
                {
                    mMode = value;
                    GlobalPaletteChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The palette of the Custom mode; setting it makes it the global palette.</summary>
        public IPalette GlobalPalette
        {
            get { return CurrentGlobalPalette; }
            set
            {
                mCustom = value;
                mMode = PaletteModeManager.Custom;
                GlobalPaletteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public interface IRenderer
    {
        RenderStandardBack RenderStandardBack { get; }
        RenderStandardBorder RenderStandardBorder { get; }
        RenderGlyph RenderGlyph { get; }
    }

    /// <summary>Draws backs, borders and glyphs with plain GDI+.</summary>
    public class RenderStandard : IRenderer
    {
        public RenderStandardBack RenderStandardBack { get; } = new RenderStandardBack();
        public RenderStandardBorder RenderStandardBorder { get; } = new RenderStandardBorder();
        public RenderGlyph RenderGlyph { get; } = new RenderGlyph();
    }

    public class RenderStandardBack
    {
        public IDisposable DrawBack(RenderContext context, Rectangle rect, GraphicsPath path, IPaletteBack palette, VisualOrientation orientation, PaletteState state, IDisposable memento)
        {
            // This stub always draws a vertical linear gradient, whatever colour style, angle or
            // orientation is given, while Krypton's renderer draws by the palette's colour style
            // and angle.
            if (rect.Width > 0 && rect.Height > 0)
                using (Brush b = new LinearGradientBrush(rect, palette.GetBackColor1(state), palette.GetBackColor2(state), 90f))
                    context.Graphics.FillPath(b, path);
            return memento;
        }
    }

    public class RenderStandardBorder
    {
        public void DrawBorder(RenderContext context, Rectangle rect, IPaletteBorder palette, VisualOrientation orientation, PaletteState state)
        {
            // This stub always draws a one-pixel square rectangle in the first border colour,
            // while Krypton's renderer honours the palette's border width, rounding and which
            // edges to draw.
            using (Pen p = new Pen(palette.GetBorderColor1(state)))
                context.Graphics.DrawRectangle(p, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }
    }

    public class RenderGlyph
    {
        public Size GetDropDownButtonPreferredSize(ViewLayoutContext context, IPalette palette, PaletteState state, VisualOrientation orientation)
        {
            return new Size(9, 5);
        }

        public void DrawDropDownButton(RenderContext context, Rectangle rect, IPalette palette, PaletteState state, VisualOrientation orientation)
        {
            using (Brush b = new SolidBrush(palette.GetContentShortTextColor1(PaletteContentStyle.ButtonStandalone, state)))
                context.Graphics.FillPolygon(b, new[] { new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top), new Point(rect.Left + rect.Width / 2, rect.Bottom) });
        }
    }

    public class ViewLayoutContext
    {
        public ViewLayoutContext(Control control, IRenderer renderer) { Control = control; Renderer = renderer; }
        public Control Control { get; private set; }
        public IRenderer Renderer { get; private set; }
    }

    public class RenderContext
    {
        public RenderContext(Control control, Graphics graphics, Rectangle clipRect, IRenderer renderer)
        {
            Control = control; Graphics = graphics; ClipRect = clipRect; Renderer = renderer;
        }

        public Control Control { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle ClipRect { get; private set; }
        public IRenderer Renderer { get; private set; }
    }
}
