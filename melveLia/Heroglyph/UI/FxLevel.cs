/*
 * Four fx levels numbered 0 to 3; None is zero, so it is the default value.
 */
namespace melveLia.Heroglyph.UI
{
    public enum FxLevel
    {
        None  = 0,
        Total = 1,
        In    = 2,
        Out   = 3,
    }
}
