namespace melveLia.Heroglyph.UI.Routes
{
    /// <summary>
    /// Buttons are the controls for the routes objects (including the paths or forms).
    /// This type determines the buttons type to show.
    /// </summary>
    public enum RouteButtonsMode
    {
        /// <summary>
        /// No buttons are visible.
        /// </summary>
        None = 0,
        /// <summary>
        /// Curve buttons are visible, as Knobs are used for the end.
        /// </summary>
        CurveStartEndKnobs = 1,
        /// <summary>
        /// Curve buttons are visible, as Numbers are used for the end.
        /// </summary>
        CurveStartEndNumbers = 2,
        /// <summary>
        /// Curve buttons are visible, where only Knobs are visible.
        /// </summary>
        CurveStartKnobs = 3,
        /// <summary>
        /// Curve buttons are visible, where only Numbers are visible.
        /// </summary>
        CurveStartNumbers = 4,
    }
}
