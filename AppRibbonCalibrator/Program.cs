using System;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr;

namespace AppRibbonCalibrator
{
	static class Program
	{
		/// <summary>
		/// The video that shows how to record a calibration video, under Resources beside the
		/// program.
		/// </summary>
		public static string InstructionVideoPath
		{
			get { return Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Resources"), "CalibrationInstruction.mp4"); }
		}

		/// <summary>
		/// Starts the engine, runs the calibrator window, and cleans the engine up after it.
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
				Application.Run(new FormCalibrartorApp());
				bootstrap.Cleanup();
			}
		}
	}
}
