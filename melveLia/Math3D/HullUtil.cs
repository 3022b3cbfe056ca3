using System;
using System.Drawing;

namespace melveLia.Math3D
{
	/// <summary>
	/// Outlines of closed polygons: their winding and the directions that move every edge
	/// outward or inward by the same distance.
	/// </summary>
	public static class HullUtil
	{
		/// <summary>
		/// 1 when the polygon's signed area (shoelace, x right, y down) is positive, 2 when it is
		/// negative, 0 for fewer than three points or no area.
		/// </summary>
		public static int ConvexHullOrientation(PointF[] p)
		{
			if (p == null || p.Length < 3)
				return 0;
			double area = 0;
			for (int i = 0; i < p.Length; i++)
			{
				PointF a = p[i], b = p[(i + 1) % p.Length];
				area += (double)a.X * b.Y - (double)b.X * a.Y;
			}
			if (area > 0)
				return 1;
			return area < 0 ? 2 : 0;
		}

		/// <summary>
		/// For each corner, the vector along which it moves when both of its edges move by one
		/// unit along their left normals (-y, x); the bisector of the normals, lengthened by one
		/// over the cosine of half the angle between them. Corners whose edges have no length
		/// take the normal of the other edge, or none.
		/// </summary>
		public static Point3D[] GetEdgeHalfAngleSlopes(Point3D[] p)
		{
			int n = p.Length;
			Point3D[] slopes = new Point3D[n];
			for (int i = 0; i < n; i++)
			{
				Point2D n1 = LeftNormal(p[i].XY - p[(i + n - 1) % n].XY);
				Point2D n2 = LeftNormal(p[(i + 1) % n].XY - p[i].XY);
				Point2D b = n1 + n2;
				float len = b.Length;
				if (len < 1e-9f)
				{
					slopes[i] = new Point3D(n1.Length > 0 ? n1 : n2, 0f);
					continue;
				}
				b = b / len;
				float cos = Point2D.Dot(b, n1.Length > 0 ? n1 : n2);
				slopes[i] = new Point3D(cos > 1e-3f ? b / cos : b, 0f);
			}
			return slopes;
		}

		private static Point2D LeftNormal(Point2D e)
		{
			float len = e.Length;
			return len < 1e-12f ? Point2D.Origin : new Point2D(-e.Y / len, e.X / len);
		}
	}
}
