namespace melveLia.MedullaClr.MediaClr.FormControls {
  partial class MediaTranscodeProgressComponent {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private melveLia.MedullaClr.MedullaSingletonComponentClr medullaSingleton;

    void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.medullaSingleton = new melveLia.MedullaClr.MedullaSingletonComponentClr(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.medullaSingleton)).BeginInit();
      // 
      // medullaSingleton
      // 
      ((System.ComponentModel.ISupportInitialize)(this.medullaSingleton)).EndInit();

    }

  }
}
