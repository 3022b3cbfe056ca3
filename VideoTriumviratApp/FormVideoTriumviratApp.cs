/*
 * Builds the main window of a video processing application on the Krypton toolkit. The constructor
 * creates the designer-made controls, runs a row of setup helpers, fills ribbon captions,
 * tooltips, page titles and slider labels from Localize, and then opens a new VidTriProject in the
 * project manager. Throughout construction DisableNotifyCount is raised and Initialized is
 * cleared, and both are restored only after that project is open. The helpers shown here add the
 * help, about and update buttons to the ribbon, give the view-mode buttons their split-screen
 * values and one shared click handler, and prepare the export quality list, the export folder list
 * and its folder-picker button.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using melveLia;
using melveLia.MedullaClr.MediaClr;
using melveLia.VidTriService;
using melveLia.VidTriUI;
using melveLia.MedullaClr.FormControls;
using melveLia.Medulla.SDK.Mercalli.FormControls;
using melveLia.SDK.CameraCalibrationClr;
using System.Drawing;
using System.IO;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.Medulla.SDK.Mercalli.FormControls.ContainerService;
using melveLia.Medulla.SDK.DenoisingClr;
using System.Security.Cryptography;

namespace VideoTriumviratApp
{
    public partial class FormVideoTriumviratApp : KryptonForm
    {
        /// <summary>
        /// Starts false; PrvDispose is what sets it to true.
        /// </summary>
        private bool Disposing;
        private bool ReloadIntrinsicPresets;
        /// <summary>
        /// A counter rather than a flag. The constructor raises it by one before any control exists
        /// and lowers it by one only after the project is opened, so after construction it is back
        /// at the value it started with.
        /// </summary>
        private int DisableNotifyCount;
        private int DisableUpdateTimerCount;
        private ComponentFactory.Krypton.Toolkit.WaitCursorSpan WaitObject;
        /// <summary>
        /// The three ribbon-corner buttons are created in InitializeRibbonExtraButtons and added to
        /// ribbon.ButtonSpecs there, so they are null until that helper runs.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny mHelpButtonSpecAny;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny mAboutButtonSpecAny;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny mUpdateAvailableButtonSpecAny;
        private System.Windows.Forms.Timer mUnlockDelayTimer;
        private System.Windows.Forms.Control mFrameViewOverlayControl;
        private OverlayControlType OverlayControl;
        private melveLia.MedullaClr.MediaClr.Krypton.FormExportedMedia mExportedMediaForm;
        /// <summary>
        /// Container for the non-visual components that InitializeComponent creates, following the
        /// usual Windows Forms designer pattern.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
        private System.Windows.Forms.StatusStrip statusStrip;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbon ribbon;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private System.Windows.Forms.HelpProvider helpProvider;
        private melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent mediaSingleton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent mediaService;
        private melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent mediaProperty;
        private melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent mediaPlayback;
        private melveLia.MedullaClr.MediaClr.Service.MediaBinComponent mediaBinSource;
        private melveLia.MedullaClr.MediaClr.Service.MediaBinComponent mediaBinTarget;
        private melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent mediaServiceTarget;
        private melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent mediaTranscodeService;
        private melveLia.MedullaClr.MediaClr.Service.MediaExportBinServiceComponent mediaExportBinService;
        private melveLia.pProject.ProjectManagerComponent projectManager;
        private melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent mediaTranscodeProgress;
        private System.Windows.Forms.FolderBrowserDialog exportFolderBrowserDialog;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab startRibbonTab;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup mediaRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple mediaRibbonGroupTriple1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton openMediaRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple mediaRibbonGroupTriple2;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton mediaClearRibbonGroupButton;
        private ComponentFactory.Krypton.Workspace.KryptonWorkspace kryptonWorkspace;
        private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence1;
        private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell1;
        private ComponentFactory.Krypton.Navigator.KryptonPage viewerPage;
        private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell2;
        private ComponentFactory.Krypton.Navigator.KryptonPage infoPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage mediaBinSourcePage;
        private ComponentFactory.Krypton.Navigator.KryptonPage mediaBinTargetPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage2;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer viewerSplitContainer;
        private melveLia.Calib.Krypton.TimeCodeEditControl timeCodeEdit;
        private melveLia.Calib.Krypton.PlayCtrlControl playCtrl;
        private melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl frameView;
        private melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl mediaBinSourceListView;
        private melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl mediaBinTargetListView;
        private melveLia.Calib.Krypton.TimeRulerControl timeRuler;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonContext exportRibbonContext;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab exportRibbonTab;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup exportRibbonGroup1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple exportRibbonGroupTriple1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton startExportRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup exportSettingsRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines exportRibbonGroupLines1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox exportIntoDirRibbonGroupCheckBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox exportDirectoryRibbonGroupComboBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines exportRibbonGroupLines2;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel exportQualityRibbonGroupLabel;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox exportQualityRibbonGroupComboBox;
        private melveLia.VidTriService.VidTriProjectServiceComponent vidTriProjectService;
        private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent mercalliProjectService;
        private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent mercalliMediaService;
        private melveLia.VidTriService.VidTriMediaServiceComponent vidTriMediaService;
        private System.Windows.Forms.Timer updateTimer;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup stabilizeRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox rollingShutterRibbonGroupCheckBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox stabilizeRibbonGroupCheckBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup fishEyeRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines2;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox fisheyeProfileRibbonGroupComboBox;
        private System.Windows.Forms.BindingSource cameraIntrinsicPresetsBindingSource;
        private melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicPresetsComponent cameraIntrinsicPresets;
        private melveLia.SDK.CameraCalibrationClr.Service.CameraIntrinsicComponent cameraIntrinsicService;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup denoiseRibbonGroup1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines4;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox denoiseRibbonGroupCheckBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton editCameraProfileRibbonGroupButton;
        private System.Windows.Forms.ToolStripStatusLabel videoFormatToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel videoRateToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel fieldOrderToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel rangeToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel durationToolStripStatusLabel;
        private melveLia.Medulla.SDK.CameraCalibrationClr.CalibMediaServiceComponent calibMediaService;
        private melveLia.Medulla.SDK.DenoisingClr.DenoisingMediaServiceComponentClr denoisingMediaService;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup customizeRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines customizeRibbonGroupLines1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl customizeRibbonGroupCustomControl1;
        private melveLia.Calib.Krypton.RibbonCameraSettingsControl ribbonCameraSettings;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox denoiseRibbonGroupComboBox;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel informationPanel;
        private System.Windows.Forms.TableLayoutPanel infoTableLayoutPanel;
        private melveLia.MercalliUI.InformationControl clipFormatInformation;
        private melveLia.MercalliUI.ExportInformationControl exportInformation;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup displayRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines displayRibbonGroupLines;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewResultRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewSourceRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewHrzSplitRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewVrtSplitRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup exportDisplayRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines exportDisplayRibbonGroupLines;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportViewResultRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportViewHrzSplitRibbonGroupButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportViewVrtSplitRibbonGroupButton;
        private ComponentFactory.Krypton.Navigator.KryptonPage lookSettingsPage;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel settingsPanel;
        private System.Windows.Forms.TableLayoutPanel settingsTableLayoutPanel;
        private melveLia.VidTriUI.GroupedFilterCBSSliderControl filterContrastSlider;
        private melveLia.VidTriUI.GroupedFilterCBSSliderControl filterBrightnessSlider;
        private melveLia.VidTriUI.GroupedFilterCBSSliderControl filterSaturationSlider;
        private melveLia.VidTriUI.GroupedFilterCBSSliderControl filterWhiteBalanceSlider;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup looksRibbonGroup;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupGallery looksRibbonGroupGallery;
        private melveLia.VidTriUI.LooksGalleryGear looksGalleryGear;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackingController looksTrackingController;
        private System.IO.FileSystemWatcher defishrProfileFileWatcher;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster exportFormatRibbonGroupCluster;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton exportMP4RibbonGroupClusterButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton exportMOVRibbonGroupClusterButton;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton calibratorRibbonGroupButton;
        private melveLia.MedullaClr.UpdateCheckComponentClr updateCheck;
        /// <summary>
        /// The field initializer runs before the constructor body. The body sets this to false at
        /// once and sets it back to true only as its final step, so it reads false for the whole of
        /// construction.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// This literal is only a default. The constructor replaces it with
        /// AboutForm.AssemblyProduct right after InitializeComponent, so any code running later
        /// sees that value.
        /// </summary>
        private string AppTitle = "ProDRENALIN";
        private bool Need_UpdateFrameViewOverlay = true;
        /// <summary>
        /// The steps below run in a fixed order: notifications are held back, the designer controls
        /// are built, the helpers run, localized text is applied, the start tab and info page are
        /// selected, and an empty project is opened before the hold is lifted.
        /// </summary>
        public FormVideoTriumviratApp()
        {
            // Cleared so that anything that checks Initialized during construction treats the form
            // as not yet ready. It becomes true again only after the project is opened.
            Initialized = false;
            // Raised before InitializeComponent, so notifications fired while controls and
            // components are being created find the count above its starting value. The matching
            // decrement comes after OpenProject.
            DisableNotifyCount++;

            // Creates every control and component field used below. The Initialize helpers and the
            // caption assignments dereference these fields, so they must all come after this call.
            InitializeComponent();

            // Swaps the default title literal for the product name that the about form exposes.
            this.AppTitle = melveLia.Calib.Krypton.AboutForm.AssemblyProduct;

            // The helpers run in sequence after InitializeComponent. The three shown here (ribbon
            // buttons, export controls, display buttons) touch only controls that
            // InitializeComponent has created.
            InitializeRibbonExtraButtons();
            InitializeExportButtons();
            InitializeCalibCamProfiles();
            InitializeDenoiseProfiles();
            InitializeDisplayButtons();
            InitializeUnlock();
            InitializeHelp();

            // Double-clicking an entry in the exports bin list goes to
            // mediaBinTargetListView_DoubleClick.
            this.mediaBinTargetListView.DoubleClick += new EventHandler(mediaBinTargetListView_DoubleClick);
            // An OpenFileDialog filter is a run of description and pattern pairs separated by '|'.
            // This one makes two entries: the media-file label with MediaSuffixPattern as its
            // pattern, and the "All" label with *.*. The dialog lists them in that order, and the
            // first is selected by default.
            this.openFileDialog.Filter = Localize.Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 + "|" + MedullaMedia.MediaSuffixPattern + "|" 
                + Localize.Standard_All_D8EA5B65003B44BD971652C20725D398 + "|*.*";
            #region main ribbon tab 1/3
            // Two spaces on each side pad the start tab caption so the tab is drawn wider than the
            // bare word.
            this.startRibbonTab.Text = "  " + Localize.Ribbon_Start_32A47C07C8954B778F499E331D8CC44B + "  ";

            this.mediaRibbonGroup.TextLine1 = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
            // The trailing "..." follows the usual Windows convention for a command that opens a
            // dialog before it acts.
            this.openMediaRibbonGroupButton.TextLine1 = Localize.Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 + "...";
            this.openMediaRibbonGroupButton.ToolTipBody = Localize.ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B;
            this.mediaClearRibbonGroupButton.TextLine1 = Localize.Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA;
            this.mediaClearRibbonGroupButton.ToolTipBody = Localize.ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C;

            // This caption for exportSettingsRibbonGroup is later overwritten in the same
            // constructor by the Settings title, and the later assignment is the one that stays.
            this.exportSettingsRibbonGroup.TextLine1 = Localize.Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5;

            this.displayRibbonGroup.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
            // For each view-mode button, the caption and the tooltip body use the same localized
            // string.
            this.viewResultRibbonGroupButton.TextLine1 = Localize.Button_ViewOptimized_2B2B83E56F2049EE9A3B518674AB552E;
            this.viewResultRibbonGroupButton.ToolTipBody = Localize.Button_ViewOptimized_2B2B83E56F2049EE9A3B518674AB552E;
            this.viewSourceRibbonGroupButton.TextLine1 = Localize.Button_ViewSource_91738D2011B74C6EA696F722140DA153;
            this.viewSourceRibbonGroupButton.ToolTipBody = Localize.Button_ViewSource_91738D2011B74C6EA696F722140DA153;
            this.viewHrzSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
            this.viewHrzSplitRibbonGroupButton.ToolTipBody = Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
            this.viewVrtSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
            this.viewVrtSplitRibbonGroupButton.ToolTipBody = Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;

            this.startExportRibbonGroupButton.TextLine1 = Localize.Button_StartExport_F87F22E704724E27941CF0E745F209DF;
            this.startExportRibbonGroupButton.ToolTipBody = Localize.ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6;
            // Reassigns the caption of the same group that already received the Setup title above.
            // Because this line runs later, the group shows the Settings title.
            this.exportSettingsRibbonGroup.TextLine1 = Localize.Title_Settings_EFF8F7F4404C48188C82016167BEC914;
            this.exportIntoDirRibbonGroupCheckBox.TextLine1 = Localize.Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E;

            // The export context has its own set of view-mode buttons that reuse the main tab's
            // strings. It has no source-only button, so there is one pair fewer.
            this.exportDisplayRibbonGroup.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
            this.exportViewResultRibbonGroupButton.TextLine1 = Localize.Button_ViewOptimized_2B2B83E56F2049EE9A3B518674AB552E;
            this.exportViewResultRibbonGroupButton.ToolTipBody = Localize.Button_ViewOptimized_2B2B83E56F2049EE9A3B518674AB552E;
            this.exportViewHrzSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
            this.exportViewHrzSplitRibbonGroupButton.ToolTipBody = Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
            this.exportViewVrtSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
            this.exportViewVrtSplitRibbonGroupButton.ToolTipBody = Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
            #endregion main ribbon tab 1/3
            #region ribbon context "Export"
            // The info page, export context title and both bin page titles are set here, while
            // notifications are still held back.
            infoPage.Text = Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
            exportQualityRibbonGroupLabel.TextLine1 = Localize.Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 + ":";
            this.exportRibbonContext.ContextTitle = Localize.Ribbon_Export_EE10F5E582424723B7394877C93C7366;
            this.mediaBinSourcePage.Text = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
            this.mediaBinTargetPage.Text = Localize.Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E;
            #endregion ribbon context "Export"
            #region main ribbon tab 2/3
            this.customizeRibbonGroup.TextLine1 = Localize.Title_VirtualCameraAdjustment_2C45E6AF031D4B9799E5F75DDB073DD7;
            // The caption joins two localized words with a slash and ends with "...", for example
            // Edit/Import... in English.
            this.editCameraProfileRibbonGroupButton.TextLine1 = Localize.Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 + "/" + Localize.Standard_Import_E3FB4723298D4C608E8A914F39861D92 + "...";

            // The status texts and unit labels are given to both media services in the same form,
            // so each service gets an identical set of localized strings.
            this.mercalliMediaService.ProgressiveText = Localize.Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A;
            this.mercalliMediaService.TopFieldFirstText = Localize.Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85;
            this.mercalliMediaService.BottomFieldFirstText = Localize.Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C;
            this.mercalliMediaService.FpsUnitText = Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755;
            this.mercalliMediaService.SecondUnitText = Localize.Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13;

            // Same five strings as the block above, applied to the second media service. A change
            // to one block normally needs the same change here.
            this.vidTriMediaService.ProgressiveText = Localize.Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A;
            this.vidTriMediaService.TopFieldFirstText = Localize.Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85;
            this.vidTriMediaService.BottomFieldFirstText = Localize.Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C;
            this.vidTriMediaService.FpsUnitText = Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755;
            this.vidTriMediaService.SecondUnitText = Localize.Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13;

            this.denoiseRibbonGroup1.TextLine1 = Localize.Title_VideoImproving_714DA7F16E664E7B8850D0992815D06C;
            this.fishEyeRibbonGroup.TextLine1 = Localize.Title_RemoveFishEye_88FFDBD8E09D4B2FB84D86C68575512B;

            this.looksRibbonGroup.TextLine1 = Localize.Title_VideoFXPresets_636290440B7746D1AFD7A45A4438ABC3;

            this.stabilizeRibbonGroup.TextLine1 = Localize.Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E;
            this.stabilizeRibbonGroupCheckBox.TextLine1 = Localize.Checkbox_StabilizeVideo_8C652255066A489CA4F1E0EBE3F438E1;
            this.rollingShutterRibbonGroupCheckBox.TextLine1 = Localize.Checkbox_RollingShutterCompenstation_0FFC9F970711413986AB717F49604E6F;
            #endregion main ribbon tab 2/3
            #region main ribbon tab 3/3
            // The export tab title comes from a different string than the export context title set
            // earlier.
            this.exportRibbonTab.Text = Localize.Title_ExportImprovedMedia_F116534775CD4765926299F1408530E4;

            this.calibratorRibbonGroupButton.TextLine1 = Localize.Button_OpenCalibrator_CC40B5AE51784FFFA3F1561D879BCA3D;
            this.calibratorRibbonGroupButton.ToolTipBody = Localize.ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C;
            #endregion main ribbon tab 3/3

            // The clip adjustment page title and the four slider labels are set by assigning
            // LabelText on each GroupedFilterCBSSliderControl.
            this.lookSettingsPage.Text = Localize.Title_ClipAdjustments_7424EF54D8B645C2A5479B6B0A2378AB;
            this.filterBrightnessSlider.LabelText = Localize.Title_Brightness_05591A2A3DF84654980CA58A7394CA18;
            this.filterContrastSlider.LabelText = Localize.Title_Contrast_85B6E88FAC0A464BB2C1083731D4260F;
            this.filterSaturationSlider.LabelText = Localize.Title_Saturation_43BA3BB12E8B4E33A75C9533DB2863FC;
            this.filterWhiteBalanceSlider.LabelText = Localize.Title_WhiteBalance_A6CF606E834A484BB0D0490DEFE3A791;
            // Turns on the zoom edit inside the camera settings control that is hosted in the
            // customize ribbon group.
            this.ribbonCameraSettings.ZoomEditVisible = true;

            // Puts the information page in front in the second workspace cell, so the media bin
            // pages in that cell start hidden behind it.
            kryptonWorkspaceCell2.SelectedPage = infoPage;
            // Opens the window on the start tab, whatever tab the designer left selected.
            this.ribbon.SelectedTab = this.startRibbonTab;

            // The new project is opened while DisableNotifyCount is still raised and Initialized
            // is still false, so anything it triggers runs under those same conditions.
            projectManager.OpenProject(new VidTriProject());

            // Matches the increment at the top of the constructor, bringing the count back to its
            // starting value before the form is marked ready.
            DisableNotifyCount--;
            Initialized = true;
        } // Constructor
        /// <summary>
        /// Only sets the Disposing field; it releases no resources and detaches no handlers.
        /// </summary>
        private void PrvDispose()
        {
            Disposing = true;
        }
        /// <summary>
        /// Creates the three small buttons on the ribbon's own button area. Help and about each get
        /// an image and a click handler. The update button gets an image and the ButtonSpec palette
        /// style, but no handler is attached here and it starts hidden.
        /// </summary>
        private void InitializeRibbonExtraButtons()
        {
            // HelpButtonSpecAny
            this.mHelpButtonSpecAny = new ButtonSpecAny();
            this.mHelpButtonSpecAny.Image = global::VideoTriumviratApp.Properties.Resources.help16;
            this.mHelpButtonSpecAny.Click += new EventHandler(this.HelpButtonSpecAny_Click);
            // AboutButtonSpecAny
            this.mAboutButtonSpecAny = new ButtonSpecAny();
            this.mAboutButtonSpecAny.Image = global::VideoTriumviratApp.Properties.Resources.information16;
            this.mAboutButtonSpecAny.Click += new EventHandler(this.AboutButtonSpecAny_Click);
            // UpdateAvailableButtonSpecAny
            this.mUpdateAvailableButtonSpecAny = new ButtonSpecAny();
            // Only the update button gets an explicit Style; help and about keep the ButtonSpecAny
            // default.
            this.mUpdateAvailableButtonSpecAny.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.ButtonSpec;
            this.mUpdateAvailableButtonSpecAny.Image = global::VideoTriumviratApp.Properties.Resources.Update16;
            // Created invisible, so it takes no space on the ribbon until something sets Visible
            // to true.
            this.mUpdateAvailableButtonSpecAny.Visible = false;
            // 
            this.ribbon.ButtonSpecs.Add(this.mUpdateAvailableButtonSpecAny);
            this.ribbon.ButtonSpecs.Add(this.mHelpButtonSpecAny);
            this.ribbon.ButtonSpecs.Add(this.mAboutButtonSpecAny);
        }
        /// <summary>
        /// Each view-mode button stores its MediaParam split-screen value in Tag, and all seven
        /// buttons share splitscreenRibbonButton_Click. The buttons differ only in the value they
        /// carry.
        /// </summary>
        private void InitializeDisplayButtons()
        {
            // Source only, result only, top-to-bottom split and left-to-right split are the four
            // values. The vertical button carries the top-to-bottom value and the horizontal one
            // the left-to-right value.
            this.viewSourceRibbonGroupButton.Tag = MediaParam.MediaSplitscreenValue_OnlySource;
            this.viewSourceRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);
            this.viewResultRibbonGroupButton.Tag = MediaParam.MediaSplitscreenValue_OnlyTarget;
            this.viewResultRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);
            this.viewVrtSplitRibbonGroupButton.Tag = MediaParam.MediaSplitscreenValue_TopToBottomSplit;
            this.viewVrtSplitRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);
            this.viewHrzSplitRibbonGroupButton.Tag = MediaParam.MediaSplitscreenValue_LeftToRightSplit;
            this.viewHrzSplitRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);

            // The export-context buttons copy Tag from the main-tab buttons, so both sets carry
            // the same values. These lines must stay after the assignments above; if they ran
            // first, they would copy an empty Tag.
            this.exportViewResultRibbonGroupButton.Tag = this.viewResultRibbonGroupButton.Tag;
            this.exportViewResultRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);
            this.exportViewHrzSplitRibbonGroupButton.Tag = this.viewHrzSplitRibbonGroupButton.Tag;
            this.exportViewHrzSplitRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);
            this.exportViewVrtSplitRibbonGroupButton.Tag = this.viewVrtSplitRibbonGroupButton.Tag;
            this.exportViewVrtSplitRibbonGroupButton.Click += new EventHandler(this.splitscreenRibbonButton_Click);
        }
        /// <summary>
        /// Sets the default export folder, fills the quality list, and turns the directory combo
        /// into an editable, autocompleting list of folders with a folder-picker button attached.
        /// </summary>
        private void InitializeExportButtons()
        {
            // SpecialFolder.Personal is the user's documents folder. The same path is also the
            // first entry in the directory list below, so the default target and the list agree.
            this.mediaTranscodeService.TargetDirectoryPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            // Added in the order High, Medium, Low, so their indexes are 0, 1 and 2. Each entry is
            // the level label, four spaces, then hints in parentheses; the Low entry combines two
            // hints separated by a comma.
            this.exportQualityRibbonGroupComboBox.Items.Add(Localize.ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 + "    (" + Localize.Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 + ")");
            this.exportQualityRibbonGroupComboBox.Items.Add(Localize.ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 + "    (" + Localize.Status_Recommended_023876A66C1947E1992604A62DF2D4DD + ")");
            this.exportQualityRibbonGroupComboBox.Items.Add(Localize.ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
                + "    (" + Localize.Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 + ", " + Localize.Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 + ")");

            // DropDown style lets the user type a folder path that is not in the list, instead of
            // only picking an existing entry.
            this.exportDirectoryRibbonGroupComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            // Autocomplete suggestions come from the combo's own items, which are the documents
            // and desktop folders added below.
            this.exportDirectoryRibbonGroupComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            // The mode is set on the inner Windows Forms ComboBox, reached through two ComboBox
            // properties. SuggestAppend both shows the matching entries and completes the typed
            // text inline.
            this.exportDirectoryRibbonGroupComboBox.ComboBox.ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            // The list starts with two entries: documents at index 0 and desktop at index 1.
            this.exportDirectoryRibbonGroupComboBox.Items.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
            this.exportDirectoryRibbonGroupComboBox.Items.Add(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory));
            // Focus on the directory combo is handled by
            // exportDirectoryRibbonGroupComboBox_GotFocus.
            this.exportDirectoryRibbonGroupComboBox.GotFocus += new EventHandler(this.exportDirectoryRibbonGroupComboBox_GotFocus);
            // 
            ButtonSpecAny bsa;
            //
            bsa = new ButtonSpecAny();
            bsa.Type = PaletteButtonSpecStyle.ArrowDown;
            bsa.Image = global::VideoTriumviratApp.Properties.Resources.OpenFolder14;
            bsa.Enabled = ButtonEnabled.True;
            this.exportDirectoryRibbonGroupComboBox.ButtonSpecs.Add(bsa);
            // Clicking this button calls ChooseFolderButtonSpecAny_Click. The handler is attached
            // after the button is added to the combo's ButtonSpecs, and the order does not affect
            // which clicks reach it.
            bsa.Click += new EventHandler(this.ChooseFolderButtonSpecAny_Click);
        }
    }

}
