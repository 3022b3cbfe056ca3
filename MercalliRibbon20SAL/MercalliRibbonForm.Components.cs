/*
 * Holds the form's designer-style field declarations for the ribbon, the navigator pages and split
 * containers, the custom chart and instrument controls, the status-bar items and the
 * media-processing components, plus the Dispose override. The fields have no initializers, so each
 * stays null until something assigns it. Ribbon structure follows Krypton's nesting: tabs contain
 * groups, and groups contain triples, lines, custom-control wrappers and check boxes. Dispose
 * first releases the container of owned components, then hands off to the base form.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using melveLia.Mercalli.UI;
using melveLia.Mercalli.DShow;
using DirectShowLib;
using DirectShowLib.Conversion;

namespace MercalliRibbon20SAL
{
    partial class MercalliRibbonForm
    {
        #region --- components ---

        /// <summary>
        /// Standard container for non-visual components. Anything added to it is disposed together
        /// by Dispose below. It can be null, which is why Dispose tests it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Krypton controls whose palette mode is Global take their palette from the
        /// KryptonManager's global settings, so one manager affects every such control on the form
        /// at once.
        /// </summary>
        private KryptonManager kryptonManager;
        private System.Windows.Forms.StatusStrip statusStrip;
        private KryptonRibbon kryptonRibbon;
        private KryptonPanel kryptonPanel;
        private OpenFileDialog openMediaFileDialog;
        private SaveFileDialog observerSaveFileDialog;

        /* RibbonTabs */

        private KryptonRibbonTab startRibbonTab;
        private KryptonRibbonTab exportRibbonTab;
        private KryptonRibbonTab debugRibbonTab;
        /// <summary>
        /// A KryptonRibbonContext groups the ribbon tabs that carry its name in their ContextName.
        /// Those tabs show only while the context is listed in the ribbon's SelectedContext, so a
        /// contextual tab can be hidden without being removed.
        /// </summary>
        private KryptonRibbonContext exportRibbonContext;


        /* KryptonRibbonGroups */

        private KryptonRibbonGroup openMediaRibbonGroup;
        private KryptonRibbonGroup enhancerRibbonGroup;

        private KryptonRibbonGroup stabilizerOptionsRibbonGroup;
        private KryptonRibbonGroup viewRibbonGroup;
        private KryptonRibbonGroup playbackRibbonGroup;
        private KryptonRibbonGroup uiRibbonGroup;
        private KryptonRibbonGroup debugObserverRibbonGroup;
        private KryptonRibbonGroup exportControlRibbonGroup;

        /* KryptonRibbonGroupTriple*/

        private KryptonRibbonGroupTriple openMediaRibbonGroupTriple;
        private KryptonRibbonGroupTriple mediaAnalysisRibbonGroupTriple;
        private KryptonRibbonGroupTriple viewRibbonGroupTriple;
        private KryptonRibbonGroupTriple debugObserverRibbonGroupTriple;
        private KryptonRibbonGroupTriple exportControlRibbonGroupTriple;

        /* KryptonRibbonGroupButton*/

        private KryptonRibbonGroupButton openMediaRibbonGroupButton;
        private KryptonRibbonGroupButton startAnalysisRibbonGroupButton;
        private KryptonRibbonGroupButton analysisCancelRibbonGroupButton;
        private KryptonRibbonGroupButton saveObserverRibbonGroupButton;
        private KryptonRibbonGroupButton observerClearRibbonGroupButton;
        private KryptonRibbonGroupButton exportStartRibbonGroupButton;
        private KryptonRibbonGroupButton exportCancelRibbonGroupButton;

        /* KryptonRibbonGroupLines*/

        private KryptonRibbonGroupLines enhancerRibbonGroupLines;
        private KryptonRibbonGroupLines stalilizerOptionsRibbonGroupLines1;
        private KryptonRibbonGroupLines stalilizerOptionsRibbonGroupLines2;
        private KryptonRibbonGroupLines kryptonRibbonGroupLines2;
        private KryptonRibbonGroupLines kryptonRibbonGroupLines3;
        private KryptonRibbonGroupLines viewRibbonGroupLines;
        private KryptonRibbonGroupLines playbackRibbonGroupLines;
        private KryptonRibbonGroupLines uiRibbonGroupLines1;
        private KryptonRibbonGroupLines kryptonRibbonGroupLines1;

        /* KryptonRibbonGroupCustomControl */

        private KryptonRibbonGroupCustomControl profileRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl smoothRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl sensorRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl splitscreenRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl splitscreenRibbonGroupCustomControl1;
        private KryptonRibbonGroupCustomControl bypassRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl playbackRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl kryptonRibbonGroupCustomControl1;
        private KryptonRibbonGroupCustomControl kryptonRibbonGroupCustomControl2;
        private KryptonRibbonGroupCustomControl kryptonRibbonGroupCustomControl3;
        private KryptonRibbonGroupCustomControl kryptonRibbonGroupCustomControl4;
        private KryptonRibbonGroupCustomControl suppressZoomRibbonGroupCustomControl;
        private KryptonRibbonGroupCustomControl viewRotationRibbonGroupCustomControl;

        private KryptonRibbonGroupTextBox observerInfoRibbonGroupTextBox;

        /* Custom Controls */

        private KryptonProfileComboboxControl profileComboboxControl;
        private KryptonRollershutterCompensationCheckboxControl rollershutterCompensationCheckboxControl;
        private KryptonSuppressZoomControl suppressZoomControl;

        /* others */

        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;


        /* kryptonPanel */

        private KryptonPanel playbackControlPanel;
        private KryptonPanel deshakeAmaturePanel; 
        private KryptonPanel analysisAmaturePanel;
        private KryptonPanel bannerPanel;

        /// <summary>
        /// Each KryptonSplitContainer has exactly two panels, Panel1 and Panel2. Layouts needing
        /// more than two regions are built by placing one split container inside a panel of
        /// another.
        /// </summary>
        private KryptonSplitContainer analysisMainSplitContainer;
        private KryptonSplitContainer analysisChartSplitContainer;
        private KryptonSplitContainer deshakeMainSplitContainer;
        private KryptonSplitContainer deshakePreviewSplitContainer;
        private KryptonSplitContainer deshakePreviewAmatureSplitContainer;

        /// <summary>
        /// These are plain WinForms TableLayoutPanels, not Krypton types, so they do not take the
        /// Krypton palette unless their background is set explicitly.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel deshakegeneralOptionTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel deshakeSliderOptionTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel deshakeAmatureTableLayoutPanel;
        
        /* The KryptonNavigator control is used to host groups of pages */

        private KryptonNavigator workflowNavigator;
        private KryptonPage analysisPage;
        private KryptonPage deshakePage;
        private KryptonPage exportPage;
        private KryptonPage exportFinishedPage;

        /// <summary>
        /// The second navigator is a separate page set. Its selection is independent of the outer
        /// navigator, which means selecting one of its pages does not change the selected outer
        /// page.
        /// </summary>
        private KryptonNavigator deshakeOptionsNavigator;
        private KryptonPage deshakeGeneralOptionPage;
        private KryptonPage deshakeSliderOptionPage;
        private KryptonPage deshakeFormatPage;
        
        /* kryptonLabel */
                
        private KryptonLabel analysisHeaderLabel;
        private KryptonLabel melveliaImageLabel;

        /* melveLia.Mercalli.UI */
        private AnalysisMagnitudeChartControl analysisMagnitudeChartControl;        
        private AnalysisColAmplitudeControl analysisColAmplitudeControl;        
        private AnalysisFlightRollAmatureControl analysisFlightRollAmatureControl1;
        private AnalysisFlightVecLoadAmatureControl analysisFlightVecLoadAmatureControl1;        
        private AnalysisSpeedTachometerControl analysisSpeedTachometerControl;        
        private DeshakeTimeCodeLedControl deshakeTimeCodeLedControl;
        private RulerControl rulerControl;        
        private PathologyChartControl pathologyChartControl;

        private KryptonButton bypassButton;
        private KryptonButton pauseButton;
        private KryptonButton playButton;

        /* melveLia.Mercalli.DShow */

        private AnalysisComponent analysis;
        private AnalysisPreviewControl analysisPreviewControl1;                
        private DeshakeComponent deshake;
        private DeshakePreviewControl deshakePreviewControl;
        private FormatComponent formatComp;
        private MercalliBaseFilterComponent mercalliBaseFilter;
        private PathologyComponent pathology;
        private PositionComponent position;
        private ProfileComponent profile;
        private TransformComponent transform;
        private WorkflowComponent workflow;
        
        private KryptonSmoothingControl smoothingControl;

        /// <summary>
        /// ToolStripProgressBar and ToolStripStatusLabel are ToolStripItems. They are drawn only
        /// after being added to a strip's Items collection, such as that of the StatusStrip
        /// declared above.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripProgressLabel;

        private KryptonBorderModeControl kryptonBorderModeControl1;
        private KryptonGroupBox borderHandlingGroupBox;
        private KryptonPanel kryptonPanel1;
        private KryptonPanel kryptonPanel2;
        private KryptonSmoothingControl kryptonSmoothingControl1;
        private KryptonZTranslationSmoothingControl kryptonZTranslationSmoothingControl1;
        private KryptonZRotationSmoothingControl kryptonZRotationSmoothingControl1;
        private KryptonXRotationSmoothingControl kryptonXRotationSmoothingControl1;
        private KryptonYRotationSmoothingControl kryptonYRotationSmoothingControl1;
        private KryptonDynamicCameraCheckboxControl kryptonDynamicCameraCheckboxControl1;
        private KryptonPanel deshakeFormatPanel;

        private KryptonPanel kryptonPanel4;
        private FormatInfoControl analysieFormatInfo;

        private System.Windows.Forms.ToolStripStatusLabel formatSizeToolStripStatusLabel;

        private FormatInfoControl formatInfoControl;
        private AnalysisEvaluationComponent analysisEvaluation;

        private DeshakeFlightPlaneAmatureControl deshakeFlightPlaneAmatureControl1;
        private DeshakeFlightRollAmatureControl deshakeFlightRollAmatureControl1;
        private DeshakeFlightGForceAmatureControl deshakeFlightGForceAmatureControl1;
        private DeshakeFlightUpWayAmatureControl deshakeFlightUpWayAmatureControl1;
        private DeshakeFlightSensorAmatureControl deshakeFlightSensorAmatureControl1;
        private DeshakeFlightSuppressAmatureControl deshakeFlightSuppressAmatureControl1;

        private KryptonChartTypeVerticalControl chartTypeVerticalControl;        
        private KryptonSplitscreenOptionControl splitscreenOptionControl;
        private KryptonViewRotationOptionControl viewRotationOptionControl;

        private CheckInstalledComponent checkInstalledComponent;
        private ErrorReportComponent errorReportComponent;
        private KryptonExportFinishedControl exportFinishedControl;

        private FilterGraphComponent filterGraph;

        private ExportComponent export;
        private KryptonExportMediaFileControl exportMediaFileControl;
        private KryptonPanel exportPanel;

        private AppComponent appSettings;

        /// <summary>
        /// Ribbon check boxes expose their state through Checked and CheckState, and they raise
        /// CheckedChanged when toggled.
        /// </summary>
        private KryptonRibbonGroupCheckBox showQualityWarningsRibbonGroupCheckBox;
        private KryptonRibbonGroupCheckBox showFlightAmaturesRibbonGroupCheckBox;
        private ExtToolTipComponent toolTip;

        private KryptonHeaderGroup deshakeTipHeaderGroup;
        private KryptonLinkLabel tipLinkLabel1;
        private KryptonLinkLabel tipLinkLabel2;
        private KryptonLinkLabel tipLinkLabel3;
        private ClickBlockerComponent clickBlocker;
        private HotKeysComponent hotKeys;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolStripStatusLabel formatDurationToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel formatFieldOrderToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel formatRateToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel rangeToolStripStatusLabel;
        private GlossControl deshakeLogoBanner;

        private GlossControl analysisLogoBanner;
        private System.Windows.Forms.ToolStripStatusLabel displaySizeToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel displayRateToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel displayToolStripStatusLabel;

        private KryptonLinkLabel tipLinkLabel4;
        private ObserverComponent observerWatch;
        private ObserverWatchDogComponent observerWatchDog;
        #endregion

        #region --- dispose ---

        /// <summary>
        /// Follows the standard dispose pattern. When disposing is true the call came from
        /// Dispose() and managed resources are released. When it is false it came from a finalizer,
        /// and only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null test covers a form with no components added, where the container is never
            // created. Calling Dispose on null here would throw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both branches and runs last, so the base form frees its window handle and
            // child controls even when components is null.
            base.Dispose(disposing);
        }

        #endregion

    }
}
