using System;

namespace melveLia.Math3D
{
	/// <summary>
	/// A 4x4 matrix acting on column vectors: p' = M * p, and in A * B the matrix B acts first.
	/// Row 3 is (0, 0, 0, 1) for affine transforms, whose translation stands in column 3.
	/// Scale, Translate, the rotations and Multiply change the matrix in place; with
	/// Matrix4Order.Append the new transform acts after the matrix, with Prepend before it.
	/// Angles are in radians.
	/// </summary>
	public class Matrix4
	{
		readonly float[,] m = new float[4, 4];

		/// <summary>
		/// The identity.
		/// </summary>
		public Matrix4()
			: this(1)
		{ }

		/// <summary>
		/// d on the diagonal and 0 elsewhere, so new Matrix4(0) is the null matrix.
		/// </summary>
		public Matrix4(float d)
		{
			for (int i = 0; i < 4; i++)
				m[i, i] = d;
		}

		public float this[int row, int col]
		{
			get { return m[row, col]; }
			set { m[row, col] = value; }
		}

		/// <summary>
		/// A new identity matrix on each call, so callers may change it.
		/// </summary>
		public static Matrix4 Identity
		{
			get { return new Matrix4(); }
		}

		public Matrix4 Clone()
		{
			Matrix4 r = new Matrix4(0);
			Array.Copy(m, r.m, 16);
			return r;
		}

		public void SetIdentity()
		{
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					m[i, j] = (i == j) ? 1 : 0;
		}

		public bool IsIdentity
		{
			get
			{
				for (int i = 0; i < 4; i++)
					for (int j = 0; j < 4; j++)
						if (m[i, j] != ((i == j) ? 1 : 0)) return false;
				return true;
			}
		}

		#region Create
		public static Matrix4 TranslationMatrix(float x, float y, float z)
		{
			Matrix4 r = new Matrix4();
			r.m[0, 3] = x;
			r.m[1, 3] = y;
			r.m[2, 3] = z;
			return r;
		}

		public static Matrix4 TranslationMatrix(Point3D p)
		{
			return TranslationMatrix(p.X, p.Y, p.Z);
		}

		public static Matrix4 ScaleMatrix(float x, float y, float z)
		{
			Matrix4 r = new Matrix4();
			r.m[0, 0] = x;
			r.m[1, 1] = y;
			r.m[2, 2] = z;
			return r;
		}

		/// <summary>
		/// The 2x2 matrix (a b / c d) acting on X and Y; Z and W stay.
		/// </summary>
		public static Matrix4 Matrix2x2(float a, float b, float c, float d)
		{
			Matrix4 r = new Matrix4();
			r.m[0, 0] = a;
			r.m[0, 1] = b;
			r.m[1, 0] = c;
			r.m[1, 1] = d;
			return r;
		}

		/// <summary>
		/// The rotation by angle about the unit vector axis, right-handed: a positive angle about
		/// Z turns X towards Y.
		/// </summary>
		public static Matrix4 AxisRotationMatrix(Point3D axis, float angle)
		{
			float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle), t = 1 - c;
			float x = axis.X, y = axis.Y, z = axis.Z;
			Matrix4 r = new Matrix4();
			r.m[0, 0] = t * x * x + c;     r.m[0, 1] = t * x * y - s * z; r.m[0, 2] = t * x * z + s * y;
			r.m[1, 0] = t * x * y + s * z; r.m[1, 1] = t * y * y + c;     r.m[1, 2] = t * y * z - s * x;
			r.m[2, 0] = t * x * z - s * y; r.m[2, 1] = t * y * z + s * x; r.m[2, 2] = t * z * z + c;
			return r;
		}
		#endregion

		#region Modify
		public void Multiply(Matrix4 other, Matrix4Order order)
		{
			Matrix4 r = (order == Matrix4Order.Append) ? other * this : this * other;
			Array.Copy(r.m, m, 16);
		}

		public void Scale(float x, float y, float z, Matrix4Order order)
		{
			Multiply(ScaleMatrix(x, y, z), order);
		}

