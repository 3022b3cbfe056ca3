/*
 * Keeps an ordered list of string IDs and turns an index or an ID into an Image through a wrapped
 * IImageProvider. MakeImage maps the index to an ID. MakeItem gets an IImageValueProvider for that
 * ID, either from a per-ID cache when Caching is on, or freshly created and disposed after use.
 * MakeItemImage then sets the nominal size, picks an animation frame from the time, builds an
 * image value and scales it to the requested size. Exceptions are logged through Protocol and a
 * null result is replaced by an error image naming the ID. Dispose releases the wrapped provider
 * and the cached value providers, and empties the ID list.
 */
namespace melveLia.Heroglyph.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using melveLia.UI;
    using melveLia.UI.Picture;

    using melveLiaIntuiUiV1;



    public class PresetImageProvider : System.IDisposable
        {
        /// <summary>
        /// Owned and disposed here. Once it is null, MakeItem returns the "No imageValueProvider"
        /// error image.
        /// </summary>
        IImageProvider 			mImageProvider;
        public PresetImageProvider( IImageProvider ip )
            {
            this.mImageProvider	    = ip;
            }

        public void Dispose()
            {
            if(mImageProvider != null)
                {
                mImageProvider.Dispose();
                mImageProvider = null;
                }
            ClearCache();
            Items.Clear();
            }

        #region ----------------  Item Array ----------------

        /// <summary>
        /// A position in this list is the image-list index. Duplicate IDs are allowed, and
        /// IndexOfID finds the first one.
        /// </summary>
        List<string>		        Items   = new List<string>();

        public int Count
            {
            get { return Items.Count; }
            }

        #endregion

        #region ---------------- Caching ---------------

        /// <summary>
        /// Off by default. When on, value providers stay alive per ID until ClearCache or Dispose,
        /// and they are shared across calls with different sizes and times.
        /// </summary>
        bool						        mCaching 				= false;
        Dictionary<string, IImageValueProvider>	ImageValueProviderCache	= new Dictionary<string, IImageValueProvider>();
        public bool Caching
            {
            get{ return mCaching; }
            set{ mCaching = value; }
            }
        /// <summary>
        /// Each cached provider is disposed before the dictionary is cleared, so none obtained
        /// earlier may be used afterwards.
        /// </summary>
        public void ClearCache()
            {
            foreach(IImageValueProvider p in ImageValueProviderCache.Values)
                p.Dispose();
            ImageValueProviderCache.Clear();
            }
        /// <summary>
        /// Returns the cached provider or creates and caches one. A null result is not cached, so
        /// an unknown ID is looked up again on every call. A null id makes ContainsKey throw, which
        /// MakeItem turns into an error image.
        /// </summary>
        IImageValueProvider GetCachedImageValueProviderFromName( string id )
            {
            if(ImageValueProviderCache.ContainsKey(id))
                return ImageValueProviderCache[id];
            IImageValueProvider			p	= mImageProvider.ImageValueProviderFromName(id);
            if(p != null)
                {
                // If an entry for this id appeared during the lookup, the new provider is disposed
                // and the existing one kept, so each id maps to a single cached provider.
                if(ImageValueProviderCache.ContainsKey(id))
                    {
                    Protocol.PrintWarn("Image-Cache Collision at id {0}", id);
					p.Dispose();
                    p = ImageValueProviderCache[id];
                    }
                else
                    ImageValueProviderCache.Add(id, p);
                }
            return p;
            }

        #endregion

        #region ---------------- list of ids ---------------

        public void AddID( string id )
            {
            Items.Add( id );
            }
        public int IndexOfID( string id )
            {
            // Null or empty returns -1 without searching.
            if(String.IsNullOrEmpty(id))
                return -1;
            return Items.IndexOf(id);
            }
        public string IDAtIndex( int index )
            {
            // An out-of-range index yields String.Empty, which MakeItem still passes to the
            // provider as an ID.
            if((index < 0) || (index >= Items.Count))
                return String.Empty;
            return Items[index];
            }

        #endregion

        #region ---------------- make image ---------------

        /// <summary>
        /// Despite its name, id is a list index here.
        /// </summary>
        public Image MakeImage( int id, Size imageSize, bool animated, float time, bool keepAspect )
            {
            return MakeItem( IDAtIndex(id), imageSize, animated, time, keepAspect );
            }

        public Image MakeItem( string id, Size imageSize, bool animated, float time, bool keepAspect )
            {
            IImageValueProvider			imageValueProvider	= null;
            Image 				image				= null;
            if(mImageProvider == null)
                return Provide.MakeErrorImage( imageSize, "No imageValueProvider");
            try
                {
                if(Caching)
                    {
                    imageValueProvider		= GetCachedImageValueProviderFromName(id);
                    image					= MakeItemImage(imageValueProvider, imageSize, animated, time, keepAspect);
                    }
                else
                    {
                    // The inner finally disposes an uncached provider even if rendering throws.
                    // Cached providers are left alone because the cache owns them.
                    try
                        {
                        imageValueProvider	= mImageProvider.ImageValueProviderFromName(id);
                        image				= MakeItemImage(imageValueProvider, imageSize, animated, time, keepAspect);
                        }
                    finally
                        {
                        if(imageValueProvider != null)
                            imageValueProvider.Dispose();
                        }
                    }
                }
            catch(Exception ex)
                {
                Protocol.WriteException(ex);
                }
            // For example, id "a.png" gives the text Can't load and then "a.png" in quotes on the
            // next line.
            if(image == null)
                image	= Provide.MakeErrorImage(imageSize, String.Format("Can't load\n\"{0}\"", id));
            return image;
            }
        Image MakeItemImage( IImageValueProvider imageValueProvider, Size imageSize, bool animated, float time, bool keepAspect )
            {
            Image				image				= null;
            IImageValue			imageValue			= null;
            if(imageValueProvider == null)
                return null;
            // Set on every call because a cached provider may last have been used at a different
            // size.
            imageValueProvider.NominalWidth			= imageSize.Width;
            imageValueProvider.NominalHeight		= imageSize.Height;
            if(animated)
                {
                int				frameCount			= imageValueProvider.FrameCount;
                if(frameCount > 1)
                    {
                    int			frameRate			= imageValueProvider.FrameRate;
                    if(frameRate > 0)
                        {
                        // The frame is floor(time × rate) mod frameCount. Time 2.5, rate 12 and 8
                        // frames give 30 % 8 = 6. If not animated, or if there is a single frame
                        // or a zero rate, FrameNumber is not touched, so a cached provider keeps
                        // its last frame.
                        long		frameNumber			= (long)(time * frameRate);
                        frameNumber					%= frameCount;
                        imageValueProvider.FrameNumber		= (int)frameNumber;
                        }
                    }
                }
            try
                {
                imageValue	= imageValueProvider.MakeImageValue();
                if(imageValue != null)
                    {
                    // keepAspect picks MakeZoomedImage, otherwise MakeImage, both scaled to
                    // imageSize.
                    if(keepAspect)
                        {
                        image	= Provide.MakeZoomedImage(imageValue, imageSize);
                        }
                    else
                        {
                        image	= Provide.MakeImage(imageValue, imageSize);
                        }
                    }
                }
            catch(Exception ex)
                {
                Protocol.WriteException(ex);
                }
            finally
                {
                // The image value is disposed whether or not conversion succeeded. Only the Image
                // built from it is returned.
                if(imageValue != null)
                    imageValue.Dispose();
                }
            return image;
            }

        #endregion
        }
}
