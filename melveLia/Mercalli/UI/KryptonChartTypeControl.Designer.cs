namespace melveLia.Mercalli.UI
{
    partial class KryptonChartTypeControl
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.translationXYCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rotationCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rollershutterCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.translationZCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.rotationXYCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.translationXYCorrectionCheckButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rotationCorrectionCheckButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.rollershutterCorrectionCheckButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.translationZCorrectionCheckButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.rotationXYCorrectionCheckButton, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(165, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // translationXYCorrectionCheckButton
            // 
            this.translationXYCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.translationXYCorrectionCheckButton.Location = new System.Drawing.Point(0, 0);
            this.translationXYCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.translationXYCorrectionCheckButton.Name = "translationXYCorrectionCheckButton";
            this.translationXYCorrectionCheckButton.Size = new System.Drawing.Size(27, 24);
            this.translationXYCorrectionCheckButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.translationXYCorrectionCheckButton, "Pan Chart");
            this.translationXYCorrectionCheckButton.Values.Text = "P";
            this.translationXYCorrectionCheckButton.Click += new System.EventHandler(this.translationXYCorrectionCheckButton_Click);
            // 
            // rotationCorrectionCheckButton
            // 
            this.rotationCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rotationCorrectionCheckButton.Checked = true;
            this.rotationCorrectionCheckButton.Location = new System.Drawing.Point(27, 0);
            this.rotationCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.rotationCorrectionCheckButton.Name = "rotationCorrectionCheckButton";
            this.rotationCorrectionCheckButton.Size = new System.Drawing.Size(27, 24);
            this.rotationCorrectionCheckButton.TabIndex = 2;
            this.toolTip1.SetToolTip(this.rotationCorrectionCheckButton, "Rotation Chart");
            this.rotationCorrectionCheckButton.Values.Text = "R";
            this.rotationCorrectionCheckButton.Click += new System.EventHandler(this.rotationCorrectionCheckButton_Click);
            // 
            // rollershutterCorrectionCheckButton
            // 
            this.rollershutterCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rollershutterCorrectionCheckButton.Location = new System.Drawing.Point(54, 0);
            this.rollershutterCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.rollershutterCorrectionCheckButton.Name = "rollershutterCorrectionCheckButton";
            this.rollershutterCorrectionCheckButton.Size = new System.Drawing.Size(27, 24);
            this.rollershutterCorrectionCheckButton.TabIndex = 1;
            this.toolTip1.SetToolTip(this.rollershutterCorrectionCheckButton, "CMOS-Sensor Chart");
            this.rollershutterCorrectionCheckButton.Values.Text = "S";
            this.rollershutterCorrectionCheckButton.Click += new System.EventHandler(this.rollershutterCorrectionCheckButton_Click);
            // 
            // translationZCorrectionCheckButton
            // 
            this.translationZCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.translationZCorrectionCheckButton.Location = new System.Drawing.Point(81, 0);
            this.translationZCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.translationZCorrectionCheckButton.Name = "translationZCorrectionCheckButton";
            this.translationZCorrectionCheckButton.Size = new System.Drawing.Size(27, 24);
            this.translationZCorrectionCheckButton.TabIndex = 3;
            this.toolTip1.SetToolTip(this.translationZCorrectionCheckButton, "Zoom Chart");
            this.translationZCorrectionCheckButton.Values.Text = "Z";
            this.translationZCorrectionCheckButton.Click += new System.EventHandler(this.translationZCorrectionCheckButton_Click);
            // 
            // rotationXYCorrectionCheckButton
            // 
            this.rotationXYCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rotationXYCorrectionCheckButton.Location = new System.Drawing.Point(108, 0);
            this.rotationXYCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.rotationXYCorrectionCheckButton.Name = "rotationXYCorrectionCheckButton";
            this.rotationXYCorrectionCheckButton.Size = new System.Drawing.Size(27, 24);
            this.rotationXYCorrectionCheckButton.TabIndex = 4;
            this.toolTip1.SetToolTip(this.rotationXYCorrectionCheckButton, "Tilt Chart");
            this.rotationXYCorrectionCheckButton.Values.Text = "T";
            this.rotationXYCorrectionCheckButton.Click += new System.EventHandler(this.rotationXYCorrectionCheckButton_Click);
            // 
            // KryptonChartTypeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "KryptonChartTypeControl";
            this.Size = new System.Drawing.Size(165, 32);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rollershutterCorrectionCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton translationXYCorrectionCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rotationCorrectionCheckButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton translationZCorrectionCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rotationXYCorrectionCheckButton;
    }
}
