namespace melveLia.VidInpaintUI
{
  partial class VidInpEditMaskComponent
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
        PrvDispose();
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
      this.components = new System.ComponentModel.Container();
      this.paintFrameViewShapes = new PaintFrameViewShapesComponent(this.components);
      ( (System.ComponentModel.ISupportInitialize)( this.paintFrameViewShapes ) ).BeginInit();
      // 
      // paintFrameViewShapes
      // 
      this.paintFrameViewShapes.FrameView = null;
      this.paintFrameViewShapes.TrackerActive += new System.EventHandler<PaintFrameViewShapesComponent.TrackerActiveArgs>(this.PaintFrameViewShapes_TrackerActive);
      this.paintFrameViewShapes.EditModeChanged += new System.EventHandler(this.PaintFrameViewShapes_EditModeChanged);
      this.paintFrameViewShapes.ParamPlus += new System.EventHandler(this.PaintFrameViewShapes_ParamPlus);
      this.paintFrameViewShapes.AddShape += new System.EventHandler<PaintFrameViewShapesComponent.ShapesEventArgs>(this.PaintFrameViewShapes_AddShape);
      this.paintFrameViewShapes.GadgetBoundsChanged += new System.EventHandler<PaintFrameViewShapesComponent.GadgetEventArgs>(this.PaintFrameViewShapes_GadgetBoundsChanged);
      this.paintFrameViewShapes.DotSizeChanged += new System.EventHandler(this.PaintFrameViewShapes_DotSizeChanged);
      this.paintFrameViewShapes.GadgetStatusChanged += new System.EventHandler(this.PaintFrameViewShapes_GadgetStatusChanged);
      this.paintFrameViewShapes.ParamMinus += new System.EventHandler(this.PaintFrameViewShapes_ParamMinus);
      this.paintFrameViewShapes.MoveTime += new System.EventHandler<PaintFrameViewShapesComponent.MoveTimeArgs>(this.PaintFrameViewShapes_MoveTime);
      this.paintFrameViewShapes.GadgetSelectionChanged += new System.EventHandler(this.PaintFrameViewShapes_GadgetSelectionChanged);
      this.paintFrameViewShapes.ParamVisible += new System.EventHandler<PaintFrameViewShapesComponent.BoolArgs>(this.PaintFrameViewShapes_ParamVisible);
      this.paintFrameViewShapes.DeleteGadget += new System.EventHandler<PaintFrameViewShapesComponent.GadgetEventArgs>(this.PaintFrameViewShapes_DeleteGadget);
      this.paintFrameViewShapes.TapedActive += new System.EventHandler<PaintFrameViewShapesComponent.BoolArgs>(this.PaintFrameViewShapes_TapedActive);
      this.paintFrameViewShapes.ShowFeatures += new System.EventHandler<PaintFrameViewShapesComponent.BoolArgs>(this.PaintFrameViewShapes_ShowFeatures);
      ( (System.ComponentModel.ISupportInitialize)( this.paintFrameViewShapes ) ).EndInit();

    }

    #endregion

    private PaintFrameViewShapesComponent paintFrameViewShapes;
  }
}
