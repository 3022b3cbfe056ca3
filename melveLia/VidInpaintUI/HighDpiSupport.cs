using System;
using System.Drawing;

namespace melveLia.VidInpaintUI
{
  /// <summary>
  /// Scales sizes given for a 96 dpi display to the pixels of the screen in use.
  /// </summary>
  public static class HighDpiSupport
  {
    static float mScale = 0;

    public static int ToPixelDisplay( int value)
    {
      if( mScale == 0)
        using( Graphics g = Graphics.FromHwnd( IntPtr.Zero))
          mScale = g.DpiX / 96f;
      return (int)Math.Round( value * mScale);
    }

    public static Size ToPixelDisplay( this Size size)
    {
      return new Size( ToPixelDisplay( size.Width), ToPixelDisplay( size.Height));
    }
  }
}
