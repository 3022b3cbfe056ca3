using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// A keyframed text value, written when the box is left or Enter is pressed; as a file name it
	/// has a button that picks the file.
	/// </summary>
	public class InstantKeyframeTextControl : InstantKeyframeValueControl
	{
		public enum TextTypeEnum
		{
			Text,
			FileName
		}

		private readonly KryptonTextBox textBox = new KryptonTextBox { Dock = DockStyle.Fill };
		private readonly KryptonButton browseButton = new KryptonButton { Text = "...", Size = new System.Drawing.Size(28, 22), Visible = false };
		private TextTypeEnum mTextType;

		public InstantKeyframeTextControl()
		{
			valuePanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100f);
			valuePanel.ColumnStyles[1] = new ColumnStyle();
			valuePanel.RowCount = 1;
			valuePanel.RowStyles.Add(new RowStyle());
			valuePanel.Controls.Add(textBox, 0, 0);
			valuePanel.Controls.Add(browseButton, 1, 0);
			textBox.Validated += textBox_Validated;
			textBox.KeyDown += textBox_KeyDown;
			browseButton.Click += browseButton_Click;
		}

		[DefaultValue(TextTypeEnum.Text), Category("Conf")]
		public TextTypeEnum TextType
		{
			get { return mTextType; }
			set
			{
				mTextType = value;
				browseButton.Visible = value == TextTypeEnum.FileName;
			}
		}

		protected override bool ShowValue(ValueEditor editor)
		{
			string v = editor.GetString() ?? "";
			textBox.Text = v;
			return v.Length == 0;
		}

		protected override void WriteNeutralValue(ValueEditor editor)
		{
			editor.SetString("");
		}

		private void Edit()
		{
			string v = textBox.Text;
			if (Notifying && InstantEditorService is ValueEditor editor && editor.GetString() != v)
			{
				Apply(e => e.SetString(v));
				SetNeutralState(v.Length == 0);
			}
		}

		private void textBox_Validated(object sender, EventArgs e)
		{
			Edit();
		}

		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				Edit();
			}
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.FileName = textBox.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					textBox.Text = dialog.FileName;
					Edit();
				}
			}
		}
	}
}
