// Stand-in for the native Medulla engine (not the real library): the ids of the video
// inpainting engine's events. The engine's own values can't be had; these are the stand-in's,
// fixed so that saved records keep their meaning.
using System;

namespace melveLia.VidInpaintServive
{
	public static partial class VidInpaintParam
	{
		public static readonly Guid VidInpaintEvt_AI = new Guid("7e81f325-6889-5c47-be72-557ba60bd5b6");
		public static readonly Guid VidInpaintEvt_Export = new Guid("261e32cd-4a75-56f6-91e8-b8ce6bbd7e36");
		public static readonly Guid VidInpaintEvt_OnlineValidated = new Guid("19f17518-8223-5bef-b773-778b5aec00a0");
	}
}
