/*
 * Serves thumbnails of video wall grids as an image list. The base class reads Count and images by
 * index. Each image is rendered on first request by drawing the grid's cells into a bitmap of the
 * current image size, and is then cached for that grid object. Replacing Grids or changing the
 * image size empties the cache. LoadImage subscribers are handed to the drawing call whenever a
 * thumbnail is rendered.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using melveLia.UI.Picture;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI.Controls;

namespace melveLia.UI.Video {
    public class VideoWallGridImageList : KryptonBaseImageList {
        System.ComponentModel.IContainer components;
        private System.EventHandler<ImageLoadEventArgs> mLoadImageHandler;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        #region Fields
        ColorDepth mColorDepth = ColorDepth.Depth24Bit;
        Size mImageSize = new Size(80, 80);
        VideoWallGridCollection mGrids = new VideoWallGridCollection();
        #endregion

        #region Constructors and Destructor

        public VideoWallGridImageList() {
            InitializeComponent();
            Disposed += new EventHandler(VideoWallGridImageList_Disposed);
        }

        public VideoWallGridImageList(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            Disposed += new EventHandler(VideoWallGridImageList_Disposed);
        }

        /// <summary>
        /// Unsubscribes itself, then drops the cached images, the grids and all LoadImage
        /// subscribers.
        /// </summary>
        void VideoWallGridImageList_Disposed(object sender, EventArgs e) {
            Disposed -= VideoWallGridImageList_Disposed;
            FlushImageCache();
            mGrids.Clear();
            mLoadImageHandler = null;
        }
        #endregion

        /// <summary>
        /// Synchronized accessors lock on this instance while combining delegates, so concurrent
        /// subscriptions are not lost.
        /// </summary>
        public event EventHandler<ImageLoadEventArgs> LoadImage {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mLoadImageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mLoadImageHandler -= value; }
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VideoWallGridCollection Grids {
            [DebuggerStepThrough]
            get { return mGrids; }
            // Null is replaced by an empty collection, so Grids never returns null. The cache is
            // flushed even when the same collection is assigned again, so reassigning it forces
            // thumbnails to be rendered again.
            set {
                if (value != mGrids) {
                    if (value == null) mGrids = new VideoWallGridCollection();
                    else mGrids = value;
                }
                FlushImageCache();
                OnImageChanged(EventArgs.Empty);
            }
        }

        [Browsable(true)]
        public Size ImageSize {
            [DebuggerStepThrough]
            get { return base.ImageSize; }
            set { base.ImageSize = value; }
        }

        protected override int Count {
            [DebuggerStepThrough]
            get { return Grids.Count; }
        }
        #endregion 

        #region Methodes

        /// <summary>
        /// Keyed by grid reference, because VideoWallGrid declares only a static Equals. Changes to
        /// a cached grid's cells do not show until the cache is flushed.
        /// </summary>
        Dictionary<VideoWallGrid, Image> ImageCache = new Dictionary<VideoWallGrid, Image>();

        private void FlushImageCache() {
            ImageCache.Clear();
        }
        
        /// <summary>
        /// The using block disposes only the Graphics. The bitmap is returned and then held by the
        /// cache.
        /// </summary>
        private Image RenderImage(VideoWallGrid grid) {
            Bitmap result = new Bitmap(mImageSize.Width, mImageSize.Height);
            using (Graphics g = Graphics.FromImage(result)) {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                VideoWallControl.DrawGridCells(grid.Cells, null, grid.MaskFileNames, g, new Rectangle(new Point(0, 0), mImageSize), mLoadImageHandler, null);
            }
            return result;
        }

        /// <summary>
        /// On a cache miss the grid is rendered and stored, so later reads for the same grid return
        /// the same Image instance.
        /// </summary>
        protected override Image this[int index] {
            get {
                VideoWallGrid grid = Grids[index];
                if (grid == null) throw new ArgumentOutOfRangeException("index", "no Grid at index");
                if(ImageCache.ContainsKey(grid)) {
                    return ImageCache[grid];
                }
                Image result = RenderImage(grid);
                ImageCache.Add(grid, result);
                return result;
            }
            // Images can only come from grids, so assigning one is rejected.
            set {
                throw new NotSupportedException();
            }
        }
        
        protected override Size GetCoreImageSize() {
            return mImageSize;
        }

        protected override void SetCoreColorDepth(ColorDepth colorDepth) {
            mColorDepth = colorDepth;
        }

        /// <summary>
        /// The cache is flushed before the new size is stored, so every later read renders at the
        /// new size.
        /// </summary>
        protected override void SetCoreImageSize(Size size) {
            FlushImageCache();
            mImageSize = size;
            OnFormatChanged(EventArgs.Empty);
        }

        protected override ColorDepth GetCoreColorDepth() {
            return mColorDepth;
        }
        
        #endregion
    }
}
