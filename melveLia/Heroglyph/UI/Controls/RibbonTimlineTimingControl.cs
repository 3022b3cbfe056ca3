/*
 * Shows and edits the start, duration, fade-in and fade-out times of the current timeline object
 * through four numeric up-downs, and keeps them in step with a WindowManager. When the manager
 * raises a timeline-status or effect-level change, UpdateMetricValues reads fresh values into a
 * Metric. Only if those values differ from the cached ones are they pushed into the up-downs. When
 * the user changes an up-down, NumericUpDown_ValueChanged sends that one field back in a
 * TimelineObjectTime message. DisableNotifyCount is the shared guard that stops the two directions
 * from feeding each other, and Loaded must be set by EndInit or the Load handler before either
 * direction acts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;

using melveLia.Heroglyph.Database;
using melveLia.Heroglyph.UI.Components;

namespace melveLia.Heroglyph.UI.Controls {
    public partial class RibbonTimlineTimingControl : UserControl, IWindowManagerRef, ISupportInitialize {
        /// <summary>
        /// Gates both directions of sync: until it is true, manager events are ignored and
        /// CurrentMetric changes are cached without reaching the up-downs. Nothing here sets it
        /// back to false.
        /// </summary>
        bool Loaded = false;
        bool Initialized = false;
        /// <summary>
        /// A counter rather than a flag, so nested guarded sections stack; any value above zero
        /// makes NumericUpDown_ValueChanged ignore the change.
        /// </summary>
        int DisableNotifyCount = 0;

         #region Metric
        struct Metric {
            public float Start;
            public float Duration;
            public float InFx;
            public float OutFx;
            public FxLevel Level;
            
            /// <summary>
            /// Levels must match exactly, while times match within 0.001: a Start of 1.0004 equals
            /// 1.0, but 1.002 does not, so float noise causes no refresh.
            /// </summary>
            static public bool Equals(Metric a, Metric b) {
                if (a.Level != b.Level) {
                    return false;
                }
                if (Math.Abs(a.Start - b.Start) > 0.001f) {
                    return false;
                }
                if (Math.Abs(a.Duration - b.Duration) > 0.001f) {
                    return false;
                }
                if (Math.Abs(a.InFx - b.InFx) > 0.001f) {
                    return false;
                }
                if (Math.Abs(a.OutFx - b.OutFx) > 0.001f) {
                    return false;
                }

                return true;
            }
        };

        Metric mCurrentMetric = new Metric();
        #endregion

        #region Constructor
        public RibbonTimlineTimingControl() {
            InitializeComponent();
        }
        #endregion

        #region ISupportInitialize
        public void BeginInit() {
            Initialized = false;
        }
        /// <summary>
        /// Marks the control ready after designer initialization, which turns on syncing.
        /// </summary>
        public void EndInit() {
            Initialized = true;
            Loaded = true;
        }
        #endregion

        #region WindowManagerRef Implementation
        [Category("Linking")]
        [DefaultValue(null)]
        public WindowManagerComponent WindowManagerComponent {
            get {
                return mWindowManagerComponent;
            }
            // Detaches from the old component before attaching to the new one; assigning the same
            // component again removes it and then adds it back.
            set {
                if (mWindowManagerComponent != null) {
                    mWindowManagerComponent.Remove(this);
                }

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null) {
                    mWindowManagerComponent.Add(this);
                }
            }
        }

        private WindowManagerComponent mWindowManagerComponent = null;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager{
            get {
                return mWindowManager;
            }
            set {
                // Skipping an unchanged value keeps the handlers from being subscribed twice to
                // the same manager.
                if (mWindowManager != value) {
                    if (mWindowManager != null) {
                        mWindowManager.TimelineObjectStatusChanged -= new EventHandler<NotifyArgs>(mWindowManager_TimelineObjectStatusChanged);
                        mWindowManager.EffectLevelChanged -= new EventHandler<NotifyArgs>(mWindowManager_EffectLevelChanged);
                    }

                    mWindowManager = value;

                    if (mWindowManager != null) {
                        // LocalizeText dereferences WindowManager, so it runs only here, after the
                        // null check.
                        LocalizeText();

                        mWindowManager.TimelineObjectStatusChanged += new EventHandler<NotifyArgs>(mWindowManager_TimelineObjectStatusChanged);
                        mWindowManager.EffectLevelChanged += new EventHandler<NotifyArgs>(mWindowManager_EffectLevelChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Either event re-reads every value, because the level drives the highlighting and the
        /// status drives the times.
        /// </summary>
        void mWindowManager_EffectLevelChanged(object sender, NotifyArgs e) {
            if (Loaded) {
                UpdateMetricValues();
            }
        }
        void mWindowManager_TimelineObjectStatusChanged(object sender, NotifyArgs e) {
            if (Loaded) {
                UpdateMetricValues();
            }
        }

        private WindowManager mWindowManager;
        #endregion

        #region CurrentMetric
        private Metric CurrentMetric {
            get {
                return mCurrentMetric;
            }
            set {
                // Only a real change, as judged by Metric.Equals, is stored and shown, so repeated
                // events carrying the same data leave the up-downs untouched.
                if (!Metric.Equals(mCurrentMetric, value)) {
                    mCurrentMetric = value;

                    if (Loaded) {
                        UpdateNumericUpDownValues();
                    }
                }
            }
        }
        #endregion

        #region LocalizeText
        private void LocalizeText() {
            startLabel.Text = WindowManager.LocalizedText(EnumTxt.StartTime) + ":";
            durationLabel.Text = WindowManager.LocalizedText(EnumTxt.Duration) + ":";
            inFxLabel.Text = WindowManager.LocalizedText(EnumTxt.InEffect) + ":";
            outFxLabel.Text = WindowManager.LocalizedText(EnumTxt.OutEffect) + ":";
        }
        #endregion

        #region ReadTimeMetric
        /// <summary>
        /// Fills the caller's copy from the manager's current effect level and timeline status,
        /// clamping each time at zero so that a negative time shows as 0.
        /// </summary>
        private bool ReadTimeMetric(ref Metric m) {
            EffectLevel lvl = EffectLevel.Current(WindowManager);
            TimelineObjectStatus status = TimelineObjectStatus.Current(WindowManager);

            m.Level = lvl.Level;
            m.Start = Math.Max(0f, status.StartTime);
            m.Duration = Math.Max(0f, status.DurationTime);
            m.InFx = Math.Max(0f, status.InTime);
            m.OutFx = Math.Max(0f, status.OutTime);

            return true;
        }
        #endregion

        #region UpdateValue
        private void UpdateMetricValues() {
            // Metric is a struct, so this works on a copy, and assigning it back goes through the
            // setter's comparison. Writing into mCurrentMetric directly would make that comparison
            // always equal and skip the refresh.
            Metric m = CurrentMetric;

            ReadTimeMetric(ref m);
            
            CurrentMetric = m;
        }
        #endregion

        #region UpdateNumericUpDowns
        /// <summary>
        /// A marked control gets a wheat background; an unmarked one gets the global palette's
        /// PanelCustom2 normal back color.
        /// </summary>
        private void SetHighlight(KryptonNumericUpDown ctrl, bool mark) {
            if (mark) {
                ctrl.StateNormal.Back.Color1 = System.Drawing.Color.Wheat;
            } else {
                ctrl.StateNormal.Back.Color1 =
                    KryptonManager.CurrentGlobalPalette.GetBackColor1(PaletteBackStyle.PanelCustom2, PaletteState.Normal);
            }
        }

        /// <summary>
        /// At most one time control is marked: FxLevel.In marks fade-in and clears fade-out and
        /// duration. The start control is never marked.
        /// </summary>
        private void MarkFxLevelControl(FxLevel level) {
            SetHighlight(inFxNumericUpDown, level == FxLevel.In);
            SetHighlight(outFxNumericUpDown, level == FxLevel.Out);
            SetHighlight(durationNumericUpDown, level == FxLevel.Total);
        }

        private void UpdateNumericUpDownValues() {
            try {
                // Raising the counter first makes the ValueChanged events from these assignments
                // get ignored, so values read from the manager are not sent back to it. The
                // finally block restores the counter even if an assignment throws.
                DisableNotifyCount += 1;

                MarkFxLevelControl(CurrentMetric.Level);

                startNumericUpDown.Value = (decimal)CurrentMetric.Start;
                durationNumericUpDown.Value = (decimal)CurrentMetric.Duration;
                inFxNumericUpDown.Value = (decimal)CurrentMetric.InFx;
                outFxNumericUpDown.Value = (decimal)CurrentMetric.OutFx;
            }
            finally {
                DisableNotifyCount -= 1;
            }
        }
        #endregion

        #region Env
        private void LoadEnv() {
        }
        private void SaveEnv() {
        }
        #endregion

        #region EditMetric
        private void EditStartValue(float value) {
            // Each edit sets only one time on a fresh TimelineObjectTime.Empty and delivers it
            // through the manager with SendAndDispose.
            TimelineObjectTime obj = TimelineObjectTime.Empty(WindowManager);
            obj.StartTime = value;
            obj.SendAndDispose(WindowManager);
        }
        private void EditDurationValue(float value) {
            TimelineObjectTime obj = TimelineObjectTime.Empty(WindowManager);
            obj.DurationTime = value;
            obj.SendAndDispose(WindowManager);
        }
        private void EditInFxValue(float value) {
            TimelineObjectTime obj = TimelineObjectTime.Empty(WindowManager);
            obj.InTime = value;
            obj.SendAndDispose(WindowManager);
        }
        private void EditOutFxValue(float value) {
            TimelineObjectTime obj = TimelineObjectTime.Empty(WindowManager);
            obj.OutTime = value;
            obj.SendAndDispose(WindowManager);
        }
        #endregion

        #region Events
        // Load
        private void RibbonLayoutMetricControl_Load(object sender, EventArgs e) {
            // Sets the same flags as EndInit; LoadEnv runs only outside the designer.
            Initialized = true;
            Loaded = true;
     
            if (!DesignMode) {
                LoadEnv();
            }
        }

        private void NumericUpDown_ValueChanged(object sender, EventArgs e) {
            if (DisableNotifyCount==0 && Loaded) {
                // Stays raised while the edit is sent, so any ValueChanged raised during the send
                // is ignored rather than sent again.
                DisableNotifyCount += 1;

                // The sender decides which single field is sent, and its decimal value is cast to
                // float for the message.
                if (sender == startNumericUpDown) {
                    EditStartValue((float)startNumericUpDown.Value);
                } else if (sender == durationNumericUpDown) {
                    EditDurationValue((float)durationNumericUpDown.Value);
                } else if (sender == inFxNumericUpDown) {
                    EditInFxValue((float)inFxNumericUpDown.Value);
                } else if (sender == outFxNumericUpDown) {
                    EditOutFxValue((float)outFxNumericUpDown.Value);
                }

                DisableNotifyCount -= 1;
            }
        }
        #endregion
    }
}
