/*
 * Drives the roll display of the embedded FlighAmatureControl from a running analysis. Setting
 * Analysis subscribes to its start, progress, stop and completion events. Started calls Connect,
 * which takes the filter from Analysis.Deshaker.Mercalli and resets the smoothing state; stop and
 * completion call Disconnect, which clears the filter. Assigning Mercalli fetches that filter's
 * analysis-details COM object, and replacing or clearing AnalysisDetails releases the previous
 * one. Each Progress event calls AddValues, which reads the newest frame's rotation, folds its z
 * component into a decaying sum and writes two angles to the display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
    public partial class AnalysisFlightRollAmatureControl : System.Windows.Forms.UserControl, ISupportInitialize
    {
        public AnalysisFlightRollAmatureControl()
        {
            InitializeComponent();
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

        private AnalysisComponent mAnalysis;
        [Category("Linking")]
        public AnalysisComponent Analysis
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mAnalysis;
            }
            set
            {
                // The equality check keeps a repeated assignment from detaching and reattaching
                // the same handlers.
                if (mAnalysis != value)
                {
                    if (mAnalysis != null)
                    {
                        // Disconnect runs before the old analysis is unhooked, so the details
                        // object obtained through it is released when the control switches
                        // analyses.
                        Disconnect();
                        mAnalysis.Started -= new EventHandler(mAnalysis_Started);
                        mAnalysis.Completed -= new EventHandler(mAnalysis_Completed);
                        mAnalysis.Progress -= new EventHandler(mAnalysis_Progress);
                        mAnalysis.Stoped -= new System.EventHandler(mAnalysis_Stoped);
                    }
                    mAnalysis = value;
                    if (mAnalysis != null)
                    {
                        mAnalysis.Started += new EventHandler(mAnalysis_Started);
                        mAnalysis.Completed += new EventHandler(mAnalysis_Completed);
                        mAnalysis.Progress += new EventHandler(mAnalysis_Progress);
                        mAnalysis.Stoped += new System.EventHandler(mAnalysis_Stoped);
                    }
                }
            }
        }

        private void mAnalysis_Stoped(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void mAnalysis_Progress(object sender, EventArgs e)
        {
            AddValues();
        }

        private void mAnalysis_Completed(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void mAnalysis_Started(object sender, EventArgs e)
        {
            Connect();
        }

        private IMercalliBaseFilter mMercalli;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMercalliBaseFilter Mercalli
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mMercalli;
            }
            set
            {
                if (mMercalli != value)
                {
                    mMercalli = value;
                    // Clearing first releases the old details object even when the new filter is
                    // null.
                    AnalysisDetails = null;
                    if (mMercalli != null)
                    {
                        object d = null;
                        // The filter returns the details as an untyped out object; the cast below
                        // requires it to implement IMercalliAnalysisDetails.
                        mMercalli.get_AnalysisDetails(out d);
                        AnalysisDetails = (IMercalliAnalysisDetails)d;
                    }
                }
            }
        }

        private IMercalliAnalysisDetails mAnalysisDetails;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMercalliAnalysisDetails AnalysisDetails
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mAnalysisDetails;
            }
            set
            {
                if (mAnalysisDetails != value)
                {
                    if (mAnalysisDetails != null)
                    {
                        // The control owns the COM reference it holds: the old one is released on
                        // every change, including a change to null.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(mAnalysisDetails);
                    }
                    mAnalysisDetails = value;
                }
            }
        }

        public FlighAmatureControl AmatureControl
        {
            get
            {
                return flighAmatureControl;
            }
        }


        void Connect()
        {
            // Analysis is non-null here because Connect is only reached from that analysis's
            // Started event; the resets below make a new run start from an empty sum and no seen
            // frames.
            Mercalli = Analysis.Deshaker.Mercalli;

            LastProcessedFrame = 0;
            CurZRotation = 0;

            AmatureControl.RotationAParam = 0;
            AmatureControl.RotationBParam = 0;
        }

        void Disconnect()
        {
            Mercalli = null;
        }

        void AddValues()
        {
            IMercalliAnalysisDetails details = AnalysisDetails;
            if (details == null)
            {
                return;
            }

            int current;
            details.get_FrameCount(out current);
            // Progress can fire without a new frame; returning here keeps the 0.9 decay from being
            // applied twice to the same frame.
            if(LastProcessedFrame == current)
            {
                return;
            }

            LastProcessedFrame = current;

            float x, y, z;
            // The last analysed frame (count minus one) is the frame index.
            details.Rotation(current - 1, out x, out y, out z);

            // Exponential decay, so older rotations fade by 0.9 per frame: a previous 0.1 with z =
            // 0.02 gives 0.09 + 0.02 = 0.11.
            CurZRotation *= 0.9f;
            CurZRotation += z;

            // The sum is treated as radians: 0.11 × 57.2958 ≈ 6.30 degrees goes to RotationAParam.
            float degFactor = (float)(180 / System.Math.PI);
            AmatureControl.RotationAParam = (float)CurZRotation * degFactor;
            // RotationBParam compresses the same angle logarithmically and keeps its sign: 40 ×
            // ln(1 + 6.30) ≈ 79.5, so large swings grow slowly.
            AmatureControl.RotationBParam = System.Math.Sign(CurZRotation) * 40 * (float)System.Math.Log(1 + degFactor * System.Math.Abs(CurZRotation));
        }
        /// <summary>
        /// Frame count seen by the last AddValues call; 0 until the first frame arrives.
        /// </summary>
        private int LastProcessedFrame = 0;
        private float CurZRotation = 0;
    }
}
