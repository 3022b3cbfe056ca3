namespace melveLia.Mercalli.UI
{
    partial class KryptonXRotationSmoothingControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.valueSliderControl = new melveLia.UI.Controls.ValueSliderControl();
            this.xRotationCompensationCheckboxControl = new melveLia.Mercalli.UI.KryptonXRotationCompensationCheckboxControl();
            ((System.ComponentModel.ISupportInitialize)(this.xRotationCompensationCheckboxControl)).BeginInit();
            this.SuspendLayout();
            // 
            // valueSliderControl
            // 
            this.valueSliderControl.Animated = false;
            this.valueSliderControl.AnimationSize = 0.2F;
            this.valueSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Fastest;
            this.valueSliderControl.BackColor = System.Drawing.Color.Transparent;
            this.valueSliderControl.BackGroundImage = null;
            this.valueSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.valueSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
            this.valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.valueSliderControl.ButtonCornerRadius = ((uint)(2u));
            this.valueSliderControl.ButtonSize = new System.Drawing.Size(24, 12);
            this.valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.PictureReversLeft;
            this.valueSliderControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.valueSliderControl.LargeChange = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.valueSliderControl.Location = new System.Drawing.Point(2, 2);
            this.valueSliderControl.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.valueSliderControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.valueSliderControl.Name = "valueSliderControl";
            this.valueSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.valueSliderControl.ShowButtonOnHover = false;
            this.valueSliderControl.Size = new System.Drawing.Size(403, 92);
            this.valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.ValueLeftButtonRight;
            this.valueSliderControl.SmallChange = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.valueSliderControl.SmoothScrolling = true;
            this.valueSliderControl.TabIndex = 2;
            this.valueSliderControl.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.valueSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.valueSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Top_Left;
            this.valueSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.valueSliderControl.TrackDepth = 6;
            this.valueSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
            this.valueSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
            this.valueSliderControl.TrackShadow = true;
            this.valueSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.valueSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.ValueTrack;
            this.valueSliderControl.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.valueSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
            // 
            // xRotationCompensationCheckboxControl
            // 
            this.xRotationCompensationCheckboxControl.AutoSize = true;
            this.xRotationCompensationCheckboxControl.BackColor = System.Drawing.Color.Transparent;
            this.xRotationCompensationCheckboxControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.xRotationCompensationCheckboxControl.Location = new System.Drawing.Point(2, 2);
            this.xRotationCompensationCheckboxControl.Name = "zRotationCompensationCheckboxControl";
            this.xRotationCompensationCheckboxControl.Padding = new System.Windows.Forms.Padding(8, 2, 2, 2);
            this.xRotationCompensationCheckboxControl.Profile = null;
            this.xRotationCompensationCheckboxControl.Size = new System.Drawing.Size(403, 23);
            this.xRotationCompensationCheckboxControl.TabIndex = 3;
            // 
            // KryptonXRotationSmoothingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderRadius = 10;
            this.Controls.Add(this.xRotationCompensationCheckboxControl);
            this.Controls.Add(this.valueSliderControl);
            this.Gloss = false;
            this.Name = "KryptonZRotationSmoothingControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(407, 96);
            ((System.ComponentModel.ISupportInitialize)(this.xRotationCompensationCheckboxControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private melveLia.UI.Controls.ValueSliderControl valueSliderControl;
        private KryptonXRotationCompensationCheckboxControl xRotationCompensationCheckboxControl;
    }
}
