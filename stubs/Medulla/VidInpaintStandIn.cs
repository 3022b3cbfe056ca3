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
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A video inpainting unit: the layers the engine keeps for one clip. Masks, keyframes and the
	/// inpainting itself are native work that is not rebuilt; the unit keeps the layers it is
	/// given, in order, and reports them.
	/// </summary>
	public sealed unsafe partial class VidInpaintUnitStandIn
	{
		/// <summary>
		/// A layer as the unit was told it: its id, group, mix mode, time range in seconds, the
		/// detected class (0 for one drawn by hand) and its states.
		/// </summary>
		public sealed partial class Layer
		{
			public Guid LayerID;
			public Guid LayerGroupID;
			public int MixMode;
			public double Start;
			public double Duration;
			public Guid ClassificationID;
			public float Probability;
			public bool Enabled = true;
			public bool Locked;
			public bool Visible = true;
			public bool Selected;
		}

		private readonly List<Layer> mLayers = new List<Layer>();

		public static IUnknown* Create()
		{
			return NativeObject.Create<IUnknown>(new VidInpaintUnitStandIn());
		}

		public static VidInpaintUnitStandIn From(void* p)
		{
			return NativeObject.Target<VidInpaintUnitStandIn>(p);
		}

		public int LayerCount
		{
			get { return mLayers.Count; }
		}

		public Layer[] Layers
		{
			get { return mLayers.ToArray(); }
		}

		public void AddLayer(Layer layer)
		{
			mLayers.Add(layer);
		}

		public Layer FindLayer(Guid layerID)
		{
			return mLayers.Find(l => l.LayerID == layerID);
		}

		public bool RemoveLayer(Guid layerID)
		{
			return mLayers.RemoveAll(l => l.LayerID == layerID) != 0;
		}
	}
}
