namespace melveLia.Mercalli.UI
{
    partial class DeshakeFlightPlaneAmatureControl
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
            this.flighAmatureControl = new FlighAmatureControl();
            this.SuspendLayout();
            // 
            // flighAmatureControl
            // 
            this.flighAmatureControl.AmatureType = melveLia.Mercalli.UI.FlighAmatureType.PlaneTranslation;
            this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
            this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
            this.flighAmatureControl.LabelText = "Translation";
            this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
            this.flighAmatureControl.Name = "flighAmatureControl";
            this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
            this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.Red;
            this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.Navy;
            this.flighAmatureControl.Symmetric = false;
            this.flighAmatureControl.TabIndex = 0;
            // 
            // DeshakeFlightPlaneAmatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flighAmatureControl);
            this.Name = "DeshakeFlightPlaneAmatureControl";
            this.ResumeLayout(false);

        }

        #endregion

        private FlighAmatureControl flighAmatureControl;


    }
}
