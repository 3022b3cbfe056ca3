// Stand-in for the native Medulla engine (not the real library): the ids of the inpainting
// engine's layer and effect parameters, its mix modes, inpainting methods and image adjustments
// (the stand-in's own values).
using System;

namespace melveLia.VidInpaintServive
{
	public static partial class VidInpaintParam
	{
		public static readonly Guid Parameter_LayerMixMode = new Guid("0b7f3c1e-54a2-5d8e-9f61-2c4a7e90d1b3");
		public static readonly Guid Parameter_LayerEnabled = new Guid("6e2d9a47-1c3b-5f08-a7d4-8b5e0c2f9163");
		public static readonly Guid Parameter_LayerLocked = new Guid("c41a8e25-7d90-5b3f-8e12-4f6a9d0b7c58");
		public static readonly Guid Parameter_LayerExtraVisible = new Guid("9a3c5e71-2b8d-5f4a-b6e0-1d7c3a9e5f24");
		public static readonly Guid Parameter_EffectPixelateBlockSize = new Guid("2f8e4b6a-9c1d-5e73-a0b5-7d3f1e9c6a82");
		public static readonly Guid Parameter_EffectPixelateVidBlurKernel = new Guid("d5a7c9e1-3f2b-5a4d-9e86-0b1c7f5a3d29");
		public static readonly Guid Parameter_BoldSize = new Guid("47b1d3f5-8e6a-5c20-b9d7-3a5e1f8c0b64");
		public static readonly Guid Parameter_SoftConturSize = new Guid("8c2e6a04-5d7f-5b91-a3c8-6e0f4b2d9a17");
		public static readonly Guid Parameter_EffectBarColor = new Guid("1d9f3b57-a2c4-5e86-8b0d-5f7a3c1e9d42");
		public static readonly Guid Parameter_EffectOutlineColor = new Guid("e6b0d2f4-7a9c-5138-9d5e-2c4a6f8b0e71");
		public static readonly Guid Parameter_EffectOutlineThickness = new Guid("53c7e9a1-b3d5-5f02-a6e8-9b1d3f5c7a06");
		public static readonly Guid Parameter_EffectSymbolFileName = new Guid("a8e2c4f6-1b3d-5a57-8c9e-4d6f0a2c8e35");
		public static readonly Guid Parameter_EffectSymbolLocation = new Guid("3b5d7f91-c6e8-5a2c-b4d0-7e9a1c3f5b48");
		public static readonly Guid Parameter_EffectOpacity = new Guid("f0a4c6e8-2d5f-5b71-9a3c-8e0b2d4f6a93");
		public static readonly Guid Parameter_LookupDuration = new Guid("6c8e0a24-4f7b-5d39-a1c5-3b7d9f1e5c02");
		public static readonly Guid Parameter_LookupModulo = new Guid("b2d4f6a8-9e1c-5370-8d2f-6a8c0e4b2d57");
		public static readonly Guid Parameter_InpainterMethod = new Guid("7e9a1c3d-5b8f-5e24-b7a9-0c2e4f6a8b13");
		public static readonly Guid Parameter_InpaintAdjustImage = new Guid("c5e7a9b1-3d6f-5081-9e4a-2b4d6f8a0c76");

		public static readonly Guid VidInpaintMixMode_Add = new Guid("19d3f5a7-8c0e-5b42-a6d8-4e1b3c5f7a90");
		public static readonly Guid VidInpaintMixMode_Sub = new Guid("5f7b9d1e-2a4c-5e68-b0c3-9d5f7a1b3e26");

		public static readonly Guid VidPaiInpainterMethod_OpticalFlowPhoto = new Guid("d8f0b2c4-6e9a-5c15-8a7d-1f3b5d7e9c40");
		public static readonly Guid VidPaiInpainterMethod_HomographyPhoto = new Guid("2a4c6e8f-0b3d-5f57-9c1e-7a9b1d3f5e83");
		public static readonly Guid VidPaiInpainterMethod_Pyramidal = new Guid("9e1a3c5b-7d0f-5293-a4b6-8c0e2a4d6f19");
		public static readonly Guid VidPaiInpainterMethod_Photo = new Guid("4b6d8f0a-2c5e-5a71-b9d3-5e7f9a1c3b62");
		public static readonly Guid VidPaiInpainterMethod_Average = new Guid("f3a5c7e9-1d4b-5e06-8f2a-6b8d0f2a4c95");

		public static readonly Guid VidPaiInpaintAdjustImage_Simple = new Guid("81c3e5a7-9f2d-5b48-a0e6-3d5b7f9c1e04");
	}
}
