/*
 * A WinForms control that paints a side-view diagram of a camera body, a lens, a tiltable image
 * plane (canvas), an optional baseline and the view volume between canvas and lens, plus optional
 * distortion plots computed from a camera intrinsic through the calibration SDK. Every property
 * setter stores its value and repaints only when the value changed and no BeginInit/EndInit
 * bracket is open. OnPaint builds one system matrix that maps scene units to pixels, and each
 * Paint* helper puts its own scale/offset (and tilt) matrix in front of it. The Draw* helpers then
 * map fixed unit-shape coordinates through the result and fill and outline them. The highlight
 * mode picks the colors and pen width, and Hover draws each shape twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.Calib.Krypton
{
	/// <summary>
	/// ISupportInitialize lets a designer or caller set many properties in a row without a repaint
	/// after each one.
	/// </summary>
	public class CameraSettingsControl : UserControl, ISupportInitialize
	{
		#region ■private variables

		private int DisableNotifyCount = 0;

		private IContainer components;

		#endregion

		#region □二段構えの初期化
		
		/// <summary>
		/// True outside a BeginInit/EndInit bracket; every property setter checks it before calling
		/// Invalidate, so repaints are held back while it is false.
		/// </summary>
		private bool Initialized = true;

		#endregion

		#region ■デフォルト値の定義

		/// <summary>
		/// Pixel position of the scene origin inside the control; every scene coordinate below is
		/// multiplied by mSystemScale and then offset by this point.
		/// </summary>
		private Point mSystemOrigin = new Point(80, 30);
		/// <summary>
		/// Pixels per scene unit, so with the defaults scene point (2, 0) lands at pixel (80 + 32,
		/// 30) = (112, 30).
		/// </summary>
		private float mSystemScale = 16;

		private Color mNormalObjectBorderColor = Color.DimGray;
		private Color mNormalObjectFillColor = Color.LightGray;
		private Color mHoverObjectBorderColor = Color.Yellow;
		private Color mHoverObjectFillColor = Color.Gray;
		private Color mEditObjectBorderColor = Color.Blue;
		private Color mEditObjectFillColor = Color.SteelBlue;

		/// <summary>
		/// Intrinsic parameters used only by the two distortion plots; their resolution, focal
		/// terms and focal factor feed the undistortion call.
		/// </summary>
		private melveLia.SDK.CameraCalibrationClr.CameraIntrinsic mCamera = SDK.CameraCalibrationClr.CameraIntrinsic.Zero;
		private bool mCameraVisible = true;
		/// <summary>
		/// Camera position in scene units; its Y is also added to the system matrix in OnPaint, so
		/// it moves the whole scene vertically as well.
		/// </summary>
		private PointF mCameraOrigin = new PointF(2, 0);
		private float mCameraScale = 1.0f;
		private HiglightMode mCameraHiglight = HiglightMode.Normal;

		private bool mLensVisible = true;
		private PointF mLensOrigin = PointF.Empty;
		private float mLensScale = 1.5f;
		/// <summary>
		/// Radius of the lens arcs in lens-local units; it must be at least the arc half-height of
		/// 1 used by PaintLensObject, or the arc angle cannot be computed.
		/// </summary>
		private float mLensRadius = 4.0f;
		private HiglightMode mLensHiglight = HiglightMode.Normal;

		private bool mCanvasVisible = true;
		/// <summary>
		/// Canvas position in scene units; its X is also the wide end of the view volume.
		/// </summary>
		private PointF mCanvasOrigin = new PointF(-3, 0);
		private float mCanvasScale = 1.5f;
		/// <summary>
		/// Canvas rotation in degrees; the view volume uses the same angle so its wide end turns
		/// with the canvas.
		/// </summary>
		private float mCanvasTilt = 0;
		private HiglightMode mCanvasHiglight = HiglightMode.Normal;
		/// <summary>
		/// Offset along the canvas's own vertical axis, applied before the tilt rotation.
		/// </summary>
		private float mCanvasShiftY = 0;

		private bool mBaselineVisible = false;
		private Color mBaselineColor = Color.LightSkyBlue;
		/// <summary>
		/// X range of the baseline on the scene's y = 0 axis, in scene units.
		/// </summary>
		private float mBaselineStart = -3f;
		private float mBaselineEnd = 3f;

		private bool mVolumeVisible = true;
		private Color mVolumeBorderColor = Color.DarkCyan;
		private Color mVolumeFillColor = Color.LightBlue;

		/// <summary>
		/// Both distortion plots start hidden because they call into the calibration SDK on every
		/// paint.
		/// </summary>
		private bool mDistortionCharcVisible = false;
		private bool mDistortionGridVisible = false;

		#endregion

		#region ■コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CameraSettingsControl()
		{
			// InitializeComponent must run first so the components container exists before the
			// styles are set and before Dispose can release it.
			InitializeComponent();

			PrvInit();
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion

		#region □private 初期化処理

		/// <summary>
		/// Sets the paint styles once at construction; the background color is set last because it
		/// depends on one of these styles.
		/// </summary>
		private void PrvInit()
		{
			// コントロール描画スタイルの設定
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			// This style must be enabled before BackColor is set to Transparent, because WinForms
			// rejects a transparent back color on a control without it.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		#endregion

		#region □private 廃棄処理

		private void PrvDispose()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
				PrvDispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region ○ISupportInitializeの実装

		/// <summary>
		/// Opens a batch of property changes; setters still store values but skip Invalidate until
		/// EndInit.
		/// </summary>
		public void BeginInit()
		{
			Initialized = false;
		}

		/// <summary>
		/// Clears the batch flag without invalidating, so values set inside the bracket appear at
		/// the next repaint that something else triggers.
		/// </summary>
		public void EndInit()
		{
			Initialized = true;
		}

		#endregion

		#region ○プロパティ

		/// <summary>
		/// Each DefaultValue here has to match the field initializer, so the designer treats an
		/// unchanged value as default and leaves it out of generated code.
		/// </summary>
		[Browsable(true)]
		[Category("System")]
		[DefaultValue(typeof(Point), "80,30")]
		[TypeConverter(typeof(PointConverter))]
		public Point SystemOrigin
		{
			[DebuggerStepThrough]
			get { return mSystemOrigin; }
			// Same pattern in every setter: an equal value is ignored, a new one is stored and
			// triggers a repaint only when not inside BeginInit/EndInit.
			set {
				if (mSystemOrigin != value) {
					mSystemOrigin = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Single), "16")]
		public Single SystemScale
		{
			[DebuggerStepThrough]
			get { return mSystemScale; }
			set {
				if (mSystemScale != value) {
					mSystemScale = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Color), "DimGray")]
		public Color NormalObjectBorderColor {
			[DebuggerStepThrough]
			get { return mNormalObjectBorderColor; }
			set {
				if (mNormalObjectBorderColor != value) {
					mNormalObjectBorderColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Color), "LightGray")]
		public Color NormalObjectFillColor
		{
			[DebuggerStepThrough]
			get { return mNormalObjectFillColor; }
			set
			{
				if (mNormalObjectFillColor != value)
				{
					mNormalObjectFillColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Color), "Yellow")]
		public Color HoverObjectBorderColor
		{
			[DebuggerStepThrough]
			get { return mHoverObjectBorderColor; }
			set
			{
				if (mHoverObjectBorderColor != value)
				{
					mHoverObjectBorderColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Color), "Gray")]
		public Color HoverObjectFillColor {
			[DebuggerStepThrough]
			get { return mHoverObjectFillColor; }
			set
			{
				if (mHoverObjectFillColor != value)
				{
					mHoverObjectFillColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Color), "Blue")]
		public Color EditObjectBorderColor
		{
			[DebuggerStepThrough]
			get { return mEditObjectBorderColor; }
			set
			{
				if (mEditObjectBorderColor != value)
				{
					mEditObjectBorderColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("System")]
		[DefaultValue(typeof(Color), "SteelBlue")]
		public Color EditObjectFillColor
		{
			[DebuggerStepThrough]
			get { return mEditObjectFillColor; }
			set
			{
				if (mEditObjectFillColor != value)
				{
					mEditObjectFillColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Hidden from designer serialization, so the intrinsic is never written into generated
		/// form code and must be assigned at run time.
		/// </summary>
		[Category("System")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public melveLia.SDK.CameraCalibrationClr.CameraIntrinsic Camera {
			[DebuggerStepThrough]
			get { return mCamera; }
			set
			{
				// Compared with Equals instead of the operator, so a repaint happens only when the
				// intrinsic's own equality reports a change.
				if (!mCamera.Equals(value))
				{
					mCamera = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean), "True")]
		public Boolean CameraVisible {
			[DebuggerStepThrough]
			get { return mCameraVisible; }
			set {
				if (mCameraVisible != value) {
					mCameraVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean), "True")]
		public Boolean LensVisible
		{
			[DebuggerStepThrough]
			get { return mLensVisible; }
			set {
				if (mLensVisible != value) {
					mLensVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean), "True")]
		public Boolean CanvasVisible
		{
			[DebuggerStepThrough]
			get { return mCanvasVisible; }
			set {
				if (mCanvasVisible != value) {
					mCanvasVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean), "False")]
		public bool BaselineVisible
		{
			[DebuggerStepThrough]
			get { return mBaselineVisible; }
			set {
				if (mBaselineVisible != value) {
					mBaselineVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Scene-unit position of the camera symbol; the PointF converter lets the property grid
		/// edit it as "x;y".
		/// </summary>
		[Category("Smybols")]
		[Browsable(true)]
		[DefaultValue(typeof(PointF),"2;0")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF CameraOrigin {
			[DebuggerStepThrough]
			get { return mCameraOrigin; }
			set
			{
				if (mCameraOrigin != value)
				{
					mCameraOrigin = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Single), "1")]
		public Single CameraScale {
			[DebuggerStepThrough]
			get { return mCameraScale; }
			set
			{
				if (mCameraScale != value)
				{
					mCameraScale = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(HiglightMode),"Normal")]
		public HiglightMode CameraHiglight {
			[DebuggerStepThrough]
			get { return mCameraHiglight; }
			set {
				if (mCameraHiglight != value) { 
					mCameraHiglight = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[Browsable(true)]
		[DefaultValue(typeof(PointF),"0;0")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF LensOrigin {
			[DebuggerStepThrough]
			get { return mLensOrigin; }
			set
			{
				if (mLensOrigin != value)
				{
					mLensOrigin = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Single), "1.5")]
		public Single LensScale {
			[DebuggerStepThrough]
			get { return mLensScale; }
			set
			{
				if (mLensScale != value)
				{
					mLensScale = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Single), "4")]
		public Single LensRadius {
			[DebuggerStepThrough]
			get { return mLensRadius; }
			set
			{
				if (mLensRadius != value)
				{
					mLensRadius = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(HiglightMode), "Normal")]
		public HiglightMode LensHiglight {
			[DebuggerStepThrough]
			get { return mLensHiglight; }
			set {
				if (mLensHiglight != value) {
					mLensHiglight = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[Browsable(true)]
		[DefaultValue(typeof(PointF), "-3;0")]
		[TypeConverter(typeof(PointFConverter))]
		public PointF CanvasOrigin {
			[DebuggerStepThrough]
			get { return mCanvasOrigin; }
			set {
				if (mCanvasOrigin != value) {
					mCanvasOrigin = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Single), "1.5")]
		public Single CanvasScale {
			[DebuggerStepThrough]
			get { return mCanvasScale; }
			set {
				if (mCanvasScale != value) {
					mCanvasScale = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Degrees passed straight to Matrix.Rotate in PaintCanvasObject and converted to radians
		/// in DrawVolume.
		/// </summary>
		[Category("Smybols")]
		[DefaultValue(typeof(Single), "0")]
		public Single CanvasTilt
		{
			[DebuggerStepThrough]
			get { return mCanvasTilt; }
			set
			{
				if (mCanvasTilt != value)
				{
					mCanvasTilt = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(HiglightMode), "Normal")]
		public HiglightMode CanvasHiglight
		{
			[DebuggerStepThrough]
			get { return mCanvasHiglight; }
			set
			{
				if (mCanvasHiglight != value)
				{
					mCanvasHiglight = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Scene units along the canvas's own Y axis, applied before tilt and scale in
		/// PaintCanvasObject.
		/// </summary>
		[Category("Smybols")]
		[DefaultValue(typeof(Single), "0")]
		public Single CanvasShiftY
		{
			[DebuggerStepThrough]
			get { return mCanvasShiftY; }
			set
			{
				if (mCanvasShiftY != value)
				{
					mCanvasShiftY = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Color), "LightSkyBlue")]
		public Color BaselineColor
		{
			[DebuggerStepThrough]
			get { return mBaselineColor; }
			set
			{
				if (mBaselineColor != value)
				{
					mBaselineColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Single), "-3")]
		public Single BaselineStart {
			[DebuggerStepThrough]
			get { return mBaselineStart; }
			set {
				if (mBaselineStart != value) {
					mBaselineStart = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Single), "3")]
		public Single BaselineEnd {
			[DebuggerStepThrough]
			get { return mBaselineEnd; }
			set {
				if (mBaselineEnd != value) {
					mBaselineEnd = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean), "True")]
		public Boolean VolumeVisible
		{
			[DebuggerStepThrough]
			get { return mVolumeVisible; }
			set {
				if (mVolumeVisible != value) {
					mVolumeVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Color), "DarkCyan")]
		public Color VolumeBorderColor
		{
			[DebuggerStepThrough]
			get { return mVolumeBorderColor; }
			set {
				if (mVolumeBorderColor != value) {
					mVolumeBorderColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Smybols")]
		[DefaultValue(typeof(Color), "LightBlue")]
		public Color VolumeFillColor
		{
			[DebuggerStepThrough]
			get { return mVolumeFillColor; }
			set {
				if (mVolumeFillColor != value) {
					mVolumeFillColor = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean),"False")]
		public Boolean DistortionCharcVisible {
			[DebuggerStepThrough]
			get { return mDistortionCharcVisible; }
			set {
				if (mDistortionCharcVisible != value) {
					mDistortionCharcVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}

		[Category("Status")]
		[DefaultValue(typeof(Boolean), "False")]
		public Boolean DistortionGridVisible
		{
			[DebuggerStepThrough]
			get { return mDistortionGridVisible; }
			set
			{
				if (mDistortionGridVisible != value)
				{
					mDistortionGridVisible = value;

					if (Initialized)
						Invalidate();
				}
			}
		}
		#endregion

		#region ○メソッド

		/// <summary>
		/// Appends a circular arc of the given radius whose chord is vertical, with endpoints at y
		/// = ±height, shifted so that the chord lies on x = originX. A positive height bulges the
		/// arc toward +x and runs from -height to +height; a negative height mirrors both axes, so
		/// it bulges toward -x and runs back from +height to -height, which lets two calls form one
		/// closed outline.
		/// </summary>
		private void AddCurveSegemntPoints(List<PointF> points, float radius, float originX, float originY, float height, int segments)
		{
			// Requires |height| <= radius, because otherwise Math.Asin returns NaN and every point
			// becomes NaN; with radius 4 and height 1 the half angle is asin(0.25) ≈ 0.2527 rad
			// and the chord sits 4·cos ≈ 3.873 from the circle center.
			double cornerAngle = Math.Asin(Math.Abs(height) / radius);
			float horizontalLength = (float)(Math.Cos(cornerAngle) * radius);

			// Halves the requested count, rounding up, and the loop below runs from -segments to
			// +segments; a request of 12 therefore gives 6 and 13 points, with the middle one at
			// angle 0.
			segments = (segments + 1) / 2;

			for (int i = -segments; i <= segments; ++i) {
				double angle = cornerAngle * i / segments;
				float x = (float)(Math.Cos(angle) * radius);
				float y = (float)(Math.Sin(angle) * radius);

				// Subtracting the chord distance puts the arc ends at x = 0, so with radius 4 the
				// middle point bulges to x ≈ 0.127 before originX is added.
				x = x - horizontalLength;

				// Negating both coordinates rotates the arc by 180°, so the bulge flips side and
				// the point order reverses in y.
				if (height < 0) {
					x = -x;
					y = -y;
				}

				points.Add(new PointF(x + originX, y + originY));
			}
		}

        /// <summary>
        /// Maps a highlight mode to its border color property; any value other than Hover or Edit,
        /// including None, falls back to the normal color.
        /// </summary>
        private Color GetObjectBorderColor( HiglightMode mode )
        {
            switch (mode ) {
            case HiglightMode.Hover: return HoverObjectBorderColor;
            case HiglightMode.Edit:  return EditObjectBorderColor;
            default:                 return NormalObjectBorderColor;
            }
        }

        private Color GetObjectFillColor( HiglightMode mode )
        {
            switch (mode) {
            case HiglightMode.Hover: return HoverObjectFillColor;
            case HiglightMode.Edit:  return EditObjectFillColor;
            default:                 return NormalObjectFillColor;
            }
        }

		/// <summary>
		/// Fills and then outlines a fixed 14-point camera outline, given in camera-local units
		/// roughly within ±1.2; the matrix m holds the whole local-to-pixel transform.
		/// </summary>
		private void DrawCameraObject(Graphics g, Matrix m, Color fillColor, Color borderColor, int borderWidth)
		{
			// パス座標とポリゴン座標の算出
			PointF[] points =
			{
				new PointF(-1.00f, -1.00f),
				new PointF(-0.30f, -0.30f),
				new PointF(-0.30f, -0.75f),
				new PointF( 1.00f, -0.75f),
				new PointF( 1.00f,  0.75f),
				new PointF( 0.50f,  0.75f),
				new PointF( 0.50f,  1.20f),
				new PointF( 0.70f,  1.20f),
				new PointF( 0.00f,  1.20f),
				new PointF( 0.20f,  1.20f),
				new PointF( 0.20f,  0.75f),
				new PointF(-0.30f,  0.75f),
				new PointF(-0.30f,  0.30f),
				new PointF(-1.00f,  1.00f),
			};

			// TransformPoints rewrites the array in place, so the same pixel coordinates serve
			// both the fill and the outline.
			m.TransformPoints(points);

			using (Brush fillBrush = new SolidBrush(fillColor)) {
				g.FillPolygon(fillBrush, points);
			}

			// ペンの作成
			using (Pen borderPen = new Pen(borderColor, borderWidth)) {
				g.DrawPolygon(borderPen, points);
			}
		}

		/// <summary>
		/// Builds a lens outline from two mirrored arcs, transforms it to pixels and fills then
		/// outlines it as one polygon.
		/// </summary>
		private void DrawLensObject(Graphics g, Matrix m, Color fillColor, Color borderColor, int borderWidth, float radius, float width, float height)
		{
            List<PointF> points = new List<PointF>();

            // With width 0.08, height 1 and 12 segments, the right arc has 13 points from (0.04,
            // -1) through about (0.167, 0) to (0.04, 1), and the left arc mirrors it back down,
            // giving a closed 26-point convex outline.
            AddCurveSegemntPoints(points, radius, width / 2, 0, height, 12);
            AddCurveSegemntPoints(points, radius, -width / 2, 0, -height, 12);

            PointF[] ppCurve = points.ToArray();

			// レンズ形状の座標を作成
			m.TransformPoints(ppCurve);

			using (Brush fillBrush = new SolidBrush(fillColor)) {
				g.FillPolygon(fillBrush, ppCurve);
			}

			// ペンの作成
			using (Pen borderPen = new Pen(borderColor, borderWidth)) {
				g.DrawPolygon(borderPen, ppCurve);
			}
		}

		/// <summary>
		/// Draws the canvas as a rectangle of the given width and a fixed height of 2 local units,
		/// centered on the local origin.
		/// </summary>
		private void DrawCanvasObject(Graphics g, Matrix m, Color fillColor, Color borderColor, int borderWidth, float width)
		{
			// パス座標とポリゴン座標の算出
			PointF[] points =
			{
				new PointF(-0.5f * width, -1.00f),
				new PointF( 0.5f * width, -1.00f),
				new PointF( 0.5f * width,  1.00f),
				new PointF(-0.5f * width,  1.00f),
			};

			m.TransformPoints(points);

			using (Brush fillBrush = new SolidBrush(fillColor)) {
				g.FillPolygon(fillBrush, points);
			}

			// ペンの作成
			using (Pen borderPen = new Pen(borderColor, borderWidth)) {
				g.DrawPolygon(borderPen, points);
			}
		}

		/// <summary>
		/// Draws the baseline as a segment on the scene's y = 0 axis from start to end.
		/// </summary>
		private void DrawBaselines(Graphics g, Matrix m, Color lineColor, float start, float end)
		{
			PointF[] points =
			{
				new PointF(start, 0.00f),
				new PointF( end, 0.00f),
			};

			m.TransformPoints(points);

			using (Pen linePen = new Pen(lineColor)) {
				// DrawPolygon with only two points renders the single segment between them, since
				// closing the polygon retraces the same line.
				g.DrawPolygon(linePen, points);
			}
		}

		/// <summary>
		/// Fills and outlines the quadrilateral joining the ends of a tilted segment of half-length
		/// tiltRadius centered at x0 with a vertical segment of half-height lensHight at x1.
		/// </summary>
		private void DrawVolume(
			Graphics g, Matrix m, Color fillColor, Color borderColor,
			float tiltAngleDeg, float tiltRadius,
			float x0, float x1, float lensHight)
		{
			// Degrees are converted to radians with 3.1415/180; at tilt 0 the corners are (x0, 1),
			// (x1, 0.5), (x1, -0.5), (x0, -1) for radius 1 and half-height 0.5, and at tilt 90 the
			// wide end collapses to about (x0 ∓ 1, 0).
			float tiltHight  =  tiltRadius * (float)Math.Sin(tiltAngleDeg * 3.1415f / 180f);
			float tiltOffset = -tiltRadius * (float)Math.Cos(tiltAngleDeg * 3.1415f / 180f);

			// パス座標とポリゴン座標の算出
			PointF[] points =
			{
				new PointF(x0 - tiltHight, -tiltOffset),
				new PointF(x1, lensHight),
				new PointF(x1, -lensHight),
				new PointF(x0 + tiltHight
						 , -(-tiltOffset)),
			};

			m.TransformPoints(points);

			using (Brush fillBrush = new SolidBrush(fillColor)) {
				g.FillPolygon(fillBrush, points);
			}

			// ペンの作成
			using (Pen borderPen = new Pen(borderColor)) {
				g.DrawPolygon(borderPen, points);
			}
		}

		/// <summary>
		/// Draws an L-shaped axis pair: a vertical axis from (0, -height) down to the graph origin
		/// and a horizontal axis from there to (width, 0).
		/// </summary>
		private void DrawGraphRulerXY(Graphics g, Matrix m, Color lineColor, float originX, float originY, float width, float height)
		{
            // Works on a clone, because the Translate and Scale calls below would otherwise change
            // the caller's shared system matrix for every later drawing.
            Matrix workM = m.Clone();

            // ポリゴン座標の算出
            PointF[] points =
			{
				new PointF(0.00f, -1.00f),
				new PointF(0.00f,  0.00f),
				new PointF(1.00f,  0.00f),
			};

            // Both calls prepend, so points are scaled first and then shifted by minus the origin;
            // the origin passed as (-1, -1) therefore places the graph's (0, 0) at scene point (1,
            // 1).
            workM.Translate(-originX, -originY);
            workM.Scale(width, height);
			workM.TransformPoints(points);

			using (Pen borderPen = new Pen(lineColor)) {
				g.DrawLines(borderPen, points);
			}
		}

		/// <summary>
		/// Draws a square grid with one unit spacing inside the graph area, with the graph's +y
		/// going upward through negative scene y.
		/// </summary>
		private void DrawGraphRulerLineXY(Graphics g, Matrix m, Color lineColor, float originX, float originY, float width, float height)
		{
            Matrix workM = m.Clone();

			// ポリゴン座標の算出
			PointF[] points =
			{
				new PointF(),
            	new PointF(),
			};

            workM.Translate(-originX, -originY);

			using (Pen borderPen = new Pen(lineColor)) {

				// One vertical line for each integer i with 0 <= i < width, so width 8 gives lines
				// at x = 0..7, and the height loop gives y = 0..-5 for height 6; the outer edges
				// at x = width and y = -height are left to the L-axis drawn afterward.
				for (int i = 0; i < width; ++i ) {
					points[0] = new PointF( (float)(i), (float)(   0));
					points[1] = new PointF( (float)(i), (float)(-height));

					// The points are rebuilt before each transform, because TransformPoints
					// overwrites them with pixel coordinates.
					workM.TransformPoints(points);
					g.DrawLines(borderPen, points);
				}

				for (int i = 0; i< height; ++i) {
					points[0] = new PointF(        0 , (float)(-i));
					points[1] = new PointF(    width , (float)(-i));

					workM.TransformPoints(points);
					g.DrawLines(borderPen, points);
				}
			}
		}

		/// <summary>
		/// Draws a cross through the shifted origin, width long horizontally and height long
		/// vertically, centered on it.
		/// </summary>
		private void DrawCenterGraphRulerXY(Graphics g, Matrix m, Color lineColor, float originX, float originY, float width, float height)
		{
            Matrix workM = m.Clone();

            // ポリゴン座標の算出
            PointF[] points =
			{
				new PointF(),
				new PointF(),
			};

            workM.Translate(-originX, -originY);

			using (Pen borderPen = new Pen(lineColor)) {

				points[0] = new PointF(-width / 2,       0);
				points[1] = new PointF(width / 2,        0);

				workM.TransformPoints(points);
				g.DrawLines(borderPen, points);

				points[0] = new PointF(       0, -height / 2);
				points[1] = new PointF(       0,  height / 2);

				workM.TransformPoints(points);
				g.DrawLines(borderPen, points);
			}
		}

		/// <summary>
		/// Draws a unit-spaced grid centered on the shifted origin, spanning ±width/2 and
		/// ±height/2.
		/// </summary>
		private void DrawCenterGraphRulerLineXY(Graphics g, Matrix m, Color lineColor, float originX, float originY, float width, float height)
		{
            Matrix workM = m.Clone();

            // ポリゴン座標の算出
            PointF[] points =
			{
				new PointF(),
            	new PointF(),
			};

            workM.Translate(-originX, -originY);

			using (Pen borderPen = new Pen(lineColor)) {

				// The cast applies to -width before the integer halving, so width 16 gives i from
				// -8 to 8 (17 lines), and width 5 gives -2 to 2 because -5/2 truncates toward
				// zero.
				for (int i = (int)-width / 2; i <= width / 2; ++i ) {
					points[0] = new PointF( (float)(i), (float)(-height/2));
					points[1] = new PointF( (float)(i), (float)( height/2));

					workM.TransformPoints(points);
					g.DrawLines(borderPen, points);
				}

				for (int i = (int)-height / 2; i<= height / 2; ++i) {
					points[0] = new PointF(        -width /2 , (float)(-i));
					points[1] = new PointF(         width /2 , (float)(-i));

					workM.TransformPoints(points);
					g.DrawLines(borderPen, points);
				}
			}
		}

		/// <summary>
		///   グラフの曲線を描画
		/// </summary>
		/// <param name="g">出力先</param>
		/// <param name="m">座標変換行列</param>
		/// <param name="curvePoints">曲線を描く座標配列</param>
		/// <param name="lineColor">曲線の色</param>
		/// <param name="originX">グラフの原点X座標</param>
		/// <param name="originY">グラフの原点Y座標</param>
		private void DrawGraphCurveXY(Graphics g, Matrix m, PointF[] curvePoints, Color lineColor, float originX, float originY)
		{
            // The input is copied so the caller's array keeps its original graph coordinates after
            // the in-place transform; DrawLines needs at least two points.
            Matrix workM = m.Clone();

            var points = new PointF[curvePoints.Length];

			curvePoints.CopyTo(points, 0);
			workM.Translate(-originX, -originY);

			workM.TransformPoints(points);

			using (Pen borderPen = new Pen(lineColor)) {
				g.DrawLines(borderPen, points);
			}
		}

		/// <summary>
		/// Same shift and copy as DrawGraphCurveXY, but the points are filled as a polygon, so the
		/// caller closes the shape itself.
		/// </summary>
		private void DrawGraphVolumeXY(Graphics g, Matrix m, PointF[] curvePoints, Color fillColor, float originX, float originY)
		{
            Matrix workM = m.Clone();

            var points = new PointF[curvePoints.Length];

			curvePoints.CopyTo(points, 0);
			workM.Translate(-originX, -originY);

			workM.TransformPoints(points);

			using (Brush fillBrudh = new SolidBrush(fillColor)) {
				g.FillPolygon(fillBrudh, points);
			}
		}

		/// <summary>
		/// Scales the unit camera shape and moves it to its scene position, then applies the system
		/// matrix after it and draws according to the highlight mode.
		/// </summary>
		private void PaintCameraObject(
			Graphics g, Matrix sm, PointF origin, float scale, HiglightMode mode)
		{
            var m = new Matrix(scale, 0, 0, scale, origin.X, origin.Y);

			// Appending means local scaling and offset come first; with scale 1, origin (2, 0) and
			// the default system, local point (1, 0) becomes scene (3, 0) and pixel (128, 30).
			m.Multiply(sm, MatrixOrder.Append);

			// Only the three distinct enum values are handled, and None and Focus match through
			// their aliases; any other value draws nothing.
			switch ( mode ) {
			case HiglightMode.Normal:
				DrawCameraObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 1);
				break;
			case HiglightMode.Hover:
                DrawCameraObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 2);
                // A transparent fill with a one-pixel normal border on top of the two-pixel hover
                // outline leaves a thin normal edge inside the highlight.
                DrawCameraObject(g, m, Color.Transparent, NormalObjectBorderColor, 1);
				break;
			case HiglightMode.Edit:
				DrawCameraObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 1);
				break;
			}
		}

		/// <summary>
		/// Same transform and mode handling as the camera, with the lens built from lensRadius and
		/// a fixed chord width of 0.08 and half-height of 1.
		/// </summary>
		private void PaintLensObject(
			Graphics g, Matrix sm, PointF origin, float scale, HiglightMode mode, float lensRadius)
		{
            var m = new Matrix(scale, 0, 0, scale, origin.X, origin.Y);

			m.Multiply(sm, MatrixOrder.Append);

			switch ( mode ) {
			case HiglightMode.Normal:
				DrawLensObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 1 , lensRadius, 0.08f, 1);
				break;
			case HiglightMode.Hover:
				DrawLensObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 2 , lensRadius, 0.08f, 1);
				DrawLensObject(g, m, Color.Transparent, NormalObjectBorderColor, 1, lensRadius, 0.08f, 1);
				break;
			case HiglightMode.Edit:
				DrawLensObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 1 , lensRadius, 0.08f, 1);
				break;
			}
		}

		/// <summary>
		/// Places the canvas rectangle with scale, tilt and vertical shift, then applies the system
		/// matrix; Hover adds a narrower inner outline of width 0.1.
		/// </summary>
		private void PaintCanvasObject(
			Graphics g, Matrix sm, PointF origin, float scale, HiglightMode mode,
			float tiltAngleDeg, float shiftY)
		{
            var m = new Matrix(scale, 0, 0, scale, origin.X, origin.Y);

			// Both calls prepend, so a point is shifted by shiftY first, then rotated by the tilt,
			// then scaled and moved to origin; the shift therefore runs along the tilted axis.
			m.Rotate (tiltAngleDeg, MatrixOrder.Prepend);
			m.Translate(0, shiftY, MatrixOrder.Prepend);

			m.Multiply(sm, MatrixOrder.Append);

			switch ( mode ) {
			case HiglightMode.Normal:
				DrawCanvasObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 1, 0.2f);
				break;
			case HiglightMode.Hover:
				DrawCanvasObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 2, 0.2f);
				DrawCanvasObject(g, m, Color.Transparent, NormalObjectBorderColor, 1, 0.1f);
				break;
			case HiglightMode.Edit:
				DrawCanvasObject(g, m, GetObjectFillColor(mode), GetObjectBorderColor(mode), 1, 0.2f);
				break;
			}
		}

		/// <summary>
		///
		///  歪曲グラフを出力する
		/// </summary>
		/// <param name="g">出力先</param>
		/// <param name="sm">座標定義</param>
		/// <param name="origin">座標定義の原点</param>
		/// <param name="cam">カメラ定義</param>
		/// <remarks>DistortionGridVisible プロパティを True で表示される。</remarks>
		private void PaintDistortionGrid(Graphics g, Matrix sm, PointF origin, melveLia.SDK.CameraCalibrationClr.CameraIntrinsic cam)
		{
			// F1 and F2 of fixedCam are scaled by FocalDistanceFactor below, and only fixedCam is
			// handed to the undistortion call.
			melveLia.SDK.CameraCalibrationClr.CameraIntrinsic fixedCam = cam;

			int divNum = 17;
			// 17 × 17 = 289 sample points stored row by row at index y * 17 + x; workPoints holds
			// one cell's four corners plus a repeat of the first to close the outline.
			PointF[] basic_pos = new PointF[divNum * divNum];
			PointF[] distcted = new PointF[basic_pos.Length];
			PointF[] workPoints = new PointF[5];

			fixedCam.F1 *= cam.FocalDistanceFactor;
			fixedCam.F2 *= cam.FocalDistanceFactor;

			// Draw cross ruler line
			DrawCenterGraphRulerLineXY(g, sm, Color.FromArgb(40, NormalObjectBorderColor),
				origin.X, origin.Y,
				divNum - 1, divNum - 1);

			// Set default positions
			for (int y = 0; y < divNum; ++y) {
				for (int x = 0; x < divNum; ++x) {
					// Samples pixel positions evenly from 0 to the full resolution in 16 steps,
					// truncated to integers; with width 640, column x = 1 is at 40.
					basic_pos[y * divNum + x] = new PointF(
						(int)(cam.Resolution.Width * x / (divNum - 1)),
						(int)(cam.Resolution.Height * y / (divNum - 1)));
				}
			}

			// The SDK call is skipped in the designer, so only the faint grid and the cross appear
			// there.
			if (!this.DesignMode) {
				// cnv (Scale and Translate, both prepended) first moves the image center to 0 and
				// then scales by 8/Width and 8/Height, so the image edges land at ±4 scene units
				// while the rulers span ±8; with width 640, x = 640 maps to 320 · 0.0125 = 4.
				Matrix cnv = new Matrix();

				// Calculate undistorted points
				melveLia.SDK.CameraCalibrationClr.Undistoration.UndistortPoints(fixedCam, basic_pos, distcted);

				// Prepare convert matrix
				cnv.Scale((divNum - 1) / 2f / cam.Resolution.Width, (divNum - 1) / 2f / cam.Resolution.Height);
				cnv.Translate(-0.5f * cam.Resolution.Width, -0.5f * cam.Resolution.Height);

				// Reference cell size for skipping broken cells
				float cellLength = (cam.Resolution.Width * cam.Resolution.Width + cam.Resolution.Height * cam.Resolution.Height) / (divNum * divNum);

				// Draw undistorted lines
				for (int y = 0; y < divNum - 1; ++y) {
					for (int x = 0; x < divNum - 1; ++x) {
						// Corner order goes around the cell, so DrawLines on the five points
						// outlines the quadrilateral.
						workPoints[0] = distcted[y * divNum + x + 0];
						workPoints[1] = distcted[y * divNum + x + 1];
						workPoints[2] = distcted[(y + 1) * divNum + x + 1];
						workPoints[3] = distcted[(y + 1) * divNum + x + 0];
						workPoints[4] = workPoints[0];

						float diagonal1 = (workPoints[0].X - workPoints[2].X) * (workPoints[0].X - workPoints[2].X) + (workPoints[0].Y - workPoints[2].Y) * (workPoints[0].Y - workPoints[2].Y);
						float diagonal2 = (workPoints[1].X - workPoints[3].X) * (workPoints[1].X - workPoints[3].X) + (workPoints[1].Y - workPoints[3].Y) * (workPoints[1].Y - workPoints[3].Y);

						// cellLength is the squared image diagonal divided by 289 (about 2214 for
						// 640 × 480), while a regular cell's squared diagonal is 40² + 30² = 2500;
						// a cell whose squared diagonal in either direction exceeds 20 times
						// cellLength is not drawn.
						if (diagonal1 / cellLength < 20f && diagonal2 / cellLength < 20f) {
							cnv.TransformPoints(workPoints);

							DrawGraphCurveXY(g, sm, workPoints, VolumeBorderColor, origin.X, origin.Y);
						}
					}
				}
			}

			// Draw cross ruler line
			DrawCenterGraphRulerXY(g, sm, NormalObjectBorderColor,
								   origin.X, origin.Y,
								   divNum - 1, divNum - 1);
		}

		/// <summary>
		///   歪曲グラフを出力する
		/// </summary>
		/// <param name="g">出力先</param>
		/// <param name="sm">座標定義</param>
		/// <param name="origin">座標定義の原点</param>
		/// <param name="cam">カメラ定義</param>
		/// <remarks>DistortionCharcVisible プロパティを True で表示される。</remarks>
		private void PaintDistortionCharacteristic(Graphics g, Matrix sm, PointF origin, melveLia.SDK.CameraCalibrationClr.CameraIntrinsic cam)
		{
			// F1 and F2 of fixedCam are scaled by FocalDistanceFactor before undistortion, as in
			// the grid plot.
			melveLia.SDK.CameraCalibrationClr.CameraIntrinsic fixedCam = cam;

			float GraphWidth = 8;
			// 30 samples for the curve; workPoints has two extra slots to close the filled area
			// down to the axis.
			PointF[] basicPos = new PointF[30];
			PointF[] distcted = new PointF[basicPos.Length];
			PointF[] curvePoints = new PointF[basicPos.Length];
			PointF[] workPoints = new PointF[basicPos.Length + 2];

			fixedCam.F1 *= cam.FocalDistanceFactor;
			fixedCam.F2 *= cam.FocalDistanceFactor;

			// Draw cross ruler line
			DrawGraphRulerLineXY(g, sm, Color.FromArgb(70, NormalObjectBorderColor),
								 origin.X, origin.Y,
								 GraphWidth, 6);

			// Set default positions
			for (int x = 0; x < basicPos.Length; ++x) {
				// Samples run along the image's middle row from the center to the right edge: with
				// width 640, sample 0 is at x = 320 and sample 29 at x = 640.
				basicPos[x] = new PointF(
					cam.Resolution.Width * (0.5f + 0.5f * x / (basicPos.Length - 1)),
					(int)(cam.Resolution.Height / 2));
			}

			if (!this.DesignMode) {

				// Calculate undistorted positions
				melveLia.SDK.CameraCalibrationClr.Undistoration.UndistortPoints(fixedCam, basicPos, distcted);

				// Calcurate distortion characteristic on ruler
				for (int x = 0; x < basicPos.Length; ++x) {
					// Graph x spreads the samples over 0..8; graph y is (1 - undistorted X /
					// original X) · Width/64 - 1, so no change gives -1, and with width 640 a 1%
					// shorter X gives 0.01 · 10 - 1 = -0.9.
					curvePoints[x] = new PointF(
						x * GraphWidth / (basicPos.Length - 1),
						(1 - distcted[x].X / basicPos[x].X) * cam.Resolution.Width / 64 - 1);
				}

				// Close graph curve
				curvePoints.CopyTo(workPoints, 1);
				// The first and last points drop to the axis at x = 0 and x = 8, so the 32-point
				// polygon fills the region between the curve and the axis.
				workPoints[0] = new PointF(0, 0);
				workPoints[workPoints.Length - 1] = new PointF(GraphWidth, 0);

				// Draw graph volume
				DrawGraphVolumeXY(g, sm, workPoints, Color.FromArgb(60, VolumeFillColor),
								  origin.X, origin.Y);

				// Draw graph curve
				DrawGraphCurveXY(g, sm, curvePoints, VolumeBorderColor,
								 origin.X, origin.Y);
			}

			// Draw cross ruler line
			DrawGraphRulerXY(g, sm, NormalObjectBorderColor,
							 origin.X, origin.Y,
							 GraphWidth, 6);

		}

		/// <summary>
		///   OnPaintBackgroundイベントのオーバーライド。背景描画を抑止する。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

        /// <summary>
        /// Paints in a fixed order, so later shapes cover earlier ones: baseline, volume, camera,
        /// lens, canvas, then the two distortion plots.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The OnPaintBackground override is empty, so the background, including the parent
            // content behind the transparent BackColor, is painted only here, before any shape in
            // the same pass.
            base.OnPaintBackground(e);

            // Antialiasモードに指定
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Maps scene units to pixels: with SystemScale 16, SystemOrigin (80, 30) and
			// CameraOrigin.Y 0, scene point (-3, 1) becomes pixel (32, 46).
			var systemMatrix = new Matrix(
				SystemScale, 0, 0, SystemScale,
				SystemOrigin.X, SystemOrigin.Y + CameraOrigin.Y);

            if ( BaselineVisible ) {
				DrawBaselines(e.Graphics, systemMatrix, BaselineColor, BaselineStart, BaselineEnd);
            }

            // The view volume is drawn only while the control is enabled, and it joins the canvas
            // X to the lens X with a fixed radius of 1 and half-height of 0.5.
            if ( VolumeVisible && Enabled ) {
                DrawVolume(e.Graphics, systemMatrix,
					VolumeFillColor, VolumeBorderColor,
					CanvasTilt, 1f,
					CanvasOrigin.X, LensOrigin.X, 0.5f);
            }

            // The camera is drawn without antialiasing, so every later block switches antialiasing
            // back on before drawing.
            if ( CameraVisible) {
				// Defaultモードに指定
                e.Graphics.SmoothingMode = SmoothingMode.Default;

                PaintCameraObject(e.Graphics, systemMatrix,
					CameraOrigin, CameraScale, CameraHiglight);
            }

            if ( LensVisible ) {
				// Antialiasモードに指定
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                PaintLensObject (e.Graphics, systemMatrix,
					LensOrigin, LensScale, LensHiglight, LensRadius);
            }

			if ( CanvasVisible) {
				// Antialiasモードに指定
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                PaintCanvasObject(e.Graphics, systemMatrix,
					CanvasOrigin, CanvasScale, CanvasHiglight,
					CanvasTilt, CanvasShiftY);
			}

			if ( DistortionCharcVisible) {

				// Antialiasモードに指定
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				// Origin (-1, -1) places the graph's (0, 0) at scene (1, 1) because the drawing
				// helpers subtract the origin.
				PaintDistortionCharacteristic(e.Graphics, systemMatrix, new PointF(-1, -1), Camera);
			}

			if ( DistortionGridVisible) {

				// Antialiasモードに指定
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				PaintDistortionGrid(e.Graphics, systemMatrix, new PointF(0, 0), Camera);
			}
		}

		#endregion

        #region ○ネストが入っている型

		/// <summary>
		/// None and Focus share the underlying values of Normal and Edit, so switches and
		/// comparisons treat them as the same modes.
		/// </summary>
		public enum HiglightMode
		{
			Normal,
			Hover,
			Edit,
			None = Normal,
			Focus = Edit
		}
		#endregion
    }
}
