using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.Win32;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidTriService;

namespace VideoTriumviratApp
{
    partial class FormVideoTriumviratApp
    {
        private void InitializeCalibCamProfiles ()
        {
            cameraIntrinsicPresetsBindingSource.DataSource = cameraIntrinsicPresets.Intrinsics;
            cameraIntrinsicPresets.Modified += CameraIntrinsicPresets_Modified;
            cameraIntrinsicPresets.SelectedIndexChanged += CameraIntrinsicPresets_SelectedIndexChanged;
            fisheyeProfileRibbonGroupComboBox.SelectedIndexChanged += fisheyeProfileRibbonGroupComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Both the default and the current denoise profile start as disabled. The combo items must
        /// stay in this order, because UpdateDenoisingProfileState selects them by index.
        /// </summary>
        private void InitializeDenoiseProfiles ()
        {
            denoisingMediaService.SetDefaultProfile(DenoisingParam.Profile_Disabled);
            denoisingMediaService.SetProfile(DenoisingParam.Profile_Disabled);

            denoiseRibbonGroupCheckBox.Visible = false;
            denoiseRibbonGroupComboBox.Items.Add(Localize.ListOption_LevelDisabled_0BE2030BD1D74B01A58A64EC8F67E2F7);
            denoiseRibbonGroupComboBox.Items.Add(Localize.ListOption_LevelLow_7AC8DBCA6E184676A8963086C5AC2336);
            denoiseRibbonGroupComboBox.Items.Add(Localize.ListOption_LevelMedium_A6815F6A9B914542BAA38ABD419DBCEF);
            denoiseRibbonGroupComboBox.Items.Add(Localize.ListOption_LevelStrong_338B662302B348D5A1F6D421BCF2D348);
        }

        /// <summary>
        /// The unlock delay timer ticks once per second. It belongs to components, so it is
        /// disposed together with the form.
        /// </summary>
        private void InitializeUnlock ()
        {
            melveLia.SDK.CameraCalibrationClr.CalibPA.AlwaysLicensed = true;
            mUnlockDelayTimer = new Timer(components);
            mUnlockDelayTimer.Interval = 1000;
            mUnlockDelayTimer.Tick += mUnlockDelayTimer_Tick;
        }

        /// <summary>
        /// Creates the preset folder if needed, then watches only the persistent preset file. Edits
        /// made by another instance or the calibrator reach this window that way. A failure here is
        /// only logged, and the watcher stays disabled.
        /// </summary>
        private void InitializeDefishrProfileFileWatcher ()
        {
            try
            {
                if (!Directory.Exists(cameraIntrinsicPresets.FullPersistentPresetPath))
                {
                    Medulla.VerboseEvent("FormVideoTriumviratApp: create folder: " + cameraIntrinsicPresets.FullPersistentPresetPath);
                    Directory.CreateDirectory(cameraIntrinsicPresets.FullPersistentPresetPath);
                }
                // This is checked again because CreateDirectory may not have produced a usable
                // folder.
                if (Directory.Exists(cameraIntrinsicPresets.FullPersistentPresetPath))
                {
                    defishrProfileFileWatcher.Path = cameraIntrinsicPresets.FullPersistentPresetPath;
                    defishrProfileFileWatcher.Filter = Path.GetFileName(cameraIntrinsicPresets.FullPersistentPresetFileName);
                    defishrProfileFileWatcher.EnableRaisingEvents = true;
                }
            }
            catch (Exception error)
            {
                Medulla.VerboseWriteLine(error.Message);
            }
        }

        /// <summary>
        /// Tries the Resources sub-folder layout first, then the flat layout. A null namespace
        /// makes PerformHelp report a missing help file.
        /// </summary>
        private void InitializeHelp ()
        {
            // set default namespace help-file name
            string helpNS = null;

            if (string.IsNullOrEmpty(helpNS))
                helpNS = GetHelpFile(0);

            if (string.IsNullOrEmpty(helpNS))
                helpNS = GetHelpFile(1);

            helpProvider.HelpNamespace = helpNS;
        }

        private string GetHelpFileViaLoc (string loc, int mode)
        {
            const string helpBareFileName = "ProDrenalin.chm";

            string fullname = Path.GetDirectoryName(melveLia.Calib.Krypton.AboutForm.MainAssembly.Location);
            switch (mode)
            {
                case 0:
                default:
                    // <program folder>\Resources\<loc>\ProDrenalin.chm
                    fullname = Path.Combine(fullname, "Resources");
                    fullname = Path.Combine(fullname, loc);
                    fullname = Path.Combine(fullname, helpBareFileName);
                    break;
                case 1:
                    // <program folder>\<loc>\ProDrenalin.chm
                    fullname = Path.Combine(fullname, loc);
                    fullname = Path.Combine(fullname, helpBareFileName);
                    break;
            }

            bool exists = File.Exists(fullname);
            if (exists)
                return fullname;

            return null;
        }

        /// <summary>
        /// Tries the language lookups in this order: ISO code, then language name, then "en". The
        /// first help file found on disk wins, so English is the last resort for each folder
        /// layout.
        /// </summary>
        private string GetHelpFile (int mode)
        {
            string helpFN = null;

            if (string.IsNullOrEmpty(helpFN))
                helpFN = GetHelpFileViaLoc(melveLia.pSystemClr.Localize.TwoLetterISOName, mode);

            if (string.IsNullOrEmpty(helpFN))
                helpFN = GetHelpFileViaLoc(melveLia.pSystemClr.Localize.TwoLetterLanguageName, mode);

            if (string.IsNullOrEmpty(helpFN))
                helpFN = GetHelpFileViaLoc("en", mode);

            return helpFN;
        }

        /// <summary>
        /// Mirrors service state onto ribbon controls. DisableNotifyCount is raised around the
        /// assignments so the resulting control events can tell they came from code rather than the
        /// user. The finally block keeps the counter balanced even if a property setter throws.
        /// Nothing happens before Initialized, because the services may not be set up yet.
        /// </summary>
        private void UpdateControlEnableState ()
        {
            if (!Initialized)
                return;

            try
            {
                ++DisableNotifyCount;

                bool enableWhileProcessing = vidTriMediaService.ProcessingEnabled;
                bool enableWhileNoLock = true;

                // Denoise
                denoiseRibbonGroupComboBox.Enabled = enableWhileProcessing;

                // Camera
                ribbonCameraSettings.Enabled = enableWhileProcessing;
                stabilizeRibbonGroupCheckBox.Enabled = enableWhileProcessing;
                rollingShutterRibbonGroupCheckBox.Enabled = enableWhileProcessing;
                fisheyeProfileRibbonGroupComboBox.Enabled = enableWhileProcessing;
                editCameraProfileRibbonGroupButton.Enabled = enableWhileProcessing;

                // View-Splitscreen
                viewSourceRibbonGroupButton.Enabled = enableWhileProcessing && enableWhileNoLock;
                viewResultRibbonGroupButton.Enabled = enableWhileProcessing && enableWhileNoLock;
                viewVrtSplitRibbonGroupButton.Enabled = enableWhileProcessing && enableWhileNoLock;
                viewHrzSplitRibbonGroupButton.Enabled = enableWhileProcessing && enableWhileNoLock;
                // The export-view buttons copy the already computed viewer-button state, so both
                // ribbon tabs always agree.
                exportViewResultRibbonGroupButton.Enabled = viewResultRibbonGroupButton.Enabled;
                exportViewHrzSplitRibbonGroupButton.Enabled = viewHrzSplitRibbonGroupButton.Enabled;
                exportViewVrtSplitRibbonGroupButton.Enabled = viewVrtSplitRibbonGroupButton.Enabled;

                // Export
                startExportRibbonGroupButton.Enabled = mediaTranscodeService.StartEnabled;

                // Media
                mediaClearRibbonGroupButton.Enabled = mediaBinSource.BinClips != null && mediaBinSource.BinClips.Count > 0;
            }
            finally
            {
                --DisableNotifyCount;
            }
        }

        /// <summary>
        /// Maps the transcode profile onto combo positions: High is 0, Medium is 1 and Low is 2. Any
        /// other profile shows as position 1.
        /// </summary>
        private void UpdateExportProfileState ()
        {
            if (!Initialized)
                return;

            try
            {
                ++DisableNotifyCount;

                switch (mediaTranscodeService.Profile)
                {
                    case MediaTranscodeProfile.Medium:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 1;
                        break;

                    case MediaTranscodeProfile.High:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 0;
                        break;

                    case MediaTranscodeProfile.Low:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 2;
                        break;

                    default:
                        exportQualityRibbonGroupComboBox.SelectedIndex = 1;
                        break;
                }
            }
            finally
            {
                --DisableNotifyCount;
            }
        }

        /// <summary>
        /// Only the four listed profiles move the combo. Any other profile leaves the previous
        /// selection in place. The on-screen message is refreshed outside the notify guard because
        /// it changes the frame view, not a ribbon control.
        /// </summary>
        private void UpdateDenoisingProfileState ()
        {
            if (!Initialized)
                return;

            try
            {
                ++DisableNotifyCount;

                if (denoisingMediaService.Profile == DenoisingParam.Profile_Disabled)
                    denoiseRibbonGroupComboBox.SelectedIndex = 0;
                else if (denoisingMediaService.Profile == DenoisingParam.Profile_Low)
                    denoiseRibbonGroupComboBox.SelectedIndex = 1;
                else if (denoisingMediaService.Profile == DenoisingParam.Profile_Strong)
                    denoiseRibbonGroupComboBox.SelectedIndex = 2;
                else if (denoisingMediaService.Profile == DenoisingParam.Profile_ColorSoft)
                    denoiseRibbonGroupComboBox.SelectedIndex = 3;
            }
            finally
            {
                --DisableNotifyCount;
            }

            UpdateVideoImprovingOnscreenMessage();
        }

        /// <summary>
        /// Falls back to the user's Documents folder when no target directory is set. The directory
        /// text is shown only in UseDirectory mode and cleared otherwise.
        /// </summary>
        private void UpdateExportState ()
        {
            if (!Initialized)
                return;

            try
            {
                ++DisableNotifyCount;

                // Output Directory
                if (string.IsNullOrEmpty(mediaTranscodeService.TargetDirectoryPath))
                    mediaTranscodeService.TargetDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (mediaTranscodeService.TargetPathMode == MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath)
                    exportDirectoryRibbonGroupComboBox.Text = mediaTranscodeService.TargetDirectoryPath;
                else
                    exportDirectoryRibbonGroupComboBox.Text = "";

                // Output check-buttons
                exportIntoDirRibbonGroupCheckBox.Checked = mediaTranscodeService.TargetPathMode == MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath;
                exportMP4RibbonGroupClusterButton.Checked = mediaTranscodeService.VideoContainerFormat == MediaTranscodeServiceComponent.ContainerFormatType.MP4;
                exportMOVRibbonGroupClusterButton.Checked = mediaTranscodeService.VideoContainerFormat == MediaTranscodeServiceComponent.ContainerFormatType.MOV;

                // transcode info
                if (mediaTranscodeService.TranscodeRequired)
                {
                    // A non-empty ContextName marks the export tab as contextual while files still
                    // need transcoding. The count uses the singular word only below 2, so a count
                    // of 1 reads "(1 file)" and 3 reads "(3 files)".
                    exportRibbonTab.ContextName = "Export";
                    startExportRibbonGroupButton.TextLine2 =
                        string.Format
                        (
                            "({0} {1})",
                            mediaTranscodeService.TranscodeRequiredClipCount,
                            mediaTranscodeService.TranscodeRequiredClipCount < 2 ? Localize.Standard_File_0C425A44CFE648869E04074431CCF19E : Localize.Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89
                        );
                }
                else
                {
                    exportRibbonTab.ContextName = "";
                    startExportRibbonGroupButton.TextLine2 = "";
                }
            }
            finally
            {
                --DisableNotifyCount;
            }
        }

        /// <summary>
        /// Exactly one of the four view buttons is checked when the mode matches a known value, and
        /// none when it does not. This method has no try/finally, so an exception here would leave
        /// DisableNotifyCount raised.
        /// </summary>
        private void UpdateSplitscreenButtonState ()
        {
            if (!Initialized)
                return;

            Guid value = vidTriMediaService.SplitscreenMode;

            ++DisableNotifyCount;

            viewSourceRibbonGroupButton.Checked = (value == MediaParam.MediaSplitscreenValue_OnlySource);
            viewResultRibbonGroupButton.Checked = (value == MediaParam.MediaSplitscreenValue_OnlyTarget);
            viewHrzSplitRibbonGroupButton.Checked = (value == MediaParam.MediaSplitscreenValue_LeftToRightSplit);
            viewVrtSplitRibbonGroupButton.Checked = (value == MediaParam.MediaSplitscreenValue_TopToBottomSplit);

            exportViewResultRibbonGroupButton.Checked = viewResultRibbonGroupButton.Checked;
            exportViewHrzSplitRibbonGroupButton.Checked = viewHrzSplitRibbonGroupButton.Checked;
            exportViewVrtSplitRibbonGroupButton.Checked = viewVrtSplitRibbonGroupButton.Checked;

            --DisableNotifyCount;
        }

        private void UpdateViewerLabel ()
        {
            if (!Initialized)
                return;

            if (mediaService.Media == null)
            {
                // A single space rather than an empty string is used while no media is loaded.
                viewerPage.Text = " "; // empty, no media
                return;
            }

            viewerPage.Text = Path.GetFileName(mediaService.Media.Path);
        }

        private void UpdateAppWindowTitle ()
        {
            if (!Initialized)
                return;

            if (mediaService.Media == null)
            {
                Text = AppTitle;
                return;
            }

            Text = mediaService.Media.Path + " -- " + AppTitle;
        }

        /// <summary>
        /// Rolling-shutter compensation can be toggled only while stabilization is on. Unlike the
        /// other update methods, this one runs even before Initialized.
        /// </summary>
        private void UpdatePerformControlState ()
        {
            ++DisableNotifyCount;
            stabilizeRibbonGroupCheckBox.Checked = vidTriMediaService.StabilizeEnabled;
            rollingShutterRibbonGroupCheckBox.Enabled = vidTriMediaService.StabilizeEnabled;
            rollingShutterRibbonGroupCheckBox.Checked = vidTriMediaService.RollingShutterCompenstationEnabled;
            denoiseRibbonGroupCheckBox.Checked = vidTriMediaService.DenoiseEnabled;
            --DisableNotifyCount;
        }

        /// <summary>
        /// The "needs render" banner is shown only when denoising is active but its result is not
        /// part of the live view. Clearing ExtraOverlay removes the banner when either condition
        /// stops holding.
        /// </summary>
        private void UpdateVideoImprovingOnscreenMessage ()
        {
            if (vidTriMediaService.ViewDenoiseResult || denoisingMediaService.Profile == DenoisingParam.Profile_Disabled)
            {
                frameView.ExtraOverlay = null;
                return;
            }

            string message = Localize.Dialog_VideoImprovingNeedRender_FBFAE3E200944C45B6C07D9C66237743;

            FrameViewControl.Overlay overlay = new FrameViewControl.Overlay(message);
            overlay.BgColor = System.Drawing.Color.DarkGoldenrod;
            overlay.FgColor = System.Drawing.Color.Black;
            overlay.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10.0f);
            overlay.Padding = new Padding(20, 2, 20, 2);

            frameView.ExtraOverlay = overlay;
        }

