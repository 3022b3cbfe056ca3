using System;
using System.Drawing;

namespace melveLia.Math3D
{
	/// <summary>
	/// A simulated trackball: the client area shows a ball of radius 1 (half the width and half
	/// the height), and a drag turns the ball so that the point under the pointer follows it.
	/// </summary>
	public static class TrackballAxisSimulation
	{
		/// <summary>
		/// Maps a client point onto the ball's face towards +Z; points outside the ball land on
		/// its rim.
		/// </summary>
		static Point3D BallPoint(PointF p, Size size)
		{
			Point3D v = new Point3D(2 * p.X / size.Width - 1, 2 * p.Y / size.Height - 1, 0);
			float d = v.X * v.X + v.Y * v.Y;
			if (d > 1)
				v /= (float)Math.Sqrt(d);
			else
				v.Z = (float)Math.Sqrt(1 - d);
			return v;
		}

		/// <summary>
		/// The rotation that carries the ball point under from onto the one under to; the
		/// identity when they are the same.
		/// </summary>
		public static Matrix4 TrackMatrix(PointF from, PointF to, Size size)
		{
			Point3D a = BallPoint(from, size);
			Point3D b = BallPoint(to, size);
			Point3D axis = Point3D.Cross(a, b);
			float sin = axis.Length;
			if (sin == 0)
				return Matrix4.Identity;
			axis /= sin;
			float angle = (float)Math.Atan2(sin, Point3D.Dot(a, b));
			return Matrix4.AxisRotationMatrix(axis, angle);
		}
	}
}
