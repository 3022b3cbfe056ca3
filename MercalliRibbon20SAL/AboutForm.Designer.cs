namespace MercalliRibbon20SAL
{
	partial class AboutForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
			this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.systemLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.cultureLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.tekLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.homepageLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
			this.getHelpLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
			this.copyrightLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.authorLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.versionLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.closeButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.appNameLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.logoImageLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
			this.kryptonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonManager
			// 
			this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.SparklePurple;
			// 
			// kryptonPanel
			// 
			this.kryptonPanel.Controls.Add(this.systemLabel);
			this.kryptonPanel.Controls.Add(this.cultureLabel);
			this.kryptonPanel.Controls.Add(this.tekLabel);
			this.kryptonPanel.Controls.Add(this.homepageLinkLabel);
			this.kryptonPanel.Controls.Add(this.getHelpLinkLabel);
			this.kryptonPanel.Controls.Add(this.copyrightLabel);
			this.kryptonPanel.Controls.Add(this.authorLabel);
			this.kryptonPanel.Controls.Add(this.versionLabel);
			this.kryptonPanel.Controls.Add(this.closeButton);
			this.kryptonPanel.Controls.Add(this.appNameLabel);
			this.kryptonPanel.Controls.Add(this.logoImageLabel);
			this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel.Name = "kryptonPanel";
			this.kryptonPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
			this.kryptonPanel.Size = new System.Drawing.Size(599, 281);
			this.kryptonPanel.TabIndex = 0;
			this.kryptonPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.kryptonPanel_MouseDown);
			// 
			// systemLabel
			// 
			this.systemLabel.Location = new System.Drawing.Point(104, 150);
			this.systemLabel.Name = "systemLabel";
			this.systemLabel.Size = new System.Drawing.Size(47, 19);
			this.systemLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.DarkGray;
			this.systemLabel.TabIndex = 9;
			this.systemLabel.Values.Text = "System";
			// 
			// cultureLabel
			// 
			this.cultureLabel.Location = new System.Drawing.Point(104, 175);
			this.cultureLabel.Name = "cultureLabel";
			this.cultureLabel.Size = new System.Drawing.Size(48, 19);
			this.cultureLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.DarkGray;
			this.cultureLabel.TabIndex = 8;
			this.cultureLabel.Values.Text = "Culture";
			// 
			// tekLabel
			// 
			this.tekLabel.Location = new System.Drawing.Point(102, 71);
			this.tekLabel.Name = "tekLabel";
			this.tekLabel.Size = new System.Drawing.Size(70, 19);
			this.tekLabel.TabIndex = 7;
			this.tekLabel.Values.Text = "Technology";
			// 
			// homepageLinkLabel
			// 
			this.homepageLinkLabel.Location = new System.Drawing.Point(102, 121);
			this.homepageLinkLabel.Name = "homepageLinkLabel";
			this.homepageLinkLabel.Size = new System.Drawing.Size(100, 19);
			this.homepageLinkLabel.TabIndex = 6;
			this.homepageLinkLabel.Tag = "http://www.melvelia.com";
			this.homepageLinkLabel.Values.Text = "www.melvelia.com";
			this.homepageLinkLabel.LinkClicked += new System.EventHandler(this.homepageLinkLabel_LinkClicked);
			// 
			// getHelpLinkLabel
			// 
			this.getHelpLinkLabel.LinkVisited = true;
			this.getHelpLinkLabel.Location = new System.Drawing.Point(232, 121);
			this.getHelpLinkLabel.Name = "getHelpLinkLabel";
			this.getHelpLinkLabel.Size = new System.Drawing.Size(127, 19);
			this.getHelpLinkLabel.TabIndex = 10;
			this.getHelpLinkLabel.Tag = "";
			this.getHelpLinkLabel.Values.Text = "Get help from melveLia";
			this.getHelpLinkLabel.LinkClicked += new System.EventHandler(this.getHelpLinkLabel_LinkClicked);
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.Location = new System.Drawing.Point(102, 96);
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.Size = new System.Drawing.Size(61, 19);
			this.copyrightLabel.TabIndex = 5;
			this.copyrightLabel.Values.Text = "Copyright";
			// 
			// authorLabel
			// 
			this.authorLabel.Location = new System.Drawing.Point(102, 230);
			this.authorLabel.Name = "authorLabel";
			this.authorLabel.Size = new System.Drawing.Size(46, 19);
			this.authorLabel.StateCommon.ShortText.Color1 = System.Drawing.Color.DarkGray;
			this.authorLabel.TabIndex = 4;
			this.authorLabel.Values.Text = "Author";
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(102, 46);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(49, 19);
			this.versionLabel.TabIndex = 3;
			this.versionLabel.Values.Text = "Version";
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(451, 230);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(122, 30);
			this.closeButton.TabIndex = 2;
			this.closeButton.Values.Text = "OK";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// appNameLabel
			// 
			this.appNameLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.appNameLabel.Location = new System.Drawing.Point(102, 12);
			this.appNameLabel.Name = "appNameLabel";
			this.appNameLabel.Size = new System.Drawing.Size(152, 28);
			this.appNameLabel.TabIndex = 1;
			this.appNameLabel.Values.Text = "melveLia Mercalli";
			// 
			// logoImageLabel
			// 
			this.logoImageLabel.Location = new System.Drawing.Point(12, 12);
			this.logoImageLabel.Name = "logoImageLabel";
			this.logoImageLabel.Size = new System.Drawing.Size(70, 66);
			this.logoImageLabel.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.GrayScale;
			this.logoImageLabel.TabIndex = 0;
			this.logoImageLabel.Values.Image = MercalliRibbon20SAL.Properties.Resources.melvelia64transparent;
			this.logoImageLabel.Values.Text = "";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(599, 281);
			this.ControlBox = false;
			this.Controls.Add(this.kryptonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
			this.kryptonPanel.ResumeLayout(false);
			this.kryptonPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel appNameLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel logoImageLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton closeButton;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel versionLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel authorLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel copyrightLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel homepageLinkLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel tekLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel cultureLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel systemLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel getHelpLinkLabel;
	}
}