        /// <summary>
        /// With an empty bin the background image is hidden completely and the welcome text is
        /// shown. RemoveStartupText reverses this at 30% opacity once clips exist. Both read
        /// BinClips.Count directly, so a null bin would throw here.
        /// </summary>
        private void ViewStartupTextIfEmpty ()
        {
            if (mediaBinSource.BinClips.Count == 0)
            {
                frameView.BackgroundImageOpacity = 0.0f;
                frameView.ShowDefaultNoMediaText = true;
                frameView.NoMediaText = Localize.Dialog_Welcome_694E3580CE5F4D9BBA5EA23E599E9887;
            }
        }

        private void RemoveStartupText ()
        {
            if (mediaBinSource.BinClips.Count > 0)
            {
                frameView.BackgroundImageOpacity = 0.3f;
                frameView.ShowDefaultNoMediaText = false;
            }
        }

        private void UpdateVidFormatToolStripStatusLabel ()
        {
            string text = vidTriMediaService.VideoFormatText;
            if (string.IsNullOrEmpty(text))
            {
                videoFormatToolStripStatusLabel.Text = Localize.Status_NoVideoLoaded_8BD35B60657D487D9BDCC8F10FE68332;
                return;
            }

            videoFormatToolStripStatusLabel.Text = Localize.Status_Video_60FC82C9018647CDABE68F0E2D490F1B + ": " + text;
        }

