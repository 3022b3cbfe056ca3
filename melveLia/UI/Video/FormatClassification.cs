namespace melveLia.UI.Video
{
    /// <summary>
    /// Family a VideoFormat preset belongs to.
    /// </summary>
    public enum FormatClassification
    {
        Custom,
        DV,
        HD,
        Mobile
    }

    public enum VideoFieldOrder
    {
        None
    }
}
