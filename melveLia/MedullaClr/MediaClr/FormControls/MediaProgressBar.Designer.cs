namespace melveLia.MedullaClr.MediaClr.FormControls {
  partial class MediaProgressBar {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Timer updateTimer;

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.updateTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // updateTimer
      // 
      this.updateTimer.Interval = 50;
      this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
      // 
      // MediaProgressBar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "MediaProgressBar";
      this.ResumeLayout(false);

    }

  }
}
