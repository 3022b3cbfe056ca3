/*
 * Event handlers of the main form that connect ribbon controls, views and media services. Load
 * restores settings and builds the initial control state, and the closing handlers save settings
 * and shut the services down. Most click handlers set one property on the frame view, the edit
 * mask or the inpaint media service, then refresh the matching ribbon state. Two shared counters
 * guard against reentry: the update timer only works while DisableUpdateTimerCount is zero, and
 * value-change handlers ignore events while DisableNotifyCount is nonzero. Overlay redraws are
 * deferred by setting Need_UpdateFrameViewOverlay, which the timer tick consumes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Client;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.UI.Controls;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using static melveLia.VidInpaintUI.PaintFrameViewShapesComponent;

namespace AppStudio
{
  public partial class MainForm : KryptonForm, IAppKeyCodeHandler
  { 
    /// <summary>
    /// Holding Shift at startup gives a reduced start that skips loading settings, the workspace,
    /// presets and the recent project name. Control updates are suspended for the whole setup and
    /// resumed at the end, so the many state updates below don't repaint one by one.
    /// </summary>
    private void FormProfApp_Load (object sender, EventArgs e)
    {
      if (!Medulla.IsInDesigner)
        Medulla.WindowsControlUpdate.Suspend(this);

      // ModifierKeys is read once, so both Shift-gated blocks below make the same choice.
      bool shiftKeyPressed = ((ModifierKeys & Keys.Shift) != 0);

      Medulla.VerboseEvent(SLOC(), "App_Load " + (shiftKeyPressed ? "Reduced-Startup" : ""));

      if (!DesignMode)
        MediaUndoText.SetupLocalizedText (medullaUndoService);

      // Settings load in a fixed order: media service, frame view, form settings, then the
      // workspace layout.
      if ((!DesignMode) && (!shiftKeyPressed))
      {
        vidInpaintMediaService.LoadSettings();
        frameView.LoadSettings();
        LoadSettings();
        LoadWorkspace();
      }

      // These run in design mode and in a reduced start too, so the labels, title and ruler always
      // show a consistent state.
      UpdateViewerLabel();
      UpdateAppWindowTitle();
      UpdateRulerLayout();
      mainSettingsWorkspaceCell2.Visible = true;

      // Runtime-only setup. The ribbon extras and context menus are built before the Update* calls
      // that set their checked and enabled state.
      if ((!DesignMode) && (!Medulla.IsInDesigner))
      {
        toolWindowManager.MainForm = this;

        InitializeRibbonExtraButtons();
        InitializeKeyframeFxParamIDContextMenu();
        InitializeMediaExtras();
        UpdateEditModeControlState();
        UpdateViewModeControlState();
        UpdateLayerControlState();
        UpdateLayerEditControls();
        UpdateToolWindowControlState();
        UpdateTimelineSnappingState();
        UpdateDisplayType();
        UpdateZeroParallax();
        Update3DControlState();
        UpdateTimelineOptions();
        UpdateKeyframeFxParamIDMenu();
        UpdateZeroParallaxByObjectDepth (false);
        presetService.AutoMasterPresetFileName();

        phantomEffectSettings.Setup();
        projectManager.LoadSettings();

        // Array.IndexOf returns -1 when the argument is absent, so the mask view button appears
        // only when an argument equals "-viewmask" exactly.
        var commandLine = Environment.GetCommandLineArgs();
        if (Array.IndexOf (commandLine, "-viewmask") >= 0)
          maskViewModeRibbonGroupButton.Visible = true;
        saveYFrameRibbonQATButton.Visible = ribbonMediaTranscodeUIGrear.HB;

        ribbon.SelectedTab = startRibbonTab;

        // Like the settings, presets and the recent project name load only on a normal start.
        if (!shiftKeyPressed)
        {
          PerformLoadPresets();
          projectManager.LoadRecentName();
        }

        // The timer starts only after initialization, so deferred overlay updates can't run
        // against half-built controls.
        updateTimer.Start();

        // Registers this form as the Ctrl-key handler through IAppKeyCodeHandler, then auto-starts
        // the joystick and MIDI input devices.
        appKeys.RegisterCtrlKeyHandler(this);
        mediaJoystickInputDevice.AutoStart();
        mediaMidiInputDevice.AutoStart();
      }

      if (!Medulla.IsInDesigner)
      {
        // Updates resume only after every control state is set, and focus then goes to the time
        // ruler.
        Medulla.WindowsControlUpdate.Resume(this, true);
        timeRuler.Focus();
      }
    }

    /// <summary>
    /// Both counters are raised for the whole close, so the timer tick and value-change handlers
    /// stay idle while saving. The finally block lowers them again even on an exception or a
    /// cancelled close.
    /// </summary>
    private void FormProfApp_FormClosing (object sender, FormClosingEventArgs e)
    {
      try
      {
        DisableUpdateTimerCount++;
        DisableNotifyCount++;

        // A failure while saving settings is only logged, so the user is still asked about saving
        // the project.
        try
        {
          vidInpaintMediaService.SaveSettings();
          frameView.SaveSettings();
          SaveSettings();
          SaveWorkspace();
        }
        catch (Exception exception)
        {
          Medulla.DebugException (exception);
        }
        // Passes true when Windows is shutting down. A false return cancels the close and keeps
        // the form open.
        if (!projectManager.InteractiveSaveProjectOnExit ((e.CloseReason == CloseReason.WindowsShutDown)))
        {
          Medulla.VerboseEvent(SLOC(), "FormClosing aborted");
          e.Cancel = true;
        }

        // Services are closed only when the close goes ahead, in order: data service, current
        // project, media service.
        if (!e.Cancel)
        {
          dataService.Close();
          projectManager.CloseProject();
          mediaService.Close();
        }
      }
      catch (Exception exception)
      {
        Medulla.DebugException (exception);
      }
      finally
      {
        DisableUpdateTimerCount--;
        DisableNotifyCount--;
      }
    }

    /// <summary>
    /// The counters are raised here with no matching decrement, so the timer and notifications stay
    /// suppressed during the final shutdown.
    /// </summary>
    private void MainForm_FormClosed (object sender, FormClosedEventArgs e)
    {
      DisableUpdateTimerCount++;
      DisableNotifyCount++;

      try
      {
        mediaService.Close();

        // Preset values are saved automatically only when AutoSaveChangedValues is set.
        if (presetService.AutoSaveChangedValues)
          presetService.AutoSave();

        vidInpaintMediaService.Close();
      }
      catch (Exception exception)
      {
        Medulla.DebugException (exception);
      }
    }

    /// <summary>
    /// When the app loses activation, the list view's media cache is cleared and GC.Collect forces
    /// a collection so that memory can be reclaimed.
    /// </summary>
    private void FormProfApp_Deactivate (object sender, EventArgs e)
    {
      if (!Medulla.IsInDesigner)
      {
        dataFilterListView.ClearMediaCache();
        GC.Collect();
      }
    }

    /// <summary>
    /// Restyles each newly active workspace cell: hidden close and context buttons, auto-hidden
    /// dock tabs, single-line tabs and a 40x10 minimum tab size. NewCell is null when no cell
    /// becomes active, and then nothing is changed.
    /// </summary>
    private void KryptonWorkspace_ActiveCellChanged (object sender, ActiveCellChangedEventArgs e)
    {
      if (e.NewCell != null)
      {
        e.NewCell.Button.CloseButtonDisplay = ButtonDisplay.Hide;
        e.NewCell.Button.ContextButtonDisplay = ButtonDisplay.Hide;
        e.NewCell.Bar.TabStyle = TabStyle.DockAutoHidden;
        e.NewCell.Bar.TabBorderStyle = TabBorderStyle.SlantOutsizeFar;
        e.NewCell.Bar.BarMultiline = BarMultiline.Exactline;
        e.NewCell.Bar.ItemMinimumSize = new Size (40, 10);
      }
    }

    /// <summary>
    /// Work is done only when the counter is zero, and the counter is raised around the body so the
    /// tick can't re-enter. The flag is cleared before the update, so a request made during the
    /// update is kept for the next tick.
    /// </summary>
    private void UpdateTimer_Tick (object sender, EventArgs e)
    {
      if (DisableUpdateTimerCount == 0)
      {
        DisableUpdateTimerCount++;

        if (Need_UpdateFrameViewOverlay)
        {
          Need_UpdateFrameViewOverlay = false;
          UpdateFrameViewOverlay();
        }

        DisableUpdateTimerCount--;
      }
    }

    /// <summary>
    /// The IN and OUT buttons set the cut-in or cut-out of the selected layers to the current media
    /// time.
    /// </summary>
    private void WorkInOutButton_ClickIN (object sender, EventArgs e)
    {
      vidInpaintMediaService.SetSelectedLayersCutInFromCurrentTime();
    }

    private void WorkInOutButton_ClickOUT (object sender, EventArgs e)
    {
      vidInpaintMediaService.SetSelectedLayersCutOutFromCurrentTime();
    }

    /// <summary>
    /// Focus is passed on to the layer view, so keyboard input goes there rather than to the
    /// buttons.
    /// </summary>
    private void InOutButton_ForwardFocus (object sender, EventArgs e)
    {
      vidInpLayerView.Focus();
    }

    /// <summary>
    /// When scene detection starts, the settings cell switches to the source media bin page.
    /// </summary>
    private void RibbonMediaTranscodeUIGrear_SceneDetectionStarted (object sender, EventArgs e)
    {
      mainSettingsWorkspaceCell2.SelectedPage = sourceMediaBinPage;
    }

    private void RibbonMediaTranscodeUIGrear_RefreshCanvasVideo (object sender, EventArgs e)
    {
      if (Initialized)
        frameView.RefreshAfterTimeSlide();
    }

    /// <summary>
    /// Marks the export as needing an extended licence as soon as one selected clip reports the
    /// spherical camera type, and stops at the first match. Clips without a camera type are
    /// skipped. If no clip matches, the event args are left unchanged.
    /// </summary>
    private void RibbonMediaTranscodeUIGrear_ExportRequiresExtendedLiz (object sender, RibbonMediaTranscodeUIGrearComponent.ExportRequiresExtendedLizEventArgs e)
    {
      foreach (var clip in mediaBinSource.SelectedClips)
      {
        if (clip.TryGetCameraType (out Guid cameraType) && (cameraType == MediaParam.CameraType_Spherical))
        {
          e.InfoText = Localize.Standard_RequireLicenseForSphericalVideo_08B1ABB742254DC0844E73794D902861;
          e.Required = true;
          break;
        }
      }
    }

    /// <summary>
    /// A licence change reruns ConfigApp, which reapplies the feature configuration.
    /// </summary>
    private void RibbonMediaTranscodeUIGrear_LicenseChanged (object sender, EventArgs e)
    {
      ConfigApp();
    }


    /// <summary>
    /// The recent-documents list is rebuilt each time the menu opens and is cleared first so
    /// entries don't pile up. Every entry sends its click to Document_Click.
    /// </summary>
    private void Ribbon_AppButtonMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (Initialized)
      {
        Medulla.VerboseEvent(SLOC(), "Ribbon_AppButtonMenuOpening");
        ribbon.RibbonAppButton.AppButtonRecentDocs.Clear();
        foreach (string name in projectManager.RecentNames)
        {
          var btn = new KryptonRibbonRecentDoc() { Text = name };
          btn.Click += Document_Click;
          ribbon.RibbonAppButton.AppButtonRecentDocs.Add (btn);
        }
      }
    }

    private void FrameViewFormButtonSpecNavigator_Click (object sender, EventArgs e)
    {
      // Passes true when the button spec currently shows the ArrowUp style.
      ShowToolWindowFrameView (frameViewFormButtonSpecNavigator.Type == PaletteButtonSpecStyle.ArrowUp);
    }

    /// <summary>
    /// Only logs the double-click.
    /// </summary>
    private void MediaBinSourceListView_DoubleClick (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "MediaBinSourceListView_DoubleClick");
    }

    private void DeleteLayersRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "DeleteLayersRibbonGroupButton_Click");
      DeleteSelectedLayers();
    }

    private void SettingsButtonSpecAppMenu_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "SettingsButtonSpecAppMenu_Click");
      PerformAppProperties (AppPropID.Default);
    }

    
    /// <summary>
    /// The feature check comes first: when it isn't allowed, a dialog is shown and the method
    /// returns before logging. Otherwise the tool window's visibility follows the button's Checked
    /// state.
    /// </summary>
    private void ToolEffectKeyframesRibbonGroupButton_Click (object sender, EventArgs e)
    {
      if (!FeatureEffectLiftAllowed)
      {
        ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired();
        return;
      }
      Medulla.VerboseEvent(SLOC(), "ToolEffectKeyframesRibbonGroupButton_Click");
      ShowToolWindowEffectKeyframes (toolEffectKeyframesRibbonGroupButton.Checked);
    }

    /// <summary>
    /// The control holds a percentage: a value of 50 sets a depth of 0.5. Because of the
    /// DisableNotifyCount check, code that sets the control doesn't write its value back.
    /// </summary>
    private void ZeroParallaxRibbonGroupNumericUpDown_ValueChanged (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
        frameView.ZeroParallaxDepth = (float)zeroParallaxRibbonGroupNumericUpDown.Value * 0.01f;
    }

    private void ZeroParallaxLinkRibbonGroupCheckBox_CheckedChanged (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
        UpdateZeroParallaxByObjectDepth (true);
    }

    /// <summary>
    /// Guid.Empty selects the normal display type.
    /// </summary>
    private void NormalDisplayTypeContextMenuRadioButton_Click (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
        frameView.DisplayType = Guid.Empty;
    }

    /// <summary>
    /// Anaglyph and depth-mix also switch on zero-parallax object linking, while the single-eye
    /// modes don't.
    /// </summary>
    private void AnaglyphDisplayTypeContextMenuRadioButton_Click (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
      {
        Medulla.VerboseEvent(SLOC(), "Select Anaglyph");
        frameView.DisplayType = MediaParam.MediaDisplayType_AnaglpyhRC;
        ActivateZeroParallaxObjectLinking();
      }
    }

    private void DepthMixDisplayTypeContextMenuRadioButton_Click (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
      {
        Medulla.VerboseEvent(SLOC(), "Select DepthMix");
        frameView.DisplayType = MediaParam.MediaDisplayType_AnaglpyhContrast;
        ActivateZeroParallaxObjectLinking();
      }
    }

    private void LeftEyeDisplayTypeContextMenuRadioButton_Click (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
      {
        Medulla.VerboseEvent(SLOC(), "Select Left-Eye");
        frameView.DisplayType = MediaParam.MediaDisplayType_OnlyLeftEye;
      }
    }

    private void RightEyeDisplayTypeContextMenuRadioButton_Click (object sender, EventArgs e)
    {
      if (Initialized && (DisableNotifyCount == 0))
      {
        Medulla.VerboseEvent(SLOC(), "Select Right-Eye");
        frameView.DisplayType = MediaParam.MediaDisplayType_OnlyRightEye;
      }
    }

    /// <summary>
    /// DisableNotifyCount is raised so control updates caused by setting the object depth are
    /// ignored by the value-change handlers. Exceptions are logged, and the finally block restores
    /// the counter.
    /// </summary>
    private void ApplyZeroParallaxDepthRibbonGroupButton_Click (object sender, EventArgs e)
    {
      try
      {
        DisableNotifyCount++;
        Medulla.VerboseEvent(SLOC(), "ApplyZeroParallaxDepthRibbonGroupButton_Click");
        // Applies the frame view's current zero-parallax depth to the objects, then turns on
        // linking.
        vidInpaintMediaService.SetObjectDepth (frameView.ZeroParallaxDepth, true);
        ActivateZeroParallaxObjectLinking();
      }
      catch (Exception exception)
      {
        Medulla.VerboseException (exception);
      }
      finally
      {
        DisableNotifyCount--;
      }
    }


    private void GroupLayerRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "GroupLayerRibbonGroupButton_Click");
      GroupLayers();
    }

    private void UngroupLayerRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "UngroupLayerRibbonGroupButton_Click");
      UngroupLayers();
    }

    /// <summary>
    /// Each edit-mode handler sets EditMode on the mask editor, then refreshes the edit-mode ribbon
    /// buttons.
    /// </summary>
    private void SelectorEditModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "SelectorEditModeRibbonGroupButton_Click");
      vidInpEditMask.EditMode = EditModeType.Gadget;
      UpdateEditModeControlState();
    }

    private void PolygonEditModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "PolygonEditModeRibbonGroupButton_Click");
      vidInpEditMask.EditMode = EditModeType.DrawPolygonShape;
      UpdateEditModeControlState();
    }

    private void EllipseEditModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "EllipseEditModeRibbonGroupButton_Click");
      vidInpEditMask.EditMode = EditModeType.DrawEllipseShape;
      UpdateEditModeControlState();
    }

    private void RectangleEditModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "RectangleEditModeRibbonGroupButton_Click");
      vidInpEditMask.EditMode = EditModeType.DrawRectangleShape;
      UpdateEditModeControlState();
    }

    /// <summary>
    /// Toggles object detection instead of setting a fixed edit mode.
    /// </summary>
    private void FaceDetectionEditModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      ToggleObjectDetectionMode();
    }

    private void TrackBuilderRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "TrackBuilderRibbonGroupButton_Click");
      OpenDialogTrackBuilder();
    }

    /// <summary>
    /// Each view-mode handler sets the service's DisplayMode, then refreshes the view-mode buttons.
    /// </summary>
    private void ResultViewModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "ResultViewModeRibbonGroupButton_Click");
      vidInpaintMediaService.DisplayMode = VidInpaintParam.MediaSplitscreenValue_RenderUneditedLayers;
      UpdateViewModeControlState();
    }

    private void SourceViewModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "SourceViewModeRibbonGroupButton_Click");
      vidInpaintMediaService.DisplayMode = MediaParam.MediaSplitscreenValue_OnlySource;
      UpdateViewModeControlState();
    }

    private void IntelliViewModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "IntelliViewModeRibbonGroupButton_Click");
      vidInpaintMediaService.DisplayMode = MediaParam.MediaSplitscreenValue_OnlyTarget;
      UpdateViewModeControlState();
    }

    private void MaskViewModeRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "MaskViewModeRibbonGroupButton_Click");
      vidInpaintMediaService.DisplayMode = VidInpaintParam.MediaSplitscreenValue_OnlyMask;
      UpdateViewModeControlState();
    }

    /// <summary>
    /// Each checkbox handler copies its Checked value into one display property of the mask editor,
    /// frame view or service, then refreshes the view-mode controls.
    /// </summary>
    private void ShowLayersAlwaysRibbonGroupCheckBox_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "ShowLayersAlwaysRibbonGroupCheckBox_Click");
      vidInpEditMask.AlwaysShowGadget = showLayersAlwaysRibbonGroupCheckBox.Checked;
      UpdateViewModeControlState();
    }

    private void ShowOnlySelectedLayerRibbonGroupCheckBox_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "ShowOnlySelectedLayerRibbonGroupCheckBox_Click");
      vidInpEditMask.OnlySelectedLayerVisible = showOnlySelectedLayerRibbonGroupCheckBox.Checked;
      UpdateViewModeControlState();
    }

    private void ShowSolidGadgetsRibbonGroupCheckBox_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "ShowSolidGadgetsRibbonGroupCheckBox_Click");
      vidInpEditMask.ShowSolidGadget = showSolidGadgetsRibbonGroupCheckBox.Checked;
      UpdateViewModeControlState();
    }

    private void ShowGridRibbonGroupCheckBox_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "ShowGridRibbonGroupCheckBox_Click");
      frameView.ShowSphereOverlayGrid = showGridRibbonGroupCheckBox.Checked;
      UpdateViewModeControlState();
    }

    private void ChessboardRibbonGroupButton_Click (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "ChessboardRibbonGroupButton_Click");
      vidInpaintMediaService.ChessboardBackground = chessboardRibbonGroupButton.Checked;
      UpdateViewModeControlState();
    }

    /// <summary>
    /// The export feature is checked first, then S3D support, but only for clips that have a video
    /// stream. Either failure shows a dialog and cancels. Otherwise fake source media is required
    /// and the service builds the transcoder from the event args.
    /// </summary>
    private void MediaTranscodeService_CreateClipTranscoder (object sender, MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs e)
    {
      if (!FeatureExportVideoAllowed)
      {
        ribbonMediaTranscodeUIGrear.ShowDialogUnlicensed();
        e.Cancel = true;
        return;
      }
      if ((e.SourceClip.HasVideoStream) && e.SourceClip.VideoStreamInf.IsS3D && (!FeatureS3DAllowed))
      {
        ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired("Requires: S3D - Spherical Video");
        e.Cancel = true;
        return;
      }
      _ = e.TryoutMode;
      e.Config.FakeSourceMediaRequired = true;
      e.Transcoder = vidInpaintMediaService.CreateMediaClipTranscoder (e);
    }

    /// <summary>
    /// After a clip has been exported, its export identity is updated and an export content record
    /// is added.
    /// </summary>
    private void MediaTranscodeService_FinishedClipTranscoder (object sender, MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs e)
    {
      vidInpaintMediaService.UpdateExportIdentity (e.SourceClip);
      vidInpaintMediaService.AddContentRecord (e.SourceClip, VidInpaintParam.VidInpaintEvt_Export);
    }

    /// <summary>
    /// Begin and end transcoding must stay paired: the counter raised here keeps the timer's
    /// overlay updates off for the whole transcode. The overlay control is closed when transcoding
    /// starts.
    /// </summary>
    private void MediaTranscodeService_BeginTranscoding (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "mediaTranscodeService_BeginTranscoding");
      DisableUpdateTimerCount++;
      CloseFrameViewOverlayControl();
    }

    private void MediaTranscodeService_EndTranscoding (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "mediaTranscodeService_EndTranscoding");
      DisableUpdateTimerCount--;
    }

    /// <summary>
    /// Starting playback closes the overlay. Stopping redraws it at once rather than waiting for
    /// the timer.
    /// </summary>
    private void MediaProperty_PlayingChanged (object sender, EventArgs e)
    {
      if (Initialized)
      {
        if (mediaProperty.Playing)
          CloseFrameViewOverlayControl();
        else
          UpdateFrameViewOverlay();

        UpdateViewerLabel();
      }
    }

    /// <summary>
    /// Range changes mark the current project as touched. The Disposing check stops this during
    /// teardown.
    /// </summary>
    private void MediaProperty_MediaRangeChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode && !Disposing)
        projectManager.TouchCurrentProject();
    }

    private void MediaProperty_MediaTimeChanged (object sender, EventArgs e)
    {
      CloseUseTip();
    }

    /// <summary>
    /// Changes to the bin clips only set the flag, and the next timer tick redraws the overlay.
    /// </summary>
    private void MediaBinSource_BinClipsChanged(object sender, EventArgs e)
    {
      if (Initialized && !DesignMode && !Disposing)
        Need_UpdateFrameViewOverlay = true;
    }

    private void MediaBinSource_TouchCountChanged(object sender, EventArgs e)
    {
      if (Initialized && !DesignMode && !Disposing)
          projectManager.TouchCurrentProject();
    }

    private void VidInpaintMediaService_RedrawRequired (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        frameView.Refresh();
    }

    /// <summary>
    /// Rebuilds the frame view's media from the service's target media and the current media ID,
    /// then repaints and refreshes the edit-mode and 3D controls.
    /// </summary>
    private void VidInpaintMediaService_MediaChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
      {
        UpdateViewerLabel();
        frameView.SetMedia(vidInpaintMediaService.CreateTargetMedia(), mediaService.MediaID);
        frameView.Invalidate();
        UpdateEditModeControlState();
        Update3DControlState();
      }
    }

    /// <summary>
    /// Waiting true creates a WaitCursorSpan held in WaitCursor, and false disposes it. The
    /// null-conditional covers the case where no cursor was ever created. This handler isn't gated
    /// by Initialized.
    /// </summary>
    private void VidInpaintMediaService_WaitingChanged (object sender, EventArgs e)
    {
      if (vidInpaintMediaService.Waiting)
        WaitCursor = new WaitCursorSpan();
      else
        WaitCursor?.Dispose();
    }

    private void VidInpaintMediaService_DisplayModeChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
      {
        UpdateViewModeControlState();
        frameView.Invalidate();
      }
    }

    private void VidInpaintMediaService_BackgroundViewTypeChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
      {
        UpdateViewModeControlState();
        frameView.Invalidate();
      }
    }

    /// <summary>
    /// Renderable changes refresh the view-mode controls and defer the overlay redraw to the timer.
    /// </summary>
    private void VidInpaintMediaService_RenderableChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
      {
        UpdateViewModeControlState();
        Need_UpdateFrameViewOverlay = true;
      }
    }

    private void VidInpaintMediaService_LayerModified (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        UpdateLayerControlState();
    }

    private void VidInpaintMediaService_AbortTapedEdit (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        AbortTapedEdit();
    }

    private void VidInpaintMediaService_EnsureVisibleSelectedLayer (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        BringLayerInView();
    }

    /// <summary>
    /// A new layer, or tracking being switched on, uses the _NoSync variant of zero-parallax
    /// linking.
    /// </summary>
    private void VidInpaintMediaService_LayerAdded (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        ActivateZeroParallaxObjectLinking_NoSync();
    }

    private void VidInpaintMediaService_TrackingStateChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode && vidInpaintMediaService.TrackingActivated)
        ActivateZeroParallaxObjectLinking_NoSync();
    }

    /// <summary>
    /// Shows the localized track-limit message as an error dialog, with no initialization check.
    /// </summary>
    private void VidInpaintMediaService_TrackCountExceeded (object sender, EventArgs e)
    {
      var message = Localize.Standard_MaximumLicenseTracksReached_1F325F34079349EDB55083380772C700;
      ribbonMediaTranscodeUIGrear.MessageDialog (message, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }


    /// <summary>
    /// The play control shows its alternative play button while orientation recording is running.
    /// </summary>
    private void VidInpaintMediaService_OrientationRecordingChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
      {
        bool orientationsCalculationIsRunning = vidInpaintMediaService.IsOrientationRecording;
            playCtrl.AlternativePlayButton = orientationsCalculationIsRunning;
      }
    }

    private void VidInpEditMask_EditModeChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        UpdateEditModeControlState();
    }

    private void VidInpEditMask_ConfigChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
        UpdateViewModeControlState();
    }

    /// <summary>
    /// Starting a taped edit opens the tracking navigation tip, and ending it closes the tip.
    /// </summary>
    private void VidInpEditMask_TapedChanged (object sender, EventArgs e)
    {
      if (Initialized && !DesignMode)
      {
        if (vidInpEditMask.Taped)
          OpenUseTip (UseTipID.TrackingNavigation);
        else
          CloseUseTip();
      }
    }

    /// <summary>
    /// The layer view fills the ruler's e.Times collection with its snap times.
    /// </summary>
    private void TimeRuler_ImportSnapTimes (object sender, TimeRulerControl.SnapTimesEventArgs e)
    {
      vidInpLayerView.ExportSnapTimes (e.Times);
    }

    private void TimelineRulerService_SnappingChanged (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "TimelineRulerService_SnappingChanged");
      UpdateTimelineSnappingState();
    }

    private void TimelineDeleteKeyframesToEnd (object sender, EventArgs e)
    {
      Medulla.VerboseEvent(SLOC(), "TimelineDeleteKeyframesToEnd");
      RemoveKeyframesToEndAndNotLockedObjects();
    }

    /// <summary>
    /// The window title is updated whenever the project's modified flag changes.
    /// </summary>
    private void ProjectManager_CurrentProjectModifiedChanged (object sender, EventArgs e)
    {
      if (Initialized)
        UpdateAppWindowTitle();
    }    
  }
}
