using System;

namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// ArtlessVisibleFlags
	/// </summary>
	[Flags]
	public enum ArtlessVisibleFlags : int
	{
		/// <summary>
		/// Normal is LeftEye | RightEye
		/// </summary>
		Normal = (LeftEye | RightEye),
		
		/// <summary>
		/// Left-eye flag
		/// </summary>
		LeftEye = 1,
		
		/// <summary>
		/// Right-eye flag
		/// </summary>
		RightEye = 2,
    }
}
