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
		/// The splash over a picture: the window takes the picture's size, and the product name
		/// stands inside the padding.
		/// </summary>
		public FormSplash(Image image, Padding padding) : this()
		{
			BackgroundImage = image;
			BackgroundImageLayout = ImageLayout.Stretch;
			Padding = padding;
			Controls[0].BackColor = Color.Transparent;
			if (image != null) ClientSize = image.Size;
		}
	}
}
