namespace melveLia.Math3D
{
	/// <summary>
	/// Where a new transform goes relative to the matrix it is combined with.
	/// </summary>
	public enum Matrix4Order
	{
		/// <summary>
		/// The new transform acts after the matrix: points are transformed by the matrix first.
		/// </summary>
		Append,

		/// <summary>
		/// The new transform acts before the matrix: points are transformed by it first.
		/// </summary>
		Prepend
	}
}
