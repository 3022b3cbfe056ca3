using System;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Starts the engine for the program and cleans it up at the end: Startup, then Cleanup (or
	/// Dispose, or the finalizer).
	/// </summary>
	public unsafe partial class MasterBootstrap
	{
		public MasterBootstrap()
		{
			mMasterBootstrap = MasterBootstrapStandIn.Create();
		}

		~MasterBootstrap()
		{
			Dispose(false);
		}

		private MasterBootstrapStandIn Bootstrap
		{
			get
			{
				MasterBootstrapStandIn b = MasterBootstrapStandIn.From(mMasterBootstrap);
				if (b == null)
					throw new ObjectDisposedException("MasterBootstrap");
				return b;
			}
		}

		/// <summary>
		/// Starts the engine once, scanning the program's folder; the engine's application
		/// object is held until Cleanup.
		/// </summary>
		public void Startup()
		{
			if (mStarted)
				return;
			Medulla.EnvReadArgs();
			AutoAddAppDirectory();
			int hr = Bootstrap.Startup();
			if (hr < 0)
				throw Medulla.NewExceptionHR(hr, "MasterBootstrap.Startup");
			mAppObject = Bootstrap.AppObject;
			NativeObject.AddRef(mAppObject);
			mStarted = true;
			mCleanuped = false;
			Medulla.VerboseWriteLine("MasterBootstrap started");
		}

		public void Cleanup()
		{
			innerCleanup();
		}

		public void AddFolder(string folder)
		{
			Bootstrap.Folders.Add(folder);
		}

		public void ClearFolders()
		{
			Bootstrap.Folders.Clear();
		}

		/// <summary>
		/// Lets go of the application object and stops the engine; runs once.
		/// </summary>
		private void innerCleanup()
		{
			if (mCleanuped)
				return;
			mCleanuped = true;
			IUnknown* app = mAppObject;
			mAppObject = null;
			NativeObject.Release(app);
			IMasterBootstrap* p = mMasterBootstrap;
			mMasterBootstrap = null;
			MasterBootstrapStandIn b = MasterBootstrapStandIn.From(p);
			if (b != null && mStarted)
			{
				Medulla.SavePersistentEnvarc();
				b.Cleanup();
				Medulla.VerboseWriteLine("MasterBootstrap cleaned up");
			}
			mStarted = false;
			NativeObject.Release(p);
		}
	}
}
