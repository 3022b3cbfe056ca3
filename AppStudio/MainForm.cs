/*
 * Builds and wires the application's main Krypton window, which also serves as the key-code
 * handler for the media service layer. The class body declares the form's ribbon, workspace,
 * status-bar, media and editing components as fields, plus flags for license level, edit mode,
 * overlay state and notification suppression. The constructor sets everything up in a fixed order:
 * a static hook on the transcode UI component, InitializeComponent, localizer and workspace
 * creation, basic setup, display-scaled sizing, quiet default values, inpaint and config
 * application, then title, localized text, default project, an exception handler and styling.
 * Initialized reads false only while that sequence runs, and PrvDispose just raises the Disposing
 * flag.
 */
using System;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Medulla = melveLia.MedullaClr.Medulla;
using MSLOC = melveLia.MedullaClr.MSLOC;

using melveLia.pApplication;
using melveLia.pProject;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.VidInpaintUI;
using melveLia.VidInpaintServive;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;

namespace AppStudio
{
	public partial class MainForm : ComponentFactory.Krypton.Toolkit.KryptonForm, melveLia.MedullaClr.MediaClr.Service.IAppKeyCodeHandler
	{
		/// <summary>
		/// Helper that returns a source location. The compiler fills in the caller's file path and
		/// line number through the CallerFilePath and CallerLineNumber attributes, so a bare SLOC()
		/// call passes its own call site to MSLOC.SLOC with no arguments.
		/// </summary>
		static MSLOC SLOC([System.Runtime.CompilerServices.CallerFilePath]string f = null, [System.Runtime.CompilerServices.CallerLineNumber] int l = 0) => MSLOC.SLOC(f, l);

		/// <summary>
		/// The initializer sets it to true, but the constructor sets it to false before any setup
		/// and back to true as its last step, so it reads false only during construction. Because
		/// it is readonly, only the constructor can assign it, and it stays true once the object is
		/// built.
		/// </summary>
		readonly bool Initialized = true;
		/// <summary>
		/// A compile-time constant, so any branch guarded by it is fixed when the code is built,
		/// not at run time.
		/// </summary>
		const bool EditTrackTypeEnabled = false;
		/// <summary>
		/// Holds the default title only until the constructor replaces it with the transcode UI
		/// component's PublicAppName. Being readonly, it cannot change after construction.
		/// </summary>
		readonly string AppTitle = "Media Studio";
		/// <summary>
		/// Starts false and is set to true by PrvDispose; nothing shown here resets it.
		/// </summary>
		bool Disposing = false;
		/// <summary>
		/// A counter rather than a bool, so nested suppressions pair up: each increment needs a
		/// matching decrement before the value returns to zero. The constructor raises it around
		/// the block that sets default control values.
		/// </summary>
		int DisableNotifyCount = 0;
		int DisableUpdateTimerCount = 0;

		/// <summary>
		/// Starts as unregistered with limited features on, and keeps these values until other code
		/// changes them.
		/// </summary>
		LicenseKind CurrentLicense = LicenseKind.Unregistered;
		bool HasLimitedFeatures = true;

		/// <summary>
		/// No edit or view mode is active when the form is created.
		/// </summary>
		ModesEnum Mode = ModesEnum.None;

		System.Windows.Forms.Control mFrameViewOverlayControl;

		/// <summary>
		/// No overlay is selected at start, and the overlay control reference stays null until
		/// assigned.
		/// </summary>
		OverlayControlType OverlayControl = OverlayControlType.None;

		/// <summary>
		/// Null until a wait-cursor span is created.
		/// </summary>
		ComponentFactory.Krypton.Toolkit.WaitCursorSpan WaitCursor = null;

		FormTabProperties FlowFrameViewForm = null;

		/// <summary>
		/// All four feature flags default to false.
		/// </summary>
		bool HasStandardFeatures;
		bool HasExtendedFeatures;
		bool HasStandardFeaturesOrDemo;
		bool HasExtendedFeaturesOrDemo;

