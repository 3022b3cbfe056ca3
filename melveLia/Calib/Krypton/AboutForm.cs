using System;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Shows the program's product name, version and copyright; a click closes it.
    /// </summary>
    public class AboutForm : KryptonForm
    {
        public AboutForm()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = AssemblyProduct + "\n" + MainAssembly.GetName().Version + "\n" + AssemblyCopyright;
            // The label fills the whole client area, so a click anywhere in the form closes it.
            label.Click += delegate { Close(); };
            Controls.Add(label);
            ClientSize = new System.Drawing.Size(360, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = AssemblyProduct;
        }

        /// <summary>
        /// The running program's assembly, or this one when no program started the process.
        /// </summary>
        public static Assembly MainAssembly
        {
            // GetEntryAssembly returns null when the process was started from unmanaged code. This
            // assembly is then used instead.
            get { return Assembly.GetEntryAssembly() ?? typeof(AboutForm).Assembly; }
        }

        public static string AssemblyProduct
        {
            get
            {
                // inherit is false. Only the first attribute found is used, and a missing one
                // gives an empty string.
                object[] attributes = MainAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                return attributes.Length == 0 ? "" : ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = MainAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                return attributes.Length == 0 ? "" : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
    }
}
