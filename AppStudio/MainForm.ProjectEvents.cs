/*
 * Connects the project manager's lifecycle events (new, load, save, close, and team-project
 * create/export/import) to the media bin, the undo service and the inpainting service, and routes
 * ribbon, context-menu, preset, frame-view and data-service events to form actions. Most view
 * handlers act only once Initialized is set and outside the designer. A shared DisableNotifyCount
 * counter keeps handlers from setting off each other: while it is above zero, the zoom slider,
 * frame-view and parallax handlers do nothing. Team projects are built in two steps:
 * ProjectManager_ActionCreateTeamProject stores a CreateTeamProjectInfo in e.Tag and e.FileName,
 * and ProjectManager_ActionExportTeamProject casts e.Tag back to that type to write the master and
 * slave files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using melveLia.pSystemClr;
using melveLia.UI.Controls.ZoomSlider;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using MediaSingletonComponent = melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent;

namespace AppStudio;

public partial class MainForm : KryptonForm, IAppKeyCodeHandler
{
    /// <summary>
    /// Rebuilds the window title when the project manager's aligible state changes, but only once
    /// the form is initialized, so the title is not touched during construction.
    /// </summary>
    private void ProjectManager_AligibleChanged(object sender, EventArgs e)
    {
        if (Initialized)
        {
            UpdateAppWindowTitle();
        }
    }

    /// <summary>
    /// Narrows each requested flag against the bin content. A flag that arrives false stays false,
    /// and a true flag stays true only if the bin holds at least one clip. For example, with an
    /// empty bin a true SaveProjectAligible becomes false, while a false CloseProjectAligible stays
    /// false whatever the bin holds.
    /// </summary>
    private void ProjectManager_AligibleStatus(object sender, ProjectManagerComponent.AligibleStatusEventArgs e)
    {
        // Computed once and applied to all six flags, so they all agree on the same bin state.
        var flag = mediaBinSource.BinClips.Count > 0;
        if (e.NewProjectAligible)
        {
            e.NewProjectAligible = flag;
        }

        if (e.CloseProjectAligible)
        {
            e.CloseProjectAligible = flag;
        }

        if (e.SaveProjectAligible)
        {
            e.SaveProjectAligible = flag;
        }

        if (e.SaveProjectAsAligible)
        {
            e.SaveProjectAsAligible = flag;
        }

        if (e.CreateTeamProjectAligible)
        {
            e.CreateTeamProjectAligible = flag;
        }

        if (e.ImportTeamProjectAligible)
        {
            e.ImportTeamProjectAligible = flag;
        }
    }

    /// <summary>
    /// Shared final step after a new project is created and after a project is loaded. It forces
    /// target-only splitscreen, returns to the start tab, and tells the inpainting service that the
    /// project exists before asking it to sync. It then refreshes the data service and puts focus
    /// on the time ruler.
    /// </summary>
    private void ProjectManager_AfterNewProject()
    {
        mediaTranscodeService.SplitscreenMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
        ribbon.SelectedTab = startRibbonTab;
        vidInpaintMediaService.OnAfterProjectEstablished(EventArgs.Empty);
        vidInpaintMediaService.SyncTriggerAfterLoadPrj();
        dataService.Refresh();
        timeRuler.Focus();
    }

    /// <summary>
    /// Empties the current project inside a wait cursor: it resets the zoom, data filter and media
    /// cache, bin clips, undo history, trimming (set back to on), display mode and inpainting
    /// items. It then runs the same final step used after a load.
    /// </summary>
    private void ProjectManager_ActionNewProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        using (new WaitCursorSpan())
        {
            ResetTimelineZoom();
            dataService.Clear();
            dataFilterListView.ClearMediaCache();
            mediaBinSource.ClearBin(false);
            medullaUndoService.Clear();
            mediaProperty.Trimming = true;
            ResetDisplayModeIfGuesses();
            vidInpaintMediaService.NeedEditItems.Clear();
            vidInpaintMediaService.VIProjectExt.ClearVidInpaintUnit();
            ProjectManager_AfterNewProject();
        }
    }

    /// <summary>
    /// Turns inpainting notifications off while the project manager runs an inner interactive
    /// action. When the action ends, notifications come back with a full sync, so changes made in
    /// between are picked up in one pass.
    /// </summary>
    private void ProjectManager_InnerInteractiveActionChanged(object sender, EventArgs e)
    {
        if (projectManager.InnerInteractiveAction)
        {
            vidInpaintMediaService.DisableNotifying();
            return;
        }

        vidInpaintMediaService.EnableNotifyingAndSync(SyncAll: true);
    }

    /// <summary>
    /// Loads a project file. If the bin already holds clips, the file is merged into it, and
    /// merging needs FeatureTeamProjectCreateMergeAllowed; without it the load is cancelled. Global
    /// singleton state, media settings, classification items and need-edit items are read from the
    /// file only when the bin was empty, so a merge adds clips but keeps the current project
    /// settings.
    /// </summary>
    private void ProjectManager_ActionLoadProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        // Taken before anything is deserialized, so it reflects the bin as it was before the load
        // and decides merge versus fresh load for the whole method.
        var flag = mediaBinSource.BinClips.Count > 0;
        using (var waitCursorSpan = new WaitCursorSpan())
        {
            if (!FeatureTeamProjectCreateMergeAllowed && flag)
            {
                ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired();
                e.Cancel = true;
                return;
            }

            // Start time for the duration logged after deserialization. The difference is written
            // in seconds with three decimals, for example "1.234 sec".
            var num = Performence.PerformanceTime();
            // The serialization object stays open for every Deserialize call below and is disposed
            // before the final project step runs.
            using (var medullaSerialization =
                   VidInpaintMediaServiceComponent.LoadProjectBinSerialization(e.FileName))
            {
                var importInfo = new ImportMediaClipCollectionInfo
                {
                    SetCaretClip = true,
                    Progress = SuperMedia.OpenMediaProgress
                };
                if (!flag)
                {
                    MediaSingletonComponent.Singleton.Deserialize(medullaSerialization);
                }

                ResetDisplayModeIfGuesses();
                // Bin and inpainting notifications are held off while clips are deserialized. The
                // finally block turns them back on in reverse order and then raises the
                // post-deserialize events, so listeners see the whole loaded set at once, even if
                // loading throws.
                try
                {
                    mediaBinSource.DisableNotify();
                    vidInpaintMediaService.DisableNotifying();
                    mediaBinSource.DeserializeBinClips(medullaSerialization, importInfo);
                    mediaBinSource.AutoChooseCaretClip();
                    vidInpaintMediaService.DeserializeMediaBinClips(medullaSerialization, importInfo, false,
                        SuperMedia.OpenMediaProgress);
                    // Clears undo history so no undo step reaches back into the state before the
                    // load. The file's own history is loaded at the end of the try block.
                    medullaUndoService.Clear();
                    if (!flag)
                    {
                        mediaProperty.DeserializeSettings(medullaSerialization);
                        vidInpaintMediaService.DeserializeClassificationItems(medullaSerialization);
                        vidInpaintMediaService.DeserializeNeedEditItems(medullaSerialization);
                    }

                    var num2 = Performence.PerformanceTime() - num;
                    Medulla.VerboseEvent(
                        $"LoadProject: {num2:0.000} sec  {mediaBinSource.BinClips.Count} Media-Files");
                    vidInpaintMediaService.SyncTriggerAfterLoadPrj();
                    // Ends the wait cursor early so the path-correction dialog below shows the
                    // normal cursor. The enclosing using disposes the same span again when it
                    // exits.
                    waitCursorSpan.Dispose();
                    // The path-correction check runs only for fewer than 200 clips. A project with
                    // 199 clips gets the check, and one with 200 skips it.
                    if (mediaBinSource.BinClips.Count < 200)
                    {
                        FormCorrectMediaPath.ShowDialogIfRequired(mediaBinSource, mediaService);
                    }
                    medullaUndoService.LoadProjectHistory(e.FileName);
                }
                finally
                {
                    vidInpaintMediaService.EnableNotifying();
                    mediaBinSource.EnableNotify();
                    mediaBinSource.RaiseEventsAfterDeserializeClips();
                }
            }
            ProjectManager_AfterNewProject();
        }
    }

    /// <summary>
    /// Saving needs FeatureSaveProjectAllowed; without it the unlicensed dialog appears and the
    /// save is cancelled. Otherwise the project file is written first, then the undo history keyed
    /// by the same file name, then the persistent environment settings.
    /// </summary>
    private void ProjectManager_ActionSaveProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        if (!FeatureSaveProjectAllowed)
        {
            ribbonMediaTranscodeUIGrear.ShowDialogUnlicensed();
            e.Cancel = true;
            return;
        }

        using (new WaitCursorSpan())
        {
            var info = new ExportMediaClipCollectionInfo
            {
                Progress = SuperMedia.OpenMediaProgress
            };
            SaveProjectFile(e.FileName, info);
            medullaUndoService.SaveProjectHistory(e.FileName);
            Medulla.SavePersistentEnvarc();
        }
    }

    /// <summary>
    /// Closing only drops undo history here. The bin and the views are cleared by the new-project
    /// path instead.
    /// </summary>
    private void ProjectManager_ActionCloseProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        medullaUndoService.Clear();
    }

    /// <summary>
    /// Writes the two team-project files from the CreateTeamProjectInfo placed in e.Tag by the
    /// create handler. The master file is saved with null info. The slave file is saved with
    /// trimming off, media export disabled, and the clip overwrites collected during transcoding.
    /// The user's trimming setting is restored afterwards. The team folder is then opened and a
    /// summary of the folder paths is shown.
    /// </summary>
    private void ProjectManager_ActionExportTeamProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        var createTeamProjectInfo = (CreateTeamProjectInfo)e.Tag;
        var trimming = mediaProperty.Trimming;
        using (new WaitCursorSpan())
        {
            // The master is saved before Trimming is changed, so it keeps the user's current
            // trimming setting.
            SaveProjectFile(createTeamProjectInfo.MasterProjectFileName, null);
            mediaProperty.Trimming = false;
            createTeamProjectInfo.ExportMediaEnabled = false;
            createTeamProjectInfo.Progress = SuperMedia.OpenMediaProgress;
            SaveProjectFile(createTeamProjectInfo.SlaveProjectFileName, createTeamProjectInfo);
            mediaProperty.Trimming = trimming;
        }

        // Process.Start on a folder path opens that folder in the shell once both files are
        // written.
        Process.Start(createTeamProjectInfo.TeamProjectPath);
        ribbonMediaTranscodeUIGrear.MessageDialog(
            $"{Localize.Standard_TeamPrjFilesCreated_AE3EB9DDEAAF4F80BEE766BDBD3B4187}\n\n\"{createTeamProjectInfo.TeamProjectPath}\"\n\n\"{TeamMediaTranscoderComponent.MasterFolderPath}\"\n{Localize.Standard_TeamLeaderFiles_81A1BACAB6534D20909314835797540F + "\n(" + Localize.Standard_RequiredForImport_E4D44082D83545229F3EE72E7E3A1BFF + ")"}\n\n\"{TeamMediaTranscoderComponent.SlaveFolderPath}\"\n{Localize.Standard_TeamMemberFiles_F7B39DD12E6646208AC20471FCE28EB6 + "\n(" + Localize.Standard_DistributeToMembers_B918621E5A3E4E1D8EB361AA41434C95 + ")"}",
            MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Merges one or more team-member project files into the open project. One importInfo, with
    /// IgnoreExistClips and IgnoreNewClips set, is shared by every file, and the counts in the
    /// final message are read from it after the loop. The feature check runs only after importInfo
    /// has been built.
    /// </summary>
    private void ProjectManager_ActionImportTeamProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        var importInfo = new ImportMediaClipCollectionInfo
        {
            IgnoreExistClips = true,
            IgnoreNewClips = true
        };
        if (!FeatureTeamProjectCreateMergeAllowed)
        {
            ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired();
            e.Cancel = true;
            return;
        }

        using (new WaitCursorSpan())
        {
            var array = e.FileNames;
            foreach (var filename in array)
            {
                var medullaSerialization = VidInpaintMediaServiceComponent.LoadProjectBinSerialization(filename);
                // Only ClipInfos is cleared before each file. The meta sets read after the loop
                // come from this same importInfo instance for every file.
                importInfo.ClipInfos = null;
                mediaBinSource.DeserializeBinClips(medullaSerialization, importInfo);
                // Gives the bin a caret clip if the merge left it without one, choosing the first
                // bin clip.
                if (mediaBinSource.BinClips.Count > 0 && mediaBinSource.CaretClip == null)
                {
                    mediaBinSource.CaretClip = mediaBinSource.BinClips[0];
                }

                vidInpaintMediaService.DeserializeMediaBinClips(medullaSerialization, importInfo, true,
                    SuperMedia.OpenMediaProgress);
            }

            // Syncs once after all files are merged, not once per file, and then marks the
            // interaction complete.
            vidInpaintMediaService.SyncTriggerAfterLoadPrj();
            e.Complited = true;
        }

        // The three counts report new clip IDs added, new clips ignored, and clips that came back
        // with new layers. They are shown in that order except that the ignored count comes last.
        var count = importInfo.GetMeta_NewClipIDs().Count;
        var count2 = importInfo.GetMeta_IgnoredNewClipIDs().Count;
        var count3 = importInfo.GetMetaGuidSetKeys(VidInpaintParam.Meta_ModifiedClipIDs).Count;
        var meta_Message =
            $"+++ {Localize.Standard_TeamProjectFilesImported_E4B4C7E4F3F1496F91091DD63229343A} +++\n\n{count} {Localize.Standard_NumberClipsAdded_F88E078EE5F74CF9A89A3587018CB32A}\n{count3} {Localize.Standard_NumberClipsHaveNewLayers_DD98E1512FB24261BE6295E0D28DC5A4}\n{count2} {Localize.Standard_NumberClipsIgnored_5CD1F4AE76094FCDA7FDAFE7D012B28B}\n";
        ribbonMediaTranscodeUIGrear.MessageDialog(meta_Message);
    }

    /// <summary>
    /// Collects the team-project settings from a dialog, transcodes every bin clip into the slave
    /// media folder, and prepares e.FileName and e.Tag for the export handler. It cancels on five
    /// paths: unlicensed, dialog cancelled, media export disabled, feature not allowed, or
    /// transcoding returning null.
    /// </summary>
    private void ProjectManager_ActionCreateTeamProject(object sender, ProjectManagerComponent.InteractiveEventArgs e)
    {
        var createTeamProjectInfo = new CreateTeamProjectInfo();
        // ShowDialogIfUnlicensed returns false when the work must stop, so the check is inverted
        // here.
        if (!ribbonMediaTranscodeUIGrear.ShowDialogIfUnlicensed())
        {
            e.Cancel = true;
            return;
        }

        using (var propPageCreateTeamProject = new PropPageCreateTeamProject())
        {
            // Restores the last base folder stored in user data. The empty default leaves the
            // page's own folder in place.
            Medulla.PersistentEnvarcGetString(Envarc_Location.UserData,
                VidInpaintParam.Env_TeamProjectBaseFolder, out var s, "");
            if (!string.IsNullOrEmpty(s))
            {
                propPageCreateTeamProject.ProjectFolder = s;
            }

            propPageCreateTeamProject.VidInpaintMediaService = vidInpaintMediaService;
            propPageCreateTeamProject.MediaTranscodeService = teamMediaTranscoder.MediaTranscodeService;
            using (var formTabProperties = new FormTabProperties())
            {
                formTabProperties.Text = Localize.Button_CreateTeamProject_C473710A77A24B2FAC2F52D213E22A5C;
                formTabProperties.WindowID = new Guid("{FD7F9D68-C724-4e5e-92CD-7D4E93BC4820}");
                formTabProperties.ShowApplyButton = false;
                formTabProperties.ShowUndoButton = false;
                // OK stays disabled until the page reports a change, so the dialog cannot be
                // confirmed without any user input.
                formTabProperties.DisableOkIfNotModified = true;
                formTabProperties.Pages.Add(propPageCreateTeamProject);
                if (formTabProperties.ShowDialog(this) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (!mediaBinSource.ExportMediaEnabled)
                {
                    ribbonMediaTranscodeUIGrear.ShowExportMediaDisabled();
                    e.Cancel = true;
                    return;
                }

                if (!FeatureTeamProjectCreateMergeAllowed)
                {
                    ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired();
                    e.Cancel = true;
                    return;
                }

                // Stores the parent of the chosen project folder as the next base folder. For
                // example, a chosen folder of D:\Work\Team1 stores D:\Work.
                Medulla.PersistentEnvarcSetString(Envarc_Location.UserData,
                    VidInpaintParam.Env_TeamProjectBaseFolder, Path.GetDirectoryName(propPageCreateTeamProject.ProjectFolder));
                // The master and slave directories are created only when a file name is set and
                // the directory is not already there.
                if (!string.IsNullOrEmpty(propPageCreateTeamProject.MasterProjectFileName))
                {
                    var directoryName = Path.GetDirectoryName(propPageCreateTeamProject.MasterProjectFileName);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                }

                if (!string.IsNullOrEmpty(propPageCreateTeamProject.SlaveProjectFileName))
                {
                    var directoryName = Path.GetDirectoryName(propPageCreateTeamProject.SlaveProjectFileName);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                }

                // Transcodes a snapshot array of the bin clips. A null result means transcoding
                // did not finish, and the whole creation is cancelled before any file is written.
                var array = teamMediaTranscoder.PerformVideoTranscoding(mediaBinSource.BinClips.ToArray(),
                    propPageCreateTeamProject.SlaveMediaFolderPath);
                if (array == null)
                {
                    e.Cancel = true;
                    return;
                }

                // Maps each clip's GID to the file name and crypt settings that the slave project
                // should use in place of the clip's own.
                createTeamProjectInfo.ClipOverwrite = new Dictionary<Guid, ExportMediaClipInfo>();
                foreach (var keyValuePair in array)
                {
                    var exportMediaClipInfo = new ExportMediaClipInfo();
                    var key = keyValuePair.Key;
                    var value = keyValuePair.Value;
                    exportMediaClipInfo.FileName = value.FileName;
                    exportMediaClipInfo.CryptType = value.CryptType;
                    exportMediaClipInfo.CryptKey = value.CryptKey;
                    // OutFileName stays empty when transcoding kept the source file name.
                    exportMediaClipInfo.OutFileName = "";
                    // When transcoding produced a different file, only its name is kept and the
                    // source extension is put back. For example, source clip.mov with output
                    // out\clip_t.mp4 gives OutFileName clip_t.mov.
                    if (value.FileName != value.OutputFileName)
                    {
                        var extension = Path.GetExtension(value.FileName);
                        exportMediaClipInfo.OutFileName = Path.GetFileName(value.OutputFileName);
                        exportMediaClipInfo.OutFileName = Path.ChangeExtension(exportMediaClipInfo.OutFileName, extension);
                    }

                    // Dictionary.Add throws ArgumentException if two transcoded entries share a
                    // GID.
                    createTeamProjectInfo.ClipOverwrite.Add(key.GID, exportMediaClipInfo);
                }

                // The export handler reads this info back from e.Tag, and the project manager
                // receives the master file name through e.FileName.
                e.FileName = propPageCreateTeamProject.MasterProjectFileName;
                e.Tag = createTeamProjectInfo;
                createTeamProjectInfo.MasterProjectFileName = propPageCreateTeamProject.MasterProjectFileName;
                createTeamProjectInfo.SlaveProjectFileName = propPageCreateTeamProject.SlaveProjectFileName;
                createTeamProjectInfo.TeamProjectPath = propPageCreateTeamProject.ProjectFolder;
            }
        }
    }

    /// <summary>
    /// Opens a recent document using the ribbon item's Text as the file path. Any exception,
    /// including a failed cast of sender, is only logged, so a bad entry does not crash the form.
    /// </summary>
    private void Document_Click(object sender, EventArgs e)
    {
        try
        {
            Medulla.VerboseEvent(SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3842),
                "Document_Click");
            var kryptonRibbonRecentDoc = (KryptonRibbonRecentDoc)sender;
            var fileName = kryptonRibbonRecentDoc.Text;
            projectManager.InteractiveLoadProjectFile(fileName, true);
        }
        catch (Exception exception)
        {
            Medulla.VerboseException(exception);
        }
    }

    /// <summary>
    /// Like the other menu and ribbon handlers below, it logs a verbose event with a source
    /// location and its own name, then performs one action. The effect-layer context item and the
    /// ribbon add-layer button both call AddEffectLayer.
    /// </summary>
    private void AddEffectLayerContextMenuItem_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3857), "AddEffectLayerContextMenuItem_Click");
        AddEffectLayer();
    }

    private void AddProtectedLayerContextMenuItem_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3863), "AddProtectedLayerContextMenuItem_Click");
        AddProtectionLayer();
    }

    private void AddLayerRibbonGroupButton_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3869), "AddLayerRibbonGroupButton_Click");
        AddEffectLayer();
    }

    private void MoveLayerUpRibbonGroupButton_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3875),
            "MoveLayerUpRibbonGroupButton_Click");
        MoveLayerUp();
    }

    private void MoveLayerDownRibbonGroupButton_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3881),
            "MoveLayerDownRibbonGroupButton_Click");
        MoveLayerDown();
    }

    private void KeyframeModeRibbonGroupCheckBox_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3887),
            "KeyframeModeRibbonGroupCheckBox_Click");
        // Copies the check box state straight into the layer view, with no other update.
        vidInpLayerView.ShowKeyframes = keyframeModeRibbonGroupCheckBox.Checked;
    }

    private void CustomizeLayerContextMenuItem_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3893),
            "CustomizeLayerContextMenuItem_Click");
        PerformAppProperties(AppPropID.Layer);
    }

    private void ShowCompactTimelineRibbonGroupCheckBox_Click(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3899),
            "ShowCompactTimelineRibbonGroupCheckBox_Click");
        // Switches the track layout, refreshes the timeline options, and then brings the layer
        // into view in the changed layout.
        vidInpLayerView.ShowCompactTracks = showCompactTimelineRibbonGroupCheckBox.Checked;
        UpdateTimelineOptions();
        BringLayerInView();
    }

    private void VidInpLayerView_ShowKeyframesEnabledChanged(object sender, EventArgs e)
    {
        // Like the other handlers gated on Initialized and DesignMode, this does nothing while the
        // form is being built or shown in the designer.
        if (Initialized && !base.DesignMode)
        {
            UpdateTimelineOptions();
        }
    }

    private void VidInpLayerView_ShowFxParameterIDChanged(object sender, EventArgs e)
    {
        if (Initialized && !base.DesignMode)
        {
            UpdateKeyframeFxParamIDMenu();
        }
    }

    /// <summary>
    /// Skips the zoom update while DisableNotifyCount is raised. FrameView_DisplayScaleChanged
    /// raises it when it writes the slider, so a scale change from the view does not come back as a
    /// zoom request.
    /// </summary>
    private void ToolStripZoomSlider_ValueChanged(object sender, EventArgs e)
    {
        if (Initialized && !base.DesignMode && DisableNotifyCount == 0)
        {
            UpdateViewZoom();
        }
    }

    /// <summary>
    /// Moves keyboard focus back to the frame view when the pointer leaves the record control.
    /// </summary>
    private void TrackRecordCtrl_ButtonLeaved(object sender, EventArgs e)
    {
        frameView.Focus();
    }

    private void MediaBinSourceTools_EditProperties(object sender,
        MediaBinListViewControl.ItemEventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 3944), "MediaBinSourceTools_EditProperties");
        ShowSourceClipProperties(e.Clips);
    }

    private void MediaSingleton_PropertyChanged(object sender, EventArgs e)
    {
        projectManager.TouchCurrentProject();
    }

    private void PresetService_ApplyPresetData(object sender,
        PresetValueTreeService.PresetDataEventArgs e)
    {
        if (!vidInpaintMediaService.Loaded)
        {
            e.Cancel = true;
            return;
        }

        if (vidInpaintMediaService.LayerLocked)
        {
            e.Cancel = true;
            return;
        }

        if (e.DataType == Medulla.ValueTreeDataType_EffectPreset)
        {
            if (vidInpaintMediaService.SelectedLayerCount == 0)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = !vidInpaintMediaService.ApplyPreset(e.Preset, e.Name);
        }
        else if (e.DataType == VidInpaintParam.ObjectType_Layer ||
                 e.DataType == VidInpaintParam.ObjectType_Layers)
        {
            vidInpaintMediaService.CBPasteLayers(e.Preset, e.DataType);
            BringLayerInView();
        }
        else if (e.DataType == VidInpaintParam.ObjectType_EffectKeyframes)
        {
            vidInpaintMediaService.CBPasteEffectKeyframes(e.Preset, e.DataType);
        }
        else
        {
            e.Cancel = true;
        }
    }

    private void PresetService_UpdatePresetData(object sender,
        PresetValueTreeService.PresetDataEventArgs e)
    {
        if (!vidInpaintMediaService.Loaded)
        {
            e.Cancel = true;
            return;
        }

        if (e.DataType == Medulla.ValueTreeDataType_EffectPreset || e.DataType == Guid.Empty)
        {
            if (vidInpaintMediaService.SelectedLayerCount == 0)
            {
                e.Cancel = true;
                return;
            }

            e.Preset = vidInpaintMediaService.CreatePreset(e.Filter);
            e.DataType = Medulla.ValueTreeDataType_EffectPreset;
        }
        else if (e.DataType == VidInpaintParam.ObjectType_Layer ||
                 e.DataType == VidInpaintParam.ObjectType_Layers)
        {
            e.Cancel = true;
        }
        else if (e.DataType == VidInpaintParam.ObjectType_EffectKeyframes)
        {
            e.Cancel = true;
        }
        else
        {
            e.Cancel = true;
        }
    }

    private void PresetService_AligibleStatus(object sender,
        PresetValueTreeService.AligibleStatusEventArgs e)
    {
        e.ApplyPresetAligible = vidInpaintMediaService.Loaded;
        e.UpdatePresetAligible = false;
        e.AddPresetAligible = false;
        if (vidInpaintMediaService.SelectedLayerCount > 0)
        {
            e.AddPresetAligible = true;
            if (e.DataType == Medulla.ValueTreeDataType_EffectPreset)
            {
                e.UpdatePresetAligible = true;
            }
        }
    }

    /// <summary>
    /// Mirrors the view's display scale onto the zoom slider with the counter raised, so
    /// ToolStripZoomSlider_ValueChanged ignores this write. For example, a scale of 1.5 sets the
    /// slider to 1.5m without calling UpdateViewZoom.
    /// </summary>
    private void FrameView_DisplayScaleChanged(object sender, EventArgs e)
    {
        if (Initialized && !base.DesignMode && DisableNotifyCount == 0)
        {
            DisableNotifyCount++;
            toolStripZoomSlider.Value = (decimal)frameView.DisplayScale;
            DisableNotifyCount--;
        }
    }

    /// <summary>
    /// Dispatches on the changed property's name string. Names not listed are ignored, and both
    /// render-scale properties only refresh the viewer label.
    /// </summary>
    private void FrameView_PropertyChanged(object sender, FrameViewControl.PropertyEventArgs e)
    {
        if (Initialized && !base.DesignMode && DisableNotifyCount == 0)
        {
            if (e.Name == "DisplayType")
            {
                UpdateDisplayType();
                Update3DControlState();
                UpdateZeroParallaxByObjectDepth(false);
            }
            else if (e.Name == "ZeroParallaxDepth")
            {
                // A manual zero-parallax depth unlinks it from object depth before the new value
                // is applied.
                DeactivateZeroParallaxObjectLinking();
                UpdateZeroParallax();
                Update3DControlState();
            }
            else if (e.Name == "ShowSphereOverlayGrid")
            {
                UpdateViewModeControlState();
            }
            else if (e.Name == "MaximumPlaybackRenderScale")
            {
                UpdateViewerLabel();
            }
            else if (e.Name == "MaximumPauseRenderScale")
            {
                UpdateViewerLabel();
            }
        }
    }

    /// <summary>
    /// Recomputes zero parallax from object depth before each displayed frame, unless notifications
    /// are held off.
    /// </summary>
    private void FrameView_PreFrameDisplayFrame(object sender, EventArgs e)
    {
        if (Initialized && !base.DesignMode && DisableNotifyCount == 0)
        {
            UpdateZeroParallaxByObjectDepth(false);
        }
    }

    /// <summary>
    /// Marks the drop as handled so the view does no default import, then passes the file names to
    /// the folder auto-import.
    /// </summary>
    private void FrameView_AddMedia(object sender, FrameViewControl.AddMediaEventArgs e)
    {
        e.Handled = true;
        ribbonMediaTranscodeUIGrear.AutoImportMediaFolder(e.FileNames, false);
    }

    private void HotKeys_FrameTimeChanged(object sender, EventArgs e)
    {
        if (Initialized)
        {
            frameView.RefreshAfterTimeSlide();
        }
    }

    private void JoystickDeviceMediaSpeedInfo_Setup(object sender, EventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 4115), "JoystickDeviceMediaSpeedInfo_Setup");
        PerformAppProperties(AppPropID.Device);
    }

    private void TargetMediaBinTools_EditProperties(object sender,
        MediaBinListViewControl.ItemEventArgs e)
    {
    }

    private void TargetMediaBinTools_OpenFolder(object sender, MediaBinListViewControl.ItemEventArgs e)
    {
        Medulla.VerboseEvent(
            SLOC("D:\\E\\c3\\extern\\SdkVidInpaint\\AppVidInpaintStudio\\MainForm.cs", 4128), "TargetMediaBinTools_OpenFolder");
        ribbonMediaTranscodeUIGrear.ShowExportedMediaWindow();
    }

    /// <summary>
    /// The tool window manager asks the form to build the window that matches the requested ID.
    /// </summary>
    private void ToolWindowManager_CreateToolWindow(object sender,
        MedullaToolWindowManagerComponentClr.CreateToolWindowEventArgs e)
    {
        e.Window = CreateToolWindow(e.WindowID);
    }

    private void ToolWindowManager_Changed(object sender, EventArgs e)
    {
        if (Initialized && !base.DesignMode)
        {
            UpdateToolWindowControlState();
        }
    }

    /// <summary>
    /// Failures while saving the frame are logged instead of shown to the user.
    /// </summary>
    private void SaveYFrameRibbonQATButton_Click(object sender, EventArgs e)
    {
        try
        {
            PerformSaveYFrame();
        }
        catch (Exception exception)
        {
            Medulla.VerboseException(exception);
        }
    }

    /// <summary>
    /// Keeps the data-finder workspace page's checked state equal to dataService.Enabled and
    /// renames the page after the active filter. The counter stays raised for the whole update and
    /// is lowered in finally, even after an exception. The workspace is rewritten only when the two
    /// states differ.
    /// </summary>
    private void DataService_PropertyChanged(object sender, EventArgs e)
    {
        if (Initialized)
        {
            try
            {
                DisableNotifyCount++;
                var element = uiWorkspaceConfig[WorkspaceID_DataFinder];
                if (element.PageChecked != dataService.Enabled)
                {
                    element.PageChecked = dataService.Enabled;
                    element.WriteOptionChecked();
                    element.Update();
                    uiWorkspaceConfig.UpdateWorkspace();
                }

                // Builds the page title, for example "Filtered Faces - " followed by the localized
                // label when filter criteria are set, or "All Faces - " and the label when they
                // are not.
                var text =
                    $"{(dataService.HasFilterCriteria ? "Filtered" : "All")} {dataService.ActiveFilterName} - {Localize.Standard_ObjectViewer_7AEA8BD36C294A299D11331EB8BDBA5A}";
                dataFinderPage.Text = text;
            }
            catch (Exception exception)
            {
                Medulla.VerboseException(exception);
            }
            finally
            {
                DisableNotifyCount--;
            }
        }
    }

    /// <summary>
    /// PrvDispose and the component container are disposed only on an explicit dispose with a
    /// container present. The base form is disposed in every case.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            PrvDispose();
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
