/*
 * Paints the wind gauge as a fading trail. On each paint a retained bitmap is faded and
 * color-shifted, the current Param2D polyline is drawn into it, and the bitmap is copied over the
 * threshold band, so earlier shapes linger behind the newest one. The line width and the printed
 * value come from how sharply the path turns. The trail is discarded when the background cache is
 * rebuilt, when the band size changes, and when the control is disabled or has fewer than two
 * points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI {
	partial class FlighAmatureControl {
		#region Wind
		private class Wind : AmatureBase {
			/// <summary>
			/// Trail image in band coordinates, kept between paints; null until the first live
			/// paint that has data.
			/// </summary>
			private Bitmap BlendBitmap;

			private void ClearBlendBitmap() {
				if(BlendBitmap != null) {
					BlendBitmap.Dispose();
					BlendBitmap = null;
				}
			}

			/// <summary>
			/// Recreates the bitmap only when the band size has changed, which also drops the old
			/// trail.
			/// </summary>
			private void ValidateBlendBitmap(Rectangle bounds) {
				if(BlendBitmap != null) {
					if(BlendBitmap.Width != bounds.Width || BlendBitmap.Height != bounds.Height) ClearBlendBitmap();
				}
				if(BlendBitmap == null) {
					BlendBitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppPArgb);
				}
			}

			/// <summary>
			/// Requires BlendBitmap to exist, so ValidateBlendBitmap must run first. The trail is
			/// copied through a color matrix into a new bitmap that replaces it. The alpha term
			/// scales opacity by 0.96 per paint, so a stroke falls to about half after 17 paints.
			/// The other terms scale red and green by the cosine, move a share of red into green
			/// and blue, and subtract a share of green and blue from red.
			/// </summary>
			private void DoBlendBitmap() {
				var faded = new Bitmap(BlendBitmap.Width, BlendBitmap.Height, PixelFormat.Format32bppPArgb);
				using(var gFaded = Graphics.FromImage(faded)) {
					var attributes = new ImageAttributes();
					float angle = 0.17452778f;
					float sin   = (float) Math.Sin(angle);
					float cos   = (float) Math.Cos(angle);
					var matrix  = new ColorMatrix();
					matrix.Matrix00 = cos;
					matrix.Matrix11 = cos;
					matrix.Matrix01 = sin;
					matrix.Matrix10 = -sin;
					matrix.Matrix02 = sin;
					matrix.Matrix20 = -sin;
					matrix.Matrix33 = 0.96f;
					attributes.SetColorMatrix(matrix);
					gFaded.DrawImage(BlendBitmap, new Rectangle(0, 0, faded.Width, faded.Height), 0, 0, faded.Width, faded.Height, GraphicsUnit.Pixel, attributes);
				}
				BlendBitmap.Dispose();
				BlendBitmap = faded;
			}

			/// <summary>
			/// For consecutive unit vectors (cos a, sin a), each term equals |sin(a_i + a_(i-1))|,
			/// so the average lies in 0..1. For example, directions (1,0) then (0,1) give 1, and
			/// two equal (1,0) give 0. Fewer than two vectors return 0.
			/// </summary>
			private float Amplitude(PointF[] deltas) {
				if(deltas.Length < 2) return 0f;
				float sum = 0f;
				for(int i = 1; i < deltas.Length; i++) {
					sum += Math.Abs(deltas[i].X*deltas[i-1].Y + deltas[i].Y*deltas[i-1].X);
				}
				return sum/(deltas.Length - 1);
			}

			/// <summary>
			/// Unit direction of each step between consecutive points, so the result has one entry
			/// fewer than the input. A step shorter than 0.0001 yields (1, 0), so repeated points
			/// still produce a vector. Needs at least one point.
			/// </summary>
			private PointF[] MakeDeltaNormVectors(PointF[] srcPoints) {
				var vectors = new PointF[srcPoints.Length - 1];
				int n = 0;
				for(int i = 1; i < srcPoints.Length; i++) {
					float dx  = srcPoints[i].X - srcPoints[i-1].X;
					float dy  = srcPoints[i].Y - srcPoints[i-1].Y;
					float len = (float) Math.Sqrt(dx*dx + dy*dy);
					if(len > 0.0001f) {
						dx /= len;
						dy /= len;
						vectors[n++] = new PointF(dx, dy);
					} else {
						vectors[n++] = new PointF(1f, 0f);
					}
				}
				return vectors;
			}

			/// <summary>
			/// Maps points into printRect as the test gauge does, with two differences. Every span
			/// is at least 0.05, so identical points do not divide by zero. Point i is shrunk by
			/// 0.94^i toward the rectangle's top-left before the shift, so point 10 keeps about 54%
			/// of its offset. The final shift puts the first point at the rectangle center.
			/// </summary>
			private PointF[] MakePrintPoints(RectangleF printRect, PointF[] srcPoints) {
				var srcBounds = GetParam2DBounds(srcPoints);
				var pts       = new PointF[srcPoints.Length];
				srcBounds.Width  = Math.Max(0.05f, srcBounds.Width);
				srcBounds.Height = Math.Max(0.05f, srcBounds.Height);
				for(int i = 0; i < srcPoints.Length; i++) {
					var v = new PointF();
					v.X = (srcPoints[i].X - srcBounds.Left)/srcBounds.Width/2f;
					v.Y = (srcPoints[i].Y - srcBounds.Top )/srcBounds.Height/2f;
					pts[i] = v;
				}
				float scale = 1f;
				for(int i = 0; i < srcPoints.Length; i++) {
					pts[i].X *= scale;
					pts[i].Y *= scale;
					scale    *= 0.94f;
				}
				for(int i = 0; i < srcPoints.Length; i++) {
					pts[i].X = printRect.Left + pts[i].X*printRect.Width;
					pts[i].Y = printRect.Top  + pts[i].Y*printRect.Height;
				}
				var delta = new PointF(printRect.Left + printRect.Width/2f - pts[0].X, printRect.Top + printRect.Height/2f - pts[0].Y);
				for(int i = 0; i < pts.Length; i++) {
					pts[i].X += delta.X;
					pts[i].Y += delta.Y;
				}
				return pts;
			}

			/// <summary>
			/// Reads Control.Param2D for both outputs; the caller checks beforehand that it holds
			/// more than one point.
			/// </summary>
			private void PrintPoints(RectangleF printRect, out PointF[] pts, out float amp) {
				var deltas = MakeDeltaNormVectors(Control.Param2D);
				pts = MakePrintPoints(printRect, Control.Param2D);
				amp = Amplitude(deltas);
			}

			public override void PaintCacheContent(Graphics g, Rectangle bounds) {
				var rimBounds       = Control.MakeRimBounds(bounds);
				var cw              = Mid(rimBounds);
				var threshBand      = Control.MakeThresholdBandBounds(bounds);
				var northLabel      = Control.MakeFarNorthLabelBounds(bounds);
				var cpath           = MakePath(g, rimBounds);
				// Rebuilding the background restarts the trail, so after a resize or a style
				// change old strokes are not blended into the new face.
				ClearBlendBitmap();
				Control.DrawAmatureTube(g, cpath);
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					g.SetClip(cpath);
					g.SmoothingMode   = SmoothingMode.AntiAlias;	
					using(var pen = new Pen(Color.FromArgb(80, Control.SymbolHairLineColor), 1)) {
						// Concentric rings start at radius 4, with gaps of 2 that grow by 1.25: 4,
						// 6, 8.5, 11.625 and so on, out to the band's half-diagonal.
						Control.DrawConcenterNonius(g, threshBand, pen, 2 , 4, 1.25f);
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
				if(threshBand.Width > 10 && threshBand.Height > 10) {
					var paramA = 0f; // Amplitude
					g.SetClip(cpath);
					if(Control.Enabled && Control.Param2D != null && Control.Param2D.Length > 1) {
						PointF[] bmpPoints;
						// Points are computed for a rectangle at the origin because they are drawn
						// into the band-sized bitmap, which is placed at the band's location
						// afterwards.
						PrintPoints(new Rectangle(Point.Empty, threshBand.Size), out bmpPoints, out paramA);
						
						ValidateBlendBitmap(threshBand);
						// Fading runs before the new line is drawn, so the current shape stays at
						// full strength.
						DoBlendBitmap();
						using(var gDest = Graphics.FromImage(BlendBitmap)) {
							gDest.SmoothingMode = SmoothingMode.AntiAlias;
							// Straighter paths give thicker lines: amplitude 0.3 yields 3.5, and
							// any amplitude above 0.8 is raised to the 1-pixel minimum.
							float width = (1-paramA)*5;
							width = Math.Max(1, width);
							width = Math.Min(5, width);
							using(var pen = new Pen(Control.SymbolFillColor, width)) {
								gDest.DrawLines(pen, bmpPoints);
							}
						}
						g.DrawImageUnscaled(BlendBitmap, threshBand.Location);
					} else {
						// Without data, or while disabled, the trail is dropped so it restarts
						// empty.
						ClearBlendBitmap();
					}
					if(Control.Enabled) { // Digit value
						// paramA stays 0 when no line was drawn, so the display then reads 0.
						string value = string.Format("{0:#0}", paramA*100);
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
		#endregion // -- Wind
	}
}
