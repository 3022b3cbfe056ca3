using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.VidTriService;

namespace melveLia.VidTriUI
{
    /// <summary>
    /// Runs the stabiliser's analysis of the service's caret clip while it shows its progress; the
    /// form closes when the analysis is done, and Cancel aborts it.
    /// </summary>
    public class FormAnalyze : KryptonForm
    {
        /// <summary>
        /// The bar keeps its default range of 0 to 100, which the clamp in Timer_Tick relies on.
        /// </summary>
        private ProgressBar mProgressBar = new ProgressBar();
        private KryptonButton mCancelButton = new KryptonButton();
        private MercalliClipTranscoderAnalyzeAction mAction;
        private Timer mTimer = new Timer();

        public FormAnalyze()
        {
            mProgressBar.Dock = DockStyle.Top;
            mCancelButton.Dock = DockStyle.Bottom;
            mCancelButton.Values.Text = "Cancel";
            // Cancel closes the modal form. OnFormClosed then aborts an analysis that has not
            // finished.
            mCancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(mProgressBar);
            Controls.Add(mCancelButton);
            ClientSize = new System.Drawing.Size(360, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Analyze";
            // A Windows Forms timer cannot tick faster than the system timer resolution, so 1
            // means as soon as possible. Each tick runs one step on the UI thread, so the bar
            // repaints and Cancel can be clicked between steps.
            mTimer.Interval = 1;
            mTimer.Tick += Timer_Tick;
        }

        public VidTriMediaServiceComponent Service { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            MercalliMediaServiceComponent mercalli = Service == null ? null : Service.MercalliMediaService;
            // With no service, no caret clip or no unit, the form closes at once. mAction stays
            // null, so OnFormClosed has nothing to abort, and a modal caller sees Cancel.
            if (mercalli == null || Service.CaretClip == null || mercalli.MercalliUnit == null)
            {
                Close();
                return;
            }
            // The caret clip is passed for both clip arguments.
            mAction = new MercalliClipTranscoderAnalyzeAction(Service.CaretClip, Service.CaretClip, mercalli.MercalliUnit, mercalli.AnalyzeRangeMode);
            mAction.Begin();
            // Analyzing is set only after Begin returns. Both ways out, the last tick and
            // OnFormClosed, set it back to false.
            mercalli.Analyzing = true;
            mTimer.Start();
        }

        /// <summary>
        /// One step of the analysis per tick; the last one finishes it and closes the form.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (mAction.MoveNext())
            {
                // Progress is scaled by 100 and clamped, for example 0.456 gives 45. A value
                // outside 0 to 100 would make the Value setter throw ArgumentOutOfRangeException.
                mProgressBar.Value = Math.Max(0, Math.Min(100, (int)(mAction.Progress * 100)));
                return;
            }
            mTimer.Stop();
            mAction.Finish();
            mAction.Dispose();
            // Cleared before DialogResult closes the form, so OnFormClosed sees null and does not
            // abort an analysis that already finished.
            mAction = null;
            Service.MercalliMediaService.Analyzing = false;
            Service.MercalliMediaService.Refresh();
            Service.Refresh();
            // Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Non-null only while the analysis is unfinished, that is after Cancel or after the
            // window was closed some other way.
            if (mAction != null)
            {
                mTimer.Stop();
                mAction.Abort();
                mAction.Dispose();
                mAction = null;
                Service.MercalliMediaService.Analyzing = false;
            }
            base.OnFormClosed(e);
        }
    }
}
