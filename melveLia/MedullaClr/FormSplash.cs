using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The window shown while a program starts: borderless, centred, with the program's product
	/// name.
	/// </summary>
	public class FormSplash : Form
	{
		public FormSplash()
		{
			Assembly main = Assembly.GetEntryAssembly() ?? typeof(FormSplash).Assembly;
			object[] attributes = main.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Font = new Font(SystemFonts.DefaultFont.FontFamily, 16f);
			label.Text = attributes.Length == 0 ? main.GetName().Name : ((AssemblyProductAttribute)attributes[0]).Product;
			Controls.Add(label);
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(400, 200);
		}

		/// <summary>
		/// The splash over a picture: the window takes the picture's size where the product name
		/// finds room inside the padding (else it keeps its own), and the name stands inside it.
		/// </summary>
		public FormSplash(Image image, Padding padding) : this()
		{
			BackgroundImage = image;
			BackgroundImageLayout = ImageLayout.Stretch;
			Padding = padding;
			Controls[0].BackColor = Color.Transparent;
			if (image != null && image.Width > padding.Horizontal && image.Height > padding.Vertical) ClientSize = image.Size;
		}

		/// <summary>Shown, its name is painted and the window is due for painting, so that Update
		/// paints it before the message loop runs.</summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (!value) return;
			Invalidate();
			Controls[0].Refresh();
		}
	}
}
