/*
 * Holds per-frame deshake values: the same six translations and rotations as the analysis info,
 * plus four RS values, all zero after construction.
 */
namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class DeshakeFrameInfo {
	public DeshakeFrameInfo ( ) {
		XTranslate = 0.0f;
		YTranslate = 0.0f;
		ZTranslate = 0.0f;
		XRotation = 0.0f;
		YRotation = 0.0f;
		ZRotation = 0.0f;
		RSTranslateX = 0.0f;
		RSTranslateY = 0.0f;
		RSError = 0.0f;
		RSSpeed = 0.0f;
	}
	public float XTranslate;
	public float YTranslate;
	public float ZTranslate;
	public float XRotation;
	public float YRotation;
	public float ZRotation;
	/// <summary>
	/// MercalliPathology pairs arrays of these with time codes.
	/// </summary>
	public float RSTranslateX;
	public float RSTranslateY;
	public float RSError;
	public float RSSpeed;
}
}
