/*
 * Hosts a video preview for an AnalysisComponent, with an optional blinking overlay strip that
 * carries a caption and a link. Assigning Analysis subscribes to the component's Started and
 * GraphChanged events, and both lead to Connect, which opens the output window on the current
 * graph's video window and sizes it. A graph change that leaves no graph, or swapping the
 * component, calls Disconnect to close the window. Showing or hiding the overlay also switches the
 * blink timer, and a click on its link is raised again as OverlayLinkClicked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace melveLia.Mercalli.DShow
{
    public class AnalysisPreviewControl : UserControl
    {
        #region Initialisation

        public AnalysisPreviewControl()
        {
            // The public BackColor below forwards to the video surface, so base is needed to make
            // the control's own background transparent; it is set before the child controls are
            // built.
            base.BackColor = Color.Transparent;

            InitializeComponent();
        }

        #endregion

        #region Events

        #region OverlayLinkClicked

        public event EventHandler OverlayLinkClicked;

        /// <summary>
        /// With no subscribers nothing happens; the link label handler passes its
        /// LinkLabelLinkClickedEventArgs through as plain EventArgs.
        /// </summary>
        public virtual void OnOverlayLinkClicked(EventArgs e)
        {
            if (OverlayLinkClicked != null)
            {
                OverlayLinkClicked(this, e);
            }
        }

        #endregion

        #endregion

        #region Properties

        [Category("Behavior")]
        public AnalysisComponent Analysis
        {
            [DebuggerStepThrough]
            get
            {
                return mAnalysis;
            }
            set
            {
                if (mAnalysis != value)
                {
                    // The old graph's window is closed before the swap; assigning the same
                    // component does nothing, and assigning null leaves the preview closed with no
                    // events attached.
                    Disconnect();

                    if (mAnalysis != null)
                    {
                        // Detaching from the old component stops its later events from reopening
                        // this preview.
                        mAnalysis.Started -= mAnalysis_Started;
                        mAnalysis.GraphChanged -= mAnalysis_GraphChanged;
                    }

                    mAnalysis = value;

                    if (mAnalysis != null)
                    {
                        mAnalysis.Started += mAnalysis_Started;
                        mAnalysis.GraphChanged += mAnalysis_GraphChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever the component's graph is replaced: if a graph is present the window
        /// reconnects to it, and if there is none the window closes.
        /// </summary>
        private void mAnalysis_GraphChanged(object sender, EventArgs e)
        {
            if (Analysis != null && Analysis.Graph != null)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Connect checks for a graph itself, so a start before any graph exists leaves the preview
        /// as it was.
        /// </summary>
        private void mAnalysis_Started(object sender, EventArgs e)
        {
            Connect();
        }

        public Color BackColor
        {
            get { return dShowOutputControl.BackColor; }
            set { dShowOutputControl.BackColor = value; }
        }

        [Browsable(true), Category("Overlay"), DefaultValue(false)]
        public bool OverlayVisible
        {
            [DebuggerStepThrough]
            get
            {
                return overlayPanel.Visible;
            }
            set
            {
                overlayPanel.Visible = value;
                // The timer runs only while the overlay is shown, so a hidden overlay never
                // blinks.
                blinkTimer.Enabled = value;
            }
        }

        [Browsable(true), Category("Overlay"), DefaultValue(true)]
        public bool OverlayTopTextVisible
        {
            [DebuggerStepThrough]
            get
            {
                return overlayTopTextLabel.Visible;
            }
            set
            {
                overlayTopTextLabel.Visible = value;
            }
        }

        [Browsable(true), Category("Overlay"), DefaultValue(true)]
        public bool OverlayLinkVisible
        {
            [DebuggerStepThrough]
            get
            {
                return overlayLinkLabel.Visible;
            }
            set
            {
                overlayLinkLabel.Visible = value;
            }
        }

        [Browsable(true), Category("Overlay")]
        public string OverlayLinkText
        {
            [DebuggerStepThrough]
            get
            {
                return overlayLinkLabel.Text;
            }
            set
            {
                overlayLinkLabel.Text = value;
            }
        }

        [Browsable(true), Category("Overlay")]
        public string OverlayTopText
        {
            [DebuggerStepThrough]
            get
            {
                return overlayTopTextLabel.Text;
            }
            set
            {
                overlayTopTextLabel.Text = value;
            }
        }
      
        #endregion

        #region Private

        private void Disconnect()
        {
            dShowOutputControl.CloseDShowWindow();
        }

        private void Connect()
        {
            if (Analysis != null && Analysis.Graph != null)
            {
                dShowOutputControl.OpenDShowWindow(Analysis.Graph.IVideoWindow);
                // Replaces the 720x480 size set at design time with the graph's display size,
                // taken once at connect time.
                dShowOutputControl.VideoSize = Analysis.Graph.DisplayVideoSize;
            }
        }

        private void overlayLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnOverlayLinkClicked(e);
        }

        #region Blinker

        private void blinkTimer_Tick(object sender, EventArgs e)
        {
            BlinkTicks++;

            // At the 250 ms interval, three of every four ticks give coral and the fourth gives
            // pink: ticks 1, 2 and 3 leave nonzero low bits and tick 4 leaves 0, so the strip
            // shows coral for 750 ms, then pink for 250 ms.
            if ((BlinkTicks & 3) != 0)
            {
                overlayPanel.BackColor = Color.LightCoral;
            }
            else
            {
                overlayPanel.BackColor = Color.LightPink;
            }
        }

        /// <summary>
        /// Counts timer ticks; only its two low bits matter to the colour choice.
        /// </summary>
        int BlinkTicks;

        #endregion
               
        #region Dispose

        /// <summary>
        /// The blink timer was created inside components, so disposing the container also stops and
        /// releases it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// The overlay panel starts hidden and docked to the bottom, holding a two-row table with
        /// the caption above the link, while the output control is docked to fill this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.overlayPanel = new System.Windows.Forms.Panel();
            this.overlayTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.overlayTopTextLabel = new System.Windows.Forms.Label();
            this.overlayLinkLabel = new System.Windows.Forms.LinkLabel();
            this.dShowOutputControl = new DShowOutputControl();
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);

            this.overlayPanel.SuspendLayout();
            this.overlayTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // overlayPanel
            // 
            this.overlayPanel.AutoSize = true;
            this.overlayPanel.BackColor = System.Drawing.Color.DarkSalmon;
            this.overlayPanel.Controls.Add(this.overlayTableLayoutPanel);
            this.overlayPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.overlayPanel.Location = new System.Drawing.Point(0, 261);
            this.overlayPanel.Name = "overlayPanel";
            this.overlayPanel.Size = new System.Drawing.Size(399, 34);
            this.overlayPanel.TabIndex = 1;
            this.overlayPanel.Visible = false;
            // 
            // overlayTableLayoutPanel
            // 
            this.overlayTableLayoutPanel.AutoSize = true;
            this.overlayTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.overlayTableLayoutPanel.ColumnCount = 1;
            this.overlayTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.overlayTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.overlayTableLayoutPanel.Controls.Add(this.overlayTopTextLabel, 0, 0);
            this.overlayTableLayoutPanel.Controls.Add(this.overlayLinkLabel, 0, 1);
            this.overlayTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlayTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.overlayTableLayoutPanel.Name = "overlayTableLayoutPanel";
            this.overlayTableLayoutPanel.Padding = new System.Windows.Forms.Padding(4);
            this.overlayTableLayoutPanel.RowCount = 2;
            this.overlayTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.overlayTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.overlayTableLayoutPanel.Size = new System.Drawing.Size(399, 34);
            this.overlayTableLayoutPanel.TabIndex = 0;
            // 
            // overlayTopTextLabel
            // 
            this.overlayTopTextLabel.AutoSize = true;
            this.overlayTopTextLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlayTopTextLabel.Location = new System.Drawing.Point(7, 4);
            this.overlayTopTextLabel.Name = "overlayTopTextLabel";
            this.overlayTopTextLabel.Size = new System.Drawing.Size(385, 13);
            this.overlayTopTextLabel.TabIndex = 0;
            this.overlayTopTextLabel.Text = "label1";
            this.overlayTopTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // overlayLinkLabel
            // 
            this.overlayLinkLabel.AutoSize = true;
            this.overlayLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlayLinkLabel.Location = new System.Drawing.Point(7, 17);
            this.overlayLinkLabel.Name = "overlayLinkLabel";
            this.overlayLinkLabel.Size = new System.Drawing.Size(385, 13);
            this.overlayLinkLabel.TabIndex = 1;
            this.overlayLinkLabel.TabStop = true;
            this.overlayLinkLabel.Text = "linkLabel1";
            this.overlayLinkLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.overlayLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.overlayLinkLabel_LinkClicked);
            // 
            // dShowOutputControl
            // 
            this.dShowOutputControl.BackColor = System.Drawing.Color.Black;
            this.dShowOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dShowOutputControl.Location = new System.Drawing.Point(0, 0);
            this.dShowOutputControl.Name = "dShowOutputControl";
            this.dShowOutputControl.Size = new System.Drawing.Size(399, 295);
            this.dShowOutputControl.TabIndex = 0;
            this.dShowOutputControl.VideoPadding = new System.Windows.Forms.Padding(3);
            this.dShowOutputControl.VideoSize = new System.Drawing.Size(720, 480);
            this.dShowOutputControl.VideoWindow = null;
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 250;
            this.blinkTimer.Tick += new System.EventHandler(this.blinkTimer_Tick);
            // 
            // AnalysisPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.overlayPanel);
            this.Controls.Add(this.dShowOutputControl);
            this.Name = "AnalysisPreviewControl";
            this.Size = new System.Drawing.Size(399, 295);
            this.overlayPanel.ResumeLayout(false);
            this.overlayPanel.PerformLayout();
            this.overlayTableLayoutPanel.ResumeLayout(false);
            this.overlayTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
         
        #endregion

        #region Fields

        private IContainer components;
        private DShowOutputControl dShowOutputControl;
        private AnalysisComponent mAnalysis;
        private Panel overlayPanel;
        private TableLayoutPanel overlayTableLayoutPanel;
        private Label overlayTopTextLabel;
        private LinkLabel overlayLinkLabel;
        private Timer blinkTimer;

        #endregion

        #endregion     
    }
}
