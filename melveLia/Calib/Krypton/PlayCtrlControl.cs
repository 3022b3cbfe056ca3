using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Play and stop of the linked playback, and steps to the cut-in and the cut-out.
    /// </summary>
    public class PlayCtrlControl : UserControl
    {
        private MediaPlaybackComponent mMediaPlaybackService;
        private MediaPropertyComponent mWatchedProperty;
        private KryptonButton firstButton;
        private KryptonButton playButton;
        private KryptonButton lastButton;

        public PlayCtrlControl()
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.ColumnCount = 3;
            panel.RowCount = 1;
            // Three equal columns, so the buttons share the width evenly at any size.
            for (int i = 0; i < 3; i++) panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            // "|<" steps to the cut-in and ">|" steps to the cut-out; both go through Step, which
            // stops playback first.
            firstButton = NewButton("|<", delegate { Step(true); });
            // The service can be unlinked at any time, so the click does nothing while none is
            // set.
            playButton = NewButton(">", delegate { if (MediaPlaybackService != null) MediaPlaybackService.TogglePlayback(); });
            lastButton = NewButton(">|", delegate { Step(false); });
            panel.Controls.Add(firstButton, 0, 0);
            panel.Controls.Add(playButton, 1, 0);
            panel.Controls.Add(lastButton, 2, 0);
            Controls.Add(panel);
        }

        private static KryptonButton NewButton(string text, EventHandler click)
        {
            KryptonButton button = new KryptonButton();
            button.Dock = DockStyle.Fill;
            button.Values.Text = text;
            button.Click += click;
            return button;
        }

        protected override void Dispose(bool disposing)
        {
            // Unlinking also removes the PlayingChanged handler, so the property's event no longer
            // refers to this disposed control.
            if (disposing) MediaPlaybackService = null;
            base.Dispose(disposing);
        }

        [Category("Linking")]
        public MediaPlaybackComponent MediaPlaybackService
        {
            [DebuggerStepThrough]
            get { return mMediaPlaybackService; }
            set
            {
                mMediaPlaybackService = value;
                // The property is read again on every set, so assigning the same playback picks up
                // a property it got later.
                WatchedProperty = value == null ? null : value.MediaPropertyService;
                UpdateState();
            }
        }

        /// <summary>
        /// The playback's media property, whose playing state the play button shows.
        /// </summary>
        private MediaPropertyComponent WatchedProperty
        {
            set
            {
                // The handler is removed before switching, so it is never attached to two
                // properties or twice to one.
                if (mWatchedProperty != null) mWatchedProperty.PlayingChanged -= Property_PlayingChanged;
                mWatchedProperty = value;
                if (mWatchedProperty != null) mWatchedProperty.PlayingChanged += Property_PlayingChanged;
            }
        }

        /// <summary>
        /// The playback may get its media property after it was linked here.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Assigning the playback to itself re-reads its media property and refreshes the
            // buttons.
            MediaPlaybackService = MediaPlaybackService;
        }

        private void Property_PlayingChanged(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            bool playing = MediaPlaybackService != null && MediaPlaybackService.Playing;
            playButton.Values.Text = playing ? "||" : ">";
            // The step buttons are disabled while playing, so a step never interrupts running
            // playback from the UI.
            firstButton.Enabled = lastButton.Enabled = !playing;
        }

        /// <summary>
        /// Stops the playback and moves the media to its cut-in or its cut-out.
        /// </summary>
        private void Step(bool toFirst)
        {
            if (MediaPlaybackService == null || MediaPlaybackService.MediaPropertyService == null) return;
            // Stopping first leaves the media at the cut instead of playing on from it.
            MediaPlaybackService.Stop();
            MediaPropertyComponent p = MediaPlaybackService.MediaPropertyService;
            p.MediaTime = toFirst ? p.MediaCutInTime : p.MediaCutOutTime;
        }
    }
}
