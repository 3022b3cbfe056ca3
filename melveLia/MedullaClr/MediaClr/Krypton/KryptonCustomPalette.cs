using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The studio's palette: a Krypton palette that also keeps the plain controls (list and tree
  /// views, the ribbon) whose colours follow it.
  /// </summary>
  public class KryptonCustomPalette : KryptonPalette
  {
    private readonly List<Control> mStyleControls = new List<Control>();
    private readonly List<PaletteShells.FrameViewPaletteShell> mPaletteShells = new List<PaletteShells.FrameViewPaletteShell>();

    public KryptonCustomPalette() { }

    public KryptonCustomPalette( IContainer container) : this()
    {
      container?.Add( this);
    }

    /// <summary>Whether the ribbon's check boxes take the palette's colours.</summary>
    [DefaultValue( false)]
    public bool SupportRibbonCheckbox { get; set; }

    public void AddStyleControl( Control control)
    {
      if( control != null && !mStyleControls.Contains( control))
        mStyleControls.Add( control);
    }

    public void RemoveStyleControl( Control control)
    {
      mStyleControls.Remove( control);
    }

    /// <summary>Keeps a shell that gives a control the palette's colours when it is activated.</summary>
    public void AddPaletteShell( PaletteShells.FrameViewPaletteShell shell)
    {
      mPaletteShells.Add( shell);
    }

    /// <summary>Makes this palette the global one of Krypton's controls.</summary>
    public void LoadXmlAndActivate()
    {
      new KryptonManager().GlobalPalette = this;
      foreach( PaletteShells.FrameViewPaletteShell shell in mPaletteShells)
        shell.Apply( this);
    }
  }
}
