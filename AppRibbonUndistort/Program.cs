using System;
using System.Windows.Forms;
using melveLia.MedullaClr;

namespace AppRibbonUndistort
{
	static class Program
	{
		/// <summary>
		/// Starts the engine, runs the undistort window, and cleans the engine up after it.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Medulla.InterpretCommandLineArgs(Environment.GetCommandLineArgs());
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			using (MasterBootstrap bootstrap = new MasterBootstrap())
			{
				bootstrap.Startup();
				Application.Run(new FormUndistortApp());
				bootstrap.Cleanup();
			}
		}
	}
}
