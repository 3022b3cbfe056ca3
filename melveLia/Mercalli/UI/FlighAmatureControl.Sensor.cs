/*
 * Paints the sensor gauge. The cached layer holds a faint grid, a dashed crosshair and a shaded
 * vertical tube with its own tick scale. The live layer draws the skewed sensor frame from
 * TranslateXParam and TranslateYParam, two bars in the tube for ErrorParam and ParamA, and the X/Y
 * digits. The frame is drawn even when the control is disabled; the bars and digits are drawn only
 * when it is enabled.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region Sensor
		private class SensorAmature : AmatureBase {
			/// <summary>
			/// Tube column near the left edge of the band: for (10, 10, 100, 100) it starts at x =
			/// 10 + 5 + 3 = 18, is 1 + 5 = 6 pixels wide and is 46 pixels tall. Its Top is 0
			/// because callers use only Left, Width and Height.
			/// </summary>
			private Rectangle MakeTubeBounds(Rectangle bounds)
			{
				return new Rectangle(bounds.Left+bounds.Width/17+3, 0, 1+bounds.Width/20, bounds.Height/2-4);
			}
			
			public override void PaintCacheContent(Graphics g, Rectangle bounds) {
				var rimBounds       = Control.MakeRimBounds(bounds);
				var cw              = Mid(rimBounds);
				var threshBand      = Control.MakeThresholdBandBounds(bounds);
				var northLabel      = Control.MakeFarNorthLabelBounds(bounds);
				var cpath           = MakePath(g, rimBounds);
				var cnter           = Mid(rimBounds);
				Control.DrawAmature(g, cpath);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					using(var pen = new Pen(Color.FromArgb(20, Color.DimGray), 1)) {
						// Grid spacing is width/12 + 1, for example 9 on a 104-pixel rim. The +1
						// keeps the step above zero, which the tick loops need in order to end.
						int step = rimBounds.Width/12+1;
						Control.DrawHorizontalNonius(g, rimBounds, pen, step , cw.X);
						Control.DrawVerticalNonius(g, rimBounds, pen, step , cw.Y);
					}
					using(var pen = new Pen(Color.FromArgb(80, Color.Black), 1)) {
						pen.DashStyle = DashStyle.Dash;
						int step = rimBounds.Width + rimBounds.Height;
						Control.DrawHorizontalNonius(g, rimBounds, pen, step , cw.X);
						Control.DrawVerticalNonius(g, rimBounds, pen, step , cw.Y);
					}
					using(var brush = new SolidBrush(Color.FromArgb(60, Color.DimGray))) {
						var tBounds = MakeTubeBounds(threshBand);
						var tRect   = new Rectangle(tBounds.Left, threshBand.Top, tBounds.Width, threshBand.Height);
						g.FillRectangle(brush, tRect);
						// Widened by 2 pixels so the tube ticks reach slightly past the shaded
						// column.
						tRect.Width += 2;
						using(var pen = new Pen(Color.FromArgb(40, Color.Black), 1)) {
							// Tube ticks start at the plate's center line with a gap of 3 that
							// grows by 1.2 per line, spreading both up and down.
							Control.DrawVerticalNonius(g, tRect, pen, 3, cnter.Y, 1.2f);
						}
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
				var cnter           = Mid(rimBounds);

				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					Control.DrawSensorFigure(g, threshBand, Control.TranslateXParam, Control.TranslateYParam);
					if(Control.Enabled) {
						Rectangle tubeBounds = MakeTubeBounds(threshBand);
						// Bars are centered in the tube and drawn with a pen as wide as the tube.
						int cx     = tubeBounds.Left + tubeBounds.Width/2;
						// ErrorParam grows downward and ParamA upward from the center line, each
						// as a fraction of the tube height: ParamA 0.5 in a 46-pixel tube rises 23
						// pixels. Zero or negative values draw nothing, and values are not capped
						// at 1.
						if(Control.ErrorParam > 0) {
							using(var pen = new Pen(Color.OrangeRed, tubeBounds.Width)) {
								g.DrawLine(pen, cx, cnter.Y, cx, cnter.Y+tubeBounds.Height*Control.ErrorParam);
							}
						}
						if(Control.ParamA > 0) {
							using(var pen = new Pen(Color.RoyalBlue, tubeBounds.Width)) {
								g.DrawLine(pen, cx, cnter.Y, cx, cnter.Y-tubeBounds.Height*Control.ParamA);
							}
						}
					}
					if(Control.Enabled) { // Digit value
						string valueX = string.Format("{0:#0}", Control.TranslateXParam*100);
						string valueY = string.Format("{0:#0}", Control.TranslateYParam*100);
						valueX = valueX.PadLeft(4, ' ');
						valueY = valueY.PadLeft(4, ' ');
						string spmbolText = valueX + "@" + valueY;
						var rcMskValue = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);
						Control.DrawDigitField(g, rcMskValue, new Padding(2,1,2,1), spmbolText);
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
		#endregion // -- Sensor
	}
}
