/*
 * Paints a test gauge that plots Param2D as a polyline. The cached layer holds only the plate, the
 * label and the rim. The live layer scales the points into the threshold band, shifts them so the
 * first point sits at the band center, and prints ParamA as digits. At least two points are needed
 * before a line is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region Test
		private class Test : AmatureBase {
			private int GetMaxline(Rectangle bounds)  { return bounds.Top  + bounds.Height*1/4; }
			private int GetBaseline(Rectangle bounds) { return bounds.Top  + (bounds.Height-8)*3/4; }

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
				var cpath           = MakePath(g, rimBounds);
				Control.DrawAmature(g, cpath);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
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
				var prect           = (RectangleF) threshBand;
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					if(Control.Enabled && Control.Param2D != null && Control.Param2D.Length > 1) {
						// Unlike MakePrintPoints, there is no minimum span here; a zero width
						// or height maps that coordinate to zero.
						var rcBound = Control.GetParam2DBounds() ;
						var pts = new PointF[Control.Param2D.Length];
						g.SmoothingMode = SmoothingMode.AntiAlias;
						for(int i = Control.Param2D.Length; --i >= 0;) {
							var v = new PointF();
							// Each coordinate becomes its offset from the minimum divided by the
							// span, then halved, so values fall in 0..0.5 of the band size.
							v.X = rcBound.Width  != 0 ? (Control.Param2D[i].X - rcBound.Left)/rcBound.Width/2  : 0;
							v.Y = rcBound.Height != 0 ? (Control.Param2D[i].Y - rcBound.Top )/rcBound.Height/2 : 0;
							pts[i] = v;
						}
						// Offset that moves the first point to the band center. Points (0,0),
						// (2,1), (4,2) normalize to (0,0), (0.25,0.25), (0.5,0.5). In a band at
						// (10, 10, 100, 100) the first point maps to (10, 10), so the offset is
						// (50, 50), and the line runs from (60, 60) through (85, 85) to (110, 110)
						// at the band's bottom-right corner.
						var delta = new PointF(-(prect.Left+pts[0].X*prect.Width) + (prect.Left + prect.Width/2) , -(prect.Top+pts[0].Y*prect.Height) + (prect.Top + prect.Height/2) );
				
						// Drawn with a 3-pixel pen in SymbolFillColor, one segment for each
						// consecutive pair of points.
						using(var pen = new Pen(Control.SymbolFillColor, 3)) {
							for(int i = 1; i < pts.Length; i++) {
								g.DrawLine(pen, prect.Left+pts[i-1].X*prect.Width + delta.X, prect.Top+pts[i-1].Y*prect.Height + delta.Y, prect.Left+pts[i].X*prect.Width + delta.X, prect.Top+pts[i].Y*prect.Height + delta.Y);
							}
						}
					}
					if(Control.Enabled) { // Digit value
						// ParamA as a rounded percentage, right-aligned in three cells.
						string value = string.Format("{0:#0}", Control.ParamA*100);
						value = value.PadLeft(3, ' ');
						var rcMskValue = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);
						Control.DrawDigitField(g, rcMskValue, new Padding(2,1,2,1), value);
					}
					g.ResetClip();
					Control.DrawGloss(g, cpath);
				}
				cpath.Dispose();
			}
			
			public override void PaintOverlay(Graphics g, Rectangle bounds) {
				var rimBounds = Control.MakeRimBounds(bounds);
				Control.DrawCenterPoint(g, rimBounds);
				if(!Control.Enabled) Control.DrawDisableSign(g, rimBounds);
			}
		}
		#endregion // -- Test
	}
}
