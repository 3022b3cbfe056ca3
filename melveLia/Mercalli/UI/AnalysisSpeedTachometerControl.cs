/*
 * Shows the analysis speed on a tachometer dial. The control subscribes to the
 * AnalysisSpeedChanged event of the assigned analysis component. Each time that event fires, it
 * moves the needle to the current speed and sets the recommended mark to the maximal speed. Both
 * fall back to zero when there is no analysis or no graph.
 */
using melveLia.Mercalli.UI.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Provides a tachometer for the analysis speed.
    /// </summary>
    public partial class AnalysisSpeedTachometerControl : UserControl
    {
        public AnalysisSpeedTachometerControl()
        {
            InitializeComponent();

            // Replaces the designer's dial label with a localized unit and its preview value of 20
            // with zero, so the gauge starts empty.
            this.tachometerControl.DialText = Resources.FpsUnit;
            this.tachometerControl.Value = 0F;
        }


        private DShow.AnalysisComponent mAnalysis;

        [Category("Behavior")]
        public DShow.AnalysisComponent Analysis
        {
            get { return this.mAnalysis; }
            set
            {
                // Detaching from the old component before attaching to the new one keeps a single
                // handler subscribed; assigning the same component again is skipped.
                if (this.mAnalysis != value)
                {
                    if (this.mAnalysis != null)
                    {
                        this.mAnalysis.AnalysisSpeedChanged -= new EventHandler(mAnalysis_AnalysisSpeedChanged);
                    }
                    this.mAnalysis = value;
                    if (this.mAnalysis != null)
                    {
                        this.mAnalysis.AnalysisSpeedChanged += new EventHandler(mAnalysis_AnalysisSpeedChanged);
                    }
                }
            }
        }


        void mAnalysis_AnalysisSpeedChanged(object sender, EventArgs e)
        {
            UpdateValues();
        }

        private void UpdateValues()
        {
            if ((Analysis == null) || (Analysis.Graph == null))
            {
                this.tachometerControl.Value = 0f;
                this.tachometerControl.RecommendedValue = 0F;
            }
            else
            {
                tachometerControl.Value = Analysis.CurrentAnalysisSpeed;
                tachometerControl.RecommendedValue = Analysis.MaximalAnalysisSpeed;
            }
        }


    }
}
