/*
 * Checks licence levels as bit sets: each LicenseKind maps to the privilege bits it grants, and
 * IsIncluded tests whether one set contains another.
 */
using System.Collections.Generic;

namespace melveLia.pApplication
{
	/// <summary>
	/// incomplete port of melveLia.pApplication.LicenseTools.cs
	/// - always returning LicensedAs, so IsExpired, GetMessages unsupported
	/// </summary>
	public static class LicenseTools
	{
		private const int PriLimited = (1 << 0);
		private const int PriStandard = (1 << 1);
		private const int PriExtended = (1 << 2);

		private static readonly Dictionary<LicenseKind, int> PriMap = new Dictionary<LicenseKind, int>
		{
			{ LicenseKind.Limited, PriLimited },
			{ LicenseKind.Extended, PriLimited | PriStandard | PriExtended },
			{ LicenseKind.Labs, PriLimited | PriStandard | PriExtended },
			{ LicenseKind.Standard, PriLimited | PriStandard }
		};

		private static int GetPri(LicenseKind license)
		{
			if (PriMap.ContainsKey(license))
				return PriMap[license];
			return 0;
		}

		public static bool IsIncluded(this LicenseKind aktiveLicense, params LicenseKind[] possibleLicenses)
		{
			int actKind = GetPri(aktiveLicense);
			foreach (LicenseKind possibleLicense in possibleLicenses)
			{
				int possibleKind = GetPri(possibleLicense);
				// True when the active licence holds every bit of a candidate. For example,
				// Standard (011) includes Limited (001), but Limited (001) lacks Standard (011).
				// Kinds outside PriMap, such as Tryout, give 0, which any licence includes; an
				// empty list returns false.
				if ((actKind & possibleKind) == possibleKind)
					return true;
			}
			return false;
		}
	}
}
