/*
 * Declares, by its GUID, the COM control interface of the filter. It sets and reads the work mode,
 * the deinterlacer and the field order. It also hands out the camera path and analysis details as
 * IUnknown objects. Each method returns its HRESULT rather than throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// IMercalliBaseFilter
	/// </summary>
	[ComVisible(true), ComImport]
	[Guid("667EE8FF-BBD2-4d50-9D13-3B1DB3D5E60C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMercalliBaseFilter
	{
		/// <summary>
		/// ExportGraph.Update passes Bypass or Export here from its description's Bypass flag and
		/// throws through DsError.ThrowExceptionForHR when the HRESULT fails.
		/// </summary>
		[PreserveSig()]
		int put_WorkMode(WorkModeType workMode);

		[PreserveSig()]
		int get_WorkMode(out WorkModeType workMode);

		[PreserveSig()]
		int put_FramesToScan(UInt32 numOfFrames, UInt32 maxRateFrames);

		[PreserveSig()]
		int put_Profile(UInt32 profil);

		/// <summary>
		/// ExportGraph.FromMedia calls this with false and does not check the returned HRESULT.
		/// </summary>
		[PreserveSig()]
		int put_Deinterlacer([MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_Deinterlacer([MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int get_ScannedFrames(out UInt32 frameCount);

		[PreserveSig()]
		int get_AnalysisRequired([MarshalAs(UnmanagedType.Bool)]out bool status);

		/// <summary>
		/// The result is marshalled as a bare IUnknown, so the caller must cast it to the interface
		/// it needs before use.
		/// </summary>
		[PreserveSig()]
		int get_CameraPath([MarshalAs(UnmanagedType.IUnknown)]out object cameraPath);

		[PreserveSig()]
		int Dispose();

		[PreserveSig()]
		int SetPosition([MarshalAs(UnmanagedType.IUnknown)]object position);

		[PreserveSig()]
		int put_FieldOrder(FieldOrderMode mode);

		[PreserveSig()]
		int get_FieldOrder(out FieldOrderMode mode);

		[PreserveSig()]
		int put_TimeOffset(long timeOffset);

		[PreserveSig()]
		int get_TimeOffset(out long timeOffset);

		[PreserveSig()]
		int get_AnalysisDetails([MarshalAs(UnmanagedType.IUnknown)]out object details);

		[PreserveSig()]
		int Sync();

		[PreserveSig()]
		int get_LastProcessedFieldOrder(out FieldOrderMode mode);

		[PreserveSig()]
		int get_ProcessFrameCount(out UInt32 counter);

	} // public interface IMercalliBaseFilter
} // namespace melveLia.Mercalli.DShow
