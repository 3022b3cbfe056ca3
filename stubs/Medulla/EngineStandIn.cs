// Stand-in for the native Medulla engine (not the real library): the bootstrap that starts
// and cleans up the engine with its list of plug-in folders, the application object it hands
// out while started, and the observer that prints verbose and debug lines.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace melveLia.Medulla
{
	public sealed unsafe class MasterBootstrapStandIn : IDisposable
	{
		public readonly List<string> Folders = new List<string>();

		public bool Started { get; private set; }

		/// <summary>
		/// The engine's application object while it is started.
		/// </summary>
		public IUnknown* AppObject { get; private set; }

		public static IMasterBootstrap* Create()
		{
			return NativeObject.Create<IMasterBootstrap>(new MasterBootstrapStandIn());
		}

		public static MasterBootstrapStandIn From(void* p)
		{
			return NativeObject.Target<MasterBootstrapStandIn>(p);
		}

		/// <summary>
		/// Starts the engine once; the folders are those to be scanned for plug-ins (none are
		/// loaded here). Returns 0, or 1 when it was already started.
		/// </summary>
		public int Startup()
		{
			if (Started)
				return 1;
			foreach (string folder in Folders)
				MedullaObserver.Write(MedullaObserver.VerboseBit, "Medulla scan folder: " + folder);
			AppObject = NativeObject.Create<IUnknown>(ValueSetStandIn.From(ValueSetStandIn.Create()));
			Started = true;
			return 0;
		}

		public int Cleanup()
		{
			if (!Started)
				return 1;
			NativeObject.Release(AppObject);
			AppObject = null;
			Started = false;
			return 0;
		}

		public void Dispose()
		{
			Cleanup();
		}
	}

	/// <summary>
	/// The engine's observer: its mode bits say which lines are written (bit 0 debug lines,
	/// bit 2 verbose lines); written lines go to standard output.
	/// </summary>
	public static class MedullaObserver
	{
		public const uint DebugBit = 1u;
		public const uint VerboseBit = 4u;

		public static uint Mode;

		public static void Write(uint bit, string text)
		{
			if ((Mode & bit) != 0)
				Console.Out.WriteLine(text);
		}

		public static void Flush()
		{
			Console.Out.Flush();
		}
	}
}

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The engine's exported helpers that the wrappers call.
	/// </summary>
	public static unsafe class MedullaNative
	{
		public static Guid ToGuid(Guid* g)
		{
			return *g;
		}

		/// <summary>
		/// A millisecond tick count.
		/// </summary>
		public static uint GetTickCount1000()
		{
			return (uint)Environment.TickCount;
		}

		/// <summary>
		/// The distance between two tick counts, across a wrap of the counter too.
		/// </summary>
		public static uint AbsTickCount1000Diff(uint a, uint b)
		{
			uint d = unchecked(a - b);
			return d > uint.MaxValue / 2 ? unchecked(0u - d) : d;
		}

		public static void SetObserverMode(uint mode)
		{
			melveLia.Medulla.MedullaObserver.Mode = mode;
		}

		public static uint GetObserverMode()
		{
			return melveLia.Medulla.MedullaObserver.Mode;
		}

		public static void ObserverFlush()
		{
			melveLia.Medulla.MedullaObserver.Flush();
		}

		public static string HResultText(int hr)
		{
			Exception e = Marshal.GetExceptionForHR(hr);
			return e == null ? "" : e.Message;
		}

		public static string ToManagedString(string s)
		{
			return s ?? "";
		}
	}
}
