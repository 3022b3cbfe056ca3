using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The look of the windows the studio opens.
  /// </summary>
  public static class FormUtils
  {
    /// <summary>
    /// A window opened over the program's main window: it stays above it (its owner unless it
    /// has one) and has no button to minimize it.
    /// </summary>
    public static void SubFormStyle(Form form)
    {
      form.MinimizeBox = false;
      if (form.Owner == null && Application.OpenForms.Count > 0 && Application.OpenForms[0] != form)
        form.Owner = Application.OpenForms[0];
    }
  }
}
