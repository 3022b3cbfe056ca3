/*
 * Attaches a context menu to a FrameViewControl and keeps the menu's items in step with the view's
 * display and playback settings. Assigning FrameView gives the menu strip to the view and
 * subscribes to its DisplayFieldTypeChanged event, and unlinking undoes both. Each time the menu
 * opens, and whenever the field type changes, UpdateContextMenuItems reads the view's state into
 * localized texts, check marks and enabled flags. Click handlers write the chosen option back to
 * the view. The option handlers do nothing inside BeginInit/EndInit or while a refresh runs. The
 * size submenus carry a divisor in their Tag that becomes a render scale of 1/divisor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Resourcers;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public class FrameViewOptionMenuComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// Raised for the length of UpdateContextMenuItems. While it is nonzero, the field-type
        /// handler and the option click handlers skip their work, so a change raised during a
        /// refresh neither starts another refresh nor writes back to the view.
        /// </summary>
        int DisableNotifyCount = 0;
        /// <summary>
        /// Starts true, so a component built in code without BeginInit/EndInit reacts at once. It
        /// is false only between those two calls.
        /// </summary>
        bool Initialized = true;

        public FrameViewOptionMenuComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding to the container lets the container's owner dispose this component along with its
        /// other components.
        /// </summary>
        public FrameViewOptionMenuComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Going through the property rather than the field clears the view's ContextMenuStrip and
        /// removes the event subscription. After that the view holds no reference back to this
        /// component.
        /// </summary>
        void PrvDispose()
        {
            FrameView = null;
        }

        void ISupportInitialize.BeginInit()
        {
            Initialized = false;
        }

        void ISupportInitialize.EndInit()
        {
            Initialized = true;
        }

        /// <summary>
        /// Backing field for FrameView. It is changed only through the property, so the event
        /// subscription always matches the linked view.
        /// </summary>
        FrameViewControl mFrameView;

        [Category("Linking")]
        public FrameViewControl FrameView
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return mFrameView;
            }
            set
            {
                // Assigning the same view again is a no-op, which prevents a second subscription.
                // The old view is fully detached before the new one is linked.
                if (mFrameView != value)
                {
                    if (mFrameView != null)
                    {
                        mFrameView.ContextMenuStrip = null;
                        mFrameView.DisplayFieldTypeChanged -= new EventHandler(FrameView_DisplayFieldTypeChanged);
                    }
                    mFrameView = value;
                    if (mFrameView != null)
                    {
                        mFrameView.ContextMenuStrip = contextMenuStrip;
                        mFrameView.DisplayFieldTypeChanged += new EventHandler(FrameView_DisplayFieldTypeChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the field check marks current when the display mode is changed from somewhere
        /// other than this menu.
        /// </summary>
        private void FrameView_DisplayFieldTypeChanged(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                UpdateContextMenuItems();
            }
        }

        /// <summary>
        /// Reentry is counted rather than flagged, so nested calls leave the counter at zero only
        /// after the outermost call returns. With no view linked, only the counter moves.
        /// </summary>
        void UpdateContextMenuItems()
        {
            DisableNotifyCount++;
            if (FrameView != null)
            {
                // Texts are reassigned on every refresh, replacing the designer's English defaults
                // with the current localized strings.
                interlaceMenuItem.Text = Localize.Txt_Standard_InterlaceOptions_CE42F07A034C4560A1164E43B4B25DAA;
                topFieldToolStripMenuItem.Text = Localize.Txt_ListOption_OnlyTopField_C45F0840129C45408D34CADA02BDF8EE;
                bottomFieldToolStripMenuItem.Text = Localize.Txt_ListOption_OnlyBottomField_26F9EB502BE64C2BA34110EAD274C9EA;
                frameToolStripMenuItem.Text = Localize.Txt_ListOption_BothFields_E465A07EC58643D0BA0E8C1D223BB79A;
                playbackOptionsMenuItem.Text = Localize.Txt_Standard_PlaybackOptions_6CB29176E4B54F0A8DF3A3636BFCF92F;
                // The rate suffix is appended as a literal and is not localized.
                highPlaybackRateMenuItem.Text = Localize.Txt_Button_HighRate_7E9CE20FF4034E7B9E84FC75EA1511FF + " (max. 60Hz)";
                highPlaybackRateMenuItem.ToolTipText = Localize.Txt_ToolTip_HighRate_8D4D7C3B9DCA4395B09213C7E3EE99FD;
                realTimeByDynFrameSizeMenuItem.Text = Localize.Txt_Button_SmallerResolutionPermitted_76C3DA2314674FDFBBFD74E23CF4AA40;
                realTimeByDynFrameSizeMenuItem.ToolTipText = Localize.Txt_ToolTip_SmallerResolutionPermitted_CAB05B0E123B4E2FBC9016860ECED674;
                nonePlaybackLatencyMenuItem.Text = Localize.Txt_Button_LowLatency_ACD09884A79A4AD995B94C5A0290F9C2;
                nonePlaybackLatencyMenuItem.ToolTipText = Localize.Txt_ToolTip_LowLatency_73E564A7B93D4A35863F2A331E3ACF8E;
                playbackStatMenuItem.Text = Localize.Txt_Button_PlaybackShowDetails_E6EEE0EE53164B6AABF1FB53681D0F46;
                playbackSizeToolStripMenuItem.Text = Localize.Txt_Status_PlaybackImageSize_C0BC0F9F2B154C17AA3AA148C3475344;
                pauseSizeToolStripMenuItem.Text = Localize.Txt_Status_PauseImageSize_A6098D93CB0E459EB37F216CCCC3C6A1;

                // At most one of the three items is checked, and none if the mode matches no
                // listed value.
                topFieldToolStripMenuItem.Checked = FrameView.DisplayFieldType == MedullaMedia.DeinterlaceModeType.TopField;
                bottomFieldToolStripMenuItem.Checked = FrameView.DisplayFieldType == MedullaMedia.DeinterlaceModeType.BottomField;
                frameToolStripMenuItem.Checked = FrameView.DisplayFieldType == MedullaMedia.DeinterlaceModeType.Frame;

                playbackStatMenuItem.Checked = FrameView.PlayDetailsViewVisible;
                highPlaybackRateMenuItem.Checked = FrameView.UseHighPlaybackRateEnabled;
                realTimeByDynFrameSizeMenuItem.Checked = FrameView.ReducePlaybackFrameSizeAtLowSpeedEnabled;

                // The playback options depend on PlayThreadEnabled. The resolution option also
                // needs UseDisplaySizeAtPlaybackEnabled.
                playbackStatMenuItem.Enabled = FrameView.PlayThreadEnabled;
                highPlaybackRateMenuItem.Enabled = FrameView.PlayThreadEnabled;
                nonePlaybackLatencyMenuItem.Enabled = FrameView.PlayThreadEnabled;
                realTimeByDynFrameSizeMenuItem.Enabled = FrameView.PlayThreadEnabled && FrameView.UseDisplaySizeAtPlaybackEnabled;
                pauseSizeToolStripMenuItem.Enabled = FrameView.ReduceEditFrameSize;
                playbackSizeToolStripMenuItem.Enabled = FrameView.UseDisplaySizeAtPlaybackEnabled;

                // Turns the scale back into the divisor stored in the item Tags. For example, 0.5
                // gives 2 and checks 1/2, and 0.333 gives 3.003, which rounds to 3. A scale of 0.2
                // gives 5, so no item is checked.
                int ScaleFactor = (int)Math.Round(1f / FrameView.MaximumPlaybackRenderScale);
                playbackSize11ToolStripMenuItem.Checked = ScaleFactor == 1;
                playbackSize12ToolStripMenuItem.Checked = ScaleFactor == 2;
                playbackSize13ToolStripMenuItem.Checked = ScaleFactor == 3;
                playbackSize14ToolStripMenuItem.Checked = ScaleFactor == 4;

                ScaleFactor = (int)Math.Round(1f / FrameView.MaximumPauseRenderScale);
                pauseSize11ToolStripMenuItem.Checked = ScaleFactor == 1;
                pauseSize12ToolStripMenuItem.Checked = ScaleFactor == 2;
                pauseSize13ToolStripMenuItem.Checked = ScaleFactor == 3;
                pauseSize14ToolStripMenuItem.Checked = ScaleFactor == 4;
            }
            DisableNotifyCount--;
        }

        /// <summary>
        /// Shows the menu at the cursor. The Opening event then refreshes the items before they
        /// appear.
        /// </summary>
        public void OpenContextMenu()
        {
            contextMenuStrip.Show(Control.MousePosition);
        }

        /// <summary>
        /// Refreshing on every opening means the menu shows the view's current values even when no
        /// change event was raised.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            Medulla.VerboseEvent("Opening Context-Menu");
            UpdateContextMenuItems();
        }

        /// <summary>
        /// The three field items have no CheckOnClick. Their check marks come only from the
        /// refresh, which reads DisplayFieldType back from the view.
        /// </summary>
        private void TopFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("Select Top-Field");
                FrameView.DisplayFieldType = MedullaMedia.DeinterlaceModeType.TopField;
            }
        }

        private void BottomFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("Select Bottom-Field");
                FrameView.DisplayFieldType = MedullaMedia.DeinterlaceModeType.BottomField;
            }
        }

        private void FrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                FrameView.DisplayFieldType = MedullaMedia.DeinterlaceModeType.Frame;
            }
        }

        /// <summary>
        /// With CheckOnClick, WinForms toggles Checked before raising Click, so the handler reads
        /// the state the user just selected.
        /// </summary>
        private void PlaybackStatMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("Playback-Stat " + playbackStatMenuItem.Checked.ToString());
                FrameView.PlayDetailsViewVisible = playbackStatMenuItem.Checked;
            }
        }

        private void HighPlaybackRateMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("HighPlaybackRate " + highPlaybackRateMenuItem.Checked.ToString());
                FrameView.UseHighPlaybackRateEnabled = highPlaybackRateMenuItem.Checked;
            }
        }

        private void RealTimeByDynFrameSizeMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("ReducePlaybackSize " + realTimeByDynFrameSizeMenuItem.Checked.ToString());
                FrameView.ReducePlaybackFrameSizeAtLowSpeedEnabled = realTimeByDynFrameSizeMenuItem.Checked;
            }
        }

        private void NonePlaybackLatencyMenuItem_Click(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0)
            {
                Medulla.VerboseEvent("NonePlaybackLatence " + nonePlaybackLatencyMenuItem.Checked.ToString());
                FrameView.UseNonePlaybackLatency = nonePlaybackLatencyMenuItem.Checked;
            }
        }

        /// <summary>
        /// Shared by the four playback-size items, and sender identifies which one was clicked. Tag
        /// "3", for example, gives a divisor of 3 and a scale of about 0.333f.
        /// </summary>
        private void PlaybackSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem MenuItem = (ToolStripMenuItem)sender;
            Medulla.VerboseEvent("PlaybackSize " + (string)MenuItem.Tag);

            // The Tags are set to "1" to "4" in InitializeComponent, so the parse and the division
            // see only those divisors.
            int ScaleFactor = int.Parse((string)MenuItem.Tag);
            FrameView.MaximumPlaybackRenderScale = 1.0f / ScaleFactor;
        }

        /// <summary>
        /// Mirrors the playback-size handler but sets the scale used while paused.
        /// </summary>
        private void PauseSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem MenuItem = (ToolStripMenuItem)sender;
            Medulla.VerboseEvent("PauseSize " + (string)MenuItem.Tag);

            int ScaleFactor = int.Parse((string)MenuItem.Tag);
            FrameView.MaximumPauseRenderScale = 1.0f / ScaleFactor;
            // Forces a repaint so the paused image is redrawn at the newly chosen size.
            FrameView.Invalidate();
        }

        /// <summary>
        /// The view is unlinked first so it drops the menu strip before the container disposes it.
        /// Only then does the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                PrvDispose();

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer erzeugter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.playbackSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playbackSize11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playbackSize12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playbackSize13ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playbackSize14ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playbackOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highPlaybackRateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realTimeByDynFrameSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nonePlaybackLatencyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.playbackStatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pauseSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseSize11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseSize12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseSize13ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseSize14ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.interlaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playbackSizeToolStripMenuItem,
            this.playbackOptionsMenuItem,
            this.toolStripSeparator2,
            this.pauseSizeToolStripMenuItem,
            this.toolStripSeparator3,
            this.interlaceMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(167, 82);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            // 
            // playbackSizeToolStripMenuItem
            // 
            this.playbackSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playbackSize11ToolStripMenuItem,
            this.playbackSize12ToolStripMenuItem,
            this.playbackSize13ToolStripMenuItem,
            this.playbackSize14ToolStripMenuItem});
            this.playbackSizeToolStripMenuItem.Name = "playbackSizeToolStripMenuItem";
            this.playbackSizeToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.playbackSizeToolStripMenuItem.Text = "Playback Size";
            // 
            // playbackSize11ToolStripMenuItem
            // 
            this.playbackSize11ToolStripMenuItem.Name = "playbackSize11ToolStripMenuItem";
            this.playbackSize11ToolStripMenuItem.Size = new System.Drawing.Size(91, 22);
            this.playbackSize11ToolStripMenuItem.Tag = "1";
            this.playbackSize11ToolStripMenuItem.Text = "1/1";
            this.playbackSize11ToolStripMenuItem.Click += new System.EventHandler(this.PlaybackSizeToolStripMenuItem_Click);
            // 
            // playbackSize12ToolStripMenuItem
            // 
            this.playbackSize12ToolStripMenuItem.Name = "playbackSize12ToolStripMenuItem";
            this.playbackSize12ToolStripMenuItem.Size = new System.Drawing.Size(91, 22);
            this.playbackSize12ToolStripMenuItem.Tag = "2";
            this.playbackSize12ToolStripMenuItem.Text = "1/2";
            this.playbackSize12ToolStripMenuItem.Click += new System.EventHandler(this.PlaybackSizeToolStripMenuItem_Click);
            // 
            // playbackSize13ToolStripMenuItem
            // 
            this.playbackSize13ToolStripMenuItem.Name = "playbackSize13ToolStripMenuItem";
            this.playbackSize13ToolStripMenuItem.Size = new System.Drawing.Size(91, 22);
            this.playbackSize13ToolStripMenuItem.Tag = "3";
            this.playbackSize13ToolStripMenuItem.Text = "1/3";
            this.playbackSize13ToolStripMenuItem.Click += new System.EventHandler(this.PlaybackSizeToolStripMenuItem_Click);
            // 
            // playbackSize14ToolStripMenuItem
            // 
            this.playbackSize14ToolStripMenuItem.Name = "playbackSize14ToolStripMenuItem";
            this.playbackSize14ToolStripMenuItem.Size = new System.Drawing.Size(91, 22);
            this.playbackSize14ToolStripMenuItem.Tag = "4";
            this.playbackSize14ToolStripMenuItem.Text = "1/4";
            this.playbackSize14ToolStripMenuItem.Click += new System.EventHandler(this.PlaybackSizeToolStripMenuItem_Click);
            // 
            // playbackOptionsMenuItem
            // 
            this.playbackOptionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.highPlaybackRateMenuItem,
            this.realTimeByDynFrameSizeMenuItem,
            this.nonePlaybackLatencyMenuItem,
            this.toolStripSeparator1,
            this.playbackStatMenuItem});
            this.playbackOptionsMenuItem.Name = "playbackOptionsMenuItem";
            this.playbackOptionsMenuItem.Size = new System.Drawing.Size(166, 22);
            this.playbackOptionsMenuItem.Text = "Playback Options";
            // 
            // highPlaybackRateMenuItem
            // 
            this.highPlaybackRateMenuItem.CheckOnClick = true;
            this.highPlaybackRateMenuItem.Name = "highPlaybackRateMenuItem";
            this.highPlaybackRateMenuItem.Size = new System.Drawing.Size(204, 22);
            this.highPlaybackRateMenuItem.Text = "High Rate (max. 60Hz)";
            this.highPlaybackRateMenuItem.ToolTipText = "Use a higher playback rate if the video has it.\r\nThis is a extrem render intensive" +
    " process!";
            this.highPlaybackRateMenuItem.Click += new System.EventHandler(this.HighPlaybackRateMenuItem_Click);
            // 
            // realTimeByDynFrameSizeMenuItem
            // 
            this.realTimeByDynFrameSizeMenuItem.CheckOnClick = true;
            this.realTimeByDynFrameSizeMenuItem.Name = "realTimeByDynFrameSizeMenuItem";
            this.realTimeByDynFrameSizeMenuItem.Size = new System.Drawing.Size(204, 22);
            this.realTimeByDynFrameSizeMenuItem.Text = "Allow smaller Resolution";
            this.realTimeByDynFrameSizeMenuItem.ToolTipText = "Reduce the resolution if the render-speed is to slow. \r\nRealtime-Playback was forc" +
    "ed! ";
            this.realTimeByDynFrameSizeMenuItem.Click += new System.EventHandler(this.RealTimeByDynFrameSizeMenuItem_Click);
            // 
            // nonePlaybackLatencyMenuItem
            // 
            this.nonePlaybackLatencyMenuItem.CheckOnClick = true;
            this.nonePlaybackLatencyMenuItem.Name = "nonePlaybackLatencyMenuItem";
            this.nonePlaybackLatencyMenuItem.Size = new System.Drawing.Size(204, 22);
            this.nonePlaybackLatencyMenuItem.Text = "Low Latency";
            this.nonePlaybackLatencyMenuItem.ToolTipText = "Use a very small/short buffering Technik for a very fast response.  \r\nThe effect o" +
    "f a parameter change is displayed just even.\r\n\r\nThis option could breaks the  r" +
    "eal-time playback.";
            this.nonePlaybackLatencyMenuItem.Click += new System.EventHandler(this.NonePlaybackLatencyMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // playbackStatMenuItem
            // 
            this.playbackStatMenuItem.CheckOnClick = true;
            this.playbackStatMenuItem.Name = "playbackStatMenuItem";
            this.playbackStatMenuItem.Size = new System.Drawing.Size(204, 22);
            this.playbackStatMenuItem.Text = "Show Timing Details";
            this.playbackStatMenuItem.Click += new System.EventHandler(this.PlaybackStatMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(163, 6);
            // 
            // pauseSizeToolStripMenuItem
            // 
            this.pauseSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pauseSize11ToolStripMenuItem,
            this.pauseSize12ToolStripMenuItem,
            this.pauseSize13ToolStripMenuItem,
            this.pauseSize14ToolStripMenuItem});
            this.pauseSizeToolStripMenuItem.Name = "pauseSizeToolStripMenuItem";
            this.pauseSizeToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.pauseSizeToolStripMenuItem.Text = "Image Render Size";
            // 
            // pauseSize11ToolStripMenuItem
            // 
            this.pauseSize11ToolStripMenuItem.Name = "pauseSize11ToolStripMenuItem";
            this.pauseSize11ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseSize11ToolStripMenuItem.Tag = "1";
            this.pauseSize11ToolStripMenuItem.Text = "1/1";
            this.pauseSize11ToolStripMenuItem.Click += new System.EventHandler(this.PauseSizeToolStripMenuItem_Click);
            // 
            // pauseSize12ToolStripMenuItem
            // 
            this.pauseSize12ToolStripMenuItem.Name = "pauseSize12ToolStripMenuItem";
            this.pauseSize12ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseSize12ToolStripMenuItem.Tag = "2";
            this.pauseSize12ToolStripMenuItem.Text = "1/2";
            this.pauseSize12ToolStripMenuItem.Click += new System.EventHandler(this.PauseSizeToolStripMenuItem_Click);
            // 
            // pauseSize13ToolStripMenuItem
            // 
            this.pauseSize13ToolStripMenuItem.Name = "pauseSize13ToolStripMenuItem";
            this.pauseSize13ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseSize13ToolStripMenuItem.Tag = "3";
            this.pauseSize13ToolStripMenuItem.Text = "1/3";
            this.pauseSize13ToolStripMenuItem.Click += new System.EventHandler(this.PauseSizeToolStripMenuItem_Click);
            // 
            // pauseSize14ToolStripMenuItem
            // 
            this.pauseSize14ToolStripMenuItem.Name = "pauseSize14ToolStripMenuItem";
            this.pauseSize14ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseSize14ToolStripMenuItem.Tag = "4";
            this.pauseSize14ToolStripMenuItem.Text = "1/4";
            this.pauseSize14ToolStripMenuItem.Click += new System.EventHandler(this.PauseSizeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(163, 6);
            // 
            // interlaceMenuItem
            // 
            this.interlaceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topFieldToolStripMenuItem,
            this.bottomFieldToolStripMenuItem,
            this.frameToolStripMenuItem});
            this.interlaceMenuItem.Name = "interlaceMenuItem";
            this.interlaceMenuItem.Size = new System.Drawing.Size(166, 22);
            this.interlaceMenuItem.Text = "Interlace Options";
            // 
            // topFieldToolStripMenuItem
            // 
            this.topFieldToolStripMenuItem.Name = "topFieldToolStripMenuItem";
            this.topFieldToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.topFieldToolStripMenuItem.Text = "Top Field";
            this.topFieldToolStripMenuItem.Click += new System.EventHandler(this.TopFieldToolStripMenuItem_Click);
            // 
            // bottomFieldToolStripMenuItem
            // 
            this.bottomFieldToolStripMenuItem.Name = "bottomFieldToolStripMenuItem";
            this.bottomFieldToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.bottomFieldToolStripMenuItem.Text = "Bottom Field";
            this.bottomFieldToolStripMenuItem.Click += new System.EventHandler(this.BottomFieldToolStripMenuItem_Click);
            // 
            // frameToolStripMenuItem
            // 
            this.frameToolStripMenuItem.Name = "frameToolStripMenuItem";
            this.frameToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.frameToolStripMenuItem.Text = "Frame";
            this.frameToolStripMenuItem.Click += new System.EventHandler(this.FrameToolStripMenuItem_Click);
            // 
            // FrameViewOptionMenuComponent
            // 
            this.contextMenuStrip.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns the context menu strip, which is created with this container, so disposing the
        /// container also disposes the menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem interlaceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackOptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highPlaybackRateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realTimeByDynFrameSizeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nonePlaybackLatencyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackStatMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem playbackSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackSize11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackSize12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackSize14ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playbackSize13ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem pauseSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseSize11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseSize12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem pauseSize13ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseSize14ToolStripMenuItem;
    }
}
