// Stand-in for the native camera-calibration engine (not the real library). It has no
// calibration-pattern detector, so it finds no corners in a frame and, without good frames,
// computes no camera intrinsic. Undistorting points is the plain lens model (k1, k2, p1, p2, k3).
// The licence store and the activation server always refuse.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace melveLia.Medulla.SDK
{
	public sealed class CameraCalibratorStandIn
	{
		/// <summary>
		/// Corners of a grid of columns x rows inner corners in the bitmap, row by row; null when
		/// none is found (always, here).
		/// </summary>
		public PointF[] FindGridCorners(Bitmap bitmap, int columns, int rows)
		{
			return null;
		}

		/// <summary>
		/// Camera matrix (fx, fy, cx, cy), distortion (k1, k2, p1, p2, k3) and the error of each
		/// view from the corner sets; false when it cannot be computed (always, here: no view was
		/// ever found).
		/// </summary>
		public bool Calibrate(IList<PointF[]> views, int columns, int rows, Size size,
			out double[] camera, out double[] distortion, out double[] viewErrors)
		{
			camera = null;
			distortion = null;
			viewErrors = null;
			return false;
		}

		/// <summary>
		/// The undistorted pixel positions of distorted ones, by inverting the lens model a few
		/// times over; camera is (fx, fy, cx, cy), k is (k1, k2, p1, p2, k3).
		/// </summary>
		public static void UndistortPoints(double[] camera, double[] k, PointF[] src, PointF[] dst)
		{
			double fx = camera[0], fy = camera[1], cx = camera[2], cy = camera[3];
			for (int i = 0; i < src.Length; i++)
			{
				if (fx == 0 || fy == 0)
				{
					dst[i] = src[i];
					continue;
				}
				double x0 = (src[i].X - cx) / fx, y0 = (src[i].Y - cy) / fy;
				double x = x0, y = y0;
				for (int j = 0; j < 5; j++)
				{
					double r2 = x * x + y * y;
					double radial = 1 + ((k[4] * r2 + k[1]) * r2 + k[0]) * r2;
					double dx = 2 * k[2] * x * y + k[3] * (r2 + 2 * x * x);
					double dy = k[2] * (r2 + 2 * y * y) + 2 * k[3] * x * y;
					x = (x0 - dx) / radial;
					y = (y0 - dy) / radial;
				}
				dst[i] = new PointF((float)(x * fx + cx), (float)(y * fy + cy));
			}
		}
	}

	/// <summary>
	/// The licence store and activation server: no licence is held, a serial is never stored,
	/// and every activation finishes refused.
	/// </summary>
	public static class CalibLicenceStandIn
	{
		public const int Refused = 1;

		public static bool CheckLicence()
		{
			return false;
		}

		public static bool AddSerial(string serial)
		{
			return false;
		}

		public static int SetSerial(string serial)
		{
			return 0;
		}

		public static int StartValidating()
		{
			return 0;
		}

		/// <summary>
		/// 0 or 1 when validating has finished; it finishes at once.
		/// </summary>
		public static int CheckValidating()
		{
			return Refused;
		}

		public static int Status()
		{
			return Refused;
		}
	}
}
