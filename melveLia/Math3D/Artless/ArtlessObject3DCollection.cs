namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// ArtlessObject3DCollection
	/// </summary>
	public class ArtlessObject3DCollection: melveLia.Math3D.Artless.Util.TypedCollection<ArtlessObject3D>
	{
		/// <summary>
		/// ArtlessObject3DCollection creates am instance of type ArtlessObject3DCollection
		/// </summary>
		public ArtlessObject3DCollection()
		{
		}
    }
}
