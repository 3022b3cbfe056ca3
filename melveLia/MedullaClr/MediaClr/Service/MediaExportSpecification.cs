using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Which of the optional encoders the engine has.
	/// </summary>
	public class MediaExportSpecification
	{
		/// <summary>
		/// Each property asks the engine on every read; nothing is cached.
		/// </summary>
		public bool EncCodecH265_Availabale { get { return EncoderStandIn.CanEncode("hevc"); } }
		public bool EncCodecAppleProRes_Availabale { get { return EncoderStandIn.CanEncode("prores"); } }
		public bool EncCodecCanopusHQ_Availabale { get { return EncoderStandIn.CanEncode("hq_hqa"); } }
		public bool EncCodecCanopusHQX_Availabale { get { return EncoderStandIn.CanEncode("hqx"); } }
		/// <summary>
		/// EncCodecIntel420_Availabale always reads false, whatever encoders the engine has.
		/// </summary>
		public bool EncCodecIntel420_Availabale { get { return false; } }
		public bool EncCodecAppleALAC_Availabale { get { return EncoderStandIn.CanEncode("alac"); } }
		public bool EncCodecAC3_Availabale { get { return EncoderStandIn.CanEncode("ac3"); } }
	}
}
