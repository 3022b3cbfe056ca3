/*
 * Behavior kinds, implicitly numbered from zero; Unknown is the default, and reordering renumbers
 * the rest.
 */
namespace melveLia.Heroglyph.UI.Productions
{
    public enum BehaviorType
    {
        Unknown,
        Textbox,
        TextboxDesign,
        Textline,
        TextlineDesign,
        Image,
        Project,
        Time,
        Design,
        Effect,
        ProjectOverlapTime
    }
}
