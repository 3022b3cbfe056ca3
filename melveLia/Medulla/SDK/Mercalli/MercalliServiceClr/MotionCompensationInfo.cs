/*
 * Describes a clip range for motion compensation through its time codes, frame and field counts,
 * interlacing and a required view scale.
 */
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class MotionCompensationInfo {
	public MotionCompensationInfo ( ) {
		Interlaced = false;
		FrameCount = 0;
		FieldCount = 0;
	}
	public TimeCode FrameFirstTimeCode;
	public TimeCode FrameLastTimeCode;
	public TimeCode FieldLastTimeCode;
	public TimeCode FrameEndTimeCode;
	public int FrameCount;
	public int FieldCount;
	public bool Interlaced;
	/// <summary>
	/// The constructor does not set this, so it starts at 0.
	/// </summary>
	public float RequiredViewScale;
}
}
