namespace melveLia.VidInpaintUI;

partial class PropPageCreateTeamProject
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) PrvDispose();
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
        private void InitializeComponent() {
            mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            Navigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            encodeSettingsPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            encodeSettingsControl = new MedullaClr.MediaClr.Krypton.EncodeSettingsControl();
            encryptionPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            encryptionPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            encryptionSettingsControl = new MedullaClr.MediaClr.Krypton.PropPageMediaClipBasics();
            kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            projectFolderLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            projectFolderTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            projectNameLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            projectNameTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            browsProjectFolderButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            projectFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            mainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Navigator).BeginInit();
            Navigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)encodeSettingsPage).BeginInit();
            encodeSettingsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)encodeSettingsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)encryptionPage).BeginInit();
            encryptionPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)encryptionPanel).BeginInit();
            encryptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)encryptionSettingsControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel1).BeginInit();
            kryptonPanel1.SuspendLayout();
            bottomTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            mainTableLayoutPanel.AutoSize = true;
            mainTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            mainTableLayoutPanel.ColumnCount = 1;
            mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            mainTableLayoutPanel.Controls.Add(Navigator, 0, 0);
            mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            mainTableLayoutPanel.RowCount = 1;
            mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 276F));
            mainTableLayoutPanel.Size = new System.Drawing.Size(430, 276);
            mainTableLayoutPanel.TabIndex = 0;
            // 
            // Navigator
            // 
            Navigator.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            Navigator.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            Navigator.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            Navigator.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            Navigator.Dock = System.Windows.Forms.DockStyle.Fill;
            Navigator.Location = new System.Drawing.Point(3, 3);
            Navigator.Name = "Navigator";
            Navigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] { encodeSettingsPage, encryptionPage });
            Navigator.SelectedIndex = 0;
            Navigator.Size = new System.Drawing.Size(424, 270);
            Navigator.TabIndex = 0;
            Navigator.Text = "kryptonNavigator1";
            // 
            // encodeSettingsPage
            // 
            encodeSettingsPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            encodeSettingsPage.Controls.Add(encodeSettingsControl);
            encodeSettingsPage.Flags = 65534;
            encodeSettingsPage.LastVisibleSet = true;
            encodeSettingsPage.MinimumSize = new System.Drawing.Size(50, 50);
            encodeSettingsPage.Name = "encodeSettingsPage";
            encodeSettingsPage.Size = new System.Drawing.Size(422, 244);
            encodeSettingsPage.Text = "Encode Settings";
            encodeSettingsPage.ToolTipTitle = "Page ToolTip";
            encodeSettingsPage.UniqueName = "1BA7E63E79194822D38AD81FDED1F1DA";
            // 
            // encodeSettingsControl
            // 
            encodeSettingsControl.AudioCodecCheckboxVisible = true;
            encodeSettingsControl.AudioCodecComboboxVisible = true;
            encodeSettingsControl.AudioFormatType = MedullaClr.MediaClr.Krypton.EncodeFormatCombobox.FormatType.Audio;
            encodeSettingsControl.ButtonPanelVisible = false;
            encodeSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            encodeSettingsControl.Location = new System.Drawing.Point(0, 0);
            encodeSettingsControl.Name = "encodeSettingsControl";
            encodeSettingsControl.PixelSizeVisible = true;
            encodeSettingsControl.QualityVisible = true;
            encodeSettingsControl.Size = new System.Drawing.Size(422, 244);
            encodeSettingsControl.TabIndex = 0;
            encodeSettingsControl.TopPanelVisible = false;
            encodeSettingsControl.TranscodeService = null;
            encodeSettingsControl.VideoCodecComboboxVisible = true;
            encodeSettingsControl.VideoFormatType = MedullaClr.MediaClr.Krypton.EncodeFormatCombobox.FormatType.Video;
            // 
            // encryptionPage
            // 
            encryptionPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            encryptionPage.Controls.Add(encryptionPanel);
            encryptionPage.Flags = 65534;
            encryptionPage.LastVisibleSet = true;
            encryptionPage.MinimumSize = new System.Drawing.Size(50, 50);
            encryptionPage.Name = "encryptionPage";
            encryptionPage.Size = new System.Drawing.Size(422, 244);
            encryptionPage.Text = "Encryption";
            encryptionPage.ToolTipTitle = "Page ToolTip";
            encryptionPage.UniqueName = "2DFDA914C462485618A348FA0A4D4724";
            // 
            // encryptionPanel
            // 
            encryptionPanel.Controls.Add(encryptionSettingsControl);
            encryptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            encryptionPanel.Location = new System.Drawing.Point(0, 0);
            encryptionPanel.Name = "encryptionPanel";
            encryptionPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            encryptionPanel.Size = new System.Drawing.Size(422, 244);
            encryptionPanel.TabIndex = 1;
            // 
            // encryptionSettingsControl
            // 
            encryptionSettingsControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            encryptionSettingsControl.EditCryption = true;
            encryptionSettingsControl.Location = new System.Drawing.Point(72, 80);
            encryptionSettingsControl.Name = "encryptionSettingsControl";
            encryptionSettingsControl.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            encryptionSettingsControl.Size = new System.Drawing.Size(279, 84);
            encryptionSettingsControl.TabIndex = 0;
            // 
            // kryptonPanel1
            // 
            kryptonPanel1.AutoSize = true;
            kryptonPanel1.Controls.Add(mainTableLayoutPanel);
            kryptonPanel1.Controls.Add(bottomTableLayoutPanel);
            kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            kryptonPanel1.Name = "kryptonPanel1";
            kryptonPanel1.Size = new System.Drawing.Size(430, 337);
            kryptonPanel1.TabIndex = 1;
            // 
            // bottomTableLayoutPanel
            // 
            bottomTableLayoutPanel.AutoSize = true;
            bottomTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            bottomTableLayoutPanel.ColumnCount = 3;
            bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            bottomTableLayoutPanel.Controls.Add(projectFolderLabel, 0, 0);
            bottomTableLayoutPanel.Controls.Add(projectFolderTextBox, 1, 0);
            bottomTableLayoutPanel.Controls.Add(projectNameLabel, 0, 1);
            bottomTableLayoutPanel.Controls.Add(projectNameTextBox, 1, 1);
            bottomTableLayoutPanel.Controls.Add(browsProjectFolderButton, 2, 0);
            bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 276);
            bottomTableLayoutPanel.Name = "bottomTableLayoutPanel";
            bottomTableLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
            bottomTableLayoutPanel.RowCount = 2;
            bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            bottomTableLayoutPanel.Size = new System.Drawing.Size(430, 61);
            bottomTableLayoutPanel.TabIndex = 0;
            // 
            // projectFolderLabel
            // 
            projectFolderLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            projectFolderLabel.Location = new System.Drawing.Point(6, 6);
            projectFolderLabel.Name = "projectFolderLabel";
            projectFolderLabel.Size = new System.Drawing.Size(84, 19);
            projectFolderLabel.TabIndex = 0;
            projectFolderLabel.Values.Text = "Project Folder:";
            // 
            // projectFolderTextBox
            // 
            projectFolderTextBox.AlwaysActive = false;
            projectFolderTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            projectFolderTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            projectFolderTextBox.Location = new System.Drawing.Point(96, 6);
            projectFolderTextBox.Name = "projectFolderTextBox";
            projectFolderTextBox.Size = new System.Drawing.Size(304, 20);
            projectFolderTextBox.TabIndex = 1;
            // 
            // projectNameLabel
            // 
            projectNameLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            projectNameLabel.Location = new System.Drawing.Point(6, 35);
            projectNameLabel.Name = "projectNameLabel";
            projectNameLabel.Size = new System.Drawing.Size(83, 19);
            projectNameLabel.TabIndex = 2;
            projectNameLabel.Values.Text = "Project Name:";
            // 
            // projectNameTextBox
            // 
            projectNameTextBox.AlwaysActive = false;
            projectNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            projectNameTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            projectNameTextBox.Location = new System.Drawing.Point(96, 35);
            projectNameTextBox.Name = "projectNameTextBox";
            projectNameTextBox.Size = new System.Drawing.Size(304, 20);
            projectNameTextBox.TabIndex = 3;
            // 
            // browsProjectFolderButton
            // 
            browsProjectFolderButton.AutoSize = true;
            browsProjectFolderButton.Location = new System.Drawing.Point(406, 6);
            browsProjectFolderButton.Name = "browsProjectFolderButton";
            browsProjectFolderButton.Size = new System.Drawing.Size(18, 23);
            browsProjectFolderButton.TabIndex = 4;
            browsProjectFolderButton.Values.Text = "^";
            browsProjectFolderButton.Click += BrowsProjectFolderButton_Click;
            // 
            // PropPageCreateTeamProject
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(kryptonPanel1);
            Name = "PropPageCreateTeamProject";
            Size = new System.Drawing.Size(430, 337);
            Load += PropPageCreateTeamProject_Load;
            mainTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Navigator).EndInit();
            Navigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)encodeSettingsPage).EndInit();
            encodeSettingsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)encodeSettingsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)encryptionPage).EndInit();
            encryptionPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)encryptionPanel).EndInit();
            encryptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)encryptionSettingsControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel1).EndInit();
            kryptonPanel1.ResumeLayout(false);
            kryptonPanel1.PerformLayout();
            bottomTableLayoutPanel.ResumeLayout(false);
            bottomTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MedullaClr.MediaClr.Krypton.PropPageMediaClipBasics encryptionSettingsControl;
        private MedullaClr.MediaClr.Krypton.EncodeSettingsControl encodeSettingsControl;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel encryptionPanel;
        private ComponentFactory.Krypton.Navigator.KryptonPage encodeSettingsPage;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator Navigator;
        private ComponentFactory.Krypton.Navigator.KryptonPage encryptionPage;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox projectNameTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox projectFolderTextBox;

    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
    private System.Windows.Forms.TableLayoutPanel bottomTableLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel projectFolderLabel;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel projectNameLabel;
    private ComponentFactory.Krypton.Toolkit.KryptonButton browsProjectFolderButton;
    private System.Windows.Forms.FolderBrowserDialog projectFolderBrowserDialog;
}
