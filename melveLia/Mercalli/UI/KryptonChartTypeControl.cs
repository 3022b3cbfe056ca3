/*
 * Provides a row of five check buttons that choose which chart a linked PathologyChartControl
 * shows and mirror its current choice. Each button's Click handler writes one PathologyChartType
 * to ChartControl.Chart. UpdateStat rechecks the buttons when the chart control raises
 * ChartChanged and when a control is linked. The constructor replaces the designer tooltips of
 * four buttons with resource strings, while the zoom button keeps its designer text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
    public partial class KryptonChartTypeControl : UserControl
    {
        public KryptonChartTypeControl()
        {
            InitializeComponent();
            toolTip1.SetToolTip(translationXYCorrectionCheckButton, melveLia.Mercalli.UI.Properties.Resources.SelectTranslationChartToolTip);
            toolTip1.SetToolTip(rotationCorrectionCheckButton, melveLia.Mercalli.UI.Properties.Resources.SelectRotationChartToolTip);
            toolTip1.SetToolTip(rollershutterCorrectionCheckButton, melveLia.Mercalli.UI.Properties.Resources.SelectSensorChartToolTip);
            toolTip1.SetToolTip(rotationXYCorrectionCheckButton, melveLia.Mercalli.UI.Properties.Resources.SelectTiltChartToolTip);

        }

        /// <summary>
        /// Raised only while UpdateStat assigns the buttons' Checked state, so it is nonzero
        /// exactly during that update.
        /// </summary>
        int DisableNotifyCount;

        PathologyChartControl mChartControl;
        [Category("Linking")]
        public PathologyChartControl ChartControl
        {
            get
            {
                return mChartControl;
            }
            set
            {
                // Relinking moves the ChartChanged subscription from the old control to the new
                // one and refreshes the buttons; setting null only unsubscribes, since UpdateStat
                // returns early without a control.
                if (mChartControl != value)
                {
                    if (mChartControl != null)
                    {
                        mChartControl.ChartChanged -= mChartControl_ChartChanged;
                    }

                    mChartControl = value;

                    if (mChartControl != null)
                    {
                        mChartControl.ChartChanged += mChartControl_ChartChanged;
                    }

                    UpdateStat();
                }
            }
        }

        private void mChartControl_ChartChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        private void UpdateStat()
        {
            if (ChartControl == null)
            {
                return;
            }

            DisableNotifyCount++;

            // Each button is checked only when its chart type matches, so at most one is checked;
            // a chart type outside these five leaves all of them unchecked.
            translationXYCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.TranslationXYCorrection;
            rotationCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.RotationZCorrection;
            rollershutterCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.RollershutterCorrection;
            translationZCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.TranslationZCorrection;
            rotationXYCorrectionCheckButton.Checked = ChartControl.Chart == PathologyChartType.RotationXYCorrection;
            
            DisableNotifyCount--;
        }

        private void rotationCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            // Clicks do nothing while no chart control is linked; otherwise the button states
            // follow once the control raises ChartChanged.
            if (ChartControl != null)
            {
                ChartControl.Chart = PathologyChartType.RotationZCorrection;
            }
        }

        private void translationXYCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if (ChartControl != null)
            {
                ChartControl.Chart = PathologyChartType.TranslationXYCorrection;
            }
        }

        private void rollershutterCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if (ChartControl != null)
            {
                ChartControl.Chart = PathologyChartType.RollershutterCorrection;
            }
        }

        private void translationZCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if (ChartControl != null)
            {
                ChartControl.Chart = PathologyChartType.TranslationZCorrection;
            }
        }

        private void rotationXYCorrectionCheckButton_Click(object sender, EventArgs e)
        {
            if (ChartControl != null)
            {
                ChartControl.Chart = PathologyChartType.RotationXYCorrection;
            }
        }
    }
}
