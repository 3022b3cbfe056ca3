using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// Asks for a password: a line telling what it unlocks, a second line below, the password and
  /// OK or Cancel.
  /// </summary>
  public class FormPassword : KryptonForm
  {
    private readonly KryptonLabel infoLabel = new KryptonLabel { Dock = DockStyle.Top };
    private readonly KryptonLabel infoSubLabel = new KryptonLabel { Dock = DockStyle.Top };
    private readonly KryptonTextBox passwordTextBox = new KryptonTextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
    private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
    private readonly KryptonButton cancelButton = new KryptonButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
    private readonly KryptonButton okButton = new KryptonButton { Text = "OK", DialogResult = DialogResult.OK };

    public FormPassword()
    {
      Text = "Password";
      ClientSize = new Size(420, 160);
      Padding = new Padding(8);
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = MaximizeBox = ShowInTaskbar = false;
      // The panel flows right to left, so Cancel sits at the right and OK to its left.
      buttonPanel.Controls.Add(cancelButton);
      buttonPanel.Controls.Add(okButton);
      // Docking runs from the last added control to the first. So infoLabel takes the top edge,
      // infoSubLabel sits below it, and the buttons take the bottom. The text box, added first,
      // fills what is left, so keep the Fill control first.
      Controls.Add(passwordTextBox);
      Controls.Add(buttonPanel);
      Controls.Add(infoSubLabel);
      Controls.Add(infoLabel);
      // Enter presses OK and Escape presses Cancel, and their DialogResult ends a modal dialog.
      AcceptButton = okButton;
      CancelButton = cancelButton;
    }

    public string InfoText
    {
      get { return infoLabel.Text; }
      set { infoLabel.Text = value; }
    }

    public string InfoSubText
    {
      get { return infoSubLabel.Text; }
      set { infoSubLabel.Text = value; }
    }

    /// <summary>
    /// A long password over several lines (shown as typed).
    /// </summary>
    public bool PasswordMultiline
    {
      get { return passwordTextBox.Multiline; }
      set { passwordTextBox.Multiline = value; }
    }

    public string PasswordText
    {
      get { return passwordTextBox.Text; }
      set { passwordTextBox.Text = value; }
    }
  }
}
