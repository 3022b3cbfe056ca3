namespace melveLia.Heroglyph.UI.Controls
{
    partial class RoutePathTimingOptionControl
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
            this.components = new System.ComponentModel.Container();
            this.headerGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pauseGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.pauseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pauseStartLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.sightseeingStartPauseNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pauseEndLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.sightseeingEndPauseNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pauseStartUnitLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pauseEndUnitLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.speedGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.speedNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).BeginInit();
            this.headerGroup.Panel.SuspendLayout();
            this.headerGroup.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pauseGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pauseGroupBox.Panel)).BeginInit();
            this.pauseGroupBox.Panel.SuspendLayout();
            this.pauseGroupBox.SuspendLayout();
            this.pauseTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox.Panel)).BeginInit();
            this.speedGroupBox.Panel.SuspendLayout();
            this.speedGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerGroup
            // 
            this.headerGroup.AutoCollapseArrow = false;
            this.headerGroup.AutoSize = true;
            this.headerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.headerGroup.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)66;
            this.headerGroup.HeaderVisiblePrimary = false;
            this.headerGroup.HeaderVisibleSecondary = false;
            this.headerGroup.Location = new System.Drawing.Point(0, 0);
            this.headerGroup.Name = "headerGroup";
            // 
            // headerGroup.Panel
            // 
            this.headerGroup.Panel.AutoScroll = true;
            this.headerGroup.Panel.Controls.Add(this.tableLayoutPanel);
            this.headerGroup.Size = new System.Drawing.Size(310, 790);
            this.headerGroup.TabIndex = 3;
            this.headerGroup.ValuesPrimary.Heading = "";
            this.headerGroup.ValuesPrimary.Image = null;
            this.headerGroup.ValuesSecondary.Heading = "Point";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.pauseGroupBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.speedGroupBox, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(304, 784);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // pauseGroupBox
            // 
            this.pauseGroupBox.AutoSize = true;
            this.pauseGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pauseGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.pauseGroupBox.Location = new System.Drawing.Point(8, 3);
            this.pauseGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.pauseGroupBox.Name = "pauseGroupBox";
            // 
            // pauseGroupBox.Panel
            // 
            this.pauseGroupBox.Panel.Controls.Add(this.pauseTableLayoutPanel);
            this.pauseGroupBox.Size = new System.Drawing.Size(288, 81);
            this.pauseGroupBox.TabIndex = 0;
            this.pauseGroupBox.Values.Heading = "Sightseeing Pause";
            // 
            // pauseTableLayoutPanel
            // 
            this.pauseTableLayoutPanel.AutoSize = true;
            this.pauseTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.pauseTableLayoutPanel.ColumnCount = 5;
            this.pauseTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pauseTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pauseTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pauseTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pauseTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pauseTableLayoutPanel.Controls.Add(this.pauseStartLabel, 1, 0);
            this.pauseTableLayoutPanel.Controls.Add(this.sightseeingStartPauseNumericUpDown, 2, 0);
            this.pauseTableLayoutPanel.Controls.Add(this.pauseEndLabel, 1, 1);
            this.pauseTableLayoutPanel.Controls.Add(this.sightseeingEndPauseNumericUpDown, 2, 1);
            this.pauseTableLayoutPanel.Controls.Add(this.pauseStartUnitLabel, 3, 0);
            this.pauseTableLayoutPanel.Controls.Add(this.pauseEndUnitLabel, 3, 1);
            this.pauseTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pauseTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.pauseTableLayoutPanel.Name = "pauseTableLayoutPanel";
            this.pauseTableLayoutPanel.RowCount = 2;
            this.pauseTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pauseTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pauseTableLayoutPanel.Size = new System.Drawing.Size(284, 58);
            this.pauseTableLayoutPanel.TabIndex = 2;
            // 
            // pauseStartLabel
            // 
            this.pauseStartLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pauseStartLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.pauseStartLabel.Location = new System.Drawing.Point(82, 3);
            this.pauseStartLabel.Name = "pauseStartLabel";
            this.pauseStartLabel.Size = new System.Drawing.Size(42, 22);
            this.pauseStartLabel.TabIndex = 2;
            this.pauseStartLabel.Values.Text = "Delay:";
            // 
            // sightseeingStartPauseNumericUpDown
            // 
            this.sightseeingStartPauseNumericUpDown.AlwaysActive = false;
            this.sightseeingStartPauseNumericUpDown.DecimalPlaces = 1;
            this.sightseeingStartPauseNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sightseeingStartPauseNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.sightseeingStartPauseNumericUpDown.Location = new System.Drawing.Point(130, 3);
            this.sightseeingStartPauseNumericUpDown.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.sightseeingStartPauseNumericUpDown.Name = "sightseeingStartPauseNumericUpDown";
            this.sightseeingStartPauseNumericUpDown.Size = new System.Drawing.Size(67, 22);
            this.sightseeingStartPauseNumericUpDown.TabIndex = 1;
            this.sightseeingStartPauseNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sightseeingStartPauseNumericUpDown.ThousandsSeparator = true;
            this.sightseeingStartPauseNumericUpDown.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.sightseeingStartPauseNumericUpDown.ValueChanged += new System.EventHandler(this.sightseeingPauseNumericUpDown_ValueChanged);
            // 
            // pauseEndLabel
            // 
            this.pauseEndLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pauseEndLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.pauseEndLabel.Location = new System.Drawing.Point(51, 31);
            this.pauseEndLabel.Name = "pauseEndLabel";
            this.pauseEndLabel.Size = new System.Drawing.Size(73, 24);
            this.pauseEndLabel.TabIndex = 3;
            this.pauseEndLabel.Values.Text = "Hold at End:";
            // 
            // sightseeingEndPauseNumericUpDown
            // 
            this.sightseeingEndPauseNumericUpDown.AlwaysActive = false;
            this.sightseeingEndPauseNumericUpDown.DecimalPlaces = 1;
            this.sightseeingEndPauseNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sightseeingEndPauseNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.sightseeingEndPauseNumericUpDown.Location = new System.Drawing.Point(130, 31);
            this.sightseeingEndPauseNumericUpDown.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.sightseeingEndPauseNumericUpDown.Name = "sightseeingEndPauseNumericUpDown";
            this.sightseeingEndPauseNumericUpDown.Size = new System.Drawing.Size(67, 24);
            this.sightseeingEndPauseNumericUpDown.TabIndex = 4;
            this.sightseeingEndPauseNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sightseeingEndPauseNumericUpDown.ThousandsSeparator = true;
            this.sightseeingEndPauseNumericUpDown.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.sightseeingEndPauseNumericUpDown.ValueChanged += new System.EventHandler(this.sightseeingPauseNumericUpDown_ValueChanged);
            // 
            // pauseStartUnitLabel
            // 
            this.pauseStartUnitLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.pauseStartUnitLabel.Location = new System.Drawing.Point(203, 3);
            this.pauseStartUnitLabel.Name = "pauseStartUnitLabel";
            this.pauseStartUnitLabel.Size = new System.Drawing.Size(29, 19);
            this.pauseStartUnitLabel.TabIndex = 5;
            this.pauseStartUnitLabel.Values.Text = "sec.";
            // 
            // pauseEndUnitLabel
            // 
            this.pauseEndUnitLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.pauseEndUnitLabel.Location = new System.Drawing.Point(203, 31);
            this.pauseEndUnitLabel.Name = "pauseEndUnitLabel";
            this.pauseEndUnitLabel.Size = new System.Drawing.Size(29, 19);
            this.pauseEndUnitLabel.TabIndex = 6;
            this.pauseEndUnitLabel.Values.Text = "sec.";
            // 
            // speedGroupBox
            // 
            this.speedGroupBox.AutoSize = true;
            this.speedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speedGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.speedGroupBox.Location = new System.Drawing.Point(8, 90);
            this.speedGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.speedGroupBox.Name = "speedGroupBox";
            // 
            // speedGroupBox.Panel
            // 
            this.speedGroupBox.Panel.Controls.Add(this.speedNumericUpDown);
            this.speedGroupBox.Size = new System.Drawing.Size(288, 57);
            this.speedGroupBox.TabIndex = 1;
            this.speedGroupBox.Values.Heading = "Speed";
            // 
            // speedNumericUpDown
            // 
            this.speedNumericUpDown.AlwaysActive = false;
            this.speedNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.speedNumericUpDown.DecimalPlaces = 1;
            this.speedNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.speedNumericUpDown.Location = new System.Drawing.Point(108, 7);
            this.speedNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.speedNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speedNumericUpDown.Name = "speedNumericUpDown";
            this.speedNumericUpDown.Size = new System.Drawing.Size(69, 22);
            this.speedNumericUpDown.TabIndex = 1;
            this.speedNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.speedNumericUpDown.ThousandsSeparator = true;
            this.speedNumericUpDown.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.speedNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speedNumericUpDown.ValueChanged += new System.EventHandler(this.speedNumericUpDown_ValueChanged);
            // 
            // windowManagerComponent
            // 
            this.windowManagerComponent.WindowManager = null;
            // 
            // RoutePathTimingOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.headerGroup);
            this.Name = "RoutePathTimingOptionControl";
            this.Size = new System.Drawing.Size(310, 790);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).EndInit();
            this.headerGroup.Panel.ResumeLayout(false);
            this.headerGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup)).EndInit();
            this.headerGroup.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pauseGroupBox.Panel)).EndInit();
            this.pauseGroupBox.Panel.ResumeLayout(false);
            this.pauseGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pauseGroupBox)).EndInit();
            this.pauseGroupBox.ResumeLayout(false);
            this.pauseTableLayoutPanel.ResumeLayout(false);
            this.pauseTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox.Panel)).EndInit();
            this.speedGroupBox.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox)).EndInit();
            this.speedGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox pauseGroupBox;
        private System.Windows.Forms.TableLayoutPanel pauseTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel pauseStartLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown sightseeingStartPauseNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel pauseEndLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown sightseeingEndPauseNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel pauseStartUnitLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel pauseEndUnitLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox speedGroupBox;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown speedNumericUpDown;
        private melveLia.Heroglyph.UI.Components.WindowManagerComponent windowManagerComponent;
    }
}
