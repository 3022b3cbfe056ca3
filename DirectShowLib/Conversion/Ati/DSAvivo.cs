/*
 * Plain enumerations of the video formats, audio formats, multiplexer modes and quality levels
 * that describe a conversion target; they hold no logic of their own.
 */
namespace DirectShowLib.Conversion.Ati
{
    public enum AtiAvivoVideoFormat
    {
        Unknown,
        Mpeg1,
        Mpeg1_VideoCD,
        Mpeg2,
        Mpeg2_SVCD,
        Mpeg2_DVD,
        Mpeg4,
        Mpeg4_DivX,
        Mpeg4_SonyPSP,
        WMV9,
        WMV9_VC1,
        H264,
        H264_AVI,
        H264_SonyPSP,
        H264_IPod,
        H264_IPod_HiRes,
    }

    public enum AtiAvivoAudioFormat
    {
        Unknown,
        Mpeg1,
        VideoCD,
        SVCD,
        DVD,
        DVD_LPCM,
        Mpeg1_Layer3,
        Mpeg4_AAC,
    }

    /// <summary>
    /// Unknown is pinned to 0 and Mpeg to 1, so VCD through MP4_SonyPSP take the implicit values 2
    /// to 9.
    /// </summary>
    public enum AtiAvivoMultiplexerMode
    {
        Unknown = 0,
        Mpeg = 1,
        VCD,
        SVCD,
        DVD,
        Mpeg2_HD,
        AVI,
        ASF,
        MP4,
        MP4_SonyPSP,
    }

    /// <summary>
    /// Low, Med and High take the implicit values 0, 1 and 2, so Low is the default.
    /// </summary>
    public enum AtiAvivoVideoQuality
    {
        Low,
        Med,
        High,
    }
}
