using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI;

using DirectShowLib;
using DirectShowLib.Diagnostics;



namespace MercalliRibbon20SAL
{
	public partial class AboutForm : KryptonForm
	{
		static AboutForm()
		{
			// DateTime.MaxValue marks "no expiry". The constructor adds an expiry note only when
			// ExpireAt differs from it.
			ExpireAt = DateTime.MaxValue;
		}

		public AboutForm()
		{
			InitializeComponent();

			// This replaces the designer text of the help link. The label texts below also replace
			// designer placeholders, so InitializeComponent must run first.
			this.getHelpLinkLabel.Values.Text = ErrorReportComponent.GetHelpFromButtonText;

			// system version
			this.systemLabel.Text = Environment.OSVersion + " - " + Environment.ProcessorCount + " Processors ";
 			this.appNameLabel.Text = FullProductText;
            // Shows the full four-part version, followed by the short date and long time derived
            // in AssemblyDateTime.
            this.versionLabel.Text = AssemblyFullVersion + "  (" + AssemblyDateTime.ToShortDateString() + " " + AssemblyDateTime.ToLongTimeString() + ")";

			// culture
			this.cultureLabel.Text = MercalliRibbon20SAL.Properties.Resources.CultureText + " " + System.Threading.Thread.CurrentThread.CurrentUICulture.DisplayName + " / (" + System.Threading.Thread.CurrentThread.CurrentUICulture.Name +")";

			// copyright
			this.copyrightLabel.Text = AssemblyCopyright + "  -- " + MercalliRibbon20SAL.Properties.Resources.AllRightsReserved;
			this.tekLabel.Text = MercalliRibbon20SAL.Properties.Resources.TechnologyRevision + " r"+MercalliBaseFilterComponent.Revision;
			this.authorLabel.Text = MercalliRibbon20SAL.Properties.Resources.CreatedByHB;

			if (MercalliBaseFilterComponent.Licensed)
				this.versionLabel.Text += " [licensed]";

			if (ExpireAt != DateTime.MaxValue)
				this.versionLabel.Text += " [expires at " + AboutForm.ExpireAt.ToShortDateString()+"]";
        }

        /// <summary>
        /// Modal mode is not stored on its own; it is simply whether the close button is visible.
        /// Hiding the button also stops the button, the panel and the homepage link from closing
        /// the form.
        /// </summary>
        private bool ModalMode
        {
            get { return this.closeButton.Visible; }
            set { this.closeButton.Visible = value; }
        }

        private void PerformClose()
        {
            this.Close();
        }

		public static System.Reflection.Assembly MainAssembly
		{
			get
			{
				return System.Reflection.Assembly.GetEntryAssembly();
			}
		}

		public static String AssemblyFullVersion
		{
			get
			{
				return MainAssembly.GetName().Version.ToString();
			}
		}

		public static String AssemblyMidVersion
		{
			get 
			{ 
				return MainAssembly.GetName().Version.ToString(3);
			}
		}

		public static String AssemblyShortVersion
		{
			get 
			{ 
				return MainAssembly.GetName().Version.ToString(2);
			}
		}

		public static string AssemblyProduct
		{
			get
			{
				// Get all Product attributes on this assembly
				object[] attributes = MainAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

				// If there aren't any Product attributes, return an empty string
				if (attributes.Length == 0)
					return "";
				
				// If there is a Product attribute, return its value
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public static string AssemblyCopyright
		{
			get
			{
				// Get all Copyright attributes on this assembly
				object[] attributes = MainAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

				// If there aren't any Copyright attributes, return an empty string
				if (attributes.Length == 0)
					return "";

				// If there is a Copyright attribute, return its value
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		public static String AssemblyCompany
		{
			get 
			{
				// Get all Company attributes on this assembly

				object[] attributes = MainAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

				// If there aren't any Company attributes, return an empty string
				if (attributes.Length == 0)
					return "";

				// If there is a Company attribute, return its value

				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}

		public static DateTime AssemblyDateTime
		{
			get 
			{ 
				const int MajorBias = 0;
				const int MajorScale = 1;
				const int MinorScale = 2;

				Version version = MainAssembly.GetName().Version;

				// Build counts days and Revision counts two-second steps from the base date, the
				// scheme .NET uses for "*" versions. For example, Build 100 and Revision 3600 give
				// 100 days past the base plus 7200 seconds, which is 02:00 on that day. MajorBias
				// 0 and MajorScale 1 leave the day count unchanged.
				DateTime date = new DateTime(2000,1,1).AddDays(version.Build * MajorScale + MajorBias).AddSeconds(version.Revision * MinorScale);

				return date;
			}
		}

		public static String ExtraProductText 
		{
			get; 
			set;
		}

		public static DateTime ExpireAt
		{
			get; 
			set;
		}

		public static String FullProductText
		{
			get 
			{ 
				// A null or empty extra text yields only the product name. Otherwise the two are
				// joined with a single space.
				if (String.IsNullOrEmpty(ExtraProductText))
					return AssemblyProduct;
				else
					return AssemblyProduct + " " + ExtraProductText;
				
			}
		}


		#region Event Handling

		private void closeButton_Click(object sender, EventArgs e)
		{
			if (ModalMode) this.PerformClose(); 
		}

		private void kryptonPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (ModalMode) this.PerformClose(); 
		}

		private void homepageLinkLabel_LinkClicked(object sender, EventArgs e)
		{
			try
			{
				String href = this.homepageLinkLabel.Text;
				// The Tag holds the link target. The displayed text is used as the address only
				// when the Tag is null, empty or not a string.
				if (! String.IsNullOrEmpty(this.homepageLinkLabel.Tag as string))
					href = this.homepageLinkLabel.Tag as string;

				// Any exception from starting the process is caught below and printed. In that
				// case the close step is skipped and the form stays open.
				Process.Start(href);

				if (ModalMode) this.PerformClose(); 

			}
			catch(System.Exception ex)
			{
				DsDebug.PrintException(ex);
			}
		}

		private void getHelpLinkLabel_LinkClicked(object sender, EventArgs e)
		{
			// Unlike the other handlers, this one closes without checking modal mode. It then
			// opens the observer dialog with no filter graph.
			this.PerformClose(); 

			ErrorReportComponent.ShowObserverDialog(null);
		}
		#endregion

	}
}
