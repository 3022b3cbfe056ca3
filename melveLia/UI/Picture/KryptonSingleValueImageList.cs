/*
 * Presents the single image from an IImageValueProvider as a Krypton image list. It has one entry
 * while a provider is set and none otherwise, and that entry is rendered each time it is read. The
 * image size is worked out lazily: assigning a provider or a maximal size only sets a dirty flag,
 * and the next GetCoreImageSize scales the provider's nominal size down to fit within the maximum.
 * MakeImage writes format, size and frame number into the provider and hands timing to the
 * decorators. It then has Provide.MakeImage compose the result and disposes the provider's value.
 * The list owns its provider unless DisposeProvider is false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using ComponentFactory.Krypton.Toolkit;

using melveLiaIntuiUiV1;

namespace melveLia.UI.Picture
{
    public class KryptonSingleValueImageList : KryptonBaseImageList
    {
        /// <summary>
        /// Null means the list is empty; Count, CanAnimate and MakeImage all branch on it.
        /// </summary>
        private IImageValueProvider mProvider = null;
        /// <summary>
        /// Decorators passed to Provide.MakeImage; each MakeImage call copies the animation timing
        /// into them first.
        /// </summary>
        private ImageDecoraterCollection mDecoraters = new ImageDecoraterCollection();

        // Core image properties
        private ColorDepth mColorDepth = ColorDepth.Depth32Bit;
        /// <summary>
        /// Sent to the provider as NominalFormat and kept in step with mColorDepth by
        /// UpdateColorFormat.
        /// </summary>
        private PixelFormat mPixelFormat = PixelFormat.Format32bppArgb;
        /// <summary>
        /// Result size. It is recomputed while mMustCalcResultImageSize is set, so a size set
        /// through SetCoreImageSize lasts only until the next recalculation.
        /// </summary>
        private Size mImageSize = new Size(320, 200);
        /// <summary>
        /// Provider's nominal size captured at assignment. It is kept after the provider is
        /// cleared, and MakeImage then uses it to bound the blank bitmap.
        /// </summary>
        private Size mProviderImageSize = new Size(320, 200);
        /// <summary>
        /// Unlimited by default, so without a maximum the provider's size is used unchanged.
        /// </summary>
        private Size mMaximalImageSize = new Size(int.MaxValue, int.MaxValue);

        /// <summary>
        /// Dirty flag checked by UpdateResultImageSize and cleared there before recomputing.
        /// </summary>
        private bool mMustCalcResultImageSize = true;
        private bool mDisposeProvider = true;

        /// <summary>
        /// The provider is set before the maximum so that its nominal size is already captured;
        /// both setters mark the size dirty.
        /// </summary>
        public KryptonSingleValueImageList(IImageValueProvider provider, Size maximalImageSize)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("ImageValueProvider");
            }
            this.Provider = provider;
            this.MaximalImageSize = maximalImageSize;
        }


        public KryptonSingleValueImageList(IImageValueProvider provider) :
            this(
                provider
                ,
                new Size(int.MaxValue, int.MaxValue)
            )
        {}

        /// <summary>
        /// Leaves the provider null, so Count is 0 until Provider is assigned.
        /// </summary>
        public KryptonSingleValueImageList() {}

        /// <summary>
        /// Adding the list to the container lets the container dispose it along with the form.
        /// </summary>
        public KryptonSingleValueImageList(IContainer container) : base()
        {
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the setter disposes the current provider when DisposeProvider is
                // true.
                this.Provider = null;
                this.mDecoraters.Clear();
            }
            base.Dispose(disposing);
        }

        [DefaultValue(true)]
        public bool DisposeProvider { get { return this.mDisposeProvider; } set { this.mDisposeProvider = value; } }

        public IImageValueProvider Provider
        {
            get { return this.mProvider; }
            set
            {
                // Reassigning the same instance neither disposes it nor re-reads its nominal size.
                if (this.mProvider != value)
                {
                    if (this.DisposeProvider && this.mProvider != null)
                    {
                        this.mProvider.Dispose();
                    }
                    this.mProvider = value;
                    if (this.mProvider != null)
                    {
                        // Read here only, because MakeImage later overwrites the provider's
                        // NominalWidth and NominalHeight with the result size.
                        this.mProviderImageSize
                            =
                            new Size(this.mProvider.NominalWidth, this.mProvider.NominalHeight);
                    }
                }
                // Set even when the provider is unchanged, but the recalculation then reuses the
                // stored provider size.
                this.mMustCalcResultImageSize = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageDecoraterCollection Decoraters { get { return this.mDecoraters; } }

        public Size MaximalImageSize
        {
            get
            {
                return this.mMaximalImageSize;
            }
            set
            {
                if (this.mMaximalImageSize != value)
                {
                    this.mMustCalcResultImageSize = true;
                    this.mMaximalImageSize = value;
                }
            }
        }

        // Gets a count of images available in the image list
        protected override int Count
        {
            get
            {
                if (this.mProvider != null)
                {
                    return 1;
                }
                return 0;
            }
        }

        // Can the image list support animation of images
        public override bool CanAnimate
        {
            get
            {
                // A provider with one frame is shown as a still image.
                return (this.mProvider != null) && (this.mProvider.FrameCount > 1);
            }
        }

        // Gets the recommended framerate of an animation sequence
        public override decimal PreferedFrameRate { get { return this.mProvider == null ? 1m : this.mProvider.FrameRate; } }

        public override decimal PreferedDuration
        {
            get
            {
                if (this.mProvider != null && this.mProvider.FrameRate > 0)
                {
                    // Length in seconds as frames divided by rate, e.g. 48 frames at 24 fps give
                    // 2. A rate of 0 or less returns 0 rather than dividing by zero.
                    return this.mProvider.FrameCount * 1m / this.mProvider.FrameRate;
                }
                return 0m;
            }
        }

        // Gets the core color depth setting of the image list
        protected override ColorDepth GetCoreColorDepth() { return this.mColorDepth; }

        // Gets the core image size setting of the image list
        protected override Size GetCoreImageSize()
        {
            // Recomputes only if the flag is set, so repeated calls cost nothing.
            this.UpdateResultImageSize();
            return this.mImageSize;
        }

        // Sets the core color depth setting of the image list
        protected override void SetCoreColorDepth(ColorDepth colorDepth)
        {
            this.mColorDepth = colorDepth;
            this.UpdateColorFormat();
        }

        // Sets the core image size setting of the image list
        protected override void SetCoreImageSize(Size size)
        {
            // Change the size of the images contains in the ImageList
            this.mImageSize = size;
        }

        // Gets an actual Image object from the specified index position
        protected override Image this[ int index ]
        {
            get
            {
                // The index is ignored; every read renders a new image from the provider.
                return this.MakeImage();
            }

            set
            {
                // Images come only from the provider, so they cannot be stored.
                throw new System.NotSupportedException();
            }
        }


        /// <summary>
        /// Shrinks the provider size to fit inside the maximum and never enlarges it. Width is
        /// checked first, then height, and each step truncates. For example, 640x400 within 320x320
        /// gives 320x200. 400x800 passes the width check, then height gives 400*320/800 = 160, so
        /// the result is 160x320.
        /// </summary>
        private void UpdateResultImageSize()
        {
            if (this.mMustCalcResultImageSize)
            {
                this.mMustCalcResultImageSize = false;

                if (this.mProvider == null)
                {
                    // Without a provider the maximum is used, which is int.MaxValue in both
                    // directions unless one was set.
                    this.mImageSize = this.mMaximalImageSize;
                }
                else
                {
                    this.mImageSize = this.mProviderImageSize;
                    if (this.mImageSize.Width > this.mMaximalImageSize.Width)
                    {
                        // The decimal arithmetic keeps Height times the maximal width from
                        // overflowing int before the division.
                        this.mImageSize.Height
                            =
                            (int)(
                                (decimal)this.mImageSize.Height
                                *
                                this.mMaximalImageSize.Width / (decimal)this.mImageSize.Width
                            );
                        this.mImageSize.Width = this.mMaximalImageSize.Width;
                    }
                    if (this.mImageSize.Height > this.mMaximalImageSize.Height)
                    {
                        this.mImageSize.Width
                            =
                            (int)(
                                (decimal)this.mImageSize.Width
                                *
                                this.mMaximalImageSize.Height / (decimal)this.mImageSize.Height
                            );
                        this.mImageSize.Height = this.mMaximalImageSize.Height;
                    }
                }
            }
        }

        private void UpdateColorFormat()
        {
            switch (this.mColorDepth)
            {
            case ColorDepth.Depth32Bit:
                this.mPixelFormat = PixelFormat.Format32bppArgb;
                break;
            // Any depth other than 32 bit uses an RGB format without an alpha channel.
            default:
                this.mPixelFormat = PixelFormat.Format32bppRgb;
                break;
            }
        }

        /// <summary>
        /// Without a provider a blank bitmap of the current image size, no larger than the last
        /// provider size (320x200 before any), is returned instead of null.
        /// </summary>
        public Image MakeImage()
        {
            Image img = null;
            IImageValue imgValue;

            if (this.mProvider == null)
            {
                return new Bitmap(Math.Min(this.ImageSize.Width, this.mProviderImageSize.Width), Math.Min(this.ImageSize.Height, this.mProviderImageSize.Height));
            }

            // These overwrite the provider's nominal values so that it renders at the list's
            // format and current size.
            this.mProvider.NominalFormat = (int)this.mPixelFormat;
            this.mProvider.NominalWidth = this.mImageSize.Width;
            this.mProvider.NominalHeight = this.mImageSize.Height;

            imgValue = null;
            decimal duration = 1;

            if (this.Animated)
            {
                int frameCount = this.mProvider.FrameCount;
                if (frameCount > 1)
                {
                    int frameRate = this.mProvider.FrameRate;
                    if (frameRate > 0)
                    {
                        // The frame is truncated Time*rate wrapped by the frame count, e.g. Time
                        // 2.5 at 24 fps with 10 frames gives 60 % 10 = 0. With a rate of 0 or
                        // less, FrameNumber is left unchanged.
                        long currentFrame = (long)(this.Time * frameRate);
                        currentFrame %= frameCount;
                        this.mProvider.FrameNumber = (int)currentFrame;
                        duration = frameCount * 1m / frameRate;
                    }
                }

            }
            else
            {
                // A still image shows the provider's thumbnail frame.
                this.mProvider.FrameNumber = this.mProvider.ThumbFrameNumber;
            }

            foreach (ImageDecorater deco in this.Decoraters)
            {
                deco.Animated = this.Animated;
                deco.Time = this.Time;
                // Duration is the whole sequence length when animating, otherwise 1.
                deco.Duration = duration;
            }

            // The finally block disposes the provider value even if composing throws, so the image
            // Provide.MakeImage returns must not depend on that value staying alive.
            try
            {
                // Get the value from the provider
                imgValue = this.mProvider.MakeImageValue();
                if (imgValue != null)
                {
                    img = Provide.MakeImage(imgValue, this.ImageSize, this.Decoraters);
                }
            }
            finally
            {
                if (imgValue != null)
                {
                    // We have to free the provider value
                    imgValue.Dispose();
                }
            }

            // Null when the provider produced no value.
            return img;
        }
    }
}
