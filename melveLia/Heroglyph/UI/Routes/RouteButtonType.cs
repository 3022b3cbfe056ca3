namespace melveLia.Heroglyph.UI.Routes
{
    /// <summary>
    /// Determines the type of the knob onto the Canvas.
    /// </summary>
    public enum RouteButtonType
    {
        /// <summary>
        /// The form is a curve.
        /// </summary>
        Curve = 0,

        /// <summary>
        /// The button is for start of the route.
        /// </summary>
        StartKnob = 1,

        /// <summary>
        /// The button is for the end of the route.
        /// </summary>
        EndKnob = 2,

		/// <summary>
		/// The Button is for a curve point.
		/// </summary>
		CurvePointKnob = 3,


        
        /// <summary>
        /// Number buttons follow the knob values, matching the Numbers variants of
        /// RouteButtonsMode.
        /// </summary>
        StartNumber = 4,
        EndNumber = 5,

		/// <summary>
		/// These two values go beyond the knob and number kinds that RouteButtonsMode chooses
		/// between.
		/// </summary>
		AddCurveKnob = 6,
		CreateCurveKnob = 7,
		    }
}
