/*
 * Draws a stack of MagnitudeChart items as horizontal bands inside a black rounded rectangle.
 * Events on the Charts collection set or clear each chart's Control back-reference and mark the
 * layout dirty. The layout itself waits for the next paint. OnPaint splits the height by
 * LayoutWeight, then paints every chart's background, then every chart's content, and draws the
 * border last. Between BeginInit and EndInit, RelayoutCharts only sets the flag and does not
 * invalidate.
 */
using System;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

namespace melveLia.Mercalli.UI
{
	public class MagnitudeChartControl : UserControl, ISupportInitialize
	{
		public MagnitudeChartControl()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;

			mCharts = new TypedCollection<MagnitudeChart>();
			mCharts.Clearing += new EventHandler(mCharts_Clearing);
			mCharts.Inserting += new TypedHandler<MagnitudeChart>(mCharts_Inserting);
			mCharts.Removing += new TypedHandler<MagnitudeChart>(mCharts_Removing);
			mCharts.Reordered += new EventHandler(mCharts_Reordered);

			InitializeComponent();
		}

		TypedCollection<MagnitudeChart> mCharts;
		Padding mChartMargin = new Padding(1);
		/// <summary>
		/// Set by collection changes, resizes and margin changes; cleared only when OnPaint calls
		/// LayoutCharts.
		/// </summary>
		bool NeedLayouting = false;
		bool IsInitializing = false;
		decimal mTimeOffset = 0;
		private IContainer components = null;

		void mCharts_Reordered(object sender, EventArgs e)
		{
			NeedLayouting = true;
			Invalidate();
		}

		void mCharts_Removing(object sender, TypedCollectionEventArgs<MagnitudeChart> e)
		{
			e.Item.Control = null;
			NeedLayouting = true;
			Invalidate();
		}

		void mCharts_Inserting(object sender, TypedCollectionEventArgs<MagnitudeChart> e)
		{
			e.Item.Control = this;
			NeedLayouting = true;
			Invalidate();
		}

		void mCharts_Clearing(object sender, EventArgs e)
		{
			// Detaches every chart before the collection empties, as Removing does for a single
			// item.
			foreach (MagnitudeChart chart in Charts)
				chart.Control = null;
			NeedLayouting = true;
			Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}
		void ISupportInitialize.EndInit()
		{
			// Repaints unconditionally, which applies any layout that was flagged during
			// initialization.
			IsInitializing = false;
			Invalidate();
		}

		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TypedCollection<MagnitudeChart> Charts { [DebuggerStepThrough] get { return mCharts; } }
		[Category("Behavior")]
		[DefaultValue(typeof(Padding), "1;1;1;1")]
		[Browsable(true)]
		public Padding ChartMargin { [DebuggerStepThrough] get { return mChartMargin; } set { if (mChartMargin != value) { mChartMargin = value; RelayoutCharts(); } } }
		[Category("Behavior")]
		public decimal TimeOffset { [DebuggerStepThrough] get { return mTimeOffset; } set { if (mTimeOffset != value) { mTimeOffset = value; Invalidate(); } } }

		Rectangle PrintBounds
		{
			// Insets the client area by one pixel on each side; for example, a 200x100 client area
			// gives (1,1,198,98).
			get { return new Rectangle(1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2); }
		}

		public void RelayoutCharts()
		{
			NeedLayouting = true;
			if (!IsInitializing)
				Invalidate();
		}
		public void ClearValues()
		{
			foreach (MagnitudeChart chart in Charts)
				chart.ClearValues();
		}
		private void LayoutCharts(Rectangle bounds)
		{
			NeedLayouting = false;
			float weightSum = 0.0f;
			foreach (MagnitudeChart chart in Charts)
				weightSum += chart.LayoutWeight;

			float currentWeightSum = 0.0f;
			int cur, last;

			for (int i = 0; i < Charts.Count; i++)
			{
				// Band edges come from cumulative weight fractions, so rounding does not build up
				// from band to band. Example: top 1, height 90, weights 1 and 2. Chart 0 spans 1
				// to 31 and chart 1 spans 31 to 91. Each band is then shrunk by ChartMargin, so
				// with margin 1 chart 0 gets y 2 and height 28.
				cur = (int)(bounds.Top + (((float)bounds.Height) * currentWeightSum / weightSum));
				currentWeightSum += Charts[i].LayoutWeight;
				last = (int)(bounds.Top + (((float)bounds.Height) * currentWeightSum / weightSum));
				Charts[i].Bounds = new Rectangle(
					bounds.Left + ChartMargin.Left,
					cur + ChartMargin.Top,
					bounds.Width	- ChartMargin.Horizontal,
					last - cur		- ChartMargin.Vertical);
			}
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			NeedLayouting = true;
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// Left empty so the framework does not paint the background separately; OnPaint calls the
		/// base background painting itself at the start of each paint.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Rectangle bounds = PrintBounds;
			// Layout runs here against the current PrintBounds, so charts have updated Bounds
			// before they are painted.
			if (NeedLayouting)
				LayoutCharts(bounds);

			using (GraphicsPath p = CreateRoundRectanglePath(e.Graphics, bounds, 6))
			{
				// Background
				DrawBackground(e.Graphics, bounds, p);

				// The background pass finishes for every chart before any chart content is drawn.
				foreach (MagnitudeChart chart in Charts)
					chart.PaintBackground(e);

				foreach (MagnitudeChart chart in Charts)
					chart.Paint(e);

				// Border
				DrawBorder(e.Graphics, bounds, p);
			}
		}

		internal GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius)
		{
			// Shrinking by one puts the right and bottom edges on the last pixel inside bounds.
			// Each arc's bounding square is radius pixels wide, and the straight lines start
			// radius pixels from each corner.
			bounds.Width -= 1;
			bounds.Height -= 1;
			GraphicsPath p = new GraphicsPath();
			p.AddArc(bounds.Left, bounds.Top, radius, radius, 180, 90);
			p.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
			p.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270, 90);
			p.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
			p.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);
			p.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
			p.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);
			p.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
			p.CloseFigure();
			return p;
		}
		private void DrawBackground(Graphics g, Rectangle bounds, GraphicsPath p)
		{
			using (Brush back = new SolidBrush(Color.Black))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(back, p);
			}
		}
		internal void DrawGloss(Graphics g, Rectangle bounds, GraphicsPath path, float topOpacuty, float opacity)
		{
			// Grows the gradient rectangle by one pixel above and below the given bounds.
			bounds.Y -= 1;
			bounds.Height += 2;
			// Opacities are scaled to alpha values, so 0.5 gives 127; values outside 0 to 1
			// produce an alpha that Color.FromArgb rejects.
			using (Brush shine = new LinearGradientBrush(bounds, Color.FromArgb((int)(topOpacuty * 255.0f), Color.White), Color.FromArgb((int)(opacity * 255.0f), Color.White), 60.0f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(shine, path);
			}
		}
		private void DrawBorder(Graphics g, Rectangle bounds, GraphicsPath path)
		{
			bounds.Width -= 1;
			bounds.Height -= 1;
			// The 2-pixel pen is centred on the path, so half its width falls outside the filled
			// area.
			using (Pen border = new Pen(Color.Black, 2f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawPath(border, path);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