        private void UpdateVideoRateToolStripStatusLabel ()
        {
            string text = vidTriMediaService.VideoRateText;
            videoRateToolStripStatusLabel.Visible = !string.IsNullOrEmpty(text);
            videoRateToolStripStatusLabel.Text = text;
        }

        private void UpdateFieldOrderToolStripStatusLabel ()
        {
            string text = vidTriMediaService.FieldOrderText;
            fieldOrderToolStripStatusLabel.Visible = !string.IsNullOrEmpty(text);
            fieldOrderToolStripStatusLabel.Text = text;
        }

        /// <summary>
        /// The range label depends only on the cut-in text. If that is empty the whole label is
        /// hidden, even when the cut-out or duration text exists.
        /// </summary>
        private void UpdateRangeToolStripStatusLabel ()
        {
            string cutInTime = vidTriMediaService.CutInTimeText;
            string cutOutTime = vidTriMediaService.CutOutTimeText;
            string cutDurTime = vidTriMediaService.CutInOutDurationText;

            if (string.IsNullOrEmpty(cutInTime))
            {
                rangeToolStripStatusLabel.Visible = false;
                return;
            }

            rangeToolStripStatusLabel.Visible = true;
            rangeToolStripStatusLabel.Text = string.Format("{0}: {1} {2} {3} : {4}",
                Localize.Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E,
                cutInTime,
                Localize.Status_RangeTo_4428D15E872441BD98C6464393C761F9,
                cutOutTime,
                cutDurTime);
        }

