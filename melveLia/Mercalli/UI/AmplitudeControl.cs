/*
 * Draws a vertical level meter for a stream of float amplitudes. Callers push samples through
 * AddValue into a ten-slot history whose index 0 is the newest, and each push triggers a repaint.
 * OnPaint draws, in order, a black rounded background, a white gloss gradient, a tick scale, the
 * bar track, the pipe and a black border. NormalValue maps each sample to 0..1 using the
 * Logarithmical and Scale settings, and both the pipe's length and its colour come from that
 * value. A translucent second pipe shows the largest of the older samples behind the opaque
 * current one, and every property setter repaints only when its value actually changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using DirectShowLib; using melveLia.Mercalli.DShow;using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.UI {
	public class AmplitudeControl : System.Windows.Forms.UserControl {
		public AmplitudeControl () {
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;

			InitializeComponent();
		}

		#region Props
		/// <summary>
		/// Sample history with the newest at index 0; AddValue shifts older entries toward the end
		/// and drops the one in the last slot, so slots 1..9 feed the history pipe.
		/// </summary>
		private float[] mValues = new float[10];

		private bool mLogarithmical = true;
		/// <summary>
		/// Anzeige logarithmisch abstufen
		/// </summary>
		[Category("Behavior"), DefaultValue(true), Description("Anzeige logarithmisch abstufen"), Browsable(true)]
		public bool Logarithmical {
			get {
				return mLogarithmical;
			}
			set {
				if (mLogarithmical != value) {
					mLogarithmical = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Multiplier applied after the optional log step; results above 1 are clipped, so with
		/// Scale 1 in log mode any sample of magnitude 9 or more fills the pipe.
		/// </summary>
		private float mScale = 1;
		[Category("Behavior"), DefaultValue(1f), Browsable(true)]
		public float Scale {
			get {
				return mScale;
			}
			set {
				if (mScale != value) {
					mScale = value;
					Invalidate();
				}
			}
		}


		private float mPipeSize = 5;
		[Category("Behavior"), DefaultValue(5f), Browsable(true)]
		public float PipeSize {
			get {
				return mPipeSize;
			}
			set {
				if (mPipeSize != value) {
					mPipeSize = value;
					Invalidate();
				}
			}
		}

		private System.Drawing.Drawing2D.DashStyle mPipeStyle = DashStyle.Dash;
		[Category("Behavior"), DefaultValue(System.Drawing.Drawing2D.DashStyle.Dash), Browsable(true)]
		public System.Drawing.Drawing2D.DashStyle PipeStyle {
			get {
				return mPipeStyle;
			}
			set {
				if (mPipeStyle != value) {
					mPipeStyle = value;
					Invalidate();
				}
			}
		}

		private System.Drawing.Drawing2D.DashCap mPipeCap = DashCap.Round;
		[Category("Behavior"), DefaultValue(System.Drawing.Drawing2D.DashCap.Round), Browsable(true)]
		public System.Drawing.Drawing2D.DashCap PipeCap {
			get {
				return mPipeCap;
			}
			set {
				if (mPipeCap != value) {
					mPipeCap = value;
					Invalidate();
				}
			}
		}

		private Color mBarBgColor = Color.DimGray;
		[Category("Design"), DefaultValue(typeof(Color), "DimGray"), Browsable(true)]
		public Color BarBgColor {
			get {
				return mBarBgColor;
			}
			set {
				if (mBarBgColor != value) {
					mBarBgColor = value;
					Invalidate();
				}
			}
		}

		private Color mMinValueColor = Color.Chartreuse;
		[Category("Design"), DefaultValue(typeof(Color), "Chartreuse"), Browsable(true)]
		public Color MinValueColor {
			get {
				return mMinValueColor;
			}
			set {
				if (mMinValueColor != value) {
					mMinValueColor = value;
					Invalidate();
				}
			}
		}

		private Color mMaxValueColor = Color.Aquamarine;
		[Category("Design"), DefaultValue(typeof(Color), "Aquamarine"), Browsable(true)]
		public Color MaxValueColor {
			get {
				return mMaxValueColor;
			}
			set {
				if (mMaxValueColor != value) {
					mMaxValueColor = value;
					Invalidate();
				}
			}
		}


		private float mHistoryOpacity = 0.25f;
		[Category("Behavior"), DefaultValue(0.25f), Browsable(true)]
		public float HistoryOpacity {
			get {
				return mHistoryOpacity;
			}
			set {
				if (mHistoryOpacity != value) {
					mHistoryOpacity = value;
					Invalidate();
				}
			}
		}

		private int mLargeNoniusLineWidth = 5;
		[Category("Behavior"), DefaultValue(5), Browsable(true)]
		public int LargeNoniusLineWidth {
			get {
				return mLargeNoniusLineWidth;
			}
			set {
				if (mLargeNoniusLineWidth != value) {
					mLargeNoniusLineWidth = value;
					Invalidate();
				}
			}
		}

		private int mSmallNoniusLineWidth = 2;
		[Category("Behavior"), DefaultValue(2), Browsable(true)]
		public int SmallNoniusLineWidth {
			get {
				return mSmallNoniusLineWidth;
			}
			set {
				if (mSmallNoniusLineWidth != value) {
					mSmallNoniusLineWidth = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Pixel distance between scale ticks; DrawVerticalScala uses its absolute value with a
		/// minimum of 1.
		/// </summary>
		private int mNoniusLineStep = 12;
		[Category("Behavior"), DefaultValue(12), Browsable(true)]
		public int NoniusLineStep {
			get {
				return mNoniusLineStep;
			}
			set {
				if (mNoniusLineStep != value) {
					mNoniusLineStep = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Inset of the drawing area; GetPipeVerticalRect centres the pipe horizontally in the area
		/// it leaves and uses its top and height.
		/// </summary>
		private Padding mBarPadding = new Padding (0, 2, 2, 2);
		[Category("Behavior"), DefaultValue(typeof(Padding), "0; 2; 2; 2"), Browsable(true)]
		public Padding BarPadding {
			get {
				return mBarPadding;
			}
			set {
				if (mBarPadding != value) {
					mBarPadding = value;
					Invalidate();
				}
			}
		}

		#endregion

		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent () {
			this.components = new System.ComponentModel.Container ();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion
		
		#region Operations
		/// <summary>
		/// Client area shrunk by one pixel on every side; the rounded background, gloss and border
		/// are all built from this rectangle.
		/// </summary>
		private Rectangle ChartBounds {
			get {
				return new Rectangle (1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
			}
		}

		public void AddValue (float value) {
			// Walks from the second-to-last slot down to 0 so each entry is copied before it is
			// overwritten: the first pass moves slot 8 into 9, the last moves 0 into 1.
			for (int i = mValues.Length - 1 ; --i >= 0 ; ) {
				mValues[i + 1] = mValues[i];
			}
			mValues[0] = value;
			Invalidate();
		}

		/// <summary>
		/// Maps a raw sample to 0..1: in log mode the magnitude goes through log10(1+|v|), so 9
		/// gives 1 and 0.5 gives about 0.18; the result is then multiplied by Scale and clamped. In
		/// linear mode negative samples clamp to 0.
		/// </summary>
		private float NormalValue (float value) {
			if (Logarithmical) {
				value = (float)Math.Log10(1 + Math.Abs(value));
			}
			value *= Scale;
			if (value < 0)
				value = 0;
			if (value > 1)
				value = 1;
			return value;
		}

		/// <summary>
		/// Linear map of the normalized sample into min..max; with min 0 and max 90, a normal value
		/// of 0.5 gives 45.
		/// </summary>
		private float ValueToView (float value, float min, float max) {
			return min + NormalValue(value) * (max - min);
		}
		#endregion

		#region Painting
		/// <summary>
		/// Left empty; the background is painted from the start of OnPaint, before the chart
		/// layers.
		/// </summary>
		protected override void OnPaintBackground (PaintEventArgs e) {

		}

		protected override void OnPaint (PaintEventArgs e) {
		    base.OnPaintBackground(e);

			Rectangle ChartBounds = this.ChartBounds;
			// Area left after BarPadding, measured from the control origin; only its horizontal
			// centre, top and height are used to place the pipe.
			Rectangle Bounds = new Rectangle(BarPadding.Left, BarPadding.Top, ChartBounds.Width - BarPadding.Horizontal, ChartBounds.Height - BarPadding.Vertical);

			GraphicsPath Path = CreateRoundRectanglePath(e.Graphics, ChartBounds, 6);

			DrawBackground(e.Graphics, ChartBounds, Path);
			DrawGloss(e.Graphics, ChartBounds, Path, 0.4F, 0.05F);

			// The scale is drawn before the bar track and the pipe, so those cover the ticks' left
			// part, which starts at the pipe's centre line.
			Rectangle PipeVerticalRect = GetPipeVerticalRect(Bounds);
			DrawVerticalScala(e.Graphics, PipeVerticalRect);
			DrawVerticalBar(e.Graphics, PipeVerticalRect);

			DrawVerticalPipe(e.Graphics, PipeVerticalRect);

			// Drawn last so the outline stays on top of the gloss.
			DrawBorder(e.Graphics, ChartBounds, Path);
		}

		/// <summary>
		/// Half-width W is PipeSize/2 rounded, plus one pixel; with PipeSize 5, W is 4, giving a
		/// rectangle 9 px wide centred on the area's middle and inset by 8 px at the top and
		/// bottom.
		/// </summary>
		private Rectangle GetPipeVerticalRect (Rectangle bounds) {
			int X = bounds.Left + bounds.Width / 2;
			int W = (int)(PipeSize / 2 + 0.5) + 1;
			Rectangle r = new Rectangle (X - W, bounds.Top + W * 2, W * 2 + 1, bounds.Height - W * 4);
			return r;
		}

		/// <summary>
		/// Blends MinValueColor toward MaxValueColor channel by channel using the normalized
		/// sample, so 0 gives the min colour and 1 the max. The result is opaque; callers apply
		/// their own alpha.
		/// </summary>
		private Color PipeColor (float value) {
			float p = NormalValue(value);
			Color c0 = MinValueColor;
			Color c1 = MaxValueColor;
			float R = c0.R + (c1.R - c0.R) * p;
			float G = c0.G + (c1.G - c0.G) * p;
			float B = c0.B + (c1.B - c0.B) * p;

			return Color.FromArgb ((int)R, (int)G, (int)B);
		}

		/// <summary>
		/// Largest of count entries starting at from, seeded with the first of them; from + count
		/// must not exceed the history length or the index goes out of range.
		/// </summary>
		private float MaxValueOfRange (int from, int count) {
			float m = mValues[from];
			for (int i = 0; i < count; i++) {
				m = Math.Max(m, mValues[from + i]);
			}
			return m;
		}

		/// <summary>
		/// Width and height shrink by one so the right and bottom edges fall inside the rectangle.
		/// Each corner arc is drawn in a radius-by-radius square, and the straight edges run
		/// between those squares.
		/// </summary>
		private GraphicsPath CreateRoundRectanglePath (Graphics g, Rectangle bounds, int radius) {
			bounds.Width -= 1;
			bounds.Height -= 1;

			GraphicsPath path = new GraphicsPath();

			path.AddArc (bounds.Left, bounds.Top, radius, radius, 180, 90);
			path.AddLine (bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
			path.AddArc (bounds.Right - radius, bounds.Top, radius, radius, 270, 90);
			path.AddLine (bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
			path.AddArc (bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);
			path.AddLine (bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
			path.AddArc (bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);
			path.AddLine (bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
			path.CloseFigure();

			return path;
		}

		private void DrawBackground (Graphics g, Rectangle bounds, GraphicsPath p) {
			using (Brush BgBrush = new SolidBrush (Color.Black))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(BgBrush, p);
			}
		}

		private void DrawVerticalBar (Graphics g, Rectangle bounds) {

			Rectangle r = bounds;
			GraphicsPath PipePath = CreateRoundRectanglePath(g, r, (int) (PipeSize / 2 + 0.5));
			using (Pen pen = new Pen (Color.FromArgb (60, 60, 60))) {
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(new SolidBrush(BarBgColor), PipePath);
				g.DrawPath(pen, PipePath);
			}
		}

		private void DrawVerticalPipe (Graphics g, Rectangle bounds) {
			// History pipe value: the maximum of slots 1..9, that is, every stored sample except
			// the newest.
			float Value = MaxValueOfRange(1, mValues.Length - 1);

			if (HistoryOpacity > 0) {
				// Alpha is HistoryOpacity scaled to 0..255; the default 0.25 gives 63.
				DrawVerticalPipe(g, bounds, Color.FromArgb((int)(HistoryOpacity * 0xff), PipeColor(Value)), Value);
			}
			// The current sample is drawn last and fully opaque so it sits over the history pipe.
			DrawVerticalPipe(g, bounds, Color.FromArgb((int)(0xff), PipeColor(mValues[0])), mValues[0]);
			
		}

		private void DrawVerticalPipe (Graphics g, Rectangle bounds, Color color, float value) {
			using (Pen PenVPipe = new Pen(color, PipeSize))
			{
				float x = (float)bounds.Left + bounds.Width / 2;

				// Pipe length runs from 0 up to the rectangle height minus PipeSize, and the start
				// point is lifted by PipeSize/2 so the pen width stays inside the track. With
				// height 100 and PipeSize 5, a normal value of 0.5 gives 47.5 px.
				float vy = ValueToView(value, 0, (float)bounds.Height - PipeSize);

				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				PenVPipe.DashStyle = PipeStyle;
				PenVPipe.DashCap = PipeCap;
				g.DrawLine(PenVPipe, x, bounds.Bottom - PipeSize / 2, x, bounds.Bottom - PipeSize / 2 - vy);
			}
		}

		private void DrawVerticalScala (Graphics g, Rectangle bounds) {
			Pen PenV1 = Pens.DimGray;
			Pen PenV2 = Pens.Black;

			int x = bounds.Left + bounds.Width / 2;
			int Wlg = (int)(PipeSize + LargeNoniusLineWidth);
			int Wsm = (int)(PipeSize + SmallNoniusLineWidth);
			int LineIndex = 0;

			// Clamped to at least 1 so the loop below always moves upward and ends, even for a
			// step of 0.
			int yDelta = Math.Max(1, Math.Abs(NoniusLineStep));
			
			int y = bounds.Bottom - 2;
			while (y >= bounds.Top) {
				int xlen = Wlg;
				// Counting from the bottom tick, every fifth one (indexes 0, 5, 10, ...) gets the
				// longer length.
				if (LineIndex % 5 != 0) {
					xlen = Wsm;
				}

				// Each tick is a dim grey line with a black line one pixel below it.
				g.DrawLine(PenV1, x, y, x + xlen, y);
				g.DrawLine(PenV2, x, y + 1, x + xlen, y + 1);
				
				y -= yDelta;
				LineIndex++;
			}
		}

		private void DrawGloss (Graphics g, Rectangle bounds, GraphicsPath path, float topOpacuty, float opacity) {
			bounds.Y -= 1;
			bounds.Height += 2;
			// Vertical (90 degree) white gradient from alpha topOpacuty at the top to alpha
			// opacity at the bottom; OnPaint's values give 102 and 12. The brush bounds extend one
			// pixel above and below the rectangle.
			using (Brush GlossBrush = new LinearGradientBrush (bounds, Color.FromArgb ((int)(topOpacuty * 0xff), Color.White), Color.FromArgb ((int)(opacity * 0xff), Color.White), 90f, false))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(GlossBrush, path);
			}
		}

		private void DrawBorder (Graphics g, Rectangle bounds, GraphicsPath path) {
			bounds.Width -= 1;
			bounds.Height -= 1;

			using (Pen pen = new Pen (Color.Black, 1f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawPath(pen, path);
			}
		}
		#endregion
	}
}
