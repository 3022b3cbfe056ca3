using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System;
using Drawing = System.Drawing;
using Resources = melveLia.Heroglyph.UI.Properties.Resources;
using melveLia.Heroglyph.UI.Controls;
using melveLia.Heroglyph.UI.Components;
using melveLia.UI.Workspace;

namespace melveLia.Heroglyph.UI
{
    partial class ProfessionalForm
    {
        #region  Component Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.rgvsZoomToolStrip = new melveLia.Heroglyph.UI.Controls.RgvsZoomToolStrip();
			this.formatStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.foilStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.locatorStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.spacerToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ribbonControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
			this.saveProjectRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
			this.saveProjectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
			this.undoRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
			this.undoCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.redoRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
			this.redoCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.clipboardDeleteRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
			this.clipboardDeleteCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.saveProjectAndExitRibbonQATButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonQATButton();
			this.saveProjectAndExitCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.newProjectAppMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.newProjectWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.openProjectAppMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.openProjectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.saveAsAppMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.saveAsAppMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.saveAsProjectProjectAppMenuHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
			this.saveAsProjectAppMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.saveAsProjectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.exportAppMenuHeading = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
			this.exportSingleFramesAppMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.openExportSingleFrames = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.exportAnimationAppMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.openExportAnimation = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonContextMenuSeparator1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
			this.aboutContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.aboutCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.quitContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.quitCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.openSettingsButtonSpecAppMenu = new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu();
			this.openSettingsCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.exitButtonSpecAppMenu = new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu();
			this.routeRibbonContext = new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext();
			this.imageRibbonContext = new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext();
			this.homeRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.clipboardRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.clipboardRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.clipboardPasteRibbonGroupButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.clipboardPasteCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.clipboardRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.clipboardCutRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.clipboardCutCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.clipboardCopyRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.clipboardCopyCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.editRibbonGroup2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.editPointRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.genericEditModeRibbonButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.genericEditModeCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.textEditModeRibbonButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.textEditModeCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.pathEditModeRibbonButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.pathEditModeCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.fontRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.fontFaceRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.fontNameRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
			this.fontHeightRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
			this.trackingControllerTextDesign = new melveLia.Heroglyph.UI.Components.TrackingControllerComponent(this.components);
			this.fontHeightStepperRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.largerFontHeightRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.largerFontHeightCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.smallerFontHeightRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.smallerFontHeightCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.fontBoldRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.boldRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.boldGear = new melveLia.Heroglyph.UI.Components.BoldGearComponent(this.components);
			this.boldRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.fontItalicRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.italicRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.italicGear = new melveLia.Heroglyph.UI.Components.ItalicGearComponent(this.components);
			this.italicRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.fontTubeRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.tubeRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.tubeGear = new melveLia.Heroglyph.UI.Components.TubeGearComponent(this.components);
			this.tubeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.fontColorRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.fontColorRibbonGroupClusterColorButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterColorButton();
			this.fontRemoveDesignAttrRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.removeDesignAttributesRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.paragraphRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.paragraphRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.paragraphRibbonGroupCluster1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.textJustifyLeftRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyLeftCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.textJustifyCenterRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyCenterCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.textJustifyRightRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyRightCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.paragraphRibbonGroupCluster2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.textJustifyBlockRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyBlockCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.textJustifyWordsRibbonGroupClusterButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyWordsCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.insertWizardRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.insertWizardRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.insertWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonRibbonGroupSeparator8 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.insertWizardRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.insertCollectionWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertCollectionWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertComponentWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertComponentWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertScriptWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertScriptWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonRibbonGroupSeparator6 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.insertWizardRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.insertDiashowWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertDiashowWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertVideowallWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertVideowallWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertRouteWizardRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertRouteWizardCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertFoilRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.insertFoilRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.insertTextFoilRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertTextFoilCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertImageFoilRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertImageFoilCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertSymbolRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.insertSymbolRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.insertSymbolRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.symbolPresetGear = new melveLia.Heroglyph.UI.Components.DropDownPresetGearComponent(this.components);
			this.insertFormRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.formPresetGear = new melveLia.Heroglyph.UI.Components.DropDownPresetGearComponent(this.components);
			this.kryptonRibbonGroupSeparator7 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.insertSymbolRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.insertSymbolGfxFileRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertImageFileCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.insertMaskFileRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.insertMaskFileCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonRibbonGroupSeparator9 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.insertSymbolRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.insertSymbolNewBoxOptionRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.createNewGfxBoxOptionCommand = new melveLia.Heroglyph.UI.Components.OptionCommandComponent(this.components);
			this.layoutRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.alignRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.alignRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.blockAlignCenterRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockAlignCenterCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.alignHrzRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.blockAlignLeftRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.blockAlignLeftCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockAlignHrzCenterRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.blockAlignHrzCenterCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockAlignRightRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.blockAlignRightCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.alignVrtRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.blockAlignTopRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.blockAlignTopCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockAlignVrtCenterRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.blockAlignVrtCenterCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockAlignBottomRibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.blockAlignBottomCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockAlignSafeAreaOptionRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.blockAlignSafeAreaOptionCommand = new melveLia.Heroglyph.UI.Components.OptionCommandComponent(this.components);
			this.alignRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.blockJustifyRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockJustifyContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.blockJustifyContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.blockJustifySizeContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.blockJustifySizeComponent = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockJustifyWidthContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.blockJustifyWidthComponent = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockJustifyHeightContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.blockJustifyHeightComponent = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonContextMenuSeparator2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
			this.blockAlignSafeAreaOptionContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.blockAlignKeepProportionalOptionContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.keepProportionalOptionCommand = new melveLia.Heroglyph.UI.Components.OptionCommandComponent(this.components);
			this.blockRotationRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockRotationGear = new melveLia.Heroglyph.UI.Components.RotationGearComponent(this.components);
			this.kryptonRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.alignDeepRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.blockToFirstRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockToFirstCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.alignDeepRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.blockToFrontRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockToFrontCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockToBackRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockToBackCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.blockToLastRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blockToLastCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.paragraphRibbonGroup2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.paragraphRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.paragraphTextAlignRibbonGroupCluster3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.textJustifyLeftRibbonGroupClusterButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyCenterRibbonGroupClusterButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyRightRibbonGroupClusterButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.paragraphTextAlignRibbonGroupCluster4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
			this.textJustifyBlockRibbonGroupClusterButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.textJustifyWordsRibbonGroupClusterButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
			this.glyphFlipRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.glyphFlipRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.formFlipHrzRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.glyphFlipHrzCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.formFlipVrtRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.glyphFlipVrtCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kerningRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.kerningRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.kerningSpacingRibbonGroupLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
			this.kerningSpacingRibbonGroupNumericUpDown = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
			this.kerningBaselineRibbonGroupLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
			this.kerningBaselineRibbonGroupNumericUpDown = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupNumericUpDown();
			this.kryptonRibbonGroupSeparator3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.editModeRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.editKerningRibbonGroupButton4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kerningEditModeCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.editGenericRibbonGroupButton5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.layoutMetricRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.layoutMetricRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.layoutMetricRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
			this.ribbonLayoutMetricControl = new melveLia.Heroglyph.UI.Controls.RibbonLayoutMetricControl();
			this.designRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.designPresetsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.presetsGlyphDesignRibbonGroupGallery = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupGallery();
			this.designAttrRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.designAttrRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.opacityRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.opacityGear = new melveLia.Heroglyph.UI.Components.OpacityGearComponent(this.components);
			this.blurRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.blurGear = new melveLia.Heroglyph.UI.Components.BlurGearComponent(this.components);
			this.designAttrRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.designFeatureRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.designFeatureRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.designTextureRibbonGroupColorButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupColorButton();
			this.designBevelRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.bevelGear = new melveLia.Heroglyph.UI.Components.BevelGearComponent(this.components);
			this.designOutlineRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.outlineGear = new melveLia.Heroglyph.UI.Components.OutlineGearComponent(this.components);
			this.designFeatureRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.designGlowRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.glowGear = new melveLia.Heroglyph.UI.Components.GlowGearComponent(this.components);
			this.designShadowRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.shadowGear = new melveLia.Heroglyph.UI.Components.ShadowGearComponent(this.components);
			this.designFeatureRibbonGroupTriple4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.desginPersRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.persGear = new melveLia.Heroglyph.UI.Components.PersGearComponent(this.components);
			this.designAuraRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.auraGear = new melveLia.Heroglyph.UI.Components.AuraGearComponent(this.components);
			this.effectsRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.effectPresetsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.presetsEffectRibbonGroupGallery = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupGallery();
			this.trackingControllerEffectDatas = new melveLia.Heroglyph.UI.Components.TrackingControllerComponent(this.components);
			this.effectLevelRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.effectLevelInRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.selectInEffectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.effectLevelTotalRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.selectTotalEffectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.effectLevelOutRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.selectOutEffectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonRibbonGroupSeparator10 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.effectRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.removeEffectRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.deleteEffectCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.effectSpeedRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.effectSpeedRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.effectFasterRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.fasterEffectSpeedCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.effectSpeedRibbonGroupLabel = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLabel();
			this.effectSlowerRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.slowerEffectSpeedCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.effectTimingRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.effectTimingRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.effectTimingRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
			this.ribbonTimlineTimingControl = new melveLia.Heroglyph.UI.Controls.RibbonTimlineTimingControl();
			this.routeRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.routePresetsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.routeDesignPresetsRibbonGroupGallery = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupGallery();
			this.routeDesignAttrRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.routeDesignMirroGlyphRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.mirroRouteGlyphCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.routeEditModeRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.routeEditModeRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.routePathEditModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.routeGenericEditModeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupSeparator4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.routeEditRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.routeBoldRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.routeBoldGear = new melveLia.Heroglyph.UI.Components.BoldGearComponent(this.components);
			this.routeDashRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.dashGear = new melveLia.Heroglyph.UI.Components.DashGearComponent(this.components);
			this.routeWalkingRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.travelerWalkingPresetGear = new melveLia.Heroglyph.UI.Components.DropDownPresetGearComponent(this.components);
			this.routePathRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.routePathRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.routePathBlurRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.pathBlurContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.kryptonContextMenuItems3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.pathBlurLessContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.pathBlurLessCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.pathBlurMedContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.pathBlurMedCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.pathBlurGreatContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.pathBlurGreatCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.routePathDirectionRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.pathDirectionContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.kryptonContextMenuItems4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.pathFlipHorizontalContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.pathFlipHorizontalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.pathFlipVerticalContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.pathFlipVerticalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonContextMenuSeparator3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
			this.pathReverseContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.pathReverseCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonRibbonGroupSeparator5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.routePathRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.pathSyncRouteRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.pathSyncRouteCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.routeTimeRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.routeTimeRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.routeTimeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.imageRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.imagePresetsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.imageDesignPresetsRibbonGroupGallery = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupGallery();
			this.imagePresetsRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.imageGlyphToggleHorizontalFlipRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.imageGlyphFlipHorizontalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageGlyphToggleVerticalFlipRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.imageGlyphFlipVerticalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageGlyphDeleteAttrRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.imageDeleteAttributesCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageTextureRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.imageTextureRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.imageFramePresetsRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.framePresetGear = new melveLia.Heroglyph.UI.Components.DropDownPresetGearComponent(this.components);
			this.imageTextureRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.imageTextureRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.imageTextureDeleteAttrRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.frameDeleteAttributesCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageTextureLoadRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.textureLoadFileCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageTextureRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.imageTextureFlipHorizontalRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.textureFlipHorizontalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageTextureFlipVerticalRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.textureFlipVerticalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageMaskRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.imageMaskGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.imageMaskPresetsRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.maskPresetGear = new melveLia.Heroglyph.UI.Components.DropDownPresetGearComponent(this.components);
			this.imageMaskRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
			this.imageMaskRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.imageMaskDeleteRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.maskDeleteCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageMaskLoadRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.maskLoadFileCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageMaskInverseRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.maskInverseCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageMaskRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.imageMaskFlipHorizontalRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.maskFlipHorizontalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.imageMaskFlipVerticalRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.maskFlipVerticalCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.displayRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.displayBackgroundRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.displayBackgroundRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.displayTransparentRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.displayTransparentCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.displayVideoBackgroundRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.displayVideoBackgroundCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.displayBordersRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.displayBordersRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.displayTextSafeBordersRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.displayTextSafeBordersCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.pluginRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.pluginRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.pluginRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.saveAndExitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.pluginRenderRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.pluginRenderRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.extendeColorSpaceRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.extendeColorSpaceCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.rollOptimizerRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.rollOptimizerCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.flickerFilterRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.flickerFilterCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.pluginRenderOptionRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.pluginRenderOptionRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.pluginRenderDisplayVideoBackgroundRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.debugRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
			this.debugEditRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.debugEditRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.debugEditModeRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
			this.debugEffectLevelRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
			this.kryptonRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.kryptonRibbonGroupButton1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.guiStyleContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.guiStylesContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.newEmptyProjectCommand = new ComponentFactory.Krypton.Toolkit.KryptonCommand();
			this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.wiseWorkspace = new melveLia.UI.Workspace.WiseWorkspace();
			this.clipboardRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.clipboardPasteRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupButton2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupButton3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
			this.gotoLastTimeCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.clipboardStatus = new melveLia.Heroglyph.UI.Components.ClipboardStatusComponent(this.components);
			this.textJustifyStatus = new melveLia.Heroglyph.UI.Components.TextJustifyStatusComponent(this.components);
			this.kerningCommandos = new melveLia.Heroglyph.UI.Components.KerningCmdComponent(this.components);
			this.blockDeepStatus = new melveLia.Heroglyph.UI.Components.BlockDeepStatusComponent(this.components);
			this.blockAlignStatus = new melveLia.Heroglyph.UI.Components.BlockAlignStatusComponent(this.components);
			this.startPlayCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.stopPlayCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.gotoFirstTimeCommand = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.kryptonContextMenuColorColumns1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuColorColumns();
			this.kryptonContextMenuImageSelect1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuImageSelect();
			this.kryptonContextMenuColorColumns2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuColorColumns();
			this.designPresetGear = new melveLia.Heroglyph.UI.Components.DesignPresetGearComponent(this.components);
			this.fontNameComboboxExtensionGear = new melveLia.Heroglyph.UI.Components.FontNameComboboxExtensionComponent(this.components);
			this.fontInfoGear = new melveLia.Heroglyph.UI.Components.FontInfoComponent(this.components);
			this.fontHeightComboboxExtensionGear = new melveLia.Heroglyph.UI.Components.FontHeightComboboxExtensionComponent(this.components);
			this.desginFlipRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.flipRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.flipHrzRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.kryptonRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
			this.kryptonRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.kryptonRibbonGroupCheckBox1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.glyphFlipStatus = new melveLia.Heroglyph.UI.Components.GlyphFlipStatusComponent(this.components);
			this.fontColorGear = new melveLia.Heroglyph.UI.Components.FontColorGearComponent(this.components);
			this.openDesignDetails = new melveLia.Heroglyph.UI.Components.CommandComponent(this.components);
			this.kryptonContextMenuHeading1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading();
			this.effectPresetGear = new melveLia.Heroglyph.UI.Components.EffectPresetGearComponent(this.components);
			this.fxLevelGear = new melveLia.Heroglyph.UI.Components.EffectLevelGearComponent(this.components);
			this.effectSpeedGear = new melveLia.Heroglyph.UI.Components.EffectSpeedGearComponent(this.components);
			this.wizardProjectGear = new melveLia.Heroglyph.UI.Components.WizardProjectGearComponent(this.components);
			this.editModeGear = new melveLia.Heroglyph.UI.Components.EditModeGearComponent(this.components);
			this.routeDesignPresetGear = new melveLia.Heroglyph.UI.Components.DesignPresetGearComponent(this.components);
			this.routeGear = new melveLia.Heroglyph.UI.Components.RouteGearComponent(this.components);
			this.kryptonContextMenuItem1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
			this.kryptonContextMenuItems5 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
			this.openAppButtonMenuDelayTimer = new System.Windows.Forms.Timer(this.components);
			this.editImageGear = new melveLia.Heroglyph.UI.Components.EditImageGearComponent(this.components);
			this.kryptonContextMenuCheckBox1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox();
			this.kryptonContextMenuSeparator4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
			this.kryptonContextMenuSeparator5 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
			this.pluginRenderGear = new melveLia.Heroglyph.UI.Components.PluginRenderGearComponent(this.components);
			this.displayOptionGear = new melveLia.Heroglyph.UI.Components.DisplayOptionGearComponent(this.components);
			this.designColorGear = new melveLia.Heroglyph.UI.Components.FontColorGearComponent(this.components);
			this.refreshCtrlTimer = new System.Windows.Forms.Timer(this.components);
			this.imageDesignPresetGear = new melveLia.Heroglyph.UI.Components.PresetGalleryGearComponent(this.components);
			this.statusBarGear = new melveLia.Heroglyph.UI.Components.StatusBarGearComponent(this.components);
			this.kryptonRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
			this.kryptonRibbonGroupButton4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupButton5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
			this.kryptonRibbonGroupCheckBox2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.kryptonRibbonGroupCheckBox3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.kryptonRibbonGroupCheckBox4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
			this.editMaskGear = new melveLia.Heroglyph.UI.Components.EditMaskGearComponent(this.components);
			this.toolTipPreview = new melveLia.Heroglyph.UI.Components.ToolTipPreviewComponent(this.components);
			this.AppGuardian = new melveLia.Heroglyph.UI.Components.GuardianComponent(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.statusStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonLayoutMetricControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonTimlineTimingControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
			this.kryptonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wiseWorkspace)).BeginInit();
			this.SuspendLayout();

