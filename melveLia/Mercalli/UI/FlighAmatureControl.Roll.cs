/*
 * Paints a round roll dial. The cached layer holds the disc, fine ticks every pi/16, long ticks
 * every pi/4 offset by pi/8, a full threshold ring, the rim, the label and the gloss. The live
 * layer draws the airplane silhouette turned by RotationAParam and, only while enabled, a red
 * needle turned by RotationBParam. Unlike the rounded-plate gauges, it uses no clip path and bakes
 * the gloss into the cache.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region Roll
		private class RollAmature : AmatureBase {
			public override void PaintCacheContent(Graphics g, Rectangle bounds) {
				var rimBounds   = Control.MakeRimBounds(bounds);
				var threshBand  = Control.MakeThresholdBandBounds(bounds);
				var northLabel  = Control.MakeNorthLabelBounds(bounds);
				
				float angleStep = (float) (Math.PI/16);
				
				Control.DrawCycleAmature(g, rimBounds);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					using(var pen = new Pen(Color.Black, 1)) {
						// From pi/2 to 5pi/2 in pi/16 steps covers the whole circle starting at
						// the bottom, so the first and last angles coincide.
						Control.DrawCycleNonius(g, threshBand, pen, (float) Math.PI/2, (float) Math.PI/2*5, angleStep, (int) (Control.NoniusLineLength*bounds.Width*0.5f));
					}
					using(var pen = new Pen(Color.Black, 2)) {
					 Control.DrawCycleNonius(g, threshBand, pen, (float) Math.PI/8, (float) Math.PI/8*17, (float) Math.PI/4, (int) (Control.NoniusLineLength*bounds.Width));
					}
					Control.DrawCycleThresholdBand(g, threshBand, 0, 360);
					Control.DrawCycleAmatureDim(g, rimBounds);
					Control.DrawLabel(g, northLabel);
				}

				Control.DrawCycleGloss(g, rimBounds);
			}

			public override void PaintContent(Graphics g, Rectangle bounds) {
				var threshBand = Control.MakeThresholdBandBounds(bounds);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					if(Control.Enabled) { // Digit value
						// Two decimals, right-aligned in seven cells, placed at the south digit
						// position, which is nearer the center than the position the other gauges
						// use.
						string spmbolText = string.Format("{0:#0.00}", Control.RotationAParam);
						spmbolText = spmbolText.PadLeft(7, ' ');
						var rcMskValue = Control.MakeSouthDigitBounds(bounds, Control.DigitHeight);
						Control.DrawDigitField(g, rcMskValue, new Padding(2,1,2,1), spmbolText);
					}
					Control.DrawAirPlaneFigure(g, threshBand, Control.RotationAParam);
					if(Control.Enabled) {
						Control.DrawAirPlaneNeedle(g, threshBand, Control.RotationBParam);
					}
				}
			}
			
			public override void PaintOverlay(Graphics g, Rectangle bounds) {
				var rimBounds = Control.MakeRimBounds(bounds);
				
				Control.DrawCenterPoint(g, rimBounds);
				// Triangle markers are an eighth of the full width, for example 15 pixels on a
				// 120-pixel gauge.
				Control.DrawHrzTriangleMarker(g, rimBounds, (int) (bounds.Width*0.125));
				
				if(!Control.Enabled) Control.DrawDisableSign(g, rimBounds);
			}
		}
		#endregion // -- Roll
	}
}
