/*
 * Declares the enums and two IUnknown-based COM interfaces through which managed code drives a
 * native transform object and its profile manager. Every method uses PreserveSig, so a failure
 * comes back as the returned HRESULT rather than as an exception, and callers must check it before
 * using any out value. The get_/put_ pairs mirror COM property accessors.
 */
namespace melveLia.Mercalli.DShow {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using melveLia.Mercalli.Core;
/// <summary>
/// Members are numbered by position, with Undef as 0 and Deg_270 as 4, and are passed across COM as
/// those integers, so reordering them changes what the native side receives.
/// </summary>
public enum ViewRotation
{
	Undef,
	Deg_0,
	Deg_90,
	Deg_180,
	Deg_270
};

/// <summary>
/// Unknown is 0, which is also default(WorkModeType).
/// </summary>
public enum WorkModeType
{
  	Unknown, //!< unknown work mode
  	Scanning, //!< scan/analysis mode
  	Preview, //!< preview
  	Export, //!< export the transform
  	Bypass //!< pass frames on untouched
};

[
	ComImport,
	ComVisible(true),
	Guid("E8100E7F-4950-46da-8DC5-99D43DA083B4"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
]
public interface IMercalliTransform
{
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_LastTransformStartTime(/*[out, retval]*/out Int64 startTime);
	
	/// <summary>
	/// UnmanagedType.Bool marshals the flag as a 4-byte Win32 BOOL, where any nonzero value reads
	/// back as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_Deinterlacing(/*[in]*/[MarshalAs(UnmanagedType.Bool)] bool mode);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_Deinterlacing(/*[out, retval]*/[MarshalAs(UnmanagedType.Bool)] out bool mode);
	
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_Bypass(/*[in]*/[MarshalAs(UnmanagedType.Bool)] bool mode);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_Bypass(/*[out, retval]*/[MarshalAs(UnmanagedType.Bool)] out bool mode);
	
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_Splitscreen(/*[in]*/[MarshalAs(UnmanagedType.Bool)] bool mode);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_Splitscreen(/*[out, retval]*/[MarshalAs(UnmanagedType.Bool)] out bool mode);
	
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_SplitscreenMode(SplitscreenMode mode);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_SplitscreenMode(/*[out, retval]*/out SplitscreenMode mode);
	
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_EvaluationGrid(/*[in]*/[MarshalAs(UnmanagedType.Bool)] bool mode);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_EvaluationGrid(/*[out, retval]*/[MarshalAs(UnmanagedType.Bool)] out bool mode);

	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_ViewRotation(/*[in]*/ViewRotation mode);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_ViewRotation(/*[out, retval]*/out ViewRotation mode);

}

[
	ComImport,
	ComVisible(true),
	Guid("B73CC485-8484-4ba7-99BF-D51337DF6DD4"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
]
public interface IMercalliProfileManager
{
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int put_SelectedProfileIndex(/*[in]*/Int32 index);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_SelectedProfileIndex(/*[out, retval]*/out Int32 index);
	
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_ProfileCount(/*[out, retval]*/out Int32 count);
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_ProfileModifyCount(/*[out, retval]*/out UInt32 count);
	
	/// <summary>
	/// The profile arrives as a bare IUnknown wrapped in an object, and casting it to a COM
	/// interface makes the runtime call QueryInterface, so a failed cast means the object lacks
	/// that interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I4)]
	[PreserveSig()] int get_ActiveProfile([MarshalAs(UnmanagedType.IUnknown)]/*[out, retval]*/out Object profile);
}
}
