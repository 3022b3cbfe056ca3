using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Calib.Krypton;

namespace AppRibbonCalibrator
{
	/// <summary>
	/// A message box that also holds a video (click it to play), such as the instruction video
	/// for recording a calibration video; the video is left out when its file is missing.
	/// </summary>
	public class FormDialog : KryptonForm
	{
		public FormDialog(string text, string caption, MessageBoxButtons buttons, string videoFileName)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			FlowLayoutPanel layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
			layout.Controls.Add(new KryptonLabel { Text = text, MaximumSize = new Size(480, 0) });
			// The player is added only when a file name is given and that file exists; otherwise
			// the dialog shows just the text and the buttons.
			if (!string.IsNullOrEmpty(videoFileName) && File.Exists(videoFileName))
			{
				EmbeddedPlayerControl player = new EmbeddedPlayerControl { Size = new Size(480, 270) };
				player.FileName = videoFileName;
				layout.Controls.Add(player);
			}
			FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
			// AcceptButton keeps the first button and CancelButton ends on the last one. For
			// YesNoCancel, Enter gives Yes and Esc gives Cancel; with OK alone, both give OK.
			foreach (DialogResult result in ResultsOf(buttons))
			{
				KryptonButton button = new KryptonButton { DialogResult = result };
				button.Text = result == DialogResult.OK ? Localize.Txt_Button_OK_86600CEF9A984B30BC1B0126BE826387
					: result == DialogResult.Cancel ? Localize.Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 : result.ToString();
				buttonPanel.Controls.Add(button);
				if (AcceptButton == null) AcceptButton = button;
				CancelButton = button;
			}
			layout.Controls.Add(buttonPanel);
			Controls.Add(layout);
		}

		static DialogResult[] ResultsOf(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
				case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
				case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
				case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
				case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
				// Any other value, including OK, gives a single OK button.
				default: return new[] { DialogResult.OK };
			}
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, string videoFileName)
		{
			// The using block disposes the form once ShowDialog returns, because a form shown
			// modally is only hidden when it closes.
			using (FormDialog dialog = new FormDialog(text, caption, buttons, videoFileName))
				return dialog.ShowDialog();
		}
	}
}