        private void UpdateMediaDurationToolStripStatusLabel ()
        {
            string text = vidTriMediaService.MediaDurationText;
            durationToolStripStatusLabel.Visible = !string.IsNullOrEmpty(text);
            durationToolStripStatusLabel.Text = text;
        }

        private void UpdateStatusBar ()
        {
            if (!Initialized)
                return;

            UpdateVidFormatToolStripStatusLabel();
            UpdateVideoRateToolStripStatusLabel();
            UpdateFieldOrderToolStripStatusLabel();
            UpdateRangeToolStripStatusLabel();
            UpdateMediaDurationToolStripStatusLabel();
        }

        /// <summary>
        /// Removes the overlay control from the frame view before disposing it and clears the
        /// field. SetOverlayControl relies on the null field to know it must rebuild.
        /// </summary>
        private void CloseFrameViewOverlayControl ()
        {
            if (mFrameViewOverlayControl != null)
            {
                frameView.Controls.Remove(mFrameViewOverlayControl);
                mFrameViewOverlayControl.Dispose();
                mFrameViewOverlayControl = null;
            }
        }

        /// <summary>
        /// The localized string holds the comment and the button caption separated by a newline or
        /// '|'. If either part is missing, the "?!?" placeholder stays visible.
        /// </summary>
        private void OpenFrameViewNoMediaOverlay ()
        {
            string[] foo = Localize.Button_DropMediaOrClick_83B0D10AABEE4F788691103538F0BE36.Split(new char[] { '\n', '|' });

            // The new control is created before the old one is closed, then assigned to the field,
            // so the close does not dispose the new one.
            melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl control = new melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl();
            CloseFrameViewOverlayControl();

            mFrameViewOverlayControl = control;
            control.Dock = DockStyle.Top;
            control.CommentText = "?!?";
            control.ButtonText = "?!?";
            control.ButtonImage = VideoTriumviratApp.Properties.Resources.OpenMedias32;
            if (foo.Length >= 1) control.CommentText = foo[0].Trim();
            if (foo.Length >= 2) control.ButtonText = foo[1].Trim();
            frameView.Controls.Add(mFrameViewOverlayControl);

            mFrameViewOverlayControl.Click += openMediaRibbonGroupButton_Click;
        }

