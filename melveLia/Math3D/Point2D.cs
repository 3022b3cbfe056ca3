using System;
using System.Drawing;

namespace melveLia.Math3D
{
	/// <summary>
	/// A point or vector in the plane. A PointF converts to it implicitly, and back by a cast.
	/// </summary>
	public struct Point2D
	{
		public float X;
		public float Y;

		public Point2D(float x, float y)
		{
			X = x;
			Y = y;
		}

		public Point2D(PointF p)
		{
			X = p.X;
			Y = p.Y;
		}

		public static Point2D Origin
		{
			get { return new Point2D(0, 0); }
		}

		public static Point2D From(float x, float y)
		{
			return new Point2D(x, y);
		}

		public static Point2D From(SizeF size)
		{
			return new Point2D(size.Width, size.Height);
		}

		public float Length
		{
			get { return (float)Math.Sqrt(X * X + Y * Y); }
		}

		/// <summary>
		/// The vector scaled to length 1; the null vector stays null.
		/// </summary>
		public Point2D Normalized
		{
			get
			{
				float l = Length;
				return (l > 0) ? new Point2D(X / l, Y / l) : this;
			}
		}

		public static float Dot(Point2D a, Point2D b)
		{
			return a.X * b.X + a.Y * b.Y;
		}

		/// <summary>
		/// The perpendicular of v, turned a quarter from X towards Y: (x, y) gives (-y, x).
		/// </summary>
		public static Point2D Cross(Point2D v)
		{
			return new Point2D(-v.Y, v.X);
		}

		public static float Distance(Point2D a, Point2D b)
		{
			return (a - b).Length;
		}

		public static Point2D Lerp(Point2D a, Point2D b, float t)
		{
			return a + (b - a) * t;
		}

		/// <summary>
		/// Turns v by rad about the origin, from X towards Y.
		/// </summary>
		public static Point2D Rotate(double rad, Point2D v)
		{
			float c = (float)Math.Cos(rad);
			float s = (float)Math.Sin(rad);
			return new Point2D(v.X * c - v.Y * s, v.X * s + v.Y * c);
		}

		/// <summary>
		/// The signed angle that turns a onto b, in the sense of Rotate, within -PI to PI.
		/// </summary>
		public static float AngleOf(Point2D a, Point2D b)
		{
			return (float)Math.Atan2(a.X * b.Y - a.Y * b.X, Dot(a, b));
		}

		/// <summary>
		/// True when p lies within the box from min to max, edges included.
		/// </summary>
		public static bool InCuboid(Point2D p, Point2D min, Point2D max)
		{
			return p.X >= min.X && p.X <= max.X && p.Y >= min.Y && p.Y <= max.Y;
		}

		public static Point2D Min(Point2D a, Point2D b)
		{
			return new Point2D(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
		}

		public static Point2D Max(Point2D a, Point2D b)
		{
			return new Point2D(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		public static Point2D operator +(Point2D a, Point2D b) { return new Point2D(a.X + b.X, a.Y + b.Y); }
		public static Point2D operator -(Point2D a, Point2D b) { return new Point2D(a.X - b.X, a.Y - b.Y); }
		public static Point2D operator -(Point2D a) { return new Point2D(-a.X, -a.Y); }
		/// <summary>
		/// Component by component.
		/// </summary>
		public static Point2D operator *(Point2D a, Point2D b) { return new Point2D(a.X * b.X, a.Y * b.Y); }
		public static Point2D operator *(Point2D a, float s) { return new Point2D(a.X * s, a.Y * s); }
		public static Point2D operator *(float s, Point2D a) { return new Point2D(a.X * s, a.Y * s); }
		public static Point2D operator /(Point2D a, float s) { return new Point2D(a.X / s, a.Y / s); }
		public static bool operator ==(Point2D a, Point2D b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Point2D a, Point2D b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Point2D && this == (Point2D)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }

		public static implicit operator Point2D(PointF p) { return new Point2D(p); }
		public static explicit operator PointF(Point2D p) { return new PointF(p.X, p.Y); }

		public override string ToString()
		{
			return string.Format("({0}, {1})", X, Y);
		}
	}
}