		/// <summary>
		/// Starts true, so an overlay update is already pending when the form first runs.
		/// </summary>
		bool Need_UpdateFrameViewOverlay = true;

		/// <summary>
		/// Created by its field initializer, so it already exists before the constructor calls
		/// InitializeLocalizer.
		/// </summary>
		readonly TextLocalizer Localizer = new TextLocalizer();

		UseTipID CurUseTipID = UseTipID.None;

		/// <summary>
		/// None of these component fields has an initializer, so each is null until assigned. The
		/// constructor first touches them only after InitializeComponent and
		/// CreateWorkspaceElements have run.
		/// </summary>
		KryptonManager kryptonManager;
		StatusStrip statusStrip;
		KryptonRibbon ribbon;
		KryptonPanel kryptonPanel;
		MediaPlaybackComponent mediaPlayback;
		MediaPropertyComponent mediaProperty;
		MediaServiceComponent mediaService;
		MediaBinComponent mediaBinSource;
		ProjectManagerComponent projectManager;
		MediaTranscodeServiceComponent mediaTranscodeService;
		MediaExportBinServiceComponent mediaExportBinService;
		MediaBinComponent mediaBinTarget;
		HelpProvider helpProvider;
		MediaSingletonComponent mediaSingleton;
		System.Windows.Forms.Timer updateTimer;
		KryptonRibbonTab startRibbonTab;
		KryptonRibbonGroup mediaRibbonGroup;
		KryptonWorkspace workspace;
		KryptonWorkspaceSequence kryptonWorkspaceSequence1;
		KryptonWorkspaceCell viewWorkspaceCell1;
		KryptonPage viewerPage;
		KryptonWorkspaceCell mainSettingsWorkspaceCell2;
		KryptonPage informationPage;
		KryptonPage sourceMediaBinPage;
		KryptonPage targetMediaBinPage;
		KryptonPage kryptonPage2;
		KryptonSplitContainer viewerSplitContainer;
		MediaBinListViewControl mediaBinSourceListView;
		MediaBinListViewControl mediaBinTargetListView;
		FrameViewControl frameView;
		TimeCodeEditControl timeCodeEdit;
		PlayCtrlControl playCtrl;
		TimeRulerControl timeRuler;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
		KryptonRibbonGroupButton importMediaRibbonGroupButton;
		ApplicationServiceComponent applicationService;
		ToolStripStatusLabel videoFormatToolStripStatusLabel;
		ToolStripStatusLabel videoRateToolStripStatusLabel;
		ToolStripStatusLabel mediaDurationToolStripStatusLabel;
		ToolStripStatusLabel videoFieldOrderToolStripStatusLabel;
		ToolStripStatusLabel mediaRangeToolStripStatusLabel;
		KryptonPanel infoPanel;
		MediaInfoTableControl mediaInfoTable;
		TableLayoutPanel infoTableLayoutPanel;
		MediaExportInfoTableControl mediaExportInfoTable;
		RibbonMediaTranscodeUIGrearComponent ribbonMediaTranscodeUIGrear;
		VidInpaintMediaServiceComponent vidInpaintMediaService;
		VidInpLayerViewControl vidInpLayerView;
		KryptonContextMenuItem openProjectContextMenuItem;
		KryptonContextMenuItem saveProjectContextMenuItem;
		KryptonContextMenuItem saveProjectAsContextMenuItem;
		MediaBinTools mediaBinSourceTools;
		TrackRecordCtrlControl trackRecordCtrl;
		VidInpEditMaskComponent vidInpEditMask;
		KryptonPage settingsPage;
		KryptonRibbonGroup editRibbonGroup;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
		KryptonRibbonGroupButton selectorEditModeRibbonGroupButton;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple5;
		KryptonRibbonGroupButton polygonEditModeRibbonGroupButton;
		KryptonRibbonGroupButton ellipseEditModeRibbonGroupButton;
		KryptonRibbonGroupButton rectangleEditModeRibbonGroupButton;
		KryptonRibbonGroup viewRibbonGroup;
		KryptonRibbonGroupButton resultViewModeRibbonGroupButton;
		KryptonRibbonGroupTriple viewModeRibbonGroupTriple;
		KryptonRibbonGroupButton sourceViewModeRibbonGroupButton;
		KryptonRibbonGroupButton intelliViewModeRibbonGroupButton;
		KryptonRibbonGroup layerRibbonGroup;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple8;
		KryptonRibbonGroupButton deleteLayersRibbonGroupButton;
		melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider toolStripZoomSlider;
		ToolStripStatusLabel dummyToolStripStatusLabel;
		KryptonContextMenu exportSettingsContextMenu;
		KryptonContextMenuItems exportSettingsContextMenuItems;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple10;
		KryptonRibbonGroupButton addLayerRibbonGroupButton;
		KryptonContextMenu addLayerContextMenu;
		KryptonContextMenuItems kryptonContextMenuItems1;
		KryptonContextMenuItem addEffectLayerContextMenuItem;
		KryptonContextMenuItem addProtectedLayerContextMenuItem;
		KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple11;
		KryptonRibbonGroupButton moveLayerUpRibbonGroupButton;
		KryptonRibbonGroupButton moveLayerDownRibbonGroupButton;
		KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator4;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple12;
		KryptonRibbonGroupCheckBox showLayersAlwaysRibbonGroupCheckBox;
		KryptonRibbonGroupCheckBox showSolidGadgetsRibbonGroupCheckBox;
		KryptonRibbonGroupCheckBox showOnlySelectedLayerRibbonGroupCheckBox;
		KryptonContextMenuItem newProjectContextMenuItem;
		KryptonContextMenuSeparator kryptonContextMenuSeparator1;
		KryptonContextMenuItem appendProjectContextMenuItem;
		KryptonContextMenuSeparator kryptonContextMenuSeparator2;
		KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator5;
		KryptonRibbonGroupTriple viewRibbonGroupTriple2;
		KryptonRibbonGroupCheckBox keyframeModeRibbonGroupCheckBox;
		KryptonCustomPalette kryptonCustomPalette;
		ButtonSpecAppMenu settingsButtonSpecAppMenu;
		KryptonRibbonGroupButton maskViewModeRibbonGroupButton;
		melveLia.MedullaClr.PAV2ServiceComponentClr paV2Service;
		TableLayoutPanel timelineCtrlTableLayoutPanel;
		PresetValueTreeService presetService;
		melveLia.MedullaClr.MedullaValueTreeComponentClr presetValues;
		KryptonPage presetPage;
		KryptonWorkspaceSequence kryptonWorkspaceSequence2;
		KryptonPage kryptonPage3;
		ValueTreeView presetValueTreeView;
		ToolStrip presetToolStrip;
		ToolStripButton addPresetToolStripButton;
		ToolStripButton removePresetToolStripButton;
		ToolStripSeparator toolStripSeparator1;
		ToolStripButton newPresetFolderToolStripButton;
		PhantomEffectSettingsControl phantomEffectSettings;
		KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator7;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple3;
		KryptonRibbonGroupButton sceneDetectionRibbonGroupButton;
		TableLayoutPanel viewerToolsTableLayoutPanel;
		RangeButtonControl cutInOutButton;
		RangeButtonControl layerInOutButton;
		MediaBinService mediaBin;
		KryptonButton cutAndAddClipButton;
		KryptonWorkspaceSequence kryptonWorkspaceSequence3;
		KryptonWorkspaceCell bottomWorkspaceCell4;
		KryptonPage imageMediaBinPage;
		KryptonPage kryptonPage4;
		MediaBinListViewControl imageSourceMediaBinListView;
		HotKeysComponent hotKeys;
		FrameViewOptionMenuComponent frameViewOptionMenu;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple17;
		ToolTip toolTip;
		TimelineRulerServiceComponent timelineRulerService;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple18;
		KryptonRibbonGroupCheckBox protectedLayerRibbonCheckBox;
		KryptonRibbonGroupCheckBox enabledLayerRibbonCheckBox;
		KryptonRibbonGroupCheckBox lockedLayerRibbonCheckBox;
		TableLayoutPanel timelineRulerTableLayoutPanel;
		TimeRulerHrzScrollbar timeRulerHrzScrollbar;
		AppKeysComponent appKeys;
		KryptonContextMenuSeparator kryptonContextMenuSeparator4;
		KryptonContextMenuItem customizeLayerContextMenuItem;
		KryptonContextMenuSeparator kryptonContextMenuSeparator3;
		KryptonContextMenuSeparator kryptonContextMenuSeparator5;
		KryptonContextMenuItem createTeamProjectContextMenuItem;
		KryptonContextMenuItem importTeamProjectContextMenuItem;
		TeamMediaTranscoderComponent teamMediaTranscoder;
		VidImpRequestComponent vidImpRequest;
		MediaInputDeviceComponent mediaJoystickInputDevice;
		KryptonWorkspaceSequence leftPanelWorkspaceSequence;
		KryptonWorkspaceCell hardwareWorkspaceCell5;
		KryptonPage devicePage;
		KryptonPage kryptonPage5;
		JoystickDeviceMediaSpeedInfoControl joystickDeviceMediaSpeedInfo;
		melveLia.MedullaClr.UpdateCheckComponentClr updateCheck;
		MediaBinTools targetMediaBinTools;
		melveLia.MedullaClr.MedullaToolWindowManagerComponentClr toolWindowManager;
		KryptonRibbonGroupTriple kryptonRibbonGroupTriple19;
		KryptonRibbonGroupButton toolEffectKeyframesRibbonGroupButton;
		KryptonPanel presetPanel;
		KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;
		MediaInputDeviceComponent mediaMidiInputDevice;
		ToolTip useTip;
		KryptonRibbonGroup v3dRibbonGroup;
		KryptonRibbonGroupTriple v3dRibbonGroupTriple1;
		KryptonRibbonGroupButton displayTypeRibbonGroupButton;
		KryptonContextMenu displayTypeContextMenu;
		KryptonContextMenuCheckBox normalDisplayTypeContextMenuRadioButton;
		KryptonContextMenuCheckBox anaglyphDisplayTypeContextMenuRadioButton;
		KryptonContextMenuCheckBox leftEyeDisplayTypeContextMenuRadioButton;
		KryptonContextMenuCheckBox rightEyeDisplayTypeContextMenuRadioButton;
		KryptonContextMenuCheckBox depthMixDisplayTypeContextMenuRadioButton;
		KryptonRibbonGroupLines v3dRibbonGroupLines1;
		KryptonRibbonGroupLabel zeroParallaxRibbonGroupLabel;
		KryptonRibbonGroupNumericUpDown zeroParallaxRibbonGroupNumericUpDown;
		KryptonRibbonGroupCheckBox zeroParallaxLinkRibbonGroupCheckBox;
		KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator8;
		KryptonRibbonGroupButton applyZeroParallaxDepthRibbonGroupButton;
		KryptonRibbonGroupCheckBox showGridRibbonGroupCheckBox;
		MediaTimeSliceService mediaTimeSliceService;
		KryptonPage timeSlicesPage;
		KryptonPage kryptonPage6;
		KryptonPanel timeSlicesPanel;
		ValueTreeView timelineTreeView;
		ToolStrip timelineToolStrip;
		ToolStripButton addTimelineToolStripButton;
		ToolStripButton removeTimelineToolStripButton;
		ToolStripSeparator toolStripSeparator2;
		ToolStripButton newTimelineFolderToolStripButton;
		TimelineModeControl timelineMode;
		KryptonRibbonGroupCheckBox showCompactTimelineRibbonGroupCheckBox;
		KryptonRibbonGroup timlineRibbonGroup;
		KryptonRibbonGroupTriple timelineRibbonGroupTriple1;
		ButtonSpecNavigator frameViewFormButtonSpecNavigator;
		MediaServiceComponent viewMediaService;
		KryptonRibbonGroupButton chessboardRibbonGroupButton;
		KryptonRibbonGroupTriple backgroundViewRibbonGroupTriple;
		KryptonRibbonGroupSeparator backgroundRibbonGroupSeparator;
		KryptonRibbonQATButton saveYFrameRibbonQATButton;
		KryptonRibbonGroupButton trackBuilderRibbonGroupButton;
		KryptonPage layerViewPage;
		LayerListView layerListView;
		KryptonPage contentRecordLVPage;
		KryptonPanel contentRecordLVPanel;
		ContentRecordListView contentRecordListView;
		AIContentInfo aiContentInfo;
		KryptonBorderEdge kryptonBorderEdge1;
		KryptonBorderEdge kryptonBorderEdge2;
		KryptonPage needEditPage;
		NeedEditControl needEditControl;
		melveLia.MedullaClr.MedullaCommandComponentClr cmdMediaModified;
		DataServiceComponentClr dataService;
		KryptonWorkspaceCell dataServiceWorkspaceCell;
		KryptonPage dataFinderPage;
		KryptonPage kryptonPage7;
		DataFilterListView dataFilterListView;
		DataFilterToolbox dataFilterToolbox;
		KryptonRibbonTab userInterfaceRibbonTab;
		KryptonPage kryptonPage1;
		KryptonPage kryptonPage8;
		KryptonRibbonGroupButton groupLayerRibbonGroupButton;
		KryptonRibbonGroupButton UngroupLayerRibbonGroupButton;
		KryptonWorkspaceSequence kryptonWorkspaceSequence4;
		KryptonWorkspaceCell layerListViewWorkspaceCell;
		KryptonPage kryptonPage9;
		KryptonPage kryptonPage10;
		KryptonPage kryptonPage11;
		KryptonPage kryptonPage12;
		KryptonContextMenuItem mediaImportContextMenuItem;
		KryptonContextMenuItem mediaExportContextMenuItem;
		ToolStripStatusLabel toolStripStatusLabelProgress;
		ToolStripProgressBar toolStripProgressBar;
		melveLia.MedullaClr.MedullaUndoServiceComponentClr medullaUndoService;
		KryptonRibbonGroupButton exportMediaRibbonGroupButton;
		KryptonContextMenuSeparator kryptonContextMenuSeparator6;
		KryptonPage undoProtocolPage;
		UndoProtocolListViewControl undoProtocolListView;
		UIWorkspaceConfigComponent uiWorkspaceConfig;
		TableLayoutPanel viewerBottomTableLayoutPanel;
		KryptonRibbonGroupButton keyframesFxParamIDRibbonGroupButton;
		KryptonContextMenu keyframeFxParamIDContextMenu;

