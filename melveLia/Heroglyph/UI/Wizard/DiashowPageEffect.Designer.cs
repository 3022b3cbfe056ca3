namespace melveLia.Heroglyph.UI.Wizard
{
  partial class DiashowPageEffect
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel wizardPanel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel photoEffectLabel;
    private melveLia.Heroglyph.UI.Components.WindowManagerComponent windowManagerComponent;
    private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton effectPresetDropButton;
    private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent effectPresetDropButtonGear;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.wizardPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.photoEffectLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
      this.effectPresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
      this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
      this.effectPresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
      this.wizardPanel.SuspendLayout();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // wizardPanel
      // 
      this.wizardPanel.Controls.Add(this.tableLayoutPanel);
      this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wizardPanel.Location = new System.Drawing.Point(0, 0);
      this.wizardPanel.Name = "wizardPanel";
      this.wizardPanel.Size = new System.Drawing.Size(543, 275);
      this.wizardPanel.TabIndex = 0;
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel.ColumnCount = 2;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.Controls.Add(this.photoEffectLabel, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.effectPresetDropButton, 1, 0);
      this.tableLayoutPanel.Location = new System.Drawing.Point(124, 80);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
      this.tableLayoutPanel.RowCount = 2;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel.Size = new System.Drawing.Size(294, 115);
      this.tableLayoutPanel.TabIndex = 0;
      // 
      // photoEffectLabel
      // 
      this.photoEffectLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.photoEffectLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
      this.photoEffectLabel.Location = new System.Drawing.Point(6, 6);
      this.photoEffectLabel.Name = "photoEffectLabel";
      this.photoEffectLabel.Size = new System.Drawing.Size(39, 66);
      this.photoEffectLabel.TabIndex = 0;
      this.photoEffectLabel.Values.Text = "Effekt";
      // 
      // effectPresetDropButton
      // 
      this.effectPresetDropButton.AutoSize = true;
      this.effectPresetDropButton.ButtonImageSize = new System.Drawing.Size(80, 60);
      this.effectPresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
      this.effectPresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
      this.effectPresetDropButton.Location = new System.Drawing.Point(51, 6);
      this.effectPresetDropButton.Name = "effectPresetDropButton";
      this.effectPresetDropButton.RootImage = melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
      this.effectPresetDropButton.RootText = " ";
      this.effectPresetDropButton.SelectedGroup = null;
      this.effectPresetDropButton.ShowImageToopTips = true;
      this.effectPresetDropButton.Size = new System.Drawing.Size(98, 66);
      this.effectPresetDropButton.Splitter = false;
      this.effectPresetDropButton.TabIndex = 1;
      this.effectPresetDropButton.UnselectedImage = null;
      // 
      // windowManagerComponent
      // 
      this.windowManagerComponent.WindowManager = null;
      // 
      // effectPresetDropButtonGear
      // 
      this.effectPresetDropButtonGear.DropButton = this.effectPresetDropButton;
      this.effectPresetDropButtonGear.NormalImageSize = new System.Drawing.Size(64, 50);
      this.effectPresetDropButtonGear.Preset = EnumValues.PresetDiashowEffect;
      this.effectPresetDropButtonGear.ResetButtonVisible = true;
      this.effectPresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(160, 120);
      this.effectPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
      this.effectPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.effectPresetDropButtonGear_SelectedPresetChanged);
      // 
      // DiashowPageEffect
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.wizardPanel);
      this.Name = "DiashowPageEffect";
      this.Size = new System.Drawing.Size(543, 275);
      this.Load += new System.EventHandler(this.DiashowPageEffect_Load);
      ((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
      this.wizardPanel.ResumeLayout(false);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
