/*
 * Declares, by its GUID, a COM interface that reports the analysis result frame by frame, giving
 * the frame count and, for each frame index, a time, an XYZ translation, a rotation and
 * vector-estimation figures.
 */
using System;
using System.Runtime.InteropServices;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// IMercalliAnalysisDetails
	/// </summary>
	[ComVisible(true), ComImport]
	[Guid("9893A4C4-26CC-4f2d-9662-0E43B763C5C3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMercalliAnalysisDetails
	{
		/// <summary>
		/// With PreserveSig each method hands back its HRESULT as the int result rather than
		/// throwing, so every caller must check it.
		/// </summary>
		[PreserveSig()]
		int get_FrameCount(out int count);

		[PreserveSig()]
		int TimeAtFrame(int frameIndex, out long frameTime);

		[PreserveSig()]
		int TranslationXYZ(int frameIndex, out float x, out float y, out float z);

		[PreserveSig()]
		int Rotation(int frameIndex, out float rx, out float ry, out float rz);

		[PreserveSig()]
		int VecEstimation(
			int frameIndex, 
			out int goodVectorCount, 
			out float error
			);
	} // public interface IMercalliAnalysisDetails
} // namespace melveLia.Mercalli.DShow
