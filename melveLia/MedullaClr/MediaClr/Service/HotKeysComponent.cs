using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The hot keys under the media services' name: the stabiliser's hot key component, linked to
  /// the program's main window and media services.
  /// </summary>
  public class HotKeysComponent : melveLia.Mercalli.UI.HotKeysComponent, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    public HotKeysComponent() { }

    public HotKeysComponent( IContainer container) : base( container) { }

    /// <summary>The hosting form; keys are handled while it is the active one.</summary>
    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public Form ApplicationMainForm
    {
      get { return ActiveForm; }
      set { ActiveForm = value; }
    }

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBinSource { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPlaybackComponent MediaPlayback { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPropertyComponent MediaProperty { get; set; }

    /// <summary>Raised after a key moved the frame time.</summary>
    public event EventHandler FrameTimeChanged;

    protected virtual void OnFrameTimeChanged( EventArgs e)
    {
      FrameTimeChanged?.Invoke( this, e);
    }
  }
}
