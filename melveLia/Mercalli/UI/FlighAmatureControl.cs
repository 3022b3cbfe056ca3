/*
 * A Windows Forms control that draws one of several instrument gauges and shows live values on it.
 * AmatureType selects a nested AmatureBase painter, which the Amature property owns and links back
 * to the control. Each paint computes the gauge bounds (a centered square when Symmetric is set)
 * and draws three layers in order: a background bitmap built by PaintCacheContent and reused until
 * FlushCache discards it, live content from PaintContent, and an overlay from PaintOverlay.
 * Appearance setters and the size, font, fore color and enabled handlers flush that bitmap, while
 * the value parameters only invalidate because they affect the live layers alone. Shared helpers
 * compute the rim, band, label and digit rectangles, draw ticks, figures and gloss, and render
 * numbers with a seven-segment digit font.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI {
	public partial class FlighAmatureControl : UserControl {
		/// <summary>
		/// Default plate colors for the normal, disabled, warning and active states; each matches
		/// its property's DefaultValue attribute.
		/// </summary>
		public static readonly Color AmaturePlaneColorFixed        = Color.LightSteelBlue;
		public static readonly Color AmaturePlaneDisableColorFixed = Color.MistyRose;
		public static readonly Color AmaturePlaneWarnColorFixed    = Color.Firebrick;
		public static readonly Color AmaturePlaneActiveColorFixed  = Color.DarkSeaGreen;

		/// <summary>
		/// Current painter; only the Amature setter replaces it, and it disposes the previous one.
		/// </summary>
		private AmatureBase        mAmature;
		private FlighAmatureType   mAmatureType;
		private FlighAmatureStatus mStatus;
		private string             mLabelText;
		private float              mRotationAParam;
		private float              mRotationBParam;
		private float              mTranslateXParam;
		private float              mTranslateYParam;
		private float              mErrorParam;
		private float              mParamA;
		private float              mParamB;
		/// <summary>
		/// Background layer sized to the gauge bounds when it was built; null means the next paint
		/// rebuilds it.
		/// </summary>
		private Bitmap             mCacheBitmap;

		private bool      mSymmetric                = true;
		private Color     mAmaturePlaneColor        = AmaturePlaneColorFixed;
		private Color     mAmaturePlaneDisableColor = AmaturePlaneDisableColorFixed;
		private Color     mAmaturePlaneWarnColor    = AmaturePlaneWarnColorFixed;
		private Color     mAmaturePlaneActiveColor  = AmaturePlaneActiveColorFixed;
		private int       mRimWidth                 = 8;
		private Color     mRimColor                 = Color.SlateGray;
		private float     mRimOpacity               = 0.5f;
		/// <summary>
		/// Read in thousandths by GlossMatrix: the default makes the gloss 90% as wide and 80% as
		/// tall as the plate and moves it up.
		/// </summary>
		private Rectangle mGlassGlossBounds         = new Rectangle(0, -90, 900, 800);
		private float     mGlassGlossOpacity        = 0.6f;
		/// <summary>
		/// Radii are fractions of the gauge width: at a width of 104 the translucent point has
		/// radius 7 and the opaque dot has radius 4.
		/// </summary>
		private float     mCenterPointRadius        = 0.07f;
		private float     mCenterDotRadius          = 0.04f;
		private float     mCenterPointOpacity       = 0.3f;
		private float     mCenterDotOpacity         = 1f;
		private int       mThresholdBandWidth       = 4;
		private Color     mThresholdBandColor       = Color.White;
		/// <summary>
		/// Fraction of the gauge width used as the long tick length; short ticks use half of it.
		/// </summary>
		private float     mNoniusLineLength         = 0.1f;
		private Color     mDigitSegmentBgColor      = Color.DimGray;
		private float     mDigitSegmentBgOpacity    = 0.25f;
		private Color     mDigitFgColor             = Color.Aquamarine;
		private Color     mDigitGlowColor           = Color.PaleGreen;
		private float     mDigitGlowOpacity         = 0.5f;
		private float     mDigitGlowWeight          = 1f;
		/// <summary>
		/// Fraction of the larger gauge side used as the digit field height.
		/// </summary>
		private float     mDigitHeight              = 0.12f;
		private Color     mSymbolFillColor          = Color.DarkTurquoise;
		private Color     mSymbolHairLineColor      = Color.CadetBlue;
		/// <summary>
		/// The default arrays hold five zero entries; the painters read them only through Param1D
		/// and Param2D.
		/// </summary>
		private float[]   mParam1D                  = new float[5];
		private PointF[]  mParam2D                  = new PointF[5];

		public FlighAmatureControl() {
			// Resize redraw, double buffering and a transparent background are set before
			// InitializeComponent.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			InitializeComponent();
		}

		#region Properties
		private AmatureBase Amature {
			get { return mAmature; }
			// A new value disposes the old painter, which clears that painter's Control reference,
			// and the new one is linked to this control. Assigning the same instance does nothing,
			// so a painter in use is never disposed by reassignment.
			set {
				if(!ReferenceEquals(mAmature, value)) {
					if(mAmature != null) mAmature.Dispose();
					mAmature = value;
					if(mAmature != null) mAmature.Control = this;
				}
			}
		}

		[Category("Behavior")]
		public FlighAmatureType AmatureType {
			[DebuggerStepThrough] get { return mAmatureType; }
			// Acts only on change, so a new control has no painter until this is set to a value
			// other than the field's initial value. A value outside the listed cases clears the
			// painter, and only the background is then drawn.
			set {
				if(mAmatureType != value) {
					mAmatureType = value;
					switch(mAmatureType) {
						case FlighAmatureType.Test:             Amature = new Test();             break;
						case FlighAmatureType.Roll:             Amature = new RollAmature();      break;
						case FlighAmatureType.Sensor:           Amature = new SensorAmature();    break;
						case FlighAmatureType.PlaneTranslation: Amature = new PlaneTranslation(); break;
						case FlighAmatureType.GForce:           Amature = new GForce();           break;
						case FlighAmatureType.Suppress:         Amature = new Suppress();         break;
						case FlighAmatureType.Wind:             Amature = new Wind();             break;
						case FlighAmatureType.LeftVolt:         Amature = new LeftVolt();         break;
						default:                                Amature = null;                   break;
					}
					// A new painter needs a freshly built background.
					FlushCache();
					Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Behavior")]
		[DefaultValue(typeof(FlighAmatureStatus), "Normal")]
		public FlighAmatureStatus Status {
			[DebuggerStepThrough] get { return mStatus; }
			// Status picks the plate color, which is baked into the cached background, so the
			// cache is flushed.
			set { if(mStatus != value) { mStatus = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(bool), "true")]
		[Browsable(true)]
		public bool Symmetric {
			[DebuggerStepThrough] get { return mSymmetric; }
			// Changes the shape of AmatureBounds, so the cached bitmap's size no longer matches.
			set { if(mSymmetric != value) { mSymmetric = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Color), "LightSteelBlue")]
		[Browsable(true)]
		public Color AmaturePlaneColor {
			[DebuggerStepThrough] get { return mAmaturePlaneColor; }
			set { if(mAmaturePlaneColor != value) { mAmaturePlaneColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(Color), "MistyRose")]
		public Color AmaturePlaneDisableColor {
			[DebuggerStepThrough] get { return mAmaturePlaneDisableColor; }
			set { if(mAmaturePlaneDisableColor != value) { mAmaturePlaneDisableColor = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Color), "Firebrick")]
		[Browsable(true)]
		public Color AmaturePlaneWarnColor {
			[DebuggerStepThrough] get { return mAmaturePlaneWarnColor; }
			set { if(mAmaturePlaneWarnColor != value) { mAmaturePlaneWarnColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(Color), "DarkSeaGreen")]
		public Color AmaturePlaneActiveColor {
			[DebuggerStepThrough] get { return mAmaturePlaneActiveColor; }
			set { if(mAmaturePlaneActiveColor != value) { mAmaturePlaneActiveColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(int), "8")]
		public int RimWidth {
			[DebuggerStepThrough] get { return mRimWidth; }
			// Inset of the plate and the threshold band, and width of the wide rim stroke.
			set { if(mRimWidth != value) { mRimWidth = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Color), "SlateGray")]
		[Browsable(true)]
		public Color RimColor {
			[DebuggerStepThrough] get { return mRimColor; }
			set { if(mRimColor != value) { mRimColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(float), "0.5")]
		public float RimOpacity {
			[DebuggerStepThrough] get { return mRimOpacity; }
			set { if(mRimOpacity != value) { mRimOpacity = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Rectangle), "0; -90; 900; 800")]
		[Browsable(true)]
		public Rectangle GlassGlossBounds {
			[DebuggerStepThrough] get { return mGlassGlossBounds; }
			// Read by GlossMatrix in thousandths of the gauge size.
			set { if(mGlassGlossBounds != value) { mGlassGlossBounds = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(float), "0.6")]
		public float GlassGlossOpacity {
			[DebuggerStepThrough] get { return mGlassGlossOpacity; }
			set { if(mGlassGlossOpacity != value) { mGlassGlossOpacity = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0.07")]
		[Browsable(true)]
		public float CenterPointRadius {
			[DebuggerStepThrough] get { return mCenterPointRadius; }
			set { if(mCenterPointRadius != value) { mCenterPointRadius = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0.04")]
		[Browsable(true)]
		public float CenterDotRadius {
			[DebuggerStepThrough] get { return mCenterDotRadius; }
			set { if(mCenterDotRadius != value) { mCenterDotRadius = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0.3")]
		[Browsable(true)]
		public float CenterPointOpacity {
			[DebuggerStepThrough] get { return mCenterPointOpacity; }
			set { if(mCenterPointOpacity != value) { mCenterPointOpacity = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(float), "1.0")]
		public float CenterDotOpacity {
			[DebuggerStepThrough] get { return mCenterDotOpacity; }
			set { if(mCenterDotOpacity != value) { mCenterDotOpacity = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(int), "4")]
		[Browsable(true)]
		public int ThresholdBandWidth {
			[DebuggerStepThrough] get { return mThresholdBandWidth; }
			// Half of this width is added to the rim inset to get the band rectangle, so the band
			// stroke is centered on it.
			set { if(mThresholdBandWidth != value) { mThresholdBandWidth = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(Color), "White")]
		public Color ThresholdBandColor {
			[DebuggerStepThrough] get { return mThresholdBandColor; }
			set { if(mThresholdBandColor != value) { mThresholdBandColor = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0.1")]
		[Browsable(true)]
		public float NoniusLineLength {
			[DebuggerStepThrough] get { return mNoniusLineLength; }
			set { if(mNoniusLineLength != value) { mNoniusLineLength = value; FlushCache(); Invalidate(); } }
		}

		[Localizable(true)]
		public string LabelText {
			[DebuggerStepThrough] get { return mLabelText; }
			// Drawn into the cached background by the painters, so a change flushes the cache;
			// null or empty text draws no label.
			set { if(mLabelText != value) { mLabelText = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Color), "DimGray")]
		[Browsable(true)]
		public Color DigitSegmentBgColor {
			[DebuggerStepThrough] get { return mDigitSegmentBgColor; }
			set { if(mDigitSegmentBgColor != value) { mDigitSegmentBgColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(float), "0.25")]
		public float DigitSegmentBgOpacity {
			[DebuggerStepThrough] get { return mDigitSegmentBgOpacity; }
			set { if(mDigitSegmentBgOpacity != value) { mDigitSegmentBgOpacity = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Color), "Aquamarine")]
		[Browsable(true)]
		public Color DigitFgColor {
			[DebuggerStepThrough] get { return mDigitFgColor; }
			set { if(mDigitFgColor != value) { mDigitFgColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(Color), "PaleGreen")]
		public Color DigitGlowColor {
			[DebuggerStepThrough] get { return mDigitGlowColor; }
			set { if(mDigitGlowColor != value) { mDigitGlowColor = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(float), "0.5")]
		public float DigitGlowOpacity {
			[DebuggerStepThrough] get { return mDigitGlowOpacity; }
			set { if(mDigitGlowOpacity != value) { mDigitGlowOpacity = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(float), "1.0")]
		[Browsable(true)]
		public float DigitGlowWeight {
			[DebuggerStepThrough] get { return mDigitGlowWeight; }
			set { if(mDigitGlowWeight != value) { mDigitGlowWeight = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(float), "0.12")]
		public float DigitHeight {
			[DebuggerStepThrough] get { return mDigitHeight; }
			set { if(mDigitHeight != value) { mDigitHeight = value; FlushCache(); Invalidate(); } }
		}

		[Browsable(true)]
		[DefaultValue(typeof(Color), "DarkTurquoise")]
		public Color SymbolFillColor {
			[DebuggerStepThrough] get { return mSymbolFillColor; }
			set { if(mSymbolFillColor != value) { mSymbolFillColor = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(Color), "CadetBlue")]
		[Browsable(true)]
		public Color SymbolHairLineColor {
			[DebuggerStepThrough] get { return mSymbolHairLineColor; }
			set { if(mSymbolHairLineColor != value) { mSymbolHairLineColor = value; FlushCache(); Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0")]
		[Browsable(true)]
		[Category("Param")]
		public float RotationAParam {
			[DebuggerStepThrough] get { return mRotationAParam; }
			// Live value, so the setter only invalidates. Roll passes it to Matrix.Rotate, which
			// uses degrees, and prints it with two decimals.
			set { if(mRotationAParam != value) { mRotationAParam = value; Invalidate(); } }
		}

		[Category("Param")]
		[Browsable(true)]
		[DefaultValue(typeof(float), "0")]
		public float RotationBParam {
			[DebuggerStepThrough] get { return mRotationBParam; }
			// Roll needle angle in degrees; the needle is drawn only while the control is enabled.
			set { if(mRotationBParam != value) { mRotationBParam = value; Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0")]
		[Category("Param")]
		[Browsable(true)]
		public float TranslateXParam {
			[DebuggerStepThrough] get { return mTranslateXParam; }
			// The G-force and translation figures use this as a fraction of half the band's
			// smaller side, so 1 reaches the band edge; the sensor figure uses it as a horizontal
			// shear.
			set { if(mTranslateXParam != value) { mTranslateXParam = value; Invalidate(); } }
		}

		[Browsable(true)]
		[Category("Param")]
		[DefaultValue(typeof(float), "0")]
		public float TranslateYParam {
			[DebuggerStepThrough] get { return mTranslateYParam; }
			// The sensor figure scales its frame height by 1 + ty, so -1 collapses the frame to a
			// line.
			set { if(mTranslateYParam != value) { mTranslateYParam = value; Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0")]
		[Browsable(true)]
		[Category("Param")]
		public float ErrorParam {
			[DebuggerStepThrough] get { return mErrorParam; }
			// Length of the sensor tube bar below the center line, as a fraction of the tube
			// height.
			set { if(mErrorParam != value) { mErrorParam = value; Invalidate(); } }
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Param")]
		public float[] Param1D {
			[DebuggerStepThrough] get { return mParam1D; }
			// The setter compares references, so changing elements of the same array does not
			// repaint; callers must then call Invalidate or assign a new array.
			set { if(mParam1D != value) { mParam1D = value; Invalidate(); } }
		}

		[Category("Param")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PointF[] Param2D {
			[DebuggerStepThrough] get { return mParam2D; }
			// Same reference rule as Param1D. The wind and test gauges read it only when it holds
			// more than one point.
			set { if(mParam2D != value) { mParam2D = value; Invalidate(); } }
		}

		[DefaultValue(typeof(float), "0")]
		[Category("Param")]
		[Browsable(true)]
		public float ParamA {
			[DebuggerStepThrough] get { return mParamA; }
			// Each gauge reads it in its own way: the volt pointer position (clamped to 0..1), the
			// sensor's upward bar, and the digits of the bar-chart and test gauges.
			set { if(mParamA != value) { mParamA = value; Invalidate(); } }
		}

		[Category("Param")]
		[Browsable(true)]
		[DefaultValue(typeof(float), "0")]
		public float ParamB {
			[DebuggerStepThrough] get { return mParamB; }
			// Whole-number readout of the volt gauge.
			set { if(mParamB != value) { mParamB = value; Invalidate(); } }
		}
		#endregion // -- Properties

		/// <summary>
		/// Axis-aligned box around the points, or RectangleF.Empty for null or no points; a single
		/// point gives zero size. Points (1, 5) and (3, 2) give (1, 2, 2, 3).
		/// </summary>
		private static RectangleF GetParam2DBounds(PointF[] pts) {
			if(pts == null || pts.Length < 1) return RectangleF.Empty;
			float minX = pts[0].X;
			float minY = pts[0].Y;
			float maxX = pts[0].X;
			float maxY = pts[0].Y;
			for(int i = 1; i < pts.Length; i++) {
				if(pts[i].X < minX) minX = pts[i].X;
				if(pts[i].X > maxX) maxX = pts[i].X;
				if(pts[i].Y < minY) minY = pts[i].Y;
				if(pts[i].Y > maxY) maxY = pts[i].Y;
			}
			return new RectangleF(minX, minY, maxX - minX, maxY - minY);
		}

		private RectangleF GetParam2DBounds() {
			return GetParam2DBounds(Param2D);
		}

		private Rectangle AmatureBounds {
			// With Symmetric set, the gauge is the largest centered square: a 200 x 120 client
			// area gives (40, 0, 120, 120). Otherwise the whole client area is used.
			get {
				if(Symmetric) {
					int size = Math.Min(ClientSize.Width, ClientSize.Height);
					return new Rectangle((ClientSize.Width - size)/2, (ClientSize.Height - size)/2, size, size);
				}
				return ClientRectangle;
			}
		}

		private Color CurrentAmaturePlaneColor {
			// Disabled takes precedence over Status; any status other than Active or Warn uses
			// AmaturePlaneColor.
			get {
				if(!Enabled) return AmaturePlaneDisableColor;
				switch(Status) {
					case FlighAmatureStatus.Active: return AmaturePlaneActiveColor;
					case FlighAmatureStatus.Warn:   return AmaturePlaneWarnColor;
					default:                        return AmaturePlaneColor;
				}
			}
		}

		protected override void OnForeColorChanged(EventArgs e) {
			// The fore color paints the label in the cached background.
			FlushCache();
			base.OnForeColorChanged(e);
		}

		protected override void OnFontChanged(EventArgs e) {
			// The font sets the label's height and look, both held in the cache.
			FlushCache();
			base.OnFontChanged(e);
		}

		protected override void OnSizeChanged(EventArgs e) {
			// The cached bitmap is sized to the gauge, so any size change needs a rebuild.
			FlushCache();
			base.OnSizeChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e) {
			// Enabled changes the plate color used in the cache.
			FlushCache();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Left empty so the background is painted only from OnPaint, just before the gauge layers.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
		}

		protected override void OnPaint(PaintEventArgs e) {
			var bounds = AmatureBounds;
			base.OnPaintBackground(e);
			// When either side of the gauge is 15 pixels or less, only the background is drawn.
			if(bounds.Width > 15 && bounds.Height > 15) {
				// Order matters: live content paints over the cached background, and the overlay
				// paints over both.
				DrawCacheContent(e.Graphics, bounds);
				DrawContent(e.Graphics, bounds);
				DrawOverlay(e.Graphics, bounds);
			}
		}

		/// <summary>
		/// Frees the background bitmap; the next DrawCacheContent rebuilds it.
		/// </summary>
		private void FlushCache() {
			if(mCacheBitmap != null) {
				mCacheBitmap.Dispose();
				mCacheBitmap = null;
			}
		}

		#region Digits
		/// <summary>
		/// Draws the seven unlit segments in every cell except '@', advancing one Spacing per
		/// character so the cells line up with DrawDigit. A null pen makes DrawSegments fill
		/// without an outline.
		/// </summary>
		private void DrawDigitSegments(Graphics g, DigitsFont fnt, PointF location, Pen outlinePen, Brush fillBrush, string txt) {
			float spacing = fnt.Spacing;
			for(int i = 0; i < txt.Length; i++) {
				if(txt[i] != '@') fnt.DrawSegments(g, location, outlinePen, fillBrush);
				location.X += spacing;
			}
		}

		/// <summary>
		/// Draws the lit segments for each character. Spaces draw nothing but still advance, so
		/// left padding right-aligns a number.
		/// </summary>
		private void DrawDigit(Graphics g, DigitsFont fnt, PointF location, Pen outlinePen, Brush fillBrush, string txt) {
			float spacing = fnt.Spacing;
			for(int i = 0; i < txt.Length; i++) {
				if(txt[i] != ' ') fnt.DrawDigit(g, location, txt[i], outlinePen, fillBrush);
				location.X += spacing;
			}
		}

		/// <summary>
		/// The font height is the field height minus the vertical padding, and the field is
		/// centered horizontally. For a height of 14 with 1 pixel of padding top and bottom, the
		/// font is 8.4 x 12, Spacing is 7 and BearingEnd is 1.4, so four characters need 29.4 and
		/// the field is 30 pixels wide.
		/// </summary>
		private void DrawDigitField(Graphics g, Rectangle bounds, Padding pad, Brush grndFillBrush, Brush segmFillBrush, Pen outlinePen, Brush fillBrush, string txt) {
			var fnt        = new DigitsFont((float) (bounds.Height - pad.Vertical));
			float width    = txt.Length*fnt.Spacing + fnt.BearingEnd;
			var rcField    = new Rectangle(bounds.Left + (bounds.Width - (int) width)/2, bounds.Top, (int) width + 1, bounds.Height);
			var location   = new PointF(rcField.Left + pad.Left, rcField.Top + pad.Top);
			// The ground fill is optional; the unlit segments and then the lit digits are drawn
			// over it, in that order.
			if(grndFillBrush != null) g.FillRectangle(grndFillBrush, rcField);
			DrawDigitSegments(g, fnt, location, null, segmFillBrush, txt);
			DrawDigit(g, fnt, location, outlinePen, fillBrush, txt);
		}

		private void DrawDigitField(Graphics g, Rectangle bounds, Padding pad, string txt) {
			// Builds the brushes from the digit properties: a faint fixed ground, unlit segments
			// at DigitSegmentBgOpacity, opaque lit segments, and a glow pen that outlines the lit
			// segments.
			using(Brush grndBrush = new SolidBrush(Color.FromArgb(20, Color.DimGray)))
			using(Brush segmBrush = new SolidBrush(Color.FromArgb((int) (255f*DigitSegmentBgOpacity), DigitSegmentBgColor)))
			using(Brush fillBrush = new SolidBrush(Color.FromArgb(255, DigitFgColor)))
			using(var glowPen = new Pen(Color.FromArgb((int) (255f*DigitGlowOpacity), DigitGlowColor), DigitGlowWeight)) {
				DrawDigitField(g, bounds, pad, grndBrush, segmBrush, glowPen, fillBrush, txt);
			}
		}
		#endregion // -- Digits

		#region Geometry
		private static GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius) {
			// Shrinks the rectangle by one pixel so the right and bottom edges stay inside it.
			// radius is used as the arc's width and height, so each corner curve spans radius/2;
			// GraphicsPath joins each added line or arc to the previous end within the open
			// figure.
			bounds.Width  -= 1;
			bounds.Height -= 1;
			var path = new GraphicsPath();
			path.AddArc(bounds.Left, bounds.Top, radius, radius, 180f, 90f);
			path.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
			path.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270f, 90f);
			path.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
			path.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0f, 90f);
			path.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
			path.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90f, 90f);
			path.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Square with side 2*radius around (mx, my).
		/// </summary>
		private static Rectangle MakeEllipseRect(int mx, int my, int radius) {
			return new Rectangle(mx - radius, my - radius, radius*2, radius*2);
		}

		private static Rectangle MakeEllipseRect(Rectangle r, int radius) {
			// Uses the integer middle of r.
			int mx = r.Left + r.Width/2;
			int my = r.Top  + r.Height/2;
			return MakeEllipseRect(mx, my, radius);
		}

		private static PointF RotatePoint(PointF p, float theta) {
			float sin = (float) Math.Sin(theta);
			float cos = (float) Math.Cos(theta);
			return new PointF(cos*p.X + sin*p.Y, cos*p.Y - sin*p.X);
		}

		private static PointF Mid(RectangleF r) {
			return new PointF(r.Left + r.Width/2f, r.Top + r.Height/2f);
		}

		/// <summary>
		/// Integer division truncates: (0, 0, 101, 101) gives (50, 50).
		/// </summary>
		private static Point Mid(Rectangle r) {
			return new Point(r.Left + r.Width/2, r.Top + r.Height/2);
		}

		/// <summary>
		/// Insets every side by border; a border larger than half the size gives a negative width
		/// or height.
		/// </summary>
		private static Rectangle MakeBorderBounds(Rectangle ctrlBounds, int border) {
			return new Rectangle(ctrlBounds.Left + border, ctrlBounds.Top + border, ctrlBounds.Width - border*2, ctrlBounds.Height - border*2);
		}

		/// <summary>
		/// Uses 3.1415 for pi, so 180 degrees maps to 3.1415.
		/// </summary>
		private static float Deg2Rad(float deg) {
			return deg*3.1415f/180f;
		}

		private Rectangle MakeRimBounds(Rectangle ctrlBounds) {
			return MakeBorderBounds(ctrlBounds, RimWidth);
		}

		/// <summary>
		/// With the defaults the inset is 8 + 2 = 10, so a 120-pixel gauge gives (10, 10, 100,
		/// 100).
		/// </summary>
		private Rectangle MakeThresholdBandBounds(Rectangle ctrlBounds) {
			return MakeBorderBounds(ctrlBounds, RimWidth + ThresholdBandWidth/2);
		}

		private Rectangle MakeSouthLabelBounds(Rectangle ctrlBounds) {
			int height = Font.Height;
			int cy     = ctrlBounds.Top + ctrlBounds.Height/2 + ctrlBounds.Height/8;
			return new Rectangle(ctrlBounds.Left, cy - height/2, ctrlBounds.Width, height);
		}

		/// <summary>
		/// One font line high, centered H/6 above the middle: at a height of 120 it is centered at
		/// y 40.
		/// </summary>
		private Rectangle MakeNorthLabelBounds(Rectangle ctrlBounds) {
			int height = Font.Height;
			int cy     = ctrlBounds.Top + ctrlBounds.Height/2 - ctrlBounds.Height/6;
			return new Rectangle(ctrlBounds.Left, cy - height/2, ctrlBounds.Width, height);
		}

		/// <summary>
		/// Centered a sixth of the height below the top, for example at y 20 for a height of 120.
		/// </summary>
		private Rectangle MakeFarNorthLabelBounds(Rectangle ctrlBounds) {
			int height = Font.Height;
			int cy     = ctrlBounds.Top + ctrlBounds.Height/6;
			return new Rectangle(ctrlBounds.Left, cy - height/2, ctrlBounds.Width, height);
		}

		/// <summary>
		/// Same line as the far-north label but covering only the left half, starting after the
		/// rim, so the centered text sits left of center.
		/// </summary>
		private Rectangle MakeNorthEatLabelBounds(Rectangle ctrlBounds) {
			int height = Font.Height;
			int cy     = ctrlBounds.Top + ctrlBounds.Height/6;
			return new Rectangle(ctrlBounds.Left + RimWidth, cy - height/2, ctrlBounds.Width/2, height);
		}

		private Rectangle MakeSouthDigitBounds(Rectangle ctrlBounds, float heightFac) {
			// The height is heightFac times the larger side, and the field is centered H/8 below
			// the middle: 0.12 at a size of 120 gives 14 pixels centered at y 75.
			int height = (int) (heightFac*Math.Max(ctrlBounds.Width, ctrlBounds.Height));
			int cy     = ctrlBounds.Top + ctrlBounds.Height/2 + ctrlBounds.Height/8;
			return new Rectangle(ctrlBounds.Left, cy - height/2, ctrlBounds.Width, height);
		}

		private Rectangle MakeFarSouthDigitBounds(Rectangle ctrlBounds, float heightFac) {
			int height = (int) (heightFac*Math.Max(ctrlBounds.Width, ctrlBounds.Height));
			// Centered above the bottom by two rim widths plus H/12: at 120 with a rim of 8 that
			// is 120 - 16 - 10 = 94.
			int cy     = ctrlBounds.Top + ctrlBounds.Height - RimWidth*2 - ctrlBounds.Height/12;
			return new Rectangle(ctrlBounds.Left, cy - height/2, ctrlBounds.Width, height);
		}

		/// <summary>
		/// Matrix operations are prepended, so a point is moved relative to the center, shifted by
		/// the offset, scaled, and moved back. For a 100 x 100 shape and the default gloss bounds,
		/// the result is 90 x 80, centered 7.2 pixels above the original center.
		/// </summary>
		private Matrix GlossMatrix(RectangleF bounds) {
			var matrix = new Matrix();
			float cx = bounds.Left + bounds.Width/2f;
			float cy = bounds.Top  + bounds.Height/2f;
			matrix.Translate(cx, cy);
			matrix.Scale(GlassGlossBounds.Width*0.001f, GlassGlossBounds.Height*0.001f);
			matrix.Translate(bounds.Width*GlassGlossBounds.Left*0.001f, bounds.Height*GlassGlossBounds.Top*0.001f);
			matrix.Translate(-cx, -cy);
			return matrix;
		}
		#endregion // -- Geometry

		#region Painting
		/// <summary>
		/// Builds the background once, drawing at the origin of a bitmap the size of bounds, then
		/// copies it to the gauge position on every paint. It is rebuilt only after FlushCache.
		/// </summary>
		private void DrawCacheContent(Graphics g, Rectangle bounds) {
			if(Amature != null) {
				if(mCacheBitmap == null) {
					mCacheBitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppPArgb);
					using(var gCache = Graphics.FromImage(mCacheBitmap)) {
						Amature.PaintCacheContent(gCache, new Rectangle(0, 0, mCacheBitmap.Width, mCacheBitmap.Height));
					}
				}
				if(mCacheBitmap != null) g.DrawImageUnscaled(mCacheBitmap, bounds.Location);
			}
		}

		private void DrawContent(Graphics g, Rectangle bounds) {
			if(Amature != null) Amature.PaintContent(g, bounds);
		}

		private void DrawOverlay(Graphics g, Rectangle bounds) {
			if(Amature != null) Amature.PaintOverlay(g, bounds);
		}

		private void DrawCycleAmature(Graphics g, Rectangle bounds) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Round plate filled with the status color at alpha 120.
			using(Brush brush = new SolidBrush(Color.FromArgb(120, CurrentAmaturePlaneColor))) {
				g.FillEllipse(brush, bounds);
			}
		}

		private void DrawCycleAmatureDim(Graphics g, Rectangle bounds) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// A wide translucent rim stroke, then a one-pixel solid outline on the same ellipse.
			using(var pen = new Pen(Color.FromArgb((int) (RimOpacity*255f), RimColor), RimWidth)) {
				g.DrawEllipse(pen, bounds);
			}
			using(var pen = new Pen(RimColor)) {
				g.DrawEllipse(pen, bounds);
			}
		}

		private void DrawCycleGloss(Graphics g, Rectangle bounds) {
			// Replaces the current transform with the gloss matrix instead of combining the two,
			// then restores a copy of the old transform. The gradient brush spans the full bounds
			// before the ellipse is shrunk by a pixel.
			var glossMatrix  = GlossMatrix(bounds);
			var oldTransform = g.Transform.Clone();
			var colorTop     = Color.FromArgb((int) (GlassGlossOpacity*255f), Color.White);
			var colorBottom  = Color.Transparent;
			g.Transform = glossMatrix;
			if(bounds.Width > 4 && bounds.Height > 4) {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using(var brush = new LinearGradientBrush(bounds, colorTop, colorBottom, LinearGradientMode.Vertical)) {
					bounds.Width  -= 1;
					bounds.Height -= 1;
					g.FillEllipse(brush, bounds);
				}
			}
			g.Transform = oldTransform;
		}

		private void DrawAmature(Graphics g, GraphicsPath path) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(Brush brush = new SolidBrush(Color.FromArgb(120, CurrentAmaturePlaneColor))) {
				g.FillPath(brush, path);
			}
		}

		private void DrawAmatureTube(Graphics g, GraphicsPath path) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Radial gradient from a dark translucent center to the status color along the path.
			using(var brush = new PathGradientBrush(path)) {
				brush.CenterColor    = Color.FromArgb(120, Color.Black);
				brush.SurroundColors = new Color[] { Color.FromArgb(120, CurrentAmaturePlaneColor) };
				g.FillPath(brush, path);
			}
		}

		private void DrawAmatureDim(Graphics g, GraphicsPath path) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(var pen = new Pen(Color.FromArgb((int) (RimOpacity*255f), RimColor), RimWidth)) {
				g.DrawPath(pen, path);
			}
			using(var pen = new Pen(RimColor)) {
				g.DrawPath(pen, path);
			}
		}

		private void DrawGloss(Graphics g, GraphicsPath path) {
			// Works on a clone so the caller's path keeps its shape. A gloss of 4 pixels or less
			// on either side is skipped.
			using(var glossPath = (GraphicsPath) path.Clone()) {
				glossPath.Transform(GlossMatrix(path.GetBounds()));
				var glossBounds = glossPath.GetBounds();
				var colorTop    = Color.FromArgb((int) (GlassGlossOpacity*255f), Color.White);
				var colorBottom = Color.Transparent;
				if(glossBounds.Width > 4f && glossBounds.Height > 4f) {
					glossBounds.Width  += 1f;
					glossBounds.Height += 1f;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					using(var brush = new LinearGradientBrush(glossBounds, colorTop, colorBottom, LinearGradientMode.Vertical)) {
						g.FillPath(brush, glossPath);
					}
				}
			}
		}

		private void DrawLabel(Graphics g, Rectangle bounds) {
			// The label is centered horizontally and top-aligned in bounds, drawn in ForeColor;
			// null or empty text draws nothing.
			if(string.IsNullOrEmpty(LabelText)) return;
			var size   = g.MeasureString(LabelText, Font);
			var rcText = new RectangleF(bounds.Left + (bounds.Width - size.Width)/2f, bounds.Top, size.Width, size.Height);
			using(Brush brush = new SolidBrush(ForeColor)) {
				g.DrawString(LabelText, Font, brush, rcText);
			}
		}

		private void DrawCenterPoint(Graphics g, Rectangle bounds) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// The opaque dot is drawn first and the larger translucent point over it; each is
			// drawn only if one of its sides exceeds 4 pixels. Radii are fractions of
			// bounds.Width, truncated to whole pixels.
			RectangleF rcDot = MakeEllipseRect(bounds, (int) (bounds.Width*CenterDotRadius));
			var dotColor0    = Color.FromArgb((int) (CenterDotOpacity*255f), Color.Black);
			var dotColor1    = Color.FromArgb((int) (CenterDotOpacity*255f), RimColor);
			if(rcDot.Width > 4f || rcDot.Height > 4f) {
				using(var brush = new LinearGradientBrush(rcDot, dotColor0, dotColor1, LinearGradientMode.ForwardDiagonal)) {
					rcDot.Width  -= 1f;
					rcDot.Height -= 1f;
					g.FillEllipse(brush, rcDot);
				}
			}

			RectangleF rcPoint = MakeEllipseRect(bounds, (int) (bounds.Width*CenterPointRadius));
			var pointColor0    = Color.FromArgb((int) (CenterPointOpacity*255f), RimColor);
			var pointColor1    = Color.FromArgb((int) (CenterPointOpacity*255f), Color.Black);
			if(rcPoint.Width > 4f || rcPoint.Height > 4f) {
				using(var brush = new LinearGradientBrush(rcPoint, pointColor0, pointColor1, LinearGradientMode.Vertical)) {
					rcPoint.Width  -= 1f;
					rcPoint.Height -= 1f;
					g.FillEllipse(brush, rcPoint);
				}
			}
		}

		private void DrawCycleThresholdBand(Graphics g, Rectangle bounds, float startAngle, float endAngle) {
			// Angles are in degrees; the arc sweeps from startAngle to endAngle.
			using(var pen = new Pen(Color.FromArgb(200, ThresholdBandColor), ThresholdBandWidth)) {
				g.DrawArc(pen, bounds, startAngle, endAngle - startAngle);
			}
		}

		/// <summary>
		/// Ticks run inward from the ellipse inscribed in bounds, one every radStep from startRad
		/// up to endRad, with angles growing clockwise on screen from the positive x axis. Whether
		/// a final angle equal to endRad is reached depends on float rounding of the running sum.
		/// radStep must be positive for the loop to end.
		/// </summary>
		private void DrawCycleNonius(Graphics g, Rectangle bounds, Pen linePen, float startRad, float endRad, float radStep, int lineLength) {
			int cx      = bounds.Left + bounds.Width/2;
			int cy      = bounds.Top  + bounds.Height/2;
			// The half sizes use integer division before they become floats.
			var outer   = new PointF(bounds.Width/2, bounds.Height/2);
			var inner   = outer;
			inner.X    -= lineLength;
			inner.Y    -= lineLength;
			for(float rad = startRad; rad <= endRad; rad += radStep) {
				float sin = (float) Math.Sin(rad);
				float cos = (float) Math.Cos(rad);
				var p0 = new PointF(outer.X*cos, outer.Y*sin);
				var p1 = new PointF(inner.X*cos, inner.Y*sin);
				g.DrawLine(linePen, cx + p0.X, cy + p0.Y, cx + p1.X, cy + p1.Y);
			}
		}

		/// <summary>
		/// Draws two inward-pointing triangles at the left and right edges at mid-height, each
		/// triWidth deep and 2*triWidth tall, clipped to the ellipse in bounds. The clip set here
		/// replaces any clip the caller had, and ResetClip leaves none.
		/// </summary>
		private void DrawHrzTriangleMarker(Graphics g, Rectangle bounds, int triWidth) {
			int cy         = bounds.Top + bounds.Height/2;
			int halfHeight = triWidth;
			var darkColor  = Color.FromArgb((int) (CenterDotOpacity*255f), Color.Black);
			var lightColor = Color.FromArgb((int) (CenterDotOpacity*255f), RimColor);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(var circlePath = new GraphicsPath()) {
				circlePath.AddEllipse(bounds);

				var rcLeft  = new Rectangle(bounds.Left, cy - triWidth, triWidth, triWidth);
				var ptsLeft = new Point[] {
					new Point(bounds.Left, cy - halfHeight),
					new Point(bounds.Left + triWidth, cy),
					new Point(bounds.Left, cy + halfHeight)
				};
				using(var triPath = new GraphicsPath()) {
					triPath.AddPolygon(ptsLeft);
					using(var region = new Region(triPath)) {
						region.Intersect(circlePath);
						g.SetClip(region, CombineMode.Replace);
						using(var brush = new LinearGradientBrush(rcLeft, lightColor, darkColor, LinearGradientMode.Horizontal)) {
							g.FillPolygon(brush, ptsLeft);
						}
						using(var pen = new Pen(Color.FromArgb(120, Color.Black), 2f)) {
							g.DrawPolygon(pen, ptsLeft);
						}
						g.ResetClip();
					}
				}

				var rcRight  = new Rectangle(bounds.Right - triWidth, cy - triWidth, triWidth, triWidth);
				var ptsRight = new Point[] {
					new Point(bounds.Right, cy - halfHeight),
					new Point(bounds.Right - triWidth, cy),
					new Point(bounds.Right, cy + halfHeight)
				};
				using(var triPath = new GraphicsPath()) {
					triPath.AddPolygon(ptsRight);
					using(var region = new Region(triPath)) {
						region.Intersect(circlePath);
						g.SetClip(region, CombineMode.Replace);
						using(var brush = new LinearGradientBrush(rcRight, darkColor, lightColor, LinearGradientMode.Horizontal)) {
							g.FillPolygon(brush, ptsRight);
						}
						using(var pen = new Pen(Color.FromArgb(120, Color.Black), 2f)) {
							g.DrawPolygon(pen, ptsRight);
						}
						g.ResetClip();
					}
				}
			}
		}

		/// <summary>
		/// Silhouette in model units, with wing tips at ±100 and the nose 21.2 units above the
		/// origin; 100 units are scaled to half the smaller side. Matrix.Rotate takes degrees, and
		/// because the operations are prepended the shape is rotated, then scaled, then moved to
		/// the center.
		/// </summary>
		private void DrawAirPlaneFigure(Graphics g, Rectangle bounds, float rad) {
			float length    = 100f;
			float body      = 12f;
			float thickness = 4f;
			float wingTip   = 32f;
			float nose      = -(body*1.6f + thickness/2f);
			var pts = new PointF[] {
				new PointF(0f, nose),
				new PointF(body, -thickness),
				new PointF(length - wingTip, -thickness),
				new PointF(length, 0f),
				new PointF(length - wingTip, thickness),
				new PointF(wingTip - length, thickness),
				new PointF(-length, 0f),
				new PointF(wingTip - length, -thickness),
				new PointF(-body, -thickness)
			};
			using(var path = new GraphicsPath()) {
				var matrix  = new Matrix();
				float scale = 0.5f*Math.Min(bounds.Width, bounds.Height)/length;
				matrix.Translate(bounds.Left + bounds.Width/2, bounds.Top + bounds.Height/2);
				matrix.Scale(scale, scale);
				matrix.Rotate(rad);
				path.AddPolygon(pts);
				path.CloseFigure();
				path.Transform(matrix);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(Brushes.Black, path);
				using(var pen = new Pen(Color.FromArgb(100, RimColor), 3f)) {
					g.DrawPath(pen, path);
				}
			}
		}

		private void DrawAirPlaneNeedle(Graphics g, Rectangle bounds, float rad) {
			float length = 100f;
			// A polygon that goes out and back along the x axis, giving one line across the full
			// width through the center.
			var pts = new PointF[] {
				new PointF(length, 0f),
				new PointF(-length, 0f),
				new PointF(length, 0f)
			};
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(var path = new GraphicsPath()) {
				var matrix  = new Matrix();
				float scale = 0.5f*Math.Min(bounds.Width, bounds.Height)/length;
				// Adding 360 to a negative angle keeps the same direction.
				if(rad < 0f) rad += 360f;
				matrix.Translate(bounds.Left + bounds.Width/2, bounds.Top + bounds.Height/2);
				matrix.Scale(scale, scale);
				matrix.Rotate(rad);
				path.AddPolygon(pts);
				path.Transform(matrix);
				using(var pen = new Pen(Color.FromArgb(255, Color.Red), 1f)) {
					g.DrawPath(pen, path);
				}
			}
		}

		/// <summary>
		/// Draws vertical lines every step, first from start rightward to bounds.Right, then from
		/// start - step leftward to bounds.Left, each spanning the full height. step must be
		/// positive.
		/// </summary>
		private void DrawHorizontalNonius(Graphics g, Rectangle bounds, Pen linePen, int step, int start) {
			g.SmoothingMode = SmoothingMode.HighSpeed;
			for(int x = start; x <= bounds.Right; x += step) {
				g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
			}
			for(int x = start - step; x >= bounds.Left; x -= step) {
				g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
			}
		}

		/// <summary>
		/// Horizontal counterpart of the line grid, stepping in y from start.
		/// </summary>
		private void DrawVerticalNonius(Graphics g, Rectangle bounds, Pen linePen, int step, int start) {
			g.SmoothingMode = SmoothingMode.HighSpeed;
			for(int y = start; y <= bounds.Bottom; y += step) {
				g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
			}
			for(int y = start - step; y >= bounds.Top; y -= step) {
				g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
			}
		}

		/// <summary>
		/// The gap grows by stepFactor after each line: step 2 and factor 1.75 from 50 give lines
		/// at 50, 52, 55.5 and 61.625 to the right, and at 48, 46, 42.5 and 36.375 to the left.
		/// Ending requires step &gt; 0 and a stepFactor of at least 1.
		/// </summary>
		private void DrawHorizontalNonius(Graphics g, Rectangle bounds, Pen linePen, float step, float start, float stepFactor) {
			g.SmoothingMode = SmoothingMode.HighSpeed;
			float delta = step;
			float x     = start;
			while(x <= bounds.Right) {
				g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
				x     += delta;
				delta *= stepFactor;
			}
			delta = step;
			x     = start - step;
			while(x >= bounds.Left) {
				g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
				x     -= delta;
				delta *= stepFactor;
			}
		}

		/// <summary>
		/// Same growing grid, stepping in y.
		/// </summary>
		private void DrawVerticalNonius(Graphics g, Rectangle bounds, Pen linePen, float step, float start, float stepFactor) {
			g.SmoothingMode = SmoothingMode.HighSpeed;
			float delta = step;
			float y     = start;
			while(y <= bounds.Bottom) {
				g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
				y     += delta;
				delta *= stepFactor;
			}
			delta = step;
			y     = start - step;
			while(y >= bounds.Top) {
				g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
				y     -= delta;
				delta *= stepFactor;
			}
		}

		/// <summary>
		/// Circles around the band center with radius start + offset. The offset grows by step,
		/// then step*stepFactor, and so on, until it passes the half-diagonal.
		/// </summary>
		private void DrawConcenterNonius(Graphics g, Rectangle bounds, Pen linePen, float step, float start, float stepFactor) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			var center      = Mid(bounds);
			float maxRadius = (float) Math.Sqrt(bounds.Width*bounds.Width + bounds.Height*bounds.Height)/2f;
			float delta     = step;
			float offset    = 0f;
			while(offset <= maxRadius) {
				float radius = offset + start;
				g.DrawEllipse(linePen, center.X - radius, center.Y - radius, 2f*radius, 2f*radius);
				offset += delta;
				delta  *= stepFactor;
			}
		}

		/// <summary>
		/// Arrow from the pivot outward, 100 model units long with a 64-unit head, scaled so 100
		/// units equal half the smaller side; Matrix.Rotate takes degrees.
		/// </summary>
		private void DrawPointerFigure(Graphics g, Rectangle bounds, float rad) {
			float length    = 100f;
			float halfWidth = 4f;
			float head      = 64f;
			var pts = new PointF[] {
				new PointF(0f, -halfWidth),
				new PointF(length - head, -halfWidth),
				new PointF(length, 0f),
				new PointF(length - head, halfWidth),
				new PointF(0f, halfWidth),
				new PointF(0f, -halfWidth)
			};
			using(var path = new GraphicsPath()) {
				var matrix  = new Matrix();
				float scale = 0.5f*Math.Min(bounds.Width, bounds.Height)/length;
				matrix.Translate(bounds.Left + bounds.Width/2, bounds.Top + bounds.Height/2);
				matrix.Scale(scale, scale);
				matrix.Rotate(rad);
				path.AddPolygon(pts);
				path.CloseFigure();
				path.Transform(matrix);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(Brushes.Black, path);
			}
		}

		/// <summary>
		/// Frame of 2 x 1.2 model units scaled to 0.3 of the smaller side, with its height
		/// multiplied by 1 + ty. A horizontal shear of tx is applied first, so x gains tx*y: with
		/// tx 0.5 the top edge at y -0.6 moves 0.3 units left. The hair lines use the same matrix,
		/// so they skew with the frame.
		/// </summary>
		private void DrawSensorFigure(Graphics g, Rectangle bounds, float tx, float ty) {
			var frame = new PointF[] {
				new PointF(-1f, 0.6f),
				new PointF( 1f, 0.6f),
				new PointF( 1f, -0.6f),
				new PointF(-1f, -0.6f)
			};
			using(var path = new GraphicsPath()) {
				var matrix  = new Matrix();
				float scale = 0.3f*Math.Min(bounds.Width, bounds.Height);
				matrix.Translate(bounds.Left + bounds.Width/2, bounds.Top + bounds.Height/2);
				matrix.Scale(scale, scale + scale*ty);
				matrix.Shear(tx, 0f);
				path.AddPolygon(frame);
				path.CloseFigure();
				path.Transform(matrix);
				using(Brush brush = new SolidBrush(Color.FromArgb(60, SymbolFillColor))) {
					g.FillPath(brush, path);
				}
				using(var pen = new Pen(Color.FromArgb(200, SymbolFillColor))) {
					g.DrawPath(pen, path);
				}
				using(var pen = new Pen(SymbolHairLineColor)) {
					float outer = 0.5f;
					float y1    = 0.1f;
					float y2    = 0.2f;
					float y3    = 0.3f;
					float y4    = 0.4f;
					float shortTick = 0.2f;
					float longTick  = 0.4f;
					// Start-end pairs: a vertical center line with end caps, plus ticks at ±0.1 to
					// ±0.4, with long ticks at 0.2 and 0.4.
					var lines = new PointF[] {
						new PointF(0f, -outer),       new PointF(0f, outer),
						new PointF(-shortTick, outer),  new PointF(shortTick, outer),
						new PointF(-shortTick, -outer), new PointF(shortTick, -outer),
						new PointF(-shortTick, y1),     new PointF(shortTick, y1),
						new PointF(-shortTick, -y1),    new PointF(shortTick, -y1),
						new PointF(-longTick, y2),      new PointF(longTick, y2),
						new PointF(-longTick, -y2),     new PointF(longTick, -y2),
						new PointF(-shortTick, y3),     new PointF(shortTick, y3),
						new PointF(-shortTick, -y3),    new PointF(shortTick, -y3),
						new PointF(-longTick, y4),      new PointF(longTick, y4),
						new PointF(-longTick, -y4),     new PointF(longTick, -y4)
					};
					g.SmoothingMode = SmoothingMode.HighSpeed;
					matrix.TransformPoints(lines);
					for(int i = 0; i < lines.Length; i += 2) {
						g.DrawLine(pen, lines[i], lines[i + 1]);
					}
				}
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using(var pen = new Pen(Color.FromArgb(100, RimColor), 3f)) {
					g.DrawPath(pen, path);
				}
			}
		}

		private void DrawDisableSign(Graphics g, Rectangle bounds) {
			g.SmoothingMode = SmoothingMode.HighSpeed;
			var center = Mid(bounds);
			// Each stroke of the X is centered on bounds and spans half of the smaller side.
			int size   = Math.Min(bounds.Width, bounds.Height)/4;
			using(var pen = new Pen(Color.OrangeRed, 7f)) {
				g.DrawLine(pen, center.X - size, center.Y - size, center.X + size, center.Y + size);
				g.DrawLine(pen, center.X + size, center.Y - size, center.X - size, center.Y + size);
			}
		}

		/// <summary>
		/// The two horizontal arms slide along x by dx and the two vertical arms slide along y by
		/// dy. A translucent circle with a radius equal to the offset's length is drawn, with a dot
		/// at the offset. For a radius of 50, the line width is 3, the gap 7 and the arm length 12,
		/// and tx 0.5 moves the arms by 25 pixels.
		/// </summary>
		private void DrawPlaneTranslationFigure(Graphics g, Rectangle bounds, float tx, float ty) {
			var center     = Mid(bounds);
			int radius     = Math.Min(bounds.Width, bounds.Height)/2;
			int lineWidth  = 2 + (radius + 20)/40;
			int dotRadius  = lineWidth;
			int gap        = 4 + (radius + 10)/20;
			int armLength  = 4 + (radius + 3)/6;
			int dx         = (int) (tx*radius);
			int dy         = (int) (ty*radius);
			float distance = (float) Math.Sqrt(dx*dx + dy*dy);
			g.SmoothingMode = SmoothingMode.HighSpeed;
			using(var pen = new Pen(SymbolHairLineColor, lineWidth)) {
				g.DrawLine(pen, center.X - gap + dx - armLength, center.Y, center.X - gap + dx, center.Y);
				g.DrawLine(pen, center.X + gap + dx + armLength, center.Y, center.X + gap + dx, center.Y);
				g.DrawLine(pen, center.X, center.Y - gap + dy - armLength, center.X, center.Y - gap + dy);
				g.DrawLine(pen, center.X, center.Y + gap + dy + armLength, center.X, center.Y + gap + dy);
			}
			using(Brush brush = new SolidBrush(Color.FromArgb(18, SymbolHairLineColor))) {
				g.FillEllipse(brush, center.X - distance, center.Y - distance, distance*2f, distance*2f);
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(var pen = new Pen(Color.FromArgb(80, SymbolHairLineColor))) {
				g.DrawEllipse(pen, center.X - distance, center.Y - distance, distance*2f, distance*2f);
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(Brush brush = new SolidBrush(Color.FromArgb(255, SymbolFillColor))) {
				g.FillEllipse(brush, center.X - dotRadius + dx, center.Y - dotRadius + dy, dotRadius*2, dotRadius*2);
			}
		}

		/// <summary>
		/// Draws separate x and y shafts from the center, with arrowheads only when a component is
		/// longer than twice the line width. For a radius of 50 the width is 3 + 66/32 = 5, so
		/// heads appear beyond 10 pixels; tx 0.3 gives dx 15 and a head pointing right.
		/// </summary>
		private void DrawGForceFigure(Graphics g, Rectangle bounds, float tx, float ty) {
			var center      = Mid(bounds);
			int radius      = Math.Min(bounds.Width, bounds.Height)/2;
			int lineWidth   = 3 + (radius + 16)/32;
			int arrowLength = lineWidth;
			int arrowWidth  = lineWidth*2;
			int dx          = (int) (tx*radius);
			int dy          = (int) (ty*radius);
			g.SmoothingMode = SmoothingMode.HighSpeed;
			using(var pen = new Pen(SymbolHairLineColor, lineWidth)) {
				if(dx != 0) g.DrawLine(pen, center.X, center.Y, center.X + dx, center.Y);
				if(dy != 0) g.DrawLine(pen, center.X, center.Y, center.X, center.Y + dy);
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using(Brush brush = new SolidBrush(Color.FromArgb(255, SymbolFillColor))) {
				int tipX = center.X + dx;
				int tipY = center.Y + dy;
				Point[] arrow = null;
				if(dx > lineWidth*2) {
					arrow = new Point[] {
						new Point(tipX, center.Y - arrowWidth/2),
						new Point(tipX + arrowLength, center.Y),
						new Point(tipX, center.Y + arrowWidth/2),
						new Point(tipX, center.Y - arrowWidth/2)
					};
				} else if(dx < -lineWidth*2) {
					arrow = new Point[] {
						new Point(tipX, center.Y - arrowWidth/2),
						new Point(tipX - arrowLength, center.Y),
						new Point(tipX, center.Y + arrowWidth/2),
						new Point(tipX, center.Y - arrowWidth/2)
					};
				}
				if(arrow != null) g.FillPolygon(brush, arrow);

				arrow = null;
				if(dy > lineWidth*2) {
					arrow = new Point[] {
						new Point(center.X - arrowWidth/2, tipY),
						new Point(center.X, tipY + arrowLength),
						new Point(center.X + arrowWidth/2, tipY),
						new Point(center.X - arrowWidth/2, tipY)
					};
				} else if(dy < -lineWidth*2) {
					arrow = new Point[] {
						new Point(center.X - arrowWidth/2, tipY),
						new Point(center.X, tipY - arrowLength),
						new Point(center.X + arrowWidth/2, tipY),
						new Point(center.X - arrowWidth/2, tipY)
					};
				}
				if(arrow != null) g.FillPolygon(brush, arrow);
			}
		}
		#endregion // -- Painting

		#region AmatureBase
		/// <summary>
		/// Base class for the gauge painters. The control calls the three hooks in order on each
		/// paint, except that PaintCacheContent runs only when the background is rebuilt and then
		/// receives bounds at the bitmap origin. Control is set by the Amature property and cleared
		/// on Dispose.
		/// </summary>
		private class AmatureBase : IDisposable {
			public FlighAmatureControl Control { get; set; }

			public virtual void Dispose() {
				Control = null;
			}

			public virtual void PaintCacheContent(Graphics g, Rectangle bounds) {
			}

			public virtual void PaintContent(Graphics g, Rectangle bounds) {
			}

			public virtual void PaintOverlay(Graphics g, Rectangle bounds) {
			}

			public GraphicsPath MakePath(Graphics g, Rectangle bounds) {
				// The plate outline's corner size is a quarter of the smaller side, for example 26
				// for 104; the caller disposes the returned path.
				int radius = Math.Min(bounds.Width, bounds.Height)/4;
				return CreateRoundRectanglePath(g, bounds, radius);
			}
		}
		#endregion // -- AmatureBase

		#region DigitsFont
		/// <summary>
		/// Seven-segment glyphs on a 12 x 15 grid scaled to FontSize: A top, B upper right, C lower
		/// right, D bottom, E lower left, F upper left, G middle. The segment polygons are built
		/// once per font.
		/// </summary>
		private class DigitsFont {
			private SizeF    FontSize;
			private PointF[] SegmA;
			private PointF[] SegmB;
			private PointF[] SegmC;
			private PointF[] SegmD;
			private PointF[] SegmE;
			private PointF[] SegmF;
			private PointF[] SegmG;

			public DigitsFont(SizeF size) {
				var origin = new PointF(0f, 0f);
				FontSize = size;
				SegmA = MakeSegmentA(origin, FontSize);
				SegmB = MakeSegmentB(origin, FontSize);
				SegmC = MakeSegmentC(origin, FontSize);
				SegmD = MakeSegmentD(origin, FontSize);
				SegmE = MakeSegmentE(origin, FontSize);
				SegmF = MakeSegmentF(origin, FontSize);
				SegmG = MakeSegmentG(origin, FontSize);
			}

			/// <summary>
			/// The height is given, and the width is 0.7 of it.
			/// </summary>
			public DigitsFont(float size) : this(new SizeF(size*0.7f, size)) {
			}

			/// <summary>
			/// A cell advances by 10 of the 12 width units; BearingEnd adds 2 more units after the
			/// last cell.
			/// </summary>
			internal float Spacing    { get { return GetX(10f, FontSize.Width); } }
			internal float BearingEnd { get { return GetX(2f, FontSize.Width); } }

			public void DrawSegments(Graphics g, PointF location, Pen outlinePen, Brush fillBrush) {
				// Temporarily translates to location and restores a copy of the transform
				// afterwards; a null pen or brush skips that pass.
				var oldTransform = g.Transform.Clone();
				g.TranslateTransform(location.X, location.Y);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				if(fillBrush != null) {
					g.FillPolygon(fillBrush, SegmA);
					g.FillPolygon(fillBrush, SegmB);
					g.FillPolygon(fillBrush, SegmC);
					g.FillPolygon(fillBrush, SegmD);
					g.FillPolygon(fillBrush, SegmE);
					g.FillPolygon(fillBrush, SegmF);
					g.FillPolygon(fillBrush, SegmG);
				}
				if(outlinePen != null) {
					g.DrawPolygon(outlinePen, SegmA);
					g.DrawPolygon(outlinePen, SegmB);
					g.DrawPolygon(outlinePen, SegmC);
					g.DrawPolygon(outlinePen, SegmD);
					g.DrawPolygon(outlinePen, SegmE);
					g.DrawPolygon(outlinePen, SegmF);
					g.DrawPolygon(outlinePen, SegmG);
				}
				g.Transform = oldTransform;
			}

			public void DrawDigit(Graphics g, PointF location, char character, Pen outlinePen, Brush fillBrush) {
				bool segA = false;
				bool segB = false;
				bool segC = false;
				bool segD = false;
				bool segE = false;
				bool segF = false;
				bool segG = false;
				bool dot  = false;
				var oldTransform = g.Transform.Clone();
				g.TranslateTransform(location.X, location.Y);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// Maps the character to lit segments. The listed punctuation lights only the dot,
				// and any other character, such as a space or '@', draws nothing.
				switch(character) {
					case '-':
						segG = true;
						break;
					case ',':
					case '.':
					case '/':
					case ':':
					case ';':
					case '\\':
						dot = true;
						break;
					case '0': segA = segB = segC = segD = segE = segF = true;        break;
					case '1': segB = segC = true;                                    break;
					case '2': segA = segB = segD = segE = segG = true;               break;
					case '3': segA = segB = segC = segD = segG = true;               break;
					case '4': segB = segC = segF = segG = true;                      break;
					case '5': segA = segC = segD = segF = segG = true;               break;
					case '6': segA = segC = segD = segE = segF = segG = true;        break;
					case '7': segA = segB = segC = segF = true;                      break;
					case '8': segA = segB = segC = segD = segE = segF = segG = true; break;
					case '9': segA = segB = segC = segD = segF = segG = true;        break;
				}
				if(segA) DrawSegment(g, SegmA, outlinePen, fillBrush);
				if(segB) DrawSegment(g, SegmB, outlinePen, fillBrush);
				if(segC) DrawSegment(g, SegmC, outlinePen, fillBrush);
				if(segD) DrawSegment(g, SegmD, outlinePen, fillBrush);
				if(segE) DrawSegment(g, SegmE, outlinePen, fillBrush);
				if(segF) DrawSegment(g, SegmF, outlinePen, fillBrush);
				if(segG) DrawSegment(g, SegmG, outlinePen, fillBrush);
				if(dot) {
					// Dot at grid position (2, 12) in the lower left, a seventh of the width
					// across.
					var rcDot = new RectangleF(GetX(2f, FontSize.Width), GetY(12f, FontSize.Height), FontSize.Width/7f, FontSize.Width/7f);
					if(fillBrush != null)  g.FillEllipse(fillBrush, rcDot);
					if(outlinePen != null) g.DrawEllipse(outlinePen, rcDot);
				}
				g.Transform = oldTransform;
			}

			private static void DrawSegment(Graphics g, PointF[] segment, Pen outlinePen, Brush fillBrush) {
				if(fillBrush != null)  g.FillPolygon(fillBrush, segment);
				if(outlinePen != null) g.DrawPolygon(outlinePen, segment);
			}

			private PointF MakePoint(PointF position, SizeF size, float x, float y) {
				return new PointF(position.X + GetX(x, size.Width), position.Y + GetY(y, size.Height));
			}

			private PointF[] MakeSegmentA(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 2.8f, 1f),
					MakePoint(position, size, 10f, 1f),
					MakePoint(position, size, 8.8f, 2f),
					MakePoint(position, size, 3.8f, 2f),
					MakePoint(position, size, 2.8f, 1f)
				};
			}

			private PointF[] MakeSegmentB(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 10f, 1.4f),
					MakePoint(position, size, 9.3f, 6.8f),
					MakePoint(position, size, 8.4f, 6.4f),
					MakePoint(position, size, 9f, 2.2f),
					MakePoint(position, size, 10f, 1.4f)
				};
			}

			private PointF[] MakeSegmentC(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 9.2f, 7.2f),
					MakePoint(position, size, 8.7f, 12.7f),
					MakePoint(position, size, 7.6f, 11.9f),
					MakePoint(position, size, 8.2f, 7.7f),
					MakePoint(position, size, 9.2f, 7.2f)
				};
			}

			private PointF[] MakeSegmentD(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 7.4f, 12.1f),
					MakePoint(position, size, 8.4f, 13f),
					MakePoint(position, size, 1.3f, 13f),
					MakePoint(position, size, 2.2f, 12.1f),
					MakePoint(position, size, 7.4f, 12.1f)
				};
			}

			private PointF[] MakeSegmentE(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 2.2f, 11.8f),
					MakePoint(position, size, 1f, 12.7f),
					MakePoint(position, size, 1.7f, 7.2f),
					MakePoint(position, size, 2.8f, 7.7f),
					MakePoint(position, size, 2.2f, 11.8f)
				};
			}

			private PointF[] MakeSegmentF(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 3f, 6.4f),
					MakePoint(position, size, 1.8f, 6.8f),
					MakePoint(position, size, 2.6f, 1.3f),
					MakePoint(position, size, 3.6f, 2.2f),
					MakePoint(position, size, 3f, 6.4f)
				};
			}

			private PointF[] MakeSegmentG(PointF position, SizeF size) {
				return new PointF[] {
					MakePoint(position, size, 2f, 7f),
					MakePoint(position, size, 3.1f, 6.5f),
					MakePoint(position, size, 8.3f, 6.5f),
					MakePoint(position, size, 9f, 7f),
					MakePoint(position, size, 8.2f, 7.5f),
					MakePoint(position, size, 2.9f, 7.5f),
					MakePoint(position, size, 2f, 7f)
				};
			}

			/// <summary>
			/// Grid-to-pixel conversion: x in twelfths of the width, y in fifteenths of the height.
			/// </summary>
			private float GetX(float x, float width) {
				return x*width/12f;
			}

			private float GetY(float y, float height) {
				return y*height/15f;
			}
		}
		#endregion // -- DigitsFont
	}
}
