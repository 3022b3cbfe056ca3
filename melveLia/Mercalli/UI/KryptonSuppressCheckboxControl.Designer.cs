namespace melveLia.Mercalli.UI
{
    partial class KryptonSuppressCheckboxControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelÃ¶scht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode fÃ¼r die Designerâ€œUntersttzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor gendert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.suppressCameraCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.SuspendLayout();
            // 
            // suppressCameraCheckBox
            // 
            this.suppressCameraCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.suppressCameraCheckBox.Location = new System.Drawing.Point(0, 0);
            this.suppressCameraCheckBox.Name = "suppressCameraCheckBox";
            this.suppressCameraCheckBox.Size = new System.Drawing.Size(143, 28);
            this.suppressCameraCheckBox.TabIndex = 0;
            this.suppressCameraCheckBox.Values.Text = "Suppress";
            this.suppressCameraCheckBox.CheckedChanged += new System.EventHandler(this.suppressCameraCheckBox_CheckedChanged);
            // 
            // KryptonSuppressCheckboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.suppressCameraCheckBox);
            this.Name = "KryptonSuppressCheckboxControl";
            this.Size = new System.Drawing.Size(143, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox suppressCameraCheckBox;
    }
}
