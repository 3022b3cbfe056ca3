namespace melveLia.Mercalli.UI
{
    partial class KryptonBorderModeControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelÃ¶scht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode fÃ¼r die Designerâ€œUntersttzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor gendert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KryptonBorderModeControl));
            this.modeComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.zoomLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.blackBorderCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.zoomSliderControl = new melveLia.UI.Controls.ValueSliderControl();
            ((System.ComponentModel.ISupportInitialize)(this.modeComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // modeComboBox
            // 
            resources.ApplyResources(this.modeComboBox, "modeComboBox");
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.DropDownWidth = 100;
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.modeComboBox_SelectedIndexChanged);
            // 
            // zoomLabel
            // 
            this.zoomLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            resources.ApplyResources(this.zoomLabel, "zoomLabel");
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Values.Text = resources.GetString("zoomLabel.Values.Text");
            // 
            // blackBorderCheckBox
            // 
            this.blackBorderCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            resources.ApplyResources(this.blackBorderCheckBox, "blackBorderCheckBox");
            this.blackBorderCheckBox.Name = "blackBorderCheckBox";
            this.blackBorderCheckBox.Values.Text = resources.GetString("blackBorderCheckBox.Values.Text");
            this.blackBorderCheckBox.CheckedChanged += new System.EventHandler(this.blackBorderCheckBox_CheckedChanged);
            // 
            // zoomSliderControl
            // 
            resources.ApplyResources(this.zoomSliderControl, "zoomSliderControl");
            this.zoomSliderControl.Animated = false;
            this.zoomSliderControl.AnimationSize = 0.2F;
            this.zoomSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Slow;
            this.zoomSliderControl.BackGroundImage = null;
            this.zoomSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.zoomSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
            this.zoomSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.zoomSliderControl.ButtonCornerRadius = ((uint)(2u));
            this.zoomSliderControl.ButtonSize = new System.Drawing.Size(12, 12);
            this.zoomSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.CircularBar;
            this.zoomSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.zoomSliderControl.LargeChange = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.zoomSliderControl.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.zoomSliderControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.zoomSliderControl.Name = "zoomSliderControl";
            this.zoomSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.zoomSliderControl.ShowButtonOnHover = false;
            this.zoomSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.Basic;
            this.zoomSliderControl.SmallChange = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.zoomSliderControl.SmoothScrolling = true;
            this.zoomSliderControl.TickColor = System.Drawing.Color.DarkGray;
            this.zoomSliderControl.TickStyle = System.Windows.Forms.TickStyle.None;
            this.zoomSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.WithMinMax;
            this.zoomSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.zoomSliderControl.TrackDepth = 4;
            this.zoomSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
            this.zoomSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
            this.zoomSliderControl.TrackShadow = false;
            this.zoomSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.zoomSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.SolidTrackWithBorders;
            this.zoomSliderControl.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.zoomSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.zoomSliderControl_ValueChanged);
            // 
            // KryptonBorderModeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.blackBorderCheckBox);
            this.Controls.Add(this.zoomLabel);
            this.Controls.Add(this.zoomSliderControl);
            this.Controls.Add(this.modeComboBox);
            this.Name = "KryptonBorderModeControl";
            ((System.ComponentModel.ISupportInitialize)(this.modeComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonComboBox modeComboBox;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel zoomLabel;
        private melveLia.UI.Controls.ValueSliderControl zoomSliderControl;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox blackBorderCheckBox;
    }
}
