/*
 * Decorator painted as an overlay that draws a red cross with a 3-wide pen over the bounds. The
 * cross is inset by a twelfth of the width, and that same inset is used vertically; for example, a
 * width of 48 gives an inset of 4.
 */
using System.Drawing;

namespace melveLia.UI.Picture
{
    public class ImageDisabledSignDecor : ImageDecorater
    {
        public ImageDisabledSignDecor() : base(ImageDecorater.PaintOrder.Overlay)
        {
        }

        public override void Paint(Graphics g, Rectangle bounds)
        {
            int vOff = bounds.Width / 12;
            
            using (Pen p0 = new Pen(Color.Red, 3))
            {
                g.DrawLine(p0, bounds.Left + vOff, bounds.Top + vOff, bounds.Right - vOff, bounds.Bottom - vOff);
                g.DrawLine(p0, bounds.Left + vOff, bounds.Bottom - vOff, bounds.Right - vOff, bounds.Top + vOff);
            }
        }
    }
}
