namespace melveLia.Heroglyph.UI.Wizard
{
    partial class DiashowPageDuration
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
			this.wizardPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.timeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.fotoDurationNumericControl = new melveLia.UI.Controls.NumericControl();
			this.fotoDurationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.fadeDurationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.fadeDurationNumericControl = new melveLia.UI.Controls.NumericControl();
			this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
			this.wizardPanel.SuspendLayout();
			this.timeTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).BeginInit();
			this.kryptonGroup1.Panel.SuspendLayout();
			this.kryptonGroup1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardPanel
			// 
			this.wizardPanel.Controls.Add(this.kryptonGroup1);
			this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPanel.Location = new System.Drawing.Point(0, 0);
			this.wizardPanel.Name = "wizardPanel";
			this.wizardPanel.Size = new System.Drawing.Size(364, 189);
			this.wizardPanel.TabIndex = 0;
			// 
			// timeTableLayoutPanel
			// 
			this.timeTableLayoutPanel.AutoSize = true;
			this.timeTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.timeTableLayoutPanel.ColumnCount = 2;
			this.timeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.timeTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.timeTableLayoutPanel.Controls.Add(this.fotoDurationNumericControl, 1, 0);
			this.timeTableLayoutPanel.Controls.Add(this.fotoDurationLabel, 0, 0);
			this.timeTableLayoutPanel.Controls.Add(this.fadeDurationLabel, 0, 1);
			this.timeTableLayoutPanel.Controls.Add(this.fadeDurationNumericControl, 1, 1);
			this.timeTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timeTableLayoutPanel.Location = new System.Drawing.Point(12, 12);
			this.timeTableLayoutPanel.Name = "timeTableLayoutPanel";
			this.timeTableLayoutPanel.RowCount = 2;
			this.timeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.timeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.timeTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.timeTableLayoutPanel.Size = new System.Drawing.Size(256, 68);
			this.timeTableLayoutPanel.TabIndex = 1;
			// 
			// fotoDurationNumericControl
			// 
			this.fotoDurationNumericControl.AutoSize = true;
			this.fotoDurationNumericControl.BackColor = System.Drawing.Color.Transparent;
			this.fotoDurationNumericControl.DecimalPlaces = 1;
			this.fotoDurationNumericControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.fotoDurationNumericControl.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.fotoDurationNumericControl.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.fotoDurationNumericControl.Location = new System.Drawing.Point(125, 3);
			this.fotoDurationNumericControl.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.fotoDurationNumericControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.fotoDurationNumericControl.Name = "fotoDurationNumericControl";
			this.fotoDurationNumericControl.ResetValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.fotoDurationNumericControl.Size = new System.Drawing.Size(128, 28);
			this.fotoDurationNumericControl.TabIndex = 0;
			this.fotoDurationNumericControl.UnitText = "Sekunden";
			this.fotoDurationNumericControl.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.fotoDurationNumericControl.ValueChanged += new System.EventHandler(this.NumericControl_ValueChanged);
			// 
			// fotoDurationLabel
			// 
			this.fotoDurationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fotoDurationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.fotoDurationLabel.Location = new System.Drawing.Point(3, 3);
			this.fotoDurationLabel.Name = "fotoDurationLabel";
			this.fotoDurationLabel.Size = new System.Drawing.Size(116, 28);
			this.fotoDurationLabel.TabIndex = 1;
			this.fotoDurationLabel.Values.Text = "Anzeigedauer je Bild";
			// 
			// fadeDurationLabel
			// 
			this.fadeDurationLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.fadeDurationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.fadeDurationLabel.Location = new System.Drawing.Point(3, 37);
			this.fadeDurationLabel.Name = "fadeDurationLabel";
			this.fadeDurationLabel.Size = new System.Drawing.Size(116, 19);
			this.fadeDurationLabel.TabIndex = 2;
			this.fadeDurationLabel.Values.Text = "Bilder überblenden";
			// 
			// fadeDurationNumericControl
			// 
			this.fadeDurationNumericControl.AutoSize = true;
			this.fadeDurationNumericControl.BackColor = System.Drawing.Color.Transparent;
			this.fadeDurationNumericControl.DecimalPlaces = 1;
			this.fadeDurationNumericControl.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.fadeDurationNumericControl.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.fadeDurationNumericControl.Location = new System.Drawing.Point(125, 37);
			this.fadeDurationNumericControl.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.fadeDurationNumericControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.fadeDurationNumericControl.Name = "fadeDurationNumericControl";
			this.fadeDurationNumericControl.ResetValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.fadeDurationNumericControl.Size = new System.Drawing.Size(128, 28);
			this.fadeDurationNumericControl.TabIndex = 3;
			this.fadeDurationNumericControl.UnitText = "Sekunden";
			this.fadeDurationNumericControl.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.fadeDurationNumericControl.ValueChanged += new System.EventHandler(this.NumericControl_ValueChanged);
			// 
			// kryptonGroup1
			// 
			this.kryptonGroup1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.kryptonGroup1.AutoSize = true;
			this.kryptonGroup1.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
			this.kryptonGroup1.Location = new System.Drawing.Point(41, 47);
			this.kryptonGroup1.Name = "kryptonGroup1";
			// 
			// kryptonGroup1.Panel
			// 
			this.kryptonGroup1.Panel.Controls.Add(this.timeTableLayoutPanel);
			this.kryptonGroup1.Panel.Padding = new System.Windows.Forms.Padding(12);
			this.kryptonGroup1.Size = new System.Drawing.Size(282, 94);
			this.kryptonGroup1.TabIndex = 2;
			// 
			// DiashowPageDuration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.wizardPanel);
			this.Name = "DiashowPageDuration";
			this.Size = new System.Drawing.Size(364, 189);
			this.Load += new System.EventHandler(this.DiashowPageDuration_Load);
			((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
			this.wizardPanel.ResumeLayout(false);
			this.wizardPanel.PerformLayout();
			this.timeTableLayoutPanel.ResumeLayout(false);
			this.timeTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1.Panel)).EndInit();
			this.kryptonGroup1.Panel.ResumeLayout(false);
			this.kryptonGroup1.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
			this.kryptonGroup1.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel wizardPanel;
        private melveLia.UI.Controls.NumericControl fotoDurationNumericControl;
        private System.Windows.Forms.TableLayoutPanel timeTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel fotoDurationLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel fadeDurationLabel;
        private melveLia.UI.Controls.NumericControl fadeDurationNumericControl;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
    }
}
