namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// FieldOrderMode
	/// </summary>
	public enum FieldOrderMode : int
	{
		/// <summary>
		/// automatic field detection
		/// </summary>
		Auto,

		/// <summary>
		/// progessive video
		/// </summary>
		Progessive,

		/// <summary>
		/// weaved clip with odd field first
		/// </summary>
		WeavedOddFieldFirst,

		/// <summary>
		/// weaved clip with even field first
		/// </summary>
		WeavedEvenFieldFirst
	}
} // namespace melveLia.Mercalli.DShow
