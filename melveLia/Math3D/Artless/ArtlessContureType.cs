namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// ArtlessContureType
	/// </summary>
	public enum ArtlessContureType
	{
		/// <summary>
		/// Unknown, ArtlessContureType
		/// </summary>
		Unknown,
		
		/// <summary>
		/// Polygon, closed loop * line loop
		/// </summary>
		Polygon,
		
		/// <summary>
		/// Polyline, open loop * line strip
		/// </summary>
		Polyline,
		
		/// <summary>
		/// Line
		/// </summary>
		Line,
		
		/// <summary>
		/// Points
		/// </summary>
		Points,
		
		/// <summary>
		/// BigPoints, circle * point sprite
		/// </summary>
		BigPoints,

		/// <summary>
		/// MultiLine, separate lines between point pairs * lines
		/// </summary>
		MultiLine,

		/// <summary>
		/// OverlayCube, a square mark on each point
		/// </summary>
		OverlayCube
	}
}
