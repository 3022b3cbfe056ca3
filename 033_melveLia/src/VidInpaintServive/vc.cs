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
		EPFF_None = 0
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
		Sub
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
		SelectOnly
	#endregion Public Specifics
	}

	/// <summary>
	/// Return value is marshalled as a one-byte bool to match a native callback signature.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public delegate bool UpdateProgress(float progressFactor);
}
