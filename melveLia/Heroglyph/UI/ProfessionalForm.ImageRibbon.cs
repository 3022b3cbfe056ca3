/*
 * Sets properties on ribbon, command and workspace components, binding most commands to an
 * EnumValues identifier and the shared windowManagerComponent.
 */
using System.Diagnostics;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Ribbon;
using melveLia;
using melveLia.Heroglyph;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI;

namespace melveLia.Heroglyph.UI
{
    public partial class ProfessionalForm : KryptonForm, IWindowManagerRef
    {
        /// <summary>
        /// Creates no controls itself, so each field whose property is set must already be
        /// instantiated or that assignment throws NullReferenceException.
        /// </summary>
        private void InitializeComponentPart4()
        {
		System.ComponentModel.ComponentResourceManager componentResourceManager12 = new ComponentResourceManager(typeof(ProfessionalForm));
		this.dashGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Dash32;
		this.dashGear.PresetImageSize = new System.Drawing.Size(32, 32);
		this.dashGear.PresetsVisible = true;
		this.dashGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
		this.dashGear.RibbonButton = this.routeDashRibbonGroupButton;
		this.dashGear.RibbonClusterButton = null;
		this.dashGear.TextLine1 = "Dash";
		this.dashGear.WindowManagerComponent = this.windowManagerComponent;
		this.routeWalkingRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
		this.routeWalkingRibbonGroupButton.ImageLarge = null;
		this.routeWalkingRibbonGroupButton.ImageSmall = null;
		this.routeWalkingRibbonGroupButton.KeyTip = "C";
		this.routeWalkingRibbonGroupButton.KryptonCommand = this.travelerWalkingPresetGear;
		this.travelerWalkingPresetGear.DataValue = EnumValues.PresetTitelTotalEffect;
		this.travelerWalkingPresetGear.DropButton = null;
		this.travelerWalkingPresetGear.GotoText = "Menu Item";
		this.travelerWalkingPresetGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Route32;
		this.travelerWalkingPresetGear.ImageSelectBackgroundColor = Color.Empty;
		this.travelerWalkingPresetGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Route32;
		this.travelerWalkingPresetGear.NumericVisibled = false;
		this.travelerWalkingPresetGear.ParenthesisMode = ParenthesisModifyMode.Designdatas;
		this.travelerWalkingPresetGear.PresetImageSize = new Size(44, 32);
		this.travelerWalkingPresetGear.PresetLineItems = 8;
		this.travelerWalkingPresetGear.Presets = EnumValues.PresetTravelerWalking;
		this.travelerWalkingPresetGear.PresetsVisible = true;
		this.travelerWalkingPresetGear.PresetTooltipImageSize = new Size(80, 60);
		this.travelerWalkingPresetGear.PresetTooltipVisible = true;
		this.travelerWalkingPresetGear.ResetButtonVisible = true;
		this.travelerWalkingPresetGear.RibbonButton = this.routeWalkingRibbonGroupButton;
		this.travelerWalkingPresetGear.RibbonClusterButton = null;
		this.travelerWalkingPresetGear.TextLine1 = "Retrace Route";
		this.travelerWalkingPresetGear.WindowManagerComponent = this.windowManagerComponent;
		this.routePathRibbonGroup.DialogBoxLauncher = false;
		this.routePathRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Path16;
		this.routePathRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.routePathRibbonGroupTriple1,
				this.kryptonRibbonGroupSeparator5,
				this.routePathRibbonGroupTriple2});
		this.routePathRibbonGroup.TextLine1 = "Pfad";
		this.routePathRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.routePathBlurRibbonGroupButton,
				this.routePathDirectionRibbonGroupButton});
		this.routePathRibbonGroupTriple1.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
		this.routePathBlurRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
		this.routePathBlurRibbonGroupButton.ImageLarge = null;
		this.routePathBlurRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.BlurPath16;
		this.routePathBlurRibbonGroupButton.KeyTip = "N";
		this.routePathBlurRibbonGroupButton.KryptonContextMenu = this.pathBlurContextMenu;
		this.routePathBlurRibbonGroupButton.TextLine1 = "Glätten";
		this.pathBlurContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
				this.kryptonContextMenuItems3});
		this.kryptonContextMenuItems3.ImageColumn = false;
		this.kryptonContextMenuItems3.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
				this.pathBlurLessContextMenuItem,
				this.pathBlurMedContextMenuItem,
				this.pathBlurGreatContextMenuItem});
		this.pathBlurLessContextMenuItem.KryptonCommand = this.pathBlurLessCommand;
		this.pathBlurLessContextMenuItem.Text = "Less";
		this.pathBlurLessContextMenuItem.TrackedClickSimulation = true;
		this.pathBlurLessContextMenuItem.TrackingController = this.trackingControllerTextDesign;
		this.pathBlurLessCommand.Command = EnumValues.PathBlurLess;
		this.pathBlurLessCommand.WindowManagerComponent = this.windowManagerComponent;
		this.pathBlurMedContextMenuItem.KryptonCommand = this.pathBlurMedCommand;
		this.pathBlurMedContextMenuItem.Text = "Med";
		this.pathBlurMedContextMenuItem.TrackedClickSimulation = true;
		this.pathBlurMedContextMenuItem.TrackingController = this.trackingControllerTextDesign;
		this.pathBlurMedCommand.Command = EnumValues.PathBlurMed;
		this.pathBlurMedCommand.WindowManagerComponent = this.windowManagerComponent;
		this.pathBlurGreatContextMenuItem.KryptonCommand = this.pathBlurGreatCommand;
		this.pathBlurGreatContextMenuItem.Text = "Great";
		this.pathBlurGreatContextMenuItem.TrackedClickSimulation = true;
		this.pathBlurGreatContextMenuItem.TrackingController = this.trackingControllerTextDesign;
		this.pathBlurGreatCommand.Command = EnumValues.PathBlurGreat;
		this.pathBlurGreatCommand.WindowManagerComponent = this.windowManagerComponent;
		this.routePathDirectionRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
		this.routePathDirectionRibbonGroupButton.ImageLarge = null;
		this.routePathDirectionRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.RouteEdge16;
		this.routePathDirectionRibbonGroupButton.KeyTip = "I";
		this.routePathDirectionRibbonGroupButton.KryptonContextMenu = this.pathDirectionContextMenu;
		this.routePathDirectionRibbonGroupButton.TextLine1 = "Richtung";
		this.pathDirectionContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
				this.kryptonContextMenuItems4});
		this.kryptonContextMenuItems4.ImageColumn = false;
		this.kryptonContextMenuItems4.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
				this.pathFlipHorizontalContextMenuItem,
				this.pathFlipVerticalContextMenuItem,
				this.kryptonContextMenuSeparator3,
				this.pathReverseContextMenuItem});
		this.pathFlipHorizontalContextMenuItem.KryptonCommand = this.pathFlipHorizontalCommand;
		this.pathFlipHorizontalContextMenuItem.Text = "Flip Hrz";
		this.pathFlipHorizontalContextMenuItem.TrackedClickSimulation = true;
		this.pathFlipHorizontalContextMenuItem.TrackingController = this.trackingControllerTextDesign;
		this.pathFlipHorizontalCommand.Command = EnumValues.PathFlipHorizontal;
		this.pathFlipHorizontalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.pathFlipVerticalContextMenuItem.KryptonCommand = this.pathFlipVerticalCommand;
		this.pathFlipVerticalContextMenuItem.Text = "Flip Vrt";
		this.pathFlipVerticalContextMenuItem.TrackedClickSimulation = true;
		this.pathFlipVerticalContextMenuItem.TrackingController = this.trackingControllerTextDesign;
		this.pathFlipVerticalCommand.Command = EnumValues.PathFlipVertical;
		this.pathFlipVerticalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.pathReverseContextMenuItem.KryptonCommand = this.pathReverseCommand;
		this.pathReverseContextMenuItem.Text = "Reverse";
		this.pathReverseContextMenuItem.TrackedClickSimulation = true;
		this.pathReverseContextMenuItem.TrackingController = this.trackingControllerTextDesign;
		this.pathReverseCommand.Command = EnumValues.PathReverse;
		this.pathReverseCommand.WindowManagerComponent = this.windowManagerComponent;
		this.routePathRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.pathSyncRouteRibbonGroupButton});
		this.pathSyncRouteRibbonGroupButton.ImageLarge = null;
		this.pathSyncRouteRibbonGroupButton.ImageSmall = null;
		this.pathSyncRouteRibbonGroupButton.KeyTip = "Y";
		this.pathSyncRouteRibbonGroupButton.KryptonCommand = this.pathSyncRouteCommand;
		this.pathSyncRouteRibbonGroupButton.TextLine1 = "Sync";
		this.pathSyncRouteCommand.Command = EnumValues.PathSyncRoute;
		this.pathSyncRouteCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.SyncRoute32;
		this.pathSyncRouteCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.SyncRoute32;
		this.pathSyncRouteCommand.TextLine1 = "Sync";
		this.pathSyncRouteCommand.WindowManagerComponent = this.windowManagerComponent;
		this.routeTimeRibbonGroup.DialogBoxLauncher = false;
		this.routeTimeRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Timing32;
		this.routeTimeRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.routeTimeRibbonGroupTriple1});
		this.routeTimeRibbonGroup.TextLine1 = "Pause";
		this.routeTimeRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.routeTimeRibbonGroupButton});
		this.routeTimeRibbonGroupButton.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Timing32;
		this.routeTimeRibbonGroupButton.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Timing16;
		this.routeTimeRibbonGroupButton.KeyTip = "K";
		this.routeTimeRibbonGroupButton.TextLine1 = " ";
		this.routeTimeRibbonGroupButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextMenuArgs>(this.routeTimeRibbonGroupButton_DropDown);
		this.routeTimeRibbonGroupButton.Click += new System.EventHandler(this.routeTimeRibbonGroupButton_Click);
		this.imageRibbonTab.ContextName = "Image";
		this.imageRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
				this.imagePresetsRibbonGroup,
				this.imageTextureRibbonGroup,
				this.imageMaskRibbonGroup});
		this.imageRibbonTab.KeyTip = "G";
		this.imageRibbonTab.Text = "Image";
		this.imagePresetsRibbonGroup.DialogBoxLauncher = false;
		this.imagePresetsRibbonGroup.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Mask32;
		this.imagePresetsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.imageDesignPresetsRibbonGroupGallery,
				this.imagePresetsRibbonGroupTriple});
		this.imagePresetsRibbonGroup.MinimumWidth = 80;
		this.imagePresetsRibbonGroup.TextLine1 = "Vorlagen";
		this.imageDesignPresetsRibbonGroupGallery.Ghosting = false;
		this.imageDesignPresetsRibbonGroupGallery.HorizontalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.Before;
		this.imageDesignPresetsRibbonGroupGallery.ImageList = null;
		this.imageDesignPresetsRibbonGroupGallery.KeyTip = "P";
		this.imageDesignPresetsRibbonGroupGallery.ShowImageToolTip = true;
		this.imageDesignPresetsRibbonGroupGallery.TrackingController = this.trackingControllerTextDesign;
		this.imageDesignPresetsRibbonGroupGallery.VerticalMenuTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Above;
		this.imageDesignPresetsRibbonGroupGallery.VerticalTooptipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Bottom;
		this.imagePresetsRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageGlyphToggleHorizontalFlipRibbonGroupButton,
				this.imageGlyphToggleVerticalFlipRibbonGroupButton,
				this.imageGlyphDeleteAttrRibbonGroupButton});
		this.imagePresetsRibbonGroupTriple.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
		this.imageGlyphToggleHorizontalFlipRibbonGroupButton.KeyTip = "H";
		this.imageGlyphToggleHorizontalFlipRibbonGroupButton.KryptonCommand = this.imageGlyphFlipHorizontalCommand;
		this.imageGlyphFlipHorizontalCommand.Command = EnumValues.GlyphFlipHorizontal;
		this.imageGlyphFlipHorizontalCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.FlipHrz24;
		this.imageGlyphFlipHorizontalCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.FlipHrz24;
		this.imageGlyphFlipHorizontalCommand.TextLine1 = "Horizontal Flip";
		this.imageGlyphFlipHorizontalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageGlyphToggleVerticalFlipRibbonGroupButton.KeyTip = "V";
		this.imageGlyphToggleVerticalFlipRibbonGroupButton.KryptonCommand = this.imageGlyphFlipVerticalCommand;
		this.imageGlyphFlipVerticalCommand.Command = EnumValues.GlyphFlipVertical;
		this.imageGlyphFlipVerticalCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.FlipVrt24;
		this.imageGlyphFlipVerticalCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.FlipVrt24;
		this.imageGlyphFlipVerticalCommand.TextLine1 = "Vertical Flip";
		this.imageGlyphFlipVerticalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageGlyphDeleteAttrRibbonGroupButton.KeyTip = "R";
		this.imageGlyphDeleteAttrRibbonGroupButton.KryptonCommand = this.imageDeleteAttributesCommand;
		this.imageDeleteAttributesCommand.Command = EnumValues.ImageDeleteAttributs;
		this.imageDeleteAttributesCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.EraseAttr16;
		this.imageDeleteAttributesCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.EraseAttr16;
		this.imageDeleteAttributesCommand.TextLine1 = "Reset";
		this.imageDeleteAttributesCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageTextureRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.imageTextureRibbonGroupTriple1,
				this.imageTextureRibbonGroupSeparator1,
				this.imageTextureRibbonGroupLines2,
				this.imageTextureRibbonGroupLines1});
		this.imageTextureRibbonGroup.TextLine1 = "Texture";
		this.imageTextureRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.imageTextureRibbonGroup_DialogBoxLauncherClick);
		this.imageTextureRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageFramePresetsRibbonGroupButton});
		this.imageFramePresetsRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
		this.imageFramePresetsRibbonGroupButton.ImageLarge = null;
		this.imageFramePresetsRibbonGroupButton.ImageSmall = null;
		this.imageFramePresetsRibbonGroupButton.KeyTip = "S";
		this.imageFramePresetsRibbonGroupButton.KryptonCommand = this.framePresetGear;
		this.framePresetGear.DataValue = EnumValues.PresetVideowallDesign;
		this.framePresetGear.DropButton = null;
		this.framePresetGear.GotoText = "Menu Item";
		this.framePresetGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Frame32;
		this.framePresetGear.ImageSelectBackgroundColor = Color.Empty;
		this.framePresetGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Frame16;
		this.framePresetGear.NumericVisibled = false;
		this.framePresetGear.ParenthesisMode = ParenthesisModifyMode.Designdatas;
		this.framePresetGear.PresetImageSize = new Size(48, 36);
		this.framePresetGear.PresetLineItems = 10;
		this.framePresetGear.Presets = EnumValues.PresetVideowallDesign;
		this.framePresetGear.PresetsVisible = true;
		this.framePresetGear.PresetTooltipImageSize = new Size(120, 80);
		this.framePresetGear.PresetTooltipVisible = true;
		this.framePresetGear.ResetButtonVisible = true;
		this.framePresetGear.RibbonButton = this.imageFramePresetsRibbonGroupButton;
		this.framePresetGear.RibbonClusterButton = null;
		this.framePresetGear.TextLine1 = "Frame";
		this.framePresetGear.WindowManagerComponent = this.windowManagerComponent;
		this.imageTextureRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageTextureDeleteAttrRibbonGroupButton,
				this.imageTextureLoadRibbonGroupButton});
		this.imageTextureDeleteAttrRibbonGroupButton.KeyTip = "K";
		this.imageTextureDeleteAttrRibbonGroupButton.KryptonCommand = this.frameDeleteAttributesCommand;
		this.frameDeleteAttributesCommand.Command = EnumValues.FrameDeleteAttributs;
		this.frameDeleteAttributesCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Clear16;
		this.frameDeleteAttributesCommand.TextLine1 = "Remove";
		this.frameDeleteAttributesCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageTextureLoadRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
		this.imageTextureLoadRibbonGroupButton.KeyTip = "L";
		this.imageTextureLoadRibbonGroupButton.KryptonCommand = this.textureLoadFileCommand;
		this.imageTextureLoadRibbonGroupButton.TextLine1 = "Load";
		this.textureLoadFileCommand.Command = EnumValues.TextureLoadFile;
		this.textureLoadFileCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.LoadImage32;
		this.textureLoadFileCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.LoadImage16;
		this.textureLoadFileCommand.TextLine1 = "Load...";
		this.textureLoadFileCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageTextureRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageTextureFlipHorizontalRibbonGroupCheckBox,
				this.imageTextureFlipVerticalRibbonGroupCheckBox});
		this.imageTextureFlipHorizontalRibbonGroupCheckBox.KryptonCommand = this.textureFlipHorizontalCommand;
		this.textureFlipHorizontalCommand.Command = EnumValues.TextureFlipHorizontal;
		this.textureFlipHorizontalCommand.Text = "Texture";
		this.textureFlipHorizontalCommand.TextLine1 = "Horizontal Flip";
		this.textureFlipHorizontalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageTextureFlipVerticalRibbonGroupCheckBox.KryptonCommand = this.textureFlipVerticalCommand;
		this.textureFlipVerticalCommand.Command = EnumValues.TextureFlipVertical;
		this.textureFlipVerticalCommand.Text = "Texture";
		this.textureFlipVerticalCommand.TextLine1 = "Vertical Flip";
		this.textureFlipVerticalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageMaskRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.imageMaskGroupTriple1,
				this.imageMaskRibbonGroupSeparator1,
				this.imageMaskRibbonGroupLines1,
				this.imageMaskRibbonGroupLines2});
		this.imageMaskRibbonGroup.TextLine1 = "Mask";
		this.imageMaskRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.imageMaskRibbonGroup_DialogBoxLauncherClick);
		this.imageMaskGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageMaskPresetsRibbonGroupButton});
		this.imageMaskPresetsRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
		this.imageMaskPresetsRibbonGroupButton.KeyTip = "M";
		this.imageMaskPresetsRibbonGroupButton.KryptonCommand = this.maskPresetGear;
		this.maskPresetGear.DataValue = EnumValues.MaskDesignInfo;
		this.maskPresetGear.DropButton = null;
		this.maskPresetGear.GotoText = "Menu Item";
		this.maskPresetGear.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.Mask32;
		this.maskPresetGear.ImageSelectBackgroundColor = Color.Empty;
		this.maskPresetGear.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Mask32;
		this.maskPresetGear.NumericVisibled = false;
		this.maskPresetGear.ParenthesisMode = ParenthesisModifyMode.Designdatas;
		this.maskPresetGear.PresetImageSize = new Size(48, 36);
		this.maskPresetGear.Presets = EnumValues.MaskPresetList;
		this.maskPresetGear.PresetsVisible = true;
		this.maskPresetGear.PresetTooltipImageSize = new Size(120, 80);
		this.maskPresetGear.PresetTooltipVisible = true;
		this.maskPresetGear.RibbonButton = this.imageMaskPresetsRibbonGroupButton;
		this.maskPresetGear.RibbonClusterButton = null;
		this.maskPresetGear.TextLine1 = "Mask";
		this.maskPresetGear.WindowManagerComponent = this.windowManagerComponent;
		this.imageMaskRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageMaskDeleteRibbonGroupButton,
				this.imageMaskLoadRibbonGroupButton,
				this.imageMaskInverseRibbonGroupCheckBox});
		this.imageMaskDeleteRibbonGroupButton.KryptonCommand = this.maskDeleteCommand;
		this.imageMaskDeleteRibbonGroupButton.TextLine1 = "Delete";
		this.maskDeleteCommand.Command = EnumValues.MaskDelete;
		this.maskDeleteCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Clear16;
		this.maskDeleteCommand.TextLine1 = "Remove";
		this.maskDeleteCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageMaskLoadRibbonGroupButton.KryptonCommand = this.maskLoadFileCommand;
		this.imageMaskLoadRibbonGroupButton.TextLine1 = "Load";
		this.maskLoadFileCommand.Command = EnumValues.MaskLoadFile;
		this.maskLoadFileCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.OpenFile16;
		this.maskLoadFileCommand.TextLine1 = "Load...";
		this.maskLoadFileCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageMaskInverseRibbonGroupCheckBox.KryptonCommand = this.maskInverseCommand;
		this.maskInverseCommand.Command = EnumValues.MaskInverse;
		this.maskInverseCommand.TextLine1 = "Inverse";
		this.maskInverseCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageMaskRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.imageMaskFlipHorizontalRibbonGroupCheckBox,
				this.imageMaskFlipVerticalRibbonGroupCheckBox});
		this.imageMaskFlipHorizontalRibbonGroupCheckBox.KryptonCommand = this.maskFlipHorizontalCommand;
		this.maskFlipHorizontalCommand.Command = EnumValues.MaskFlipHorizontal;
		this.maskFlipHorizontalCommand.Text = "Mask";
		this.maskFlipHorizontalCommand.TextLine1 = "Horizonal Flip";
		this.maskFlipHorizontalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.imageMaskFlipVerticalRibbonGroupCheckBox.KryptonCommand = this.maskFlipVerticalCommand;
		this.maskFlipVerticalCommand.Command = EnumValues.MaskFlipVertical;
		this.maskFlipVerticalCommand.Text = "Mask";
		this.maskFlipVerticalCommand.TextLine1 = "Vertical Flip";
		this.maskFlipVerticalCommand.WindowManagerComponent = this.windowManagerComponent;
		this.displayRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
				this.displayBackgroundRibbonGroup,
				this.displayBordersRibbonGroup});
		this.displayRibbonTab.KeyTip = "V";
		this.displayRibbonTab.Text = "View";
		this.displayBackgroundRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.displayBackgroundRibbonGroupLines});
		this.displayBackgroundRibbonGroup.TextLine1 = "Background";
		this.displayBackgroundRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.displayBackgroundRibbonGroup_DialogBoxLauncherClick);
		this.displayBackgroundRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.displayTransparentRibbonGroupCheckBox,
				this.displayVideoBackgroundRibbonGroupCheckBox});
		this.displayTransparentRibbonGroupCheckBox.KeyTip = "T";
		this.displayTransparentRibbonGroupCheckBox.KryptonCommand = this.displayTransparentCommand;
		this.displayTransparentCommand.TextLine1 = "Transparent";
		this.displayVideoBackgroundRibbonGroupCheckBox.KeyTip = "B";
		this.displayVideoBackgroundRibbonGroupCheckBox.KryptonCommand = this.displayVideoBackgroundCommand;
		this.displayVideoBackgroundCommand.TextLine1 = "Video Background";
		this.displayBordersRibbonGroup.DialogBoxLauncher = false;
		this.displayBordersRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.displayBordersRibbonGroupLines});
		this.displayBordersRibbonGroup.TextLine1 = "Frame";
		this.displayBordersRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.displayTextSafeBordersRibbonGroupCheckBox});
		this.displayTextSafeBordersRibbonGroupCheckBox.KeyTip = "S";
		this.displayTextSafeBordersRibbonGroupCheckBox.KryptonCommand = this.displayTextSafeBordersCommand;
		this.displayTextSafeBordersCommand.TextLine1 = "Text Safe Borders";
		this.pluginRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
				this.pluginRibbonGroup1,
				this.pluginRenderRibbonGroup,
				this.pluginRenderOptionRibbonGroup});
		this.pluginRibbonTab.KeyTip = "H";
		this.pluginRibbonTab.Text = "Host";
		this.pluginRibbonGroup1.DialogBoxLauncher = false;
		this.pluginRibbonGroup1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.pluginRibbonGroupTriple1});
		this.pluginRibbonGroup1.TextLine1 = " ";
		this.pluginRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.saveAndExitRibbonGroupButton});
		this.saveAndExitRibbonGroupButton.KeyTip = "Z";
		this.saveAndExitRibbonGroupButton.KryptonCommand = this.saveProjectAndExitCommand;
		this.pluginRenderRibbonGroup.DialogBoxLauncher = false;
		this.pluginRenderRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.pluginRenderRibbonGroupLines});
		this.pluginRenderRibbonGroup.TextLine1 = "Rendering";
		this.pluginRenderRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.extendeColorSpaceRibbonGroupCheckBox,
				this.rollOptimizerRibbonGroupCheckBox,
				this.flickerFilterRibbonGroupCheckBox});
		this.extendeColorSpaceRibbonGroupCheckBox.KeyTip = "E";
		this.extendeColorSpaceRibbonGroupCheckBox.KryptonCommand = this.extendeColorSpaceCommand;
		this.extendeColorSpaceCommand.TextLine1 = "Extended ColorSpace";
		this.rollOptimizerRibbonGroupCheckBox.KeyTip = "R";
		this.rollOptimizerRibbonGroupCheckBox.KryptonCommand = this.rollOptimizerCommand;
		this.rollOptimizerCommand.TextLine1 = "Stabilize Roller-Title";
		this.flickerFilterRibbonGroupCheckBox.KeyTip = "F";
		this.flickerFilterRibbonGroupCheckBox.KryptonCommand = this.flickerFilterCommand;
		this.flickerFilterCommand.TextLine1 = "Flicker Filter";
		this.pluginRenderOptionRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.displayBackgroundRibbonGroup_DialogBoxLauncherClick);
		this.pluginRenderOptionRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.pluginRenderOptionRibbonGroupLines});
		this.pluginRenderOptionRibbonGroup.TextLine1 = "Options";
		this.pluginRenderOptionRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.pluginRenderDisplayVideoBackgroundRibbonGroupCheckBox});
		this.pluginRenderDisplayVideoBackgroundRibbonGroupCheckBox.KeyTip = "G";
		this.pluginRenderDisplayVideoBackgroundRibbonGroupCheckBox.KryptonCommand = this.displayVideoBackgroundCommand;
		this.debugRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
				this.debugEditRibbonGroup});
		this.debugRibbonTab.Text = "Debug";
		this.debugEditRibbonGroup.DialogBoxLauncher = false;
		this.debugEditRibbonGroup.Image = ((System.Drawing.Image)(componentResourceManager12.GetObject("debugEditRibbonGroup.Image")));
		this.debugEditRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
				this.debugEditRibbonGroupLines1,
				this.kryptonRibbonGroupTriple2});
		this.debugEditRibbonGroup.TextLine1 = "Edit";
		this.debugEditRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.debugEditModeRibbonGroupComboBox,
				this.debugEffectLevelRibbonGroupComboBox});
		this.debugEditModeRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.debugEditModeRibbonGroupComboBox.DropDownWidth = 80;
		this.debugEditModeRibbonGroupComboBox.FormattingEnabled = false;
		this.debugEditModeRibbonGroupComboBox.ItemHeight = 15;
		this.debugEditModeRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(80, 0);
		this.debugEditModeRibbonGroupComboBox.Text = "";
		this.debugEditModeRibbonGroupComboBox.SelectedValueChanged += new System.EventHandler(this.debugEditModeRibbonGroupComboBox_SelectedValueChanged);
		this.debugEffectLevelRibbonGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.debugEffectLevelRibbonGroupComboBox.DropDownWidth = 121;
		this.debugEffectLevelRibbonGroupComboBox.FormattingEnabled = false;
		this.debugEffectLevelRibbonGroupComboBox.ItemHeight = 15;
		this.debugEffectLevelRibbonGroupComboBox.MinimumSize = new System.Drawing.Size(80, 0);
		this.debugEffectLevelRibbonGroupComboBox.Text = "";
		this.debugEffectLevelRibbonGroupComboBox.SelectedValueChanged += new System.EventHandler(this.debugEffectLevelRibbonGroupComboBox_SelectedValueChanged);
		this.kryptonRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
				this.kryptonRibbonGroupButton1});
		this.kryptonRibbonGroupButton1.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
		this.kryptonRibbonGroupButton1.KryptonContextMenu = this.guiStyleContextMenu;
		this.kryptonRibbonGroupButton1.TextLine1 = "GuiStyle";
		this.guiStyleContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
				this.guiStylesContextMenuItems});
		this.newEmptyProjectCommand.ExtraText = "Neues leeres Projekt anlegen";
		this.newEmptyProjectCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.NewProject24;
		this.newEmptyProjectCommand.Text = "Neues Project";
		this.newEmptyProjectCommand.Execute += new System.EventHandler(this.newEmptyProjectCommand_Execute);
		this.kryptonPanel.Controls.Add(this.wiseWorkspace);
		this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.kryptonPanel.Location = new System.Drawing.Point(0, 114);
		this.kryptonPanel.Margin = new System.Windows.Forms.Padding(4);
		this.kryptonPanel.Name = "kryptonPanel";
		this.kryptonPanel.Size = new System.Drawing.Size(1262, 23);
		this.kryptonPanel.TabIndex = 2;
		this.wiseWorkspace.ActiveName = null;
		this.wiseWorkspace.ContextMenus.ShowContextMenu = false;
		this.wiseWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
		this.wiseWorkspace.Location = new System.Drawing.Point(0, 0);
		this.wiseWorkspace.Name = "wiseWorkspace";
		this.wiseWorkspace.Root.UniqueName = "8F319E9897D44744D4A59E6F98FE9300";
		this.wiseWorkspace.Size = new System.Drawing.Size(1262, 23);
		this.wiseWorkspace.TabIndex = 0;
		this.wiseWorkspace.TabStop = true;
		this.wiseWorkspace.FocusPageChanged += new System.EventHandler(this.wiseWorkspace_FocusPageChanged);
		this.wiseWorkspace.MakePage += new melveLia.UI.Workspace.WiseWorkspace.MakePageHandler(this.wiseWorkspace_MakePage);
		this.wiseWorkspace.PageCell += new melveLia.UI.Workspace.WiseWorkspace.PageCellHandler(this.wiseWorkspace_PageCell);
		this.clipboardRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.clipboardPasteRibbonGroupButton,
			this.kryptonRibbonGroupButton2,
			this.kryptonRibbonGroupButton3});
		this.clipboardRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
		this.clipboardPasteRibbonGroupButton.ImageLarge = null;
		this.clipboardPasteRibbonGroupButton.ImageSmall = null;
		this.kryptonRibbonGroupButton2.ImageLarge = null;
		this.kryptonRibbonGroupButton2.ImageSmall = null;
		this.kryptonRibbonGroupButton3.ImageLarge = null;
		this.kryptonRibbonGroupButton3.ImageSmall = null;
		this.kryptonRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
			this.clipboardPasteRibbonGroupButton,
			this.kryptonRibbonGroupButton2,
			this.kryptonRibbonGroupButton3});
		this.kryptonRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
		this.gotoLastTimeCommand.Command = EnumValues.GotoLastTime;
		this.gotoLastTimeCommand.WindowManagerComponent = this.windowManagerComponent;
		this.clipboardStatus.CopyCommand = this.clipboardCopyCommand;
		this.clipboardStatus.CutCommand = this.clipboardCutCommand;
		this.clipboardStatus.DeleteCommand = this.clipboardDeleteCommand;
		this.clipboardStatus.PasteCommand = this.clipboardPasteCommand;
		this.clipboardStatus.WindowManager = null;
		this.clipboardStatus.WindowManagerComponent = this.windowManagerComponent;
		this.textJustifyStatus.TextJustifyBlockCommand = this.textJustifyBlockCommand;
		this.textJustifyStatus.TextJustifyCenterCommand = this.textJustifyCenterCommand;
		this.textJustifyStatus.TextJustifyLeftCommand = this.textJustifyLeftCommand;
		this.textJustifyStatus.TextJustifyRightCommand = this.textJustifyRightCommand;
		this.textJustifyStatus.TextJustifyWordsCommand = this.textJustifyWordsCommand;
		this.textJustifyStatus.WindowManager = null;
		this.textJustifyStatus.WindowManagerComponent = this.windowManagerComponent;
		this.kerningCommandos.BaselineRibbonNumericControl = this.kerningBaselineRibbonGroupNumericUpDown;
		this.kerningCommandos.SpacingRibbonNumericControl = this.kerningSpacingRibbonGroupNumericUpDown;
		this.kerningCommandos.WindowManager = null;
		this.kerningCommandos.WindowManagerComponent = this.windowManagerComponent;
		this.blockDeepStatus.BlockToBackCommand = this.blockToBackCommand;
		this.blockDeepStatus.BlockToFirstCommand = this.blockToFirstCommand;
		this.blockDeepStatus.BlockToFrontCommand = this.blockToFrontCommand;
		this.blockDeepStatus.BlockToLastCommand = this.blockToLastCommand;
		this.blockDeepStatus.WindowManager = null;
		this.blockDeepStatus.WindowManagerComponent = this.windowManagerComponent;
		this.blockAlignStatus.BlockBottomCommand = this.blockAlignBottomCommand;
		this.blockAlignStatus.BlockHrzCenterCommand = this.blockAlignHrzCenterCommand;
		this.blockAlignStatus.BlockJustifyHeightCommand = this.blockJustifyHeightComponent;
		this.blockAlignStatus.BlockJustifySizeCommand = this.blockJustifySizeComponent;
		this.blockAlignStatus.BlockJustifyWidthCommand = this.blockJustifyWidthComponent;
		this.blockAlignStatus.BlockLeftCommand = this.blockAlignLeftCommand;
		this.blockAlignStatus.BlockRightCommand = null;
		this.blockAlignStatus.BlockTopCommand = this.blockAlignTopCommand;
		this.blockAlignStatus.BlockVrtCenterCommand = this.blockAlignVrtCenterCommand;
		this.blockAlignStatus.WindowManager = null;
		this.blockAlignStatus.WindowManagerComponent = this.windowManagerComponent;
		this.startPlayCommand.Command = EnumValues.StartPlay;
		this.startPlayCommand.WindowManagerComponent = this.windowManagerComponent;
		this.startPlayCommand.Execute += new System.EventHandler(this.startPlayCommand_Execute);
		this.stopPlayCommand.Command = EnumValues.StopPlay;
		this.stopPlayCommand.WindowManagerComponent = this.windowManagerComponent;
		this.gotoFirstTimeCommand.Command = EnumValues.GotoFirstTime;
		this.gotoFirstTimeCommand.WindowManagerComponent = this.windowManagerComponent;
		this.kryptonContextMenuImageSelect1.BackgroundColor = Color.Empty;
		this.designPresetGear.DataValue = EnumValues.PresetTitelGlyphDesign;
		this.designPresetGear.GalleryControl = null;
		this.designPresetGear.ImageSize = new Size(42, 32);
		this.designPresetGear.MenuImageSelect = null;
		((PresetGalleryGearComponent)this.designPresetGear).ParenthesisMode = ParenthesisModifyMode.Designdatas;
		this.designPresetGear.ResetButtonVisible = true;
		this.designPresetGear.RibbonGalleryControl = this.presetsGlyphDesignRibbonGroupGallery;
		this.designPresetGear.ToolTipImageSize = new Size(180, 120);
		this.designPresetGear.WindowManagerComponent = this.windowManagerComponent;
        }
    }
}
