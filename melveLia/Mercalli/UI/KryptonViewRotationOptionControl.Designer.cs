namespace melveLia.Mercalli.UI
{
    partial class KryptonViewRotationOptionControl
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.leftRotationButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.rightRotationButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.leftRotationButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rightRotationButton, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(55, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // leftRotationButton
            // 
            this.leftRotationButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.leftRotationButton.AutoSize = true;
            this.leftRotationButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.leftRotationButton.Location = new System.Drawing.Point(3, 2);
            this.leftRotationButton.Margin = new System.Windows.Forms.Padding(0);
            this.leftRotationButton.Name = "leftRotationButton";
            this.leftRotationButton.Size = new System.Drawing.Size(20, 20);
            this.leftRotationButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.leftRotationButton.TabIndex = 7;
            this.leftRotationButton.Values.Image = global::melveLia.Mercalli.UI.Properties.Resources.rotateLeft16;
            this.leftRotationButton.Values.Text = "";
            this.leftRotationButton.Click += new System.EventHandler(this.leftRotationButton_Click);
            // 
            // rightRotationButton
            // 
            this.rightRotationButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rightRotationButton.AutoSize = true;
            this.rightRotationButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.rightRotationButton.Location = new System.Drawing.Point(31, 2);
            this.rightRotationButton.Margin = new System.Windows.Forms.Padding(0);
            this.rightRotationButton.Name = "rightRotationButton";
            this.rightRotationButton.Size = new System.Drawing.Size(20, 20);
            this.rightRotationButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.rightRotationButton.TabIndex = 8;
            this.rightRotationButton.Values.Image = global::melveLia.Mercalli.UI.Properties.Resources.rotateRight16;
            this.rightRotationButton.Values.Text = "";
            this.rightRotationButton.Click += new System.EventHandler(this.rightRotationButton_Click);
            // 
            // KryptonViewRotationOptionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KryptonViewRotationOptionControl";
            this.Size = new System.Drawing.Size(55, 24);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton leftRotationButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton rightRotationButton;
    }
}
