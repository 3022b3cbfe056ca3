/*
 * Lets layers, segments and their collections refresh derived structures.
 */
namespace melveLia.SDK.VidInpaintClr.Mask {
	public interface IVidInpaintMaskElement {
		void UpdateStructures();
	}
}
