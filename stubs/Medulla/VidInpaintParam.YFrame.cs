// Stand-in for the native Medulla engine (not the real library): the id of the inpainting
// engine's setting of the Y frames' frame-to-frame duration (the stand-in's own value).
using System;

namespace melveLia.VidInpaintServive
{
	public static partial class VidInpaintParam
	{
		public static readonly Guid VidInpaintEnv_FrameToFrameDuration = new Guid("c54dbd9f-ee7b-5e1d-8e0c-07b9f5ec6596");
	}
}
