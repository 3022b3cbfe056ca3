/*
 * Configures part of the form's ribbon: it adds buttons to the Design, Animation and Route tabs
 * and to a context menu, and binds them to command objects that share windowManagerComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

using melveLia.Heroglyph.Core;
using melveLia.Heroglyph.Data;
using melveLia.Heroglyph.UI;
using melveLia.UI.Controls.ZoomSlider;
using melveLia.UI.FacileCanvas;

namespace melveLia.Heroglyph.UI
{
	/// <summary>
	/// Summary description for ProfessionalForm.
	/// </summary>
	public partial class ProfessionalForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IWindowManagerRef
	{
		#region Windows Forms Designer generated code
		/// <summary>
		/// Only sets properties and adds items to collections, so every field it touches must
		/// already be constructed before it runs.
		/// </summary>
		private void InitializeComponentPart3()
		{
			// 
			// blockJustifyHeightContextMenuItem
			// 
			blockJustifyHeightContextMenuItem.KryptonCommand = blockJustifyHeightComponent;
			blockJustifyHeightContextMenuItem.Text = "full height";
			blockJustifyHeightContextMenuItem.TrackedClickSimulation = true;
			blockJustifyHeightContextMenuItem.TrackingController = trackingControllerTextDesign;
			// 
			// blockJustifyHeightComponent
			// 
			blockJustifyHeightComponent.Command = melveLia.Heroglyph.UI.EnumValues.BlockJustifyHeight;
			blockJustifyHeightComponent.Text = "full height";
			blockJustifyHeightComponent.TextLine1 = "BlockJustityHeight";
			blockJustifyHeightComponent.WindowManagerComponent = windowManagerComponent;
			// 
			// blockAlignSafeAreaOptionContextMenuItem
			// 
			blockAlignSafeAreaOptionContextMenuItem.AutoClose = false;
			blockAlignSafeAreaOptionContextMenuItem.CheckOnClick = true;
			blockAlignSafeAreaOptionContextMenuItem.KryptonCommand = blockAlignSafeAreaOptionCommand;
			blockAlignSafeAreaOptionContextMenuItem.StateNormal.ItemTextStandard.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			blockAlignSafeAreaOptionContextMenuItem.Text = "Safe Area";
			// 
			// blockAlignKeepProportionalOptionContextMenuItem
			// 
			blockAlignKeepProportionalOptionContextMenuItem.AutoClose = false;
			blockAlignKeepProportionalOptionContextMenuItem.CheckOnClick = true;
			blockAlignKeepProportionalOptionContextMenuItem.KryptonCommand = keepProportionalOptionCommand;
			blockAlignKeepProportionalOptionContextMenuItem.StateNormal.ItemTextStandard.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
			blockAlignKeepProportionalOptionContextMenuItem.Text = "Keep Proportinal";
			// 
			// keepProportionalOptionCommand
			//
			this.keepProportionalOptionCommand.Option = melveLia.Heroglyph.UI.EnumOptions.KeepProportional;
			this.keepProportionalOptionCommand.TextLine1 = "Keep Proportional";
			this.keepProportionalOptionCommand.WindowManager = null;
			this.keepProportionalOptionCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// blockRotationRibbonGroupButton
			//
			this.blockRotationRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.blockRotationRibbonGroupButton.ImageLarge = null;
			this.blockRotationRibbonGroupButton.ImageSmall = null;
			this.blockRotationRibbonGroupButton.KeyTip = "O";
			this.blockRotationRibbonGroupButton.KryptonCommand = this.blockRotationGear;
			// 
			// blockRotationGear
			//
			this.blockRotationGear.DropButton = null;
			this.blockRotationGear.GotoText = "Weitere Details...";
			this.blockRotationGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Rotate24;
			this.blockRotationGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
			this.blockRotationGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Rotate16;
			this.blockRotationGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.blockRotationGear.PresetsVisible = true;
			this.blockRotationGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.blockRotationGear.RibbonButton = this.blockRotationRibbonGroupButton;
			this.blockRotationGear.RibbonClusterButton = null;
			this.blockRotationGear.TextLine1 = "Rotation";
			this.blockRotationGear.TextLine2 = "0°";
			this.blockRotationGear.WindowManagerComponent = this.windowManagerComponent;

			// 
			// alignDeepRibbonGroupTriple
			// 
			this.alignDeepRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {blockToFirstRibbonGroupButton});
			this.alignDeepRibbonGroupTriple.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
			// 
			// blockToFirstRibbonGroupButton
			// 
			this.blockToFirstRibbonGroupButton.ImageLarge = null;
			this.blockToFirstRibbonGroupButton.ImageSmall = null;
			this.blockToFirstRibbonGroupButton.KeyTip = "F";
			this.blockToFirstRibbonGroupButton.KryptonCommand = this.blockToFirstCommand;
			// 
			// blockToFirstCommand
			//
			this.blockToFirstCommand.Command = melveLia.Heroglyph.UI.EnumValues.BlockToFirst;
			this.blockToFirstCommand.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.BringToFirst16;
			this.blockToFirstCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.BringToFirst16;
			this.blockToFirstCommand.TextLine1 = "To First";
			this.blockToFirstCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// alignDeepRibbonGroupTriple2
			// 
			this.alignDeepRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {blockToFrontRibbonGroupButton, blockToBackRibbonGroupButton, blockToLastRibbonGroupButton});
			this.alignDeepRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			//
			// blockToFrontRibbonGroupButton
			//
			this.blockToFrontRibbonGroupButton.ImageLarge = null;
			this.blockToFrontRibbonGroupButton.ImageSmall = null;
			this.blockToFrontRibbonGroupButton.KryptonCommand = this.blockToFrontCommand;
			// 
			// blockToFrontCommand
			//
			this.blockToFrontCommand.Command = melveLia.Heroglyph.UI.EnumValues.BlockToFront;
			this.blockToFrontCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.BringToFront16;
			this.blockToFrontCommand.WindowManagerComponent = this.windowManagerComponent;
			//
			// blockToBackRibbonGroupButton
			//
			this.blockToBackRibbonGroupButton.ImageLarge = null;
			this.blockToBackRibbonGroupButton.ImageSmall = null;
			this.blockToBackRibbonGroupButton.KryptonCommand = this.blockToBackCommand;
			// 
			// blockToBackCommand
			//
			this.blockToBackCommand.Command = melveLia.Heroglyph.UI.EnumValues.BlockToBack;
			this.blockToBackCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.SendToBack16;
			this.blockToBackCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// blockToLastRibbonGroupButton
			//
			this.blockToLastRibbonGroupButton.ImageLarge = null;
			this.blockToLastRibbonGroupButton.ImageSmall = null;
			this.blockToLastRibbonGroupButton.KryptonCommand = this.blockToLastCommand;
			// 
			// blockToLastCommand
			//
			this.blockToLastCommand.Command = melveLia.Heroglyph.UI.EnumValues.BlockToLast;
			this.blockToLastCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.SendLast16;
			this.blockToLastCommand.WindowManagerComponent = this.windowManagerComponent;
	
			// 
			// paragraphRibbonGroup
			// 
			this.paragraphRibbonGroup2.DialogBoxLauncher = false;
			this.paragraphRibbonGroup2.Image = melveLia.Heroglyph.UI.Properties.Resources.TextBlockJustify16;
			this.paragraphRibbonGroup2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {paragraphRibbonGroupLines2});
			this.paragraphRibbonGroup2.TextLine1 = "Paragraph";
			// 
			// paragraphRibbonGroupLines
			// 
			this.paragraphRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {paragraphTextAlignRibbonGroupCluster3, paragraphTextAlignRibbonGroupCluster4});
			// 
			// paragraphTextAlignRibbonGroupCluster 3
			// 
			this.paragraphTextAlignRibbonGroupCluster3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {textJustifyLeftRibbonGroupClusterButton2, textJustifyCenterRibbonGroupClusterButton2, textJustifyRightRibbonGroupClusterButton2});
			// 
			// textJustifyLeftRibbonGroupClusterButton
			// 
			this.textJustifyLeftRibbonGroupClusterButton2.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.textJustifyLeftRibbonGroupClusterButton2.ImageSmall = null;
			this.textJustifyLeftRibbonGroupClusterButton2.KryptonCommand = this.textJustifyLeftCommand;
			this.textJustifyLeftRibbonGroupClusterButton2.ToolTipBody = "Text Justify Left";
			// 
			// textJustifyCenterRibbonGroupClusterButton
			// 
			this.textJustifyCenterRibbonGroupClusterButton2.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.textJustifyCenterRibbonGroupClusterButton2.ImageSmall = null;
			this.textJustifyCenterRibbonGroupClusterButton2.KryptonCommand = this.textJustifyCenterCommand;
			this.textJustifyCenterRibbonGroupClusterButton2.ToolTipBody = "Text Justify Center";
			// 
			// textJustifyRightRibbonGroupClusterButton
			// 
			this.textJustifyRightRibbonGroupClusterButton2.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.textJustifyRightRibbonGroupClusterButton2.ImageSmall = null;
			this.textJustifyRightRibbonGroupClusterButton2.KryptonCommand = this.textJustifyRightCommand;
			this.textJustifyRightRibbonGroupClusterButton2.ToolTipBody = "Text Justify Right";
			// 
			// paragraphTextAlignRibbonGroupCluster 4
			// 
			this.paragraphTextAlignRibbonGroupCluster4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {textJustifyBlockRibbonGroupClusterButton2, textJustifyWordsRibbonGroupClusterButton2});
			// 
			// textJustifyBlockRibbonGroupClusterButton
			// 
			this.textJustifyBlockRibbonGroupClusterButton2.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.textJustifyBlockRibbonGroupClusterButton2.ImageSmall = null;
			this.textJustifyBlockRibbonGroupClusterButton2.KryptonCommand = this.textJustifyBlockCommand;
			this.textJustifyBlockRibbonGroupClusterButton2.ToolTipBody = "Text Justify Block";
			// 
			// textJustifyWordsRibbonGroupClusterButton
			// 
			this.textJustifyWordsRibbonGroupClusterButton2.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.textJustifyWordsRibbonGroupClusterButton2.ImageSmall = null;
			this.textJustifyWordsRibbonGroupClusterButton2.KryptonCommand = this.textJustifyWordsCommand;
	
			// 
			// glyphFlipRibbonGroup
			// 
			this.glyphFlipRibbonGroup.DialogBoxLauncher = false;
			this.glyphFlipRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.FlipHrz24;
			this.glyphFlipRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {glyphFlipRibbonGroupLines});
			this.glyphFlipRibbonGroup.TextLine1 = "Spiegeln";
			// 
			// glyphFlipRibbonGroupLines
			// 
			this.glyphFlipRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {formFlipHrzRibbonGroupCheckBox, formFlipVrtRibbonGroupCheckBox});
			// 
			// formFlipHrzRibbonGroupCheckBox
			// 
			this.formFlipHrzRibbonGroupCheckBox.KryptonCommand = this.glyphFlipHrzCommand;
			// 
			// glyphFlipHrzCommand
			//
			this.glyphFlipHrzCommand.Command = melveLia.Heroglyph.UI.EnumValues.GlyphFlipHorizontal;
			this.glyphFlipHrzCommand.TextLine1 = "Horizontal spiegeln";
			this.glyphFlipHrzCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// formFlipVrtRibbonGroupCheckBox
			// 
			this.formFlipVrtRibbonGroupCheckBox.KryptonCommand = this.glyphFlipVrtCommand;
			// 
			// glyphFlipVrtCommand
			//
			this.glyphFlipVrtCommand.Command = melveLia.Heroglyph.UI.EnumValues.GlyphFlipVertical;
			this.glyphFlipVrtCommand.TextLine1 = "Vertikal spiegeln";
			this.glyphFlipVrtCommand.WindowManagerComponent = this.windowManagerComponent;

			// 
			// kerningRibbonGroup
			// 
			this.kerningRibbonGroup.DialogBoxLauncher = false;
			this.kerningRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.KerningVrt16;
			this.kerningRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {kerningRibbonGroupLines, kryptonRibbonGroupSeparator3, editModeRibbonGroupTriple3});
			this.kerningRibbonGroup.TextLine1 = "Kerning";
			// 
			// kerningRibbonGroupLines
			// 
			this.kerningRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {kerningSpacingRibbonGroupLabel, kerningSpacingRibbonGroupNumericUpDown, kerningBaselineRibbonGroupLabel, kerningBaselineRibbonGroupNumericUpDown});
			this.kerningRibbonGroupLines.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// kerningSpacingRibbonGroupLabel
			// 
			this.kerningSpacingRibbonGroupLabel.TextLine1 = "Hrz.:";
			// 
			// kerningSpacingRibbonGroupNumericUpDown
			// 
			this.kerningSpacingRibbonGroupNumericUpDown.DecimalPlaces = 1;
			this.kerningSpacingRibbonGroupNumericUpDown.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.kerningSpacingRibbonGroupNumericUpDown.MaximumSize = new System.Drawing.Size(60, 0);
			this.kerningSpacingRibbonGroupNumericUpDown.Minimum = new decimal(new int[] {1000, 0, 0, -2147483648});
			this.kerningSpacingRibbonGroupNumericUpDown.MinimumSize = new System.Drawing.Size(60, 0);
			this.kerningSpacingRibbonGroupNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// kerningBaselineRibbonGroupLabel
			// 
			this.kerningBaselineRibbonGroupLabel.TextLine1 = "Vrt.:";
			// 
			// kerningBaselineRibbonGroupNumericUpDown
			// 
			this.kerningBaselineRibbonGroupNumericUpDown.DecimalPlaces = 1;
			this.kerningBaselineRibbonGroupNumericUpDown.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.kerningBaselineRibbonGroupNumericUpDown.MaximumSize = new System.Drawing.Size(60, 0);
			this.kerningBaselineRibbonGroupNumericUpDown.Minimum = new decimal(new int[] {1000, 0, 0, -2147483648});
			this.kerningBaselineRibbonGroupNumericUpDown.MinimumSize = new System.Drawing.Size(60, 0);
			this.kerningBaselineRibbonGroupNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// editModeRibbonGroupTriple3
			// 
			this.editModeRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {editKerningRibbonGroupButton4, editGenericRibbonGroupButton5});
			this.editModeRibbonGroupTriple3.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// editKerningRibbonGroupButton
			// 
			this.editKerningRibbonGroupButton4.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.editKerningRibbonGroupButton4.ImageLarge = null;
			this.editKerningRibbonGroupButton4.ImageSmall = null;
			this.editKerningRibbonGroupButton4.KryptonCommand = this.kerningEditModeCommand;
			// 
			// kerningEditModeCommand
			// 
			this.kerningEditModeCommand.Command = melveLia.Heroglyph.UI.EnumValues.EditModeKerning;
			this.kerningEditModeCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.KerningVrt16;
			this.kerningEditModeCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.KerningVrt16;
			this.kerningEditModeCommand.TextLine1 = "Kerning";
			this.kerningEditModeCommand.WindowManagerComponent = this.windowManagerComponent;
			this.kerningEditModeCommand.Execute += new System.EventHandler(this.kerningEditModeCommand_Execute);
			// 
			// editGenericRibbonGroupButton
			// 
			this.editGenericRibbonGroupButton5.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.editGenericRibbonGroupButton5.ImageLarge = null;
			this.editGenericRibbonGroupButton5.ImageSmall = null;
			this.editGenericRibbonGroupButton5.KryptonCommand = this.genericEditModeCommand;
	
			// 
			// layoutMetricRibbonGroup
			// 
			this.layoutMetricRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.Grid16;
			this.layoutMetricRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {layoutMetricRibbonGroupLines});
			this.layoutMetricRibbonGroup.TextLine1 = "Metrics";
			this.layoutMetricRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.layoutMetricRibbonGroup_DialogBoxLauncherClick);
			// 
			// layoutMetricRibbonGroupLines
			// 
			this.layoutMetricRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] { layoutMetricRibbonGroupCustomControl });
			//
			// layoutMetricRibbonGroupCustomControl
			//
			this.layoutMetricRibbonGroupCustomControl.CustomControl = this.ribbonLayoutMetricControl;
			//
			// ribbonLayoutMetricControl
			//
			this.ribbonLayoutMetricControl.AutoSize = true;
			this.ribbonLayoutMetricControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ribbonLayoutMetricControl.BackColor = System.Drawing.Color.Silver;
			this.ribbonLayoutMetricControl.Location = new System.Drawing.Point(1236, 11);
			this.ribbonLayoutMetricControl.Margin = new System.Windows.Forms.Padding(0);
			this.ribbonLayoutMetricControl.Name = "ribbonLayoutMetricControl";
			this.ribbonLayoutMetricControl.Size = new System.Drawing.Size(230, 52);
			this.ribbonLayoutMetricControl.TabIndex = 3;
			this.ribbonLayoutMetricControl.TabStop = false;
			this.ribbonLayoutMetricControl.WindowManagerComponent = this.windowManagerComponent;


			// 
			// designRibbonTab
			// 
			this.designRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {designPresetsRibbonGroup, designAttrRibbonGroup, designFeatureRibbonGroup});
			this.designRibbonTab.KeyTip = "D";
			this.designRibbonTab.Text = "Design";
			// 
			// designPresetsRibbonGroup
			// 
			this.designPresetsRibbonGroup.AllowCollapsed=false;
			this.designPresetsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {presetsGlyphDesignRibbonGroupGallery});
			this.designPresetsRibbonGroup.TextLine1 = "Vorlagen";
			this.designPresetsRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.designPresetsRibbonGroup_DialogBoxLauncherClick);
			//
			// presetsGlyphDesignRibbonGroupGallery
			//
			this.presetsGlyphDesignRibbonGroupGallery.Ghosting = false;
			this.presetsGlyphDesignRibbonGroupGallery.HorizontalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.Right;
			this.presetsGlyphDesignRibbonGroupGallery.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Presets24;
			this.presetsGlyphDesignRibbonGroupGallery.ImageList = null;
			this.presetsGlyphDesignRibbonGroupGallery.ImageSelectRootGroupImage = melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
			this.presetsGlyphDesignRibbonGroupGallery.ImageSelectRootGroupText = "";
			this.presetsGlyphDesignRibbonGroupGallery.KeyTip = "P";
			this.presetsGlyphDesignRibbonGroupGallery.LargeItemCount = 15;
			this.presetsGlyphDesignRibbonGroupGallery.MediumItemCount = 2;
			this.presetsGlyphDesignRibbonGroupGallery.ShowImageToolTip = true;
			this.presetsGlyphDesignRibbonGroupGallery.SmoothScrolling = false;
			this.presetsGlyphDesignRibbonGroupGallery.TextLine1 = "Vorlagen";
			this.presetsGlyphDesignRibbonGroupGallery.TrackingController = trackingControllerTextDesign;
			this.presetsGlyphDesignRibbonGroupGallery.VerticalMenuTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Top;
			this.presetsGlyphDesignRibbonGroupGallery.VerticalTooptipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Below;
			//
			// designAttrRibbonGroup
			//
			this.designAttrRibbonGroup.AllowCollapsed = false;
			this.designAttrRibbonGroup.DialogBoxLauncher = false;
			this.designAttrRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.Opacity24;
			this.designAttrRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {designAttrRibbonGroupTriple1, designAttrRibbonGroupTriple2});
			this.designAttrRibbonGroup.TextLine1 = "Attribute";
			// 
			// designAttrRibbonGroupTriple1
			// 
			this.designAttrRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {opacityRibbonGroupButton, blurRibbonGroupButton});
			this.designAttrRibbonGroupTriple1.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
			// 
			// opacityRibbonGroupButton
			//
			this.opacityRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.opacityRibbonGroupButton.ImageLarge = null;
			this.opacityRibbonGroupButton.ImageSmall = null;
			this.opacityRibbonGroupButton.KeyTip = "O";
			this.opacityRibbonGroupButton.KryptonCommand = this.opacityGear;
			// 
			// opacityGear
			//
			this.opacityGear.DropButton = null;
			this.opacityGear.GotoText = "Weitere Details...";
			this.opacityGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Opacity24;
			this.opacityGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
			this.opacityGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Opacity16;
			this.opacityGear.PresetImageSize = new System.Drawing.Size(32, 38);
			this.opacityGear.PresetsVisible = true;
			this.opacityGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.opacityGear.RibbonButton = this.opacityRibbonGroupButton;
			this.opacityGear.RibbonClusterButton = null;
			this.opacityGear.TextLine1 = "Opacity";
			this.opacityGear.TextLine2 = "100%";
			this.opacityGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// blurRibbonGroupButton
			// 
			this.blurRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.blurRibbonGroupButton.ImageLarge = null;
			this.blurRibbonGroupButton.ImageSmall = null;
			this.blurRibbonGroupButton.KryptonCommand = this.blurGear;
			// 
			// blurGear
			// 
			this.blurGear.DropButton = null;
			this.blurGear.GotoText = "Weitere Details...";
			this.blurGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Blur32;
			this.blurGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
			this.blurGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Blur16;
			this.blurGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.blurGear.PresetsVisible = true;
			this.blurGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.blurGear.RibbonButton = this.blurRibbonGroupButton;
			this.blurGear.RibbonClusterButton = null;
			this.blurGear.TextLine1 = "Blur";
			this.blurGear.TextLine2 = "0,0";
			this.blurGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// designAttrRibbonGroupTriple2
			// 
			this.designAttrRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {boldRibbonGroupButton, italicRibbonGroupButton, tubeRibbonGroupButton});
			this.designAttrRibbonGroupTriple2.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Large;
			// 
			// designFeatureRibbonGroup
			// 
			this.designFeatureRibbonGroup.AllowCollapsed = false;
			this.designFeatureRibbonGroup.DialogBoxLauncher = false;
			this.designFeatureRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designFeatureRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {designFeatureRibbonGroupTriple2, designFeatureRibbonGroupTriple3, designFeatureRibbonGroupTriple4});
			this.designFeatureRibbonGroup.MinimumWidth = 320;
			this.designFeatureRibbonGroup.TextLine1 = "Merkmale";
			this.designFeatureRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.designFeatureRibbonGroup_DialogBoxLauncherClick);
			// 
			// designFeatureRibbonGroupTriple2
			// 
			this.designFeatureRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {designTextureRibbonGroupColorButton, designBevelRibbonGroupButton, designOutlineRibbonGroupButton});
			this.designFeatureRibbonGroupTriple2.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			this.designFeatureRibbonGroupTriple2.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// designTextureRibbonGroupColorButton 
			// 
			this.designTextureRibbonGroupColorButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.designTextureRibbonGroupColorButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designTextureRibbonGroupColorButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.designTextureRibbonGroupColorButton.KeyTip = "K";
			this.designTextureRibbonGroupColorButton.RecentColors = new System.Drawing.Color[0];
			this.designTextureRibbonGroupColorButton.VisibleMoreColors = false;
			this.designTextureRibbonGroupColorButton.VisibleNoColor = false;
			// 
			// designBevelRibbonGroupButton
			// 
			this.designBevelRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.designBevelRibbonGroupButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designBevelRibbonGroupButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.designBevelRibbonGroupButton.KeyTip = "V";
			this.designBevelRibbonGroupButton.KryptonCommand = this.bevelGear;
			this.designBevelRibbonGroupButton.TextLine1 = "Bevel";
			// 
			// bevelGear
			//
			this.bevelGear.DropButton = null;
			this.bevelGear.GotoDetailsVisible = true;
			this.bevelGear.GotoText = "Weitere Details...";
			this.bevelGear.GotoValue = melveLia.Heroglyph.UI.EnumValues.OpenDesignBevel;
			this.bevelGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.bevelGear.ImageSelectBackgroundColor = System.Drawing.Color.LightGray;
			this.bevelGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.bevelGear.NumericVisibled = false;
			this.bevelGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.bevelGear.PresetsVisible = true;
			this.bevelGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.bevelGear.ResetButtonVisible = true;
			this.bevelGear.RibbonButton = this.designBevelRibbonGroupButton;
			this.bevelGear.RibbonClusterButton = null;
			this.bevelGear.TextLine1 = "Bevel";
			this.bevelGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// designOutlineRibbonGroupButton
			// 
			this.designOutlineRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.designOutlineRibbonGroupButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designOutlineRibbonGroupButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.designOutlineRibbonGroupButton.KeyTip = "U";
			this.designOutlineRibbonGroupButton.KryptonCommand = this.outlineGear;
			this.designOutlineRibbonGroupButton.TextLine1 = "Umrandung";
			// 
			// outlineGear
			//
			this.outlineGear.ColorsButtonVisible = true;
			this.outlineGear.DropButton = null;
			this.outlineGear.GotoDetailsVisible = true;
			this.outlineGear.GotoText = "Weitere Details...";
			this.outlineGear.GotoValue = melveLia.Heroglyph.UI.EnumValues.OpenDesignOutline;
			this.outlineGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.outlineGear.ImageSelectBackgroundColor = System.Drawing.Color.LightGray;
			this.outlineGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.outlineGear.NumericVisibled = false;
			this.outlineGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.outlineGear.PresetsVisible = true;
			this.outlineGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.outlineGear.ResetButtonVisible = true;
			this.outlineGear.RibbonButton = this.designOutlineRibbonGroupButton;
			this.outlineGear.RibbonClusterButton = null;
			this.outlineGear.TextLine1 = "Umrandung";
			this.outlineGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// designFeatureRibbonGroupTriple3
			// 
			this.designFeatureRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {designGlowRibbonGroupButton, designShadowRibbonGroupButton});
			this.designFeatureRibbonGroupTriple3.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			this.designFeatureRibbonGroupTriple3.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// designGlowRibbonGroupButton 
			// 
			this.designGlowRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.designGlowRibbonGroupButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designGlowRibbonGroupButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.designGlowRibbonGroupButton.KeyTip = "G";
			this.designGlowRibbonGroupButton.KryptonCommand = this.glowGear;
			this.designGlowRibbonGroupButton.TextLine1 = "Glühen";
			// 
			// glowGear
			//
			this.glowGear.DropButton = null;
			this.glowGear.GotoDetailsVisible = true;
			this.glowGear.GotoText = "Weitere Details...";
			this.glowGear.GotoValue = melveLia.Heroglyph.UI.EnumValues.OpenDesignGlow;
			this.glowGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.glowGear.ImageSelectBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.glowGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.glowGear.NumericVisibled = false;
			this.glowGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.glowGear.PresetsVisible = true;
			this.glowGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.glowGear.ResetButtonVisible = true;
			this.glowGear.RibbonButton = this.designGlowRibbonGroupButton;
			this.glowGear.RibbonClusterButton = null;
			this.glowGear.TextLine1 = "Glühen";
			this.glowGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// designShadowRibbonGroupButton 
			// 
			this.designShadowRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.designShadowRibbonGroupButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designShadowRibbonGroupButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.designShadowRibbonGroupButton.KeyTip = "S";
			this.designShadowRibbonGroupButton.KryptonCommand = this.shadowGear;
			this.designShadowRibbonGroupButton.TextLine1 = "Schatten";
			// 
			// shadowGear
			//
			this.shadowGear.DropButton = null;
			this.shadowGear.GotoDetailsVisible = true;
			this.shadowGear.GotoText = "Weitere Details...";
			this.shadowGear.GotoValue = melveLia.Heroglyph.UI.EnumValues.OpenDesignShadow;
			this.shadowGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.shadowGear.ImageSelectBackgroundColor = System.Drawing.Color.LightGray;
			this.shadowGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.shadowGear.NumericVisibled = false;
			this.shadowGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.shadowGear.PresetsVisible = true;
			this.shadowGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.shadowGear.ResetButtonVisible = true;
			this.shadowGear.RibbonButton = this.designShadowRibbonGroupButton;
			this.shadowGear.RibbonClusterButton = null;
			this.shadowGear.TextLine1 = "Schatten";
			this.shadowGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// designFeatureRibbonGroupTriple4
			// 
			this.designFeatureRibbonGroupTriple4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {desginPersRibbonGroupButton, designAuraRibbonGroupButton});
			this.designFeatureRibbonGroupTriple4.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			this.designFeatureRibbonGroupTriple4.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// desginPersRibbonGroupButton 
			// 
			this.desginPersRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.desginPersRibbonGroupButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.desginPersRibbonGroupButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.desginPersRibbonGroupButton.KeyTip = "I";
			this.desginPersRibbonGroupButton.KryptonCommand = this.persGear;
			this.desginPersRibbonGroupButton.TextLine1 = "Tiefe";
			// 
			// persGear
			//
			this.persGear.ColorsButtonVisible = true;
			this.persGear.DropButton = null;
			this.persGear.GotoDetailsVisible = true;
			this.persGear.GotoText = "Weitere Details...";
			this.persGear.GotoValue = melveLia.Heroglyph.UI.EnumValues.OpenDesignPers;
			this.persGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.persGear.ImageSelectBackgroundColor = System.Drawing.Color.LightGray;
			this.persGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.persGear.NumericVisibled = false;
			this.persGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.persGear.PresetsVisible = true;
			this.persGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.persGear.ResetButtonVisible = true;
			this.persGear.RibbonButton = this.desginPersRibbonGroupButton;
			this.persGear.RibbonClusterButton = null;
			this.persGear.TextLine1 = "Tiefe";
			this.persGear.WindowManagerComponent = this.windowManagerComponent;
			// 
			// designAuraRibbonGroupButton 
			// 
			this.designAuraRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.designAuraRibbonGroupButton.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.designAuraRibbonGroupButton.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.designAuraRibbonGroupButton.KeyTip = "H";
			this.designAuraRibbonGroupButton.KryptonCommand = this.auraGear;
			this.designAuraRibbonGroupButton.TextLine1 = "Aura";
			// 
			// auraGear
			//
			this.auraGear.ColorsButtonVisible = true;
			this.auraGear.DropButton = null;
			this.auraGear.GotoDetailsVisible = true;
			this.auraGear.GotoText = "Weitere Details...";
			this.auraGear.GotoValue = melveLia.Heroglyph.UI.EnumValues.OpenDesignAura;
			this.auraGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Design24;
			this.auraGear.ImageSelectBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.auraGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Design16;
			this.auraGear.NumericVisibled = false;
			this.auraGear.PresetImageSize = new System.Drawing.Size(38, 38);
			this.auraGear.PresetsVisible = true;
			this.auraGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.auraGear.ResetButtonVisible = true;
			this.auraGear.RibbonButton = this.designAuraRibbonGroupButton;
			this.auraGear.RibbonClusterButton = null;
			this.auraGear.TextLine1 = "Aura";
			this.auraGear.WindowManagerComponent = this.windowManagerComponent;
	
			// 
			// effectsRibbonTab
			// 
			this.effectsRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {effectPresetsRibbonGroup, effectSpeedRibbonGroup, effectTimingRibbonGroup});
			this.effectsRibbonTab.KeyTip = "A";
			this.effectsRibbonTab.Text = "Animation";
			// 
			// effectPresetsRibbonGroup 
			// 
			this.effectPresetsRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.Presets24;
			this.effectPresetsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {presetsEffectRibbonGroupGallery, effectLevelRibbonGroupTriple, kryptonRibbonGroupSeparator10, effectRibbonGroupTriple1});
			this.effectPresetsRibbonGroup.TextLine1 = "Effekt-Vorlagen";
			this.effectPresetsRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.effectPresetsRibbonGroup_DialogBoxLauncherClick);
			// 
			// presetsEffectRibbonGroupGallery
			// 
			this.presetsEffectRibbonGroupGallery.DropButtonItemWidth = 12;
			this.presetsEffectRibbonGroupGallery.Ghosting = false;
			this.presetsEffectRibbonGroupGallery.HorizontalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.Right;
			this.presetsEffectRibbonGroupGallery.ImageList = null;
			this.presetsEffectRibbonGroupGallery.ImageSelectRootGroupImage = melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
			this.presetsEffectRibbonGroupGallery.ImageSelectRootGroupText = "";
			this.presetsEffectRibbonGroupGallery.KeyTip = "P";
			this.presetsEffectRibbonGroupGallery.LargeItemCount = 10;
			this.presetsEffectRibbonGroupGallery.ShowImageToolTip = true;
			this.presetsEffectRibbonGroupGallery.SmoothScrolling = false;
			this.presetsEffectRibbonGroupGallery.TrackingController = this.trackingControllerEffectDatas;
			this.presetsEffectRibbonGroupGallery.VerticalMenuTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Top;
			this.presetsEffectRibbonGroupGallery.VerticalTooptipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Below;
			// 
			// trackingControllerEffectDatas
			//
			this.trackingControllerEffectDatas.ParenthesisMode = ParenthesisModifyMode.Effectdatas;
			this.trackingControllerEffectDatas.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectLevelRibbonGroupTriple
			//
			this.effectLevelRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {effectLevelInRibbonGroupButton, effectLevelTotalRibbonGroupButton, effectLevelOutRibbonGroupButton});
			this.effectLevelRibbonGroupTriple.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			this.effectLevelRibbonGroupTriple.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// effectLevelInRibbonGroupButton
			// 
			this.effectLevelInRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.effectLevelInRibbonGroupButton.ImageLarge = null;
			this.effectLevelInRibbonGroupButton.ImageSmall = null;
			this.effectLevelInRibbonGroupButton.KeyTip = "I";
			this.effectLevelInRibbonGroupButton.KryptonCommand = this.selectInEffectCommand;
			this.effectLevelInRibbonGroupButton.TextLine1 = "In";
			// 
			// selectInEffectCommand
			//
			this.selectInEffectCommand.Command = melveLia.Heroglyph.UI.EnumValues.SelectInEffect;
			this.selectInEffectCommand.TextLine1 = "In-Effect";
			this.selectInEffectCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectLevelTotalRibbonGroupButton
			// 
			this.effectLevelTotalRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.effectLevelTotalRibbonGroupButton.ImageLarge = null;
			this.effectLevelTotalRibbonGroupButton.ImageSmall = null;
			this.effectLevelTotalRibbonGroupButton.KeyTip = "T";
			this.effectLevelTotalRibbonGroupButton.KryptonCommand = this.selectTotalEffectCommand;
			this.effectLevelTotalRibbonGroupButton.TextLine1 = "Total";
			// 
			// selectTotalEffectCommand
			//
			this.selectTotalEffectCommand.Command = melveLia.Heroglyph.UI.EnumValues.SelectTotalEffect;
			this.selectTotalEffectCommand.TextLine1 = "Total-Effect";
			this.selectTotalEffectCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectLevelOutRibbonGroupButton
			// 
			this.effectLevelOutRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.effectLevelOutRibbonGroupButton.ImageLarge = null;
			this.effectLevelOutRibbonGroupButton.ImageSmall = null;
			this.effectLevelOutRibbonGroupButton.KeyTip = "O";
			this.effectLevelOutRibbonGroupButton.KryptonCommand = this.selectOutEffectCommand;
			this.effectLevelOutRibbonGroupButton.TextLine1 = "Out";
			// 
			// selectOutEffectCommand
			//
			this.selectOutEffectCommand.Command = melveLia.Heroglyph.UI.EnumValues.SelectOutEffect;
			this.selectOutEffectCommand.TextLine1 = "Out-Effect";
			this.selectOutEffectCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectRibbonGroupTriple1
			// 
			this.effectRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {removeEffectRibbonGroupButton});
			// 
			// removeEffectRibbonGroupButton
			// 
			this.removeEffectRibbonGroupButton.KeyTip = "R";
			this.removeEffectRibbonGroupButton.KryptonCommand = this.deleteEffectCommand;
			// 
			// deleteEffectCommand
			//
			this.deleteEffectCommand.Command = melveLia.Heroglyph.UI.EnumValues.DeleteEffect;
			this.deleteEffectCommand.ImageLarge = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardDelete16;
			this.deleteEffectCommand.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardDelete16;
			this.deleteEffectCommand.TextLine1 = "Remove";
			this.deleteEffectCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectSpeedRibbonGroup 
			// 
			this.effectSpeedRibbonGroup.AllowCollapsed = false;
			this.effectSpeedRibbonGroup.DialogBoxLauncher = false;
			this.effectSpeedRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.Timing32;
			this.effectSpeedRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {effectSpeedRibbonGroupTriple});
			this.effectSpeedRibbonGroup.TextLine1 = "Speed";
			//
			// effectSpeedRibbonGroupTriple
			//
			this.effectSpeedRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {effectFasterRibbonGroupButton, effectSpeedRibbonGroupLabel, effectSlowerRibbonGroupButton});
			this.effectSpeedRibbonGroupTriple.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			// 
			// effectFasterRibbonGroupButton
			//
			this.effectFasterRibbonGroupButton.KryptonCommand = this.fasterEffectSpeedCommand;
			//
			// fasterEffectSpeedCommand
			//
			this.fasterEffectSpeedCommand.Command = melveLia.Heroglyph.UI.EnumValues.FasterEffectSpeed;
			this.fasterEffectSpeedCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Faster16;
			this.fasterEffectSpeedCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectSpeedRibbonGroupLabel
			//
			this.effectSpeedRibbonGroupLabel.TextLine1 = "---";
			// 
			// effectSlowerRibbonGroupButton
			//
			this.effectSlowerRibbonGroupButton.KryptonCommand = this.slowerEffectSpeedCommand;
			//
			// slowerEffectSpeedCommand
			//
			this.slowerEffectSpeedCommand.Command = melveLia.Heroglyph.UI.EnumValues.SlowerEffectSpeed;
			this.slowerEffectSpeedCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.Slower16;
			this.slowerEffectSpeedCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// effectTimingRibbonGroup 
			// 
			this.effectTimingRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.StopClock64;
			this.effectTimingRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] { this.effectTimingRibbonGroupLines });
			this.effectTimingRibbonGroup.TextLine1 = "Timing";
			this.effectTimingRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.effectTimingRibbonGroup_DialogBoxLauncherClick);
			//
			// effectTimingRibbonGroupLines 
			//
			this.effectTimingRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] { this.effectTimingRibbonGroupCustomControl });
			//
			// effectTimingRibbonGroupCustomControl 
			//
			this.effectTimingRibbonGroupCustomControl.CustomControl = this.ribbonTimlineTimingControl;
			//
			// ribbonTimlineTimingControl
			//
			this.ribbonTimlineTimingControl.AutoSize = true;
			this.ribbonTimlineTimingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ribbonTimlineTimingControl.BackColor = System.Drawing.Color.Silver;
			this.ribbonTimlineTimingControl.Location = new System.Drawing.Point(370, 11);
			this.ribbonTimlineTimingControl.MinimumSize = new System.Drawing.Size(290, 52);
			this.ribbonTimlineTimingControl.Name = "ribbonTimlineTimingControl";
			this.ribbonTimlineTimingControl.Size = new System.Drawing.Size(290, 52);
			this.ribbonTimlineTimingControl.TabIndex = 3;
			this.ribbonTimlineTimingControl.TabStop = false;
			this.ribbonTimlineTimingControl.WindowManagerComponent = this.windowManagerComponent;
	
			// 
			// routeRibbonTab 
			//
			this.routeRibbonTab.ContextName = "Route";
			this.routeRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {routePresetsRibbonGroup, routeEditModeRibbonGroup, routePathRibbonGroup, routeTimeRibbonGroup});
			this.routeRibbonTab.KeyTip = "R";
			this.routeRibbonTab.Text = "Route";
			// 
			// routePresetsRibbonGroup 
			//
			this.routePresetsRibbonGroup.AllowCollapsed=false;
			this.routePresetsRibbonGroup.Image = melveLia.Heroglyph.UI.Properties.Resources.Route64;
			this.routePresetsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {routeDesignPresetsRibbonGroupGallery, routeDesignAttrRibbonGroupTriple});
			this.routePresetsRibbonGroup.TextLine1 = "Vorlagen";
			this.routePresetsRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.designPresetsRibbonGroup_DialogBoxLauncherClick);
			// 
			// routeDesignPresetsRibbonGroupGallery
			//
			this.routeDesignPresetsRibbonGroupGallery.Ghosting = false;
			this.routeDesignPresetsRibbonGroupGallery.HorizontalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.Right;
			this.routeDesignPresetsRibbonGroupGallery.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Presets24;
			this.routeDesignPresetsRibbonGroupGallery.ImageList = null;
			this.routeDesignPresetsRibbonGroupGallery.ImageSelectRootGroupImage = melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
			this.routeDesignPresetsRibbonGroupGallery.ImageSelectRootGroupText = " ";
			this.routeDesignPresetsRibbonGroupGallery.KeyTip = "P";
			this.routeDesignPresetsRibbonGroupGallery.ShowImageToolTip = true;
			this.routeDesignPresetsRibbonGroupGallery.TrackingController = trackingControllerTextDesign;
			this.routeDesignPresetsRibbonGroupGallery.VerticalMenuTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Top;
			this.routeDesignPresetsRibbonGroupGallery.VerticalTooptipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Below;
			// 
			// routeDesignAttrRibbonGroupTriple
			// 
			this.routeDesignAttrRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] { this.routeDesignMirroGlyphRibbonGroupButton });
			//
			// routeDesignMirroGlyphRibbonGroupButton
			//
			this.routeDesignMirroGlyphRibbonGroupButton.ImageLarge = null;
			this.routeDesignMirroGlyphRibbonGroupButton.ImageSmall = null;
			this.routeDesignMirroGlyphRibbonGroupButton.KryptonCommand = this.mirroRouteGlyphCommand;
			// 
			// mirroRouteGlyphCommand
			//
			this.mirroRouteGlyphCommand.Command = melveLia.Heroglyph.UI.EnumValues.GlyphFlipHorizontal;
			this.mirroRouteGlyphCommand.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.FlipHrz24;
			this.mirroRouteGlyphCommand.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.FlipHrz24;
			this.mirroRouteGlyphCommand.TextLine1 = "Spiegeln";
			this.mirroRouteGlyphCommand.WindowManagerComponent = this.windowManagerComponent;
			// 
			// routeEditModeRibbonGroup 
			//
			this.routeEditModeRibbonGroup.DialogBoxLauncher = false;
			this.routeEditModeRibbonGroup.Image = null;
			this.routeEditModeRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] { routeEditModeRibbonGroupTriple, kryptonRibbonGroupSeparator4, routeEditRibbonGroupTriple });
			this.routeEditModeRibbonGroup.TextLine1 = "Bearbeiten";
			// 
			// routeEditModeRibbonGroupTriple
			// 
			this.routeEditModeRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] { this.routePathEditModeRibbonGroupButton, this.routeGenericEditModeRibbonGroupButton });
			this.routeEditModeRibbonGroupTriple.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
			//
			// routePathEditModeRibbonGroupButton
			//
			this.routePathEditModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.routePathEditModeRibbonGroupButton.ImageLarge = null;
			this.routePathEditModeRibbonGroupButton.ImageSmall = null;
			this.routePathEditModeRibbonGroupButton.KeyTip = "R";
			this.routePathEditModeRibbonGroupButton.KryptonCommand = this.pathEditModeCommand;
			//
			// routeGenericEditModeRibbonGroupButton
			//
			this.routeGenericEditModeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
			this.routeGenericEditModeRibbonGroupButton.ImageLarge = null;
			this.routeGenericEditModeRibbonGroupButton.ImageSmall = null;
			this.routeGenericEditModeRibbonGroupButton.KeyTip = "S";
			this.routeGenericEditModeRibbonGroupButton.KryptonCommand = this.genericEditModeCommand;
			// 
			// routeEditRibbonGroupTriple
			// 
			this.routeEditRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {this.routeBoldRibbonGroupButton, this.routeDashRibbonGroupButton, this.routeWalkingRibbonGroupButton});
			//
			// routeBoldRibbonGroupButton
			//
			this.routeBoldRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.routeBoldRibbonGroupButton.ImageLarge = null;
			this.routeBoldRibbonGroupButton.ImageSmall = null;
			this.routeBoldRibbonGroupButton.KeyTip = "T";
			this.routeBoldRibbonGroupButton.KryptonCommand = this.routeBoldGear;
			// 
			// routeBoldGear
			//
			this.routeBoldGear.DropButton = null;
			this.routeBoldGear.GotoText = "Menu Item";
			this.routeBoldGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.RouteDotSize32;
			this.routeBoldGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
			this.routeBoldGear.ImageSmall = melveLia.Heroglyph.UI.Properties.Resources.RouteDotSize32;
			this.routeBoldGear.PresetImageSize = new System.Drawing.Size(32, 32);
			this.routeBoldGear.Presets = EnumValues.RouteBoldPresetList;
			this.routeBoldGear.PresetsVisible = true;
			this.routeBoldGear.PresetTooltipImageSize = new System.Drawing.Size(80, 60);
			this.routeBoldGear.RibbonButton = this.routeBoldRibbonGroupButton;
			this.routeBoldGear.RibbonClusterButton = null;
			this.routeBoldGear.TextLine1 = "Thickness";
			this.routeBoldGear.WindowManagerComponent = this.windowManagerComponent;
			//
			// routeDashRibbonGroupButton
			//
			this.routeDashRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
			this.routeDashRibbonGroupButton.ImageLarge = null;
			this.routeDashRibbonGroupButton.ImageSmall = null;
			this.routeDashRibbonGroupButton.KeyTip = "A";
			this.routeDashRibbonGroupButton.KryptonCommand = this.dashGear;
			// 
			// dashGear
			//
			this.dashGear.DropButton = null;
			this.dashGear.GotoText = "Menu Item";
			this.dashGear.ImageLarge = melveLia.Heroglyph.UI.Properties.Resources.Dash32;
			this.dashGear.ImageSelectBackgroundColor = System.Drawing.Color.Empty;
		}
	}
}
#endregion
