namespace melveLia.UI
{
    /// <summary>
    /// How a time value is shown: plain seconds or a timecode at 24, 25 or 30 frames per second
    /// (minutes:seconds;frames, the drop-frame notation).
    /// </summary>
    public enum VideoTimeFormat
    {
        Secound,
        TimeCode24,
        TimeCode25,
        TimeCode30
    }
}
