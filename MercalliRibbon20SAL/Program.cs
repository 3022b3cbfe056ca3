/*
 * Starts the Windows Forms application. It first hooks a handler for UI-thread exceptions, then
 * applies a culture read from the registry, then lets a "/culture" command-line argument override
 * it, and finally runs the ribbon form. The culture is set on the main thread before the form is
 * created, so the form's resources and formatting use it.
 */
using MercalliRibbon20SAL.Properties;
using melveLia.Mercalli.Core;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace MercalliRibbon20SAL
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += Application_ThreadException;

            SetCulture(ReadRegistryCulture());

            // Runs after the registry culture is applied, so a command-line culture takes
            // precedence.
            HandleCommandLineArgs();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MercalliRibbonForm());
        }

        private static void HandleCommandLineArgs()
        {
            var args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Length; i++)
            {
                // The culture name is the next argument, for example "/culture de-DE"; a trailing
                // "/culture" with no value is ignored, and if it is repeated, the last valid name
                // wins.
                if(args[i] == "/culture" && (i+1)<args.Length)
                {
                    i++;
                    SetCulture(args[i]);
                }
            }
        }

        static void SetCulture(string culture)
        {
            // Null or empty leaves the current cultures unchanged; an unknown name makes
            // CultureInfo throw, which is only traced.
            if (!string.IsNullOrEmpty(culture))
            {
                try
                {
                    var ci = new System.Globalization.CultureInfo(culture);
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                }
                catch
                {
                    Trace.WriteLine("Unknown Culture: "+culture);
                }
            }
        }
        /// <summary>
        /// Looks under the current user's key first and falls back to the machine key only if that
        /// yields nothing; returns an empty string when neither has a value.
        /// </summary>
        public static string ReadRegistryCulture()
        {
            string culture = "";
            if (string.IsNullOrEmpty(culture))
            {
                //first - try user
                try
                {
                    using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\melveLia"))
                    {
                        if (key != null)
                        {
                            // A missing value gives null; a non-string value throws on the cast
                            // and is swallowed like any other registry failure.
                            culture = (string)key.GetValue("Culture");
                        }
                    }
                }
                catch
                {
                }
            }
            if (string.IsNullOrEmpty(culture))
            {
                //second - try machine
                try
                {
                    using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\melveLia"))
                    {
                        if (key != null)
                        {
                            culture = (string)key.GetValue("Culture");
                        }
                    }
                }
                catch
                {
                }
            }

            return culture;
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Debugging.TraceException(e.Exception);
            MessageBox.Show(e.Exception.Message, "Mercalli Runtime Error");
        }
    }
}