		/// <summary>
		/// The order of the steps matters. Components must exist before they are configured, quiet
		/// defaults are set before config and localization, and Initialized goes true only at the
		/// very end.
		/// </summary>
		public MainForm()
		{
			// A static call that receives the form itself. It runs before InitializeComponent, so
			// at this point none of the component fields has been assigned.
			RibbonMediaTranscodeUIGrearComponent.ApplicationFormInitialize(this);

			Initialized = false;

			// Components first, then the localizer, then workspace elements. Every later step
			// dereferences fields these calls set up.
			InitializeComponent();
			InitializeLocalizer();
			CreateWorkspaceElements();

			// Runs after the components exist, because it uses the ribbonMediaTranscodeUIGrear
			// field.
			ribbonMediaTranscodeUIGrear.BasicSetup();

			// Frame view refresh is synchronous, display size is used during playback, and the
			// edit frame size is reduced. Playback does not repeat by default.
			frameView.AsynRefresh = false;
			frameView.UseDisplaySizeAtPlaybackEnabled = true;
			frameView.ReduceEditFrameSize = true;
			mediaPlayback.Repeating = false;

			// Gives the workspace config component a back-reference to this form.
			uiWorkspaceConfig.MainForm = this;

			// Layout is suspended so that the size changes below are applied as one batch.
			SuspendLayout();
			// ToPixelDisplay converts each designed size into display pixels before it is
			// assigned.
			playCtrl.Size = playCtrl.Size.ToPixelDisplay();
			cutInOutButton.Size = cutInOutButton.Size.ToPixelDisplay();
			layerInOutButton.Size = layerInOutButton.Size.ToPixelDisplay();
			// The two table panels take their preferred size, which is measured only after their
			// children have been resized above.
			timelineCtrlTableLayoutPanel.Size = timelineCtrlTableLayoutPanel.PreferredSize;
			viewerBottomTableLayoutPanel.Size = viewerBottomTableLayoutPanel.PreferredSize;
			// MaximumSize is cleared first so the old maximum cannot conflict with the new
			// minimum. Copying the minimum back into the maximum then pins the control at 60
			// display-scaled units wide.
			zeroParallaxRibbonGroupNumericUpDown.MaximumSize = Size.Empty;
			zeroParallaxRibbonGroupNumericUpDown.MinimumSize = new Size(60, 0).ToPixelDisplay();
			zeroParallaxRibbonGroupNumericUpDown.MaximumSize = zeroParallaxRibbonGroupNumericUpDown.MinimumSize;
			// Passing false resumes layout without forcing an immediate layout pass.
			ResumeLayout(performLayout: false);

			// These defaults are set while notifications are suppressed, and the counter returns
			// to its previous value afterwards. The defaults are: mask gadgets not solid, all
			// layers visible, zero-parallax link on, and the bottom workspace cell hidden.
			DisableNotifyCount++;
			vidInpEditMask.OnlySelectedLayerVisible = false;
			vidInpEditMask.ShowSolidGadget = false;
			zeroParallaxLinkRibbonGroupCheckBox.Checked = true;
			bottomWorkspaceCell4.Visible = false;
			DisableNotifyCount--;

			// Inpaint setup comes before the application config is applied.
			SetInpaint();

			ApplyConfigApp();

			// Runs after ApplyConfigApp, hiding the main settings cell at this point in
			// construction.
			mainSettingsWorkspaceCell2.Visible = false;

			// Allowed only here because AppTitle is readonly.
			AppTitle = ribbonMediaTranscodeUIGrear.PublicAppName;

			// The unlock form is configured statically: its offline product name comes from the
			// about form's assembly title, and offline unlock is enabled.
			FormUnlock.OfflineProductName = FormAbout.AssemblyTitle;
			FormUnlock.OfflineSupported = true;

			((KryptonRibbonGroupItem)maskViewModeRibbonGroupButton).Visible = false;
			((KryptonRibbonGroupItem)trackBuilderRibbonGroupButton).Visible = false;

			// Localized text is applied after all the visibility and layout changes above. The
			// default project is created next.
			SetLocalizedText();
			CreateDefaultProject();

			// Subscribed after CreateDefaultProject, so exceptions raised while the default
			// project is being created do not reach this handler.
			projectManager.ExceptionOccured += (sender, e) =>
			{
				// Each reported exception is passed to the debug output first, then its message
				// alone is shown in an error dialog with an OK button.
				Medulla.DebugException(e.Exception);
				ribbonMediaTranscodeUIGrear.MessageDialog(e.Exception.Message,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			};

			// Styling runs after everything else is built, just before construction is marked
			// complete.
			InitStyle();

			Initialized = true;
		}

		/// <summary>
		/// Only sets the Disposing flag. It releases no components or resources itself.
		/// </summary>
		void PrvDispose()
		{
			Disposing = true;
		}
	}
}
