using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace melveLia.pSystemClr
{
	/// <summary>
	/// A key and its value as one object, so that a map can be kept as an array in settings.
	/// </summary>
	[Serializable]
	public class KeyValuePair<TKey, TValue>
	{
		public KeyValuePair()
		{
		}

		public KeyValuePair(TKey key, TValue value)
		{
			Key = key;
			Value = value;
		}

		public TKey Key { get; set; }

		public TValue Value { get; set; }
	}

	public enum TripleBoolean
	{
		False = 0,
		True = 1,
		Indeterminate = 2,
		FalseState = False,
		TrueState = True,
		NeutralState = Indeterminate,
		FalseValue = False,
		TrueValue = True,
		NoValue = Indeterminate,
	}

	public static class Performence
	{
		private static readonly Stopwatch Clock = Stopwatch.StartNew();

		/// <summary>
		/// Seconds from a fixed start, at the finest resolution the machine offers.
		/// </summary>
		public static double PerformanceTime()
		{
			return (double)Clock.ElapsedTicks / Stopwatch.Frequency;
		}
	}

	public static class pEnvironment
	{
		public static bool Is64BitOperatingSystem
		{
			get { return Environment.Is64BitOperatingSystem; }
		}
	}

	/// <summary>
	/// The user's language and country as two-letter codes, and the culture the programs run in.
	/// </summary>
	public static class Localize
	{
		public static string TwoLetterLanguageName
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
		}

		public static string TwoLetterISOName
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
		}

		/// <summary>
		/// The country of the current culture, or "" where the culture names none.
		/// </summary>
		public static string TwoLetterCountryName
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentCulture;
				if (culture.IsNeutralCulture || culture.Name.Length == 0)
					return "";
				try { return new RegionInfo(culture.Name).TwoLetterISORegionName; }
				catch (ArgumentException) { return ""; }
			}
		}

		/// <summary>
		/// Makes the user's culture the UI culture of this thread and of threads started later,
		/// so resources load in the user's language.
		/// </summary>
		public static void ApplyCulture()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			Thread.CurrentThread.CurrentUICulture = culture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;
		}
	}
}

// Namespaces that callers name in using lines; the types they hold come with those callers.
namespace melveLia.pSystemClr.ApplicationClr { }
namespace melveLia.pSystemClr.FormControlsClr { }
namespace melveLia.pSystemClr.PhaseClr { }
namespace melveLia.pSystemClr.Serializer { }
