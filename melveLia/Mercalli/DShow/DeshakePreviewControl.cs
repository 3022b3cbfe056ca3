/*
 * A user control that shows the video window of a DeshakeComponent's graph, lays an optional
 * button over it, and signals a state by recoloring the video area. Assigning Deshake subscribes
 * to the component's GraphChanged event; each time that event fires, the inner output control is
 * opened on the graph's IVideoWindow or closed. Signal selects Normal, Bypass or Warn colors. Warn
 * starts a 200 ms timer that alternates between the warn and normal looks. A second timer flashes
 * the overlay button while it is visible. During ISupportInitialize, property setters only store
 * their values, and EndInit applies the display in one step.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Mercalli.DShow
{
    public class DeshakePreviewControl : UserControl, ISupportInitialize
    {
        #region Designer Creator

        public DeshakePreviewControl()
        {
            // The class's own BackColor hides this one and ignores writes, so the base color can
            // only be set here.
            base.BackColor = Color.Transparent;

            InitializeComponent();
            // Must follow InitializeComponent, which creates the button and gives it a fixed
            // designer text. Resetting replaces that text with the localized resource string.
            ResetOverlayButtonText();
        }

        #endregion

        #region Implements

        #region ISupportInitialize

        /// <summary>
        /// While true, the Signal and color setters store their value but skip the blink timer and
        /// the display refresh. EndInit clears it and refreshes the display once.
        /// </summary>
        bool IsInitializing = false;
        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }
        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
            UpdateSignalDisplay();
        }

        #endregion

        #endregion

        #region Public events

        #region OverlayButtonClick

        public event EventHandler OverlayButtonClick = null;

        /// <summary>
        /// Raised from overlayButton_Click. Handlers receive this control as the sender, not the
        /// inner button.
        /// </summary>
        public virtual void OnOverlayButtonClick(EventArgs e)
        {
            if (this.OverlayButtonClick != null)
                this.OverlayButtonClick(this, e);
        }

        #endregion

        #endregion

        #region Public methods

        #region Properties

        /// <summary>
        /// The getter reports the inner output control's color, which the signal display sets. The
        /// setter discards the value, so the color follows Signal alone.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Color BackColor
        {
            get { return this.dShowOutputControl.BackColor; }
            set { }
        }

        /// <summary>
        /// The private setter leaves the size to Connect, which copies it from the graph into the
        /// inner control.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size VideoSize
        {
            get { return this.dShowOutputControl.VideoSize; }
            private set { this.dShowOutputControl.VideoSize = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size DisplayVideoSize
        {
            // Fits the video inside the inner control's client area without enlarging it. Example:
            // video 720x480 in a 360x480 area gives zx 0.5 and zy 1.0, so z is 0.5 and the result
            // is 360x240. In a 1000x1000 area z is capped at 1 and the result is 720x480. Any size
            // of 1 or less yields 1x1.
            get
            {
                Size dispSize = dShowOutputControl.ClientSize;
                Size videoSize = dShowOutputControl.VideoSize;
                // guard
                if ((videoSize.Width <= 1) || (videoSize.Height <= 1) || (dispSize.Width <= 1) || (dispSize.Height <= 1))
                    return new Size(1, 1);

                // zoom such that the entire video is visible
                float zx = (float)dispSize.Width / (float)VideoSize.Width;
                float zy = (float)dispSize.Height / (float)VideoSize.Height;
                float z = Math.Min(zx, zy);
                z = Math.Min(z, 1.0F);// no zoom in

                return new Size(
                    (int)(videoSize.Width * z + 0.5F),
                    (int)(videoSize.Height * z + 0.5F));
            }
        }

        [Category("Linking")]
        public DeshakeComponent Deshake
        {
            [DebuggerStepThrough()]
            get { return this.mDeshake; }
            // Reassigning the same instance does nothing. The setter does not call Connect, so a
            // newly assigned component's video appears only after its next GraphChanged event.
            set
            {
                if (this.mDeshake != value)
                {
                    // disconnect any connected deshake
                    Disconnect();

                    // remove existing bindings ?
                    if (this.mDeshake != null)
                        this.mDeshake.GraphChanged -= Deshake_GraphChanged;

                    // remember new deshake
                    this.mDeshake = value;

                    // add new bindigs ?
                    if (this.mDeshake != null)
                        this.mDeshake.GraphChanged += Deshake_GraphChanged;
                }
            }
        }

        /// <summary>
        /// Opens the output window when the component has a graph and closes it when the graph is
        /// gone.
        /// </summary>
        void Deshake_GraphChanged(object sender, EventArgs e)
        {
            // connect with new graph ?
            if (this.Deshake != null && this.Deshake.Graph != null)
                Connect();
            else
                Disconnect();
        }

        #region OverlayButton

        [Category("Overlay Button")]
        [Localizable(true)]
        [AmbientValue(typeof(string), "")]
        public string OverlayButtonText
        {
            [DebuggerStepThrough()]
            get { return (overlayButton.Text == null) ? Properties.Resources.PressToStartVideoAnalysisButton : overlayButton.Text; }
            set
            {
                // The comparison uses the raw value, so an empty or null value is compared before
                // it is swapped for the default text.
                if (overlayButton.Text != value)
                {
                    // An empty string means "use the default", which is stored as the localized
                    // resource string and is not serialized.
                    if (string.IsNullOrEmpty(value))
                        value = Properties.Resources.PressToStartVideoAnalysisButton;

                    overlayButton.Text = value;
                }
            }
        }

        public void ResetOverlayButtonText()
        {
            this.overlayButton.Text = Properties.Resources.PressToStartVideoAnalysisButton;
        }

        /// <summary>
        /// Designer convention: the text is written to the form only when it differs from the
        /// localized default. The matching Reset method restores that default.
        /// </summary>
        private bool ShouldSerializeOverlayButtonText()
        {
            return (this.overlayButton.Text != Properties.Resources.PressToStartVideoAnalysisButton);
        }

        [Category("Overlay Button")]
        public Image OverlayButtonImage
        {
            [DebuggerStepThrough()]
            get { return this.overlayButton.Image; }
            set { this.overlayButton.Image = value; }
        }

        public void ResetOverlayButtonImage()
        {
            this.overlayButton.Image = null;
        }

        /// <summary>
        /// The image is serialized only when one is set. ResetOverlayButtonImage clears it to null.
        /// </summary>
        private bool ShouldSerializeOverlayButtonImage()
        {
            return (this.overlayButton.Image != null);
        }

        [Category("Overlay Button")]
        public bool OverlayButtonVisible
        {
            get { return this.overlayButton.Visible; }
            // The animation timer runs only while the button is visible and never in design mode.
            // It has no interval set, so it keeps the WinForms default.
            set
            {
                this.overlayButton.Visible = value;
                if (!this.DesignMode)
                    this.animTimer.Enabled = value;
            }
        }

        [Category("Overlay Button")]
        public bool OverlayButtonAnimated
        {
            // When this is false the animation timer keeps ticking but the tick skips the
            // animation, and the button keeps its last look.
            get { return mOverlayButtonAnimated; }
            set { mOverlayButtonAnimated = value; }
        }
        private bool mOverlayButtonAnimated = true;

        #endregion

        #region WarnBlink

        public enum SignalType
        {
            Normal,
            Bypass,
            Warn,
        }

        [Category("Signal")]
        [Browsable(true)]
        [DefaultValue(typeof(SignalType), "Normal")]
        public SignalType Signal
        {
            [DebuggerStepThrough()]
            get { return this.mSignal; }
            // Equal values return early, so setting Warn again does not restart the blink cycle.
            set
            {
                if (this.mSignal != value)
                {
                    this.mSignal = value;

                    if (IsInitializing)
                        return;

                    // Any value other than Warn stops the blink timer. The display refresh that
                    // follows shows the new state at once rather than on the next tick.
                    switch (Signal)
                    {
                        default:
                            AbortWarnBlink();
                            break;

                        case SignalType.Warn:
                            StartWarnBlink();
                            break;
                    }

                    UpdateSignalDisplay();
                }
            }
        }
        private SignalType mSignal = SignalType.Normal;

        [Category("Signal")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "BurlyWood")]
        public Color BypassBgColor
        {
            [DebuggerStepThrough()]
            get { return this.mBypassBgColor; }
            // The display is repainted only when the bypass color is the one currently shown.
            set
            {
                if (this.mBypassBgColor != value)
                {
                    this.mBypassBgColor = value;

                    if (IsInitializing)
                        return;

                    if (this.Signal == SignalType.Bypass)
                        UpdateSignalDisplay();
                }
            }
        }
        private Color mBypassBgColor = Color.BurlyWood;

        #region MyRegion

        [Category("Signal")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Firebrick")]
        public Color WarnBgColor
        {
            [DebuggerStepThrough()]
            get { return this.mWarnBgColor; }
            set
            {
                if (this.mWarnBgColor != value)
                {
                    this.mWarnBgColor = value;

                    if (IsInitializing)
                        return;

                    if (this.Signal == SignalType.Warn)
                        UpdateSignalDisplay();
                }
            }
        }
        private Color mWarnBgColor = Color.Firebrick;

        [Category("Signal")]
        [Browsable(true)]
        [DefaultValue(typeof(Image), "")]
        public Image WarnBorderImage
        {
            [DebuggerStepThrough()]
            get { return this.mWarnBorderImage; }
            set
            {
                if (this.mWarnBorderImage != value)
                {
                    this.mWarnBorderImage = value;

                    if (IsInitializing)
                        return;

                    if (this.Signal == SignalType.Warn)
                        UpdateSignalDisplay();
                }
            }
        }
        private Image mWarnBorderImage = null;

        #endregion

        #endregion

        #endregion

        #endregion

        #region Internals

        #region WarnBlink

        int WarnTickCount = 0;

        /// <summary>
        /// Because WarnTickCount is incremented before this check, ticks 1, 2 and 3 return true and
        /// tick 4 returns false. At 200 ms per tick, that gives 600 ms of warn look followed by 200
        /// ms of normal look.
        /// </summary>
        bool HighlightWarnByTimer { get { return ((WarnTickCount & 3) != 0); } }

        /// <summary>
        /// Returning early when the timer is already running keeps the tick count from resetting.
        /// In design mode the timer never starts, so Warn shows steadily.
        /// </summary>
        void StartWarnBlink()
        {
            if (warnTimer.Enabled)
                return;

            WarnTickCount = 0;

            if (!this.DesignMode)
                warnTimer.Start();
        }

        /// <summary>
        /// Only stops the timer. The caller's UpdateSignalDisplay restores the look for the new
        /// signal.
        /// </summary>
        void AbortWarnBlink()
        {
            warnTimer.Stop();
        }

        #endregion

        #region SignalDisplay

        /// <summary>
        /// The normal look is always black, independent of any configured color.
        /// </summary>
        void DisplayNormal()
        {
            dShowOutputControl.BackColor = Color.Black;
            dShowOutputControl.BorderImage = null;
        }

        void DisplayBypass()
        {
            dShowOutputControl.BackColor = BypassBgColor;
            dShowOutputControl.BorderImage = null;
        }

        void DisplayWarn()
        {
            dShowOutputControl.BackColor = WarnBgColor;
            dShowOutputControl.BorderImage = WarnBorderImage;
        }

        void UpdateSignalDisplay()
        {
            switch (this.Signal)
            {
                case SignalType.Normal: DisplayNormal(); break;
                case SignalType.Bypass: DisplayBypass(); break;
                case SignalType.Warn: DisplayWarn(); break;
                default: DisplayNormal(); break;
            }
        }

        #endregion

        #region Connection

        void Disconnect()
        {
            this.dShowOutputControl.CloseDShowWindow();
        }

        /// <summary>
        /// Skipped in design mode, so no video window opens in the designer. Copying the graph's
        /// display size makes DisplayVideoSize scale against the graph's real video size.
        /// </summary>
        void Connect()
        {
            if (this.Deshake != null && this.Deshake.Graph != null)
                if (!this.DesignMode)
                {
                    this.dShowOutputControl.OpenDShowWindow(this.Deshake.Graph.IVideoWindow);
                    this.dShowOutputControl.VideoSize = this.Deshake.Graph.DisplayVideoSize;
                }
        }

        #endregion

        DeshakeComponent mDeshake = null;

        #region AnimateOverlayButton

        int AnimateOverlayButtonState = 0;

        /// <summary>
        /// The button turns white and flat, showing the red 4-pixel flat border set in
        /// InitializeComponent, for 4 of every 16 ticks. Example: with (state/4)&amp;3, states 1 to
        /// 3 give 0 (white), states 4 to 15 give a nonzero value (transparent), and states 16 to 19
        /// give 0 again.
        /// </summary>
        void AnimateOverlayButton()
        {
            AnimateOverlayButtonState++;

            if (((AnimateOverlayButtonState / 4) & 3) == 0)
            {
                overlayButton.BackColor = Color.White;
                overlayButton.FlatStyle = FlatStyle.Flat;
            }
            else
            {
                overlayButton.BackColor = Color.Transparent;
                overlayButton.FlatStyle = FlatStyle.Standard;
            }
        }

        #endregion

        #region Event handlers

        private void overlayButton_Click(object sender, EventArgs e)
        {
            // fire event
            OnOverlayButtonClick(e);
        }

        private void animTimer_Tick(object sender, EventArgs e)
        {
            if (this.OverlayButtonAnimated)
                AnimateOverlayButton();
        }

        /// <summary>
        /// Drawing only when Signal is Warn keeps a late tick after the signal changes from
        /// repainting the warn look.
        /// </summary>
        private void warnTimer_Tick(object sender, EventArgs e)
        {
            WarnTickCount++;

            if (this.Signal == SignalType.Warn)
                if (HighlightWarnByTimer)
                    DisplayWarn();
                else
                    DisplayNormal();
        }

        #endregion

        private void dShowOutputControl_Click(object sender, EventArgs e)
        {
            this.OnClick(e);    // send to owner of deshakepreview, so he can start/stop on click without having the overlay-button visible
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private DShowOutputControl dShowOutputControl;
        private Button overlayButton;
        private Timer animTimer;
        private Timer warnTimer;

        /// <summary>
        /// The components container owns both timers because they were constructed with it. The
        /// child controls are disposed by the base class through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The overlay button is added before the output control, so it sits at the front of the
        /// z-order, above the docked video area. It starts hidden and the animation timer starts
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.overlayButton = new Button();
            this.animTimer = new Timer(this.components);
            this.dShowOutputControl = new DShowOutputControl();
            this.warnTimer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // overlayButton
            // 
            this.overlayButton.Anchor = AnchorStyles.None;
            this.overlayButton.FlatAppearance.BorderColor = Color.Red;
            this.overlayButton.FlatAppearance.BorderSize = 4;
            this.overlayButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.overlayButton.Location = new Point(3, 58);
            this.overlayButton.Name = "overlayButton";
            this.overlayButton.Size = new Size(519, 67);
            this.overlayButton.TabIndex = 1;
            this.overlayButton.Text = "Press to start Video-Analysis";
            this.overlayButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.overlayButton.UseVisualStyleBackColor = true;
            this.overlayButton.Visible = false;
            this.overlayButton.Click += new EventHandler(this.overlayButton_Click);
            // 
            // animTimer
            // 
            this.animTimer.Tick += new EventHandler(this.animTimer_Tick);
            // 
            // dShowOutputControl
            // 
            this.dShowOutputControl.BackColor = Color.Transparent;
            this.dShowOutputControl.Dock = DockStyle.Fill;
            this.dShowOutputControl.Location = new Point(0, 0);
            this.dShowOutputControl.Name = "dShowOutputControl";
            this.dShowOutputControl.Size = new Size(525, 183);
            this.dShowOutputControl.TabIndex = 0;
            this.dShowOutputControl.VideoPadding = new Padding(3);
            this.dShowOutputControl.VideoSize = new Size(720, 480);
            this.dShowOutputControl.VideoWindow = null;
            this.dShowOutputControl.Click += new EventHandler(this.dShowOutputControl_Click);
            // 
            // warnTimer
            // 
            this.warnTimer.Interval = 200;
            this.warnTimer.Tick += new EventHandler(this.warnTimer_Tick);
            // 
            // DeshakePreviewControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.overlayButton);
            this.Controls.Add(this.dShowOutputControl);
            this.Name = "DeshakePreviewControl";
            this.Size = new Size(525, 183);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
