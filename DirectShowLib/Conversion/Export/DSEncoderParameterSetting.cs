/*
 * Two enumerations: the kind of encoder output, and an encoder target whose values are pinned to
 * 0, 1 and 2.
 */
using melveLia.Settings;

namespace DirectShowLib.Conversion.Export
{
    public enum EncoderKind
    {
        Unknown,
        
        Avi,
        Wmv,
        Mpeg2,
        Mpeg4,
        H264,
        SonyPSP,
    }

    public enum EncoderTarget : int
    {
        None           = 0,
        Normal         = 1,
        Progressive    = 2,
    }
}
