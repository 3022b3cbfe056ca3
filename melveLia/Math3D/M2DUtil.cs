using System;
using System.Drawing;

namespace melveLia.Math3D
{
	/// <summary>
	/// Plane geometry on point lists and rectangles.
	/// </summary>
	public static class M2DUtil
	{
		/// <summary>
		/// The smallest axis-aligned rectangle holding every point; empty for no points.
		/// </summary>
		public static RectangleF GetBoundingRectangleF(PointF[] points)
		{
			if (points == null || points.Length == 0)
				return RectangleF.Empty;
			float l = points[0].X, t = points[0].Y, r = l, b = t;
			foreach (PointF p in points)
			{
				l = Math.Min(l, p.X);
				t = Math.Min(t, p.Y);
				r = Math.Max(r, p.X);
				b = Math.Max(b, p.Y);
			}
			return RectangleF.FromLTRB(l, t, r, b);
		}

		public static RectangleF GetBoundingRectangleF(Point2D[] points)
		{
			return GetBoundingRectangleF(Array.ConvertAll(points, p => (PointF)p));
		}

		/// <summary>
		/// count points around the ellipse inside the box with the opposite corners p0 and p1,
		/// starting at its right end.
		/// </summary>
		public static PointF[] EllipsePoints(PointF p0, PointF p1, int count)
		{
			float cx = (p0.X + p1.X) / 2f, cy = (p0.Y + p1.Y) / 2f;
			float rx = Math.Abs(p1.X - p0.X) / 2f, ry = Math.Abs(p1.Y - p0.Y) / 2f;
			PointF[] points = new PointF[count];
			for (int i = 0; i < count; i++)
			{
				double a = 2.0 * Math.PI * i / count;
				points[i] = new PointF(cx + rx * (float)Math.Cos(a), cy + ry * (float)Math.Sin(a));
			}
			return points;
		}

		/// <summary>
		/// The corners left-top, right-top, right-bottom, left-bottom.
		/// </summary>
		public static Point2D[] CornerPoints(this RectangleF r)
		{
			return new Point2D[] { new Point2D(r.Left, r.Top), new Point2D(r.Right, r.Top), new Point2D(r.Right, r.Bottom), new Point2D(r.Left, r.Bottom) };
		}
	}
}
