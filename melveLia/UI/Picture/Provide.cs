/*
 * Turns raw pixel buffers described by IImageValue, or existing images, into new GDI+ images, and
 * also draws placeholder error images. Each IImageValue overload wraps value.Buffer in a temporary
 * Bitmap built from its width, height, stride and format, then hands it to a private helper. The
 * helper draws or copies it into a fresh Bitmap, so the result no longer reads from the caller's
 * buffer. Sizing is either an exact stretch to the target size, a fit that keeps the aspect ratio,
 * or whatever a decorator collection paints into the target rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using melveLiaIntuiUiV1;

namespace melveLia.UI.Picture
{
    public static class Provide
    {
        /// <summary>
        /// Copies through the Bitmap(Image) constructor, so the result owns its own pixels apart
        /// from src.
        /// </summary>
        static Image MakeResidentImage(Image src)
        {
            return new Bitmap(src);
        }

        /// <summary>
        /// Stretches src to exactly dstSize and ignores the aspect ratio; the new Bitmap uses the
        /// default 32-bit ARGB format.
        /// </summary>
        static Image MakeResidentImage(Image src, Size dstSize)
        {
            Image dst = new Bitmap(dstSize.Width, dstSize.Height);
            using (Graphics graph = Graphics.FromImage(dst))
            {
                graph.CompositingQuality = 
                    System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graph.InterpolationMode = 
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graph.DrawImage(src, new Rectangle(0,0,dstSize.Width,dstSize.Height));
            }
            return dst;
        }

        /// <summary>
        /// Fits src inside dstSize keeping its aspect ratio and centres it, leaving the unused
        /// bands of the fresh bitmap untouched.
        /// </summary>
        static Image MakeResidentZoomedImage(Image src, Size dstSize)
        {
            Image dst = new Bitmap(dstSize.Width, dstSize.Height);
            // Scales by width first and falls back to height if that overflows: with src 400x200
            // and dst 100x100, fzoom is 0.25, and 0.25*200=50 fits, so dw=100, dh=50 and the image
            // is drawn at (0,25).
            float fzoom = (float)dstSize.Width / (float)src.Width;
            if( fzoom * src.Height > dstSize.Height )
                fzoom = (float)dstSize.Height / (float)src.Height;
            // The int casts truncate, so a fitted side can come out one pixel short of the target.
            int dw = (int)(fzoom * src.Width);
            int dh = (int)(fzoom * src.Height);
            using (Graphics graph = Graphics.FromImage(dst))
            {
                graph.CompositingQuality = 
                    System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graph.InterpolationMode = 
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graph.DrawImage(src, new Rectangle((dstSize.Width - dw) / 2, (dstSize.Height - dh) / 2, dw, dh));
            }
            return dst;
        }

        /// <summary>
        /// Casts the numeric format field straight to the enum; no check is made that it names a
        /// valid PixelFormat.
        /// </summary>
        public static PixelFormat PixelFormat(IImageValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("IImageValue");
            }
            return (PixelFormat)value.format;
        }


        /// <summary>
        /// Makes a same-size copy, so the returned image stays valid once value.Buffer is released.
        /// </summary>
        public static Image MakeImage(IImageValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("IImageValue");
            }
            PixelFormat format = Provide.PixelFormat(value);
            return MakeResidentImage( new Bitmap(
                value.width,
                value.height,
                value.Stride,
                format, value.Buffer
                )
                );
        }

        public static Image MakeImage(IImageValue value, Size dstImageSize)
        {
            if (value == null)
            {
                throw new ArgumentNullException("IImageValue");
            }
            PixelFormat format = Provide.PixelFormat(value);
            // The wrapper only reads value.Buffer and is disposed once it has been drawn into the
            // new, independent image.
            using (Image srcImage =
                new Bitmap( value.width, value.height, value.Stride, format, value.Buffer)
                )
            {
                return MakeResidentImage(srcImage, dstImageSize);
            }
        }

        /// <summary>
        /// Same as the stretching overload, but keeps the aspect ratio through
        /// MakeResidentZoomedImage.
        /// </summary>
        public static Image MakeZoomedImage(IImageValue value, Size dstImageSize)
        {
            if (value == null)
            {
                throw new ArgumentNullException("IImageValue");
            }
            PixelFormat format = Provide.PixelFormat(value);
            using (Image srcImage =
                new Bitmap(value.width, value.height, value.Stride, format, value.Buffer)
                )
            {
                return MakeResidentZoomedImage(srcImage, dstImageSize);
            }
        }

        public static Image MakeImage(IImageValue value, Size dstImageSize, ImageDecoraterCollection decoraters)
        {
            if (value == null)
            {
                throw new ArgumentNullException("IImageValue");
            }
            PixelFormat format = Provide.PixelFormat(value);
            using (Image srcImage =
                new Bitmap(value.width, value.height, value.Stride, format, value.Buffer)
                )
            {
                // Passes the wrapped image to the Image-based decorator overload, which does the
                // painting.
                return MakeImage(srcImage, dstImageSize, decoraters);
            }
        }

        public static Image MakeImage(IImageValue value, Size dstImageSize, ImageDecorater decorater)
        {
            if (value == null)
            {
                throw new ArgumentNullException("IImageValue");
            }
            // A null decorator falls back to a plain stretch; otherwise it is wrapped in a
            // one-item collection so one path handles both cases.
            if (decorater != null)
            {
                ImageDecoraterCollection _decoraters = new ImageDecoraterCollection();
                _decoraters.Add(decorater);
                return MakeImage(value, dstImageSize, _decoraters);
            }
            return MakeImage(value, dstImageSize);
        }

        public static Image MakeImage(Image srcImage, Size dstImageSize, ImageDecoraterCollection decoraters)
        {
            // With no decorators the image is simply stretched, without the antialiasing set
            // below.
            if (decoraters == null || decoraters.Count == 0)
            {
                return MakeResidentImage(srcImage, dstImageSize);
            }
            System.Drawing.Rectangle rcImage =
                new System.Drawing.Rectangle(0, 0, dstImageSize.Width, dstImageSize.Height);
            Image image = new Bitmap(dstImageSize.Width, dstImageSize.Height);
            using (Graphics graph = Graphics.FromImage(image))
            {
                graph.CompositingQuality = 
                    System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graph.InterpolationMode = 
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graph.SmoothingMode = 
                    System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The decorator collection is responsible for drawing srcImage into rcImage; this
                // method only prepares the surface and quality settings.
                decoraters.PaintImage(srcImage, graph, rcImage);
            }
            return image;
        }

        /// <summary>
        /// A single-decorator wrapper with the same null fallback as the IImageValue version.
        /// </summary>
        public static Image MakeImage(Image srcImage, Size dstImageSize, ImageDecorater decorater)
        {
            if (decorater == null)
            {
                return MakeResidentImage(srcImage, dstImageSize);
            }
            ImageDecoraterCollection _decoraters = new ImageDecoraterCollection();
            _decoraters.Add(decorater);
            return MakeImage(srcImage, dstImageSize, _decoraters);
        }

        public static Image MakeImage(Image srcImage, Size dstImageSize)
        {
            return MakeResidentImage(srcImage, dstImageSize);
        }

        /// <summary>
        /// Draws a hatched dark-red error tile with the resource icon and, when there is room, the
        /// text in a dark-red box below it.
        /// </summary>
        public static Image MakeErrorImage(Size dstImageSize, string text)
        {
            Image image0 = melveLia.UI.Properties.Resources.Error32;
            System.Drawing.Rectangle rcImage = new System.Drawing.Rectangle(0, 0, dstImageSize.Width, dstImageSize.Height);
            Image image = new Bitmap(dstImageSize.Width, dstImageSize.Height);
            using (Graphics graph = Graphics.FromImage(image))
            {
                graph.CompositingQuality =
                    System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graph.InterpolationMode =
                    System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graph.SmoothingMode =
                    System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (Brush brushError = new System.Drawing.Drawing2D.HatchBrush(
                    System.Drawing.Drawing2D.HatchStyle.LightHorizontal, Color.Black, Color.DarkRed))
                {
                    graph.FillRectangle(brushError, rcImage);
                }
                // Below 120x80, or with null or empty text, only the icon is drawn, centred.
                if (dstImageSize.Width < 120 || dstImageSize.Height < 80 || String.IsNullOrEmpty(text))
                {
                    graph.DrawImage(image0, (rcImage.Width - image0.Width) / 2, (rcImage.Height - image0.Height) / 2);
                }
                else
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    Font font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
                    // Measuring against the tile width lets long text wrap onto several lines.
                    SizeF size = graph.MeasureString(text, font, rcImage.Width, format);
                    // The box is centred with its centre pushed down by half the icon height: in a
                    // 200x100 tile, with 60x16 text and an icon 32 tall, the box is at (70,58) and
                    // the icon at y=26.
                    RectangleF rcErrorText = new RectangleF((rcImage.Width - size.Width) / 2f, 
                        (rcImage.Height - size.Height + image0.Height) / 2, 
                        size.Width, size.Height);
                    // Tall wrapped text is moved up so its bottom edge lines up with the tile's
                    // bottom edge.
                    if (rcErrorText.Bottom > rcImage.Bottom)
                    {
                        rcErrorText.Y -= rcErrorText.Bottom - rcImage.Bottom;
                    }
                    // The icon is placed right above the text box, so it follows the box when it
                    // is shifted up.
                    graph.DrawImage(image0, (rcImage.Width - image0.Width) / 2, rcErrorText.Y - image0.Height);
                    graph.FillRectangle(Brushes.DarkRed, rcErrorText);
                    graph.DrawString(text, font, Brushes.White, rcErrorText, format);
                }
            }
            return image;
        }

        public static Image MakeErrorImage(Size dstImageSize)
        {
            // Uses "Error" as the text, so the icon-only layout is chosen by size alone.
            return MakeErrorImage(dstImageSize, "Error");
        }
    }
}
