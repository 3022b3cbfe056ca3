/*
 * Hosts a wizard navigator whose five pages are built in InitializeComponent and forwards the
 * wizard's Start, Canceled, Finished and UnhandledNextPage events as this control's own events,
 * with itself as sender. When the navigator's wizard changes, the forwarding handlers move from
 * the old wizard to the new one. Setting WindowManager passes it on to the wizard and localizes
 * the reset button. The preview gets an image provider while it is open, and Perform starts a new
 * project from VideoFormat.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Diagnostics;

using Microsoft.Win32;

using Reg = Microsoft.Win32.Registry;

using melveLia.UI.KryptonWizard;
using melveLia.UI.Video;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.Objects;
using melveLia.UI.Messenger;
using melveLia.UI.Picture;
using melveLiaIntuiUiV1.Messenger;
using melveLia.Heroglyph.UI.BaseServices;
using melveLia.Heroglyph.UI.Presenter;
using melveLia.UI.KryptonWizard.ButtonSpec;

namespace melveLia.Heroglyph.UI.Wizard {
	public partial class DiashowWizardNavigator : UserControl, IWindowManagerRef, IWizardWizardNavigatorRef, IPerformObject {
		#region Methods
		/// <summary>
		/// InitializeComponent must run first because it creates wizardNavigator, the button specs
		/// and the image list used below.
		/// </summary>
		public DiashowWizardNavigator() {
			InitializeComponent();

			Disposed += NavigatorControl_Disposed;

			// Wizard an den Navigator binden
			this.wizardNavigator.WizardChanged += this.wizardNavigator_WizardChanged;
			// The designer leaves both button specs with Navigation null, so they are bound to the
			// navigator here.
			resetNavigatorButtonSpec.Navigation = this.wizardNavigator;
			previewNavigatorButtonSpec.Navigation = this.wizardNavigator;

			// The wizard was assigned inside InitializeComponent, before WizardChanged was
			// subscribed, so its handlers must be installed by hand here.
			mWizard = this.wizardNavigator.Wizard as DiashowWizard;
			if (mWizard != null)
				InstallWizardEvents(mWizard);

            previewImageList.Decoraters.Add(new ImageTimeCursorDecor());
        }

		/// <summary>
		/// Clears the public events as well as unhooking the wizard, so the control keeps no
		/// references to its subscribers after disposal.
		/// </summary>
		private void NavigatorControl_Disposed(object sender, EventArgs e) {
			this.wizardNavigator.WizardChanged -= this.wizardNavigator_WizardChanged;

			if (mWizard != null)
				UninstallWizardEvents(mWizard);

			mWizard = null;
			Canceled = null;
			Finished = null;
			Start = null;
			UnhandledNextPage = null;
        }

		private void InstallWizardEvents(WizardComponent wizard) {
			wizard.Start += Wizard_Start;
			wizard.Canceled += Wizard_Canceled;
			wizard.Finished += Wizard_Finished;
			wizard.UnhandledNextPage += Wizard_UnhandledNextPage;
		}

		private void UninstallWizardEvents(WizardComponent wizard) {
			wizard.Start -= Wizard_Start;
			wizard.Canceled -= Wizard_Canceled;
			wizard.Finished -= Wizard_Finished;
			wizard.UnhandledNextPage -= Wizard_UnhandledNextPage;
        }
		#endregion
		#region Events
		[Category("Wizard")]
		public event EventHandler Canceled;
		[Category("Wizard")]
		public event EventHandler Finished;
		[Category("Wizard")]
		public event EventHandler Start;
		[Category("Wizard")]
		public event EventHandler UnhandledNextPage;
		#endregion
		#region Event implementations
		/// <summary>
		/// Unhooks the old wizard before hooking the new one, so events come from only one wizard
		/// at a time. If the new wizard is not a DiashowWizard, mWizard becomes null and nothing is
		/// forwarded.
		/// </summary>
		private void wizardNavigator_WizardChanged(object sender, EventArgs e) {
			if (mWizard != null)
				UninstallWizardEvents(mWizard);

			mWizard = this.wizardNavigator.Wizard as DiashowWizard;

			if (mWizard != null)
				InstallWizardEvents(mWizard);
		}

		private void Wizard_Finished(object sender, EventArgs e) {
			if (Finished != null)
				Finished(this, e);
		}

		private void Wizard_Canceled(object sender, EventArgs e) {
			if (Canceled != null)
				Canceled(this, e);
		}

		private void Wizard_Start(object sender, EventArgs e) {
			if (Start != null)
				Start(this, e);
		}

		private void Wizard_UnhandledNextPage(object sender, EventArgs e) {
			if (UnhandledNextPage != null)
				UnhandledNextPage(this, e);
		}
        #endregion
        #region IWindowManagerRef Members
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager {
			[DebuggerStepThrough]
			get { return this.mWindowManager; }
			// The wizard receives the value before it is stored. Localize runs only for a non-null
			// value because it reads WindowManager.
			set {
				if (mWizard != null)
					mWizard.WindowManager = value;

				this.mWindowManager = value;

				if (this.mWindowManager != null) {
					Localize();
				}
			}
		}

		[Category("Definition")]
		[DefaultValue(null)]
		public WindowManagerComponent WindowManagerComponent {
			[DebuggerStepThrough]
			get { return mWindowManagerComponent; }
			// Leaves the old component before joining the new one, so this control is registered
			// with at most one of them.
			set {
				if (this.mWindowManagerComponent != null)
					this.mWindowManagerComponent.Remove(this);

				this.mWindowManagerComponent = value;
                
				if (this.mWindowManagerComponent != null)
					this.mWindowManagerComponent.Add(this);
			}
		}
        #endregion

        #region Localization
        private void Localize() {
			resetNavigatorButtonSpec.Text = this.WindowManager.LocalizedText(EnumTxt.Reset);
		}
        #endregion
        #region IWizardWizardNavigatorRef Members

		public WizardNavigator WizardNavigator {
			[DebuggerStepThrough]
			get { return this.wizardNavigator; }
		}

        #endregion

		#region IPerformObject Members
		/// <summary>
		/// Incoming values are ignored.
		/// </summary>
		public object PerformObjectParam {
			set { }
		}

		public VideoFormat VideoFormat {
			[DebuggerStepThrough]
			get { return mVideoFormat; }
			set { mVideoFormat = value; }
		}

		/// <summary>
		/// Does nothing when no video format has been set.
		/// </summary>
		public void Perform() {
			if(mVideoFormat != null)
				WindowManager.NewProject(mVideoFormat);
		}
		#endregion

		/// <summary>
		/// Opening is cancelled when the wizard returns no preview image provider.
		/// </summary>
		private void wizardPreview_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			this.previewImageList.Provider = diashowWizard.MakeLocatorPreviewImageProvider();
			e.Cancel = this.previewImageList.Provider == null;
		}

		/// <summary>
		/// Disposes the provider created in wizardPreview_Opening and clears it, so each opening
		/// starts with a fresh provider.
		/// </summary>
		private void wizardPreview_Closed(object sender, EventArgs e) {
			if (this.previewImageList.Provider != null) {
				this.previewImageList.Provider.Dispose();
				this.previewImageList.Provider = null;
			}
        }

		/// <summary>
		/// ReactivatePage runs after the reset so the current page shows the reset state.
		/// </summary>
		private void resetNavigatorButtonSpec_Click(object sender, EventArgs e) {
			mWizard.ResetEnv();

			this.wizardNavigator.ReactivatePage();
		}

		// Fields
		private DiashowWizard mWizard;
		private WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;
		private VideoFormat mVideoFormat;
	}
}
#pragma warning restore 1591
