/*
 * Represents a fraction as two longs, bot over bou. It provides factories from doubles, conversion
 * to double, reciprocal views and named constants for common rates and frame steps. Only
 * From(double) and FromFloat reduce their results, using GreatestCommonDivisor. Every other path
 * stores the parts as given, and the equality operators compare them exactly, so 2/50 and 1/25
 * differ.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr
{
	[DebuggerDisplay("Num: {Num} Den: {Den} Rate:{Rate}")]
	public partial struct Rational
	{
		private long bot;

		private long bou;

		public long Num
		{
			get
			{
				return bot;
			}
			set
			{
				bot = value;
			}
		}

		public long Den
		{
			get
			{
				return bou;
			}
			set
			{
				bou = value;
			}
		}

		public static readonly Rational Quadratic;

		public static readonly Rational One;

		public static readonly Rational Zero;

		public static readonly Rational RateNtsc2997;

		public static readonly Rational RatePal25;

		public static readonly Rational FrameStepNtsc2997;

		public static readonly Rational FrameStepPal25;

		/// <summary>
		/// The one-argument constructor sets the numerator to v and the denominator to one, so
		/// the value is v/1.
		/// </summary>
		public Rational(long v)
		{
			bot = v;
			bou = 1L;
		}

		public Rational(long num, long den)
		{
			bot = num;
			bou = den;
		}

		/// <summary>
		/// Scales by 600000000 and rounds, then divides out the common factor GreatestCommonDivisor returns. For
		/// example, 25.0 becomes 15000000000/600000000, which reduces to 25/1. Negative inputs
		/// round toward zero after the +0.5.
		/// </summary>
		public static Rational From(double v)
		{
			long num = (long)(v * 6.0E+8 + 0.5);
			long a = GreatestCommonDivisor(num, 600000000L);
			Rational result = default(Rational);
			result.bot = num / a;
			result.bou = 600000000L / a;
			return result;
		}

		public static Rational From(long num, long den)
		{
			Rational result = default(Rational);
			result.bot = num;
			result.bou = den;
			return result;
		}

		public static Rational FromFloat(double v, long den)
		{
			// A denominator of zero or less falls back to the 600000000 scale that From(double)
			// uses.
			long b = ((den <= 0) ? 600000000L : den);
			long num;
			// a keeps the scaled numerator, and num is then reused for the common factor. For
			// example, v=0.5 and den=10 give a=5 and a factor of 5, so the result is 1/2.
			long a = (num = (long)((double)b * v + 0.5));
			num = GreatestCommonDivisor(num, b);
			Rational result = default(Rational);
			result.bot = a / num;
			result.bou = b / num;
			return result;
		}

		public double Rate
		{
			get
			{
				long num = bou;
				// A zero denominator returns 1.0 instead of dividing. This includes Zero, which is
				// stored as 0/0.
				if (num == 0L)
				{
					return 1.0;
				}
				long num2 = bot;
				return (double)num2 / (double)num;
			}
		}

		public double IRate
		{
			get
			{
				long num = bot;
				if (num == 0L)
				{
					// IRate is Den/Num, with the same 1.0 fallback when the numerator is zero.
					return 1.0;
				}
				long num2 = bou;
				return (double)num2 / (double)num;
			}
		}

		public Rational Reciprocal
		{
			get
			{
				// Swaps the parts without a zero check, so 0/5 becomes 5/0.
				Rational result = default(Rational);
				result.bot = bou;
				result.bou = bot;
				return result;
			}
		}

		public Rational Inverse
		{
			get
			{
				// Produces the same swap as Reciprocal.
				Rational result = default(Rational);
				result.bot = bou;
				result.bou = bot;
				return result;
			}
		}

		public double ToDouble()
		{
			// Uses Rate, including its 1.0 result for a zero denominator.
			return Rate;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Rational t, Rational v)
		{
			int result;
			if (t.bot == v.bot && t.bou == v.bou)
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
		public static bool operator !=(Rational t, Rational v)
		{
			int result;
			if (t.bot == v.bot && t.bou == v.bou)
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
			return string.Format("Num: {0} Den: {1}", (object)bot, (object)bou);
		}

		static Rational()
		{
			// Quadratic and One are both stored as 1/1, so they compare equal.
			Quadratic = From(1L, 1L);
			One = From(1L, 1L);
			Zero = From(0L, 0L);
			RateNtsc2997 = From(30000L, 1001L);
			RatePal25 = From(25L, 1L);
			// Each frame step is the reciprocal of the matching rate. For example, 1001/30000
			// pairs with 30000/1001.
			FrameStepNtsc2997 = From(1001L, 30000L);
			FrameStepPal25 = From(1L, 25L);
		}
	}
}
