using System;
using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public partial class DeshakeFormatInfoControl
  {
    private System.ComponentModel.IContainer components;
    private KryptonInfoLabel kryptonInfoLabel;
    private DeshakeComponent mDeshake;

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.kryptonInfoLabel = new melveLia.Mercalli.UI.KryptonInfoLabel();
      this.SuspendLayout();
      // 
      // kryptonInfoLabel
      // 
      this.kryptonInfoLabel.BackColor = System.Drawing.Color.Transparent;
      this.kryptonInfoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.kryptonInfoLabel.Format = melveLia.Mercalli.Core.InfoFormat.Progress;
      this.kryptonInfoLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
      this.kryptonInfoLabel.Location = new System.Drawing.Point(0, 0);
      this.kryptonInfoLabel.Name = "kryptonInfoLabel";
      this.kryptonInfoLabel.Size = new System.Drawing.Size(150, 24);
      this.kryptonInfoLabel.TabIndex = 0;
      // 
      // DeshakeFormatInfoControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.kryptonInfoLabel);
      this.Name = "DeshakeFormatInfoControl";
      this.Size = new System.Drawing.Size(150, 24);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
