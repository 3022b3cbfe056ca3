namespace melveLia.Heroglyph.UI.Wizard
{
  partial class VideoWallWizardNavigator
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(VideoWallWizardNavigator));
            this.videoWallWizard = new VideoWallWizard(this.components);
            this.videoWallPresets = new VideoWallPresetsWizardPage();
            this.wizardPreview = new melveLia.UI.KryptonWizard.WizardPreview(this.components);
            this.wizardNavigator = new melveLia.UI.KryptonWizard.WizardNavigator(this.components);
            this.presetsPage = new global::ComponentFactory.Krypton.Navigator.KryptonPage();
            this.configPage = new global::ComponentFactory.Krypton.Navigator.KryptonPage();
            this.videoWallConfig = new VideoWallConfigWizardPage();
            this.previewImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
            this.previewNavigatorButtonSpec = new melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec(this.components);
            this.resetNavigatorButtonSpec = new global::melveLia.UI.KryptonWizard.ButtonSpec.TextNavigatorButtonSpec(this.components);
            this.wizardNavigator.SuspendLayout();
            this.presetsPage.BeginInit();
            this.presetsPage.SuspendLayout();
            this.configPage.BeginInit();
            this.configPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // videoWallWizard
            // 
            this.videoWallWizard.ActivePage = this.videoWallPresets;
            this.videoWallWizard.Preview = this.wizardPreview;
            this.videoWallWizard.WindowManager = null;
            // 
            // videoWallPresets
            // 
            this.videoWallPresets.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.videoWallPresets.Location = new global::System.Drawing.Point(0, 0);
            this.videoWallPresets.Name = "videoWallPresets";
            this.videoWallPresets.PageNavigationStatus.BackEnabled = global::ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.videoWallPresets.PageTitle = "Layout Presets";
            this.videoWallPresets.Size = new global::System.Drawing.Size(513, 277);
            this.videoWallPresets.TabIndex = 0;
            this.videoWallPresets.Wizard = this.videoWallWizard;
            // 
            // wizardPreview
            // 
            this.wizardPreview.Navigator = this.wizardNavigator;
            this.wizardPreview.PreviewImageList = this.previewImageList;
            this.wizardPreview.Opening += new global::System.EventHandler<global::System.ComponentModel.CancelEventArgs>(this.wizardPreview_Opening);
            this.wizardPreview.Closed += new global::System.EventHandler(this.wizardPreview_Closed);
            // 
            // wizardNavigator
            // 
            this.wizardNavigator.ActivePage = this.videoWallPresets;
            this.wizardNavigator.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.wizardNavigator.FinishButtonImage = ((global::System.Drawing.Image)(resources.GetObject("wizardNavigator.FinishButtonImage")));
            this.wizardNavigator.KryptonPages.AddRange(new global::ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.presetsPage,
            this.configPage});
            this.wizardNavigator.Location = new global::System.Drawing.Point(0, 0);
            this.wizardNavigator.Margin = new global::System.Windows.Forms.Padding(0);
            this.wizardNavigator.Name = "wizardNavigator";
            this.wizardNavigator.PreviewEnabled = true;
            this.wizardNavigator.SelectedKryptonPage = this.presetsPage;
            this.wizardNavigator.Size = new global::System.Drawing.Size(515, 352);
            this.wizardNavigator.TabIndex = 0;
            this.wizardNavigator.Wizard = this.videoWallWizard;
            // 
            // presetsPage
            // 
            this.presetsPage.AutoHiddenSlideSize = new global::System.Drawing.Size(200, 200);
            this.presetsPage.Controls.Add(this.videoWallPresets);
            this.presetsPage.Flags = 65534;
            this.presetsPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Presets16;
            this.presetsPage.LastVisibleSet = true;
            this.presetsPage.MinimumSize = new global::System.Drawing.Size(50, 50);
            this.presetsPage.Name = "presetsPage";
            this.presetsPage.Size = new global::System.Drawing.Size(513, 277);
            this.presetsPage.Text = "";
            this.presetsPage.TextTitle = "Layout Presets";
            this.presetsPage.ToolTipTitle = "Page ToolTip";
            this.presetsPage.UniqueName = "D656A4E377AF4634D656A4E377AF4634";
            // 
            // configPage
            // 
            this.configPage.AutoHiddenSlideSize = new global::System.Drawing.Size(200, 200);
            this.configPage.Controls.Add(this.videoWallConfig);
            this.configPage.Flags = 65534;
            this.configPage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Grid16;
            this.configPage.LastVisibleSet = true;
            this.configPage.MinimumSize = new global::System.Drawing.Size(50, 50);
            this.configPage.Name = "configPage";
            this.configPage.Size = new global::System.Drawing.Size(100, 100);
            this.configPage.Text = "kryptonPage1";
            this.configPage.TextTitle = "Images";
            this.configPage.ToolTipTitle = "Page ToolTip";
            this.configPage.UniqueName = "6AAAAD73E0394AD76AAAAD73E0394AD7";
            // 
            // videoWallConfig
            // 
            this.videoWallConfig.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.videoWallConfig.Location = new global::System.Drawing.Point(0, 0);
            this.videoWallConfig.Name = "videoWallConfig";
            this.videoWallConfig.PageNavigationStatus.NextEnabled = global::ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.videoWallConfig.PageTitle = "Images";
            this.videoWallConfig.Size = new global::System.Drawing.Size(100, 100);
            this.videoWallConfig.TabIndex = 0;
            this.videoWallConfig.Wizard = this.videoWallWizard;
            // 
            // previewImageList
            // 
            this.previewImageList.Animated = true;
            this.previewImageList.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
            this.previewImageList.ImageSize = new global::System.Drawing.Size(320, 200);
            this.previewImageList.MaximalImageSize = new global::System.Drawing.Size(320, 200);
            this.previewImageList.Provider = null;
            this.previewImageList.Time = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // previewNavigatorButtonSpec
            // 
            this.previewNavigatorButtonSpec.Navigation = null;
            // 
            // resetNavigatorButtonSpec
            // 
            this.resetNavigatorButtonSpec.Navigation = null;
            this.resetNavigatorButtonSpec.Text = "Reset";
            this.resetNavigatorButtonSpec.Click += new global::System.EventHandler(this.resetNavigatorButtonSpec_Click);
            // 
            // VideoWallWizardNavigator
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = global::System.Drawing.Color.Transparent;
            this.Controls.Add(this.wizardNavigator);
            this.Name = "VideoWallWizardNavigator";
            this.Size = new global::System.Drawing.Size(515, 352);
            this.wizardNavigator.ResumeLayout(false);
            this.wizardNavigator.PerformLayout();
            this.presetsPage.EndInit();
            this.presetsPage.ResumeLayout(false);
            this.configPage.EndInit();
            this.configPage.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

    private melveLia.UI.KryptonWizard.WizardNavigator wizardNavigator;
    private global::ComponentFactory.Krypton.Navigator.KryptonPage presetsPage;
    private global::ComponentFactory.Krypton.Navigator.KryptonPage configPage;

    private VideoWallWizard videoWallWizard;
    
    private VideoWallConfigWizardPage videoWallConfig;
    private VideoWallPresetsWizardPage videoWallPresets;


    private melveLia.UI.Picture.KryptonSingleValueImageList previewImageList;

    private melveLia.UI.KryptonWizard.WizardPreview wizardPreview;
    private melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec previewNavigatorButtonSpec;

    private global::melveLia.UI.KryptonWizard.ButtonSpec.TextNavigatorButtonSpec resetNavigatorButtonSpec;

    #region alt
    private VideoWallWizard mWizard;

    private Components.WindowManagerComponent mWindowManagerComponent;
    private WindowManager mWindowManager;

    private melveLia.UI.Video.VideoFormat mVideoFormat;
    #endregion
  }

}
