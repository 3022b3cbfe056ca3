/*
 * Holds six per-frame motion values, three translations and three rotations, each starting at zero
 * when constructed.
 */
namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class AnalyzeFrameInfo {
	public AnalyzeFrameInfo ( ) {
		XTranslate = 0.0f;
		YTranslate = 0.0f;
		ZTranslate = 0.0f;
		XRotation = 0.0f;
		YRotation = 0.0f;
		ZRotation = 0.0f;
	}
	public float XTranslate;
	public float YTranslate;
	public float ZTranslate;
	public float XRotation;
	public float YRotation;
	public float ZRotation;
}
}
