using System;
using System.Runtime.InteropServices;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// Per-owner counts of mask layers and keyframes, plus total duration.
	/// </summary>
	public struct ContentRecordOwner
	{
	#region Properties

		// Fields
		public int MaskLayerCount;
		public int ExcludeLayerCount;
		public int DisabledLayerCount;
		public int UnvisibleLayerCount;
		public int TotalKeyframeCount;
		public double TotalDuration;
	#endregion Properties
	}

	/// <summary>
	/// Flags combine with bitwise OR, for example 1 | 64 copies pixel block size and inpaint
	/// method.
	/// </summary>
	[Flags()]
	public enum EffectParamFilterType
	{
	#region Public Specifics

		EPFF_PixelBlockSize = 1,
		EPFF_PixelateVideoBlurKernel = 2,
		EPFF_BoldSize = 4,
		EPFF_SoftConturSize = 8,
		EPFF_BarColor = 16,
		EPFF_ExtraVisible = 32,
		EPFF_InPaintMethod = 64,
		EPFF_SearchRadius = 128,
		EPFF_FrameModulo = 256,
		EPFF_OutlineColor = 512,
		EPFF_OutlineThickness = 1024,
		EPFF_SymbolFileName = 2048,
		EPFF_SymbolOrientation = 4096,
		/// <summary>
		/// Covers the low sixteen bits, so every defined filter flag is included.
		/// </summary>
		EPFF_All = 65535,
		EPFF_None = 0,

		// The same flags under the names the filter dialog uses; Inpaint and Mosaic are the flags
		// each mode offers.
		None = EPFF_None,
		BlockSize = EPFF_PixelBlockSize,
		BlockSmoothing = EPFF_PixelateVideoBlurKernel,
		Pencil = EPFF_BoldSize,
		PencilSmoothing = EPFF_SoftConturSize,
		Color = EPFF_BarColor,
		Visibility = EPFF_ExtraVisible,
		Method = EPFF_InPaintMethod,
		Radius = EPFF_SearchRadius,
		Stepping = EPFF_FrameModulo,
		Contour = EPFF_OutlineColor,
		Thickness = EPFF_OutlineThickness,
		SymbolFileName = EPFF_SymbolFileName,
		SymbolLocation = EPFF_SymbolOrientation,
		Inpaint = Visibility | Method | Radius | Stepping | Pencil,
		Mosaic = Visibility | BlockSize | BlockSmoothing | Pencil | PencilSmoothing | Color | Contour | Thickness | SymbolFileName | SymbolLocation
	#endregion Public Specifics
	}

	public struct KeyframeDesciption
	{
	#region Properties

		// Fields
		public melveLia.MedullaClr.MediaClr.TimeCode TimeCode;
		public Guid KeyframeID;
		public int TrackIndex;
		public bool Selected;
	#endregion Properties
	}

	public enum LayerMixModeType
	{
	#region Public Specifics

		Undef,
		Ambivalent,
		Add,
		Sub,
		// A paint layer is masked in (Add); an occlusion layer protects what lies in front (Sub).
		Paint = Add,
		Occlusion = Sub
	#endregion Public Specifics
	}

	public enum NeedEditJobType
	{
	#region Public Specifics

		Undef
	#endregion Public Specifics
	}

	public enum SelectBehavierType
	{
	#region Public Specifics

		Undef,
		SelectOnly,
		// Selects only the new layer and brings it into view.
		Force
	#endregion Public Specifics
	}

	/// <summary>
	/// Return value is marshalled as a one-byte bool to match a native callback signature.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool UpdateProgress(float progressFactor);
}
