// Stand-in for the native Medulla engine (not the real library): the ids of the media
// engine's parameters, types and values. The engine's own values can't be had; these are the
// stand-in's, fixed so that saved settings keep their meaning.
using System;

namespace melveLia.MedullaClr.MediaClr
{
	public static class MediaParam
	{
		public static readonly Guid CameraType_Spherical = new Guid("9cdd9b3d-2e6c-522e-933b-6d91954ecf26");
		public static readonly Guid DisplayOrientation_R180 = new Guid("72a7131a-c68e-5f7e-ae60-38976600c571");
		public static readonly Guid DisplayOrientation_R270 = new Guid("31bb80a2-100e-5bc6-b65a-96c900c3d74d");
		public static readonly Guid DisplayOrientation_R90 = new Guid("1f8ea021-e8bd-500b-9d90-108a3ff7b2d7");
		public static readonly Guid DisplayOrientation_Standard = new Guid("36572e15-b7c4-5c44-8bb2-89b68dd5c979");
		public static readonly Guid EnvarcGpuEnabled = new Guid("133bc566-2914-5b09-87ef-7795c01346a6");
		public static readonly Guid FramePacking_S3D_SideBySide = new Guid("8eae3393-70cd-50fa-a8d0-4edead99a6fa");
		public static readonly Guid FramePacking_S3D_TopBottom = new Guid("ac2418b8-1ada-5cc1-b608-51a9fe6218fb");
		public static readonly Guid FramePacking_Standard = new Guid("6009eb22-a2ec-58ba-b10c-22370978a6ba");
		public static readonly Guid ID_CursorTime = new Guid("1b11b0dc-e387-5f36-a0c8-a647d9387bcd");
		public static readonly Guid ID_Duration = new Guid("68fa588f-8900-517b-bae4-9b8c646e06c9");
		public static readonly Guid ID_FrameRate = new Guid("f9c15ebc-855a-5763-a030-3585bf5902fa");
		public static readonly Guid ID_FrameSize = new Guid("be05e7b8-bebb-5377-b67c-defe13c1105d");
		public static readonly Guid ID_MediaFormat = new Guid("f4553046-ca26-5669-a953-8214c720d3ff");
		public static readonly Guid ID_PixelAspectRatio = new Guid("4558481d-3f4e-5574-8622-5bd1db4ee2c2");
		public static readonly Guid ID_Sliced = new Guid("dba84a10-762a-5d40-bb2d-b6b580dafb20");
		public static readonly Guid ID_SplitscreenMode = new Guid("6a3e0c52-41d7-4b9f-8e26-9d0f7b5c13a4");
		public static readonly Guid ID_TimeBounds = new Guid("a3c0e7d2-5b1f-4e8a-9c64-2f7d81b0c935");
		public static readonly Guid ID_Trimming = new Guid("7d12cf09-729a-5945-943a-204cea0590e0");
		public static readonly Guid MediaCodec_AAC = new Guid("e8547e92-0b8e-578d-b2e3-8541fa04cd34");
		public static readonly Guid MediaCodec_AC3 = new Guid("935f2231-388d-543d-88f1-4329a3185e58");
		public static readonly Guid MediaCodec_ALAC = new Guid("3b7daf47-1918-5210-97a4-e26c27671801");
		public static readonly Guid MediaCodec_CanopusHQ = new Guid("c44fb3d4-af69-5ee1-a754-c16fbb6bac1e");
		public static readonly Guid MediaCodec_CanopusHQX = new Guid("42be0d80-9bf3-586e-a0c9-071788b7c03d");
		public static readonly Guid MediaCodec_H264 = new Guid("29d486f3-6a81-5b0d-9e9e-2222aaf1f652");
		public static readonly Guid MediaCodec_H265 = new Guid("fa4662a4-fb86-560b-8a8e-baa1fbfa36e5");
		public static readonly Guid MediaCodec_Intel420 = new Guid("c919d914-70cf-500c-a0b5-a40199267e4d");
		public static readonly Guid MediaCodec_MJPEG = new Guid("4befe309-fdf9-51b0-ad09-d8985240ab16");
		public static readonly Guid MediaCodec_PCM16LE = new Guid("9c702c6a-4722-56aa-b3f9-ff0e2faccce6");
		public static readonly Guid MediaCodec_PRORES = new Guid("935b26ba-649d-519c-88c0-77502bc7f2fd");
		public static readonly Guid MediaContainerType_AVI = new Guid("ec84e690-1504-55e3-bf81-de7656816bac");
		public static readonly Guid MediaContainerType_JPEG = new Guid("3ef25c28-d114-5797-a869-00ccc3582588");
		public static readonly Guid MediaContainerType_MOV = new Guid("8276f2b9-7329-5856-be1b-b8b28363ce90");
		public static readonly Guid MediaContainerType_MP4 = new Guid("62e13029-9928-5c92-acaf-1f8741a8a041");
		public static readonly Guid MediaDisplayType_AnaglpyhContrast = new Guid("2b125a68-25c5-5876-82e7-5e26ebcf813c");
		public static readonly Guid MediaDisplayType_AnaglpyhRC = new Guid("5448e28e-8cd7-5950-bdb6-7db625827508");
		public static readonly Guid MediaDisplayType_OnlyLeftEye = new Guid("31f9f28f-60a8-5300-a9cd-5a98cc11c7b1");
		public static readonly Guid MediaDisplayType_OnlyRightEye = new Guid("fd18520f-d89b-510b-9733-5427b6dd329e");
		public static readonly Guid MediaFormat_BGRA_UNIT8 = new Guid("384bed8e-c294-5019-bd57-f4a30cbdedba");
		public static readonly Guid MediaFormat_BGR_UNIT8 = new Guid("e61e4ca3-a8d1-5675-a343-589c05428cd1");
		public static readonly Guid MediaFrameFlip = new Guid("815c182e-b783-5b80-82ef-01ea8a104b11");
		public static readonly Guid MediaFrameRotation = new Guid("547f8f09-3362-575f-8a22-1ab991cf0762");
		public static readonly Guid MediaObjectValue_EncodeProfile_NormalHigh = new Guid("3c4c8ba8-496b-5c83-9476-af07b216e636");
		public static readonly Guid MediaObjectValue_EncodeProfile_NormalLow = new Guid("b7ee70a0-c4d3-523d-86cf-6d38334abea1");
		public static readonly Guid MediaObjectValue_EncodeProfile_NormalMedium = new Guid("4b0113b9-8507-5e66-975e-797168f02cd8");
		public static readonly Guid MediaObjectValue_Path = new Guid("58b1d2e3-68d1-5989-a176-b8bee2aa6505");
		public static readonly Guid MediaPurpose_Playback = new Guid("a48a1b2d-1b2e-5e4e-8bc7-75a4c090e41c");
		public static readonly Guid MediaPurpose_Preview = new Guid("ed991423-eca3-542b-b893-e35d0aab3232");
		public static readonly Guid MediaSplitscreenValue_LeftToRight = new Guid("bcbed7a2-f870-52cf-b49c-309e7153a7d3");
		public static readonly Guid MediaSplitscreenValue_LeftToRightSplit = new Guid("061da221-de6f-50e8-99b4-814ef57114e0");
		public static readonly Guid MediaSplitscreenValue_OnlySource = new Guid("319df5fb-efe7-5ccb-a9e3-0e640332f976");
		public static readonly Guid MediaSplitscreenValue_OnlyTarget = new Guid("31e404d4-f6a4-54e8-b455-2ba9eeca8e10");
		public static readonly Guid MediaSplitscreenValue_TopToBottomSplit = new Guid("70aa81a9-4837-56f6-9985-677d2d68a32f");
		public static readonly Guid Meta_IgnoreNewClipsIDs = new Guid("d85639a4-f29c-5ec7-a3e5-05261a43d7a1");
		public static readonly Guid Meta_NewClipsIDs = new Guid("be971731-a877-594e-a331-195501b6796a");
		public static readonly Guid StreamType_Audio = new Guid("e32c9cb1-6e38-5cf3-a0b7-01835a4e71c9");
		public static readonly Guid StreamType_Video = new Guid("38aa84b8-c5fa-5402-b9d0-dd4dc8cf62d4");
		public static readonly Guid UndoText_ExportMedia = new Guid("2e60bad3-a772-5887-bb18-fe623c7e9029");
		public static readonly Guid ValueType_Orientation3D = new Guid("b68a70dc-5e76-5f99-bd2a-839390cc6c40");
		public static readonly Guid ValueType_RGBA32f = new Guid("0209ed77-a093-5d63-b84a-36a822c29cf7");
		public static readonly Guid ValueType_TimeCodeOffsetProperty = new Guid("bc5c3995-42d9-557f-82cd-0146234a9d73");
	}
}
