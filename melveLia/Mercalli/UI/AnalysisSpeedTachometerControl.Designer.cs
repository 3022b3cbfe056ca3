namespace melveLia.Mercalli.UI
{
    partial class AnalysisSpeedTachometerControl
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
            this.tachometerControl = new melveLia.Mercalli.UI.TachometerControl();
            this.SuspendLayout();
            // 
            // tachometerControl
            // 
            this.tachometerControl.BackColor = System.Drawing.Color.Transparent;
            this.tachometerControl.DialColor = System.Drawing.Color.Lavender;
            this.tachometerControl.DialText = "FPS";
            this.tachometerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tachometerControl.Glossiness = 40F;
            this.tachometerControl.Location = new System.Drawing.Point(0, 0);
            this.tachometerControl.MaxValue = 150F;
            this.tachometerControl.MinValue = 0F;
            this.tachometerControl.Name = "tachometerControl";
            this.tachometerControl.RecommendedValue = 1F;
            this.tachometerControl.Size = new System.Drawing.Size(238, 238);
            this.tachometerControl.TabIndex = 0;
            this.tachometerControl.ThresholdPercent = 3F;
            this.tachometerControl.Value = 20F;
            // 
            // AnalysisSpeedTachometerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tachometerControl);
            this.Name = "AnalysisSpeedTachometerControl";
            this.Size = new System.Drawing.Size(238, 237);
            this.ResumeLayout(false);

        }

        #endregion

        private TachometerControl tachometerControl;
    }
}
