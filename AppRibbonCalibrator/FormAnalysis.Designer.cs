namespace AppRibbonCalibrator
{
    using ComponentFactory.Krypton.Toolkit;

    partial class FormAnalysis
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private KryptonPanel kryptonPanel;
        private System.Windows.Forms.ProgressBar progressBar;
        private KryptonButton cancelButton;
        private KryptonLabel statusLabel;
        private KryptonLabel statusText;
        private KryptonLabel goodFramesLabel;
        private KryptonLabel goodFramesText;
        private KryptonButton okButton;
        private KryptonLabel profileNameLabel;
        private KryptonLabel errorLabel;
        private KryptonLabel errorText;
        private KryptonTextBox profileNameTextBox;
        private KryptonLabel infoLabel;
        private System.Windows.Forms.Timer startDelayTimer;
        private melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent MediaProperty;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.statusText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.goodFramesLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.goodFramesText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.errorLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.errorText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.profileNameLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.profileNameTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.infoLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.startDelayTimer = new System.Windows.Forms.Timer(this.components);
            this.MediaProperty = new melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MediaProperty)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.okButton);
            this.kryptonPanel.Controls.Add(this.tableLayoutPanel);
            this.kryptonPanel.Controls.Add(this.progressBar);
            this.kryptonPanel.Controls.Add(this.cancelButton);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(442, 192);
            this.kryptonPanel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.AutoSize = true;
            this.okButton.Location = new System.Drawing.Point(225, 155);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(97, 24);
            this.okButton.TabIndex = 3;
            this.okButton.Values.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.statusLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.statusText, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.goodFramesLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.goodFramesText, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.errorLabel, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.errorText, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.profileNameLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.profileNameTextBox, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.infoLabel, 1, 3);
            this.tableLayoutPanel.Location = new System.Drawing.Point(12, 15);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(418, 95);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.statusLabel.Location = new System.Drawing.Point(3, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(80, 19);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Values.Text = "Status:";
            // 
            // statusText
            // 
            this.tableLayoutPanel.SetColumnSpan(this.statusText, 4);
            this.statusText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.statusText.Location = new System.Drawing.Point(89, 3);
            this.statusText.Name = "statusText";
            this.statusText.Size = new System.Drawing.Size(326, 19);
            this.statusText.TabIndex = 1;
            this.statusText.Values.Text = "-";
            // 
            // goodFramesLabel
            // 
            this.goodFramesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goodFramesLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.goodFramesLabel.Location = new System.Drawing.Point(3, 28);
            this.goodFramesLabel.Name = "goodFramesLabel";
            this.goodFramesLabel.Size = new System.Drawing.Size(80, 19);
            this.goodFramesLabel.TabIndex = 2;
            this.goodFramesLabel.Values.Text = "Frames:";
            // 
            // goodFramesText
            // 
            this.goodFramesText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goodFramesText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.goodFramesText.Location = new System.Drawing.Point(89, 28);
            this.goodFramesText.Name = "goodFramesText";
            this.goodFramesText.Size = new System.Drawing.Size(15, 19);
            this.goodFramesText.TabIndex = 3;
            this.goodFramesText.Values.Text = "-";
            // 
            // errorLabel
            // 
            this.errorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.errorLabel.Location = new System.Drawing.Point(130, 28);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(92, 19);
            this.errorLabel.TabIndex = 4;
            this.errorLabel.Values.Text = "Total Avg. Error:";
            // 
            // errorText
            // 
            this.errorText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.errorText.Location = new System.Drawing.Point(228, 28);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(187, 19);
            this.errorText.TabIndex = 5;
            this.errorText.Values.Text = "-";
            // 
            // profileNameLabel
            // 
            this.profileNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileNameLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.profileNameLabel.Location = new System.Drawing.Point(3, 53);
            this.profileNameLabel.Name = "profileNameLabel";
            this.profileNameLabel.Size = new System.Drawing.Size(80, 20);
            this.profileNameLabel.TabIndex = 6;
            this.profileNameLabel.Values.Text = "Profile Name:";
            // 
            // profileNameTextBox
            // 
            this.profileNameTextBox.AlwaysActive = false;
            this.tableLayoutPanel.SetColumnSpan(this.profileNameTextBox, 4);
            this.profileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileNameTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.profileNameTextBox.Location = new System.Drawing.Point(89, 53);
            this.profileNameTextBox.Name = "profileNameTextBox";
            this.profileNameTextBox.Size = new System.Drawing.Size(326, 20);
            this.profileNameTextBox.TabIndex = 7;
            // 
            // infoLabel
            // 
            this.tableLayoutPanel.SetColumnSpan(this.infoLabel, 4);
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.infoLabel.Location = new System.Drawing.Point(89, 79);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(326, 13);
            this.infoLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.infoLabel.TabIndex = 8;
            this.infoLabel.UseMnemonic = false;
            this.infoLabel.Values.Text = "Name the Camera Profile and click OK to create.";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 131);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(418, 13);
            this.progressBar.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(340, 155);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 25);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Values.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // startDelayTimer
            // 
            this.startDelayTimer.Tick += new System.EventHandler(this.startDelayTimer_Tick);
            // 
            // MediaProperty
            // 
            this.MediaProperty.MediaCutInEnabled = false;
            this.MediaProperty.MediaCutOutEnabled = false;
            this.MediaProperty.MediaService = null;
            // 
            // FormAnalysis
            // 
            this.AllowFormChrome = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(442, 192);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(300, 140);
            this.Name = "FormAnalysis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analysis";
            this.Load += new System.EventHandler(this.FormAnalysis_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAnalysis_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MediaProperty)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
