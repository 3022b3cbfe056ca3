using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.SDK.CameraCalibrationClr.Service;

namespace melveLia.Calib.Krypton {
    public partial class RibbonCameraSettingsControl : UserControl {
       
        private IContainer components;
        private CameraSettingsControl cameraSettingsControl;
        private TableLayoutPanel tableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lensLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown lensNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel shiftXLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown shiftXNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel tiltLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown tiltNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel zoomLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown zoomNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel shiftYLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown shiftYNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonButton resetButton;
        private Timer hoverTimer;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel panLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown panNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel rollLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown rollNumericUpDown;
       
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonCameraSettingsControl));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lensLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lensNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.shiftXLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.shiftXNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.tiltLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tiltNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.zoomLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.zoomNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.shiftYLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.shiftYNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.resetButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.rollLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.rollNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.hoverTimer = new System.Windows.Forms.Timer(this.components);
            this.cameraSettingsControl = new melveLia.Calib.Krypton.CameraSettingsControl();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cameraSettingsControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 11;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.lensLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lensNumericUpDown, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.shiftXLabel, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.shiftXNumericUpDown, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.tiltLabel, 6, 0);
            this.tableLayoutPanel.Controls.Add(this.tiltNumericUpDown, 7, 0);
            this.tableLayoutPanel.Controls.Add(this.zoomLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.zoomNumericUpDown, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.shiftYLabel, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.shiftYNumericUpDown, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.resetButton, 9, 1);
            this.tableLayoutPanel.Controls.Add(this.panLabel, 6, 1);
            this.tableLayoutPanel.Controls.Add(this.panNumericUpDown, 7, 1);
            this.tableLayoutPanel.Controls.Add(this.rollLabel, 9, 0);
            this.tableLayoutPanel.Controls.Add(this.rollNumericUpDown, 10, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(160, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 58);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(492, 58);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // lensLabel
            // 
            this.lensLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lensLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.lensLabel.Location = new System.Drawing.Point(8, 6);
            this.lensLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lensLabel.Name = "lensLabel";
            this.lensLabel.Size = new System.Drawing.Size(30, 17);
            this.lensLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.lensLabel.TabIndex = 0;
            this.lensLabel.Values.Text = "Lens:";
            // 
            // lensNumericUpDown
            // 
            this.lensNumericUpDown.AlwaysActive = false;
            this.lensNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lensNumericUpDown.DecimalPlaces = 1;
            this.lensNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.lensNumericUpDown.Location = new System.Drawing.Point(40, 2);
            this.lensNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 2);
            this.lensNumericUpDown.Minimum = new decimal(new int[] {
            19,
            0,
            0,
            -2147483648});
            this.lensNumericUpDown.Name = "lensNumericUpDown";
            this.lensNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.lensNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.lensNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.lensNumericUpDown.TabIndex = 1;
            this.lensNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lensNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.lensNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // shiftXLabel
            // 
            this.shiftXLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.shiftXLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.shiftXLabel.Location = new System.Drawing.Point(116, 6);
            this.shiftXLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.shiftXLabel.Name = "shiftXLabel";
            this.shiftXLabel.Size = new System.Drawing.Size(40, 17);
            this.shiftXLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.shiftXLabel.TabIndex = 2;
            this.shiftXLabel.Values.Text = "Shift X:";
            // 
            // shiftXNumericUpDown
            // 
            this.shiftXNumericUpDown.AlwaysActive = false;
            this.shiftXNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftXNumericUpDown.DecimalPlaces = 1;
            this.shiftXNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.shiftXNumericUpDown.Location = new System.Drawing.Point(158, 2);
            this.shiftXNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 2);
            this.shiftXNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shiftXNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shiftXNumericUpDown.Name = "shiftXNumericUpDown";
            this.shiftXNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.shiftXNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.shiftXNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.shiftXNumericUpDown.TabIndex = 3;
            this.shiftXNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shiftXNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // tiltLabel
            // 
            this.tiltLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tiltLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.tiltLabel.Location = new System.Drawing.Point(237, 6);
            this.tiltLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tiltLabel.Name = "tiltLabel";
            this.tiltLabel.Size = new System.Drawing.Size(23, 17);
            this.tiltLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.tiltLabel.TabIndex = 4;
            this.tiltLabel.Values.Text = "Tilt:";
            // 
            // tiltNumericUpDown
            // 
            this.tiltNumericUpDown.AlwaysActive = false;
            this.tiltNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tiltNumericUpDown.DecimalPlaces = 1;
            this.tiltNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.tiltNumericUpDown.Location = new System.Drawing.Point(262, 2);
            this.tiltNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 2);
            this.tiltNumericUpDown.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.tiltNumericUpDown.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.tiltNumericUpDown.Name = "tiltNumericUpDown";
            this.tiltNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.tiltNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.tiltNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.tiltNumericUpDown.TabIndex = 5;
            this.tiltNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tiltNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // zoomLabel
            // 
            this.zoomLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.zoomLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.zoomLabel.Location = new System.Drawing.Point(1, 35);
            this.zoomLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(37, 17);
            this.zoomLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.zoomLabel.TabIndex = 6;
            this.zoomLabel.Values.Text = "Zoom:";
            // 
            // zoomNumericUpDown
            // 
            this.zoomNumericUpDown.AlwaysActive = false;
            this.zoomNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.zoomNumericUpDown.DecimalPlaces = 1;
            this.zoomNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.zoomNumericUpDown.Location = new System.Drawing.Point(40, 32);
            this.zoomNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.zoomNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.zoomNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.zoomNumericUpDown.Name = "zoomNumericUpDown";
            this.zoomNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.zoomNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.zoomNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.zoomNumericUpDown.TabIndex = 7;
            this.zoomNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.zoomNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.zoomNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // shiftYLabel
            // 
            this.shiftYLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.shiftYLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.shiftYLabel.Location = new System.Drawing.Point(116, 35);
            this.shiftYLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.shiftYLabel.Name = "shiftYLabel";
            this.shiftYLabel.Size = new System.Drawing.Size(40, 17);
            this.shiftYLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.shiftYLabel.TabIndex = 8;
            this.shiftYLabel.Values.Text = "Shift Y:";
            // 
            // shiftYNumericUpDown
            // 
            this.shiftYNumericUpDown.AlwaysActive = false;
            this.shiftYNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftYNumericUpDown.DecimalPlaces = 1;
            this.shiftYNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.shiftYNumericUpDown.Location = new System.Drawing.Point(158, 32);
            this.shiftYNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.shiftYNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shiftYNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shiftYNumericUpDown.Name = "shiftYNumericUpDown";
            this.shiftYNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.shiftYNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.shiftYNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.shiftYNumericUpDown.TabIndex = 9;
            this.shiftYNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shiftYNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // resetButton
            // 
            this.resetButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.resetButton.AutoSize = true;
            this.resetButton.CanFocus = false;
            this.tableLayoutPanel.SetColumnSpan(this.resetButton, 2);
            this.resetButton.Location = new System.Drawing.Point(395, 32);
            this.resetButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(38, 23);
            this.resetButton.TabIndex = 10;
            this.resetButton.Values.Text = "Reset";
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // panLabel
            // 
            this.panLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.panLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.panLabel.Location = new System.Drawing.Point(234, 35);
            this.panLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.panLabel.Name = "panLabel";
            this.panLabel.Size = new System.Drawing.Size(26, 17);
            this.panLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.panLabel.TabIndex = 11;
            this.panLabel.Values.Text = "Pan:";
            // 
            // panNumericUpDown
            // 
            this.panNumericUpDown.AlwaysActive = false;
            this.panNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panNumericUpDown.DecimalPlaces = 1;
            this.panNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.panNumericUpDown.Location = new System.Drawing.Point(262, 32);
            this.panNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.panNumericUpDown.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.panNumericUpDown.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.panNumericUpDown.Name = "panNumericUpDown";
            this.panNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.panNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.panNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.panNumericUpDown.TabIndex = 12;
            this.panNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.panNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // rollLabel
            // 
            this.rollLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rollLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.rollLabel.Location = new System.Drawing.Point(338, 6);
            this.rollLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.rollLabel.Name = "rollLabel";
            this.rollLabel.Size = new System.Drawing.Size(26, 17);
            this.rollLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.rollLabel.TabIndex = 13;
            this.rollLabel.Values.Text = "Roll:";
            // 
            // rollNumericUpDown
            // 
            this.rollNumericUpDown.AlwaysActive = false;
            this.rollNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rollNumericUpDown.DecimalPlaces = 1;
            this.rollNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.rollNumericUpDown.Location = new System.Drawing.Point(366, 2);
            this.rollNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 0, 16, 2);
            this.rollNumericUpDown.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.rollNumericUpDown.Minimum = new decimal(new int[] {
            359,
            0,
            0,
            -2147483648});
            this.rollNumericUpDown.Name = "rollNumericUpDown";
            this.rollNumericUpDown.Size = new System.Drawing.Size(58, 22);
            this.rollNumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.SkyBlue;
            this.rollNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.rollNumericUpDown.TabIndex = 14;
            this.rollNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rollNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            // 
            // hoverTimer
            // 
            this.hoverTimer.Enabled = true;
            this.hoverTimer.Interval = 200;
            this.hoverTimer.Tick += new System.EventHandler(this.hoverTimer_Tick);
            // 
            // cameraSettingsControl
            // 
            this.cameraSettingsControl.AutoSize = true;
            this.cameraSettingsControl.BackColor = System.Drawing.Color.Transparent;
            this.cameraSettingsControl.CameraOrigin = ((System.Drawing.PointF)(resources.GetObject("cameraSettingsControl.CameraOrigin")));
            this.cameraSettingsControl.CanvasOrigin = ((System.Drawing.PointF)(resources.GetObject("cameraSettingsControl.CanvasOrigin")));
            this.cameraSettingsControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.cameraSettingsControl.LensOrigin = ((System.Drawing.PointF)(resources.GetObject("cameraSettingsControl.LensOrigin")));
            this.cameraSettingsControl.Location = new System.Drawing.Point(0, 0);
            this.cameraSettingsControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cameraSettingsControl.MinimumSize = new System.Drawing.Size(160, 58);
            this.cameraSettingsControl.Name = "cameraSettingsControl";
            this.cameraSettingsControl.Size = new System.Drawing.Size(160, 58);
            this.cameraSettingsControl.TabIndex = 0;
            // 
            // RibbonCameraSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.cameraSettingsControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RibbonCameraSettingsControl";
            this.Size = new System.Drawing.Size(652, 58);
            this.Load += new System.EventHandler(this.RibbonCameraSettingsControl_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cameraSettingsControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
