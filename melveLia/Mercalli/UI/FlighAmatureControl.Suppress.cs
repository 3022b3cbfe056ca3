/*
 * Paints a bar-chart gauge from Param1D. The cached layer holds the plate, a shaded middle column,
 * a tick strip and a dark baseline below the chart, and an orange full-scale line above it. The
 * live layer draws one bar per value plus ParamA as digits. Both layers derive the same chart band
 * from the rim, so the cached lines and the live bars line up. The cached column shading uses
 * Param1D's length at the time the cache is built; setting Param1D only invalidates, so the
 * shading follows a length change only after something flushes the cache.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region Suppress
		private class Suppress : AmatureBase {
			/// <summary>
			/// Full-scale line one quarter of the way down the rim; for (8, 8, 104, 104) it is 8 +
			/// 26 = 34.
			/// </summary>
			private int GetMaxline(Rectangle bounds)  { return bounds.Top  + bounds.Height/4; }
			/// <summary>
			/// Baseline three quarters of the way down after taking 8 pixels off the height; for
			/// the same rim it is 8 + 96*3/4 = 80.
			/// </summary>
			private int GetBaseline(Rectangle bounds) { return bounds.Top  + (bounds.Height-8)*3/4; }

			/// <summary>
			/// Slot index out of count equal-width slots. Both edges are computed from the full
			/// width, so rounding spreads the remainder and neighbours share an edge: a width of
			/// 100 split into 3 gives 0..33, 33..66 and 66..100.
			/// </summary>
			private Rectangle GetPipeBounds(Rectangle bounds, int index, int count) {
				int w1 = bounds.Left + bounds.Width*index/count;
				int w2 = bounds.Left + bounds.Width*(index+1)/count;
				return new Rectangle(w1  , bounds.Top, w2-w1, bounds.Height);
			}

			private Rectangle GetChartBounds(Rectangle bounds, int maxline, int baseline) {
				return new Rectangle(bounds.Left  , maxline     , bounds.Width, baseline - maxline);
			}

			public override void PaintCacheContent(Graphics g, Rectangle bounds) {
				var rimBounds       = Control.MakeRimBounds(bounds);
				var cw              = Mid(rimBounds);
				var threshBand      = Control.MakeThresholdBandBounds(bounds);
				var northLabel      = Control.MakeFarNorthLabelBounds(bounds);
				var minY            = GetBaseline(rimBounds);
				var maxY            = GetMaxline(rimBounds);
				var cpath           = MakePath(g, rimBounds);
				Control.DrawAmature(g, cpath);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					g.SmoothingMode = SmoothingMode.HighSpeed;
					
					if(Control.Param1D != null && Control.Param1D.Length > 2) {
						using(var brush = new SolidBrush(Color.FromArgb(20, Color.Black))) {
							var rcChart = GetChartBounds(threshBand, maxY, minY);
							// Shades the slot at Length/2: the third of five, or, for an even
							// length, the slot just right of center.
							g.FillRectangle(brush, GetPipeBounds(rcChart, Control.Param1D.Length/2  , Control.Param1D.Length));
						}
					}

					{
						using(var pen = new Pen(Color.FromArgb(60, Color.DimGray), 1)) {
							var step0 = 4;
							var step1 = 3;
							// Ticks hang in a 3-pixel strip just under the baseline, every 4
							// pixels out from the plate's center x.
							Control.DrawHorizontalNonius(g, new Rectangle(threshBand.Left , minY+1, threshBand.Width, step1), pen, step0 , cw.X);
						}
					}
					
					g.SmoothingMode = SmoothingMode.HighSpeed;
						
					using(var pen = new Pen(Color.FromArgb(80, Color.Black), 2)) {
						g.DrawLine (pen, threshBand.Left , minY+1, threshBand.Right, minY+1);
					}

					using(var pen = new Pen(Color.FromArgb(80, Color.OrangeRed), 4)) {
						g.DrawLine (pen, threshBand.Left , maxY, threshBand.Right, maxY);
					}
					g.ResetClip();
					Control.DrawLabel(g, northLabel);
					Control.DrawAmatureDim(g, cpath);
				}
				cpath.Dispose();
			}
			
			public override void PaintContent(Graphics g, Rectangle bounds) {
				var rimBounds       = Control.MakeRimBounds(bounds);
				var threshBand      = Control.MakeThresholdBandBounds(bounds);
				var cpath           = MakePath(g, rimBounds);

				var minY            = GetBaseline(rimBounds);
				var maxY            = GetMaxline(rimBounds);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					if(Control.Enabled) {
						if(Control.Param1D != null && Control.Param1D.Length > 2) {
							g.SmoothingMode = SmoothingMode.HighSpeed;
							var rcChart = GetChartBounds(threshBand, maxY, minY);
							// Each slot's bar is narrowed by a quarter of its width and centered:
							// a 20-pixel slot gives w1 = 5, so the bar starts 2 pixels in and is
							// 15 pixels wide.
							for(int j = Control.Param1D.Length; --j >= 0;) {
								var rcac = GetPipeBounds(rcChart, j, Control.Param1D.Length);
								var w1 = rcac.Width/4;
								float vl = Math.Abs(Control.Param1D[j]);
								// Height is proportional to the absolute value, capped at 1; in a
								// 46-pixel chart, -0.5 gives a 23-pixel bar rising from the
								// baseline.
								int h  = (int) (rcac.Height*Math.Min(1, vl));
								rcac.X     += w1/2;
								rcac.Width -= w1;
								rcac.Y      = rcac.Bottom - h;
								rcac.Height = h;
								var fillColor = Control.SymbolFillColor;
								// Values at or above 0.99 in magnitude are drawn black, marking
								// bars at full scale.
								if(vl >= 0.99f) fillColor = Color.Black;
								using(Brush brush = new SolidBrush(Color.FromArgb(180, fillColor))) {
									g.FillRectangle(brush, rcac);
								}
							}
						} 
					}
					if(Control.Enabled) { // Digit value
						// ParamA as a rounded percentage, right-aligned in three cells.
						string value1 = string.Format("{0:#0}", Control.ParamA*100);
						value1 = value1.PadLeft(3, ' ');
						var rcMskValue = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);
						Control.DrawDigitField(g, rcMskValue, new Padding(2,1,2,1), value1);
					}
					g.ResetClip();
					Control.DrawGloss(g, cpath);
				}
				cpath.Dispose();
			}
			
			public override void PaintOverlay(Graphics g, Rectangle bounds) {
				var rimBounds = Control.MakeRimBounds(bounds);
				if(!Control.Enabled) Control.DrawDisableSign(g, rimBounds);
			}
		}
		#endregion // -- Suppress
	}
}
