/*
 * Texture alignment modes numbered 0 to 3, Column being the default.
 */
namespace melveLia.Heroglyph.UI
{
    public enum TextureAligment
    {
        Column = 0,
        Line  = 1,
        Block = 2,
		VisibleMask = 3
    }

}
