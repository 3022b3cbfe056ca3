// Stand-in for the native Medulla engine (not the real library): which encoders it has. Asked
// of ffmpeg through the FFMpegCore package.
using System;
using FFMpegCore;
using FFMpegCore.Enums;

namespace melveLia.Medulla.Media
{
	public static class EncoderStandIn
	{
		/// <summary>
		/// Whether ffmpeg can encode the codec (ffmpeg's codec name, such as "hevc").
		/// </summary>
		public static bool CanEncode(string codecName)
		{
			try
			{
				Codec codec;
				return FFMpeg.TryGetCodec(codecName, out codec) && codec.EncodingSupported;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
