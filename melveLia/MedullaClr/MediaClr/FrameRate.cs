/*
 * Holds a frame rate as a numerator/denominator pair of longs and converts it to and from
 * Rational, a double and a settings store. Values are kept exactly as given, with no reduction or
 * sign checks. Rate and IRate divide in double precision and return 1.0 when the divisor is zero.
 * Storage and loading go through Rational's WriteTo and ReadFrom under a caller-supplied Guid.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr
{
	[DebuggerDisplay("Num: {Num} Den: {Den} Rate:{Rate}")]
	public struct FrameRate
	{
		private long bov;

		private long bow;

		public long Num
		{
			get
			{
				return bov;
			}
			set
			{
				bov = value;
			}
		}

		public long Den
		{
			get
			{
				return bow;
			}
			set
			{
				bow = value;
			}
		}

		public static readonly FrameRate RateNtsc2997;

		public FrameRate(Rational v)
		{
			bov = v.Num;
			bow = v.Den;
		}

		/// <summary>
		/// Sets both parts to v, so the value is v/v. That is 1 for any nonzero v, not v frames per
		/// second.
		/// </summary>
		public FrameRate(long v)
		{
			bov = v;
			bow = v;
		}

		public FrameRate(long num, long den)
		{
			bov = num;
			bow = den;
		}

		/// <summary>
		/// Goes through Rational.From. For example, 29.97 yields 2997/100, not 30000/1001.
		/// </summary>
		public static FrameRate From(double v)
		{
			FrameRate result = default(FrameRate);
			Rational rational = Rational.From(v);
			result.bov = rational.Num;
			result.bow = rational.Den;
			return result;
		}

		public static FrameRate From(long num, long den)
		{
			FrameRate result = default(FrameRate);
			result.bov = num;
			result.bow = den;
			return result;
		}

		/// <summary>
		/// Swaps the parts to give time per frame. For 30000/1001 this is 1001/30000.
		/// </summary>
		public Rational FrameDuration => new Rational(bow, bov);

		public double IRate
		{
			get
			{
				long num = bov;
				// IRate is Den/Num. A zero numerator returns 1.0 instead of dividing.
				if (num == 0L)
				{
					return 1.0;
				}
				long num2 = bow;
				return (double)num2 / (double)num;
			}
		}

		public double Rate
		{
			get
			{
				long num = bow;
				if (num == 0L)
				{
					return 1.0;
				}
				long num2 = bov;
				return (double)num2 / (double)num;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(FrameRate t, FrameRate v)
		{
			int result;
			// Compares the fields exactly without cross-multiplying, so 60/2 and 30/1 count as
			// different.
			if (t.bov == v.bov && t.bow == v.bow)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return (byte)result != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(FrameRate t, FrameRate v)
		{
			int result;
			if (t.bov == v.bov && t.bow == v.bow)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return (byte)result != 0;
		}

		public override string ToString()
		{
			return string.Format("Num: {0} Den: {1}", (object)bov, (object)bow);
		}

		public int WriteTo(ValueSetObject settings, Guid id)
		{
			return new Rational(bov, bow).WriteTo(settings, id);
		}

		public int ReadFrom(ValueSetObject settings, Guid id)
		{
			// bov and bow are overwritten with whatever the Rational holds afterward, whatever
			// code ReadFrom returns.
			Rational rational = default(Rational);
			int result = rational.ReadFrom(settings, id);
			bov = rational.Num;
			bow = rational.Den;
			return result;
		}

		static FrameRate()
		{
			// 30000/1001, about 29.97 frames per second.
			RateNtsc2997 = From(30000L, 1001L);
		}
	}
}
