namespace melveLia.Heroglyph.UI.Controls
{
    partial class RibbonLayoutMetricControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.leftLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.leftNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.widthLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.widthNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.topLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.topNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.heightLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.heightNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.proportionalCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.leftLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.leftNumericUpDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.widthLabel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.widthNumericUpDown, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.topLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.topNumericUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.heightLabel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.heightNumericUpDown, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.proportionalCheckBox, 5, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(230, 52);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // leftLabel
            // 
            this.leftLabel.Location = new System.Drawing.Point(1, 1);
            this.leftLabel.Margin = new System.Windows.Forms.Padding(1);
            this.leftLabel.Name = "leftLabel";
            this.leftLabel.Size = new System.Drawing.Size(26, 17);
            this.leftLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.leftLabel.TabIndex = 0;
            this.leftLabel.Values.Text = "Left:";
            // 
            // leftNumericUpDown
            // 
            this.leftNumericUpDown.AlwaysActive = false;
            this.leftNumericUpDown.DecimalPlaces = 1;
            this.leftNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.leftNumericUpDown.Location = new System.Drawing.Point(31, 2);
            this.leftNumericUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.leftNumericUpDown.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.leftNumericUpDown.Minimum = new decimal(new int[] { 20000, 0, 0, -2147483648 });
            this.leftNumericUpDown.Name = "leftNumericUpDown";
            this.leftNumericUpDown.Size = new System.Drawing.Size(60, 22);
            this.leftNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.leftNumericUpDown.TabIndex = 1;
            this.leftNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.leftNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.Location = new System.Drawing.Point(101, 1);
            this.widthLabel.Margin = new System.Windows.Forms.Padding(1);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(38, 17);
            this.widthLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.widthLabel.TabIndex = 2;
            this.widthLabel.Values.Text = "Width:";
            // 
            // widthNumericUpDown
            // 
            this.widthNumericUpDown.AlwaysActive = false;
            this.widthNumericUpDown.DecimalPlaces = 1;
            this.widthNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.widthNumericUpDown.Location = new System.Drawing.Point(145, 2);
            this.widthNumericUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.widthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.Size = new System.Drawing.Size(61, 22);
            this.widthNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.widthNumericUpDown.TabIndex = 3;
            this.widthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.widthNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // topLabel
            // 
            this.topLabel.Location = new System.Drawing.Point(1, 27);
            this.topLabel.Margin = new System.Windows.Forms.Padding(1);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new System.Drawing.Size(27, 17);
            this.topLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.topLabel.TabIndex = 4;
            this.topLabel.Values.Text = "Top:";
            // 
            // topNumericUpDown
            // 
            this.topNumericUpDown.AlwaysActive = false;
            this.topNumericUpDown.DecimalPlaces = 1;
            this.topNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.topNumericUpDown.Location = new System.Drawing.Point(31, 28);
            this.topNumericUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.topNumericUpDown.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.topNumericUpDown.Minimum = new decimal(new int[] { 20000, 0, 0, -2147483648 });
            this.topNumericUpDown.Name = "topNumericUpDown";
            this.topNumericUpDown.Size = new System.Drawing.Size(60, 22);
            this.topNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.topNumericUpDown.TabIndex = 5;
            this.topNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.topNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.Location = new System.Drawing.Point(101, 27);
            this.heightLabel.Margin = new System.Windows.Forms.Padding(1);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(41, 17);
            this.heightLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.heightLabel.TabIndex = 6;
            this.heightLabel.Values.Text = "Height:";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.AlwaysActive = false;
            this.heightNumericUpDown.DecimalPlaces = 1;
            this.heightNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.heightNumericUpDown.Location = new System.Drawing.Point(145, 28);
            this.heightNumericUpDown.Margin = new System.Windows.Forms.Padding(2);
            this.heightNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(61, 22);
            this.heightNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.heightNumericUpDown.TabIndex = 7;
            this.heightNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // proportionalCheckBox
            // 
            this.proportionalCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.proportionalCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.proportionalCheckBox.AutoSize = true;
            this.proportionalCheckBox.FlatAppearance.BorderSize = 0;
            this.proportionalCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.proportionalCheckBox.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Linked16;
            this.proportionalCheckBox.Location = new System.Drawing.Point(208, 15);
            this.proportionalCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.proportionalCheckBox.Name = "proportionalCheckBox";
            this.tableLayoutPanel1.SetRowSpan(this.proportionalCheckBox, 2);
            this.proportionalCheckBox.Size = new System.Drawing.Size(22, 22);
            this.proportionalCheckBox.TabIndex = 8;
            this.proportionalCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.proportionalCheckBox.UseVisualStyleBackColor = true;
            this.proportionalCheckBox.CheckedChanged += new System.EventHandler(this.proportionalCheckBox_CheckedChanged);
            // 
            // RibbonLayoutMetricControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "RibbonLayoutMetricControl";
            this.Size = new System.Drawing.Size(230, 52);
            this.Load += new System.EventHandler(this.RibbonLayoutMetricControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel leftLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown leftNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel widthLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown widthNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel topLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown topNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel heightLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown heightNumericUpDown;
        private System.Windows.Forms.CheckBox proportionalCheckBox;
    }
}
