/*
 * Runs the main window of a video undistortion application: a ribbon, a viewer with time ruler and
 * playback controls, and a media bin with an exports list, all wired to shared service components.
 * Choosing a clip in ProjectClipsService opens it through CaretMediaService and loads its cut
 * points into CaretMediaProperty. Cut-point edits then flow back into that clip, while the camera
 * presets and intrinsics feed both the viewer and each export item. DisableNotifyCount is the
 * shared state that ties this together: most change handlers act only while it is zero, so
 * refreshes made in code do not set off further updates. The constructor runs first and finishes
 * by opening an empty project, which fills in the whole UI. The Load handler then sizes the combo
 * boxes, restores the window, finds help and starts the licence path, and FormClosing stops
 * playback and saves the window bounds.
 */
using AppRibbonUndistort.Properties;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using melveLia.Calib;
using melveLia.Calib.Krypton;
using melveLia.Medulla.SDK.CameraCalibrationClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using melveLia.SDK.CameraCalibrationClr;
using melveLia.SDK.CameraCalibrationClr.Service;
using melveLia.pSystemClr;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AppRibbonUndistort;

/// <summary>
/// Holds no data model of its own. It relays events between the components created in
/// InitializeComponent and refreshes the ribbon and status bar from their state.
/// </summary>
public class FormUndistortApp : KryptonForm
{
	/// <summary>
	/// A relative name that LunchTool passes unchanged to Process.Start; no folder is added in
	/// front of it.
	/// </summary>
	private string AnalyserToolPath = "melveLiaCalibrator.exe";

	/// <summary>
	/// Owns the non-visual components and the update context menu built in PerformCheckUpdate, so
	/// disposing it in Dispose releases all of them.
	/// </summary>
	private IContainer components;

	private KryptonManager kryptonManager;

	private StatusStrip statusStrip;

	private KryptonRibbon ribbon;

	private KryptonPanel kryptonPanel;

	private KryptonRibbonTab startRibbonTab;

	private KryptonRibbonGroup mediaRibbonGroup;

	private KryptonRibbonGroupTriple mediaRibbonGroupTriple1;

	private KryptonRibbonGroupButton openMediaRibbonGroupButton;

	private KryptonRibbonGroupTriple mediaRibbonGroupTriple2;

	private KryptonRibbonGroupButton clearMediaBinRibbonGroupButton;

	/// <summary>
	/// Holds the current Project. Its CurrentProjectChanged event drives the full UI refresh in
	/// ProjectManager_CurrentProjectChanged.
	/// </summary>
	private ProjectManagerComponent ProjectManager;

	/// <summary>
	/// The media bin's clip list and its caret clip. ExportClipsService reads its clips, and the
	/// status bar counts them.
	/// </summary>
	private ProjectClipsComponent ProjectClipsService;

	/// <summary>
	/// Opens the caret clip's file for the viewer. A non-null Media is the test
	/// UpdateControlEnableState uses to enable the viewer and camera controls.
	/// </summary>
	private MediaServiceComponent CaretMediaService;

	/// <summary>
	/// Playhead time and cut in/out points for the open media. The viewer, time ruler, time-code
	/// edit and playback service all share it.
	/// </summary>
	private MediaPropertyComponent CaretMediaProperty;

	private OpenFileDialog openMediaFileDialog;

	private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;

	private KryptonWorkspace kryptonWorkspace;

	private KryptonWorkspaceSequence kryptonWorkspaceSequence1;

	private KryptonWorkspaceCell kryptonWorkspaceCell1;

	private KryptonPage viewerPage;

	private KryptonWorkspaceCell kryptonWorkspaceCell2;

	private KryptonPage mediaBinPage;

	private KryptonPage kryptonPage3;

	private KryptonPage kryptonPage4;

	private AVClipListViewControl avClipListView;

	private ToolStripStatusLabel filesStatusLabel;

	private ToolStripStatusLabel mediaSizeStatusLabel;

	private KryptonPanel viewerPanel;

	private TableLayoutPanel viewerTableLayoutPanel;

	private TimeRulerControl timeRuler;

	private TimeCodeEditControl needleTimeCodeEdit;

	private VideoFrameViewControl videoFrameView;

	private ToolStripStatusLabel mediaRangeStatusLabel;

	/// <summary>
	/// The current camera model. The viewer, the ribbon settings control, the presets component and
	/// every new export item read it.
	/// </summary>
	private CameraIntrinsicComponent CameraIntrinsic;

	private KryptonRibbonGroup cameraRibbonGroup;

	private KryptonRibbonGroupLines kryptonRibbonGroupLines1;

	private KryptonRibbonGroupComboBox cameraRibbonGroupComboBox;

	private CameraIntrinsicPresetsComponent CameraIntrinsicPresets;

	/// <summary>
	/// Bound in the designer only to a type. The constructor rebinds it to the live preset list,
	/// and it is reset whenever a preset is modified.
	/// </summary>
	private BindingSource cameraIntrinsicPresetsBindingSource;

	/// <summary>
	/// Holds the view mode (source, result or compare). The five view buttons and the export items
	/// read its selection.
	/// </summary>
	private SplitscreenControlComponent SplitscreenControl;

	private KryptonRibbonGroup viewRibbonGroup;

	private KryptonRibbonGroupLines splitscreenViewRibbonGroupLines;

	private KryptonRibbonGroupButton splitscreenOnlyTargetRibbonGroupButton;

	private KryptonRibbonGroupButton splitscreenOnlySourceRibbonGroupButton;

	/// <summary>
	/// Export queue and settings (target path mode, folder, quality profile). Its events keep the
	/// Export tab and the Exports page in step.
	/// </summary>
	private ExportClipsComponent ExportClipsService;

	private KryptonRibbonTab exportRibbonTab;

	private KryptonRibbonGroup exportControlRibbonGroup;

	private KryptonRibbonGroupTriple exportRibbonGroupTriple1;

	private KryptonRibbonGroupButton startExportRibbonGroupButton;

	private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;

	private KryptonRibbonGroupTriple exportRibbonGroupTriple2;

	private KryptonRibbonGroupButton stopExportRibbonGroupButton;

	private KryptonRibbonContext exportRibbonContext;

	private KryptonRibbonGroup exportSettingsRibbonGroup;

	private KryptonRibbonGroupLines exportRibbonGroupLines1;

	private KryptonRibbonGroupCheckBox exportDirectoryRibbonGroupCheckBox;

	private KryptonRibbonGroupComboBox exportDirectoryRibbonGroupComboBox;

	private KryptonPage exportedMediaPage;

	private AVClipListViewControl exportedClipListView;

	private MediaPlaybackComponent PlaybackService;

	private TableLayoutPanel viewerTableLayoutPanel2;

	private PlayCtrlControl playCtrlControl1;

	private KryptonRibbonGroup camAdjustRibbonGroup;

	private KryptonRibbonGroupLines kryptonRibbonGroupLines2;

	private KryptonRibbonGroupCustomControl cameraSettingsRibbonGroupCustomControl;

	private RibbonCameraSettingsControl ribbonCameraSettingsControl;

	private KryptonRibbonGroupButton splitscreenLeftToRightRibbonGroupButton;

	private KryptonRibbonGroupButton openProjectRibbonGroupButton;

	private KryptonRibbonGroupButton saveProjectRibbonGroupButton;

	private OpenFileDialog openProjectFileDialog;

	private SaveFileDialog saveProjectFileDialog;

	private KryptonRibbonGroupButton editCameraRibbonGroupButton;

	private KryptonRibbonGroupButton lunchAnalysisToolRibbonGroupButton;

	private ButtonSpecAny abountButtonSpecAny;

	private FolderBrowserDialog exportFolderBrowserDialog;

	/// <summary>
	/// Delays the unlock dialog. The designer sets a 1 s interval for the first start, and UpdatePa
	/// re-arms it at 5 s.
	/// </summary>
	private System.Windows.Forms.Timer unlockDelayTimer;

	private ButtonSpecAny helpButtonSpecAny;

	private HelpProvider helpProvider;

	private MediaSingletonComponent MediaSingleton;

	private KryptonRibbonGroup exportViewRibbonGroup;

	private KryptonRibbonGroupLines exportVirewRibbonGroupLines;

	private KryptonRibbonGroupButton exportViewResultRibbonGroupButton;

	private KryptonRibbonGroupButton exportViewSplitscreenRibbonGroupButton;

	private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator4;

	private KryptonRibbonGroupTriple viewRibbonGroupTriple1;

	private KryptonRibbonGroupButton rotateLeftViewRibbonGroupButton;

	private KryptonRibbonGroupButton rotateRightViewRibbonGroupButton;

	private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;

	private KryptonRibbonGroupLines exportRibbonGroupLines2;

	private KryptonRibbonGroupLabel exportQualityRibbonGroupLabel;

	private KryptonRibbonGroupComboBox exportQualityRibbonGroupComboBox;

	/// <summary>
	/// Switched on only at the end of the Load handler. Each DataChanged event runs
	/// PerformCheckUpdate.
	/// </summary>
	private UpdateCheckComponentClr updateCheck;

	/// <summary>
	/// Queried by UpdatePa and handed to the unlock dialog as its PAUtil.
	/// </summary>
	private CalibMediaServiceComponent CalibMediaService;

	/// <summary>
	/// A nesting counter rather than a flag. The constructor, ActivateCaretMedia and the project
	/// refresh each raise it and lower it on the way out, and gated handlers act only when it is
	/// back at zero. Every increment needs a matching decrement, or change events stay ignored from
	/// then on.
	/// </summary>
	private int DisableNotifyCount;

	/// <summary>
	/// Gate for UpdatePa. It becomes true once the unlock dialog has closed or a licence is found
	/// at load, and it is cleared again when closing begins.
	/// </summary>
	private bool PaInitialied;

	/// <summary>
	/// Wait cursor held while CaretMediaService reports Waiting; null whenever none is held.
	/// </summary>
	private WaitCursorSpan WaitObject;

	/// <summary>
	/// Product name for the title bar, read once in the constructor. It must be set before
	/// ProjectName, because the setter builds the title from it.
	/// </summary>
	private string Appname;

	/// <summary>
	/// Created in the constructor and hidden until PerformCheckUpdate finds a newer version.
	/// </summary>
	private ButtonSpecAny mUpdateAvailableButtonSpecAny;

	/// <summary>
	/// Backing field for ProjectName. It starts null, so the constructor's empty-string assignment
	/// counts as a change and writes the title.
	/// </summary>
	private string mProjectName;

