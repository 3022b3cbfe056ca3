/*
 * Turns a PresetImageProvider into a Krypton image list. The indexer asks the provider to render
 * the image at an index, passing the current size, the base class's Animated and Time values, and
 * the keep-aspect flag. When the list is not animated, each rendered image is stored in a
 * per-index dictionary. Changing the size or colour depth empties that dictionary and raises
 * OnFormatChanged, so the images are rendered again in the new format. The list owns its provider:
 * disposing the list clears the cache and disposes the provider, and after that Count is 0.
 */
namespace melveLia.Heroglyph.UI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using ComponentFactory.Krypton.Toolkit;
    using melveLia.UI;
    using melveLia.UI.Picture;

    using melveLiaIntuiUiV1;



    public class PresetImageList : KryptonBaseImageList, System.IDisposable
        {
        /// <summary>
        /// Owned by this list. Dispose disposes it even when the caller passed it in, so a shared
        /// provider must not be handed to two lists.
        /// </summary>
        PresetImageProvider     ImageProvider;

        /// <summary>
        /// Besides answering CanAnimate, this turns caching off, because ImageCaching returns its
        /// negation and an animated image depends on Time.
        /// </summary>
        bool                    mCanAnim                = false;
        ColorDepth              mColorDepth             = ColorDepth.Depth32Bit;
        Size                    mSize                   = new Size(16, 16);
        bool                    mKeepAspect             = true;

        /// <summary>
        /// Maps list index to rendered image. It is read and filled under a lock in the indexer,
        /// and emptied whenever size or depth change, because stored images keep the old format.
        /// </summary>
        Dictionary<int, Image>		    ImageCache				        = new Dictionary<int, Image>();

        public PresetImageList( PresetImageProvider ip, bool animated )
            {
            ImageProvider   = ip;
            mCanAnim        = animated;
            }
        public PresetImageList( PresetImageProvider ip, Size imageSize, bool animated )
            {
            ImageProvider   = ip;
            mCanAnim        = animated;
            mSize           = imageSize;
            }
        /// <summary>
        /// Wraps a raw provider in a new PresetImageProvider. A null id leaves the ID list empty,
        /// so Count is 0.
        /// </summary>
        public PresetImageList( IImageProvider ip, string id, Size imageSize, bool animated )
            {
            ImageProvider   = new PresetImageProvider(ip);
            if(id != null)
                ImageProvider.AddID( id );
            mSize           = imageSize;
            mCanAnim        = animated;
            }
        /// <summary>
        /// Defaults to 320x200 and animated, which also means nothing is cached.
        /// </summary>
        public PresetImageList( IImageProvider ip, string id )
            : this(ip, id, new Size(320, 200), true)
            {
            }

        /// <summary>
        /// Explicit interface implementation, so it is only reached through an IDisposable
        /// reference.
        /// </summary>
        void System.IDisposable.Dispose()
            {
            ClearImageCache();
            if(ImageProvider != null)
                ImageProvider.Dispose();
            ImageProvider   = null;
            }
        public override bool CanAnimate
            {
            get { return mCanAnim; }
            }
        public override decimal PreferedDuration
            {
            get { return 600m; }
            }
        public override decimal PreferedFrameRate
            {
            get { return 12m; }
            }
        protected override int Count
            {
            get 
                {
                if(ImageProvider != null)
                    return ImageProvider.Count;
                return 0;
                }
            }

        protected override ColorDepth GetCoreColorDepth()
            {
            return mColorDepth;
            }
        protected override Size GetCoreImageSize()
            {
            return mSize;
            }
        protected override void SetCoreColorDepth(ColorDepth colorDepth)
            {
            mColorDepth = colorDepth;
            ClearImageCache();
            OnFormatChanged( EventArgs.Empty );
            }
        protected override void SetCoreImageSize(Size size)
            {
            mSize = size;
            ClearImageCache();
            OnFormatChanged( EventArgs.Empty );
            }

        /// <summary>
        /// Cache first, then render on a miss. For example, with a non-animated list, the first
        /// read of index 3 renders and stores the image, and the second read returns the same Image
        /// instance. After Dispose the provider is null, so a miss yields null.
        /// </summary>
        protected override Image this[int index] 
            {
            get 
                {
                Image 				image;
                lock(ImageCache)
                    {
                    image				= GetCachedImage( index );
                    if((image == null) && (ImageProvider != null))
                        {
                        image = ImageProvider.MakeImage(index, mSize, this.Animated, (float)Time, mKeepAspect);
                        if((image != null) && ImageCaching)
                            AddCache(index, image);
                        }
                    }
                return image;
                }
            set 
                {
                // Images come only from the provider, so assigning one is rejected.
                throw new NotSupportedException();
                }
            }

        void ClearImageCache()
            {
            ImageCache.Clear();
            }
        bool ImageCaching
            {
            get { return !mCanAnim;  }
            }
        Image GetCachedImage( int index )
            {
            if(ImageCache.ContainsKey( index ))
                return ImageCache[index];
            return null;
            }
        void AddCache(int index, Image image)
            {
            // Once the count exceeds 1000, the next add empties the dictionary. At 1001 entries,
            // adding a 1002nd leaves just that one.
            if(ImageCache.Count > 1000)
                { // cache entries too old -> remove all
                ImageCache.Clear();
                }
            // Dictionary.Add throws on a duplicate key. The indexer only adds after a miss, inside
            // the same lock.
            ImageCache.Add(index, image);
            }
        }
}
