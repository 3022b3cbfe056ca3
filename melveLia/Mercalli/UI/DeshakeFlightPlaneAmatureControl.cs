/*
 * Shows the camera translation at the current playback position on the embedded
 * FlighAmatureControl. The Position and Pathology properties each attach a handler to their
 * component's change event, and both handlers call UpdateValues. UpdateValues looks up the
 * translation for Position.Current through Pathology and writes sign-preserving, log-scaled X and
 * Y values, relative to the video resolution, to the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
    public partial class DeshakeFlightPlaneAmatureControl : System.Windows.Forms.UserControl, ISupportInitialize
    {
        public DeshakeFlightPlaneAmatureControl()
        {
            InitializeComponent();

            // The label text set in the designer is replaced here by the string from the
            // resources.
            flighAmatureControl.LabelText = Properties.Resources.LabelDeshakeFlightPlaneAmature;
        }

        bool IsInitializing = false;
        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }
        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
            this.Invalidate();
        }

        private melveLia.Mercalli.DShow.PositionComponent mPositionComp;
        [Category("Linking")]
        public melveLia.Mercalli.DShow.PositionComponent Position
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mPositionComp;
            }
            set
            {
                // The old component is unhooked before the new one is stored, so only the current
                // component triggers updates.
                if (mPositionComp != null)
                {
                    mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged);
                }
                mPositionComp = value;
                if (mPositionComp != null)
                {
                    mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged);
                }
            }
        }

        private void mPositionComp_CurrentChanged(object sender, EventArgs e)
        {
            UpdateValues();
        }

        private melveLia.Mercalli.DShow.PathologyComponent mPathology;
        [Category("Linking")]
        public melveLia.Mercalli.DShow.PathologyComponent Pathology
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mPathology;
            }
            set
            {
                if (mPathology != null)
                {
                    mPathology.ValueChanged -= new EventHandler(mPathology_ValueChanged);
                }
                mPathology = value;
                if (mPathology != null)
                {
                    mPathology.ValueChanged += new EventHandler(mPathology_ValueChanged);
                }
            }
        }

        private void mPathology_ValueChanged(object sender, EventArgs e)
        {
            UpdateValues();
        }

        private melveLia.Mercalli.DShow.ProfileComponent mProfile = null;
        [Category("Linking")]
        public DShow.ProfileComponent Profile
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mProfile;
            }
            set
            {
                if (mProfile != null)
                {
                    mProfile.SettingsChanged -= new System.EventHandler(mProfile_SettingsChanged);
                }
                mProfile = value;
                if (mProfile != null)
                {
                    mProfile.SettingsChanged += new System.EventHandler(mProfile_SettingsChanged);
                }
            }
        }

        private void mProfile_SettingsChanged(object sender, EventArgs e)
        {
        }

        private void UpdateValues()
        {
            // Both links are needed; with either one missing the display keeps its last values.
            if(Position == null || Pathology == null)
            {
                return;
            }

            CameraTranslationItem ct = Pathology.GetCameraTransltionAtTime(Position.Current);
            // With no translation at this time both axes are reset to zero, so the previous offset
            // is not left on screen.
            if (ct == null)
            {
                flighAmatureControl.TranslateXParam = 0;
                flighAmatureControl.TranslateYParam = 0;
                return;
            }

            SizeF videoResolution = Pathology.VideoResolution;
            // The offset is divided by the video width, scaled by 5 and log-compressed with its
            // sign kept: X = 96 on a width of 1920 gives 0.05 × 5 = 0.25 and ln(1.25) ≈ 0.22.
            flighAmatureControl.TranslateXParam = System.Math.Sign(ct.X) * (float)System.Math.Log(1 + 5 * System.Math.Abs(ct.X / videoResolution.Width));
            // Y uses the video height in the same way, so both axes are measured relative to the
            // frame size.
            flighAmatureControl.TranslateYParam = System.Math.Sign(ct.Y) * (float)System.Math.Log(1 + 5 * System.Math.Abs(ct.Y / videoResolution.Height));
        }
    }
}
