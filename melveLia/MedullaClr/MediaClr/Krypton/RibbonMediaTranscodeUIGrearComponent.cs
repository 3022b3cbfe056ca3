using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The studio's program gear: the parts of the main window that a program over the transcode
  /// service shares (messages, names of the program). Its other members follow its callers.
  /// </summary>
  public partial class RibbonMediaTranscodeUIGrearComponent : Component
  {
    private string mPublicAppName = "";

    public RibbonMediaTranscodeUIGrearComponent()
    {
    }

    public RibbonMediaTranscodeUIGrearComponent(IContainer container) : this()
    {
      container.Add(this);
    }

    /// <summary>
    /// The program's name as its user sees it, the caption of its messages.
    /// </summary>
    [DefaultValue("")]
    public string PublicAppName
    {
      get { return mPublicAppName; }
      set { mPublicAppName = value ?? ""; }
    }

    public DialogResult MessageDialog(string text, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information)
    {
      return MessageBox.Show(text, PublicAppName, buttons, icon);
    }
  }
}
