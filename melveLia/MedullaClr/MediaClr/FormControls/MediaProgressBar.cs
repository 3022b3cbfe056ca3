/*
 * Owner-drawn progress bar that, in Marquee style, paints a tiled band of slanted knobs and
 * scrolls it. UpdateTechnics runs the update timer only for Marquee, each tick advances
 * MarqueeCount and invalidates, and OnPaint redraws the band using that counter as an offset.
 * Other styles get nothing drawn by OnPaint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.pSystemClr;

using melveLia.MedullaClr;

using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls {

  public partial class MediaProgressBar : UserControl, ISupportInitialize {
    /// <summary>
    /// Tick counter that drives the marquee offset; if the increment wraps to a negative value, it
    /// is reset to 0.
    /// </summary>
    private int MarqueeCount = 0;

    #region Visual Properties
    private int mMarqueeKnobSize = 20;
    private int mMarqueeKnobSpacing = 10;
    #endregion

    #region Technic Properties
    private ProgressBarStyle mStyle = ProgressBarStyle.Blocks;
    #endregion

    private bool Initialized = true;

    public MediaProgressBar() {
      InitializeComponent();

      // User painting with double buffering and redraw on resize lets the whole marquee be
      // repainted every tick without flicker.
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }
    // Ctor end

    private void PrivateDispose() {
    }
    // PrivateDispose end

    void System.ComponentModel.ISupportInitialize.BeginInit() {
      this.Initialized = false;
    }

    void System.ComponentModel.ISupportInitialize.EndInit() {
      this.Initialized = true;
      // The timer starts only at runtime, so the designer shows a still marquee.
      if (!DesignMode) {
        this.UpdateTechnics();
      }
    }

    // Yacb begin property Style
    [Category("Visual"), Browsable(true), DefaultValue(typeof(ProgressBarStyle), "Blocks")]
    public ProgressBarStyle Style {
      [DebuggerStepThrough()] get { return this.mStyle; }
      set {
        if (this.mStyle != value) {
          this.mStyle = value;
          if (Initialized) {
            if (!DesignMode) {
              UpdateTechnics();
            }
            Invalidate();
          }
        }
      }
    }

    // Yacb begin property MarqueeKnobSize
    [Category("Visual"), DefaultValue(20)]
    public int MarqueeKnobSize {
      [DebuggerStepThrough()] get { return this.mMarqueeKnobSize; }
      set {
        // Values below 2 are raised to 2, so 0 becomes 2.
        value = Math.Max(2, value);
        if (this.mMarqueeKnobSize != value) {
          this.mMarqueeKnobSize = value;
          if (Initialized) {
            Invalidate();
          }
        }
      }
    }

    // Yacb begin property MarqueeKnobSpacing
    [Category("Visual"), DefaultValue(10)]
    public int MarqueeKnobSpacing {
      [DebuggerStepThrough()] get { return this.mMarqueeKnobSpacing; }
      set {
        value = Math.Max(2, value);
        if (this.mMarqueeKnobSpacing != value) {
          this.mMarqueeKnobSpacing = value;
          if (Initialized) {
            Invalidate();
          }
        }
      }
    }

    private void UpdateTechnics() {
      // Stopping first makes a switch away from Marquee halt the timer; only Marquee restarts it.
      this.updateTimer.Stop();
      switch (this.Style) {
        case ProgressBarStyle.Marquee:
          this.updateTimer.Start();
          break;
      }
    }

    private Image CreateMarqueeTexture(bool asHorizontal, Size sz) {
      // Total length
      if (asHorizontal) {
        // The tile spans one knob plus one gap along the run direction, 20 + 10 = 30 pixels by
        // default, and the full control size across it.
        sz.Width = MarqueeKnobSize + MarqueeKnobSpacing;
      }
      else {
        sz.Height = MarqueeKnobSize + MarqueeKnobSpacing;
      }
      Bitmap bmp = new System.Drawing.Bitmap(sz.Width, sz.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
      using (Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
        using (Brush br = new SolidBrush(Color.Transparent)) {
          g.FillRectangle(br, 0, 0, bmp.Width, bmp.Height);
        }
        g.SmoothingMode = SmoothingMode.AntiAlias;
        Point[] polygon = null;
        if (asHorizontal) {
          // The knob is a parallelogram slanted by a quarter of the height: for height 20, space
          // is 5 and the corners are (5,0), (25,0), (20,19) and (0,19). Only the horizontal case
          // builds a polygon; a vertical tile stays transparent.
          int space = sz.Height / 4;
          polygon = new Point[] { 
            new Point(space, 0), 
            new Point(MarqueeKnobSize+space, 0), 
            new Point(MarqueeKnobSize, sz.Height-1), 
            new Point(0, sz.Height-1)
          };
        }
        if (polygon != null) {
          using (Brush br = new SolidBrush(ForeColor)) {
            g.FillPolygon(br, polygon);
          }
        }
      }
      return bmp;
    }

    private void DrawMarqueeStyle(Graphics g) {
      Rectangle rcLayout = ClientRectangle;
      bool asHorizontal = true;
      using (Image marqueeTexture = this.CreateMarqueeTexture(asHorizontal, rcLayout.Size))
      using (TextureBrush texture = new TextureBrush(marqueeTexture)) {
        texture.WrapMode = WrapMode.Tile;
        Rectangle rcFill = rcLayout;
        // The shift is three times the counter modulo the tile length. With the default 30-pixel
        // tile, offsets run 0, 3, up to 87, and because the tile repeats every 30 pixels, the band
        // advances 3 pixels per tick.
        int xform = ((this.MarqueeCount % (this.MarqueeKnobSize + this.MarqueeKnobSpacing)) * 3);
        if (asHorizontal) {
          texture.TranslateTransform(xform, 0);
        }
        else {
          texture.TranslateTransform(0, xform);
        }
        g.FillRectangle(texture, rcFill);
      }
    }

    protected override void OnPaint(PaintEventArgs e) {
      // Only Marquee draws; for other styles nothing is painted over the background.
      switch (Style) {
        case ProgressBarStyle.Marquee:
          DrawMarqueeStyle(e.Graphics);
          break;
      }
    }

    // Yacb begin event UpdateTimer.Tick
    private void UpdateTimer_Tick(object sender, EventArgs e) {
      // A hidden or disabled bar keeps its timer running but stops advancing and repainting.
      if (this.Enabled && this.Visible) {
        switch (Style) {
          case ProgressBarStyle.Marquee:
            this.MarqueeCount++;
            if (MarqueeCount < 0) MarqueeCount = 0;
            Invalidate();
            break;
        }
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        PrivateDispose();
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  }

}
