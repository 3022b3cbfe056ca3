using System;
using System.Reflection;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The about box's facts of the running program: its title and version.
  /// </summary>
  public static class FormAbout
  {
    private static Assembly Program
    {
      get { return Assembly.GetEntryAssembly() ?? typeof( FormAbout).Assembly; }
    }

    public static string AssemblyTitle
    {
      get
      {
        AssemblyTitleAttribute title = Program.GetCustomAttribute<AssemblyTitleAttribute>();
        return title != null && title.Title != "" ? title.Title : Program.GetName().Name;
      }
    }

    public static Version AssemblyVersion
    {
      get { return Program.GetName().Version; }
    }
  }
}
