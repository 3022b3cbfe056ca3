/*
 * Selects the segments of layers active at a given time and supplies the geometry for brush
 * strokes. ReducePoints resamples a raw path every 3 units and smooths it with a 10-point blur. It
 * then keeps only points where the direction bends or steps get short. GetHull wraps the result in
 * a closed outline of a given width, using GetNormals, while Bounds clamps indices for BlurCurve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using melveLia.Math3D;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskInterpreter {
		/// <summary>
		/// Layers are included only when their Range contains this time; the default of 0 lies
		/// inside a default layer range.
		/// </summary>
		public decimal Time = 0;
		public void AddSegments(VidInpaintMaskSegments segments,VidInpaintMaskLayer layer) {
			if(layer != null && layer.Segments != null && layer.Range.IntersectsWith(Time)) {
				if(layer.Keyframes == null || layer.Keyframes.Count == 0) {
					segments.AddRange(layer.Segments);
				} else {
					throw new NotImplementedException("Keyframe interpolation");
				}
			}
		}
		public VidInpaintMaskSegments Segments(VidInpaintMaskLayers layers) {
			VidInpaintMaskSegments segments = new VidInpaintMaskSegments();
			if(layers != null) {
				foreach(VidInpaintMaskLayer layer in layers) AddSegments(segments,layer);
			}
			return segments;
		}
		public static int Bounds(int value,int min,int max) {
			return Math.Min(Math.Max(value,min),max);
		}
		public static Point2D[] ToPoint2D(IEnumerable<PointF> values) {
			ArrayList v = new ArrayList();
			foreach(PointF value in values) v.Add(new Point2D(value));
			return (Point2D[])v.ToArray(typeof(Point2D));
		}
		public static PointF[] ToPoint2D(IEnumerable<Point2D> values) {
			ArrayList pts = new ArrayList();
			foreach(Point2D value in values) pts.Add((PointF)value);
			return (PointF[])pts.ToArray(typeof(PointF));
		}
		public static Point2D[] GetNormals(Point2D[] points) {
			Point2D[] normals = new Point2D[points.Length - 1];
			// There is one entry per consecutive pair, taken from Point2D.Cross of the step
			// vector; GetHull offsets the path along these on both sides.
			if(points.Length >= 2) for(int i = 0;i < points.Length-1;i++) normals[i] = Point2D.Cross(points[i+1] - points[i]).Normalized;
			return normals;
		}
		public static PointF[] GetHull(Point2D[] points,float width) {
			if(points == null || points.Length < 2) return null;
			Point2D[] normals = GetNormals(points);
			List<Point2D> outPts = new List<Point2D>();
			// Half the width goes on each side, so a BrushSize of 5 puts the outline 2.5 pixels
			// from the path.
			width /= 2;
			// The outline runs forward along the positive offsets, round the end point and back
			// along the negative ones. This gives 6n-6 points for n input points, for example 6
			// points for two.
			outPts.Add(points[0]);
			outPts.Add(points[0] + normals[0] * width);
			int i;
			for(i = 1;i < points.Length - 1;i++) {
				outPts.Add(points[i] + normals[i-1] * width);
				outPts.Add(points[i] + (normals[i-1] + normals[i]) * 0.5f * width);
				outPts.Add(points[i] + normals[i] * width);
			}
			outPts.Add(points[points.Length - 1] + normals[normals.Length-1] * width);
			outPts.Add(points[points.Length - 1]);
			outPts.Add(points[points.Length - 1] - normals[normals.Length-1] * width);
			i = points.Length - 1;
			while(--i > 0) {
				outPts.Add(points[i] - normals[i] * width);
				outPts.Add(points[i] - (normals[i-1] + normals[i]) * 0.5f * width);
				outPts.Add(points[i] - normals[i-1] * width);
			}
			outPts.Add(points[0] - normals[0] * width);
			return ToPoint2D(outPts);
		}

		public static Point2D[] SubdividePoints(Point2D[] points,float segmentLength) {
			List<Point2D> outPts = new List<Point2D>();
			if(points.Length > 0) {
				Point2D p0, p1;
				float minSegmentLength = 0.000001f;
				if(segmentLength < 0.0001f) segmentLength = 1;
				minSegmentLength = segmentLength / 4;
				p0 = points[0];
				outPts.Add(p0);
				for(int i = 1;i < points.Length;i++) {
					p1 = points[i];
					float length = Point2D.Distance(p0,p1);
					if(length > minSegmentLength) {
						// Points closer than a quarter step to the last kept point are dropped.
						// With a step of 3, a jump of 10 rounds to 3 parts and adds points at one,
						// two and three thirds, while a jump of 7 rounds to 2 and adds only the
						// end point.
						int segmentCount = (int)(length / segmentLength + 0.5f);
						if(segmentCount <= 2) {
							outPts.Add(p1);
						} else {
							for(int j = 1;j <= segmentCount;j++) {
								float t = (float)j / (float)segmentCount;
								outPts.Add(Point2D.Lerp(p0,p1,t));
							}
						}
						p0 = p1;
					}
				}
			}
			return outPts.ToArray();
		}
		public static Point2D[] FusionPoints(Point2D[] points,float rad,float minLength) {
			List<Point2D> outPts = new List<Point2D>();
			if(points.Length > 0) {
				Point2D p0, p1, p2;
				float minDistance = minLength;
				p1 = p0 = points[0];
				outPts.Add(p0);
				for(int i = 1;i < points.Length-1;i++) {
					float d;
					int j = i;
					for(;j < points.Length - 1;j++) {
						p1 = points[j];
						p2 = points[j+1];
						Point2D a = p1 - p0;
						Point2D b = p2 - p1;
						d = a.Length;
						// Starting from the last kept point p0, the scan passes over points within
						// minLength. It keeps p1 when the next step is shorter than minLength or
						// the lines bend. With rad 0.001, the bend test fires once 1 - |cos|
						// exceeds 0.001, about 2.6 degrees.
						if(d >= minDistance) {
							a /= d;
							d = b.Length;
							if(d < minDistance) {
								outPts.Add(p1);
								break;
							}
							b /= d;
							float c = Point2D.Dot(a,b);
							if(1f - Math.Abs(c) > rad) {
								outPts.Add(p1);
								break;
							}
						}
					}
					i = j;
					p0 = p1;
				}
				// Any non-empty input keeps its first and last points.
				if(points.Length > 1) outPts.Add(points[points.Length-1]);
			}
			return outPts.ToArray();
		}
		public static Point2D[] BlurCurve(Point2D[] points,float len) {
			if(len <= 1) return points;
			List<Point2D> outPts = new List<Point2D>();
			int lenI = Math.Max(1,(int)(len + 0.5f));
			float[] k = new float[lenI+1];
			// Kernel weights fall off geometrically by 1 - 1/len and are scaled so the centre plus
			// both sides sum to 1. For len 10 the ratio is 0.9 and the centre weight is about
			// 0.079.
			float falloff = (float)(1 - 1/len);
			float sum = 1;
			k[0] = 1;
			for(int i = 1;i <= lenI;i++) {
				k[i] = k[i-1] * falloff;
				sum += 2 * k[i];
			}
			if(sum > 0) sum = 1/sum;
			for(int i = 0;i <= lenI;i++) {
				k[i] *= sum;
			}
			if(points.Length > 0) {
				int ptsCount = points.Length;
				melveLia.Math3D.Point2D value;
				outPts.Add(points[0]);
				for(int i = 1;i < ptsCount-1;i++) {
					value = points[i] * k[0];
					for(int j = 1;j <= lenI;j++) {
						// Neighbour indices are clamped, so near the ends the end point is counted
						// repeatedly; the two end points themselves are copied unchanged.
						int ia = Bounds(i - j,0,ptsCount-1);
						int ib = Bounds(i + j,0,ptsCount-1);
						value += (points[ia] + points[ib]) * k[j];
					}
					outPts.Add(value);
				}
				if(ptsCount > 1) outPts.Add(points[ptsCount-1]);
			}
			return outPts.ToArray();
		}
		public static Point2D[] ReducePoints(Point2D[] points) {
			points = SubdividePoints(points,3);
			points = BlurCurve(points,10);
			points = FusionPoints(points,0.001f,0.5f);
			return points;
		}
	}
}
