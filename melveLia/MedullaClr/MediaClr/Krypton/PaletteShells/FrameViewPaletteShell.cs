using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MedullaClr.MediaClr.Krypton.PaletteShells
{
  /// <summary>
  /// Gives the frame view the colours of a palette: the background around the frame and the
  /// colour of its border.
  /// </summary>
  public class FrameViewPaletteShell
  {
    /// <summary>The palette style the colours are taken from.</summary>
    public enum StyleType { Panel, Alternate }

    private readonly FrameViewControl mFrameView;
    private readonly StyleType mStyle;

    public FrameViewPaletteShell( FrameViewControl frameView, StyleType style)
    {
      mFrameView = frameView;
      mStyle = style;
    }

    public void Apply( KryptonPalette palette)
    {
      PaletteBackStyle back = mStyle == StyleType.Alternate ? PaletteBackStyle.PanelAlternate : PaletteBackStyle.PanelClient;
      Color color = palette.GetBackColor1( back, PaletteState.Normal);
      mFrameView.EmptyBackgroundColor = color;
      mFrameView.BorderColor = ControlPaint.Dark( color);
    }
  }
}