	/// <summary>
	/// Only the component container is disposed here; the base Form disposes the controls in its
	/// Controls collection.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates every control and component, links the components to each other, attaches the event
	/// handlers and lays out the form. The BeginInit/SuspendLayout calls hold off initialization
	/// and layout until all properties are set. The constructor later replaces the English texts
	/// set here with localized ones.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUndistortApp));
		kryptonManager = new KryptonManager(components);
		statusStrip = new StatusStrip();
		mediaSizeStatusLabel = new ToolStripStatusLabel();
		mediaRangeStatusLabel = new ToolStripStatusLabel();
		filesStatusLabel = new ToolStripStatusLabel();
		ribbon = new KryptonRibbon();
		helpButtonSpecAny = new ButtonSpecAny();
		abountButtonSpecAny = new ButtonSpecAny();
		exportRibbonContext = new KryptonRibbonContext();
		startRibbonTab = new KryptonRibbonTab();
		mediaRibbonGroup = new KryptonRibbonGroup();
		mediaRibbonGroupTriple1 = new KryptonRibbonGroupTriple();
		openMediaRibbonGroupButton = new KryptonRibbonGroupButton();
		kryptonRibbonGroupSeparator1 = new KryptonRibbonGroupSeparator();
		mediaRibbonGroupTriple2 = new KryptonRibbonGroupTriple();
		clearMediaBinRibbonGroupButton = new KryptonRibbonGroupButton();
		openProjectRibbonGroupButton = new KryptonRibbonGroupButton();
		saveProjectRibbonGroupButton = new KryptonRibbonGroupButton();
		cameraRibbonGroup = new KryptonRibbonGroup();
		kryptonRibbonGroupLines1 = new KryptonRibbonGroupLines();
		cameraRibbonGroupComboBox = new KryptonRibbonGroupComboBox();
		cameraIntrinsicPresetsBindingSource = new BindingSource(components);
		editCameraRibbonGroupButton = new KryptonRibbonGroupButton();
		lunchAnalysisToolRibbonGroupButton = new KryptonRibbonGroupButton();
		viewRibbonGroup = new KryptonRibbonGroup();
		splitscreenViewRibbonGroupLines = new KryptonRibbonGroupLines();
		splitscreenOnlyTargetRibbonGroupButton = new KryptonRibbonGroupButton();
		splitscreenLeftToRightRibbonGroupButton = new KryptonRibbonGroupButton();
		splitscreenOnlySourceRibbonGroupButton = new KryptonRibbonGroupButton();
		kryptonRibbonGroupSeparator4 = new KryptonRibbonGroupSeparator();
		viewRibbonGroupTriple1 = new KryptonRibbonGroupTriple();
		rotateLeftViewRibbonGroupButton = new KryptonRibbonGroupButton();
		rotateRightViewRibbonGroupButton = new KryptonRibbonGroupButton();
		camAdjustRibbonGroup = new KryptonRibbonGroup();
		kryptonRibbonGroupLines2 = new KryptonRibbonGroupLines();
		cameraSettingsRibbonGroupCustomControl = new KryptonRibbonGroupCustomControl();
		ribbonCameraSettingsControl = new RibbonCameraSettingsControl();
		CameraIntrinsicPresets = new CameraIntrinsicPresetsComponent(components);
		CameraIntrinsic = new CameraIntrinsicComponent(components);
		exportRibbonTab = new KryptonRibbonTab();
		exportControlRibbonGroup = new KryptonRibbonGroup();
		exportRibbonGroupTriple1 = new KryptonRibbonGroupTriple();
		startExportRibbonGroupButton = new KryptonRibbonGroupButton();
		kryptonRibbonGroupSeparator2 = new KryptonRibbonGroupSeparator();
		exportRibbonGroupTriple2 = new KryptonRibbonGroupTriple();
		stopExportRibbonGroupButton = new KryptonRibbonGroupButton();
		exportSettingsRibbonGroup = new KryptonRibbonGroup();
		exportRibbonGroupLines1 = new KryptonRibbonGroupLines();
		exportDirectoryRibbonGroupCheckBox = new KryptonRibbonGroupCheckBox();
		exportDirectoryRibbonGroupComboBox = new KryptonRibbonGroupComboBox();
		kryptonRibbonGroupSeparator3 = new KryptonRibbonGroupSeparator();
		exportRibbonGroupLines2 = new KryptonRibbonGroupLines();
		exportQualityRibbonGroupLabel = new KryptonRibbonGroupLabel();
		exportQualityRibbonGroupComboBox = new KryptonRibbonGroupComboBox();
		exportViewRibbonGroup = new KryptonRibbonGroup();
		exportVirewRibbonGroupLines = new KryptonRibbonGroupLines();
		exportViewResultRibbonGroupButton = new KryptonRibbonGroupButton();
		exportViewSplitscreenRibbonGroupButton = new KryptonRibbonGroupButton();
		kryptonPanel = new KryptonPanel();
		kryptonWorkspace = new KryptonWorkspace();
		kryptonWorkspaceSequence1 = new KryptonWorkspaceSequence();
		kryptonWorkspaceCell1 = new KryptonWorkspaceCell();
		viewerPage = new KryptonPage();
		viewerPanel = new KryptonPanel();
		viewerTableLayoutPanel = new TableLayoutPanel();
		videoFrameView = new VideoFrameViewControl();
		CaretMediaProperty = new MediaPropertyComponent(components);
		CaretMediaService = new MediaServiceComponent(components);
		SplitscreenControl = new SplitscreenControlComponent(components);
		viewerTableLayoutPanel2 = new TableLayoutPanel();
		needleTimeCodeEdit = new TimeCodeEditControl();
		playCtrlControl1 = new PlayCtrlControl();
		PlaybackService = new MediaPlaybackComponent(components);
		timeRuler = new TimeRulerControl();
		kryptonWorkspaceCell2 = new KryptonWorkspaceCell();
		mediaBinPage = new KryptonPage();
		avClipListView = new AVClipListViewControl();
		ProjectClipsService = new ProjectClipsComponent(components);
		ProjectManager = new ProjectManagerComponent(components);
		exportedMediaPage = new KryptonPage();
		exportedClipListView = new AVClipListViewControl();
		ExportClipsService = new ExportClipsComponent(components);
		openMediaFileDialog = new OpenFileDialog();
		kryptonPage3 = new KryptonPage();
		kryptonPage4 = new KryptonPage();
		openProjectFileDialog = new OpenFileDialog();
		saveProjectFileDialog = new SaveFileDialog();
		exportFolderBrowserDialog = new FolderBrowserDialog();
		unlockDelayTimer = new System.Windows.Forms.Timer(components);
		helpProvider = new HelpProvider();
		MediaSingleton = new MediaSingletonComponent(components);
		updateCheck = new UpdateCheckComponentClr(components);
		CalibMediaService = new CalibMediaServiceComponent(components);
		statusStrip.SuspendLayout();
		((ISupportInitialize)ribbon).BeginInit();
		((ISupportInitialize)cameraIntrinsicPresetsBindingSource).BeginInit();
		((ISupportInitialize)CameraIntrinsicPresets).BeginInit();
		((ISupportInitialize)CameraIntrinsic).BeginInit();
		((ISupportInitialize)kryptonPanel).BeginInit();
		kryptonPanel.SuspendLayout();
		((ISupportInitialize)kryptonWorkspace).BeginInit();
		kryptonWorkspace.SuspendLayout();
		((ISupportInitialize)kryptonWorkspaceCell1).BeginInit();
		kryptonWorkspaceCell1.SuspendLayout();
		((ISupportInitialize)viewerPage).BeginInit();
		viewerPage.SuspendLayout();
		((ISupportInitialize)viewerPanel).BeginInit();
		viewerPanel.SuspendLayout();
		viewerTableLayoutPanel.SuspendLayout();
		((ISupportInitialize)videoFrameView).BeginInit();
		((ISupportInitialize)CaretMediaProperty).BeginInit();
		((ISupportInitialize)SplitscreenControl).BeginInit();
		viewerTableLayoutPanel2.SuspendLayout();
		((ISupportInitialize)needleTimeCodeEdit).BeginInit();
		((ISupportInitialize)timeRuler).BeginInit();
		((ISupportInitialize)kryptonWorkspaceCell2).BeginInit();
		kryptonWorkspaceCell2.SuspendLayout();
		((ISupportInitialize)mediaBinPage).BeginInit();
		mediaBinPage.SuspendLayout();
		((ISupportInitialize)avClipListView).BeginInit();
		((ISupportInitialize)ProjectClipsService).BeginInit();
		((ISupportInitialize)ProjectManager).BeginInit();
		((ISupportInitialize)exportedMediaPage).BeginInit();
		exportedMediaPage.SuspendLayout();
		((ISupportInitialize)exportedClipListView).BeginInit();
		((ISupportInitialize)ExportClipsService).BeginInit();
		((ISupportInitialize)kryptonPage3).BeginInit();
		((ISupportInitialize)kryptonPage4).BeginInit();
		((ISupportInitialize)MediaSingleton).BeginInit();
		((ISupportInitialize)updateCheck).BeginInit();
		((ISupportInitialize)CalibMediaService).BeginInit();
		SuspendLayout();
		kryptonManager.GlobalPaletteMode = PaletteModeManager.Office2010Black;
		statusStrip.Font = new Font("Segoe UI", 9f);
		statusStrip.Items.AddRange(new ToolStripItem[] { mediaSizeStatusLabel, mediaRangeStatusLabel, filesStatusLabel });
		statusStrip.Location = new Point(0, 740);
		statusStrip.Name = "statusStrip";
		statusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
		statusStrip.Size = new Size(1264, 22);
		statusStrip.TabIndex = 0;
		statusStrip.Text = "statusStrip1";
		mediaSizeStatusLabel.Name = "mediaSizeStatusLabel";
		mediaSizeStatusLabel.Size = new Size(120, 17);
		mediaSizeStatusLabel.Text = "mediaSizeStatusLabel";
		mediaRangeStatusLabel.Name = "mediaRangeStatusLabel";
		mediaRangeStatusLabel.Size = new Size(133, 17);
		mediaRangeStatusLabel.Text = "mediaRangeStatusLabel";
		filesStatusLabel.Margin = new Padding(10, 3, 0, 2);
		filesStatusLabel.Name = "filesStatusLabel";
		filesStatusLabel.Size = new Size(88, 17);
		filesStatusLabel.Text = "filesStatusLabel";
		ribbon.ButtonSpecs.AddRange(new ButtonSpecAny[] { helpButtonSpecAny, abountButtonSpecAny });
		ribbon.Name = "ribbon";
		ribbon.QATUserChange = false;
		ribbon.RibbonAppButton.AppButtonVisible = false;
		ribbon.RibbonContexts.AddRange(new KryptonRibbonContext[] { exportRibbonContext });
		ribbon.RibbonTabs.AddRange(new KryptonRibbonTab[] { startRibbonTab, exportRibbonTab });
		ribbon.SelectedContext = "Export";
		ribbon.SelectedTab = startRibbonTab;
		ribbon.Size = new Size(1264, 114);
		ribbon.TabIndex = 1;
		ribbon.SelectedTabChanged += ribbon_SelectedTabChanged;
		helpButtonSpecAny.Image = Resources.help16;
		helpButtonSpecAny.UniqueName = "5BCAD2522CC94F1E5B9A4FE99C7715DF";
		helpButtonSpecAny.Click += helpButtonSpecAny_Click;
		abountButtonSpecAny.Image = Resources.information16;
		abountButtonSpecAny.UniqueName = "1EFFDF7F629E414371AE6AA0042E8916";
		abountButtonSpecAny.Click += aboutButtonSpecAny_Click;
		exportRibbonContext.ContextColor = Color.FromArgb(0, 192, 0);
		exportRibbonContext.ContextName = "Export";
		exportRibbonContext.ContextTitle = "Export";
		startRibbonTab.Groups.AddRange(new KryptonRibbonGroup[] { mediaRibbonGroup, cameraRibbonGroup, viewRibbonGroup, camAdjustRibbonGroup });
		startRibbonTab.KeyTip = "S";
		startRibbonTab.Text = "Start";
		mediaRibbonGroup.DialogBoxLauncher = false;
		mediaRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { mediaRibbonGroupTriple1, kryptonRibbonGroupSeparator1, mediaRibbonGroupTriple2 });
		mediaRibbonGroup.KeyTipGroup = "M";
		mediaRibbonGroup.TextLine1 = "Media Bin";
		mediaRibbonGroupTriple1.Items.AddRange(new KryptonRibbonGroupItem[] { openMediaRibbonGroupButton });
		mediaRibbonGroupTriple1.MinimumSize = GroupItemSize.Large;
		openMediaRibbonGroupButton.ImageLarge = Resources.OpenMedias32;
		openMediaRibbonGroupButton.ImageSmall = Resources.OpenMedias32;
		openMediaRibbonGroupButton.TextLine1 = "Import Media...";
		openMediaRibbonGroupButton.ToolTipBody = "Import Media files";
		openMediaRibbonGroupButton.Click += openMediaRibbonGroupButton_Click;
		mediaRibbonGroupTriple2.Items.AddRange(new KryptonRibbonGroupItem[] { clearMediaBinRibbonGroupButton, openProjectRibbonGroupButton, saveProjectRibbonGroupButton });
		mediaRibbonGroupTriple2.MaximumSize = GroupItemSize.Medium;
		clearMediaBinRibbonGroupButton.ImageLarge = Resources.Clear24;
		clearMediaBinRibbonGroupButton.ImageSmall = Resources.Clear24;
		clearMediaBinRibbonGroupButton.TextLine1 = "Clear";
		clearMediaBinRibbonGroupButton.ToolTipBody = "Clear Media-Bin";
		clearMediaBinRibbonGroupButton.Click += clearMediaBinRibbonGroupButton_Click;
		openProjectRibbonGroupButton.ImageLarge = Resources.OpenFile16;
		openProjectRibbonGroupButton.ImageSmall = Resources.OpenFile16;
		openProjectRibbonGroupButton.TextLine1 = "Open";
		openProjectRibbonGroupButton.ToolTipBody = "Open Media-Bin";
		openProjectRibbonGroupButton.Click += openProjectRibbonGroupButton_Click;
		saveProjectRibbonGroupButton.ImageLarge = Resources.SaveProject16;
		saveProjectRibbonGroupButton.ImageSmall = Resources.SaveProject16;
		saveProjectRibbonGroupButton.TextLine1 = "Save";
		saveProjectRibbonGroupButton.ToolTipBody = "Save Media-Bin";
		saveProjectRibbonGroupButton.Click += saveProjectRibbonGroupButton_Click;
		cameraRibbonGroup.DialogBoxLauncher = false;
		cameraRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { kryptonRibbonGroupLines1 });
		cameraRibbonGroup.TextLine1 = "Camera Profile";
		kryptonRibbonGroupLines1.Items.AddRange(new KryptonRibbonGroupItem[] { cameraRibbonGroupComboBox, editCameraRibbonGroupButton, lunchAnalysisToolRibbonGroupButton });
		cameraRibbonGroupComboBox.DataSource = cameraIntrinsicPresetsBindingSource;
		cameraRibbonGroupComboBox.DisplayMember = "Intrinsics";
		cameraRibbonGroupComboBox.DropDownHeight = 400;
		cameraRibbonGroupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		cameraRibbonGroupComboBox.DropDownWidth = 200;
		cameraRibbonGroupComboBox.FormattingEnabled = false;
		cameraRibbonGroupComboBox.ItemHeight = 15;
		cameraRibbonGroupComboBox.MaximumSize = new Size(200, 0);
		cameraRibbonGroupComboBox.MinimumSize = new Size(200, 0);
		cameraRibbonGroupComboBox.Text = "";
		cameraRibbonGroupComboBox.UiScaleCompensation = 0.2;
		cameraRibbonGroupComboBox.SelectedIndexChanged += cameraRibbonGroupComboBox_SelectedIndexChanged;
		cameraIntrinsicPresetsBindingSource.AllowNew = false;
		cameraIntrinsicPresetsBindingSource.DataSource = typeof(CameraIntrinsicPresetsComponent);
		editCameraRibbonGroupButton.ImageLarge = Resources.Edit16;
		editCameraRibbonGroupButton.ImageSmall = Resources.Edit16;
		editCameraRibbonGroupButton.TextLine1 = "Edit...";
		editCameraRibbonGroupButton.ToolTipBody = "Edit an existing profile or add new camera profile.";
		editCameraRibbonGroupButton.Click += editCameraRibbonGroupButton_Click;
		lunchAnalysisToolRibbonGroupButton.ImageLarge = Resources.Customize24;
		lunchAnalysisToolRibbonGroupButton.ImageSmall = Resources.Customize24;
		lunchAnalysisToolRibbonGroupButton.TextLine1 = "Calibrator...";
		lunchAnalysisToolRibbonGroupButton.ToolTipBody = "Launch Defishr's Calibrator tool, used to create a new camera profile.";
		lunchAnalysisToolRibbonGroupButton.Click += lunchAnalysisToolRibbonGroupButton_Click;
		viewRibbonGroup.DialogBoxLauncher = false;
		viewRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { splitscreenViewRibbonGroupLines, kryptonRibbonGroupSeparator4, viewRibbonGroupTriple1 });
		viewRibbonGroup.TextLine1 = "View Mode";
		splitscreenViewRibbonGroupLines.Items.AddRange(new KryptonRibbonGroupItem[] { splitscreenOnlyTargetRibbonGroupButton, splitscreenLeftToRightRibbonGroupButton, splitscreenOnlySourceRibbonGroupButton });
		splitscreenOnlyTargetRibbonGroupButton.ButtonType = GroupButtonType.Check;
		splitscreenOnlyTargetRibbonGroupButton.ImageLarge = Resources.RenderEnabled16;
		splitscreenOnlyTargetRibbonGroupButton.ImageSmall = Resources.RenderEnabled16;
		splitscreenOnlyTargetRibbonGroupButton.TextLine1 = "View Result";
		splitscreenOnlyTargetRibbonGroupButton.ToolTipBody = "View the corrected video.";
		splitscreenOnlyTargetRibbonGroupButton.Click += splitscreenModeRibbonGroupButton_Click;
		splitscreenLeftToRightRibbonGroupButton.ButtonType = GroupButtonType.Check;
		splitscreenLeftToRightRibbonGroupButton.ImageLarge = Resources.SplitscreenHrz16;
		splitscreenLeftToRightRibbonGroupButton.ImageSmall = Resources.SplitscreenHrz16;
		splitscreenLeftToRightRibbonGroupButton.TextLine1 = "Compare View";
		splitscreenLeftToRightRibbonGroupButton.ToolTipBody = "View side-by-side comparison of source and corrected video.";
		splitscreenLeftToRightRibbonGroupButton.Click += splitscreenModeRibbonGroupButton_Click;
		splitscreenOnlySourceRibbonGroupButton.ButtonType = GroupButtonType.Check;
		splitscreenOnlySourceRibbonGroupButton.ImageLarge = Resources.RenderDisabled16;
		splitscreenOnlySourceRibbonGroupButton.ImageSmall = Resources.RenderDisabled16;
		splitscreenOnlySourceRibbonGroupButton.TextLine1 = "View Source";
		splitscreenOnlySourceRibbonGroupButton.ToolTipBody = "View the source, uncorrected video.";
		splitscreenOnlySourceRibbonGroupButton.Click += splitscreenModeRibbonGroupButton_Click;
		viewRibbonGroupTriple1.Items.AddRange(new KryptonRibbonGroupItem[] { rotateLeftViewRibbonGroupButton, rotateRightViewRibbonGroupButton });
		viewRibbonGroupTriple1.MaximumSize = GroupItemSize.Small;
		rotateLeftViewRibbonGroupButton.ImageLarge = Resources.rotateLeft16;
		rotateLeftViewRibbonGroupButton.ImageSmall = Resources.rotateLeft16;
		rotateLeftViewRibbonGroupButton.Click += rotateLeftViewRibbonGroupButton_Click;
		rotateRightViewRibbonGroupButton.ImageLarge = Resources.rotateRight16;
		rotateRightViewRibbonGroupButton.ImageSmall = Resources.rotateRight16;
		rotateRightViewRibbonGroupButton.Click += rotateRightViewRibbonGroupButton_Click;
		camAdjustRibbonGroup.DialogBoxLauncher = false;
		camAdjustRibbonGroup.Image = Resources.Customize24;
		camAdjustRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { kryptonRibbonGroupLines2 });
		camAdjustRibbonGroup.TextLine1 = "Additional Correction";
		kryptonRibbonGroupLines2.Items.AddRange(new KryptonRibbonGroupItem[] { cameraSettingsRibbonGroupCustomControl });
		cameraSettingsRibbonGroupCustomControl.CustomControl = ribbonCameraSettingsControl;
		ribbonCameraSettingsControl.BackColor = Color.Silver;
		ribbonCameraSettingsControl.CameraIntrinsicPresets = CameraIntrinsicPresets;
		ribbonCameraSettingsControl.CameraIntrinsicService = CameraIntrinsic;
		ribbonCameraSettingsControl.Location = new Point(831, 11);
		ribbonCameraSettingsControl.Margin = new Padding(0);
		ribbonCameraSettingsControl.Name = "ribbonCameraSettingsControl";
		ribbonCameraSettingsControl.TabIndex = 3;
		ribbonCameraSettingsControl.TabStop = false;
		CameraIntrinsicPresets.CurrentCameraIntrinsic = CameraIntrinsic;
		CameraIntrinsicPresets.PersistentFileName = null;
		CameraIntrinsicPresets.PersistentFolderName = null;
		CameraIntrinsicPresets.SelectedIndexChanged += CameraIntrinsicPresets_SelectedIndexChanged;
		CameraIntrinsicPresets.Modified += CameraIntrinsicPresets_Modified;
		CameraIntrinsic.CameraChanged += CameraIntrinsic_CameraChanged;
		exportRibbonTab.ContextName = "Export";
		exportRibbonTab.Groups.AddRange(new KryptonRibbonGroup[] { exportControlRibbonGroup, exportSettingsRibbonGroup, exportViewRibbonGroup });
		exportRibbonTab.KeyTip = "E";
		exportRibbonTab.Text = "Export";
		exportControlRibbonGroup.DialogBoxLauncher = false;
		exportControlRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { exportRibbonGroupTriple1, kryptonRibbonGroupSeparator2, exportRibbonGroupTriple2 });
		exportControlRibbonGroup.TextLine1 = "Control";
		exportRibbonGroupTriple1.Items.AddRange(new KryptonRibbonGroupItem[] { startExportRibbonGroupButton });
		startExportRibbonGroupButton.ImageLarge = Resources.StartExport24;
		startExportRibbonGroupButton.ImageSmall = Resources.StartExport24;
		startExportRibbonGroupButton.TextLine1 = "Start Export";
		startExportRibbonGroupButton.ToolTipBody = "Export all checked Media-Bin Itemes";
		startExportRibbonGroupButton.Click += startExportRibbonGroupButton_Click;
		exportRibbonGroupTriple2.Items.AddRange(new KryptonRibbonGroupItem[] { stopExportRibbonGroupButton });
		exportRibbonGroupTriple2.MaximumSize = GroupItemSize.Medium;
		stopExportRibbonGroupButton.ImageLarge = Resources.Cancel24;
		stopExportRibbonGroupButton.ImageSmall = Resources.Cancel24;
		stopExportRibbonGroupButton.TextLine1 = "Stop";
		stopExportRibbonGroupButton.ToolTipBody = "Stop exporting";
		stopExportRibbonGroupButton.Click += stopExportRibbonGroupButton_Click;
		exportSettingsRibbonGroup.DialogBoxLauncher = false;
		exportSettingsRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { exportRibbonGroupLines1, kryptonRibbonGroupSeparator3, exportRibbonGroupLines2 });
		exportSettingsRibbonGroup.TextLine1 = "Settings";
		exportRibbonGroupLines1.Items.AddRange(new KryptonRibbonGroupItem[] { exportDirectoryRibbonGroupCheckBox, exportDirectoryRibbonGroupComboBox });
		exportDirectoryRibbonGroupCheckBox.TextLine1 = "Export Files into Directory";
		exportDirectoryRibbonGroupCheckBox.CheckedChanged += exportDirectoryRibbonGroupCheckBox_CheckedChanged;
		exportDirectoryRibbonGroupComboBox.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
		exportDirectoryRibbonGroupComboBox.DropDownWidth = 200;
		exportDirectoryRibbonGroupComboBox.FormattingEnabled = false;
		exportDirectoryRibbonGroupComboBox.ItemHeight = 15;
		exportDirectoryRibbonGroupComboBox.MaximumSize = new Size(200, 0);
		exportDirectoryRibbonGroupComboBox.MinimumSize = new Size(200, 0);
		exportDirectoryRibbonGroupComboBox.Text = "";
		exportDirectoryRibbonGroupComboBox.SelectedIndexChanged += exportDirectoryRibbonGroupComboBox_SelectedIndexChanged;
		exportDirectoryRibbonGroupComboBox.TextUpdate += exportDirectoryRibbonGroupComboBox_TextUpdate;
		exportRibbonGroupLines2.Items.AddRange(new KryptonRibbonGroupItem[] { exportQualityRibbonGroupLabel, exportQualityRibbonGroupComboBox });
		exportQualityRibbonGroupLabel.TextLine1 = "Quality:";
		exportQualityRibbonGroupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		exportQualityRibbonGroupComboBox.DropDownWidth = 200;
		exportQualityRibbonGroupComboBox.FormattingEnabled = false;
		exportQualityRibbonGroupComboBox.ItemHeight = 15;
		exportQualityRibbonGroupComboBox.MaximumSize = new Size(200, 0);
		exportQualityRibbonGroupComboBox.MinimumSize = new Size(200, 0);
		exportQualityRibbonGroupComboBox.Text = "";
		exportQualityRibbonGroupComboBox.SelectedIndexChanged += exportProfileRibbonGroupComboBox_SelectedIndexChanged;
		exportViewRibbonGroup.AllowCollapsed = false;
		exportViewRibbonGroup.DialogBoxLauncher = false;
		exportViewRibbonGroup.Items.AddRange(new KryptonRibbonGroupContainer[] { exportVirewRibbonGroupLines });
		exportViewRibbonGroup.TextLine1 = "View";
		exportVirewRibbonGroupLines.Items.AddRange(new KryptonRibbonGroupItem[] { exportViewResultRibbonGroupButton, exportViewSplitscreenRibbonGroupButton });
		exportViewResultRibbonGroupButton.ButtonType = GroupButtonType.Check;
		exportViewResultRibbonGroupButton.ImageLarge = Resources.RenderEnabled16;
		exportViewResultRibbonGroupButton.ImageSmall = Resources.RenderEnabled16;
		exportViewResultRibbonGroupButton.TextLine1 = "View Result";
		exportViewResultRibbonGroupButton.ToolTipBody = "View the corrected video.";
		exportViewResultRibbonGroupButton.Click += splitscreenModeRibbonGroupButton_Click;
		exportViewSplitscreenRibbonGroupButton.ButtonType = GroupButtonType.Check;
		exportViewSplitscreenRibbonGroupButton.ImageLarge = Resources.SplitscreenHrz16;
		exportViewSplitscreenRibbonGroupButton.ImageSmall = Resources.SplitscreenHrz16;
		exportViewSplitscreenRibbonGroupButton.TextLine1 = "Compare View";
		exportViewSplitscreenRibbonGroupButton.ToolTipBody = "View side-by-side comparison of source and corrected video.";
		exportViewSplitscreenRibbonGroupButton.Click += splitscreenModeRibbonGroupButton_Click;
		kryptonPanel.Controls.Add(kryptonWorkspace);
		kryptonPanel.Dock = DockStyle.Fill;
		kryptonPanel.Location = new Point(0, 114);
		kryptonPanel.Name = "kryptonPanel";
		kryptonPanel.Size = new Size(1264, 626);
		kryptonPanel.TabIndex = 2;
		kryptonWorkspace.Dock = DockStyle.Fill;
		kryptonWorkspace.Location = new Point(0, 0);
		kryptonWorkspace.Name = "kryptonWorkspace";
		kryptonWorkspace.Root.Children.AddRange(new Component[] { kryptonWorkspaceSequence1 });
		kryptonWorkspace.Root.UniqueName = "F382D57F7513449C9CB7BF7D378A1556";
		kryptonWorkspace.Size = new Size(1264, 626);
		kryptonWorkspace.TabIndex = 3;
		kryptonWorkspace.TabStop = true;
		kryptonWorkspace.ActiveCellChanged += kryptonWorkspace_ActiveCellChanged;
		kryptonWorkspaceSequence1.Children.AddRange(new Component[] { kryptonWorkspaceCell1, kryptonWorkspaceCell2 });
		kryptonWorkspaceSequence1.UniqueName = "5B1D4A73ADDA403A42B770BE86DD4527";
		kryptonWorkspaceCell1.AllowPageDrag = true;
		kryptonWorkspaceCell1.AllowTabFocus = false;
		kryptonWorkspaceCell1.Button.CloseButtonDisplay = ButtonDisplay.Hide;
		kryptonWorkspaceCell1.Button.ContextButtonDisplay = ButtonDisplay.Hide;
		kryptonWorkspaceCell1.Name = "kryptonWorkspaceCell1";
		kryptonWorkspaceCell1.Pages.AddRange(new KryptonPage[] { viewerPage });
		kryptonWorkspaceCell1.SelectedIndex = 0;
		kryptonWorkspaceCell1.UniqueName = "BF74F3E83156427CE1885F2C677D8DC3";
		viewerPage.AutoHiddenSlideSize = new Size(200, 200);
		viewerPage.Controls.Add(viewerPanel);
		viewerPage.Flags = 65534;
		viewerPage.LastVisibleSet = true;
		viewerPage.MinimumSize = new Size(50, 50);
		viewerPage.Name = "viewerPage";
		viewerPage.Size = new Size(966, 600);
		viewerPage.Text = "Viewer";
		viewerPage.ToolTipTitle = "Page ToolTip";
		viewerPage.UniqueName = "8F08C8CFCED047C550A2EE851EBF9BF2";
		viewerPanel.Controls.Add(viewerTableLayoutPanel);
		viewerPanel.Dock = DockStyle.Fill;
		viewerPanel.Location = new Point(0, 0);
		viewerPanel.Name = "viewerPanel";
		viewerPanel.PanelBackStyle = PaletteBackStyle.GridBackgroundList;
		viewerPanel.Size = new Size(966, 600);
		viewerPanel.TabIndex = 0;
		viewerTableLayoutPanel.BackColor = Color.Transparent;
		viewerTableLayoutPanel.ColumnCount = 1;
		viewerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		viewerTableLayoutPanel.Controls.Add(videoFrameView, 0, 0);
		viewerTableLayoutPanel.Controls.Add(viewerTableLayoutPanel2, 0, 1);
		viewerTableLayoutPanel.Controls.Add(timeRuler, 0, 2);
		viewerTableLayoutPanel.Dock = DockStyle.Fill;
		viewerTableLayoutPanel.Location = new Point(0, 0);
		viewerTableLayoutPanel.Name = "viewerTableLayoutPanel";
		viewerTableLayoutPanel.RowCount = 4;
		viewerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		viewerTableLayoutPanel.RowStyles.Add(new RowStyle());
		viewerTableLayoutPanel.RowStyles.Add(new RowStyle());
		viewerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		viewerTableLayoutPanel.Size = new Size(966, 600);
		viewerTableLayoutPanel.TabIndex = 0;
		videoFrameView.BackgroundColor = Color.FromArgb(54, 54, 54);
		videoFrameView.BorderSize = 2;
		videoFrameView.CameraIntrinsic = CameraIntrinsic;
		videoFrameView.ControlBorderColor = Color.FromArgb(40, 40, 40);
		videoFrameView.Dock = DockStyle.Fill;
		videoFrameView.Location = new Point(3, 3);
		videoFrameView.MediaProperty = CaretMediaProperty;
		videoFrameView.MediaService = CaretMediaService;
		videoFrameView.Name = "videoFrameView";
		videoFrameView.Size = new Size(960, 474);
		videoFrameView.SplitscreenControl = SplitscreenControl;
		videoFrameView.TabIndex = 2;
		CaretMediaProperty.MediaBin = null;
		CaretMediaProperty.MediaCutInEnabled = false;
		CaretMediaProperty.MediaCutOutEnabled = false;
		CaretMediaProperty.MediaService = CaretMediaService;
		CaretMediaProperty.MediaRangeChanged += CaretMediaProperty_MediaRangeChanged;
		CaretMediaService.WaitingChanged += CaretMediaService_WaitingChanged;
		CaretMediaService.MediaChanged += CaretMediaService_MediaChanged;
		SplitscreenControl.ModeChanged += SplitscreenControl_ModeChanged;
		viewerTableLayoutPanel2.AutoSize = true;
		viewerTableLayoutPanel2.ColumnCount = 3;
		viewerTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
		viewerTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
		viewerTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
		viewerTableLayoutPanel2.Controls.Add(needleTimeCodeEdit, 0, 0);
		viewerTableLayoutPanel2.Controls.Add(playCtrlControl1, 1, 0);
		viewerTableLayoutPanel2.Dock = DockStyle.Fill;
		viewerTableLayoutPanel2.Location = new Point(3, 483);
		viewerTableLayoutPanel2.Name = "viewerTableLayoutPanel2";
		viewerTableLayoutPanel2.RowCount = 1;
		viewerTableLayoutPanel2.RowStyles.Add(new RowStyle());
		viewerTableLayoutPanel2.Size = new Size(960, 46);
		viewerTableLayoutPanel2.TabIndex = 3;
		needleTimeCodeEdit.AutoSize = true;
		needleTimeCodeEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		needleTimeCodeEdit.Font = new Font("Microsoft Sans Serif", 13f, FontStyle.Regular, GraphicsUnit.Point, 0);
		needleTimeCodeEdit.Location = new Point(3, 3);
		needleTimeCodeEdit.MediaProperty = CaretMediaProperty;
		needleTimeCodeEdit.MinimumSize = new Size(106, 23);
		needleTimeCodeEdit.Name = "needleTimeCodeEdit";
		needleTimeCodeEdit.Size = new Size(124, 32);
		needleTimeCodeEdit.TabIndex = 1;
		playCtrlControl1.AutoSize = true;
		playCtrlControl1.BackColor = Color.Transparent;
		playCtrlControl1.Dock = DockStyle.Top;
		playCtrlControl1.Location = new Point(400, 3);
		playCtrlControl1.MediaPlaybackService = PlaybackService;
		playCtrlControl1.MinimumSize = new Size(160, 40);
		playCtrlControl1.Name = "playCtrlControl1";
		playCtrlControl1.Size = new Size(160, 40);
		playCtrlControl1.TabIndex = 2;
		PlaybackService.MediaPropertyService = CaretMediaProperty;
		timeRuler.Dock = DockStyle.Top;
		timeRuler.Location = new Point(3, 535);
		timeRuler.MediaProperty = CaretMediaProperty;
		timeRuler.Name = "timeRuler";
		timeRuler.NeedleKnobOffset = new Point(0, 0);
		timeRuler.Size = new Size(960, 42);
		timeRuler.TabIndex = 0;
		kryptonWorkspaceCell2.AllowPageDrag = true;
		kryptonWorkspaceCell2.AllowTabFocus = false;
		kryptonWorkspaceCell2.Button.CloseButtonDisplay = ButtonDisplay.Hide;
		kryptonWorkspaceCell2.Button.ContextButtonDisplay = ButtonDisplay.Hide;
		kryptonWorkspaceCell2.Name = "kryptonWorkspaceCell2";
		kryptonWorkspaceCell2.Pages.AddRange(new KryptonPage[] { mediaBinPage, exportedMediaPage });
		kryptonWorkspaceCell2.SelectedIndex = 0;
		kryptonWorkspaceCell2.StarSize = "15*,30*";
		kryptonWorkspaceCell2.UniqueName = "9CB78A16DAA543191DA0822CD75CE089";
		mediaBinPage.AutoHiddenSlideSize = new Size(200, 200);
		mediaBinPage.Controls.Add(avClipListView);
		mediaBinPage.Flags = 65534;
		mediaBinPage.ImageSmall = Resources.ImportedMedias16;
		mediaBinPage.LastVisibleSet = true;
		mediaBinPage.MinimumSize = new Size(50, 50);
		mediaBinPage.Name = "mediaBinPage";
		mediaBinPage.Size = new Size(289, 600);
		mediaBinPage.Text = "Media Bin";
		mediaBinPage.ToolTipTitle = "Page ToolTip";
		mediaBinPage.UniqueName = "15C2F4CDC2CC4D29CEBC9C545657B027";
		avClipListView.ClipsService = ProjectClipsService;
		avClipListView.Dock = DockStyle.Fill;
		avClipListView.ExportService = null;
		avClipListView.Location = new Point(0, 0);
		avClipListView.MediaService = CaretMediaService;
		avClipListView.Name = "avClipListView";
		avClipListView.ReadOnly = false;
		avClipListView.SelectionMode = AVClipListViewControl.SelectionModeTypes.Checked;
		avClipListView.Size = new Size(289, 600);
		avClipListView.TabIndex = 0;
		ProjectClipsService.ProjectManager = ProjectManager;
		ProjectClipsService.CaretClipChanged += ProjectClipsService_CaretClipChanged;
		ProjectClipsService.ClipsChanged += ProjectClipsService_ClipsChanged;
		ProjectManager.CurrentProjectChanged += ProjectManager_CurrentProjectChanged;
		exportedMediaPage.AutoHiddenSlideSize = new Size(200, 200);
		exportedMediaPage.Controls.Add(exportedClipListView);
		exportedMediaPage.Flags = 65534;
		exportedMediaPage.ImageSmall = Resources.ExportedMedias16;
		exportedMediaPage.LastVisibleSet = true;
		exportedMediaPage.MinimumSize = new Size(50, 50);
		exportedMediaPage.Name = "exportedMediaPage";
		exportedMediaPage.Size = new Size(363, 382);
		exportedMediaPage.Text = "Exports";
		exportedMediaPage.ToolTipTitle = "Page ToolTip";
		exportedMediaPage.UniqueName = "F0CF8F9EDD814D78C8BC05E82C8A212D";
		exportedClipListView.ClipsService = null;
		exportedClipListView.Dock = DockStyle.Fill;
		exportedClipListView.ExportService = ExportClipsService;
		exportedClipListView.Location = new Point(0, 0);
		exportedClipListView.MediaService = null;
		exportedClipListView.Name = "exportedClipListView";
		exportedClipListView.Size = new Size(363, 382);
		exportedClipListView.TabIndex = 0;
		exportedClipListView.DoubleClick += exportedClipListView_DoubleClick;
		ExportClipsService.ProjectClips = ProjectClipsService;
		ExportClipsService.CreateExportClipItem += ExportClipsService_CreateExportClipItem;
		ExportClipsService.StartEnabledChanged += ExportClipsService_StartEnabledChanged;
		ExportClipsService.FinishedClipsChanged += ExportClipsService_FinishedClipsChanged;
		ExportClipsService.ClipsChanged += ExportClipsService_ClipsChanged;
		ExportClipsService.TargetPathModeChanged += ExportClipsService_TargetPathModeChanged;
		ExportClipsService.StopEnabledChanged += ExportClipsService_StopEnabledChanged;
		ExportClipsService.TargetDirectoryPathChanged += ExportClipsService_TargetDirectoryPathChanged;
		ExportClipsService.ProfileChanged += ExportClipsService_ProfileChanged;
		openMediaFileDialog.Filter = "Media|*.mov;*.mp4|All|*.*";
		openMediaFileDialog.Multiselect = true;
		kryptonPage3.AutoHiddenSlideSize = new Size(200, 200);
		kryptonPage3.Flags = 65534;
		kryptonPage3.LastVisibleSet = true;
		kryptonPage3.MinimumSize = new Size(50, 50);
		kryptonPage3.Name = "kryptonPage3";
		kryptonPage3.Size = new Size(100, 100);
		kryptonPage3.Text = "kryptonPage3";
		kryptonPage3.ToolTipTitle = "Page ToolTip";
		kryptonPage3.UniqueName = "875A94CEEC3C4AEC64B4FE4847CE3EB0";
		kryptonPage4.AutoHiddenSlideSize = new Size(200, 200);
		kryptonPage4.Flags = 65534;
		kryptonPage4.LastVisibleSet = true;
		kryptonPage4.MinimumSize = new Size(50, 50);
		kryptonPage4.Name = "kryptonPage4";
		kryptonPage4.Size = new Size(248, 124);
		kryptonPage4.Text = "kryptonPage4";
		kryptonPage4.ToolTipTitle = "Page ToolTip";
		kryptonPage4.UniqueName = "E671DAF340564C713FB9F9F6CC67FA86";
		openProjectFileDialog.Filter = "Project|*.xml|All|*.*";
		openProjectFileDialog.Title = "Open Project";
		saveProjectFileDialog.Filter = "Project|*.xml";
		saveProjectFileDialog.Title = "Save Project";
		unlockDelayTimer.Interval = 1000;
		unlockDelayTimer.Tick += unlockDelayTimer_Tick;
		updateCheck.DownloadPath = "https://updates.example/support/defishr-10-version.txt";
		updateCheck.HistoryPath = "https://updates.example/gb/history-defishr-10.html";
		updateCheck.Setup32bitPath = "https://updates.example/support/defishr/defishr-10-full32bit.exe";
		updateCheck.Setup64bitPath = "https://updates.example/support/defishr/defishr-10-full64bit.exe";
		updateCheck.DataChanged += updateCheck_DataChanged;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(1264, 762);
		Controls.Add(kryptonPanel);
		Controls.Add(ribbon);
		Controls.Add(statusStrip);
		Icon = (Icon)resources.GetObject("$this.Icon");
		Name = "FormUndistortApp";
		helpProvider.SetShowHelp(this, true);
		Text = "melveLia Undistort";
		Load += FormUndistortApp_Load;
		FormClosing += FormUndistortApp_FormClosing;
		statusStrip.ResumeLayout(false);
		statusStrip.PerformLayout();
		((ISupportInitialize)ribbon).EndInit();
		((ISupportInitialize)cameraIntrinsicPresetsBindingSource).EndInit();
		((ISupportInitialize)CameraIntrinsicPresets).EndInit();
		((ISupportInitialize)CameraIntrinsic).EndInit();
		((ISupportInitialize)kryptonPanel).EndInit();
		kryptonPanel.ResumeLayout(false);
		((ISupportInitialize)kryptonWorkspace).EndInit();
		kryptonWorkspace.ResumeLayout(false);
		((ISupportInitialize)kryptonWorkspaceCell1).EndInit();
		kryptonWorkspaceCell1.ResumeLayout(false);
		((ISupportInitialize)viewerPage).EndInit();
		viewerPage.ResumeLayout(false);
		((ISupportInitialize)viewerPanel).EndInit();
		viewerPanel.ResumeLayout(false);
		viewerTableLayoutPanel.ResumeLayout(false);
		viewerTableLayoutPanel.PerformLayout();
		((ISupportInitialize)videoFrameView).EndInit();
		((ISupportInitialize)CaretMediaProperty).EndInit();
		((ISupportInitialize)SplitscreenControl).EndInit();
		viewerTableLayoutPanel2.ResumeLayout(false);
		viewerTableLayoutPanel2.PerformLayout();
		((ISupportInitialize)needleTimeCodeEdit).EndInit();
		((ISupportInitialize)timeRuler).EndInit();
		((ISupportInitialize)kryptonWorkspaceCell2).EndInit();
		kryptonWorkspaceCell2.ResumeLayout(false);
		((ISupportInitialize)mediaBinPage).EndInit();
		mediaBinPage.ResumeLayout(false);
		((ISupportInitialize)avClipListView).EndInit();
		((ISupportInitialize)ProjectClipsService).EndInit();
		((ISupportInitialize)ProjectManager).EndInit();
		((ISupportInitialize)exportedMediaPage).EndInit();
		exportedMediaPage.ResumeLayout(false);
		((ISupportInitialize)exportedClipListView).EndInit();
		((ISupportInitialize)ExportClipsService).EndInit();
		((ISupportInitialize)kryptonPage3).EndInit();
		((ISupportInitialize)kryptonPage4).EndInit();
		((ISupportInitialize)MediaSingleton).EndInit();
		((ISupportInitialize)updateCheck).EndInit();
		((ISupportInitialize)CalibMediaService).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// Order matters here. InitializeComponent must run before any control is touched, Appname
	/// before ProjectName, and the preset list must be bound before the first project refresh reads
	/// the combo box.
	/// </summary>
	public FormUndistortApp()
	{
		// Held above zero for the whole constructor so the many "DisableNotifyCount == 0" handlers
		// ignore the change events that setup fires. It must come back to zero before OpenProject
		// below.
		DisableNotifyCount++;
		InitializeComponent();
		Appname = AboutForm.AssemblyProduct;
		// Appname is already set, so this first change makes the title the bare product name.
		ProjectName = "";
		// Replaces the designer's type-only data source with the live preset list, so the combo
		// box lists the real presets.
		cameraIntrinsicPresetsBindingSource.DataSource = CameraIntrinsicPresets.Intrinsics;
		// Sets the display member on the inner ComboBox to Text, which overrides the designer's
		// Intrinsics setting.
		cameraRibbonGroupComboBox.ComboBox.DisplayMember = "Text";
		// The default export folder is the user's documents folder. UpdateExportOptions later
		// copies this path into the directory box.
		ExportClipsService.TargetDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		// Autocomplete is set on the innermost WinForms ComboBox, so paths being typed are
		// suggested from the file system.
		exportDirectoryRibbonGroupComboBox.ComboBox.ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		exportDirectoryRibbonGroupComboBox.ComboBox.ComboBox.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
		// The directory box offers two ready choices, the documents folder and the desktop.
		exportDirectoryRibbonGroupComboBox.Items.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		exportDirectoryRibbonGroupComboBox.Items.Add(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
		// Each quality label is a level name followed by a hint in parentheses. Only the item's
		// position is read back, never its text.
		exportQualityRibbonGroupComboBox.Items.Add(Localize.Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 + "    (" + Localize.Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 + ")");
		exportQualityRibbonGroupComboBox.Items.Add(Localize.Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 + "    (" + Localize.Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD + ")");
		exportQualityRibbonGroupComboBox.Items.Add(Localize.Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD + "    (" + Localize.Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 + ", " + Localize.Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 + ")");
		// This folder-picker button is added in code, not in the designer. Clicking it opens the
		// folder browser at the current target path.
		ButtonSpecAny chooseFolderButtonSpecAny = new ButtonSpecAny();
		chooseFolderButtonSpecAny.Type = PaletteButtonSpecStyle.ArrowDown;
		chooseFolderButtonSpecAny.Image = Resources.OpenFolder14;
		exportDirectoryRibbonGroupComboBox.ButtonSpecs.Add(chooseFolderButtonSpecAny);
		chooseFolderButtonSpecAny.Click += ChooseFolderButtonSpecAny_Click;
		// Kept in a field so that PerformCheckUpdate can later fill in its text and menu and make
		// it visible.
		mUpdateAvailableButtonSpecAny = new ButtonSpecAny();
		mUpdateAvailableButtonSpecAny.Style = PaletteButtonStyle.Form;
		mUpdateAvailableButtonSpecAny.Image = Resources.Update16;
		mUpdateAvailableButtonSpecAny.Visible = false;
		ribbon.ButtonSpecs.Add(mUpdateAvailableButtonSpecAny);
		// Localized texts replace the designer's English ones. The Export context title and the
		// Export tab share one string.
		exportRibbonContext.ContextTitle = Localize.Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366;
		startRibbonTab.Text = Localize.Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B;
		mediaRibbonGroup.TextLine1 = Localize.Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
		openMediaRibbonGroupButton.TextLine1 = Localize.Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 + "...";
		openMediaRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B;
		clearMediaBinRibbonGroupButton.TextLine1 = Localize.Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA;
		clearMediaBinRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C;
		openProjectRibbonGroupButton.TextLine1 = Localize.Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B;
		openProjectRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4;
		saveProjectRibbonGroupButton.TextLine1 = Localize.Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC;
		saveProjectRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9;
		cameraRibbonGroup.TextLine1 = Localize.Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494;
		editCameraRibbonGroupButton.TextLine1 = Localize.Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 + "...";
		editCameraRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259;
		lunchAnalysisToolRibbonGroupButton.TextLine1 = Localize.Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 + "...";
		lunchAnalysisToolRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C;
		viewRibbonGroup.TextLine1 = Localize.Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786;
		splitscreenOnlyTargetRibbonGroupButton.TextLine1 = Localize.Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
		splitscreenOnlyTargetRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8;
		splitscreenLeftToRightRibbonGroupButton.TextLine1 = Localize.Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239;
		splitscreenLeftToRightRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3;
		splitscreenOnlySourceRibbonGroupButton.TextLine1 = Localize.Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153;
		splitscreenOnlySourceRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0;
		camAdjustRibbonGroup.TextLine1 = Localize.Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED;
		exportRibbonTab.Text = Localize.Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366;
		exportControlRibbonGroup.TextLine1 = Localize.Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11;
		startExportRibbonGroupButton.TextLine1 = Localize.Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF;
		startExportRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6;
		stopExportRibbonGroupButton.TextLine1 = Localize.Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5;
		stopExportRibbonGroupButton.ToolTipBody = Localize.Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D;
		exportSettingsRibbonGroup.TextLine1 = Localize.Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914;
		exportDirectoryRibbonGroupCheckBox.TextLine1 = Localize.Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E;
		exportQualityRibbonGroupLabel.TextLine1 = Localize.Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 + ":";
		exportViewRibbonGroup.TextLine1 = Localize.Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786;
		exportViewResultRibbonGroupButton.TextLine1 = Localize.Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
		exportViewResultRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8;
		exportViewSplitscreenRibbonGroupButton.TextLine1 = Localize.Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239;
		exportViewSplitscreenRibbonGroupButton.ToolTipBody = Localize.Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3;
		mediaBinPage.Text = Localize.Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
		exportedMediaPage.Text = Localize.Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E;
		rotateLeftViewRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C;
		rotateRightViewRibbonGroupButton.ToolTipBody = Localize.Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD;
		openProjectFileDialog.Title = Localize.Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD;
		saveProjectFileDialog.Title = Localize.Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A;
		saveProjectFileDialog.Filter = Localize.Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 + "|*.xml";
		openProjectFileDialog.Filter = Localize.Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 + "|*.xml|" + Localize.Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 + "|*.*";
		// The media filter pattern comes from MedullaMedia rather than the designer's fixed list
		// of two extensions.
		openMediaFileDialog.Filter = Localize.Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 + "|" + MedullaMedia.MediaSuffixPattern + "|" + Localize.Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 + "|*.*";
		// Drops to zero before OpenProject so that ProjectManager_CurrentProjectChanged is the
		// first fully notified refresh. That refresh also fills in the splitscreen button Tags.
		DisableNotifyCount--;
		// Starting with an empty Project raises CurrentProjectChanged, which sets every button
		// Tag, enable state and export option. splitscreenModeRibbonGroupButton_Click casts Tag,
		// so those Tags must be set before any click.
		ProjectManager.OpenProject(new Project());
		// Selected last, so the Start tab is the active one after the project refresh.
		ribbon.SelectedTab = startRibbonTab;
	}

	/// <summary>
	/// The using declaration disposes the About dialog when the handler returns.
	/// </summary>
	private void aboutButtonSpecAny_Click(object sender, EventArgs e)
	{
		using AboutForm aboutForm = new AboutForm();
		aboutForm.ShowDialog();
	}

	/// <summary>
	/// Assigning the current value again does nothing, so the title is rewritten only when the name
	/// changes.
	/// </summary>
	private string ProjectName
	{
		get
		{
			return mProjectName;
		}
		set
		{
			if (mProjectName != value)
			{
				mProjectName = value;
				// A null or empty name shows only the application name; otherwise the title
				// becomes "App -- name".
				if (string.IsNullOrEmpty(mProjectName))
				{
					base.Text = Appname;
				}
				else
				{
					base.Text = Appname + " -- " + mProjectName;
				}
			}
		}
	}

	/// <summary>
	/// Builds the help path for one culture folder and returns it only if the file exists,
	/// otherwise null. Mode 1 gives exe-folder\loc\file, and any other mode gives
	/// exe-folder\Resources\loc\file. For example, loc "de" with mode 0 gives the executable's
	/// folder plus Resources\de and the fixed file name.
	/// </summary>
	private string GetHelpFileViaLoc(string loc, int mode)
	{
		string fileName = "Defishr.chm";
		// The base folder is that of AboutForm.MainAssembly, not the current working directory.
		string path = Path.GetDirectoryName(AboutForm.MainAssembly.Location);
		switch (mode)
		{
		case 1:
			path = Path.Combine(path, loc);
			path = Path.Combine(path, fileName);
			break;
		default:
			path = Path.Combine(path, "Resources");
			path = Path.Combine(path, loc);
			path = Path.Combine(path, fileName);
			break;
		}
		if (File.Exists(path))
		{
			return path;
		}
		return null;
	}

	/// <summary>
	/// Looks for the help file under the full UI culture (for example "de-DE"), then its parent
	/// ("de"), then "en". The result is null when none of these exists.
	/// </summary>
	private string GetHelpFile(int mode)
	{
		string helpFile = null;
		if (string.IsNullOrEmpty(helpFile))
		{
			helpFile = GetHelpFileViaLoc(Thread.CurrentThread.CurrentUICulture.Name, mode);
		}
		if (string.IsNullOrEmpty(helpFile))
		{
			// The parent of a neutral culture such as "de" is the invariant culture, whose Name is
			// empty. Path.Combine with an empty part leaves the path unchanged, so this step then
			// looks for the file directly in the base folder.
			helpFile = GetHelpFileViaLoc(Thread.CurrentThread.CurrentUICulture.Parent.Name, mode);
		}
		if (string.IsNullOrEmpty(helpFile))
		{
			helpFile = GetHelpFileViaLoc("en", mode);
		}
		return helpFile;
	}

	/// <summary>
	/// Called once from the Load handler. The path it finds is stored on helpProvider and read back
	/// by ShowHelp.
	/// </summary>
	private void DetectHelpFile()
	{
		string helpFile = null;
		if (string.IsNullOrEmpty(helpFile))
		{
			// Mode 0 looks under the "Resources" subfolder first; mode 1 then looks for the
			// culture folder directly beside the executable.
			helpFile = GetHelpFile(0);
		}
		if (string.IsNullOrEmpty(helpFile))
		{
			helpFile = GetHelpFile(1);
		}
		// Can be null when no help file is found; ShowHelp then passes that null on to
		// Help.ShowHelp.
		helpProvider.HelpNamespace = helpFile;
	}

	/// <summary>
	/// The help button passes 0, so it opens the help file's default page.
	/// </summary>
	private void ShowHelp(int id)
	{
		// An id of 0 opens the help file itself; any other id opens that topic id.
		if (id == 0)
		{
			Help.ShowHelp(this, helpProvider.HelpNamespace);
		}
		else
		{
			Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.TopicId, id.ToString());
		}
	}

	public void OpenMediaFiles(string[] fileNames)
	{
		// Image sequences can collapse to fewer names. If nothing is left, the bin and the
		// playhead stay unchanged.
		fileNames = MediaServiceComponent.ConvertImageSequenceFileNames(fileNames, true);
		if (fileNames.Length != 0)
		{
			// The playhead is reset to 0 before adding clips, so a new caret clip does not start
			// at the old position.
			CaretMediaProperty.MediaTime = 0.0;
			ProjectClipsService.NewClips(fileNames, true, false);
		}
	}

	/// <summary>
	/// The current Project object stays in place; only its clip list is emptied.
	/// </summary>
	public void ClearMediaBin()
	{
		// Clearing the name resets the title to the bare application name.
		ProjectName = "";
		ProjectClipsService.Clips.Clear();
	}

	/// <summary>
	/// Called on clip changes, range changes, export list changes and project changes. The files
	/// label is always rewritten, but the two media labels are filled only when the caret clip has
	/// stream info.
	/// </summary>
	private void UpdateStatusBar()
	{
		AVClip caretClip = ProjectClipsService.CaretClip;
		// For example, 3 clips in the bin with 2 queued for export shows "3 files   2 selected".
		filesStatusLabel.Text = string.Format("{0} " + Localize.Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 + "   {1} " + Localize.Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4, ProjectClipsService.Clips.Count, ExportClipsService.Clips.Count);
		if (caretClip == null || caretClip.VideoStreamInf == null)
		{
			mediaSizeStatusLabel.Text = "";
			mediaRangeStatusLabel.Text = "";
			return;
		}
		// For example, a 1920×1080 progressive 29.97 fps clip shows "1920x1080p   29.97fps …",
		// with pixel aspect and duration to two decimals.
		mediaSizeStatusLabel.Text = string.Format("{0}x{1}{2}   {3:0.00}" + Localize.Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 + "   {4:0.00}" + Localize.Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A + "   {5:0.00}" + Localize.Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13, caretClip.VideoStreamInf.Size.Width, caretClip.VideoStreamInf.Size.Height, caretClip.VideoStreamInf.Interlaced ? "i" : "p", caretClip.VideoStreamInf.FrameRate.Rate, caretClip.VideoStreamInf.PixelAspectRatio.Rate, caretClip.VideoStreamInf.Duration.Time);
		// Cut in and cut out are shown as SMPTE time codes, and the duration is cut out minus cut
		// in, in seconds. For example, cuts at 2.0 s and 12.5 s show a duration of 10.50.
		mediaRangeStatusLabel.Text = string.Format(Localize.Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E + ": {0} " + Localize.Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 + " {1}   " + Localize.Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 + ": {2:0.00}" + Localize.Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13, MedullaMedia.SmpteTimeCodeTextFrom(caretClip.CutInTimeCode), MedullaMedia.SmpteTimeCodeTextFrom(caretClip.CutOutTimeCode), caretClip.CutOutTimeCode.Time - caretClip.CutInTimeCode.Time);
	}

	/// <summary>
	/// Opens the caret clip in the viewer and seeds its cut points. If the open fails, the clip's
	/// stream info and the viewer's cut points are left as they were, but the page still shows the
	/// file name.
	/// </summary>
	private void ActivateCaretMedia()
	{
		AVClip caretClip = ProjectClipsService.CaretClip;
		string pageText = " ";
		try
		{
			// Held above zero so that writing the clip's cut points into CaretMediaProperty does
			// not come back through UpdateCaretMedia and overwrite the clip. The finally block
			// always restores the count, even if opening throws.
			DisableNotifyCount++;
			if (caretClip == null)
			{
				// With no caret clip the viewer media is closed, so the next
				// UpdateControlEnableState disables the viewer and camera controls.
				CaretMediaService.Close();
			}
			else
			{
				pageText = Path.GetFileName(caretClip.FileName);
				if (CaretMediaService.OpenFromPath(caretClip.FileName))
				{
					// Stream info is copied onto the clip. This is what UpdateStatusBar and
					// UpdateCaretMedia check before using the clip's media data.
					caretClip.VideoStreamInf = CaretMediaService.Media.VideoStreamInf;
					// A clip that has never been opened has disabled cut points. The defaults span
					// the whole stream, from frame 0 to its full duration.
					if (caretClip.CutInTimeCode == TimeCode.Disabled)
					{
						caretClip.CutInTimeCode = TimeCode.FromRoundSeconds(0.0, caretClip.VideoStreamInf.FrameRate.Den, caretClip.VideoStreamInf.FrameRate.Num);
					}
					if (caretClip.CutOutTimeCode == TimeCode.Disabled)
					{
						caretClip.CutOutTimeCode = caretClip.VideoStreamInf.Duration;
					}
					CaretMediaProperty.MediaCutInTimeCode = caretClip.CutInTimeCode;
					CaretMediaProperty.MediaCutOutTimeCode = caretClip.CutOutTimeCode;
				}
			}
		}
		finally
		{
			DisableNotifyCount--;
		}
		// When there is no caret clip, the page gets a single space rather than an empty title.
		viewerPage.Text = pageText;
	}

	private void UpdateCaretMedia()
	{
		// Writes edits made in the viewer back to the caret clip, but only when they come from the
		// user rather than from ActivateCaretMedia loading them.
		if (DisableNotifyCount == 0)
		{
			// Only the caret clip is written; other clips in the bin keep the cut points they
			// already have.
			AVClip caretClip = ProjectClipsService.CaretClip;
			// Clips whose media never opened have no VideoStreamInf, and their cut points are left
			// untouched.
			if (caretClip != null && caretClip.VideoStreamInf != null)
			{
				caretClip.CutInTimeCode = CaretMediaProperty.MediaCutInTimeCode;
				caretClip.CutOutTimeCode = CaretMediaProperty.MediaCutOutTimeCode;
			}
		}
	}

	private void UpdateSplitscreenButtonState()
	{
		// The Checked changes below must not feed back into the mode selection, so notifications
		// are held off while the buttons are synced.
		DisableNotifyCount++;
		// The Tags are rewritten on every call. splitscreenModeRibbonGroupButton_Click reads the
		// mode straight from Tag, so each button must carry the mode it stands for.
		splitscreenOnlySourceRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.OnlySource;
		splitscreenOnlyTargetRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.OnlyTarget;
		splitscreenLeftToRightRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.LeftToRight;
		exportViewResultRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.OnlyTarget;
		exportViewSplitscreenRibbonGroupButton.Tag = SplitscreenControlComponent.SplitscreenMode.LeftToRight;
		// Any mode other than OnlySource or LeftToRight shows as "View Result". The export tab has
		// no source button, so in OnlySource neither of its buttons is checked.
		switch (SplitscreenControl.SelectedMode)
		{
		default:
			splitscreenOnlySourceRibbonGroupButton.Checked = false;
			splitscreenOnlyTargetRibbonGroupButton.Checked = true;
			splitscreenLeftToRightRibbonGroupButton.Checked = false;
			exportViewResultRibbonGroupButton.Checked = true;
			exportViewSplitscreenRibbonGroupButton.Checked = false;
			break;
		case SplitscreenControlComponent.SplitscreenMode.OnlySource:
			splitscreenOnlySourceRibbonGroupButton.Checked = true;
			splitscreenOnlyTargetRibbonGroupButton.Checked = false;
			splitscreenLeftToRightRibbonGroupButton.Checked = false;
			exportViewResultRibbonGroupButton.Checked = false;
			exportViewSplitscreenRibbonGroupButton.Checked = false;
			break;
		case SplitscreenControlComponent.SplitscreenMode.LeftToRight:
			splitscreenOnlySourceRibbonGroupButton.Checked = false;
			splitscreenOnlyTargetRibbonGroupButton.Checked = false;
			splitscreenLeftToRightRibbonGroupButton.Checked = true;
			exportViewResultRibbonGroupButton.Checked = false;
			exportViewSplitscreenRibbonGroupButton.Checked = true;
			break;
		}
		DisableNotifyCount--;
	}

	/// <summary>
	/// Called on caret clip changes and on project refresh, so the enable state follows both the
	/// open media and the bin's clip count.
	/// </summary>
	private void UpdateControlEnableState()
	{
		// The viewer and camera controls need open media. Clear and save need at least one clip in
		// the bin.
		bool enabled = CaretMediaService.Media != null;
		timeRuler.Enabled = enabled;
		needleTimeCodeEdit.Enabled = enabled;
		// The export buttons follow the service's own flags, not the media state.
		startExportRibbonGroupButton.Enabled = ExportClipsService.StartEnabled;
		stopExportRibbonGroupButton.Enabled = ExportClipsService.StopEnabled;
		cameraRibbonGroupComboBox.Enabled = enabled;
		ribbonCameraSettingsControl.Enabled = enabled;
		clearMediaBinRibbonGroupButton.Enabled = ProjectClipsService.Clips.Count > 0;
		saveProjectRibbonGroupButton.Enabled = ProjectClipsService.Clips.Count > 0;
		splitscreenOnlySourceRibbonGroupButton.Enabled = enabled;
		splitscreenOnlyTargetRibbonGroupButton.Enabled = enabled;
		splitscreenLeftToRightRibbonGroupButton.Enabled = enabled;
		rotateLeftViewRibbonGroupButton.Enabled = enabled;
		rotateRightViewRibbonGroupButton.Enabled = enabled;
	}

	/// <summary>
	/// A narrow refresh for the export start and stop events that touches only these two buttons.
	/// </summary>
	private void UpdateExportControlEnableState()
	{
		startExportRibbonGroupButton.Enabled = ExportClipsService.StartEnabled;
		stopExportRibbonGroupButton.Enabled = ExportClipsService.StopEnabled;
	}

	/// <summary>
	/// Copies every export setting from the service into the ribbon. Setting Checked and
	/// SelectedIndex here can raise their change handlers, which write back into the service unless
	/// DisableNotifyCount is above zero.
	/// </summary>
	private void UpdateExportOptions()
	{
		exportDirectoryRibbonGroupCheckBox.Checked = ExportClipsService.TargetPathMode == ExportClipsComponent.TargetPathModeType.TargetDirectory;
		// The folder box can be edited only in target-directory mode; in source-directory mode it
		// is greyed out.
		exportDirectoryRibbonGroupComboBox.Enabled = exportDirectoryRibbonGroupCheckBox.Checked;
		exportDirectoryRibbonGroupComboBox.Text = ExportClipsService.TargetDirectoryPath;
		// This index mapping must match the order of the items added in the constructor (High,
		// Medium, Low) and the reverse mapping in
		// exportProfileRibbonGroupComboBox_SelectedIndexChanged. Any unknown profile shows as
		// Medium.
		switch (ExportClipsService.Profile)
		{
		case MediaTranscodeProfile.Low:
			exportQualityRibbonGroupComboBox.SelectedIndex = 2;
			break;
		case MediaTranscodeProfile.High:
			exportQualityRibbonGroupComboBox.SelectedIndex = 0;
			break;
		default:
			exportQualityRibbonGroupComboBox.SelectedIndex = 1;
			break;
		}
	}

	/// <summary>
	/// Hidden while no finished export exists. The page is selected and focused only when it first
	/// becomes visible, so later finishes do not take focus from the media bin.
	/// </summary>
	private void UpdateExportMediaPageStatus(bool activate)
	{
		if (ExportClipsService.FinishedClips == null || ExportClipsService.FinishedClips.Count == 0)
		{
			exportedMediaPage.Visible = false;
			return;
		}
		// The earlier visibility is saved before forcing the page visible, so the method can tell
		// whether this call is the one that first reveals it.
		bool visible = exportedMediaPage.Visible;
		exportedMediaPage.Visible = true;
		if (activate && !visible)
		{
			// Selection is guarded because the user may have dragged the page into another cell.
			if (kryptonWorkspaceCell2.Pages.Contains(exportedMediaPage))
			{
				kryptonWorkspaceCell2.SelectedPage = exportedMediaPage;
			}
			exportedMediaPage.Focus();
		}
	}

	/// <summary>
	/// Runs the export flow in order: check the media singleton, refresh the licence state, require
	/// a transcoder, warn in tryout mode, then show the modal export dialog bound to
	/// ExportClipsService.
	/// </summary>
	private void PerformExport()
	{
		string caption = Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
		string tryoutMessage = Localize.Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC;
		string codecsMessage = Localize.Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC;
		if (MediaSingletonComponent.Singleton == null)
		{
			// Export depends on the shared media singleton, so this stops early with a clear
			// message instead of failing deeper inside.
			throw new NullReferenceException("MediaSingletonComponent.Singleton");
		}
		// The licence state is read again on every export, so an unlock made during the session
		// takes effect without a restart.
		ExportClipsService.TryoutMode = !CalibPA.CheckLiz();
		// Without a transcoder, nothing is exported; the codec install is offered instead.
		if (!MedullaMedia.HasInstalledMediaTranscoder())
		{
			MessageBox.Show(codecsMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			MediaSingletonComponent.Singleton.PerformInstallRecommendedCodecs();
			return;
		}
		if (ExportClipsService.TryoutMode)
		{
			MessageBox.Show(tryoutMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		using FormExport formExport = new FormExport();
		// Whatever text the directory box holds at this moment becomes the target, including typed
		// text that has not been committed.
		ExportClipsService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
		formExport.ExportClipsService = ExportClipsService;
		// In tryout mode the notice is shown both before and after a completed export.
		if (formExport.ShowDialog() == DialogResult.OK && ExportClipsService.TryoutMode)
		{
			MessageBox.Show(tryoutMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	/// <summary>
	/// The dialog works directly on the shared preset and intrinsic components, so its edits take
	/// effect through their change events and not through a return value.
	/// </summary>
	private void PerformEditIntrinsicPreset()
	{
		using FormEditIntrinsicPreset formEditIntrinsicPreset = new FormEditIntrinsicPreset();
		formEditIntrinsicPreset.IntrinsicPresetService = CameraIntrinsicPresets;
		formEditIntrinsicPreset.IntrinsicService = CameraIntrinsic;
		formEditIntrinsicPreset.ShowDialog();
	}

	/// <summary>
	/// Hands the exported file's name to Process.Start. The wait cursor lasts only while that call
	/// runs, and any failure is shown in an error box instead of being thrown.
	/// </summary>
	private void OpenMediaplayer(string fileName)
	{
		try
		{
			using (new WaitCursorSpan())
			{
				Process.Start(fileName);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Follows the same pattern as OpenMediaplayer, for the calibrator program named by
	/// AnalyserToolPath.
	/// </summary>
	private void LunchTool(string fileName)
	{
		try
		{
			using (new WaitCursorSpan())
			{
				Process.Start(fileName);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void OpenProject(string fileName)
	{
		try
		{
			// The order matters. The project is made current first, then clip data is rebuilt,
			// then the preset is selected by name. The stored intrinsics are assigned last, so
			// they override any values the preset selection applied. On any failure the error is
			// shown and the project name is kept.
			Project project = Project.LoadFromFile(fileName);
			ProjectManager.OpenProject(project);
			ProjectClipsService.PostDeserialization();
			CameraIntrinsicPresets.SelectPresetByName(project.Intrinsic.Text);
			CameraIntrinsic.Camera = project.Intrinsic;
			ProjectName = Path.GetFileNameWithoutExtension(fileName);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void SaveProject(string fileName)
	{
		try
		{
			// The cast requires CurrentProject to be a Project. Anything else throws, and the
			// catch below reports it.
			Project project = (Project)ProjectManager.CurrentProject;
			// The current camera and the clip state are put into the project before writing, so
			// the XML reflects what is on screen.
			project.Intrinsic = CameraIntrinsic.Camera;
			ProjectClipsService.PreSerialization();
			project.SaveXmlFile(fileName);
			// Set only after a successful write, so the window title names a file that really
			// exists.
			ProjectName = Path.GetFileNameWithoutExtension(fileName);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void Expire()
	{
	}

	/// <summary>
	/// Runs on every update-check data change. It does nothing until data with version text has
	/// arrived.
	/// </summary>
	private void PerformCheckUpdate()
	{
		if (updateCheck.Data != null && !string.IsNullOrEmpty(updateCheck.Data.VersionText))
		{
			Version version = Assembly.GetEntryAssembly().GetName().Version;
			Medulla.VerboseEvent("Update Check current:" + version.ToString() + "  new:" + updateCheck.Data.Version);
			// The button appears only for a strictly newer version than the running entry
			// assembly, and only once data with version text has arrived.
			if (updateCheck.Data.Version > version)
			{
				mUpdateAvailableButtonSpecAny.Text = Localize.Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 + " " + updateCheck.Data.Version;
				ToolStripMenuItem historyItem = new ToolStripMenuItem(Localize.Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F);
				ToolStripMenuItem setupItem = new ToolStripMenuItem(Localize.Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07);
				historyItem.Image = Resources.information16;
				setupItem.Image = Resources.Setup16;
				historyItem.Click += UpdateCheck_HistoryItem_Click;
				setupItem.Click += UpdateCheck_SetupItem_Click;
				// Each time a newer version is seen, a fresh menu is built and registered with the
				// container for disposal. The installer item comes first and the history item
				// second.
				mUpdateAvailableButtonSpecAny.ContextMenuStrip = new ContextMenuStrip(components);
				mUpdateAvailableButtonSpecAny.ContextMenuStrip.ShowCheckMargin = false;
				mUpdateAvailableButtonSpecAny.ContextMenuStrip.Items.Add(setupItem);
				mUpdateAvailableButtonSpecAny.ContextMenuStrip.Items.Add(historyItem);
				mUpdateAvailableButtonSpecAny.Visible = true;
			}
		}
	}

	private void UpdatePa()
	{
		// Before the first unlock check has finished, or after closing has begun, nothing is
		// queried.
		if (PaInitialied)
		{
			switch (CalibMediaService.AsyncUpdatePa())
			{
			// A result of 1 re-arms the unlock timer with a 5 s delay, so the unlock dialog
			// appears later. 0 and −1 do nothing.
			case 1:
				unlockDelayTimer.Interval = 5000;
				unlockDelayTimer.Start();
				break;
			case -1:
			case 0:
				break;
			}
		}
	}

	/// <summary>
	/// Restores the saved window bounds. It is called from Load after the combo box widths are
	/// fixed.
	/// </summary>
	private void LoadAppSettings()
	{
		ApplicationWindowLayout.AutoLoadMainFormBounds(this);
	}

	/// <summary>
	/// Saves the window bounds during FormClosing, after playback has been stopped.
	/// </summary>
	private void SaveAppSettings()
	{
		ApplicationWindowLayout.AutoSaveMainFormBounds(this);
	}

	private void SetComboboxLayout(KryptonRibbonGroupComboBox ctrl, int minWidth, int dropDownWidth)
	{
		// The designer sizes assume a font width of 6. Widths are scaled by the form's actual
		// AutoScaleDimensions; for example, a width of 7.5 gives 1.25, so a 270 minimum becomes
		// 337 and a 300 drop-down becomes 375.
		float scale = base.AutoScaleDimensions.Width / 6f;
		ctrl.DropDownWidth = (int)(scale * (float)dropDownWidth);
		ctrl.MinimumSize = new Size((int)(scale * (float)minWidth), 0);
		// The inner ComboBox width is set directly, and MaximumSize is pinned to the minimum, so
		// the ribbon cannot stretch or shrink the box.
		ctrl.ComboBox.Width = ctrl.MinimumSize.Width;
		ctrl.MaximumSize = ctrl.MinimumSize;
	}

	/// <summary>
	/// Applies fixed widths, in font-width units, to three ribbon combo boxes as minimum/drop-down
	/// pairs: camera 270/300, quality 210/350 and directory 250/300. At the designer font width of
	/// 6, these are pixel values.
	/// </summary>
	private void LayoutWorkaround()
	{
		ribbonCameraSettingsControl.FixAutoSizeWorkaround();
		SetComboboxLayout(cameraRibbonGroupComboBox, 270, 300);
		SetComboboxLayout(exportQualityRibbonGroupComboBox, 210, 350);
		SetComboboxLayout(exportDirectoryRibbonGroupComboBox, 250, 300);
	}

	private void UpdateCheck_SetupItem_Click(object sender, EventArgs e)
	{
		// The installer is chosen by the operating system's bitness, not by this process's
		// bitness.
		if (pEnvironment.Is64BitOperatingSystem)
		{
			updateCheck.OpenSetup64bit();
		}
		else
		{
			updateCheck.OpenSetup32bit();
		}
	}

	private void UpdateCheck_HistoryItem_Click(object sender, EventArgs e)
	{
		updateCheck.OpenHistory();
	}

	private void FormUndistortApp_Load(object sender, EventArgs e)
	{
		// Any exception here is only written to the verbose log, and the steps after the failing
		// one are skipped for this session.
		try
		{
			if (!base.DesignMode)
			{
				LayoutWorkaround();
				LoadAppSettings();
				DetectHelpFile();
				Expire();
				// Without a licence, the unlock dialog is delayed by the timer (1 s from the
				// designer) so the main window can show first. With a licence, the asynchronous
				// update starts at once.
				if (!CalibPA.CheckLiz())
				{
					unlockDelayTimer.Start();
				}
				else
				{
					PaInitialied = true;
					UpdatePa();
				}
				// The playback details panel is shown only when verbose mode is on.
				videoFrameView.FrameViewControl.PlayDetailsViewVisible = Medulla.Verbose;
				// Holding Ctrl at startup skips loading the saved camera presets.
				if ((ModifierKeys & Keys.Control) != Keys.None)
				{
					videoFrameView.DisplayExtraText(Localize.Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE);
				}
				else
				{
					CameraIntrinsicPresets.LoadPersistent();
					videoFrameView.DisplayExtraText(Localize.Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37);
				}
				// Update checks start last, after layout, help, licence handling and presets are
				// in place.
				updateCheck.Enabled = true;
			}
		}
		catch (Exception ex)
		{
			Medulla.VerboseWriteLine(ex.Message + "\n" + ex.StackTrace);
		}
	}

	private void FormUndistortApp_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Cleared first, so no licence update runs while the form shuts down.
		PaInitialied = false;
		if (!base.DesignMode)
		{
			PlaybackService.Stop();
			SaveAppSettings();
		}
	}

	private void openMediaRibbonGroupButton_Click(object sender, EventArgs e)
	{
		if (openMediaFileDialog.ShowDialog() == DialogResult.OK)
		{
			OpenMediaFiles(openMediaFileDialog.FileNames);
		}
	}

	private void clearMediaBinRibbonGroupButton_Click(object sender, EventArgs e)
	{
		ClearMediaBin();
	}

	private void kryptonWorkspace_ActiveCellChanged(object sender, ActiveCellChangedEventArgs e)
	{
		if (e.NewCell != null)
		{
			// Any new cell, including one created by dragging a page, gets the same hidden close
			// and context buttons as the designer cells.
			e.NewCell.Button.CloseButtonDisplay = ButtonDisplay.Hide;
			e.NewCell.Button.ContextButtonDisplay = ButtonDisplay.Hide;
		}
	}

	/// <summary>
	/// Only the status bar needs refreshing here, because a change of caret clip has its own event.
	/// </summary>
	private void ProjectClipsService_ClipsChanged(object sender, EventArgs e)
	{
		UpdateStatusBar();
	}

	/// <summary>
	/// The clip is opened first, so that Media and VideoStreamInf are current before the enable
	/// state and the status bar read them.
	/// </summary>
	private void ProjectClipsService_CaretClipChanged(object sender, EventArgs e)
	{
		ActivateCaretMedia();
		UpdateControlEnableState();
		UpdateStatusBar();
	}

	/// <summary>
	/// Range edits from the ruler or the time-code box go into the clip before the status bar reads
	/// its cut points.
	/// </summary>
	private void CaretMediaProperty_MediaRangeChanged(object sender, EventArgs e)
	{
		UpdateCaretMedia();
		UpdateStatusBar();
	}

	private void cameraRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			// The combo box index is used as the preset index, because the binding source lists
			// the presets' own Intrinsics collection in the same order.
			CameraIntrinsicPresets.SelectedIndex = cameraRibbonGroupComboBox.SelectedIndex;
			// Choosing the first preset while in result view switches to source view. Choosing any
			// other preset while in source view switches back to result view. The compare view is
			// left alone in both cases.
			if (CameraIntrinsicPresets.SelectedIndex == 0)
			{
				if (SplitscreenControl.SelectedMode == SplitscreenControlComponent.SplitscreenMode.OnlyTarget)
				{
					SplitscreenControl.SelectedMode = SplitscreenControlComponent.SplitscreenMode.OnlySource;
				}
			}
			else if (SplitscreenControl.SelectedMode == SplitscreenControlComponent.SplitscreenMode.OnlySource && cameraRibbonGroupComboBox.SelectedIndex > 0)
			{
				SplitscreenControl.SelectedMode = SplitscreenControlComponent.SplitscreenMode.OnlyTarget;
			}
		}
	}

	private void CameraIntrinsicPresets_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			videoFrameView.Invalidate();
			// Keeps the combo box in step when the preset changes elsewhere, for example from the
			// edit dialog.
			cameraRibbonGroupComboBox.SelectedIndex = CameraIntrinsicPresets.SelectedIndex;
		}
	}

	private void CameraIntrinsicPresets_Modified(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			// Refreshes the combo box items after a preset is renamed or edited.
			cameraIntrinsicPresetsBindingSource.ResetBindings(metadataChanged: false);
		}
	}

	/// <summary>
	/// Shared by all five view buttons. The click does not set Checked directly; the ModeChanged
	/// that follows runs UpdateSplitscreenButtonState, which checks the right buttons.
	/// </summary>
	private void splitscreenModeRibbonGroupButton_Click(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			SplitscreenControl.SelectedMode = (SplitscreenControlComponent.SplitscreenMode)((KryptonRibbonGroupButton)sender).Tag;
		}
	}

	/// <summary>
	/// Runs for every mode change, including those made in
	/// cameraRibbonGroupComboBox_SelectedIndexChanged, so the buttons always mirror
	/// SplitscreenControl.
	/// </summary>
	private void SplitscreenControl_ModeChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			UpdateSplitscreenButtonState();
			videoFrameView.Invalidate();
		}
	}

	/// <summary>
	/// Opening or closing any media removes the welcome or startup text that the Load handler put
	/// on the viewer.
	/// </summary>
	private void CaretMediaService_MediaChanged(object sender, EventArgs e)
	{
		videoFrameView.ClearDisplayExtraText();
	}

	/// <summary>
	/// Camera changes, including roll changes from the rotate buttons, only repaint the viewer.
	/// </summary>
	private void CameraIntrinsic_CameraChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			videoFrameView.Invalidate();
		}
	}

	private void ExportClipsService_StartEnabledChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			UpdateExportControlEnableState();
		}
	}

	private void ExportClipsService_StopEnabledChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			UpdateExportControlEnableState();
		}
	}

	private void ExportClipsService_ClipsChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			UpdateStatusBar();
		}
	}

	private void ExportClipsService_TargetPathModeChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			UpdateExportOptions();
		}
	}

	private void exportDirectoryRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		if (!base.DesignMode && DisableNotifyCount == 0)
		{
			// A checked box selects the chosen folder; an unchecked one exports next to each
			// source file.
			ExportClipsService.TargetPathMode = (exportDirectoryRibbonGroupCheckBox.Checked ? ExportClipsComponent.TargetPathModeType.TargetDirectory : ExportClipsComponent.TargetPathModeType.SourceDirectory);
		}
	}

	/// <summary>
	/// Both this handler and TextUpdate push the box text to the service straight away, so the
	/// target path follows a pick from the list and each keystroke.
	/// </summary>
	private void exportDirectoryRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			ExportClipsService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
		}
	}

	private void exportDirectoryRibbonGroupComboBox_TextUpdate(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			ExportClipsService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
		}
	}

	private void ExportClipsService_TargetDirectoryPathChanged(object sender, EventArgs e)
	{
		// Not gated by DisableNotifyCount, so the box always shows the service's path, even during
		// setup.
		exportDirectoryRibbonGroupComboBox.Text = ExportClipsService.TargetDirectoryPath;
	}

	/// <summary>
	/// The folder browser opens at the service's current path. Cancelling it leaves the path
	/// unchanged.
	/// </summary>
	private void ChooseFolderButtonSpecAny_Click(object sender, EventArgs e)
	{
		exportFolderBrowserDialog.SelectedPath = ExportClipsService.TargetDirectoryPath;
		if (exportFolderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			ExportClipsService.TargetDirectoryPath = exportFolderBrowserDialog.SelectedPath;
		}
	}

	private void startExportRibbonGroupButton_Click(object sender, EventArgs e)
	{
		PerformExport();
	}

	private void stopExportRibbonGroupButton_Click(object sender, EventArgs e)
	{
	}

	private void ExportClipsService_CreateExportClipItem(object sender, ExportClipsComponent.CreateExportClipItemEventArgs e)
	{
		// Each export item captures the camera and splitscreen mode at the moment it is created,
		// so later view changes do not affect queued items.
		e.Item = new UndistortExportClipItem(e.Profile, CameraIntrinsic.Camera, SplitscreenControl.SelectedMediaSplitscreen, e.TryoutMode);
	}

	/// <summary>
	/// This is the only path that brings the Exports page forward. A project change refreshes the
	/// page without taking focus.
	/// </summary>
	private void ExportClipsService_FinishedClipsChanged(object sender, EventArgs e)
	{
		if (!base.DesignMode && DisableNotifyCount == 0)
		{
			UpdateExportMediaPageStatus(activate: true);
		}
	}

	private void ExportClipsService_ProfileChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			UpdateExportOptions();
		}
	}

	/// <summary>
	/// Double-clicking an exported item opens its file through OpenMediaplayer. With no caret item,
	/// nothing happens.
	/// </summary>
	private void exportedClipListView_DoubleClick(object sender, EventArgs e)
	{
		if (exportedClipListView.CaretClip != null)
		{
			OpenMediaplayer(exportedClipListView.CaretClip.FileName);
		}
	}

	private void exportProfileRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (DisableNotifyCount == 0 && !base.DesignMode)
		{
			// Index 0 is High and 2 is Low, matching the order of the items added in the
			// constructor. Anything else, including −1 with no selection, becomes Medium.
			switch (exportQualityRibbonGroupComboBox.SelectedIndex)
			{
			case 0:
				ExportClipsService.Profile = MediaTranscodeProfile.High;
				break;
			case 2:
				ExportClipsService.Profile = MediaTranscodeProfile.Low;
				break;
			default:
				ExportClipsService.Profile = MediaTranscodeProfile.Medium;
				break;
			}
		}
	}

	/// <summary>
	/// A cancelled dialog leaves the current project and title untouched.
	/// </summary>
	private void openProjectRibbonGroupButton_Click(object sender, EventArgs e)
	{
		if (openProjectFileDialog.ShowDialog() == DialogResult.OK)
		{
			OpenProject(openProjectFileDialog.FileName);
		}
	}

	/// <summary>
	/// The save button is enabled only while the bin holds clips, so at least one clip is written.
	/// </summary>
	private void saveProjectRibbonGroupButton_Click(object sender, EventArgs e)
	{
		if (saveProjectFileDialog.ShowDialog() == DialogResult.OK)
		{
			SaveProject(saveProjectFileDialog.FileName);
		}
	}

	private void ProjectManager_CurrentProjectChanged(object sender, EventArgs e)
	{
		// A project change refreshes every part of the UI while notifications are held off, so the
		// refresh does not trigger handlers in turn.
		DisableNotifyCount++;
		UpdateStatusBar();
		// ActivateCaretMedia raises and lowers the counter itself. Nested inside this refresh, the
		// count goes from 1 to 2 and back to 1.
		ActivateCaretMedia();
		UpdateControlEnableState();
		UpdateExportControlEnableState();
		UpdateSplitscreenButtonState();
		UpdateExportOptions();
		UpdateExportMediaPageStatus(activate: false);
		DisableNotifyCount--;
	}

	private void CaretMediaService_WaitingChanged(object sender, EventArgs e)
	{
		if (CaretMediaService.Waiting)
		{
			// At most one wait cursor is held at a time, however often Waiting is reported true.
			if (WaitObject == null)
			{
				WaitObject = new WaitCursorSpan();
			}
		}
		else if (WaitObject != null)
		{
			// Disposing the span ends the wait cursor. Clearing the field lets the next Waiting
			// report create a new span.
			WaitObject.Dispose();
			WaitObject = null;
		}
	}

	private void editCameraRibbonGroupButton_Click(object sender, EventArgs e)
	{
		PerformEditIntrinsicPreset();
	}

	/// <summary>
	/// Starts the calibrator through LunchTool, which reports any start failure in a message box.
	/// </summary>
	private void lunchAnalysisToolRibbonGroupButton_Click(object sender, EventArgs e)
	{
		LunchTool(AnalyserToolPath);
	}

	private void unlockDelayTimer_Tick(object sender, EventArgs e)
	{
		// The timer is stopped before the modal dialog opens; otherwise ticks during ShowDialog
		// would open more dialogs.
		unlockDelayTimer.Stop();
		using (FormUnlock formUnlock = new FormUnlock())
		{
			// The default configuration loads first, then the file unlock.xml, given as a relative
			// name.
			formUnlock.LoadDefaultConfigFrom();
			formUnlock.LoadConfigFrom("unlock.xml");
			formUnlock.PAUtil = CalibMediaService;
			formUnlock.ShowDialog();
		}
		// Set after the dialog closes, whatever its result, so later UpdatePa calls are allowed.
		PaInitialied = true;
	}

	/// <summary>
	/// Passes id 0 to ShowHelp, which opens the help file found by DetectHelpFile.
	/// </summary>
	private void helpButtonSpecAny_Click(object sender, EventArgs e)
	{
		ShowHelp(0);
	}

	private void ribbon_SelectedTabChanged(object sender, EventArgs e)
	{
	}

	private void rotateLeftViewRibbonGroupButton_Click(object sender, EventArgs e)
	{
		// Rounds the current roll to the nearest whole quarter turn before stepping, so a free
		// angle snaps onto the 90° grid. For example, a roll of 1.2 rad gives 2·1.2/π + 0.5 =
		// 1.26, which floors to 1; stepping left makes it 0 and the roll becomes 0.
		int quarterTurns = (int)Math.Floor(2.0 * (double)CameraIntrinsic.RollAngle / Math.PI + 0.5);
		quarterTurns--;
		// 1.5707964f is π/2 as a float. The result is never wrapped into one revolution, so
		// repeated clicks keep growing the angle (for example −4 quarter turns gives −2π).
		CameraIntrinsic.RollAngle = quarterTurns * 1.5707964f;
	}

	private void rotateRightViewRibbonGroupButton_Click(object sender, EventArgs e)
	{
		// Uses the same nearest-quarter-turn rounding as rotate left. From 1.2 rad, stepping right
		// gives 2 quarter turns, which is π.
		int quarterTurns = (int)Math.Floor(2.0 * (double)CameraIntrinsic.RollAngle / Math.PI + 0.5);
		quarterTurns++;
		// Starting from −0.2 rad, 2·(−0.2)/π + 0.5 = 0.37, which floors to 0. Stepping right gives
		// 1 quarter turn, so the roll becomes π/2.
		CameraIntrinsic.RollAngle = quarterTurns * 1.5707964f;
	}

	/// <summary>
	/// Each data update repeats the version comparison. Every time a newer version is seen, the
	/// button text and menu are rebuilt.
	/// </summary>
	private void updateCheck_DataChanged(object sender, EventArgs e)
	{
		PerformCheckUpdate();
	}
}
