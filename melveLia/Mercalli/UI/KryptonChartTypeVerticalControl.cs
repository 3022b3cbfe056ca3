/*
 * Keeps two linked objects and this panel in sync: the five check buttons show which chart type
 * the linked chart control displays and switch it on click, and the four check boxes show and
 * toggle compensation flags on the linked profile. UpdateStat copies state from the chart control
 * and profile into the buttons and boxes. It raises DisableNotifyCount while doing so, so the
 * click and CheckedChanged handlers ignore changes it makes and only user input is written back.
 * During designer initialization (BeginInit to EndInit), the property setters skip the refresh and
 * EndInit does it once.
 */
using melveLia.Mercalli.UI.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    public partial class KryptonChartTypeVerticalControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Suppression counter, not a flag: the handlers act only while it is zero, so a nested
        /// UpdateStat call cannot clear suppression before the outer call finishes.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// True between BeginInit and EndInit, so linked properties set one by one by the designer
        /// do not each trigger a refresh against partly assigned links.
        /// </summary>
        private bool IsInitializing = false;

        private PathologyChartControl mChartControl;
        private melveLia.Mercalli.DShow.ProfileComponent mProfile;
        private ClickBlockerComponent mClickBlocker;

        public KryptonChartTypeVerticalControl()
        {
            InitializeComponent();

            // Replaces the literal tooltip texts set in InitializeComponent with the resource
            // strings.
            toolTip1.SetToolTip(translationXYCorrectionCheckButton, Resources.SelectTranslationChartToolTip);
            toolTip1.SetToolTip(rotationCorrectionCheckButton, Resources.SelectRotationChartToolTip);
            toolTip1.SetToolTip(rollershutterCorrectionCheckButton, Resources.SelectSensorChartToolTip);
            toolTip1.SetToolTip(rotationXYCorrectionCheckButton, Resources.SelectTiltChartToolTip);
            toolTip1.SetToolTip(translationZCorrectionCheckButton, Resources.SelectZoomChartToolTip);

            toolTip1.SetToolTip(rollershutterCheckBox, Resources.EnableSensorChartToolTip);
            toolTip1.SetToolTip(rotationCheckBox, Resources.EnableRollChartToolTip);
            toolTip1.SetToolTip(translationZCheckBox, Resources.EnableZoomChartToolTip);
            toolTip1.SetToolTip(rotationXYCheckBox, Resources.EnableTiltChartToolTip);
        }

        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            // Clear the flag first, because the setters skipped UpdateStat while it was set and
            // this call is the one that brings the buttons and boxes up to date.
            IsInitializing = false;
            UpdateStat();
        }

        [Category("Linking")]
        public PathologyChartControl ChartControl
        {
            [DebuggerStepThrough]
            get { return mChartControl; }
            set
            {
                // Assigning the same instance again does nothing, so the handler is never
                // subscribed twice.
                if (mChartControl != value)
                {
                    if (mChartControl != null)
                    {
                        // Detach from the old chart control before replacing it, so its
                        // ChartChanged no longer refreshes this panel.
                        mChartControl.ChartChanged -= mChartControl_ChartChanged;
                    }

                    mChartControl = value;

                    if (mChartControl != null)
                    {
                        mChartControl.ChartChanged += mChartControl_ChartChanged;
                    }

                    if (!IsInitializing)
                    {
                        UpdateStat();
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads the chart type, so the button matching ChartControl.Chart becomes checked and
        /// the other four unchecked.
        /// </summary>
        private void mChartControl_ChartChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        [Category("Linking")]
        public melveLia.Mercalli.DShow.ProfileComponent Profile
        {
            [DebuggerStepThrough]
            get { return mProfile; }
            set
            {
                if (mProfile != value)
                {
                    if (mProfile != null)
                    {
                        // Detach from the old profile before replacing it, so its SettingsChanged
                        // no longer refreshes this panel.
                        mProfile.SettingsChanged -= mProfile_SettingsChanged;
                    }

                    mProfile = value;

                    if (mProfile != null)
                    {
                        mProfile.SettingsChanged += mProfile_SettingsChanged;
                    }

                    if (!IsInitializing)
                    {
                        UpdateStat();
                    }
                }
            }
        }

        private void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        [Category("Linking")]
        public ClickBlockerComponent ClickBlocker
        {
            [DebuggerStepThrough]
            get { return mClickBlocker; }
            set
            {
                if (mClickBlocker != value)
                {
                    if (mClickBlocker != null)
                    {
                        // Runs before the field is overwritten because UninstallClickBlocker reads
                        // the ClickBlocker property, so it must still return the old component;
                        // InstallClickBlocker likewise runs only after the new one is stored.
                        UninstallClickBlocker();
                    }

                    mClickBlocker = value;

                    if (mClickBlocker != null)
                    {
                        InstallClickBlocker();
                    }
                }
            }
        }

        Control[] ClickBlockerControls
        {
            get
            {
                // Only the four compensation check boxes are registered with the click blocker;
                // the chart-selection buttons are not. A new array is built on every read.
                return new Control[] {
                    rollershutterCheckBox,
                    rotationCheckBox,
                    translationZCheckBox,
                    rotationXYCheckBox,
                };
            }
        }

        void InstallClickBlocker()
        {
            foreach (Control c in ClickBlockerControls)
            {
                ClickBlocker.SetBlockerEnabled(c, true);
            }
        }

        void UninstallClickBlocker()
        {
            foreach (Control c in ClickBlockerControls)
            {
                ClickBlocker.SetBlockerEnabled(c, false);
            }
        }

        /// <summary>
        /// Merges two flags into one tri-state value. Example: X true and Y false gives
        /// Indeterminate, both true gives Checked, and both false gives Unchecked.
        /// </summary>
        private static CheckState GetCheckState(Boolean a, Boolean b)
        {
            if (a && b)
            {
                return CheckState.Checked;
            }
            else if (a || b)
            {
                return CheckState.Indeterminate;
            }
            else
            {
                return CheckState.Unchecked;
            }
        }

        private void UpdateStat()
        {
            // Without a chart control nothing is refreshed, not even the profile check boxes, even
            // when a profile is linked.
            if (ChartControl == null)
            {
                return;
            }

            // Setting Checked or CheckState on a CheckBox raises CheckedChanged, so this increment
            // keeps the handlers below from writing the same values back to the profile or
            // changing the chart.
            DisableNotifyCount++;

            if (ChartControl != null)
            {
                // The five buttons act like radio buttons only because of these comparisons: at
                // most one can match the current chart type.
                translationXYCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.TranslationXYCorrection;
                rotationCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.RotationZCorrection;
                rollershutterCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.RollershutterCorrection;
                translationZCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.TranslationZCorrection;
                rotationXYCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.RotationXYCorrection;
            }

            if (Profile != null)
            {
                rotationCheckBox.Checked = Profile.ZRotationCompensation;
                rollershutterCheckBox.Checked = Profile.RollershutterCompensation;
                translationZCheckBox.Checked = Profile.ZTranslationCompensation;
                // Tilt compensation is stored as two separate flags, and a mixed pair is shown as
                // Indeterminate.
                rotationXYCheckBox.CheckState = GetCheckState(Profile.XRotationCompensation, Profile.YRotationCompensation);
            }

            DisableNotifyCount--;
        }

        /// <summary>
        /// The five click handlers work alike: each sets the chart type for its button, and any
        /// refresh comes back through ChartChanged and UpdateStat.
        /// </summary>
        private void rotationCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (ChartControl != null))
            {
                ChartControl.Chart = PathologyChartType.RotationZCorrection;
            }
        }

        private void translationXYCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (ChartControl != null))
            {
                ChartControl.Chart = PathologyChartType.TranslationXYCorrection;
            }
        }

        private void rollershutterCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (ChartControl != null))
            {
                ChartControl.Chart = PathologyChartType.RollershutterCorrection;
            }
        }

        private void translationZCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (ChartControl != null))
            {
                ChartControl.Chart = PathologyChartType.TranslationZCorrection;
            }
        }

        private void rotationXYCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (ChartControl != null))
            {
                ChartControl.Chart = PathologyChartType.RotationXYCorrection;
            }
        }

        /// <summary>
        /// Toggling a compensation box does two things: it writes the flag to the profile and
        /// switches the chart to the matching type, so the user sees the effect. Each step is
        /// skipped on its own when its link is null.
        /// </summary>
        private void translationZCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                if (Profile != null)
                {
                    Profile.ZTranslationCompensation = translationZCheckBox.Checked;
                }

                if (ChartControl != null)
                {
                    ChartControl.Chart = PathologyChartType.TranslationZCorrection;
                }
            }
        }

        private void rotationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                if (Profile != null)
                {
                    Profile.ZRotationCompensation = rotationCheckBox.Checked;
                }

                if (ChartControl != null)
                {
                    ChartControl.Chart = PathologyChartType.RotationZCorrection;
                }
            }
        }

        private void rollershutterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                if (Profile != null)
                {
                    Profile.RollershutterCompensation = rollershutterCheckBox.Checked;
                }

                if (ChartControl != null)
                {
                    ChartControl.Chart = PathologyChartType.RollershutterCorrection;
                }
            }
        }

        private void rotationXYCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                if (Profile != null)
                {
                    // The single box always sets both axes to the same value, so a mixed X/Y state
                    // can come only from the profile, never from this box.
                    if (rotationXYCheckBox.Checked)
                    {
                        Profile.XRotationCompensation = true;
                        Profile.YRotationCompensation = true;
                    }
                    else
                    {
                        Profile.XRotationCompensation = false;
                        Profile.YRotationCompensation = false;
                    }
                }

                if (ChartControl != null)
                {
                    // Select the tilt chart whether the box was checked or cleared, as the other
                    // compensation handlers do for their charts.
                    ChartControl.Chart = PathologyChartType.RotationXYCorrection;
                }
            }
        }
    }
}
