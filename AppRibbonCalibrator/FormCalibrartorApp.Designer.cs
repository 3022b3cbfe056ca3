namespace AppRibbonCalibrator
{
	partial class FormCalibrartorApp
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCalibrartorApp ) );
			this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager( this.components );
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.mediaSizeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.mediaRangeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.angularApertureStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ribbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
			this.helpButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.abountButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.startRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.mediaRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.mediaRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.openMediaRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.mediaRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.clearMediaBinRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.cameraRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.analysisRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.analysisRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupSeparator2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.kryptonRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.cameraRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
			this.cameraIntrinsicPresetsBindingSource = new System.Windows.Forms.BindingSource( this.components );
			this.editCameraRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.viewRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.kryptonRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.splitscreenOnlyTargetRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.splitscreenLeftToRightRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.splitscreenOnlySourceRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.intrinsicsRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.intrinsicsAdditionalRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.kryptonRibbonGroupLines3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.cameraSettingsRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
			this.ribbonCameraSettingsControl = new melveLia.Calib.Krypton.RibbonCameraSettingsControl();
			this.CameraIntrinsicPresets = new melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicPresetsComponent( this.components );
			this.CameraIntrinsic = new melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicComponent( this.components );
			this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.workspace = new ComponentFactory.Krypton.Workspace.KryptonWorkspace();
			this.kryptonWorkspaceSequence1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
			this.kryptonWorkspaceCell3 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
			this.viewerPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.viewerPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.viewerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.videoFrameView = new melveLia.Calib.Krypton.VideoFrameViewControl();
			this.CaretMediaProperty = new melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent( this.components );
			this.CaretMediaService = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent( this.components );
			this.SplitscreenControl = new melveLia.SDK.CameraCalibrationClr.Service.SplitscreenControlComponent( this.components );
			this.viewerTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.needleTimeCodeEdit = new melveLia.Calib.Krypton.TimeCodeEditControl();
			this.playCtrlControl1 = new melveLia.Calib.Krypton.PlayCtrlControl();
			this.PlaybackService = new melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent( this.components );
			this.timeRuler = new melveLia.Calib.Krypton.TimeRulerControl();
			this.calibrartionGridPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.calibrationGridControl = new melveLia.Calib.Krypton.CalibrationGridControl();
			this.kryptonWorkspaceCell4 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
			this.mediabinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.avClipListView = new melveLia.Calib.Krypton.AVClipListViewControl();
			this.ProjectClipsService = new melveLia.Calib.ProjectClipsComponent( this.components );
			this.ProjectManager = new melveLia.pProject.ProjectManagerComponent( this.components );
			this.graphPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.graphPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.graphFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.distortionCharacteristicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.distortionCharacteristicLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.distortionCharacteristicControl = new melveLia.Calib.Krypton.DistortionCharacteristicControl();
			this.distortionGridTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.distortionGridLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.distortionGridControl = new melveLia.Calib.Krypton.DistortionCharacteristicControl();
			this.cornerChartPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.avChartControl = new melveLia.Calib.Krypton.AVChartControl();
			this.FrameCharacterService = new melveLia.SDK.CameraCalibrationClr.Service.FrameCharacterComponent( this.components );
			this.tipLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
			this.parameterPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.intrinsicParameterEditControl = new melveLia.Calib.Krypton.IntrinsicParameterEditControl();
			this.tipsPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.tipsPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tipsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.recordTipLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
			this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
			this.instructionEmbeddedPlayer = new melveLia.Calib.Krypton.EmbeddedPlayerControl();
			this.kryptonWorkspaceCell1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
			this.kryptonPage1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.kryptonPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.kryptonWorkspaceCell2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
			this.kryptonPage3 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.kryptonPage4 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.kryptonPage7 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.kryptonPage8 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.openMediaFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.kryptonWorkspaceCell5 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
			this.kryptonPage5 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.kryptonPage6 = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.MediaSingleton = new melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent( this.components );
			this.statusStrip.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.ribbon ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.cameraIntrinsicPresetsBindingSource ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.CameraIntrinsicPresets ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.CameraIntrinsic ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPanel ) ).BeginInit();
			this.kryptonPanel.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.workspace ) ).BeginInit();
			this.workspace.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell3 ) ).BeginInit();
			this.kryptonWorkspaceCell3.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.viewerPage ) ).BeginInit();
			this.viewerPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.viewerPanel ) ).BeginInit();
			this.viewerPanel.SuspendLayout();
			this.viewerTableLayoutPanel.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.videoFrameView ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.CaretMediaProperty ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.SplitscreenControl ) ).BeginInit();
			this.viewerTableLayoutPanel2.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.needleTimeCodeEdit ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.timeRuler ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.calibrartionGridPage ) ).BeginInit();
			this.calibrartionGridPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell4 ) ).BeginInit();
			this.kryptonWorkspaceCell4.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.mediabinPage ) ).BeginInit();
			this.mediabinPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.avClipListView ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.ProjectClipsService ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.ProjectManager ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.graphPage ) ).BeginInit();
			this.graphPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.graphPanel ) ).BeginInit();
			this.graphPanel.SuspendLayout();
			this.graphFlowLayoutPanel.SuspendLayout();
			this.distortionCharacteristicTableLayoutPanel.SuspendLayout();
			this.distortionGridTableLayoutPanel.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.cornerChartPage ) ).BeginInit();
			this.cornerChartPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.avChartControl ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.FrameCharacterService ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.parameterPage ) ).BeginInit();
			this.parameterPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.tipsPage ) ).BeginInit();
			this.tipsPage.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.tipsPanel ) ).BeginInit();
			this.tipsPanel.SuspendLayout();
			this.tipsTableLayoutPanel.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonGroupBox1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonGroupBox1.Panel ) ).BeginInit();
			this.kryptonGroupBox1.Panel.SuspendLayout();
			this.kryptonGroupBox1.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell1 ) ).BeginInit();
			this.kryptonWorkspaceCell1.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage2 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell2 ) ).BeginInit();
			this.kryptonWorkspaceCell2.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage3 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage4 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage7 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage8 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell5 ) ).BeginInit();
			this.kryptonWorkspaceCell5.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage5 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage6 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.MediaSingleton ) ).BeginInit();
			this.SuspendLayout();
			// 
			// kryptonManager
			// 
			this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2010Black;
			// 
			// statusStrip
			// 
			this.statusStrip.Font = new System.Drawing.Font( "Segoe UI", 9F );
			this.statusStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.mediaSizeStatusLabel,
			this.mediaRangeStatusLabel,
			this.angularApertureStatusLabel} );
			this.statusStrip.Location = new System.Drawing.Point( 0, 523 );
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusStrip.Size = new System.Drawing.Size( 984, 22 );
			this.statusStrip.TabIndex = 0;
			this.statusStrip.Text = "statusStrip1";
			// 
			// mediaSizeStatusLabel
			// 
			this.mediaSizeStatusLabel.Name = "mediaSizeStatusLabel";
			this.mediaSizeStatusLabel.Size = new System.Drawing.Size( 120, 17 );
			this.mediaSizeStatusLabel.Text = "mediaSizeStatusLabel";
			// 
			// mediaRangeStatusLabel
			// 
			this.mediaRangeStatusLabel.Name = "mediaRangeStatusLabel";
			this.mediaRangeStatusLabel.Size = new System.Drawing.Size( 133, 17 );
			this.mediaRangeStatusLabel.Text = "mediaRangeStatusLabel";
			// 
			// angularApertureStatusLabel
			// 
			this.angularApertureStatusLabel.Name = "angularApertureStatusLabel";
			this.angularApertureStatusLabel.Size = new System.Drawing.Size( 153, 17 );
			this.angularApertureStatusLabel.Text = "angularApertureStatusLabel";
			// 
			// ribbon
			// 
			this.ribbon.ButtonSpecs.AddRange( new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
			this.helpButtonSpecAny,
			this.abountButtonSpecAny} );
			this.ribbon.Name = "ribbon";
			this.ribbon.QATUserChange = false;
			this.ribbon.RibbonAppButton.AppButtonVisible = false;
			this.ribbon.RibbonTabs.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
			this.startRibbonTab,
			this.intrinsicsRibbonTab} );
			this.ribbon.SelectedTab = this.startRibbonTab;
			this.ribbon.Size = new System.Drawing.Size( 984, 114 );
			this.ribbon.TabIndex = 1;
			// 
			// helpButtonSpecAny
			// 
			this.helpButtonSpecAny.Image = global::AppRibbonCalibrator.Properties.Resources.help16;
			this.helpButtonSpecAny.UniqueName = "B859193F74EC4C2C51A1773BE2DB42B0";
			this.helpButtonSpecAny.Click += new System.EventHandler( this.helpButtonSpecAny_Click );
			// 
			// abountButtonSpecAny
			// 
			this.abountButtonSpecAny.Image = global::AppRibbonCalibrator.Properties.Resources.information16;
			this.abountButtonSpecAny.UniqueName = "1B8FF8298F50496B2284A225EA579F0E";
			this.abountButtonSpecAny.Click += new System.EventHandler( this.aboutButtonSpecAny_Click );
			// 
			// startRibbonTab
			// 
			this.startRibbonTab.Groups.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
			this.mediaRibbonGroup,
			this.cameraRibbonGroup,
			this.viewRibbonGroup} );
			this.startRibbonTab.Text = "Start";
			// 
			// mediaRibbonGroup
			// 
			this.mediaRibbonGroup.AllowCollapsed = false;
			this.mediaRibbonGroup.DialogBoxLauncher = false;
			this.mediaRibbonGroup.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
			this.mediaRibbonGroupTriple1,
			this.kryptonRibbonGroupSeparator1,
			this.mediaRibbonGroupTriple2} );
			this.mediaRibbonGroup.TextLine1 = "Media Bin";
			// 
			// mediaRibbonGroupTriple1
			// 
			this.mediaRibbonGroupTriple1.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.openMediaRibbonGroupButton} );
			this.mediaRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// openMediaRibbonGroupButton
			// 
			this.openMediaRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.OpenMedias32;
			this.openMediaRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.OpenMedias32;
			this.openMediaRibbonGroupButton.TextLine1 = "Import Media...";
			this.openMediaRibbonGroupButton.Click += new System.EventHandler( this.openMediaRibbonGroupButton_Click );
			// 
			// mediaRibbonGroupTriple2
			// 
			this.mediaRibbonGroupTriple2.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.clearMediaBinRibbonGroupButton} );
			this.mediaRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// clearMediaBinRibbonGroupButton
			// 
			this.clearMediaBinRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.Clear24;
			this.clearMediaBinRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.Clear24;
			this.clearMediaBinRibbonGroupButton.TextLine1 = "Clear";
			this.clearMediaBinRibbonGroupButton.Click += new System.EventHandler( this.clearMediaBinRibbonGroupButton_Click );
			// 
			// cameraRibbonGroup
			// 
			this.cameraRibbonGroup.DialogBoxLauncher = false;
			this.cameraRibbonGroup.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
			this.analysisRibbonGroupTriple,
			this.kryptonRibbonGroupSeparator2,
			this.kryptonRibbonGroupLines2} );
			this.cameraRibbonGroup.TextLine1 = "Camera Profile";
			// 
			// analysisRibbonGroupTriple
			// 
			this.analysisRibbonGroupTriple.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.analysisRibbonGroupButton} );
			this.analysisRibbonGroupTriple.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// analysisRibbonGroupButton
			// 
			this.analysisRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.StartAnalysis32;
			this.analysisRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.StartAnalysis32;
			this.analysisRibbonGroupButton.TextLine1 = "Analyze Calibration Video...";
			this.analysisRibbonGroupButton.ToolTipBody = "Analyzes a video file loaded after shooting the \"Calibration Grid\" \r\nto determine the camera intrinsic.";
			this.analysisRibbonGroupButton.Click += new System.EventHandler( this.analysisRibbonGroupButton_Click );
			// 
			// kryptonRibbonGroupLines2
			// 
			this.kryptonRibbonGroupLines2.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.cameraRibbonGroupComboBox,
			this.editCameraRibbonGroupButton} );
			// 
			// cameraRibbonGroupComboBox
			// 
			this.cameraRibbonGroupComboBox.DataSource = this.cameraIntrinsicPresetsBindingSource;
			this.cameraRibbonGroupComboBox.DisplayMember = "Intrinsics";
			this.cameraRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cameraRibbonGroupComboBox.DropDownWidth = 200;
			this.cameraRibbonGroupComboBox.DropDownHeight = 400;
			this.cameraRibbonGroupComboBox.FormattingEnabled = false;
			this.cameraRibbonGroupComboBox.ItemHeight = 15;
			this.cameraRibbonGroupComboBox.MaximumSize = new System.Drawing.Size( 200, 0 );
			this.cameraRibbonGroupComboBox.MinimumSize = new System.Drawing.Size( 200, 0 );
			this.cameraRibbonGroupComboBox.Text = "";
			this.cameraRibbonGroupComboBox.SelectedIndexChanged += new System.EventHandler( this.cameraRibbonGroupComboBox_SelectedIndexChanged );
			this.cameraRibbonGroupComboBox.UiScaleCompensation = 0.2D;
			// 
			// cameraIntrinsicPresetsBindingSource
			// 
			this.cameraIntrinsicPresetsBindingSource.AllowNew = false;
			this.cameraIntrinsicPresetsBindingSource.DataSource = typeof( melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicPresetsComponent );
			// 
			// editCameraRibbonGroupButton
			// 
			this.editCameraRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.Edit16;
			this.editCameraRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.Edit16;
			this.editCameraRibbonGroupButton.TextLine1 = "Edit...";
			this.editCameraRibbonGroupButton.ToolTipBody = "Edit an existing profile or add new camera profile.";
			this.editCameraRibbonGroupButton.Click += new System.EventHandler( this.editCamPresetsRibbonGroupButton_Click );
			// 
			// viewRibbonGroup
			// 
			this.viewRibbonGroup.DialogBoxLauncher = false;
			this.viewRibbonGroup.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
			this.kryptonRibbonGroupLines1} );
			this.viewRibbonGroup.TextLine1 = "View Mode";
			// 
			// kryptonRibbonGroupLines1
			// 
			this.kryptonRibbonGroupLines1.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.splitscreenOnlyTargetRibbonGroupButton,
			this.splitscreenLeftToRightRibbonGroupButton,
			this.splitscreenOnlySourceRibbonGroupButton} );
			// 
			// splitscreenOnlyTargetRibbonGroupButton
			// 
			this.splitscreenOnlyTargetRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
			this.splitscreenOnlyTargetRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.RenderEnabled16;
			this.splitscreenOnlyTargetRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.RenderEnabled16;
			this.splitscreenOnlyTargetRibbonGroupButton.TextLine1 = "View Result";
			this.splitscreenOnlyTargetRibbonGroupButton.ToolTipBody = "View the corrected video.";
			this.splitscreenOnlyTargetRibbonGroupButton.Click += new System.EventHandler( this.splitscreenModeRibbonGroupButton_Click );
			// 
			// splitscreenLeftToRightRibbonGroupButton
			// 
			this.splitscreenLeftToRightRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
			this.splitscreenLeftToRightRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.SplitscreenHrz16;
			this.splitscreenLeftToRightRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.SplitscreenHrz16;
			this.splitscreenLeftToRightRibbonGroupButton.TextLine1 = "Compare View";
			this.splitscreenLeftToRightRibbonGroupButton.ToolTipBody = "View side-by-side comparison of source and corrected video.";
			this.splitscreenLeftToRightRibbonGroupButton.Click += new System.EventHandler( this.splitscreenModeRibbonGroupButton_Click );
			// 
			// splitscreenOnlySourceRibbonGroupButton
			// 
			this.splitscreenOnlySourceRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
			this.splitscreenOnlySourceRibbonGroupButton.ImageLarge = global::AppRibbonCalibrator.Properties.Resources.RenderDisabled16;
			this.splitscreenOnlySourceRibbonGroupButton.ImageSmall = global::AppRibbonCalibrator.Properties.Resources.RenderDisabled16;
			this.splitscreenOnlySourceRibbonGroupButton.TextLine1 = "View Source";
			this.splitscreenOnlySourceRibbonGroupButton.ToolTipBody = "View the source, uncorrected video.";
			this.splitscreenOnlySourceRibbonGroupButton.Click += new System.EventHandler( this.splitscreenModeRibbonGroupButton_Click );
			// 
			// intrinsicsRibbonTab
			// 
			this.intrinsicsRibbonTab.Groups.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
			this.intrinsicsAdditionalRibbonGroup} );
			this.intrinsicsRibbonTab.Text = "Customize Camera";
			// 
			// intrinsicsAdditionalRibbonGroup
			// 
			this.intrinsicsAdditionalRibbonGroup.DialogBoxLauncher = false;
			this.intrinsicsAdditionalRibbonGroup.Image = global::AppRibbonCalibrator.Properties.Resources.Customize24;
			this.intrinsicsAdditionalRibbonGroup.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
			this.kryptonRibbonGroupLines3} );
			this.intrinsicsAdditionalRibbonGroup.TextLine1 = "Additional Correction";
			// 
			// kryptonRibbonGroupLines3
			// 
			this.kryptonRibbonGroupLines3.Items.AddRange( new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.cameraSettingsRibbonGroupCustomControl} );
			// 
			// cameraSettingsRibbonGroupCustomControl
			// 
			this.cameraSettingsRibbonGroupCustomControl.CustomControl = this.ribbonCameraSettingsControl;
			// 
			// ribbonCameraSettingsControl
			// 
			this.ribbonCameraSettingsControl.AutoSize = true;
			this.ribbonCameraSettingsControl.BackColor = System.Drawing.Color.Transparent;
			this.ribbonCameraSettingsControl.CameraIntrinsicPresets = this.CameraIntrinsicPresets;
			this.ribbonCameraSettingsControl.CameraIntrinsicService = this.CameraIntrinsic;
			this.ribbonCameraSettingsControl.Location = new System.Drawing.Point( 17, 11 );
			this.ribbonCameraSettingsControl.MinimumSize = new System.Drawing.Size( 510, 60 );
			this.ribbonCameraSettingsControl.Name = "ribbonCameraSettingsControl";
			this.ribbonCameraSettingsControl.Size = new System.Drawing.Size( 510, 60 );
			this.ribbonCameraSettingsControl.TabIndex = 1;
			this.ribbonCameraSettingsControl.TabStop = false;
			// 
			// CameraIntrinsicPresets
			// 
			this.CameraIntrinsicPresets.CurrentCameraIntrinsic = this.CameraIntrinsic;
			this.CameraIntrinsicPresets.PersistentFileName = null;
			this.CameraIntrinsicPresets.PersistentFolderName = null;
			this.CameraIntrinsicPresets.SelectedIndexChanged += new System.EventHandler( this.CameraIntrinsicPresets_SelectedIndexChanged );
			this.CameraIntrinsicPresets.Modified += new System.EventHandler( this.CameraIntrinsicPresets_Modified );
			// 
			// CameraIntrinsic
			// 
			this.CameraIntrinsic.CameraChanged += new System.EventHandler( this.CameraIntrinsic_CameraChanged );
			// 
			// kryptonPanel
			// 
			this.kryptonPanel.Controls.Add( this.workspace );
			this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanel.Location = new System.Drawing.Point( 0, 114 );
			this.kryptonPanel.Name = "kryptonPanel";
			this.kryptonPanel.Size = new System.Drawing.Size( 984, 409 );
			this.kryptonPanel.TabIndex = 2;
			// 
			// workspace
			// 
			this.workspace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workspace.Location = new System.Drawing.Point( 0, 0 );
			this.workspace.Name = "workspace";
			this.workspace.Root.Children.AddRange( new System.ComponentModel.Component[] {
			this.kryptonWorkspaceSequence1} );
			this.workspace.Root.UniqueName = "F436DBC3BC53425BCC8AF056ED05CBEA";
			this.workspace.Size = new System.Drawing.Size( 984, 409 );
			this.workspace.TabIndex = 0;
			this.workspace.TabStop = true;
			this.workspace.ActiveCellChanged += new System.EventHandler<ComponentFactory.Krypton.Workspace.ActiveCellChangedEventArgs>( this.kryptonWorkspace_ActiveCellChanged );
			// 
			// kryptonWorkspaceSequence1
			// 
			this.kryptonWorkspaceSequence1.Children.AddRange( new System.ComponentModel.Component[] {
			this.kryptonWorkspaceCell3,
			this.kryptonWorkspaceCell4} );
			this.kryptonWorkspaceSequence1.UniqueName = "D00E6ABC8E0645A76B85CF6493728121";
			// 
			// kryptonWorkspaceCell3
			// 
			this.kryptonWorkspaceCell3.AllowPageDrag = true;
			this.kryptonWorkspaceCell3.AllowTabFocus = false;
			this.kryptonWorkspaceCell3.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell3.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell3.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell3.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell3.Name = "kryptonWorkspaceCell3";
			this.kryptonWorkspaceCell3.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.viewerPage,
			this.calibrartionGridPage} );
			this.kryptonWorkspaceCell3.SelectedIndex = 0;
			this.kryptonWorkspaceCell3.UniqueName = "6E20E1414BE64FE28C8CD508AA8342C5";
			this.kryptonWorkspaceCell3.SelectedPageChanged += new System.EventHandler( this.kryptonWorkspaceCell3_SelectedPageChanged );
			// 
			// viewerPage
			// 
			this.viewerPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.viewerPage.Controls.Add( this.viewerPanel );
			this.viewerPage.Flags = 65534;
			this.viewerPage.LastVisibleSet = true;
			this.viewerPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.viewerPage.Name = "viewerPage";
			this.viewerPage.Size = new System.Drawing.Size( 697, 383 );
			this.viewerPage.Text = "Viewer";
			this.viewerPage.ToolTipTitle = "Page ToolTip";
			this.viewerPage.UniqueName = "5BF8EE70581E4C6BB3A4187B9F410C03";
			// 
			// viewerPanel
			// 
			this.viewerPanel.Controls.Add( this.viewerTableLayoutPanel );
			this.viewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewerPanel.Location = new System.Drawing.Point( 0, 0 );
			this.viewerPanel.Name = "viewerPanel";
			this.viewerPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
			this.viewerPanel.Size = new System.Drawing.Size( 697, 383 );
			this.viewerPanel.TabIndex = 1;
			// 
			// viewerTableLayoutPanel
			// 
			this.viewerTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.viewerTableLayoutPanel.ColumnCount = 1;
			this.viewerTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.viewerTableLayoutPanel.Controls.Add( this.videoFrameView, 0, 0 );
			this.viewerTableLayoutPanel.Controls.Add( this.viewerTableLayoutPanel2, 0, 1 );
			this.viewerTableLayoutPanel.Controls.Add( this.timeRuler, 0, 2 );
			this.viewerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewerTableLayoutPanel.Location = new System.Drawing.Point( 0, 0 );
			this.viewerTableLayoutPanel.Name = "viewerTableLayoutPanel";
			this.viewerTableLayoutPanel.RowCount = 4;
			this.viewerTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.viewerTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.viewerTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.viewerTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
			this.viewerTableLayoutPanel.Size = new System.Drawing.Size( 697, 383 );
			this.viewerTableLayoutPanel.TabIndex = 0;
			// 
			// videoFrameView
			// 
			this.videoFrameView.BackgroundColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 54 ) ) ) ), ( ( int )( ( ( byte )( 54 ) ) ) ), ( ( int )( ( ( byte )( 54 ) ) ) ) );
			this.videoFrameView.BorderSize = 2;
			this.videoFrameView.CameraIntrinsic = this.CameraIntrinsic;
			this.videoFrameView.ControlBorderColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 40 ) ) ) ), ( ( int )( ( ( byte )( 40 ) ) ) ), ( ( int )( ( ( byte )( 40 ) ) ) ) );
			this.videoFrameView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.videoFrameView.Location = new System.Drawing.Point( 3, 3 );
			this.videoFrameView.MediaProperty = this.CaretMediaProperty;
			this.videoFrameView.MediaService = this.CaretMediaService;
			this.videoFrameView.Name = "videoFrameView";
			this.videoFrameView.Size = new System.Drawing.Size( 691, 259 );
			this.videoFrameView.SplitscreenControl = this.SplitscreenControl;
			this.videoFrameView.TabIndex = 2;
			// 
			// CaretMediaProperty
			// 
			this.CaretMediaProperty.MediaCutInEnabled = false;
			this.CaretMediaProperty.MediaCutOutEnabled = false;
			this.CaretMediaProperty.MediaService = this.CaretMediaService;
			this.CaretMediaProperty.MediaRangeChanged += new System.EventHandler( this.CaretMediaProperty_MediaRangeChanged );
			// 
			// CaretMediaService
			// 
			this.CaretMediaService.WaitingChanged += new System.EventHandler( this.CaretMediaService_WaitingChanged );
			this.CaretMediaService.MediaChanged += new System.EventHandler( this.CaretMediaService_MediaChanged );
			// 
			// SplitscreenControl
			// 
			this.SplitscreenControl.ModeChanged += new System.EventHandler( this.SplitscreenControl_ModeChanged );
			// 
			// viewerTableLayoutPanel2
			// 
			this.viewerTableLayoutPanel2.AutoSize = true;
			this.viewerTableLayoutPanel2.ColumnCount = 3;
			this.viewerTableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.viewerTableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.viewerTableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.viewerTableLayoutPanel2.Controls.Add( this.needleTimeCodeEdit, 0, 0 );
			this.viewerTableLayoutPanel2.Controls.Add( this.playCtrlControl1, 1, 0 );
			this.viewerTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewerTableLayoutPanel2.Location = new System.Drawing.Point( 3, 268 );
			this.viewerTableLayoutPanel2.Name = "viewerTableLayoutPanel2";
			this.viewerTableLayoutPanel2.RowCount = 1;
			this.viewerTableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.viewerTableLayoutPanel2.Size = new System.Drawing.Size( 691, 46 );
			this.viewerTableLayoutPanel2.TabIndex = 3;
			// 
			// needleTimeCodeEdit
			// 
			this.needleTimeCodeEdit.AutoSize = true;
			this.needleTimeCodeEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.needleTimeCodeEdit.Font = new System.Drawing.Font( "Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.needleTimeCodeEdit.Location = new System.Drawing.Point( 3, 3 );
			this.needleTimeCodeEdit.MediaProperty = this.CaretMediaProperty;
			this.needleTimeCodeEdit.MinimumSize = new System.Drawing.Size( 106, 23 );
			this.needleTimeCodeEdit.Name = "needleTimeCodeEdit";
			this.needleTimeCodeEdit.Size = new System.Drawing.Size( 124, 32 );
			this.needleTimeCodeEdit.TabIndex = 1;
			// 
			// playCtrlControl1
			// 
			this.playCtrlControl1.BackColor = System.Drawing.Color.Transparent;
			this.playCtrlControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.playCtrlControl1.Location = new System.Drawing.Point( 265, 3 );
			this.playCtrlControl1.MediaPlaybackService = this.PlaybackService;
			this.playCtrlControl1.MinimumSize = new System.Drawing.Size( 160, 40 );
			this.playCtrlControl1.Name = "playCtrlControl1";
			this.playCtrlControl1.Size = new System.Drawing.Size( 160, 40 );
			this.playCtrlControl1.TabIndex = 2;
			// 
			// PlaybackService
			// 
			this.PlaybackService.MediaPropertyService = this.CaretMediaProperty;
			// 
			// timeRuler
			// 
			this.timeRuler.Dock = System.Windows.Forms.DockStyle.Top;
			this.timeRuler.Location = new System.Drawing.Point( 3, 320 );
			this.timeRuler.MediaProperty = this.CaretMediaProperty;
			this.timeRuler.Name = "timeRuler";
			this.timeRuler.NeedleKnobOffset = new System.Drawing.Point( 0, 0 );
			this.timeRuler.Size = new System.Drawing.Size( 691, 40 );
			this.timeRuler.TabIndex = 0;
			// 
			// calibrartionGridPage
			// 
			this.calibrartionGridPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.calibrartionGridPage.Controls.Add( this.calibrationGridControl );
			this.calibrartionGridPage.Flags = 65534;
			this.calibrartionGridPage.LastVisibleSet = true;
			this.calibrartionGridPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.calibrartionGridPage.Name = "calibrartionGridPage";
			this.calibrartionGridPage.Size = new System.Drawing.Size( 697, 383 );
			this.calibrartionGridPage.Text = "Calibration Grid";
			this.calibrartionGridPage.ToolTipTitle = "Page ToolTip";
			this.calibrartionGridPage.UniqueName = "BD2388CA25EF41EE41AAFE46AB7BBA99";
			// 
			// calibrationGridControl
			// 
			this.calibrationGridControl.BackColor = System.Drawing.Color.White;
			this.calibrationGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calibrationGridControl.Location = new System.Drawing.Point( 0, 0 );
			this.calibrationGridControl.Name = "calibrationGridControl";
			this.calibrationGridControl.Size = new System.Drawing.Size( 697, 383 );
			this.calibrationGridControl.TabIndex = 0;
			// 
			// kryptonWorkspaceCell4
			// 
			this.kryptonWorkspaceCell4.AllowPageDrag = true;
			this.kryptonWorkspaceCell4.AllowTabFocus = false;
			this.kryptonWorkspaceCell4.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell4.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell4.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell4.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.kryptonWorkspaceCell4.Name = "kryptonWorkspaceCell4";
			this.kryptonWorkspaceCell4.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.mediabinPage,
			this.graphPage,
			this.cornerChartPage,
			this.parameterPage,
			this.tipsPage} );
			this.kryptonWorkspaceCell4.SelectedIndex = 4;
			this.kryptonWorkspaceCell4.StarSize = "20*,50*";
			this.kryptonWorkspaceCell4.UniqueName = "82EE0E8EFA174FA205891B0A37F82871";
			this.kryptonWorkspaceCell4.SelectedPageChanged += new System.EventHandler( this.kryptonWorkspaceCell4_SelectedPageChanged );
			// 
			// mediabinPage
			// 
			this.mediabinPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.mediabinPage.Controls.Add( this.avClipListView );
			this.mediabinPage.Flags = 65534;
			this.mediabinPage.LastVisibleSet = true;
			this.mediabinPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.mediabinPage.Name = "mediabinPage";
			this.mediabinPage.Size = new System.Drawing.Size( 278, 383 );
			this.mediabinPage.Text = "Media Bin";
			this.mediabinPage.ToolTipTitle = "Page ToolTip";
			this.mediabinPage.UniqueName = "70E44F353200427FFAB597E58CBC7890";
			// 
			// avClipListView
			// 
			this.avClipListView.AllowDrop = true;
			this.avClipListView.ClipsService = this.ProjectClipsService;
			this.avClipListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avClipListView.ExportService = null;
			this.avClipListView.Location = new System.Drawing.Point( 0, 0 );
			this.avClipListView.MediaService = this.CaretMediaService;
			this.avClipListView.Name = "avClipListView";
			this.avClipListView.ReadOnly = false;
			this.avClipListView.Size = new System.Drawing.Size( 278, 383 );
			this.avClipListView.TabIndex = 1;
			// 
			// ProjectClipsService
			// 
			this.ProjectClipsService.ProjectManager = this.ProjectManager;
			this.ProjectClipsService.CaretClipChanged += new System.EventHandler( this.ProjectClipsService_CaretClipChanged );
			this.ProjectClipsService.ClipsChanged += new System.EventHandler( this.ProjectClipsService_ClipsChanged );
			// 
			// ProjectManager
			// 
			this.ProjectManager.CurrentProjectChanged += new System.EventHandler( this.ProjectManager_CurrentProjectChanged );
			// 
			// graphPage
			// 
			this.graphPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.graphPage.Controls.Add( this.graphPanel );
			this.graphPage.Flags = 65534;
			this.graphPage.LastVisibleSet = true;
			this.graphPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.graphPage.Name = "graphPage";
			this.graphPage.Size = new System.Drawing.Size( 278, 383 );
			this.graphPage.Text = "Graph";
			this.graphPage.ToolTipTitle = "Page ToolTip";
			this.graphPage.UniqueName = "0BA601FDEC194167CEB55334C31F8F49";
			// 
			// graphPanel
			// 
			this.graphPanel.Controls.Add( this.graphFlowLayoutPanel );
			this.graphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphPanel.Location = new System.Drawing.Point( 0, 0 );
			this.graphPanel.Name = "graphPanel";
			this.graphPanel.Size = new System.Drawing.Size( 278, 383 );
			this.graphPanel.TabIndex = 0;
			// 
			// graphFlowLayoutPanel
			// 
			this.graphFlowLayoutPanel.AutoScroll = true;
			this.graphFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.graphFlowLayoutPanel.Controls.Add( this.distortionCharacteristicTableLayoutPanel );
			this.graphFlowLayoutPanel.Controls.Add( this.distortionGridTableLayoutPanel );
			this.graphFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphFlowLayoutPanel.Location = new System.Drawing.Point( 0, 0 );
			this.graphFlowLayoutPanel.Name = "graphFlowLayoutPanel";
			this.graphFlowLayoutPanel.Size = new System.Drawing.Size( 278, 383 );
			this.graphFlowLayoutPanel.TabIndex = 1;
			// 
			// distortionCharacteristicTableLayoutPanel
			// 
			this.distortionCharacteristicTableLayoutPanel.AutoSize = true;
			this.distortionCharacteristicTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.distortionCharacteristicTableLayoutPanel.ColumnCount = 2;
			this.distortionCharacteristicTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.distortionCharacteristicTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.distortionCharacteristicTableLayoutPanel.Controls.Add( this.distortionCharacteristicLabel, 0, 0 );
			this.distortionCharacteristicTableLayoutPanel.Controls.Add( this.distortionCharacteristicControl, 0, 1 );
			this.distortionCharacteristicTableLayoutPanel.Location = new System.Drawing.Point( 3, 3 );
			this.distortionCharacteristicTableLayoutPanel.Name = "distortionCharacteristicTableLayoutPanel";
			this.distortionCharacteristicTableLayoutPanel.RowCount = 2;
			this.distortionCharacteristicTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.distortionCharacteristicTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.distortionCharacteristicTableLayoutPanel.Size = new System.Drawing.Size( 250, 206 );
			this.distortionCharacteristicTableLayoutPanel.TabIndex = 0;
			// 
			// distortionCharacteristicLabel
			// 
			this.distortionCharacteristicLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.distortionCharacteristicLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.distortionCharacteristicLabel.Location = new System.Drawing.Point( 17, 3 );
			this.distortionCharacteristicLabel.Name = "distortionCharacteristicLabel";
			this.distortionCharacteristicLabel.Size = new System.Drawing.Size( 216, 28 );
			this.distortionCharacteristicLabel.TabIndex = 0;
			this.distortionCharacteristicLabel.Values.Text = "Distortion Characteristic";
			// 
			// distortionCharacteristicControl
			// 
			this.distortionCharacteristicControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.distortionCharacteristicControl.CameraIntrinsicService = this.CameraIntrinsic;
			this.distortionCharacteristicControl.DistortionCharcVisible = true;
			this.distortionCharacteristicControl.DistortionGridVisible = false;
			this.distortionCharacteristicControl.Location = new System.Drawing.Point( 3, 37 );
			this.distortionCharacteristicControl.Name = "distortionCharacteristicControl";
			this.distortionCharacteristicControl.Size = new System.Drawing.Size( 244, 166 );
			this.distortionCharacteristicControl.SystemOrigin = new System.Drawing.Point( 2, 130 );
			this.distortionCharacteristicControl.SystemScale = 24F;
			this.distortionCharacteristicControl.TabIndex = 1;
			// 
			// distortionGridTableLayoutPanel
			// 
			this.distortionGridTableLayoutPanel.AutoSize = true;
			this.distortionGridTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.distortionGridTableLayoutPanel.ColumnCount = 2;
			this.distortionGridTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.distortionGridTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.distortionGridTableLayoutPanel.Controls.Add( this.distortionGridLabel, 0, 0 );
			this.distortionGridTableLayoutPanel.Controls.Add( this.distortionGridControl, 0, 1 );
			this.distortionGridTableLayoutPanel.Location = new System.Drawing.Point( 3, 215 );
			this.distortionGridTableLayoutPanel.Name = "distortionGridTableLayoutPanel";
			this.distortionGridTableLayoutPanel.RowCount = 2;
			this.distortionGridTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.distortionGridTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.distortionGridTableLayoutPanel.Size = new System.Drawing.Size( 250, 206 );
			this.distortionGridTableLayoutPanel.TabIndex = 1;
			// 
			// distortionGridLabel
			// 
			this.distortionGridLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.distortionGridLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
			this.distortionGridLabel.Location = new System.Drawing.Point( 56, 3 );
			this.distortionGridLabel.Name = "distortionGridLabel";
			this.distortionGridLabel.Size = new System.Drawing.Size( 138, 28 );
			this.distortionGridLabel.TabIndex = 0;
			this.distortionGridLabel.Values.Text = "Distortion Grid";
			// 
			// distortionGridControl
			// 
			this.distortionGridControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.distortionGridControl.CameraIntrinsicService = this.CameraIntrinsic;
			this.distortionGridControl.DistortionCharcVisible = false;
			this.distortionGridControl.DistortionGridVisible = true;
			this.distortionGridControl.Location = new System.Drawing.Point( 3, 37 );
			this.distortionGridControl.Name = "distortionGridControl";
			this.distortionGridControl.Size = new System.Drawing.Size( 244, 166 );
			this.distortionGridControl.SystemOrigin = new System.Drawing.Point( 125, 80 );
			this.distortionGridControl.SystemScale = 14F;
			this.distortionGridControl.TabIndex = 1;
			// 
			// cornerChartPage
			// 
			this.cornerChartPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.cornerChartPage.Controls.Add( this.avChartControl );
			this.cornerChartPage.Controls.Add( this.tipLinkLabel );
			this.cornerChartPage.Flags = 65534;
			this.cornerChartPage.LastVisibleSet = true;
			this.cornerChartPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.cornerChartPage.Name = "cornerChartPage";
			this.cornerChartPage.Size = new System.Drawing.Size( 278, 383 );
			this.cornerChartPage.Text = "Grid Histogram";
			this.cornerChartPage.ToolTipTitle = "Page ToolTip";
			this.cornerChartPage.UniqueName = "4ED1C2454C694843FC9E21E27314D8CD";
			// 
			// avChartControl
			// 
			this.avChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avChartControl.FrameCharacterService = this.FrameCharacterService;
			this.avChartControl.Location = new System.Drawing.Point( 0, 0 );
			this.avChartControl.Name = "avChartControl";
			this.avChartControl.Size = new System.Drawing.Size( 278, 364 );
			this.avChartControl.TabIndex = 0;
			// 
			// FrameCharacterService
			// 
			this.FrameCharacterService.MediaProperty = this.CaretMediaProperty;
			this.FrameCharacterService.MediaService = this.CaretMediaService;
			// 
			// tipLinkLabel
			// 
			this.tipLinkLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tipLinkLabel.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.HoverUnderline;
			this.tipLinkLabel.Location = new System.Drawing.Point( 0, 364 );
			this.tipLinkLabel.Name = "tipLinkLabel";
			this.tipLinkLabel.Size = new System.Drawing.Size( 278, 19 );
			this.tipLinkLabel.TabIndex = 1;
			this.tipLinkLabel.Values.Text = "Learn more about how to interprete this histogram";
			this.tipLinkLabel.LinkClicked += new System.EventHandler( this.tipLinkLabel_LinkClicked );
			// 
			// parameterPage
			// 
			this.parameterPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.parameterPage.Controls.Add( this.intrinsicParameterEditControl );
			this.parameterPage.Flags = 65534;
			this.parameterPage.LastVisibleSet = true;
			this.parameterPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.parameterPage.Name = "parameterPage";
			this.parameterPage.Size = new System.Drawing.Size( 278, 383 );
			this.parameterPage.Text = "Parameter";
			this.parameterPage.ToolTipTitle = "Page ToolTip";
			this.parameterPage.UniqueName = "3EE0A193A4E44EA1B9A4D11DDECE1F3B";
			// 
			// intrinsicParameterEditControl
			// 
			this.intrinsicParameterEditControl.CameraIntrinsicPresets = this.CameraIntrinsicPresets;
			this.intrinsicParameterEditControl.CameraIntrinsicService = this.CameraIntrinsic;
			this.intrinsicParameterEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.intrinsicParameterEditControl.Location = new System.Drawing.Point( 0, 0 );
			this.intrinsicParameterEditControl.Name = "intrinsicParameterEditControl";
			this.intrinsicParameterEditControl.Size = new System.Drawing.Size( 278, 383 );
			this.intrinsicParameterEditControl.TabIndex = 0;
			// 
			// tipsPage
			// 
			this.tipsPage.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.tipsPage.Controls.Add( this.tipsPanel );
			this.tipsPage.Flags = 65534;
			this.tipsPage.LastVisibleSet = true;
			this.tipsPage.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.tipsPage.Name = "tipsPage";
			this.tipsPage.Size = new System.Drawing.Size( 278, 383 );
			this.tipsPage.Text = "Tips!";
			this.tipsPage.ToolTipTitle = "Page ToolTip";
			this.tipsPage.UniqueName = "0A26F35AD7F34B1F71BE3D122AB37E2A";
			// 
			// tipsPanel
			// 
			this.tipsPanel.Controls.Add( this.tipsTableLayoutPanel );
			this.tipsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tipsPanel.Location = new System.Drawing.Point( 0, 0 );
			this.tipsPanel.Name = "tipsPanel";
			this.tipsPanel.Size = new System.Drawing.Size( 278, 383 );
			this.tipsPanel.TabIndex = 0;
			// 
			// tipsTableLayoutPanel
			// 
			this.tipsTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.tipsTableLayoutPanel.ColumnCount = 1;
			this.tipsTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tipsTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
			this.tipsTableLayoutPanel.Controls.Add( this.recordTipLinkLabel, 0, 0 );
			this.tipsTableLayoutPanel.Controls.Add( this.kryptonGroupBox1, 0, 1 );
			this.tipsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tipsTableLayoutPanel.Location = new System.Drawing.Point( 0, 0 );
			this.tipsTableLayoutPanel.Name = "tipsTableLayoutPanel";
			this.tipsTableLayoutPanel.Padding = new System.Windows.Forms.Padding( 8 );
			this.tipsTableLayoutPanel.RowCount = 4;
			this.tipsTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tipsTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tipsTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tipsTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tipsTableLayoutPanel.Size = new System.Drawing.Size( 278, 383 );
			this.tipsTableLayoutPanel.TabIndex = 0;
			// 
			// recordTipLinkLabel
			// 
			this.recordTipLinkLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
			this.recordTipLinkLabel.LinkBehavior = ComponentFactory.Krypton.Toolkit.KryptonLinkBehavior.HoverUnderline;
			this.recordTipLinkLabel.Location = new System.Drawing.Point( 11, 11 );
			this.recordTipLinkLabel.Name = "recordTipLinkLabel";
			this.recordTipLinkLabel.Size = new System.Drawing.Size( 190, 19 );
			this.recordTipLinkLabel.TabIndex = 0;
			this.recordTipLinkLabel.Values.Text = "Tips for recording calibration video";
			this.recordTipLinkLabel.LinkClicked += new System.EventHandler( this.recordTipLinkLabel_LinkClicked );
			// 
			// kryptonGroupBox1
			// 
			this.kryptonGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonGroupBox1.Location = new System.Drawing.Point( 11, 36 );
			this.kryptonGroupBox1.Name = "kryptonGroupBox1";
			// 
			// kryptonGroupBox1.Panel
			// 
			this.kryptonGroupBox1.Panel.Controls.Add( this.instructionEmbeddedPlayer );
			this.kryptonGroupBox1.Size = new System.Drawing.Size( 256, 200 );
			this.kryptonGroupBox1.TabIndex = 1;
			this.kryptonGroupBox1.Values.Heading = "Instruction Video";
			// 
			// instructionEmbeddedPlayer
			// 
			this.instructionEmbeddedPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.instructionEmbeddedPlayer.FileName = null;
			this.instructionEmbeddedPlayer.Location = new System.Drawing.Point( 0, 0 );
			this.instructionEmbeddedPlayer.Name = "instructionEmbeddedPlayer";
			this.instructionEmbeddedPlayer.Size = new System.Drawing.Size( 252, 177 );
			this.instructionEmbeddedPlayer.TabIndex = 0;
			// 
			// kryptonWorkspaceCell1
			// 
			this.kryptonWorkspaceCell1.AllowPageDrag = true;
			this.kryptonWorkspaceCell1.AllowTabFocus = false;
			this.kryptonWorkspaceCell1.Name = "kryptonWorkspaceCell1";
			this.kryptonWorkspaceCell1.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.kryptonPage1,
			this.kryptonPage2} );
			this.kryptonWorkspaceCell1.SelectedIndex = 0;
			this.kryptonWorkspaceCell1.UniqueName = "4BC271EB323C424386AC09D5B1DF63D3";
			// 
			// kryptonPage1
			// 
			this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage1.Flags = 65534;
			this.kryptonPage1.LastVisibleSet = true;
			this.kryptonPage1.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage1.Name = "kryptonPage1";
			this.kryptonPage1.Size = new System.Drawing.Size( 248, 124 );
			this.kryptonPage1.Text = "kryptonPage1";
			this.kryptonPage1.ToolTipTitle = "Page ToolTip";
			this.kryptonPage1.UniqueName = "AD0D28331CE1477348BA8B3AE6F1C7FC";
			// 
			// kryptonPage2
			// 
			this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage2.Flags = 65534;
			this.kryptonPage2.LastVisibleSet = true;
			this.kryptonPage2.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage2.Name = "kryptonPage2";
			this.kryptonPage2.Size = new System.Drawing.Size( 100, 100 );
			this.kryptonPage2.Text = "kryptonPage2";
			this.kryptonPage2.ToolTipTitle = "Page ToolTip";
			this.kryptonPage2.UniqueName = "8D92941626124F13ED928C421C0233E8";
			// 
			// kryptonWorkspaceCell2
			// 
			this.kryptonWorkspaceCell2.AllowPageDrag = true;
			this.kryptonWorkspaceCell2.AllowTabFocus = false;
			this.kryptonWorkspaceCell2.Name = "kryptonWorkspaceCell2";
			this.kryptonWorkspaceCell2.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.kryptonPage3,
			this.kryptonPage4} );
			this.kryptonWorkspaceCell2.SelectedIndex = 0;
			this.kryptonWorkspaceCell2.UniqueName = "3E2B313A2CD24940258FA94BA0537C2A";
			// 
			// kryptonPage3
			// 
			this.kryptonPage3.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage3.Flags = 65534;
			this.kryptonPage3.LastVisibleSet = true;
			this.kryptonPage3.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage3.Name = "kryptonPage3";
			this.kryptonPage3.Size = new System.Drawing.Size( 248, 124 );
			this.kryptonPage3.Text = "kryptonPage3";
			this.kryptonPage3.ToolTipTitle = "Page ToolTip";
			this.kryptonPage3.UniqueName = "5DD644FDD7624A43FB87EADDE63E1CCA";
			// 
			// kryptonPage4
			// 
			this.kryptonPage4.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage4.Flags = 65534;
			this.kryptonPage4.LastVisibleSet = true;
			this.kryptonPage4.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage4.Name = "kryptonPage4";
			this.kryptonPage4.Size = new System.Drawing.Size( 100, 100 );
			this.kryptonPage4.Text = "kryptonPage4";
			this.kryptonPage4.ToolTipTitle = "Page ToolTip";
			this.kryptonPage4.UniqueName = "8EBABBB86E3446806D97C78FEFC8E75B";
			// 
			// kryptonPage7
			// 
			this.kryptonPage7.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage7.Flags = 65534;
			this.kryptonPage7.LastVisibleSet = true;
			this.kryptonPage7.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage7.Name = "kryptonPage7";
			this.kryptonPage7.Size = new System.Drawing.Size( 100, 100 );
			this.kryptonPage7.Text = "kryptonPage7";
			this.kryptonPage7.ToolTipTitle = "Page ToolTip";
			this.kryptonPage7.UniqueName = "58EFB4E5E3034C06FCAC3B6C59424DEC";
			// 
			// kryptonPage8
			// 
			this.kryptonPage8.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage8.Flags = 65534;
			this.kryptonPage8.LastVisibleSet = true;
			this.kryptonPage8.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage8.Name = "kryptonPage8";
			this.kryptonPage8.Size = new System.Drawing.Size( 248, 124 );
			this.kryptonPage8.Text = "kryptonPage8";
			this.kryptonPage8.ToolTipTitle = "Page ToolTip";
			this.kryptonPage8.UniqueName = "BC24AC2238554BA2D38AAFD18DC5109C";
			// 
			// openMediaFileDialog
			// 
			this.openMediaFileDialog.Filter = "Media|*.mov;*.mp4|All|*.*";
			this.openMediaFileDialog.Multiselect = true;
			// 
			// kryptonWorkspaceCell5
			// 
			this.kryptonWorkspaceCell5.AllowPageDrag = true;
			this.kryptonWorkspaceCell5.AllowTabFocus = false;
			this.kryptonWorkspaceCell5.Name = "kryptonWorkspaceCell5";
			this.kryptonWorkspaceCell5.Pages.AddRange( new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.kryptonPage5,
			this.kryptonPage6} );
			this.kryptonWorkspaceCell5.SelectedIndex = 0;
			this.kryptonWorkspaceCell5.UniqueName = "0C90D7750C5944BADF95253E62506BDD";
			// 
			// kryptonPage5
			// 
			this.kryptonPage5.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage5.Flags = 65534;
			this.kryptonPage5.LastVisibleSet = true;
			this.kryptonPage5.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage5.Name = "kryptonPage5";
			this.kryptonPage5.Size = new System.Drawing.Size( 248, 124 );
			this.kryptonPage5.Text = "kryptonPage5";
			this.kryptonPage5.ToolTipTitle = "Page ToolTip";
			this.kryptonPage5.UniqueName = "1257D5EB68DB49A1CD875D9B48B76447";
			// 
			// kryptonPage6
			// 
			this.kryptonPage6.AutoHiddenSlideSize = new System.Drawing.Size( 200, 200 );
			this.kryptonPage6.Flags = 65534;
			this.kryptonPage6.LastVisibleSet = true;
			this.kryptonPage6.MinimumSize = new System.Drawing.Size( 50, 50 );
			this.kryptonPage6.Name = "kryptonPage6";
			this.kryptonPage6.Size = new System.Drawing.Size( 100, 100 );
			this.kryptonPage6.Text = "Parameter";
			this.kryptonPage6.ToolTipTitle = "Page ToolTip";
			this.kryptonPage6.UniqueName = "A83B7EE38F1B4F2ED1B8EE2DC3706F17";
			// 
			// FormCalibrartorApp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 1264, 762 );
			this.Controls.Add( this.kryptonPanel );
			this.Controls.Add( this.ribbon );
			this.Controls.Add( this.statusStrip );
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "FormCalibrartorApp";
			this.helpProvider.SetShowHelp( this, true );
			this.Text = "melveLia Calibrartor";
			this.Load += new System.EventHandler( this.Form_Load );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FormCalibrartorApp_FormClosing );
			this.statusStrip.ResumeLayout( false );
			this.statusStrip.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.ribbon ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.cameraIntrinsicPresetsBindingSource ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.CameraIntrinsicPresets ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.CameraIntrinsic ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPanel ) ).EndInit();
			this.kryptonPanel.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.workspace ) ).EndInit();
			this.workspace.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell3 ) ).EndInit();
			this.kryptonWorkspaceCell3.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.viewerPage ) ).EndInit();
			this.viewerPage.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.viewerPanel ) ).EndInit();
			this.viewerPanel.ResumeLayout( false );
			this.viewerTableLayoutPanel.ResumeLayout( false );
			this.viewerTableLayoutPanel.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.videoFrameView ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.CaretMediaProperty ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.SplitscreenControl ) ).EndInit();
			this.viewerTableLayoutPanel2.ResumeLayout( false );
			this.viewerTableLayoutPanel2.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.needleTimeCodeEdit ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.timeRuler ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.calibrartionGridPage ) ).EndInit();
			this.calibrartionGridPage.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell4 ) ).EndInit();
			this.kryptonWorkspaceCell4.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.mediabinPage ) ).EndInit();
			this.mediabinPage.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.avClipListView ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.ProjectClipsService ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.ProjectManager ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.graphPage ) ).EndInit();
			this.graphPage.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.graphPanel ) ).EndInit();
			this.graphPanel.ResumeLayout( false );
			this.graphFlowLayoutPanel.ResumeLayout( false );
			this.graphFlowLayoutPanel.PerformLayout();
			this.distortionCharacteristicTableLayoutPanel.ResumeLayout( false );
			this.distortionCharacteristicTableLayoutPanel.PerformLayout();
			this.distortionGridTableLayoutPanel.ResumeLayout( false );
			this.distortionGridTableLayoutPanel.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.cornerChartPage ) ).EndInit();
			this.cornerChartPage.ResumeLayout( false );
			this.cornerChartPage.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.avChartControl ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.FrameCharacterService ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.parameterPage ) ).EndInit();
			this.parameterPage.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.tipsPage ) ).EndInit();
			this.tipsPage.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.tipsPanel ) ).EndInit();
			this.tipsPanel.ResumeLayout( false );
			this.tipsTableLayoutPanel.ResumeLayout( false );
			this.tipsTableLayoutPanel.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonGroupBox1.Panel ) ).EndInit();
			this.kryptonGroupBox1.Panel.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonGroupBox1 ) ).EndInit();
			this.kryptonGroupBox1.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell1 ) ).EndInit();
			this.kryptonWorkspaceCell1.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage1 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage2 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell2 ) ).EndInit();
			this.kryptonWorkspaceCell2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage3 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage4 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage7 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage8 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonWorkspaceCell5 ) ).EndInit();
			this.kryptonWorkspaceCell5.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage5 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.kryptonPage6 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.MediaSingleton ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
		private System.Windows.Forms.StatusStrip statusStrip;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbon ribbon;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab startRibbonTab;
		private melveLia.pProject.ProjectManagerComponent ProjectManager;
		private melveLia.Calib.ProjectClipsComponent ProjectClipsService;
		private melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent CaretMediaService;
		private melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent CaretMediaProperty;
		private melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicComponent CameraIntrinsic;
		private melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicPresetsComponent CameraIntrinsicPresets;
		private melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent PlaybackService;
		private melveLia.SDK.CameraCalibrationClr.Service.SplitscreenControlComponent SplitscreenControl;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup mediaRibbonGroup;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspace workspace;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence1;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell3;
		private ComponentFactory.Krypton.Navigator.KryptonPage viewerPage;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell4;
		private ComponentFactory.Krypton.Navigator.KryptonPage mediabinPage;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell1;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage1;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage2;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell2;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage3;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage4;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage7;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage8;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel viewerPanel;
		private System.Windows.Forms.TableLayoutPanel viewerTableLayoutPanel;
		private melveLia.Calib.Krypton.VideoFrameViewControl videoFrameView;
		private System.Windows.Forms.TableLayoutPanel viewerTableLayoutPanel2;
		private melveLia.Calib.Krypton.TimeCodeEditControl needleTimeCodeEdit;
		private melveLia.Calib.Krypton.PlayCtrlControl playCtrlControl1;
		private melveLia.Calib.Krypton.TimeRulerControl timeRuler;
		private melveLia.Calib.Krypton.AVClipListViewControl avClipListView;
		private System.Windows.Forms.OpenFileDialog openMediaFileDialog;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple mediaRibbonGroupTriple1;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton openMediaRibbonGroupButton;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple mediaRibbonGroupTriple2;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton clearMediaBinRibbonGroupButton;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup cameraRibbonGroup;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup viewRibbonGroup;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines1;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton splitscreenOnlyTargetRibbonGroupButton;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton splitscreenLeftToRightRibbonGroupButton;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton splitscreenOnlySourceRibbonGroupButton;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines2;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox cameraRibbonGroupComboBox;
		private System.Windows.Forms.BindingSource cameraIntrinsicPresetsBindingSource;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab intrinsicsRibbonTab;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup intrinsicsAdditionalRibbonGroup;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines3;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl cameraSettingsRibbonGroupCustomControl;
		private melveLia.Calib.Krypton.RibbonCameraSettingsControl ribbonCameraSettingsControl;
		private System.Windows.Forms.ToolStripStatusLabel mediaSizeStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel mediaRangeStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel angularApertureStatusLabel;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple analysisRibbonGroupTriple;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton analysisRibbonGroupButton;
		private ComponentFactory.Krypton.Navigator.KryptonPage parameterPage;
		private melveLia.Calib.Krypton.IntrinsicParameterEditControl intrinsicParameterEditControl;
		private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell5;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage5;
		private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage6;
		private ComponentFactory.Krypton.Navigator.KryptonPage graphPage;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel graphPanel;
		private System.Windows.Forms.TableLayoutPanel distortionCharacteristicTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel distortionCharacteristicLabel;
		private melveLia.Calib.Krypton.DistortionCharacteristicControl distortionCharacteristicControl;
		private System.Windows.Forms.FlowLayoutPanel graphFlowLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel distortionGridTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel distortionGridLabel;
		private melveLia.Calib.Krypton.DistortionCharacteristicControl distortionGridControl;
		private ComponentFactory.Krypton.Navigator.KryptonPage calibrartionGridPage;
		private melveLia.Calib.Krypton.CalibrationGridControl calibrationGridControl;
		private ComponentFactory.Krypton.Toolkit.ButtonSpecAny abountButtonSpecAny;
		private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton editCameraRibbonGroupButton;
		private ComponentFactory.Krypton.Navigator.KryptonPage tipsPage;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel tipsPanel;
		private System.Windows.Forms.TableLayoutPanel tipsTableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel recordTipLinkLabel;
		private melveLia.SDK.CameraCalibrationClr.Service.FrameCharacterComponent FrameCharacterService;
		private ComponentFactory.Krypton.Navigator.KryptonPage cornerChartPage;
		private melveLia.Calib.Krypton.AVChartControl avChartControl;
		private ComponentFactory.Krypton.Toolkit.ButtonSpecAny helpButtonSpecAny;
		private System.Windows.Forms.HelpProvider helpProvider;
		private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel tipLinkLabel;
		private melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent MediaSingleton;
		private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox1;
		private melveLia.Calib.Krypton.EmbeddedPlayerControl instructionEmbeddedPlayer;
	}
}
