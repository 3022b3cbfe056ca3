/*
 * Hosts a production wizard on top of the inherited assortment-chooser form, bound to one
 * WindowManager. Assigning WindowManager sets up the chooser and counts the form as an open
 * wizard. On load, an existing project with production result data gets a
 * SmartProductionWizardNavigator laid over the chooser; otherwise a new project is started. Going
 * back from that navigator removes it and restarts the project, finishing saves and exits through
 * window-manager commands, and closing discards a created-and-modified project.
 */
using System.Windows.Forms;
using System.ComponentModel;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Controls;

namespace melveLia.Heroglyph.UI.Wizard
{
    public class SalScriptWizardForm : WizardGenForm, IWindowManagerRef 
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private melveLia.Heroglyph.UI.Components.WindowManagerComponent windowManagerComponent;
        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    // The navigator is released only inside this branch, and it is detached from
                    // the window manager before it is disposed.
                    PrvDispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager();
            this.SuspendLayout();
            // 
            // kryptonManager
            // 
            this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.SparkleOrange;
            // 
            // windowManagerComponent
            // 
            this.windowManagerComponent.WindowManager = null;
            // 
            // SalScriptWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.MinimizeBox = false;
            this.Name = "SalScriptWizardForm";
            this.ShowIcon = false;
            this.Text = "melveLia Script";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        private WindowManager mWindowManager;

        [Browsable(false)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            // The component always receives the value, but the count and Initialize run only when
            // the reference changes, so assigning the same manager twice counts it once. Swapping
            // managers decrements the old count before incrementing the new one, and assigning
            // null only decrements.
            set
            {
                windowManagerComponent.WindowManager = value;
                if (this.mWindowManager != value)
                {
                    if (this.mWindowManager != null)
                        this.mWindowManager.DecrementOpenWizardFormCount();
                    this.mWindowManager = value;
                    if (this.mWindowManager != null)
                    {
                        this.mWindowManager.IncrementOpenWizardFormCount();
                        Initialize();
                    }
                }
            }
        }

        private SmartProductionWizardNavigator mSmartProductionWizardNavigator;

        public SalScriptWizardForm()
        {
            // These are static, so they affect every later SmartProductionWizard and
            // ProductionProjectOptionControl, not just this form; neither is reset on closing.
            SmartProductionWizard.Serialize = true;
            ProductionProjectOptionControl.HideDurationControl = true;
            InitializeComponent();
        }

        private void PrvDispose()
        {
            if (mSmartProductionWizardNavigator != null)
            {
                mSmartProductionWizardNavigator.WindowManager = null;
                mSmartProductionWizardNavigator.Dispose();
            }
        }


        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Restore flags
            SmartProductionWizard.ForceNewProject = false;

            if (WindowManager != null)
            {
            	// A project reported as both created and modified is discarded before the window
            	// manager handles the close.
            	ProjectStatus ps = WindowManager.CurrentProjectStatus;
				if (ps.Created && ps.Modified)
	                WindowManager.DiscardProject();
                WindowManager.FormClosing(this, e);
            }

            base.OnFormClosing(e);
        }


        /// <summary>
        /// Unlike the base version, this sets no DialogResult and does not call Close; ending is
        /// left to the commands in ApplyProject.
        /// </summary>
        public override void PerformFinished()
        {
            ApplyProject();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // WindowManager must already be assigned, as it is used without a null check;
            // ForceNewProject stays on until OnFormClosing clears it.
            SmartProductionWizard.ForceNewProject = true;
            if (WindowManager.ProjectCreated)
            {
                if (WindowManager.PrjEnvValue.Exists("ProductionResultProductsData"))
                {
                    this.mSmartProductionWizardNavigator = new SmartProductionWizardNavigator();
                    this.mSmartProductionWizardNavigator.WindowManager = WindowManager;
                    this.mSmartProductionWizardNavigator.Dock = DockStyle.Fill;
                    this.mSmartProductionWizardNavigator.Finished += new System.EventHandler(this.mSmartProductionWizardNavigator_Finished);
                    this.mSmartProductionWizardNavigator.Canceled += new System.EventHandler(this.mSmartProductionWizardNavigator_Canceled);
                    this.mSmartProductionWizardNavigator.GoBackPage += new System.EventHandler(this.mSmartProductionWizardNavigator_GoBackPage);

                    Controls.Add(mSmartProductionWizardNavigator);
                    // Index 0 puts the navigator at the front of the z-order, so it covers the
                    // inherited pages control.
                    Controls.SetChildIndex(mSmartProductionWizardNavigator,0);
                }
            }
            else
            {
                WindowManager.NewProject(WindowManager.VideoFormat);
            }
        }

        void mSmartProductionWizardNavigator_GoBackPage(object sender, System.EventArgs e)
        {
            if (mSmartProductionWizardNavigator != null)
            {

                // Removing the navigator uncovers the chooser again, and the project is replaced
                // by a new one in the same video format.
                Controls.Remove(mSmartProductionWizardNavigator);
                mSmartProductionWizardNavigator.Dispose();
                mSmartProductionWizardNavigator = null;
                WindowManager.DiscardProject();
                WindowManager.NewProject(WindowManager.VideoFormat);
            }
        }

        private void mSmartProductionWizardNavigator_Canceled(object sender, System.EventArgs e)
        {
            PerformCancled();
        }

        private void mSmartProductionWizardNavigator_Finished(object sender, System.EventArgs e)
        {
            PerformFinished();
        }

        private void ApplyProject()
        {
            WindowManager.ExecuteCommand(EnumValues.ClearUndoHistory);
            WindowManager.ExecuteCommand(EnumValues.SaveProjectAndExit);
        }



        private void Initialize()
        {
            // Limits the chooser to the insert-collection assortments with the video-format page
            // hidden; base.Init then regenerates the list and sets the title.
            var ops = new WizardGenForm.Options();
            ops.Assortment = EnumValues.WizardInsertCollectionAssortments;
            ops.VideoFormatVisible = false;
            ops.FormTitle = "melveLia Script";
            base.Init(WindowManager, ops);
        }
       
    }
}
