namespace melveLia.Math3D
{
	/// <summary>
	/// One piece of a C2 cubic spline from (x1, y0) to (x2, y1), given by its end values and its
	/// second derivatives m0 and m1 at the ends; t runs from 0 at x1 to 1 at x2. Y_t takes the
	/// piece on x1 = 0, x2 = 1.
	/// </summary>
	public static class CubicSpline
	{
		public static float Y_t(float t, float y0, float y1, float m0, float m1)
		{
			float s = 1 - t;
			return s * y0 + t * y1 + ((s * s * s - s) * m0 + (t * t * t - t) * m1) / 6;
		}

		/// <summary>
		/// dy/dx at t.
		/// </summary>
		public static float dY_t(float t, float x1, float x2, float y0, float y1, float m0, float m1)
		{
			float h = x2 - x1, s = 1 - t;
			return (y1 - y0) / h + h * ((1 - 3 * s * s) * m0 + (3 * t * t - 1) * m1) / 6;
		}

		/// <summary>
		/// d²y/dx² at t, which runs linearly from m0 to m1.
		/// </summary>
		public static float d2Y_t(float t, float x1, float x2, float m0, float m1)
		{
			return (1 - t) * m0 + t * m1;
		}
	}
}
