using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using DirectShowLib.Conversion;
using melveLia.Mercalli.UI;
using melveLia.Mercalli.DShow;
using MercalliRibbon20SAL.Properties;

namespace MercalliRibbon20SAL
{
    partial class MercalliRibbonForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the window: the ribbon (start, export and debug tabs), the workflow navigator with
        /// its analysis, deshake, export and export-finished pages, the status bar, and the
        /// filter components linked to each other and to the controls that show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MercalliRibbonForm));
            this.kryptonManager = new KryptonManager(this.components);
            this.appSettings = new AppComponent(this.components);
            this.helpProvider = new HelpProvider();
            this.openMediaFileDialog = new OpenFileDialog();
            this.observerSaveFileDialog = new SaveFileDialog();

            // --- the filter components, linked as the workflow runs them ---
            this.mercalliBaseFilter = new MercalliBaseFilterComponent(this.components);
            this.filterGraph = new FilterGraphComponent(this.components) { MercalliComponent = this.mercalliBaseFilter };
            this.formatComp = new FormatComponent(this.components);
            this.analysis = new AnalysisComponent(this.components) { FilterGraphComponent = this.filterGraph, Deshaker = this.mercalliBaseFilter, Format = this.formatComp };
            this.analysisEvaluation = new AnalysisEvaluationComponent(this.components);
            this.deshake = new DeshakeComponent(this.components) { FilterGraphComponent = this.filterGraph, Format = this.formatComp };
            this.export = new ExportComponent(this.components) { FilterGraphComponent = this.filterGraph };
            this.position = new PositionComponent(this.components);
            this.pathology = new PathologyComponent(this.components) { Mercalli = this.mercalliBaseFilter, Format = this.formatComp };
            this.profile = new ProfileComponent(this.components) { Mercalli = this.mercalliBaseFilter };
            this.transform = new TransformComponent(this.components) { Mercalli = this.mercalliBaseFilter };
            this.deshakePreviewControl = new DeshakePreviewControl { Deshake = this.deshake, Dock = DockStyle.Fill, AllowDrop = true };
            this.workflow = new WorkflowComponent(this.components)
            {
                Mercalli = this.mercalliBaseFilter, FilterGraphComponent = this.filterGraph, Analysis = this.analysis,
                AnalysisEvaluation = this.analysisEvaluation, Deshake = this.deshake, Position = this.position,
                Pathology = this.pathology, Transform = this.transform, Profile = this.profile,
                DeshakePreview = this.deshakePreviewControl, Export = this.export
            };
            this.export.Workflow = this.workflow;
            this.errorReportComponent = new ErrorReportComponent(this.components) { FilterGraphComponent = this.filterGraph };
            this.checkInstalledComponent = new CheckInstalledComponent(this.components);
            this.toolTip = new ExtToolTipComponent(this.components);
            this.clickBlocker = new ClickBlockerComponent(this.components);
            this.hotKeys = new HotKeysComponent(this.components);
            this.observerWatch = new ObserverComponent(this.components);
            this.observerWatchDog = new ObserverWatchDogComponent(this.components);
            // --- the licence prompt at an unlicensed start, the upgrade offer at a licensed one ---
            this.LicenseDialog = new LicenseDialog
            {
                CaptionText = resources.GetString("LicenseDialog.CaptionText"), MessageText = resources.GetString("LicenseDialog.MessageText"),
                ClickBlockerMessageText = resources.GetString("LicenseDialog.ClickBlockerMessageText")
            };
            this.UpgradeDialog = new UpgradeDialog { CaptionText = resources.GetString("UpgradeDialog.CaptionText"), MessageText = resources.GetString("UpgradeDialog.MessageText") };

            // --- ribbon ---
            this.kryptonRibbon = new KryptonRibbon();
            this.startRibbonTab = new KryptonRibbonTab { Text = "Start" };
            this.exportRibbonTab = new KryptonRibbonTab { Text = "Export", ContextName = "Export" };
            this.debugRibbonTab = new KryptonRibbonTab { Text = "Debug" };
            this.exportRibbonContext = new KryptonRibbonContext { ContextName = "Export", ContextTitle = "Export", ContextColor = Color.OrangeRed };

