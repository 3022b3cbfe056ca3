/*
 * Fills the captions and tooltips of the form's ribbon commands, quick-access toolbar buttons,
 * application menu and context menu with localized text. Each value comes from a WindowManager
 * lookup. Keys of type EnumValues go through LocalizedLabelText, LocalizedExtraText or
 * LocalizedTooltipText, and keys of type EnumTxt go through LocalizedText. Many controls copy text
 * from another control that was filled earlier in the same method, so those source lines must run
 * first. A few properties are assigned more than once, and the last assignment in the method
 * decides what stays on the control.
 */
using System.Windows.Forms;
using melveLia.UI;
using ComponentFactory.Krypton.Navigator;
using melveLia.UI.Controls.ZoomSlider;
using melveLia.UI.Zoom;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing.Drawing2D;
using melveLia.UI.Device;
using melveLia.UI.Controls.Effects;
using System.Media;
using melveLia.UI.FacileCanvas;
using melveLia.UI.Controls.Transformweel;


namespace melveLia.Heroglyph.UI
{
    public partial class ProfessionalForm : KryptonForm, IWindowManagerRef  
    {

        /// <summary>
        /// Reassigns every listed property from fresh lookups on each call, so running it again
        /// replaces the earlier text rather than adding to it. The method returns nothing and reads
        /// no state of its own beyond the designer fields it writes to.
        /// </summary>
        private void UpdateLocalizedCommandos()
        {
            #region Commando Text Localization
            // Application-menu commands take their caption from Text. Where a second descriptive
            // line exists, it goes into ExtraText from LocalizedExtraText for the same key, so the
            // caption and its description stay matched per key.
            this.quitCommand.Text = WindowManager.LocalizedLabelText(EnumValues.Quit);
            this.openProjectCommand.Text = WindowManager.LocalizedLabelText(EnumValues.OpenProject);
            this.saveAsProjectCommand.Text = WindowManager.LocalizedLabelText(EnumValues.SaveAsProject);
            this.saveAsProjectCommand.ExtraText = WindowManager.LocalizedExtraText(EnumValues.SaveAsProject);
            this.openExportSingleFrames.Text = WindowManager.LocalizedLabelText(EnumValues.OpenExportSingleFrames);
            this.openExportSingleFrames.ExtraText = WindowManager.LocalizedExtraText(EnumValues.OpenExportSingleFrames);
            this.openExportAnimation.Text = WindowManager.LocalizedLabelText(EnumValues.OpenExportAnimation);
            this.openExportAnimation.ExtraText = WindowManager.LocalizedExtraText(EnumValues.OpenExportAnimation);
            this.openSettingsCommand.Text = WindowManager.LocalizedLabelText(EnumValues.OpenSettings);

            // The toolbar button is filled first, and the command's TextLine1 then copies its
            // Text. Both show one label from a single lookup. If the copy ran before the lookup,
            // the command would receive the button's previous text instead of the new one.
            this.saveProjectRibbonQATButton.Text = WindowManager.LocalizedLabelText(EnumValues.SaveProject);
            this.saveProjectRibbonQATButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SaveProject);
            this.saveProjectCommand.TextLine1 = this.saveProjectRibbonQATButton.Text;

            this.undoRibbonQATButton.Text = WindowManager.LocalizedLabelText(EnumValues.Undo);
            this.undoRibbonQATButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.Undo);
            this.undoCommand.TextLine1 = this.undoRibbonQATButton.Text;

