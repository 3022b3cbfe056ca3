/*
 * Carries display settings for a transcoder; the split-screen mode starts as the only-target
 * value.
 */
using System;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class CommonDisplayAttributs {
	public CommonDisplayAttributs ( ) {
		SplitscreenMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
	}
	public Guid SplitscreenMode;
}
}
