/*
 * Draws an optional text label and optional image as one block laid over the bounds. Paint
 * measures both parts, adds padding and margin, centres the block or pins it by Anchor, then
 * splits it into text and image areas according to TextImageRelation. It fills the background,
 * draws the image with its alpha scaled by ImageAlpha, and draws the text last, on top. The fields
 * only back plain properties and are read in Paint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace melveLia.UI.Picture
{
    public class ImageOverlayTextDecor : ImageDecorater
    {
        string mText;
        TextImageRelation mTextImageRelation = TextImageRelation.TextAboveImage;
        Font mFont;
        Color mFgColor;
        Color mBgColor;
        Padding mPadding;
        Padding mBgPadding;
        Padding mMargin;
        AnchorStyles mAnchor;
        Image mImage;
        /// <summary>
        /// Multiplies each pixel's alpha through the colour matrix in Paint: 1 leaves the image
        /// unchanged, 0 makes it invisible.
        /// </summary>
        float mImageAlpha = 1f;

        public ImageOverlayTextDecor()
            : base(ImageDecorater.PaintOrder.Overlay)
        {
            // Defaults give bold 9-point sans text in black on a translucent white box, 2-pixel
            // padding, 1-pixel background padding and margin, and no anchor, so the block is
            // centred.
            mFont = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold);
            mBgColor = Color.FromArgb(140, Color.White);
            mFgColor = Color.Black;
            mPadding = new Padding(2);
            mBgPadding = new Padding(1);
            mMargin = new Padding(1);
            mAnchor = AnchorStyles.None;
        }

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        public AnchorStyles Anchor
        {
            get { return mAnchor; }
            set { mAnchor = value; }
        }

        public Padding Padding
        {
            get { return mPadding; }
            set { mPadding = value; }
        }

        public Padding BgPadding
        {
            get { return mBgPadding; }
            set { mBgPadding = value; }
        }

        public Padding Margin
        {
            get { return mMargin; }
            set { mMargin = value; }
        }

        public Font Font
        {
            get { return mFont; }
            set { mFont = value; }
        }

        public Color FgColor
        {
            get { return mFgColor; }
            set { mFgColor = value; }
        }

        public Color BgColor
        {
            get { return mBgColor; }
            set { mBgColor = value; }
        }

        public Image Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public TextImageRelation TextImageRelation
        {
            get { return mTextImageRelation; }
            set { mTextImageRelation = value; }
        }

        public float ImageAlpha
        {
            get { return mImageAlpha; }
            set { mImageAlpha = value; }
        }

        public override void Paint(Graphics g, Rectangle bounds)
        {
            // The size starts as padding plus margin only and the measured parts are added below,
            // so the block keeps a size even with no text and no image; padding 2 and margin 1
            // give 6 by 6.
            RectangleF contentBounds = new RectangleF(0, 0, Padding.Horizontal + Margin.Horizontal, Padding.Vertical + Margin.Vertical);

            SizeF textSize = SizeF.Empty;
            // A missing part keeps a zero size, so the sums and maxima below ignore it.
            Size imageSizeO = Size.Empty;

            if (string.IsNullOrEmpty(Text) == false)
            {
                textSize = g.MeasureString(Text, Font);
            }
            if (Image != null)
            {
                imageSizeO = Image.Size;
            }
            switch (TextImageRelation)
            {
                case TextImageRelation.TextAboveImage:
                case TextImageRelation.ImageAboveText:
                    // Stacked layouts take the wider part's width and both heights; text 40x12 and
                    // image 16x16 give 40 by 28 before padding and margin.
                    contentBounds.Width += Math.Max(textSize.Width, imageSizeO.Width);
                    contentBounds.Height += textSize.Height + imageSizeO.Height;
                    break;
                case TextImageRelation.TextBeforeImage:
                case TextImageRelation.ImageBeforeText:
                    // Side-by-side layouts add the widths and take the taller height; the same
                    // parts give 56 by 16.
                    contentBounds.Width += textSize.Width + imageSizeO.Width;
                    contentBounds.Height += Math.Max(textSize.Height, imageSizeO.Height);
                    break;
                default:
                    // Overlay and any other value let both parts share one area sized to the
                    // larger of each dimension.
                    contentBounds.Width += Math.Max(textSize.Width, imageSizeO.Width);
                    contentBounds.Height += Math.Max(textSize.Height, imageSizeO.Height);
                    break;
            }
            // calculate bounds
            contentBounds.X = bounds.X + (bounds.Width - contentBounds.Width) / 2;
            // The whole block, margin included, is centred in bounds; bounds width 100 and block
            // width 46 put X at bounds.X + 27.
            contentBounds.Y = bounds.Y + (bounds.Height - contentBounds.Height) / 2;

            // Anchors replace centring per axis; if both Left and Right are set, Right wins
            // because it is checked later, and Bottom likewise wins over Top.
            if ((Anchor & AnchorStyles.Left) != 0)
            {
                contentBounds.X = bounds.X;
            }
            if ((Anchor & AnchorStyles.Right) != 0)
            {
                contentBounds.X = bounds.X + (bounds.Width - contentBounds.Width);
            }
            if ((Anchor & AnchorStyles.Top) != 0)
            {
                contentBounds.Y = bounds.Y;
            }
            if ((Anchor & AnchorStyles.Bottom) != 0)
            {
                contentBounds.Y = bounds.Y + (bounds.Height - contentBounds.Height);
            }
            // Removing the margin leaves contentBounds as the padded area; in the stacked example
            // it becomes 44 by 32, padding included.
            contentBounds.X += Margin.Left;
            contentBounds.Y += Margin.Top;
            contentBounds.Width -= Margin.Horizontal;
            contentBounds.Height -= Margin.Vertical;

            // Both areas start as the whole padded block and are then narrowed one axis at a time.
            RectangleF textBounds = contentBounds;
            RectangleF imageBounds = contentBounds;

            switch (TextImageRelation)
            {
                case TextImageRelation.TextBeforeImage:
                    // Text keeps the left side at full width; the image starts after the measured
                    // text width.
                    imageBounds.X += textSize.Width;
                    imageBounds.Width = imageSizeO.Width;
                    break;
                case TextImageRelation.ImageBeforeText:
                    // Text shifts right past the image and gives up that much width.
                    textBounds.X += imageSizeO.Width;
                    textBounds.Width -= imageSizeO.Width;
                    imageBounds.Width = imageSizeO.Width;
                    break;
                default:
                    // Stacked and overlaid layouts centre each part horizontally within the padded
                    // block.
                    textBounds.X = contentBounds.Left + (contentBounds.Width - textSize.Width) / 2;
                    imageBounds.X = contentBounds.Left + (contentBounds.Width - imageSizeO.Width) / 2;
                    textBounds.Width = textSize.Width;
                    imageBounds.Width = imageSizeO.Width;
                    break;
            }

            switch (TextImageRelation)
            {
                case TextImageRelation.TextAboveImage:
                    // The vertical split mirrors the horizontal one: the image starts below the
                    // text, or the text starts below the image.
                    imageBounds.Y += textSize.Height;
                    imageBounds.Height = imageSizeO.Height;
                    break;
                case TextImageRelation.ImageAboveText:
                    textBounds.Y += imageSizeO.Height;
                    textBounds.Height -= imageSizeO.Height;
                    imageBounds.Height = imageSizeO.Height;
                    break;
                default:
                    // Side-by-side and overlaid layouts centre each part vertically within the
                    // padded block.
                    textBounds.Y = contentBounds.Top + (contentBounds.Height - textSize.Height) / 2;
                    imageBounds.Y = contentBounds.Top + (contentBounds.Height - imageSizeO.Height) / 2;
                    textBounds.Height = textSize.Height;
                    imageBounds.Height = imageSizeO.Height;
                    break;
            }
            // The background is skipped only for exactly Color.Transparent; it covers the padded
            // block plus BgPadding on each side, which can extend into the margin.
            if (BgColor != Color.Transparent)
            {
                using(Brush bgBrush = new SolidBrush(BgColor))
                {
                    var hostBounds = contentBounds;
                    hostBounds.X -= BgPadding.Left;
                    hostBounds.Y -= BgPadding.Top;
                    hostBounds.Width += BgPadding.Horizontal;
                    hostBounds.Height += BgPadding.Vertical;
                    g.FillRectangle(bgBrush, hostBounds);
                }
            }
            if (Image != null)
            {
                // The padding offset is applied only at draw time, and the float area is truncated
                // to whole pixels for the DrawImage overload that accepts attributes.
                imageBounds.X += Padding.Left;
                imageBounds.Y += Padding.Top;
                var imageBoundsI = new Rectangle((int)imageBounds.X, (int)imageBounds.Y, (int)imageBounds.Width, (int)imageBounds.Height);

                // The matrix leaves the colour channels unchanged and scales alpha by ImageAlpha;
                // the source rectangle is the full image and the target is sized to it, so the
                // image is drawn unscaled.
                ImageAttributes a = new ImageAttributes();
                ColorMatrix clrMatrix = new ColorMatrix(new float[][] {
                    new float[] {1,0,0,0,0}, //<- red coloring
                    new float[] {0,1,0,0,0}, // <- green coloring
                    new float[] {0,0,1,0,0}, // <- blue coloring
                    new float[] {0,0,0,ImageAlpha,0}, //<- alpha channel value
                    new float[] {0,0,0,0,1} // <- fixed
                });
                a.SetColorMatrix(clrMatrix);
                g.DrawImage(Image, imageBoundsI, 0, 0, imageSizeO.Width, imageSizeO.Height, GraphicsUnit.Pixel, a);            
            }

            // Text is drawn only with a non-transparent FgColor and non-empty text, laid out in
            // textBounds after the same padding shift as the image.
            if (FgColor != Color.Transparent && string.IsNullOrEmpty(Text) == false)
            {
                using (Brush fgBrush = new SolidBrush(FgColor))
                {
                    textBounds.X += Padding.Left;
                    textBounds.Y += Padding.Top;
                    g.DrawString(Text, Font, fgBrush, textBounds);
                }
            }
        }
    }
}
