/*
 * Paints a quarter-dial gauge whose pivot sits below and to the right of the plate center. The
 * cached layer holds ticks every 5 degrees and long ticks every 30 degrees across a 125-degree
 * arc. The live layer turns a pointer by ParamA and prints ParamB, and the overlay marks the
 * pivot. Angles follow screen coordinates and grow clockwise from the positive x axis, because y
 * points down.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region LeftVolt
		private class LeftVolt : AmatureBase {
			/// <summary>
			/// The arc runs from 170 degrees (just below left) to 295 degrees (above and slightly
			/// right), a 125-degree sweep.
			/// </summary>
			private static readonly int StartDeg = 170;
			private static readonly int EndDeg   = 295;

			/// <summary>
			/// Point at five sixths of the width and height; for (8, 8, 104, 104) it is (94, 94).
			/// </summary>
			private Point GetCenter(Rectangle bounds) {
				return new Point(bounds.Left + bounds.Width*5/6, bounds.Top + bounds.Height*5/6);
			}

			/// <summary>
			/// Moves the rectangle half way from its middle toward GetCenter and keeps its size.
			/// For (8, 8, 104, 104) the middle (60, 60) and the target (94, 94) give an offset of
			/// (17, 17), so the dial pivot lands at (77, 77).
			/// </summary>
			private Rectangle GetPointerBounds(Rectangle bounds) {
				var center = GetCenter(bounds);
				var mid    = Mid(bounds);
				bounds.Offset((center.X - mid.X)/2, (center.Y - mid.Y)/2);
				return bounds;
			}

			public override void PaintCacheContent(Graphics g, Rectangle bounds) {
				var rimBounds       = Control.MakeRimBounds(bounds);
				var cw              = Mid(rimBounds);
				var threshBand      = Control.MakeThresholdBandBounds(bounds);
				var northLabel      = Control.MakeNorthEatLabelBounds(bounds);
				var cpath           = MakePath(g, rimBounds);
				var pMark           = GetPointerBounds(rimBounds);
				Control.DrawAmature(g, cpath);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					using(var pen = new Pen(System.Drawing.Color.Black, 1)) {
						// Short ticks are half of NoniusLineLength times the width. The long pass
						// below repeats at 30-degree steps with full length, drawing over every
						// sixth short tick.
						Control.DrawCycleNonius(g, pMark, pen, Deg2Rad(StartDeg), Deg2Rad(EndDeg), Deg2Rad((float) 5), (int) (Control.NoniusLineLength*bounds.Width*0.5));
					}
					using(var pen = new Pen(System.Drawing.Color.Black, 2)) {
						Control.DrawCycleNonius(g, pMark, pen, Deg2Rad(StartDeg), Deg2Rad(EndDeg), Deg2Rad((float) 30), (int) (Control.NoniusLineLength*bounds.Width));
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
				var pMark           = GetPointerBounds(rimBounds);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					
					// ParamA is clamped to 0..1 and mapped across the sweep: 0.5 gives 62.5, so
					// the pointer sits at 232.5 degrees. The pointer is drawn even while the
					// control is disabled.
					float t0 = Math.Max(0, Math.Min(1, Control.ParamA))*(EndDeg-StartDeg);
					Control.DrawPointerFigure(g, pMark, StartDeg + t0);
					if(Control.Enabled) { // Digit value
						// ParamB is rounded to a whole number and right-aligned in four digit
						// cells.
						string value = string.Format("{0:#0}", Control.ParamB);
						value = value.PadLeft(4, ' ');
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
				Control.DrawCenterPoint(g, GetPointerBounds(rimBounds));
				if(!Control.Enabled) Control.DrawDisableSign(g, rimBounds);
			}
		}
		#endregion // -- LeftVolt
	}
}
