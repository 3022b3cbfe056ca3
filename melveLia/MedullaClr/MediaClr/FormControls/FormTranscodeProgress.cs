using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// The default progress form of MediaTranscodeProgressComponent: a bar and a percentage that
    /// follow the service's total progress, and a button that stops the run.
    /// </summary>
    public partial class FormTranscodeProgress : Form, IMediaTranscodeProgressForm
    {
        MediaTranscodeServiceComponent mMediaTranscodeService;

        public FormTranscodeProgress()
        {
            InitializeComponent();
        }

        public MediaTranscodeServiceComponent MediaTranscodeService
        {
            get { return mMediaTranscodeService; }
            set
            {
                // Setting the same service again does nothing, so the handler is never added
                // twice.
                if (mMediaTranscodeService != value)
                {
                    if (mMediaTranscodeService != null)
                        mMediaTranscodeService.ProgressChanged -= MediaTranscodeService_ProgressChanged;
                    mMediaTranscodeService = value;
                    if (mMediaTranscodeService != null)
                        mMediaTranscodeService.ProgressChanged += MediaTranscodeService_ProgressChanged;
                    // Shows the new service's progress at once. Without a service the form reads
                    // 0.
                    UpdateProgress();
                }
            }
        }

        void MediaTranscodeService_ProgressChanged(object sender, EventArgs e)
        {
            // ProgressChanged may come from another thread. BeginInvoke moves the update onto the
            // UI thread without waiting for it.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(UpdateProgress));
            else
                UpdateProgress();
        }

        /// <summary>
        /// ProgressTotal is a fraction 0..1; the bar counts in tenths of a percent.
        /// </summary>
        void UpdateProgress()
        {
            // Clamped because ProgressBar.Value throws outside 0..Maximum. Example: 0.4567 gives
            // bar value 457 of 1000 and "45.7%"; 1.2 gives 1000 and "100.0%".
            float pg = (MediaTranscodeService == null) ? 0 : Math.Max(0, Math.Min(1, MediaTranscodeService.ProgressTotal));
            progressBar.Value = (int)Math.Round(pg * 1000);
            progressLabel.Text = String.Format("{0:0.0}%", pg * 100);
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            if (MediaTranscodeService != null)
                MediaTranscodeService.Stop();
            // Disabled after the first click so Stop is asked for once. Nothing here enables it
            // again.
            cancelButton.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                MediaTranscodeService = null;
            base.Dispose(disposing);
        }

        ProgressBar progressBar;
        Label progressLabel;
        Button cancelButton;

        void InitializeComponent()
        {
            progressBar = new ProgressBar();
            progressLabel = new Label();
            cancelButton = new Button();
            SuspendLayout();
            progressBar.Location = new Point(12, 12);
            progressBar.Size = new Size(360, 23);
            progressBar.Maximum = 1000;
            progressLabel.Location = new Point(12, 44);
            progressLabel.Size = new Size(200, 23);
            progressLabel.Text = "0.0%";
            cancelButton.Location = new Point(297, 44);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            cancelButton.Click += CancelButton_Click;
            ClientSize = new Size(384, 79);
            Controls.Add(progressBar);
            Controls.Add(progressLabel);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Transcoding";
            ResumeLayout(false);
        }
    }
}
