/*
 * Configures the application menu, ribbon tabs, groups and buttons, binding buttons to command
 * objects that carry a command value and the shared window manager component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using Microsoft.Win32;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;

using melveLia;
using melveLia.Heroglyph.HeroglyphTools;
using melveLia.Heroglyph.UI.Tracker;


namespace melveLia.Heroglyph.UI
{
    public partial class ProfessionalForm : KryptonForm, IWindowManagerRef
    {
        #region InitializeComponentPart2

        /// <summary>
        /// Only assigns properties and handlers, so every referenced field must already be
        /// constructed before this runs, or the first access throws a NullReferenceException.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // newProjectWizardCommand
            // 
            this.newProjectWizardCommand.Text = "New";
            this.newProjectWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            this.newProjectWizardCommand.Execute += new System.EventHandler(this.newProjectWizardCommand_Execute);
            // 
            // openProjectAppMenuItem
            // 
            this.openProjectAppMenuItem.KryptonCommand = this.openProjectCommand;
            this.openProjectAppMenuItem.LargeKryptonCommandImage = true;
            this.openProjectAppMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.openProjectAppMenuItem.Text = "Open Project...";
            // 
            // openProjectCommand
            // 
            this.openProjectCommand.Command = EnumValues.OpenProject;
            this.openProjectCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.OpenProject24;
            this.openProjectCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.OpenProject16;
            this.openProjectCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // saveAsAppMenuItem
            // 
            this.saveAsAppMenuItem.AutoClose = false;
            this.saveAsAppMenuItem.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.saveAsAppMenuItems});
            this.saveAsAppMenuItem.Text = "Sichern als";
            // 
            // saveAsAppMenuItems
            // 
            this.saveAsAppMenuItems.ImageColumn = false;
            this.saveAsAppMenuItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.saveAsProjectProjectAppMenuHeading,
            this.saveAsProjectAppMenuItem,
            this.exportAppMenuHeading,
            this.exportSingleFramesAppMenuItem,
            this.exportAnimationAppMenuItem});
            this.saveAsAppMenuItems.StandardStyle = false;
            // 
            // saveAsProjectProjectAppMenuHeading
            // 
            this.saveAsProjectProjectAppMenuHeading.ExtraText = "";
            this.saveAsProjectProjectAppMenuHeading.Text = "Projektdatei sichern";
            // 
            // saveAsProjectAppMenuItem
            // 
            this.saveAsProjectAppMenuItem.ExtraText = "Projekt sichern unter...";
            this.saveAsProjectAppMenuItem.KryptonCommand = this.saveAsProjectCommand;
            this.saveAsProjectAppMenuItem.LargeKryptonCommandImage = true;
            this.saveAsProjectAppMenuItem.Text = "Projektdatei";
            // 
            // saveAsProjectCommand
            // 
            this.saveAsProjectCommand.Command = EnumValues.SaveAsProject;
            this.saveAsProjectCommand.ExtraText = "Projekt unter einem neuen Namen sichern";
            this.saveAsProjectCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.SaveAsProject48;
            this.saveAsProjectCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.SaveAsProject24;
            this.saveAsProjectCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // exportAppMenuHeading
            // 
            this.exportAppMenuHeading.ExtraText = "";
            this.exportAppMenuHeading.Text = "Grafikdatei exportieren";
            // 
            // exportSingleFramesAppMenuItem
            // 
            this.exportSingleFramesAppMenuItem.ExtraText = "Einzelbilder-Sequenz";
            this.exportSingleFramesAppMenuItem.KryptonCommand = this.openExportSingleFrames;
            this.exportSingleFramesAppMenuItem.LargeKryptonCommandImage = true;
            this.exportSingleFramesAppMenuItem.Text = "Einzelbild(er)";
            // 
            // openExportSingleFrames
            // 
            this.openExportSingleFrames.Command = EnumValues.OpenExportSingleFrames;
            this.openExportSingleFrames.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.JpgFile48;
            this.openExportSingleFrames.Text = "OpenExportSingleFrames";
            this.openExportSingleFrames.WindowManagerComponent = this.windowManagerComponent;
            // 
            // exportAnimationAppMenuItem
            // 
            this.exportAnimationAppMenuItem.ExtraText = "Animation als Datei exportieren";
            this.exportAnimationAppMenuItem.KryptonCommand = this.openExportAnimation;
            this.exportAnimationAppMenuItem.LargeKryptonCommandImage = true;
            this.exportAnimationAppMenuItem.Text = "Animation";
            // 
            // openExportAnimation
            // 
            this.openExportAnimation.Command = EnumValues.OpenExportAnimation;
            this.openExportAnimation.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.AviFile48;
            this.openExportAnimation.Text = "OpenExportAnimation";
            this.openExportAnimation.WindowManagerComponent = this.windowManagerComponent;
            // 
            // aboutContextMenuItem
            // 
            this.aboutContextMenuItem.KryptonCommand = this.aboutCommand;
            this.aboutContextMenuItem.Text = "";
            // 
            // aboutCommand
            // 
            this.aboutCommand.Command = EnumValues.About;
            this.aboutCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // quitContextMenuItem
            // 
            this.quitContextMenuItem.KryptonCommand = this.quitCommand;
            this.quitContextMenuItem.LargeKryptonCommandImage = true;
            this.quitContextMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control)));
            this.quitContextMenuItem.Text = "Menu Item";
            this.quitContextMenuItem.Visible = false;
            // 
            // quitCommand
            // 
            this.quitCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Exit24;
            this.quitCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Exit24;
            this.quitCommand.WindowManagerComponent = this.windowManagerComponent;
            this.quitCommand.Execute += new System.EventHandler(this.quitCommand_Execute);
            // 
            // openSettingsButtonSpecAppMenu
            // 
            this.openSettingsButtonSpecAppMenu.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.False;
            this.openSettingsButtonSpecAppMenu.KryptonCommand = this.openSettingsCommand;
            this.openSettingsButtonSpecAppMenu.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.ListItem;
            this.openSettingsButtonSpecAppMenu.Text = "Einstellungen";
            this.openSettingsButtonSpecAppMenu.UniqueName = "1D4FE0C517C04E6C1D4FE0C517C04E6C";
            // 
            // openSettingsCommand
            // 
            this.openSettingsCommand.Command = EnumValues.OpenSettings;
            this.openSettingsCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Settings24;
            this.openSettingsCommand.Text = "Einstellungen";
            this.openSettingsCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // exitButtonSpecAppMenu
            // 
            this.exitButtonSpecAppMenu.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.False;
            this.exitButtonSpecAppMenu.KryptonCommand = this.quitCommand;
            this.exitButtonSpecAppMenu.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.ListItem;
            this.exitButtonSpecAppMenu.UniqueName = "CE92C838E3EB4980CE92C838E3EB4980";
            // 
            // routeRibbonContext
            // 
            this.routeRibbonContext.ContextColor = System.Drawing.Color.Cyan;
            this.routeRibbonContext.ContextName = "Route";
            this.routeRibbonContext.ContextTitle = "Route";
            // 
            // imageRibbonContext
            // 
            this.imageRibbonContext.ContextColor = System.Drawing.Color.Lime;
            this.imageRibbonContext.ContextName = "Image";
            this.imageRibbonContext.ContextTitle = "Image";
            // 
            // homeRibbonTab
            // 
            this.homeRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.clipboardRibbonGroup,
            this.editRibbonGroup2,
            this.fontRibbonGroup,
            this.paragraphRibbonGroup1});
            this.homeRibbonTab.KeyTip = "S";
            this.homeRibbonTab.Text = "Start";
            // 
            // clipboardRibbonGroup
            // 
            this.clipboardRibbonGroup.AllowCollapsed = false;
            this.clipboardRibbonGroup.DialogBoxLauncher = false;
            this.clipboardRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardPaste32;
            this.clipboardRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.clipboardRibbonGroupTriple2,
            this.clipboardRibbonGroupTriple3});
            this.clipboardRibbonGroup.TextLine1 = "Clipboard";
            // 
            // clipboardRibbonGroupTriple2
            // 
            this.clipboardRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.clipboardPasteRibbonGroupButton2});
            this.clipboardRibbonGroupTriple2.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // clipboardPasteRibbonGroupButton2
            // 
            this.clipboardPasteRibbonGroupButton2.ImageLarge = null;
            this.clipboardPasteRibbonGroupButton2.ImageSmall = null;
            this.clipboardPasteRibbonGroupButton2.KeyTip = "V";
            this.clipboardPasteRibbonGroupButton2.KryptonCommand = this.clipboardPasteCommand;
            this.clipboardPasteRibbonGroupButton2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            // 
            // clipboardPasteCommand
            // 
            this.clipboardPasteCommand.Command = EnumValues.Paste;
            this.clipboardPasteCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardPaste32;
            this.clipboardPasteCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardPaste32;
            this.clipboardPasteCommand.TextLine1 = "Paste";
            this.clipboardPasteCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // clipboardRibbonGroupTriple3
            // 
            this.clipboardRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
                this.clipboardCutRibbonGroupButton,
                this.clipboardCopyRibbonGroupButton});
            this.clipboardRibbonGroupTriple3.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;

            // 
            // clipboardCutRibbonGroupButton
            // 
            this.clipboardCutRibbonGroupButton.ImageLarge = null;
            this.clipboardCutRibbonGroupButton.ImageSmall = null;
            this.clipboardCutRibbonGroupButton.KeyTip = "X";
            this.clipboardCutRibbonGroupButton.KryptonCommand = this.clipboardCutCommand;
            this.clipboardCutRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.clipboardCutRibbonGroupButton.TextLine1 = "Cut";
            // 
            // clipboardCutCommand
            // 
            this.clipboardCutCommand.Command = EnumValues.Cut;
            this.clipboardCutCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardCut16;
            this.clipboardCutCommand.TextLine1 = "Cut";
            this.clipboardCutCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // clipboardCopyRibbonGroupButton
            // 
            this.clipboardCopyRibbonGroupButton.ImageLarge = null;
            this.clipboardCopyRibbonGroupButton.ImageSmall = null;
            this.clipboardCopyRibbonGroupButton.KeyTip = "C";
            this.clipboardCopyRibbonGroupButton.KryptonCommand = this.clipboardCopyCommand;
            this.clipboardCopyRibbonGroupButton.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            // 
            // clipboardCopyCommand
            // 
            this.clipboardCopyCommand.Command = EnumValues.Copy;
            this.clipboardCopyCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardCopy16;
            this.clipboardCopyCommand.TextLine1 = "Copy";
            this.clipboardCopyCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // editRibbonGroup2
            // 
            this.editRibbonGroup2.DialogBoxLauncher = false;
            this.editRibbonGroup2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.editPointRibbonGroupTriple2});
            this.editRibbonGroup2.TextLine1 = "Bearbeiten";
            // 
            // editPointRibbonGroupTriple2
            // 
            this.editPointRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.genericEditModeRibbonButton,
            this.textEditModeRibbonButton,
            this.pathEditModeRibbonButton});
            this.editPointRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // genericEditModeRibbonButton
            // 
            this.genericEditModeRibbonButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.genericEditModeRibbonButton.ImageLarge = null;
            this.genericEditModeRibbonButton.ImageSmall = null;
            this.genericEditModeRibbonButton.KeyTip = "S";
            this.genericEditModeRibbonButton.KryptonCommand = this.genericEditModeCommand;
            // 
            // genericEditModeCommand
            // 
            this.genericEditModeCommand.Command = EnumValues.EditModeGereric;
            this.genericEditModeCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Pointer16;
            this.genericEditModeCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Pointer16;
            this.genericEditModeCommand.TextLine1 = "Point";
            this.genericEditModeCommand.WindowManagerComponent = this.windowManagerComponent;
            this.genericEditModeCommand.Execute += new System.EventHandler(this.genericEditModeCommand_Execute);
            // 
            // textEditModeRibbonButton
            // 
            this.textEditModeRibbonButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.textEditModeRibbonButton.ImageLarge = null;
            this.textEditModeRibbonButton.ImageSmall = null;
            this.textEditModeRibbonButton.KeyTip = "T";
            this.textEditModeRibbonButton.KryptonCommand = this.textEditModeCommand;
            // 
            // textEditModeCommand
            // 
            this.textEditModeCommand.Command = EnumValues.EditModeText;
            this.textEditModeCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Text16;
            this.textEditModeCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Text16;
            this.textEditModeCommand.TextLine1 = "Text";
            this.textEditModeCommand.WindowManagerComponent = this.windowManagerComponent;
            this.textEditModeCommand.Execute += new System.EventHandler(this.textEditModeCommand_Execute);
            // 
            // pathEditModeRibbonButton
            // 
            this.pathEditModeRibbonButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.pathEditModeRibbonButton.ImageLarge = null;
            this.pathEditModeRibbonButton.ImageSmall = null;
            this.pathEditModeRibbonButton.KeyTip = "P";
            this.pathEditModeRibbonButton.KryptonCommand = this.pathEditModeCommand;
            // 
            // pathEditModeCommand
            // 
            this.pathEditModeCommand.Command = EnumValues.EditModePath;
            this.pathEditModeCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Path16;
            this.pathEditModeCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Path16;
            this.pathEditModeCommand.TextLine1 = "Path";
            this.pathEditModeCommand.WindowManagerComponent = this.windowManagerComponent;
            this.pathEditModeCommand.Execute += new System.EventHandler(this.pathEditModeCommand_Execute);
            // 
            // fontRibbonGroup
            // 
            this.fontRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.FontGroup24;
            this.fontRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.fontFaceRibbonGroupLines1});
            this.fontRibbonGroup.TextLine1 = "Font";
            this.fontRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.fontRibbonGroup_DialogBoxLauncherClick);
            // 
            // fontFaceRibbonGroupLines1
            // 
            this.fontFaceRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.fontNameRibbonGroupComboBox,
            this.fontHeightRibbonGroupComboBox,
            this.fontHeightStepperRibbonGroupCluster,
            this.fontBoldRibbonGroupCluster,
            this.fontItalicRibbonGroupCluster,
            this.fontTubeRibbonGroupCluster,
            this.fontColorRibbonGroupCluster,
            this.fontRemoveDesignAttrRibbonGroupCluster});
            // 
            // fontNameRibbonGroupComboBox
            // 
            this.fontNameRibbonGroupComboBox.DropDownHeight = 600;
            this.fontNameRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontNameRibbonGroupComboBox.DropDownWidth = 600;
            this.fontNameRibbonGroupComboBox.FormattingEnabled = false;
            this.fontNameRibbonGroupComboBox.ItemHeight = 15;
            this.fontNameRibbonGroupComboBox.KeyTip = "F";
            this.fontNameRibbonGroupComboBox.MaximumSize = new System.Drawing.Size(200, 0);
            this.fontNameRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.fontNameRibbonGroupComboBox.Text = "";
            // 
            // fontHeightRibbonGroupComboBox
            // 
            this.fontHeightRibbonGroupComboBox.DropDownHeight = 400;
            this.fontHeightRibbonGroupComboBox.DropDownWidth = 20;
            this.fontHeightRibbonGroupComboBox.FormattingEnabled = false;
            this.fontHeightRibbonGroupComboBox.ItemHeight = 15;
            this.fontHeightRibbonGroupComboBox.KeyTip = "S";
            this.fontHeightRibbonGroupComboBox.MaximumSize = new System.Drawing.Size(60, 0);
            this.fontHeightRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.fontHeightRibbonGroupComboBox.Text = "12";
            this.fontHeightRibbonGroupComboBox.TrackingController = this.trackingControllerTextDesign;
            // 
            // trackingControllerTextDesign
            // 
            this.trackingControllerTextDesign.ParenthesisMode = ParenthesisModifyMode.Designdatas;
            this.trackingControllerTextDesign.WindowManagerComponent = this.windowManagerComponent;
            // 
            // fontHeightStepperRibbonGroupCluster
            // 
            this.fontHeightStepperRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.largerFontHeightRibbonGroupClusterButton,
            this.smallerFontHeightRibbonGroupClusterButton});
            // 
            // largerFontHeightRibbonGroupClusterButton
            // 
            this.largerFontHeightRibbonGroupClusterButton.ImageSmall = null;
            this.largerFontHeightRibbonGroupClusterButton.KeyTip = "+";
            this.largerFontHeightRibbonGroupClusterButton.KryptonCommand = this.largerFontHeightCommand;
            // 
            // largerFontHeightCommand
            // 
            this.largerFontHeightCommand.Command = EnumValues.LargerFontHeight;
            this.largerFontHeightCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.FontHeightLarger16;
            this.largerFontHeightCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // smallerFontHeightRibbonGroupClusterButton
            // 
            this.smallerFontHeightRibbonGroupClusterButton.ImageSmall = null;
            this.smallerFontHeightRibbonGroupClusterButton.KeyTip = "-";
            this.smallerFontHeightRibbonGroupClusterButton.KryptonCommand = this.smallerFontHeightCommand;
            // 
            // smallerFontHeightCommand
            // 
            this.smallerFontHeightCommand.Command = EnumValues.SmallerFontHeight;
            this.smallerFontHeightCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.FontHeightSmaller16;
            this.smallerFontHeightCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // fontBoldRibbonGroupCluster
            // 
            this.fontBoldRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.boldRibbonGroupClusterButton1});
            // 
            // boldRibbonGroupClusterButton1
            // 
            this.boldRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.boldRibbonGroupClusterButton1.ImageSmall = null;
            this.boldRibbonGroupClusterButton1.KryptonCommand = this.boldGear;
            // 
            // boldGear
            // 
            this.boldGear.DropButton = null;
            this.boldGear.GotoText = "Weitere Details...";
            this.boldGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.TextBold16;
            this.boldGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
            this.boldGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextBold16;
            this.boldGear.PresetImageSize = new System.Drawing.Size(24, 38);
            this.boldGear.PresetsVisible = true;
            this.boldGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
            this.boldGear.RibbonButton = this.boldRibbonGroupButton;
            this.boldGear.RibbonClusterButton = this.boldRibbonGroupClusterButton1;
            this.boldGear.TextLine1 = "Bold+";
            this.boldGear.WindowManagerComponent = this.windowManagerComponent;
            // 
            // boldRibbonGroupButton
            // 
            this.boldRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.boldRibbonGroupButton.ImageLarge = null;
            this.boldRibbonGroupButton.ImageSmall = null;
            this.boldRibbonGroupButton.KryptonCommand = this.boldGear;
            // 
            // fontItalicRibbonGroupCluster
            // 
            this.fontItalicRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.italicRibbonGroupClusterButton1});
            // 
            // italicRibbonGroupClusterButton1
            // 
            this.italicRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.italicRibbonGroupClusterButton1.ImageSmall = null;
            this.italicRibbonGroupClusterButton1.KeyTip = "I";
            this.italicRibbonGroupClusterButton1.KryptonCommand = this.italicGear;
            // 
            // italicGear
            // 
            this.italicGear.DropButton = null;
            this.italicGear.GotoText = "Weitere Details...";
            this.italicGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.TextItalics16;
            this.italicGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
            this.italicGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextItalics16;
            this.italicGear.PresetImageSize = new System.Drawing.Size(30, 38);
            this.italicGear.PresetsVisible = true;
            this.italicGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
            this.italicGear.RibbonButton = this.italicRibbonGroupButton;
            this.italicGear.RibbonClusterButton = this.italicRibbonGroupClusterButton1;
            this.italicGear.TextLine1 = "Italic+";
            this.italicGear.WindowManagerComponent = this.windowManagerComponent;
            // 
            // italicRibbonGroupButton
            // 
            this.italicRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.italicRibbonGroupButton.ImageLarge = null;
            this.italicRibbonGroupButton.ImageSmall = null;
            this.italicRibbonGroupButton.KryptonCommand = this.italicGear;
            // 
            // fontTubeRibbonGroupCluster
            // 
            this.fontTubeRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.tubeRibbonGroupClusterButton1});
            // 
            // tubeRibbonGroupClusterButton1
            // 
            this.tubeRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.tubeRibbonGroupClusterButton1.ImageSmall = null;
            this.tubeRibbonGroupClusterButton1.KeyTip = "U";
            this.tubeRibbonGroupClusterButton1.KryptonCommand = this.tubeGear;
            // 
            // tubeGear
            // 
            this.tubeGear.DropButton = null;
            this.tubeGear.GotoText = "Weitere Details...";
            this.tubeGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.KerningVrt16;
            this.tubeGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
            this.tubeGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.KerningVrt16;
            this.tubeGear.PresetImageSize = new System.Drawing.Size(30, 38);
            this.tubeGear.PresetsVisible = true;
            this.tubeGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
            this.tubeGear.RibbonButton = this.tubeRibbonGroupButton;
            this.tubeGear.RibbonClusterButton = this.tubeRibbonGroupClusterButton1;
            this.tubeGear.TextLine1 = "Tube+";
            this.tubeGear.WindowManagerComponent = this.windowManagerComponent;
            // 
            // tubeRibbonGroupButton
            // 
            this.tubeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.tubeRibbonGroupButton.KryptonCommand = this.tubeGear;
            // 
            // fontColorRibbonGroupCluster
            // 
            this.fontColorRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.fontColorRibbonGroupClusterColorButton});
            // 
            // fontColorRibbonGroupClusterColorButton
            // 
            this.fontColorRibbonGroupClusterColorButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.fontColorRibbonGroupClusterColorButton.KeyTip = "L";
            this.fontColorRibbonGroupClusterColorButton.RecentColors = new System.Drawing.Color[0];
            this.fontColorRibbonGroupClusterColorButton.VisibleMoreColors = false;
            this.fontColorRibbonGroupClusterColorButton.VisibleNoColor = false;
            // 
            // fontRemoveDesignAttrRibbonGroupCluster
            // 
            this.fontRemoveDesignAttrRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
           this.removeDesignAttributesRibbonGroupClusterButton});
            // 
            // removeDesignAttributesRibbonGroupClusterButton
            // 
            this.removeDesignAttributesRibbonGroupClusterButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.EraseAttr16;
            this.removeDesignAttributesRibbonGroupClusterButton.KeyTip = "N";
            // 
            // paragraphRibbonGroup1
            // 
            this.paragraphRibbonGroup1.DialogBoxLauncher = false;
            this.paragraphRibbonGroup1.Image = global::melveLia.Heroglyph.UI.Properties.Resources.TextBlockJustify16;
            this.paragraphRibbonGroup1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.paragraphRibbonGroupLines1});
            this.paragraphRibbonGroup1.TextLine1 = "Paragraph";
            // 
            // paragraphRibbonGroupLines1
            // 
            this.paragraphRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.paragraphRibbonGroupCluster1,
            this.paragraphRibbonGroupCluster2});
            // 
            // paragraphRibbonGroupCluster1
            // 
            this.paragraphRibbonGroupCluster1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.textJustifyLeftRibbonGroupClusterButton1,
            this.textJustifyCenterRibbonGroupClusterButton1,
            this.textJustifyRightRibbonGroupClusterButton1});
            // 
            // textJustifyLeftRibbonGroupClusterButton1
            // 
            this.textJustifyLeftRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.textJustifyLeftRibbonGroupClusterButton1.ImageSmall = null;
            this.textJustifyLeftRibbonGroupClusterButton1.KryptonCommand = this.textJustifyLeftCommand;
            // 
            // textJustifyLeftCommand
            // 
            this.textJustifyLeftCommand.Command = EnumValues.TextJustifyLeft;
            this.textJustifyLeftCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextLeftJustify16;
            this.textJustifyLeftCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // textJustifyCenterRibbonGroupClusterButton1
            // 
            this.textJustifyCenterRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.textJustifyCenterRibbonGroupClusterButton1.ImageSmall = null;
            this.textJustifyCenterRibbonGroupClusterButton1.KryptonCommand = this.textJustifyCenterCommand;
            // 
            // textJustifyCenterCommand
            // 
            this.textJustifyCenterCommand.Command = EnumValues.TextJustifyCenter;
            this.textJustifyCenterCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextCenterJustify16;
            this.textJustifyCenterCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // textJustifyRightRibbonGroupClusterButton1
            // 
            this.textJustifyRightRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.textJustifyRightRibbonGroupClusterButton1.ImageSmall = null;
            this.textJustifyRightRibbonGroupClusterButton1.KryptonCommand = this.textJustifyRightCommand;
            // 
            // textJustifyRightCommand
            // 
            this.textJustifyRightCommand.Command = EnumValues.TextJustifyRight;
            this.textJustifyRightCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextRightJustify16;
            this.textJustifyRightCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // paragraphRibbonGroupCluster2
            // 
            this.paragraphRibbonGroupCluster2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.textJustifyBlockRibbonGroupClusterButton1,
            this.textJustifyWordsRibbonGroupClusterButton1});
            // 
            // textJustifyBlockRibbonGroupClusterButton1
            // 
            this.textJustifyBlockRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.textJustifyBlockRibbonGroupClusterButton1.ImageSmall = null;
            this.textJustifyBlockRibbonGroupClusterButton1.KryptonCommand = this.textJustifyBlockCommand;
            // 
            // textJustifyBlockCommand
            // 
            this.textJustifyBlockCommand.Command = EnumValues.TextJustifyBlock;
            this.textJustifyBlockCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextBlockJustify16;
            this.textJustifyBlockCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // textJustifyWordsRibbonGroupClusterButton1
            // 
            this.textJustifyWordsRibbonGroupClusterButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.textJustifyWordsRibbonGroupClusterButton1.ImageSmall = null;
            this.textJustifyWordsRibbonGroupClusterButton1.KryptonCommand = this.textJustifyWordsCommand;
            // 
            // textJustifyWordsCommand
            // 
            this.textJustifyWordsCommand.Command = EnumValues.TextJustifyWords;
            this.textJustifyWordsCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextBlockJustify16;
            this.textJustifyWordsCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertRibbonTab
            // 
            this.insertRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.insertWizardRibbonGroup,
            this.insertFoilRibbonGroup,
            this.insertSymbolRibbonGroup});
            this.insertRibbonTab.KeyTip = "I";
            this.insertRibbonTab.Text = "Insert";
            // 
            // insertWizardRibbonGroup
            // 
            this.insertWizardRibbonGroup.DialogBoxLauncher = false;
            this.insertWizardRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.WizardAdd32;
            this.insertWizardRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.insertWizardRibbonGroupTriple,
            this.kryptonRibbonGroupSeparator8,
            this.insertWizardRibbonGroupTriple3,
            this.kryptonRibbonGroupSeparator6,
            this.insertWizardRibbonGroupTriple2});
            this.insertWizardRibbonGroup.KeyTipGroup = "W";
            this.insertWizardRibbonGroup.TextLine1 = "Wizard";
            // 
            // insertWizardRibbonGroupTriple
            // 
            this.insertWizardRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertWizardRibbonGroupButton});
            this.insertWizardRibbonGroupTriple.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
            // 
            // insertWizardRibbonGroupButton
            // 
            this.insertWizardRibbonGroupButton.ImageLarge = null;
            this.insertWizardRibbonGroupButton.ImageSmall = null;
            this.insertWizardRibbonGroupButton.KeyTip = "I";
            this.insertWizardRibbonGroupButton.KryptonCommand = this.insertWizardCommand;
            // 
            // insertWizardCommand
            // 
            this.insertWizardCommand.Command = EnumValues.OpenInsertProjectWizard;
            this.insertWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.WizardAdd32;
            this.insertWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.WizardAdd32;
            this.insertWizardCommand.TextLine1 = "Insert Element";
            this.insertWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertWizardRibbonGroupTriple3
            // 
            this.insertWizardRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertCollectionWizardRibbonGroupButton,
            this.insertComponentWizardRibbonGroupButton,
            this.insertScriptWizardRibbonGroupButton});
            // 
            // insertCollectionWizardRibbonGroupButton
            // 
            this.insertCollectionWizardRibbonGroupButton.ImageLarge = null;
            this.insertCollectionWizardRibbonGroupButton.ImageSmall = null;
            this.insertCollectionWizardRibbonGroupButton.KeyTip = "P";
            this.insertCollectionWizardRibbonGroupButton.KryptonCommand = this.insertCollectionWizardCommand;
            this.insertCollectionWizardRibbonGroupButton.TextLine1 = "Collection";
            // 
            // insertCollectionWizardCommand
            // 
            this.insertCollectionWizardCommand.Command = EnumValues.OpenInsertCollectionWizard;
            this.insertCollectionWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Template3Project32;
            this.insertCollectionWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Template3Project32;
            this.insertCollectionWizardCommand.TextLine1 = "Template";
            this.insertCollectionWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertComponentWizardRibbonGroupButton
            // 
            this.insertComponentWizardRibbonGroupButton.ImageLarge = null;
            this.insertComponentWizardRibbonGroupButton.ImageSmall = null;
            this.insertComponentWizardRibbonGroupButton.KeyTip = "C";
            this.insertComponentWizardRibbonGroupButton.KryptonCommand = this.insertComponentWizardCommand;
            this.insertComponentWizardRibbonGroupButton.TextLine1 = "Componnet";
            // 
            // insertComponentWizardCommand
            // 
            this.insertComponentWizardCommand.Command = EnumValues.OpenInsertComponentWizard;
            this.insertComponentWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Template5Project64;
            this.insertComponentWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Template5Project64;
            this.insertComponentWizardCommand.TextLine1 = "Component";
            this.insertComponentWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertScriptWizardRibbonGroupButton
            // 
            this.insertScriptWizardRibbonGroupButton.ImageLarge = null;
            this.insertScriptWizardRibbonGroupButton.ImageSmall = null;
            this.insertScriptWizardRibbonGroupButton.KeyTip = "S";
            this.insertScriptWizardRibbonGroupButton.KryptonCommand = this.insertScriptWizardCommand;
            // 
            // insertScriptWizardCommand
            // 
            this.insertScriptWizardCommand.Command = EnumValues.OpenInsertScriptWizard;
            this.insertScriptWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.DrawPen64;
            this.insertScriptWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.DrawPen64;
            this.insertScriptWizardCommand.TextLine1 = "Script";
            this.insertScriptWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertWizardRibbonGroupTriple2
            // 
            this.insertWizardRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertDiashowWizardRibbonGroupButton,
            this.insertVideowallWizardRibbonGroupButton,
            this.insertRouteWizardRibbonGroupButton});
            // 
            // insertDiashowWizardRibbonGroupButton
            // 
            this.insertDiashowWizardRibbonGroupButton.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Diashow64;
            this.insertDiashowWizardRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Diashow64;
            this.insertDiashowWizardRibbonGroupButton.KeyTip = "D";
            this.insertDiashowWizardRibbonGroupButton.KryptonCommand = this.insertDiashowWizardCommand;
            this.insertDiashowWizardRibbonGroupButton.TextLine1 = "Diashow";
            // 
            // insertDiashowWizardCommand
            // 
            this.insertDiashowWizardCommand.Command = EnumValues.OpenInsertDiashowWizard;
            this.insertDiashowWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Diashow64;
            this.insertDiashowWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Diashow64;
            this.insertDiashowWizardCommand.Text = "Insert Diashow";
            this.insertDiashowWizardCommand.TextLine1 = "Diashow";
            this.insertDiashowWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertVideowallWizardRibbonGroupButton
            // 
            this.insertVideowallWizardRibbonGroupButton.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.VideoWall64;
            this.insertVideowallWizardRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.VideoWall64;
            this.insertVideowallWizardRibbonGroupButton.KeyTip = "V";
            this.insertVideowallWizardRibbonGroupButton.KryptonCommand = this.insertVideowallWizardCommand;
            this.insertVideowallWizardRibbonGroupButton.TextLine1 = "Videowall";
            // 
            // insertVideowallWizardCommand
            // 
            this.insertVideowallWizardCommand.Command = EnumValues.OpenInsertVideowallWizard;
            this.insertVideowallWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.VideoWall64;
            this.insertVideowallWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.VideoWall64;
            this.insertVideowallWizardCommand.Text = "Insert Videowall";
            this.insertVideowallWizardCommand.TextLine1 = "Videowall";
            this.insertVideowallWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertRouteWizardRibbonGroupButton
            // 
            this.insertRouteWizardRibbonGroupButton.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Route64;
            this.insertRouteWizardRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Route32;
            this.insertRouteWizardRibbonGroupButton.KeyTip = "R";
            this.insertRouteWizardRibbonGroupButton.KryptonCommand = this.insertRouteWizardCommand;
            this.insertRouteWizardRibbonGroupButton.TextLine1 = "Route";
            // 
            // insertRouteWizardCommand
            // 
            this.insertRouteWizardCommand.Command = EnumValues.OpenInsertRouteWizard;
            this.insertRouteWizardCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Route64;
            this.insertRouteWizardCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Route32;
            this.insertRouteWizardCommand.Text = "Insert Route";
            this.insertRouteWizardCommand.TextLine1 = "Route";
            this.insertRouteWizardCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertFoilRibbonGroup
            // 
            this.insertFoilRibbonGroup.DialogBoxLauncher = false;
            this.insertFoilRibbonGroup.Image = null;
            this.insertFoilRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.insertFoilRibbonGroupTriple1});
            this.insertFoilRibbonGroup.TextLine1 = "Folie";
            // 
            // insertFoilRibbonGroupTriple1
            // 
            this.insertFoilRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertTextFoilRibbonGroupButton,
            this.insertImageFoilRibbonGroupButton});
            // 
            // insertTextFoilRibbonGroupButton
            // 
            this.insertTextFoilRibbonGroupButton.ImageLarge = null;
            this.insertTextFoilRibbonGroupButton.ImageSmall = null;
            this.insertTextFoilRibbonGroupButton.KeyTip = "T";
            this.insertTextFoilRibbonGroupButton.KryptonCommand = this.insertTextFoilCommand;
            // 
            // insertTextFoilCommand
            // 
            this.insertTextFoilCommand.Command = EnumValues.InsertTextFoil;
            this.insertTextFoilCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.TextBlockJustify16;
            this.insertTextFoilCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.TextBlockJustify16;
            this.insertTextFoilCommand.TextLine1 = "Text Folie";
            this.insertTextFoilCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertImageFoilRibbonGroupButton
            // 
            this.insertImageFoilRibbonGroupButton.ImageLarge = null;
            this.insertImageFoilRibbonGroupButton.ImageSmall = null;
            this.insertImageFoilRibbonGroupButton.KeyTip = "G";
            this.insertImageFoilRibbonGroupButton.KryptonCommand = this.insertImageFoilCommand;
            // 
            // insertImageFoilCommand
            // 
            this.insertImageFoilCommand.Command = EnumValues.InsertImageFoil;
            this.insertImageFoilCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.LoadImage32;
            this.insertImageFoilCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.LoadImage16;
            this.insertImageFoilCommand.TextLine1 = "Grafik Folie";
            this.insertImageFoilCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertSymbolRibbonGroup
            // 
            this.insertSymbolRibbonGroup.DialogBoxLauncher = false;
            this.insertSymbolRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.insertSymbolRibbonGroupTriple,
            this.kryptonRibbonGroupSeparator7,
            this.insertSymbolRibbonGroupTriple2,
            this.kryptonRibbonGroupSeparator9,
            this.insertSymbolRibbonGroupLines});
            this.insertSymbolRibbonGroup.TextLine1 = "Grafik";
            // 
            // insertSymbolRibbonGroupTriple
            // 
            this.insertSymbolRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertSymbolRibbonGroupButton,
            this.insertFormRibbonGroupButton});
            // 
            // insertSymbolRibbonGroupButton
            // 
            this.insertSymbolRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.insertSymbolRibbonGroupButton.KeyTip = "Y";
            this.insertSymbolRibbonGroupButton.KryptonCommand = this.symbolPresetGear;
            this.insertSymbolRibbonGroupButton.TextLine1 = "Symbol";
            // 
            // symbolPresetGear
            // 
            this.symbolPresetGear.DataValue = EnumValues.SymbolInfo;
            this.symbolPresetGear.DropButton = null;
            this.symbolPresetGear.GotoText = "Menu Item";
            this.symbolPresetGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.GlyphSymbol32;
            this.symbolPresetGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
            this.symbolPresetGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.GlyphSymbol32;
            this.symbolPresetGear.MergeParenthesisActions = false;
            this.symbolPresetGear.NumericVisibled = false;
            this.symbolPresetGear.ParenthesisMode = ParenthesisModifyMode.Designdatas;
            this.symbolPresetGear.PresetImageSize = new System.Drawing.Size(48, 36);
            this.symbolPresetGear.Presets = EnumValues.SymbolPresetList;
            this.symbolPresetGear.PresetsVisible = true;
            this.symbolPresetGear.PresetTooltipImageSize = new System.Drawing.Size(160, 120);
            this.symbolPresetGear.PresetTooltipVisible = true;
            this.symbolPresetGear.RibbonButton = this.insertSymbolRibbonGroupButton;
            this.symbolPresetGear.RibbonClusterButton = null;
            this.symbolPresetGear.TextLine1 = "Symbol";
            this.symbolPresetGear.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertFormRibbonGroupButton
            // 
            this.insertFormRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.insertFormRibbonGroupButton.KryptonCommand = this.formPresetGear;
            this.insertFormRibbonGroupButton.TextLine1 = "Form";
            // 
            // formPresetGear
            // 
            this.formPresetGear.DataValue = EnumValues.FormInfo;
            this.formPresetGear.DropButton = null;
            this.formPresetGear.GotoText = "Menu Item";
            this.formPresetGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.GlyphForm32;
            this.formPresetGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
            this.formPresetGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.GlyphForm32;
            this.formPresetGear.MergeParenthesisActions = false;
            this.formPresetGear.NumericVisibled = false;
            this.formPresetGear.ParenthesisMode = ParenthesisModifyMode.Designdatas;
            this.formPresetGear.PresetImageSize = new System.Drawing.Size(48, 36);
            this.formPresetGear.Presets = EnumValues.FormPresetList;
            this.formPresetGear.PresetsVisible = true;
            this.formPresetGear.PresetTooltipImageSize = new System.Drawing.Size(160, 120);
            this.formPresetGear.PresetTooltipVisible = true;
            this.formPresetGear.RibbonButton = this.insertFormRibbonGroupButton;
            this.formPresetGear.RibbonClusterButton = null;
            this.formPresetGear.TextLine1 = "Form";
            this.formPresetGear.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertSymbolRibbonGroupTriple2
            // 
            this.insertSymbolRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertSymbolGfxFileRibbonGroupButton,
            this.insertMaskFileRibbonGroupButton});
            this.insertSymbolRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // insertSymbolGfxFileRibbonGroupButton
            // 
            this.insertSymbolGfxFileRibbonGroupButton.KeyTip = "K";
            this.insertSymbolGfxFileRibbonGroupButton.KryptonCommand = this.insertImageFileCommand;
            // 
            // insertImageFileCommand
            // 
            this.insertImageFileCommand.Command = EnumValues.InsertImageFile;
            this.insertImageFileCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.OpenProject24;
            this.insertImageFileCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.OpenProject16;
            this.insertImageFileCommand.TextLine1 = "Insert Grafik...";
            this.insertImageFileCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertMaskFileRibbonGroupButton
            // 
            this.insertMaskFileRibbonGroupButton.KeyTip = "M";
            this.insertMaskFileRibbonGroupButton.KryptonCommand = this.insertMaskFileCommand;
            // 
            // insertMaskFileCommand
            // 
            this.insertMaskFileCommand.Command = EnumValues.InsertMaskFile;
            this.insertMaskFileCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.OpenFile16;
            this.insertMaskFileCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.OpenFile16;
            this.insertMaskFileCommand.TextLine1 = "Insert Mask...";
            this.insertMaskFileCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // insertSymbolRibbonGroupLines
            // 
            this.insertSymbolRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.insertSymbolNewBoxOptionRibbonGroupCheckBox});
            // 
            // insertSymbolNewBoxOptionRibbonGroupCheckBox
            // 
            this.insertSymbolNewBoxOptionRibbonGroupCheckBox.KeyTip = "B";
            this.insertSymbolNewBoxOptionRibbonGroupCheckBox.KryptonCommand = this.createNewGfxBoxOptionCommand;
            // 
            // createNewGfxBoxOptionCommand
            // 
            this.createNewGfxBoxOptionCommand.Option = EnumOptions.CreateNewGfxBox;
            this.createNewGfxBoxOptionCommand.TextLine1 = "Create new Box";
            this.createNewGfxBoxOptionCommand.WindowManager = null;
            this.createNewGfxBoxOptionCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // layoutRibbonTab
            // 
            this.layoutRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.alignRibbonGroup,
            this.paragraphRibbonGroup2,
            this.glyphFlipRibbonGroup,
            this.kerningRibbonGroup,
            this.layoutMetricRibbonGroup});
            this.layoutRibbonTab.KeyTip = "L";
            this.layoutRibbonTab.Text = "Layout";
            // 
            // alignRibbonGroup
            // 
            this.alignRibbonGroup.DialogBoxLauncher = false;
            this.alignRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.ImageSize24;
            this.alignRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.alignRibbonGroupLines1,
            this.alignRibbonGroupTriple1,
            this.kryptonRibbonGroupSeparator1,
            this.alignDeepRibbonGroupTriple,
            this.alignDeepRibbonGroupTriple2});
            this.alignRibbonGroup.TextLine1 = "Align";
            // 
            // alignRibbonGroupLines1
            // 
            this.alignRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.blockAlignCenterRibbonGroupButton,
            this.alignHrzRibbonGroupCluster,
            this.alignVrtRibbonGroupCluster,
            this.blockAlignSafeAreaOptionRibbonGroupCheckBox});
            this.alignRibbonGroupLines1.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // blockAlignCenterRibbonGroupButton
            // 
            this.blockAlignCenterRibbonGroupButton.ImageLarge = null;
            this.blockAlignCenterRibbonGroupButton.ImageSmall = null;
            this.blockAlignCenterRibbonGroupButton.KryptonCommand = this.blockAlignCenterCommand;
            // 
            // blockAlignCenterCommand
            // 
            this.blockAlignCenterCommand.Command = EnumValues.BlockAlignCenter;
            this.blockAlignCenterCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Center16;
            this.blockAlignCenterCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // alignHrzRibbonGroupCluster
            // 
            this.alignHrzRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.blockAlignLeftRibbonGroupClusterButton,
            this.blockAlignHrzCenterRibbonGroupClusterButton,
            this.blockAlignRightRibbonGroupClusterButton});
            // 
            // blockAlignLeftRibbonGroupClusterButton
            // 
            this.blockAlignLeftRibbonGroupClusterButton.ImageSmall = null;
            this.blockAlignLeftRibbonGroupClusterButton.KeyTip = "L";
            this.blockAlignLeftRibbonGroupClusterButton.KryptonCommand = this.blockAlignLeftCommand;
            // 
            // blockAlignLeftCommand
            // 
            this.blockAlignLeftCommand.Command = EnumValues.BlockAlignLeft;
            this.blockAlignLeftCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlockAlignLeft16;
            this.blockAlignLeftCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // blockAlignHrzCenterRibbonGroupClusterButton
            // 
            this.blockAlignHrzCenterRibbonGroupClusterButton.ImageSmall = null;
            this.blockAlignHrzCenterRibbonGroupClusterButton.KeyTip = "+";
            this.blockAlignHrzCenterRibbonGroupClusterButton.KryptonCommand = this.blockAlignHrzCenterCommand;
            // 
            // blockAlignHrzCenterCommand
            // 
            this.blockAlignHrzCenterCommand.Command = EnumValues.BlockAlignHrzCenter;
            this.blockAlignHrzCenterCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlockAlignCenteredHorizontal16;
            this.blockAlignHrzCenterCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // blockAlignRightRibbonGroupClusterButton
            // 
            this.blockAlignRightRibbonGroupClusterButton.ImageSmall = null;
            this.blockAlignRightRibbonGroupClusterButton.KeyTip = "R";
            this.blockAlignRightRibbonGroupClusterButton.KryptonCommand = this.blockAlignRightCommand;
            // 
            // blockAlignRightCommand
            // 
            this.blockAlignRightCommand.Command = EnumValues.BlockAlignRight;
            this.blockAlignRightCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlockAlignRight;
            this.blockAlignRightCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // alignVrtRibbonGroupCluster
            // 
            this.alignVrtRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.blockAlignTopRibbonGroupClusterButton,
            this.blockAlignVrtCenterRibbonGroupClusterButton,
            this.blockAlignBottomRibbonGroupClusterButton});
            // 
            // blockAlignTopRibbonGroupClusterButton
            // 
            this.blockAlignTopRibbonGroupClusterButton.ImageSmall = null;
            this.blockAlignTopRibbonGroupClusterButton.KeyTip = "T";
            this.blockAlignTopRibbonGroupClusterButton.KryptonCommand = this.blockAlignTopCommand;
            // 
            // blockAlignTopCommand
            // 
            this.blockAlignTopCommand.Command = EnumValues.BlockAlignTop;
            this.blockAlignTopCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlockAlignTop16;
            this.blockAlignTopCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // blockAlignVrtCenterRibbonGroupClusterButton
            // 
            this.blockAlignVrtCenterRibbonGroupClusterButton.ImageSmall = null;
            this.blockAlignVrtCenterRibbonGroupClusterButton.KeyTip = "-";
            this.blockAlignVrtCenterRibbonGroupClusterButton.KryptonCommand = this.blockAlignVrtCenterCommand;
            // 
            // blockAlignVrtCenterCommand
            // 
            this.blockAlignVrtCenterCommand.Command = EnumValues.BlockAlignVrtCenter;
            this.blockAlignVrtCenterCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlockAlignCenteredVertical16;
            this.blockAlignVrtCenterCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // blockAlignBottomRibbonGroupClusterButton
            // 
            this.blockAlignBottomRibbonGroupClusterButton.ImageSmall = null;
            this.blockAlignBottomRibbonGroupClusterButton.KryptonCommand = this.blockAlignBottomCommand;
            // 
            // blockAlignBottomCommand
            // 
            this.blockAlignBottomCommand.Command = EnumValues.BlockAlignBottom;
            this.blockAlignBottomCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlockAlignBottom16;
            this.blockAlignBottomCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // blockAlignSafeAreaOptionRibbonGroupCheckBox
            // 
            this.blockAlignSafeAreaOptionRibbonGroupCheckBox.KeyTip = "S";
            this.blockAlignSafeAreaOptionRibbonGroupCheckBox.KryptonCommand = this.blockAlignSafeAreaOptionCommand;
            this.blockAlignSafeAreaOptionRibbonGroupCheckBox.TextLine1 = "Safe Area";
            // 
            // blockAlignSafeAreaOptionCommand
            // 
            this.blockAlignSafeAreaOptionCommand.Option = EnumOptions.BlockAlignSafeArea;
            this.blockAlignSafeAreaOptionCommand.TextLine1 = "Safe Area";
            this.blockAlignSafeAreaOptionCommand.WindowManager = null;
            this.blockAlignSafeAreaOptionCommand.WindowManagerComponent = this.windowManagerComponent;
            // 
            // alignRibbonGroupTriple1
            // 
            this.alignRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.blockJustifyRibbonGroupButton,
            this.blockRotationRibbonGroupButton});
            // 
            // blockJustifyRibbonGroupButton
            // 
            this.blockJustifyRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.blockJustifyRibbonGroupButton.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.ImageSize32;
            this.blockJustifyRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.ImageSize24;
            this.blockJustifyRibbonGroupButton.KeyTip = "A";
            this.blockJustifyRibbonGroupButton.KryptonContextMenu = this.blockJustifyContextMenu;
            this.blockJustifyRibbonGroupButton.TextLine1 = "Size";
            // 
            // blockJustifyContextMenu
            // 
            this.blockJustifyContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.blockJustifyContextMenuItems});
            // 
            // blockJustifyContextMenuItems
            // 
            this.blockJustifyContextMenuItems.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.blockJustifySizeContextMenuItem,
            this.blockJustifyWidthContextMenuItem,
            this.blockJustifyHeightContextMenuItem,
            this.kryptonContextMenuSeparator2,
            this.blockAlignSafeAreaOptionContextMenuItem,
            this.blockAlignKeepProportionalOptionContextMenuItem});
            // 
            // blockJustifySizeContextMenuItem
            // 
            this.blockJustifySizeContextMenuItem.KryptonCommand = this.blockJustifySizeComponent;
            this.blockJustifySizeContextMenuItem.Text = "full size";
            this.blockJustifySizeContextMenuItem.TrackedClickSimulation = true;
            this.blockJustifySizeContextMenuItem.TrackingController = this.trackingControllerTextDesign;
            // 
            // blockJustifySizeComponent
            // 
            this.blockJustifySizeComponent.Command = EnumValues.BlockJustifySize;
            this.blockJustifySizeComponent.Text = "full size";
            this.blockJustifySizeComponent.TextLine1 = "BlockJustitySize";
            this.blockJustifySizeComponent.WindowManagerComponent = this.windowManagerComponent;
            // 
            // blockJustifyWidthContextMenuItem
            // 
            this.blockJustifyWidthContextMenuItem.KryptonCommand = this.blockJustifyWidthComponent;
            this.blockJustifyWidthContextMenuItem.Text = "full width";
            this.blockJustifyWidthContextMenuItem.TrackedClickSimulation = true;
            this.blockJustifyWidthContextMenuItem.TrackingController = this.trackingControllerTextDesign;
            // 
            // blockJustifyWidthComponent
            // 
            this.blockJustifyWidthComponent.Command = EnumValues.BlockJustifyWidth;
            this.blockJustifyWidthComponent.Text = "full width";
            this.blockJustifyWidthComponent.TextLine1 = "BlockJustityWidth";
            this.blockJustifyWidthComponent.WindowManagerComponent = this.windowManagerComponent;
        }

        #endregion
    }
}
