// The start of the Heroglyph titling program: its main window over a window manager, which
// tells it that the engine has started.
using System;
using System.Windows.Forms;
using melveLia.Heroglyph.UI;

static class Program
{
	[STAThread]
	static void Main()
	{
		Application.EnableVisualStyles();
		using (WindowManager wm = new WindowManager())
		using (ProfessionalForm form = new ProfessionalForm())
		{
			wm.MainWindow = form;
			form.WindowManager = wm;
			// The engine names its help file: the placeholder that the build copies beside the program.
			wm.Values[EnumValues.HelpInfo].SetString("chm", System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "en", "Heroglyph.chm"));
			wm.OnApplicationStarted();
			Application.Run(form);
		}
	}
}
