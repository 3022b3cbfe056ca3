namespace melveLia.Math3D
{
	/// <summary>
	/// A homogeneous point, or four values such as a color, in X, Y, Z and W.
	/// </summary>
	public struct Point4D
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Point4D(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		public Point4D(Point3D p, float w)
			: this(p.X, p.Y, p.Z, w)
		{ }

		/// <summary>
		/// The point in space after dividing by W.
		/// </summary>
		public Point3D ToPoint3D()
		{
			return new Point3D(X / W, Y / W, Z / W);
		}

		public static Point4D operator *(Point4D a, float s) { return new Point4D(a.X * s, a.Y * s, a.Z * s, a.W * s); }

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2}, {3})", X, Y, Z, W);
		}
	}
}
