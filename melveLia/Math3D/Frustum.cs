using System;

namespace melveLia.Math3D
{
	/// <summary>
	/// The viewing volume of a camera that looks along -Z: the rectangle Left..Right and
	/// Bottom..Top on the near plane at distance Near, up to the far plane at Far. It starts with
	/// Near 2, Far 1000 and a field of view of 90 degrees at aspect 1.
	/// </summary>
	public class Frustum
	{
		float mNear = 2, mFar = 1000, mLeft = -2, mRight = 2, mTop = 2, mBottom = -2;
		bool mOrthographic;

		/// <summary>
		/// shiftX moves the near rectangle sideways, as for one eye of a stereo pair.
		/// </summary>
		public Frustum(float shiftX)
		{
			mLeft += shiftX;
			mRight += shiftX;
		}

		public float Near { get { return mNear; } set { mNear = value; } }
		public float Far { get { return mFar; } set { mFar = value; } }
		public float Left { get { return mLeft; } set { mLeft = value; } }
		public float Right { get { return mRight; } set { mRight = value; } }
		public float Top { get { return mTop; } set { mTop = value; } }
		public float Bottom { get { return mBottom; } set { mBottom = value; } }
		public bool Orthographic { get { return mOrthographic; } set { mOrthographic = value; } }

		/// <summary>
		/// Width / height of the near rectangle.
		/// </summary>
		public float Aspect
		{
			get { return (mRight - mLeft) / (mTop - mBottom); }
		}

		/// <summary>
		/// The vertical field of view in radians.
		/// </summary>
		public float Fovy
		{
			get { return (float)(2 * Math.Atan((mTop - mBottom) / 2 / mNear)); }
		}

		public float FovyDeg
		{
			get { return (float)(Fovy * 180 / Math.PI); }
		}

		/// <summary>
		/// Sets the vertical field of view in radians, keeping the aspect and the center of the
		/// near rectangle.
		/// </summary>
		public void SetFoY(float fovy)
		{
			float aspect = Aspect;
			float cx = (mLeft + mRight) / 2, cy = (mTop + mBottom) / 2;
			float h = (float)(mNear * Math.Tan(fovy / 2));
			mTop = cy + h;
			mBottom = cy - h;
			mLeft = cx - h * aspect;
			mRight = cx + h * aspect;
		}

		/// <summary>
		/// Sets the planes, the vertical field of view in radians, the sideways shift and the
		/// aspect at once.
		/// </summary>
		public void SetFoXY(float near, float far, float fovy, float shiftX, float aspect)
		{
			mNear = near;
			mFar = far;
			float h = (float)(near * Math.Tan(fovy / 2));
			mTop = h;
			mBottom = -h;
			mLeft = shiftX - h * aspect;
			mRight = shiftX + h * aspect;
		}

		/// <summary>
		/// Copies the settings of f.
		/// </summary>
		public void Set(Frustum f)
		{
			mNear = f.mNear;
			mFar = f.mFar;
			mLeft = f.mLeft;
			mRight = f.mRight;
			mTop = f.mTop;
			mBottom = f.mBottom;
			mOrthographic = f.mOrthographic;
		}

		/// <summary>
		/// The matrix from camera space to clip space: the volume maps to -1..1 on each axis after
		/// dividing by W, the near plane to Z = -1 and the far plane to Z = 1.
		/// </summary>
		public Matrix4 ProjectionMatrix()
		{
			float l = mLeft, r = mRight, b = mBottom, t = mTop, n = mNear, f = mFar;
			Matrix4 p = new Matrix4(0);
			if (mOrthographic)
			{
				p[0, 0] = 2 / (r - l); p[0, 3] = -(r + l) / (r - l);
				p[1, 1] = 2 / (t - b); p[1, 3] = -(t + b) / (t - b);
				p[2, 2] = -2 / (f - n); p[2, 3] = -(f + n) / (f - n);
				p[3, 3] = 1;
			}
			else
			{
				p[0, 0] = 2 * n / (r - l); p[0, 2] = (r + l) / (r - l);
				p[1, 1] = 2 * n / (t - b); p[1, 2] = (t + b) / (t - b);
				p[2, 2] = -(f + n) / (f - n); p[2, 3] = -2 * f * n / (f - n);
				p[3, 2] = -1;
			}
			return p;
		}

		public override string ToString()
		{
			return string.Format("Near {0}, Far {1}, Fovy {2}°", mNear, mFar, FovyDeg);
		}
	}
}
