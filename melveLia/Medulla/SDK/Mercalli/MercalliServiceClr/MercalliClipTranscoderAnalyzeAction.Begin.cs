using System;
using melveLia.MedullaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliClipTranscoderAnalyzeAction {
	/// <summary>
	/// Starts the engine's analysis of the clip's range into its unit.
	/// </summary>
	public override unsafe void Begin ( ) {
		ComObject unit = MercalliUnit as ComObject;
		double from, to, rate;
		if ( unit == null || !MercalliProjectServiceComponent.AnalyzeRange ( SourceClip, AnalyzeRange, out from, out to, out rate ) ) {
			throw new Exception ( "Could not analyze frame: " + SourceClip.FileName );
		}
		Deshaker = CDeshaker.Create ( unit.Pointer );
		Analyzer = Deshaker->analyze ( from, to, rate );
	}
}
}
