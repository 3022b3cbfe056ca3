/*
 * Draws a loading indicator over the image, registered as PaintOrder.Overlay. It puts a
 * translucent black veil over the bounds, then a centred 100 by 12 black bar that is partly filled
 * in dim grey and outlined in light grey.
 */
using System.Drawing;

namespace melveLia.UI.Picture
{
	public class ImageLoadingDecor : ImageDecorater
	{
		public ImageLoadingDecor()
			: base(PaintOrder.Overlay)
		{
			
		}

		public override void Paint(Graphics g, Rectangle bounds)
		{
			// Alpha 160 of 255 darkens the image beneath without hiding it.
			using (Brush backBrush = new SolidBrush(Color.FromArgb(160, Color.Black)))
				g.FillRectangle(backBrush, bounds);
			
			int barLength = 100; //horizontal
			int barHeight =  12; //vertical
						
			float activity = 0.4f; //0..1
			// The fraction is fixed, so the fill is always 0.4 * 100 = 40 pixels wide, starting at
			// the bar's left edge.
			int activityWidth = (int)(activity * barLength);
						
			// Centring is measured from bounds.X and bounds.Y, so the bar sits within the bounds; bounds
			// narrower than 100 give a negative offset.
			Rectangle rect = new Rectangle(bounds.X + (bounds.Width - barLength) / 2, bounds.Y + (bounds.Height - barHeight) / 2, barLength, barHeight);
			Rectangle rectActivity = new Rectangle(bounds.X + (bounds.Width - barLength) / 2, bounds.Y + (bounds.Height - barHeight) / 2, activityWidth, barHeight);
						
			using(Brush backBrush = new SolidBrush(Color.Black))
				g.FillRectangle(backBrush, rect);
						
			using (Brush barBrush = new SolidBrush(Color.DimGray))
				g.FillRectangle(barBrush, rectActivity);
						
			// The outline is drawn last so the fills cannot cover it.
			using (Pen penBarStroke = new Pen(Color.LightGray, 1.0f))
				g.DrawRectangle(penBarStroke, rect);
		}
	}
}
