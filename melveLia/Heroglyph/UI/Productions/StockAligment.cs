/*
 * Stock alignment options for position, overscan, aspect keeping, scaling and translation,
 * implicitly numbered from zero with None as default; inserting a member renumbers those after it.
 */
namespace melveLia.Heroglyph.UI.Productions
{
    public enum StockAligment
    {
        None,
        Center,
        Horizontal_Center,
        Vertical_Center,
        Left,
        Right,
        Top,
        Bottom,
        Text_Overscan,
        Video_Overscan,
        Keep_Aspect,
        Keep_Texture_Aspect,
        Keep_Form_Aspect,
        Horizontal_Scale,
        Vertical_Scale,
        Scale,
        Translate_Horizontal,
        Translate_Vertical
    }
}
