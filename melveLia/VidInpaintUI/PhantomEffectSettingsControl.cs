/*
 * Shows and edits the effect parameters of the layers selected in a video inpaint service: mosaic
 * block size, video blur, mask bold and soft, fill paint, outline, inpaint method and timing,
 * symbol placement, visibility, opacity and object depth. When the service raises
 * EffectParamModified, UpdateControls reads the current values back, writes them into the numeric
 * boxes, colour buttons and ribbon check boxes, and works out which sections may be edited. User
 * edits go the other way, through the small Set* helpers or through service transactions, and each
 * handler raises DisableNotifyCount so the writes it makes do not echo back. Keyframe gadgets talk
 * to the service's editors directly once SetupKeyframeGadgets has bound them. The host wires the
 * service, media and ribbon properties, optionally inside BeginInit/EndInit, and calls Setup and
 * one of the mode methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pSystemClr;
using melveLia.VidInpaintServive;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;
    /// <summary>
    /// The settings panel for one effect editor. ISupportInitialize lets a designer-hosted form
    /// assign the linking properties in any order and have the binding and refresh done once at the
    /// end.
    /// </summary>
    public class PhantomEffectSettingsControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Reentrancy counter shared by every handler and by UpdateControls. Work is done only
        /// while it is zero. Each user raises it inside a try and lowers it in finally, so it
        /// returns to its earlier value even when the service throws.
        /// </summary>
        private int DisableNotifyCount = 0;
        /// <summary>
        /// Set by EnablePixelateControls and read by PixelateHeader_NeutralizeState, so the header
        /// shows its deactivate action only when the section can be edited and the effect is in
        /// use.
        /// </summary>
        private bool PixelateDeactivateEnabled = false;
        /// <summary>
        /// Paint counterpart of PixelateDeactivateEnabled. It is written by EnablePaintControls and
        /// read by PaintHeader_NeutralizeState.
        /// </summary>
        private bool PaintDeactivateEnabled = false;
        /// <summary>
        /// Outline counterpart. It is written by EnableOutlineControls and read by
        /// OutlineHeader_NeutralizeState.
        /// </summary>
        private bool OutlineDeactivateEnabled = false;
        /// <summary>
        /// Starts true, so a control that never sees BeginInit/EndInit responds to events and
        /// property changes at once. Only BeginInit makes it false.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// Backing field for VidInpaintMediaService. It is only assigned through the property
        /// setter, which keeps the EffectParamModified subscription in step with it.
        /// </summary>
        private VidInpaintMediaServiceComponent mVidInpaintMediaService;
        /// <summary>
        /// Backing field for MediaProperty. It is handed to every keyframe gadget in
        /// SetupKeyframeGadgets and checked for Playing and frame packing.
        /// </summary>
        private MediaPropertyComponent mMediaProperty;
        /// <summary>
        /// Used only by the playback helpers that NumericUpDown_KeyDown calls.
        /// </summary>
        private MediaPlaybackComponent mMediaPlayback;
        /// <summary>
        /// The three ribbon boxes belong to the host's ribbon. This control only subscribes to
        /// their Click and sets their Enabled and CheckState in UpdateControls.
        /// </summary>
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox mProtectLayerRibbonCheckBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox mEnabledLayerRibbonCheckBox;
        private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox mLockedLayerRibbonCheckBox;

        /// <summary>
        /// Records which of SetMosaicMode or SetInpaintMode was called last.
        /// </summary>
        public enum ModesEnum
        {
            Mosaic,
            Inpaint
        }

        /// <summary>
        /// InitializeComponent must run first, because PrvInit writes into the child controls it
        /// creates.
        /// </summary>
        public PhantomEffectSettingsControl()
        {
            InitializeComponent();

            // apply UI localization
            PrvInit();
        }

        /// <summary>
        /// Runs once from the constructor. It replaces the designer's fixed texts with localized
        /// ones, fills the two option lists and links both axis pairs.
        /// </summary>
        private void PrvInit()
        {
            // Only the property is set. No section is hidden here. Hiding happens only when the
            // host calls SetMosaicMode or SetInpaintMode.
            Mode = ModesEnum.Mosaic;

            // Each header and label text comes from a Localize resource member and overwrites the
            // text set in InitializeComponent.
            attributsHeader.Text = Localize.Standard_Attributes_7820ABAF769945498F8F4B3E0E8A7AEA;
            pixelateHeader.Text = Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863;
            maskHeader.Text = Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B;
            paintHeader.Text = Localize.Standard_Paint_983C3C7EC43D4A21BBA07AA98BDB45E8;
            outlineHeader.Text = Localize.Standard_Contour_D45B0BA98D764665B380AC46486F3959;

            fillColorLabel.Values.Text = Localize.Standard_Color_DC420FC48EFC4911B1074A0DBB356FC4;
            // The unit suffix matches the value in the box, which UpdateControls fills with the
            // fill alpha times 100.
            fillAlphaLabel.Values.Text = Localize.Standard_Opacity_3484EAC1919E4BA08396795DC94779A0 + " (%)";
            outlineColorLabel.Values.Text = Localize.Standard_Color_DC420FC48EFC4911B1074A0DBB356FC4;
            blockSizeLabel.Values.Text = Localize.Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781;
            vidSmothingLabel.Values.Text = Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720;
            maskBoldLabel.Values.Text = Localize.Standard_Bold_A737A4F2B3FD46E3803DE7976A127E47;
            // Mask soft uses the same localized word as the video blur label above.
            maskSoftLabel.Values.Text = Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720;
            visibleCheckBox.Values.Text = Localize.Standard_Visible_65AF643AD5D7455F8E034123C0D59D19;
            pixBlockWidthLabel.Values.Text = Localize.Standard_Horizontal_A082A2C6F1194E169DAC4BF7A6255398;
            pixBlockHeightLabel.Values.Text = Localize.Standard_Vertical_EDC3F84715B5498FB1CDDF3305524670;
            hrzPixVidBlurLabel.Values.Text = Localize.Standard_Horizontal_A082A2C6F1194E169DAC4BF7A6255398;
            vrtPixVidBlurLabel.Values.Text = Localize.Standard_Vertical_EDC3F84715B5498FB1CDDF3305524670;

            // The symbol texts are set in both modes, even though both mode methods hide the
            // symbol section.
            symbolHeader.Text = Localize.Standard_Symbol_9A6254A0814C45FBA545F63AD8BC8A14;
            symbolFileNameKeyframeText.LabelText = Localize.Standard_FileName_87530FC133FF4EA7A604C20564332190;
            sysmbolKeyframeOrientation3D.LabelText = Localize.Standard_Location_970F65C77481449695483C34CDFC974E;
            sysmbolKeyframeOrientation3D.Element0_Label = Localize.Standard_Horizontal_A082A2C6F1194E169DAC4BF7A6255398;
            sysmbolKeyframeOrientation3D.Element1_Label = Localize.Standard_Vertical_EDC3F84715B5498FB1CDDF3305524670;
            sysmbolKeyframeOrientation3D.Element2_Label = Localize.Standard_Scale_979AC8E85E5C4A3C9F3CA3A2B8AA8838;
            sysmbolKeyframeOrientation3D.Element3_Label = Localize.Standard_Rotation_10AA8872474E42A88540E96CBBEC7A9A;

            // The attributes section's opacity slider. SetMosaicMode hides it.
            effectOpacityKeyframeSlider.LabelText = Localize.Standard_Opacity_3484EAC1919E4BA08396795DC94779A0;

            lookupHeader.Text = Localize.Standard_Filling_63054E73E60E4314A9A4138742AA7612;

            // The unit suffix matches the scaling in UpdateControls and
            // ObjDepthNumericUpDown_ValueChanged, which convert between the service value and
            // centimetres by a factor of 100.
            objDepthLabel.Text = Localize.Standard_Depth_9DEEA8309540411783AABC48062396BC + " (cm)";

            outlineThicknessLabel.Values.Text = Localize.Standard_Thickness_6BC964ED33BC4F46AF1FE7E09EF7B310;

            inpaintMethodKeyframeOption.LabelText = Localize.Standard_Method_D899095CDE41426AB85B16F6C8CF474D;
            // Each CommonItem pairs a localized caption with a method Guid from VidInpaintParam.
            // The order of the Add calls is the order of the list.
            inpaintMethodKeyframeOption.Items.Add(new melveLia.pSystemClr.ContainerClr.CommonItem(Localize.ListOption_PixelTracking_0B5669D481BE48C5AB9CC7000B410D61, melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpainterMethod_OpticalFlowPhoto, null));
            inpaintMethodKeyframeOption.Items.Add(new melveLia.pSystemClr.ContainerClr.CommonItem(Localize.ListOption_Stamping_2CFBE61134BF4301A106A718AFFF998A, melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpainterMethod_HomographyPhoto, null));
            inpaintMethodKeyframeOption.Items.Add(new melveLia.pSystemClr.ContainerClr.CommonItem(Localize.ListOption_ColorFillIn_C84DC701E23D4B41A43F33EBE3FB94F0, melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpainterMethod_Pyramidal, null));
            inpaintMethodKeyframeOption.Items.Add(new melveLia.pSystemClr.ContainerClr.CommonItem(Localize.ListOption_SimpleColorFillIn_61AA3799C7F84958B66991924041E7BB, melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpainterMethod_Photo, null));
            // The stamping entry's Guid is given as the neutral value of the method option.
            inpaintMethodKeyframeOption.NeutralValue = melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpainterMethod_HomographyPhoto;

            // The Keep entry carries Guid.Empty as its value. Adjust carries the simple adjust
            // Guid, which is also the neutral value below.
            inpaintAdjustImageKeyframeOption.Items.Add(new melveLia.pSystemClr.ContainerClr.CommonItem(Localize.ListOption_Keep_05A33520022F40DDAD55FC3D75332511, Guid.Empty, null));
            inpaintAdjustImageKeyframeOption.Items.Add(new melveLia.pSystemClr.ContainerClr.CommonItem(Localize.ListOption_Adjust_C0C5145EB38E473A86D8B3BCB905E2CD, melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpaintAdjustImage_Simple, null));
            inpaintAdjustImageKeyframeOption.LabelText = Localize.Standard_Exposure_E4151966684E42B9AD41990707D24C93;
            inpaintAdjustImageKeyframeOption.NeutralValue = melveLia.VidInpaintServive.VidInpaintParam.VidPaiInpaintAdjustImage_Simple;

            // The stepping and radius sliders edit the service's lookup modulo and lookup
            // duration, as bound in SetupKeyframeGadgets.
            moduloKeyframeSlider.LabelText = Localize.Title_Stepping_D36E103A044D4CEAA76C55441D9D5543;
            durationKeyframeSlider.LabelText = Localize.Title_Radius_83A67D699DB04F9CB39A3F40B5F2DC57;

            // link button set to linked
            pixBlockSizeLinkedCheckButton.Checked = true;
            // Both link buttons start checked, so the first edit of either axis in the
            // value-changed handlers is copied to the other axis.
            pixVidBlurSizeLinkedCheckButton.Checked = true;
        }

        /// <summary>
        /// Called from Dispose. Clearing the properties through their setters removes this
        /// control's handlers from the service and the ribbon boxes.
        /// </summary>
        private void PrvDispose()
        {
            VidInpaintMediaService = null;
            // The service is cleared first, so when this setter calls SetupKeyframeGadgets it
            // finds no service and leaves the gadget bindings as they are. MediaPlayback is not
            // cleared because it holds no subscription.
            MediaProperty = null;

            ProtectLayerRibbonCheckBox = null;
            EnabledLayerRibbonCheckBox = null;
            LockedLayerRibbonCheckBox = null;
        }

        /// <summary>
        /// ISupportInitialize pair. Between BeginInit and EndInit, Initialized is false, so the
        /// event handlers and the MediaProperty setter do nothing. EndInit then runs the deferred
        /// refresh and wiring in a single pass.
        /// </summary>
        public void BeginInit()
        {
            // No nesting count is kept. A single EndInit re-enables the control however many
            // BeginInit calls came before it.
            Initialized = false;
        }

        public void EndInit()
        {
            // Initialized is set back before the refresh, because UpdateControls and
            // SetupKeyframeGadgets check it, or are only reached when it is true.
            Initialized = true;
            // In the designer nothing is read from the service or bound.
            if ( !this.DesignMode )
            {
                // The gadgets are refreshed and the controls synced before SetupKeyframeGadgets
                // binds the gadgets to the service editors.
                UpdateKeyframeGadgets();
                UpdateControls();
                SetupKeyframeGadgets();
            }
        }

        /// <summary>
        /// Only the two mode methods and PrvInit set it. Nothing in this class reads it.
        /// </summary>
        public ModesEnum Mode { get; private set; }

        /// <summary>
        /// The Category attribute groups the property under Linking in the designer's property
        /// grid.
        /// </summary>
        [Category("Linking")]
        public VidInpaintMediaServiceComponent VidInpaintMediaService
        {
            get { return mVidInpaintMediaService; }
            set
            {
                // When the service is swapped, the handler is detached from the old one before it
                // is attached to the new one, so the control is never subscribed twice and never
                // kept alive by a service it has dropped.
                if ( mVidInpaintMediaService != value )
                {
                    if ( mVidInpaintMediaService != null )
                    {
                        mVidInpaintMediaService.EffectParamModified -= new EventHandler( VidInpaintMediaService_EffectParamModified );
                    }

                    // Assigning the same service again leaves the subscription alone, because of
                    // the inequality check above.
                    mVidInpaintMediaService = value;

                    if ( mVidInpaintMediaService != null )
                    {
                        mVidInpaintMediaService.EffectParamModified += new EventHandler( VidInpaintMediaService_EffectParamModified );
                    }
                }
            }
        }

        /// <summary>
        /// Raised by the service whenever an effect parameter changes, including changes this
        /// control made itself.
        /// </summary>
        private void VidInpaintMediaService_EffectParamModified( object sender, EventArgs e )
        {
            // While media is playing, only the enable state and values are refreshed. The keyframe
            // gadgets are not updated during playback.
            if ( Initialized && !this.DesignMode )
            {
                // With no MediaProperty the gadgets are not updated either. Only the controls are
                // refreshed.
                if ( this.MediaProperty != null && !this.MediaProperty.Playing )
                {
                    UpdateKeyframeGadgets();
                }

                // UpdateControls also runs during playback, so enable states and values follow the
                // current frame.
                UpdateControls();
            }
        }

        /// <summary>
        /// Setting it while initialized rebinds all gadgets at once. SetupKeyframeGadgets does
        /// nothing until a service is set.
        /// </summary>
        [Category( "Linking" )]
        public MediaPropertyComponent MediaProperty
        {
            get { return mMediaProperty; }
            set
            {
                // Reassigning the same object does not rebind.
                if ( mMediaProperty != value )
                {
                    mMediaProperty = value;
                    // Rebinding is skipped during BeginInit/EndInit, because EndInit calls
                    // SetupKeyframeGadgets itself.
                    if ( Initialized && !this.DesignMode )
                    {
                        SetupKeyframeGadgets();
                    }
                }
            }
        }

        /// <summary>
        /// A plain property with no equality check or subscription. A null value makes the playback
        /// keys do nothing.
        /// </summary>
        [Category("Linking")]
        public MediaPlaybackComponent MediaPlayback
        {
            get { return mMediaPlayback; }
            set
            {
                mMediaPlayback = value;
            }
        }

        /// <summary>
        /// Follows the same detach-then-attach pattern as the service setter, so swapping ribbon
        /// boxes moves the Click handler with them.
        /// </summary>
        [Category("Ribbon")]
        public ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox ProtectLayerRibbonCheckBox
        {
            get { return mProtectLayerRibbonCheckBox; }
            set
            {
                if ( mProtectLayerRibbonCheckBox != value )
                {
                    if ( mProtectLayerRibbonCheckBox != null )
                    {
                        mProtectLayerRibbonCheckBox.Click -= new EventHandler( ProtectLayerRibbonCheckBox_Click );
                    }
                    mProtectLayerRibbonCheckBox = value;
                    if ( mProtectLayerRibbonCheckBox != null )
                    {
                        mProtectLayerRibbonCheckBox.Click += new EventHandler( ProtectLayerRibbonCheckBox_Click );
                    }
                }
            }
        }

        /// <summary>
        /// Only runs when the counter is zero, so a Click caused by UpdateControls writing
        /// CheckState does nothing here.
        /// </summary>
        private void ProtectLayerRibbonCheckBox_Click( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0 && !this.DesignMode )
            {
                // Logs the click through Medulla before the layer changes.
                Medulla.VerboseEvent( "ProtectLayerRibbonCheckBox_Click" );
                try
                {
                    // The counter is raised before Checked is written, so any event the ribbon box
                    // raises for that write finds the counter non-zero.
                    DisableNotifyCount++;
                    // The new state comes from CheckState and not from Checked, so Indeterminate
                    // is treated like unchecked and a click on a mixed selection always protects
                    // it. The counter stops UpdateControls from rewriting the box while this runs.
                    this.mProtectLayerRibbonCheckBox.Checked = !( this.mProtectLayerRibbonCheckBox.CheckState == CheckState.Checked );
                    // Protected layers use the Sub mix mode and unprotected layers use Add.
                    // UpdateControls reads the protected state back from these same two values.
                    this.SetLayerMixMode( this.mProtectLayerRibbonCheckBox.Checked ? melveLia.VidInpaintServive.VidInpaintParam.VidInpaintMixMode_Sub : melveLia.VidInpaintServive.VidInpaintParam.VidInpaintMixMode_Add );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Same subscription handling as ProtectLayerRibbonCheckBox, for the box that toggles the
        /// enabled state of the selected layers.
        /// </summary>
        [Category( "Ribbon" )]
        public ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox EnabledLayerRibbonCheckBox
        {
            get { return mEnabledLayerRibbonCheckBox; }
            set
            {
                if ( mEnabledLayerRibbonCheckBox != value )
                {
                    if ( mEnabledLayerRibbonCheckBox != null )
                    {
                        mEnabledLayerRibbonCheckBox.Click -= new EventHandler( EnabledLayerRibbonCheckBox_Click );
                    }
                    mEnabledLayerRibbonCheckBox = value;
                    if ( mEnabledLayerRibbonCheckBox != null )
                    {
                        mEnabledLayerRibbonCheckBox.Click += new EventHandler( EnabledLayerRibbonCheckBox_Click );
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the enabled state of all selected layers in one transaction through
        /// SetLayerEnabled.
        /// </summary>
        private void EnabledLayerRibbonCheckBox_Click( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0 && !this.DesignMode )
            {
                Medulla.VerboseEvent( "EnabledLayerRibbonCheckBox_Click" );
                try
                {
                    DisableNotifyCount++;
                    // As in the Protect handler, an Indeterminate box becomes checked. For
                    // example, a selection of one enabled and one disabled layer is enabled for
                    // both.
                    this.mEnabledLayerRibbonCheckBox.Checked = !( this.mEnabledLayerRibbonCheckBox.CheckState == CheckState.Checked );
                    // SetLayerEnabled needs a non-null service, because it creates a transaction
                    // from it.
                    this.SetLayerEnabled( this.mEnabledLayerRibbonCheckBox.Checked );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Same subscription handling, for the box that locks or unlocks the selected layers.
        /// </summary>
        [Category( "Ribbon" )]
        public ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox LockedLayerRibbonCheckBox
        {
            get { return mLockedLayerRibbonCheckBox; }
            set
            {
                if ( mLockedLayerRibbonCheckBox != value )
                {
                    if ( mLockedLayerRibbonCheckBox != null )
                    {
                        mLockedLayerRibbonCheckBox.Click -= new EventHandler( LockedLayerRibbonCheckBox_Click );
                    }
                    mLockedLayerRibbonCheckBox = value;
                    if ( mLockedLayerRibbonCheckBox != null )
                    {
                        mLockedLayerRibbonCheckBox.Click += new EventHandler( LockedLayerRibbonCheckBox_Click );
                    }
                }
            }
        }

        /// <summary>
        /// A lock changes what UpdateControls allows. Locked or mixed-lock selections disable the
        /// effect, depth, mask and visibility controls once the service reports the change.
        /// </summary>
        private void LockedLayerRibbonCheckBox_Click( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0 && !this.DesignMode )
            {
                Medulla.VerboseEvent( "LockedLayerRibbonCheckBox_Click" );
                try
                {
                    DisableNotifyCount++;
                    // Indeterminate becomes checked, so a click on a partly locked selection locks
                    // all of it.
                    this.mLockedLayerRibbonCheckBox.Checked = !( this.mLockedLayerRibbonCheckBox.CheckState == CheckState.Checked );
                    // The lock is applied through a named transaction section, so it can be undone
                    // as one step.
                    this.SetLayerLocked( this.mLockedLayerRibbonCheckBox.Checked );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Not called from the constructor or EndInit. The host calls it once the Krypton palette
        /// is in place, since SetHeaderColors reads the global palette.
        /// </summary>
        public void Setup()
        {
            SetHeaderColors();
        }

        /// <summary>
        /// Only hides sections and never shows any. Switching mode on the same instance does not
        /// restore sections that the other mode hid.
        /// </summary>
        public void SetMosaicMode()
        {
            // The Mode property is set before any section is hidden.
            this.Mode = ModesEnum.Mosaic;

            // Mosaic mode hides the inpaint lookup section with its method, radius and stepping
            // settings.
            this.lookupHeader.Visible = false;
            this.lookupGroup.Visible = false;

            this.effectOpacityKeyframeSlider.Visible = false;

            // The exposure option lives in the lookup group. It is also hidden directly.
            this.inpaintAdjustImageKeyframeOption.Visible = false;

            // The symbol section is hidden in both modes.
            this.symbolHeader.Visible = false;
            this.symbolGroup.Visible = false;
        }

        /// <summary>
        /// Inpaint mode hides the pixelate, paint, outline and symbol sections, and the mask soft
        /// row. Mask bold and depth stay visible.
        /// </summary>
        public void SetInpaintMode()
        {
            this.Mode = ModesEnum.Inpaint;

            this.pixelateHeader.Visible = false;
            this.pixelateGroup.Visible = false;

            this.paintHeader.Visible = false;
            this.paintGroup.Visible = false;

            // Only the soft row of the mask group is hidden. Its bold row and depth row remain.
            this.maskSoftTableLayoutPanel.Visible = false;

            this.outlineHeader.Visible = false;
            this.outlineGroup.Visible = false;

            this.symbolHeader.Visible = false;
            this.symbolGroup.Visible = false;
        }

        /// <summary>
        /// The three playback helpers forward to MediaPlayback when it is set and do nothing
        /// otherwise.
        /// </summary>
        private void TogglePlayback()
        {
            MediaPlayback?.TogglePlayback();
        }

        private void StopPlayback()
        {
            MediaPlayback?.Stop();
        }

        private void StartPlayback()
        {
            MediaPlayback?.Play();
        }

        /// <summary>
        /// Hands each gadget the media property and the service editor for its parameter. After
        /// this the gadgets read and write the service through those editors without passing
        /// through this control.
        /// </summary>
        private void SetupKeyframeGadgets()
        {
            // With no service, the gadgets keep their current bindings. Because of that,
            // MediaProperty changes that arrive before a service is set have no effect until the
            // next call.
            if ( this.VidInpaintMediaService != null )
            {
                // The block size gadget shares its editor with the two block size boxes, which
                // write through SetPixelateBlockSize.
                this.blockSizeKeyframeGadget.MediaProperty = MediaProperty;
                this.blockSizeKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.EffectPixelateBlockSize_Editor;

                this.maskBoldKeyframeGadget.MediaProperty = MediaProperty;
                this.maskBoldKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.BoldSize_Editor;

                this.vidBlurKeyframeGadget.MediaProperty = MediaProperty;
                this.vidBlurKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.EffectPixelateVidBlurKernel_Editor;

                this.barColorKeyframeGadget.MediaProperty = MediaProperty;
                this.barColorKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.EffectBarColor_Editor;

                this.maskSoftKeyframeGadget.MediaProperty = MediaProperty;
                this.maskSoftKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.SoftConturSize_Editor;

                // The visibility gadget edits the same LayerExtraVisible editor that
                // UpdateControls reads for the visible check box.
                this.visibleKeyframeGadget.MediaProperty = MediaProperty;
                this.visibleKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.LayerExtraVisible_Editor;

                // The radius slider is bound to the lookup duration editor, and the stepping
                // slider below to lookup modulo.
                this.durationKeyframeSlider.MediaProperty = MediaProperty;
                this.durationKeyframeSlider.InstantEditorService = this.VidInpaintMediaService.LookupDuration_Editor;

                this.moduloKeyframeSlider.MediaProperty = MediaProperty;
                this.moduloKeyframeSlider.InstantEditorService = this.VidInpaintMediaService.LookupModulo_Editor; 

                // The method option's choices are the four Guids added in PrvInit.
                this.inpaintMethodKeyframeOption.MediaProperty = MediaProperty;
                this.inpaintMethodKeyframeOption.InstantEditorService = this.VidInpaintMediaService.InpainterMethod_Editor;

                this.inpaintAdjustImageKeyframeOption.MediaProperty = MediaProperty;
                this.inpaintAdjustImageKeyframeOption.InstantEditorService = this.VidInpaintMediaService.InpaintAdjustImage_Editor;

                // Outline colour and thickness gadgets share editors with outlineColorButton and
                // outlineThicknessNumericUpDown.
                this.outlineColorKeyframeGadget.MediaProperty = MediaProperty;
                this.outlineColorKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.EffectOutlineColor_Editor;

                this.outlineThicknessKeyframeGadget.MediaProperty = MediaProperty;
                this.outlineThicknessKeyframeGadget.InstantEditorService = this.VidInpaintMediaService.EffectOutlineThickness_Editor;

                this.symbolFileNameKeyframeText.MediaProperty = MediaProperty;
                this.symbolFileNameKeyframeText.InstantEditorService = this.VidInpaintMediaService.EffectSymbolFileName_Editor;

                // The location control edits the symbol location editor with its four elements:
                // horizontal, vertical, scale and rotation.
                this.sysmbolKeyframeOrientation3D.MediaProperty = MediaProperty;
                this.sysmbolKeyframeOrientation3D.InstantEditorService = this.VidInpaintMediaService.EffectSymbolLocation_Editor;

                this.effectOpacityKeyframeSlider.MediaProperty = MediaProperty;
                this.effectOpacityKeyframeSlider.InstantEditorService = this.VidInpaintMediaService.EffectOpacity_Editor;
            }
        }

        /// <summary>
        /// Calls Update on the same fifteen gadgets that SetupKeyframeGadgets binds. It is called
        /// from EndInit, and from the service event only while not playing.
        /// </summary>
        private void UpdateKeyframeGadgets()
        {
            this.blockSizeKeyframeGadget.Update();
            this.vidBlurKeyframeGadget.Update();
            this.maskBoldKeyframeGadget.Update();
            this.maskSoftKeyframeGadget.Update();
            this.barColorKeyframeGadget.Update();
            this.visibleKeyframeGadget.Update();
            this.outlineColorKeyframeGadget.Update();
            this.outlineThicknessKeyframeGadget.Update();
            this.symbolFileNameKeyframeText.Update();
            this.sysmbolKeyframeOrientation3D.Update();
            this.durationKeyframeSlider.Update();
            this.moduloKeyframeSlider.Update();
            this.inpaintMethodKeyframeOption.Update();
            this.inpaintAdjustImageKeyframeOption.Update();
            this.effectOpacityKeyframeSlider.Update();
        }

        /// <summary>
        /// Only UpdateControls calls it, always with the counter raised, so the ValueChanged that
        /// the write may raise is ignored.
        /// </summary>
        private void SetValue( KryptonNumericUpDown ctrl, float value )
        {
            // Service values are clamped into the range of the box, because setting a Value
            // outside Minimum..Maximum on a numeric up-down throws. For example, a block size of
            // 800 shows as 500.
            ctrl.Value = Math.Max( ctrl.Minimum, Math.Min( ctrl.Maximum, (decimal)value ) );
        }

        /// <summary>
        /// Expects channels already scaled to 0..255. The int cast truncates, so 127.9 shows as
        /// 127, and anything above 255 or below 0 is clamped.
        /// </summary>
        private void SetValueRGB( KryptonColorButton ctrl, Math3D.Point4D norm )
        {
            // The alpha component W is ignored and the colour is always shown opaque. The fill
            // opacity is shown separately in fillAlphaNumericUpDown.
            Color c = Color.FromArgb( 255, Math.Max( 0, Math.Min( 255, (int)norm.X ) ), Math.Max( 0, Math.Min( 255, (int)norm.Y ) ), Math.Max( 0, Math.Min( 255, (int)norm.Z ) ) );
            ctrl.SelectedColor = c;
        }

        /// <summary>
        /// Same as SetValueRGB but it keeps W as alpha. Only the outline colour button uses it, so
        /// a transparent outline shows as a transparent colour.
        /// </summary>
        private void SetValueRGBA( KryptonColorButton ctrl, Math3D.Point4D norm )
        {
            Color c = Color.FromArgb( Math.Max( 0, Math.Min( 255, (int)norm.W ) ), Math.Max( 0, Math.Min( 255, (int)norm.X ) ), Math.Max( 0, Math.Min( 255, (int)norm.Y ) ), Math.Max( 0, Math.Min( 255, (int)norm.Z ) ) );
            ctrl.SelectedColor = c;
        }

        /// <summary>
        /// Any state other than the two plain ones maps to Indeterminate, which includes
        /// NeutralState for a mixed or empty selection.
        /// </summary>
        private static CheckState CheckStateFrom( TripleBoolean tb )
        {
            // Maps the service's three-state value straight onto WinForms CheckState.
            switch ( tb )
            {
                case TripleBoolean.FalseState:
                    return CheckState.Unchecked;
                case TripleBoolean.TrueState:
                    return CheckState.Checked;
                default:
                    return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Reads the selection state and effect values from the service, works out which controls
        /// may be edited, and writes values, enable states and ribbon check states. For example,
        /// two group members with no header selected, unlocked and in Add mode: addmode and depth
        /// become false, so all four effect sections are disabled, while mask bold and soft stay
        /// enabled.
        /// </summary>
        private void UpdateControls()
        {
            // Every edit handler below checks DisableNotifyCount == 0 and this method raises it
            // while it writes values into the numeric boxes and colour buttons. Without that guard
            // each SetValue would fire a ValueChanged handler and write the value straight back to
            // the service.
            if ( this.Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    // These defaults are what the ribbon and visible boxes show when nothing is
                    // selected. Guid.Empty makes Protect Indeterminate, and the neutral states map
                    // to Indeterminate through CheckStateFrom.
                    Guid mixMode = Guid.Empty;
                    TripleBoolean ena = TripleBoolean.NeutralState;
                    TripleBoolean locked = TripleBoolean.NeutralState;
                    TripleBoolean extraVisible = TripleBoolean.NeutralState;

                    // Controls are only enabled when the service exists, has loaded and has at
                    // least one selected layer. Otherwise every flag stays false and the tri-state
                    // values stay neutral, so the ribbon boxes show Indeterminate.
                    bool lenabled = this.VidInpaintMediaService != null && this.VidInpaintMediaService.Loaded;
                    // Any frame packing other than standard counts as 3D. Only then may object
                    // depth be edited.
                    bool is3d = this.MediaProperty != null && this.MediaProperty.VidFramePacking != MediaParam.FramePacking_Standard;
                    
                    int selgrouphdrs = 0;
                    int selmembers = 0;

                    if ( lenabled )
                    {
                        // Loaded but with no selection still counts as not enabled. The
                        // value-reading block below is then skipped and the boxes keep their last
                        // values.
                        lenabled = this.VidInpaintMediaService.SelectedLayerCount > 0;
                    }

                    if ( lenabled )
                    {
                        // Each tri-state is read from its editor across the whole selection.
                        ena = this.VidInpaintMediaService.LayerEnabled_Editor.GetTripleBoolean();
                        locked = this.VidInpaintMediaService.LayerLocked_Editor.GetTripleBoolean();
                        mixMode = this.VidInpaintMediaService.LayerMixMode_Editor.GetValidGuid();
                        extraVisible = this.VidInpaintMediaService.LayerExtraVisible_Editor.GetTripleBoolean();

                        // Counts of group headers and group members in the selection, used by the
                        // rules just below.
                        selgrouphdrs = this.VidInpaintMediaService.SelectedLayerGroupHeaders;
                        selmembers = this.VidInpaintMediaService.SelectedLayerMembers;
                    }
                    // Any mix mode other than Sub counts as add mode, including Guid.Empty when
                    // nothing is selected. The effect sections below are only editable in add
                    // mode.
                    bool addmode = mixMode != VidInpaintParam.VidInpaintMixMode_Sub;
                    bool enablepixEr = false;
                    bool enablemaskEr = false;
                    bool enablepaintEr = false;
                    bool enableoutlineEr = false;
                    bool enablemaskBld = true;
                    bool enableaboveEr = false;
                    bool enableobjdepth = is3d;

                    // A selection of group members with no group header turns off the effect
                    // sections and object depth. Any group header in the selection turns off mask
                    // bold and mask soft instead.
                    if ( selmembers > 0 && selgrouphdrs == 0 )
                    {
                        addmode = false;
                        enableobjdepth = false;
                    }
                    else if ( selgrouphdrs > 0 )
                    {
                        enablemaskBld = false;
                    }

                    if ( lenabled )
                    {
                        // hasbsize and enablepixEr are both taken from this first read. bsize is
                        // reused below for the blur kernel.
                        Math3D.Point2D bsize = this.VidInpaintMediaService.GetPixelateBlockSize();
                        // hasbsize needs one side of at least 1, but enablepixEr needs one side
                        // above 1. So a block size of 1 by 1 still counts for the blur check, yet
                        // it marks pixelate as not in use.
                        bool hasbsize = bsize.X >= 1 || bsize.Y >= 1;

                        enablepixEr = bsize.X > 1 || bsize.Y > 1;

                        // The block size boxes get each axis separately, even when the link button
                        // is checked.
                        this.SetValue( this.hrzPixBlockSizeNumericUpDown, bsize.X );
                        this.SetValue( this.vrtPixBlockSizeNumericUpDown, bsize.Y );

                        // One float variable carries mask bold and then mask soft.
                        float bmask = this.VidInpaintMediaService.GetMaskBold();
                        this.SetValue( this.maskBoldNumericUpDown, bmask );

                        bmask = this.VidInpaintMediaService.GetMaskSoft();
                        this.SetValue( this.maskSoftNumericUpDown, bmask );

                        // The blur kernel read replaces bsize. hasbsize keeps the earlier block
                        // size result.
                        bsize = this.VidInpaintMediaService.GetPixelateVideoBlurKernel();
                        // The blur counts as in use only when a block size exists and both blur
                        // axes are above 1. For example, a blur of 3 by 1 leaves it unused.
                        enableaboveEr = hasbsize && ( bsize.X > 1 && bsize.Y > 1 );

                        this.SetValue( this.hrzPixVidBlurNumericUpDown, bsize.X );
                        this.SetValue( this.vrtPixVidBlurNumericUpDown, bsize.Y );

                        Math3D.Point4D bsym = this.VidInpaintMediaService.GetBarColor();
                        // Bar colour arrives from the service with each channel in 0..1. Alpha is
                        // shown as a percentage first, for example 0.5 shows as 50. The value is
                        // then scaled by 255 for the colour button, which clamps each channel to
                        // 0..255.
                        enablepaintEr = bsym.W > 0f;
                        // For example, a fill alpha of 0.25 shows as 25 in the opacity box, and
                        // paint counts as in use.
                        this.SetValue( this.fillAlphaNumericUpDown, bsym.W * 100 );
                        bsym *= 255;
                        // The scaled RGB goes to the fill button at full opacity, because
                        // SetValueRGB ignores W.
                        this.SetValueRGB( this.barColorButton, bsym );

                        bsym = this.VidInpaintMediaService.GetOutlineColor();
                        bsym *= 255;
                        // Unlike the fill colour, the outline colour keeps its alpha on the
                        // button.
                        this.SetValueRGBA( this.outlineColorButton, bsym );
                        float outv = this.VidInpaintMediaService.GetOutlineThickness();
                        this.SetValue( this.outlineThicknessNumericUpDown, outv );
                        // bsym here is the outline colour after it was scaled by 255, so W is
                        // compared on the 0..255 scale. Only the sign matters to this test.
                        enableoutlineEr = outv > 0f && bsym.W > 0f;

                        outv = this.VidInpaintMediaService.GetObjectDepth();
                        // The service holds the depth in metres and the box shows centimetres. For
                        // example, 0.1 shows as 10, and ObjDepthNumericUpDown_ValueChanged
                        // multiplies by 0.01 to go back.
                        this.SetValue( this.objDepthNumericUpDown, outv * 100f );

                        // The method only affects enablemaskEr. The method option itself is never
                        // disabled here.
                        Guid mmi = this.VidInpaintMediaService.GetInpaintMethod();
                        // The Average, Photo and Pyramidal methods leave the duration, stepping
                        // and exposure options disabled. Every other method, including Guid.Empty,
                        // enables them.
                        if ( mmi != VidInpaintParam.VidPaiInpainterMethod_Average && mmi != VidInpaintParam.VidPaiInpainterMethod_Photo && mmi != VidInpaintParam.VidPaiInpainterMethod_Pyramidal )
                        {
                            enablemaskEr = true;
                        }
                    }

                    // A lock that is anything but clearly off, which includes a mixed selection,
                    // shuts the effect sections, object depth and mask sections. It is applied
                    // last so that it overrides the selection rules above.
                    if ( locked != TripleBoolean.FalseState )
                    {
                        addmode = false;
                        enableobjdepth = false;
                        enablemaskBld = false;
                    }

                    // effect
                    this.EnablePixelateControls( lenabled && addmode, enablepixEr );
                    this.EnableVidBlurControls( lenabled && addmode, enableaboveEr );
                    this.EnablePaintControls( lenabled && addmode, enablepaintEr );
                    this.EnableOutlineControls( lenabled && addmode, enableoutlineEr );

                    // mask
                    this.EnableMaskBoldControls( lenabled && enablemaskBld, false );
                    this.EnableMaskSoftControls( lenabled && enablemaskBld, enableaboveEr );

                    // The Protect box is Checked for Sub, Unchecked for Add, and Indeterminate for
                    // any other value, such as a mixed selection or no selection.
                    CheckState cs;

                    // protect mode
                    if ( mixMode == VidInpaintParam.VidInpaintMixMode_Sub )
                    {
                        cs = CheckState.Checked;
                    }
                    else if ( mixMode == VidInpaintParam.VidInpaintMixMode_Add )
                    {
                        cs = CheckState.Unchecked;
                    }
                    else
                    {
                        cs = CheckState.Indeterminate;
                    }

                    if ( this.ProtectLayerRibbonCheckBox != null )
                    {
                        // The ribbon boxes are enabled whenever there is a selection, even for
                        // locked layers, so a lock can always be removed.
                        this.ProtectLayerRibbonCheckBox.Enabled = lenabled;
                        this.ProtectLayerRibbonCheckBox.CheckState = cs;
                    }

                    // layer standby
                    cs = CheckStateFrom( ena );
                    if ( this.EnabledLayerRibbonCheckBox != null )
                    {
                        this.EnabledLayerRibbonCheckBox.Enabled = lenabled;
                        this.EnabledLayerRibbonCheckBox.CheckState = cs;
                    }

                    // lock layer
                    cs = CheckStateFrom( locked );
                    if ( this.LockedLayerRibbonCheckBox != null )
                    {
                        this.LockedLayerRibbonCheckBox.Enabled = lenabled;
                        this.LockedLayerRibbonCheckBox.CheckState = cs;
                    }

                    // layer visibility
                    cs = CheckStateFrom( extraVisible );
                    // Visibility can only be edited when every selected layer is unlocked. Here
                    // Neutral counts as locked.
                    this.visibleKeyframeGadget.Enabled = lenabled && locked == TripleBoolean.FalseState;
                    // The check box always follows the gadget's enabled state.
                    this.visibleCheckBox.Enabled = this.visibleKeyframeGadget.Enabled;
                    this.visibleCheckBox.CheckState = cs;

                    // Radius and stepping follow the inpaint method read above and are off when
                    // there is no selection.
                    this.durationKeyframeSlider.Enabled = lenabled && enablemaskEr;
                    this.moduloKeyframeSlider.Enabled = lenabled && enablemaskEr;

                    this.effectOpacityKeyframeSlider.Enabled = lenabled;
                    // Depth needs a selection, 3D frame packing, no member-only selection and no
                    // lock, as derived above.
                    this.objDepthNumericUpDown.Enabled = lenabled && enableobjdepth;
                    // This one setting skips the lenabled test, unlike the sliders above it. It
                    // depends only on the inpaint method that was read.
                    this.inpaintAdjustImageKeyframeOption.Enabled = enablemaskEr;
                }
                catch ( Exception e )
                {
                    // Any failure while reading or writing is logged and ends the refresh.
                    // Controls already updated keep their new state, and the finally still
                    // restores the counter.
                    Medulla.DebugException( e );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Sets the enable state of the block size boxes, their link button and keyframe gadget,
        /// then refreshes the pixelate header's deactivate offer.
        /// </summary>
        private void EnablePixelateControls( bool enabled, bool used )
        {
            this.hrzPixBlockSizeNumericUpDown.Enabled = enabled;
            this.vrtPixBlockSizeNumericUpDown.Enabled = enabled;
            this.pixBlockSizeLinkedCheckButton.Enabled = enabled;
            this.blockSizeKeyframeGadget.Enabled = enabled;
            // The header's deactivate button is offered only when the section can be edited and
            // the effect is actually in use. Touch makes the header ask for its state again
            // through NeutralizeState.
            PixelateDeactivateEnabled = enabled && used;
            // Touch makes the header query PixelateHeader_NeutralizeState again, so the new flag
            // takes effect.
            this.pixelateHeader.Touch();
        }

        /// <summary>
        /// Enables the blur boxes, their link button and keyframe gadget as a unit. The blur
        /// section has no header of its own.
        /// </summary>
        private void EnableVidBlurControls( bool enabled, bool used )
        {
            this.hrzPixVidBlurNumericUpDown.Enabled = enabled;
            this.vrtPixVidBlurNumericUpDown.Enabled = enabled;
            this.pixVidBlurSizeLinkedCheckButton.Enabled = enabled;

            this.vidBlurKeyframeGadget.Enabled = enabled;
        }

        /// <summary>
        /// The soft box and its gadget share one enable state.
        /// </summary>
        private void EnableMaskSoftControls( bool enabled, bool used )
        {
            this.maskSoftKeyframeGadget.Enabled = enabled;
            this.maskSoftNumericUpDown.Enabled = enabled;
        }

        /// <summary>
        /// The bold box and its gadget share one enable state.
        /// </summary>
        private void EnableMaskBoldControls( bool enabled, bool used )
        {
            this.maskBoldKeyframeGadget.Enabled = enabled;
            this.maskBoldNumericUpDown.Enabled = enabled;
        }

        /// <summary>
        /// Covers the fill opacity box, colour button and gadget, then refreshes the paint header.
        /// </summary>
        private void EnablePaintControls( bool enabled, bool used )
        {
            this.fillAlphaNumericUpDown.Enabled = enabled;
            this.barColorButton.Enabled = enabled;

            this.barColorKeyframeGadget.Enabled = enabled;

            PaintDeactivateEnabled = enabled && used;
            this.paintHeader.Touch();
        }

        /// <summary>
        /// Reached from the paint header's deactivate action with set false. Deactivating writes
        /// the button colour with alpha 0. With set true, SetBarColor gets 255, divides it to 2.55
        /// and clamps to an alpha of 1.
        /// </summary>
        private void SetActivatePaint( bool set )
        {
            // The transaction is created before the try, so if the service is null this throws to
            // the caller and not into the catch.
            melveLia.VidInpaintServive.VidServiceTransactionClr trans = this.VidInpaintMediaService.CreateTransaction();
            try
            {
                // toggle from not checked
                Math3D.Point4D sn4 = this.VidInpaintMediaService.GetBarColor();
                // Work is done only when the current active state differs from the one requested.
                // Deactivating sets alpha to 0, and reactivating uses the button colour at full
                // opacity.
                if ( ( sn4.W > 0f ) != set )
                {
                    // enable/disable
                    this.SetBarColor( this.barColorButton.SelectedColor, set ? 255 : 0 );
                    if ( !set )
                    {
                        // The section is opened after the colour was written, and only when
                        // deactivating.
                        trans.BeginSection( "Activate Paint" );

                        this.VidInpaintMediaService.EffectBarColor_Editor.TimeInvariant = true;
                    }
                }
                // Commit runs even when nothing changed, so an unchanged request still commits an
                // empty transaction.
                trans.Commit();
            }
            catch ( Exception e )
            {
                // On failure the transaction is aborted and the exception only logged, so the
                // header click returns normally.
                trans.Abort();
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// Reached from the outline header with set false. For example, an outline with alpha 0.8
        /// and thickness 2 becomes alpha 0 and thickness 0. An outline with thickness 0 is already
        /// inactive and is left alone.
        /// </summary>
        private void SetActivateOutline( bool set )
        {
            melveLia.VidInpaintServive.VidServiceTransactionClr trans = this.VidInpaintMediaService.CreateTransaction();
            try
            {
                // toggle from not checked
                Math3D.Point4D sn4 = this.VidInpaintMediaService.GetOutlineColor();
                float thick = this.VidInpaintMediaService.GetOutlineThickness();
                // An outline counts as active only when both the alpha and the thickness are above
                // zero. Activating restores a thickness of 3.
                if ( ( sn4.W > 0f && thick > 0f ) != set )
                {
                    // enable/disable
                    this.SetOutlineColor( this.outlineColorButton.SelectedColor, set ? 255 : 0 );
                    // Thickness goes to 3 on activation and 0 on deactivation, independent of its
                    // earlier value.
                    this.SetOutlineThickness( set ? 3 : 0 );
                    if ( !set )
                    {
                        trans.BeginSection( "Activate Outline" );

                        this.VidInpaintMediaService.EffectOutlineColor_Editor.TimeInvariant = true;
                    }
                }

                // Commits the colour, thickness and time-invariance changes together.
                trans.Commit();
            }
            catch ( Exception e )
            {
                trans.Abort();
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// Reached from the pixelate header with set false. For example, a block of (20, 20) with
        /// blur kernel (3, 3) becomes (1, 1). A block of (1, 1) is already inactive and is left
        /// alone.
        /// </summary>
        private void SetActivatePixelate( bool set )
        {
            melveLia.VidInpaintServive.VidServiceTransactionClr trans = this.VidInpaintMediaService.CreateTransaction();
            try
            {
                // toggle from not checked
                Math3D.Point2D sn = this.VidInpaintMediaService.GetPixelateBlockSize();
                // Active means either axis is above 1, the same test UpdateControls uses for
                // enablepixEr.
                if ( ( sn.X > 1 || sn.Y > 1 ) != set )
                {
                    Math3D.Point2D akernel = this.VidInpaintMediaService.GetPixelateVideoBlurKernel();
                    // Activating forces each axis to at least 15 and keeps a larger existing size.
                    // Deactivating sets an axis to 1 when its blur kernel on that axis is at least
                    // 1, and to 0 otherwise. For example, a kernel of (5, 0) deactivates to a
                    // block size of (1, 0).
                    this.SetPixelateBlockSize( set ? Math.Max( 15f, sn.X ) : !( akernel.X < 1f ) ? 1 : 0, set ? Math.Max( 15f, sn.Y ) : !( akernel.Y < 1f ) ? 1 : 0 );

                    if ( !set )
                    {
                        trans.BeginSection( "Activate Pixelate" );

                        this.VidInpaintMediaService.EffectPixelateBlockSize_Editor.TimeInvariant = true;
                    }
                }

                // Committed on every path that does not throw.
                trans.Commit();
            }
            catch ( Exception e )
            {
                trans.Abort();
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// Covers the outline thickness box, colour button and both gadgets, then refreshes the
        /// outline header.
        /// </summary>
        private void EnableOutlineControls( bool enabled, bool used )
        {
            this.outlineThicknessNumericUpDown.Enabled = enabled;
            this.outlineColorButton.Enabled = enabled;
            this.outlineColorKeyframeGadget.Enabled = enabled;
            this.outlineThicknessKeyframeGadget.Enabled = enabled;
            OutlineDeactivateEnabled = enabled && used;
            this.outlineHeader.Touch();
        }

        /// <summary>
        /// Has no try block, unlike the helpers below, so an exception from the service reaches the
        /// caller. Inside SetActivatePixelate that catch aborts the transaction.
        /// </summary>
        private void SetPixelateBlockSize( float width, float height )
        {
            this.VidInpaintMediaService?.SetPixelateBlockSize( new Math3D.Point2D( width, height ) );
        }

        /// <summary>
        /// This helper and the four that follow wrap one service call, skip it when the service is
        /// null, and log any exception without passing it on.
        /// </summary>
        private void SetPixelateVideoBlurKernel( float width, float height )
        {
            try
            {
                this.VidInpaintMediaService?.SetPixelateVideoBlurKernel( new Math3D.Point2D( width, height ) );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        private void SetMaskBold( float value )
        {
            try
            {
                this.VidInpaintMediaService?.SetMaskBold( value );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        private void SetMaskSoft( float value )
        {
            try
            {
                this.VidInpaintMediaService?.SetMaskSoft( value );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        private void SetOutlineThickness( float value )
        {
            try
            {
                this.VidInpaintMediaService?.SetOutlineThickness( value );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        private void SetObjectDepth( float value )
        {
            try
            {
                // The second argument is passed as false. Its meaning is defined by the service.
                this.VidInpaintMediaService?.SetObjectDepth( value, false );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// alpha100 is a percentage. The opacity box passes 0..100 and SetActivatePaint passes 0 or
        /// 255, which clamps to 1. For example, 40 gives an alpha of 0.4.
        /// </summary>
        private void SetBarColor( Color color, float alpha100 )
        {
            try
            {
                // alpha100 is a percentage, clamped to 0..1 after dividing by 100. RGB is stored
                // as 0..1, so for example 128 becomes about 0.502.
                float alpha = Math.Max( 0f, Math.Min( 1f, alpha100 / 100 ) );
                this.VidInpaintMediaService?.SetBarColor( new Math3D.Point4D( color.R / 255f, color.G / 255f, color.B / 255f, alpha ) );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// OutlineColorButton_SelectedColorChanged passes the colour alpha as a percentage. For
        /// example, alpha 255 gives 100 and an alpha of 1.
        /// </summary>
        private void SetOutlineColor( Color color, float alpha100 )
        {
            try
            {
                float alpha = Math.Max( 0f, Math.Min( 1f, alpha100 / 100 ) );
                this.VidInpaintMediaService?.SetOutlineColor( new Math3D.Point4D( color.R / 255f, color.G / 255f, color.B / 255f, alpha ) );
            }
            catch ( Exception e )
            {
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// Used only by the Protect ribbon handler, with the Sub or Add Guid. The change is
        /// recorded as one named section.
        /// </summary>
        private void SetLayerMixMode( Guid mixMode )
        {
            melveLia.VidInpaintServive.VidServiceTransactionClr trans = this.VidInpaintMediaService.CreateTransaction();
            try
            {
                trans.BeginSection( "Change Layer Type" );

                // The transaction is already created from the service with no null check, so the
                // ?. here does not guard against a null service.
                this.VidInpaintMediaService?.LayerMixMode_Editor.SetGuid( mixMode );

                trans.Commit();
            }
            catch ( Exception e )
            {
                trans.Abort();
                Medulla.VerboseException( e );
            }
        }

        private void SetLayerVisible( bool v )
        {
            // Unlike the enable and lock paths, this call is not wrapped in a transaction or a try
            // block.
            this.VidInpaintMediaService.SetLayerExtraVisible( v );
        }

        /// <summary>
        /// Applies the state to every layer FindSelectedLayers returns, inside a section named
        /// after the action, so one undo reverts the whole selection.
        /// </summary>
        private void SetLayerEnabled( bool v )
        {
            melveLia.VidInpaintServive.VidServiceTransactionClr trans = this.VidInpaintMediaService.CreateTransaction();
            try
            {
                trans.BeginSection( ( v ? "Enable" : "Disable" ) + " Layer(s)" );

                trans.SetLayerEnabled( this.VidInpaintMediaService.FindSelectedLayers(), v );

                trans.Commit();
            }
            catch ( Exception e )
            {
                trans.Abort();
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// Same pattern as SetLayerEnabled, using the transaction's lock call.
        /// </summary>
        private void SetLayerLocked( bool v )
        {
            melveLia.VidInpaintServive.VidServiceTransactionClr trans = this.VidInpaintMediaService.CreateTransaction();
            try
            {
                trans.BeginSection( ( v ? "Lock" : "Unlock" ) + " Layer(s)" );

                trans.SetLayerLocked( this.VidInpaintMediaService.FindSelectedLayers(), v );

                trans.Commit();
            }
            catch ( Exception e )
            {
                trans.Abort();
                Medulla.VerboseException( e );
            }
        }

        /// <summary>
        /// Used for the section panel tints and the numeric box backgrounds. The largest channel,
        /// 255, gives 170, so the result stays in range.
        /// </summary>
        private static Color HalfColor( Color c )
        {
            // The colour is darkened to two thirds with integer division, and alpha is kept. For
            // example, a channel of 200 becomes 133.
            return Color.FromArgb( c.A, c.R * 2 / 3, c.G * 2 / 3, c.B * 2 / 3 );
        }

        /// <summary>
        /// The same darkened colour is used in both the normal and the disabled state, so a
        /// disabled box keeps its section tint. The border colour is read from the global palette
        /// at the time of the call.
        /// </summary>
        private void SetupControlStyle( KryptonNumericUpDown c, Color backColor )
        {
            Color bc = KryptonManager.CurrentGlobalPalette.GetBorderColor1( PaletteBorderStyle.ControlClient, PaletteState.Normal );
            backColor = HalfColor( backColor );
            c.StateNormal.Back.Color1 = backColor;
            c.StateDisabled.Back.Color1 = backColor;
            c.StateNormal.Border.Draw = InheritBool.True;
            c.StateNormal.Border.DrawBorders = PaletteDrawBorders.Left | PaletteDrawBorders.Top | PaletteDrawBorders.Right | PaletteDrawBorders.Bottom;
            c.StateNormal.Border.Color1 = bc;
        }

        /// <summary>
        /// Gives the link buttons a mini navigator style. They are transparent when unchecked and
        /// filled with the palette's pressed button colour when checked.
        /// </summary>
        private void SetupControlStyle( KryptonCheckButton c, Color backColor )
        {
            // The checked fill is taken from the current global palette, so it matches pressed
            // buttons at the time Setup runs.
            Color hc = KryptonManager.CurrentGlobalPalette.GetBackColor1( PaletteBackStyle.ButtonStandalone, PaletteState.Pressed );

            c.ButtonStyle = ButtonStyle.NavigatorMini;
            c.StateCheckedNormal.Back.Color1 = hc;
            c.StateCheckedNormal.Back.ColorStyle = PaletteColorStyle.Linear;
            c.StateCheckedNormal.Border.Draw = InheritBool.False;
            c.StateCheckedPressed.Back.Color1 = Color.Transparent;
            c.StateDisabled.Back.Color1 = Color.Transparent;
            c.StateDisabled.Content.Draw = InheritBool.False;
            c.StateNormal.Back.Color1 = Color.Transparent;
            c.StateNormal.Back.Color2 = Color.Transparent;
            c.StateNormal.Content.Image.Effect = PaletteImageEffect.GrayScaleBlue;
            c.StatePressed.Content.Image.Effect = PaletteImageEffect.GrayScaleBlue;
        }

        /// <summary>
        /// Each header gets a fixed entry from the shared HeadStyle colour table. Its panels and
        /// boxes then get the darkened form of that colour, so a section reads as one colour band.
        /// </summary>
        private void SetHeaderColors()
        {
            this.attributsHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[0];
            this.symbolHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[2];
            this.pixelateHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[3];
            this.outlineHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[4];
            this.lookupHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[5];
            this.paintHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[6];
            this.maskHeader.BackColor = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.HeadStyle.Colors[7];

            // The panels take their colour from the header just assigned, so the header lines must
            // come first.
            this.visibleTableLayoutPanel.BackColor = HalfColor(this.attributsHeader.BackColor);
            this.pixelateTableLayoutPanel.BackColor = HalfColor( this.pixelateHeader.BackColor );
            this.blurVidTableLayoutPanel.BackColor = HalfColor( this.pixelateHeader.BackColor );
            this.blurMaskTableLayoutPanel.BackColor = HalfColor( this.maskHeader.BackColor );
            this.maskSoftTableLayoutPanel.BackColor = HalfColor( this.maskHeader.BackColor );
            this.objDepthtableLayoutPanel.BackColor = HalfColor( this.maskHeader.BackColor );
            this.paintColorTableLayoutPanel.BackColor = HalfColor( this.paintHeader.BackColor );
            this.outlineTableLayoutPanel1.BackColor = HalfColor( this.outlineHeader.BackColor );
            this.outlineTableLayoutPanel2.BackColor = HalfColor( this.outlineHeader.BackColor );

            // SetupControlStyle darkens the colour it receives. The header colour is passed and
            // not the panel's.
            this.SetupControlStyle( this.hrzPixBlockSizeNumericUpDown, pixelateHeader.BackColor );
            this.SetupControlStyle( this.vrtPixBlockSizeNumericUpDown, pixelateHeader.BackColor );

            this.SetupControlStyle( this.hrzPixVidBlurNumericUpDown, pixelateHeader.BackColor );
            this.SetupControlStyle( this.vrtPixVidBlurNumericUpDown, pixelateHeader.BackColor );
            this.SetupControlStyle( this.maskBoldNumericUpDown, maskHeader.BackColor );
            this.SetupControlStyle( this.maskSoftNumericUpDown, maskHeader.BackColor );
            this.SetupControlStyle( this.objDepthNumericUpDown, maskHeader.BackColor );

            this.SetupControlStyle( this.fillAlphaNumericUpDown, paintHeader.BackColor );

            this.SetupControlStyle( this.outlineThicknessNumericUpDown, outlineHeader.BackColor );
            
            // The link buttons get the pixelate colour argument, but their style reads only the
            // palette.
            this.SetupControlStyle( this.pixBlockSizeLinkedCheckButton, pixelateHeader.BackColor );
            this.SetupControlStyle( this.pixVidBlurSizeLinkedCheckButton, pixelateHeader.BackColor );
        }

        /// <summary>
        /// Shared by both block size boxes. For example, with the link checked, typing 8 in the
        /// horizontal box also sets the vertical box to 8, sends (8, 8) to the service and marks
        /// pixelate as in use.
        /// </summary>
        private void PixelateBlockSizeNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    bool chk = pixBlockSizeLinkedCheckButton.Checked;
                    float wchg = (float)this.hrzPixBlockSizeNumericUpDown.Value,
                        hchg = (float)this.vrtPixBlockSizeNumericUpDown.Value;

                    // While linked, the box that raised the event sets the other axis. The counter
                    // is already raised, so writing the partner's Value does not enter this
                    // handler again.
                    if ( chk )
                    {
                        if ( sender == this.hrzPixBlockSizeNumericUpDown )
                        {
                            hchg = wchg;
                            this.vrtPixBlockSizeNumericUpDown.Value = (decimal)wchg;
                        }
                        else
                        {
                            wchg = hchg;
                            this.hrzPixBlockSizeNumericUpDown.Value = (decimal)wchg;
                        }
                    }

                    // The service gets both axes at once, even when only one box changed.
                    SetPixelateBlockSize( wchg, hchg );

                    // The deactivate button tracks the size just typed: a block larger than 1 on
                    // either axis counts as in use.
                    this.EnablePixelateControls( true, wchg > 1f || hchg > 1f );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Same linking as the block size handler, for the blur kernel. It does not touch any
        /// header state, since the blur section has none.
        /// </summary>
        private void PixelateVidBlurNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    bool chk = pixVidBlurSizeLinkedCheckButton.Checked;
                    float wchg = (float)this.hrzPixVidBlurNumericUpDown.Value,
                        hchg = (float)this.vrtPixVidBlurNumericUpDown.Value;

                    if ( chk )
                    {
                        if ( sender == this.hrzPixVidBlurNumericUpDown )
                        {
                            hchg = wchg;
                            this.vrtPixVidBlurNumericUpDown.Value = (decimal)wchg;
                        }
                        else
                        {
                            wchg = hchg;
                            this.hrzPixVidBlurNumericUpDown.Value = (decimal)wchg;
                        }
                    }

                    // Exceptions from the service are logged inside SetPixelateVideoBlurKernel and
                    // go no further.
                    SetPixelateVideoBlurKernel( wchg, hchg );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// For example, 40 keeps the button's alpha at 255 and sends an alpha of 0.4. Typing 0 sets
        /// the button's alpha to 0, sends alpha 0 and withdraws the paint header's deactivate
        /// offer.
        /// </summary>
        private void FillAlphaNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    bool hasa = fillAlphaNumericUpDown.Value != 0;
                    // The button's alpha acts only as an on or off marker, 255 or 0. The actual
                    // opacity comes from the percentage box.
                    this.barColorButton.SelectedColor = Color.FromArgb( hasa ? 255 : 0, this.barColorButton.SelectedColor );
                    
                    // The percentage is sent as it stands. The button colour supplies only the RGB
                    // channels.
                    SetBarColor( this.barColorButton.SelectedColor, (float)this.fillAlphaNumericUpDown.Value );

                    // Like the block size handler, this passes true for enabled and only updates
                    // the deactivate offer.
                    this.EnablePaintControls( true, hasa );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Keeps the opacity box and the picked colour in agreement before sending both to the
        /// service.
        /// </summary>
        private void BarColorButton_SelectedColorChanged( object sender, ColorEventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    // The colour and opacity stay consistent. A transparent pick sets opacity to
                    // 0, and an opaque pick while opacity is 0 raises it to the maximum of the
                    // box.
                    if ( e.Color.A == 0 )
                    {
                        // This write raises the opacity box's ValueChanged, but the raised counter
                        // makes that handler do nothing.
                        fillAlphaNumericUpDown.Value = 0;
                    }
                    else if ( fillAlphaNumericUpDown.Value == 0 )
                    {
                        fillAlphaNumericUpDown.Value = fillAlphaNumericUpDown.Maximum;
                    }

                    // The alpha sent is the box's percentage, not the picked colour's alpha. A
                    // partly transparent pick keeps the current opacity.
                    SetBarColor( e.Color, (float)this.fillAlphaNumericUpDown.Value );

                    this.EnablePaintControls( true, e.Color.A != 0 );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Playback keys are used while a numeric box has focus. SuppressKeyPress stops Space from
        /// also reaching the text entry.
        /// </summary>
        private void NumericUpDown_KeyDown( object sender, KeyEventArgs e )
        {
            switch ( e.KeyCode )
            {
                case Keys.Space:
                case Keys.MediaPlayPause:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    TogglePlayback();
                    break;
                // Play starts playback, while Space and the play/pause media key toggle it.
                case Keys.Play:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    StartPlayback();
                    break;
                case Keys.MediaStop:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    StopPlayback();
                    break;
            }
        }

        /// <summary>
        /// Toggles the extra visibility of the selected layers. UpdateControls only enables the box
        /// when no selected layer is locked.
        /// </summary>
        private void VisibleCheckBox_Click( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0 && !this.DesignMode )
            {
                Medulla.VerboseEvent( "visibleCheckBox_Click" );
                try
                {
                    DisableNotifyCount++;
                    // Like the ribbon handlers, the new state is worked out from CheckState, so a
                    // mixed visibility becomes visible. AutoCheck is off for this box, so only
                    // this code changes it.
                    this.visibleCheckBox.Checked = !( this.visibleCheckBox.CheckState == CheckState.Checked );
                    this.SetLayerVisible( this.visibleCheckBox.Checked );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Sends the typed bold value at once. Enable states are not recomputed here.
        /// </summary>
        private void MaskBoldNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    SetMaskBold( (float)this.maskBoldNumericUpDown.Value );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Same as the bold handler, for mask soft. This box has no playback key handling.
        /// </summary>
        private void MaskSoftNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    SetMaskSoft( (float)this.maskSoftNumericUpDown.Value );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// For example, a pick with alpha 128 sends 50 percent, an alpha of 0.5. A fully
        /// transparent pick withdraws the outline header's deactivate offer.
        /// </summary>
        private void OutlineColorButton_SelectedColorChanged( object sender, ColorEventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    // Alpha from 0..255 is turned into a percentage with integer division. For
                    // example, 128 gives 50, and 255 gives 100.
                    SetOutlineColor( e.Color, e.Color.A * 100 / 255 );

                    this.EnableOutlineControls( true, e.Color.A != 0 );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }

        }

        /// <summary>
        /// Only sends the thickness. The outline deactivate offer depends on thickness too, but
        /// only UpdateControls recomputes it from the service.
        /// </summary>
        private void OutlineThicknessNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    SetOutlineThickness( (float)this.outlineThicknessNumericUpDown.Value );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// The box shows centimetres, so 25 is sent as 0.25.
        /// </summary>
        private void ObjDepthNumericUpDown_ValueChanged( object sender, EventArgs e )
        {
            if ( Initialized && DisableNotifyCount == 0  && !this.DesignMode )
            {
                try
                {
                    DisableNotifyCount++;

                    SetObjectDepth( (float)this.objDepthNumericUpDown.Value * 0.01f );
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// The three ResetParameters handlers run their section's deactivate method with set false.
        /// </summary>
        private void PixelateHeader_ResetParameters( object sender, EventArgs e )
        {
            SetActivatePixelate( false );
        }

        private void PixelateHeader_NeutralizeState( object sender, melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.NeutralizeEventArgs e )
        {
            // The header reports FalseState when deactivation is possible and TrueState when the
            // section is already neutral.
            e.State = PixelateDeactivateEnabled ? TripleBoolean.FalseState : TripleBoolean.TrueState;
        }

        /// <summary>
        /// Mirrors PixelateHeader_NeutralizeState for the paint header.
        /// </summary>
        private void PaintHeader_NeutralizeState( object sender, melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.NeutralizeEventArgs e )
        {
            e.State = PaintDeactivateEnabled ? TripleBoolean.FalseState : TripleBoolean.TrueState;
        }

        private void PaintHeader_ResetParameters( object sender, EventArgs e )
        {
            SetActivatePaint( false );
        }

        /// <summary>
        /// Mirrors PixelateHeader_NeutralizeState for the outline header.
        /// </summary>
        private void OutlineHeader_NeutralizeState( object sender, melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.NeutralizeEventArgs e )
        {
            e.State = OutlineDeactivateEnabled ? TripleBoolean.FalseState : TripleBoolean.TrueState;
        }

        private void OutlineHeader_ResetParameters( object sender, EventArgs e )
        {
            SetActivateOutline( false );
        }

        #region Component Designer generated code
        /// <summary>
        /// Unsubscribing happens only on explicit disposal. The finalizer path passes false and
        /// goes straight to the base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
                // Setting the linking and ribbon properties to null runs their setters, which
                // detach this control's event handlers from the service and from the ribbon boxes.
                PrvDispose();
            }
            // The base class is disposed after this control's own cleanup, in both paths.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the panel: seven header and group pairs stacked in mainParameterGroup, in the
        /// order attributes, mosaic, inpaint lookup, mask, paint, outline, symbol. It sets the box
        /// ranges and wires the event handlers. Each header collapses its group, and each child's
        /// BeginInit/EndInit brackets its property assignments.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PhantomEffectSettingsControl ) );
            this.mainParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.attributsHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.attributesGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.visibleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.visibleCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.visibleKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.effectOpacityKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.pixelateHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.pixelateGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.pixelateTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.blockSizeLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.blockSizeKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.pixBlockWidthLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.hrzPixBlockSizeNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pixBlockHeightLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.vrtPixBlockSizeNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pixBlockSizeLinkedCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.blurVidTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.vidSmothingLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.vidBlurKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.hrzPixVidBlurLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.hrzPixVidBlurNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.vrtPixVidBlurLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.vrtPixVidBlurNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pixVidBlurSizeLinkedCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.lookupHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.lookupGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.moduloKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.durationKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.inpaintMethodKeyframeOption = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOptionControl();
            this.inpaintAdjustImageKeyframeOption = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOptionControl();
            this.maskHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.maskGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.blurMaskTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.maskBoldKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.maskBoldLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.maskBoldNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.maskSoftTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.maskSoftKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.maskSoftLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.maskSoftNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.objDepthtableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.objDepthLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.objDepthNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.paintHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.paintGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.paintColorTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.barColorKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.fillColorLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.barColorButton = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.fillAlphaLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fillAlphaNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.outlineHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.outlineGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.outlineTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.outlineThicknessKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.outlineThicknessLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.outlineThicknessNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.symbolHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.symbolGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.symbolFileNameKeyframeText = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeTextControl();
            this.sysmbolKeyframeOrientation3D = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOrientation3DControl();
            this.outlineTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.outlineColorKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.outlineColorLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.outlineColorButton = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            ( (System.ComponentModel.ISupportInitialize)( this.mainParameterGroup ) ).BeginInit();
            this.mainParameterGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.attributsHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.attributesGroup ) ).BeginInit();
            this.attributesGroup.SuspendLayout();
            this.visibleTableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.visibleKeyframeGadget ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.effectOpacityKeyframeSlider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pixelateHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pixelateGroup ) ).BeginInit();
            this.pixelateGroup.SuspendLayout();
            this.pixelateTableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.blockSizeKeyframeGadget ) ).BeginInit();
            this.blurVidTableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.vidBlurKeyframeGadget ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.lookupHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.lookupGroup ) ).BeginInit();
            this.lookupGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.moduloKeyframeSlider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.durationKeyframeSlider ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.inpaintMethodKeyframeOption ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.inpaintAdjustImageKeyframeOption ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.maskHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.maskGroup ) ).BeginInit();
            this.maskGroup.SuspendLayout();
            this.blurMaskTableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.maskBoldKeyframeGadget ) ).BeginInit();
            this.maskSoftTableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.maskSoftKeyframeGadget ) ).BeginInit();
            this.objDepthtableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.paintHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.paintGroup ) ).BeginInit();
            this.paintGroup.SuspendLayout();
            this.paintColorTableLayoutPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.barColorKeyframeGadget ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineGroup ) ).BeginInit();
            this.outlineGroup.SuspendLayout();
            this.outlineTableLayoutPanel2.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineThicknessKeyframeGadget ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.symbolHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.symbolGroup ) ).BeginInit();
            this.symbolGroup.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.symbolFileNameKeyframeText ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sysmbolKeyframeOrientation3D ) ).BeginInit();
            this.outlineTableLayoutPanel1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineColorKeyframeGadget ) ).BeginInit();
            this.SuspendLayout();
            // 
            // mainParameterGroup
            // 
            this.mainParameterGroup.AutoScroll = true;
            this.mainParameterGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainParameterGroup.Controls.Add( this.attributsHeader );
            this.mainParameterGroup.Controls.Add( this.attributesGroup );
            this.mainParameterGroup.Controls.Add( this.pixelateHeader );
            this.mainParameterGroup.Controls.Add( this.pixelateGroup );
            this.mainParameterGroup.Controls.Add( this.lookupHeader );
            this.mainParameterGroup.Controls.Add( this.lookupGroup );
            this.mainParameterGroup.Controls.Add( this.maskHeader );
            this.mainParameterGroup.Controls.Add( this.maskGroup );
            this.mainParameterGroup.Controls.Add( this.paintHeader );
            this.mainParameterGroup.Controls.Add( this.paintGroup );
            this.mainParameterGroup.Controls.Add( this.outlineHeader );
            this.mainParameterGroup.Controls.Add( this.outlineGroup );
            this.mainParameterGroup.Controls.Add( this.symbolHeader );
            this.mainParameterGroup.Controls.Add( this.symbolGroup );
            this.mainParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainParameterGroup.Location = new System.Drawing.Point( 0, 0 );
            this.mainParameterGroup.Name = "mainParameterGroup";
            this.mainParameterGroup.NewBackColor = System.Drawing.Color.Empty;
            this.mainParameterGroup.TabIndex = 1;
            // 
            // attributsHeader
            // 
            this.attributsHeader.BackColor = System.Drawing.Color.Empty;
            this.attributsHeader.CollapseControlA = this.attributesGroup;
            this.attributsHeader.DefaultCollapse = false;
            this.attributsHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributsHeader.EnvCollapsedKey = new System.Guid( "4951f009-1b24-4f7d-ba8d-2ea0927f850f" );
            this.attributsHeader.Location = new System.Drawing.Point( 1, 0 );
            this.attributsHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.attributsHeader.Name = "attributsHeader";
            this.attributsHeader.ResetButtonVisible = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.ButtonVisible.Hidden;
            this.attributsHeader.TabIndex = 45;
            this.attributsHeader.Text = "Attributs";
            // 
            // attributesGroup
            // 
            this.attributesGroup.Controls.Add( this.visibleTableLayoutPanel );
            this.attributesGroup.Controls.Add( this.effectOpacityKeyframeSlider );
            this.attributesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributesGroup.Location = new System.Drawing.Point( 1, 34 );
            this.attributesGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.attributesGroup.Name = "attributesGroup";
            this.attributesGroup.NewBackColor = System.Drawing.Color.Empty;
            this.attributesGroup.TabIndex = 44;
            // 
            // visibleTableLayoutPanel
            // 
            this.visibleTableLayoutPanel.ColumnCount = 2;
            this.visibleTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.visibleTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.visibleTableLayoutPanel.Controls.Add( this.visibleCheckBox, 0, 0 );
            this.visibleTableLayoutPanel.Controls.Add( this.visibleKeyframeGadget, 1, 0 );
            this.visibleTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleTableLayoutPanel.Location = new System.Drawing.Point( 1, 0 );
            this.visibleTableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.visibleTableLayoutPanel.Name = "visibleTableLayoutPanel";
            this.visibleTableLayoutPanel.RowCount = 1;
            this.visibleTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.visibleTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 32F ) );
            this.visibleTableLayoutPanel.Size = new System.Drawing.Size( 244, 32 );
            this.visibleTableLayoutPanel.TabIndex = 0;
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.AutoCheck = false;
            this.visibleCheckBox.AutoSize = false;
            this.visibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.visibleCheckBox.Location = new System.Drawing.Point( 3, 3 );
            this.visibleCheckBox.Name = "visibleCheckBox";
            this.visibleCheckBox.Size = new System.Drawing.Size( 145, 26 );
            this.visibleCheckBox.TabIndex = 34;
            this.visibleCheckBox.Values.Image = Properties.Resources.eye16;
            this.visibleCheckBox.Values.Text = "Visible";
            this.visibleCheckBox.Click += new System.EventHandler( this.VisibleCheckBox_Click );
            // 
            // visibleKeyframeGadget
            // 
            this.visibleKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.visibleKeyframeGadget.AutoSize = true;
            this.visibleKeyframeGadget.EditTimeInvariantEnabled = false;
            this.visibleKeyframeGadget.Location = new System.Drawing.Point( 151, 0 );
            this.visibleKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.visibleKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.visibleKeyframeGadget.Name = "visibleKeyframeGadget";
            this.visibleKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.visibleKeyframeGadget.TabIndex = 34;
            // 
            // effectOpacityKeyframeSlider
            // 
            this.effectOpacityKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.effectOpacityKeyframeSlider.LabelText = "Opacity";
            this.effectOpacityKeyframeSlider.Location = new System.Drawing.Point( 1, 33 );
            this.effectOpacityKeyframeSlider.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.effectOpacityKeyframeSlider.Name = "effectOpacityKeyframeSlider";
            this.effectOpacityKeyframeSlider.NumericMinimum = -100F;
            this.effectOpacityKeyframeSlider.Size = new System.Drawing.Size( 244, 70 );
            this.effectOpacityKeyframeSlider.SliderLargeStep = 10;
            this.effectOpacityKeyframeSlider.SliderMaximum = 100;
            this.effectOpacityKeyframeSlider.TabIndex = 35;
            // 
            // pixelateHeader
            // 
            this.pixelateHeader.BackColor = System.Drawing.Color.Empty;
            this.pixelateHeader.CollapseControlA = this.pixelateGroup;
            this.pixelateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pixelateHeader.EnvCollapsedKey = new System.Guid( "96cbab89-0ca5-4cd9-9079-c147116d8f52" );
            this.pixelateHeader.Location = new System.Drawing.Point( 1, 139 );
            this.pixelateHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.pixelateHeader.Name = "pixelateHeader";
            this.pixelateHeader.ResetButtonVisible = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.ButtonVisible.Deactivate;
            this.pixelateHeader.TabIndex = 46;
            this.pixelateHeader.Text = "Pixelate";
            this.pixelateHeader.ResetParameters += new System.EventHandler( this.PixelateHeader_ResetParameters );
            this.pixelateHeader.NeutralizeState += new System.EventHandler<melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.NeutralizeEventArgs>( this.PixelateHeader_NeutralizeState );
            // 
            // pixelateGroup
            // 
            this.pixelateGroup.Controls.Add( this.pixelateTableLayoutPanel );
            this.pixelateGroup.Controls.Add( this.blurVidTableLayoutPanel );
            this.pixelateGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pixelateGroup.Location = new System.Drawing.Point( 1, 173 );
            this.pixelateGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.pixelateGroup.Name = "pixelateGroup";
            this.pixelateGroup.NewBackColor = System.Drawing.Color.Empty;
            this.pixelateGroup.TabIndex = 47;
            // 
            // pixelateTableLayoutPanel
            // 
            this.pixelateTableLayoutPanel.AutoSize = true;
            this.pixelateTableLayoutPanel.ColumnCount = 3;
            this.pixelateTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.pixelateTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.pixelateTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.pixelateTableLayoutPanel.Controls.Add( this.blockSizeLabel, 0, 0 );
            this.pixelateTableLayoutPanel.Controls.Add( this.blockSizeKeyframeGadget, 1, 0 );
            this.pixelateTableLayoutPanel.Controls.Add( this.pixBlockWidthLabel, 0, 1 );
            this.pixelateTableLayoutPanel.Controls.Add( this.hrzPixBlockSizeNumericUpDown, 1, 1 );
            this.pixelateTableLayoutPanel.Controls.Add( this.pixBlockHeightLabel, 0, 2 );
            this.pixelateTableLayoutPanel.Controls.Add( this.vrtPixBlockSizeNumericUpDown, 1, 2 );
            this.pixelateTableLayoutPanel.Controls.Add( this.pixBlockSizeLinkedCheckButton, 2, 1 );
            this.pixelateTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pixelateTableLayoutPanel.Location = new System.Drawing.Point( 1, 0 );
            this.pixelateTableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.pixelateTableLayoutPanel.Name = "pixelateTableLayoutPanel";
            this.pixelateTableLayoutPanel.RowCount = 3;
            this.pixelateTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.pixelateTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.pixelateTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.pixelateTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.pixelateTableLayoutPanel.Size = new System.Drawing.Size( 213, 84 );
            this.pixelateTableLayoutPanel.TabIndex = 1;
            // 
            // blockSizeLabel
            // 
            this.blockSizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.blockSizeLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.blockSizeLabel.Location = new System.Drawing.Point( 3, 1 );
            this.blockSizeLabel.Margin = new System.Windows.Forms.Padding( 3, 1, 3, 1 );
            this.blockSizeLabel.Name = "blockSizeLabel";
            this.blockSizeLabel.Size = new System.Drawing.Size( 70, 30 );
            this.blockSizeLabel.TabIndex = 2;
            this.blockSizeLabel.Values.Text = "Block Size";
            // 
            // blockSizeKeyframeGadget
            // 
            this.blockSizeKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.blockSizeKeyframeGadget.AutoSize = true;
            this.pixelateTableLayoutPanel.SetColumnSpan( this.blockSizeKeyframeGadget, 2 );
            this.blockSizeKeyframeGadget.Location = new System.Drawing.Point( 120, 0 );
            this.blockSizeKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.blockSizeKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.blockSizeKeyframeGadget.Name = "blockSizeKeyframeGadget";
            this.blockSizeKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.blockSizeKeyframeGadget.TabIndex = 29;
            // 
            // pixBlockWidthLabel
            // 
            this.pixBlockWidthLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pixBlockWidthLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.pixBlockWidthLabel.Location = new System.Drawing.Point( 1, 33 );
            this.pixBlockWidthLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.pixBlockWidthLabel.Name = "pixBlockWidthLabel";
            this.pixBlockWidthLabel.Size = new System.Drawing.Size( 72, 24 );
            this.pixBlockWidthLabel.TabIndex = 1;
            this.pixBlockWidthLabel.Values.Text = "Horizontal";
            // 
            // hrzPixBlockSizeNumericUpDown
            // 
            this.hrzPixBlockSizeNumericUpDown.AlwaysActive = false;
            this.hrzPixBlockSizeNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.hrzPixBlockSizeNumericUpDown.Location = new System.Drawing.Point( 121, 33 );
            this.hrzPixBlockSizeNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.hrzPixBlockSizeNumericUpDown.Maximum = new decimal( new int[] { 500, 0, 0, 0 } );
            this.hrzPixBlockSizeNumericUpDown.Name = "hrzPixBlockSizeNumericUpDown";
            this.hrzPixBlockSizeNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.hrzPixBlockSizeNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.hrzPixBlockSizeNumericUpDown.TabIndex = 2;
            this.hrzPixBlockSizeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hrzPixBlockSizeNumericUpDown.ValueChanged += new System.EventHandler( this.PixelateBlockSizeNumericUpDown_ValueChanged );
            this.hrzPixBlockSizeNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.NumericUpDown_KeyDown );
            // 
            // pixBlockHeightLabel
            // 
            this.pixBlockHeightLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pixBlockHeightLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.pixBlockHeightLabel.Location = new System.Drawing.Point( 1, 59 );
            this.pixBlockHeightLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.pixBlockHeightLabel.Name = "pixBlockHeightLabel";
            this.pixBlockHeightLabel.Size = new System.Drawing.Size( 55, 24 );
            this.pixBlockHeightLabel.TabIndex = 3;
            this.pixBlockHeightLabel.Values.Text = "Vertical";
            // 
            // vrtPixBlockSizeNumericUpDown
            // 
            this.vrtPixBlockSizeNumericUpDown.AlwaysActive = false;
            this.vrtPixBlockSizeNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.vrtPixBlockSizeNumericUpDown.Location = new System.Drawing.Point( 121, 59 );
            this.vrtPixBlockSizeNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.vrtPixBlockSizeNumericUpDown.Maximum = new decimal( new int[] { 500, 0, 0, 0 } );
            this.vrtPixBlockSizeNumericUpDown.Name = "vrtPixBlockSizeNumericUpDown";
            this.vrtPixBlockSizeNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.vrtPixBlockSizeNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.vrtPixBlockSizeNumericUpDown.TabIndex = 4;
            this.vrtPixBlockSizeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vrtPixBlockSizeNumericUpDown.ValueChanged += new System.EventHandler( this.PixelateBlockSizeNumericUpDown_ValueChanged );
            this.vrtPixBlockSizeNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.NumericUpDown_KeyDown );
            // 
            // pixBlockSizeLinkedCheckButton
            // 
            this.pixBlockSizeLinkedCheckButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pixBlockSizeLinkedCheckButton.CanFocus = false;
            this.pixBlockSizeLinkedCheckButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pixBlockSizeLinkedCheckButton.Location = new System.Drawing.Point( 177, 33 );
            this.pixBlockSizeLinkedCheckButton.Margin = new System.Windows.Forms.Padding( 1 );
            this.pixBlockSizeLinkedCheckButton.Name = "pixBlockSizeLinkedCheckButton";
            this.pixelateTableLayoutPanel.SetRowSpan( this.pixBlockSizeLinkedCheckButton, 2 );
            this.pixBlockSizeLinkedCheckButton.Size = new System.Drawing.Size( 23, 50 );
            this.pixBlockSizeLinkedCheckButton.TabIndex = 25;
            this.pixBlockSizeLinkedCheckButton.Values.Image = Properties.Resources.Linked16;
            this.pixBlockSizeLinkedCheckButton.Values.Text = "";
            // 
            // blurVidTableLayoutPanel
            // 
            this.blurVidTableLayoutPanel.AutoSize = true;
            this.blurVidTableLayoutPanel.ColumnCount = 3;
            this.blurVidTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.blurVidTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.blurVidTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.blurVidTableLayoutPanel.Controls.Add( this.vidSmothingLabel, 0, 0 );
            this.blurVidTableLayoutPanel.Controls.Add( this.vidBlurKeyframeGadget, 1, 0 );
            this.blurVidTableLayoutPanel.Controls.Add( this.hrzPixVidBlurLabel, 0, 1 );
            this.blurVidTableLayoutPanel.Controls.Add( this.hrzPixVidBlurNumericUpDown, 1, 1 );
            this.blurVidTableLayoutPanel.Controls.Add( this.vrtPixVidBlurLabel, 0, 2 );
            this.blurVidTableLayoutPanel.Controls.Add( this.vrtPixVidBlurNumericUpDown, 1, 2 );
            this.blurVidTableLayoutPanel.Controls.Add( this.pixVidBlurSizeLinkedCheckButton, 2, 1 );
            this.blurVidTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blurVidTableLayoutPanel.Location = new System.Drawing.Point( 1, 85 );
            this.blurVidTableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.blurVidTableLayoutPanel.Name = "blurVidTableLayoutPanel";
            this.blurVidTableLayoutPanel.RowCount = 3;
            this.blurVidTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.blurVidTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.blurVidTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.blurVidTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.blurVidTableLayoutPanel.Size = new System.Drawing.Size( 213, 84 );
            this.blurVidTableLayoutPanel.TabIndex = 35;
            // 
            // vidSmothingLabel
            // 
            this.vidSmothingLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.vidSmothingLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.vidSmothingLabel.Location = new System.Drawing.Point( 3, 1 );
            this.vidSmothingLabel.Margin = new System.Windows.Forms.Padding( 3, 1, 3, 1 );
            this.vidSmothingLabel.Name = "vidSmothingLabel";
            this.vidSmothingLabel.Size = new System.Drawing.Size( 114, 30 );
            this.vidSmothingLabel.TabIndex = 3;
            this.vidSmothingLabel.Values.Text = "Video Smoothing";
            // 
            // vidBlurKeyframeGadget
            // 
            this.vidBlurKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.vidBlurKeyframeGadget.AutoSize = true;
            this.blurVidTableLayoutPanel.SetColumnSpan( this.vidBlurKeyframeGadget, 2 );
            this.vidBlurKeyframeGadget.Location = new System.Drawing.Point( 120, 0 );
            this.vidBlurKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.vidBlurKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.vidBlurKeyframeGadget.Name = "vidBlurKeyframeGadget";
            this.vidBlurKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.vidBlurKeyframeGadget.TabIndex = 31;
            // 
            // hrzPixVidBlurLabel
            // 
            this.hrzPixVidBlurLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.hrzPixVidBlurLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.hrzPixVidBlurLabel.Location = new System.Drawing.Point( 1, 33 );
            this.hrzPixVidBlurLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.hrzPixVidBlurLabel.Name = "hrzPixVidBlurLabel";
            this.hrzPixVidBlurLabel.Size = new System.Drawing.Size( 72, 24 );
            this.hrzPixVidBlurLabel.TabIndex = 9;
            this.hrzPixVidBlurLabel.Values.Text = "Horizontal";
            // 
            // hrzPixVidBlurNumericUpDown
            // 
            this.hrzPixVidBlurNumericUpDown.AlwaysActive = false;
            this.hrzPixVidBlurNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.hrzPixVidBlurNumericUpDown.Location = new System.Drawing.Point( 121, 33 );
            this.hrzPixVidBlurNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.hrzPixVidBlurNumericUpDown.Maximum = new decimal( new int[] { 50, 0, 0, 0 } );
            this.hrzPixVidBlurNumericUpDown.Name = "hrzPixVidBlurNumericUpDown";
            this.hrzPixVidBlurNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.hrzPixVidBlurNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.hrzPixVidBlurNumericUpDown.TabIndex = 10;
            this.hrzPixVidBlurNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hrzPixVidBlurNumericUpDown.ValueChanged += new System.EventHandler( this.PixelateVidBlurNumericUpDown_ValueChanged );
            this.hrzPixVidBlurNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.NumericUpDown_KeyDown );
            // 
            // vrtPixVidBlurLabel
            // 
            this.vrtPixVidBlurLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.vrtPixVidBlurLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.vrtPixVidBlurLabel.Location = new System.Drawing.Point( 1, 59 );
            this.vrtPixVidBlurLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.vrtPixVidBlurLabel.Name = "vrtPixVidBlurLabel";
            this.vrtPixVidBlurLabel.Size = new System.Drawing.Size( 55, 24 );
            this.vrtPixVidBlurLabel.TabIndex = 11;
            this.vrtPixVidBlurLabel.Values.Text = "Vertical";
            // 
            // vrtPixVidBlurNumericUpDown
            // 
            this.vrtPixVidBlurNumericUpDown.AlwaysActive = false;
            this.vrtPixVidBlurNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.vrtPixVidBlurNumericUpDown.Location = new System.Drawing.Point( 121, 59 );
            this.vrtPixVidBlurNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.vrtPixVidBlurNumericUpDown.Maximum = new decimal( new int[] { 50, 0, 0, 0 } );
            this.vrtPixVidBlurNumericUpDown.Name = "vrtPixVidBlurNumericUpDown";
            this.vrtPixVidBlurNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.vrtPixVidBlurNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.vrtPixVidBlurNumericUpDown.TabIndex = 12;
            this.vrtPixVidBlurNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vrtPixVidBlurNumericUpDown.ValueChanged += new System.EventHandler( this.PixelateVidBlurNumericUpDown_ValueChanged );
            this.vrtPixVidBlurNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.NumericUpDown_KeyDown );
            // 
            // pixVidBlurSizeLinkedCheckButton
            // 
            this.pixVidBlurSizeLinkedCheckButton.CanFocus = false;
            this.pixVidBlurSizeLinkedCheckButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pixVidBlurSizeLinkedCheckButton.Location = new System.Drawing.Point( 177, 33 );
            this.pixVidBlurSizeLinkedCheckButton.Margin = new System.Windows.Forms.Padding( 1 );
            this.pixVidBlurSizeLinkedCheckButton.Name = "pixVidBlurSizeLinkedCheckButton";
            this.blurVidTableLayoutPanel.SetRowSpan( this.pixVidBlurSizeLinkedCheckButton, 2 );
            this.pixVidBlurSizeLinkedCheckButton.Size = new System.Drawing.Size( 23, 50 );
            this.pixVidBlurSizeLinkedCheckButton.TabIndex = 27;
            this.pixVidBlurSizeLinkedCheckButton.Values.Image = ( (System.Drawing.Image)( resources.GetObject( "pixVidBlurSizeLinkedCheckButton.Values.Image" ) ) );
            this.pixVidBlurSizeLinkedCheckButton.Values.Text = "";
            // 
            // lookupHeader
            // 
            this.lookupHeader.BackColor = System.Drawing.Color.Empty;
            this.lookupHeader.CollapseControlA = this.lookupGroup;
            this.lookupHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookupHeader.EnvCollapsedKey = new System.Guid( "60a5a231-973a-4445-a387-4624d283a6e4" );
            this.lookupHeader.Location = new System.Drawing.Point( 1, 344 );
            this.lookupHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.lookupHeader.Name = "lookupHeader";
            this.lookupHeader.TabIndex = 48;
            this.lookupHeader.Text = "Inpaint";
            // 
            // lookupGroup
            // 
            this.lookupGroup.Controls.Add( this.moduloKeyframeSlider );
            this.lookupGroup.Controls.Add( this.durationKeyframeSlider );
            this.lookupGroup.Controls.Add( this.inpaintMethodKeyframeOption );
            this.lookupGroup.Controls.Add( this.inpaintAdjustImageKeyframeOption );
            this.lookupGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookupGroup.Location = new System.Drawing.Point( 1, 378 );
            this.lookupGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.lookupGroup.Name = "lookupGroup";
            this.lookupGroup.NewBackColor = System.Drawing.Color.Empty;
            this.lookupGroup.TabIndex = 49;
            // 
            // moduloKeyframeSlider
            // 
            this.moduloKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduloKeyframeSlider.LabelText = "Modulo (s)";
            this.moduloKeyframeSlider.Location = new System.Drawing.Point( 1, 0 );
            this.moduloKeyframeSlider.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.moduloKeyframeSlider.Name = "moduloKeyframeSlider";
            this.moduloKeyframeSlider.NeutralValue = 0.25F;
            this.moduloKeyframeSlider.NumericDecimalPlaces = 2;
            this.moduloKeyframeSlider.NumericIncrement = 0.01F;
            this.moduloKeyframeSlider.NumericMaximum = 5F;
            this.moduloKeyframeSlider.NumericMinimum = 0.001F;
            this.moduloKeyframeSlider.Size = new System.Drawing.Size( 244, 70 );
            this.moduloKeyframeSlider.SliderLargeStep = 100;
            this.moduloKeyframeSlider.SliderMaximum = 1000;
            this.moduloKeyframeSlider.SliderMinimum = 1;
            this.moduloKeyframeSlider.TabIndex = 1;
            this.moduloKeyframeSlider.ValueDisplayScale = 1F;
            this.moduloKeyframeSlider.ValueSliderScale = 1000F;
            // 
            // durationKeyframeSlider
            // 
            this.durationKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.durationKeyframeSlider.LabelText = "Radius Duration (s)";
            this.durationKeyframeSlider.Location = new System.Drawing.Point( 1, 71 );
            this.durationKeyframeSlider.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.durationKeyframeSlider.Name = "durationKeyframeSlider";
            this.durationKeyframeSlider.NeutralValue = 2F;
            this.durationKeyframeSlider.NumericDecimalPlaces = 2;
            this.durationKeyframeSlider.NumericIncrement = 0.1F;
            this.durationKeyframeSlider.NumericMinimum = 0.1F;
            this.durationKeyframeSlider.Size = new System.Drawing.Size( 244, 70 );
            this.durationKeyframeSlider.SliderLargeStep = 500;
            this.durationKeyframeSlider.SliderMaximum = 5000;
            this.durationKeyframeSlider.SliderMinimum = 100;
            this.durationKeyframeSlider.TabIndex = 0;
            this.durationKeyframeSlider.ValueDisplayScale = 1F;
            this.durationKeyframeSlider.ValueSliderScale = 1000F;
            // 
            // inpaintMethodKeyframeOption
            // 
            this.inpaintMethodKeyframeOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inpaintMethodKeyframeOption.LabelText = "Method";
            this.inpaintMethodKeyframeOption.Location = new System.Drawing.Point( 1, 142 );
            this.inpaintMethodKeyframeOption.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.inpaintMethodKeyframeOption.Name = "inpaintMethodKeyframeOption";
            this.inpaintMethodKeyframeOption.Size = new System.Drawing.Size( 244, 71 );
            this.inpaintMethodKeyframeOption.TabIndex = 2;
            // 
            // inpaintAdjustImageKeyframeOption
            // 
            this.inpaintAdjustImageKeyframeOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inpaintAdjustImageKeyframeOption.LabelText = "Adjust Image";
            this.inpaintAdjustImageKeyframeOption.Location = new System.Drawing.Point( 1, 214 );
            this.inpaintAdjustImageKeyframeOption.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.inpaintAdjustImageKeyframeOption.Name = "inpaintAdjustImageKeyframeOption";
            this.inpaintAdjustImageKeyframeOption.Size = new System.Drawing.Size( 244, 71 );
            this.inpaintAdjustImageKeyframeOption.TabIndex = 3;
            // 
            // maskHeader
            // 
            this.maskHeader.BackColor = System.Drawing.Color.Empty;
            this.maskHeader.CollapseControlA = this.maskGroup;
            this.maskHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maskHeader.EnvCollapsedKey = new System.Guid( "0113daa2-bb3d-4ac7-9538-4a06f6c55e92" );
            this.maskHeader.Location = new System.Drawing.Point( 1, 665 );
            this.maskHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.maskHeader.Name = "maskHeader";
            this.maskHeader.ResetButtonVisible = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.ButtonVisible.Hidden;
            this.maskHeader.TabIndex = 50;
            this.maskHeader.Text = "Mask";
            // 
            // maskGroup
            // 
            this.maskGroup.Controls.Add( this.blurMaskTableLayoutPanel );
            this.maskGroup.Controls.Add( this.maskSoftTableLayoutPanel );
            this.maskGroup.Controls.Add( this.objDepthtableLayoutPanel );
            this.maskGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maskGroup.Location = new System.Drawing.Point( 1, 699 );
            this.maskGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.maskGroup.Name = "maskGroup";
            this.maskGroup.NewBackColor = System.Drawing.Color.Empty;
            this.maskGroup.TabIndex = 51;
            // 
            // blurMaskTableLayoutPanel
            // 
            this.blurMaskTableLayoutPanel.ColumnCount = 3;
            this.blurMaskTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.blurMaskTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.blurMaskTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.blurMaskTableLayoutPanel.Controls.Add( this.maskBoldKeyframeGadget, 1, 0 );
            this.blurMaskTableLayoutPanel.Controls.Add( this.maskBoldLabel, 0, 1 );
            this.blurMaskTableLayoutPanel.Controls.Add( this.maskBoldNumericUpDown, 1, 1 );
            this.blurMaskTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blurMaskTableLayoutPanel.Location = new System.Drawing.Point( 1, 0 );
            this.blurMaskTableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.blurMaskTableLayoutPanel.Name = "blurMaskTableLayoutPanel";
            this.blurMaskTableLayoutPanel.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 1 );
            this.blurMaskTableLayoutPanel.RowCount = 2;
            this.blurMaskTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.blurMaskTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.blurMaskTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.blurMaskTableLayoutPanel.Size = new System.Drawing.Size( 159, 59 );
            this.blurMaskTableLayoutPanel.TabIndex = 36;
            // 
            // maskBoldKeyframeGadget
            // 
            this.maskBoldKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.maskBoldKeyframeGadget.AutoSize = true;
            this.blurMaskTableLayoutPanel.SetColumnSpan( this.maskBoldKeyframeGadget, 2 );
            this.maskBoldKeyframeGadget.Location = new System.Drawing.Point( 66, 0 );
            this.maskBoldKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.maskBoldKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.maskBoldKeyframeGadget.Name = "maskBoldKeyframeGadget";
            this.maskBoldKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.maskBoldKeyframeGadget.TabIndex = 30;
            // 
            // maskBoldLabel
            // 
            this.maskBoldLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.maskBoldLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.maskBoldLabel.Location = new System.Drawing.Point( 3, 33 );
            this.maskBoldLabel.Margin = new System.Windows.Forms.Padding( 3, 1, 3, 1 );
            this.maskBoldLabel.Name = "maskBoldLabel";
            this.maskBoldLabel.Size = new System.Drawing.Size( 37, 24 );
            this.maskBoldLabel.TabIndex = 4;
            this.maskBoldLabel.Values.Text = "Bold";
            // 
            // maskBoldNumericUpDown
            // 
            this.maskBoldNumericUpDown.AlwaysActive = false;
            this.maskBoldNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.maskBoldNumericUpDown.Location = new System.Drawing.Point( 67, 33 );
            this.maskBoldNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.maskBoldNumericUpDown.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
            this.maskBoldNumericUpDown.Minimum = new decimal( new int[] { 100, 0, 0, -2147483648 } );
            this.maskBoldNumericUpDown.Name = "maskBoldNumericUpDown";
            this.maskBoldNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.maskBoldNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.maskBoldNumericUpDown.TabIndex = 6;
            this.maskBoldNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskBoldNumericUpDown.ValueChanged += new System.EventHandler( this.MaskBoldNumericUpDown_ValueChanged );
            this.maskBoldNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.NumericUpDown_KeyDown );
            // 
            // maskSoftTableLayoutPanel
            // 
            this.maskSoftTableLayoutPanel.ColumnCount = 3;
            this.maskSoftTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.maskSoftTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.maskSoftTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.maskSoftTableLayoutPanel.Controls.Add( this.maskSoftKeyframeGadget, 1, 0 );
            this.maskSoftTableLayoutPanel.Controls.Add( this.maskSoftLabel, 0, 1 );
            this.maskSoftTableLayoutPanel.Controls.Add( this.maskSoftNumericUpDown, 1, 1 );
            this.maskSoftTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maskSoftTableLayoutPanel.Location = new System.Drawing.Point( 1, 60 );
            this.maskSoftTableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.maskSoftTableLayoutPanel.Name = "maskSoftTableLayoutPanel";
            this.maskSoftTableLayoutPanel.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 1 );
            this.maskSoftTableLayoutPanel.RowCount = 2;
            this.maskSoftTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.maskSoftTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.maskSoftTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.maskSoftTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.maskSoftTableLayoutPanel.Size = new System.Drawing.Size( 159, 59 );
            this.maskSoftTableLayoutPanel.TabIndex = 37;
            // 
            // maskSoftKeyframeGadget
            // 
            this.maskSoftKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.maskSoftKeyframeGadget.AutoSize = true;
            this.maskSoftTableLayoutPanel.SetColumnSpan( this.maskSoftKeyframeGadget, 2 );
            this.maskSoftKeyframeGadget.Location = new System.Drawing.Point( 66, 0 );
            this.maskSoftKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.maskSoftKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.maskSoftKeyframeGadget.Name = "maskSoftKeyframeGadget";
            this.maskSoftKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.maskSoftKeyframeGadget.TabIndex = 30;
            // 
            // maskSoftLabel
            // 
            this.maskSoftLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.maskSoftLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.maskSoftLabel.Location = new System.Drawing.Point( 3, 33 );
            this.maskSoftLabel.Margin = new System.Windows.Forms.Padding( 3, 1, 3, 1 );
            this.maskSoftLabel.Name = "maskSoftLabel";
            this.maskSoftLabel.Size = new System.Drawing.Size( 35, 24 );
            this.maskSoftLabel.TabIndex = 4;
            this.maskSoftLabel.Values.Text = "Soft";
            // 
            // maskSoftNumericUpDown
            // 
            this.maskSoftNumericUpDown.AlwaysActive = false;
            this.maskSoftNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.maskSoftNumericUpDown.Location = new System.Drawing.Point( 67, 33 );
            this.maskSoftNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.maskSoftNumericUpDown.Maximum = new decimal( new int[] { 200, 0, 0, 0 } );
            this.maskSoftNumericUpDown.Name = "maskSoftNumericUpDown";
            this.maskSoftNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.maskSoftNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.maskSoftNumericUpDown.TabIndex = 6;
            this.maskSoftNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskSoftNumericUpDown.ValueChanged += new System.EventHandler( this.MaskSoftNumericUpDown_ValueChanged );
            // 
            // objDepthtableLayoutPanel
            // 
            this.objDepthtableLayoutPanel.AutoSize = true;
            this.objDepthtableLayoutPanel.ColumnCount = 3;
            this.objDepthtableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.objDepthtableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.objDepthtableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.objDepthtableLayoutPanel.Controls.Add( this.objDepthLabel, 0, 0 );
            this.objDepthtableLayoutPanel.Controls.Add( this.objDepthNumericUpDown, 1, 0 );
            this.objDepthtableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objDepthtableLayoutPanel.Location = new System.Drawing.Point( 1, 120 );
            this.objDepthtableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.objDepthtableLayoutPanel.Name = "objDepthtableLayoutPanel";
            this.objDepthtableLayoutPanel.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 1 );
            this.objDepthtableLayoutPanel.RowCount = 1;
            this.objDepthtableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.objDepthtableLayoutPanel.Size = new System.Drawing.Size( 159, 27 );
            this.objDepthtableLayoutPanel.TabIndex = 43;
            // 
            // objDepthLabel
            // 
            this.objDepthLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.objDepthLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.objDepthLabel.Location = new System.Drawing.Point( 3, 1 );
            this.objDepthLabel.Margin = new System.Windows.Forms.Padding( 3, 1, 3, 1 );
            this.objDepthLabel.Name = "objDepthLabel";
            this.objDepthLabel.Size = new System.Drawing.Size( 77, 24 );
            this.objDepthLabel.TabIndex = 33;
            this.objDepthLabel.Values.Text = "Depth (cm)";
            // 
            // objDepthNumericUpDown
            // 
            this.objDepthNumericUpDown.AlwaysActive = false;
            this.objDepthNumericUpDown.DecimalPlaces = 1;
            this.objDepthNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.objDepthNumericUpDown.Increment = new decimal( new int[] { 5, 0, 0, 65536 } );
            this.objDepthNumericUpDown.Location = new System.Drawing.Point( 84, 1 );
            this.objDepthNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.objDepthNumericUpDown.Maximum = new decimal( new int[] { 9999, 0, 0, 0 } );
            this.objDepthNumericUpDown.Minimum = new decimal( new int[] { 2, 0, 0, 0 } );
            this.objDepthNumericUpDown.Name = "objDepthNumericUpDown";
            this.objDepthNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.objDepthNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.objDepthNumericUpDown.TabIndex = 32;
            this.objDepthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.objDepthNumericUpDown.Value = new decimal( new int[] { 10, 0, 0, 0 } );
            this.objDepthNumericUpDown.ValueChanged += new System.EventHandler( this.ObjDepthNumericUpDown_ValueChanged );
            // 
            // paintHeader
            // 
            this.paintHeader.BackColor = System.Drawing.Color.Empty;
            this.paintHeader.CollapseControlA = this.paintGroup;
            this.paintHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paintHeader.EnvCollapsedKey = new System.Guid( "77f8094f-d6a3-4748-9702-9823e17fabcf" );
            this.paintHeader.Location = new System.Drawing.Point( 1, 848 );
            this.paintHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.paintHeader.Name = "paintHeader";
            this.paintHeader.ResetButtonVisible = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.ButtonVisible.Deactivate;
            this.paintHeader.TabIndex = 52;
            this.paintHeader.Text = "Paint";
            this.paintHeader.ResetParameters += new System.EventHandler( this.PaintHeader_ResetParameters );
            this.paintHeader.NeutralizeState += new System.EventHandler<melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.NeutralizeEventArgs>( this.PaintHeader_NeutralizeState );
            // 
            // paintGroup
            // 
            this.paintGroup.Controls.Add( this.paintColorTableLayoutPanel );
            this.paintGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paintGroup.Location = new System.Drawing.Point( 1, 882 );
            this.paintGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.paintGroup.Name = "paintGroup";
            this.paintGroup.NewBackColor = System.Drawing.Color.Empty;
            this.paintGroup.TabIndex = 53;
            // 
            // paintColorTableLayoutPanel
            // 
            this.paintColorTableLayoutPanel.AutoSize = true;
            this.paintColorTableLayoutPanel.ColumnCount = 3;
            this.paintColorTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.paintColorTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.paintColorTableLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.paintColorTableLayoutPanel.Controls.Add( this.barColorKeyframeGadget, 1, 0 );
            this.paintColorTableLayoutPanel.Controls.Add( this.fillColorLabel, 0, 1 );
            this.paintColorTableLayoutPanel.Controls.Add( this.barColorButton, 1, 1 );
            this.paintColorTableLayoutPanel.Controls.Add( this.fillAlphaLabel, 0, 2 );
            this.paintColorTableLayoutPanel.Controls.Add( this.fillAlphaNumericUpDown, 1, 2 );
            this.paintColorTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paintColorTableLayoutPanel.Location = new System.Drawing.Point( 1, 0 );
            this.paintColorTableLayoutPanel.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.paintColorTableLayoutPanel.Name = "paintColorTableLayoutPanel";
            this.paintColorTableLayoutPanel.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 1 );
            this.paintColorTableLayoutPanel.RowCount = 3;
            this.paintColorTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.paintColorTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.paintColorTableLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.paintColorTableLayoutPanel.Size = new System.Drawing.Size( 174, 83 );
            this.paintColorTableLayoutPanel.TabIndex = 37;
            // 
            // barColorKeyframeGadget
            // 
            this.barColorKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.barColorKeyframeGadget.AutoSize = true;
            this.paintColorTableLayoutPanel.SetColumnSpan( this.barColorKeyframeGadget, 2 );
            this.barColorKeyframeGadget.Location = new System.Drawing.Point( 81, 0 );
            this.barColorKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.barColorKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.barColorKeyframeGadget.Name = "barColorKeyframeGadget";
            this.barColorKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.barColorKeyframeGadget.TabIndex = 32;
            // 
            // fillColorLabel
            // 
            this.fillColorLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.fillColorLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.fillColorLabel.Location = new System.Drawing.Point( 1, 33 );
            this.fillColorLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.fillColorLabel.Name = "fillColorLabel";
            this.fillColorLabel.Size = new System.Drawing.Size( 43, 22 );
            this.fillColorLabel.TabIndex = 14;
            this.fillColorLabel.Values.Text = "Color";
            // 
            // barColorButton
            // 
            this.barColorButton.Location = new System.Drawing.Point( 82, 33 );
            this.barColorButton.Margin = new System.Windows.Forms.Padding( 1 );
            this.barColorButton.Name = "barColorButton";
            this.barColorButton.Size = new System.Drawing.Size( 54, 22 );
            this.barColorButton.Splitter = false;
            this.barColorButton.TabIndex = 15;
            this.barColorButton.Values.Image = Properties.Resources.Rectangle16;
            this.barColorButton.Values.Text = " ";
            this.barColorButton.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>( this.BarColorButton_SelectedColorChanged );
            // 
            // fillAlphaLabel
            // 
            this.fillAlphaLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.fillAlphaLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.fillAlphaLabel.Location = new System.Drawing.Point( 1, 57 );
            this.fillAlphaLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.fillAlphaLabel.Name = "fillAlphaLabel";
            this.fillAlphaLabel.Size = new System.Drawing.Size( 79, 24 );
            this.fillAlphaLabel.TabIndex = 16;
            this.fillAlphaLabel.Values.Text = "Opacity (%)";
            // 
            // fillAlphaNumericUpDown
            // 
            this.fillAlphaNumericUpDown.AlwaysActive = false;
            this.fillAlphaNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.fillAlphaNumericUpDown.Location = new System.Drawing.Point( 82, 57 );
            this.fillAlphaNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.fillAlphaNumericUpDown.Name = "fillAlphaNumericUpDown";
            this.fillAlphaNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.fillAlphaNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.fillAlphaNumericUpDown.TabIndex = 17;
            this.fillAlphaNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fillAlphaNumericUpDown.ValueChanged += new System.EventHandler( this.FillAlphaNumericUpDown_ValueChanged );
            this.fillAlphaNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.NumericUpDown_KeyDown );
            // 
            // outlineHeader
            // 
            this.outlineHeader.BackColor = System.Drawing.Color.Empty;
            this.outlineHeader.CollapseControlA = this.outlineGroup;
            this.outlineHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlineHeader.EnvCollapsedKey = new System.Guid( "e558a8f9-620f-4657-aee1-0bf944128b98" );
            this.outlineHeader.Location = new System.Drawing.Point( 1, 967 );
            this.outlineHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.outlineHeader.Name = "outlineHeader";
            this.outlineHeader.ResetButtonVisible = melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.ButtonVisible.Deactivate;
            this.outlineHeader.TabIndex = 54;
            this.outlineHeader.Text = "Outline";
            this.outlineHeader.ResetParameters += new System.EventHandler( this.OutlineHeader_ResetParameters );
            this.outlineHeader.NeutralizeState += new System.EventHandler<melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl.NeutralizeEventArgs>( this.OutlineHeader_NeutralizeState );
            // 
            // outlineGroup
            // 
            this.outlineGroup.Controls.Add( this.outlineTableLayoutPanel2 );
            this.outlineGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlineGroup.Location = new System.Drawing.Point( 1, 1001 );
            this.outlineGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.outlineGroup.Name = "outlineGroup";
            this.outlineGroup.NewBackColor = System.Drawing.Color.Empty;
            this.outlineGroup.TabIndex = 2;
            // 
            // outlineTableLayoutPanel2
            // 
            this.outlineTableLayoutPanel2.AutoSize = true;
            this.outlineTableLayoutPanel2.ColumnCount = 3;
            this.outlineTableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.outlineTableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.outlineTableLayoutPanel2.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.outlineTableLayoutPanel2.Controls.Add( this.outlineThicknessKeyframeGadget, 1, 0 );
            this.outlineTableLayoutPanel2.Controls.Add( this.outlineThicknessLabel, 0, 1 );
            this.outlineTableLayoutPanel2.Controls.Add( this.outlineThicknessNumericUpDown, 1, 1 );
            this.outlineTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlineTableLayoutPanel2.Location = new System.Drawing.Point( 1, 0 );
            this.outlineTableLayoutPanel2.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.outlineTableLayoutPanel2.Name = "outlineTableLayoutPanel2";
            this.outlineTableLayoutPanel2.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 1 );
            this.outlineTableLayoutPanel2.RowCount = 1;
            this.outlineTableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.outlineTableLayoutPanel2.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.outlineTableLayoutPanel2.Size = new System.Drawing.Size( 162, 59 );
            this.outlineTableLayoutPanel2.TabIndex = 41;
            // 
            // outlineThicknessKeyframeGadget
            // 
            this.outlineThicknessKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.outlineThicknessKeyframeGadget.AutoSize = true;
            this.outlineTableLayoutPanel2.SetColumnSpan( this.outlineThicknessKeyframeGadget, 2 );
            this.outlineThicknessKeyframeGadget.Location = new System.Drawing.Point( 69, 0 );
            this.outlineThicknessKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.outlineThicknessKeyframeGadget.MinimumSize = new System.Drawing.Size( 64, 16 );
            this.outlineThicknessKeyframeGadget.Name = "outlineThicknessKeyframeGadget";
            this.outlineThicknessKeyframeGadget.Size = new System.Drawing.Size( 90, 32 );
            this.outlineThicknessKeyframeGadget.TabIndex = 33;
            // 
            // outlineThicknessLabel
            // 
            this.outlineThicknessLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.outlineThicknessLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.outlineThicknessLabel.Location = new System.Drawing.Point( 1, 33 );
            this.outlineThicknessLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.outlineThicknessLabel.Name = "outlineThicknessLabel";
            this.outlineThicknessLabel.Size = new System.Drawing.Size( 67, 24 );
            this.outlineThicknessLabel.TabIndex = 16;
            this.outlineThicknessLabel.Values.Text = "Thickness";
            // 
            // outlineThicknessNumericUpDown
            // 
            this.outlineThicknessNumericUpDown.AlwaysActive = false;
            this.outlineThicknessNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.outlineThicknessNumericUpDown.Location = new System.Drawing.Point( 70, 33 );
            this.outlineThicknessNumericUpDown.Margin = new System.Windows.Forms.Padding( 1 );
            this.outlineThicknessNumericUpDown.Name = "outlineThicknessNumericUpDown";
            this.outlineThicknessNumericUpDown.Size = new System.Drawing.Size( 54, 24 );
            this.outlineThicknessNumericUpDown.StateCommon.Content.Padding = new System.Windows.Forms.Padding( 0 );
            this.outlineThicknessNumericUpDown.TabIndex = 17;
            this.outlineThicknessNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.outlineThicknessNumericUpDown.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            this.outlineThicknessNumericUpDown.ValueChanged += new System.EventHandler( this.OutlineThicknessNumericUpDown_ValueChanged );
            // 
            // symbolHeader
            // 
            this.symbolHeader.BackColor = System.Drawing.Color.Empty;
            this.symbolHeader.CollapseControlA = this.symbolGroup;
            this.symbolHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolHeader.EnvCollapsedKey = new System.Guid( "f234d577-48bb-49b4-b303-75ffe37e254e" );
            this.symbolHeader.Location = new System.Drawing.Point( 1, 1062 );
            this.symbolHeader.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.symbolHeader.Name = "symbolHeader";
            this.symbolHeader.TabIndex = 55;
            this.symbolHeader.Text = "Symbol";
            // 
            // symbolGroup
            // 
            this.symbolGroup.Controls.Add( this.symbolFileNameKeyframeText );
            this.symbolGroup.Controls.Add( this.sysmbolKeyframeOrientation3D );
            this.symbolGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolGroup.Location = new System.Drawing.Point( 1, 1096 );
            this.symbolGroup.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.symbolGroup.Name = "symbolGroup";
            this.symbolGroup.NewBackColor = System.Drawing.Color.Empty;
            this.symbolGroup.TabIndex = 56;
            // 
            // symbolFileNameKeyframeText
            // 
            this.symbolFileNameKeyframeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolFileNameKeyframeText.LabelText = "Filename";
            this.symbolFileNameKeyframeText.Location = new System.Drawing.Point( 1, 0 );
            this.symbolFileNameKeyframeText.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.symbolFileNameKeyframeText.Name = "symbolFileNameKeyframeText";
            this.symbolFileNameKeyframeText.Size = new System.Drawing.Size( 362, 46 );
            this.symbolFileNameKeyframeText.TabIndex = 0;
            this.symbolFileNameKeyframeText.TextType = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeTextControl.TextTypeEnum.FileName;
            // 
            // sysmbolKeyframeOrientation3D
            // 
            this.sysmbolKeyframeOrientation3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysmbolKeyframeOrientation3D.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOrientation3DControl.ElementType.PositionX;
            this.sysmbolKeyframeOrientation3D.Element0_NumericMaximum = 1000;
            this.sysmbolKeyframeOrientation3D.Element0_NumericMinimum = -1000;
            this.sysmbolKeyframeOrientation3D.Element0_SliderLargeChange = 25;
            this.sysmbolKeyframeOrientation3D.Element0_SliderMaximum = 200;
            this.sysmbolKeyframeOrientation3D.Element0_SliderMinimum = -200;
            this.sysmbolKeyframeOrientation3D.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOrientation3DControl.ElementType.PositionY;
            this.sysmbolKeyframeOrientation3D.Element1_NumericMaximum = 1000;
            this.sysmbolKeyframeOrientation3D.Element1_NumericMinimum = -1000;
            this.sysmbolKeyframeOrientation3D.Element1_SliderLargeChange = 25;
            this.sysmbolKeyframeOrientation3D.Element1_SliderMaximum = 200;
            this.sysmbolKeyframeOrientation3D.Element1_SliderMinimum = -200;
            this.sysmbolKeyframeOrientation3D.Element2 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOrientation3DControl.ElementType.Scale;
            this.sysmbolKeyframeOrientation3D.Element2_NumericMaximum = 1000;
            this.sysmbolKeyframeOrientation3D.Element2_NumericMinimum = 1;
            this.sysmbolKeyframeOrientation3D.Element2_SliderLargeChange = 25;
            this.sysmbolKeyframeOrientation3D.Element2_SliderMaximum = 500;
            this.sysmbolKeyframeOrientation3D.Element2_SliderMinimum = 1;
            this.sysmbolKeyframeOrientation3D.Element3 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOrientation3DControl.ElementType.RotationZ;
            this.sysmbolKeyframeOrientation3D.Element3_NumericMaximum = 180;
            this.sysmbolKeyframeOrientation3D.Element3_NumericMinimum = -180;
            this.sysmbolKeyframeOrientation3D.Element3_SliderLargeChange = 45;
            this.sysmbolKeyframeOrientation3D.Element3_SliderMaximum = 180;
            this.sysmbolKeyframeOrientation3D.Element3_SliderMinimum = -180;
            this.sysmbolKeyframeOrientation3D.LabelText = "Location";
            this.sysmbolKeyframeOrientation3D.Location = new System.Drawing.Point( 1, 47 );
            this.sysmbolKeyframeOrientation3D.Margin = new System.Windows.Forms.Padding( 1, 0, 1, 1 );
            this.sysmbolKeyframeOrientation3D.Name = "sysmbolKeyframeOrientation3D";
            this.sysmbolKeyframeOrientation3D.Scale0 = 100F;
            this.sysmbolKeyframeOrientation3D.Scale1 = 100F;
            this.sysmbolKeyframeOrientation3D.Scale2 = 100F;
            this.sysmbolKeyframeOrientation3D.Scale3 = 57.29578F;
            this.sysmbolKeyframeOrientation3D.Size = new System.Drawing.Size( 362, 188 );
            this.sysmbolKeyframeOrientation3D.TabIndex = 1;
            // 
            // outlineTableLayoutPanel1
            // 
            this.outlineTableLayoutPanel1.AutoSize = true;
            this.outlineTableLayoutPanel1.ColumnCount = 3;
            this.outlineTableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.outlineTableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.outlineTableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.outlineTableLayoutPanel1.Controls.Add( this.outlineColorKeyframeGadget, 1, 0 );
            this.outlineTableLayoutPanel1.Controls.Add( this.outlineColorLabel, 0, 1 );
            this.outlineTableLayoutPanel1.Controls.Add( this.outlineColorButton, 1, 1 );
            this.outlineTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outlineTableLayoutPanel1.Location = new System.Drawing.Point( 1, 1 );
            this.outlineTableLayoutPanel1.Margin = new System.Windows.Forms.Padding( 1 );
            this.outlineTableLayoutPanel1.Name = "outlineTableLayoutPanel1";
            this.outlineTableLayoutPanel1.Padding = new System.Windows.Forms.Padding( 0, 0, 0, 1 );
            this.outlineTableLayoutPanel1.RowCount = 2;
            this.outlineTableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.outlineTableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
            this.outlineTableLayoutPanel1.Size = new System.Drawing.Size( 140, 53 );
            this.outlineTableLayoutPanel1.TabIndex = 42;
            // 
            // outlineColorKeyframeGadget
            // 
            this.outlineColorKeyframeGadget.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.outlineColorKeyframeGadget.AutoSize = true;
            this.outlineTableLayoutPanel1.SetColumnSpan( this.outlineColorKeyframeGadget, 2 );
            this.outlineColorKeyframeGadget.Location = new System.Drawing.Point( 41, 0 );
            this.outlineColorKeyframeGadget.Margin = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.outlineColorKeyframeGadget.MinimumSize = new System.Drawing.Size( 96, 32 );
            this.outlineColorKeyframeGadget.Name = "outlineColorKeyframeGadget";
            this.outlineColorKeyframeGadget.Size = new System.Drawing.Size( 96, 32 );
            this.outlineColorKeyframeGadget.TabIndex = 32;
            // 
            // outlineColorLabel
            // 
            this.outlineColorLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.outlineColorLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.outlineColorLabel.Location = new System.Drawing.Point( 1, 33 );
            this.outlineColorLabel.Margin = new System.Windows.Forms.Padding( 1 );
            this.outlineColorLabel.Name = "outlineColorLabel";
            this.outlineColorLabel.Size = new System.Drawing.Size( 39, 22 );
            this.outlineColorLabel.TabIndex = 14;
            this.outlineColorLabel.Values.Text = "Color";
            // 
            // outlineColorButton
            // 
            this.outlineColorButton.Location = new System.Drawing.Point( 42, 33 );
            this.outlineColorButton.Margin = new System.Windows.Forms.Padding( 1 );
            this.outlineColorButton.Name = "outlineColorButton";
            this.outlineColorButton.Size = new System.Drawing.Size( 54, 22 );
            this.outlineColorButton.Splitter = false;
            this.outlineColorButton.TabIndex = 15;
            this.outlineColorButton.Values.Image = Properties.Resources.Rectangle16;
            this.outlineColorButton.Values.Text = " ";
            this.outlineColorButton.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>( this.OutlineColorButton_SelectedColorChanged );
            // 
            // PhantomEffectSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.mainParameterGroup );
            this.Name = "PhantomEffectSettingsControl";
            this.Size = new System.Drawing.Size( 334, 1119 );
            ( (System.ComponentModel.ISupportInitialize)( this.mainParameterGroup ) ).EndInit();
            this.mainParameterGroup.ResumeLayout( false );
            this.mainParameterGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.attributsHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.attributesGroup ) ).EndInit();
            this.attributesGroup.ResumeLayout( false );
            this.attributesGroup.PerformLayout();
            this.visibleTableLayoutPanel.ResumeLayout( false );
            this.visibleTableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.visibleKeyframeGadget ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.effectOpacityKeyframeSlider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pixelateHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pixelateGroup ) ).EndInit();
            this.pixelateGroup.ResumeLayout( false );
            this.pixelateGroup.PerformLayout();
            this.pixelateTableLayoutPanel.ResumeLayout( false );
            this.pixelateTableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.blockSizeKeyframeGadget ) ).EndInit();
            this.blurVidTableLayoutPanel.ResumeLayout( false );
            this.blurVidTableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.vidBlurKeyframeGadget ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.lookupHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.lookupGroup ) ).EndInit();
            this.lookupGroup.ResumeLayout( false );
            this.lookupGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.moduloKeyframeSlider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.durationKeyframeSlider ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.inpaintMethodKeyframeOption ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.inpaintAdjustImageKeyframeOption ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.maskHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.maskGroup ) ).EndInit();
            this.maskGroup.ResumeLayout( false );
            this.maskGroup.PerformLayout();
            this.blurMaskTableLayoutPanel.ResumeLayout( false );
            this.blurMaskTableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.maskBoldKeyframeGadget ) ).EndInit();
            this.maskSoftTableLayoutPanel.ResumeLayout( false );
            this.maskSoftTableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.maskSoftKeyframeGadget ) ).EndInit();
            this.objDepthtableLayoutPanel.ResumeLayout( false );
            this.objDepthtableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.paintHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.paintGroup ) ).EndInit();
            this.paintGroup.ResumeLayout( false );
            this.paintGroup.PerformLayout();
            this.paintColorTableLayoutPanel.ResumeLayout( false );
            this.paintColorTableLayoutPanel.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.barColorKeyframeGadget ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineGroup ) ).EndInit();
            this.outlineGroup.ResumeLayout( false );
            this.outlineGroup.PerformLayout();
            this.outlineTableLayoutPanel2.ResumeLayout( false );
            this.outlineTableLayoutPanel2.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineThicknessKeyframeGadget ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.symbolHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.symbolGroup ) ).EndInit();
            this.symbolGroup.ResumeLayout( false );
            this.symbolGroup.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.symbolFileNameKeyframeText ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.sysmbolKeyframeOrientation3D ) ).EndInit();
            this.outlineTableLayoutPanel1.ResumeLayout( false );
            this.outlineTableLayoutPanel1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.outlineColorKeyframeGadget ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }


        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the visible check box and its gadget. SetHeaderColors tints it with the attributes
        /// colour.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel visibleTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel pixBlockWidthLabel;
        /// <summary>
        /// Source or target of the axis copy in PixelateBlockSizeNumericUpDown_ValueChanged,
        /// depending on which box raised the event.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown hrzPixBlockSizeNumericUpDown;
        
        private ComponentFactory.Krypton.Toolkit.KryptonLabel pixBlockHeightLabel;
        /// <summary>
        /// The designer gives it the same range as the horizontal box, so a linked copy always
        /// fits.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown vrtPixBlockSizeNumericUpDown;
        
        /// <summary>
        /// Filled by UpdateControls, sent by MaskBoldNumericUpDown_ValueChanged. Disabled whenever
        /// a group header or a lock is in the selection.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown maskBoldNumericUpDown;

        private ComponentFactory.Krypton.Toolkit.KryptonLabel hrzPixVidBlurLabel;
        /// <summary>
        /// The two blur boxes share the designer range, so copying one axis to the other under the
        /// link never goes out of range.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown hrzPixVidBlurNumericUpDown;

        private ComponentFactory.Krypton.Toolkit.KryptonLabel vrtPixVidBlurLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown vrtPixVidBlurNumericUpDown;

        private ComponentFactory.Krypton.Toolkit.KryptonLabel fillColorLabel;
        /// <summary>
        /// Its RGB holds the fill colour. Its alpha is only an on or off marker kept by the opacity
        /// handler.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton barColorButton;
        
        private ComponentFactory.Krypton.Toolkit.KryptonLabel fillAlphaLabel;
        /// <summary>
        /// Holds the fill opacity as a percentage. SetBarColor divides it by 100.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown fillAlphaNumericUpDown;

        /// <summary>
        /// When checked, the block size handler copies one axis to the other. It is checked from
        /// PrvInit on.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton pixBlockSizeLinkedCheckButton;
        /// <summary>
        /// The same linking switch for the two blur boxes.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton pixVidBlurSizeLinkedCheckButton;

        /// <summary>
        /// Keyframe gadgets are bound to their service editors in SetupKeyframeGadgets and enabled
        /// alongside their boxes.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl blockSizeKeyframeGadget;
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl maskBoldKeyframeGadget;
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl vidBlurKeyframeGadget;
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl barColorKeyframeGadget;
        /// <summary>
        /// The outer container that docks to fill the control and stacks all section headers and
        /// groups.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl mainParameterGroup;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl outlineGroup;
        private System.Windows.Forms.TableLayoutPanel pixelateTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel blockSizeLabel;
        private System.Windows.Forms.TableLayoutPanel blurVidTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel vidSmothingLabel;
        private System.Windows.Forms.TableLayoutPanel blurMaskTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel maskBoldLabel;
        private System.Windows.Forms.TableLayoutPanel paintColorTableLayoutPanel;
        /// <summary>
        /// Its enabled state decides the visible check box's enabled state in UpdateControls.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl visibleKeyframeGadget;
        /// <summary>
        /// AutoCheck is off, so only VisibleCheckBox_Click and UpdateControls change its state.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox visibleCheckBox;
        private System.Windows.Forms.TableLayoutPanel maskSoftTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel maskSoftLabel;
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl maskSoftKeyframeGadget;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown maskSoftNumericUpDown;
        /// <summary>
        /// Bound to the lookup duration editor. Enabled only with a selection and an inpaint method
        /// that allows it.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl durationKeyframeSlider;
        /// <summary>
        /// Bound to the lookup modulo editor, with the same enable rule as the duration slider.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl moduloKeyframeSlider;
        /// <summary>
        /// Lists the four inpaint methods added in PrvInit. The method read from the service
        /// decides which other lookup settings are enabled.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOptionControl inpaintMethodKeyframeOption;
        private System.Windows.Forms.TableLayoutPanel outlineTableLayoutPanel2;
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl outlineColorKeyframeGadget;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel outlineColorLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton outlineColorButton;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel outlineThicknessLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown outlineThicknessNumericUpDown;
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl outlineThicknessKeyframeGadget;
        /// <summary>
        /// Shows the object depth in centimetres. Enabled only for 3D frame packing and unlocked
        /// selections that are not members only.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown objDepthNumericUpDown;
        private System.Windows.Forms.TableLayoutPanel objDepthtableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel objDepthLabel;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl attributesGroup;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl attributsHeader;
        /// <summary>
        /// Offers deactivation through PixelateHeader_NeutralizeState and runs
        /// SetActivatePixelate(false) on reset.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl pixelateHeader;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl pixelateGroup;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl lookupHeader;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl lookupGroup;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl maskHeader;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl maskGroup;
        /// <summary>
        /// Offers deactivation through PaintHeader_NeutralizeState and runs SetActivatePaint(false)
        /// on reset.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl paintHeader;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl paintGroup;
        /// <summary>
        /// Offers deactivation through OutlineHeader_NeutralizeState and runs
        /// SetActivateOutline(false) on reset.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl outlineHeader;
        private System.Windows.Forms.TableLayoutPanel outlineTableLayoutPanel1;
        /// <summary>
        /// Both mode methods hide this header and its group.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl symbolHeader;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl symbolGroup;
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeTextControl symbolFileNameKeyframeText;
        /// <summary>
        /// Edits the symbol's horizontal and vertical position, scale and rotation through the
        /// symbol location editor.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOrientation3DControl sysmbolKeyframeOrientation3D;
        /// <summary>
        /// Bound to the effect opacity editor and enabled whenever there is a selection. It sits in
        /// the attributes group and is hidden in mosaic mode.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl effectOpacityKeyframeSlider;
        /// <summary>
        /// Offers Keep or Adjust for the exposure setting. It is the only lookup control whose
        /// enable state skips the selection test.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOptionControl inpaintAdjustImageKeyframeOption;
        #endregion
    }
}
