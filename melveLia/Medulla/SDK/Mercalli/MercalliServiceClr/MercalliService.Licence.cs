using melveLia.Medulla;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliService {
	/// <summary>
	/// The stabiliser's licence: held only when the product activation grants one.
	/// </summary>
	public static bool CheckLiz ( ) {
		return !AlwaysTryout && ProductLicenceStandIn.CheckLicence ( "mercalli" );
	}
	static void melveliaPA_CloseSupportLibrary ( ) {
		ProductLicenceStandIn.CloseSupportLibrary ( );
	}
}
}
