/*
 * Two thin wrappers that forward their members to an inner IImageValue or IImageValueProvider
 * given at construction. ImageValue passes through the buffer pointer, stride, format and
 * dimensions. ImageValueProvider passes through frame and nominal members and adds conversions to
 * System.Drawing types. Its MakeImage asks the provider for a raw image value, converts it with
 * Picture.Provide.MakeImage and disposes the raw value afterwards, even if the conversion throws.
 */
using System;
using melveLiaIntuiUiV1;

namespace melveLia.UI
{
    public class ImageValue : IImageValue
    {
        /// <summary>
        /// Every property reads through to this instance, and disposing the wrapper disposes it
        /// when it is not null.
        /// </summary>
        private IImageValue Value;

        public ImageValue(IImageValue value)
        {
            this.Value = value;
        }

        public IntPtr Buffer
        {
            get
            {
                return this.Value.Buffer;
            }
        }

        public void Dispose()
        {
            if (Value != null)
            {
                Value.Dispose();
            }
        }

        public int Stride
        {
            get
            {
                return this.Value.Stride;
            }
        }

        public int format
        {
            get
            {
                return this.Value.format;
            }
        }

        public int height
        {
            get
            {
                return this.Value.height;
            }
        }

        public int width
        {
            get
            {
                return this.Value.width;
            }
        }
    }

    public class ImageValueProvider : IImageValueProvider
    {
        private IImageValueProvider Provider;

        public ImageValueProvider(IImageValueProvider provider)
        {
            this.Provider = provider;
        }

        /// <summary>
        /// When MakeImageValue itself throws, imageValue is still null, so nothing is disposed and
        /// the exception passes to the caller. When the conversion throws, the finally block still
        /// disposes the raw value.
        /// </summary>
        public System.Drawing.Image MakeImage()
        {
            IImageValue imageValue = null;
            System.Drawing.Image image = null;
            try
            {
                imageValue = this.MakeImageValue();
                image = melveLia.UI.Picture.Provide.MakeImage(imageValue);
            }
            finally
            {
                if (imageValue != null)
                {
                    imageValue.Dispose();
                }
            }
            return image;
        }

        /// <summary>
        /// Combines the provider's NominalWidth and NominalHeight. Setting the size writes the
        /// width and then the height as two separate calls.
        /// </summary>
        public System.Drawing.Size NominalSize
        {
            get
            {
                return new System.Drawing.Size(this.NominalWidth, this.NominalHeight);
            }
            set
            {
                this.NominalWidth = value.Width;
                this.NominalHeight = value.Height;
            }
        }

        /// <summary>
        /// Reads the provider's integer format directly as a PixelFormat value, and writes it back
        /// the same way, with no mapping in between.
        /// </summary>
        public System.Drawing.Imaging.PixelFormat NominalPixelFormat
        {
            get
            {
                return (System.Drawing.Imaging.PixelFormat)this.NominalFormat;
            }
            set
            {
                this.NominalFormat = (int)value;
            }
        }

        /// <summary>
        /// Disposes the wrapped provider when one is present.
        /// </summary>
        public void Dispose()
        {
            if (Provider != null)
            {
                Provider.Dispose();
            }
        }

        public int FrameCount
        {
            get
            {
                return this.Provider.FrameCount;
            }
        }

        public int FrameNumber
        {
            get
            {
                return this.Provider.FrameNumber;
            }
            set
            {
                this.Provider.FrameNumber = value;
            }
        }

        public int FrameRate
        {
            get
            {
                return this.Provider.FrameRate;
            }
        }

        public IImageValue MakeImageValue()
        {
            return this.Provider.MakeImageValue();
        }

        public int NominalFormat
        {
            get
            {
                return this.Provider.NominalFormat;
            }
            set
            {
                this.Provider.NominalFormat = value;
            }
        }

        public int NominalHeight
        {
            get
            {
                return this.Provider.NominalHeight;
            }
            set
            {
                this.Provider.NominalHeight = value;
            }
        }
    
        public int NominalWidth
        {
            get
            {
                return this.Provider.NominalWidth;
            }
            set
            {
                this.Provider.NominalWidth = value;
            }
        }

        public int ThumbFrameNumber
        {
            get
            {
                return this.Provider.ThumbFrameNumber;
            }
        }
    }
}
