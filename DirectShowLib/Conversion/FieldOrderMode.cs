/*
 * Field order of video frames, with Unknown as the zero default.
 */
namespace DirectShowLib.Conversion
{
    public enum FieldOrderMode
    {
        Unknown     = 0,
        Progressive = 1,
        Even        = 2,
        Odd         = 3,
    }
}
