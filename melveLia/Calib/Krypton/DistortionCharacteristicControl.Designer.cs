namespace melveLia.Calib.Krypton {
    partial class DistortionCharacteristicControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing == true && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistortionCharacteristicControl));
            this.cameraSettingsControl = new CameraSettingsControl();
            ((System.ComponentModel.ISupportInitialize)(this.cameraSettingsControl)).BeginInit();
            this.SuspendLayout();
            //
            // cameraSettingsControl
            //
            this.cameraSettingsControl.BackColor = System.Drawing.Color.Transparent;
            this.cameraSettingsControl.CameraOrigin = ((System.Drawing.PointF)(resources.GetObject("cameraSettingsControl.CameraOrigin")));
            this.cameraSettingsControl.CameraVisible = false;
            this.cameraSettingsControl.CanvasOrigin = ((System.Drawing.PointF)(resources.GetObject("cameraSettingsControl.CanvasOrigin")));
            this.cameraSettingsControl.CanvasVisible = false;
            this.cameraSettingsControl.DistortionCharcVisible = true;
            this.cameraSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraSettingsControl.LensOrigin = ((System.Drawing.PointF)(resources.GetObject("cameraSettingsControl.LensOrigin")));
            this.cameraSettingsControl.LensVisible = false;
            this.cameraSettingsControl.Location = new System.Drawing.Point(0, 0);
            this.cameraSettingsControl.Name = "cameraSettingsControl";
            this.cameraSettingsControl.Size = new System.Drawing.Size(298, 284);
            this.cameraSettingsControl.SystemOrigin = new System.Drawing.Point(2, 100);
            this.cameraSettingsControl.TabIndex = 0;
            this.cameraSettingsControl.VolumeVisible = false;
            //
            // DistortionCharacteristicControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cameraSettingsControl);
            this.Name = "DistortionCharacteristicControl";
            this.Size = new System.Drawing.Size(298, 284);
            ((System.ComponentModel.ISupportInitialize)(this.cameraSettingsControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CameraSettingsControl cameraSettingsControl;
    }
}
