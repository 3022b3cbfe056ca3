namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// View3DDisplayMode
	/// </summary>
	public enum View3DDisplayMode
	{
		/// <summary>
		/// RealCamera
		/// </summary>
		RealCamera,

		/// <summary>
		/// SpyCamera
		/// </summary>
		SpyCamera,

		/// <summary>
		/// SpyCameraWithSceneModel
		/// </summary>
		SpyCameraWithSceneModel,

		/// <summary>
		/// Projection
		/// </summary>
		Projection,

		/// <summary>
		/// IgnoreSceneModel
		/// </summary>
		IgnoreSceneModel,

		/// <summary>
		/// IgnoreSceneNoProjection
		/// </summary>
		IgnoreSceneNoProjection,

		/// <summary>
		/// View2D, the scene camera looking at the plane OverZ before it
		/// </summary>
		View2D
	}
}
