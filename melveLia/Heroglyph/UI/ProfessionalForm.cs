/*
 * Declares the state of the application's main ribbon window, a KryptonForm that also implements
 * IWindowManagerRef. Most fields are Krypton ribbon pieces: tabs, contextual tab sets, groups,
 * buttons, galleries, context menus and quick access buttons. They sit beside the
 * CommandComponent, KryptonCommand, option-command and component objects named for the same
 * actions, plus a status strip and two WinForms timers. A second set of private fields holds a
 * window manager, two strings for an application name and a project file name, a modified flag and
 * several bool flags, together with the canvas, timeline and two foil view controls. A User32
 * import of GetFocus lets the class ask Windows which native window has keyboard focus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;

using melveLia.UI.Workspace;

using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Cmd;
using melveLia.Heroglyph.UI.Gui;
using melveLia.Heroglyph.UI.Dlg;
using melveLia.Heroglyph.UI.Gear;
using melveLia.Heroglyph.UI.Async;
using melveLia.Heroglyph.UI.Forms;
using melveLia.Heroglyph.UI.Forms.DocumentForms;
using melveLia.Heroglyph.UI.Forms.DesignForms;
using melveLia.Heroglyph.UI.Forms.EffectDataForms;
using melveLia.Heroglyph.UI.Forms.MaterialDataForms;
using melveLia.Heroglyph.UI.Forms.ClipboardForms;
using melveLia.Heroglyph.UI.Forms.MarqueeForms;
using melveLia.Heroglyph.UI.Forms.StringForms;
using melveLia.Heroglyph.UI.Forms.TravelerForms;

using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Controls;

namespace melveLia.Heroglyph.UI
{
    public partial class ProfessionalForm : KryptonForm, IWindowManagerRef
    {

		#region Designer Fields

		/// <summary>
		/// IContainer is the standard component container. Components sited in it are disposed when
		/// the container itself is disposed, which ties the lifetime of non-visual components to
		/// whoever disposes this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// KryptonManager chooses the global palette used by every Krypton control that follows the
		/// global setting. A palette change made through it therefore reaches controls outside this
		/// form as well.
		/// </summary>
		private KryptonManager kryptonManager;
		private StatusStrip statusStrip;
		/// <summary>
		/// The single KryptonRibbon of the window. The KryptonRibbonTab, KryptonRibbonContext and
		/// KryptonRibbonQATButton fields below appear on screen only once they are in its
		/// RibbonTabs, RibbonContexts and QATButtons collections.
		/// </summary>
		private KryptonRibbon ribbonControl;
		private KryptonPanel kryptonPanel;
		private KryptonContextMenuItem openProjectAppMenuItem;
		/// <summary>
		/// Quick access toolbar entries. The save, undo, redo and later save-and-exit QAT buttons
		/// are separate objects from the CommandComponent fields of the same names further down.
		/// </summary>
		private KryptonRibbonQATButton saveProjectRibbonQATButton;
		private KryptonRibbonQATButton undoRibbonQATButton;
		private KryptonRibbonQATButton redoRibbonQATButton;
		private KryptonContextMenuSeparator kryptonContextMenuSeparator1;
		private KryptonContextMenuItem quitContextMenuItem;
		private ToolStripStatusLabel spacerToolStripStatusLabel;
		/// <summary>
		/// A KryptonContextMenu shows a tree of KryptonContextMenuItems collections, and each
		/// collection groups individual entries. guiStylesContextMenuItems is the
		/// KryptonContextMenuItems declared next to it for this menu.
		/// </summary>
		private KryptonContextMenu guiStyleContextMenu;
		private KryptonContextMenuItems guiStylesContextMenuItems;
		private WiseWorkspace wiseWorkspace;
		private KryptonRibbonTab homeRibbonTab;
		private KryptonRibbonGroup clipboardRibbonGroup;
		private KryptonRibbonGroupTriple clipboardRibbonGroupTriple1;
		private KryptonRibbonGroupButton clipboardPasteRibbonGroupButton;
		private KryptonRibbonGroupButton kryptonRibbonGroupButton2;
		private KryptonRibbonGroupButton kryptonRibbonGroupButton3;
		private KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
		private KryptonRibbonGroupTriple clipboardRibbonGroupTriple2;
		private KryptonRibbonGroupButton clipboardPasteRibbonGroupButton2;
		private KryptonRibbonGroupTriple clipboardRibbonGroupTriple3;
		private KryptonRibbonGroupButton clipboardCutRibbonGroupButton;
		private KryptonRibbonGroupButton clipboardCopyRibbonGroupButton;
		/// <summary>
		/// Delete is reachable from the quick access toolbar here, while cut, copy and the two
		/// paste buttons above are group buttons inside clipboardRibbonGroup triples.
		/// </summary>
		private KryptonRibbonQATButton clipboardDeleteRibbonQATButton;
		private ClipboardStatusComponent clipboardStatus;
		private KryptonRibbonTab debugRibbonTab;
		private KryptonRibbonGroup debugEditRibbonGroup;
		private KryptonRibbonGroupLines debugEditRibbonGroupLines1;
		private KryptonRibbonGroupComboBox debugEditModeRibbonGroupComboBox;
		private RgvsZoomToolStrip rgvsZoomToolStrip;
		private KryptonRibbonTab layoutRibbonTab;
		private KryptonRibbonGroup paragraphRibbonGroup2;
		private KryptonRibbonGroupLines paragraphRibbonGroupLines2;
		private KryptonRibbonGroupCluster paragraphTextAlignRibbonGroupCluster3;
		/// <summary>
		/// This is the second set of text-justify cluster buttons, suffixed 2 and held in
		/// paragraphRibbonGroup2. A matching set suffixed 1 sits in paragraphRibbonGroup1 further
		/// down, and each justify mode has one command field. Adding a mode along the existing
		/// pattern takes one command and a button in each of the two paragraph groups.
		/// </summary>
		private KryptonRibbonGroupClusterButton textJustifyLeftRibbonGroupClusterButton2;
		private KryptonRibbonGroupClusterButton textJustifyCenterRibbonGroupClusterButton2;
		private KryptonRibbonGroupClusterButton textJustifyBlockRibbonGroupClusterButton2;
		private KryptonRibbonGroupClusterButton textJustifyRightRibbonGroupClusterButton2;
		/// <summary>
		/// Kerning baseline and spacing are ribbon numeric up-downs, with a KryptonRibbonGroupLabel
		/// for each declared further down. They hold a numeric Value bounded by their Minimum and
		/// Maximum rather than free text.
		/// </summary>
		private KryptonRibbonGroupNumericUpDown kerningBaselineRibbonGroupNumericUpDown;
		private WindowManagerComponent windowManagerComponent;
		private TextJustifyStatusComponent textJustifyStatus;
		private KryptonRibbonGroupNumericUpDown kerningSpacingRibbonGroupNumericUpDown;
		private KerningCmdComponent kerningCommandos;
		private KryptonRibbonGroup alignRibbonGroup;
		private KryptonRibbonGroupLines alignRibbonGroupLines1;
		private KryptonRibbonGroupCluster alignHrzRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton blockAlignLeftRibbonGroupClusterButton;
		private KryptonRibbonGroupClusterButton blockAlignHrzCenterRibbonGroupClusterButton;
		private KryptonRibbonGroupClusterButton blockAlignRightRibbonGroupClusterButton;
		private KryptonRibbonGroupCluster alignVrtRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton blockAlignTopRibbonGroupClusterButton;
		private KryptonRibbonGroupClusterButton blockAlignVrtCenterRibbonGroupClusterButton;
		private KryptonRibbonGroupClusterButton blockAlignBottomRibbonGroupClusterButton;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
		private KryptonRibbonGroupTriple alignDeepRibbonGroupTriple;
		private KryptonRibbonGroupButton blockToFirstRibbonGroupButton;
		private KryptonRibbonGroupTriple alignDeepRibbonGroupTriple2;
		private KryptonRibbonGroupButton blockToFrontRibbonGroupButton;
		private KryptonRibbonGroupButton blockToBackRibbonGroupButton;
		private KryptonRibbonGroupButton blockToLastRibbonGroupButton;
		private BlockDeepStatusComponent blockDeepStatus;
		private BlockAlignStatusComponent blockAlignStatus;
		/// <summary>
		/// Most actions are CommandComponent objects, one per action, from here onward. Seven
		/// action fields are Krypton's own KryptonCommand instead: newEmptyProjectCommand,
		/// extendeColorSpaceCommand, rollOptimizerCommand, flickerFilterCommand and the three
		/// display commands. Three are OptionCommandComponent objects. Check the field type before
		/// wiring a new control to an action.
		/// </summary>
		private CommandComponent quitCommand;
		private CommandComponent openProjectCommand;
		private CommandComponent saveProjectCommand;
		private CommandComponent saveAsProjectCommand;
		private CommandComponent undoCommand;
		private CommandComponent redoCommand;
		private CommandComponent startPlayCommand;
		private CommandComponent stopPlayCommand;
		private CommandComponent clipboardCutCommand;
		private CommandComponent clipboardCopyCommand;
		private CommandComponent clipboardPasteCommand;
		private CommandComponent clipboardDeleteCommand;
		private CommandComponent gotoFirstTimeCommand;
		private CommandComponent blockAlignLeftCommand;
		private CommandComponent blockAlignHrzCenterCommand;
		private CommandComponent blockAlignTopCommand;
		private CommandComponent blockAlignBottomCommand;
		private CommandComponent blockAlignVrtCenterCommand;
		private CommandComponent blockToFirstCommand;
		private CommandComponent blockToLastCommand;
		private CommandComponent blockToFrontCommand;
		private CommandComponent blockToBackCommand;
		/// <summary>
		/// Five justify commands exist: Left, Center, Block, Right here, and Words declared further
		/// down. Each of them stands against two cluster buttons, one per paragraph group.
		/// </summary>
		private CommandComponent textJustifyLeftCommand;
		private CommandComponent textJustifyCenterCommand;
		private CommandComponent textJustifyBlockCommand;
		private CommandComponent textJustifyRightCommand;
		private CommandComponent gotoLastTimeCommand;
		private KryptonRibbonGroupCheckBox blockAlignSafeAreaOptionRibbonGroupCheckBox;
		private KryptonRibbonGroupCluster paragraphTextAlignRibbonGroupCluster4;
		/// <summary>
		/// One option command with two toggles named after it. These are
		/// blockAlignSafeAreaOptionRibbonGroupCheckBox above and
		/// blockAlignSafeAreaOptionContextMenuItem further down.
		/// </summary>
		private OptionCommandComponent blockAlignSafeAreaOptionCommand;
		private KryptonRibbonGroup kerningRibbonGroup;
		private KryptonRibbonGroupLines kerningRibbonGroupLines;
		private CommandComponent textJustifyWordsCommand;
		private KryptonRibbonGroupClusterButton textJustifyWordsRibbonGroupClusterButton2;
		/// <summary>
		/// These three are CommandComponent objects like the commands above, even though their
		/// names end in Component rather than Command. A search for "Command" suffixes will miss
		/// them.
		/// </summary>
		private CommandComponent blockJustifyWidthComponent;
		private CommandComponent blockJustifyHeightComponent;
		private CommandComponent blockJustifySizeComponent;
		private KryptonRibbonGroupTriple alignRibbonGroupTriple1;
		/// <summary>
		/// A single group button stands for the three block-justify actions.
		/// blockJustifyContextMenu with blockJustifyContextMenuItems carries one menu item for each
		/// of width, height and size.
		/// </summary>
		private KryptonRibbonGroupButton blockJustifyRibbonGroupButton;
		private KryptonContextMenu blockJustifyContextMenu;
		private KryptonContextMenuItems kryptonContextMenuItems1;
		private KryptonContextMenuItems blockJustifyContextMenuItems;
		private KryptonContextMenuItem blockJustifyWidthContextMenuItem;
		private KryptonContextMenuItem blockJustifySizeContextMenuItem;
		private KryptonContextMenuItem blockJustifyHeightContextMenuItem;
		private KryptonContextMenuColorColumns kryptonContextMenuColorColumns1;
		private KryptonContextMenuImageSelect kryptonContextMenuImageSelect1;
		private KryptonContextMenuColorColumns kryptonContextMenuColorColumns2;
		private KryptonRibbonTab designRibbonTab;
		private KryptonRibbonGroup designPresetsRibbonGroup;
		/// <summary>
		/// A KryptonRibbonGroupGallery shows a scrolling strip of images inside the group and can
		/// drop down to a larger view. It is the first of four galleries on the design, effects,
		/// route and image tabs.
		/// </summary>
		private KryptonRibbonGroupGallery presetsGlyphDesignRibbonGroupGallery;
		private KryptonRibbonGroupLabel kerningSpacingRibbonGroupLabel;
		private KryptonRibbonGroupLabel kerningBaselineRibbonGroupLabel;
		private DesignPresetGearComponent designPresetGear;
		private KryptonRibbonGroup fontRibbonGroup;
		private KryptonRibbonGroupLines fontFaceRibbonGroupLines1;
		private KryptonRibbonGroupComboBox fontNameRibbonGroupComboBox;
		private KryptonRibbonGroupComboBox fontHeightRibbonGroupComboBox;
		private FontNameComboboxExtensionComponent fontNameComboboxExtensionGear;
		private FontInfoComponent fontInfoGear;
		private FontHeightComboboxExtensionComponent fontHeightComboboxExtensionGear;
		private KryptonRibbonGroupCluster fontHeightStepperRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton largerFontHeightRibbonGroupClusterButton;
		private KryptonRibbonGroupClusterButton smallerFontHeightRibbonGroupClusterButton;
		private CommandComponent largerFontHeightCommand;
		private CommandComponent smallerFontHeightCommand;
		/// <summary>
		/// Bold, italic and tube each have a gear component here and two buttons: a cluster button
		/// in the font group and a large group button declared further down.
		/// </summary>
		private BoldGearComponent boldGear;
		private ItalicGearComponent italicGear;
		private TubeGearComponent tubeGear;
		private KryptonRibbonGroupCluster fontBoldRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton boldRibbonGroupClusterButton1;
		private KryptonRibbonGroupCluster fontItalicRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton italicRibbonGroupClusterButton1;
		private KryptonRibbonGroupCluster fontTubeRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton tubeRibbonGroupClusterButton1;
		private KryptonRibbonGroup designAttrRibbonGroup;
		private KryptonRibbonGroupTriple designAttrRibbonGroupTriple1;
		private KryptonRibbonGroupButton opacityRibbonGroupButton;
		private KryptonRibbonGroupButton blurRibbonGroupButton;
		private KryptonRibbonGroup glyphFlipRibbonGroup;
		private KryptonRibbonGroupLines glyphFlipRibbonGroupLines;
		private KryptonRibbonGroupCheckBox formFlipHrzRibbonGroupCheckBox;
		private KryptonRibbonGroupCheckBox formFlipVrtRibbonGroupCheckBox;
		private KryptonRibbonGroup desginFlipRibbonGroup;
		private KryptonRibbonGroupLines flipRibbonGroupLines1;
		private KryptonRibbonGroupCheckBox flipHrzRibbonGroupCheckBox;
		private KryptonRibbonGroup kryptonRibbonGroup1;
		private KryptonRibbonGroupLines kryptonRibbonGroupLines1;
		private KryptonRibbonGroupCheckBox kryptonRibbonGroupCheckBox1;
		private CommandComponent glyphFlipHrzCommand;
		private CommandComponent glyphFlipVrtCommand;
		private GlyphFlipStatusComponent glyphFlipStatus;
		private OpacityGearComponent opacityGear;
		private BlurGearComponent blurGear;
		private RotationGearComponent blockRotationGear;
		private KryptonRibbonGroupButton blockRotationRibbonGroupButton;
		private KryptonRibbonGroupCluster fontColorRibbonGroupCluster;
		/// <summary>
		/// A cluster colour button shows its SelectedColor as a strip under the image. Picking from
		/// its drop-down changes SelectedColor and raises SelectedColorChanged.
		/// </summary>
		private KryptonRibbonGroupClusterColorButton fontColorRibbonGroupClusterColorButton;
		private FontColorGearComponent fontColorGear;
		/// <summary>
		/// A ButtonSpecAppMenu is drawn in the bottom area of the ribbon's application menu, beside
		/// the menu's items rather than among them. exitButtonSpecAppMenu further down is the
		/// second one.
		/// </summary>
		private ButtonSpecAppMenu openSettingsButtonSpecAppMenu;
		private CommandComponent openSettingsCommand;
		private CommandComponent openDesignDetails;
		/// <summary>
		/// A KryptonContextMenuItem opens a submenu when its own Items collection holds entries.
		/// saveAsAppMenuItems is the collection declared beside it. KryptonContextMenuHeading
		/// entries such as exportAppMenuHeading are plain headings, not clickable items.
		/// </summary>
		private KryptonContextMenuItem saveAsAppMenuItem;
		private KryptonContextMenuItems saveAsAppMenuItems;
		private KryptonContextMenuItem saveAsProjectAppMenuItem;
		private KryptonContextMenuItem exportAnimationAppMenuItem;
		private KryptonContextMenuItem exportSingleFramesAppMenuItem;
		private KryptonContextMenuHeading kryptonContextMenuHeading1;
		private KryptonContextMenuHeading exportAppMenuHeading;
		private KryptonContextMenuHeading saveAsProjectProjectAppMenuHeading;
		private CommandComponent openExportSingleFrames;
		private CommandComponent openExportAnimation;
		private KryptonContextMenuSeparator kryptonContextMenuSeparator2;
		private KryptonRibbonGroup designFeatureRibbonGroup;
		private KryptonRibbonGroupTriple designFeatureRibbonGroupTriple2;
		private KryptonRibbonGroupButton designOutlineRibbonGroupButton;
		private KryptonRibbonGroupButton designShadowRibbonGroupButton;
		private KryptonRibbonGroupTriple designFeatureRibbonGroupTriple3;
		private KryptonRibbonGroupButton desginPersRibbonGroupButton;
		private KryptonRibbonGroupButton designAuraRibbonGroupButton;
		private KryptonRibbonGroupButton designGlowRibbonGroupButton;
		private KryptonRibbonGroupTriple designFeatureRibbonGroupTriple4;
		private KryptonRibbonGroupButton designBevelRibbonGroupButton;
		private ShadowGearComponent shadowGear;
		private PersGearComponent persGear;
		private OutlineGearComponent outlineGear;
		private AuraGearComponent auraGear;
		private BevelGearComponent bevelGear;
		private GlowGearComponent glowGear;
		private KryptonRibbonGroupComboBox debugEffectLevelRibbonGroupComboBox;
		private KryptonRibbonTab effectsRibbonTab;
		private KryptonRibbonGroup effectPresetsRibbonGroup;
		private KryptonRibbonGroupGallery presetsEffectRibbonGroupGallery;
		private EffectPresetGearComponent effectPresetGear;
		/// <summary>
		/// The first of two TrackingControllerComponent instances. The second,
		/// trackingControllerEffectDatas, is declared further down. Each instance has its own
		/// instance fields, so state set on one does not show in the other.
		/// </summary>
		private TrackingControllerComponent trackingControllerTextDesign;
		private KryptonRibbonGroupCluster fontRemoveDesignAttrRibbonGroupCluster;
		private KryptonRibbonGroupClusterButton removeDesignAttributesRibbonGroupClusterButton;
		private KryptonRibbonGroupTriple effectLevelRibbonGroupTriple;
		private KryptonRibbonGroupButton effectLevelInRibbonGroupButton;
		private KryptonRibbonGroupButton effectLevelTotalRibbonGroupButton;
		private KryptonRibbonGroupButton effectLevelOutRibbonGroupButton;
		private CommandComponent selectInEffectCommand;
		private CommandComponent selectTotalEffectCommand;
		private CommandComponent selectOutEffectCommand;
		private EffectLevelGearComponent fxLevelGear;
		private KryptonRibbonGroup effectSpeedRibbonGroup;
		private CommandComponent fasterEffectSpeedCommand;
		private CommandComponent slowerEffectSpeedCommand;
		private EffectSpeedGearComponent effectSpeedGear;
		private KryptonContextMenuItem newProjectAppMenuItem;
		private CommandComponent newProjectWizardCommand;
		private WizardProjectGearComponent wizardProjectGear;
		private KryptonRibbonTab insertRibbonTab;
		private KryptonRibbonGroup insertWizardRibbonGroup;
		private KryptonRibbonGroupTriple insertWizardRibbonGroupTriple;
		private KryptonRibbonGroupButton insertWizardRibbonGroupButton;
		private CommandComponent insertWizardCommand;
		/// <summary>
		/// Quitting has three objects: this app-menu button spec, quitContextMenuItem and
		/// quitCommand.
		/// </summary>
		private ButtonSpecAppMenu exitButtonSpecAppMenu;
		private KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
		private KryptonRibbonGroupButton kryptonRibbonGroupButton1;
		/// <summary>
		/// Unlike the CommandComponent fields, this is a Krypton KryptonCommand. Any Krypton button
		/// whose KryptonCommand property points at it takes its Text, Enabled and Checked state
		/// from the command and raises the command's Execute event when clicked.
		/// </summary>
		private KryptonCommand newEmptyProjectCommand;
		private CommandComponent deleteEffectCommand;
		private KryptonRibbonGroup editRibbonGroup2;
		private KryptonRibbonGroupTriple editPointRibbonGroupTriple2;
		private KryptonRibbonGroupButton genericEditModeRibbonButton;
		private KryptonRibbonGroupButton textEditModeRibbonButton;
		private CommandComponent genericEditModeCommand;
		private CommandComponent textEditModeCommand;
		private EditModeGearComponent editModeGear;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;
		private KryptonRibbonGroupTriple editModeRibbonGroupTriple3;
		private KryptonRibbonGroupButton editKerningRibbonGroupButton4;
		private KryptonRibbonGroupButton editGenericRibbonGroupButton5;
		private CommandComponent kerningEditModeCommand;
		private CommandComponent pathEditModeCommand;
		private KryptonRibbonGroupButton pathEditModeRibbonButton;
		/// <summary>
		/// A KryptonRibbonContext defines a contextual tab set. A tab whose ContextName equals this
		/// context's ContextName is shown only while the ribbon's SelectedContext includes that
		/// name, and a tab tied in that way stays hidden until code sets SelectedContext.
		/// </summary>
		private KryptonRibbonContext routeRibbonContext;
		private KryptonRibbonTab routeRibbonTab;
		private KryptonRibbonGroup routePresetsRibbonGroup;
		private KryptonRibbonGroupGallery routeDesignPresetsRibbonGroupGallery;
		private KryptonRibbonGroup routeEditModeRibbonGroup;
		private KryptonRibbonGroupTriple routeEditModeRibbonGroupTriple;
		private KryptonRibbonGroupButton routePathEditModeRibbonGroupButton;
		private KryptonRibbonGroupButton routeGenericEditModeRibbonGroupButton;
		/// <summary>
		/// A second DesignPresetGearComponent beside designPresetGear, paired with its own gallery
		/// on the route tab. The two instances keep separate instance state.
		/// </summary>
		private DesignPresetGearComponent routeDesignPresetGear;
		private CommandComponent mirroRouteGlyphCommand;
		private CommandComponent pathBlurLessCommand;
		private CommandComponent pathBlurMedCommand;
		private CommandComponent pathBlurGreatCommand;
		private CommandComponent pathFlipHorizontalCommand;
		private CommandComponent pathFlipVerticalCommand;
		private CommandComponent pathReverseCommand;
		private KryptonRibbonGroup routePathRibbonGroup;
		private KryptonRibbonGroupTriple routePathRibbonGroupTriple1;
		private KryptonRibbonGroupButton routePathBlurRibbonGroupButton;
		private KryptonRibbonGroupButton routePathDirectionRibbonGroupButton;
		private KryptonRibbonGroupTriple routePathRibbonGroupTriple2;
		private KryptonRibbonGroupButton pathSyncRouteRibbonGroupButton;
		private CommandComponent pathSyncRouteCommand;
		/// <summary>
		/// Path blur and path direction each use a drop-down KryptonContextMenu. Blur has three
		/// items (less, medium, great), each named like one of the three blur commands. Direction
		/// has two flips and a reverse, split by a separator.
		/// </summary>
		private KryptonContextMenu pathBlurContextMenu;
		private KryptonContextMenuItems kryptonContextMenuItems3;
		private KryptonContextMenuItem pathBlurLessContextMenuItem;
		private KryptonContextMenuItem pathBlurMedContextMenuItem;
		private KryptonContextMenuItem pathBlurGreatContextMenuItem;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator5;
		private KryptonContextMenu pathDirectionContextMenu;
		private KryptonContextMenuItems kryptonContextMenuItems4;
		private KryptonContextMenuItem pathFlipHorizontalContextMenuItem;
		private KryptonContextMenuItem pathFlipVerticalContextMenuItem;
		private KryptonContextMenuSeparator kryptonContextMenuSeparator3;
		private KryptonContextMenuItem pathReverseContextMenuItem;
		private KryptonRibbonGroupTriple routeDesignAttrRibbonGroupTriple;
		private KryptonRibbonGroupButton routeDesignMirroGlyphRibbonGroupButton;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator4;
		private KryptonRibbonGroupTriple routeEditRibbonGroupTriple;
		private KryptonRibbonGroupButton routeBoldRibbonGroupButton;
		/// <summary>
		/// A second BoldGearComponent, on the route tab, separate from boldGear on the design side.
		/// </summary>
		private BoldGearComponent routeBoldGear;
		private RouteGearComponent routeGear;
		private KryptonRibbonGroupButton routeDashRibbonGroupButton;
		private DashGearComponent dashGear;
		private KryptonContextMenuItem kryptonContextMenuItem1;
		private KryptonContextMenuItems kryptonContextMenuItems5;
		private KryptonRibbonGroupButton routeWalkingRibbonGroupButton;
		/// <summary>
		/// One of five DropDownPresetGearComponent instances in this list:
		/// travelerWalkingPresetGear, framePresetGear, maskPresetGear, symbolPresetGear and
		/// formPresetGear. They share a type but not instance state.
		/// </summary>
		private DropDownPresetGearComponent travelerWalkingPresetGear;
		private KryptonRibbonGroup routeTimeRibbonGroup;
		private KryptonRibbonGroupTriple routeTimeRibbonGroupTriple1;
		private KryptonRibbonGroupButton routeTimeRibbonGroupButton;
		/// <summary>
		/// A WinForms Timer raises Tick on the UI thread through the message loop, so its handler
		/// may touch controls directly. Its Interval is in milliseconds. Start on a timer that is
		/// already running does not restart the countdown, because setting Enabled to its current
		/// value changes nothing, so a fresh delay needs Stop followed by Start.
		/// </summary>
		private System.Windows.Forms.Timer openAppButtonMenuDelayTimer;
		private KryptonRibbonGroup insertFoilRibbonGroup;
		private KryptonRibbonGroupTriple insertFoilRibbonGroupTriple1;
		private KryptonRibbonGroupButton insertTextFoilRibbonGroupButton;
		private KryptonRibbonGroupButton insertImageFoilRibbonGroupButton;
		private CommandComponent insertImageFoilCommand;
		private CommandComponent insertTextFoilCommand;
		/// <summary>
		/// The second contextual tab set, holding imageRibbonTab. It follows the same ContextName
		/// and SelectedContext rule as routeRibbonContext.
		/// </summary>
		private KryptonRibbonContext imageRibbonContext;
		private KryptonRibbonTab imageRibbonTab;
		private KryptonRibbonGroup imagePresetsRibbonGroup;
		private KryptonRibbonGroupTriple imagePresetsRibbonGroupTriple;
		private DropDownPresetGearComponent framePresetGear;
		private EditImageGearComponent editImageGear;
		private CommandComponent insertImageFileCommand;
		private DropDownPresetGearComponent maskPresetGear;
		private KryptonContextMenuCheckBox kryptonContextMenuCheckBox1;
		private KryptonContextMenuItem blockAlignSafeAreaOptionContextMenuItem;
		private KryptonContextMenuSeparator kryptonContextMenuSeparator4;
		private KryptonContextMenuSeparator kryptonContextMenuSeparator5;
		private CommandComponent maskFlipHorizontalCommand;
		private CommandComponent maskFlipVerticalCommand;
		private CommandComponent textureFlipHorizontalCommand;
		private CommandComponent textureFlipVerticalCommand;
		private CommandComponent saveProjectAndExitCommand;
		private KryptonRibbonQATButton saveProjectAndExitRibbonQATButton;
		private CommandComponent aboutCommand;
		private KryptonContextMenuItem aboutContextMenuItem;
		private PluginRenderGearComponent pluginRenderGear;
		/// <summary>
		/// Plugin render options are KryptonCommand objects with matching ribbon checkboxes. When a
		/// KryptonRibbonGroupCheckBox is bound through its KryptonCommand property, its Checked
		/// state follows the command's Checked state, so setting it on the command updates every
		/// bound checkbox at once.
		/// </summary>
		private KryptonCommand extendeColorSpaceCommand;
		private KryptonCommand rollOptimizerCommand;
		private KryptonRibbonTab pluginRibbonTab;
		private KryptonRibbonGroup pluginRibbonGroup1;
		private KryptonRibbonGroupTriple pluginRibbonGroupTriple1;
		private KryptonRibbonGroupButton saveAndExitRibbonGroupButton;
		private KryptonRibbonGroup pluginRenderRibbonGroup;
		private KryptonRibbonGroupLines pluginRenderRibbonGroupLines;
		private KryptonRibbonGroupCheckBox extendeColorSpaceRibbonGroupCheckBox;
		private KryptonRibbonGroupCheckBox rollOptimizerRibbonGroupCheckBox;
		private KryptonCommand flickerFilterCommand;
		private KryptonRibbonGroupCheckBox flickerFilterRibbonGroupCheckBox;
		private DisplayOptionGearComponent displayOptionGear;
		private KryptonCommand displayTextSafeBordersCommand;
		private KryptonCommand displayVideoBackgroundCommand;
		private KryptonCommand displayTransparentCommand;
		private KryptonRibbonTab displayRibbonTab;
		private KryptonRibbonGroup displayBackgroundRibbonGroup;
		private KryptonRibbonGroupLines displayBackgroundRibbonGroupLines;
		private KryptonRibbonGroupCheckBox displayTransparentRibbonGroupCheckBox;
		private KryptonRibbonGroupCheckBox displayVideoBackgroundRibbonGroupCheckBox;
		private KryptonRibbonGroup displayBordersRibbonGroup;
		private KryptonRibbonGroupLines displayBordersRibbonGroupLines;
		private KryptonRibbonGroupCheckBox displayTextSafeBordersRibbonGroupCheckBox;
		private KryptonRibbonGroup pluginRenderOptionRibbonGroup;
		private KryptonRibbonGroupLines pluginRenderOptionRibbonGroupLines;
		/// <summary>
		/// Two video-background checkboxes exist, this one in the plugin render option group and
		/// displayVideoBackgroundRibbonGroupCheckBox on the display tab. There is a single
		/// displayVideoBackgroundCommand, and if both checkboxes are bound to it they follow one
		/// Checked state.
		/// </summary>
		private KryptonRibbonGroupCheckBox pluginRenderDisplayVideoBackgroundRibbonGroupCheckBox;
		/// <summary>
		/// The second TrackingControllerComponent, independent of trackingControllerTextDesign.
		/// </summary>
		private TrackingControllerComponent trackingControllerEffectDatas;
		private KryptonRibbonGroupTriple designAttrRibbonGroupTriple2;
		private KryptonRibbonGroupButton boldRibbonGroupButton;
		private KryptonRibbonGroupButton italicRibbonGroupButton;
		private KryptonRibbonGroupButton tubeRibbonGroupButton;
		/// <summary>
		/// A second FontColorGearComponent beside fontColorGear, declared next to the design
		/// texture colour button. Each instance keeps its own state.
		/// </summary>
		private FontColorGearComponent designColorGear;
		private KryptonRibbonGroupColorButton designTextureRibbonGroupColorButton;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator6;
		private KryptonRibbonGroupTriple insertWizardRibbonGroupTriple2;
		private KryptonRibbonGroupButton insertDiashowWizardRibbonGroupButton;
		private KryptonRibbonGroupButton insertVideowallWizardRibbonGroupButton;
		private KryptonRibbonGroupButton insertRouteWizardRibbonGroupButton;
		private CommandComponent insertDiashowWizardCommand;
		private CommandComponent insertVideowallWizardCommand;
		private CommandComponent insertRouteWizardCommand;
		private CommandComponent insertCollectionWizardCommand;
		private KryptonRibbonGroupTriple insertWizardRibbonGroupTriple3;
		private KryptonRibbonGroupButton insertCollectionWizardRibbonGroupButton;
		/// <summary>
		/// The second WinForms Timer, with the same UI-thread Tick behaviour as
		/// openAppButtonMenuDelayTimer. WM_TIMER messages are not queued up, so a Tick handler
		/// slower than Interval leads to skipped ticks rather than a backlog. A slow handler also
		/// stalls the whole UI while it runs.
		/// </summary>
		private System.Windows.Forms.Timer refreshCtrlTimer;
		private KryptonRibbonGroupGallery imageDesignPresetsRibbonGroupGallery;
		/// <summary>
		/// The image tab's preset gallery is paired with a PresetGalleryGearComponent, a different
		/// type from the DesignPresetGearComponent used for the design and route galleries.
		/// </summary>
		private PresetGalleryGearComponent imageDesignPresetGear;
		private StatusBarGearComponent statusBarGear;
		/// <summary>
		/// Three status labels that follow spacerToolStripStatusLabel in the status strip.
		/// ToolStripStatusLabel objects belong to the UI thread like their strip, so text updates
		/// from worker threads must be marshalled through Invoke or BeginInvoke.
		/// </summary>
		private ToolStripStatusLabel formatStatusLabel;
		private ToolStripStatusLabel foilStatusLabel;
		private ToolStripStatusLabel locatorStatusLabel;
		private KryptonRibbonGroup imageMaskRibbonGroup;
		private KryptonRibbonGroupTriple imageMaskGroupTriple1;
		private KryptonRibbonGroupButton imageMaskPresetsRibbonGroupButton;
		private KryptonRibbonGroupLines imageMaskRibbonGroupLines1;
		private KryptonRibbonGroupButton imageMaskDeleteRibbonGroupButton;
		private KryptonRibbonGroupButton imageMaskLoadRibbonGroupButton;
		private KryptonRibbonGroup imageTextureRibbonGroup;
		private KryptonRibbonGroupLines imageTextureRibbonGroupLines1;
		private KryptonRibbonGroupCheckBox imageTextureFlipHorizontalRibbonGroupCheckBox;
		private KryptonRibbonGroupCheckBox imageTextureFlipVerticalRibbonGroupCheckBox;
		private KryptonRibbonGroupSeparator imageMaskRibbonGroupSeparator1;
		private KryptonRibbonGroupLines kryptonRibbonGroupLines2;
		private KryptonRibbonGroupButton kryptonRibbonGroupButton4;
		private KryptonRibbonGroupButton kryptonRibbonGroupButton5;
		private KryptonRibbonGroupCheckBox kryptonRibbonGroupCheckBox2;
		private KryptonRibbonGroupCheckBox kryptonRibbonGroupCheckBox3;
		private KryptonRibbonGroupLines imageMaskRibbonGroupLines2;
		private KryptonRibbonGroupCheckBox imageMaskFlipHorizontalRibbonGroupCheckBox;
		private KryptonRibbonGroupCheckBox imageMaskFlipVerticalRibbonGroupCheckBox;
		private KryptonRibbonGroupCheckBox kryptonRibbonGroupCheckBox4;
		private KryptonRibbonGroupLines imageTextureRibbonGroupLines2;
		private KryptonRibbonGroupButton imageTextureLoadRibbonGroupButton;
		private KryptonRibbonGroupTriple imageTextureRibbonGroupTriple1;
		private KryptonRibbonGroupButton imageFramePresetsRibbonGroupButton;
		private KryptonRibbonGroupSeparator imageTextureRibbonGroupSeparator1;
		private KryptonRibbonGroupButton imageGlyphToggleHorizontalFlipRibbonGroupButton;
		private KryptonRibbonGroupButton imageGlyphToggleVerticalFlipRibbonGroupButton;
		private CommandComponent imageGlyphFlipHorizontalCommand;
		private CommandComponent imageGlyphFlipVerticalCommand;
		private CommandComponent maskDeleteCommand;
		private CommandComponent maskLoadFileCommand;
		private CommandComponent textureLoadFileCommand;
		private EditMaskGearComponent editMaskGear;
		private CommandComponent maskInverseCommand;
		private KryptonRibbonGroupCheckBox imageMaskInverseRibbonGroupCheckBox;
		/// <summary>
		/// Two delete-attribute commands: imageDeleteAttributesCommand here and
		/// frameDeleteAttributesCommand below. They face two delete-attribute buttons, one for the
		/// image glyph and one for the texture.
		/// </summary>
		private CommandComponent imageDeleteAttributesCommand;
		private KryptonRibbonGroupButton imageGlyphDeleteAttrRibbonGroupButton;
		private KryptonRibbonGroupButton imageTextureDeleteAttrRibbonGroupButton;
		private CommandComponent frameDeleteAttributesCommand;
		private KryptonRibbonGroup insertSymbolRibbonGroup;
		private KryptonRibbonGroupTriple insertSymbolRibbonGroupTriple;
		private KryptonRibbonGroupButton insertSymbolRibbonGroupButton;
		private DropDownPresetGearComponent symbolPresetGear;
		/// <summary>
		/// The third OptionCommandComponent, with insertSymbolNewBoxOptionRibbonGroupCheckBox as
		/// the toggle named after it in the insert symbol group.
		/// </summary>
		private OptionCommandComponent createNewGfxBoxOptionCommand;
		private KryptonRibbonGroupTriple insertSymbolRibbonGroupTriple2;
		private KryptonRibbonGroupButton insertSymbolGfxFileRibbonGroupButton;
		private KryptonRibbonGroupLines insertSymbolRibbonGroupLines;
		private KryptonRibbonGroupCheckBox insertSymbolNewBoxOptionRibbonGroupCheckBox;
		private KryptonRibbonGroupButton insertMaskFileRibbonGroupButton;
		private CommandComponent insertMaskFileCommand;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator7;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator9;
		private ToolTipPreviewComponent toolTipPreview;
		/// <summary>
		/// This field is named in PascalCase, unlike the camelCase fields around it. Searches for
		/// it must use AppGuardian exactly.
		/// </summary>
		private GuardianComponent AppGuardian;
		private CommandComponent insertComponentWizardCommand;
		private KryptonRibbonGroupButton insertComponentWizardRibbonGroupButton;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator8;
		private KryptonRibbonGroupTriple effectRibbonGroupTriple1;
		private KryptonRibbonGroupButton removeEffectRibbonGroupButton;
		private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator10;
		private CommandComponent insertScriptWizardCommand;
		private KryptonRibbonGroupButton insertScriptWizardRibbonGroupButton;
		private CommandComponent blockAlignRightCommand;
		private KryptonRibbonGroup layoutMetricRibbonGroup;
		private KryptonRibbonGroupLines layoutMetricRibbonGroupLines;
		/// <summary>
		/// A KryptonRibbonGroupCustomControl hosts an ordinary WinForms control inside a ribbon
		/// group through its CustomControl property. ribbonLayoutMetricControl is the control
		/// declared with it, and the effect timing group below pairs the same way with
		/// ribbonTimlineTimingControl.
		/// </summary>
		private KryptonRibbonGroupCustomControl layoutMetricRibbonGroupCustomControl;
		private RibbonLayoutMetricControl ribbonLayoutMetricControl;
		private KryptonRibbonGroup effectTimingRibbonGroup;
		private KryptonRibbonGroupLines effectTimingRibbonGroupLines;
		private KryptonRibbonGroupCustomControl effectTimingRibbonGroupCustomControl;
		private RibbonTimlineTimingControl ribbonTimlineTimingControl;
		private KryptonRibbonGroupTriple effectSpeedRibbonGroupTriple;
		private KryptonRibbonGroupButton effectFasterRibbonGroupButton;
		private KryptonRibbonGroupButton effectSlowerRibbonGroupButton;
		private KryptonRibbonGroupLabel effectSpeedRibbonGroupLabel;
		private KryptonRibbonGroupButton blockAlignCenterRibbonGroupButton;
		/// <summary>
		/// A third centre alignment command, distinct from blockAlignHrzCenterCommand and
		/// blockAlignVrtCenterCommand and with its own group button just above.
		/// </summary>
		private CommandComponent blockAlignCenterCommand;
		/// <summary>
		/// Keep-proportional is an option command, with
		/// blockAlignKeepProportionalOptionContextMenuItem as the menu entry named after it.
		/// </summary>
		private OptionCommandComponent keepProportionalOptionCommand;
		private KryptonContextMenuItem blockAlignKeepProportionalOptionContextMenuItem;
		private KryptonRibbonGroup paragraphRibbonGroup1;
		private KryptonRibbonGroupLines paragraphRibbonGroupLines1;
		private KryptonRibbonGroupCluster paragraphRibbonGroupCluster1;
		private KryptonRibbonGroupClusterButton textJustifyLeftRibbonGroupClusterButton1;
		private KryptonRibbonGroupClusterButton textJustifyCenterRibbonGroupClusterButton1;
		private KryptonRibbonGroupClusterButton textJustifyRightRibbonGroupClusterButton1;
		private KryptonRibbonGroupCluster paragraphRibbonGroupCluster2;
		private KryptonRibbonGroupClusterButton textJustifyBlockRibbonGroupClusterButton1;
		private KryptonRibbonGroupClusterButton textJustifyWordsRibbonGroupClusterButton1;
		private KryptonRibbonGroupButton insertFormRibbonGroupButton;
		private DropDownPresetGearComponent formPresetGear;
		/// <summary>
		/// HelpProvider supplies F1 help and the title-bar help button for controls given a help
		/// string, keyword or namespace through its Set methods. A control with none of these
		/// settings gets no help from it.
		/// </summary>
		private HelpProvider helpProvider;

		#endregion Designer Fields

		#region Private Fields

		/// <summary>
		/// A WindowManager reference, a different type from the WindowManagerComponent held in
		/// windowManagerComponent. As a reference field it is null until assigned.
		/// </summary>
		private WindowManager mWM;
		/// <summary>
		/// Both strings start as null rather than empty. Code reading the project file name must
		/// handle null for a project that was never saved or opened.
		/// </summary>
		private string mAppName;
		private string mProjectFilename;
		/// <summary>
		/// A bool field defaults to false, so a new form counts as unmodified until this is set.
		/// </summary>
		private bool mProjectModified;
		/// <summary>
		/// These three flags all start false, and each must be set explicitly before any check on
		/// it passes.
		/// </summary>
		private bool WorkspaceLoaded;
		private bool FormReady;
		private bool ApplicationStarted;
		/// <summary>
		/// The field has the same name as its type. Inside the class the bare name denotes the
		/// field, while C#'s same-name rule still lets static members of CanvasPageControl be
		/// reached through it.
		/// </summary>
		private melveLia.Heroglyph.UI.Controls.CanvasPageControl CanvasPageControl;
		private melveLia.Heroglyph.UI.Controls.TimelinePageControl TimelinePageControl;
		/// <summary>
		/// Two FoilViewControl instances, one for a storyboard view and one for a layer view. They
		/// are separate controls of one type with separate state.
		/// </summary>
		private melveLia.Heroglyph.UI.Controls.FoilViewControl FoilStoryboardViewControl;
		private melveLia.Heroglyph.UI.Controls.FoilViewControl FoilLayerViewControl;
		/// <summary>
		/// Typed only as Control, so any control can be held here, but members of a derived type
		/// need a cast.
		/// </summary>
		private System.Windows.Forms.Control TestControl;
		/// <summary>
		/// ButtonSpecAny buttons are drawn by Krypton only after being added to a ButtonSpecs
		/// collection of a form or control. These two are kept outside the Designer Fields region.
		/// </summary>
		private ButtonSpecAny mAboutButtonSpec;
		private ButtonSpecAny mHelpButtonSpec;
		/// <summary>
		/// A ribbon tab and group kept outside the Designer Fields region. Like the other tabs,
		/// they appear only once added to the ribbon's collections.
		/// </summary>
		private KryptonRibbonTab mLicRibbonTab;
		private KryptonRibbonGroup mLicUpgradeRibbonGroup;
		/// <summary>
		/// Starts false like every bool field.
		/// </summary>
		private bool FocusLost_Stat;

		#endregion Private Fields

        #region API Windows Encapsulation

        /// <summary>
        /// GetFocus returns the handle of the window that has keyboard focus within the calling
        /// thread's message queue, or IntPtr.Zero when none does. It only sees focus for the
        /// calling thread, so it must run on the UI thread. The handle can be compared with a
        /// control's Handle or passed to Control.FromHandle to find the focused WinForms control.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern IntPtr GetFocus();

        #endregion API Windows Encapsulation
    }
}
