namespace melveLia.Mercalli.UI
{
    partial class AnalysisFlightGForceAmatureControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisFlightGForceAmatureControl));
            this.flighAmatureControl = new melveLia.Mercalli.UI.FlighAmatureControl();
            this.SuspendLayout();
            // 
            // flighAmatureControl
            // 
            this.flighAmatureControl.AmatureType = melveLia.Mercalli.UI.FlighAmatureType.GForce;
            this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
            this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
            this.flighAmatureControl.LabelText = null;
            this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
            this.flighAmatureControl.Name = "flighAmatureControl";
            this.flighAmatureControl.Param1D = new float[] {
        0F,
        0F,
        0F,
        0F,
        0F};
            this.flighAmatureControl.Param2D = new System.Drawing.PointF[] {
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
            this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
            this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.Red;
            this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.Gold;
            this.flighAmatureControl.Symmetric = false;
            this.flighAmatureControl.TabIndex = 0;
            // 
            // AnalysisFlightGForceAmatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flighAmatureControl);
            this.Name = "AnalysisFlightGForceAmatureControl";
            this.ResumeLayout(false);

        }

        #endregion

        private FlighAmatureControl flighAmatureControl;
    }
}
