using System;

namespace melveLia.Math3D
{
	/// <summary>
	/// A point or vector in space.
	/// </summary>
	public struct Point3D
	{
		public float X;
		public float Y;
		public float Z;

		public Point3D(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		/// <summary>
		/// All three components take the value v.
		/// </summary>
		public Point3D(float v)
			: this(v, v, v)
		{ }

		/// <summary>
		/// The point in the plane Z = 0.
		/// </summary>
		public Point3D(Point2D p)
			: this(p.X, p.Y, 0)
		{ }

		public Point3D(Point2D p, float z)
			: this(p.X, p.Y, z)
		{ }

		public static Point3D Origin { get { return new Point3D(0, 0, 0); } }
		/// <summary>
		/// The unit vectors along the negative axes.
		/// </summary>
		public static Point3D UnitNX { get { return new Point3D(-1, 0, 0); } }
		public static Point3D UnitNY { get { return new Point3D(0, -1, 0); } }
		public static Point3D UnitNZ { get { return new Point3D(0, 0, -1); } }

		public Point2D XY
		{
			get { return new Point2D(X, Y); }
		}

		public Point2D ToXY()
		{
			return XY;
		}

		public float Length
		{
			get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
		}

		/// <summary>
		/// Scales this vector to length 1 in place; the null vector stays null.
		/// </summary>
		public void Normalizing()
		{
			float l = Length;
			if (l > 0)
			{
				X /= l;
				Y /= l;
				Z /= l;
			}
		}

		public static float Dot(Point3D a, Point3D b)
		{
			return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		}

		public static Point3D Cross(Point3D a, Point3D b)
		{
			return new Point3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		public static float Distance(Point3D a, Point3D b)
		{
			return (a - b).Length;
		}

		/// <summary>
		/// Turns p a quarter about the Z axis, from X towards Y: (x, y, z) gives (-y, x, z).
		/// </summary>
		public static Point3D RotationZAxisAnticlockwise90Deg(Point3D p)
		{
			return new Point3D(-p.Y, p.X, p.Z);
		}

		public static Point3D operator +(Point3D a, Point3D b) { return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Point3D operator -(Point3D a, Point3D b) { return new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Point3D operator -(Point3D a) { return new Point3D(-a.X, -a.Y, -a.Z); }
		/// <summary>
		/// Component by component.
		/// </summary>
		public static Point3D operator *(Point3D a, Point3D b) { return new Point3D(a.X * b.X, a.Y * b.Y, a.Z * b.Z); }
		public static Point3D operator *(Point3D a, float s) { return new Point3D(a.X * s, a.Y * s, a.Z * s); }
		public static Point3D operator *(float s, Point3D a) { return new Point3D(a.X * s, a.Y * s, a.Z * s); }
		public static Point3D operator /(Point3D a, float s) { return new Point3D(a.X / s, a.Y / s, a.Z / s); }
		public static bool operator ==(Point3D a, Point3D b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Point3D a, Point3D b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Point3D && this == (Point3D)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2})", X, Y, Z);
		}
	}
}