            this.redoRibbonQATButton.Text = WindowManager.LocalizedLabelText(EnumValues.Redo);
            this.redoRibbonQATButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.Redo);
            this.redoCommand.TextLine1 = this.redoRibbonQATButton.Text;

            this.clipboardDeleteRibbonQATButton.Text = WindowManager.LocalizedLabelText(EnumValues.Delete);
            this.clipboardDeleteRibbonQATButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.Delete);
            this.clipboardDeleteCommand.TextLine1 = this.clipboardDeleteRibbonQATButton.Text;


            // The clipboard commands get only their label here. The tooltip goes to a separate
            // ribbon group button, using the tooltip lookup for the same key. Cut and Copy below
            // follow the same pattern.
            this.clipboardPasteCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.Paste);        
            this.clipboardPasteRibbonGroupButton2.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.Paste);

            this.clipboardCutCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.Cut);
            this.clipboardCutRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.Cut);

            this.clipboardCopyCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.Copy);
            this.clipboardCopyRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.Copy);


            // Each justification action has two cluster buttons. Only the first does a lookup, and
            // the second copies the first's ToolTipBody, so the pair always shows identical
            // tooltips as long as the lookup line stays above the copy.
            this.textJustifyLeftRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextJustifyLeft);
            this.textJustifyLeftRibbonGroupClusterButton2.ToolTipBody = this.textJustifyLeftRibbonGroupClusterButton1.ToolTipBody;

            this.textJustifyRightRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextJustifyRight);
            this.textJustifyRightRibbonGroupClusterButton2.ToolTipBody = this.textJustifyRightRibbonGroupClusterButton1.ToolTipBody;

            this.textJustifyCenterRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextJustifyCenter);
            this.textJustifyCenterRibbonGroupClusterButton2.ToolTipBody = this.textJustifyCenterRibbonGroupClusterButton1.ToolTipBody;

            this.textJustifyBlockRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextJustifyBlock);
            this.textJustifyBlockRibbonGroupClusterButton2.ToolTipBody = this.textJustifyBlockRibbonGroupClusterButton1.ToolTipBody;

            this.textJustifyWordsRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextJustifyWords);
            this.textJustifyWordsRibbonGroupClusterButton2.ToolTipBody = this.textJustifyWordsRibbonGroupClusterButton1.ToolTipBody;

            // Every block-alignment button has its own key and nothing is shared among them, so
            // each can be retranslated on its own.
            this.blockAlignLeftRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignLeft);
            this.blockAlignRightRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignRight);
            this.blockAlignTopRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignTop);
            this.blockAlignBottomRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignBottom);
            this.blockAlignHrzCenterRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignHrzCenter);
            this.blockAlignVrtCenterRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignVrtCenter);
            this.blockAlignCenterRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockAlignCenter);

            this.largerFontHeightRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.LargerFontHeight);
            this.smallerFontHeightRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SmallerFontHeight);

            // The bold, italic and tube settings each appear on a cluster button and a group
            // button. The group button copies the cluster button's tooltip, which is why the
            // cluster line comes first.
            this.boldRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BoldInfo);
            this.boldRibbonGroupButton.ToolTipBody = this.boldRibbonGroupClusterButton1.ToolTipBody;

            this.italicRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.ItalicInfo);
            this.italicRibbonGroupButton.ToolTipBody = this.italicRibbonGroupClusterButton1.ToolTipBody;

            this.tubeRibbonGroupClusterButton1.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TubeInfo);
            this.tubeRibbonGroupButton.ToolTipBody = this.tubeRibbonGroupClusterButton1.ToolTipBody;

            // The font color button has no lookup of its own. It shows the FrontDesignInfo tooltip
            // copied from the design texture button.
            this.designTextureRibbonGroupColorButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.FrontDesignInfo);
            this.fontColorRibbonGroupClusterColorButton.ToolTipBody = this.designTextureRibbonGroupColorButton.ToolTipBody;

            // These three size components use Text from label lookups. They get no tooltip in this
            // method.
            this.blockJustifySizeComponent.Text = WindowManager.LocalizedLabelText(EnumValues.BlockJustifySize);
            this.blockJustifyWidthComponent.Text = WindowManager.LocalizedLabelText(EnumValues.BlockJustifyWidth);
            this.blockJustifyHeightComponent.Text = WindowManager.LocalizedLabelText(EnumValues.BlockJustifyHeight);

            // For each ordering action, the command's TextLine1 gets the label and the visible
            // ribbon button gets the tooltip. Both use the same EnumValues key, so adding an
            // action needs both the label and tooltip entries for that key.
            this.blockToFirstCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.BlockToFirst);
            this.blockToFirstRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockToFirst);

            this.blockToLastCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.BlockToLast);
            this.blockToLastRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockToLast);

            this.blockToFrontCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.BlockToFront);
            this.blockToFrontRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockToFront);

            this.blockToBackCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.BlockToBack);
            this.blockToBackRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlockToBack);

            // Glyph flip tooltips go to checkbox controls rather than buttons. GlyphFlipHorizontal
            // and GlyphFlipVertical are looked up again further down for the route mirror button
            // and the image glyph flip buttons.
            this.glyphFlipHrzCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.GlyphFlipHorizontal);
            this.formFlipHrzRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.GlyphFlipHorizontal);

            this.glyphFlipVrtCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.GlyphFlipVertical);
            this.formFlipVrtRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.GlyphFlipVertical);
            
            // This button receives both its TextLine1 and its ToolTipBody directly, instead of a
            // separate command holding the label.
            this.blockJustifyRibbonGroupButton.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.AdjustObjectImageSize);
            this.blockJustifyRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.AdjustObjectImageSize);

            // The fields named with Gear get their TextLine1 from the label lookup, while the
            // matching ribbon buttons get the tooltip lookup for the same key. The effect entries
            // that follow all repeat this pairing.
            this.opacityGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpacityInfo);
            this.opacityRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpacityInfo);

            this.blurGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.BlurInfo);
            this.blurRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BlurInfo);

            this.blockRotationGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.RotationInfo);
            this.blockRotationRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.RotationInfo);

            this.outlineGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OutlineDesignInfo);
            this.designOutlineRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OutlineDesignInfo);

            this.shadowGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.ShadowDesignInfo);
            this.designShadowRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.ShadowDesignInfo);

            this.persGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.PersDesignInfo);
            this.desginPersRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.PersDesignInfo);

            this.auraGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.AuraDesignInfo);
            this.designAuraRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.AuraDesignInfo);

            this.glowGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.GlowDesignInfo);
            this.designGlowRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.GlowDesignInfo);

            this.bevelGear.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.BevelDesignInfo);
            this.designBevelRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.BevelDesignInfo);

            // Only a tooltip is set for this button; no caption is assigned here.
            this.removeDesignAttributesRibbonGroupClusterButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.RemoveDesignAttributes);

            this.effectFasterRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.FasterEffectSpeed);
            this.effectSlowerRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SlowerEffectSpeed);
            // The in, out and total effect-level buttons all get the EffectLevel tooltip here,
            // with out and total copying from in. The SelectInEffect, SelectOutEffect and
            // SelectTotalEffect assignments later in the method overwrite all three, and those are
            // the tooltips left on the buttons when the method ends.
            this.effectLevelInRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.EffectLevel);
            this.effectLevelOutRibbonGroupButton.ToolTipBody = this.effectLevelInRibbonGroupButton.ToolTipBody;
            this.effectLevelTotalRibbonGroupButton.ToolTipBody = this.effectLevelInRibbonGroupButton.ToolTipBody;

            // Text and TextLine1 come from different lookups: the DeleteEffect label and the Reset
            // free text. The remove button's tooltip copies Text, so it shows the label, not a
            // tooltip-style string.
            this.deleteEffectCommand.Text = WindowManager.LocalizedLabelText(EnumValues.DeleteEffect);
            this.deleteEffectCommand.TextLine1 = WindowManager.LocalizedText(EnumTxt.Reset);
            this.removeEffectRibbonGroupButton.ToolTipBody = this.deleteEffectCommand.Text;


            // One generic edit-mode tooltip is shared by three buttons. Each copy reads
            // genericEditModeRibbonButton, so that button must be filled first.
            this.genericEditModeCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.EditModeGereric);
            this.genericEditModeRibbonButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.EditModeGereric);
            this.editGenericRibbonGroupButton5.ToolTipBody = this.genericEditModeRibbonButton.ToolTipBody;
            this.routeGenericEditModeRibbonGroupButton.ToolTipBody = this.genericEditModeRibbonButton.ToolTipBody;

            this.textEditModeCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.EditModeText);
            this.textEditModeRibbonButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.EditModeText);

            // Kerning mode has only one ribbon button to receive its tooltip.
            this.kerningEditModeCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.EditModeKerning);
            this.editKerningRibbonGroupButton4.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.EditModeKerning);

            this.pathEditModeCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.EditModePath);
            this.pathEditModeRibbonButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.EditModePath);
            // The route path button copies the path edit-mode tooltip, matching the shared pattern
            // used for generic edit mode.
            this.routePathEditModeRibbonGroupButton.ToolTipBody = this.pathEditModeRibbonButton.ToolTipBody; 
                       
            // The path blur, flip and reverse commands receive only Text. No tooltip is set for
            // them in this method.
            this.pathBlurLessCommand.Text = WindowManager.LocalizedLabelText(EnumValues.PathBlurLess); 
            this.pathBlurMedCommand.Text = WindowManager.LocalizedLabelText(EnumValues.PathBlurMed); 
            this.pathBlurGreatCommand.Text = WindowManager.LocalizedLabelText(EnumValues.PathBlurGreat); 
            this.pathFlipHorizontalCommand.Text = WindowManager.LocalizedLabelText(EnumValues.PathFlipHorizontal); 
            this.pathFlipVerticalCommand.Text = WindowManager.LocalizedLabelText(EnumValues.PathFlipVertical); 
            this.pathReverseCommand.Text = WindowManager.LocalizedLabelText(EnumValues.PathReverse); 

            // Sync route follows the same command-label and ribbon-button-tooltip pairing.
            this.pathSyncRouteCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.PathSyncRoute);
            this.pathSyncRouteRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.PathSyncRoute);
            
            // On this command, Text holds the tooltip lookup while TextLine1 holds the label.
            // TextLine1 is reassigned with the same lookup in the insert block below, so the later
            // line decides the final value.
            this.insertImageFoilCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.InsertImageFoil);
            this.insertImageFoilCommand.Text = WindowManager.LocalizedTooltipText(EnumValues.InsertImageFoil);

            // insertTextFoilCommand.TextLine1 is set again in the insert block below with the same
            // key. The value left on the control comes from that later call.
            this.insertTextFoilCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.InsertTextFoil);
            
            // The toolbar button's tooltip copies the short label, while the group button gets the
            // longer tooltip lookup. The two controls for the same action therefore show different
            // tooltip texts.
            this.saveProjectAndExitCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.SaveProjectAndExit);
            this.saveProjectAndExitRibbonQATButton.ToolTipBody = this.saveProjectAndExitCommand.TextLine1;
            this.saveAndExitRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SaveProjectAndExit);

            // The appended "..." follows the common Windows convention for commands that open a
            // further dialog before acting. It is added after the lookup, so translations should
            // not include it themselves.
            this.insertImageFileCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.InsertImageFile) + "...";
            this.insertSymbolGfxFileRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.InsertImageFile);
            
            // Mask file insertion uses the same ellipsis suffix and command-plus-button pairing as
            // image file insertion.
            this.insertMaskFileCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.InsertMaskFile) + "...";
            this.insertMaskFileRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.InsertMaskFile);

            this.insertTextFoilCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.InsertTextFoil);
            this.insertTextFoilRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.InsertTextFoil);

            this.insertImageFoilCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.InsertImageFoil);
            this.insertImageFoilRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.InsertImageFoil);

            // The mirror command's label comes from the EnumTxt.Flip free text. Its tooltip reuses
            // the GlyphFlipHorizontal key, so it matches the glyph flip checkbox tooltip.
            this.mirroRouteGlyphCommand.TextLine1 = WindowManager.LocalizedText(EnumTxt.Flip);
            this.routeDesignMirroGlyphRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.GlyphFlipHorizontal);

            // Each insert wizard has a command label and a ribbon button tooltip under its own
            // OpenInsert key. The six wizards that follow repeat this shape.
            this.insertWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertProjectWizard);
            this.insertWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertProjectWizard);
            
            this.insertCollectionWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertCollectionWizard);
            this.insertCollectionWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertCollectionWizard);

            this.insertScriptWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertScriptWizard);
            this.insertScriptWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertScriptWizard);

            this.insertComponentWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertComponentWizard);
            this.insertComponentWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertComponentWizard);
            
            this.insertDiashowWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertDiashowWizard);
            this.insertDiashowWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertDiashowWizard);

            this.insertVideowallWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertVideowallWizard);
            this.insertVideowallWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertVideowallWizard);

            this.insertRouteWizardCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.OpenInsertRouteWizard);
            this.insertRouteWizardRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.OpenInsertRouteWizard);


            // These three tooltip assignments replace the EffectLevel tooltips set earlier on the
            // same buttons. Changing only that earlier block would not change what the buttons
            // display.
            this.selectInEffectCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.SelectInEffect);
            this.effectLevelInRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SelectInEffect);        
            this.selectTotalEffectCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.SelectTotalEffect);
            this.effectLevelTotalRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SelectTotalEffect);        
            this.selectOutEffectCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.SelectOutEffect);
            this.effectLevelOutRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.SelectOutEffect);


            // The image glyph flip commands reuse the GlyphFlip keys, so their texts are the same
            // as the form flip and mirror entries above.
            this.imageGlyphFlipHorizontalCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.GlyphFlipHorizontal);
            this.imageGlyphToggleHorizontalFlipRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.GlyphFlipHorizontal);

            this.imageGlyphFlipVerticalCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.GlyphFlipVertical);
            this.imageGlyphToggleVerticalFlipRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.GlyphFlipVertical);
            
            // Keys ImageDeleteAttributs and FrameDeleteAttributs are used as spelled. The frame
            // key's tooltip lands on the texture delete button.
            this.imageDeleteAttributesCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.ImageDeleteAttributs);
            this.imageGlyphDeleteAttrRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.ImageDeleteAttributs);

            this.frameDeleteAttributesCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.FrameDeleteAttributs);
            this.imageTextureDeleteAttrRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.FrameDeleteAttributs);
            
            // Texture loading appends the ellipsis to its label. Mask loading below does not, even
            // though it also loads a file.
            this.textureLoadFileCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.TextureLoadFile) + "...";        
            this.imageTextureLoadRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextureLoadFile);

            this.textureFlipHorizontalCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.TextureFlipHorizontal);
            this.imageTextureFlipHorizontalRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextureFlipHorizontal);
        
            this.textureFlipVerticalCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.TextureFlipVertical);
            this.imageTextureFlipVerticalRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.TextureFlipVertical);

            // The mask commands pair each label with a tooltip on an image mask button or
            // checkbox, one key per action.
            this.maskDeleteCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.MaskDelete);        
            this.imageMaskDeleteRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.MaskDelete);
        
            this.maskLoadFileCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.MaskLoadFile);
            this.imageMaskLoadRibbonGroupButton.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.MaskLoadFile);

            this.maskInverseCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.MaskInverse);        
            this.imageMaskInverseRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.MaskInverse);
        
            this.maskFlipHorizontalCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.MaskFlipHorizontal);
            this.imageMaskFlipHorizontalRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.MaskFlipHorizontal);
        
            this.maskFlipVerticalCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumValues.MaskFlipVertical);
            this.imageMaskFlipVerticalRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumValues.MaskFlipVertical);
            #endregion

            #region AppMenu Text
            // The save-as menu item reuses the SaveAsProject label already placed on
            // saveAsProjectCommand. The two menu headings use free text from EnumTxt rather than
            // EnumValues labels.
            this.saveAsAppMenuItem.Text = WindowManager.LocalizedLabelText(EnumValues.SaveAsProject);
            this.exportAppMenuHeading.Text = WindowManager.LocalizedText(EnumTxt.ExportVideoHeader);
            this.saveAsProjectProjectAppMenuHeading.Text = WindowManager.LocalizedText(EnumTxt.ExportProjectHeader);
            // About gets the same ellipsis suffix as the other dialog-opening entries.
            this.aboutCommand.Text = WindowManager.LocalizedLabelText(EnumValues.About) + "...";           
            #endregion

            #region Context Menu Text
            // The new-project wizard takes its Text from the NewProject label.
            this.newProjectWizardCommand.Text = WindowManager.LocalizedLabelText(EnumValues.NewProject);
            // The speed commands use the short EnumTxt Faster and Slower texts. The ribbon speed
            // buttons above use the FasterEffectSpeed and SlowerEffectSpeed tooltip keys instead,
            // so menu and ribbon wording can differ.
            this.fasterEffectSpeedCommand.TextLine1 = WindowManager.LocalizedText(EnumTxt.Faster);
            this.slowerEffectSpeedCommand.TextLine1 = WindowManager.LocalizedText(EnumTxt.Slower);
            #endregion

        }


    }
}
