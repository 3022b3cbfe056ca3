using DirectShowLib.GraphMap;

namespace DirectShowLib.Conversion
{
    /// <summary>
    /// Decides whether the whole key has to be found or only its start.
    /// </summary>
    public enum WeightMatchMode
    {
        /// <summary>
        /// The complete key must be available.
        /// </summary>
        Full = 0,

        /// <summary>
        /// The start of the key must be available.
        /// </summary>
        Substring = 1,
    }

    /// <summary>
    /// Result of comparing a candidate with the best match found so far.
    /// </summary>
    public enum WeightResult
    {
        /// <summary>
        /// Weight is not assigned.
        /// </summary>
        Neutral = 0,
        /// <summary>
        /// New Best match
        /// </summary>
        Top = 1,
        /// <summary>
        /// Higher match than before
        /// </summary>
        Higher = 2,
        /// <summary>
        /// Not as good match as before
        /// </summary>
        Lower = 3,
        /// <summary>
        /// Not capable to do the job
        /// </summary>
        Bad = 4,
    }
}
