using System;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// A time at which a layer turns visible or invisible.
	/// </summary>
	public struct VisibleDesciption
	{
		public melveLia.MedullaClr.MediaClr.TimeCode TimeCode;
		public bool Visible;

		/// <summary>
		/// Two lists are identical when both are null, or hold the same times and states in order.
		/// </summary>
		public static bool Identical(VisibleDesciption[] a, VisibleDesciption[] b)
		{
			if (a == null || b == null)
				return a == b;
			if (a.Length != b.Length)
				return false;
			for (int n = a.Length; --n >= 0; )
				if (a[n].Visible != b[n].Visible || a[n].TimeCode.Time != b[n].TimeCode.Time)
					return false;
			return true;
		}
	}
}
