/*
 * Starts the Windows Forms video application. Command-line switches set diagnostic and licensing
 * flags, and a splash form is shown. A bootstrap object is then started before the main form runs
 * and cleaned up after it closes. The splash is removed by an idle handler once the message loop
 * is running. User settings are saved only when the main form returns without an exception, while
 * the bootstrap is disposed in every case.
 */
using System;
using System.Windows.Forms;

using melveLia.MedullaClr;
using melveLia.pSystemClr;
using melveLia.VidTriService;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;

namespace VideoTriumviratApp
{
    static class Program
    {
        static FormSplash Splash;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The first element is the executable path, which matches no switch; unrecognised
            // arguments are ignored the same way.
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (arg == "-verbose")
                {
                    Medulla.ActivateVerbose();
                }
                else if (arg == "-debug")
                    Medulla.ActivateDebug();
                else if (arg == "-tryout")
                    VidTriMediaServiceComponent.AlwaysTryout = true;
                else if (arg == "-help" || arg == "--help")
                {
                    // The message box blocks until closed, after which startup continues normally.
                    MessageBox.Show("Options:\n\n"
                        + "--help: \t\tShow this help\n"
                        + "-verbose: \t\tEnabled debug prints\n"
                        + "-tryout: \t\tDisable license\n"
                        + "-language: \te.g. en-US\n"
                        + "-viewdenoise: \tView denoise result\n"
                        + "-nocalibrator: \tDisable calibrator\n",
                        "Northwind Prodrenalin");
                }
            }
            Medulla.VerboseWriteLine("Run: " + Environment.CommandLine);
            Medulla.VerboseWriteLine("pwd: " + Environment.CurrentDirectory);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Splash = new FormSplash();
            Splash.Show();
            Splash.Update();
            // Idle first fires only after Application.Run starts pumping messages, so the splash
            // stays up through bootstrap.Startup.
            Application.Idle += new EventHandler(Application_Idle);
            {
                MasterBootstrap bootstrap = new MasterBootstrap();
                try
                {
                    bootstrap.Startup();

                    melveLia.pSystemClr.Localize.ApplyCulture();
                    Application.Run(new FormVideoTriumviratApp());

                    // Runs pending finalizers of objects left by the closed form before settings
                    // are saved and the bootstrap cleaned up.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    VideoTriumviratApp.Properties.Settings.Default.Save();

                    bootstrap.Cleanup();
                }
                finally
                {
                    if (bootstrap != null)
                        bootstrap.Dispose();
                }
                Medulla.VerboseWriteLine("Exit: " + Environment.CommandLine);
            }
        }

        /// <summary>
        /// The first idle disposes the splash; the next idle unsubscribes this handler, so it runs
        /// exactly twice.
        /// </summary>
        static void Application_Idle(object sender, EventArgs e)
        {
            if (Splash != null)
            {
                Splash.Dispose();
                Splash = null;
            }
            else
                Application.Idle -= Application_Idle;
        }
    }
}
