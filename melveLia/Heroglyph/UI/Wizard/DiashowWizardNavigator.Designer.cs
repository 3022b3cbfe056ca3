#pragma warning disable 1591

namespace melveLia.Heroglyph.UI.Wizard {
	partial class DiashowWizardNavigator {
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiashowWizardNavigator));
            this.previewImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
            this.wizardPreview = new melveLia.UI.KryptonWizard.WizardPreview(this.components);
            this.wizardNavigator = new melveLia.UI.KryptonWizard.WizardNavigator(this.components);
            this.diashowPageChooseImages = new Wizard.DiashowPageChooseImages();
            this.diashowWizard = new Wizard.DiashowWizard(this.components);
            this.chooseImagesPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.durationPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.diashowDuration = new Wizard.DiashowPageDuration();
            this.stylePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.diashowStyle = new Wizard.DiashowPageStyle();
            this.effectPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.disahowEffect = new Wizard.DiashowPageEffect();
            this.textPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.diashowText = new Wizard.DiashowPageText();
            this.previewNavigatorButtonSpec = new melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec(this.components);
            this.resetNavigatorButtonSpec = new melveLia.UI.KryptonWizard.ButtonSpec.TextNavigatorButtonSpec(this.components);
            this.wizardNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chooseImagesPage)).BeginInit();
            this.chooseImagesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.durationPage)).BeginInit();
            this.durationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stylePage)).BeginInit();
            this.stylePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectPage)).BeginInit();
            this.effectPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textPage)).BeginInit();
            this.textPage.SuspendLayout();
            this.SuspendLayout();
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
            // wizardPreview
            // 
            this.wizardPreview.Navigator = this.wizardNavigator;
            this.wizardPreview.PreviewImageList = this.previewImageList;
            this.wizardPreview.Opening += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.wizardPreview_Opening);
            this.wizardPreview.Closed += new System.EventHandler(this.wizardPreview_Closed);
            // 
            // wizardNavigator
            // 
            this.wizardNavigator.ActivePage = this.diashowPageChooseImages;
            this.wizardNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardNavigator.FinishButtonImage = ((System.Drawing.Image)(resources.GetObject("wizardNavigator.FinishButtonImage")));
            this.wizardNavigator.KryptonPages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.chooseImagesPage,
            this.durationPage,
            this.stylePage,
            this.effectPage,
            this.textPage});
            this.wizardNavigator.Location = new System.Drawing.Point(0, 0);
            this.wizardNavigator.Margin = new System.Windows.Forms.Padding(0);
            this.wizardNavigator.Name = "wizardNavigator";
            this.wizardNavigator.PreviewEnabled = true;
            this.wizardNavigator.SelectedKryptonPage = this.chooseImagesPage;
            this.wizardNavigator.Size = new System.Drawing.Size(515, 352);
            this.wizardNavigator.TabIndex = 0;
            this.wizardNavigator.Wizard = this.diashowWizard;
            // 
            // diashowPageChooseImages
            // 
            this.diashowPageChooseImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diashowPageChooseImages.Location = new System.Drawing.Point(0, 0);
            this.diashowPageChooseImages.Name = "diashowPageChooseImages";
            this.diashowPageChooseImages.PageNavigationStatus.BackEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.diashowPageChooseImages.PageTitle = "Page Title";
            this.diashowPageChooseImages.Preview = null;
            this.diashowPageChooseImages.Size = new System.Drawing.Size(513, 277);
            this.diashowPageChooseImages.TabIndex = 0;
            this.diashowPageChooseImages.Wizard = this.diashowWizard;
            // 
            // diashowWizard
            // 
            this.diashowWizard.ActivePage = this.diashowPageChooseImages;
            this.diashowWizard.Preview = this.wizardPreview;
            this.diashowWizard.WindowManager = null;
            // 
            // chooseImagesPage
            // 
            this.chooseImagesPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.chooseImagesPage.AutoScroll = true;
            this.chooseImagesPage.Controls.Add(this.diashowPageChooseImages);
            this.chooseImagesPage.Flags = 65534;
            this.chooseImagesPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Images16;
            this.chooseImagesPage.LastVisibleSet = true;
            this.chooseImagesPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.chooseImagesPage.Name = "chooseImagesPage";
            this.chooseImagesPage.Size = new System.Drawing.Size(513, 277);
            this.chooseImagesPage.Text = "";
             this.chooseImagesPage.ToolTipTitle = "Page ToolTip";
            this.chooseImagesPage.UniqueName = "D656A4E377AF4634D656A4E377AF4634";
            // 
            // durationPage
            // 
            this.durationPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.durationPage.AutoScroll = true;
            this.durationPage.Controls.Add(this.diashowDuration);
            this.durationPage.Flags = 65534;
            this.durationPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Timing16;
            this.durationPage.LastVisibleSet = true;
            this.durationPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.durationPage.Name = "durationPage";
            this.durationPage.Size = new System.Drawing.Size(513, 276);
            this.durationPage.Text = "";
             this.durationPage.ToolTipTitle = "Page ToolTip";
            this.durationPage.UniqueName = "AD30119185924719AD30119185924719";
            // 
            // diashowDuration
            // 
            this.diashowDuration.AutoScroll = true;
            this.diashowDuration.AutoSize = true;
            this.diashowDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diashowDuration.Location = new System.Drawing.Point(0, 0);
            this.diashowDuration.Name = "diashowDuration";
            this.diashowDuration.PageNavigationStatus.FinishEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.diashowDuration.PageNavigationStatus.NextEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.diashowDuration.PageTitle = "Page Title";
            this.diashowDuration.Size = new System.Drawing.Size(513, 276);
            this.diashowDuration.TabIndex = 0;
            this.diashowDuration.Wizard = this.diashowWizard;
            // 
            // stylePage
            // 
            this.stylePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.stylePage.AutoScroll = true;
            this.stylePage.Controls.Add(this.diashowStyle);
            this.stylePage.Flags = 65534;
            this.stylePage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Colors16;
            this.stylePage.LastVisibleSet = true;
            this.stylePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.stylePage.Name = "stylePage";
            this.stylePage.Size = new System.Drawing.Size(100, 100);
            this.stylePage.Text = "kryptonPage1";
             this.stylePage.ToolTipTitle = "Page ToolTip";
            this.stylePage.UniqueName = "DDC977F17D8243C1DDC977F17D8243C1";
            // 
            // diashowStyle
            // 
            this.diashowStyle.AutoScroll = true;
            this.diashowStyle.AutoSize = true;
            this.diashowStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diashowStyle.Location = new System.Drawing.Point(0, 0);
            this.diashowStyle.Name = "diashowStyle";
            this.diashowStyle.PageNavigationStatus.FinishEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.diashowStyle.PageNavigationStatus.NextEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.diashowStyle.PageTitle = "Page Title";
            this.diashowStyle.Size = new System.Drawing.Size(100, 100);
            this.diashowStyle.TabIndex = 0;
            this.diashowStyle.Wizard = this.diashowWizard;
            // 
            // effectPage
            // 
            this.effectPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.effectPage.AutoScroll = true;
            this.effectPage.Controls.Add(this.disahowEffect);
            this.effectPage.Flags = 65534;
            this.effectPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Effect16;
            this.effectPage.LastVisibleSet = true;
            this.effectPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.effectPage.Name = "effectPage";
            this.effectPage.Size = new System.Drawing.Size(100, 100);
            this.effectPage.Text = "";
            this.effectPage.ToolTipTitle = "Page ToolTip";
            this.effectPage.UniqueName = "2993AF08E2624CF42993AF08E2624CF4";
            this.effectPage.Visible = false;
            // 
            // disahowEffect
            // 
            this.disahowEffect.AutoScroll = true;
            this.disahowEffect.AutoSize = true;
            this.disahowEffect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.disahowEffect.Location = new System.Drawing.Point(0, 0);
            this.disahowEffect.Name = "disahowEffect";
            this.disahowEffect.PageNavigationStatus.FinishEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.disahowEffect.PageNavigationStatus.NextEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.disahowEffect.PageTitle = "Page Title";
            this.disahowEffect.Size = new System.Drawing.Size(100, 100);
            this.disahowEffect.TabIndex = 0;
            this.disahowEffect.Wizard = this.diashowWizard;
            // 
            // textPage
            // 
            this.textPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.textPage.AutoScroll = true;
            this.textPage.Controls.Add(this.diashowText);
            this.textPage.Flags = 65534;
            this.textPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Text16;
            this.textPage.LastVisibleSet = true;
            this.textPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.textPage.Name = "textPage";
            this.textPage.Size = new System.Drawing.Size(250, 600);
            this.textPage.Text = "kryptonPage1";
            this.textPage.ToolTipTitle = "Page ToolTip";
            this.textPage.UniqueName = "0D13D98DB71842680D13D98DB7184268";
            // 
            // diashowText
            // 
            this.diashowText.AutoScroll = true;
            this.diashowText.AutoScrollMinSize = new System.Drawing.Size(0, 500);
            this.diashowText.AutoSize = true;
            this.diashowText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diashowText.Location = new System.Drawing.Point(0, 0);
            this.diashowText.Name = "diashowText";
            this.diashowText.PageNavigationStatus.FinishEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.diashowText.PageTitle = "Page Title";
            this.diashowText.Size = new System.Drawing.Size(250, 600);
            this.diashowText.TabIndex = 0;
            this.diashowText.Wizard = this.diashowWizard;
            // 
            // previewNavigatorButtonSpec
            // 
            this.previewNavigatorButtonSpec.Navigation = null;
            // 
            // resetNavigatorButtonSpec
            // 
            this.resetNavigatorButtonSpec.Navigation = null;
	        this.resetNavigatorButtonSpec.Text = "Reset";
            this.resetNavigatorButtonSpec.Click += new System.EventHandler(this.resetNavigatorButtonSpec_Click);
            // 
            // DiashowWizardNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.wizardNavigator);
            this.Name = "DiashowWizardNavigator";
            this.Size = new System.Drawing.Size(515, 352);
            this.wizardNavigator.ResumeLayout(false);
            this.wizardNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chooseImagesPage)).EndInit();
            this.chooseImagesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.durationPage)).EndInit();
            this.durationPage.ResumeLayout(false);
            this.durationPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stylePage)).EndInit();
            this.stylePage.ResumeLayout(false);
            this.stylePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectPage)).EndInit();
            this.effectPage.ResumeLayout(false);
            this.effectPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textPage)).EndInit();
            this.textPage.ResumeLayout(false);
            this.textPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

		private melveLia.UI.KryptonWizard.WizardNavigator wizardNavigator;
		private ComponentFactory.Krypton.Navigator.KryptonPage chooseImagesPage;
		private Wizard.DiashowWizard diashowWizard;
		private Wizard.DiashowPageChooseImages diashowPageChooseImages;
		private ComponentFactory.Krypton.Navigator.KryptonPage durationPage;
		private Wizard.DiashowPageDuration diashowDuration;
		private ComponentFactory.Krypton.Navigator.KryptonPage effectPage;
		private Wizard.DiashowPageEffect disahowEffect;
		private melveLia.UI.KryptonWizard.WizardPreview wizardPreview;
		private melveLia.UI.Picture.KryptonSingleValueImageList previewImageList;
		private melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec previewNavigatorButtonSpec;
		private ComponentFactory.Krypton.Navigator.KryptonPage textPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage stylePage;
		private Wizard.DiashowPageStyle diashowStyle;
		private Wizard.DiashowPageText diashowText;
		private melveLia.UI.KryptonWizard.ButtonSpec.TextNavigatorButtonSpec resetNavigatorButtonSpec;
	}
}
#pragma warning restore 1591
