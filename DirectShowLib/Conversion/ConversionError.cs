/*
 * Lists the error and warning codes a conversion can report, each pinned to an explicit number
 * from 0 to 37 so that no value shifts when members are moved or added.
 */
namespace DirectShowLib.Conversion
{
	public enum ConversionError
	{
		None					= 0,
		Unknown					= 1,
		
		PathNotFound 			= 2,
		FileNotFound			= 3,
		UnauthorizedAccess		= 4,
		
		/// <summary>Build render graph faild</summary>
		BuildRenderGraphFailed			= 5,
		/// <summary>Video not decodable</summary>
		VideoNotDecodable				= 6,
		/// <summary>Audio not decodable</summary>
		AudioNotDecodable				= 7,
		/// <summary>
		/// The Warn codes repeat the decode failures as warnings, each under its own number.
		/// </summary>
		WarnVideoNotDecodable			= 8,
		WarnAudioNotDecodable			= 9,
		/// <summary>Build encode graph faild</summary>
		BuildEncodeGraphFailed			= 10,
		/// <summary>Video not encodable</summary>
		VideoNotEncodable				= 11,
		/// <summary>Audio not encodable</summary>
		AudioNotEncodable				= 12,
		WarnVideoNotEncodable			= 13,
		WarnAudioNotEncodable			= 14,

		WMAsfWriterUnuseableByPinStudio11		= 15,

		WarnUnsafeVideoDecoder			= 16,
		WarnUnsafeAudioDecoder			= 17,
		WarnUnsafeSplitter				= 18,

		/// <summary>
		/// From 19 to 32 each component has two adjacent codes: first not installed, then obsolete
		/// or unsupported version.
		/// </summary>
		DirectShowNotInstalled			= 19,
		DirectShowObsoleted				= 20,

		KLiteNotInstalled				= 21,
		KLiteObsoleted					= 22,
		
		AtiAvivoNotInstalled			= 23,
		AtiAvivoUnsupportedVersion		= 24,

        MainConceptEncoderNotInstalled = 25,
        MainConceptEncoderUnsupportedVersion = 26,

        UleadEncoderNotInstalled = 27,
        UleadEncoderUnsupportedVersion = 28,

        NVidiaEncoderNotInstalled = 29,
        NVidiaEncoderUnsupportedVersion = 30,

        IntelMediaSdkEncoderNotInstalled = 31,
        IntelMediaSdkEncoderUnsupportedVersion = 32,

        /// <summary>
        /// Codes 33 to 37 cover general failures that are not tied to one component.
        /// </summary>
        ResourceConfigurationNotFound = 33,
        NotImplemented = 34,
        IncompleteConversion = 35,
        FileNotReadable = 36,
        CouldNotSetExportSettings = 37,
    }   
}
