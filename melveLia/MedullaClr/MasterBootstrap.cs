/*
 * Holds native pointers to a bootstrap and an application object, plus started and cleaned-up
 * flags. Both Dispose paths end in innerCleanup, and the public Dispose also suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Reflection;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	public partial class MasterBootstrap : IDisposable
	{
		private unsafe IMasterBootstrap* mMasterBootstrap;

		private unsafe IUnknown* mAppObject;

		private bool mStarted;

		private bool mCleanuped;

		private void __Cleanup()
		{
			innerCleanup();
		}

		private void AutoAddAppDirectory()
		{
			string directoryName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string currentDirectory = System.Environment.CurrentDirectory;
			// Only when the current directory differs from the executing assembly's directory is
			// the folder list cleared and the assembly directory added, as the logged message
			// says, to set the scan path.
			if (!(currentDirectory == directoryName))
			{
				Medulla.VerboseWriteLine("ExecPath (" + directoryName + ") != CurPath (" + currentDirectory + "): set scan path");
				ClearFolders();
				AddFolder(directoryName);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				__Cleanup();
			}
			else
			{
				innerCleanup();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
