using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Wizard;

namespace melveLia.Heroglyph.UI.Wizard
{
	partial class DiashowPageStyle
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiashowPageStyle));
			this.wizardPanel = new KryptonPanel();
			this.kryptonGroup1 = new KryptonGroup();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.photoStyleLabel = new KryptonLabel();
			this.sizeLabel = new KryptonLabel();
			this.imageAdjustLabel = new KryptonLabel();
			this.imageAdjustComboBox = new KryptonComboBox();
			this.photoStyleDropButton = new KryptonImageSelectDropButton();
			this.sizeNumericUpDown = new KryptonNumericUpDown();
			this.photoEffectLabel = new KryptonLabel();
			this.effectPresetDropButton = new KryptonImageSelectDropButton();
			this.windowManagerComponent = new WindowManagerComponent(this.components);
			this.photoStyleDropButtonGear = new PresetDropButtonGearComponent(this.components);
			this.effectPresetDropButtonGear = new PresetDropButtonGearComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
			this.wizardPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
			this.kryptonGroup1.Panel.SuspendLayout();
			this.kryptonGroup1.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageAdjustComboBox)).BeginInit();
			this.SuspendLayout();
			// 
			// wizardPanel
			// 
			this.wizardPanel.AutoScroll = true;
			this.wizardPanel.AutoSize = true;
			this.wizardPanel.Controls.Add(this.kryptonGroup1);
			this.wizardPanel.Dock = DockStyle.Fill;
			this.wizardPanel.Location = new Point(0, 0);
			this.wizardPanel.Name = "wizardPanel";
			this.wizardPanel.Size = new Size(559, 301);
			this.wizardPanel.TabIndex = 0;
			// 
			// kryptonGroup1
			// 
			this.kryptonGroup1.Anchor = AnchorStyles.None;
			this.kryptonGroup1.AutoSize = true;
			this.kryptonGroup1.GroupBackStyle = (PaletteBackStyle)57;
			this.kryptonGroup1.Location = new Point(39, 35);
			this.kryptonGroup1.Name = "kryptonGroup1";
			// 
			// kryptonGroup1.Panel
			// 
			this.kryptonGroup1.Panel.Controls.Add(this.tableLayoutPanel);
			this.kryptonGroup1.Panel.Padding = new Padding(12);
			this.kryptonGroup1.Size = new Size(480, 231);
			this.kryptonGroup1.TabIndex = 1;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.BackColor = Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.photoStyleLabel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.sizeLabel, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.imageAdjustLabel, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.imageAdjustComboBox, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.photoStyleDropButton, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.sizeNumericUpDown, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.photoEffectLabel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.effectPresetDropButton, 1, 1);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point(12, 12);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.Padding = new Padding(3);
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new Size(454, 205);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// photoStyleLabel
			// 
			this.photoStyleLabel.Dock = DockStyle.Fill;
			this.photoStyleLabel.LabelStyle = (LabelStyle)2;
			this.photoStyleLabel.Location = new Point(6, 6);
			this.photoStyleLabel.Name = "photoStyleLabel";
			this.photoStyleLabel.Size = new Size(118, 66);
			this.photoStyleLabel.TabIndex = 7;
			this.photoStyleLabel.Values.Text = "Foto-Rahmen";
			// 
			// sizeLabel
			// 
			this.sizeLabel.Dock = DockStyle.Fill;
			this.sizeLabel.LabelStyle = (LabelStyle)2;
			this.sizeLabel.Location = new Point(6, 177);
			this.sizeLabel.Name = "sizeLabel";
			this.sizeLabel.Size = new Size(118, 22);
			this.sizeLabel.TabIndex = 9;
			this.sizeLabel.Values.Text = "Size";
			// 
			// imageAdjustLabel
			// 
			this.imageAdjustLabel.Dock = DockStyle.Fill;
			this.imageAdjustLabel.LabelStyle = (LabelStyle)2;
			this.imageAdjustLabel.Location = new Point(6, 150);
			this.imageAdjustLabel.Name = "imageAdjustLabel";
			this.imageAdjustLabel.Size = new Size(118, 21);
			this.imageAdjustLabel.TabIndex = 1;
			this.imageAdjustLabel.Values.Text = "Foto anpassen durch";
			// 
			// imageAdjustComboBox
			// 
			this.imageAdjustComboBox.AlwaysActive = false;
			this.imageAdjustComboBox.Dock = DockStyle.Fill;
			this.imageAdjustComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.imageAdjustComboBox.DropDownWidth = 211;
			this.imageAdjustComboBox.InputControlStyle = InputControlStyle.Ribbon;
			this.imageAdjustComboBox.Location = new Point(130, 150);
			this.imageAdjustComboBox.Name = "imageAdjustComboBox";
			this.imageAdjustComboBox.Size = new Size(318, 21);
			this.imageAdjustComboBox.TabIndex = 4;
			this.imageAdjustComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
			// 
			// photoStyleDropButton
			// 
			this.photoStyleDropButton.AutoSize = true;
			this.photoStyleDropButton.ButtonImageSize = new Size(80, 60);
			this.photoStyleDropButton.CrumbButtonStyle = (ButtonStyle)4;
			this.photoStyleDropButton.DropDownOrientation = VisualOrientation.Right;
			this.photoStyleDropButton.Location = new Point(130, 6);
			this.photoStyleDropButton.Name = "photoStyleDropButton";
			this.photoStyleDropButton.RootImage = ((Image)(resources.GetObject("photoStyleDropButton.RootImage")));
			this.photoStyleDropButton.RootText = " ";
			this.photoStyleDropButton.SelectedGroup = null;
			this.photoStyleDropButton.Size = new Size(98, 66);
			this.photoStyleDropButton.Splitter = false;
			this.photoStyleDropButton.TabIndex = 8;
			this.photoStyleDropButton.UnselectedImage = null;
			// 
			// sizeNumericUpDown
			// 
			this.sizeNumericUpDown.AlwaysActive = false;
			this.sizeNumericUpDown.InputControlStyle = InputControlStyle.Ribbon;
			this.sizeNumericUpDown.Location = new Point(130, 177);
			this.sizeNumericUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.sizeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.sizeNumericUpDown.Name = "sizeNumericUpDown";
			this.sizeNumericUpDown.Size = new Size(98, 22);
			this.sizeNumericUpDown.TabIndex = 10;
			this.sizeNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.sizeNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.sizeNumericUpDown.ValueChanged += new System.EventHandler(this.sizeNumericUpDown_ValueChanged);
			// 
			// photoEffectLabel
			// 
			this.photoEffectLabel.Dock = DockStyle.Fill;
			this.photoEffectLabel.LabelStyle = (LabelStyle)2;
			this.photoEffectLabel.Location = new Point(6, 78);
			this.photoEffectLabel.Name = "photoEffectLabel";
			this.photoEffectLabel.Size = new Size(118, 66);
			this.photoEffectLabel.TabIndex = 11;
			this.photoEffectLabel.Values.Text = "Foto-Effekt";
			// 
			// effectPresetDropButton
			// 
			this.effectPresetDropButton.AutoSize = true;
			this.effectPresetDropButton.ButtonImageSize = new Size(80, 60);
			this.effectPresetDropButton.CrumbButtonStyle = (ButtonStyle)4;
			this.effectPresetDropButton.DropDownOrientation = VisualOrientation.Right;
			this.effectPresetDropButton.LineItems = 6;
			this.effectPresetDropButton.Location = new Point(130, 78);
			this.effectPresetDropButton.Name = "effectPresetDropButton";
			this.effectPresetDropButton.RootImage = ((Image)(resources.GetObject("effectPresetDropButton.RootImage")));
			this.effectPresetDropButton.RootText = " ";
			this.effectPresetDropButton.SelectedGroup = null;
			this.effectPresetDropButton.ShowImageToopTips = true;
			this.effectPresetDropButton.Size = new Size(98, 66);
			this.effectPresetDropButton.Splitter = false;
			this.effectPresetDropButton.TabIndex = 12;
			this.effectPresetDropButton.UnselectedImage = null;
			this.effectPresetDropButton.DropDown += new System.EventHandler<ContextPositionMenuArgs>(this.dropButton_DropDown);
			// 
			// windowManagerComponent
			// 
			this.windowManagerComponent.WindowManager = null;
			// 
			// photoStyleDropButtonGear
			// 
			this.photoStyleDropButtonGear.DropButton = this.photoStyleDropButton;
			this.photoStyleDropButtonGear.NormalImageSize = new Size(48, 32);
			this.photoStyleDropButtonGear.Preset = EnumValues.PresetDiashowDesign;
			this.photoStyleDropButtonGear.ResetButtonVisible = true;
			this.photoStyleDropButtonGear.TooltipImageSize = new Size(160, 120);
			this.photoStyleDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
			this.photoStyleDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.dropButtonGear_SelectedPresetChanged);
			// 
			// effectPresetDropButtonGear
			// 
			this.effectPresetDropButtonGear.DropButton = this.effectPresetDropButton;
			this.effectPresetDropButtonGear.NormalImageSize = new Size(64, 50);
			this.effectPresetDropButtonGear.Preset = EnumValues.PresetDiashowEffect;
			this.effectPresetDropButtonGear.ResetButtonVisible = true;
			this.effectPresetDropButtonGear.TooltipImageSize = new Size(160, 120);
			this.effectPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
			this.effectPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.dropButtonGear_SelectedPresetChanged);
			// 
			// DiashowPageStyle
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.wizardPanel);
			this.Name = "DiashowPageStyle";
			this.Size = new Size(559, 301);
			this.Load += new System.EventHandler(this.DiashowPageEffect_Load);
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
			this.wizardPanel.ResumeLayout(false);
			this.wizardPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
			this.kryptonGroup1.Panel.ResumeLayout(false);
			this.kryptonGroup1.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
			this.kryptonGroup1.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageAdjustComboBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private KryptonPanel wizardPanel;
		private TableLayoutPanel tableLayoutPanel;
		private KryptonLabel imageAdjustLabel;
		private KryptonComboBox imageAdjustComboBox;
		private WindowManagerComponent windowManagerComponent;
		private KryptonLabel photoStyleLabel;
		private KryptonImageSelectDropButton photoStyleDropButton;
		private PresetDropButtonGearComponent photoStyleDropButtonGear;
		private KryptonLabel sizeLabel;
		private KryptonNumericUpDown sizeNumericUpDown;
		private KryptonLabel photoEffectLabel;
		private KryptonImageSelectDropButton effectPresetDropButton;
		private PresetDropButtonGearComponent effectPresetDropButtonGear;
		private KryptonGroup kryptonGroup1;
	}
}
