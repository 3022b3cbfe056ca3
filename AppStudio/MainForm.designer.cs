namespace AppStudio
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using ComponentFactory.Krypton.Workspace;
    using ComponentFactory.Krypton.Ribbon;
    using ComponentFactory.Krypton.Navigator;
    using melveLia;
    using melveLia.Medulla;
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Extra;
    using melveLia.MedullaClr.MediaClr.Service;
    using melveLia.MedullaClr.MediaClr.Krypton;
    using melveLia.MedullaClr.MediaClr.FormControls;
    using melveLia.VidInpaintUI;
    using melveLia.VidInpaintServive;
    using melveLia.MedullaClr.MediaClr;
    using TransportType = melveLia.MedullaClr.MediaClr.Krypton.TransportControl.ButtonId;
    using melveLia.MedullaClr.MediaClr.ExportClr;
    using melveLia.MedullaClr.Settings;
    using melveLia.MedullaClr.MediaClr.Settings;

    #endregion Using directives

    partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonCustomPalette = new melveLia.MedullaClr.MediaClr.Krypton.KryptonCustomPalette(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.videoFormatToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.videoRateToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mediaDurationToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.videoFieldOrderToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mediaRangeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dummyToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripZoomSlider = new melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider();
            this.ribbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
            this.saveYFrameRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
            this.newProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.openProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.appendProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.saveProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.saveProjectAsContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator5 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.mediaImportContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.mediaExportContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator6 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.createTeamProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.importTeamProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.settingsButtonSpecAppMenu = new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu();
            this.startRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.mediaRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.importMediaRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportMediaRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator7 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.sceneDetectionRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.editRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.selectorEditModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.polygonEditModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.ellipseEditModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.rectangleEditModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.layerRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple10 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.addLayerRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.addLayerContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.addEffectLayerContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.addProtectedLayerContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.customizeLayerContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonRibbonGroupTriple8 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.deleteLayersRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.groupLayerRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.UngroupLayerRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple19 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.toolEffectKeyframesRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.trackBuilderRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple11 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.moveLayerUpRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.moveLayerDownRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple18 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.protectedLayerRibbonCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.enabledLayerRibbonCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.lockedLayerRibbonCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.viewRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.viewModeRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.sourceViewModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.intelliViewModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.resultViewModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple17 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.maskViewModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.backgroundRibbonGroupSeparator = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.backgroundViewRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.chessboardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple12 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.showOnlySelectedLayerRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.showLayersAlwaysRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.showSolidGadgetsRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.viewRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.showGridRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.timlineRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.timelineRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.showCompactTimelineRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.keyframeModeRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.keyframesFxParamIDRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.keyframeFxParamIDContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.v3dRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.v3dRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.displayTypeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.displayTypeContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.normalDisplayTypeContextMenuRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.anaglyphDisplayTypeContextMenuRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.depthMixDisplayTypeContextMenuRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.leftEyeDisplayTypeContextMenuRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.rightEyeDisplayTypeContextMenuRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
            this.kryptonRibbonGroupSeparator8 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.v3dRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.zeroParallaxRibbonGroupLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
            this.zeroParallaxRibbonGroupNumericUpDown = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
            this.applyZeroParallaxDepthRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.zeroParallaxLinkRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.userInterfaceRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.exportSettingsContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.exportSettingsContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.workspace = new ComponentFactory.Krypton.Workspace.KryptonWorkspace();
            this.kryptonWorkspaceSequence3 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.layerListViewWorkspaceCell = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.layerViewPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.layerListView = new melveLia.VidInpaintUI.LayerListView();
            this.vidInpaintMediaService = new melveLia.VidInpaintServive.VidInpaintMediaServiceComponent(this.components);
            this.mediaExportBinService = new melveLia.MedullaClr.MediaClr.Service.MediaExportBinServiceComponent(this.components);
            this.mediaBinSource = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaProperty = new melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent(this.components);
            this.mediaService = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent(this.components);
            this.projectManager = new melveLia.pProject.ProjectManagerComponent(this.components);
            this.medullaUndoService = new melveLia.MedullaClr.MedullaUndoServiceComponentClr(this.components);
            this.mediaBinTarget = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaPlayback = new melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent(this.components);
            this.kryptonWorkspaceSequence1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.leftPanelWorkspaceSequence = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.hardwareWorkspaceCell5 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.devicePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.joystickDeviceMediaSpeedInfo = new melveLia.MedullaClr.MediaClr.Krypton.JoystickDeviceMediaSpeedInfoControl();
            this.mediaJoystickInputDevice = new melveLia.MedullaClr.MediaClr.Service.MediaInputDeviceComponent(this.components);
            this.mediaMidiInputDevice = new melveLia.MedullaClr.MediaClr.Service.MediaInputDeviceComponent(this.components);
            this.presetPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.presetPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.presetValueTreeView = new melveLia.MedullaClr.MediaClr.Krypton.ValueTreeView();
            this.presetValues = new melveLia.MedullaClr.MedullaValueTreeComponentClr(this.components);
            this.presetToolStrip = new System.Windows.Forms.ToolStrip();
            this.addPresetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removePresetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newPresetFolderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.timeSlicesPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.timeSlicesPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.timelineTreeView = new melveLia.MedullaClr.MediaClr.Krypton.ValueTreeView();
            this.timelineToolStrip = new System.Windows.Forms.ToolStrip();
            this.addTimelineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removeTimelineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.newTimelineFolderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.needEditPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.needEditControl = new melveLia.VidInpaintUI.NeedEditControl();
            this.contentRecordLVPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.contentRecordLVPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.contentRecordListView = new melveLia.VidInpaintUI.ContentRecordListView();
            this.undoProtocolPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.undoProtocolListView = new melveLia.MedullaClr.MediaClr.FormControls.UndoProtocolListViewControl();
            this.kryptonWorkspaceSequence4 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.viewWorkspaceCell1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.frameViewFormButtonSpecNavigator = new ComponentFactory.Krypton.Navigator.ButtonSpecNavigator();
            this.viewerPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.viewerSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.frameView = new melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl();
            this.appKeys = new melveLia.MedullaClr.MediaClr.Service.AppKeysComponent(this.components);
            this.viewMediaService = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent(this.components);
            this.viewerBottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timelineCtrlTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timeCodeEdit = new melveLia.MedullaClr.MediaClr.Krypton.TimeCodeEditControl();
            this.trackRecordCtrl = new melveLia.VidInpaintUI.TrackRecordCtrlControl();
            this.playCtrl = new melveLia.MedullaClr.MediaClr.Krypton.PlayCtrlControl();
            this.viewerToolsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timelineMode = new melveLia.MedullaClr.MediaClr.Krypton.TimelineModeControl();
            this.cutAndAddClipButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cutInOutButton = new melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl();
            this.layerInOutButton = new melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl();
            this.timelineRulerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timeRuler = new melveLia.MedullaClr.MediaClr.Krypton.TimeRulerControl();
            this.vidInpLayerView = new melveLia.VidInpaintUI.VidInpLayerViewControl();
            this.mediaTimeSliceService = new melveLia.MedullaClr.MediaClr.Krypton.MediaTimeSliceService(this.components);
            this.vidImpRequest = new melveLia.VidInpaintUI.VidImpRequestComponent(this.components);
            this.timeRulerHrzScrollbar = new melveLia.MedullaClr.MediaClr.Krypton.TimeRulerHrzScrollbar();
            this.timelineRulerService = new melveLia.MedullaClr.MediaClr.FormControls.TimelineRulerServiceComponent(this.components);
            this.mainSettingsWorkspaceCell2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.settingsPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.phantomEffectSettings = new melveLia.VidInpaintUI.PhantomEffectSettingsControl();
            this.informationPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.infoPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.infoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mediaExportInfoTable = new melveLia.MedullaClr.MediaClr.Krypton.MediaExportInfoTableControl();
            this.mediaTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.aiContentInfo = new melveLia.VidInpaintUI.AIContentInfo();
            this.kryptonBorderEdge2 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.mediaInfoTable = new melveLia.MedullaClr.MediaClr.Krypton.MediaInfoTableControl();
            this.sourceMediaBinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBinSourceListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.imageSourceMediaBinListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.cmdMediaModified = new melveLia.MedullaClr.MedullaCommandComponentClr(this.components);
            this.mediaBinSourceTools = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools();
            this.targetMediaBinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBinTargetListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.targetMediaBinTools = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools();
            this.dataServiceWorkspaceCell = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.dataFinderPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.dataFilterListView = new melveLia.VidInpaintUI.DataFilterListView();
            this.dataService = new melveLia.VidInpaintServive.DataServiceComponentClr(this.components);
            this.dataFilterToolbox = new melveLia.VidInpaintUI.DataFilterToolbox();
            this.bottomWorkspaceCell4 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.imageMediaBinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.mediaSingleton = new melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.kryptonPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.applicationService = new melveLia.pApplication.ApplicationServiceComponent(this.components);
            this.ribbonMediaTranscodeUIGrear = new melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent(this.components);
            this.updateCheck = new melveLia.MedullaClr.UpdateCheckComponentClr(this.components);
            this.vidInpEditMask = new melveLia.VidInpaintUI.VidInpEditMaskComponent(this.components);
            this.paV2Service = new melveLia.MedullaClr.PAV2ServiceComponentClr(this.components);
            this.presetService = new melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService(this.components);
            this.kryptonWorkspaceSequence2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonPage3 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBin = new melveLia.MedullaClr.MediaClr.Krypton.MediaBinService(this.components);
            this.kryptonPage4 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.hotKeys = new melveLia.MedullaClr.MediaClr.Service.HotKeysComponent(this.components);
            this.frameViewOptionMenu = new melveLia.MedullaClr.MediaClr.FormControls.FrameViewOptionMenuComponent(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.kryptonContextMenuSeparator3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.teamMediaTranscoder = new melveLia.VidInpaintUI.TeamMediaTranscoderComponent(this.components);
            this.kryptonPage5 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.toolWindowManager = new melveLia.MedullaClr.MedullaToolWindowManagerComponentClr(this.components);
            this.useTip = new System.Windows.Forms.ToolTip(this.components);
            this.kryptonPage6 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage7 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage8 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage9 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage10 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage11 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage12 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.uiWorkspaceConfig = new melveLia.MedullaClr.MediaClr.Krypton.UIWorkspaceConfigComponent(this.components);
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workspace)).BeginInit();
            this.workspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerListViewWorkspaceCell)).BeginInit();
            this.layerListViewWorkspaceCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerViewPage)).BeginInit();
            this.layerViewPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidInpaintMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medullaUndoService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hardwareWorkspaceCell5)).BeginInit();
            this.hardwareWorkspaceCell5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicePage)).BeginInit();
            this.devicePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.joystickDeviceMediaSpeedInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaJoystickInputDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaMidiInputDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetPage)).BeginInit();
            this.presetPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetPanel)).BeginInit();
            this.presetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetValueTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetValues)).BeginInit();
            this.presetToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlicesPage)).BeginInit();
            this.timeSlicesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlicesPanel)).BeginInit();
            this.timeSlicesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timelineTreeView)).BeginInit();
            this.timelineToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.needEditPage)).BeginInit();
            this.needEditPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.needEditControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentRecordLVPage)).BeginInit();
            this.contentRecordLVPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentRecordLVPanel)).BeginInit();
            this.contentRecordLVPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentRecordListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.undoProtocolPage)).BeginInit();
            this.undoProtocolPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.undoProtocolListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewWorkspaceCell1)).BeginInit();
            this.viewWorkspaceCell1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).BeginInit();
            this.viewerPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel1)).BeginInit();
            this.viewerSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel2)).BeginInit();
            this.viewerSplitContainer.Panel2.SuspendLayout();
            this.viewerSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frameView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appKeys)).BeginInit();
            this.viewerBottomTableLayoutPanel.SuspendLayout();
            this.timelineCtrlTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackRecordCtrl)).BeginInit();
            this.viewerToolsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timelineMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutInOutButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layerInOutButton)).BeginInit();
            this.timelineRulerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidInpLayerView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTimeSliceService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidImpRequest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRulerHrzScrollbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelineRulerService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSettingsWorkspaceCell2)).BeginInit();
            this.mainSettingsWorkspaceCell2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsPage)).BeginInit();
            this.settingsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phantomEffectSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.informationPage)).BeginInit();
            this.informationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.infoTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportInfoTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aiContentInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInfoTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinPage)).BeginInit();
            this.sourceMediaBinPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageSourceMediaBinListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMediaModified)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinPage)).BeginInit();
            this.targetMediaBinPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataServiceWorkspaceCell)).BeginInit();
            this.dataServiceWorkspaceCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFinderPage)).BeginInit();
            this.dataFinderPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFilterListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFilterToolbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomWorkspaceCell4)).BeginInit();
            this.bottomWorkspaceCell4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageMediaBinPage)).BeginInit();
            this.imageMediaBinPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSingleton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMediaTranscodeUIGrear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidInpEditMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paV2Service)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hotKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameViewOptionMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teamMediaTranscoder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolWindowManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage12)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonCustomPalette
            // 
            this.kryptonCustomPalette.SupportRibbonCheckbox = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9.267326F);
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelProgress,
            this.toolStripProgressBar,
            this.videoFormatToolStripStatusLabel,
            this.videoRateToolStripStatusLabel,
            this.mediaDurationToolStripStatusLabel,
            this.videoFieldOrderToolStripStatusLabel,
            this.mediaRangeToolStripStatusLabel,
            this.dummyToolStripStatusLabel,
            this.toolStripZoomSlider});
            this.statusStrip.Location = new System.Drawing.Point(0, 694);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(1284, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelProgress
            // 
            this.toolStripStatusLabelProgress.Name = "toolStripStatusLabelProgress";
            this.toolStripStatusLabelProgress.Size = new System.Drawing.Size(13, 17);
            this.toolStripStatusLabelProgress.Text = "-";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // videoFormatToolStripStatusLabel
            // 
            this.videoFormatToolStripStatusLabel.Name = "videoFormatToolStripStatusLabel";
            this.videoFormatToolStripStatusLabel.Size = new System.Drawing.Size(13, 17);
            this.videoFormatToolStripStatusLabel.Text = "-";
            // 
            // videoRateToolStripStatusLabel
            // 
            this.videoRateToolStripStatusLabel.Name = "videoRateToolStripStatusLabel";
            this.videoRateToolStripStatusLabel.Size = new System.Drawing.Size(13, 17);
            this.videoRateToolStripStatusLabel.Text = "-";
            // 
            // mediaDurationToolStripStatusLabel
            // 
            this.mediaDurationToolStripStatusLabel.Name = "mediaDurationToolStripStatusLabel";
            this.mediaDurationToolStripStatusLabel.Size = new System.Drawing.Size(13, 17);
            this.mediaDurationToolStripStatusLabel.Text = "-";
            // 
            // videoFieldOrderToolStripStatusLabel
            // 
            this.videoFieldOrderToolStripStatusLabel.Name = "videoFieldOrderToolStripStatusLabel";
            this.videoFieldOrderToolStripStatusLabel.Size = new System.Drawing.Size(13, 17);
            this.videoFieldOrderToolStripStatusLabel.Text = "-";
            // 
            // mediaRangeToolStripStatusLabel
            // 
            this.mediaRangeToolStripStatusLabel.Name = "mediaRangeToolStripStatusLabel";
            this.mediaRangeToolStripStatusLabel.Size = new System.Drawing.Size(13, 17);
            this.mediaRangeToolStripStatusLabel.Text = "-";
            // 
            // dummyToolStripStatusLabel
            // 
            this.dummyToolStripStatusLabel.AutoSize = false;
            this.dummyToolStripStatusLabel.Name = "dummyToolStripStatusLabel";
            this.dummyToolStripStatusLabel.Size = new System.Drawing.Size(1209, 17);
            this.dummyToolStripStatusLabel.Spring = true;
            this.dummyToolStripStatusLabel.Text = " ";
            // 
            // toolStripZoomSlider
            // 
            this.toolStripZoomSlider.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripZoomSlider.BackColor = System.Drawing.Color.Transparent;
            this.toolStripZoomSlider.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            65536});
            this.toolStripZoomSlider.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.toolStripZoomSlider.Name = "toolStripZoomSlider";
            this.toolStripZoomSlider.Size = new System.Drawing.Size(180, 20);
            this.toolStripZoomSlider.Text = "Zoom";
            this.toolStripZoomSlider.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolStripZoomSlider.ValueChanged += new System.EventHandler(this.ToolStripZoomSlider_ValueChanged);
            // 
            // ribbon
            // 
            this.ribbon.InDesignHelperMode = true;
            this.ribbon.Name = "ribbon";
            this.ribbon.QATButtons.AddRange(new System.ComponentModel.Component[] {
            this.saveYFrameRibbonQATButton});
            this.ribbon.RibbonAppButton.AppButtonMenuItems.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.newProjectContextMenuItem,
            this.kryptonContextMenuSeparator1,
            this.openProjectContextMenuItem,
            this.appendProjectContextMenuItem,
            this.kryptonContextMenuSeparator2,
            this.saveProjectContextMenuItem,
            this.saveProjectAsContextMenuItem,
            this.kryptonContextMenuSeparator5,
            this.mediaImportContextMenuItem,
            this.mediaExportContextMenuItem,
            this.kryptonContextMenuSeparator6,
            this.createTeamProjectContextMenuItem,
            this.importTeamProjectContextMenuItem});
            this.ribbon.RibbonAppButton.AppButtonSpecs.AddRange(new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu[] {
            this.settingsButtonSpecAppMenu});
            this.ribbon.RibbonTabs.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
            this.startRibbonTab,
            this.userInterfaceRibbonTab});
            this.ribbon.SelectedContext = "Export";
            this.ribbon.SelectedTab = this.startRibbonTab;
            this.ribbon.Size = new System.Drawing.Size(1284, 124);
            this.ribbon.TabIndex = 1;
            this.ribbon.AppButtonMenuOpening += new System.ComponentModel.CancelEventHandler(this.Ribbon_AppButtonMenuOpening);
            // 
            // saveYFrameRibbonQATButton
            // 
            this.saveYFrameRibbonQATButton.Image = global::AppStudio.Properties.Resources.arrow_down16;
            this.saveYFrameRibbonQATButton.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.saveYFrameRibbonQATButton.Text = "Save Y-Frame";
            this.saveYFrameRibbonQATButton.Visible = false;
            this.saveYFrameRibbonQATButton.Click += new System.EventHandler(this.SaveYFrameRibbonQATButton_Click);
            // 
            // newProjectContextMenuItem
            // 
            this.newProjectContextMenuItem.Text = "New Project";
            // 
            // openProjectContextMenuItem
            // 
            this.openProjectContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control;
            this.openProjectContextMenuItem.Text = "Open Project";
            // 
            // appendProjectContextMenuItem
            // 
            this.appendProjectContextMenuItem.Text = "Append Project";
            // 
            // saveProjectContextMenuItem
            // 
            this.saveProjectContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
            this.saveProjectContextMenuItem.Text = "Save Project";
            // 
            // saveProjectAsContextMenuItem
            // 
            this.saveProjectAsContextMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.saveProjectAsContextMenuItem.Text = "Save Project As";
            // 
            // mediaImportContextMenuItem
            // 
            this.mediaImportContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control;
            this.mediaImportContextMenuItem.Text = "Import";
            // 
            // mediaExportContextMenuItem
            // 
            this.mediaExportContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control;
            this.mediaExportContextMenuItem.Text = "Export...";
            // 
            // createTeamProjectContextMenuItem
            // 
            this.createTeamProjectContextMenuItem.Text = "Create Team Project";
            // 
            // importTeamProjectContextMenuItem
            // 
            this.importTeamProjectContextMenuItem.Text = "Import Team Project";
            // 
            // settingsButtonSpecAppMenu
            // 
            this.settingsButtonSpecAppMenu.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.settingsButtonSpecAppMenu.Image = global::AppStudio.Properties.Resources.Settings16;
            this.settingsButtonSpecAppMenu.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.settingsButtonSpecAppMenu.Text = "Settings";
            this.settingsButtonSpecAppMenu.UniqueName = "8936C614D91F4243BDBF722CDD8819E3";
            // 
            // startRibbonTab
            // 
            this.startRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.mediaRibbonGroup,
            this.editRibbonGroup,
            this.layerRibbonGroup,
            this.viewRibbonGroup,
            this.timlineRibbonGroup,
            this.v3dRibbonGroup});
            this.startRibbonTab.KeyTip = "S";
            this.startRibbonTab.Text = "Start";
            // 
            // mediaRibbonGroup
            // 
            this.mediaRibbonGroup.DialogBoxLauncher = false;
            this.mediaRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple2,
            this.kryptonRibbonGroupSeparator7,
            this.kryptonRibbonGroupTriple3});
            this.mediaRibbonGroup.TextLine1 = "Media-Bin";
            // 
            // kryptonRibbonGroupTriple2
            // 
            this.kryptonRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.importMediaRibbonGroupButton,
            this.exportMediaRibbonGroupButton});
            this.kryptonRibbonGroupTriple2.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // importMediaRibbonGroupButton
            // 
            this.importMediaRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.importMediaRibbonGroupButton.KeyTip = "I";
            this.importMediaRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.importMediaRibbonGroupButton.TextLine1 = "Import...";
            // 
            // exportMediaRibbonGroupButton
            // 
            this.exportMediaRibbonGroupButton.TextLine1 = "Export...";
            // 
            // kryptonRibbonGroupTriple3
            // 
            this.kryptonRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.sceneDetectionRibbonGroupButton});
            this.kryptonRibbonGroupTriple3.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Small;
            // 
            // sceneDetectionRibbonGroupButton
            // 
            this.sceneDetectionRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.sceneDetectionRibbonGroupButton.TextLine1 = "Scene Detection";
            // 
            // editRibbonGroup
            // 
            this.editRibbonGroup.AllowCollapsed = false;
            this.editRibbonGroup.DialogBoxLauncher = false;
            this.editRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple4,
            this.kryptonRibbonGroupTriple5});
            this.editRibbonGroup.TextLine1 = "Edit Mode";
            // 
            // kryptonRibbonGroupTriple4
            // 
            this.kryptonRibbonGroupTriple4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.selectorEditModeRibbonGroupButton});
            this.kryptonRibbonGroupTriple4.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // selectorEditModeRibbonGroupButton
            // 
            this.selectorEditModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.selectorEditModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Selector32;
            this.selectorEditModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Selector16;
            this.selectorEditModeRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.selectorEditModeRibbonGroupButton.TextLine1 = "Selector ";
            this.selectorEditModeRibbonGroupButton.Click += new System.EventHandler(this.SelectorEditModeRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple5
            // 
            this.kryptonRibbonGroupTriple5.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.polygonEditModeRibbonGroupButton,
            this.ellipseEditModeRibbonGroupButton,
            this.rectangleEditModeRibbonGroupButton});
            this.kryptonRibbonGroupTriple5.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // polygonEditModeRibbonGroupButton
            // 
            this.polygonEditModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.polygonEditModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.FreePolygon16;
            this.polygonEditModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.FreePolygon16;
            this.polygonEditModeRibbonGroupButton.KeyTip = "P";
            this.polygonEditModeRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.polygonEditModeRibbonGroupButton.TextLine1 = "Draw Polygon";
            this.polygonEditModeRibbonGroupButton.Click += new System.EventHandler(this.PolygonEditModeRibbonGroupButton_Click);
            // 
            // ellipseEditModeRibbonGroupButton
            // 
            this.ellipseEditModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.ellipseEditModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Circle16;
            this.ellipseEditModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Circle16;
            this.ellipseEditModeRibbonGroupButton.KeyTip = "E";
            this.ellipseEditModeRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.ellipseEditModeRibbonGroupButton.TextLine1 = "Draw Ellipse";
            this.ellipseEditModeRibbonGroupButton.Click += new System.EventHandler(this.EllipseEditModeRibbonGroupButton_Click);
            // 
            // rectangleEditModeRibbonGroupButton
            // 
            this.rectangleEditModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.rectangleEditModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Rectangle16;
            this.rectangleEditModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Rectangle16;
            this.rectangleEditModeRibbonGroupButton.KeyTip = "R";
            this.rectangleEditModeRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.rectangleEditModeRibbonGroupButton.TextLine1 = "Draw Rectangle";
            this.rectangleEditModeRibbonGroupButton.Click += new System.EventHandler(this.RectangleEditModeRibbonGroupButton_Click);
            // 
            // layerRibbonGroup
            // 
            this.layerRibbonGroup.AllowCollapsed = false;
            this.layerRibbonGroup.DialogBoxLauncher = false;
            this.layerRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple10,
            this.kryptonRibbonGroupTriple8,
            this.kryptonRibbonGroupSeparator2,
            this.kryptonRibbonGroupTriple19,
            this.kryptonRibbonGroupSeparator3,
            this.kryptonRibbonGroupTriple11,
            this.kryptonRibbonGroupSeparator5,
            this.kryptonRibbonGroupTriple18});
            this.layerRibbonGroup.TextLine1 = "Layer";
            // 
            // kryptonRibbonGroupTriple10
            // 
            this.kryptonRibbonGroupTriple10.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.addLayerRibbonGroupButton});
            // 
            // addLayerRibbonGroupButton
            // 
            this.addLayerRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.addLayerRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Flat_Stack32;
            this.addLayerRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Flat_Stack32;
            this.addLayerRibbonGroupButton.KeyTip = "L";
            this.addLayerRibbonGroupButton.KryptonContextMenu = this.addLayerContextMenu;
            this.addLayerRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.addLayerRibbonGroupButton.TextLine1 = "Add Layer";
            this.addLayerRibbonGroupButton.Click += new System.EventHandler(this.AddLayerRibbonGroupButton_Click);
            // 
            // addLayerContextMenu
            // 
            this.addLayerContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems1});
            // 
            // kryptonContextMenuItems1
            // 
            this.kryptonContextMenuItems1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.addEffectLayerContextMenuItem,
            this.addProtectedLayerContextMenuItem,
            this.kryptonContextMenuSeparator4,
            this.customizeLayerContextMenuItem});
            // 
            // addEffectLayerContextMenuItem
            // 
            this.addEffectLayerContextMenuItem.Text = "Effect Layer";
            this.addEffectLayerContextMenuItem.Click += new System.EventHandler(this.AddEffectLayerContextMenuItem_Click);
            // 
            // addProtectedLayerContextMenuItem
            // 
            this.addProtectedLayerContextMenuItem.Text = "Protection/Exclusion Layer";
            this.addProtectedLayerContextMenuItem.Click += new System.EventHandler(this.AddProtectedLayerContextMenuItem_Click);
            // 
            // customizeLayerContextMenuItem
            // 
            this.customizeLayerContextMenuItem.Image = global::AppStudio.Properties.Resources.Settings16;
            this.customizeLayerContextMenuItem.Text = "Customize";
            this.customizeLayerContextMenuItem.Click += new System.EventHandler(this.CustomizeLayerContextMenuItem_Click);
            // 
            // kryptonRibbonGroupTriple8
            // 
            this.kryptonRibbonGroupTriple8.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.deleteLayersRibbonGroupButton,
            this.groupLayerRibbonGroupButton,
            this.UngroupLayerRibbonGroupButton});
            this.kryptonRibbonGroupTriple8.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // deleteLayersRibbonGroupButton
            // 
            this.deleteLayersRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.delete16;
            this.deleteLayersRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.delete16;
            this.deleteLayersRibbonGroupButton.KeyTip = "D";
            this.deleteLayersRibbonGroupButton.TextLine1 = "Delete";
            this.deleteLayersRibbonGroupButton.Click += new System.EventHandler(this.DeleteLayersRibbonGroupButton_Click);
            // 
            // groupLayerRibbonGroupButton
            // 
            this.groupLayerRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Flat_plus_s16;
            this.groupLayerRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Flat_plus_s16;
            this.groupLayerRibbonGroupButton.TextLine1 = "Group";
            this.groupLayerRibbonGroupButton.Click += new System.EventHandler(this.GroupLayerRibbonGroupButton_Click);
            // 
            // UngroupLayerRibbonGroupButton
            // 
            this.UngroupLayerRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Flat_minus_s16;
            this.UngroupLayerRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Flat_minus_s16;
            this.UngroupLayerRibbonGroupButton.TextLine1 = "Ungroup";
            this.UngroupLayerRibbonGroupButton.Click += new System.EventHandler(this.UngroupLayerRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple19
            // 
            this.kryptonRibbonGroupTriple19.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.toolEffectKeyframesRibbonGroupButton,
            this.trackBuilderRibbonGroupButton});
            this.kryptonRibbonGroupTriple19.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // toolEffectKeyframesRibbonGroupButton
            // 
            this.toolEffectKeyframesRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.toolEffectKeyframesRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Params16;
            this.toolEffectKeyframesRibbonGroupButton.TextLine1 = "FX Adjustments";
            this.toolEffectKeyframesRibbonGroupButton.Click += new System.EventHandler(this.ToolEffectKeyframesRibbonGroupButton_Click);
            // 
            // trackBuilderRibbonGroupButton
            // 
            this.trackBuilderRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.tl_stack16;
            this.trackBuilderRibbonGroupButton.TextLine1 = "AI Layers";
            this.trackBuilderRibbonGroupButton.Click += new System.EventHandler(this.TrackBuilderRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple11
            // 
            this.kryptonRibbonGroupTriple11.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.moveLayerUpRibbonGroupButton,
            this.moveLayerDownRibbonGroupButton});
            this.kryptonRibbonGroupTriple11.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // moveLayerUpRibbonGroupButton
            // 
            this.moveLayerUpRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.arrow_up16;
            this.moveLayerUpRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.arrow_up16;
            this.moveLayerUpRibbonGroupButton.KeyTip = "U";
            this.moveLayerUpRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.moveLayerUpRibbonGroupButton.TextLine1 = "Up";
            this.moveLayerUpRibbonGroupButton.Click += new System.EventHandler(this.MoveLayerUpRibbonGroupButton_Click);
            // 
            // moveLayerDownRibbonGroupButton
            // 
            this.moveLayerDownRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.arrow_down16;
            this.moveLayerDownRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.arrow_down16;
            this.moveLayerDownRibbonGroupButton.KeyTip = "D";
            this.moveLayerDownRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.moveLayerDownRibbonGroupButton.TextLine1 = "Down";
            this.moveLayerDownRibbonGroupButton.Click += new System.EventHandler(this.MoveLayerDownRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple18
            // 
            this.kryptonRibbonGroupTriple18.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.protectedLayerRibbonCheckBox,
            this.enabledLayerRibbonCheckBox,
            this.lockedLayerRibbonCheckBox});
            this.kryptonRibbonGroupTriple18.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            this.kryptonRibbonGroupTriple18.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // protectedLayerRibbonCheckBox
            // 
            this.protectedLayerRibbonCheckBox.AutoCheck = false;
            this.protectedLayerRibbonCheckBox.KeyTip = "X";
            this.protectedLayerRibbonCheckBox.TextLine1 = "Protected/Exclude";
            // 
            // enabledLayerRibbonCheckBox
            // 
            this.enabledLayerRibbonCheckBox.AutoCheck = false;
            this.enabledLayerRibbonCheckBox.KeyTip = "N";
            this.enabledLayerRibbonCheckBox.TextLine1 = "Enabled";
            // 
            // lockedLayerRibbonCheckBox
            // 
            this.lockedLayerRibbonCheckBox.AutoCheck = false;
            this.lockedLayerRibbonCheckBox.KeyTip = "J";
            this.lockedLayerRibbonCheckBox.TextLine1 = "Locked";
            // 
            // viewRibbonGroup
            // 
            this.viewRibbonGroup.AllowCollapsed = false;
            this.viewRibbonGroup.DialogBoxLauncher = false;
            this.viewRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.viewModeRibbonGroupTriple,
            this.kryptonRibbonGroupTriple17,
            this.backgroundRibbonGroupSeparator,
            this.backgroundViewRibbonGroupTriple,
            this.kryptonRibbonGroupSeparator4,
            this.kryptonRibbonGroupTriple12,
            this.viewRibbonGroupTriple2});
            this.viewRibbonGroup.TextLine1 = "View Mode";
            // 
            // viewModeRibbonGroupTriple
            // 
            this.viewModeRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.sourceViewModeRibbonGroupButton,
            this.intelliViewModeRibbonGroupButton,
            this.resultViewModeRibbonGroupButton});
            this.viewModeRibbonGroupTriple.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            this.viewModeRibbonGroupTriple.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // sourceViewModeRibbonGroupButton
            // 
            this.sourceViewModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.sourceViewModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Flat_screen_full_s16;
            this.sourceViewModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Flat_screen_full_s16;
            this.sourceViewModeRibbonGroupButton.KeyTip = "G";
            this.sourceViewModeRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.sourceViewModeRibbonGroupButton.TextLine1 = "Source Video";
            this.sourceViewModeRibbonGroupButton.Click += new System.EventHandler(this.SourceViewModeRibbonGroupButton_Click);
            // 
            // intelliViewModeRibbonGroupButton
            // 
            this.intelliViewModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.intelliViewModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Flat_screen_s16;
            this.intelliViewModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Flat_screen_s16;
            this.intelliViewModeRibbonGroupButton.KeyTip = "M";
            this.intelliViewModeRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.intelliViewModeRibbonGroupButton.TextLine1 = "Edit final Video";
            this.intelliViewModeRibbonGroupButton.Click += new System.EventHandler(this.IntelliViewModeRibbonGroupButton_Click);
            // 
            // resultViewModeRibbonGroupButton
            // 
            this.resultViewModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.resultViewModeRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.Flat_screen_s32;
            this.resultViewModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.Flat_screen_s16;
            this.resultViewModeRibbonGroupButton.KeyTip = "F";
            this.resultViewModeRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.resultViewModeRibbonGroupButton.TextLine1 = "Final Video";
            this.resultViewModeRibbonGroupButton.Click += new System.EventHandler(this.ResultViewModeRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple17
            // 
            this.kryptonRibbonGroupTriple17.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.maskViewModeRibbonGroupButton});
            this.kryptonRibbonGroupTriple17.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // maskViewModeRibbonGroupButton
            // 
            this.maskViewModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.maskViewModeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.LayerMask16;
            this.maskViewModeRibbonGroupButton.TextLine1 = "Mask";
            this.maskViewModeRibbonGroupButton.Click += new System.EventHandler(this.MaskViewModeRibbonGroupButton_Click);
            // 
            // backgroundViewRibbonGroupTriple
            // 
            this.backgroundViewRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.chessboardRibbonGroupButton});
            this.backgroundViewRibbonGroupTriple.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // chessboardRibbonGroupButton
            // 
            this.chessboardRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.chessboardRibbonGroupButton.ImageLarge = global::AppStudio.Properties.Resources.nopaint32;
            this.chessboardRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.nopaint32;
            this.chessboardRibbonGroupButton.TextLine1 = "Ignore filling";
            this.chessboardRibbonGroupButton.Click += new System.EventHandler(this.ChessboardRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple12
            // 
            this.kryptonRibbonGroupTriple12.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.showOnlySelectedLayerRibbonGroupCheckBox,
            this.showLayersAlwaysRibbonGroupCheckBox,
            this.showSolidGadgetsRibbonGroupCheckBox});
            this.kryptonRibbonGroupTriple12.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            this.kryptonRibbonGroupTriple12.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // showOnlySelectedLayerRibbonGroupCheckBox
            // 
            this.showOnlySelectedLayerRibbonGroupCheckBox.KeyTip = "H";
            this.showOnlySelectedLayerRibbonGroupCheckBox.TextLine1 = "Hide unselected Layers";
            this.showOnlySelectedLayerRibbonGroupCheckBox.Click += new System.EventHandler(this.ShowOnlySelectedLayerRibbonGroupCheckBox_Click);
            // 
            // showLayersAlwaysRibbonGroupCheckBox
            // 
            this.showLayersAlwaysRibbonGroupCheckBox.KeyTip = "A";
            this.showLayersAlwaysRibbonGroupCheckBox.TextLine1 = "Show all Layers";
            this.showLayersAlwaysRibbonGroupCheckBox.Click += new System.EventHandler(this.ShowLayersAlwaysRibbonGroupCheckBox_Click);
            // 
            // showSolidGadgetsRibbonGroupCheckBox
            // 
            this.showSolidGadgetsRibbonGroupCheckBox.KeyTip = "S";
            this.showSolidGadgetsRibbonGroupCheckBox.TextLine1 = "Show Solid Layers";
            this.showSolidGadgetsRibbonGroupCheckBox.Click += new System.EventHandler(this.ShowSolidGadgetsRibbonGroupCheckBox_Click);
            // 
            // viewRibbonGroupTriple2
            // 
            this.viewRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.showGridRibbonGroupCheckBox});
            this.viewRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            this.viewRibbonGroupTriple2.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // showGridRibbonGroupCheckBox
            // 
            this.showGridRibbonGroupCheckBox.TextLine1 = "Show Grid";
            this.showGridRibbonGroupCheckBox.Click += new System.EventHandler(this.ShowGridRibbonGroupCheckBox_Click);
            // 
            // timlineRibbonGroup
            // 
            this.timlineRibbonGroup.DialogBoxLauncher = false;
            this.timlineRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.timelineRibbonGroupTriple1});
            this.timlineRibbonGroup.TextLine1 = "Timeline";
            // 
            // timelineRibbonGroupTriple1
            // 
            this.timelineRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.showCompactTimelineRibbonGroupCheckBox,
            this.keyframeModeRibbonGroupCheckBox,
            this.keyframesFxParamIDRibbonGroupButton});
            this.timelineRibbonGroupTriple1.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            this.timelineRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // showCompactTimelineRibbonGroupCheckBox
            // 
            this.showCompactTimelineRibbonGroupCheckBox.TextLine1 = "Compact";
            this.showCompactTimelineRibbonGroupCheckBox.Click += new System.EventHandler(this.ShowCompactTimelineRibbonGroupCheckBox_Click);
            // 
            // keyframeModeRibbonGroupCheckBox
            // 
            this.keyframeModeRibbonGroupCheckBox.KeyTip = "K";
            this.keyframeModeRibbonGroupCheckBox.TextLine1 = "Show Keyframes";
            this.keyframeModeRibbonGroupCheckBox.Click += new System.EventHandler(this.KeyframeModeRibbonGroupCheckBox_Click);
            // 
            // keyframesFxParamIDRibbonGroupButton
            // 
            this.keyframesFxParamIDRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.keyframesFxParamIDRibbonGroupButton.ImageLarge = null;
            this.keyframesFxParamIDRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.keyframe_32;
            this.keyframesFxParamIDRibbonGroupButton.KryptonContextMenu = this.keyframeFxParamIDContextMenu;
            this.keyframesFxParamIDRibbonGroupButton.TextLine1 = "Kf";
            // 
            // v3dRibbonGroup
            // 
            this.v3dRibbonGroup.AllowCollapsed = false;
            this.v3dRibbonGroup.DialogBoxLauncher = false;
            this.v3dRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.v3dRibbonGroupTriple1,
            this.kryptonRibbonGroupSeparator8,
            this.v3dRibbonGroupLines1});
            this.v3dRibbonGroup.TextLine1 = "3D";
            // 
            // v3dRibbonGroupTriple1
            // 
            this.v3dRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.displayTypeRibbonGroupButton});
            this.v3dRibbonGroupTriple1.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // displayTypeRibbonGroupButton
            // 
            this.displayTypeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.displayTypeRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.GlassesB16;
            this.displayTypeRibbonGroupButton.KryptonContextMenu = this.displayTypeContextMenu;
            this.displayTypeRibbonGroupButton.TextLine1 = " ";
            // 
            // displayTypeContextMenu
            // 
            this.displayTypeContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.normalDisplayTypeContextMenuRadioButton,
            this.anaglyphDisplayTypeContextMenuRadioButton,
            this.depthMixDisplayTypeContextMenuRadioButton,
            this.leftEyeDisplayTypeContextMenuRadioButton,
            this.rightEyeDisplayTypeContextMenuRadioButton});
            // 
            // normalDisplayTypeContextMenuRadioButton
            // 
            this.normalDisplayTypeContextMenuRadioButton.ExtraText = "";
            this.normalDisplayTypeContextMenuRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.normalDisplayTypeContextMenuRadioButton.Text = "Normal";
            this.normalDisplayTypeContextMenuRadioButton.Click += new System.EventHandler(this.NormalDisplayTypeContextMenuRadioButton_Click);
            // 
            // anaglyphDisplayTypeContextMenuRadioButton
            // 
            this.anaglyphDisplayTypeContextMenuRadioButton.ExtraText = "";
            this.anaglyphDisplayTypeContextMenuRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.anaglyphDisplayTypeContextMenuRadioButton.Text = "Anaglyph";
            this.anaglyphDisplayTypeContextMenuRadioButton.Click += new System.EventHandler(this.AnaglyphDisplayTypeContextMenuRadioButton_Click);
            // 
            // depthMixDisplayTypeContextMenuRadioButton
            // 
            this.depthMixDisplayTypeContextMenuRadioButton.ExtraText = "";
            this.depthMixDisplayTypeContextMenuRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.depthMixDisplayTypeContextMenuRadioButton.Text = "Depth Mix";
            this.depthMixDisplayTypeContextMenuRadioButton.Click += new System.EventHandler(this.DepthMixDisplayTypeContextMenuRadioButton_Click);
            // 
            // leftEyeDisplayTypeContextMenuRadioButton
            // 
            this.leftEyeDisplayTypeContextMenuRadioButton.ExtraText = "";
            this.leftEyeDisplayTypeContextMenuRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.leftEyeDisplayTypeContextMenuRadioButton.Text = "Left Eye";
            this.leftEyeDisplayTypeContextMenuRadioButton.Click += new System.EventHandler(this.LeftEyeDisplayTypeContextMenuRadioButton_Click);
            // 
            // rightEyeDisplayTypeContextMenuRadioButton
            // 
            this.rightEyeDisplayTypeContextMenuRadioButton.ExtraText = "";
            this.rightEyeDisplayTypeContextMenuRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.rightEyeDisplayTypeContextMenuRadioButton.Text = "Right Eye";
            this.rightEyeDisplayTypeContextMenuRadioButton.Click += new System.EventHandler(this.RightEyeDisplayTypeContextMenuRadioButton_Click);
            // 
            // v3dRibbonGroupLines1
            // 
            this.v3dRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.zeroParallaxRibbonGroupLabel,
            this.zeroParallaxRibbonGroupNumericUpDown,
            this.applyZeroParallaxDepthRibbonGroupButton,
            this.zeroParallaxLinkRibbonGroupCheckBox});
            // 
            // zeroParallaxRibbonGroupLabel
            // 
            this.zeroParallaxRibbonGroupLabel.TextLine1 = "View Zero Depth:";
            // 
            // zeroParallaxRibbonGroupNumericUpDown
            // 
            this.zeroParallaxRibbonGroupNumericUpDown.DecimalPlaces = 1;
            this.zeroParallaxRibbonGroupNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.zeroParallaxRibbonGroupNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.zeroParallaxRibbonGroupNumericUpDown.MaximumSize = new System.Drawing.Size(60, 0);
            this.zeroParallaxRibbonGroupNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.zeroParallaxRibbonGroupNumericUpDown.MinimumSize = new System.Drawing.Size(60, 0);
            this.zeroParallaxRibbonGroupNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.zeroParallaxRibbonGroupNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.zeroParallaxRibbonGroupNumericUpDown.ValueChanged += new System.EventHandler(this.ZeroParallaxRibbonGroupNumericUpDown_ValueChanged);
            // 
            // applyZeroParallaxDepthRibbonGroupButton
            // 
            this.applyZeroParallaxDepthRibbonGroupButton.ImageSmall = global::AppStudio.Properties.Resources.RightSmall16;
            this.applyZeroParallaxDepthRibbonGroupButton.TextLine1 = " ";
            this.applyZeroParallaxDepthRibbonGroupButton.Click += new System.EventHandler(this.ApplyZeroParallaxDepthRibbonGroupButton_Click);
            // 
            // zeroParallaxLinkRibbonGroupCheckBox
            // 
            this.zeroParallaxLinkRibbonGroupCheckBox.TextLine1 = "Linked with edit object";
            this.zeroParallaxLinkRibbonGroupCheckBox.CheckedChanged += new System.EventHandler(this.ZeroParallaxLinkRibbonGroupCheckBox_CheckedChanged);
            // 
            // userInterfaceRibbonTab
            // 
            this.userInterfaceRibbonTab.KeyTip = "U";
            this.userInterfaceRibbonTab.Text = "User Interface";
            // 
            // exportSettingsContextMenu
            // 
            this.exportSettingsContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.exportSettingsContextMenuItems});
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.workspace);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 124);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(1284, 570);
            this.kryptonPanel.TabIndex = 2;
            // 
            // workspace
            // 
            this.workspace.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.workspace.ContextMenus.ShowContextMenu = false;
            this.workspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspace.Location = new System.Drawing.Point(0, 0);
            this.workspace.Name = "workspace";
            this.workspace.Root.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceSequence3});
            this.workspace.Root.UniqueName = "48F8ACAC3AF54FC9BF98DEA73959131A";
            this.workspace.Root.WorkspaceControl = this.workspace;
            this.workspace.Size = new System.Drawing.Size(1284, 570);
            this.workspace.TabIndex = 0;
            this.workspace.TabStop = true;
            this.workspace.ActiveCellChanged += new System.EventHandler<ComponentFactory.Krypton.Workspace.ActiveCellChangedEventArgs>(this.KryptonWorkspace_ActiveCellChanged);
            // 
            // kryptonWorkspaceSequence3
            // 
            this.kryptonWorkspaceSequence3.Children.AddRange(new System.ComponentModel.Component[] {
            this.layerListViewWorkspaceCell,
            this.kryptonWorkspaceSequence1,
            this.bottomWorkspaceCell4});
            this.kryptonWorkspaceSequence3.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence3.UniqueName = "3D730FC2F3674BA42DA7C94770401FA0";
            this.kryptonWorkspaceSequence3.WorkspaceControl = null;
            // 
            // layerListViewWorkspaceCell
            // 
            this.layerListViewWorkspaceCell.AllowPageDrag = true;
            this.layerListViewWorkspaceCell.AllowTabFocus = false;
            this.layerListViewWorkspaceCell.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.layerListViewWorkspaceCell.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.layerListViewWorkspaceCell.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.layerListViewWorkspaceCell.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.layerListViewWorkspaceCell.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.layerListViewWorkspaceCell.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.layerListViewWorkspaceCell.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.layerListViewWorkspaceCell.Name = "layerListViewWorkspaceCell";
            this.layerListViewWorkspaceCell.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.layerViewPage});
            this.layerListViewWorkspaceCell.SelectedIndex = 0;
            this.layerListViewWorkspaceCell.StarSize = "50*,8*";
            this.layerListViewWorkspaceCell.UniqueName = "555C74A79ADB4A1CD5BEFBEC6C77B8EE";
            // 
            // layerViewPage
            // 
            this.layerViewPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.layerViewPage.Controls.Add(this.layerListView);
            this.layerViewPage.Flags = 65534;
            this.layerViewPage.LastVisibleSet = true;
            this.layerViewPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.layerViewPage.Name = "layerViewPage";
            this.layerViewPage.Size = new System.Drawing.Size(1282, 50);
            this.layerViewPage.Text = "Layers";
            this.layerViewPage.ToolTipTitle = "Page ToolTip";
            this.layerViewPage.UniqueName = "10F2502B1EC8483B2D9B2489BC4D9F5E";
            // 
            // layerListView
            // 
            this.layerListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerListView.Location = new System.Drawing.Point(0, 0);
            this.layerListView.Name = "layerListView";
            this.layerListView.Size = new System.Drawing.Size(1282, 50);
            this.layerListView.TabIndex = 0;
            this.layerListView.VidInpaintMediaService = this.vidInpaintMediaService;
            // 
            // vidInpaintMediaService
            // 
            this.vidInpaintMediaService.ExportBinService = this.mediaExportBinService;
            this.vidInpaintMediaService.MediaPlayback = this.mediaPlayback;
            this.vidInpaintMediaService.MediaProperty = this.mediaProperty;
            this.vidInpaintMediaService.MediaService = this.mediaService;
            this.vidInpaintMediaService.ProjectManager = this.projectManager;
            this.vidInpaintMediaService.SourceMediaBin = this.mediaBinSource;
            this.vidInpaintMediaService.UndoService = this.medullaUndoService;
            this.vidInpaintMediaService.WatermarkImage = global::AppStudio.Properties.Resources.melvelia64transparent;
            this.vidInpaintMediaService.LayerAdded += new System.EventHandler(this.VidInpaintMediaService_LayerAdded);
            this.vidInpaintMediaService.EnsureVisibleSelectedLayer += new System.EventHandler(this.VidInpaintMediaService_EnsureVisibleSelectedLayer);
            this.vidInpaintMediaService.AbortTapedEdit += new System.EventHandler(this.VidInpaintMediaService_AbortTapedEdit);
            this.vidInpaintMediaService.OrientationRecordingChanged += new System.EventHandler(this.VidInpaintMediaService_OrientationRecordingChanged);
            this.vidInpaintMediaService.BackgroundViewTypeChanged += new System.EventHandler(this.VidInpaintMediaService_BackgroundViewTypeChanged);
            this.vidInpaintMediaService.TrackCountExceeded += new System.EventHandler(this.VidInpaintMediaService_TrackCountExceeded);
            this.vidInpaintMediaService.WaitingChanged += new System.EventHandler(this.VidInpaintMediaService_WaitingChanged);
            this.vidInpaintMediaService.TrackingStateChanged += new System.EventHandler(this.VidInpaintMediaService_TrackingStateChanged);
            this.vidInpaintMediaService.RenderableChanged += new System.EventHandler(this.VidInpaintMediaService_RenderableChanged);
            this.vidInpaintMediaService.DisplayModeChanged += new System.EventHandler(this.VidInpaintMediaService_DisplayModeChanged);
            this.vidInpaintMediaService.ViewModeChanged += new System.EventHandler(this.VidInpaintMediaService_DisplayModeChanged);
            this.vidInpaintMediaService.MediaChanged += new System.EventHandler(this.VidInpaintMediaService_MediaChanged);
            this.vidInpaintMediaService.LayerModified += new System.EventHandler(this.VidInpaintMediaService_LayerModified);
            this.vidInpaintMediaService.RedrawRequired += new System.EventHandler(this.VidInpaintMediaService_RedrawRequired);
            // 
            // mediaExportBinService
            // 
            this.mediaExportBinService.SourceMediaBin = this.mediaBinSource;
            this.mediaExportBinService.TargetMediaBin = this.mediaBinTarget;
            // 
            // mediaBinSource
            // 
            this.mediaBinSource.AllowIdenticalFileNames = true;
            this.mediaBinSource.CaretMediaProperty = this.mediaProperty;
            this.mediaBinSource.CaretMediaService = this.mediaService;
            this.mediaBinSource.Config_UndoRecord_MarkIO = false;
            this.mediaBinSource.ProjectManager = this.projectManager;
            this.mediaBinSource.UndoService = this.medullaUndoService;
            this.mediaBinSource.BinClipsChanged += new System.EventHandler(this.MediaBinSource_BinClipsChanged);
            this.mediaBinSource.TouchCountChanged += new System.EventHandler(this.MediaBinSource_TouchCountChanged);
            // 
            // mediaProperty
            // 
            this.mediaProperty.MediaBin = this.mediaBinSource;
            this.mediaProperty.MediaService = this.mediaService;
            this.mediaProperty.SliceEnabled = true;
            this.mediaProperty.MediaTimeChanged += new System.EventHandler(this.MediaProperty_MediaTimeChanged);
            this.mediaProperty.MediaRangeChanged += new System.EventHandler(this.MediaProperty_MediaRangeChanged);
            this.mediaProperty.PlayingChanged += new System.EventHandler(this.MediaProperty_PlayingChanged);
            // 
            // mediaService
            // 
            this.mediaService.Name = null;
            // 
            // projectManager
            // 
            this.projectManager.CurrentProjectModifiedChanged += new System.EventHandler(this.ProjectManager_CurrentProjectModifiedChanged);
            this.projectManager.AligibleChanged += new System.EventHandler(this.ProjectManager_AligibleChanged);
            this.projectManager.InnerInteractiveActionChanged += new System.EventHandler(this.ProjectManager_InnerInteractiveActionChanged);
            this.projectManager.ActionLoadProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionLoadProject);
            this.projectManager.ActionSaveProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionSaveProject);
            this.projectManager.ActionNewProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionNewProject);
            this.projectManager.ActionCloseProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionCloseProject);
            this.projectManager.ActionImportTeamProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionImportTeamProject);
            this.projectManager.ActionExportTeamProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionExportTeamProject);
            this.projectManager.ActionCreateTeamProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.ProjectManager_ActionCreateTeamProject);
            this.projectManager.AligibleStatus += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.AligibleStatusEventArgs>(this.ProjectManager_AligibleStatus);
            // 
            // medullaUndoService
            // 
            this.medullaUndoService.EnableFusionSection = false;
            // 
            // mediaBinTarget
            // 
            this.mediaBinTarget.Config_UndoRecord_MarkIO = false;
            // 
            // mediaPlayback
            // 
            this.mediaPlayback.MediaPropertyService = this.mediaProperty;
            // 
            // kryptonWorkspaceSequence1
            // 
            this.kryptonWorkspaceSequence1.Children.AddRange(new System.ComponentModel.Component[] {
            this.leftPanelWorkspaceSequence,
            this.kryptonWorkspaceSequence4,
            this.mainSettingsWorkspaceCell2,
            this.dataServiceWorkspaceCell});
            this.kryptonWorkspaceSequence1.UniqueName = "CB6A44D7BE574F2B93907EB9CC2854D1";
            this.kryptonWorkspaceSequence1.WorkspaceControl = null;
            // 
            // leftPanelWorkspaceSequence
            // 
            this.leftPanelWorkspaceSequence.Children.AddRange(new System.ComponentModel.Component[] {
            this.hardwareWorkspaceCell5});
            this.leftPanelWorkspaceSequence.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.leftPanelWorkspaceSequence.StarSize = "10*,50*";
            this.leftPanelWorkspaceSequence.UniqueName = "5E3F536372D845A1F9BBE92A2A77649B";
            this.leftPanelWorkspaceSequence.WorkspaceControl = null;
            // 
            // hardwareWorkspaceCell5
            // 
            this.hardwareWorkspaceCell5.AllowPageDrag = true;
            this.hardwareWorkspaceCell5.AllowTabFocus = false;
            this.hardwareWorkspaceCell5.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.hardwareWorkspaceCell5.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.hardwareWorkspaceCell5.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.hardwareWorkspaceCell5.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.hardwareWorkspaceCell5.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.hardwareWorkspaceCell5.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.hardwareWorkspaceCell5.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.hardwareWorkspaceCell5.Name = "hardwareWorkspaceCell5";
            this.hardwareWorkspaceCell5.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.devicePage,
            this.presetPage,
            this.timeSlicesPage,
            this.needEditPage,
            this.contentRecordLVPage,
            this.undoProtocolPage});
            this.hardwareWorkspaceCell5.SelectedIndex = 0;
            this.hardwareWorkspaceCell5.StarSize = "50*,10*";
            this.hardwareWorkspaceCell5.UniqueName = "8F765E7628314027C0AC38256C4740BD";
            // 
            // devicePage
            // 
            this.devicePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.devicePage.Controls.Add(this.joystickDeviceMediaSpeedInfo);
            this.devicePage.Flags = 65534;
            this.devicePage.LastVisibleSet = true;
            this.devicePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.devicePage.Name = "devicePage";
            this.devicePage.Size = new System.Drawing.Size(143, 400);
            this.devicePage.Text = "Device";
            this.devicePage.ToolTipTitle = "Page ToolTip";
            this.devicePage.UniqueName = "9F843DF5313C49A00495D6C3DF59F4DA";
            // 
            // joystickDeviceMediaSpeedInfo
            // 
            this.joystickDeviceMediaSpeedInfo.BackColor = System.Drawing.Color.Transparent;
            this.joystickDeviceMediaSpeedInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.joystickDeviceMediaSpeedInfo.Location = new System.Drawing.Point(0, 0);
            this.joystickDeviceMediaSpeedInfo.Margin = new System.Windows.Forms.Padding(0);
            this.joystickDeviceMediaSpeedInfo.MediaInputDevice = this.mediaJoystickInputDevice;
            this.joystickDeviceMediaSpeedInfo.MediaMidiInputDevice = this.mediaMidiInputDevice;
            this.joystickDeviceMediaSpeedInfo.MinimumSize = new System.Drawing.Size(0, 60);
            this.joystickDeviceMediaSpeedInfo.Name = "joystickDeviceMediaSpeedInfo";
            this.joystickDeviceMediaSpeedInfo.Size = new System.Drawing.Size(143, 400);
            this.joystickDeviceMediaSpeedInfo.TabIndex = 0;
            this.joystickDeviceMediaSpeedInfo.Setup += new System.EventHandler(this.JoystickDeviceMediaSpeedInfo_Setup);
            // 
            // mediaJoystickInputDevice
            // 
            this.mediaJoystickInputDevice.MainForm = this;
            this.mediaJoystickInputDevice.MediaProperty = this.mediaProperty;
            // 
            // mediaMidiInputDevice
            // 
            this.mediaMidiInputDevice.MainForm = this;
            this.mediaMidiInputDevice.MediaProperty = null;
            this.mediaMidiInputDevice.Type = melveLia.MedullaClr.MediaClr.Service.MediaInputDeviceComponent.DeviceType.MIDI;
            // 
            // presetPage
            // 
            this.presetPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.presetPage.Controls.Add(this.presetPanel);
            this.presetPage.Flags = 65534;
            this.presetPage.LastVisibleSet = true;
            this.presetPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.presetPage.Name = "presetPage";
            this.presetPage.Size = new System.Drawing.Size(152, 73);
            this.presetPage.Text = "Presets";
            this.presetPage.ToolTipTitle = "Page ToolTip";
            this.presetPage.UniqueName = "CD6B718C8E924DD8CA9C414C55715394";
            // 
            // presetPanel
            // 
            this.presetPanel.Controls.Add(this.presetValueTreeView);
            this.presetPanel.Controls.Add(this.presetToolStrip);
            this.presetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presetPanel.Location = new System.Drawing.Point(0, 0);
            this.presetPanel.Name = "presetPanel";
            this.presetPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.presetPanel.Size = new System.Drawing.Size(152, 73);
            this.presetPanel.TabIndex = 2;
            // 
            // presetValueTreeView
            // 
            this.presetValueTreeView.AllowDrop = true;
            this.presetValueTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presetValueTreeView.Location = new System.Drawing.Point(0, 0);
            this.presetValueTreeView.Name = "presetValueTreeView";
            this.presetValueTreeView.Size = new System.Drawing.Size(152, 48);
            this.presetValueTreeView.TabIndex = 0;
            this.presetValueTreeView.TextLocalizer = null;
            this.presetValueTreeView.ValueTree = this.presetValues;
            // 
            // presetValues
            // 
            this.presetValues.FileID = new System.Guid("8726166e-9639-45f9-8845-c6c46eecfbf3");
            // 
            // presetToolStrip
            // 
            this.presetToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.presetToolStrip.Font = new System.Drawing.Font("Segoe UI", 9.267326F);
            this.presetToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.presetToolStrip.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.presetToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPresetToolStripButton,
            this.removePresetToolStripButton,
            this.toolStripSeparator1,
            this.newPresetFolderToolStripButton});
            this.presetToolStrip.Location = new System.Drawing.Point(0, 48);
            this.presetToolStrip.Name = "presetToolStrip";
            this.presetToolStrip.Size = new System.Drawing.Size(152, 25);
            this.presetToolStrip.TabIndex = 1;
            this.presetToolStrip.Text = "toolStrip1";
            // 
            // addPresetToolStripButton
            // 
            this.addPresetToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addPresetToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addPresetToolStripButton.Image")));
            this.addPresetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addPresetToolStripButton.Name = "addPresetToolStripButton";
            this.addPresetToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.addPresetToolStripButton.Text = "Add";
            // 
            // removePresetToolStripButton
            // 
            this.removePresetToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removePresetToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("removePresetToolStripButton.Image")));
            this.removePresetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removePresetToolStripButton.Name = "removePresetToolStripButton";
            this.removePresetToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.removePresetToolStripButton.Text = "Remove";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // newPresetFolderToolStripButton
            // 
            this.newPresetFolderToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newPresetFolderToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newPresetFolderToolStripButton.Image")));
            this.newPresetFolderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newPresetFolderToolStripButton.Name = "newPresetFolderToolStripButton";
            this.newPresetFolderToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.newPresetFolderToolStripButton.Text = "Folder";
            // 
            // timeSlicesPage
            // 
            this.timeSlicesPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.timeSlicesPage.Controls.Add(this.timeSlicesPanel);
            this.timeSlicesPage.Flags = 65534;
            this.timeSlicesPage.LastVisibleSet = true;
            this.timeSlicesPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.timeSlicesPage.Name = "timeSlicesPage";
            this.timeSlicesPage.Size = new System.Drawing.Size(152, 73);
            this.timeSlicesPage.Text = "Timelines";
            this.timeSlicesPage.ToolTipTitle = "Page ToolTip";
            this.timeSlicesPage.UniqueName = "1B4E28DAE21247FA80AA2BEA923AB301";
            // 
            // timeSlicesPanel
            // 
            this.timeSlicesPanel.Controls.Add(this.timelineTreeView);
            this.timeSlicesPanel.Controls.Add(this.timelineToolStrip);
            this.timeSlicesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeSlicesPanel.Location = new System.Drawing.Point(0, 0);
            this.timeSlicesPanel.Name = "timeSlicesPanel";
            this.timeSlicesPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.timeSlicesPanel.Size = new System.Drawing.Size(152, 73);
            this.timeSlicesPanel.TabIndex = 0;
            // 
            // timelineTreeView
            // 
            this.timelineTreeView.AllowDrop = true;
            this.timelineTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timelineTreeView.HideSelection = false;
            this.timelineTreeView.Location = new System.Drawing.Point(0, 0);
            this.timelineTreeView.Name = "timelineTreeView";
            this.timelineTreeView.Size = new System.Drawing.Size(152, 48);
            this.timelineTreeView.TabIndex = 3;
            this.timelineTreeView.TextLocalizer = null;
            this.timelineTreeView.ValueTree = null;
            // 
            // timelineToolStrip
            // 
            this.timelineToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.timelineToolStrip.Font = new System.Drawing.Font("Segoe UI", 9.267326F);
            this.timelineToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.timelineToolStrip.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.timelineToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTimelineToolStripButton,
            this.removeTimelineToolStripButton,
            this.toolStripSeparator2,
            this.newTimelineFolderToolStripButton});
            this.timelineToolStrip.Location = new System.Drawing.Point(0, 48);
            this.timelineToolStrip.Name = "timelineToolStrip";
            this.timelineToolStrip.Size = new System.Drawing.Size(152, 25);
            this.timelineToolStrip.TabIndex = 2;
            this.timelineToolStrip.Text = "toolStrip1";
            // 
            // addTimelineToolStripButton
            // 
            this.addTimelineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addTimelineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addTimelineToolStripButton.Image")));
            this.addTimelineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTimelineToolStripButton.Name = "addTimelineToolStripButton";
            this.addTimelineToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.addTimelineToolStripButton.Text = "Add";
            // 
            // removeTimelineToolStripButton
            // 
            this.removeTimelineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeTimelineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("removeTimelineToolStripButton.Image")));
            this.removeTimelineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeTimelineToolStripButton.Name = "removeTimelineToolStripButton";
            this.removeTimelineToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.removeTimelineToolStripButton.Text = "Remove";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // newTimelineFolderToolStripButton
            // 
            this.newTimelineFolderToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newTimelineFolderToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newTimelineFolderToolStripButton.Image")));
            this.newTimelineFolderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newTimelineFolderToolStripButton.Name = "newTimelineFolderToolStripButton";
            this.newTimelineFolderToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.newTimelineFolderToolStripButton.Text = "Folder";
            // 
            // needEditPage
            // 
            this.needEditPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.needEditPage.Controls.Add(this.needEditControl);
            this.needEditPage.Flags = 65534;
            this.needEditPage.LastVisibleSet = true;
            this.needEditPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.needEditPage.Name = "needEditPage";
            this.needEditPage.Size = new System.Drawing.Size(152, 73);
            this.needEditPage.Text = "Need to Edit";
            this.needEditPage.ToolTipTitle = "Page ToolTip";
            this.needEditPage.UniqueName = "F5C48A843AF74C1DDC85E7A8C65E7D17";
            // 
            // needEditControl
            // 
            this.needEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.needEditControl.Location = new System.Drawing.Point(0, 0);
            this.needEditControl.Name = "needEditControl";
            this.needEditControl.Size = new System.Drawing.Size(152, 73);
            this.needEditControl.TabIndex = 0;
            this.needEditControl.VidInpaintMediaService = this.vidInpaintMediaService;
            // 
            // contentRecordLVPage
            // 
            this.contentRecordLVPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.contentRecordLVPage.Controls.Add(this.contentRecordLVPanel);
            this.contentRecordLVPage.Flags = 65534;
            this.contentRecordLVPage.LastVisibleSet = true;
            this.contentRecordLVPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.contentRecordLVPage.Name = "contentRecordLVPage";
            this.contentRecordLVPage.Size = new System.Drawing.Size(152, 73);
            this.contentRecordLVPage.Text = "Content Events";
            this.contentRecordLVPage.ToolTipTitle = "Page ToolTip";
            this.contentRecordLVPage.UniqueName = "96BFA3E3DF4740A80881869FDBDA1F9C";
            // 
            // contentRecordLVPanel
            // 
            this.contentRecordLVPanel.Controls.Add(this.contentRecordListView);
            this.contentRecordLVPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentRecordLVPanel.Location = new System.Drawing.Point(0, 0);
            this.contentRecordLVPanel.Name = "contentRecordLVPanel";
            this.contentRecordLVPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.contentRecordLVPanel.Size = new System.Drawing.Size(152, 73);
            this.contentRecordLVPanel.TabIndex = 0;
            // 
            // contentRecordListView
            // 
            this.contentRecordListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentRecordListView.Location = new System.Drawing.Point(0, 0);
            this.contentRecordListView.Name = "contentRecordListView";
            this.contentRecordListView.Size = new System.Drawing.Size(152, 73);
            this.contentRecordListView.TabIndex = 0;
            this.contentRecordListView.VidInpaintMediaService = this.vidInpaintMediaService;
            // 
            // undoProtocolPage
            // 
            this.undoProtocolPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.undoProtocolPage.Controls.Add(this.undoProtocolListView);
            this.undoProtocolPage.Flags = 65534;
            this.undoProtocolPage.LastVisibleSet = true;
            this.undoProtocolPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.undoProtocolPage.Name = "undoProtocolPage";
            this.undoProtocolPage.Size = new System.Drawing.Size(100, 100);
            this.undoProtocolPage.Text = "Undo Protocol";
            this.undoProtocolPage.ToolTipTitle = "Page ToolTip";
            this.undoProtocolPage.UniqueName = "E7EA27138C5C43FC51B49DCF8D20E81C";
            // 
            // undoProtocolListView
            // 
            this.undoProtocolListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.undoProtocolListView.Location = new System.Drawing.Point(0, 0);
            this.undoProtocolListView.Name = "undoProtocolListView";
            this.undoProtocolListView.Size = new System.Drawing.Size(100, 100);
            this.undoProtocolListView.TabIndex = 0;
            this.undoProtocolListView.UndoService = this.medullaUndoService;
            // 
            // kryptonWorkspaceSequence4
            // 
            this.kryptonWorkspaceSequence4.Children.AddRange(new System.ComponentModel.Component[] {
            this.viewWorkspaceCell1});
            this.kryptonWorkspaceSequence4.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence4.StarSize = "45*,50*";
            this.kryptonWorkspaceSequence4.UniqueName = "E660FE3A230A4483C09CC9644088E5A8";
            this.kryptonWorkspaceSequence4.WorkspaceControl = null;
            // 
            // viewWorkspaceCell1
            // 
            this.viewWorkspaceCell1.AllowPageDrag = true;
            this.viewWorkspaceCell1.AllowTabFocus = false;
            this.viewWorkspaceCell1.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.viewWorkspaceCell1.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.viewWorkspaceCell1.Button.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Navigator.ButtonSpecNavigator[] {
            this.frameViewFormButtonSpecNavigator});
            this.viewWorkspaceCell1.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.viewWorkspaceCell1.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.viewWorkspaceCell1.Name = "viewWorkspaceCell1";
            this.viewWorkspaceCell1.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.viewerPage});
            this.viewWorkspaceCell1.SelectedIndex = 0;
            this.viewWorkspaceCell1.StarSize = "45*,50*";
            this.viewWorkspaceCell1.UniqueName = "C57DB81F0BBE4E7077ABA33E97BF9BD8";
            // 
            // frameViewFormButtonSpecNavigator
            // 
            this.frameViewFormButtonSpecNavigator.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.frameViewFormButtonSpecNavigator.TypeRestricted = ComponentFactory.Krypton.Navigator.PaletteNavButtonSpecStyle.ArrowUp;
            this.frameViewFormButtonSpecNavigator.UniqueName = "4971E3C17E1048DE6F96C730D16B681A";
            this.frameViewFormButtonSpecNavigator.Click += new System.EventHandler(this.FrameViewFormButtonSpecNavigator_Click);
            // 
            // viewerPage
            // 
            this.viewerPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.viewerPage.Controls.Add(this.viewerSplitContainer);
            this.viewerPage.Flags = 65534;
            this.viewerPage.LastVisibleSet = true;
            this.viewerPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.viewerPage.Name = "viewerPage";
            this.viewerPage.Size = new System.Drawing.Size(654, 400);
            this.viewerPage.Text = "Viewer";
            this.viewerPage.ToolTipTitle = "Page ToolTip";
            this.viewerPage.UniqueName = "6F667D0D3EAE486C42AD93D275C93332";
            // 
            // viewerSplitContainer
            // 
            this.viewerSplitContainer.ContainerBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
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
            // 
            // viewerSplitContainer.Panel2
            // 
            this.viewerSplitContainer.Panel2.Controls.Add(this.viewerBottomTableLayoutPanel);
            this.viewerSplitContainer.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.viewerSplitContainer.Size = new System.Drawing.Size(654, 400);
            this.viewerSplitContainer.SplitterDistance = 175;
            this.viewerSplitContainer.TabIndex = 1;
            // 
            // frameView
            // 
            this.frameView.AllowDrop = true;
            this.frameView.AppKeys = this.appKeys;
            this.frameView.AutoCloseMedia = true;
            this.frameView.AutoMedia = false;
            this.frameView.AutoScroll = true;
            this.frameView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.frameView.DisplayOrientationEnabled = true;
            this.frameView.DisplayType = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.frameView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameView.ForeColor = System.Drawing.Color.White;
            this.frameView.Location = new System.Drawing.Point(0, 0);
            this.frameView.Margin = new System.Windows.Forms.Padding(0);
            this.frameView.MediaBinService = this.mediaBinSource;
            this.frameView.MediaPlayback = this.mediaPlayback;
            this.frameView.MediaProperty = this.mediaProperty;
            this.frameView.MediaService = this.mediaService;
            this.frameView.MediaServiceTarget = this.viewMediaService;
            this.frameView.MidiInputDevice = this.mediaMidiInputDevice;
            this.frameView.Name = "frameView";
            this.frameView.NoMediaText = null;
            this.frameView.Size = new System.Drawing.Size(654, 175);
            this.frameView.TabIndex = 0;
            this.frameView.PropertyChanged += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.PropertyEventArgs>(this.FrameView_PropertyChanged);
            this.frameView.AddMedia += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.AddMediaEventArgs>(this.FrameView_AddMedia);
            this.frameView.PreFrameDisplayFrame += new System.EventHandler(this.FrameView_PreFrameDisplayFrame);
            this.frameView.DisplayScaleChanged += new System.EventHandler(this.FrameView_DisplayScaleChanged);
            // 
            // viewMediaService
            // 
            this.viewMediaService.Name = null;
            // 
            // viewerBottomTableLayoutPanel
            // 
            this.viewerBottomTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.viewerBottomTableLayoutPanel.ColumnCount = 1;
            this.viewerBottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.viewerBottomTableLayoutPanel.Controls.Add(this.timelineCtrlTableLayoutPanel, 0, 0);
            this.viewerBottomTableLayoutPanel.Controls.Add(this.timelineRulerTableLayoutPanel, 0, 1);
            this.viewerBottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerBottomTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.viewerBottomTableLayoutPanel.Name = "viewerBottomTableLayoutPanel";
            this.viewerBottomTableLayoutPanel.RowCount = 2;
            this.viewerBottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.viewerBottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.viewerBottomTableLayoutPanel.Size = new System.Drawing.Size(654, 220);
            this.viewerBottomTableLayoutPanel.TabIndex = 15;
            // 
            // timelineCtrlTableLayoutPanel
            // 
            this.timelineCtrlTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.timelineCtrlTableLayoutPanel.ColumnCount = 6;
            this.timelineCtrlTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.timelineCtrlTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.timelineCtrlTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.timelineCtrlTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.timelineCtrlTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.timelineCtrlTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.timelineCtrlTableLayoutPanel.Controls.Add(this.timeCodeEdit, 0, 0);
            this.timelineCtrlTableLayoutPanel.Controls.Add(this.trackRecordCtrl, 1, 0);
            this.timelineCtrlTableLayoutPanel.Controls.Add(this.playCtrl, 3, 0);
            this.timelineCtrlTableLayoutPanel.Controls.Add(this.viewerToolsTableLayoutPanel, 5, 0);
            this.timelineCtrlTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timelineCtrlTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.timelineCtrlTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.timelineCtrlTableLayoutPanel.Name = "timelineCtrlTableLayoutPanel";
            this.timelineCtrlTableLayoutPanel.RowCount = 1;
            this.timelineCtrlTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.timelineCtrlTableLayoutPanel.Size = new System.Drawing.Size(654, 55);
            this.timelineCtrlTableLayoutPanel.TabIndex = 5;
            // 
            // timeCodeEdit
            // 
            this.timeCodeEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.timeCodeEdit.AutoSize = true;
            this.timeCodeEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.timeCodeEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeCodeEdit.Location = new System.Drawing.Point(3, 6);
            this.timeCodeEdit.MediaBin = this.mediaBinSource;
            this.timeCodeEdit.MediaProperty = this.mediaProperty;
            this.timeCodeEdit.MinimumSize = new System.Drawing.Size(135, 30);
            this.timeCodeEdit.Name = "timeCodeEdit";
            this.timeCodeEdit.Size = new System.Drawing.Size(135, 42);
            this.timeCodeEdit.TabIndex = 2;
            // 
            // trackRecordCtrl
            // 
            this.trackRecordCtrl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.trackRecordCtrl.AutoSize = true;
            this.trackRecordCtrl.BackColor = System.Drawing.Color.Transparent;
            this.trackRecordCtrl.Location = new System.Drawing.Point(144, 8);
            this.trackRecordCtrl.MediaProperty = this.mediaProperty;
            this.trackRecordCtrl.Name = "trackRecordCtrl";
            this.trackRecordCtrl.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.trackRecordCtrl.Size = new System.Drawing.Size(175, 38);
            this.trackRecordCtrl.TabIndex = 4;
            this.trackRecordCtrl.VidInpaintMediaService = this.vidInpaintMediaService;
            this.trackRecordCtrl.ButtonLeaved += new System.EventHandler(this.TrackRecordCtrl_ButtonLeaved);
            // 
            // playCtrl
            // 
            this.playCtrl.BackColor = System.Drawing.Color.Transparent;
            this.playCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playCtrl.Location = new System.Drawing.Point(305, 3);
            this.playCtrl.MediaBinService = this.mediaBinSource;
            this.playCtrl.MediaPlaybackService = this.mediaPlayback;
            this.playCtrl.MediaProperty = this.mediaProperty;
            this.playCtrl.MinimumSize = new System.Drawing.Size(100, 40);
            this.playCtrl.Name = "playCtrl";
            this.playCtrl.ShowGotoCutIOButton = true;
            this.playCtrl.ShowPageNavButton = true;
            this.playCtrl.ShowRepeatingButton = true;
            this.playCtrl.ShowSpeedButton = true;
            this.playCtrl.Size = new System.Drawing.Size(245, 49);
            this.playCtrl.TabIndex = 1;
            // 
            // viewerToolsTableLayoutPanel
            // 
            this.viewerToolsTableLayoutPanel.ColumnCount = 2;
            this.viewerToolsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.viewerToolsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.viewerToolsTableLayoutPanel.Controls.Add(this.timelineMode, 0, 0);
            this.viewerToolsTableLayoutPanel.Controls.Add(this.cutAndAddClipButton, 0, 1);
            this.viewerToolsTableLayoutPanel.Controls.Add(this.cutInOutButton, 1, 0);
            this.viewerToolsTableLayoutPanel.Controls.Add(this.layerInOutButton, 1, 1);
            this.viewerToolsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerToolsTableLayoutPanel.Location = new System.Drawing.Point(533, 0);
            this.viewerToolsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.viewerToolsTableLayoutPanel.Name = "viewerToolsTableLayoutPanel";
            this.viewerToolsTableLayoutPanel.RowCount = 2;
            this.viewerToolsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.viewerToolsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.viewerToolsTableLayoutPanel.Size = new System.Drawing.Size(121, 55);
            this.viewerToolsTableLayoutPanel.TabIndex = 5;
            // 
            // timelineMode
            // 
            this.timelineMode.AutoSize = true;
            this.timelineMode.Location = new System.Drawing.Point(3, 3);
            this.timelineMode.MediaProperty = this.mediaProperty;
            this.timelineMode.Name = "timelineMode";
            this.timelineMode.Size = new System.Drawing.Size(66, 22);
            this.timelineMode.TabIndex = 4;
            // 
            // cutAndAddClipButton
            // 
            this.cutAndAddClipButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cutAndAddClipButton.AutoSize = true;
            this.cutAndAddClipButton.CanFocus = false;
            this.cutAndAddClipButton.Location = new System.Drawing.Point(27, 29);
            this.cutAndAddClipButton.Margin = new System.Windows.Forms.Padding(1);
            this.cutAndAddClipButton.Name = "cutAndAddClipButton";
            this.cutAndAddClipButton.Size = new System.Drawing.Size(17, 25);
            this.cutAndAddClipButton.TabIndex = 2;
            this.cutAndAddClipButton.Values.Text = "x";
            // 
            // cutInOutButton
            // 
            this.cutInOutButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cutInOutButton.BackColor = System.Drawing.Color.Transparent;
            this.cutInOutButton.BorderRounding = 0;
            this.cutInOutButton.ButtonPadding = new System.Windows.Forms.Padding(4, 0, 4, -2);
            this.cutInOutButton.CustomMarkInToolTipText = null;
            this.cutInOutButton.CustomMarkOutToolTipText = null;
            this.cutInOutButton.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonCluster;
            this.cutInOutButton.Location = new System.Drawing.Point(72, 3);
            this.cutInOutButton.Margin = new System.Windows.Forms.Padding(0);
            this.cutInOutButton.MediaProperty = this.mediaProperty;
            this.cutInOutButton.Name = "cutInOutButton";
            this.cutInOutButton.Size = new System.Drawing.Size(51, 22);
            this.cutInOutButton.TabIndex = 0;
            this.cutInOutButton.Type = melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl.RangeType.Cut;
            this.cutInOutButton.ForwardFocus += new System.EventHandler(this.InOutButton_ForwardFocus);
            // 
            // layerInOutButton
            // 
            this.layerInOutButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.layerInOutButton.BackColor = System.Drawing.Color.Transparent;
            this.layerInOutButton.BorderRounding = 0;
            this.layerInOutButton.ButtonPadding = new System.Windows.Forms.Padding(6, -2, 1, 0);
            this.layerInOutButton.CustomMarkInToolTipText = null;
            this.layerInOutButton.CustomMarkOutToolTipText = null;
            this.layerInOutButton.FillColorA = System.Drawing.Color.Orchid;
            this.layerInOutButton.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonCluster;
            this.layerInOutButton.Location = new System.Drawing.Point(72, 30);
            this.layerInOutButton.Margin = new System.Windows.Forms.Padding(0);
            this.layerInOutButton.MediaProperty = this.mediaProperty;
            this.layerInOutButton.Name = "layerInOutButton";
            this.layerInOutButton.Size = new System.Drawing.Size(51, 22);
            this.layerInOutButton.TabIndex = 1;
            this.layerInOutButton.Type = melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl.RangeType.Range;
            this.layerInOutButton.ClickIN += new System.EventHandler(this.WorkInOutButton_ClickIN);
            this.layerInOutButton.ClickOUT += new System.EventHandler(this.WorkInOutButton_ClickOUT);
            this.layerInOutButton.ForwardFocus += new System.EventHandler(this.InOutButton_ForwardFocus);
            // 
            // timelineRulerTableLayoutPanel
            // 
            this.timelineRulerTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.timelineRulerTableLayoutPanel.ColumnCount = 1;
            this.timelineRulerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.timelineRulerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.timelineRulerTableLayoutPanel.Controls.Add(this.timeRuler, 0, 0);
            this.timelineRulerTableLayoutPanel.Controls.Add(this.vidInpLayerView, 0, 1);
            this.timelineRulerTableLayoutPanel.Controls.Add(this.timeRulerHrzScrollbar, 0, 2);
            this.timelineRulerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timelineRulerTableLayoutPanel.Location = new System.Drawing.Point(0, 55);
            this.timelineRulerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.timelineRulerTableLayoutPanel.Name = "timelineRulerTableLayoutPanel";
            this.timelineRulerTableLayoutPanel.RowCount = 3;
            this.timelineRulerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.timelineRulerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.timelineRulerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.timelineRulerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.timelineRulerTableLayoutPanel.Size = new System.Drawing.Size(654, 165);
            this.timelineRulerTableLayoutPanel.TabIndex = 14;
            // 
            // timeRuler
            // 
            this.timeRuler.AutoFit = false;
            this.timeRuler.ControlToForwardFocus = this.vidInpLayerView;
            this.timeRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeRuler.HeaderSpliceVisible = true;
            this.timeRuler.Location = new System.Drawing.Point(0, 0);
            this.timeRuler.Margin = new System.Windows.Forms.Padding(0);
            this.timeRuler.MediaBin = this.mediaBinSource;
            this.timeRuler.MediaProperty = this.mediaProperty;
            this.timeRuler.MediaService = this.viewMediaService;
            this.timeRuler.Name = "timeRuler";
            this.timeRuler.NeedleKnobOffset = new System.Drawing.Point(0, 0);
            this.timeRuler.Online = false;
            this.timeRuler.Padding = new System.Windows.Forms.Padding(8, 12, 8, 0);
            this.timeRuler.PlaybackService = this.mediaPlayback;
            this.timeRuler.ShowFrameCacheMarks = true;
            this.timeRuler.ShowTooptips = true;
            this.timeRuler.Size = new System.Drawing.Size(654, 50);
            this.timeRuler.SpliceText = null;
            this.timeRuler.TabIndex = 0;
            this.timeRuler.ImportSnapTimes += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.TimeRulerControl.SnapTimesEventArgs>(this.TimeRuler_ImportSnapTimes);
            this.timeRuler.ShiftDelete += new System.EventHandler(this.TimelineDeleteKeyframesToEnd);
            // 
            // vidInpLayerView
            // 
            this.vidInpLayerView.AppKeys = this.appKeys;
            this.vidInpLayerView.BackColor = System.Drawing.Color.Black;
            this.vidInpLayerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vidInpLayerView.LayerGroupingSupported = true;
            this.vidInpLayerView.Location = new System.Drawing.Point(0, 50);
            this.vidInpLayerView.Margin = new System.Windows.Forms.Padding(0);
            this.vidInpLayerView.MediaBin = this.mediaBinSource;
            this.vidInpLayerView.MediaProperty = this.mediaProperty;
            this.vidInpLayerView.MediaTimeSliceService = this.mediaTimeSliceService;
            this.vidInpLayerView.Name = "vidInpLayerView";
            this.vidInpLayerView.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.vidInpLayerView.PlaybackService = this.mediaPlayback;
            this.vidInpLayerView.Size = new System.Drawing.Size(654, 97);
            this.vidInpLayerView.Snapping = true;
            this.vidInpLayerView.TabIndex = 1;
            this.vidInpLayerView.TimelineSupported = true;
            this.vidInpLayerView.VidImpRequest = this.vidImpRequest;
            this.vidInpLayerView.VidInpaintMediaService = this.vidInpaintMediaService;
            this.vidInpLayerView.ShowKeyframesEnabledChanged += new System.EventHandler(this.VidInpLayerView_ShowKeyframesEnabledChanged);
            this.vidInpLayerView.ShowFxParameterIDChanged += new System.EventHandler(this.VidInpLayerView_ShowFxParameterIDChanged);
            // 
            // mediaTimeSliceService
            // 
            this.mediaTimeSliceService.DeleteToolStripButton = this.removeTimelineToolStripButton;
            this.mediaTimeSliceService.MediaBin = this.mediaBinSource;
            this.mediaTimeSliceService.MediaPlayback = this.mediaPlayback;
            this.mediaTimeSliceService.MediaProperty = this.mediaProperty;
            this.mediaTimeSliceService.NewFolderToolStripButton = this.newTimelineFolderToolStripButton;
            this.mediaTimeSliceService.NewSliceToolStripButton = this.addTimelineToolStripButton;
            this.mediaTimeSliceService.TreeView = this.timelineTreeView;
            // 
            // vidImpRequest
            // 
            this.vidImpRequest.AppForm = this;
            this.vidImpRequest.VidInpaintMediaService = this.vidInpaintMediaService;
            // 
            // timeRulerHrzScrollbar
            // 
            this.timeRulerHrzScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeRulerHrzScrollbar.Location = new System.Drawing.Point(0, 147);
            this.timeRulerHrzScrollbar.Margin = new System.Windows.Forms.Padding(0);
            this.timeRulerHrzScrollbar.Name = "timeRulerHrzScrollbar";
            this.timeRulerHrzScrollbar.ShowMeasureModeButton = true;
            this.timeRulerHrzScrollbar.ShowSlider = true;
            this.timeRulerHrzScrollbar.ShowSnappingButton = true;
            this.timeRulerHrzScrollbar.ShowZoomButtons = true;
            this.timeRulerHrzScrollbar.Size = new System.Drawing.Size(654, 18);
            this.timeRulerHrzScrollbar.TabIndex = 2;
            this.timeRulerHrzScrollbar.TimelineRulerService = this.timelineRulerService;
            // 
            // timelineRulerService
            // 
            this.timelineRulerService.AppKeys = this.appKeys;
            this.timelineRulerService.MediaProperty = this.mediaProperty;
            this.timelineRulerService.Ruler = this.timeRuler;
            this.timelineRulerService.RulerControl = this.timeRuler;
            this.timelineRulerService.Slave1 = this.vidInpLayerView;
            this.timelineRulerService.SyncDisplayMetricsFrom = this.vidInpLayerView;
            this.timelineRulerService.SnappingChanged += new System.EventHandler(this.TimelineRulerService_SnappingChanged);
            // 
            // mainSettingsWorkspaceCell2
            // 
            this.mainSettingsWorkspaceCell2.AllowPageDrag = true;
            this.mainSettingsWorkspaceCell2.AllowTabFocus = false;
            this.mainSettingsWorkspaceCell2.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.mainSettingsWorkspaceCell2.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.mainSettingsWorkspaceCell2.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.mainSettingsWorkspaceCell2.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.mainSettingsWorkspaceCell2.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.mainSettingsWorkspaceCell2.MinimumSize = new System.Drawing.Size(20, 20);
            this.mainSettingsWorkspaceCell2.Name = "mainSettingsWorkspaceCell2";
            this.mainSettingsWorkspaceCell2.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.settingsPage,
            this.informationPage,
            this.sourceMediaBinPage,
            this.targetMediaBinPage});
            this.mainSettingsWorkspaceCell2.SelectedIndex = 0;
            this.mainSettingsWorkspaceCell2.StarSize = "12*,50*";
            this.mainSettingsWorkspaceCell2.UniqueName = "022F998E799042E2D291FD6B36031E43";
            // 
            // settingsPage
            // 
            this.settingsPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.settingsPage.Controls.Add(this.phantomEffectSettings);
            this.settingsPage.Flags = 65534;
            this.settingsPage.ImageSmall = global::AppStudio.Properties.Resources.Params16;
            this.settingsPage.LastVisibleSet = true;
            this.settingsPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.settingsPage.Name = "settingsPage";
            this.settingsPage.Size = new System.Drawing.Size(173, 400);
            this.settingsPage.StateCommon.Page.Color1 = System.Drawing.Color.Silver;
            this.settingsPage.Text = "Effects";
            this.settingsPage.ToolTipTitle = "Page ToolTip";
            this.settingsPage.UniqueName = "0A692C7FA45340BDA987FDB180007FA3";
            // 
            // phantomEffectSettings
            // 
            this.phantomEffectSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phantomEffectSettings.EnabledLayerRibbonCheckBox = this.enabledLayerRibbonCheckBox;
            this.phantomEffectSettings.Location = new System.Drawing.Point(0, 0);
            this.phantomEffectSettings.LockedLayerRibbonCheckBox = this.lockedLayerRibbonCheckBox;
            this.phantomEffectSettings.MediaPlayback = this.mediaPlayback;
            this.phantomEffectSettings.MediaProperty = this.mediaProperty;
            this.phantomEffectSettings.Name = "phantomEffectSettings";
            this.phantomEffectSettings.ProtectLayerRibbonCheckBox = this.protectedLayerRibbonCheckBox;
            this.phantomEffectSettings.Size = new System.Drawing.Size(173, 400);
            this.phantomEffectSettings.TabIndex = 1;
            this.phantomEffectSettings.VidInpaintMediaService = this.vidInpaintMediaService;
            // 
            // informationPage
            // 
            this.informationPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.informationPage.Controls.Add(this.infoPanel);
            this.informationPage.Flags = 65534;
            this.informationPage.ImageSmall = global::AppStudio.Properties.Resources.information16;
            this.informationPage.LastVisibleSet = true;
            this.informationPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.informationPage.Name = "informationPage";
            this.informationPage.Size = new System.Drawing.Size(184, 400);
            this.informationPage.Text = "Information";
            this.informationPage.ToolTipTitle = "Page ToolTip";
            this.informationPage.UniqueName = "8A700BC9D5164197B486DEDD3D2ADDF7";
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.infoTableLayoutPanel);
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPanel.Location = new System.Drawing.Point(0, 0);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(184, 400);
            this.infoPanel.TabIndex = 0;
            // 
            // infoTableLayoutPanel
            // 
            this.infoTableLayoutPanel.AutoScroll = true;
            this.infoTableLayoutPanel.AutoSize = true;
            this.infoTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.infoTableLayoutPanel.ColumnCount = 1;
            this.infoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.infoTableLayoutPanel.Controls.Add(this.mediaExportInfoTable, 0, 0);
            this.infoTableLayoutPanel.Controls.Add(this.kryptonBorderEdge1, 0, 1);
            this.infoTableLayoutPanel.Controls.Add(this.aiContentInfo, 0, 2);
            this.infoTableLayoutPanel.Controls.Add(this.kryptonBorderEdge2, 0, 3);
            this.infoTableLayoutPanel.Controls.Add(this.mediaInfoTable, 0, 4);
            this.infoTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.infoTableLayoutPanel.Name = "infoTableLayoutPanel";
            this.infoTableLayoutPanel.Padding = new System.Windows.Forms.Padding(8);
            this.infoTableLayoutPanel.RowCount = 5;
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.infoTableLayoutPanel.Size = new System.Drawing.Size(184, 400);
            this.infoTableLayoutPanel.TabIndex = 1;
            // 
            // mediaExportInfoTable
            // 
            this.mediaExportInfoTable.AutoSize = true;
            this.mediaExportInfoTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaExportInfoTable.Location = new System.Drawing.Point(11, 11);
            this.mediaExportInfoTable.MediaExportBinService = this.mediaExportBinService;
            this.mediaExportInfoTable.MediaTranscodeService = this.mediaTranscodeService;
            this.mediaExportInfoTable.Name = "mediaExportInfoTable";
            this.mediaExportInfoTable.Size = new System.Drawing.Size(144, 105);
            this.mediaExportInfoTable.TabIndex = 1;
            // 
            // mediaTranscodeService
            // 
            this.mediaTranscodeService.ExportBinService = this.mediaExportBinService;
            this.mediaTranscodeService.ExportFileFormat = null;
            this.mediaTranscodeService.MediaProperty = this.mediaProperty;
            this.mediaTranscodeService.NewFileNameExtension = "Phantom";
            this.mediaTranscodeService.SourceMediaBin = this.mediaBinSource;
            this.mediaTranscodeService.SplitscreenSourceDecoImage = null;
            this.mediaTranscodeService.SplitscreenTargetDecoImage = null;
            this.mediaTranscodeService.TargetMediaBin = this.mediaBinTarget;
            this.mediaTranscodeService.UndoService = this.medullaUndoService;
            this.mediaTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.MediaTranscodeService_CreateClipTranscoder);
            this.mediaTranscodeService.FinishedClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs>(this.MediaTranscodeService_FinishedClipTranscoder);
            this.mediaTranscodeService.BeginTranscoding += new System.EventHandler(this.MediaTranscodeService_BeginTranscoding);
            this.mediaTranscodeService.EndTranscoding += new System.EventHandler(this.MediaTranscodeService_EndTranscoding);
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.HeaderSecondary;
            this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(11, 122);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(144, 1);
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // aiContentInfo
            // 
            this.aiContentInfo.AutoSize = true;
            this.aiContentInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aiContentInfo.Location = new System.Drawing.Point(11, 129);
            this.aiContentInfo.Name = "aiContentInfo";
            this.aiContentInfo.Size = new System.Drawing.Size(144, 91);
            this.aiContentInfo.TabIndex = 2;
            this.aiContentInfo.VidInpaintMediaService = this.vidInpaintMediaService;
            // 
            // kryptonBorderEdge2
            // 
            this.kryptonBorderEdge2.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.HeaderSecondary;
            this.kryptonBorderEdge2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonBorderEdge2.Location = new System.Drawing.Point(11, 226);
            this.kryptonBorderEdge2.Name = "kryptonBorderEdge2";
            this.kryptonBorderEdge2.Size = new System.Drawing.Size(144, 1);
            this.kryptonBorderEdge2.Text = "kryptonBorderEdge2";
            // 
            // mediaInfoTable
            // 
            this.mediaInfoTable.AutoSize = true;
            this.mediaInfoTable.BackColor = System.Drawing.Color.Transparent;
            this.mediaInfoTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaInfoTable.Location = new System.Drawing.Point(11, 233);
            this.mediaInfoTable.MediaBinService = this.mediaBinSource;
            this.mediaInfoTable.MediaProperty = this.mediaProperty;
            this.mediaInfoTable.Name = "mediaInfoTable";
            this.mediaInfoTable.Size = new System.Drawing.Size(144, 548);
            this.mediaInfoTable.TabIndex = 0;
            this.mediaInfoTable.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.MediaBinSourceTools_EditProperties);
            // 
            // sourceMediaBinPage
            // 
            this.sourceMediaBinPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.sourceMediaBinPage.Controls.Add(this.mediaBinSourceListView);
            this.sourceMediaBinPage.Controls.Add(this.mediaBinSourceTools);
            this.sourceMediaBinPage.Flags = 65534;
            this.sourceMediaBinPage.ImageSmall = global::AppStudio.Properties.Resources.MediaBinSource16;
            this.sourceMediaBinPage.LastVisibleSet = true;
            this.sourceMediaBinPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.sourceMediaBinPage.Name = "sourceMediaBinPage";
            this.sourceMediaBinPage.Size = new System.Drawing.Size(184, 400);
            this.sourceMediaBinPage.Text = "Media-Bin";
            this.sourceMediaBinPage.ToolTipTitle = "Page ToolTip";
            this.sourceMediaBinPage.UniqueName = "0B747C69D555466155B9C04B15143477";
            // 
            // mediaBinSourceListView
            // 
            this.mediaBinSourceListView.AllowDrop = true;
            this.mediaBinSourceListView.AllowRename = true;
            this.mediaBinSourceListView.BackColor = System.Drawing.Color.DimGray;
            this.mediaBinSourceListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaBinSourceListView.ExportBinService = this.mediaExportBinService;
            this.mediaBinSourceListView.ExportTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mediaBinSourceListView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mediaBinSourceListView.FriendListView = this.imageSourceMediaBinListView;
            this.mediaBinSourceListView.Location = new System.Drawing.Point(0, 25);
            this.mediaBinSourceListView.MediaBinService = this.mediaBinSource;
            this.mediaBinSourceListView.MediaModifiedCommand = this.cmdMediaModified;
            this.mediaBinSourceListView.MediaPlayback = this.mediaPlayback;
            this.mediaBinSourceListView.MediaProperty = this.mediaProperty;
            this.mediaBinSourceListView.Name = "mediaBinSourceListView";
            this.mediaBinSourceListView.Selecting = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewSelecting.MediaClips;
            this.mediaBinSourceListView.Size = new System.Drawing.Size(184, 375);
            this.mediaBinSourceListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.Source;
            this.mediaBinSourceListView.TabIndex = 1;
            this.mediaBinSourceListView.View = System.Windows.Forms.View.Details;
            this.mediaBinSourceListView.DoubleClick += new System.EventHandler(this.MediaBinSourceListView_DoubleClick);
            // 
            // imageSourceMediaBinListView
            // 
            this.imageSourceMediaBinListView.AllowDrop = true;
            this.imageSourceMediaBinListView.AllowRename = true;
            this.imageSourceMediaBinListView.BackColor = System.Drawing.Color.DimGray;
            this.imageSourceMediaBinListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSourceMediaBinListView.ExportBinService = this.mediaExportBinService;
            this.imageSourceMediaBinListView.ForeColor = System.Drawing.Color.Gainsboro;
            this.imageSourceMediaBinListView.FriendListView = this.mediaBinSourceListView;
            this.imageSourceMediaBinListView.Location = new System.Drawing.Point(0, 0);
            this.imageSourceMediaBinListView.MediaBinService = this.mediaBinSource;
            this.imageSourceMediaBinListView.MediaModifiedCommand = this.cmdMediaModified;
            this.imageSourceMediaBinListView.MediaPlayback = this.mediaPlayback;
            this.imageSourceMediaBinListView.MediaProperty = this.mediaProperty;
            this.imageSourceMediaBinListView.Name = "imageSourceMediaBinListView";
            this.imageSourceMediaBinListView.Size = new System.Drawing.Size(1282, 50);
            this.imageSourceMediaBinListView.TabIndex = 0;
            this.imageSourceMediaBinListView.View = System.Windows.Forms.View.LargeIcon;
            // 
            // cmdMediaModified
            // 
            this.cmdMediaModified.AutoRegister = true;
            this.cmdMediaModified.CmdID = new System.Guid("e8b8f541-3783-4e19-9f80-55ee2e824d4e");
            this.cmdMediaModified.DebugName = null;
            this.cmdMediaModified.ThreadCrossCallEnabled = true;
            // 
            // mediaBinSourceTools
            // 
            this.mediaBinSourceTools.AutoSize = true;
            this.mediaBinSourceTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.mediaBinSourceTools.DoubleClickProperty = true;
            this.mediaBinSourceTools.ListView = this.mediaBinSourceListView;
            this.mediaBinSourceTools.Location = new System.Drawing.Point(0, 0);
            this.mediaBinSourceTools.MediaClipBin = this.mediaBinSource;
            this.mediaBinSourceTools.Name = "mediaBinSourceTools";
            this.mediaBinSourceTools.ShowAdd = true;
            this.mediaBinSourceTools.ShowProperty = true;
            this.mediaBinSourceTools.ShowRemove = true;
            this.mediaBinSourceTools.Size = new System.Drawing.Size(184, 25);
            this.mediaBinSourceTools.TabIndex = 2;
            this.mediaBinSourceTools.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.MediaBinSourceTools_EditProperties);
            // 
            // targetMediaBinPage
            // 
            this.targetMediaBinPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.targetMediaBinPage.Controls.Add(this.mediaBinTargetListView);
            this.targetMediaBinPage.Controls.Add(this.targetMediaBinTools);
            this.targetMediaBinPage.Flags = 65534;
            this.targetMediaBinPage.ImageSmall = global::AppStudio.Properties.Resources.MediaBinTarget16;
            this.targetMediaBinPage.LastVisibleSet = true;
            this.targetMediaBinPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.targetMediaBinPage.Name = "targetMediaBinPage";
            this.targetMediaBinPage.Size = new System.Drawing.Size(282, 482);
            this.targetMediaBinPage.Text = "Export Media-Bin";
            this.targetMediaBinPage.ToolTipTitle = "Page ToolTip";
            this.targetMediaBinPage.UniqueName = "364B820B69BF454592A94A3A5546F7AD";
            // 
            // mediaBinTargetListView
            // 
            this.mediaBinTargetListView.AllowDrop = true;
            this.mediaBinTargetListView.BackColor = System.Drawing.Color.DimGray;
            this.mediaBinTargetListView.ClipsLinkedTo = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.BinClipLinking.SourceClips;
            this.mediaBinTargetListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaBinTargetListView.ExportBinService = this.mediaExportBinService;
            this.mediaBinTargetListView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.mediaBinTargetListView.GrayTextColor = System.Drawing.Color.DarkGray;
            this.mediaBinTargetListView.Location = new System.Drawing.Point(0, 25);
            this.mediaBinTargetListView.MediaBinService = this.mediaBinTarget;
            this.mediaBinTargetListView.Name = "mediaBinTargetListView";
            this.mediaBinTargetListView.Selecting = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewSelecting.ExportClips;
            this.mediaBinTargetListView.Size = new System.Drawing.Size(282, 457);
            this.mediaBinTargetListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.Export;
            this.mediaBinTargetListView.TabIndex = 1;
            this.mediaBinTargetListView.View = System.Windows.Forms.View.Details;
            // 
            // targetMediaBinTools
            // 
            this.targetMediaBinTools.AutoSize = true;
            this.targetMediaBinTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.targetMediaBinTools.DoubleClickProperty = true;
            this.targetMediaBinTools.ListView = this.mediaBinTargetListView;
            this.targetMediaBinTools.Location = new System.Drawing.Point(0, 0);
            this.targetMediaBinTools.MediaClipBin = this.mediaBinTarget;
            this.targetMediaBinTools.Name = "targetMediaBinTools";
            this.targetMediaBinTools.ShowMoveUpDown = true;
            this.targetMediaBinTools.ShowOpenFolder = true;
            this.targetMediaBinTools.ShowRemove = true;
            this.targetMediaBinTools.Size = new System.Drawing.Size(282, 25);
            this.targetMediaBinTools.TabIndex = 3;
            this.targetMediaBinTools.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.TargetMediaBinTools_EditProperties);
            this.targetMediaBinTools.OpenFolder += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.TargetMediaBinTools_OpenFolder);
            // 
            // dataServiceWorkspaceCell
            // 
            this.dataServiceWorkspaceCell.AllowPageDrag = true;
            this.dataServiceWorkspaceCell.AllowTabFocus = false;
            this.dataServiceWorkspaceCell.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.dataServiceWorkspaceCell.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.dataServiceWorkspaceCell.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.dataServiceWorkspaceCell.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.dataServiceWorkspaceCell.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.dataServiceWorkspaceCell.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.dataServiceWorkspaceCell.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.dataServiceWorkspaceCell.Name = "dataServiceWorkspaceCell";
            this.dataServiceWorkspaceCell.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.dataFinderPage});
            this.dataServiceWorkspaceCell.SelectedIndex = 0;
            this.dataServiceWorkspaceCell.StarSize = "20*,50*";
            this.dataServiceWorkspaceCell.UniqueName = "FA7A2E7663974B268BACC75FBB986195";
            this.dataServiceWorkspaceCell.Visible = false;
            // 
            // dataFinderPage
            // 
            this.dataFinderPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.dataFinderPage.Controls.Add(this.dataFilterListView);
            this.dataFinderPage.Controls.Add(this.dataFilterToolbox);
            this.dataFinderPage.Flags = 65534;
            this.dataFinderPage.LastVisibleSet = true;
            this.dataFinderPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.dataFinderPage.Name = "dataFinderPage";
            this.dataFinderPage.Size = new System.Drawing.Size(291, 400);
            this.dataFinderPage.Text = "Data Finder";
            this.dataFinderPage.ToolTipTitle = "Page ToolTip";
            this.dataFinderPage.UniqueName = "AB3463966F874ED67B99B39EE1202D70";
            // 
            // dataFilterListView
            // 
            this.dataFilterListView.DataService = this.dataService;
            this.dataFilterListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFilterListView.Location = new System.Drawing.Point(0, 25);
            this.dataFilterListView.Name = "dataFilterListView";
            this.dataFilterListView.Size = new System.Drawing.Size(291, 375);
            this.dataFilterListView.SourceMediaBin = this.mediaBinSource;
            this.dataFilterListView.TabIndex = 1;
            this.dataFilterListView.VidMediaService = this.vidInpaintMediaService;
            // 
            // dataService
            // 
            this.dataService.Enabled = false;
            this.dataService.MatchCount = 0;
            this.dataService.MediaBin = this.mediaBinSource;
            this.dataService.MediaModifiedCommand = this.cmdMediaModified;
            this.dataService.MediaService = this.mediaService;
            this.dataService.ProjectManager = this.projectManager;
            this.dataService.PropertyChanged += new System.EventHandler(this.DataService_PropertyChanged);
            // 
            // dataFilterToolbox
            // 
            this.dataFilterToolbox.AutoSize = true;
            this.dataFilterToolbox.DataService = this.dataService;
            this.dataFilterToolbox.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataFilterToolbox.Location = new System.Drawing.Point(0, 0);
            this.dataFilterToolbox.Name = "dataFilterToolbox";
            this.dataFilterToolbox.Size = new System.Drawing.Size(291, 25);
            this.dataFilterToolbox.TabIndex = 0;
            this.dataFilterToolbox.ViewControl = this.dataFilterListView;
            // 
            // bottomWorkspaceCell4
            // 
            this.bottomWorkspaceCell4.AllowPageDrag = true;
            this.bottomWorkspaceCell4.AllowTabFocus = false;
            this.bottomWorkspaceCell4.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.bottomWorkspaceCell4.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.bottomWorkspaceCell4.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.bottomWorkspaceCell4.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.bottomWorkspaceCell4.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.bottomWorkspaceCell4.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.bottomWorkspaceCell4.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.bottomWorkspaceCell4.MinimumSize = new System.Drawing.Size(20, 20);
            this.bottomWorkspaceCell4.Name = "bottomWorkspaceCell4";
            this.bottomWorkspaceCell4.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.imageMediaBinPage});
            this.bottomWorkspaceCell4.SelectedIndex = 0;
            this.bottomWorkspaceCell4.StarSize = "50*,8*";
            this.bottomWorkspaceCell4.UniqueName = "A0D55DD3CCB44FC78F9B0BB99CB2BEFF";
            // 
            // imageMediaBinPage
            // 
            this.imageMediaBinPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.imageMediaBinPage.Controls.Add(this.imageSourceMediaBinListView);
            this.imageMediaBinPage.Flags = 65534;
            this.imageMediaBinPage.LastVisibleSet = true;
            this.imageMediaBinPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.imageMediaBinPage.Name = "imageMediaBinPage";
            this.imageMediaBinPage.Size = new System.Drawing.Size(1282, 50);
            this.imageMediaBinPage.Text = "Media Bin";
            this.imageMediaBinPage.ToolTipTitle = "Page ToolTip";
            this.imageMediaBinPage.UniqueName = "13D8385B541A4BF6DB9A85C88985AD41";
            // 
            // mediaSingleton
            // 
            this.mediaSingleton.PropertyChanged += new System.EventHandler(this.MediaSingleton_PropertyChanged);
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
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
            this.kryptonPage2.UniqueName = "08087D4EB3B44A8763B3DBDCEA7CE0CD";
            // 
            // ribbonMediaTranscodeUIGrear
            // 
            this.ribbonMediaTranscodeUIGrear.AppKeys = this.appKeys;
            this.ribbonMediaTranscodeUIGrear.ImportFolderAsSequences = false;
            this.ribbonMediaTranscodeUIGrear.ApplicationMainForm = this;
            this.ribbonMediaTranscodeUIGrear.ApplicationService = this.applicationService;
            this.ribbonMediaTranscodeUIGrear.CaretMediaService = this.mediaService;
            this.ribbonMediaTranscodeUIGrear.CutAndAddClipButton = this.cutAndAddClipButton;
            this.ribbonMediaTranscodeUIGrear.ExpireDate = new System.DateTime(0L);
            this.ribbonMediaTranscodeUIGrear.ExpireURL = null;
            this.ribbonMediaTranscodeUIGrear.HelpFileName = null;
            this.ribbonMediaTranscodeUIGrear.HelpFileNamePDF = null;
            this.ribbonMediaTranscodeUIGrear.HelpProvider = this.helpProvider;
            this.ribbonMediaTranscodeUIGrear.LoadStartupMedia = true;
            this.ribbonMediaTranscodeUIGrear.LoadStartupProject = true;
            this.ribbonMediaTranscodeUIGrear.MainFrameView = this.frameView;
            this.ribbonMediaTranscodeUIGrear.MediaBinSource = this.mediaBinSource;
            this.ribbonMediaTranscodeUIGrear.MediaBinSourceListView = this.mediaBinSourceListView;
            this.ribbonMediaTranscodeUIGrear.MediaBinTarget = this.mediaBinTarget;
            this.ribbonMediaTranscodeUIGrear.MediaBinTargetListView = this.mediaBinTargetListView;
            this.ribbonMediaTranscodeUIGrear.MediaExportBinService = this.mediaExportBinService;
            this.ribbonMediaTranscodeUIGrear.MediaPlayback = this.mediaPlayback;
            this.ribbonMediaTranscodeUIGrear.MediaProperty = this.mediaProperty;
            this.ribbonMediaTranscodeUIGrear.MediaTranscodeService = this.mediaTranscodeService;
            this.ribbonMediaTranscodeUIGrear.ProjectAppendContextMenuItem = this.appendProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectCreateTeamContextMenuItem = this.createTeamProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectImportTeamContextMenuItem = this.importTeamProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectManager = this.projectManager;
            this.ribbonMediaTranscodeUIGrear.ProjectMediaExportContextMenuItem = this.mediaExportContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectMediaImportContextMenuItem = this.mediaImportContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectNewContextMenuItem = this.newProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectOpenContextMenuItem = this.openProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectSaveAsContextMenuItem = this.saveProjectAsContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectSaveContextMenuItem = this.saveProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.Ribbon = this.ribbon;
            this.ribbonMediaTranscodeUIGrear.RibbonImportMediaButton = this.importMediaRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.RibbonSceneDetectionCheckButton = this.sceneDetectionRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.RibbonStartExportButton = this.exportMediaRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.StatusBar = this.statusStrip;
            this.ribbonMediaTranscodeUIGrear.StatusBarMediaDurationLabel = this.mediaDurationToolStripStatusLabel;
            this.ribbonMediaTranscodeUIGrear.StatusBarMediaRangeLabel = this.mediaRangeToolStripStatusLabel;
            this.ribbonMediaTranscodeUIGrear.StatusBarProgressBar = this.toolStripProgressBar;
            this.ribbonMediaTranscodeUIGrear.StatusBarProgressLabel = this.toolStripStatusLabelProgress;
            this.ribbonMediaTranscodeUIGrear.StatusBarVideoFieldOrderLabel = this.videoFieldOrderToolStripStatusLabel;
            this.ribbonMediaTranscodeUIGrear.StatusBarVideoFormatLabel = this.videoFormatToolStripStatusLabel;
            this.ribbonMediaTranscodeUIGrear.StatusBarVideoRateLabel = this.videoRateToolStripStatusLabel;
            this.ribbonMediaTranscodeUIGrear.Tryout = melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent.TryoutBehavior.Hard;
            this.ribbonMediaTranscodeUIGrear.TutorialEnabled = true;
            this.ribbonMediaTranscodeUIGrear.UndoEnabled = true;
            this.ribbonMediaTranscodeUIGrear.UndoService = this.medullaUndoService;
            this.ribbonMediaTranscodeUIGrear.UpdateCheck = this.updateCheck;
            this.ribbonMediaTranscodeUIGrear.UseMediaExport2021 = true;
            this.ribbonMediaTranscodeUIGrear.VideoTutorialWindow = null;
            this.ribbonMediaTranscodeUIGrear.SceneDetectionStarted += new System.EventHandler(this.RibbonMediaTranscodeUIGrear_SceneDetectionStarted);
            this.ribbonMediaTranscodeUIGrear.RefreshCanvasVideo += new System.EventHandler(this.RibbonMediaTranscodeUIGrear_RefreshCanvasVideo);
            this.ribbonMediaTranscodeUIGrear.LicenseChanged += new System.EventHandler(this.RibbonMediaTranscodeUIGrear_LicenseChanged);
            this.ribbonMediaTranscodeUIGrear.ExportRequiresExtendedLiz += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent.ExportRequiresExtendedLizEventArgs>(this.RibbonMediaTranscodeUIGrear_ExportRequiresExtendedLiz);
            // 
            // updateCheck
            // 
            this.updateCheck.DownloadPath = null;
            this.updateCheck.HistoryPath = null;
            this.updateCheck.Setup32bitPath = null;
            this.updateCheck.Setup64bitPath = null;
            // 
            // vidInpEditMask
            // 
            this.vidInpEditMask.FrameView = this.frameView;
            this.vidInpEditMask.MediaBin = this.mediaBinSource;
            this.vidInpEditMask.MediaProperty = this.mediaProperty;
            this.vidInpEditMask.MediaRenderTimeProperty = null;
            this.vidInpEditMask.MidiInputDevice = this.mediaMidiInputDevice;
            this.vidInpEditMask.PlaybackService = this.mediaPlayback;
            this.vidInpEditMask.VidInpaintMediaService = this.vidInpaintMediaService;
            this.vidInpEditMask.EditModeChanged += new System.EventHandler(this.VidInpEditMask_EditModeChanged);
            this.vidInpEditMask.ConfigChanged += new System.EventHandler(this.VidInpEditMask_ConfigChanged);
            this.vidInpEditMask.TapedChanged += new System.EventHandler(this.VidInpEditMask_TapedChanged);
            // 
            // paV2Service
            // 
            this.paV2Service.ApplicationService = this.applicationService;
            this.paV2Service.Deactivateable = true;
            this.paV2Service.IvKeyID = 0;
            this.paV2Service.ProductID = 10;
            this.paV2Service.ProductName = "phantomSAL";
            this.paV2Service.ProductVersion1000 = 2000;
            this.paV2Service.RegistryPath = "Software\\melveLia\\Phantom\\2.0";
            // 
            // presetService
            // 
            this.presetService.DeleteToolStripButton = this.removePresetToolStripButton;
            this.presetService.NewFolderToolStripButton = this.newPresetFolderToolStripButton;
            this.presetService.NewPresetToolStripButton = this.addPresetToolStripButton;
            this.presetService.TreeView = this.presetValueTreeView;
            this.presetService.Values = this.presetValues;
            this.presetService.UpdatePresetData += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs>(this.PresetService_UpdatePresetData);
            this.presetService.ApplyPresetData += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs>(this.PresetService_ApplyPresetData);
            this.presetService.AligibleStatus += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.AligibleStatusEventArgs>(this.PresetService_AligibleStatus);
            // 
            // kryptonWorkspaceSequence2
            // 
            this.kryptonWorkspaceSequence2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence2.StarSize = "15*,50*";
            this.kryptonWorkspaceSequence2.UniqueName = "216709AFFC924EC2D0A57AA9DC7B964A";
            this.kryptonWorkspaceSequence2.WorkspaceControl = null;
            // 
            // kryptonPage3
            // 
            this.kryptonPage3.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage3.Flags = 65534;
            this.kryptonPage3.LastVisibleSet = true;
            this.kryptonPage3.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage3.Name = "kryptonPage3";
            this.kryptonPage3.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage3.Text = "kryptonPage3";
            this.kryptonPage3.ToolTipTitle = "Page ToolTip";
            this.kryptonPage3.UniqueName = "5E20B929AF0F4D7072B43390ED742C86";
            // 
            // mediaBin
            // 
            this.mediaBin.ListView0 = this.mediaBinSourceListView;
            this.mediaBin.ListView1 = this.imageSourceMediaBinListView;
            this.mediaBin.MediaBin = this.mediaBinSource;
            this.mediaBin.ShowPropertiesMenu = true;
            this.mediaBin.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.MediaBinSourceTools_EditProperties);
            // 
            // kryptonPage4
            // 
            this.kryptonPage4.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage4.Flags = 65534;
            this.kryptonPage4.LastVisibleSet = true;
            this.kryptonPage4.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage4.Name = "kryptonPage4";
            this.kryptonPage4.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage4.Text = "kryptonPage4";
            this.kryptonPage4.ToolTipTitle = "Page ToolTip";
            this.kryptonPage4.UniqueName = "06B366D0B5FF49B9AEAE17E82ACBD8E2";
            // 
            // hotKeys
            // 
            this.hotKeys.ApplicationMainForm = this;
            this.hotKeys.MediaBinSource = this.mediaBinSource;
            this.hotKeys.MediaPlayback = this.mediaPlayback;
            this.hotKeys.MediaProperty = this.mediaProperty;
            this.hotKeys.FrameTimeChanged += new System.EventHandler(this.HotKeys_FrameTimeChanged);
            // 
            // frameViewOptionMenu
            // 
            this.frameViewOptionMenu.FrameView = this.frameView;
            // 
            // teamMediaTranscoder
            // 
            this.teamMediaTranscoder.ParentForm = this;
            // 
            // kryptonPage5
            // 
            this.kryptonPage5.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage5.Flags = 65534;
            this.kryptonPage5.LastVisibleSet = true;
            this.kryptonPage5.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage5.Name = "kryptonPage5";
            this.kryptonPage5.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage5.Text = "kryptonPage5";
            this.kryptonPage5.ToolTipTitle = "Page ToolTip";
            this.kryptonPage5.UniqueName = "CAE57C45D21F43A2F398D2832E664DA0";
            // 
            // toolWindowManager
            // 
            this.toolWindowManager.MainForm = null;
            this.toolWindowManager.Changed += new System.EventHandler(this.ToolWindowManager_Changed);
            this.toolWindowManager.CreateToolWindow += new System.EventHandler<melveLia.MedullaClr.MedullaToolWindowManagerComponentClr.CreateToolWindowEventArgs>(this.ToolWindowManager_CreateToolWindow);
            // 
            // kryptonPage6
            // 
            this.kryptonPage6.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage6.Flags = 65534;
            this.kryptonPage6.LastVisibleSet = true;
            this.kryptonPage6.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage6.Name = "kryptonPage6";
            this.kryptonPage6.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage6.Text = "kryptonPage6";
            this.kryptonPage6.ToolTipTitle = "Page ToolTip";
            this.kryptonPage6.UniqueName = "83B01711268347FD6AB1DBC1537321EC";
            // 
            // kryptonPage7
            // 
            this.kryptonPage7.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage7.Flags = 65534;
            this.kryptonPage7.LastVisibleSet = true;
            this.kryptonPage7.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage7.Name = "kryptonPage7";
            this.kryptonPage7.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage7.Text = "kryptonPage7";
            this.kryptonPage7.ToolTipTitle = "Page ToolTip";
            this.kryptonPage7.UniqueName = "C1C2E46F18BB48223D99805198A8A97B";
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage1.Text = "kryptonPage1";
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "DE33716765524711AE86ADC5777A1EEA";
            // 
            // kryptonPage8
            // 
            this.kryptonPage8.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage8.Flags = 65534;
            this.kryptonPage8.LastVisibleSet = true;
            this.kryptonPage8.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage8.Name = "kryptonPage8";
            this.kryptonPage8.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage8.Text = "kryptonPage8";
            this.kryptonPage8.ToolTipTitle = "Page ToolTip";
            this.kryptonPage8.UniqueName = "31DB17C4FA564CDE1491F569162F8586";
            // 
            // kryptonPage9
            // 
            this.kryptonPage9.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage9.Flags = 65534;
            this.kryptonPage9.LastVisibleSet = true;
            this.kryptonPage9.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage9.Name = "kryptonPage9";
            this.kryptonPage9.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage9.Text = "kryptonPage9";
            this.kryptonPage9.ToolTipTitle = "Page ToolTip";
            this.kryptonPage9.UniqueName = "48FCE09E99BF4E7AE880955EA4B36FEE";
            // 
            // kryptonPage10
            // 
            this.kryptonPage10.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage10.Flags = 65534;
            this.kryptonPage10.LastVisibleSet = true;
            this.kryptonPage10.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage10.Name = "kryptonPage10";
            this.kryptonPage10.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage10.Text = "kryptonPage10";
            this.kryptonPage10.ToolTipTitle = "Page ToolTip";
            this.kryptonPage10.UniqueName = "0BEF98F81FF14E04048415E06670DA2C";
            // 
            // kryptonPage11
            // 
            this.kryptonPage11.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage11.Flags = 65534;
            this.kryptonPage11.LastVisibleSet = true;
            this.kryptonPage11.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage11.Name = "kryptonPage11";
            this.kryptonPage11.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage11.Text = "kryptonPage11";
            this.kryptonPage11.ToolTipTitle = "Page ToolTip";
            this.kryptonPage11.UniqueName = "E569D3DE79D14CA0DFA3097B882B44A9";
            // 
            // kryptonPage12
            // 
            this.kryptonPage12.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage12.Flags = 65534;
            this.kryptonPage12.LastVisibleSet = true;
            this.kryptonPage12.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage12.Name = "kryptonPage12";
            this.kryptonPage12.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage12.Text = "kryptonPage12";
            this.kryptonPage12.ToolTipTitle = "Page ToolTip";
            this.kryptonPage12.UniqueName = "3C5881D1BEE44EB89D98A141614A6695";
            // 
            // uiWorkspaceConfig
            // 
            this.uiWorkspaceConfig.MainForm = null;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(101F, 101F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1284, 716);
            this.Controls.Add(this.kryptonPanel);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "VidInpaint";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProfApp_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Deactivate += new System.EventHandler(this.FormProfApp_Deactivate);
            this.Load += new System.EventHandler(this.FormProfApp_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspace)).EndInit();
            this.workspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layerListViewWorkspaceCell)).EndInit();
            this.layerListViewWorkspaceCell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layerViewPage)).EndInit();
            this.layerViewPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layerListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidInpaintMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medullaUndoService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hardwareWorkspaceCell5)).EndInit();
            this.hardwareWorkspaceCell5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.devicePage)).EndInit();
            this.devicePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.joystickDeviceMediaSpeedInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaJoystickInputDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaMidiInputDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetPage)).EndInit();
            this.presetPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.presetPanel)).EndInit();
            this.presetPanel.ResumeLayout(false);
            this.presetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetValueTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetValues)).EndInit();
            this.presetToolStrip.ResumeLayout(false);
            this.presetToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlicesPage)).EndInit();
            this.timeSlicesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeSlicesPanel)).EndInit();
            this.timeSlicesPanel.ResumeLayout(false);
            this.timeSlicesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timelineTreeView)).EndInit();
            this.timelineToolStrip.ResumeLayout(false);
            this.timelineToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.needEditPage)).EndInit();
            this.needEditPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.needEditControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentRecordLVPage)).EndInit();
            this.contentRecordLVPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentRecordLVPanel)).EndInit();
            this.contentRecordLVPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentRecordListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.undoProtocolPage)).EndInit();
            this.undoProtocolPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.undoProtocolListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewWorkspaceCell1)).EndInit();
            this.viewWorkspaceCell1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).EndInit();
            this.viewerPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel1)).EndInit();
            this.viewerSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer.Panel2)).EndInit();
            this.viewerSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerSplitContainer)).EndInit();
            this.viewerSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frameView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appKeys)).EndInit();
            this.viewerBottomTableLayoutPanel.ResumeLayout(false);
            this.timelineCtrlTableLayoutPanel.ResumeLayout(false);
            this.timelineCtrlTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackRecordCtrl)).EndInit();
            this.viewerToolsTableLayoutPanel.ResumeLayout(false);
            this.viewerToolsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timelineMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cutInOutButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layerInOutButton)).EndInit();
            this.timelineRulerTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidInpLayerView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTimeSliceService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidImpRequest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRulerHrzScrollbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelineRulerService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSettingsWorkspaceCell2)).EndInit();
            this.mainSettingsWorkspaceCell2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsPage)).EndInit();
            this.settingsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.phantomEffectSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.informationPage)).EndInit();
            this.informationPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.infoTableLayoutPanel.ResumeLayout(false);
            this.infoTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportInfoTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aiContentInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInfoTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinPage)).EndInit();
            this.sourceMediaBinPage.ResumeLayout(false);
            this.sourceMediaBinPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageSourceMediaBinListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMediaModified)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinSourceTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinPage)).EndInit();
            this.targetMediaBinPage.ResumeLayout(false);
            this.targetMediaBinPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinTargetListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataServiceWorkspaceCell)).EndInit();
            this.dataServiceWorkspaceCell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataFinderPage)).EndInit();
            this.dataFinderPage.ResumeLayout(false);
            this.dataFinderPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFilterListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataFilterToolbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomWorkspaceCell4)).EndInit();
            this.bottomWorkspaceCell4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageMediaBinPage)).EndInit();
            this.imageMediaBinPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaSingleton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMediaTranscodeUIGrear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vidInpEditMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paV2Service)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hotKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameViewOptionMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teamMediaTranscoder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolWindowManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage12)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