		public void Translate(float x, float y, float z, Matrix4Order order = Matrix4Order.Append)
		{
			Multiply(TranslationMatrix(x, y, z), order);
		}

		public void RotationX(float angle, Matrix4Order order = Matrix4Order.Append)
		{
			Multiply(AxisRotationMatrix(new Point3D(1, 0, 0), angle), order);
		}

		public void RotationY(float angle, Matrix4Order order = Matrix4Order.Append)
		{
			Multiply(AxisRotationMatrix(new Point3D(0, 1, 0), angle), order);
		}

		public void RotationZ(float angle, Matrix4Order order = Matrix4Order.Append)
		{
			Multiply(AxisRotationMatrix(new Point3D(0, 0, 1), angle), order);
		}
		#endregion

		/// <summary>
		/// A copy holding only the upper 3x3 part, without translation and projection.
		/// </summary>
		public Matrix4 RotationMatrix()
		{
			Matrix4 r = new Matrix4();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					r.m[i, j] = m[i, j];
			return r;
		}

		/// <summary>
		/// The inverse, by Gauss-Jordan elimination; a singular matrix throws.
		/// </summary>
		public Matrix4 Inverse()
		{
			double[,] a = new double[4, 8];
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
					a[i, j] = m[i, j];
				a[i, 4 + i] = 1;
			}
			for (int col = 0; col < 4; col++)
			{
				int pivot = col;
				for (int i = col + 1; i < 4; i++)
					if (Math.Abs(a[i, col]) > Math.Abs(a[pivot, col])) pivot = i;
				if (a[pivot, col] == 0)
					throw new ArithmeticException("Matrix4 is singular");
				for (int j = 0; j < 8; j++)
				{
					double t = a[col, j]; a[col, j] = a[pivot, j]; a[pivot, j] = t;
				}
				double p = a[col, col];
				for (int j = 0; j < 8; j++)
					a[col, j] /= p;
				for (int i = 0; i < 4; i++)
				{
					if (i == col || a[i, col] == 0) continue;
					double f = a[i, col];
					for (int j = 0; j < 8; j++)
						a[i, j] -= f * a[col, j];
				}
			}
			Matrix4 r = new Matrix4(0);
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					r.m[i, j] = (float)a[i, 4 + j];
			return r;
		}

		#region Transform
		/// <summary>
		/// The point taken with W = 1; the result is not divided by W.
		/// </summary>
		public Point3D TransformPoint(float x, float y, float z)
		{
			return new Point3D(
				m[0, 0] * x + m[0, 1] * y + m[0, 2] * z + m[0, 3],
				m[1, 0] * x + m[1, 1] * y + m[1, 2] * z + m[1, 3],
				m[2, 0] * x + m[2, 1] * y + m[2, 2] * z + m[2, 3]);
		}

		public Point3D TransformPoint(Point3D p)
		{
			return TransformPoint(p.X, p.Y, p.Z);
		}

		/// <summary>
		/// Transforms every point of the array in place.
		/// </summary>
		public void TransformPoints(Point3D[] points)
		{
			for (int i = 0; i < points.Length; i++)
				points[i] = TransformPoint(points[i]);
		}

		public Point4D Transform(Point4D p)
		{
			return new Point4D(
				m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3] * p.W,
				m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3] * p.W,
				m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3] * p.W,
				m[3, 0] * p.X + m[3, 1] * p.Y + m[3, 2] * p.Z + m[3, 3] * p.W);
		}
		#endregion

		public static Matrix4 operator *(Matrix4 a, Matrix4 b)
		{
			Matrix4 r = new Matrix4(0);
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					float s = 0;
					for (int k = 0; k < 4; k++)
						s += a.m[i, k] * b.m[k, j];
					r.m[i, j] = s;
				}
			return r;
		}

		public static Point3D operator *(Matrix4 a, Point3D p)
		{
			return a.TransformPoint(p);
		}
	}
}
