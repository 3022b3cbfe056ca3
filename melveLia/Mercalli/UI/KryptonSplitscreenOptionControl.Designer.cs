using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
  public partial class KryptonSplitscreenOptionControl
  {
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lLabel;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckButton horizontalCheckButton;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckButton verticalCheckButton;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckButton offCheckButton;

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.lLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.offCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
      this.horizontalCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
      this.verticalCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel.ColumnCount = 4;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel.Controls.Add(this.lLabel, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.offCheckButton, 1, 0);
      this.tableLayoutPanel.Controls.Add(this.horizontalCheckButton, 2, 0);
      this.tableLayoutPanel.Controls.Add(this.verticalCheckButton, 3, 0);
      this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 1;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.Size = new System.Drawing.Size(115, 26);
      this.tableLayoutPanel.TabIndex = 0;
      // 
      // lLabel
      // 
      this.lLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lLabel.Location = new System.Drawing.Point(3, 7);
      this.lLabel.Name = "lLabel";
      this.lLabel.Size = new System.Drawing.Size(44, 12);
      this.lLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
      this.lLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lLabel.TabIndex = 3;
      this.lLabel.Values.Text = "Compare:";
      // 
      // offCheckButton
      // 
      this.offCheckButton.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.offCheckButton.AutoSize = true;
      this.offCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
      this.offCheckButton.Location = new System.Drawing.Point(50, 3);
      this.offCheckButton.Margin = new System.Windows.Forms.Padding(0);
      this.offCheckButton.Name = "offCheckButton";
      this.offCheckButton.Size = new System.Drawing.Size(20, 20);
      this.offCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
      this.offCheckButton.TabIndex = 4;
      this.offCheckButton.Values.Image = global::melveLia.Mercalli.UI.Properties.Resources.SplitscreenOff16;
      this.offCheckButton.Values.Text = "";
      this.offCheckButton.Click += new System.EventHandler(this.offCheckButton_Click);
      // 
      // horizontalCheckButton
      // 
      this.horizontalCheckButton.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.horizontalCheckButton.AutoSize = true;
      this.horizontalCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
      this.horizontalCheckButton.Location = new System.Drawing.Point(71, 3);
      this.horizontalCheckButton.Margin = new System.Windows.Forms.Padding(0);
      this.horizontalCheckButton.Name = "horizontalCheckButton";
      this.horizontalCheckButton.Size = new System.Drawing.Size(20, 20);
      this.horizontalCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
      this.horizontalCheckButton.TabIndex = 1;
      this.toolTip1.SetToolTip(this.horizontalCheckButton, "Anzeige vertikal trennen.");
      this.horizontalCheckButton.Values.Image = global::melveLia.Mercalli.UI.Properties.Resources.SplitscreenHrz16;
      this.horizontalCheckButton.Values.Text = "";
      this.horizontalCheckButton.Click += new System.EventHandler(this.horizontalCheckButton_Click);
      // 
      // verticalCheckButton
      // 
      this.verticalCheckButton.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.verticalCheckButton.AutoSize = true;
      this.verticalCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
      this.verticalCheckButton.Location = new System.Drawing.Point(93, 3);
      this.verticalCheckButton.Margin = new System.Windows.Forms.Padding(0);
      this.verticalCheckButton.Name = "verticalCheckButton";
      this.verticalCheckButton.Size = new System.Drawing.Size(20, 20);
      this.verticalCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
      this.verticalCheckButton.TabIndex = 2;
      this.toolTip1.SetToolTip(this.verticalCheckButton, "Anzeige horizontal trennen.");
      this.verticalCheckButton.Values.Image = global::melveLia.Mercalli.UI.Properties.Resources.SplitscreenVrt16;
      this.verticalCheckButton.Values.Text = "";
      this.verticalCheckButton.Click += new System.EventHandler(this.verticalCheckButton_Click);
      // 
      // KryptonSplitscreenOptionControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.tableLayoutPanel);
      this.DoubleBuffered = true;
      this.Name = "KryptonSplitscreenOptionControl";
      this.Size = new System.Drawing.Size(115, 26);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
