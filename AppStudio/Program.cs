/*
 * Starts the application: shows a splash, applies command-line options, installs global handlers,
 * runs MainForm inside a MasterBootstrap scope, then saves settings and cleans up. The splash is
 * removed later through the Idle event once the message loop runs.
 */
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AppStudio.Properties;

using melveLia;
using melveLia.MedullaClr;

namespace AppStudio
{
	static class Program
	{
		#region -  Private section  -

		static private FormSplash Splash;

		#endregion -  Private section  -



		#region -  Public section  -


		#region -  Main entry point  -
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );

			Splash = new FormSplash( Resources.mosaic256, new Padding( 10, 60, 10, 40 ) );
			Splash.Show();
			// Update paints the splash right away, because no message loop is running yet to
			// process its paint message.
			Splash.Update();

			var args = Environment.GetCommandLineArgs();
			Medulla.InterpretCommandLineArgs( args );
			PAV2ServiceComponentClr.InterpretCommandLineArgs( args );

			// The match is exact and case-sensitive, so "-NoGpu" leaves the GPU setting unchanged.
			foreach (var arg in args)
				if (arg == "-nogpu")
					Medulla.EnvarcSetBool( MediaParam.EnvarcGpuEnabled, false );

			Medulla.EnvReadArgs();

			Medulla.VerboseWriteLine( "Run: " + Environment.CommandLine );
			Medulla.VerboseWriteLine( "pwd: "+Environment.CurrentDirectory );

			// Getting rid of splash
			Application.Idle += Application_Idle;
			// With a ThreadException handler attached, UI-thread exceptions are only logged and
			// the default error dialog is not shown.
			Application.ThreadException += Application_ThreadException;

			AppKeysComponent.Install();

			MedullaMedia.CreateFlushers();

			using (var bootstrap = new MasterBootstrap())
			{
				bootstrap.Startup();

				melveLia.pSystemClr.Localize.ApplyCulture();

				RibbonMediaTranscodeUIGrearComponent.LoadProgramSettings();

				// Run blocks until MainForm closes; the settings saves below run only if it
				// returns normally.
				Application.Run( new MainForm() );

				RibbonMediaTranscodeUIGrearComponent.SaveProgramSettings();

				Settings.Default?.Save();

				// Forcing a collection and waiting for finalizers lets pending finalizers run
				// before bootstrap.Cleanup.
				GC.Collect();
				GC.WaitForPendingFinalizers();

				bootstrap.Cleanup();
			}

			Medulla.VerboseWriteLine( "Exit: " + Environment.CommandLine );
		}

		private static void Application_ThreadException( object sender, System.Threading.ThreadExceptionEventArgs e )
		{
			Medulla.VerboseException( e.Exception );
		}


		/// <summary>
		/// The first idle event disposes the splash and clears the field; the next idle event finds
		/// it null and unsubscribes this handler.
		/// </summary>
		private static void Application_Idle( object sender, EventArgs e )
		{
			if ( Splash != null )
			{
				Splash.Dispose();
				Splash = null;
			}
			else
				Application.Idle -= Application_Idle;
		}

		#endregion -  Main entry point  -


		#endregion -  Public section  -
	}
}
