using System;
using System.IO;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A place in the source: file and line.
	/// </summary>
	public struct MSLOC
	{
		public string File;

		public int Line;

		public static MSLOC SLOC(string file, int line)
		{
			return new MSLOC { File = file, Line = line };
		}

		public override string ToString()
		{
			return File == null ? "" : Path.GetFileName(File) + "(" + Line + ")";
		}
	}

	/// <summary>
	/// Lines written through the engine's observer: verbose lines only after ActivateVerbose
	/// (or -verbose), debug lines only after ActivateDebug (or -debug); WriteLine and
	/// WarnWriteLine always.
	/// </summary>
	public partial class Medulla
	{
		public static void VerboseWriteLine(string text)
		{
			MedullaObserver.Write(MedullaObserver.VerboseBit, text);
		}

		public static void VerboseEvent(string text)
		{
			MedullaObserver.Write(MedullaObserver.VerboseBit, DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
		}

		public static void VerboseEvent(MSLOC location, string text)
		{
			VerboseEvent(location + ": " + text);
		}

		public static void DebugWriteLine(string text)
		{
			MedullaObserver.Write(MedullaObserver.DebugBit, text);
		}

		public static void DebugWriteLine(MSLOC location, string text)
		{
			MedullaObserver.Write(MedullaObserver.DebugBit, location + ": " + text);
		}

		public static void WriteLine(string text)
		{
			Console.Out.WriteLine(text);
		}

		public static void WarnWriteLine(string text)
		{
			Console.Error.WriteLine("Warning: " + text);
		}

		/// <summary>
		/// level 0 writes the exception as a verbose line, -1 as a debug line, 1 writes it and
		/// shows it in a message box.
		/// </summary>
		private static void PrintException(Exception e, int level)
		{
			if (e == null)
				return;
			string text = "Exception: " + ExceptionMessage(e) + "\n" + e.StackTrace;
			if (level < 0)
			{
				DebugWriteLine(text);
				return;
			}
			VerboseWriteLine(text);
			if (level > 0 && !IsInDesigner)
				ShowErrorMessageBox(e, "Exception");
		}
	}
}
