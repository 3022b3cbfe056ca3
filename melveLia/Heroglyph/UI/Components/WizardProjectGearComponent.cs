/*
 * Wires a window manager's project and insert events to wizard dialogs: once a WindowManager is
 * assigned, each of five events is answered either by building wizard options with a chosen
 * assortment and title and passing them to WindowManager.Wizard, or by creating an empty project
 * directly. The WindowManager setter unhooks the previous manager before hooking the new one, and
 * Dispose clears it, so handlers never outlive the link. The WindowManagerComponent property
 * separately registers this instance with a linking component through Add and Remove.
 */
using System;
using System.ComponentModel;

using System.Collections.Generic;
using System.Drawing.Design;

using melveLia.Drawing.Editor.Design;
using melveLia.Drawing.Editor;

namespace melveLia.Heroglyph.UI.Components
{
    public class WizardProjectGearComponent : Component, IWindowManagerRef
    {
        //===============================================================================
        // constructor / destructor 
        //===============================================================================
        //      Constructor
        //==========================
        public WizardProjectGearComponent()
        {
            InitializeComponent();
        }

        public WizardProjectGearComponent(IContainer container)
        {
            // Adding itself to the container lets the container dispose this component along with
            // its other members.
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        //===============================================================================
        //      Destructor
        //==========================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            // Assigning null runs the setter, which unsubscribes all five handlers, so the
            // manager's events no longer hold a reference to this disposed component.
            WindowManager = null;
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so this link must be
        /// assigned in code rather than persisted by the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager 
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWindowManager; }
            set 
            {
                // Detaching from the old manager first means that reassigning, even the same
                // instance, leaves one subscription per event instead of stacking duplicates.
                if (mWindowManager!=null)
                {
                    mWindowManager.OpenNewProjectWizard -= new EventHandler<NotifyArgs>(WindowManager_OpenNewProjectWizard);
                    mWindowManager.OpenInsertProjectWizard -= new EventHandler<NotifyArgs>(mWindowManager_OpenInsertProjectWizard);
                    mWindowManager.NewEmptyProject -= new EventHandler<NotifyArgs>(mWindowManager_NewEmptyProject);
                    mWindowManager.OpenInsertCollectionWizard -= new EventHandler<NotifyArgs>(mWindowManager_OpenInsertCollectionWizard);
                    mWindowManager.OpenInsertComponentWizard -= new EventHandler<NotifyArgs>(mWindowManager_OpenInsertComponentWizard);
                }

                mWindowManager = value;

                if (mWindowManager!=null)
                {
                    mWindowManager.OpenNewProjectWizard += new EventHandler<NotifyArgs>(WindowManager_OpenNewProjectWizard);
                    mWindowManager.OpenInsertProjectWizard += new EventHandler<NotifyArgs>(mWindowManager_OpenInsertProjectWizard);
                    mWindowManager.NewEmptyProject += new EventHandler<NotifyArgs>(mWindowManager_NewEmptyProject);
                    mWindowManager.OpenInsertCollectionWizard += new EventHandler<NotifyArgs>(mWindowManager_OpenInsertCollectionWizard);
                    mWindowManager.OpenInsertComponentWizard += new EventHandler<NotifyArgs>(mWindowManager_OpenInsertComponentWizard);
                }
            }
        }

        [System.ComponentModel.Category("Linking")]
        public WindowManagerComponent WindowManagerComponent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWindowManagerComponent; }
            set
            {
                // Removing from the old linking component before adding to the new one keeps this
                // instance registered with only the component currently assigned.
                if (mWindowManagerComponent!=null) mWindowManagerComponent.Remove(this);
                mWindowManagerComponent = value;
                if (mWindowManagerComponent!=null) mWindowManagerComponent.Add(this);
            }
        }

        //===============================================================================
        // methoden 
        //===============================================================================
        private void mWindowManager_OpenInsertComponentWizard(object sender, NotifyArgs e)
        {
            // Each wizard handler builds fresh options and dereferences WindowManager without a
            // null check; this holds because handlers are only attached while a non-null manager
            // is assigned.
            WizardGenForm.Options opt = new WizardGenForm.Options();
            opt.Assortment = EnumValues.WizardInsertComponenteAssortments;
            opt.FormTitle = WindowManager.LocalizedText(EnumTxt.InsertElement);

            WindowManager.Wizard(opt);
        }

        void WindowManager_OpenNewProjectWizard(object sender, NotifyArgs e)
        {
            WizardGenForm.Options opt = new WizardGenForm.Options();
            opt.Assortment = EnumValues.WizardNewProjectAssortments;
            // Only the new-project wizard shows the video format choice and hides the main form,
            // and its title comes from LocalizedLabelText rather than LocalizedText.
            opt.VideoFormatVisible = true;
            opt.HideMainForm = true;
            opt.FormTitle = WindowManager.LocalizedLabelText(EnumValues.NewProject);

            WindowManager.Wizard(opt);
        }

        void mWindowManager_OpenInsertProjectWizard(object sender, NotifyArgs e)
        {
            WizardGenForm.Options opt = new WizardGenForm.Options();
            opt.Assortment = EnumValues.WizardInsertProjectAssortments;
            opt.FormTitle = WindowManager.LocalizedText(EnumTxt.InsertElement);

            WindowManager.Wizard(opt);
        }

        void mWindowManager_OpenInsertCollectionWizard(object sender, NotifyArgs e)
        {
            WizardGenForm.Options opt = new WizardGenForm.Options();
            opt.Assortment = EnumValues.WizardInsertCollectionAssortments;
            opt.FormTitle = WindowManager.LocalizedText(EnumTxt.InsertElement);

            WindowManager.Wizard(opt);
        }


        void mWindowManager_NewEmptyProject(object sender, NotifyArgs e)
        {
            // An empty project skips the wizard and is created directly by the manager.
            WindowManager.PerformNewProject();
        }

        //===============================================================================
        // member 
        //===============================================================================
        private System.ComponentModel.IContainer components;
        WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;
    }
}
