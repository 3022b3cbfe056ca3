/*
 * Draws a rounded, optionally glossy panel. The constructor makes the control double-buffered,
 * repainted on resize and transparent. Each property setter stores its value and invalidates the
 * control. Painting is split in two. The background phase fills the rounded path with NewBackColor
 * and draws the banner image, but only when a background is required. OnPaint then lays the gloss
 * gradient and the border over the result. Both phases build the same outline through
 * CreateRoundRectanglePath.
 */
#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;
#endregion

namespace melveLia.Mercalli.UI {
  /// <summary>
  /// Registers the GroupBox designer, so at design time the control is handled like a GroupBox
  /// rather than a plain user control.
  /// </summary>
  [System.ComponentModel.Designer("System.Windows.Forms.Design.GroupBoxDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public class GlossControl : UserControl {

    #region Members

    /// <summary>
    /// Left at its zero default, so the gloss starts at the top edge unless it is set.
    /// </summary>
    private float mGlossStartLocation;

    private System.ComponentModel.IContainer components;
    private bool mPaintBackground ;
    #endregion

    #region Dispose

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Component Designer Generated Code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.SuspendLayout();
        // 
        // GlossControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Name = "GlossControl";
        this.ResumeLayout(false);

    }
    #endregion

    private Color mBgColor = Color.Black;
    private bool mBorder = true;
    private bool mGloss = true;
    private int mBorderRadius = 6;
    private Color mBorderColor = Color.Black;
    private float mBorderWidth = 2f;
    private float mGlossStartOpacity = 0.05f;
    private float mGlossEndOpacity = 0.4f;
    private float mGlossEndLocation = 0.7f;
    private Color mGlossColor = Color.White;
    private int mGlossEdgeRadius = 6;
    private Image mBannerImage;
    private Point mBannerOffset;
    private bool mBannerClampRight;
    /// <summary>
    /// Only the Right value is read when drawing, as the width in pixels of the strip repeated by
    /// BannerClampRight.
    /// </summary>
    private Padding mBannerClampSpan = new Padding(4);

    #region Construction
    public GlossControl() {
      // Double buffering avoids flicker from the separate background, gloss and border passes.
      // ResizeRedraw repaints the whole control on resize, because every path depends on the
      // client size.
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      // Set on the base property, because the BackColor override below ignores writes.
      base.BackColor = Color.Transparent;
      InitializeComponent();
    }
    #endregion

    #region Properties
    [DefaultValue(true), Browsable(true), Category("Design")]
    public bool Border {
      get { return mBorder; }
      set {
        // Each setter compares before storing, so assigning an unchanged value causes no repaint.
        if (mBorder != value) {
          mBorder = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(true), Browsable(true), Category("Design")]
    public bool Gloss {
      get { return mGloss; }
      set {
        if (mGloss != value) {
          mGloss = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(6), Browsable(true), Category("Design")]
    public int BorderRadius {
      get { return mBorderRadius; }
      set {
        if (mBorderRadius != value) {
          mBorderRadius = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(typeof(Color), "Black"), Browsable(true), Category("Design")]
    public Color BorderColor {
      get { return mBorderColor; }
      set {
        if (mBorderColor != value) {
          mBorderColor = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(2f), Browsable(true), Category("Design")]
    public float BorderWidth {
      get { return mBorderWidth; }
      set {
        if (mBorderWidth != value) {
          mBorderWidth = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(0.05f), Browsable(true), Category("Design")]
    public float GlossStartOpacity {
      get { return mGlossStartOpacity; }
      set {
        if (mGlossStartOpacity != value) {
          mGlossStartOpacity = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(0.4f), Browsable(true), Category("Design")]
    public float GlossEndOpacity {
      get { return mGlossEndOpacity; }
      set {
        if (mGlossEndOpacity != value) {
          mGlossEndOpacity = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(0.0f), Browsable(true), Category("Design")]
    public float GlossStartLocation {
      get { return mGlossStartLocation; }
      set {
        if (mGlossStartLocation != value) {
          mGlossStartLocation = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(0.7f), Browsable(true), Category("Design")]
    public float GlossEndLocation {
      get { return mGlossEndLocation; }
      set {
        if (mGlossEndLocation != value) {
          mGlossEndLocation = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(typeof(Color), "White"), Browsable(true), Category("Design")]
    public Color GlossColor {
      get { return mGlossColor; }
      set {
        if (mGlossColor != value) {
          mGlossColor = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(6), Browsable(true), Category("Design")]
    public int GlossEdgeRadius {
      get { return mGlossEdgeRadius; }
      set {
        if (mGlossEdgeRadius != value) {
          mGlossEdgeRadius = value;
          Invalidate();
        }
      }
    }
    [DefaultValue(false), Browsable(true), Category("Design")]
    public bool PaintBackground {
      get { return mPaintBackground; }
      set {
        if (mPaintBackground != value) {
          mPaintBackground = value;
          Invalidate();
        }
      }
    }
    [ Browsable(true), Category("Banner"), DefaultValue(null) ]
    public Image BannerImage {
      get { return mBannerImage; }
      set {
        if (mBannerImage != value) {
          mBannerImage = value;
          Invalidate();
        }
      }
    }
    [ Browsable(true), Category("Banner"), DefaultValue(typeof(Point), "0;0") ]
    public Point BannerOffset {
      get { return mBannerOffset; }
      set {
        if (mBannerOffset != value) {
          mBannerOffset = value;
          Invalidate();
        }
      }
    }
    [ Browsable(true), Category("Banner"), DefaultValue(false) ]
    public bool BannerClampRight {
      get { return mBannerClampRight; }
      set {
        if (mBannerClampRight != value) {
          mBannerClampRight = value;
          Invalidate();
        }
      }
    }
    [ Browsable(true), Category("Banner"), DefaultValue(typeof(Padding), "4; 4; 4; 4") ]
    public Padding BannerClampSpan {
      get { return mBannerClampSpan; }
      set {
        if (mBannerClampSpan != value) {
          mBannerClampSpan = value;
          Invalidate();
        }
      }
    }
    [Category("Design")]
    public Color NewBackColor {
      get { return mBgColor; }
      set {
        if (mBgColor != value) {
          mBgColor = value;
          Invalidate();
        }
      }
    }
    /// <summary>
    /// True when the background phase must paint: either filling was requested or a banner image is
    /// set.
    /// </summary>
    private bool DrawBackgroundRequired {
      get {
        return PaintBackground || BannerImage != null;
      }
    }
    /// <summary>
    /// Hides the inherited BackColor: reads always return Transparent and writes are dropped. The
    /// fill color is carried by NewBackColor instead.
    /// </summary>
    [Browsable(false)]
    public new Color BackColor {
      get { return Color.Transparent; }
      set { }
    }
    #endregion

    #region Painting stuff
    /// <summary>
    /// When no background is required this does nothing; OnPaint then paints the parent background
    /// itself.
    /// </summary>
    protected override void OnPaintBackground( PaintEventArgs e ) {
      if (DrawBackgroundRequired) {
        Rectangle bounds = ClientRectangle;
        using ( GraphicsPath path = CreateRoundRectanglePath( e.Graphics, bounds, this.BorderRadius ) ) {
          // Paints the transparent base background first, so the area outside the rounded corners
          // shows what lies behind the control.
          base.OnPaintBackground( e );
          DrawBackground( e.Graphics, bounds, path );
        }
      }
    }

    protected override void OnPaint( PaintEventArgs e ) {
      Rectangle bounds = ClientRectangle;
      using(GraphicsPath path = CreateRoundRectanglePath(e.Graphics, bounds, this.BorderRadius)) {
        // Here the background phase was skipped, so the base background is painted now, before the
        // gloss and border.
        if (!DrawBackgroundRequired) {
          base.OnPaintBackground(e);
        }
        if (Gloss) {
          DrawGloss(e.Graphics, bounds);
        }

        if (Border) {
          DrawBorder(e.Graphics, bounds, path);
        }
      }
    }
    private void DrawBorder( Graphics g, Rectangle bounds, GraphicsPath path ) {
      using (Pen borderPen = new Pen(BorderColor, BorderWidth)) {
        // Antialiasing stays set on the Graphics for anything drawn later in this paint.
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.DrawPath(borderPen, path);
      }
    }

    private void DrawBackground( Graphics g, Rectangle bounds, GraphicsPath path ) {
      using ( Brush bgBrush = new SolidBrush( NewBackColor ) ) {
        g.FillPath( bgBrush, path );
      }
      if (BannerImage != null) {
        Rectangle imgBounds = new Rectangle(
           BannerOffset,
           BannerImage.Size);
        // Clips to the rounded outline so the banner and its repeated strips cannot spill past the
        // corners; ResetClip below clears it again.
        g.SetClip(path);
        // Nearest-neighbor keeps the copied pixels unblended.
        g.InterpolationMode = InterpolationMode.NearestNeighbor;
        g.DrawImage(BannerImage,
          imgBounds,
          new Rectangle(Point.Empty, BannerImage.Size),
          GraphicsUnit.Pixel);

        if (BannerClampRight) {
          int Count;
          if (BannerClampSpan.Right > 0) {
            // Tiles the banner's rightmost columns from its right edge to the control's right
            // edge. Example: image width 50, offset X 10, span 4 and bounds.Right 100 give
            // imgBounds.Right 60. The loop then draws at x = 60, 64, …, 100, which is eleven
            // 4-pixel copies of source columns 46 to 49.
            for (Int32 x = imgBounds.Right; x <= bounds.Right; x += Count) {
              Count = BannerClampSpan.Right;
              g.DrawImage(BannerImage,
                new Rectangle(x, BannerOffset.Y, Count, BannerImage.Height),
                new Rectangle(BannerImage.Width - Count, 0, Count, BannerImage.Height),
                GraphicsUnit.Pixel);
            }
          }
        }
        g.ResetClip();
      }
    }

    private void DrawGloss( Graphics g, Rectangle bounds ) {
      // bounds is a copy of the caller's rectangle, so narrowing it here leaves the caller
      // unaffected. Example: height 100, start 0, end 0.7 gives Y = 0 and height 70; the cast
      // truncates fractions.
      bounds.Y = (int)(bounds.Top + (bounds.Height * GlossStartLocation));
      bounds.Height = (int)(bounds.Height * (GlossEndLocation - GlossStartLocation));
      using ( GraphicsPath path = CreateRoundRectanglePath( g, bounds, this.GlossEdgeRadius ) ) {
        // Opacities map to alpha by multiplying by 255 and truncating, so 0.05 gives 12 and 0.4
        // gives 102. Color.FromArgb rejects alpha outside 0 to 255, so opacities need to stay
        // within 0 to 1.
        Color gStart = Color.FromArgb( (int)(GlossStartOpacity * 255), GlossColor );
        Color gEnd = Color.FromArgb( (int)(GlossEndOpacity * 255), GlossColor );
        // The 90-degree angle runs the gradient top to bottom, from the start color to the end
        // color, across the narrowed rectangle.
        using ( Brush glossBrush = new LinearGradientBrush( bounds
          , gStart
          , gEnd
          , 90 ) ) {
          g.SmoothingMode = SmoothingMode.AntiAlias;
          g.FillPath( glossBrush, path );
        }
      }
    }

    private GraphicsPath CreateRoundRectanglePath( Graphics g, Rectangle bounds, int radius ) {
      // Shrinking by one pixel puts the right and bottom edges on the last pixel inside the area,
      // so a pen drawn on the path is not cut off at those sides.
      bounds.Width -= 1; bounds.Height -= 1;
      GraphicsPath path = new GraphicsPath();
      // radius is passed as both width and height of each corner's arc box, so the value 6 gives a
      // corner arc 6 pixels across.
      path.AddArc( bounds.Left, bounds.Top, radius, radius, 180, 90 );
      path.AddLine( bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top );
      path.AddArc( bounds.Right - radius, bounds.Top, radius, radius, 270, 90 );
      path.AddLine( bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius );
      path.AddArc( bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90 );
      path.AddLine( bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom );
      path.AddArc( bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90 );
      path.AddLine( bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius );
      // GraphicsPath joins consecutive arcs and lines into one figure; closing it lets the path be
      // both filled and stroked. The caller owns and disposes the returned path.
      path.CloseFigure();
      return path;
    }
    #endregion
  }
}
