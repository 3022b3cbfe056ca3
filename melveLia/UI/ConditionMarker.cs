namespace melveLia.UI
{
    /// <summary>
    /// State a preset file name carries in its "+Marker_" prefix (see Ut.MarkerFromFileName).
    /// </summary>
    public enum ConditionMarker
    {
        Unknown,
        None,
        Issue,
        Solved,
        Error,
        RepairRequired,
        FixedByRDT
    }
}
