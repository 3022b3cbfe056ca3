using System;
using System.ComponentModel;
using System.Diagnostics;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Checks for a newer version of the program: once enabled, the engine downloads the version
	/// text at DownloadPath, Data holds it and DataChanged is raised. The history and the setups
	/// open their addresses in the browser.
	/// </summary>
	public class UpdateCheckComponentClr : Component, ISupportInitialize
	{
		/// <summary>
		/// The downloaded version text ("1.2.3.4"), empty when none came; Version is it parsed.
		/// </summary>
		public class UpdateData
		{
			public UpdateData(string versionText)
			{
				VersionText = versionText ?? "";
				Version version;
				Version = System.Version.TryParse(VersionText.Trim(), out version) ? version : new Version();
			}

			public string VersionText { get; private set; }
			public Version Version { get; private set; }
		}

		/// <summary>
		/// How the program asks for the check: Disable skips it, Force runs it again,
		/// ShowAlways shows any offered version, even one not newer.
		/// </summary>
		public enum DemandType { Normal, Force, Disable, ShowAlways }

		private bool mInitializing;
		private DemandType mDemand;
		private bool mEnabled;

		public UpdateCheckComponentClr()
		{
		}

		public UpdateCheckComponentClr(IContainer container)
		{
			container.Add(this);
		}

		public event EventHandler DataChanged;

		public string DownloadPath { get; set; }
		public string HistoryPath { get; set; }
		public string Setup32bitPath { get; set; }
		public string Setup64bitPath { get; set; }

		[DefaultValue(DemandType.Normal)]
		public DemandType Demand
		{
			get { return mDemand; }
			set
			{
				mDemand = value;
				if (mDemand == DemandType.Force && mEnabled && !mInitializing && !DesignMode)
					PerformCheck();
			}
		}

		[Browsable(false)]
		public UpdateData Data { get; private set; }

		/// <summary>
		/// Turning it on starts the check (after the designer has set all properties).
		/// </summary>
		[DefaultValue(false)]
		public bool Enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled != value)
				{
					mEnabled = value;
					if (mEnabled && !mInitializing && !DesignMode)
						PerformCheck();
				}
			}
		}

		public void BeginInit()
		{
			mInitializing = true;
		}

		public void EndInit()
		{
			mInitializing = false;
			if (mEnabled && !DesignMode)
				PerformCheck();
		}

		private void PerformCheck()
		{
			if (mDemand == DemandType.Disable)
				return;
			Data = new UpdateData(UpdateCheckStandIn.DownloadUtf8String(DownloadPath));
			Medulla.VerboseWriteLine("Update check: '" + Data.VersionText + "'");
			if (DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}

		public void OpenHistory()
		{
			Process.Start(HistoryPath);
		}

		public void OpenSetup32bit()
		{
			Process.Start(Setup32bitPath);
		}

		public void OpenSetup64bit()
		{
			Process.Start(Setup64bitPath);
		}
	}
}
