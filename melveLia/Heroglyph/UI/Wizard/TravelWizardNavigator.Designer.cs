namespace melveLia.Heroglyph.UI.Wizard
{
    using System.ComponentModel;

    partial class TravelWizardNavigator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TravelWizardNavigator));
            this.previewNavigatorButtonSpec = new melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec(this.components);
            this.wizardNavigator = new melveLia.UI.KryptonWizard.WizardNavigator(this.components);
            this.travelMapPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.travelMapWizardPage = new melveLia.Heroglyph.UI.Wizard.TravelMapWizardPage();
            this.travelWizard = new melveLia.Heroglyph.UI.Wizard.TravelWizard(this.components);
            this.wizardPreview = new melveLia.UI.KryptonWizard.WizardPreview(this.components);
            this.previewImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
            this.editRoutePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.travelRouteEditWizardPage = new melveLia.Heroglyph.UI.Wizard.TravelRouteEditWizardPage();
            this.travelWalkingPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.travelWalkingWizardPage = new melveLia.Heroglyph.UI.Wizard.TravelWalkingWizardPage();
            this.wizardNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.travelMapPage)).BeginInit();
            this.travelMapPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editRoutePage)).BeginInit();
            this.editRoutePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.travelWalkingPage)).BeginInit();
            this.travelWalkingPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewNavigatorButtonSpec
            // 
            this.previewNavigatorButtonSpec.Navigation = this.wizardNavigator;
            // 
            // wizardNavigator
            // 
            this.wizardNavigator.ActivePage = this.travelMapWizardPage;
            this.wizardNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardNavigator.FinishButtonImage = ((System.Drawing.Image)(resources.GetObject("wizardNavigator.FinishButtonImage")));
            this.wizardNavigator.KryptonPages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.travelMapPage,
            this.editRoutePage,
            this.travelWalkingPage});
            this.wizardNavigator.Location = new System.Drawing.Point(0, 0);
            this.wizardNavigator.Margin = new System.Windows.Forms.Padding(0);
            this.wizardNavigator.Name = "wizardNavigator";
            this.wizardNavigator.PreviewEnabled = true;
            this.wizardNavigator.SelectedKryptonPage = this.travelMapPage;
            this.wizardNavigator.Size = new System.Drawing.Size(515, 352);
            this.wizardNavigator.TabIndex = 0;
            this.wizardNavigator.Wizard = this.travelWizard;
            // 
            // travelMapPage
            // 
            this.travelMapPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.travelMapPage.Controls.Add(this.travelMapWizardPage);
            this.travelMapPage.Flags = 65534;
            this.travelMapPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TravelMap16;
            this.travelMapPage.LastVisibleSet = true;
            this.travelMapPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.travelMapPage.Name = "travelMapPage";
            this.travelMapPage.Size = new System.Drawing.Size(513, 277);
            this.travelMapPage.Text = "kryptonPage1";
            this.travelMapPage.TextTitle = "Travel Map";
            this.travelMapPage.ToolTipTitle = "Page ToolTip";
            this.travelMapPage.UniqueName = "D656A4E377AF4634D656A4E377AF4634";
            // 
            // travelMapWizardPage
            // 
            this.travelMapWizardPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.travelMapWizardPage.Location = new System.Drawing.Point(0, 0);
            this.travelMapWizardPage.Name = "travelMapWizardPage";
            this.travelMapWizardPage.PageNavigationStatus.BackEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.travelMapWizardPage.PageNavigationStatus.NextEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.travelMapWizardPage.PageTitle = "Travel Map";
            this.travelMapWizardPage.Size = new System.Drawing.Size(513, 277);
            this.travelMapWizardPage.TabIndex = 1;
            this.travelMapWizardPage.Wizard = this.travelWizard;
            // 
            // travelWizard
            // 
            this.travelWizard.ActivePage = this.travelMapWizardPage;
            this.travelWizard.NewProjectCreated = false;
            this.travelWizard.Preview = this.wizardPreview;
            this.travelWizard.SelectedPreviewPathIndex = -1;
            this.travelWizard.WindowManager = null;
            // 
            // wizardPreview
            // 
            this.wizardPreview.Enabled = false;
            this.wizardPreview.Navigator = this.wizardNavigator;
            this.wizardPreview.OpenDelayInterval = 1200;
            this.wizardPreview.PreviewImageList = this.previewImageList;
            this.wizardPreview.Opening += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.wizardPreview_Opening);
            this.wizardPreview.Closed += new System.EventHandler(this.wizardPreview_Closed);
            // 
            // previewImageList
            // 
            this.previewImageList.Animated = true;
            this.previewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.previewImageList.ImageSize = new System.Drawing.Size(320, 200);
            this.previewImageList.MaximalImageSize = new System.Drawing.Size(320, 200);
            this.previewImageList.Provider = null;
            this.previewImageList.Time = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // editRoutePage
            // 
            this.editRoutePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.editRoutePage.Controls.Add(this.travelRouteEditWizardPage);
            this.editRoutePage.Flags = 65534;
            this.editRoutePage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.DrawRoute16;
            this.editRoutePage.LastVisibleSet = true;
            this.editRoutePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.editRoutePage.Name = "editRoutePage";
            this.editRoutePage.Size = new System.Drawing.Size(513, 276);
            this.editRoutePage.Text = "kryptonPage1";
            this.editRoutePage.TextTitle = "Edit Route";
            this.editRoutePage.ToolTipTitle = "Page ToolTip";
            this.editRoutePage.UniqueName = "EDF7DDDE4D6749A3EDF7DDDE4D6749A3";
            // 
            // travelRouteEditWizardPage
            // 
            this.travelRouteEditWizardPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.travelRouteEditWizardPage.Location = new System.Drawing.Point(0, 0);
            this.travelRouteEditWizardPage.Name = "travelRouteEditWizardPage";
            this.travelRouteEditWizardPage.PageTitle = "Edit Route";
            this.travelRouteEditWizardPage.Size = new System.Drawing.Size(513, 276);
            this.travelRouteEditWizardPage.TabIndex = 0;
            this.travelRouteEditWizardPage.Wizard = this.travelWizard;
            this.travelRouteEditWizardPage.DoubleClick += new System.EventHandler(this.travelRouteEditWizardPage_DoubleClick);
            // 
            // travelWalkingPage
            // 
            this.travelWalkingPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.travelWalkingPage.Controls.Add(this.travelWalkingWizardPage);
            this.travelWalkingPage.Flags = 65534;
            this.travelWalkingPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.RouteEdge16;
            this.travelWalkingPage.LastVisibleSet = true;
            this.travelWalkingPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.travelWalkingPage.Name = "travelWalkingPage";
            this.travelWalkingPage.Size = new System.Drawing.Size(513, 276);
            this.travelWalkingPage.Text = "kryptonPage1";
            this.travelWalkingPage.TextTitle = "Traveling";
            this.travelWalkingPage.ToolTipTitle = "Page ToolTip";
            this.travelWalkingPage.UniqueName = "BA5C92E16AAD45F9BA5C92E16AAD45F9";
            // 
            // travelWalkingWizardPage
            // 
            this.travelWalkingWizardPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.travelWalkingWizardPage.Location = new System.Drawing.Point(0, 0);
            this.travelWalkingWizardPage.Name = "travelWalkingWizardPage";
            this.travelWalkingWizardPage.PageTitle = "Traveling";
            this.travelWalkingWizardPage.Size = new System.Drawing.Size(513, 276);
            this.travelWalkingWizardPage.TabIndex = 0;
            this.travelWalkingWizardPage.Wizard = this.travelWizard;
            this.travelWalkingWizardPage.DoubleClick += new System.EventHandler(this.travelWalkingWizardPage_DoubleClick);
            // 
            // TravelWizardNavigator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.wizardNavigator);
            this.Name = "TravelWizardNavigator";
            this.Size = new System.Drawing.Size(515, 352);
            this.wizardNavigator.ResumeLayout(false);
            this.wizardNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.travelMapPage)).EndInit();
            this.travelMapPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editRoutePage)).EndInit();
            this.editRoutePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.travelWalkingPage)).EndInit();
            this.travelWalkingPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private melveLia.UI.KryptonWizard.WizardNavigator wizardNavigator;
        private ComponentFactory.Krypton.Navigator.KryptonPage travelMapPage;
        private melveLia.Heroglyph.UI.Wizard.TravelWizard travelWizard;
        private melveLia.Heroglyph.UI.Wizard.TravelMapWizardPage travelMapWizardPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage editRoutePage;
        private melveLia.Heroglyph.UI.Wizard.TravelRouteEditWizardPage travelRouteEditWizardPage;
        private melveLia.UI.KryptonWizard.WizardPreview wizardPreview;
        private melveLia.UI.Picture.KryptonSingleValueImageList previewImageList;
        private melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec previewNavigatorButtonSpec;
        private melveLia.Heroglyph.UI.Wizard.TravelWalkingWizardPage travelWalkingWizardPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage travelWalkingPage;
    }
}
