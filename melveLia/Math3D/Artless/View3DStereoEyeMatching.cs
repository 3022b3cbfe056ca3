namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// View3DStereoEyeMatching
	/// </summary>
	public enum View3DStereoEyeMatching
	{
		/// <summary>
		/// Standard
		/// </summary>
		Standard,

		/// <summary>
		/// RightEyeIsMirroOfLeft
		/// </summary>
		RightEyeIsMirroOfLeft
	}
}
