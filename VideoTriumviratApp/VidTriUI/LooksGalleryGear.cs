using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla;
using melveLia.VidTriService;

namespace melveLia.VidTriUI
{
    /// <summary>
    /// Fills a ribbon gallery with the service's looks, one picture with its name each; the look
    /// chosen sets the caret clip's colour filter parameters.
    /// </summary>
    public class LooksGalleryGear : Component, ISupportInitialize
    {
        private KryptonRibbonGroupGallery mRibbonGroupGallery;
        private ImageList mImageList = new ImageList();

        public LooksGalleryGear(IContainer container)
        {
            // Adding itself to the container ties this component's disposal to the container's.
            container.Add(this);
            // The image size must match the 48 by 32 bitmaps drawn in EndInit, or the list would
            // rescale them.
            mImageList.ImageSize = new Size(48, 32);
            mImageList.ColorDepth = ColorDepth.Depth24Bit;
        }

        public VidTriMediaServiceComponent Service { get; set; }

        public KryptonTrackingController TrackingController { get; set; }

        public KryptonRibbonGroupGallery RibbonGroupGallery
        {
            get { return mRibbonGroupGallery; }
            set
            {
                // The handler is unhooked from the old gallery first, so a replaced gallery no
                // longer writes filter values.
                if (mRibbonGroupGallery != null)
                    mRibbonGroupGallery.Gallery.SelectedIndexChanged -= Gallery_SelectedIndexChanged;
                mRibbonGroupGallery = value;
                if (mRibbonGroupGallery != null)
                    mRibbonGroupGallery.Gallery.SelectedIndexChanged += Gallery_SelectedIndexChanged;
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            // Nothing is built until both the service and the gallery are set. EndInit runs after
            // the designer has assigned all properties.
            if (Service == null || mRibbonGroupGallery == null)
                return;
            // Cleared so that a second EndInit does not add duplicates. Image i then belongs to
            // Looks[i], which the selection handler relies on.
            mImageList.Images.Clear();
            foreach (VidTriLook look in Service.Looks)
            {
                Bitmap bitmap = new Bitmap(48, 32);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.DimGray);
                    // The name is drawn at a fixed spot, so text longer than the 48-pixel bitmap
                    // is cut off.
                    g.DrawString(look.Name, SystemFonts.DefaultFont, Brushes.WhiteSmoke, 2, 8);
                }
                mImageList.Images.Add(bitmap);
            }
            mRibbonGroupGallery.TrackingController = TrackingController;
            mRibbonGroupGallery.ImageList = mImageList;
        }

        /// <summary>
        /// The look at the chosen index becomes the caret clip's filter parameters.
        /// </summary>
        private void Gallery_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = mRibbonGroupGallery.SelectedIndex;
            // An index of -1 means nothing is selected. The upper bound guards against a look list
            // that is shorter than the gallery's images.
            if (Service == null || Service.FilterCBSUnit == null || index < 0 || index >= Service.Looks.Count)
                return;
            VidTriLook look = Service.Looks[index];
            float[] values = SdkUnitStandIn.From(Service.FilterCBSUnit.Pointer).FilterCBS;
            // Only these four slots, indexed by ParameterType, are overwritten. Other entries of
            // the array keep their values.
            values[(int)FilterCBSSliderControl.ParameterType.Contrast] = look.Contrast;
            values[(int)FilterCBSSliderControl.ParameterType.Brightness] = look.Brightness;
            values[(int)FilterCBSSliderControl.ParameterType.Saturation] = look.Saturation;
            values[(int)FilterCBSSliderControl.ParameterType.WhiteBalance] = look.WhiteBalance;
            // Raised once after all four values are written, so listeners never see a half-applied
            // look.
            Service.OnFilterCBSParameterChanged(EventArgs.Empty);
        }
    }
}
