using System.ComponentModel;

namespace melveLia.Mercalli.UI
{
  partial class DeshakeFlightGForceAmatureControl
  {
    private System.ComponentModel.IContainer components;
    private FlighAmatureControl flighAmatureControl;

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.flighAmatureControl = new melveLia.Mercalli.UI.FlighAmatureControl();
      this.SuspendLayout();
      // 
      // flighAmatureControl
      // 
      this.flighAmatureControl.AmatureType = melveLia.Mercalli.UI.FlighAmatureType.GForce;
      this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
      this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
      this.flighAmatureControl.LabelText = "G-Force";
      this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
      this.flighAmatureControl.Name = "flighAmatureControl";
      this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
      this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.Red;
      this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.Goldenrod;
      this.flighAmatureControl.Symmetric = false;
      this.flighAmatureControl.TabIndex = 0;
      this.flighAmatureControl.TranslateXParam = 0.2F;
      this.flighAmatureControl.TranslateYParam = -0.6F;
      // 
      // DeshakeFlightGForceAmatureControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.flighAmatureControl);
      this.Name = "DeshakeFlightGForceAmatureControl";
      this.ResumeLayout(false);

    }

    #endregion
  }
}
