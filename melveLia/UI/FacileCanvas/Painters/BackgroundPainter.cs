/*
 * Fills the background behind the rest of the drawing. With Outfield off, the whole client
 * rectangle gets CanvasColor. With it on, the client rectangle is filled with the outfield brush
 * and the display rectangle is then painted in CanvasColor, so the outfield shows only around the
 * display area.
 */
namespace melveLia.UI.FacileCanvas.Painters
{
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	public class BackgroundPainter : Painter
	{
		private Color mCanvasColor = Color.DarkCyan;
		public Color CanvasColor { [DebuggerStepThrough] get { return mCanvasColor; } set { mCanvasColor = value; } }

		private Color mOutfieldColor = Color.Black;
		private Color mOutfieldColor2 = Color.FromArgb(64,64,64);
		public Color OutfieldColor { [DebuggerStepThrough] get { return mOutfieldColor; } set { mOutfieldColor = value; } }
		public Color OutfieldColor2 { [DebuggerStepThrough] get { return mOutfieldColor2; } set { mOutfieldColor2 = value; } }

		private bool mOutfield;
		[DefaultValue(false)]	
		public bool Outfield { [DebuggerStepThrough] get{	return mOutfield; } set { mOutfield = value; } }

		private bool mOutfieldHatch;
		[DefaultValue(false)]	
		public bool OutfieldHatch { [DebuggerStepThrough] get{return mOutfieldHatch; } set { mOutfieldHatch = value; } }

		private HatchStyle      mOutfieldHatchStyle    = HatchStyle.Weave;
		public  HatchStyle      OutfieldHatchStyle     { [DebuggerStepThrough] get { return mOutfieldHatchStyle;  } set { mOutfieldHatchStyle  = value; } }

		public override void Paint(PaintArgs args)
		{
			RectangleF client = (RectangleF)args.Display.ClientRectangle;
			RectangleF display = (RectangleF)args.Display.DisplayRectangle;

			if(Outfield)
			{
				Brush brush=null;
				// A hatched outfield uses OutfieldColor as the hatch foreground and OutfieldColor2
				// as its background, in OutfieldHatchStyle; otherwise OutfieldColor is used alone.
				if(OutfieldHatch)
					brush = new HatchBrush(OutfieldHatchStyle, OutfieldColor, OutfieldColor2);
				else
					brush = new SolidBrush(OutfieldColor);

				args.Graphics.FillRectangle(brush, client);
				// Must come after the outfield fill, or the outfield brush would cover the canvas
				// where the two rectangles overlap.
				args.Graphics.FillRectangle(new SolidBrush(CanvasColor), display);
				brush.Dispose();
			}
			else
			{
				args.Graphics.FillRectangle(new SolidBrush(CanvasColor), client);
			}
			
		}
	}
}