            this.openMediaRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Open", TextLine2 = "Video", ImageLarge = Resources.Video24 };
            this.startAnalysisRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Analysis", ImageLarge = Resources.StartAnalysis32 };
            this.analysisCancelRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Cancel", ImageLarge = Resources.Cancel32 };
            this.openMediaRibbonGroupTriple = new KryptonRibbonGroupTriple();
            this.openMediaRibbonGroupTriple.Items.AddRange(new KryptonRibbonGroupItem[] { this.openMediaRibbonGroupButton, this.analysisCancelRibbonGroupButton });
            this.mediaAnalysisRibbonGroupTriple = new KryptonRibbonGroupTriple();
            this.mediaAnalysisRibbonGroupTriple.Items.Add(this.startAnalysisRibbonGroupButton);
            this.openMediaRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Video" };
            this.openMediaRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { this.openMediaRibbonGroupTriple, this.mediaAnalysisRibbonGroupTriple });

            this.profileComboboxControl = new KryptonProfileComboboxControl { Profile = this.profile };
            this.rollershutterCompensationCheckboxControl = new KryptonRollershutterCompensationCheckboxControl { Profile = this.profile };
            this.smoothingControl = new KryptonSmoothingControl { Profile = this.profile };
            this.profileRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.profileComboboxControl };
            this.sensorRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.rollershutterCompensationCheckboxControl };
            this.smoothRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.smoothingControl };
            this.enhancerRibbonGroupLines = new KryptonRibbonGroupLines();
            this.enhancerRibbonGroupLines.Items.AddRange(new KryptonRibbonGroupItem[] { this.profileRibbonGroupCustomControl, this.sensorRibbonGroupCustomControl, this.smoothRibbonGroupCustomControl });
            this.enhancerRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Stabilizer" };
            this.enhancerRibbonGroup.Items.Add(this.enhancerRibbonGroupLines);

            this.suppressZoomControl = new KryptonSuppressZoomControl { Profile = this.profile };
            this.suppressZoomRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.suppressZoomControl };
            this.stalilizerOptionsRibbonGroupLines1 = new KryptonRibbonGroupLines();
            this.stalilizerOptionsRibbonGroupLines1.Items.Add(this.suppressZoomRibbonGroupCustomControl);
            this.stabilizerOptionsRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Options" };
            this.stabilizerOptionsRibbonGroup.Items.Add(this.stalilizerOptionsRibbonGroupLines1);

            this.splitscreenOptionControl = new KryptonSplitscreenOptionControl { Transform = this.transform };
            this.viewRotationOptionControl = new KryptonViewRotationOptionControl { Transform = this.transform };
            this.bypassButton = new KryptonButton { Text = "Bypass", Size = new Size(90, 25) };
            this.splitscreenRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.splitscreenOptionControl };
            this.viewRotationRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.viewRotationOptionControl };
            this.bypassRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.bypassButton };
            this.viewRibbonGroupLines = new KryptonRibbonGroupLines();
            this.viewRibbonGroupLines.Items.AddRange(new KryptonRibbonGroupItem[] { this.splitscreenRibbonGroupCustomControl, this.viewRotationRibbonGroupCustomControl, this.bypassRibbonGroupCustomControl });
            this.viewRibbonGroup = new KryptonRibbonGroup { TextLine1 = "View" };
            this.viewRibbonGroup.Items.Add(this.viewRibbonGroupLines);

            this.playButton = new KryptonButton { Text = "Play", Size = new Size(60, 25), Location = new Point(0, 0) };
            this.pauseButton = new KryptonButton { Text = "Pause", Size = new Size(60, 25), Location = new Point(62, 0) };
            this.playbackControlPanel = new KryptonPanel { Size = new Size(124, 25) };
            this.playbackControlPanel.Controls.AddRange(new Control[] { this.playButton, this.pauseButton });
            this.playbackRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl { CustomControl = this.playbackControlPanel };
            this.playbackRibbonGroupLines = new KryptonRibbonGroupLines();
            this.playbackRibbonGroupLines.Items.Add(this.playbackRibbonGroupCustomControl);
            this.playbackRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Playback" };
            this.playbackRibbonGroup.Items.Add(this.playbackRibbonGroupLines);

            this.showQualityWarningsRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox { TextLine1 = "Quality warnings" };
            this.showFlightAmaturesRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox { TextLine1 = "Flight instruments" };
            this.uiRibbonGroupLines1 = new KryptonRibbonGroupLines();
            this.uiRibbonGroupLines1.Items.AddRange(new KryptonRibbonGroupItem[] { this.showQualityWarningsRibbonGroupCheckBox, this.showFlightAmaturesRibbonGroupCheckBox });
            this.uiRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Customize" };
            this.uiRibbonGroup.Items.Add(this.uiRibbonGroupLines1);
            this.startRibbonTab.Groups.AddRange(new KryptonRibbonGroup[] { this.openMediaRibbonGroup, this.enhancerRibbonGroup, this.stabilizerOptionsRibbonGroup, this.viewRibbonGroup, this.playbackRibbonGroup, this.uiRibbonGroup });

            this.exportStartRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Start", TextLine2 = "Export", ImageLarge = Resources.StartExport32 };
            this.exportCancelRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Cancel", ImageLarge = Resources.Cancel32 };
            this.exportControlRibbonGroupTriple = new KryptonRibbonGroupTriple();
            this.exportControlRibbonGroupTriple.Items.AddRange(new KryptonRibbonGroupItem[] { this.exportStartRibbonGroupButton, this.exportCancelRibbonGroupButton });
            this.exportControlRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Export" };
            this.exportControlRibbonGroup.Items.Add(this.exportControlRibbonGroupTriple);
            this.exportRibbonTab.Groups.Add(this.exportControlRibbonGroup);

            this.saveObserverRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Save", TextLine2 = "Protocol" };
            this.observerClearRibbonGroupButton = new KryptonRibbonGroupButton { TextLine1 = "Clear", TextLine2 = "Protocol" };
            this.observerInfoRibbonGroupTextBox = new KryptonRibbonGroupTextBox();
            this.debugObserverRibbonGroupTriple = new KryptonRibbonGroupTriple();
            this.debugObserverRibbonGroupTriple.Items.AddRange(new KryptonRibbonGroupItem[] { this.saveObserverRibbonGroupButton, this.observerClearRibbonGroupButton, this.observerInfoRibbonGroupTextBox });
            this.debugObserverRibbonGroup = new KryptonRibbonGroup { TextLine1 = "Protocol" };
            this.debugObserverRibbonGroup.Items.Add(this.debugObserverRibbonGroupTriple);
            this.debugRibbonTab.Groups.Add(this.debugObserverRibbonGroup);

            this.kryptonRibbon.RibbonContexts.Add(this.exportRibbonContext);
            this.kryptonRibbon.RibbonTabs.AddRange(new KryptonRibbonTab[] { this.startRibbonTab, this.exportRibbonTab, this.debugRibbonTab });
            this.kryptonRibbon.RibbonAppButton.AppButtonVisible = false;
            this.kryptonRibbon.Dock = DockStyle.Top;

            // --- analysis page ---
            this.analysisHeaderLabel = new KryptonLabel { Text = "Analysis", Dock = DockStyle.Top, LabelStyle = LabelStyle.TitleControl };
            this.analysisPreviewControl1 = new AnalysisPreviewControl { Analysis = this.analysis, Dock = DockStyle.Fill };
            this.analysisColAmplitudeControl = new AnalysisColAmplitudeControl { Analysis = this.analysis, Dock = DockStyle.Right };
            this.analysisMagnitudeChartControl = new AnalysisMagnitudeChartControl { Analysis = this.analysis, Dock = DockStyle.Fill };
            this.analysisSpeedTachometerControl = new AnalysisSpeedTachometerControl { Analysis = this.analysis };
            this.analysisFlightRollAmatureControl1 = new AnalysisFlightRollAmatureControl { Analysis = this.analysis };
            this.analysisFlightVecLoadAmatureControl1 = new AnalysisFlightVecLoadAmatureControl { Analysis = this.analysis };
            this.analysieFormatInfo = new FormatInfoControl { Format = this.formatComp, Dock = DockStyle.Bottom };
            this.analysisLogoBanner = new GlossControl { BannerImage = Resources.logo, Dock = DockStyle.Bottom, Height = 64 };
            this.analysisAmaturePanel = new KryptonPanel { Dock = DockStyle.Right, Width = 180 };
            this.analysisAmaturePanel.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { this.analysisSpeedTachometerControl, this.analysisFlightRollAmatureControl1, this.analysisFlightVecLoadAmatureControl1 } });
            this.analysisAmaturePanel.Controls.AddRange(new Control[] { this.analysieFormatInfo, this.analysisLogoBanner });
            this.analysisMainSplitContainer = new KryptonSplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            this.analysisMainSplitContainer.Panel1.Controls.AddRange(new Control[] { this.analysisPreviewControl1, this.analysisColAmplitudeControl });
            this.analysisMainSplitContainer.Panel2.Controls.Add(this.analysisMagnitudeChartControl);
            this.analysisPage = new KryptonPage("Analysis");
            this.analysisPage.Controls.AddRange(new Control[] { this.analysisMainSplitContainer, this.analysisAmaturePanel, this.analysisHeaderLabel });

            // --- deshake page: preview, time line and flight instruments, options beside ---
            this.deshakeTimeCodeLedControl = new DeshakeTimeCodeLedControl { Deshake = this.deshake, Dock = DockStyle.Left };
            this.rulerControl = new RulerControl { Position = this.position, Dock = DockStyle.Top, Height = 40 };
            this.pathologyChartControl = new PathologyChartControl { Position = this.position, Pathology = this.pathology, Dock = DockStyle.Fill };
            this.chartTypeVerticalControl = new KryptonChartTypeVerticalControl { ChartControl = this.pathologyChartControl, ClickBlocker = this.clickBlocker, Dock = DockStyle.Right };
            this.deshakePreviewSplitContainer = new KryptonSplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 300 };
            this.deshakePreviewSplitContainer.Panel1.Controls.Add(this.deshakePreviewControl);
            this.deshakePreviewSplitContainer.Panel2.Controls.AddRange(new Control[] { this.pathologyChartControl, this.chartTypeVerticalControl, this.rulerControl, this.deshakeTimeCodeLedControl });
            this.deshakeFlightPlaneAmatureControl1 = new DeshakeFlightPlaneAmatureControl { Position = this.position, Pathology = this.pathology, Profile = this.profile };
            this.deshakeFlightRollAmatureControl1 = new DeshakeFlightRollAmatureControl { Position = this.position, Pathology = this.pathology, Profile = this.profile };
            this.deshakeFlightGForceAmatureControl1 = new DeshakeFlightGForceAmatureControl { Position = this.position, Pathology = this.pathology, Profile = this.profile };
            this.deshakeFlightUpWayAmatureControl1 = new DeshakeFlightUpWayAmatureControl { Position = this.position, Pathology = this.pathology, Profile = this.profile };
            this.deshakeFlightSensorAmatureControl1 = new DeshakeFlightSensorAmatureControl { Position = this.position, Pathology = this.pathology, Profile = this.profile };
            this.deshakeFlightSuppressAmatureControl1 = new DeshakeFlightSuppressAmatureControl { Position = this.position, Pathology = this.pathology, Profile = this.profile };
            this.deshakeAmatureTableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 6, RowCount = 1 };
            this.deshakeAmatureTableLayoutPanel.Controls.AddRange(new Control[] { this.deshakeFlightPlaneAmatureControl1, this.deshakeFlightRollAmatureControl1, this.deshakeFlightGForceAmatureControl1, this.deshakeFlightUpWayAmatureControl1, this.deshakeFlightSensorAmatureControl1, this.deshakeFlightSuppressAmatureControl1 });
            this.deshakeAmaturePanel = new KryptonPanel { Dock = DockStyle.Fill };
            this.deshakeAmaturePanel.Controls.Add(this.deshakeAmatureTableLayoutPanel);
            this.deshakePreviewAmatureSplitContainer = new KryptonSplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 480 };
            this.deshakePreviewAmatureSplitContainer.Panel1.Controls.Add(this.deshakePreviewSplitContainer);
            this.deshakePreviewAmatureSplitContainer.Panel2.Controls.Add(this.deshakeAmaturePanel);

            this.kryptonBorderModeControl1 = new KryptonBorderModeControl { Profile = this.profile, Dock = DockStyle.Fill };
            this.borderHandlingGroupBox = new KryptonGroupBox { Text = "Border", Dock = DockStyle.Top, Height = 100 };
            this.borderHandlingGroupBox.Panel.Controls.Add(this.kryptonBorderModeControl1);
            this.kryptonDynamicCameraCheckboxControl1 = new KryptonDynamicCameraCheckboxControl { Profile = this.profile };
            this.deshakegeneralOptionTableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            this.deshakegeneralOptionTableLayoutPanel.Controls.AddRange(new Control[] { this.borderHandlingGroupBox, this.kryptonDynamicCameraCheckboxControl1 });
            this.deshakeGeneralOptionPage = new KryptonPage("General");
            this.deshakeGeneralOptionPage.Controls.Add(this.deshakegeneralOptionTableLayoutPanel);
            this.kryptonSmoothingControl1 = new KryptonSmoothingControl { Profile = this.profile };
            this.kryptonZTranslationSmoothingControl1 = new KryptonZTranslationSmoothingControl { Profile = this.profile };
            this.kryptonZRotationSmoothingControl1 = new KryptonZRotationSmoothingControl { Profile = this.profile };
            this.kryptonXRotationSmoothingControl1 = new KryptonXRotationSmoothingControl { Profile = this.profile };
            this.kryptonYRotationSmoothingControl1 = new KryptonYRotationSmoothingControl { Profile = this.profile };
            this.deshakeSliderOptionTableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            this.deshakeSliderOptionTableLayoutPanel.Controls.AddRange(new Control[] { this.kryptonSmoothingControl1, this.kryptonZTranslationSmoothingControl1, this.kryptonZRotationSmoothingControl1, this.kryptonXRotationSmoothingControl1, this.kryptonYRotationSmoothingControl1 });
            this.deshakeSliderOptionPage = new KryptonPage("Smoothing");
            this.deshakeSliderOptionPage.Controls.Add(this.deshakeSliderOptionTableLayoutPanel);

            this.formatInfoControl = new FormatInfoControl { Format = this.formatComp, Dock = DockStyle.Top };
            this.tipLinkLabel1 = new KryptonLinkLabel { Tag = "1001" };
            this.tipLinkLabel2 = new KryptonLinkLabel { Tag = "1002" };
            this.tipLinkLabel3 = new KryptonLinkLabel { Tag = "1003" };
            this.tipLinkLabel4 = new KryptonLinkLabel { Tag = "1004" };
            this.deshakeTipHeaderGroup = new KryptonHeaderGroup { Dock = DockStyle.Top, Height = 160 };
            this.deshakeTipHeaderGroup.ValuesPrimary.Heading = "Tips";
            this.deshakeTipHeaderGroup.Panel.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Controls = { this.tipLinkLabel1, this.tipLinkLabel2, this.tipLinkLabel3, this.tipLinkLabel4 } });
            this.deshakeLogoBanner = new GlossControl { BannerImage = Resources.logo, Dock = DockStyle.Bottom, Height = 64 };
            this.deshakeFormatPanel = new KryptonPanel { Dock = DockStyle.Fill };
            this.deshakeFormatPanel.Controls.AddRange(new Control[] { this.deshakeLogoBanner, this.deshakeTipHeaderGroup, this.formatInfoControl });
            this.deshakeFormatPage = new KryptonPage("Format");
            this.deshakeFormatPage.Controls.Add(this.deshakeFormatPanel);
            this.deshakeOptionsNavigator = new KryptonNavigator { Dock = DockStyle.Fill };
            this.deshakeOptionsNavigator.Pages.AddRange(new KryptonPage[] { this.deshakeFormatPage, this.deshakeGeneralOptionPage, this.deshakeSliderOptionPage });

            this.deshakeMainSplitContainer = new KryptonSplitContainer { Dock = DockStyle.Fill, SplitterDistance = 700 };
            this.deshakeMainSplitContainer.Panel1.Controls.Add(this.deshakePreviewAmatureSplitContainer);
            this.deshakeMainSplitContainer.Panel2.Controls.Add(this.deshakeOptionsNavigator);
            this.deshakePage = new KryptonPage("Stabilize");
            this.deshakePage.Controls.Add(this.deshakeMainSplitContainer);

            // --- export pages ---
            this.exportMediaFileControl = new KryptonExportMediaFileControl { Workflow = this.workflow, ExportComponent = this.export, Transform = this.transform, Dock = DockStyle.Fill };
            this.exportPanel = new KryptonPanel { Dock = DockStyle.Fill };
            this.exportPanel.Controls.Add(this.exportMediaFileControl);
            this.exportPage = new KryptonPage("Export");
            this.exportPage.Controls.Add(this.exportPanel);
            this.exportFinishedControl = new KryptonExportFinishedControl { Export = this.export, ErrorReport = this.errorReportComponent, ForwardButtonVisible = true, Dock = DockStyle.Fill };
            this.exportFinishedPage = new KryptonPage("Export finished");
            this.exportFinishedPage.Controls.Add(this.exportFinishedControl);

            this.workflowNavigator = new KryptonNavigator { Dock = DockStyle.Fill };
            this.workflowNavigator.Pages.AddRange(new KryptonPage[] { this.analysisPage, this.deshakePage, this.exportPage, this.exportFinishedPage });
            this.kryptonPanel = new KryptonPanel { Dock = DockStyle.Fill, AllowDrop = true };
            this.kryptonPanel.Controls.Add(this.workflowNavigator);

            // --- status bar ---
            this.toolStripProgressBar = new ToolStripProgressBar { Maximum = 1000 };
            this.toolStripProgressLabel = new ToolStripStatusLabel();
            this.formatSizeToolStripStatusLabel = new ToolStripStatusLabel();
            this.formatDurationToolStripStatusLabel = new ToolStripStatusLabel();
            this.formatFieldOrderToolStripStatusLabel = new ToolStripStatusLabel();
            this.formatRateToolStripStatusLabel = new ToolStripStatusLabel();
            this.rangeToolStripStatusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            this.displayToolStripStatusLabel = new ToolStripStatusLabel();
            this.displaySizeToolStripStatusLabel = new ToolStripStatusLabel();
            this.displayRateToolStripStatusLabel = new ToolStripStatusLabel();
            this.statusStrip = new StatusStrip();
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripProgressBar, this.toolStripProgressLabel, this.formatSizeToolStripStatusLabel, this.formatDurationToolStripStatusLabel,
                this.formatFieldOrderToolStripStatusLabel, this.formatRateToolStripStatusLabel, this.rangeToolStripStatusLabel,
                this.displayToolStripStatusLabel, this.displaySizeToolStripStatusLabel, this.displayRateToolStripStatusLabel });

            // --- events ---
            this.workflow.StatusChanged += this.workflow_StatusChanged;
            this.workflow.AnalysisStatusChanged += this.workflow_AnalysisStatusChanged;
            this.workflow.WrongFieldOrderDetected += this.workflow_WrongFieldOrderDetected;
            this.workflow.Analysing += this.workflow_Analysing;
            this.workflow.Analized += this.workflow_Analized;
            this.workflow.ExportStatusChanged += this.workflow_ExportStatusChanged;
            this.workflow.WaitingChanged += this.workflow_WaitingChanged;
            this.workflow.MediaFileNameChanged += this.workflow_MediaFileNameChanged;
            this.analysis.Progress += this.analysis_Progress;
            this.analysis.AnalysisFailedOnStartup += this.analysis_AnalysisFailedOnStartup;
            this.deshake.StatusChanged += this.deshake_StatusChanged;
            this.deshake.CurrentPlaybackFrameRateChanged += this.deshake_CurrentPlaybackFrameRateChanged;
            this.deshake.GraphChanged += this.deshake_GraphChanged;
            this.transform.PropertyChanged += this.transform_PropertyChanged;
            this.export.Started += this.export_Started;
            this.export.Stoped += this.export_Stoped;
            this.export.Completed += this.export_Completed;
            this.export.Progress += this.export_Progress;
            this.export.OverwriteFile += this.export_OverwriteFile;
            this.formatComp.Changed += this.formatComp_Changed;
            this.position.RangeChanged += this.position_RangeChanged;
            this.appSettings.ShowQualityWarningsChanged += this.appSettings_ShowQualityWarningsChanged;
            this.appSettings.ShowFligthAmaturesChanged += this.appSettings_ShowFligthAmaturesChanged;
            this.observerWatch.ObserverChanged += this.observerWatch_ObserverChanged;
            this.clickBlocker.Blocked += this.clickBlocker_Blocked;
            this.clickBlocker.Cancled += this.clickBlocker_Cancled;
            this.hotKeys.TogglePlayback += this.hotKeys_TogglePlayback;
            this.kryptonRibbon.SelectedTabChanged += this.kryptonRibbon_SelectedTabChanged;
            this.openMediaRibbonGroupButton.Click += this.openMedia_EventHandling;
            this.startAnalysisRibbonGroupButton.Click += this.startAnalysisRibbonGroupButton_Click;
            this.analysisCancelRibbonGroupButton.Click += this.cancelRibbonGroupButton_Click;
            this.exportStartRibbonGroupButton.Click += this.exportStartRibbonGroupButton_Click;
            this.exportCancelRibbonGroupButton.Click += this.cancelRibbonGroupButton_Click;
            this.saveObserverRibbonGroupButton.Click += this.saveObserverRibbonGroupButton_Click;
            this.observerClearRibbonGroupButton.Click += this.observerClearRibbonGroupButton_Click;
            this.showQualityWarningsRibbonGroupCheckBox.CheckedChanged += this.showQualityWarningsRibbonGroupCheckBox_CheckedChanged;
            this.showFlightAmaturesRibbonGroupCheckBox.CheckedChanged += this.showFlightAmaturesRibbonGroupCheckBox_CheckedChanged;
            this.playButton.Click += this.playButton_Click;
            this.pauseButton.Click += this.pauseButton_Click;
            this.bypassButton.MouseDown += this.bypassButton_MouseDown;
            this.bypassButton.MouseUp += this.bypassButton_MouseUp;
            this.deshakeFlightSensorAmatureControl1.Warning += this.deshakeCompensationGadget_Warning;
            this.deshakeFlightSuppressAmatureControl1.Warning += this.deshakeCompensationGadget_Warning;
            this.deshakePreviewControl.SizeChanged += this.deshakePreviewControl_SizeChanged;
            this.deshakeFormatPanel.SizeChanged += this.deshakeFormatPanel_SizeChanged;
            this.formatInfoControl.AudioDisabled += this.formatInfoControl_AudioDisabled;
            this.formatInfoControl.AudioEnabled += this.formatInfoControl_AudioEnabled;
            this.exportFinishedControl.ForwardClick += this.exportFinishedControl_ForwardClick;
            this.workflowNavigator.SelectedPageChanged += this.workflowNavigator_SelectedPageChanged;
            this.tipLinkLabel1.LinkClicked += this.tipLinkLabel_LinkClicked;
            this.tipLinkLabel2.LinkClicked += this.tipLinkLabel_LinkClicked;
            this.tipLinkLabel3.LinkClicked += this.tipLinkLabel_LinkClicked;
            this.tipLinkLabel4.LinkClicked += this.tipLinkLabel_LinkClicked;
            this.kryptonPanel.DragEnter += this.media_DragEnter;
            this.kryptonPanel.DragDrop += this.media_DragDrop;
            this.deshakePreviewControl.DragEnter += this.media_DragEnter;
            this.deshakePreviewControl.DragDrop += this.media_DragDrop;
            this.Load += this.MercalliRibbonForm_Load;
            this.FormClosed += this.MercalliRibbonForm_FormClosed;

            // --- form ---
            this.openMediaFileDialog.Title = "Open video";
            this.ClientSize = new Size(1100, 760);
            this.MinimumSize = new Size(800, 600);
            this.Controls.AddRange(new Control[] { this.kryptonPanel, this.statusStrip, this.kryptonRibbon });
            this.Name = "MercalliRibbonForm";
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        #endregion
    }
}
