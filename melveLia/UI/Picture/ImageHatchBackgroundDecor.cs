/*
 * Fills the whole paint area with one brush as a background layer, registered with the base as
 * PaintOrder.Background. The brush is either passed in or built from colours as a solid or hatch
 * brush, and the two factories give grey checkerboards.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melveLia.UI.Picture
{
	public class ImageHatchBackgroundDecor : ImageDecorater
	{
		/// <summary>
		/// Built once and reused on every Paint call; this class never disposes it.
		/// </summary>
		private Brush Brush;

		public ImageHatchBackgroundDecor(Brush brush) 
			: base(PaintOrder.Background)
		{
			Brush = brush;
		}

		public ImageHatchBackgroundDecor(Color color)
			: this (new SolidBrush(color))
		{
		}

		public ImageHatchBackgroundDecor(HatchStyle style, Color color)
			: this(new HatchBrush(style, color))
		{
		}

		public ImageHatchBackgroundDecor(HatchStyle style, Color foreColor, Color backColor)
			: this(new HatchBrush(style, foreColor, backColor))
		{
		}

		public static ImageHatchBackgroundDecor MakeSmallCheckerBoard()
		{
			return new ImageHatchBackgroundDecor(HatchStyle.SmallCheckerBoard, Color.FromArgb(255, 140, 140, 140), Color.FromArgb(255, 110, 110, 110));
		}

		public static ImageHatchBackgroundDecor MakeLargeCheckerBoard()
		{
			return new ImageHatchBackgroundDecor(HatchStyle.LargeCheckerBoard, Color.FromArgb(255, 150, 150, 150), Color.FromArgb(255, 100, 100, 100));
		}

		public override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
		{
			// Covers every pixel of bounds, so anything already drawn there is hidden.
			g.FillRectangle(Brush, bounds);
		}
	}
}
