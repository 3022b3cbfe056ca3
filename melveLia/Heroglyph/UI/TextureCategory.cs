/*
 * Texture fill kinds numbered 0 to 4; None is zero, the default.
 */
namespace melveLia.Heroglyph.UI
{
    public enum TextureCategory
    {
	    None = 0,
	    Color = 1,
	    Image = 2,
	    LinearGradiant = 3,
	    RadialGradiant = 4
    }

}