			// kryptonManager
			kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2010Black;
			//
			// statusStrip
			//
			this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rgvsZoomToolStrip,
            this.formatStatusLabel,
            this.foilStatusLabel,
            this.locatorStatusLabel});
			this.statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.statusStrip.Location = new System.Drawing.Point(0, 137);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
			this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
			this.statusStrip.Size = new System.Drawing.Size(1262, 24);
			this.statusStrip.TabIndex = 0;
			this.statusStrip.Text = "statusStrip";
			//
			// rgvsZoomToolStrip
			//
			this.rgvsZoomToolStrip.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.rgvsZoomToolStrip.BackColor = System.Drawing.Color.Transparent;
			this.rgvsZoomToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rgvsZoomToolStrip.Name = "rgvsZoomToolStrip";
			this.rgvsZoomToolStrip.Size = new System.Drawing.Size(180, 22);
			this.rgvsZoomToolStrip.Text = "Zoom";
			this.rgvsZoomToolStrip.WindowManager = null;
			//
			// formatStatusLabel
			//
			this.formatStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.formatStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
			this.formatStatusLabel.ForeColor = System.Drawing.Color.SandyBrown;
			this.formatStatusLabel.IsLink = true;
			this.formatStatusLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.formatStatusLabel.Name = "formatStatusLabel";
			this.formatStatusLabel.Size = new System.Drawing.Size(47, 19);
			this.formatStatusLabel.Text = "format";
			this.formatStatusLabel.Click += new System.EventHandler(this.formatStatusLabel_Click);
			//
			// foilStatusLabel
			//
			this.foilStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.foilStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
			this.foilStatusLabel.ForeColor = System.Drawing.Color.SandyBrown;
			this.foilStatusLabel.IsLink = true;
			this.foilStatusLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.foilStatusLabel.Name = "foilStatusLabel";
			this.foilStatusLabel.Size = new System.Drawing.Size(28, 19);
			this.foilStatusLabel.Text = "foil";
			this.foilStatusLabel.Click += new System.EventHandler(this.foilStatusLabel_Click);
			//
			// locatorStatusLabel
			//
			this.locatorStatusLabel.Name = "locatorStatusLabel";
			this.locatorStatusLabel.Size = new System.Drawing.Size(44, 19);
			this.locatorStatusLabel.Text = "locator";
			//
			// spacerToolStripStatusLabel
			//
			this.spacerToolStripStatusLabel.Name = "spacerToolStripStatusLabel";
			this.spacerToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
			//
			// ribbonControl
			//
			this.ribbonControl.HideRibbonSize = new System.Drawing.Size(250, 150);
			this.ribbonControl.Name = "ribbonControl";
			this.ribbonControl.QATButtons.AddRange(new System.ComponentModel.Component[] {
            this.saveProjectRibbonQATButton,
            this.undoRibbonQATButton,
            this.redoRibbonQATButton,
            this.clipboardDeleteRibbonQATButton,
            this.saveProjectAndExitRibbonQATButton});
			this.ribbonControl.RibbonAppButton.AppButtonImage = null;
			this.ribbonControl.RibbonAppButton.AppButtonMaxRecentSize = new System.Drawing.Size(500, 400);
			this.ribbonControl.RibbonAppButton.AppButtonMenuItems.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.newProjectAppMenuItem,
            this.openProjectAppMenuItem,
            this.saveAsAppMenuItem,
            this.kryptonContextMenuSeparator1,
            this.aboutContextMenuItem,
            this.quitContextMenuItem});
			this.ribbonControl.RibbonAppButton.AppButtonMinRecentSize = new System.Drawing.Size(400, 300);
			this.ribbonControl.RibbonAppButton.AppButtonSpecs.AddRange(new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu[] {
            this.openSettingsButtonSpecAppMenu,
            this.exitButtonSpecAppMenu});
			this.ribbonControl.RibbonContexts.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext[] {
            this.routeRibbonContext,
            this.imageRibbonContext});
			this.ribbonControl.RibbonTabs.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
            this.homeRibbonTab,
            this.insertRibbonTab,
            this.layoutRibbonTab,
            this.designRibbonTab,
            this.effectsRibbonTab,
            this.routeRibbonTab,
            this.imageRibbonTab,
            this.displayRibbonTab,
            this.pluginRibbonTab,
            this.debugRibbonTab});
			this.ribbonControl.SelectedContext = "Route,Image";
			this.ribbonControl.SelectedTab = this.routeRibbonTab;
			this.ribbonControl.Size = new System.Drawing.Size(1262, 114);
			this.ribbonControl.TabIndex = 1;
			this.ribbonControl.AppButtonMenuOpening += new System.ComponentModel.CancelEventHandler(this.ribbonControl_AppButtonMenuOpening);
			this.ribbonControl.SelectedTabChanged += new System.EventHandler(this.ribbonControl_SelectedTabChanged);
			this.ribbonControl.AppButtonMenuClosed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ribbonControl_AppButtonMenuClosed);
			//
			// saveProjectRibbonQATButton
			//
			this.saveProjectRibbonQATButton.Image = null;
			this.saveProjectRibbonQATButton.KryptonCommand = this.saveProjectCommand;
			this.saveProjectRibbonQATButton.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control;
			this.saveProjectRibbonQATButton.Text = "Save";
			this.saveProjectRibbonQATButton.ToolTipBody = "Save Project";
			//
			// saveProjectCommand
			//
			this.saveProjectCommand.Command = melveLia.Heroglyph.UI.EnumValues.SaveProject;
			this.saveProjectCommand.ImageLarge = Properties.Resources.SaveProject24;
			this.saveProjectCommand.ImageSmall = Properties.Resources.SaveProject16;
			this.saveProjectCommand.WindowManagerComponent = this.windowManagerComponent;
			this.windowManagerComponent.WindowManager = null;
			//
			// undoRibbonQATButton
			//
			this.undoRibbonQATButton.Image = null;
			this.undoRibbonQATButton.KryptonCommand = this.undoCommand;
			this.undoRibbonQATButton.ShortcutKeys = System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control;
			//
			// undoCommand
			//
			this.undoCommand.Command = melveLia.Heroglyph.UI.EnumValues.Undo;
			this.undoCommand.ImageSmall = Properties.Resources.Undo16;
			this.undoCommand.WindowManagerComponent = this.windowManagerComponent;
			//
			// redoRibbonQATButton
			//
			this.redoRibbonQATButton.Image = null;
			this.redoRibbonQATButton.KryptonCommand = this.redoCommand;
			//
			// redoCommand
			//
			this.redoCommand.Command = melveLia.Heroglyph.UI.EnumValues.Redo;
			this.redoCommand.ImageSmall = Properties.Resources.Redo16;
			this.redoCommand.WindowManagerComponent = this.windowManagerComponent;
			//
			// clipboardDeleteRibbonQATButton
			//
			this.clipboardDeleteRibbonQATButton.Image = null;
			this.clipboardDeleteRibbonQATButton.KryptonCommand = this.clipboardDeleteCommand;
			this.clipboardDeleteRibbonQATButton.Text = "Delete";
			//
			// clipboardDeleteCommand
			//
			this.clipboardDeleteCommand.Command = melveLia.Heroglyph.UI.EnumValues.Delete;
			this.clipboardDeleteCommand.ImageSmall = Properties.Resources.ClipboardDelete16;
			this.clipboardDeleteCommand.WindowManagerComponent = this.windowManagerComponent;
			//
			// saveProjectAndExitRibbonQATButton
			//
			this.saveProjectAndExitRibbonQATButton.Image = null;
			this.saveProjectAndExitRibbonQATButton.KryptonCommand = this.saveProjectAndExitCommand;
			this.saveProjectAndExitRibbonQATButton.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.saveProjectAndExitRibbonQATButton.Text = "Save & Exit";
			//
			// saveProjectAndExitCommand
			//
			this.saveProjectAndExitCommand.Command = melveLia.Heroglyph.UI.EnumValues.SaveProjectAndExit;
			this.saveProjectAndExitCommand.ImageLarge = Properties.Resources.Plugin32;
			this.saveProjectAndExitCommand.ImageSmall = Properties.Resources.Plugin16;
			this.saveProjectAndExitCommand.WindowManagerComponent = this.windowManagerComponent;
			this.saveProjectAndExitCommand.Execute += new System.EventHandler(this.saveProjectAndExitCommand_Execute);
			//
			// newProjectAppMenuItem
			//
			this.newProjectAppMenuItem.KryptonCommand = this.newProjectWizardCommand;
			this.newProjectAppMenuItem.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
			this.newProjectAppMenuItem.SplitSubMenu = true;
			this.newProjectAppMenuItem.Text = "Menu Item";
			//
			// newProjectWizardCommand
			//
			this.newProjectWizardCommand.ImageLarge = Properties.Resources.NewProject24;
			this.newProjectWizardCommand.ImageSmall = Properties.Resources.NewProject24;

			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
		}

#endregion
    }
}
