using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Shows the media time of the linked media property as an SMPTE time code; a time code typed
    /// in and confirmed with Enter moves the media there.
    /// </summary>
    public class TimeCodeEditControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// This starts true, so a control made in code without BeginInit updates at once.
        /// </summary>
        private bool Initialized = true;
        private MediaPropertyComponent mMediaProperty;
        private KryptonTextBox textBox;

        public TimeCodeEditControl()
        {
            textBox = new KryptonTextBox();
            textBox.Dock = DockStyle.Fill;
            textBox.KeyDown += textBox_KeyDown;
            // Leaving the box without Enter discards the typed text and shows the media time
            // again.
            textBox.Leave += delegate { UpdateText(); };
            Controls.Add(textBox);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) MediaProperty = null;
            base.Dispose(disposing);
        }

        public void BeginInit()
        {
            // Until EndInit, link changes skip the text refresh, and EndInit then refreshes once.
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
            UpdateText();
        }

        [Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            [DebuggerStepThrough]
            get { return mMediaProperty; }
            set
            {
                // Assigning the same property again does nothing, so handlers are never attached
                // twice.
                if (mMediaProperty != value)
                {
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged -= MediaProperty_Changed;
                        mMediaProperty.OnlineChanged -= MediaProperty_Changed;
                    }
                    mMediaProperty = value;
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged += MediaProperty_Changed;
                        // Both a time change and an online change refresh the text; going offline
                        // empties it.
                        mMediaProperty.OnlineChanged += MediaProperty_Changed;
                    }
                    if (Initialized) UpdateText();
                }
            }
        }

        /// <summary>
        /// The text shown: the media time code, or empty while no media is online.
        /// </summary>
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        private void MediaProperty_Changed(object sender, EventArgs e)
        {
            // In the designer the text is not rewritten on property events.
            if (Initialized && !DesignMode) UpdateText();
        }

        private void UpdateText()
        {
            if (MediaProperty != null && MediaProperty.Online)
                textBox.Text = MedullaMedia.SmpteTimeCodeTextFrom(MediaProperty.MediaTimeCode);
            else
                textBox.Text = "";
        }

        /// <summary>
        /// Takes the typed time code; text that is no time code brings the media time back.
        /// </summary>
        public void ApplyText()
        {
            TimeCode tc;
            if (MediaProperty != null && MediaProperty.Online
                && MedullaMedia.TryParseSmpteTimeCode(out tc, textBox.Text, MediaProperty.FrameRate))
                MediaProperty.SetMediaTimeCode(tc, true);
            // The text is always refreshed: after a bad parse it shows the current time, and after
            // a good one it shows the time the media reports.
            UpdateText();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplyText();
                // Marking the key handled keeps Enter from being processed any further.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape drops the edit and restores the media time code.
                UpdateText();
                e.Handled = true;
            }
        }
    }
}
