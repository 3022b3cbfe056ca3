using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MercalliUI
{
    /// <summary>
    /// How many clips the transcode service has to export, and into which folder.
    /// </summary>
    public class ExportInformationControl : UserControl, ISupportInitialize
    {
        private Label mLabel = new Label();
        private MediaTranscodeServiceComponent mTranscodeService;

        public ExportInformationControl()
        {
            mLabel.Dock = DockStyle.Fill;
            mLabel.AutoSize = true;
            Controls.Add(mLabel);
        }

        public void BeginInit() { }

        /// <summary>
        /// Designer-set properties are all in place by now, so the text is built once here.
        /// </summary>
        public void EndInit() { UpdateText(); }

        [Category("Linking")]
        public MediaExportBinServiceComponent MediaExportBinService { get; set; }

        [Category("Linking")]
        public MediaTranscodeServiceComponent MediaTranscodeService
        {
            get { return mTranscodeService; }
            set
            {
                // Unsubscribe from the old service first so it no longer redraws this label.
                // Setting the same service again still leaves exactly one handler per event.
                if (mTranscodeService != null)
                {
                    mTranscodeService.TranscodeRequiredClipCountChanged -= TranscodeService_Changed;
                    mTranscodeService.TargetDirectoryPathChanged -= TranscodeService_Changed;
                    mTranscodeService.StatusChanged -= TranscodeService_Changed;
                }
                mTranscodeService = value;
                if (mTranscodeService != null)
                {
                    mTranscodeService.TranscodeRequiredClipCountChanged += TranscodeService_Changed;
                    mTranscodeService.TargetDirectoryPathChanged += TranscodeService_Changed;
                    mTranscodeService.StatusChanged += TranscodeService_Changed;
                }
                UpdateText();
            }
        }

        private void TranscodeService_Changed(object sender, EventArgs e)
        {
            UpdateText();
        }

        private void UpdateText()
        {
            // Empty without a service. Otherwise the first line is the status, a colon and the
            // clip count, and the second line is the target folder.
            mLabel.Text = mTranscodeService == null ? "" : string.Format("{0}: {1}\n{2}",
                mTranscodeService.CurrentStatus, mTranscodeService.TranscodeRequiredClipCount, mTranscodeService.TargetDirectoryPath);
        }
    }
}
