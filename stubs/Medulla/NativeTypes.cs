// Stand-in for the native Medulla engine (not the real library): the native interface types
// that the wrappers hold pointers to. Each has the layout of IUnknown (see NativeObject.cs).
using System.Runtime.InteropServices;

namespace melveLia.Medulla
{
	[StructLayout(LayoutKind.Sequential)] public struct IMasterBootstrap { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IValueSet { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IModifiedCounter { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct ITouchModified { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IValueSerializer { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IValueEditor { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IMedullaCommand { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct ICommonCommandDispatcher { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IPop { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct ITaskAbortable { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct ITaskProgressable { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct ITaskDetermineProgress { IUnknown mUnknown; }
	[StructLayout(LayoutKind.Sequential)] public struct IEnumeratorGUID { IUnknown mUnknown; }

	public static class MedullaDevices
	{
		[StructLayout(LayoutKind.Sequential)] public struct IMedullaDeviceInteraction { IUnknown mUnknown; }
	}
}

namespace melveLia.Medulla.pMsShell
{
	[StructLayout(LayoutKind.Sequential)] public struct IWinTaskbarList { IUnknown mUnknown; }
}

namespace melveLia.Medulla.pMsStdShell
{
	/// <summary>
	/// The states of a taskbar button's progress display.
	/// </summary>
	public enum TaskbarStates
	{
		NOPROGRESS = 0,
		INDETERMINATE = 1,
		NORMAL = 2,
		ERROR = 4,
		PAUSED = 8,
	}
}

namespace melveLia.Medulla.pMsWindows
{
	[StructLayout(LayoutKind.Sequential)] public struct HWND__ { int unused; }
}

namespace melveLia.Medulla
{
	/// <summary>
	/// Where in the source a call was made, or nothing.
	/// </summary>
	public struct CSourceLocation_Optional
	{
		public string File;
		public int Line;
	}
}

namespace melveLia.Medulla
{
	[StructLayout(LayoutKind.Sequential)] public struct IObjectLock { IUnknown mUnknown; }
}

namespace melveLia.Medulla.Media
{
	/// <summary>
	/// A time code as the engine passes it: value, step and scale.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TimeCode_Type
	{
		public long Value;
		public long Step;
		public long Scale;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TimeBounds_Type
	{
		public TimeCode_Type Start;
		public TimeCode_Type Duration;
	}
}
