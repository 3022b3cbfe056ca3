using ComponentFactory.Krypton.Toolkit;
using System;
using System.Windows.Forms;

namespace VideoTriumviratApp
{
    public partial class FormVideoTriumviratApp : KryptonForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVideoTriumviratApp));
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.videoFormatToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.videoRateToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.durationToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.fieldOrderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.rangeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ribbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
            this.exportRibbonContext = new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext();
            this.startRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.mediaRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.mediaRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.openMediaRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.mediaRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.mediaClearRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.fishEyeRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.fisheyeProfileRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.cameraIntrinsicPresetsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.editCameraProfileRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.calibratorRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.looksRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.looksRibbonGroupGallery = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupGallery();
            this.looksTrackingController = new ComponentFactory.Krypton.Toolkit.KryptonTrackingController(this.components);
            this.stabilizeRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.stabilizeRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.rollingShutterRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.displayRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.displayRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.viewResultRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewSourceRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewHrzSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewVrtSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.customizeRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.customizeRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.customizeRibbonGroupCustomControl1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.ribbonCameraSettings = new melveLia.Calib.Krypton.RibbonCameraSettingsControl();
            this.cameraIntrinsicPresets = new melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicPresetsComponent(this.components);
            this.cameraIntrinsicService = new melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicComponent(this.components);
            this.calibMediaService = new melveLia.Medulla.SDK.CameraCalibrationClr.CalibMediaServiceComponent(this.components);
            this.mediaExportBinService = new melveLia.MedullaClr.MediaClr.Service.MediaExportBinServiceComponent(this.components);
            this.mediaBinSource = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaProperty = new melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent(this.components);
            this.mediaService = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent(this.components);
            this.mediaBinTarget = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaServiceTarget = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent(this.components);
            this.exportRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.exportRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.exportRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.startExportRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportSettingsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.exportRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportIntoDirRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.exportDirectoryRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.kryptonRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.exportRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportQualityRibbonGroupLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            this.exportQualityRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.exportFormatRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
            this.exportMP4RibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.exportMOVRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.denoiseRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupLines4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.denoiseRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.denoiseRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.exportDisplayRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.exportDisplayRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportViewResultRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportViewHrzSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportViewVrtSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonWorkspace = new ComponentFactory.Krypton.Workspace.KryptonWorkspace();
            this.kryptonWorkspaceSequence1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceCell1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.viewerPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.viewerSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.frameView = new melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl();
            this.playCtrl = new melveLia.Calib.Krypton.PlayCtrlControl();
            this.mediaPlayback = new melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent(this.components);
            this.timeCodeEdit = new melveLia.Calib.Krypton.TimeCodeEditControl();
            this.timeRuler = new melveLia.Calib.Krypton.TimeRulerControl();
            this.kryptonWorkspaceCell2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.infoPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.informationPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.infoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.exportInformation = new melveLia.MercalliUI.ExportInformationControl();
            this.mediaTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.clipFormatInformation = new melveLia.MercalliUI.InformationControl();
            this.mercalliMediaService = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent(this.components);
            this.lookSettingsPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.settingsPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.settingsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.filterContrastSlider = new melveLia.VidTriUI.GroupedFilterCBSSliderControl();
            this.vidTriMediaService = new melveLia.VidTriService.VidTriMediaServiceComponent(this.components);
            this.denoisingMediaService = new melveLia.Medulla.SDK.DenoisingClr.DenoisingMediaServiceComponentClr(this.components);
            this.projectManager = new melveLia.pProject.ProjectManagerComponent(this.components);
            this.filterBrightnessSlider = new melveLia.VidTriUI.GroupedFilterCBSSliderControl();
            this.filterSaturationSlider = new melveLia.VidTriUI.GroupedFilterCBSSliderControl();
            this.filterWhiteBalanceSlider = new melveLia.VidTriUI.GroupedFilterCBSSliderControl();
            this.mediaBinSourcePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBinSourceListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.mediaBinTargetPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBinTargetListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.mediaSingleton = new melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mediaTranscodeProgress = new melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent(this.components);
            this.exportFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.kryptonPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.vidTriProjectService = new melveLia.VidTriService.VidTriProjectServiceComponent(this.components);
            this.mercalliProjectService = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.looksGalleryGear = new melveLia.VidTriUI.LooksGalleryGear(this.components);
            this.defishrProfileFileWatcher = new System.IO.FileSystemWatcher();
            this.updateCheck = new melveLia.MedullaClr.UpdateCheckComponentClr(this.components);
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIntrinsicPresetsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIntrinsicPresets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIntrinsicService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspace)).BeginInit();
            this.kryptonWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).BeginInit();
            this.kryptonWorkspaceCell1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).BeginInit();
            this.viewerPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel1)).BeginInit();
            this.viewerSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel2)).BeginInit();
            this.viewerSplitContainer.Panel2.SuspendLayout();
            this.viewerSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frameView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell2)).BeginInit();
            this.kryptonWorkspaceCell2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPage)).BeginInit();
            this.infoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.informationPanel)).BeginInit();
            this.informationPanel.SuspendLayout();
            this.infoTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clipFormatInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookSettingsPage)).BeginInit();
            this.lookSettingsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).BeginInit();
            this.settingsPanel.SuspendLayout();
            this.settingsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterContrastSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidTriMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.denoisingMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBrightnessSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterSaturationSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterWhiteBalanceSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourcePage)).BeginInit();
            this.mediaBinSourcePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetPage)).BeginInit();
            this.mediaBinTargetPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSingleton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidTriProjectService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliProjectService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.looksGalleryGear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defishrProfileFileWatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonManager
            // 
            this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2010Black;
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.videoFormatToolStripStatusLabel,
            this.videoRateToolStripStatusLabel,
            this.durationToolStripStatusLabel,
            this.fieldOrderToolStripStatusLabel,
            this.rangeToolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 740);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(1264, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // videoFormatToolStripStatusLabel
            // 
            this.videoFormatToolStripStatusLabel.Name = "videoFormatToolStripStatusLabel";
            this.videoFormatToolStripStatusLabel.Size = new System.Drawing.Size(45, 17);
            this.videoFormatToolStripStatusLabel.Text = "Format";
            // 
            // videoRateToolStripStatusLabel
            // 
            this.videoRateToolStripStatusLabel.Name = "videoRateToolStripStatusLabel";
            this.videoRateToolStripStatusLabel.Size = new System.Drawing.Size(30, 17);
            this.videoRateToolStripStatusLabel.Text = "Rate";
            // 
            // durationToolStripStatusLabel
            // 
            this.durationToolStripStatusLabel.Name = "durationToolStripStatusLabel";
            this.durationToolStripStatusLabel.Size = new System.Drawing.Size(53, 17);
            this.durationToolStripStatusLabel.Text = "Duration";
            // 
            // fieldOrderToolStripStatusLabel
            // 
            this.fieldOrderToolStripStatusLabel.Name = "fieldOrderToolStripStatusLabel";
            this.fieldOrderToolStripStatusLabel.Size = new System.Drawing.Size(37, 17);
            this.fieldOrderToolStripStatusLabel.Text = "Fields";
            // 
            // rangeToolStripStatusLabel
            // 
            this.rangeToolStripStatusLabel.Name = "rangeToolStripStatusLabel";
            this.rangeToolStripStatusLabel.Size = new System.Drawing.Size(40, 17);
            this.rangeToolStripStatusLabel.Text = "Range";
            // 
            // ribbon
            // 
            this.ribbon.Name = "ribbon";
            this.ribbon.QATUserChange = false;
            // 
            // 
            // 
            this.ribbon.RibbonAppButton.AppButtonVisible = false;
            this.ribbon.RibbonContexts.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext[] {
            this.exportRibbonContext});
            this.ribbon.RibbonTabs.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
            this.startRibbonTab,
            this.exportRibbonTab});
            this.ribbon.SelectedContext = "Export";
            this.ribbon.SelectedTab = this.startRibbonTab;
            this.ribbon.Size = new System.Drawing.Size(1264, 114);
            this.ribbon.TabIndex = 1;
            // 
            // exportRibbonContext
            // 
            this.exportRibbonContext.ContextColor = System.Drawing.Color.Coral;
            this.exportRibbonContext.ContextName = "Export";
            this.exportRibbonContext.ContextTitle = "Export";
            // 
            // startRibbonTab
            // 
            this.startRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.mediaRibbonGroup,
            this.fishEyeRibbonGroup,
            this.looksRibbonGroup,
            this.stabilizeRibbonGroup,
            this.displayRibbonGroup,
            this.customizeRibbonGroup});
            this.startRibbonTab.KeyTip = "S";
            this.startRibbonTab.Text = "Start";
            // 
            // mediaRibbonGroup
            // 
            this.mediaRibbonGroup.AllowCollapsed = false;
            this.mediaRibbonGroup.DialogBoxLauncher = false;
            this.mediaRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.mediaRibbonGroupTriple1,
            this.mediaRibbonGroupTriple2});
            this.mediaRibbonGroup.TextLine1 = "Media";
            // 
            // mediaRibbonGroupTriple1
            // 
            this.mediaRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.openMediaRibbonGroupButton});
            // 
            // openMediaRibbonGroupButton
            // 
            this.openMediaRibbonGroupButton.ImageLarge = global::VideoTriumviratApp.Properties.Resources.OpenMedias32;
            this.openMediaRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.OpenMedias32;
            this.openMediaRibbonGroupButton.TextLine1 = "Open...";
            this.openMediaRibbonGroupButton.Click += new System.EventHandler(this.openMediaRibbonGroupButton_Click);
            // 
            // mediaRibbonGroupTriple2
            // 
            this.mediaRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.mediaClearRibbonGroupButton});
            this.mediaRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Small;
            // 
            // mediaClearRibbonGroupButton
            // 
            this.mediaClearRibbonGroupButton.ImageLarge = global::VideoTriumviratApp.Properties.Resources.Clear16;
            this.mediaClearRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.Clear16;
            this.mediaClearRibbonGroupButton.TextLine1 = "Clear";
            this.mediaClearRibbonGroupButton.Click += new System.EventHandler(this.mediaClearRibbonGroupButton_Click);
            // 
            // fishEyeRibbonGroup
            // 
            this.fishEyeRibbonGroup.DialogBoxLauncher = false;
            this.fishEyeRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupLines2});
            this.fishEyeRibbonGroup.TextLine1 = "Fisheye/Optic";
            // 
            // kryptonRibbonGroupLines2
            // 
            this.kryptonRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.fisheyeProfileRibbonGroupComboBox,
            this.editCameraProfileRibbonGroupButton,
            this.calibratorRibbonGroupButton});
            // 
            // fisheyeProfileRibbonGroupComboBox
            // 
            this.fisheyeProfileRibbonGroupComboBox.DataSource = this.cameraIntrinsicPresetsBindingSource;
            this.fisheyeProfileRibbonGroupComboBox.DisplayMember = "Text";
            this.fisheyeProfileRibbonGroupComboBox.DropDownHeight = 400;
            this.fisheyeProfileRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fisheyeProfileRibbonGroupComboBox.DropDownWidth = 400;
            this.fisheyeProfileRibbonGroupComboBox.FormattingEnabled = false;
            this.fisheyeProfileRibbonGroupComboBox.ItemHeight = 15;
            this.fisheyeProfileRibbonGroupComboBox.MaximumSize = new System.Drawing.Size(400, 0);
            this.fisheyeProfileRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(250, 0);
            this.fisheyeProfileRibbonGroupComboBox.Text = "";
            this.fisheyeProfileRibbonGroupComboBox.UiScaleCompensation = 0.21D;
            // 
            // cameraIntrinsicPresetsBindingSource
            // 
            this.cameraIntrinsicPresetsBindingSource.AllowNew = false;
            this.cameraIntrinsicPresetsBindingSource.DataSource = typeof(melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicComponent);
            // 
            // editCameraProfileRibbonGroupButton
            // 
            this.editCameraProfileRibbonGroupButton.ImageLarge = global::VideoTriumviratApp.Properties.Resources.Edit16;
            this.editCameraProfileRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.Edit16;
            this.editCameraProfileRibbonGroupButton.TextLine1 = "Edit...";
            this.editCameraProfileRibbonGroupButton.Click += new System.EventHandler(this.editCameraProfileRibbonGroupButton_Click);
            // 
            // calibratorRibbonGroupButton
            // 
            this.calibratorRibbonGroupButton.ImageLarge = null;
            this.calibratorRibbonGroupButton.ImageSmall = null;
            this.calibratorRibbonGroupButton.TextLine1 = "Calibrator";
            this.calibratorRibbonGroupButton.Click += new System.EventHandler(this.calibratorRibbonGroupButton_Click);
            // 
            // looksRibbonGroup
            // 
            this.looksRibbonGroup.DialogBoxLauncher = false;
            this.looksRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.looksRibbonGroupGallery});
            this.looksRibbonGroup.TextLine1 = "Looks";
            // 
            // looksRibbonGroupGallery
            // 
            this.looksRibbonGroupGallery.DropMinItemWidth = 8;
            this.looksRibbonGroupGallery.ImageList = null;
            this.looksRibbonGroupGallery.LargeItemCount = 5;
            this.looksRibbonGroupGallery.TrackingController = this.looksTrackingController;
            // 
            // stabilizeRibbonGroup
            // 
            this.stabilizeRibbonGroup.DialogBoxLauncher = false;
            this.stabilizeRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupLines1});
            this.stabilizeRibbonGroup.TextLine1 = "Stabilize";
            // 
            // kryptonRibbonGroupLines1
            // 
            this.kryptonRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.stabilizeRibbonGroupCheckBox,
            this.rollingShutterRibbonGroupCheckBox});
            // 
            // stabilizeRibbonGroupCheckBox
            // 
            this.stabilizeRibbonGroupCheckBox.TextLine1 = "Stabilize Video";
            this.stabilizeRibbonGroupCheckBox.CheckedChanged += new System.EventHandler(this.stabilizeRibbonGroupCheckBox_CheckedChanged);
            // 
            // rollingShutterRibbonGroupCheckBox
            // 
            this.rollingShutterRibbonGroupCheckBox.TextLine1 = "Rolling-Shutter Compensation";
            this.rollingShutterRibbonGroupCheckBox.CheckedChanged += new System.EventHandler(this.rollingShutterRibbonGroupCheckBox_CheckedChanged);
            // 
            // displayRibbonGroup
            // 
            this.displayRibbonGroup.DialogBoxLauncher = false;
            this.displayRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.displayRibbonGroupLines});
            this.displayRibbonGroup.TextLine1 = "View Mode";
            // 
            // displayRibbonGroupLines
            // 
            this.displayRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.viewResultRibbonGroupButton,
            this.viewSourceRibbonGroupButton,
            this.viewHrzSplitRibbonGroupButton,
            this.viewVrtSplitRibbonGroupButton});
            // 
            // viewResultRibbonGroupButton
            // 
            this.viewResultRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewResultRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.RenderEnabled16;
            this.viewResultRibbonGroupButton.TextLine1 = "Result";
            // 
            // viewSourceRibbonGroupButton
            // 
            this.viewSourceRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewSourceRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.RenderDisabled16;
            this.viewSourceRibbonGroupButton.TextLine1 = "Source";
            // 
            // viewHrzSplitRibbonGroupButton
            // 
            this.viewHrzSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewHrzSplitRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.SplitscreenHrz16;
            this.viewHrzSplitRibbonGroupButton.TextLine1 = "Hrz-Split";
            // 
            // viewVrtSplitRibbonGroupButton
            // 
            this.viewVrtSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewVrtSplitRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.SplitscreenVrt16;
            this.viewVrtSplitRibbonGroupButton.TextLine1 = "Vrt-Split";
            // 
            // customizeRibbonGroup
            // 
            this.customizeRibbonGroup.DialogBoxLauncher = false;
            this.customizeRibbonGroup.Image = global::VideoTriumviratApp.Properties.Resources.CamLens32;
            this.customizeRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.customizeRibbonGroupLines1});
            this.customizeRibbonGroup.TextLine1 = "Customize";
            // 
            // customizeRibbonGroupLines1
            // 
            this.customizeRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.customizeRibbonGroupCustomControl1});
            // 
            // customizeRibbonGroupCustomControl1
            // 
            this.customizeRibbonGroupCustomControl1.CustomControl = this.ribbonCameraSettings;
            // 
            // ribbonCameraSettings
            // 
            this.ribbonCameraSettings.BackColor = System.Drawing.Color.Silver;
            this.ribbonCameraSettings.CameraIntrinsicPresets = this.cameraIntrinsicPresets;
            this.ribbonCameraSettings.CameraIntrinsicService = this.cameraIntrinsicService;
            this.ribbonCameraSettings.CameraSymbolVisible = false;
            this.ribbonCameraSettings.LensEditVisible = false;
            this.ribbonCameraSettings.Location = new System.Drawing.Point(1068, 11);
            this.ribbonCameraSettings.Margin = new System.Windows.Forms.Padding(0);
            this.ribbonCameraSettings.Name = "ribbonCameraSettings";
            this.ribbonCameraSettings.ShiftXEditVisible = false;
            this.ribbonCameraSettings.ShiftYEditVisible = false;
            this.ribbonCameraSettings.TabIndex = 1;
            this.ribbonCameraSettings.TabStop = false;
            this.ribbonCameraSettings.ZoomEditVisible = false;
            // 
            // cameraIntrinsicPresets
            // 
            this.cameraIntrinsicPresets.CurrentCameraIntrinsic = this.cameraIntrinsicService;
            this.cameraIntrinsicPresets.PersistentFileName = null;
            this.cameraIntrinsicPresets.PersistentFolderName = null;
            // 
            // cameraIntrinsicService
            // 
            this.cameraIntrinsicService.CalibMediaService = this.calibMediaService;
            this.cameraIntrinsicService.CameraChanged += new System.EventHandler(this.cameraIntrinsicService_CameraChanged);
            // 
            // calibMediaService
            // 
            this.calibMediaService.ExportBinService = this.mediaExportBinService;
            // 
            // mediaExportBinService
            // 
            this.mediaExportBinService.SourceMediaBin = this.mediaBinSource;
            this.mediaExportBinService.TargetMediaBin = this.mediaBinTarget;
            // 
            // mediaBinSource
            // 
            this.mediaBinSource.CaretMediaProperty = this.mediaProperty;
            this.mediaBinSource.CaretMediaService = this.mediaService;
            this.mediaBinSource.EditTimeRangeForAllClips = false;
            this.mediaBinSource.BinClipsChanged += new System.EventHandler(this.mediaBinSource_BinClipsChanged);
            // 
            // mediaBinTarget
            // 
            this.mediaBinTarget.CaretMediaService = this.mediaServiceTarget;
            // 
            // mediaProperty
            // 
            this.mediaProperty.MediaBin = null;
            this.mediaProperty.MediaCutInEnabled = false;
            this.mediaProperty.MediaCutOutEnabled = false;
            this.mediaProperty.MediaService = this.mediaService;
            this.mediaProperty.MediaRangeChanged += new System.EventHandler(this.mediaProperty_MediaRangeChanged);
            this.mediaProperty.PlayingChanged += new System.EventHandler(this.mediaProperty_PlayingChanged);
            // 
            // mediaService
            // 
            this.mediaService.WaitingChanged += new System.EventHandler(this.mediaService_WaitingChanged);
            this.mediaService.MediaChanged += new System.EventHandler(this.mediaService_MediaChanged);
            // 
            // exportRibbonTab
            // 
            this.exportRibbonTab.ContextName = "Export";
            this.exportRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.exportRibbonGroup1,
            this.exportSettingsRibbonGroup,
            this.denoiseRibbonGroup1,
            this.exportDisplayRibbonGroup});
            this.exportRibbonTab.KeyTip = "E";
            this.exportRibbonTab.Text = "Export Result";
            // 
            // exportRibbonGroup1
            // 
            this.exportRibbonGroup1.AllowCollapsed = false;
            this.exportRibbonGroup1.DialogBoxLauncher = false;
            this.exportRibbonGroup1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.exportRibbonGroupTriple1});
            this.exportRibbonGroup1.TextLine1 = " ";
            // 
            // exportRibbonGroupTriple1
            // 
            this.exportRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.startExportRibbonGroupButton});
            // 
            // startExportRibbonGroupButton
            // 
            this.startExportRibbonGroupButton.ImageLarge = global::VideoTriumviratApp.Properties.Resources.Record32;
            this.startExportRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.Record32;
            this.startExportRibbonGroupButton.TextLine1 = "Export...";
            this.startExportRibbonGroupButton.Click += new System.EventHandler(this.startExportRibbonGroupButton_Click);
            // 
            // exportSettingsRibbonGroup
            // 
            this.exportSettingsRibbonGroup.DialogBoxLauncher = false;
            this.exportSettingsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.exportRibbonGroupLines1,
            this.kryptonRibbonGroupSeparator1,
            this.exportRibbonGroupLines2});
            this.exportSettingsRibbonGroup.TextLine1 = "Setup";
            // 
            // exportRibbonGroupLines1
            // 
            this.exportRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportIntoDirRibbonGroupCheckBox,
            this.exportDirectoryRibbonGroupComboBox});
            // 
            // exportIntoDirRibbonGroupCheckBox
            // 
            this.exportIntoDirRibbonGroupCheckBox.TextLine1 = "Export Files into Directory";
            this.exportIntoDirRibbonGroupCheckBox.CheckedChanged += new System.EventHandler(this.exportIntoDirRibbonGroupCheckBox_CheckedChanged);
            // 
            // exportDirectoryRibbonGroupComboBox
            // 
            this.exportDirectoryRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportDirectoryRibbonGroupComboBox.DropDownWidth = 400;
            this.exportDirectoryRibbonGroupComboBox.FormattingEnabled = false;
            this.exportDirectoryRibbonGroupComboBox.ItemHeight = 15;
            this.exportDirectoryRibbonGroupComboBox.MaximumSize = new System.Drawing.Size(400, 0);
            this.exportDirectoryRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(300, 0);
            this.exportDirectoryRibbonGroupComboBox.Text = "";
            this.exportDirectoryRibbonGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.exportDirectoryRibbonGroupComboBox_SelectedIndexChanged);
            this.exportDirectoryRibbonGroupComboBox.TextUpdate += new System.EventHandler(this.exportDirectoryRibbonGroupComboBox_TextUpdate);
            // 
            // exportRibbonGroupLines2
            // 
            this.exportRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportQualityRibbonGroupLabel,
            this.exportQualityRibbonGroupComboBox,
            this.exportFormatRibbonGroupCluster});
            // 
            // exportQualityRibbonGroupLabel
            // 
            this.exportQualityRibbonGroupLabel.TextLine1 = "Quality:";
            // 
            // exportQualityRibbonGroupComboBox
            // 
            this.exportQualityRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exportQualityRibbonGroupComboBox.DropDownWidth = 250;
            this.exportQualityRibbonGroupComboBox.FormattingEnabled = false;
            this.exportQualityRibbonGroupComboBox.ItemHeight = 15;
            this.exportQualityRibbonGroupComboBox.MaximumSize = new System.Drawing.Size(300, 0);
            this.exportQualityRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(220, 0);
            this.exportQualityRibbonGroupComboBox.Text = "";
            this.exportQualityRibbonGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.exportQualityRibbonGroupComboBox_SelectedIndexChanged);
            // 
            // exportFormatRibbonGroupCluster
            // 
            this.exportFormatRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportMP4RibbonGroupClusterButton,
            this.exportMOVRibbonGroupClusterButton});
            // 
            // exportMP4RibbonGroupClusterButton
            // 
            this.exportMP4RibbonGroupClusterButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportMP4RibbonGroupClusterButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.mpeg16;
            this.exportMP4RibbonGroupClusterButton.ToolTipBody = "MPEG-4 (.mp4)";
            this.exportMP4RibbonGroupClusterButton.Click += new System.EventHandler(this.exportMP4RibbonGroupClusterButton_Click);
            // 
            // exportMOVRibbonGroupClusterButton
            // 
            this.exportMOVRibbonGroupClusterButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportMOVRibbonGroupClusterButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.quicktime16;
            this.exportMOVRibbonGroupClusterButton.ToolTipBody = "QuickTime (.mov)";
            this.exportMOVRibbonGroupClusterButton.Click += new System.EventHandler(this.exportMOVRibbonGroupClusterButton_Click);
            // 
            // denoiseRibbonGroup1
            // 
            this.denoiseRibbonGroup1.DialogBoxLauncher = false;
            this.denoiseRibbonGroup1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupLines4});
            this.denoiseRibbonGroup1.TextLine1 = "Denoise";
            // 
            // kryptonRibbonGroupLines4
            // 
            this.kryptonRibbonGroupLines4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.denoiseRibbonGroupCheckBox,
            this.denoiseRibbonGroupComboBox});
            // 
            // denoiseRibbonGroupCheckBox
            // 
            this.denoiseRibbonGroupCheckBox.TextLine1 = "Denoise Video";
            this.denoiseRibbonGroupCheckBox.CheckedChanged += new System.EventHandler(this.denoiseRibbonGroupCheckBox_CheckedChanged);
            // 
            // denoiseRibbonGroupComboBox
            // 
            this.denoiseRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.denoiseRibbonGroupComboBox.DropDownWidth = 140;
            this.denoiseRibbonGroupComboBox.FormattingEnabled = false;
            this.denoiseRibbonGroupComboBox.ItemHeight = 15;
            this.denoiseRibbonGroupComboBox.MaximumSize = new System.Drawing.Size(140, 0);
            this.denoiseRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(140, 0);
            this.denoiseRibbonGroupComboBox.Text = "";
            this.denoiseRibbonGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.denoiseRibbonGroupComboBox_SelectedIndexChanged);
            // 
            // exportDisplayRibbonGroup
            // 
            this.exportDisplayRibbonGroup.DialogBoxLauncher = false;
            this.exportDisplayRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.exportDisplayRibbonGroupLines});
            this.exportDisplayRibbonGroup.TextLine1 = "View Mode";
            // 
            // exportDisplayRibbonGroupLines
            // 
            this.exportDisplayRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportViewResultRibbonGroupButton,
            this.exportViewHrzSplitRibbonGroupButton,
            this.exportViewVrtSplitRibbonGroupButton});
            // 
            // exportViewResultRibbonGroupButton
            // 
            this.exportViewResultRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewResultRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.RenderEnabled16;
            this.exportViewResultRibbonGroupButton.TextLine1 = "Result";
            // 
            // exportViewHrzSplitRibbonGroupButton
            // 
            this.exportViewHrzSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewHrzSplitRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.SplitscreenHrz16;
            this.exportViewHrzSplitRibbonGroupButton.TextLine1 = "Hrz-Split";
            // 
            // exportViewVrtSplitRibbonGroupButton
            // 
            this.exportViewVrtSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewVrtSplitRibbonGroupButton.ImageSmall = global::VideoTriumviratApp.Properties.Resources.SplitscreenVrt16;
            this.exportViewVrtSplitRibbonGroupButton.TextLine1 = "Vrt-Split";
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonWorkspace);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 114);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(1264, 626);
            this.kryptonPanel.TabIndex = 2;
            // 
            // kryptonWorkspace
            // 
            this.kryptonWorkspace.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.kryptonWorkspace.ContextMenus.ShowContextMenu = false;
            this.kryptonWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonWorkspace.Location = new System.Drawing.Point(0, 0);
            this.kryptonWorkspace.Name = "kryptonWorkspace";
            this.kryptonWorkspace.Root.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceSequence1});
            this.kryptonWorkspace.Root.UniqueName = "1A2453FE9FC049EDC19AF0DCA477F754";
            this.kryptonWorkspace.Size = new System.Drawing.Size(1264, 626);
            this.kryptonWorkspace.TabIndex = 0;
            this.kryptonWorkspace.TabStop = true;
            this.kryptonWorkspace.ActiveCellChanged += new System.EventHandler<ComponentFactory.Krypton.Workspace.ActiveCellChangedEventArgs>(this.kryptonWorkspace_ActiveCellChanged);
            // 
            // kryptonWorkspaceSequence1
            // 
            this.kryptonWorkspaceSequence1.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceCell1,
            this.kryptonWorkspaceCell2});
            this.kryptonWorkspaceSequence1.UniqueName = "BC45637E18AA436322889172B10E8874";
            // 
            // kryptonWorkspaceCell1
            // 
            this.kryptonWorkspaceCell1.AllowPageDrag = true;
            this.kryptonWorkspaceCell1.AllowTabFocus = false;
            this.kryptonWorkspaceCell1.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Name = "kryptonWorkspaceCell1";
            this.kryptonWorkspaceCell1.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.viewerPage});
            this.kryptonWorkspaceCell1.SelectedIndex = 0;
            this.kryptonWorkspaceCell1.UniqueName = "FF744CD37365443CC4B854B7BB5FA02A";
            // 
            // viewerPage
            // 
            this.viewerPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.viewerPage.Controls.Add(this.viewerSplitContainer);
            this.viewerPage.Flags = 65534;
            this.viewerPage.LastVisibleSet = true;
            this.viewerPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.viewerPage.Name = "viewerPage";
            this.viewerPage.Size = new System.Drawing.Size(937, 600);
            this.viewerPage.Text = "Viewer";
            this.viewerPage.ToolTipTitle = "Page ToolTip";
            this.viewerPage.UniqueName = "4C7F66B938144DACDAA1E51E69F82613";
            // 
            // viewerSplitContainer
            // 
            this.viewerSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.viewerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.viewerSplitContainer.Name = "viewerSplitContainer";
            this.viewerSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // viewerSplitContainer.Panel1
            // 
            this.viewerSplitContainer.Panel1.Controls.Add(this.frameView);
            this.viewerSplitContainer.Panel1.Controls.Add(this.playCtrl);
            this.viewerSplitContainer.Panel1.Controls.Add(this.timeCodeEdit);
            // 
            // viewerSplitContainer.Panel2
            // 
            this.viewerSplitContainer.Panel2.Controls.Add(this.timeRuler);
            this.viewerSplitContainer.Size = new System.Drawing.Size(937, 600);
            this.viewerSplitContainer.SplitterDistance = 549;
            this.viewerSplitContainer.TabIndex = 0;
            // 
            // frameView
            // 
            this.frameView.AllowDrop = true;
            this.frameView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.frameView.AutoDetectImageSequence = true;
            this.frameView.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.frameView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frameView.BackgroundImage")));
            this.frameView.BackgroundImageColors = 0.8F;
            this.frameView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.frameView.BackgroundImageOpacity = 0.3F;
            this.frameView.ForeColor = System.Drawing.Color.White;
            this.frameView.Location = new System.Drawing.Point(0, 0);
            this.frameView.MediaBinService = this.mediaBinSource;
            this.frameView.MediaProperty = this.mediaProperty;
            this.frameView.MediaService = this.mediaService;
            this.frameView.Name = "frameView";
            this.frameView.NoMediaText = null;
            this.frameView.ShowDefaultNoMediaText = false;
            this.frameView.Size = new System.Drawing.Size(938, 501);
            this.frameView.TabIndex = 2;
            // 
            // playCtrl
            // 
            this.playCtrl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.playCtrl.BackColor = System.Drawing.Color.Transparent;
            this.playCtrl.Location = new System.Drawing.Point(378, 507);
            this.playCtrl.MediaPlaybackService = this.mediaPlayback;
            this.playCtrl.MinimumSize = new System.Drawing.Size(0, 42);
            this.playCtrl.Name = "playCtrl";
            this.playCtrl.Size = new System.Drawing.Size(180, 42);
            this.playCtrl.TabIndex = 1;
            // 
            // mediaPlayback
            // 
            this.mediaPlayback.MediaPropertyService = this.mediaProperty;
            // 
            // timeCodeEdit
            // 
            this.timeCodeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.timeCodeEdit.AutoSize = true;
            this.timeCodeEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.timeCodeEdit.Enabled = false;
            this.timeCodeEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.timeCodeEdit.Location = new System.Drawing.Point(11, 518);
            this.timeCodeEdit.MediaProperty = this.mediaProperty;
            this.timeCodeEdit.MinimumSize = new System.Drawing.Size(98, 22);
            this.timeCodeEdit.Name = "timeCodeEdit";
            this.timeCodeEdit.Size = new System.Drawing.Size(129, 30);
            this.timeCodeEdit.TabIndex = 0;
            // 
            // timeRuler
            // 
            this.timeRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeRuler.Location = new System.Drawing.Point(0, 0);
            this.timeRuler.MediaProperty = this.mediaProperty;
            this.timeRuler.Name = "timeRuler";
            this.timeRuler.NeedleKnobOffset = new System.Drawing.Point(0, 0);
            this.timeRuler.Size = new System.Drawing.Size(937, 46);
            this.timeRuler.TabIndex = 0;
            // 
            // kryptonWorkspaceCell2
            // 
            this.kryptonWorkspaceCell2.AllowPageDrag = true;
            this.kryptonWorkspaceCell2.AllowTabFocus = false;
            this.kryptonWorkspaceCell2.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell2.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell2.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell2.Name = "kryptonWorkspaceCell2";
            this.kryptonWorkspaceCell2.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.infoPage,
            this.lookSettingsPage,
            this.mediaBinSourcePage,
            this.mediaBinTargetPage});
            this.kryptonWorkspaceCell2.SelectedIndex = 0;
            this.kryptonWorkspaceCell2.StarSize = "17*,50*";
            this.kryptonWorkspaceCell2.UniqueName = "6C73CC9B040846E037871616F0C1836F";
            // 
            // infoPage
            // 
            this.infoPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.infoPage.Controls.Add(this.informationPanel);
            this.infoPage.Flags = 65534;
            this.infoPage.ImageSmall = global::VideoTriumviratApp.Properties.Resources.ParamInfo16;
            this.infoPage.LastVisibleSet = true;
            this.infoPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.infoPage.Name = "infoPage";
            this.infoPage.Size = new System.Drawing.Size(318, 600);
            this.infoPage.Text = "Information";
            this.infoPage.ToolTipTitle = "Page ToolTip";
            this.infoPage.UniqueName = "C1730946838E4A291D8787124A951A32";
            // 
            // informationPanel
            // 
            this.informationPanel.Controls.Add(this.infoTableLayoutPanel);
            this.informationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.informationPanel.Location = new System.Drawing.Point(0, 0);
            this.informationPanel.Name = "informationPanel";
            this.informationPanel.Size = new System.Drawing.Size(318, 600);
            this.informationPanel.TabIndex = 0;
            // 
            // infoTableLayoutPanel
            // 
            this.infoTableLayoutPanel.AutoScroll = true;
            this.infoTableLayoutPanel.AutoSize = true;
            this.infoTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.infoTableLayoutPanel.ColumnCount = 1;
            this.infoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoTableLayoutPanel.Controls.Add(this.exportInformation, 0, 0);
            this.infoTableLayoutPanel.Controls.Add(this.clipFormatInformation, 0, 1);
            this.infoTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.infoTableLayoutPanel.Name = "infoTableLayoutPanel";
            this.infoTableLayoutPanel.Padding = new System.Windows.Forms.Padding(8);
            this.infoTableLayoutPanel.RowCount = 2;
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.Size = new System.Drawing.Size(318, 600);
            this.infoTableLayoutPanel.TabIndex = 0;
            // 
            // exportInformation
            // 
            this.exportInformation.AutoSize = true;
            this.exportInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportInformation.Location = new System.Drawing.Point(11, 11);
            this.exportInformation.MediaExportBinService = this.mediaExportBinService;
            this.exportInformation.MediaTranscodeService = this.mediaTranscodeService;
            this.exportInformation.Name = "exportInformation";
            this.exportInformation.Size = new System.Drawing.Size(296, 63);
            this.exportInformation.TabIndex = 1;
            // 
            // mediaTranscodeService
            // 
            this.mediaTranscodeService.ExportBinService = this.mediaExportBinService;
            this.mediaTranscodeService.NewFileNameExtension = "ProDrenalin";
            this.mediaTranscodeService.SourceClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.LinkedToExportBinService;
            this.mediaTranscodeService.TargetClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.LinkedToExportBinService;
            this.mediaTranscodeService.TranscodeRequiredClipCountChanged += new System.EventHandler(this.mediaTranscodeService_TranscodeRequiredClipCountChanged);
            this.mediaTranscodeService.VideoContainerFormatChanged += new System.EventHandler(this.mediaTranscodeService_VideoContainerFormatChanged);
            this.mediaTranscodeService.StatusChanged += new System.EventHandler(this.mediaTranscodeService_StatusChanged);
            this.mediaTranscodeService.EndTranscoding += new System.EventHandler(this.mediaTranscodeService_EndTranscoding);
            this.mediaTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.mediaTranscodeService_CreateClipTranscoder);
            this.mediaTranscodeService.BeginTranscoding += new System.EventHandler(this.mediaTranscodeService_BeginTranscoding);
            this.mediaTranscodeService.TargetPathModeChanged += new System.EventHandler(this.mediaTranscodeService_TargetPathModeChanged);
            this.mediaTranscodeService.FinishedClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs>(this.mediaTranscodeService_FinishedClipTranscoder);
            this.mediaTranscodeService.TranscodeRequiredChanged += new System.EventHandler(this.mediaTranscodeService_TranscodeRequiredChanged);
            this.mediaTranscodeService.TargetDirectoryPathChanged += new System.EventHandler(this.mediaTranscodeService_TargetDirectoryPathChanged);
            // 
            // clipFormatInformation
            // 
            this.clipFormatInformation.AnalyzeTimeVisible = false;
            this.clipFormatInformation.AutoSize = true;
            this.clipFormatInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clipFormatInformation.Location = new System.Drawing.Point(11, 80);
            this.clipFormatInformation.Name = "clipFormatInformation";
            this.clipFormatInformation.Padding = new System.Windows.Forms.Padding(0, 20, 0, 8);
            this.clipFormatInformation.Service = this.mercalliMediaService;
            this.clipFormatInformation.Size = new System.Drawing.Size(296, 509);
            this.clipFormatInformation.TabIndex = 0;
            // 
            // mercalliMediaService
            // 
            this.mercalliMediaService.AnalyzeRangeMode = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliAnalyzeRangeMode.MediaRange;
            this.mercalliMediaService.DefaultOperationEnabled = false;
            this.mercalliMediaService.DefaultRollingShutterCompenstationEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.InheritBool.False;
            this.mercalliMediaService.ExportBinService = this.mediaExportBinService;
            this.mercalliMediaService.MediaPlayback = this.mediaPlayback;
            this.mercalliMediaService.MediaProperty = this.mediaProperty;
            this.mercalliMediaService.MediaService = this.mediaService;
            this.mercalliMediaService.SourceDecoImage = null;
            this.mercalliMediaService.TargetDecoImage = null;
            this.mercalliMediaService.AnalyzingChanged += new System.EventHandler(this.mercalliMediaService_AnalyzingChanged);
            this.mercalliMediaService.AnalysisRequiredChanged += new System.EventHandler(this.mercalliMediaService_AnalysisRequiredChanged);
            // 
            // lookSettingsPage
            // 
            this.lookSettingsPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.lookSettingsPage.Controls.Add(this.settingsPanel);
            this.lookSettingsPage.Flags = 65534;
            this.lookSettingsPage.ImageSmall = global::VideoTriumviratApp.Properties.Resources.Settings16;
            this.lookSettingsPage.LastVisibleSet = true;
            this.lookSettingsPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.lookSettingsPage.Name = "lookSettingsPage";
            this.lookSettingsPage.Size = new System.Drawing.Size(318, 600);
            this.lookSettingsPage.Text = "Look Settings";
            this.lookSettingsPage.ToolTipTitle = "Page ToolTip";
            this.lookSettingsPage.UniqueName = "9908EBCF755E42B6C8804AE92F8ADCD9";
            // 
            // settingsPanel
            // 
            this.settingsPanel.Controls.Add(this.settingsTableLayoutPanel);
            this.settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPanel.Location = new System.Drawing.Point(0, 0);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.settingsPanel.Size = new System.Drawing.Size(318, 600);
            this.settingsPanel.TabIndex = 0;
            // 
            // settingsTableLayoutPanel
            // 
            this.settingsTableLayoutPanel.AutoScroll = true;
            this.settingsTableLayoutPanel.AutoSize = true;
            this.settingsTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.settingsTableLayoutPanel.ColumnCount = 1;
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsTableLayoutPanel.Controls.Add(this.filterContrastSlider, 0, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.filterBrightnessSlider, 0, 1);
            this.settingsTableLayoutPanel.Controls.Add(this.filterSaturationSlider, 0, 2);
            this.settingsTableLayoutPanel.Controls.Add(this.filterWhiteBalanceSlider, 0, 3);
            this.settingsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.settingsTableLayoutPanel.Name = "settingsTableLayoutPanel";
            this.settingsTableLayoutPanel.Padding = new System.Windows.Forms.Padding(12);
            this.settingsTableLayoutPanel.RowCount = 5;
            this.settingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.settingsTableLayoutPanel.Size = new System.Drawing.Size(318, 600);
            this.settingsTableLayoutPanel.TabIndex = 0;
            // 
            // filterContrastSlider
            // 
            this.filterContrastSlider.AutoSize = true;
            this.filterContrastSlider.BackColor = System.Drawing.Color.DimGray;
            this.filterContrastSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterContrastSlider.LabelImage = global::VideoTriumviratApp.Properties.Resources.Contrast16;
            this.filterContrastSlider.Location = new System.Drawing.Point(15, 15);
            this.filterContrastSlider.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.filterContrastSlider.Name = "filterContrastSlider";
            this.filterContrastSlider.Parameter = melveLia.VidTriUI.FilterCBSSliderControl.ParameterType.Contrast;
            this.filterContrastSlider.Service = this.vidTriMediaService;
            this.filterContrastSlider.Size = new System.Drawing.Size(288, 69);
            this.filterContrastSlider.TabIndex = 0;
            // 
            // vidTriMediaService
            // 
            this.vidTriMediaService.CalibMediaService = this.calibMediaService;
            this.vidTriMediaService.DenoisingMediaService = this.denoisingMediaService;
            this.vidTriMediaService.ExportBinService = this.mediaExportBinService;
            this.vidTriMediaService.MediaPlayback = this.mediaPlayback;
            this.vidTriMediaService.MediaProperty = this.mediaProperty;
            this.vidTriMediaService.MediaService = this.mediaService;
            this.vidTriMediaService.MercalliMediaService = this.mercalliMediaService;
            this.vidTriMediaService.ProjectManager = this.projectManager;
            this.vidTriMediaService.SourceDecoImage = global::VideoTriumviratApp.Properties.Resources.SourceViewSign64;
            this.vidTriMediaService.SourceMediaBin = this.mediaBinSource;
            this.vidTriMediaService.TargetDecoImage = global::VideoTriumviratApp.Properties.Resources.TargetViewSign64;
            this.vidTriMediaService.ViewDenoiseResult = false;
            this.vidTriMediaService.StabilizeEnabledChanged += new System.EventHandler(vidTriMediaService_StabilizeEnabledChanged);
            this.vidTriMediaService.SplitscreenModeChanged += new System.EventHandler(this.vidTriMediaService_SplitscreenModeChanged);
            this.vidTriMediaService.SettingsChanged += new System.EventHandler(this.vidTriMediaService_SettingsChanged);
            this.vidTriMediaService.CutInOutDurationTextChanged += new System.EventHandler(this.vidTriMediaService_CutInOutDurationTextChanged);
            this.vidTriMediaService.DenoiseEnabledChanged += new System.EventHandler(this.vidTriMediaService_DenoiseEnabledChanged);
            this.vidTriMediaService.VideoRateTextChanged += new System.EventHandler(this.vidTriMediaService_VideoRateTextChanged);
            this.vidTriMediaService.ProcessingEnabledChanged += new System.EventHandler(this.vidTriMediaService_ProcessingEnabledChanged);
            this.vidTriMediaService.RollingShutterCompenstationEnabledChanged += new System.EventHandler(this.vidTriMediaService_RollingShutterCompenstationEnabledChanged);
            this.vidTriMediaService.MediaChanged += new System.EventHandler(this.vidTriMediaService_MediaChanged);
            this.vidTriMediaService.AnalysisRequiredChanged += new System.EventHandler(this.vidTriMediaService_AnalysisRequiredChanged);
            this.vidTriMediaService.VideoFormatTextChanged += new System.EventHandler(this.vidTriMediaService_VideoFormatTextChanged);
            this.vidTriMediaService.FieldOrderTextChanged += new System.EventHandler(this.vidTriMediaService_FieldOrderTextChanged);
            this.vidTriMediaService.CalibEnabledChanged += new System.EventHandler(this.vidTriMediaService_CalibEnabledChanged);
            this.vidTriMediaService.ProcessingRenderEnabledChanged += new System.EventHandler(this.vidTriMediaService_ProcessingRenderEnabledChanged);
            this.vidTriMediaService.MediaDurationTextChanged += new System.EventHandler(this.vidTriMediaService_MediaDurationTextChanged);
            this.vidTriMediaService.CutInOutTextChanged += new System.EventHandler(this.vidTriMediaService_CutInOutTextChanged);
            // 
            // denoisingMediaService
            // 
            this.denoisingMediaService.ExportBinService = this.mediaExportBinService;
            this.denoisingMediaService.ProfileChanged += new System.EventHandler(this.denoisingMediaService_ProfileChanged);
            // 
            // filterBrightnessSlider
            // 
            this.filterBrightnessSlider.AutoSize = true;
            this.filterBrightnessSlider.BackColor = System.Drawing.Color.DimGray;
            this.filterBrightnessSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterBrightnessSlider.LabelImage = global::VideoTriumviratApp.Properties.Resources.Brightness16;
            this.filterBrightnessSlider.Location = new System.Drawing.Point(15, 99);
            this.filterBrightnessSlider.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.filterBrightnessSlider.Name = "filterBrightnessSlider";
            this.filterBrightnessSlider.Parameter = melveLia.VidTriUI.FilterCBSSliderControl.ParameterType.Brightness;
            this.filterBrightnessSlider.Service = this.vidTriMediaService;
            this.filterBrightnessSlider.Size = new System.Drawing.Size(288, 69);
            this.filterBrightnessSlider.TabIndex = 1;
            // 
            // filterSaturationSlider
            // 
            this.filterSaturationSlider.AutoSize = true;
            this.filterSaturationSlider.BackColor = System.Drawing.Color.DimGray;
            this.filterSaturationSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterSaturationSlider.LabelImage = global::VideoTriumviratApp.Properties.Resources.Colors16;
            this.filterSaturationSlider.Location = new System.Drawing.Point(15, 183);
            this.filterSaturationSlider.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.filterSaturationSlider.Name = "filterSaturationSlider";
            this.filterSaturationSlider.Parameter = melveLia.VidTriUI.FilterCBSSliderControl.ParameterType.Saturation;
            this.filterSaturationSlider.Service = this.vidTriMediaService;
            this.filterSaturationSlider.Size = new System.Drawing.Size(288, 69);
            this.filterSaturationSlider.TabIndex = 2;
            // 
            // filterWhiteBalanceSlider
            // 
            this.filterWhiteBalanceSlider.AutoSize = true;
            this.filterWhiteBalanceSlider.BackColor = System.Drawing.Color.DimGray;
            this.filterWhiteBalanceSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterWhiteBalanceSlider.InnerLabelColor = System.Drawing.SystemColors.ControlDark;
            this.filterWhiteBalanceSlider.Location = new System.Drawing.Point(15, 267);
            this.filterWhiteBalanceSlider.Name = "filterWhiteBalanceSlider";
            this.filterWhiteBalanceSlider.Parameter = melveLia.VidTriUI.FilterCBSSliderControl.ParameterType.WhiteBalance;
            this.filterWhiteBalanceSlider.Service = this.vidTriMediaService;
            this.filterWhiteBalanceSlider.Size = new System.Drawing.Size(288, 69);
            this.filterWhiteBalanceSlider.TabIndex = 3;
            // 
            // mediaBinSourcePage
            // 
            this.mediaBinSourcePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.mediaBinSourcePage.Controls.Add(this.mediaBinSourceListView);
            this.mediaBinSourcePage.Flags = 65534;
            this.mediaBinSourcePage.ImageSmall = global::VideoTriumviratApp.Properties.Resources.MediaBinSource16;
            this.mediaBinSourcePage.LastVisibleSet = true;
            this.mediaBinSourcePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.mediaBinSourcePage.Name = "mediaBinSourcePage";
            this.mediaBinSourcePage.Size = new System.Drawing.Size(363, 598);
            this.mediaBinSourcePage.Text = "MediaBin";
            this.mediaBinSourcePage.ToolTipTitle = "Page ToolTip";
            this.mediaBinSourcePage.UniqueName = "69163E563890407FE09C90ABC51DB237";
            // 
            // mediaBinSourceListView
            // 
            this.mediaBinSourceListView.BackColor = System.Drawing.Color.DimGray;
            this.mediaBinSourceListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaBinSourceListView.ExportBinService = this.mediaExportBinService;
            this.mediaBinSourceListView.ExportTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mediaBinSourceListView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mediaBinSourceListView.Location = new System.Drawing.Point(0, 0);
            this.mediaBinSourceListView.MediaBinService = this.mediaBinSource;
            this.mediaBinSourceListView.Name = "mediaBinSourceListView";
            this.mediaBinSourceListView.Selecting = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewSelecting.Single;
            this.mediaBinSourceListView.Size = new System.Drawing.Size(363, 598);
            this.mediaBinSourceListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.ThumbnailList;
            this.mediaBinSourceListView.TabIndex = 0;
            // 
            // mediaBinTargetPage
            // 
            this.mediaBinTargetPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.mediaBinTargetPage.Controls.Add(this.mediaBinTargetListView);
            this.mediaBinTargetPage.Flags = 65534;
            this.mediaBinTargetPage.ImageSmall = global::VideoTriumviratApp.Properties.Resources.MediaBinTarget16;
            this.mediaBinTargetPage.LastVisibleSet = true;
            this.mediaBinTargetPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.mediaBinTargetPage.Name = "mediaBinTargetPage";
            this.mediaBinTargetPage.Size = new System.Drawing.Size(363, 598);
            this.mediaBinTargetPage.Text = "TargetBin";
            this.mediaBinTargetPage.ToolTipTitle = "Page ToolTip";
            this.mediaBinTargetPage.UniqueName = "AC425092F5184EF73C8DD62ECF811763";
            // 
            // mediaBinTargetListView
            // 
            this.mediaBinTargetListView.BackColor = System.Drawing.Color.DimGray;
            this.mediaBinTargetListView.ClipsLinkedTo = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.BinClipLinking.BinSet;
            this.mediaBinTargetListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaBinTargetListView.ExportBinService = this.mediaExportBinService;
            this.mediaBinTargetListView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mediaBinTargetListView.GrayTextColor = System.Drawing.Color.DarkGray;
            this.mediaBinTargetListView.Location = new System.Drawing.Point(0, 0);
            this.mediaBinTargetListView.MediaBinService = this.mediaBinTarget;
            this.mediaBinTargetListView.Name = "mediaBinTargetListView";
            this.mediaBinTargetListView.Size = new System.Drawing.Size(363, 598);
            this.mediaBinTargetListView.TabIndex = 0;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // mediaTranscodeProgress
            // 
            this.mediaTranscodeProgress.MediaTranscodeService = this.mediaTranscodeService;
            this.mediaTranscodeProgress.ParentForm = this;
            this.mediaTranscodeProgress.CreateProgressForm += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.mediaTranscodeProgress_CreateProgressForm);
            // 
            // kryptonPage2
            // 
            this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage2.Flags = 65534;
            this.kryptonPage2.LastVisibleSet = true;
            this.kryptonPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage2.Name = "kryptonPage2";
            this.kryptonPage2.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage2.Text = "kryptonPage2";
            this.kryptonPage2.ToolTipTitle = "Page ToolTip";
            this.kryptonPage2.UniqueName = "38CD40712B5C46BCCCB963A88C731924";
            // 
            // vidTriProjectService
            // 
            this.vidTriProjectService.MediaBinService = this.mediaBinSource;
            this.vidTriProjectService.ProjectManager = this.projectManager;
            this.vidTriProjectService.VidTriMediaService = this.vidTriMediaService;
            // 
            // mercalliProjectService
            // 
            this.mercalliProjectService.MediaBinService = this.mediaBinSource;
            this.mercalliProjectService.MercalliMediaService = this.mercalliMediaService;
            this.mercalliProjectService.ProjectManager = this.projectManager;
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // looksGalleryGear
            //
            this.looksGalleryGear.RibbonGroupGallery = looksRibbonGroupGallery;
            this.looksGalleryGear.Service = this.vidTriMediaService;
            this.looksGalleryGear.TrackingController = looksTrackingController;
            // 
            // defishrProfileFileWatcher
            // 
            this.defishrProfileFileWatcher.EnableRaisingEvents = true;
            this.defishrProfileFileWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.defishrProfileFileWatcher.SynchronizingObject = this;
            this.defishrProfileFileWatcher.Changed += new System.IO.FileSystemEventHandler(this.defishrProfileFileWatcher_Changed);
            // 
            // updateCheck
            // 
            this.updateCheck.DownloadPath = "https://www.lumetra.example/support/prodrenalin-10-version.txt";
            this.updateCheck.Enabled = true;
            this.updateCheck.HistoryPath = "https://www.lumetra.example/gb/history-prodrenalin-10.html";
            this.updateCheck.Setup32bitPath = "https://www.lumetra.example/support/prodrenalin/prodrenalin-10-full32bit.exe";
            this.updateCheck.Setup64bitPath = "https://www.lumetra.example/support/prodrenalin/prodrenalin-10-full64bit.exe";
            this.updateCheck.DataChanged += new System.EventHandler(this.updateCheck_DataChanged);
            // 
            // FormVideoTriumviratApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 762);
            this.Controls.Add(this.kryptonPanel);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormVideoTriumviratApp";
            this.Text = "Lumetra Video Triumvirat";
            this.Load += new System.EventHandler(this.FormVideoTriumviratApp_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormVideoTriumviratApp_FormClosing);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIntrinsicPresetsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIntrinsicPresets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIntrinsicService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspace)).EndInit();
            this.kryptonWorkspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).EndInit();
            this.kryptonWorkspaceCell1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).EndInit();
            this.viewerPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel1)).EndInit();
            this.viewerSplitContainer.Panel1.ResumeLayout(false);
            this.viewerSplitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel2)).EndInit();
            this.viewerSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer)).EndInit();
            this.viewerSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frameView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell2)).EndInit();
            this.kryptonWorkspaceCell2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPage)).EndInit();
            this.infoPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.informationPanel)).EndInit();
            this.informationPanel.ResumeLayout(false);
            this.informationPanel.PerformLayout();
            this.infoTableLayoutPanel.ResumeLayout(false);
            this.infoTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clipFormatInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookSettingsPage)).EndInit();
            this.lookSettingsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).EndInit();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.settingsTableLayoutPanel.ResumeLayout(false);
            this.settingsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterContrastSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidTriMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.denoisingMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBrightnessSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterSaturationSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterWhiteBalanceSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourcePage)).EndInit();
            this.mediaBinSourcePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetPage)).EndInit();
            this.mediaBinTargetPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSingleton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidTriProjectService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliProjectService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.looksGalleryGear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defishrProfileFileWatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
