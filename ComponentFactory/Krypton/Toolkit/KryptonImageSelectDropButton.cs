using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ComponentFactory.Krypton.Toolkit
{
    [DefaultEvent("SelectedImageChanged")]
    public class KryptonImageSelectDropButton : KryptonDropButton
    {
        #region Instance Fields

        private KryptonContextMenu mContextMenu;
        private KryptonContextMenuGroupedImageSelect mImageSelect;
        private Size mButtonImageSize = new Size(16, 16);
        private Image mUnselectedImage;
        private Image mBackgroundImage;

        #endregion

        #region Identity

        /// <summary>
        /// Initialize a new instance of the ImageSelectButton class.
        /// </summary>
        public KryptonImageSelectDropButton()
        {
            // Remove any text so popup arrow becomes centered
            base.Values.Text = null;
            // Text is cleared on both the base values and the control so that no caption takes
            // space next to the drop arrow.
            Text = null;

            // Use same orientation as drop arrow
            DropDownOrientation = VisualOrientation.Right;

            // Create the context menu we need
            mContextMenu = new KryptonContextMenu();

            // Create the image select object
            mImageSelect = new KryptonContextMenuGroupedImageSelect();
            // These three handlers forward events from the inner picker. Dispose removes them
            // before disposing the picker.
            mImageSelect.SelectedImageChanged += new EventHandler(OnInternalSelectedImageChanged);
            mImageSelect.SelectedGroupChanged += new EventHandler(OnInternalSelectedGroupChanged);
            mImageSelect.TrackingImage += new EventHandler<ImageSelectEventArgs>(OnInternalTrackingImage);

            // Add it as the only item in the menu
            mContextMenu.Items.Add(mImageSelect);

            // Use our custom context menu during a drop action
            KryptonContextMenu = mContextMenu;

            // Initialize button spec to not have a splitter
            Splitter = false;
        }

        /// <summary>
        /// Releases unmanaged and optionally managed resources
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mImageSelect != null)
                {
                    mImageSelect.SelectedImageChanged -= new EventHandler(OnInternalSelectedImageChanged);
                    mImageSelect.SelectedGroupChanged -= new EventHandler(OnInternalSelectedGroupChanged);
                    mImageSelect.TrackingImage -= new EventHandler<ImageSelectEventArgs>(OnInternalTrackingImage);
                    mImageSelect.Dispose();
                }

                if (mContextMenu != null)
                {
                    mContextMenu.Dispose();
                }

                // Clearing the menu reference makes any later CloseDropDownMenu call do nothing.
                KryptonContextMenu = null;

                // Setting the events to null drops all external subscribers so they are not kept
                // alive by this control.
                SelectedImageChanged = null;
                SelectedGroupChanged = null;
                TrackingImage = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Events

        public event EventHandler SelectedImageChanged;
        public event EventHandler SelectedGroupChanged;
        public event EventHandler<ImageSelectEventArgs> TrackingImage;


        #endregion

        #region Protected

        protected override void OnDropDown(ContextPositionMenuArgs e)
        {
            // Use base class behavior first
            base.OnDropDown(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            //  Base
            base.OnHandleCreated(e);

            // Update to a default state
            if (base.Values.Image == null)
            {
                // The button image is only generated here when none is set, so an image already
                // assigned before the handle existed is kept.
                Update();
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Generates a SelectedImageChanged event.
        /// </summary>
        /// <param name="e">An EventArgs containing the event data.</param>
        public virtual void OnSelectedImageChanged(EventArgs e) => SelectedImageChanged?.Invoke(this, e);

        /// <summary>
        /// Generates a SelectedGroupChanged event.
        /// </summary>
        /// <param name="e">An EventArgs containing the event data.</param>
        public virtual void OnSelectedGroupChanged(EventArgs e) => SelectedGroupChanged?.Invoke(this, e);

        public virtual void OnTrackingImage(ImageSelectEventArgs e) => TrackingImage?.Invoke(this, e);

        [Category("Images")]
        [Description("The index of the selected image.")]
        [DefaultValue(-1)]
        public int SelectedImageIndex
        {
            [DebuggerStepThrough]
            get { return mImageSelect.SelectedImageIndex; }
            set { mImageSelect.SelectedImageIndex = value; }
        }

        [Category("Data")]
        [Description("Collection of range-group items.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KryptonImageSelectRangeGroupCollection Groups
        {
            [DebuggerStepThrough]
            get { return mImageSelect.Groups; }
        }

        [Category("Images")]
        [Description("Collection of images for display and selection.")]
        [DefaultValue(null)]
        public ImageList ImageList
        {
            [DebuggerStepThrough]
            get { return mImageSelect.ImageList; }
            set { mImageSelect.ImageList = value; }
        }

        [Category("Images")]
        [Description("Collection of images for display and selection.")]
        [DefaultValue(null)]
        public IImageList KryptonImageList
        {
            [DebuggerStepThrough]
            get { return mImageSelect.KryptonImageList; }
            set { mImageSelect.KryptonImageList = value; }
        }

        [Category("Images")]
        [Description("Collection of images for display and selection.")]
        [DefaultValue(null)]
        public IImageList KryptonAnimImageList
        {
            [DebuggerStepThrough]
            get { return mImageSelect.KryptonAnimImageList; }
            set { mImageSelect.KryptonAnimImageList = value; }
        }


        [Category("Behavior")]
        public KryptonImageSelectRangeGroup SelectedGroup
        {
            [DebuggerStepThrough]
            get { return mImageSelect.SelectedGroup; }
            set { mImageSelect.SelectedGroup = value; }
        }
        [Category("Behavior")]
        [Description("The index of the selected group.")]
        [DefaultValue(-1)]
        public int SelectedGroupIndex
        {
            [DebuggerStepThrough]
            get { return mImageSelect.SelectedGroupIndex; }
            set { mImageSelect.SelectedGroupIndex = value; }
        }

        [Category("Behavior")]
        [DefaultValue(null)]
        public KryptonTrackingController TrackingController
        {
            [DebuggerStepThrough]
            get { return mImageSelect.TrackingController; }
            set { mImageSelect.TrackingController = value; }
        }
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ShowImageToopTips
        {
            [DebuggerStepThrough]
            get { return mImageSelect.ShowToolTip; }
            set { mImageSelect.ShowToolTip = value; }
        }

        [Category("Behavior")]
        [Description("Number of items to place on each display line.")]
        [DefaultValue(5)]
        public int LineItems
        {
            [DebuggerStepThrough]
            get { return mImageSelect.LineItems; }
            set { mImageSelect.LineItems = value; }
        }

        [Category("Images")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public KryptonContextMenuGroupedImageSelect ImageSelect
        {
            [DebuggerStepThrough]
            get { return mImageSelect; }
        }

        [Category("Behavior")]
        public Image RootImage
        {
            [DebuggerStepThrough]
            get { return mImageSelect.RootImage; }
            set { mImageSelect.RootImage = value; }
        }

        [Category("Behavior")]
        public string RootText
        {
            [DebuggerStepThrough]
            get { return mImageSelect.RootText; }
            set { mImageSelect.RootText = value; }
        }

        [Category("Behavior")]
        [Description("Button style used for drawing each bread crumb.")]
        [DefaultValue(typeof(ButtonStyle), "ButtonStyle.BreadCrumb")]
        public ButtonStyle CrumbButtonStyle
        {
            // The crumb style is read from the picker's BreakCrumb object.
            [DebuggerStepThrough]
            get { return mImageSelect.BreakCrumb.CrumbButtonStyle; }
            set { mImageSelect.BreakCrumb.CrumbButtonStyle = value; }
        }

        [Category("Images")]
        [DefaultValue(typeof(Size), "16;16")]
        public Size ButtonImageSize
        {
            [DebuggerStepThrough]
            get { return mButtonImageSize; }

            set
            {
                if (mButtonImageSize != value)
                {
                    mButtonImageSize = value;
                    // Every size change rebuilds the displayed image. Setting the same size does
                    // nothing.
                    Update();
                }
            }
        }
        /// <summary>
        /// The size is serialized only when it differs from the 16x16 default.
        /// </summary>
        private bool ShouldSerializeButtonImageSize()
        {
            return ((mButtonImageSize.Width != 16) ||
                    (mButtonImageSize.Height != 16));
        }

        [Category("Images")]
        [Browsable(true)]
        public Image UnselectedImage
        {
            [DebuggerStepThrough]
            get { return mUnselectedImage; }

            set
            {
                if (mUnselectedImage != value)
                {
                    mUnselectedImage = value;
                    // The image is rebuilt only when a different reference is assigned. Changes
                    // made inside the same Image object are not picked up.
                    Update();
                }
            }
        }

        [Category("Images")]
        [Browsable(true)]
        public Image BackgroundImage
        {
            [DebuggerStepThrough]
            get { return mBackgroundImage; }

            set
            {
                if (mBackgroundImage != value)
                {
                    mBackgroundImage = value;
                    // Setting BackgroundImage to null makes the checkerboard come back.
                    Update();
                }
            }
        }

        [Category("Images")]
        public Image SelectedImage
        {
            [DebuggerStepThrough]
            get { return mImageSelect.SelectedImage; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ButtonValues Values
        {
            // This always returns null and is hidden from the designer. Code in this class reaches
            // the button values through base.Values instead.
            [DebuggerStepThrough]
            get { return null; }
        }

        /// <summary>
        /// Builds a checkerboard sized to ButtonImageSize from two palette colours. A new bitmap is
        /// created on every call.
        /// </summary>
        private Image MakeBackgroundImage()
        {
            // Create a new bitmap with defined size of button image
            Bitmap bgImage = new Bitmap(ButtonImageSize.Width, ButtonImageSize.Height);

            // Need a Graphics instance to draw with onto the provided bitmap
            using (Graphics g = Graphics.FromImage(bgImage))
            {
                // Get palette chessboard colors
                Color color1 = Redirector.GetBackColor1(PaletteBackStyle.PanelAlternate, PaletteState.Normal);
                // The two colours come from different palette back styles so the checker squares
                // stay distinct under the active palette.
                Color color2 = Redirector.GetBackColor1(PaletteBackStyle.PanelClient, PaletteState.Normal);

                Rectangle bgRect = new Rectangle(0, 0, bgImage.Width, bgImage.Height);

                // Create chesboard background image
                using (Brush checkerBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, color1, color2))
                {
                    g.FillRectangle(checkerBrush, bgRect); // fill the entire background
                }
            }

            // Return the background image as starting point
            return bgImage;
        }

        private Image ConvertButtonImage(Image bgImage, Image srcImage)
        {

            // With no source image and a null background, this reference is returned unchanged, so
            // the result is null.
            Image inImage = bgImage;

            // If source image is valid
            if (srcImage != null)
            {
                // Create a new bitmap with the provided size, leaving a margin for the border
                int cornerWidth = 2;
                Bitmap outImage = new Bitmap(ButtonImageSize.Width, ButtonImageSize.Height);
                Rectangle outRect = new Rectangle(0, 0, outImage.Width, outImage.Height);

                // Get the source image sizing settings
                int srcWidth = srcImage.Width;
                int srcHeight = srcImage.Height;

                // Find how to scale the source to the minimum dimension to required size
                float scaleWidth = (float)(ButtonImageSize.Width - (cornerWidth * 2)) / (float)srcWidth;

                // Apply initial width scaling.
                srcWidth = ButtonImageSize.Width - (cornerWidth * 2);
                srcHeight = (int)(srcHeight * scaleWidth);

                // If height is still out of bounds
                if (srcHeight > (ButtonImageSize.Height - (cornerWidth * 2)))
                {
                    // Scale to minimize the height dimension
                    float scaleHeight = (float)(ButtonImageSize.Height - (cornerWidth * 2)) / (float)srcHeight;
                    srcHeight = ButtonImageSize.Height - (cornerWidth * 2);
                    srcWidth = (int)(srcWidth * scaleHeight);
                }

                // Calculate the destination rectangle which maintains the required aspect!
                Rectangle destRect = new Rectangle(cornerWidth + ((outImage.Width - srcWidth) / 2),
                                                   cornerWidth + ((outImage.Height - srcHeight) / 2),
                                                   srcWidth - cornerWidth - cornerWidth,
                                                   srcHeight - cornerWidth - cornerWidth);

                // Need a Graphics instance to draw with onto the provided bitmap
                using (Graphics g = Graphics.FromImage(outImage))
                {
                    // Draw using high quality settings
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    // The background is drawn first so the source image paints over it. The border
                    // is drawn last so it stays on top of both.
                    if (bgImage != null)
                    {
                        // Draw the background ready for source image to overdraw it
                        g.DrawImage(bgImage, outRect);

                        // Draw the source image within new destination rectangle
                        g.DrawImage(srcImage, destRect);
                    }
                    else
                    {
                        // With no background the bitmap keeps its transparent pixels, so the
                        // source image shows against whatever lies behind the button.
                        g.FillRectangle(Brushes.Transparent, outRect);

                        // Draw the source image within new destination rectangle
                        g.DrawImage(srcImage, destRect);
                    }

                    // Draw border around result
                    DrawImageBorder(g, outRect);
                }

                // Define the resulting output image
                inImage = outImage;
            }
            else
            {
                // With no source image, only the background plus a border is produced. The
                // background is stretched to the full button image size.
                if (bgImage != null)
                {
                    // Create a new bitmap with the provided size
                    Bitmap outImage = new Bitmap(ButtonImageSize.Width, ButtonImageSize.Height);
                    Rectangle outRect = new Rectangle(0, 0, outImage.Width, outImage.Height);

                    // Need a Graphics instance to draw with onto the provided bitmap
                    using (Graphics g = Graphics.FromImage(outImage))
                    {
                        // Draw using high quality settings
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        if (bgImage != null)
                        {
                            // Draw the background ready for source image to overdraw it
                            g.DrawImage(bgImage, outRect);
                        }
                        else
                        {
                            g.FillRectangle(Brushes.Transparent, outRect);
                        }

                        // Draw border around result
                        DrawImageBorder(g, outRect);
                    }

                    // Define the resulting output image
                    inImage = outImage;
                }
            }

            // Return the resulting image
            return inImage;
        }

        /// <summary>
        /// Draws a one-pixel border in the palette's alternate button border colour along the outer
        /// edge of the image.
        /// </summary>
        private void DrawImageBorder(Graphics g, Rectangle bounds)
        {
            // Get the required border colors
            Color borderPen = Redirector.GetBorderColor1(PaletteBorderStyle.ButtonAlternate,
                                                                       PaletteState.Normal);

            // Draw border around image area
            bounds.Width -= 1;
            // Width and height are reduced by one because DrawRectangle paints one pixel beyond
            // the right and bottom edges. Without this, those edges would fall outside a bitmap of
            // exactly bounds size.
            bounds.Height -= 1;
            using (Pen pen = new Pen(borderPen))
            {
                g.DrawRectangle(pen, bounds);
            }
        }

        private Image ButtonImage()
        {
            // Each call builds a new bitmap whenever a source or background is present, so every
            // Update assigns a fresh image to the button.
            Image ret;

            // If no image selected
            if (SelectedImage == null)
            {
                // Do we have a default 'unselected' image?
                ret = UnselectedImage;
                if (ret == null)
                {
                    // With nothing selected and no unselected image, the button shows the
                    // background alone, which is the palette checkerboard unless BackgroundImage
                    // is set.
                    ret = ConvertButtonImage(BackgroundImage == null ? MakeBackgroundImage() : BackgroundImage, null);
                }
                else
                {
                    // The unselected image is passed in the background slot. It is therefore
                    // stretched to fill the whole button image and bordered, not fitted to its
                    // aspect ratio.
                    ret = ConvertButtonImage(ret, null);
                }
            }
            else
            {
                // The selected image is always shown over a background, falling back to the
                // generated checkerboard when BackgroundImage is null.
                ret = ConvertButtonImage(BackgroundImage == null ? MakeBackgroundImage() : BackgroundImage, SelectedImage);
            }

            return ret;
        }
        #endregion

        #region Public

        /// <summary>
        /// Update the button image to match the selected image index.
        /// </summary>
        public void Update() => base.Values.Image = ButtonImage();

        /// <summary>
        /// Explicitly close the drop down menu.
        /// </summary>
        public void CloseDropDownMenu()
        {
            // Calling this is allowed at any time, including after Dispose, because of the null
            // check.
            if (KryptonContextMenu != null)
            {
                KryptonContextMenu.Close();
            }
        }
        #endregion

        #region Protected

        /// <summary>
        /// Called when the button has lost focus.
        /// </summary>
        /// <param name="e">An EventArgs containing the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            // Do calculations
            base.OnLostFocus(e);

            // Unless we are losing focus to our own drop down menu we should remove the drop down menu
            IntPtr hwndFocus = PI.GetFocus();
            // When focus moves to another control here, including the drop-down menu window, the
            // menu is left open.
            Control ctrlFocus = Control.FromHandle(hwndFocus);
            if (ctrlFocus == null)
            {
                CloseDropDownMenu();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Going invisible requires the removal of the drop down menu
            if (!Visible)
            {
                CloseDropDownMenu();
            }

            // Let base class perform normal reactions
            base.OnVisibleChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Going disabled requires the removal of the drop down menu
            if (!Enabled)
            {
                CloseDropDownMenu();
            }

            // Let base class perform normal reactions
            base.OnEnabledChanged(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The menu is closed before the handle goes away, so it is not left open on a button
            // that no longer has a window.
            CloseDropDownMenu();
            base.OnHandleDestroyed(e);
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The button image is refreshed before subscribers are told, so handlers that read the
        /// button see the new image.
        /// </summary>
        private void OnInternalSelectedImageChanged(object sender, EventArgs e)
        {
            // Change the displayed image
            Update();

            // Tell everyone else about this change
            OnSelectedImageChanged(e);
        }

        private void OnInternalSelectedGroupChanged(object sender, EventArgs e) => OnSelectedGroupChanged(e);

        private void OnInternalTrackingImage(object sender, ImageSelectEventArgs e) => OnTrackingImage(e);

        #endregion
    }
}
