namespace melveLia.Mercalli.UI
{
    partial class KryptonChartTypeVerticalControl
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.translationXYCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rotationCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rollershutterCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.translationZCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rotationXYCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rollershutterCheckBox = new System.Windows.Forms.CheckBox();
            this.rotationCheckBox = new System.Windows.Forms.CheckBox();
            this.translationZCheckBox = new System.Windows.Forms.CheckBox();
            this.rotationXYCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Controls.Add(this.translationXYCorrectionCheckButton, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.rotationCorrectionCheckButton, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.rollershutterCorrectionCheckButton, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.translationZCorrectionCheckButton, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.rotationXYCorrectionCheckButton, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.rollershutterCheckBox, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.rotationCheckBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.translationZCheckBox, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.rotationXYCheckBox, 1, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(42, 124);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // translationXYCorrectionCheckButton
            // 
            this.translationXYCorrectionCheckButton.AutoSize = true;
            this.translationXYCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.translationXYCorrectionCheckButton.CanFocus = false;
            this.translationXYCorrectionCheckButton.Location = new System.Drawing.Point(0, 0);
            this.translationXYCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.translationXYCorrectionCheckButton.Name = "translationXYCorrectionCheckButton";
            this.translationXYCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.translationXYCorrectionCheckButton.Size = new System.Drawing.Size(19, 21);
            this.translationXYCorrectionCheckButton.TabIndex = 0;
            this.translationXYCorrectionCheckButton.Values.Text = "P";
            this.toolTip1.SetToolTip(this.translationXYCorrectionCheckButton, "Pan Chart");
            this.translationXYCorrectionCheckButton.Click += new System.EventHandler(this.translationXYCorrectionCheckButton_Click);
            // 
            // rotationCorrectionCheckButton
            // 
            this.rotationCorrectionCheckButton.AutoSize = true;
            this.rotationCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rotationCorrectionCheckButton.CanFocus = false;
            this.rotationCorrectionCheckButton.Checked = true;
            this.rotationCorrectionCheckButton.Location = new System.Drawing.Point(0, 21);
            this.rotationCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.rotationCorrectionCheckButton.Name = "rotationCorrectionCheckButton";
            this.rotationCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rotationCorrectionCheckButton.Size = new System.Drawing.Size(19, 21);
            this.rotationCorrectionCheckButton.TabIndex = 2;
            this.rotationCorrectionCheckButton.Values.Text = "R";
            this.toolTip1.SetToolTip(this.rotationCorrectionCheckButton, "Rotation Chart");
            this.rotationCorrectionCheckButton.Click += new System.EventHandler(this.rotationCorrectionCheckButton_Click);
            // 
            // rollershutterCorrectionCheckButton
            // 
            this.rollershutterCorrectionCheckButton.AutoSize = true;
            this.rollershutterCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rollershutterCorrectionCheckButton.CanFocus = false;
            this.rollershutterCorrectionCheckButton.Location = new System.Drawing.Point(0, 42);
            this.rollershutterCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.rollershutterCorrectionCheckButton.Name = "rollershutterCorrectionCheckButton";
            this.rollershutterCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rollershutterCorrectionCheckButton.Size = new System.Drawing.Size(18, 21);
            this.rollershutterCorrectionCheckButton.TabIndex = 1;
            this.rollershutterCorrectionCheckButton.Values.Text = "S";
            this.toolTip1.SetToolTip(this.rollershutterCorrectionCheckButton, "CMOS-Sensor Chart");
            this.rollershutterCorrectionCheckButton.Click += new System.EventHandler(this.rollershutterCorrectionCheckButton_Click);
            // 
            // translationZCorrectionCheckButton
            // 
            this.translationZCorrectionCheckButton.AutoSize = true;
            this.translationZCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.translationZCorrectionCheckButton.CanFocus = false;
            this.translationZCorrectionCheckButton.Location = new System.Drawing.Point(0, 63);
            this.translationZCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.translationZCorrectionCheckButton.Name = "translationZCorrectionCheckButton";
            this.translationZCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.translationZCorrectionCheckButton.Size = new System.Drawing.Size(19, 21);
            this.translationZCorrectionCheckButton.TabIndex = 3;
            this.translationZCorrectionCheckButton.Values.Text = "Z";
            this.toolTip1.SetToolTip(this.translationZCorrectionCheckButton, "Zoom Chart");
            this.translationZCorrectionCheckButton.Click += new System.EventHandler(this.translationZCorrectionCheckButton_Click);
            // 
            // rotationXYCorrectionCheckButton
            // 
            this.rotationXYCorrectionCheckButton.AutoSize = true;
            this.rotationXYCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rotationXYCorrectionCheckButton.CanFocus = false;
            this.rotationXYCorrectionCheckButton.Location = new System.Drawing.Point(0, 84);
            this.rotationXYCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.rotationXYCorrectionCheckButton.Name = "rotationXYCorrectionCheckButton";
            this.rotationXYCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rotationXYCorrectionCheckButton.Size = new System.Drawing.Size(18, 21);
            this.rotationXYCorrectionCheckButton.TabIndex = 4;
            this.rotationXYCorrectionCheckButton.Values.Text = "T";
            this.toolTip1.SetToolTip(this.rotationXYCorrectionCheckButton, "Tilt Chart");
            this.rotationXYCorrectionCheckButton.Click += new System.EventHandler(this.rotationXYCorrectionCheckButton_Click);
            // 
            // rollershutterCheckBox
            // 
            this.rollershutterCheckBox.AutoSize = true;
            this.rollershutterCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rollershutterCheckBox.Location = new System.Drawing.Point(22, 45);
            this.rollershutterCheckBox.Name = "rollershutterCheckBox";
            this.rollershutterCheckBox.Size = new System.Drawing.Size(17, 15);
            this.rollershutterCheckBox.TabIndex = 5;
            this.rollershutterCheckBox.UseVisualStyleBackColor = true;
            this.rollershutterCheckBox.CheckedChanged += new System.EventHandler(this.rollershutterCheckBox_CheckedChanged);
            this.toolTip1.SetToolTip(this.rollershutterCheckBox, "Enable/Disable Rollershutter Compensation");
            // 
            // rotationCheckBox
            // 
            this.rotationCheckBox.AutoSize = true;
            this.rotationCheckBox.Location = new System.Drawing.Point(22, 24);
            this.rotationCheckBox.Name = "rotationCheckBox";
            this.rotationCheckBox.Size = new System.Drawing.Size(15, 14);
            this.rotationCheckBox.TabIndex = 6;
            this.rotationCheckBox.UseVisualStyleBackColor = true;
            this.rotationCheckBox.CheckedChanged += new System.EventHandler(this.rotationCheckBox_CheckedChanged);
            this.toolTip1.SetToolTip(this.rotationCheckBox, "Enable/Disable Roll Compensation");
            // 
            // translationZCheckBox
            // 
            this.translationZCheckBox.AutoSize = true;
            this.translationZCheckBox.Location = new System.Drawing.Point(22, 66);
            this.translationZCheckBox.Name = "translationZCheckBox";
            this.translationZCheckBox.Size = new System.Drawing.Size(15, 14);
            this.translationZCheckBox.TabIndex = 7;
            this.translationZCheckBox.UseVisualStyleBackColor = true;
            this.translationZCheckBox.CheckedChanged += new System.EventHandler(this.translationZCheckBox_CheckedChanged);
            this.toolTip1.SetToolTip(this.translationZCheckBox, "Enable/Disable Zoom Compensation");
            // 
            // rotationXYCheckBox
            // 
            this.rotationXYCheckBox.AutoSize = true;
            this.rotationXYCheckBox.Location = new System.Drawing.Point(22, 87);
            this.rotationXYCheckBox.Name = "rotationXYCheckBox";
            this.rotationXYCheckBox.Size = new System.Drawing.Size(15, 14);
            this.rotationXYCheckBox.TabIndex = 8;
            this.rotationXYCheckBox.UseVisualStyleBackColor = true;
            this.rotationXYCheckBox.CheckedChanged += new System.EventHandler(this.rotationXYCheckBox_CheckedChanged);
            this.toolTip1.SetToolTip(this.rotationXYCheckBox, "Enable/Disable Tilt Compensation");
            // 
            // KryptonChartTypeVerticalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "KryptonChartTypeVerticalControl";
            this.Size = new System.Drawing.Size(42, 124);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rollershutterCorrectionCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton translationXYCorrectionCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rotationCorrectionCheckButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton translationZCorrectionCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rotationXYCorrectionCheckButton;
        private System.Windows.Forms.CheckBox rollershutterCheckBox;
        private System.Windows.Forms.CheckBox rotationCheckBox;
        private System.Windows.Forms.CheckBox translationZCheckBox;
        private System.Windows.Forms.CheckBox rotationXYCheckBox;
    }
}
