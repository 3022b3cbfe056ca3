// Stand-in for the native Medulla engine (not the real library): the process-wide counters
// of the wrapper module.
using System;
using System.Diagnostics;

namespace melveLia.Medulla.pMsUtils
{
	public static class MedullaGlobals
	{
		private static readonly Stopwatch Clock = Stopwatch.StartNew();

		/// <summary>
		/// Set above zero while idle handling is held back.
		/// </summary>
		public static int IdleLock;

		public static double LastIdleTime;

		/// <summary>
		/// Seconds since the module started.
		/// </summary>
		public static double PerfomanceGetCounter()
		{
			return (double)Clock.ElapsedTicks / Stopwatch.Frequency;
		}

		public static double Abs(double v)
		{
			return Math.Abs(v);
		}
	}
}
