namespace melveLia.Mercalli.UI
{
    partial class KryptonExporterControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.navigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.codecPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.codecTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.videoCodecLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.audioCodecLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.videoCodecComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.audioCodecComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.videoCodecSetupButton = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.audioCodecSetupButton = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.profilePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.profileTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.profileLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.profileComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.profileSetupButton = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.infoGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.infoRichTextBox = new ComponentFactory.Krypton.Toolkit.KryptonRichTextBox();
            this.errorSymbolLabel = new System.Windows.Forms.Label();
            this.InfoPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).BeginInit();
            this.navigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.codecPage)).BeginInit();
            this.codecPage.SuspendLayout();
            this.codecTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoCodecComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioCodecComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profilePage)).BeginInit();
            this.profilePage.SuspendLayout();
            this.profileTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGroup.Panel)).BeginInit();
            this.infoGroup.Panel.SuspendLayout();
            this.infoGroup.SuspendLayout();
            this.InfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigator
            // 
            this.navigator.AutoSize = true;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigator.Location = new System.Drawing.Point(0, 0);
            this.navigator.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.navigator.Name = "navigator";
            this.navigator.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.Panel;
            this.navigator.PageBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.navigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.codecPage,
            this.profilePage});
            this.navigator.SelectedIndex = 1;
            this.navigator.Size = new System.Drawing.Size(407, 50);
            this.navigator.TabIndex = 0;
            this.navigator.Text = "kryptonNavigator1";
            // 
            // codecPage
            // 
            this.codecPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.codecPage.Controls.Add(this.codecTableLayoutPanel);
            this.codecPage.Flags = 65534;
            this.codecPage.LastVisibleSet = true;
            this.codecPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.codecPage.Name = "codecPage";
            this.codecPage.Size = new System.Drawing.Size(407, 63);
            this.codecPage.Text = "codec";
            this.codecPage.ToolTipTitle = "Page ToolTip";
            this.codecPage.UniqueName = "768E654AF73D4B40D2B7AC00320AE296";
            // 
            // codecTableLayoutPanel
            // 
            this.codecTableLayoutPanel.AutoSize = true;
            this.codecTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.codecTableLayoutPanel.ColumnCount = 3;
            this.codecTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.codecTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.codecTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.codecTableLayoutPanel.Controls.Add(this.videoCodecLabel, 0, 0);
            this.codecTableLayoutPanel.Controls.Add(this.audioCodecLabel, 0, 2);
            this.codecTableLayoutPanel.Controls.Add(this.videoCodecComboBox, 1, 0);
            this.codecTableLayoutPanel.Controls.Add(this.audioCodecComboBox, 1, 2);
            this.codecTableLayoutPanel.Controls.Add(this.videoCodecSetupButton, 2, 0);
            this.codecTableLayoutPanel.Controls.Add(this.audioCodecSetupButton, 2, 2);
            this.codecTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codecTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.codecTableLayoutPanel.Name = "codecTableLayoutPanel";
            this.codecTableLayoutPanel.RowCount = 3;
            this.codecTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.codecTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.codecTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.codecTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.codecTableLayoutPanel.Size = new System.Drawing.Size(407, 63);
            this.codecTableLayoutPanel.TabIndex = 0;
            // 
            // videoCodecLabel
            // 
            this.videoCodecLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoCodecLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.videoCodecLabel.Location = new System.Drawing.Point(3, 3);
            this.videoCodecLabel.Name = "videoCodecLabel";
            this.videoCodecLabel.Size = new System.Drawing.Size(79, 21);
            this.videoCodecLabel.TabIndex = 0;
            this.videoCodecLabel.Values.Text = "Video Codec:";
            // 
            // audioCodecLabel
            // 
            this.audioCodecLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.audioCodecLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.audioCodecLabel.Location = new System.Drawing.Point(3, 40);
            this.audioCodecLabel.Name = "audioCodecLabel";
            this.audioCodecLabel.Size = new System.Drawing.Size(79, 21);
            this.audioCodecLabel.TabIndex = 4;
            this.audioCodecLabel.Values.Text = "Audio Codec:";
            // 
            // videoCodecComboBox
            // 
            this.videoCodecComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.videoCodecComboBox.DropDownWidth = 308;
            this.videoCodecComboBox.Location = new System.Drawing.Point(88, 3);
            this.videoCodecComboBox.Name = "videoCodecComboBox";
            this.videoCodecComboBox.Size = new System.Drawing.Size(252, 21);
            this.videoCodecComboBox.TabIndex = 1;
            this.videoCodecComboBox.SelectedIndexChanged += new System.EventHandler(this.videoCodecComboBox_SelectedIndexChanged);
            // 
            // audioCodecComboBox
            // 
            this.audioCodecComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.audioCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.audioCodecComboBox.DropDownWidth = 308;
            this.audioCodecComboBox.Location = new System.Drawing.Point(88, 40);
            this.audioCodecComboBox.Name = "audioCodecComboBox";
            this.audioCodecComboBox.Size = new System.Drawing.Size(252, 21);
            this.audioCodecComboBox.TabIndex = 5;
            this.audioCodecComboBox.SelectedIndexChanged += new System.EventHandler(this.audioCodecComboBox_SelectedIndexChanged);
            // 
            // videoCodecSetupButton
            // 
            this.videoCodecSetupButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.videoCodecSetupButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.videoCodecSetupButton.Location = new System.Drawing.Point(346, 3);
            this.videoCodecSetupButton.Name = "videoCodecSetupButton";
            this.videoCodecSetupButton.Size = new System.Drawing.Size(58, 21);
            this.videoCodecSetupButton.TabIndex = 3;
            this.videoCodecSetupButton.Values.Text = "Setup...";
            this.videoCodecSetupButton.LinkClicked += new System.EventHandler(this.videoCodecSetupButton_LinkClicked);
            // 
            // audioCodecSetupButton
            // 
            this.audioCodecSetupButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.audioCodecSetupButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.audioCodecSetupButton.Location = new System.Drawing.Point(346, 40);
            this.audioCodecSetupButton.Name = "audioCodecSetupButton";
            this.audioCodecSetupButton.Size = new System.Drawing.Size(58, 21);
            this.audioCodecSetupButton.TabIndex = 6;
            this.audioCodecSetupButton.Values.Text = "Setup...";
            this.audioCodecSetupButton.LinkClicked += new System.EventHandler(this.audioCodecSetupButton_LinkClicked);
            // 
            // profilePage
            // 
            this.profilePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.profilePage.Controls.Add(this.profileTableLayoutPanel);
            this.profilePage.Flags = 65534;
            this.profilePage.LastVisibleSet = true;
            this.profilePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.profilePage.Name = "profilePage";
            this.profilePage.Size = new System.Drawing.Size(407, 50);
            this.profilePage.Text = "profile";
            this.profilePage.ToolTipTitle = "Page ToolTip";
            this.profilePage.UniqueName = "0CB45E4DD8DE4446939CA6CCE214631E";
            // 
            // profileTableLayoutPanel
            // 
            this.profileTableLayoutPanel.AutoSize = true;
            this.profileTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.profileTableLayoutPanel.ColumnCount = 3;
            this.profileTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.profileTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.profileTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.profileTableLayoutPanel.Controls.Add(this.profileLabel, 0, 0);
            this.profileTableLayoutPanel.Controls.Add(this.profileComboBox, 1, 0);
            this.profileTableLayoutPanel.Controls.Add(this.profileSetupButton, 2, 0);
            this.profileTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.profileTableLayoutPanel.Name = "profileTableLayoutPanel";
            this.profileTableLayoutPanel.RowCount = 2;
            this.profileTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.profileTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.profileTableLayoutPanel.Size = new System.Drawing.Size(407, 50);
            this.profileTableLayoutPanel.TabIndex = 1;
            // 
            // profileLabel
            // 
            this.profileLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.profileLabel.Location = new System.Drawing.Point(3, 3);
            this.profileLabel.Name = "profileLabel";
            this.profileLabel.Size = new System.Drawing.Size(46, 21);
            this.profileLabel.TabIndex = 0;
            this.profileLabel.Values.Text = "Profile:";
            // 
            // profileComboBox
            // 
            this.profileComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profileComboBox.DropDownWidth = 308;
            this.profileComboBox.Location = new System.Drawing.Point(55, 3);
            this.profileComboBox.Name = "profileComboBox";
            this.profileComboBox.Size = new System.Drawing.Size(295, 21);
            this.profileComboBox.TabIndex = 1;
            this.profileComboBox.SelectedIndexChanged += new System.EventHandler(this.profileComboBox_SelectedIndexChanged);
            // 
            // profileSetupButton
            // 
            this.profileSetupButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.profileSetupButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            this.profileSetupButton.Location = new System.Drawing.Point(356, 3);
            this.profileSetupButton.Name = "profileSetupButton";
            this.profileSetupButton.Size = new System.Drawing.Size(48, 21);
            this.profileSetupButton.TabIndex = 3;
            this.profileSetupButton.Values.Text = "Setup...";
            this.profileSetupButton.LinkClicked += new System.EventHandler(this.profileSetupButton_LinkClicked);
            // 
            // infoGroup
            // 
            this.infoGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.infoGroup.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.infoGroup.Location = new System.Drawing.Point(41, 3);
            this.infoGroup.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.infoGroup.Name = "infoGroup";
            // 
            // infoGroup.Panel
            // 
            this.infoGroup.Panel.Controls.Add(this.infoRichTextBox);
            this.infoGroup.Size = new System.Drawing.Size(360, 102);
            this.infoGroup.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.infoGroup.StateCommon.Border.Rounding = 4;
            this.infoGroup.StateCommon.Border.Width = 1;
            this.infoGroup.TabIndex = 1;
            // 
            // infoRichTextBox
            // 
            this.infoRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.infoRichTextBox.Name = "infoRichTextBox";
            this.infoRichTextBox.ReadOnly = true;
            this.infoRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.infoRichTextBox.Size = new System.Drawing.Size(356, 98);
            this.infoRichTextBox.StateCommon.Back.Color1 = System.Drawing.Color.Tan;
            this.infoRichTextBox.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.infoRichTextBox.TabIndex = 0;
            this.infoRichTextBox.Text = "Text";
            this.infoRichTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.infoRichTextBox_LinkClicked);
            // 
            // errorSymbolLabel
            // 
            this.errorSymbolLabel.Image = global::melveLia.Mercalli.UI.Properties.Resources.error32;
            this.errorSymbolLabel.Location = new System.Drawing.Point(0, 0);
            this.errorSymbolLabel.Name = "errorSymbolLabel";
            this.errorSymbolLabel.Size = new System.Drawing.Size(40, 40);
            this.errorSymbolLabel.TabIndex = 2;
            // 
            // InfoPanel
            // 
            this.InfoPanel.Controls.Add(this.errorSymbolLabel);
            this.InfoPanel.Controls.Add(this.infoGroup);
            this.InfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoPanel.Location = new System.Drawing.Point(0, 50);
            this.InfoPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.InfoPanel.Size = new System.Drawing.Size(407, 111);
            this.InfoPanel.TabIndex = 3;
            // 
            // KryptonExporterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.InfoPanel);
            this.Controls.Add(this.navigator);
            this.Name = "KryptonExporterControl";
            this.Size = new System.Drawing.Size(407, 161);
            this.Load += new System.EventHandler(this.KryptonExporterControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).EndInit();
            this.navigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.codecPage)).EndInit();
            this.codecPage.ResumeLayout(false);
            this.codecPage.PerformLayout();
            this.codecTableLayoutPanel.ResumeLayout(false);
            this.codecTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoCodecComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.audioCodecComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profilePage)).EndInit();
            this.profilePage.ResumeLayout(false);
            this.profilePage.PerformLayout();
            this.profileTableLayoutPanel.ResumeLayout(false);
            this.profileTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.profileComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGroup.Panel)).EndInit();
            this.infoGroup.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoGroup)).EndInit();
            this.infoGroup.ResumeLayout(false);
            this.InfoPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Navigator.KryptonNavigator navigator;
        private ComponentFactory.Krypton.Navigator.KryptonPage codecPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage profilePage;
        private System.Windows.Forms.TableLayoutPanel codecTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel videoCodecLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox videoCodecComboBox;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel videoCodecSetupButton;
        private System.Windows.Forms.TableLayoutPanel profileTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel profileLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox profileComboBox;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel profileSetupButton;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel audioCodecLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox audioCodecComboBox;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel audioCodecSetupButton;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup infoGroup;
        private System.Windows.Forms.Label errorSymbolLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonRichTextBox infoRichTextBox;
        private System.Windows.Forms.Panel InfoPanel;
    }
}
