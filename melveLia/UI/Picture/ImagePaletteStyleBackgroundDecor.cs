/*
 * Paints a decoration by filling the given bounds with a solid colour taken from the current
 * global Krypton palette, for the back style and state fixed at construction. It is registered
 * with the base in the background paint order, and the shorter constructors default to Normal
 * state and ButtonStandalone style.
 */
using System.Drawing;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Picture
{
  public class ImagePaletteStyleBackgroundDecor : ImageDecorater
  {
    private PaletteBackStyle Style;
    private PaletteState State;



    public ImagePaletteStyleBackgroundDecor(PaletteBackStyle style, PaletteState state)
      : base(ImageDecorater.PaintOrder.Background)
    {
      this.Style=style;
      this.State=state;
    }

    public ImagePaletteStyleBackgroundDecor(PaletteBackStyle style)
      : this(style, PaletteState.Normal)
    {
    }
    public ImagePaletteStyleBackgroundDecor()
      : this(PaletteBackStyle.ButtonStandalone, PaletteState.Normal)
    {
    }
    /// <summary>
    /// The colour is looked up on each read, so a palette change after construction shows on the
    /// next Paint.
    /// </summary>
    private Color BgColor
    {
      get
      {
        return KryptonManager.CurrentGlobalPalette.GetBackColor1(Style, State);
      }
    }
    public override void Paint(Graphics g, Rectangle bounds)
    {
      // Only GetBackColor1 is used, so any second colour or gradient the style defines is not
      // drawn.
      using (Brush b=new SolidBrush(BgColor))
      {
        g.FillRectangle(b, bounds);
      }
    }

  }
}
