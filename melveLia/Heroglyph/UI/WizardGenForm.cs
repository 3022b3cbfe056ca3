/*
 * Runs a two-page wizard dialog: a choose page where an assortment item and video format are
 * picked, and a work page that hosts the control the choice produces. ModalDialog is the static
 * entry point; it records the edit mode, may start a new project, builds the form from Options,
 * may hide the main form, then shows the dialog or performs the job directly, and afterwards
 * restores visibility and edit mode. When the chooser finishes, a perform object is created; a
 * Control is embedded on the work page with its wizard's events routed back to this form, while
 * any other object ends the dialog with OK.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.UI;
using melveLia.UI.Unicode;
using melveLia.UI.Video;
using melveLia.UI.CommonControl;
using melveLia.UI.KryptonWizard;
using melveLia.Heroglyph.UI.Wizard;
using melveLia.Heroglyph.UI.GUI;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI
{
	public class WizardGenForm : KryptonForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ComponentFactory.Krypton.Navigator.KryptonNavigator pagesControl;
		private ComponentFactory.Krypton.Navigator.KryptonPage choosePage;
		private ComponentFactory.Krypton.Navigator.KryptonPage workPage;
		private melveLia.Heroglyph.UI.Wizard.WizardChooseGenNavigator chooseGenNavigator;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		///  required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pagesControl = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.choosePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.chooseGenNavigator = new melveLia.Heroglyph.UI.Wizard.WizardChooseGenNavigator();
            this.workPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            ((System.ComponentModel.ISupportInitialize)(this.pagesControl)).BeginInit();
            this.pagesControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.choosePage)).BeginInit();
            this.choosePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workPage)).BeginInit();
            this.SuspendLayout();
            // 
            // pagesControl
            // 
            this.pagesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagesControl.Location = new System.Drawing.Point(0, 0);
            this.pagesControl.Margin = new System.Windows.Forms.Padding(0);
            this.pagesControl.Name = "pagesControl";
            this.pagesControl.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.BarTabGroup;
            this.pagesControl.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.choosePage,
            this.workPage});
            this.pagesControl.SelectedIndex = 0;
            this.pagesControl.Size = new System.Drawing.Size(984, 562);
            this.pagesControl.TabIndex = 0;
            // 
            // choosePage
            // 
            this.choosePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.choosePage.Controls.Add(this.chooseGenNavigator);
            this.choosePage.Flags = 65534;
            this.choosePage.LastVisibleSet = true;
            this.choosePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.choosePage.Name = "choosePage";
            this.choosePage.Size = new System.Drawing.Size(982, 560);
            this.choosePage.Text = "Choose";
            this.choosePage.ToolTipTitle = "Page ToolTip";
            this.choosePage.UniqueName = "B89E591EEA3749BCB89E591EEA3749BC";
            // 
            // chooseGenNavigator
            // 
            this.chooseGenNavigator.BackColor = System.Drawing.Color.Transparent;
            this.chooseGenNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chooseGenNavigator.Location = new System.Drawing.Point(0, 0);
            this.chooseGenNavigator.Name = "chooseGenNavigator";
            this.chooseGenNavigator.Size = new System.Drawing.Size(982, 560);
            this.chooseGenNavigator.TabIndex = 0;
            this.chooseGenNavigator.VideoFormatPageVisible = true;
            this.chooseGenNavigator.WindowManager = null;
            this.chooseGenNavigator.Finished += new System.EventHandler(this.AssortmentNavigator_Finished);
            this.chooseGenNavigator.Canceled += new System.EventHandler(this.AssortmentNavigator_Canceled);
            // 
            // workPage
            // 
            this.workPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.workPage.Flags = 65534;
            this.workPage.LastVisibleSet = true;
            this.workPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.workPage.Name = "workPage";
            this.workPage.Size = new System.Drawing.Size(782, 562);
            this.workPage.Text = "Work";
            this.workPage.ToolTipTitle = "Page ToolTip";
            this.workPage.UniqueName = "3A83176E6D89486B3A83176E6D89486B";
            // 
            // WizardGenForm
            // 
            this.AllowFormChrome = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.pagesControl);
            this.MinimizeBox = false;
            this.Name = "WizardGenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WizardGenForm";
            this.Load += new System.EventHandler(this.WizardGenForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Wizard_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pagesControl)).EndInit();
            this.pagesControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.choosePage)).EndInit();
            this.choosePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workPage)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Read by ModalDialog and the chooser handlers; VideoFormat is overwritten with the user's
		/// selection when the chooser finishes, and a set Job is performed instead of an object
		/// built from the selected item.
		/// </summary>
		public class Options
		{
			public EnumValues Assortment;

			public bool VideoFormatVisible;

			public VideoFormat VideoFormat;

			public bool HideMainForm;

			public bool NewProject;

			public IPerformObject Job;

			public string FormTitle;

			public Options()
			{
			}
		}

		private WindowManager WindowManager;
		private Control mPerformControl;
		private Options mOptions;
		/// <summary>
		/// Handed over by ModalDialog and disposed on Load, so the wait cursor lasts only until the
		/// dialog appears.
		/// </summary>
		private WaitCursorSpan WaitSpan;

		/// <summary>
		/// mOptions stays null with this constructor and WizardGenForm_Load reads it, so a subclass
		/// must call Init(WindowManager, Options) before the form loads.
		/// </summary>
		public WizardGenForm()
		{
			InitializeComponent();

			Disposed += this.WizardGenForm_Disposed;
		}

		/// <summary>
		/// Unlike the protected Init, this leaves the video-format page at its designer value;
		/// ModalDialog sets it later.
		/// </summary>
		public WizardGenForm(WindowManager wm, Options ops)
		{
			WindowManager = wm;
			mOptions = ops;
			InitializeComponent();
			chooseGenNavigator.WindowManager = wm;
			chooseGenNavigator.Assortment = ops.Assortment;
			Init();
		}

		protected melveLia.Heroglyph.UI.Wizard.GenWizard AssortmentWizard
		{
			get { return chooseGenNavigator.Wizard; }
		}

		
		private VideoFormat SelectedVideoFormat
		{
			get { return chooseGenNavigator.SelectedVideoFormat; }
		}

		protected void Init(WindowManager wm, Options ops)
		{
			WindowManager = wm;
			mOptions = ops;
			chooseGenNavigator.WindowManager = wm;
			chooseGenNavigator.Assortment = ops.Assortment;
			chooseGenNavigator.VideoFormatPageVisible = ops.VideoFormatVisible;
			Init();
		}

		private void Init()
		{
			// setup the wizard
			AssortmentWizard.AssortmentPage = chooseGenNavigator.AssortmentPage;
			// The returned flag says whether the assortment page has anything to show; ModalDialog
			// reads the resulting page visibility when deciding whether to show the form.
			var visible = AssortmentWizard.GenerateAssortments();
			if (!visible)
			{
				chooseGenNavigator.AssortmentPageVisible = false;
			}
			Text = AssortmentWizard.Description.FormTitle; 
			Disposed += WizardGenForm_Disposed;
		}

		private void WizardGenForm_Disposed(object sender, EventArgs e)
		{
			// Unsubscribing first removes one subscription per run; the wait cursor, hosted work
			// control and chooser are then released.
			Disposed -= WizardGenForm_Disposed;
			if (WaitSpan != null)
			{
				WaitSpan.Dispose();
			}
			DiscardPerformControl();
			if (AssortmentWizard != null)
			{
				AssortmentWizard.AssortmentPage = null;
			}
			chooseGenNavigator.WindowManager = null;
			chooseGenNavigator.Dispose();
			WindowManager = null;
			mPerformControl = null;
		}

		public virtual void PerformFinished()
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		public virtual void PerformCancled()
		{
			DialogResult = DialogResult.Cancel;
			Close();
			melveLia.UI.Feedback.Cancled();
		}

		private void DiscardPerformControl()
		{
			if (mPerformControl != null)
			{
				var wiz = mPerformControl as melveLia.UI.KryptonWizard.WizardNavigator;
				if (wiz != null)
				{
					// Handlers are detached before disposal so the old wizard no longer calls into
					// this form.
					wiz.Wizard.Canceled -= new EventHandler(PerformWizard_Canceled);
					wiz.Wizard.Finished -= new EventHandler(PerformWizard_Finished);
					wiz.Wizard.UnhandledBackPage -= new EventHandler(PerformWizard_BackPage);
				}
            
				if (workPage.Controls.Contains(mPerformControl))
					workPage.Controls.Remove(mPerformControl);
				mPerformControl.Dispose();
				mPerformControl = null;
			}
		}
		private void PerformWizard(Control navigatorControl)
		{
			using (new PanelWipe(this, true))
			{
				// The wizard may be the control itself or be reached through
				// IWizardWizardNavigatorRef; the previous control is discarded first, so only one
				// is hosted at a time.
				WizardNavigator wiz = navigatorControl as WizardNavigator;
				if (wiz == null && navigatorControl is IWizardWizardNavigatorRef)
				{
					wiz = ((IWizardWizardNavigatorRef)navigatorControl).WizardNavigator;
				}
				workPage.SuspendLayout();
				DiscardPerformControl();
				if (wiz != null)
				{
					wiz.Wizard.Canceled += PerformWizard_Canceled;
					wiz.Wizard.Finished += PerformWizard_Finished;
					wiz.Wizard.UnhandledBackPage += PerformWizard_BackPage;
					// Back is forced on so the user can leave the work wizard; its
					// UnhandledBackPage returns to the choose page.
					wiz.BackEnabled = true;
					wiz.BackVisible = true;
				}
            
				navigatorControl.Dock = DockStyle.Fill;
				workPage.Controls.Add(navigatorControl);
				pagesControl.SelectedPage = workPage;
				workPage.ResumeLayout(true);
				mPerformControl = navigatorControl;
			}
		}

		private void PerformJob(object PerformObject)
		{
			// A null object cancels, a Control continues on the work page, and any other object
			// counts as done: it is disposed if disposable and the dialog closes with OK.
			if (PerformObject != null)
			{
				if (PerformObject is Control)
				{ 
					PerformWizard(PerformObject as Control);
				}
				else
				{
					if (PerformObject is IDisposable)
						((IDisposable)PerformObject).Dispose();
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			else
			{
				DialogResult = DialogResult.Cancel;
				Close();    
			}	
		}


		public static DialogResult ModalDialog(Control parent, WindowManager windowManager, Options ops)
		{
			// Stays Cancel unless the dialog returns otherwise or the job runs directly; caught
			// errors leave it at Cancel.
			DialogResult dr = DialogResult.Cancel;
			WaitCursorSpan waitSpan = new ComponentFactory.Krypton.Toolkit.WaitCursorSpan();
			try
			{
				try
				{
					Remember remember = new Remember(windowManager);
					Form mainForm = parent.FindForm();
					// The main form is hidden only if no wizard form is reported open yet, it is
					// visible, ops.HideMainForm is set and the dialog is to be shown.
					bool hideMainForm = !windowManager.WizardFormOpend && mainForm != null && mainForm.Visible;
					remember.Save();

					if (ops.NewProject)			// Open new empty Project
						if (windowManager.ProjectCreated)
						{
							// Failing to replace an existing project returns Cancel at once; the
							// finally still disposes the wait cursor, but the edit mode is not
							// restored.
							if (!windowManager.NewProject())
								return DialogResult.Cancel;
						}

					using (WizardGenForm form = new WizardGenForm(windowManager, ops))
					{
						// A dialog is needed for a format page, a non-empty assortment page or a
						// fixed assortment; otherwise the job may run without UI.
						bool showWizardForm = ops.VideoFormatVisible || form.chooseGenNavigator.AssortmentPageVisible || ops.Assortment != EnumValues.Unknown;
						if (showWizardForm)
						{
							form.chooseGenNavigator.VideoFormatPageVisible = ops.VideoFormatVisible;
							if (!String.IsNullOrEmpty(ops.FormTitle))
								form.Text = ops.FormTitle;
							if (ops.HideMainForm)
							{
								if (mainForm != null)
								{
									if (hideMainForm)
									{
										mainForm.Visible = false;
										form.ShowInTaskbar = true;
									}
								}
							}
						}
						form.Load += new EventHandler(WizardForm_Load);
						try
						{
							// Ownership of the wait cursor passes to the form; nulling the local
							// stops the outer finally from disposing it.
							form.WaitSpan = waitSpan; waitSpan = null; windowManager.IncrementOpenWizardFormCount();
							if (ops.Job != null)
							{
								// A Control job with no assortment skips choosing: it is embedded
								// on the work page at once and the dialog is forced to show.
								if (ops.Assortment == EnumValues.Unknown)
								{
									if (ops.Job is Control)
									{
										form.PerformWizard(ops.Job as Control);
										showWizardForm = true;
									}
								}
							}
							if (showWizardForm)
								dr = form.ShowDialog(parent);
							else
							{

								// Without a dialog the job runs in the manager's current video
								// format and counts as OK.
								PerformObject.Perform(ops.Job, windowManager, windowManager.VideoFormat, null);
								dr = DialogResult.OK;
							}
						}
						catch (Exception ex)
						{
							if (mainForm != null)
							{
								if (hideMainForm)
								{
									mainForm.Visible = true;
								}
							}
							WindowManager.HandleError(ex);
						}
						finally
						{
							// Balances the increment above even when ShowDialog throws.
							windowManager.DecrementOpenWizardFormCount();
						}
                       
						form.Load -= new EventHandler(WizardForm_Load);
                    
						// Images are cleared and a full collection with finalizers is forced
						// before the main form reappears.
						windowManager.ImageCache.Clear();
						GC.Collect();
						GC.WaitForPendingFinalizers();

						if (mainForm != null)
						{
							if (hideMainForm)
							{
								mainForm.Visible = true;
							}
						}
					}
					// Re-applies the edit mode saved before the wizard, or the last edit-mode
					// command executed during it.
					remember.Load();
				}
				catch (Exception ex)
				{
					WindowManager.HandleError(ex);
				}
			}
			finally
			{
				if (waitSpan != null)
					waitSpan.Dispose();
			}
			return dr;
		}

		static void WizardForm_Load(object sender, EventArgs e)
		{
			WizardGenForm wizard = (WizardGenForm)sender;
			if (wizard.WaitSpan != null)
				wizard.WaitSpan.Dispose();
			// Audio-Feedback
			melveLia.UI.Feedback.Wizard();
		}

		/// <summary>
		/// Save captures the current edit mode, edit-mode commands executed meanwhile overwrite it,
		/// and Load re-activates the result unless it is Unknown.
		/// </summary>
		private class Remember
		{
			private EditMode.Modes Edit;
			private WindowManager WindowManager;

			public Remember(WindowManager windowManager)
			{
				this.Edit = EditMode.Modes.Unknown;
				this.WindowManager = windowManager;
				this.WindowManager.Execute += new EventHandler<ExecuteArgs>(WindowManager_Execute);
			}
			~Remember()
			{
				if (WindowManager != null)
				{
					WindowManager.Execute -= new EventHandler<ExecuteArgs>(WindowManager_Execute);
				}
			}
			private void WindowManager_Execute(object sender, ExecuteArgs e)
			{
				switch (e.Command)
				{
					case EnumValues.EditModeText: Edit = EditMode.Modes.Text; break;
					case EnumValues.EditModeGereric: Edit = EditMode.Modes.Gereric; break;
					// Path and kerning commands both restore as Path mode; other commands leave
					// the remembered mode unchanged.
					case EnumValues.EditModePath:
					case EnumValues.EditModeKerning: Edit = EditMode.Modes.Path; break;
				} 
			}
			internal void Save()
			{
				Edit = EditMode.ActivatedMode(this.WindowManager);
			}
			internal void Load()
			{
				if (Edit != EditMode.Modes.Unknown)
				{
					EditMode.ActivateMode(this.WindowManager, Edit);
				}
			}
		}

		private void AssortmentNavigator_Canceled(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
			melveLia.UI.Feedback.Cancled();
		}

		private void AssortmentNavigator_Finished(object sender, EventArgs e)
		{
			using (new WaitCursorSpan())
			{
				try
				{
					// The selection is stored first. A preset job runs only if
					// WizardAssortmentInfo.PerformObject accepts it for that format, else the
					// dialog cancels; without a job, the chosen item builds the perform object;
					// with neither, the dialog closes with OK. Exceptions are reported and leave
					// the form open.
					mOptions.VideoFormat = SelectedVideoFormat;
					if (mOptions.Job != null)
					{
						if (WizardAssortmentInfo.PerformObject(WindowManager, SelectedVideoFormat, mOptions.Job))
						{
							PerformJob(mOptions.Job);
						}
						else
						{
							DialogResult = DialogResult.Cancel;
							Close();
						}
					}
					else
					if (AssortmentWizard != null && AssortmentWizard.SelectedItemInfo != null)
					{
						WizardAssortmentPerformInfo pi = AssortmentWizard.GetPerformInfo();
						object job = pi.CreatePerformObject(WindowManager, SelectedVideoFormat);
						PerformJob(job);
					}
					else
					{
						DialogResult = DialogResult.OK;
						Close();
					}
				}
				catch (Exception ex)
				{
					WindowManager.HandleError(ex);
				}
			}
		}

		private void WizardGenForm_Load(object sender, EventArgs e)
		{
			// With a preset job and a visible format page, the chooser opens straight on the
			// format page.
			if (mOptions.VideoFormatVisible && mOptions.Job != null)
			{
				chooseGenNavigator.ActivateFormatPage();
			}
		}



		private void Wizard_FormClosed(object sender, FormClosedEventArgs e)
		{
			//Remove wizard events
			foreach (Control control in workPage.Controls)
			{
				var wz = control as melveLia.UI.KryptonWizard.WizardNavigator;
				if (wz == null)
				{
					var wn = control as melveLia.Heroglyph.UI.Wizard.IWizardWizardNavigatorRef;
					if (wn != null)
						wz = wn.WizardNavigator;
				}

				if (wz != null && wz.Wizard != null)
				{
					wz.Wizard.Canceled -= new EventHandler(this.PerformWizard_Canceled);
					wz.Wizard.Finished -= new EventHandler(this.PerformWizard_Finished);
					wz.Wizard.UnhandledBackPage -= new EventHandler(this.PerformWizard_BackPage);
				}
			}
		}

		#region Perform handling
		private void PerformWizard_Finished(object sender, EventArgs e)
		{
			PerformFinished();
		}

		private void PerformWizard_Canceled(object sender, EventArgs e)
		{
			PerformCancled();
		}

		private void PerformWizard_BackPage(object sender, EventArgs e)
		{
			 // Only switches pages; the work control stays hosted until the next PerformWizard or
			 // disposal.
			 pagesControl.SelectedPage = choosePage;
			
		}
		#endregion
	}
}
