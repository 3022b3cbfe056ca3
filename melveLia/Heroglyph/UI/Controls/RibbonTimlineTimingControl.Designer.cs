namespace melveLia.Heroglyph.UI.Controls {
    partial class RibbonTimlineTimingControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.startLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.startNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.inFxLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.inFxNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.durationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.durationNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.outFxLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.outFxNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.startLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.startNumericUpDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.inFxLabel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.inFxNumericUpDown, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.durationLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.durationNumericUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.outFxLabel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.outFxNumericUpDown, 4, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(265, 52);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // startLabel
            // 
            this.startLabel.Location = new System.Drawing.Point(1, 1);
            this.startLabel.Margin = new System.Windows.Forms.Padding(1);
            this.startLabel.Name = "startLabel";
            this.startLabel.Size = new System.Drawing.Size(33, 19);
            this.startLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
            this.startLabel.TabIndex = 0;
            this.startLabel.Values.Text = "Start:";
            // 
            // startNumericUpDown
            // 
            this.startNumericUpDown.AlwaysActive = false;
            this.startNumericUpDown.DecimalPlaces = 2;
            this.startNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.startNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.startNumericUpDown.Location = new System.Drawing.Point(57, 2);
            this.startNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.startNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.startNumericUpDown.Name = "startNumericUpDown";
            this.startNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.startNumericUpDown.TabIndex = 1;
            this.startNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // inFxLabel
            // 
            this.inFxLabel.Location = new System.Drawing.Point(135, 1);
            this.inFxLabel.Margin = new System.Windows.Forms.Padding(1);
            this.inFxLabel.Name = "inFxLabel";
            this.inFxLabel.Size = new System.Drawing.Size(48, 19);
            this.inFxLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
            this.inFxLabel.TabIndex = 2;
            this.inFxLabel.Values.Text = "Fade-In:";
            // 
            // inFxNumericUpDown
            // 
            this.inFxNumericUpDown.AlwaysActive = false;
            this.inFxNumericUpDown.DecimalPlaces = 2;
            this.inFxNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.inFxNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.inFxNumericUpDown.Location = new System.Drawing.Point(194, 2);
            this.inFxNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.inFxNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.inFxNumericUpDown.Name = "inFxNumericUpDown";
            this.inFxNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.inFxNumericUpDown.TabIndex = 3;
            this.inFxNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.inFxNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // durationLabel
            // 
            this.durationLabel.Location = new System.Drawing.Point(1, 27);
            this.durationLabel.Margin = new System.Windows.Forms.Padding(1);
            this.durationLabel.Name = "durationLabel";
            this.durationLabel.Size = new System.Drawing.Size(54, 19);
            this.durationLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
            this.durationLabel.TabIndex = 4;
            this.durationLabel.Values.Text = "Duration:";
            // 
            // durationNumericUpDown
            // 
            this.durationNumericUpDown.AlwaysActive = false;
            this.durationNumericUpDown.DecimalPlaces = 2;
            this.durationNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.durationNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.durationNumericUpDown.Location = new System.Drawing.Point(57, 28);
            this.durationNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.durationNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.durationNumericUpDown.Name = "durationNumericUpDown";
            this.durationNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.durationNumericUpDown.TabIndex = 5;
            this.durationNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.durationNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // outFxLabel
            // 
            this.outFxLabel.Location = new System.Drawing.Point(135, 27);
            this.outFxLabel.Margin = new System.Windows.Forms.Padding(1);
            this.outFxLabel.Name = "outFxLabel";
            this.outFxLabel.Size = new System.Drawing.Size(57, 19);
            this.outFxLabel.StateCommon.Padding = new System.Windows.Forms.Padding(1);
            this.outFxLabel.TabIndex = 6;
            this.outFxLabel.Values.Text = "Fade-Out:";
            // 
            // outFxNumericUpDown
            // 
            this.outFxNumericUpDown.AlwaysActive = false;
            this.outFxNumericUpDown.DecimalPlaces = 2;
            this.outFxNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.outFxNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.outFxNumericUpDown.Location = new System.Drawing.Point(194, 28);
            this.outFxNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.outFxNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.outFxNumericUpDown.Name = "outFxNumericUpDown";
            this.outFxNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.outFxNumericUpDown.TabIndex = 7;
            this.outFxNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.outFxNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // RibbonTimlineTimingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "RibbonTimlineTimingControl";
            this.Size = new System.Drawing.Size(265, 52);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel startLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown startNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel inFxLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown inFxNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel durationLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown durationNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel outFxLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown outFxNumericUpDown;
    }
}
