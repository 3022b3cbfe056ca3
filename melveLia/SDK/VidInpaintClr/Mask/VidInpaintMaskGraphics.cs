/*
 * Draws mask segments onto a GDI+ surface as filled polygons, white for opaque segments and black
 * otherwise. Their normalized coordinates are first mapped through TranslateMatrix. The two static
 * matrices convert between control pixels and the normalized range from -1 to 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskGraphics {
		Graphics G;
		public Matrix TranslateMatrix { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public VidInpaintMaskGraphics(Graphics g) {
			ForeColor = Color.White;
			BackColor = Color.Black;
			TranslateMatrix = new Matrix();
			G = g;
		}
		private void DrawPolygon(PointF[] points,bool opaque) {
			if(points == null) return;
			if(TranslateMatrix != null) {
				// The copy keeps the stored segment points in normalized coordinates.
				PointF[] ptsCopy = new PointF[points.Length];
				points.CopyTo(ptsCopy,0);
				TranslateMatrix.TransformPoints(ptsCopy);
				points = ptsCopy;
			}
			using(Brush brush = new SolidBrush(opaque ? ForeColor : BackColor)) {
				// Winding fill keeps areas where the hull outline folds over itself filled instead
				// of leaving holes.
				G.FillPolygon(brush,points,FillMode.Winding);
			}
		}
		public void DrawSegment(VidInpaintMaskSegment segment) {
			switch(segment.Type) {
				case VidInpaintMaskSegmentType.Polygon: DrawPolygon(segment.Points,segment.Opaque); break;
			}
		}
		public void DrawSegments(VidInpaintMaskSegments segments) {
			foreach(VidInpaintMaskSegment segment in segments) DrawSegment(segment);
		}
		public void DrawLayers(VidInpaintMaskLayers layers) {
			if(layers != null) {
				VidInpaintMaskInterpreter porter = new VidInpaintMaskInterpreter();
				DrawSegments(porter.Segments(layers));
			}
		}
		/// <summary>
		/// For a 200 by 100 control, (-1,-1) maps to (0,0) and (0.5,-0.5) maps to (150,25);
		/// ModelMatrixForPixelSize is its inverse.
		/// </summary>
		public static Matrix DrawMatrixForPixelSize(Size size) {
			Matrix matrix = new Matrix();
			matrix.Translate(size.Width*0.5f,size.Height*0.5f);
			matrix.Scale(size.Width*0.5f,size.Height*0.5f);
			return matrix;
		}
		public static Matrix ModelMatrixForPixelSize(Size size) {
			Matrix matrix = new Matrix();
			matrix.Scale(2f/size.Width,2f/size.Height);
			matrix.Translate(size.Width*-0.5f,size.Height*-0.5f);
			return matrix;
		}
	}
}
