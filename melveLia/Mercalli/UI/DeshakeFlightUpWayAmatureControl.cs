/*
 * Shows the camera translation history of a video inside a child FlighAmatureControl, and redraws
 * it as playback moves. Assigning the Position, Pathology or Profile property swaps the event
 * subscription from the old component to the new one. Position and Pathology change events both
 * call UpdateValues. UpdateValues converts the current position to a frame number and fills the
 * child's Param2D with up to 30 recent translations, each scaled by the video resolution. Profile
 * changes are routed to UpdateStatus.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using ComponentFactory.Krypton.Toolkit;

using melveLia.Mercalli.DShow;

using System.Linq;

#endregion Using

namespace melveLia.Mercalli.UI
{
    public class DeshakeFlightUpWayAmatureControl : UserControl, ISupportInitialize
    {
        #region Construction / Destruction

        public DeshakeFlightUpWayAmatureControl()
        {
            InitializeComponent();

            // fix static strings
            flighAmatureControl.LabelText = Properties.Resources.LabelDeshakeFlightHistoryAmature;
        }

        #endregion Construction / Destruction

        #region ISupportInitialize Members

        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
            // Repaints once the designer has finished setting properties.
            Invalidate();
        }

        #endregion ISupportInitialize Members

        #region Data Interface

        [Category("Linking")]
        public PositionComponent Position
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPositionComp; }
            // The old component is unhooked first, so it stops calling into this control.
            // Reassigning the same instance still leaves exactly one handler attached.
            set
            {
                // link events
                if (mPositionComp != null) { mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged); }
                mPositionComp = value;
                if (mPositionComp != null) { mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged); }
            }
        }

        void mPositionComp_CurrentChanged(object sender, EventArgs e)
        {
            // update value from path
            UpdateValues();
        }

        [Category("Linking")]
        public PathologyComponent Pathology
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathology; }
            set
            {
                // link events
                if (mPathology != null) { mPathology.ValueChanged -= new EventHandler(mPathology_ValueChanged); }
                mPathology = value;
                if (mPathology != null) { mPathology.ValueChanged += new EventHandler(mPathology_ValueChanged); }

                // reset last temp data
                flighAmatureControl.ParamA = 0;
                flighAmatureControl.Param2D = null;
            }
        }

        void mPathology_ValueChanged(object sender, EventArgs e)
        {
            // update value from path
            UpdateValues();
        }

        [Category("Linking")]
        public ProfileComponent Profile
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mProfile; }
            set
            {
                // link events
                if (mProfile != null) { mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged); }
                mProfile = value;
                if (mProfile != null) { mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged); }

                // Applies the new profile's settings at once, without waiting for its first
                // SettingsChanged event.
                UpdateStatus();
            }
        }

        void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        #endregion Data Interface

        #region Private Methods
        void UpdateStatus()
        {
        }

        void UpdateValues()
        {
            // Both links are required. Until both are set, the child keeps whatever it last
            // displayed.
            if (Position == null || Pathology == null) return;

            long frameOff = Pathology.GetFrameNumerFromTime(Position.Current);
            // Frame numbers of 1 or below clear the display. Nothing is drawn until at least frame
            // 2.
            if (frameOff <= 1)
            {
                flighAmatureControl.Param2D = null;
                flighAmatureControl.ParamA = 0;
                return;
            }

            SizeF videoRes = Pathology.VideoResolution;
            // Caps the trail at 30 samples, walking backwards from the current frame. For example,
            // frame 12 gives 12 samples (frames 12 down to 1), and frame 100 gives frames 100 down
            // to 71. Index 0 is always the current frame.
            long points = System.Math.Min(30, frameOff);
            PointF[] points3d = new PointF[points];
            for (int i = 0; i < points; i++)
            {
                CameraTranslationItem cam = Pathology.GetCameraTransltionAtFrame(frameOff - i);
                // A frame without a translation keeps that entry at the default (0,0).
                if (cam != null)
                {
                    // Dividing by the frame size makes the offsets resolution independent. For
                    // example, X = 96 at width 1920 gives 0.05.
                    points3d[i].X = (float)cam.X / videoRes.Width;
                    points3d[i].Y = (float)cam.Y / videoRes.Height;
                }
            }

            // ParamA is not touched here, so it keeps the value last set by the Pathology setter
            // or by the early-return branch.
            flighAmatureControl.Param2D = points3d;
        }

        #endregion Private Methods

        #region Private Members

        IContainer components;
        FlighAmatureControl flighAmatureControl;
        bool IsInitializing = false;

        PositionComponent   mPositionComp;  // view component this control is linked to
        PathologyComponent mPathology;      // view component this control is linked to
        ProfileComponent mProfile;          // view component this control is linked to

        #endregion Private Members

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check decides whether
            // anything is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeshakeFlightUpWayAmatureControl));
            this.flighAmatureControl = new FlighAmatureControl();
            this.SuspendLayout();
            // 
            // flighAmatureControl
            // 
            this.flighAmatureControl.AmatureType = FlighAmatureType.Wind;
            this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
            this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flighAmatureControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
            this.flighAmatureControl.LabelText = "History";
            this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
            this.flighAmatureControl.Name = "flighAmatureControl";
            float[] objParam1D = new float[5];
            this.flighAmatureControl.Param1D = objParam1D;

            System.Drawing.PointF[] objParam2D ={ 
((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))), 
((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))), 
((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))), 
((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))), 
((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
            this.flighAmatureControl.Param2D = objParam2D;
            
            this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
            this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.Tomato;
            this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.LightSteelBlue;
            this.flighAmatureControl.Symmetric = false;
            this.flighAmatureControl.TabIndex = 0;
            this.flighAmatureControl.ThresholdBandWidth = 14;
            // 
            // DeshakeFlightUpWayAmatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flighAmatureControl);
            this.Name = "DeshakeFlightUpWayAmatureControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
