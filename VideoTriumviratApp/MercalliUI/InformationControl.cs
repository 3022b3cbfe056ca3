using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MercalliUI
{
    /// <summary>
    /// The video format, frame rate, field order and duration of the service's media, in the
    /// service's unit texts.
    /// </summary>
    public class InformationControl : UserControl, ISupportInitialize
    {
        private Label mLabel = new Label();
        private MercalliMediaServiceComponent mService;
        private MediaServiceComponent mMediaService;

        public InformationControl()
        {
            mLabel.Dock = DockStyle.Fill;
            mLabel.AutoSize = true;
            Controls.Add(mLabel);
        }

        public void BeginInit() { }

        public void EndInit()
        {
            // The media service is always looked up again through Service, so a new Service also
            // moves the MediaChanged subscription to its media service.
            MediaService = mService == null ? null : mService.MediaService;
        }

        /// <summary>
        /// This control shows no analysis time.
        /// </summary>
        [DefaultValue(false)]
        public bool AnalyzeTimeVisible { get; set; }

        [Category("Linking")]
        public MercalliMediaServiceComponent Service
        {
            get { return mService; }
            // Assigning Service reruns EndInit, so a link set after initialisation takes effect at
            // once.
            set { mService = value; EndInit(); }
        }

        private MediaServiceComponent MediaService
        {
            set
            {
                if (mMediaService != null)
                    mMediaService.MediaChanged -= MediaService_MediaChanged;
                mMediaService = value;
                if (mMediaService != null)
                    mMediaService.MediaChanged += MediaService_MediaChanged;
                UpdateText();
            }
        }

        private void MediaService_MediaChanged(object sender, EventArgs e)
        {
            UpdateText();
        }

        private void UpdateText()
        {
            ISuperMedia media = mMediaService == null ? null : mMediaService.Media;
            // Shows empty text when there is no media service, no media, or media without an inner
            // Media.
            if (media == null || media.Media == null)
            {
                mLabel.Text = "";
                return;
            }
            VideoStreamInfo info = media.VideoStreamInf;
            // mService is non-null here, because mMediaService came from it. Progressive when not
            // interlaced, otherwise top or bottom field first, all in the service's texts.
            string fieldOrder = !info.Interlaced ? mService.ProgressiveText : info.TopFieldFirst ? mService.TopFieldFirstText : mService.BottomFieldFirstText;
            // There are four lines: size with the pixel aspect ratio to three decimals, frame rate
            // to three decimals with its unit, field order, and duration to two decimals with its
            // unit. For example, 1920x1080 : 1.000 on the first line.
            mLabel.Text = string.Format("{0}x{1} : {2:0.000}\n{3:0.000} {4}\n{5}\n{6:0.00} {7}",
                info.Size.Width, info.Size.Height, info.PixelAspectRatio.Rate, info.FrameRate.Rate, mService.FpsUnitText,
                fieldOrder, info.Duration.Time, mService.SecondUnitText);
        }
    }
}
