namespace melveLia.Heroglyph.UI
{
    /// <summary>
    /// The attributes of the active domain (DomainStatus) that name its presets and route piece;
    /// each is stored under its member name.
    /// </summary>
    public enum DomainAttribute
    {
        DesignPreset,
        EffectPreset,
        RouteDesignPreset,
        RoutePiece,
    }
}
