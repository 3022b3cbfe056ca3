/*
 * Paints a source image through the collection's decorators in three passes: visible Background
 * decorators first, then the image, then visible Overlay decorators, each pass in collection
 * order. Decorators whose Visible is false take part in no pass. If any visible decorator has
 * Image order, those decorators draw the image in place of the plain DrawImage.
 */
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Picture
{
    public class ImageDecoraterCollection : TypedCollection<ImageDecorater>
    {
        public void PaintImage(Image srcImage, Graphics g, Rectangle bounds)
        {
            // The first pass both paints backgrounds and records whether a visible decorator takes
            // over image drawing, so later passes each walk the collection again.
            bool hasImageDecor = false;
            foreach (var decor in this)
            {
                if (decor.Visible == false) continue;
                if (decor.Order == ImageDecorater.PaintOrder.Image)
                    hasImageDecor = true;
                else
                    if (decor.Order == ImageDecorater.PaintOrder.Background)
                    {
                        decor.Paint(g, bounds);
                    }
            }
            // With no visible Image-order decorator the source is stretched to bounds; otherwise
            // every such decorator draws it, so two of them both paint.
            if (!hasImageDecor)
            {
                g.DrawImage(srcImage, bounds);
            }
            else
            {
                foreach (var decor in this)
                {
                    if (decor.Visible == false) continue;
                    if (decor.Order == ImageDecorater.PaintOrder.Image)
                        decor.PaintImage(srcImage, g, bounds);
                }
            }
            // Overlays run last so they sit above both the background and the image.
            foreach (var decor in this)
            {
                if (decor.Visible == false) continue;
                if (decor.Order == ImageDecorater.PaintOrder.Overlay)
                {
                    decor.Paint(g, bounds);
                }
            }
        }
    }
}
