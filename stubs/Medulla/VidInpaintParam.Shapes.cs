// Stand-in for the native Medulla engine (not the real library): the ids of the inpainting
// engine's mask shape types and of its own split screen modes (the stand-in's own values).
using System;

namespace melveLia.VidInpaintServive
{
	public static partial class VidInpaintParam
	{
		public static readonly Guid VidInpaintShapeType_Lines = new Guid("4621d502-4650-5134-a74e-c78beccd787d");
		public static readonly Guid VidInpaintShapeType_Polygon = new Guid("f1e16eee-727c-593c-be6d-2dcec9ffa6bb");
		public static readonly Guid VidInpaintShapeType_Rectangle = new Guid("d50a8a85-505d-5b10-91d4-e5c5dd738a41");

		public static readonly Guid MediaSplitscreenValue_RenderUneditedLayers = new Guid("a09dbb08-2d51-52f0-b538-121975260d05");
		public static readonly Guid MediaSplitscreenValue_OnlyMask = new Guid("4f490fd5-c231-530a-bb57-3c3c4d015268");
	}
}
