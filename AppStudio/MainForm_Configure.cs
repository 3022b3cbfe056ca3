/*
 * Sets up the main form as the inpainting variant of the application. SetInpaint fixes product
 * identity, hardware requirements, display options and control visibility, and sets Mode to
 * Inpainter. ConfigApp reads the license, turns it into feature flags through SetLicense, and
 * applies them in ApplyConfigApp while window updates are suspended. The Feature properties are
 * computed from those flags and from Mode on every read, so nothing derived from them is correct
 * until SetLicense has run and Mode has been assigned. The remaining initializers build ribbon
 * extras, the keyframe parameter context menu, localizer key mappings and all localized captions
 * and tooltips.
 */
namespace AppStudio
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Windows.Forms;
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr;
    using melveLia.MedullaClr.MediaClr.Krypton;
    using melveLia.MedullaClr.MediaClr.Service;
    using melveLia.MedullaMedia.TranscodeService;
    using melveLia.pApplication;
    using melveLia.VidInpaintServive;
    using melveLia.VidInpaintUI;
    using WizardForm;

    public partial class MainForm : IAppKeyCodeHandler
    {
        /// <summary>
        /// Applies the fixed settings of the inpainting edition: system requirements, render
        /// operator, file identity and extension, registry and product data, display behaviour, and
        /// the hiding of pages and ribbon items this edition does not offer. Assigning Mode here
        /// matters because FeaturePresetViewAllowed, FeatureDataFinderAllowed and FeatureS3DAllowed
        /// all return false unless Mode is Inpainter.
        /// </summary>
        private void SetInpaint()
        {
            // Hardware requirements checked by the transcode UI gear: at least 5000 MB of physical
            // memory and an OpenGL-capable GPU.
            ribbonMediaTranscodeUIGrear.MinimumRequiredPhyMemoryMB = 5000;
            ribbonMediaTranscodeUIGrear.OglGPURequired = true;

            // Frames are rendered through the inpaint render operator identified by this class ID.
            vidInpaintMediaService.RenderOperatorClsid = VidInpaintParam.CLSID_OFTVidInpaintRenderFrameOperator;

            // Identifies project files written by this edition; exported files get the extension
            // assigned on the next line.
            presetValues.FileID = new Guid(@"937B2227-989A-41d0-89A5-EE6ECDA4DDFC");
            mediaTranscodeService.NewFileNameExtension = "Hide";

            ribbonMediaTranscodeUIGrear.InternalAppName = "Hide";
            ribbonMediaTranscodeUIGrear.PublicAppName = "Contoso Hide";

            paV2Service.ProductID = 11;
            paV2Service.ProductName = "erazrSAL";
            paV2Service.ProductVersion1000 = 2000;
            paV2Service.RegistryPath = @"Software\Contoso\Hide\2.0";

            // Lets the tutorial list load its configuration.
            FormTutorialList.LoadConfig = true;

            Mode = ModesEnum.Inpainter;

            // Both the effect settings and the request object are switched into inpaint mode so
            // that they agree with Mode.
            phantomEffectSettings.SetInpaintMode();
            vidImpRequest.SetInpaintMode();

            frameView.MediaDisplayAllowed = true;
            // Only the left-eye image is shown in the frame view.
            frameView.DisplayType = MediaParam.MediaDisplayType_OnlyLeftEye;

            vidInpaintMediaService.DetachedViewRendering = true;
            vidInpaintMediaService.ChessboardBackground = true;

            frameView.RefreshFrameOnTimeRangeChanged = true;
            frameView.ReduceEditFrameSize = false;
            frameView.UseDisplaySizeAtPlaybackEnabled = false;

            vidInpLayerView.ShowKeyframes = true;
            // Slicing is turned off and the sliced state cleared; ApplyConfigApp repeats the clear
            // whenever SliceEnabled is false.
            mediaProperty.SliceEnabled = false;
            mediaProperty.Sliced = false;

            // Hides pages, ribbon items and menu entries that this edition does not use, and
            // disables the data service.
            needEditPage.Visible = false;
            layerViewPage.Visible = false;
            contentRecordLVPage.Visible = false;
            keyframesFxParamIDRibbonGroupButton.Visible = false;
            trackBuilderRibbonGroupButton.Visible = false;
            showCompactTimelineRibbonGroupCheckBox.Visible = false;
            toolEffectKeyframesRibbonGroupButton.Visible = false;
            kryptonRibbonGroupSeparator3.Visible=false;
            createTeamProjectContextMenuItem.Visible = false;
            importTeamProjectContextMenuItem.Visible = false;
            userInterfaceRibbonTab.Visible = false;
            layerListViewWorkspaceCell.Visible = false;
            dataService.Enabled = false;
            trackRecordCtrl.Visible = false;
            playCtrl.ShowPageNavButton = true;
            playCtrl.TimeSliceNavigation = false;
            // Widens the play control by 32 pixels while keeping its height, for example from 400
            // to 432, presumably to fit the page navigation button enabled two lines above.
            playCtrl.Size = new Size(playCtrl.Size.Width + 32, playCtrl.Size.Height);

            // Adds the search-radius overlay to the time ruler; see
            // InstallTimelineSearchRadiusPainter.
            InstallTimelineSearchRadiusPainter();
        }

        /// <summary>
        /// Applies license-dependent configuration. Redrawing is suspended outside the designer so
        /// that the many visibility and enabled changes do not repaint one by one, and is resumed
        /// at the end.
        /// </summary>
        private void ConfigApp()
        {
            if (!Medulla.IsInDesigner)
            {
                Medulla.WindowsControlUpdate.Suspend(this);
            }

            // SetLicense must run before ApplyConfigApp, because the Feature properties read there
            // are computed from the flags it sets.
            SetLicense(FormUnlock.GetLicenseType(applicationService));
            ApplyConfigApp();
            // The workspace is refreshed only after all visibility changes, so it lays out the
            // final set of visible cells.
            uiWorkspaceConfig.UpdateWorkspace();

            if (!Medulla.IsInDesigner)
            {
                // Resume is guarded by the same designer check as Suspend, so the two calls are
                // always paired.
                Medulla.WindowsControlUpdate.Resume(this, true);
            }
        }

        /// <summary>
        /// Enables or shows controls according to the Feature properties and builds the path for
        /// the 64-bit update download.
        /// </summary>
        private void ApplyConfigApp()
        {
            // FeatureInputDeviceAllowed is constantly true, so keys, joystick and MIDI input are
            // enabled for every license.
            AppKeysComponent.Enabled = FeatureInputDeviceAllowed;
            mediaJoystickInputDevice.Enabled = FeatureInputDeviceAllowed;
            mediaMidiInputDevice.Enabled = FeatureInputDeviceAllowed;

            // FeatureAIToolsAllowed is constantly false, so the AI content info and the track
            // builder button stay hidden.
            aiContentInfo.Visible = FeatureAIToolsAllowed;
            trackBuilderRibbonGroupButton.Visible = FeatureAIToolsAllowed;

            // A sliced state is not kept while slicing is disabled.
            if (!mediaProperty.SliceEnabled)
            {
                mediaProperty.Sliced = false;
            }
            // The update path combines the lowercased internal app name with Major and Minor
            // joined without a separator; for internal name "Hide" and version 2.0 these give
            // "hide" and "20".
            Version aVersion = FormAbout.AssemblyVersion;
            string sURLversion = ribbonMediaTranscodeUIGrear.InternalAppName.ToLower();
            string sVersionFolder = $"{aVersion.Major}{aVersion.Minor}";
            updateCheck.Setup64bitPath = $@"https://www.contoso.example/support/{sURLversion}/{sURLversion}-{sVersionFolder}-sal64bit.exe";

        }

        /// <summary>
        /// Stores the license and derives feature flags from it. Demo means the license does not
        /// include Limited; a demo gets all Standard and Extended features that accept demo, but
        /// not those that require HasLimitedFeatures or HasExtendedFeatures alone. Example: with no
        /// Limited level included, demo is true, so HasStandardFeaturesOrDemo and
        /// HasExtendedFeaturesOrDemo are true while saving and exporting stay off. With a license
        /// that includes Limited but not Standard, demo is false and both OrDemo flags are false.
        /// </summary>
        private void SetLicense(LicenseKind lice)
        {
            Medulla.VerboseEvent($"SetLicense( {lice} )");

            CurrentLicense = lice;

            HasLimitedFeatures = CurrentLicense.IsIncluded(LicenseKind.Limited);
            HasStandardFeatures = CurrentLicense.IsIncluded(LicenseKind.Standard);
            HasExtendedFeatures = CurrentLicense.IsIncluded(LicenseKind.Extended);

            bool demo = !HasLimitedFeatures;
            HasStandardFeaturesOrDemo = HasStandardFeatures || demo;
            HasExtendedFeaturesOrDemo = HasExtendedFeatures || demo;
        }

        /// <summary>
        /// Saving projects and exporting video require at least the Limited level, so they are off
        /// in demo.
        /// </summary>
        private bool FeatureSaveProjectAllowed => HasLimitedFeatures;

        private bool FeatureExportVideoAllowed => HasLimitedFeatures;

        /// <summary>
        /// Three features also require Mode to be Inpainter, which SetInpaint sets.
        /// </summary>
        private bool FeaturePresetViewAllowed => Mode == ModesEnum.Inpainter && HasStandardFeaturesOrDemo;

        private bool FeatureInputDeviceAllowed => true;

        private bool FeatureEffectLiftAllowed => HasStandardFeaturesOrDemo;

        private bool FeatureTimelinesAllowed => HasExtendedFeaturesOrDemo;

        private bool FeatureDataFinderAllowed => Mode == ModesEnum.Inpainter && HasExtendedFeaturesOrDemo;

        private bool FeatureLayerViewAllowed => HasExtendedFeaturesOrDemo;

        private bool FeatureToDoViewAllowed => HasExtendedFeaturesOrDemo;

        private bool FeatureAIToolsAllowed => false;

        private bool FeatureUndoProtocolViewAllowed => HasExtendedFeaturesOrDemo;

        /// <summary>
        /// Unlike most feature checks, creating and merging team projects ignores demo and requires
        /// the Extended level.
        /// </summary>
        private bool FeatureTeamProjectCreateMergeAllowed => HasExtendedFeatures;

        private bool FeatureS3DAllowed => Mode == ModesEnum.Inpainter && HasExtendedFeaturesOrDemo;

        /// <summary>
        /// Adds the encoder settings item under a heading in the export settings menu, wires the
        /// project settings button, and gives the chessboard button its generated icon.
        /// </summary>
        private void InitializeRibbonExtraButtons()
        {
            var transcodeDlg = new EncodeSettingsToolStripItem
            {
                TranscodeService = mediaTranscodeService
            };

            transcodeDlg.Control.PixelDepthVisible = true;
            transcodeDlg.Control.QualityVisible = true;
            transcodeDlg.Opening += EncodeSettingsToolStripItem_Opening;
            // ConfigTypeA is skipped in design mode; at run time it is applied again each time the
            // item opens, see EncodeSettingsToolStripItem_Opening.
            if (!DesignMode)
            {
                transcodeDlg.ConfigTypeA();
            }
            var heading1 = Localize.Title_MediaEncoderSettings_192B51090F5C4DA58811D5419E02DF0B;
            exportSettingsContextMenuItems.Items.Add(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuHeading(heading1));
            exportSettingsContextMenuItems.Items.Add(transcodeDlg);

            settingsButtonSpecAppMenu.Text = Localize.Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337;
            settingsButtonSpecAppMenu.Click += SettingsButtonSpecAppMenu_Click;
            chessboardRibbonGroupButton.ImageSmall = MakeChessboardImage16();
        }

        /// <summary>
        /// Restores the source media bin list view under its saved window ID and adds a column
        /// service backed by the inpaint media service.
        /// </summary>
        private void InitializeMediaExtras()
        {
            mediaBinSourceListView.SettingsSaveID = WindowID_SourceMediaBinListView;
            mediaBinSourceListView.ListViewColumnService.Add(new MediaListViewColumnService(vidInpaintMediaService));
        }

        /// <summary>
        /// Reapplies ConfigTypeA on every opening, so the encoder settings show that configuration
        /// each time the menu appears.
        /// </summary>
        private void EncodeSettingsToolStripItem_Opening(object sender, EventArgs e)
        {
            var ctrl = (EncodeSettingsToolStripItem)sender;
            ctrl.ConfigTypeA();
        }

        /// <summary>
        /// Registers key-to-text pairs so the preset tree view, which uses this Localizer, can show
        /// localized names for entries identified by these GUID strings.
        /// </summary>
        private void InitializeLocalizer()
        {
            presetValueTreeView.TextLocalizer = Localizer;

            Localizer.Add("AD78B756-754F-41fe-AAAF-8EDBECBE3ADC", Localize.Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC);
            Localizer.Add("983C3C7E-C43D-4a21-BBA0-7AA98BDB45E8", Localize.Standard_Paint_983C3C7EC43D4A21BBA07AA98BDB45E8);
            Localizer.Add("E9C0EDEC-71BB-48d0-8887-B03113710863", Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863);
            Localizer.Add("CCE78A6C-63F5-4fad-8DF5-BA400FC95720", Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720);
            Localizer.Add("6F858F60-F281-4ee1-888D-E26C6D0B029B", Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B);
            Localizer.Add("A28B6D1E-43E3-4c09-8891-D97DE24F9781", Localize.Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781);
            Localizer.Add("D014C3AC-E75C-4bc5-8952-BEC0D5219174", Localize.Standard_Contour_D45B0BA98D764665B380AC46486F3959);
            Localizer.Add("9A6254A0-814C-45fb-A545-F63AD8BC8A14", Localize.Standard_Symbol_9A6254A0814C45FBA545F63AD8BC8A14);
            Localizer.Add("15209AA9-C0C2-49ea-8EFB-E6FE0565FAD3", Localize.Standard_Arrow_15209AA9C0C249EA8EFBE6FE0565FAD3);
            Localizer.Add("CC5B179F-CDC8-4e60-A01A-BFE578094C24", Localize.Title_Red_CC5B179FCDC84E60A01ABFE578094C24);
            Localizer.Add("352463C2-1168-4f2f-8AE1-1AEACF7702AA", Localize.Title_Green_352463C211684F2F8AE11AEACF7702AA);
            Localizer.Add("24F0C9F0-82B3-4bb7-8D97-37448D0982E0", Localize.Title_Blue_24F0C9F082B34BB78D9737448D0982E0);
            Localizer.Add("9230BE0B-85B1-45b4-891B-9D470E6A3BD5", Localize.Title_Yellow_9230BE0B85B145B4891B9D470E6A3BD5);
            Localizer.Add("40B0D0F9-DFE7-4500-B386-EAA5D8915358", Localize.Title_Cyan_40B0D0F9DFE74500B386EAA5D8915358);
            Localizer.Add("B334F569-8CA3-4d83-9B5E-DEBD71947926", Localize.Title_Magenta_B334F5698CA34D839B5EDEBD71947926);
        }

        /// <summary>
        /// Attaches a painter to the time ruler that draws using data from the inpaint media
        /// service; the ruler calls it among its external painters.
        /// </summary>
        private void InstallTimelineSearchRadiusPainter()
        {
            var painter = new TimelineSearchRadiusPainter
            {
                VidInpaintMediaService = vidInpaintMediaService
            };

            timeRuler.ExternalPainters.Add(painter);
        }

        /// <summary>
        /// Rebuilds the context menu that chooses which effect parameter the layer view shows as
        /// keyframes. The first entry carries the Off label; the others combine effect and
        /// parameter names with a separator.
        /// </summary>
        private void InitializeKeyframeFxParamIDContextMenu()
        {
            var lAll = new[]
            {
                new FxParamIDDsc { ID = Guid.Empty, Name = Localize.Standard_Off_D2B23D634CF1471AA88EC95BEEE522A8 },
                new FxParamIDDsc { ID = VidInpaintParam.Parameter_EffectPixelateBlockSize, Name = Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863 + " ● " + Localize.Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781 },
                new FxParamIDDsc { ID = VidInpaintParam.Parameter_EffectPixelateVidBlurKernel, Name = Localize.Standard_Mosaic_E9C0EDEC71BB48D08887B03113710863 + " ● " + Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720 },
                new FxParamIDDsc { ID = VidInpaintParam.Parameter_BoldSize, Name = Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B + " ● " + Localize.Standard_Bold_A737A4F2B3FD46E3803DE7976A127E47 },
                new FxParamIDDsc { ID = VidInpaintParam.Parameter_SoftConturSize, Name = Localize.Standard_Mask_6F858F60F2814EE1888DE26C6D0B029B + " ● " + Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720 }
            };
            // Clearing first keeps repeated calls from adding duplicate entries.
            keyframeFxParamIDContextMenu.Items.Clear();

            foreach (var dsc in lAll)
            {
                var item = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox
                {
                    Text = dsc.Name,
                    Tag = dsc
                };
                // Each item carries its descriptor in Tag, so one handler serves all items by
                // casting the sender back.
                item.Click += delegate (object sender, EventArgs e)
                {
                    var idsc = (FxParamIDDsc)((ComponentFactory.Krypton.Toolkit.KryptonContextMenuCheckBox)sender).Tag;
                    vidInpLayerView.ShowFxParameterID = idsc.ID;
                    // Showing a parameter turns compact tracks off, and the ribbon checkbox is
                    // unchecked so it matches the view.
                    vidInpLayerView.ShowCompactTracks = false;
                    showCompactTimelineRibbonGroupCheckBox.Checked = false;
                };
                keyframeFxParamIDContextMenu.Items.Add(item);
            }

        }

        /// <summary>
        /// Builds a 16 by 16 icon: a black square with red 8 by 8 squares at the top-left and
        /// bottom-right, forming a two-by-two chessboard. The Graphics object is disposed here, but
        /// the Bitmap is returned for the caller to keep.
        /// </summary>
        private Image MakeChessboardImage16()
        {
            var image = new Bitmap(16, 16, PixelFormat.Format24bppRgb);
            using (Graphics graph = Graphics.FromImage(image))
            {
                graph.FillRectangle(Brushes.Black, 0, 0, 16, 16);
                graph.FillRectangle(Brushes.Red, 0, 0, 8, 8);
                graph.FillRectangle(Brushes.Red, 8, 8, 8, 8);
            }
            return image;
        }

        /// <summary>
        /// Assigns localized captions, tooltips, file dialog filters and parameter display names to
        /// the form's controls and services.
        /// </summary>
        private void SetLocalizedText()
        {
            // Filters use the description|patterns format: opening accepts .phantom and .prj
            // files, while saving writes only .phantom.
            projectManager.ProjectOpenFileDialogFilter = $@"{Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230}|*.phantom;*.prj";
            projectManager.ProjectSaveFileDialogFilter = $@"{Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230}|*.phantom";

            // The tab caption is padded with two spaces on each side.
            startRibbonTab.Text = @"  " + Localize.Ribbon_Start_32A47C07C8954B778F499E331D8CC44B + @"  ";

            mediaRibbonGroup.TextLine1 = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
            viewRibbonGroup.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
            informationPage.Text = Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
            sourceMediaBinPage.Text = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
            targetMediaBinPage.Text = Localize.Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E;

            deleteLayersRibbonGroupButton.TextLine1 = Localize.Button_Delete_5A98CA6B52E24839B53E74944C5EE1C3;
            editRibbonGroup.TextLine1 = Localize.Standard_EditMode_48FC0620A71649D2A18C6CABE01A2122;
            moveLayerUpRibbonGroupButton.TextLine1 = Localize.Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C;
            SetTooltipText(moveLayerUpRibbonGroupButton);
            moveLayerDownRibbonGroupButton.TextLine1 = Localize.Button_MoveDown_824FC97166964660891CA1E713D2B43D;
            SetTooltipText(moveLayerDownRibbonGroupButton);
            selectorEditModeRibbonGroupButton.TextLine1 = Localize.Standard_Selector_2424A93EC7614B379D78C7E9C490CC49;
            SetTooltipText(selectorEditModeRibbonGroupButton);
            polygonEditModeRibbonGroupButton.TextLine1 = Localize.Standard_Polygon_98FA673DCB65497C96613A760AADF595;
            SetTooltipText(polygonEditModeRibbonGroupButton);
            ellipseEditModeRibbonGroupButton.TextLine1 = Localize.Standard_Ellipse_338D8B36E36E4AD7A1499FCCA35294A5;
            SetTooltipText(ellipseEditModeRibbonGroupButton);
            rectangleEditModeRibbonGroupButton.TextLine1 = Localize.Standard_Rectangle_B47AD08B2840427992D4EBA6620F2550;
            SetTooltipText(rectangleEditModeRibbonGroupButton);

            layerRibbonGroup.TextLine1 = Localize.Standard_Layer_D80E980E8C0A48038082F3C35103B5EF;
            addLayerRibbonGroupButton.TextLine1 = Localize.Standard_AddLayer_2907B86ACB8744F7A1E919C777864687;
            addEffectLayerContextMenuItem.Text = Localize.Standard_EffectLayer_67F347C8A8F349D5A090BF8971108276;
            addProtectedLayerContextMenuItem.Text = Localize.Standard_ExcludeLayer_112FFCCC4F2E429D86FAF8D10A2C9B89;
            showOnlySelectedLayerRibbonGroupCheckBox.TextLine1 = Localize.Standard_HideUnselectedLayers_3BF8EEA4C8884107A827CEC2844DA080;
            showLayersAlwaysRibbonGroupCheckBox.TextLine1 = Localize.Standard_ShowAllLayers_4BC58775B218431D8AE655543972B8CE;
            showSolidGadgetsRibbonGroupCheckBox.TextLine1 = Localize.Standard_ShowSolidLayers_CFFFC914A37B4FAAB1E41735209626D2;

            SetTooltipText(deleteLayersRibbonGroupButton, Localize.Standard_DeleteSelectedLayers_58EBA27596FC4FE3841C0B8C33753C7C);

            devicePage.Text = Localize.Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479;
            presetPage.Text = Localize.Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7;
            customizeLayerContextMenuItem.Text = Localize.Standard_Customize_B9022DC6CE2045FFA2FD9DFCA9E997E5 + @" ...";

            protectedLayerRibbonCheckBox.TextLine1 = Localize.Standard_ExcludeVideo_1F6500AEED584B40852C882BAF11F130;
            SetTooltipText(protectedLayerRibbonCheckBox, Localize.ToolTip_ExcludeVideo_19818B4BBCAF407E80E8B11E48374239);
            enabledLayerRibbonCheckBox.TextLine1 = Localize.Standard_Enabled_E4A058F1FDB744C88F1490F7445E300E;
            SetTooltipText(enabledLayerRibbonCheckBox, Localize.ToolTip_EffectOnOff_4117F65534D1429F92FC96033CA67AD7);
            lockedLayerRibbonCheckBox.TextLine1 = Localize.Standard_Locked_5BFB20A34892439394B116B335D739C3;
            SetTooltipText(lockedLayerRibbonCheckBox, Localize.ToolTip_Locked_322577BBCAB0453B96D2725DC65684DA);
            keyframeModeRibbonGroupCheckBox.TextLine1 = Localize.Standard_Keyframes_AA4CB5212F7843B78471472A44C0A9CB;
            SetTooltipText(keyframeModeRibbonGroupCheckBox, Localize.ToolTip_ViewKeyframes_EE894BF7E03242DA957906A37E8415A8);
            settingsPage.Text = Localize.Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC;

            // These TextLine1 values replace the ones assigned to the same two checkboxes earlier
            // in this method, so they are the captions that stay.
            showOnlySelectedLayerRibbonGroupCheckBox.TextLine1 = Localize.Button_ShowOnlySelectedObjects_DC2A0B975B954DDC8217C131CCC19ED5;
            SetTooltipText(showOnlySelectedLayerRibbonGroupCheckBox, Localize.ToolTip_ShowOnlySelectedObjects_DDF32F2B7E934731BFBDF4D412116E9B + "\n" + Localize.ToolTip_ConditionInnerObjRange_0B913913A49047A694F7BF07623859D1);
            showLayersAlwaysRibbonGroupCheckBox.TextLine1 = Localize.Button_ShowAllObjects_A8D508016C984919B765B82B67EB4D3E;
            SetTooltipText(showLayersAlwaysRibbonGroupCheckBox, Localize.ToolTip_ShowAllObjects_F9333315801A4FC6AA447E85A6E29BAD + "\n" + Localize.ToolTip_ConditionInnerObjRange_0B913913A49047A694F7BF07623859D1);

            showSolidGadgetsRibbonGroupCheckBox.TextLine1 = Localize.Checkbox_SolidObjects_2A74E50C9D0B4135A86DC7C53D71F332;
            SetTooltipText(showSolidGadgetsRibbonGroupCheckBox, Localize.ToolTip_SolidObjects_4BA258939D9649CCA6690CFF70AAA098);
            resultViewModeRibbonGroupButton.TextLine1 = Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
            SetTooltipText(resultViewModeRibbonGroupButton, Localize.ToolTip_ViewResult_2173F80FD749421DAB0163D1BB8EB949 + "\n" + Localize.ToolTip_HideFrameByLeaving_680E5B755F584DA99DADDD5F7D17E0BD);
            sourceViewModeRibbonGroupButton.TextLine1 = Localize.Button_ViewSource_91738D2011B74C6EA696F722140DA153;
            SetTooltipText(sourceViewModeRibbonGroupButton, Localize.ToolTip_ViewSource_B0831DB07B404C2A8EB2A0080AD97A26 + "\n" + Localize.ToolTip_HideFrameByLeaving_680E5B755F584DA99DADDD5F7D17E0BD);
            intelliViewModeRibbonGroupButton.TextLine1 = Localize.Button_ViewMixture_B6A1315BEA2F4B3DBD0C5108723D3E32;
            SetTooltipText(intelliViewModeRibbonGroupButton, Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 + "\n" + Localize.ToolTip_ShownEditFrame_3C50A4566BB4446D99179C7E822DD028);

            ribbon.RibbonAppButton.AppButtonText = Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230;
            layerInOutButton.CustomMarkInToolTipText = Localize.ToolTip_SetLayerIn_DA569041C1744F3E8E1A6399D93B8F41;
            layerInOutButton.CustomMarkOutToolTipText = Localize.ToolTip_SetLayerOut_F363E7BF20B74EC692C4F9FE501E7C5A;

            // Gives two effect parameters localized display names in the inpaint media service.
            vidInpaintMediaService.ParamDisplayName.Add(VidInpaintParam.Parameter_EffectPixelateBlockSize, Localize.Standard_BlockSize_A28B6D1E43E34C098891D97DE24F9781);
            vidInpaintMediaService.ParamDisplayName.Add(VidInpaintParam.Parameter_SoftConturSize, Localize.Standard_Smoothing_CCE78A6C63F54FAD8DF5BA400FC95720);

            toolEffectKeyframesRibbonGroupButton.TextLine1 = Localize.Standard_EffectLift_3AA3281C89324A5AAE9B0AE0C6F5AC4A;

            timeSlicesPage.Text = Localize.Standard_Timelines_4C6B93B411C24BAA99BEE3D085E4C55F;
            zeroParallaxRibbonGroupLabel.TextLine1 = Localize.Standard_ZeroDepthAt_D95DB70DD62245BABD0FDD87A84BCAB4 + ":"; 
            // The appended spaces and period are part of the caption text.
            zeroParallaxLinkRibbonGroupCheckBox.TextLine1 = Localize.Standard_LinkedEditObject_D33E581D0AEB4F409C035FFCE23E39D8 + "          .";
            SetTooltipText(applyZeroParallaxDepthRibbonGroupButton, Localize.ToolTip_ApplyDepthKeepSize_4815833479BD430BBE22B5505E4DE339);
            rightEyeDisplayTypeContextMenuRadioButton.Text = Localize.Standard_RightEye_574D5F8A95AF4B959229AE839FABD0CF;
            leftEyeDisplayTypeContextMenuRadioButton.Text = Localize.Standard_LeftEye_7D38E6B0780A4AB988CBEF325629FF57;
            normalDisplayTypeContextMenuRadioButton.Text = Localize.Standard_Raw_B7D1115FE42640D6A65D98FD318E8B3E;
            anaglyphDisplayTypeContextMenuRadioButton.Text = Localize.Standard_Anaglyph_6FA220A3A0A64E1D849BB2B12CA80238;
            SetTooltipText(displayTypeRibbonGroupButton, Localize.ToolTip_DisplayModes_8DEFB24B7B5C4377A646E54D8081C68B);
            showGridRibbonGroupCheckBox.TextLine1 = Localize.Standard_ShowGrid_7C04B1FE35C747B5822A0DBE05C26D99;
            timlineRibbonGroup.TextLine1 = Localize.Standard_Timeline_3C586613EB7B4B3B91084C4C57907621;
            showCompactTimelineRibbonGroupCheckBox.TextLine1 = Localize.Standard_Compacted_CCB6D83CB3234177A0B9C14FB7839721;
            chessboardRibbonGroupButton.TextLine1 = Localize.Button_ShowInpaintIssues_89FB85230EF34BF38BC0EDF88C617738;
            SetTooltipText(chessboardRibbonGroupButton,Localize.ToolTip_ShowInpaintIssues_752097A139EB4498B6B88FBF0B50E05B);
            SetTooltipText(saveYFrameRibbonQATButton, "Save Y-Frame");
            layerViewPage.Text = Localize.Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57;
            contentRecordLVPage.Text = Localize.Standard_Events_13A1824644194B48920E278070BF8F48;

            trackBuilderRibbonGroupButton.TextLine1 = Localize.Button_TimelineFromAI_FF466A3DADD246CEA394115483191A56;
            // F4 triggers the track builder, although ApplyConfigApp hides its button.
            trackBuilderRibbonGroupButton.ShortcutKeys = Keys.F4;
            SetTooltipText(trackBuilderRibbonGroupButton, Localize.Title_TimelineByAI_C28D099EF5B34FEFBCF576194D973557);
            groupLayerRibbonGroupButton.TextLine1 = Localize.Standard_AddGroup_D62F0F046D77418581216878768D3A77;
            UngroupLayerRibbonGroupButton.TextLine1 = Localize.Standard_Ungroup_A061990F64EB4891B455366A27BE4077;
            userInterfaceRibbonTab.Text = Localize.Standard_UserInterface_AC97429A97BE4BF88B3AC19883D98B51;
            dataFinderPage.Text = Localize.Standard_ObjectViewer_7AEA8BD36C294A299D11331EB8BDBA5A;
            needEditPage.Text = Localize.Standard_ToDoMarkers_FA6C5721F31E43698527C8A8F1DD89CE;
            imageMediaBinPage.Text = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
            undoProtocolPage.Text = Localize.Standard_UndoProtocol_16E9B2856224400E84A586E26DF8241F;
        }
    }
}