        /// <summary>
        /// Replaces whatever overlay is showing with a bottom-docked analyze prompt. The flag
        /// selects the comment text only: true asks for a first analysis, false asks to re-analyze.
        /// The button text, image and click handler are the same in both cases.
        /// </summary>
        private void OpenFrameViewAnalyzeOverlay (bool firstAnalyszePass)
        {
            melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl control = new melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl();
            CloseFrameViewOverlayControl();

            mFrameViewOverlayControl = control;
            control.Dock = DockStyle.Bottom;
            if (firstAnalyszePass)
                control.CommentText = Localize.Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90;
            else
                control.CommentText = Localize.Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6;
            control.ButtonText = Localize.Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD;
            control.ButtonImage = VideoTriumviratApp.Properties.Resources.StartAnalysis32;
            frameView.Controls.Add(mFrameViewOverlayControl);

            mFrameViewOverlayControl.Click += mediaAnalyzeRibbonGroupButton_Click;
        }

        /// <summary>
        /// Rebuilds the overlay only when the requested type differs or no overlay control exists.
        /// Repeated calls with the same type therefore keep the existing control and its click
        /// subscription instead of stacking new ones. Any type other than the three handled cases
        /// leaves the frame view with no overlay.
        /// </summary>
        private void SetOverlayControl (OverlayControlType type)
        {
            if (OverlayControl != type || mFrameViewOverlayControl == null)
            {
                CloseFrameViewOverlayControl();
                OverlayControl = type;
                switch (OverlayControl)
                {
                    default:
                        break;
                    case OverlayControlType.NoMedia:
                        OpenFrameViewNoMediaOverlay();
                        break;
                    case OverlayControlType.AnalyzeRequiredFirst:
                        OpenFrameViewAnalyzeOverlay(true);
                        break;
                    case OverlayControlType.NeedReAnalyze:
                        OpenFrameViewAnalyzeOverlay(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Order of checks: an empty or null bin always wins with the drop-media prompt. Next comes
        /// a pending analysis that is not already running. Otherwise the overlay is cleared. While
        /// an analysis is running, no analyze prompt is offered.
        /// </summary>
        private void UpdateFrameViewOverlay ()
        {
            if (mediaBinSource.BinClips == null || mediaBinSource.BinClips.Count == 0)
            {
                SetOverlayControl(OverlayControlType.NoMedia);
                return;
            }

            if (vidTriMediaService.AnalysisRequired && !mercalliMediaService.Analyzing)
            {
                // If rendered processing is already enabled, the clip was analyzed before and
                // settings changed, so the prompt asks to re-analyze. Otherwise it asks for the
                // first analysis.
                if (vidTriMediaService.ProcessingRenderEnabled)

                {
                    SetOverlayControl(OverlayControlType.NeedReAnalyze);
                    return;
                }
                else
                {
                    SetOverlayControl(OverlayControlType.AnalyzeRequiredFirst);
                    return;
                }
            }

            SetOverlayControl(OverlayControlType.None);
        }

        void PerformAbout ()
        {
            using (melveLia.Calib.Krypton.AboutForm form = new melveLia.Calib.Krypton.AboutForm())
                form.ShowDialog(this);
        }

        /// <summary>
        /// An id of 0 opens the help file at its start page. Any other id is passed as a topic id.
        /// </summary>
        void PerformHelp (int id)
        {
            if (string.IsNullOrEmpty(helpProvider.HelpNamespace))
            {
                MessageBox.Show("Could not find help-file");
                return;
            }

            if (id == 0)
                Help.ShowHelp(this, helpProvider.HelpNamespace);
            else
                Help.ShowHelp(this, helpProvider.HelpNamespace, HelpNavigator.TopicId, id.ToString());
        }

        /// <summary>
        /// The update timer is held off while the modal analysis dialog runs, and playback is
        /// stopped so the analysis has the media to itself. The finally block restores the timer
        /// count even if the dialog throws.
        /// </summary>
        void PerformAnalyze ()
        {
            try
            {
                ++DisableUpdateTimerCount;
                mediaPlayback.Stop();
                CloseFrameViewOverlayControl();

                using (melveLia.VidTriUI.FormAnalyze form = new melveLia.VidTriUI.FormAnalyze())
                {
                    form.Service = vidTriMediaService;
                    form.ShowDialog(this);
                }
            }
            finally
            {
                --DisableUpdateTimerCount;
            }
        }

        void PerformAnalyzeIfRequired ()
        {
            if (mercalliMediaService.AnalysisRequired)
                PerformAnalyze();
        }

        /// <summary>
        /// The target bin is emptied before the transcode starts, so the exported-media window
        /// afterwards lists only this run's output. If no transcoder is installed, the codec
        /// installer is offered and no export happens.
        /// </summary>
        void PerformExport ()
        {
            string infoCaption = Localize.Title_Information_58C9BE9A8F304891AFA16494DC05C8D8;
            string info2secMessage = Localize.Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC + "\n\n" + Localize.Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF;
            string codecMissingMessage = Localize.Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC;

            mediaPlayback.Stop();
            mediaBinTarget.ClearBin();

            if (MediaSingletonComponent.Singleton == null)
                throw new NullReferenceException("MediaSingletonComponent.Singleton");

            if (!MedullaMedia.HasInstalledMediaTranscoder())
            {
                MessageBox.Show(codecMissingMessage, infoCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MediaSingletonComponent.Singleton.PerformInstallRecommendedCodecs();
                return;
            }

            // The restricted tryout export applies only to the target-only view and only when the
            // license check fails. Any split or source view always exports unrestricted.
            if (vidTriMediaService.SplitscreenMode == MediaParam.MediaSplitscreenValue_OnlyTarget)
                mediaTranscodeService.TryoutMode = !VidTriMediaServiceComponent.CheckLiz();
            else
                mediaTranscodeService.TryoutMode = false;

            if (mediaTranscodeService.TryoutMode)
                MessageBox.Show(info2secMessage, infoCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            mediaTranscodeService.Start();

            PerformExportedMediaForm();
        }

        /// <summary>
        /// Any previous exported-media window is disposed. A new one opens only when the transcode
        /// put clips into the target bin.
        /// </summary>
        void PerformExportedMediaForm ()
        {
            if (mExportedMediaForm != null)
                mExportedMediaForm.Dispose();

            if (mediaBinTarget.BinClips.Count > 0)
            {
                mExportedMediaForm = new melveLia.MedullaClr.MediaClr.Krypton.FormExportedMedia();
                mExportedMediaForm.Text = Localize.Title_OptimizedMedia_84E01E9DF55D4AE48F5BD47823776718;
                mExportedMediaForm.MediaBin = mediaBinTarget;
                mExportedMediaForm.Show(this);
            }
        }

        void PerformEditCameraPresets ()
        {
            using (melveLia.Calib.Krypton.FormEditIntrinsicPreset form = new melveLia.Calib.Krypton.FormEditIntrinsicPreset())
            {
                form.IntrinsicService = cameraIntrinsicService;
                form.IntrinsicPresetService = cameraIntrinsicPresets;
                form.AddButtonVisible = false;
                form.ShowDialog();
            }
        }

        void PerformUnlock ()
        {
            using (melveLia.Calib.Krypton.FormUnlock form = new melveLia.Calib.Krypton.FormUnlock())
            {
                form.PAUtil = calibMediaService;
                form.LoadDefaultConfigFrom();
                form.LoadConfigFrom("unlock.xml");
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The "-nocalibrator" switch anywhere on the command line, in any case, acts as though the
        /// calibrator were not installed. In that case the product page opens instead. The working
        /// directory is set to the calibrator's own folder. Any start failure is shown as a
        /// message.
        /// </summary>
        void PerformCalibrartor ()
        {
            try
            {
                string calibratorPath = GetCalibratorExePath();
                if (Environment.CommandLine.IndexOf("-nocalibrator", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    calibratorPath = "";

                if (string.IsNullOrEmpty(calibratorPath))
                {
                    MessageBox.Show(Localize.Dialog_CalibratorNotInstalled_A9680034679741A59B6BDDAAF3541814, AppTitle);
                    System.Diagnostics.Process.Start("http://www.vendor.example/products/calibrator.html");
                }
                else
                {
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(calibratorPath);
                    psi.WorkingDirectory = Path.GetDirectoryName(calibratorPath);
                    System.Diagnostics.Process.Start(psi);
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }

        }

        /// <summary>
        /// The update button appears when the offered version is newer than the entry assembly, or
        /// when the check demands it always be shown. A null or empty version text skips
        /// everything.
        /// </summary>
        void PerformCheckUpdate ()
        {
            if (updateCheck.Data != null && !string.IsNullOrEmpty(updateCheck.Data.VersionText))
            {
                var cur = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                Medulla.VerboseEvent("Update Check current:" + cur.ToString() + "  new:" + updateCheck.Data.Version.ToString());

                if (updateCheck.Data.Version > cur || updateCheck.Demand == melveLia.MedullaClr.UpdateCheckComponentClr.DemandType.ShowAlways)
                {
                    mUpdateAvailableButtonSpecAny.Text = Localize.Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 + " " + updateCheck.Data.Version.ToString();

                    var newItemQuery = new ToolStripMenuItem(Localize.Button_VersionHistory_158D4807DC464998B876C26C82F2644F);
                    var newItemDownload = new ToolStripMenuItem(Localize.Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07);

                    newItemQuery.Image = VideoTriumviratApp.Properties.Resources.information16;
                    newItemDownload.Image = VideoTriumviratApp.Properties.Resources.Setup16;

                    newItemQuery.Click += UpdateCheck_HistoryItem_Click;
                    newItemDownload.Click += UpdateCheck_SetupItem_Click;

                    // A fresh context menu is built on each call and owned by components.
                    mUpdateAvailableButtonSpecAny.ContextMenuStrip = new ContextMenuStrip(this.components);
                    mUpdateAvailableButtonSpecAny.ContextMenuStrip.ShowCheckMargin = false;
                    mUpdateAvailableButtonSpecAny.ContextMenuStrip.Items.Add(newItemDownload);
                    mUpdateAvailableButtonSpecAny.ContextMenuStrip.Items.Add(newItemQuery);
                    mUpdateAvailableButtonSpecAny.Visible = true;
                }
            }
        }

        /// <summary>
        /// AutoMedia is switched off before assigning the processed target media, so the frame view
        /// keeps this media instead of choosing its own.
        /// </summary>
        void OnMediaExchanged ()
        {
            frameView.AutoMedia = false;
            frameView.Media = vidTriMediaService.ObtainTargetMedia();
            UpdateViewerLabel();
            UpdateAppWindowTitle();
            UpdateStatusBar();
        }

        /// <summary>
        /// Argument 0 is the executable and is skipped. Arguments starting with '-' are switches.
        /// Only paths that exist as files are added, in one batch.
        /// </summary>
        void LoadStartupMedia ()
        {
            List<string> list = new List<string>();

            //
            // check command-line arguments
            // 

            string[] args = Environment.GetCommandLineArgs();
            for (int idx = 1; idx < args.Length; ++idx)
            {
                if (!string.IsNullOrEmpty(args[idx]) && args[idx][0] != '-')
                {
                    if (File.Exists(args[idx]))
                        list.Add(args[idx]);
                }
            }

            if (list.Count > 0)
                mediaBinSource.AddMediaRange(list);
        }

        bool Expire ()
        {
            bool _gb = false;

            return _gb;
        }

        /// <summary>
        /// Returns an empty string rather than null when the calibrator is absent, which is what
        /// PerformCalibrartor tests for.
        /// </summary>
        string GetCalibratorExePath_ProgramFiles ()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"ExampleVendor\DeFishr-1.0\ExampleVendorCalibrator.exe");
            if (File.Exists(path))
                return path;

            return "";
        }


    }

}
