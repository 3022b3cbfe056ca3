namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// View3DEditMode
	/// </summary>
	public enum View3DEditMode
	{
		/// <summary>
		/// Fixed
		/// </summary>
		Fixed,

		/// <summary>
		/// Trackball
		/// </summary>
		Trackball,

		/// <summary>
		/// ClickEdit
		/// </summary>
		ClickEdit,
	}
}
