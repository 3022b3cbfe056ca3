namespace melveLia.Heroglyph.UI
{
    /// <summary>
    /// Normal is zero, so a default ValueState reads as a plain single value.
    /// </summary>
    public enum ValueState
    {
        Normal = 0,
        Undefed = 1,
        Ambivalent = 2,
        // Names the components use for a single defined value.
        Defed = Normal,
        Equal = Normal,
        Valid = Normal,
        Value = Normal
    }
}
