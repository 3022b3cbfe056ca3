/*
 * Shows one image from an image value provider, scaled down to fit the padded client area and
 * centred there, with optional timed playback. A KryptonSingleValueImageList holds the provider,
 * the current time and the decorators, and renders the frame. The rendered frame is cached in
 * BaseImage and rebuilt lazily during painting after a change of provider, time or client size, or
 * a playback stop, has cleared it. PlayStart runs a 50 ms timer whose ticks turn elapsed seconds
 * into a time for ShowFrameAtTime. ShowFrameAtTime clamps that time into the optional range and
 * repaints only when the time actually changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using melveLiaIntuiUiV1;

using melveLia.UI.Picture;

namespace melveLia.UI.Controls
{
    /// <summary>
    /// Control, das ein Bild darstellt.
    /// Wenn kein Provider zugewiesen ist, wird kein Bild geladen
    /// </summary>
    public class ImageViewControl : UserControl
    {
  
        /// <summary>
        /// Decorator set used only for the Loading style; the constructor adds LoadingDecor to it.
        /// </summary>
        private ImageDecoraterCollection LoadingDecoraters = new ImageDecoraterCollection();
        private ImageLoadingDecor LoadingDecor = new ImageLoadingDecor();
        /// <summary>
        /// Stores the playback range; a negative start or end means that bound is not set.
        /// </summary>
        private ImageTimeCursorDecor TimeCursorDecor = new ImageTimeCursorDecor();

        private bool mRenderImage = true;
        
       
        /// <summary>
        /// Wall-clock reference for playback: the seconds elapsed since it become the frame time,
        /// and it is reset whenever playback wraps around.
        /// </summary>
        private DateTime PlayStartTime;

        public enum ImageStyles { Normal, Loading };


        private ImageStyles mImageStyle;
        /// <summary>
        /// Cached rendered frame owned by this control; it is disposed when replaced or cleared.
        /// </summary>
        private Image mBaseImage;

        private IContainer components;
        private KryptonSingleValueImageList singleValueImageList;
        private Timer playTimer;
        
       
        public ImageViewControl()
        {
            InitializeComponent();
            // Double buffering together with painting only in WM_PAINT and redrawing on resize
            // avoids flicker when the image is rescaled.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);       
       
          

            Disposed += new EventHandler(ImageViewControl_Disposed);
            // Makes the loading decorator part of the set that PaintImage applies in the Loading
            // style.
            LoadingDecoraters.Add(LoadingDecor);

        }

        private void ImageViewControl_Disposed(object sender, EventArgs e)
        {
            Disposed -= new EventHandler(ImageViewControl_Disposed);
            // Detaches the provider from the image list when the control goes away.
            singleValueImageList.Provider = null;

        }


        /// <summary>
        /// Der Value Provider, der das Bild bereitstellt.
        /// </summary>
        public IImageValueProvider Provider
        {
            get { return singleValueImageList.Provider; }
            set
            {
                if (singleValueImageList.Provider != value)
                {
                    singleValueImageList.Provider = value;
                    // The cached frame belongs to the previous provider, so it is dropped and
                    // rebuilt on the next paint.
                    ClearBaseImage();
                    Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Collection von Decorierern, die ein Bild noch zusätzlich dekorieren
        /// </summary>        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageDecoraterCollection Decoraters
        {
            get { return singleValueImageList.Decoraters; }
        }
        
        [DefaultValue(typeof(ImageStyles), "Normal")]
        [Category("Behavior")]
        [Browsable(true)]
        public ImageStyles ImageStyle
        {
            get { return mImageStyle; }
            set
            {
                if (mImageStyle != value)
                {
                    mImageStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Das gerenderte Bild
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Image BaseImage 
        {
            get { return mBaseImage; }
            set
            {
                // Assigning the same instance does nothing, so the current image is never disposed
                // while still cached; any other assignment disposes the old image first.
                if (mBaseImage != value)
                {
                     if (mBaseImage != null) mBaseImage.Dispose();
                    mBaseImage = value;
                    
                }
            }

        }

        /// <summary>
        /// Die Positon auf dem x-Wert-Achse Des Animation, die im Bild gezeigt wird
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Time
        {
            get { return singleValueImageList.Time; }
            // Setting Time here neither clears the cache nor repaints; ShowFrameAtTime does both.
            set { singleValueImageList.Time = value;
            }
           
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public decimal Duration
        {
            // The playback loop in playTimer_Tick wraps around once elapsed time exceeds this
            // value.
            get { return singleValueImageList.PreferedDuration; }            
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public decimal RangeStartTime
        {
            get { return TimeCursorDecor.RangeStartTime; }
            set { TimeCursorDecor.RangeStartTime = value; }

        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public decimal  RangeEndTime
        {
            get { return TimeCursorDecor.RangeEndTime; }
            set { TimeCursorDecor.RangeEndTime = value; }

        }
       /// <summary>
        /// Soll das Bild gerendert werden? Oder soll das Control überhaupt nichts malen?
       /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("Behavior")]
        public bool RenderImage {
            get { return mRenderImage; }
            set
            {
                if (mRenderImage != value)
                {
                    mRenderImage = value;
                
                    // Switching rendering off does not repaint, so the last content stays visible
                    // until the next paint; from then on OnPaint draws nothing.
                    if (mRenderImage)
                    {
                        Invalidate();
                    }
                   
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Playing
        {
            get { return singleValueImageList.Animated; }
        }


        public void ClearRangeTime()
        {
            // -1 marks both bounds as unset; ShowFrameAtTime and the timer ignore negative bounds.
            RangeStartTime = new decimal(-1);
            RangeEndTime = new decimal(-1);
        }
        public void SetRangeTime(decimal start, decimal end)
        {
            RangeStartTime = start;
            RangeEndTime = end;

        }

        public void PlayStop()
        {
            // Stopping clears the cache and repaints, so the frame at the current time is rendered
            // again with animation off.
            singleValueImageList.Animated = false;            
            playTimer.Stop();
            ClearBaseImage();
            this.Invalidate();
        }

        public void PlayStart()
        {
            playTimer.Start();
            PlayStartTime = DateTime.Now;
            singleValueImageList.Animated = true;           
        }
        
        public void ShowFrameAtTime(decimal time)
        {
            // With range 2..5, a time of 7 becomes 5 and a time of 1 becomes 2; if start exceeds
            // end, the Min step runs last and the end bound wins.
            if (RangeStartTime >= 0) time = Math.Max(time, RangeStartTime);
            if (RangeEndTime >= 0) time = Math.Min(time, RangeEndTime);
            
            if (Time != time)
            {
                Time = time;
                ClearBaseImage();
                Invalidate();
            }
        }

        private void ClearBaseImage()
        {
            BaseImage = null;
        }

        private Image MakeBaseImage()
        {
            // Rendering is limited to the current client size, which is why a size change must
            // clear the cache.
            singleValueImageList.MaximalImageSize = ClientSize;
            return singleValueImageList.MakeImage();
        }

        private void PaintImage(Graphics g, Rectangle bounds)
        {
           
            // Padding berücksichtigen
            bounds.Width = bounds.Width - this.Padding.Horizontal;
            bounds.Height = bounds.Height - this.Padding.Vertical;
            bounds.X = bounds.X + this.Padding.Left;
            bounds.Y = bounds.Y + this.Padding.Top;

            // Die tatsächliche Größe des gerenderten Bildes bestimmen
            Size imageSize = singleValueImageList.ImageSize;
            // Shrinks the image to fit while keeping its aspect ratio, and never enlarges it.
            // Example: 800x600 into 400x400 gives height 400*600/800 = 300 and width 400. The
            // second check leaves that unchanged, and centring puts it 50 px down. Integer
            // division truncates.
            int width = imageSize.Width;
            int height = imageSize.Height;

                 if (width > bounds.Width)
                 {
                  height = bounds.Width * height / width;
                  width = bounds.Width;
                 }
                 if (height > bounds.Height)
                 {
             width = (bounds.Height * width) / height;
                  height = bounds.Height;
                 }


            // Centres the fitted rectangle inside the padded bounds.
            Rectangle imageBounds = new Rectangle(bounds.Left + (bounds.Width - width) / 2, bounds.Top + (bounds.Height - height) / 2, width, height);

            Image image = null;

            if (Provider != null)
            {
                // The frame is rendered lazily here after any step that cleared the cache.
                if (BaseImage == null)
                {
                    BaseImage = MakeBaseImage();
                }
                image = BaseImage;



                
                if (image != null)
                {
                    switch (ImageStyle)
                    {
                        case (ImageStyles.Loading):
                            // The Loading style draws a new image made from the cached frame plus
                            // the loading decorators; that temporary image is disposed after
                            // drawing.
                            Image img = Provide.MakeImage(image, image.Size, LoadingDecoraters);
                            image = img;
                            break;
                    }
                }
            }




            // Hintergrund des übrigen Bereichs füllen
            using (Brush brush1 = new HatchBrush(HatchStyle.Weave, Color.FromArgb(40, 40, 40)))
                g.FillRectangle(brush1, bounds);


            // Hintergrund schwarz
            using (Brush brush = new SolidBrush(Color.Black))
                g.FillRectangle(brush, imageBounds);
            // Bild zeichen
            if (image != null)
            {
                g.DrawImage(image, imageBounds);
                // Only a temporary decorated image is disposed; the cached BaseImage is kept for
                // the next paint.
                if (image != BaseImage) image.Dispose();
            }
            // Umrandung zeichnen
            using (Pen pen = new Pen(Color.FromArgb(40, 40, 40)))
            {
                // The border is drawn even without an image, outlining the black area.
                g.DrawRectangle(pen, imageBounds);
            }


        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            // The cache is cleared before the base handler runs, so any repaint it triggers
            // renders at the new size.
            ClearBaseImage();
            base.OnClientSizeChanged(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            
            if (RenderImage) PaintImage(e.Graphics, ClientRectangle);

        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            // Padding only moves and shrinks the drawing bounds; the cached frame stays because it
            // depends on client size, not padding.
            Invalidate();
            base.OnPaddingChanged(e);
        }
       

        private void playTimer_Tick(object sender, EventArgs e)
        {
            // In the Loading style ticks are ignored, but PlayStartTime keeps running, so the
            // frame jumps ahead when the style returns to Normal.
            if (ImageStyle == ImageStyles.Normal)
            {
                decimal time = (decimal)(DateTime.Now - PlayStartTime).TotalSeconds;
                // Wraps when a set range end or the duration is passed; && binds tighter than ||.
                // Example: duration 10, no range, 10.2 s elapsed gives time 0 and restarts the
                // clock; ShowFrameAtTime then raises 0 to any range start.
                if ((RangeEndTime >= 0) && (time > RangeEndTime) || time > Duration)
                {
                    time = 0;
                    PlayStartTime = DateTime.Now;
                }
                ShowFrameAtTime(time);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list and the timer are created inside components, so Dispose releases both;
        /// the 16000 sizes are initial values, and MaximalImageSize is replaced before each render.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.singleValueImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
            this.playTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // singleValueImageList
            // 
            this.singleValueImageList.Animated = false;
            this.singleValueImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.singleValueImageList.ImageSize = new System.Drawing.Size(16000, 16000);
            this.singleValueImageList.MaximalImageSize = new System.Drawing.Size(16000, 16000);
            this.singleValueImageList.Provider = null;
            this.singleValueImageList.Time = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // playTimer
            // 
            this.playTimer.Interval = 50;
            this.playTimer.Tick += new System.EventHandler(this.playTimer_Tick);
            // 
            // ImageViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ImageViewControl";
            this.ResumeLayout(false);
        }
        
    }
}
