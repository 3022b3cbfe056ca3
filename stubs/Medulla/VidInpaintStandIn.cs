// Stand-in for the native Medulla engine (not the real library): the video inpainting SDK's
// interface types. Inpainting, its object filter and its engine are native work that is not
// rebuilt; the types let the wrappers that point at them compile and run.
using System.Runtime.InteropServices;

namespace melveLia.Medulla.SDK.VidInpaint
{
	[StructLayout(LayoutKind.Sequential)] public struct IVidInpaintEngine { IUnknown mUnknown; }

	[StructLayout(LayoutKind.Sequential)] public struct IVidInpaintObjectFilterClient { IUnknown mUnknown; }

	[StructLayout(LayoutKind.Sequential)] public struct IVidInpaintObjectFilterService { IUnknown mUnknown; }
}

namespace melveLia.Medulla.SDK.VidInpaint
{
	using System;

	/// <summary>
	/// The object filter: it takes the criteria (a layer of a unit at a time, in a group, to
	/// include or exclude) and the media units to search, and hands back the layers it found.
	/// The search is native work that is not rebuilt, so it finds none.
	/// </summary>
	public sealed unsafe class VidInpaintObjectFilterStandIn
	{
		public static IVidInpaintObjectFilterService* Create()
		{
			return NativeObject.Create<IVidInpaintObjectFilterService>(new VidInpaintObjectFilterStandIn());
		}

		public static VidInpaintObjectFilterStandIn From(void* p)
		{
			return NativeObject.Target<VidInpaintObjectFilterStandIn>(p);
		}

		public void AddCriteria(IntPtr unit, Guid layerID, double time, Guid groupID, int mode)
		{
		}

		public void Search(Guid mediaID, IntPtr unit)
		{
		}

		/// <summary>
		/// The next layer found (its media, layer and time ranges in seconds); false when there
		/// is none.
		/// </summary>
		public bool TryReadResult(int index, out Guid mediaID, out Guid layerID, out double[] ranges)
		{
			mediaID = layerID = Guid.Empty;
			ranges = null;
			return false;
		}
	}
}

namespace melveLia.Medulla.SDK.VidInpaint
{
	/// <summary>
	/// A video inpainting unit: the layers, masks and keyframes the engine keeps for one clip.
	/// They are native work that is not rebuilt; the unit holds none.
	/// </summary>
	public sealed unsafe class VidInpaintUnitStandIn
	{
		public static IUnknown* Create()
		{
			return NativeObject.Create<IUnknown>(new VidInpaintUnitStandIn());
		}
	}
}
