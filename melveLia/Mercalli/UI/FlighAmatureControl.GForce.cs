/*
 * Paints the G-force gauge face. The cached layer holds the rounded plate, a fine tick scale along
 * both center axes and a dashed crosshair. The live layer draws force arrows from TranslateXParam
 * and TranslateYParam and prints their combined length as digits. Nothing beyond the plate is
 * drawn when the threshold band is 10 pixels or less in either direction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region GForce
		private class GForce : AmatureBase {
			/// <summary>
			/// Length of the (TranslateXParam, TranslateYParam) vector; for (0.3, 0.4) it is 0.5.
			/// </summary>
			private float MaxValue {get{ return (float)Math.Sqrt((Control.TranslateXParam*Control.TranslateXParam + Control.TranslateYParam*Control.TranslateYParam));}}
			
			public override void PaintCacheContent(Graphics g, Rectangle bounds) {
				var rimBounds       = Control.MakeRimBounds(bounds);
				var cw              = Mid(rimBounds);
				var threshBand      = Control.MakeThresholdBandBounds(bounds);
				var northLabel      = Control.MakeFarNorthLabelBounds(bounds);
				var cpath           = MakePath(g, rimBounds);
				Control.DrawAmature(g, cpath);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					using(var pen = new Pen(Color.FromArgb(60, Color.DimGray), 1)) {
						int step0= 2;
						// Half-height of the tick strip grows with size: a 128-pixel rim gives 2 +
						// 2 = 4, so the strip is 8 pixels tall around the center line.
						int step = 2+(Math.Min(rimBounds.Width, rimBounds.Height)/64);
						// Tick spacing starts at 2 pixels and grows by 1.75 per line, so ticks
						// crowd near the center and spread outward.
						Control.DrawHorizontalNonius(g, new Rectangle(rimBounds.Left , cw.Y- step, rimBounds.Width, step*2), pen, step0 , cw.X, 1.75f);
						Control.DrawVerticalNonius(g, new Rectangle(cw.X- step, rimBounds.Top , step*2, rimBounds.Height), pen, step0 , cw.X, 1.75f);
					}
					using(var pen = new Pen(Color.FromArgb(80, Color.Black), 1)) {
						pen.DashStyle = DashStyle.Dash;
						// A step of width plus height is larger than any span of rimBounds, so
						// each call draws exactly one line through the center, forming the dashed
						// crosshair.
						int step = rimBounds.Width + rimBounds.Height;
						Control.DrawHorizontalNonius(g, rimBounds, pen, step , cw.X);
						Control.DrawVerticalNonius(g, rimBounds, pen, step , cw.Y);
					}
					g.ResetClip();
					Control.DrawLabel(g, northLabel);
					Control.DrawAmatureDim(g, cpath);
				}
				cpath.Dispose();
			}
			
			public override void PaintContent(Graphics g, Rectangle bounds) {
				var rimBounds  = Control.MakeRimBounds(bounds);
				var threshBand = Control.MakeThresholdBandBounds(bounds);
				var cpath      = MakePath(g, rimBounds);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					if(Control.Enabled) {
						Control.DrawGForceFigure(g, threshBand, Control.TranslateXParam, Control.TranslateYParam);
					}
					if(Control.Enabled) { // Digit value
						// Shown ten times larger with one decimal and padded to four cells, so a
						// length of 0.5 reads " 5.0".
						string value = string.Format("{0:#0.0}", MaxValue*10);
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
				if(!Control.Enabled) Control.DrawDisableSign(g, rimBounds);
			}
		}
		#endregion // -- GForce
	}
}
