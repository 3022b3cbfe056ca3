using System;

namespace melveLia.VidInpaintServive
{
	// TEMPORARY until issue 10's parameter editors are merged.
	public partial class VidInpaintMediaServiceComponent
	{
		private Math3D.Point2D mShimBlockSize = new Math3D.Point2D(1, 1);
		private bool mShimVisible = true;
		public class ShimEditor { internal VidInpaintMediaServiceComponent S; public bool GetBool() { return S.mShimVisible; } }
		public ShimEditor LayerExtraVisible_Editor { get { return new ShimEditor { S = this }; } }
		public void SetLayerExtraVisible(bool v) { mShimVisible = v; }
		public Math3D.Point2D GetPixelateBlockSize() { return mShimBlockSize; }
		public void SetPixelateBlockSize(Math3D.Point2D s) { mShimBlockSize = s; }
	}
}
