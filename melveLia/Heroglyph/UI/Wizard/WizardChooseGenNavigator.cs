using System;
using System.ComponentModel;
using System.Windows.Forms;

using ComponentFactory.Krypton.Navigator;
using melveLia.UI.KryptonWizard;
using melveLia.UI.KryptonWizard.Assortment;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI.Wizard
{
	/// <summary>
	/// The generic wizard's pages: choosing an item of the collection, then the video format.
	/// Either page can be hidden; Finished and Canceled come from the wizard.
	/// </summary>
	public class WizardChooseGenNavigator : UserControl, IWindowManagerRef
	{
		/// <summary>
		/// Each wizard page lives in two places: in mWizard.Pages, and inside a KryptonPage of the
		/// navigator. The Visible setters below keep the two in step.
		/// </summary>
		private readonly GenWizard mWizard = new GenWizard();
		private readonly WizardNavigator mNavigator = new WizardNavigator();
		private readonly AssortmentWizardPage mAssortmentPage = new AssortmentWizardPage();
		private readonly WizardVideoFormatPage mFormatPage = new WizardVideoFormatPage();
		private readonly KryptonPage mChoosePage = new KryptonPage();
		private readonly KryptonPage mVideoFormatPage = new KryptonPage();

		public WizardChooseGenNavigator()
		{
			mAssortmentPage.Dock = DockStyle.Fill;
			mFormatPage.Dock = DockStyle.Fill;
			mFormatPage.Wizard = mWizard;
			mChoosePage.Controls.Add(mAssortmentPage);
			mVideoFormatPage.Controls.Add(mFormatPage);
			mWizard.Pages.Add(mAssortmentPage);
			mWizard.Pages.Add(mFormatPage);
			mWizard.AssortmentPage = mAssortmentPage;
			mNavigator.Dock = DockStyle.Fill;
			mNavigator.KryptonPages.AddRange(new KryptonPage[] { mChoosePage, mVideoFormatPage });
			mNavigator.Wizard = mWizard;
			// Re-raised with this control as the sender. With no subscriber, nothing happens.
			mWizard.Finished += delegate { if (Finished != null) Finished(this, EventArgs.Empty); };
			mWizard.Canceled += delegate { if (Canceled != null) Canceled(this, EventArgs.Empty); };
			// Next on the last page ends the wizard.
			mWizard.UnhandledNextPage += delegate { mWizard.PerformFinish(); };
			Controls.Add(mNavigator);
		}

		public event EventHandler Finished;
		public event EventHandler Canceled;

		[Browsable(false)]
		public GenWizard Wizard
		{
			get { return mWizard; }
		}

		[Browsable(false)]
		public AssortmentWizardPage AssortmentPage
		{
			get { return mAssortmentPage; }
		}

		[Browsable(false), DefaultValue(null)]
		public WindowManager WindowManager
		{
			// Forwarded to the wizard, so this control keeps no copy of its own.
			get { return mWizard.WindowManager; }
			set { mWizard.WindowManager = value; }
		}

		[Browsable(false)]
		public EnumValues Assortment
		{
			get { return mWizard.Assortment; }
			set { mWizard.Assortment = value; }
		}

		public bool AssortmentPageVisible
		{
			get { return mAssortmentPage.Visible; }
			// Hides or shows the wizard page and its navigator page together. The getter reads
			// only the wizard page.
			set { mAssortmentPage.Visible = value; mChoosePage.Visible = value; }
		}

		public bool VideoFormatPageVisible
		{
			get { return mFormatPage.Visible; }
			set { mFormatPage.Visible = value; mVideoFormatPage.Visible = value; }
		}

		public VideoFormat SelectedVideoFormat
		{
			get { return mFormatPage.SelectedVideoFormat; }
		}

		/// <summary>
		/// Makes the format page active directly, whichever page is shown now.
		/// </summary>
		public void ActivateFormatPage()
		{
			mWizard.ActivePage = mFormatPage;
		}

		protected override void Dispose(bool disposing)
		{
			// mWizard is never added to Controls, so the base disposal does not reach it.
			if (disposing)
				mWizard.Dispose();
			base.Dispose(disposing);
		}
	}
}
