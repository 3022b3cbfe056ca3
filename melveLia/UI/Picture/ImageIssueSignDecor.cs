/*
 * Marks an image as having an issue by overlaying a dashed frame just inside the bounds and a
 * centred label on a dark translucent box, both in FgColor. The parameterless constructor uses the
 * text "Issue" in red.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.UI.Picture
{
    public class ImageIssueSignDecor : ImageDecorater
    {
        public string Text;
        public Color FgColor;
        public ImageIssueSignDecor(string text, Color fgColor)
            : base(ImageDecorater.PaintOrder.Overlay)
        {
            this.Text = text;
            this.FgColor = fgColor;
        }
        public ImageIssueSignDecor()
            : this("Issue", Color.Red)
        {
        }
        
        public override void Paint(Graphics g, Rectangle bounds)
        {
            using(var p = new Pen(FgColor, 2))
            {
                p.DashStyle= System.Drawing.Drawing2D.DashStyle.Dash;
                // The frame is inset so the 2-pixel stroke stays within bounds; for bounds
                // 0,0,100,50 it is drawn at 1,1 with size 97 by 47.
                g.DrawRectangle(p, bounds.X + 1, bounds. Y + 1, bounds.Width-3, bounds.Height-3);
            }
            using(var f = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold))
            {
                int dx = 2;
                var txtSize = g.MeasureString(Text, f);
                // Centres the label; bounds width 100 and text width 40 give x = X + 30, and text
                // wider than bounds starts left of bounds.X.
                float x = (float)bounds.X + (bounds.Width - txtSize.Width) / 2f;
                float y = bounds.Top + (bounds.Height - txtSize.Height) / 2f;
                using (Brush bmask = new SolidBrush(Color.FromArgb(180, Color.Black)))
                {
                    // The backing box reaches dx = 2 pixels past the text on every side, with
                    // alpha 180 so the image shows faintly through it.
                    g.FillRectangle(bmask, x - dx, y - dx, txtSize.Width + dx * 2, txtSize.Height + dx * 2);
                }
                using (Brush bfg = new SolidBrush(FgColor))
                {
                    g.DrawString(Text, f, bfg, x, y);
                }
            }
        }
    }
}
