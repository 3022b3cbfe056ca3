// Stand-in for the native Medulla engine (not the real library): the inpainting engine's ids
// that the studio names: its render operator, the kinds of data kept as
// presets, a setting and a meta key of imports. The engine's own values can't be had; these
// are the stand-in's, fixed so that saved data keeps its meaning.
using System;

namespace melveLia.VidInpaintServive
{
	public static partial class VidInpaintParam
	{
		public static readonly Guid CLSID_OFTVidInpaintRenderFrameOperator = new Guid("0b4b6d55-3a4b-5b8e-9a1c-3c7e21d0f101");

		public static readonly Guid ObjectType_Layer = new Guid("0b4b6d55-3a4b-5b8e-9a1c-3c7e21d0f121");
		public static readonly Guid ObjectType_Layers = new Guid("0b4b6d55-3a4b-5b8e-9a1c-3c7e21d0f122");
		public static readonly Guid ObjectType_EffectKeyframes = new Guid("0b4b6d55-3a4b-5b8e-9a1c-3c7e21d0f123");

		/// <summary>The folder team projects were last created in (a user setting).</summary>
		public static readonly Guid Env_TeamProjectBaseFolder = new Guid("0b4b6d55-3a4b-5b8e-9a1c-3c7e21d0f131");

		/// <summary>The import meta set of the clips whose layers an import changed.</summary>
		public static readonly Guid Meta_ModifiedClipIDs = new Guid("0b4b6d55-3a4b-5b8e-9a1c-3c7e21d0f141");
	}
}
