using System;
using System.Collections.Generic;
using System.Drawing;

using melveLia.Math3D;

namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// One drawable object of a view: its contours, and the eyes it is shown to in a stereo view.
	/// The factories build the contours in world space; a matrix given to them is applied to
	/// copies of the points.
	/// </summary>
	public class ArtlessObject3D
		{
		public ArtlessConture3D[] Contures;
		public ArtlessVisibleFlags VisibleFlags = ArtlessVisibleFlags.Normal;

		public ArtlessObject3D(params ArtlessConture3D[] contures)
			{
			Contures = contures;
			}

		static Point3D[] Transformed(Matrix4 m, Point3D[] points)
			{
			Point3D[] res = (Point3D[])points.Clone();
			if (m != null) m.TransformPoints(res);
			return res;
			}

		#region Create
		public static ArtlessObject3D Dot(Color color, Point3D p)
			{
			return new ArtlessObject3D(ArtlessConture3D.Dot(color, p));
			}

		public static ArtlessObject3D BigDot(Color color, Point3D p)
			{
			return new ArtlessObject3D(ArtlessConture3D.BigDot(color, p));
			}

		public static ArtlessObject3D Line(Color color, params Point3D[] points)
			{
			return new ArtlessObject3D(ArtlessConture3D.Line(color, points));
			}

		public static ArtlessObject3D Polyline(Color color, params Point3D[] points)
			{
			return new ArtlessObject3D(ArtlessConture3D.Polyline(color, points));
			}

		public static ArtlessObject3D Plane(Color fillColor, Matrix4 m, params Point3D[] points)
			{
			return new ArtlessObject3D(ArtlessConture3D.Plane(fillColor, Transformed(m, points)));
			}

		/// <summary>
		/// The rectangle from origin + (x, y) with the given width and height in the plane Z =
		/// origin.Z.
		/// </summary>
		public static ArtlessObject3D Rectangle(Point3D origin, float x, float y, float width, float height, Matrix4 m, Color lineColor, Color fillColor)
			{
			Point3D a = origin + new Point3D(x, y, 0);
			Point3D[] points = new Point3D[] {
				a, a + new Point3D(width, 0, 0), a + new Point3D(width, height, 0), a + new Point3D(0, height, 0) };
			return new ArtlessObject3D(ArtlessConture3D.Plane(lineColor, fillColor, Transformed(m, points)));
			}

		/// <summary>
		/// A scale along from..to: ticks every step of world length, each tickLength long and
		/// standing across the scale in the plane whose normal is given. With both the ticks run
		/// to both sides and the scale on to the far side of from as well; with line the scale
		/// line itself is drawn too. Steps of one tickLength or more give a grid.
		/// </summary>
		public static ArtlessObject3D Nonius(Point3D from, Point3D to, Point3D normal, float step, float tickLength, bool both, bool line, Matrix4 m, Color fillColor, Color lineColor)
			{
			Point3D dir = to - from;
			float length = dir.Length;
			dir.Normalizing();
			Point3D across = Point3D.Cross(normal, dir);
			across.Normalizing();
			across *= tickLength;

			List<Point3D> points = new List<Point3D>();
			int count = (int)Math.Round(length / step);
			for (int i = both ? -count : 0; i <= count; i++)
				{
				Point3D p = from + dir * (i * step);
				points.Add(both ? p - across : p);
				points.Add(p + across);
				}
			if (line)
				{
				points.Add(both ? from - (to - from) : from);
				points.Add(to);
				}

			ArtlessConture3D ct = new ArtlessConture3D(fillColor, lineColor);
			ct.ContureType = ArtlessContureType.Line;
			ct.Points = Transformed(m, points.ToArray());
			return new ArtlessObject3D(ct);
			}
		#endregion
		}
	}
