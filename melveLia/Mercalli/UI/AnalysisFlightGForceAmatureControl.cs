/*
 * Drives a G-force style gauge from a running analysis. While an analysis runs, the control holds
 * the details object of the deshaker's Mercalli filter. On each progress event it reads the
 * translation of the newest analysed frame and passes a log-scaled, sign-flipped X and Y value to
 * the embedded FlighAmatureControl. The Analysis property wires Started to Connect, Progress to
 * AddValues, and both Completed and Stoped to Disconnect. Replacing or clearing AnalysisDetails
 * releases the previous COM object, so at most one details reference is held at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
    public partial class AnalysisFlightGForceAmatureControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Frame count seen at the last progress update; Connect resets it to zero so that
        /// AddValues can skip repeated counts.
        /// </summary>
        int LastProcessedFrame;

        public AnalysisFlightGForceAmatureControl()
        {
            InitializeComponent();
        }

        #region ISupportInitialize Members

        bool IsInitializing;

        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;

            // Repaints once designer initialisation has finished.
            Invalidate();
        }

        #endregion

        AnalysisComponent mAnalysis;
        [Category("Linking")]
        public AnalysisComponent Analysis
        {
            get
            {
                return mAnalysis;
            }
            set
            {
                if (mAnalysis != value)
                {
                    if (mAnalysis != null)
                    {
                        // When switching analyses, Disconnect first releases the details taken
                        // from the old analysis, and then the handlers are detached so the old
                        // analysis no longer drives this gauge.
                        Disconnect();

                        mAnalysis.Started -= mAnalysis_Started;
                        mAnalysis.Completed -= mAnalysis_Completed;
                        mAnalysis.Progress -= mAnalysis_Progress;
                        mAnalysis.Stoped -= mAnalysis_Stoped;
                    }

                    mAnalysis = value;

                    if (mAnalysis != null)
                    {
                        mAnalysis.Started += new EventHandler(mAnalysis_Started);
                        mAnalysis.Completed += new EventHandler(mAnalysis_Completed);
                        mAnalysis.Progress += new EventHandler(mAnalysis_Progress);
                        mAnalysis.Stoped += new EventHandler(mAnalysis_Stoped);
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

        IMercalliBaseFilter mMercalli;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMercalliBaseFilter Mercalli
        {
            get
            {
                return mMercalli;
            }
            set
            {
                if (mMercalli != value)
                {
                    mMercalli = value;

                    // Clearing first releases the previous details object through the
                    // AnalysisDetails setter; it stays null if the new filter is null.
                    AnalysisDetails = null;

                    if (mMercalli != null)
                    {
                        object details = null;
                        // The filter hands back a plain object, and the explicit cast below throws
                        // if that object does not implement IMercalliAnalysisDetails.
                        mMercalli.get_AnalysisDetails(out details);

                        AnalysisDetails = (IMercalliAnalysisDetails)details;
                    }
                }
            }
        }

        IMercalliAnalysisDetails mAnalysisDetails;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMercalliAnalysisDetails AnalysisDetails
        {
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
                        Marshal.ReleaseComObject(mAnalysisDetails);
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

        private void Connect()
        {
            // Only called from the Started event, so Analysis is set; assigning Mercalli also
            // fetches fresh analysis details.
            Mercalli = Analysis.Deshaker.Mercalli;

            // Resetting the frame counter and the gauge parameters starts each run from a centred
            // display.
            LastProcessedFrame = 0;

            AmatureControl.TranslateXParam = 0;
            AmatureControl.TranslateYParam = 0;
        }

        private void Disconnect()
        {
            Mercalli = null;
        }

        private void AddValues()
        {
            if (AnalysisDetails == null)
            {
                return;
            }

            int FrameIndex;
            AnalysisDetails.get_FrameCount(out FrameIndex);

            // Progress can arrive without a new frame, and an unchanged count means there is
            // nothing new to show; a count of zero right after Connect also returns here, so index
            // -1 is not queried then.
            if (LastProcessedFrame == FrameIndex)
            {
                return;
            }

            LastProcessedFrame = FrameIndex;

            SizeF Resolution = Analysis.VideoResolution;

            float TranslateParamX;
            float TranslateParamY;
            float TranslateParamZ;

            // The last analysed frame (count minus one) is the frame index to query.
            AnalysisDetails.TranslationXYZ(FrameIndex - 1, out TranslateParamX, out TranslateParamY, out TranslateParamZ);

            // The X shift becomes a fraction of frame width, is compressed with ln(1 +
            // 83·fraction) and gets the opposite sign; example: width 1920 and shift 96 px give
            // 0.05, then ln(5.15) ≈ 1.64, shown as -1.64, while a zero shift gives 0.
            AmatureControl.TranslateXParam = (-Math.Sign(TranslateParamX) * (float)Math.Log(1 + 83 * (Math.Abs(TranslateParamX) / Resolution.Width)));
            // Same mapping for Y, measured against frame height.
            AmatureControl.TranslateYParam = (-Math.Sign(TranslateParamY) * (float)Math.Log(1 + 83 * (Math.Abs(TranslateParamY) / Resolution.Height)));
        }
    }
}
