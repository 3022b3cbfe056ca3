/*
 * Memoizes images loaded through a WindowManager by file name and keeps an estimate of their
 * memory size; once the estimate exceeds the limit, the next cache miss empties the whole cache
 * before loading. LoadImage and Loadable both answer from the cache first and fall back to the
 * window manager, logging any exception and reporting failure instead of throwing.
 */
namespace melveLia.Heroglyph.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class ImageCache : IDisposable
    {
        private WindowManager mWM;
        private Dictionary<string, Image> mCache;
        /// <summary>
        /// 200 MiB ceiling for the estimate held in CachedMemSize.
        /// </summary>
        private const long MaxMemSize = 209715200;
        /// <summary>
        /// Estimated at four bytes per pixel; for example, a 1000 by 500 image adds 2,000,000.
        /// </summary>
        private long CachedMemSize;

        public ImageCache(WindowManager wm)
        {
            this.mWM = wm;
            this.mCache = new Dictionary<string, Image>();
        }

        /// <summary>
        /// After this mWM is null, so LoadImage returns null and Loadable returns false.
        /// </summary>
        public void Dispose()
        {
            this.mCache.Clear();
            this.mWM = null;
        }

        public void Clear()
        {
            this.mCache.Clear();
            this.CachedMemSize = 0;
        }

        /// <summary>
        /// Null or empty names return null without touching the cache. The limit check runs before
        /// loading, so the cache can exceed the limit by the newest image. A load that yields null
        /// is not cached and is retried on the next call.
        /// </summary>
        public Image LoadImage(string fileName)
        {
            if (this.mWM == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (this.mCache.ContainsKey(fileName))
            {
                return this.mCache[fileName];
            }
            Image image = null;
            try
            {
                if (this.CachedMemSize > MaxMemSize)
                {
                    this.Clear();
                }
                image = this.mWM.LoadImage(fileName);
                if (image != null)
                {
                    this.mCache.Add(fileName, image);
                    this.CachedMemSize += (image.Width * image.Height) * 4;
                }
            }
            catch (Exception exception)
            {
                melveLia.UI.Protocol.WriteException(exception);
                image = null;
            }
            return image;
        }

        /// <summary>
        /// A name already in the cache counts as loadable without asking the window manager.
        /// </summary>
        public bool Loadable(string fileName)
        {
            if (this.mWM == null)
            {
                return false;
            }
            if (this.mCache.ContainsKey(fileName))
            {
                return true;
            }
            try
            {
                return LoadableImage.IsFileLoadable(this.mWM, fileName);
            }
            catch (Exception exception)
            {
                melveLia.UI.Protocol.WriteException(exception);
            }
            return false;
        }
    }
}
