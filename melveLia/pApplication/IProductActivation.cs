namespace melveLia.pApplication
{
	/// <summary>
	/// IsIncluded does not compare these numeric values. It uses the bit sets in
	/// LicenseTools.PriMap.
	/// </summary>
	public enum LicenseKind
	{
		/// <summary>No licence is held (no activation was found).</summary>
		Unregistered = -1,
		Tryout = 0,
		Labs = 1,
		Limited = 2,
		Standard = 3,
		Extended = 4
	}

	/// <summary>
	/// incomplete port of melveLia.pApplication.IProductActivation.cs
	/// - LicensePeriodicity, FromToDate and UsageCheckMode removed because unused
	/// </summary>
	public interface IProductActivaten
	{
		LicenseKind LicensedAs { get; }
		bool AddSerial(string serialText);
	}
}
