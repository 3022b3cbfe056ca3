/*
 * Holds seven float values, three translations, three rotations and a scale, all zero after
 * construction.
 */
namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class SuppressionLimitsInfo {
	public SuppressionLimitsInfo ( ) {
		XTranslate = 0.0f;
		YTranslate = 0.0f;
		ZTranslate = 0.0f;
		XRotation = 0.0f;
		YRotation = 0.0f;
		ZRotation = 0.0f;
		Scale = 0.0f;
	}
	public float XTranslate;
	public float YTranslate;
	public float ZTranslate;
	public float XRotation;
	public float YRotation;
	public float ZRotation;
	public float Scale;
}
}
