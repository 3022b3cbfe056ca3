/*
 * Collects the main form's command-side helpers: saving a project file, keeping ribbon buttons in
 * step with the edit mask and the inpaint media service, layer commands, workspace panel
 * registration, persisting view settings, keyboard shortcut dispatch, usage tips and tooltip
 * texts. Most UI-sync helpers only read state from vidInpEditMask, vidInpaintMediaService or
 * frameView and copy it into ribbon controls, so they have to be called again after that state
 * changes. Where the form sets a checkbox itself, it raises DisableNotifyCount first and lowers it
 * afterwards, so programmatic changes can be told apart from user clicks. Layer commands log their
 * call, run inside try/catch, and pass any exception to Medulla.VerboseException without
 * rethrowing it. Keyboard input arrives through OnKeyCode, which picks a handler from the pressed
 * super-group key.
 */
using System;
using System.Drawing;
using System.IO;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.Util;

using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using Localize = melveLia.MedullaClr.Medulla.Msgstr;
using sLocalize = melveLia.pSystemClr.Msgstr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.RenderJob.Service;
using melveLia.MedullaClr.MediaClr.HardwareIO.Service;
using RGMediaEvents = melveLia.MedullaClr.MediaClr.Service.MediaEventsService.RGLizEvents;
using RGMediaSettings = melveLia.MedullaClr.MediaClr.Service.UserSettingsService.RGLizSettings;

namespace AppStudio
{
	public partial class MainForm : KryptonForm, IAppKeyCodeHandler
	{
		#region Additional - Project-File
		/// <summary>
		/// Writes the whole project into one binary stream, section after section (singleton state,
		/// bin clips, media settings, inpaint clips, classification items, need-edit items), so
		/// this sequence defines the file layout. CommitFinished closes the stream before SaveFile
		/// writes it to disk. The elapsed time is logged afterwards.
		/// </summary>
		private void SaveProjectFile(string fileName, ExportMediaClipCollectionInfo info)
		{
			double time = melveLia.pSystemClr.Performence.PerformanceTime();
			using (MedullaSerialization writer = MedullaSerialization.CreateBinaryWriter())
			{
				MediaSingletonComponent.Singleton.Serialize(writer);
				mediaBinSource.SerializeBinClips(writer, info);
				mediaProperty.SerializeSettings(writer);
				vidInpaintMediaService.SerializeMediaBinClips(writer, SuperMedia.OpenMediaProgress);

				vidInpaintMediaService.SerializeClassificationItems(writer);
				vidInpaintMediaService.SerializeNeedEditItems(writer);
				writer.CommitFinished();
				writer.SaveFile(fileName);
			}
			// The difference of the two PerformanceTime readings is logged as seconds with three
			// decimals, e.g. 1.23456 prints as "1.235".
			double diff = melveLia.pSystemClr.Performence.PerformanceTime() - time;
			Medulla.VerboseEvent(string.Format("SaveProject: {0:0.000} sec  {1} Media-Files", diff, mediaBinSource.BinClips.Count));
		}
		#endregion

		#region Additional - Modes

		/// <summary>
		/// Makes the four edit-mode buttons behave like a radio group: each is checked only when
		/// EditMode equals its own type, so at most one is checked. All of them, plus the track
		/// builder, stay disabled until the media service reports Loaded.
		/// </summary>
		private void UpdateEditModeControlState()
		{
			selectorEditModeRibbonGroupButton.Checked = (vidInpEditMask.EditMode == PaintFrameViewShapesComponent.EditModeType.Gadget);
			rectangleEditModeRibbonGroupButton.Checked = (vidInpEditMask.EditMode == PaintFrameViewShapesComponent.EditModeType.DrawRectangleShape);
			polygonEditModeRibbonGroupButton.Checked = (vidInpEditMask.EditMode == PaintFrameViewShapesComponent.EditModeType.DrawPolygonShape);
			ellipseEditModeRibbonGroupButton.Checked = (vidInpEditMask.EditMode == PaintFrameViewShapesComponent.EditModeType.DrawEllipseShape);
			selectorEditModeRibbonGroupButton.Enabled = vidInpaintMediaService.Loaded;
			rectangleEditModeRibbonGroupButton.Enabled = vidInpaintMediaService.Loaded;
			polygonEditModeRibbonGroupButton.Enabled = vidInpaintMediaService.Loaded;
			ellipseEditModeRibbonGroupButton.Enabled = vidInpaintMediaService.Loaded;
			trackBuilderRibbonGroupButton.Enabled = vidInpaintMediaService.Loaded;
		}
		#endregion

		#region Additional - View
		private void ActivateZeroParallaxObjectLinking()
		{
			zeroParallaxLinkRibbonGroupCheckBox.Checked = true;
		}
		/// <summary>
		/// Same as ActivateZeroParallaxObjectLinking, but with DisableNotifyCount raised while the
		/// checkbox changes, so the change counts as programmatic.
		/// </summary>
		private void ActivateZeroParallaxObjectLinking_NoSync()
		{
			DisableNotifyCount++;
			zeroParallaxLinkRibbonGroupCheckBox.Checked = true;
			DisableNotifyCount--;
		}

		private void DeactivateZeroParallaxObjectLinking()
		{
			zeroParallaxLinkRibbonGroupCheckBox.Checked = false;
		}

		/// <summary>
		/// Mirrors the service's DisplayMode onto four view buttons, of which at most one can
		/// match. The show-layers-always option is only enabled while the mask says it is possible.
		/// The frame view gets a 3-pixel border only while the source-only view is checked, which
		/// is why that line must run after the Checked assignments.
		/// </summary>
		private void UpdateViewModeControlState()
		{
			intelliViewModeRibbonGroupButton.Checked = (vidInpaintMediaService.DisplayMode == MediaParam.MediaSplitscreenValue_OnlyTarget);
			sourceViewModeRibbonGroupButton.Checked = (vidInpaintMediaService.DisplayMode == MediaParam.MediaSplitscreenValue_OnlySource);
			resultViewModeRibbonGroupButton.Checked = (vidInpaintMediaService.DisplayMode == VidInpaintParam.MediaSplitscreenValue_RenderUneditedLayers);
			maskViewModeRibbonGroupButton.Checked = (vidInpaintMediaService.DisplayMode == VidInpaintParam.MediaSplitscreenValue_OnlyMask);
			chessboardRibbonGroupButton.Checked = vidInpaintMediaService.ChessboardBackground;
			showLayersAlwaysRibbonGroupCheckBox.Checked = vidInpEditMask.AlwaysShowGadget;
			showSolidGadgetsRibbonGroupCheckBox.Checked = vidInpEditMask.ShowSolidGadget;
			showOnlySelectedLayerRibbonGroupCheckBox.Checked = vidInpEditMask.OnlySelectedLayerVisible;
			showLayersAlwaysRibbonGroupCheckBox.Enabled = vidInpEditMask.AlwaysShowGadgetPossible;
			showGridRibbonGroupCheckBox.Checked = frameView.ShowSphereOverlayGrid;
			frameView.BorderSize = sourceViewModeRibbonGroupButton.Checked ? 3 : 0;
		}

		/// <summary>
		/// When linking is off, the mask simply takes over the frame view's current depth. When
		/// linking is on and stereo 3D media is loaded, the selected object's depth drives both
		/// frame view and mask; if the service can't provide a depth, 1 is used. With linking on
		/// but no S3D media, the mask again takes the view's depth.
		/// </summary>
		private void UpdateZeroParallaxByObjectDepth(bool forceRefresh)
		{
			if (!zeroParallaxLinkRibbonGroupCheckBox.Checked) // untracked
			{
				vidInpEditMask.ZeroParallaxDepth = frameView.ZeroParallaxDepth;
				return;
			}

			if (frameView.Media != null && mediaProperty.S3D)
			{
				float objectDepth;
				if (!vidInpaintMediaService.GetObjectDepth(out objectDepth))
				{
					objectDepth = 1;
				}
				// The view and mask updates, plus UpdateZeroParallax, run with DisableNotifyCount
				// raised so they are treated as programmatic rather than user changes.
				DisableNotifyCount++;
				frameView.SetZeroParallaxDepth(objectDepth, forceRefresh, true);
				vidInpEditMask.ZeroParallaxDepth = objectDepth;

                UpdateZeroParallax();
				DisableNotifyCount--;
			}
            else
            {
                vidInpEditMask.ZeroParallaxDepth = frameView.ZeroParallaxDepth;
			}
		}

		/// <summary>
		/// Only in Inpainter mode is the display forced back to the source-only view; in any other
		/// mode the display mode is left unchanged.
		/// </summary>
		private void ResetDisplayModeIfGuesses()
		{
			if (Mode == ModesEnum.Inpainter)
			{
				vidInpaintMediaService.DisplayMode = MediaParam.MediaSplitscreenValue_OnlySource;
			}
		}
		#endregion

		#region Additional - TeachIn
		private void ActivateTeachInMode(bool value)
		{
			vidInpEditMask.TeachInMode = value;
		}

		private void AbortTapedEdit()
		{
			vidInpEditMask.AbortTapedEdit();
		}
		#endregion

		#region Additional - Layerview
		/// <summary>
		/// Delete and move need at least one selected layer. Adding a layer only needs loaded
		/// media. Whether grouping or ungrouping is possible is left for the service to decide.
		/// </summary>
		private void UpdateLayerControlState()
		{
			bool hasSelectedLayers = vidInpaintMediaService.SelectedLayerCount > 0;
			deleteLayersRibbonGroupButton.Enabled = hasSelectedLayers;
			moveLayerUpRibbonGroupButton.Enabled = hasSelectedLayers;
			moveLayerDownRibbonGroupButton.Enabled = hasSelectedLayers;
			addLayerRibbonGroupButton.Enabled = vidInpaintMediaService.Loaded;
			groupLayerRibbonGroupButton.Enabled = vidInpaintMediaService.RuntimeCanGroupLayers();
			UngroupLayerRibbonGroupButton.Enabled = vidInpaintMediaService.RuntimeCanUngroupLayers();
		}

		/// <summary>
		/// The finally block lowers DisableNotifyCount even if reading ShowKeyframes throws, so the
		/// counter stays balanced.
		/// </summary>
		private void UpdateLayerEditControls()
		{
			try
			{
				DisableNotifyCount++;
				keyframeModeRibbonGroupCheckBox.Checked = vidInpLayerView.ShowKeyframes;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		private void DeleteSelectedLayers()
		{
			Medulla.VerboseEvent(SLOC(), "DeleteSelectedLayers");
			try
			{
				// A false result means nothing was removed, for example when every selected layer
				// is locked; the user gets a system beep instead of an error.
				if (vidInpLayerView.RemoveSelectedAndNotLockedLayers() == false)
				{
					VidInpaintMediaServiceComponent.SystemSound_Beep();
				}
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}
		private void BringLayerInView()
		{
			vidInpLayerView.BringTrackInView();
		}

		/// <summary>
		/// Forces the new layer to be selected by overwriting Select on the passed parameters
		/// object. Guid.Empty from AddLayer means no layer was created, so the layer view is only
		/// scrolled to the track when one exists.
		/// </summary>
		private void SetupNewLayer(AddLayerParams p)
		{
			try
			{
				p.Select = SelectBehavierType.Force;
				Guid layerId = vidInpaintMediaService.AddLayer(p);
				if (layerId != Guid.Empty)
				{
					BringLayerInView();
				}
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}

		private void AddEffectLayer()
		{
			Medulla.VerboseEvent(SLOC(), "AddEffectLayer");
			SetupNewLayer(AddLayerParams.DefaultPaint);
		}

		private void AddProtectionLayer()
		{
			Medulla.VerboseEvent(SLOC(), "AddProtectionLayer");
			SetupNewLayer(AddLayerParams.DefaultProtection);
		}

		private void MoveLayerUp()
		{
			Medulla.VerboseEvent(SLOC(), "MoveLayerUp");
			try
			{
				// The offset is relative to the current order: -1 moves the selection up one
				// place, MoveLayerDown passes +1.
				vidInpaintMediaService.MoveLayerOrder(-1);
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}
		private void MoveLayerDown()
		{
			Medulla.VerboseEvent(SLOC(), "MoveLayerDown");
			try
			{
				vidInpaintMediaService.MoveLayerOrder(1);
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}

		private void GroupLayers()
		{
			Medulla.VerboseEvent(SLOC(), "GroupLayers");
			try
			{
				// Groups exactly the layers that are selected at call time; the service's
				// RuntimeCanGroupLayers decides whether the ribbon button is enabled at all.
				vidInpaintMediaService.GroupLayers(vidInpaintMediaService.FindSelectedLayers());
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}

		private void UngroupLayers()
		{
			Medulla.VerboseEvent(SLOC(), "UngroupLayers");
			try
			{
				vidInpaintMediaService.UngroupLayers(vidInpaintMediaService.FindSelectedLayers());
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}

		private void RemoveKeyframesToEndAndNotLockedObjects()
		{
			Medulla.VerboseEvent(SLOC(), "RemoveKeyframesToEndAndNotLockedObjects");
			try
			{
				vidInpLayerView.RemoveKeyframesToEndAndNotLockedObjects();
			}
			catch (Exception exception)
			{
				Medulla.VerboseException(exception);
			}
		}

        private void ToggleObjectDetectionMode()
        {
            // Toggles based on the service's current state, so repeated calls alternate between
            // activating and deactivating detection.
            if (vidInpaintMediaService.ObjectDetectionActivated)
            {
                vidInpaintMediaService.DeactivateObjectDetection();
            }
            else
            {
                vidInpaintMediaService.ActivateObjectDetection();
            }
        }
		#endregion

		#region Additional - WorkspaceConfig
		/// <summary>
		/// Registers the panels the user can show or hide from the user-interface ribbon tab. Each
		/// element ties a key, a page, a localized checkbox and a target workspace cell together.
		/// FeatureAllowed, where given, gates the element, and ClickIfNotAllowed opens the licence
		/// dialog. The image media bin has no FeatureAllowed gate. Input device, undo protocol and
		/// events all go into hardwareWorkspaceCell5.
		/// </summary>
		private void CreateWorkspaceElements()
		{
			uiWorkspaceConfig.CreateElements(userInterfaceRibbonTab, ctx => {
				ctx.AddElement(new UIWorkspaceConfigComponent.Element() { Key = Medulla.WorkspaceID_MediaDevice, ElementPage = devicePage, Checkbox = ctx.CreateRGCheckbox(Localize.Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479), WorkspaceCell = hardwareWorkspaceCell5,
					FeatureAllowed = () => FeatureInputDeviceAllowed,
					ClickIfNotAllowed = _ => ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired()
				});

				// These pages are hidden and never registered as elements, so the workspace config
				// offers no checkbox for them.
				presetPage.Visible = false;
				timeSlicesPage.Visible = false;
				needEditPage.Visible = false;

				ctx.AddElement(new UIWorkspaceConfigComponent.Element() { Key = Medulla.WorkspaceID_ImageMediaBin, ElementPage = imageMediaBinPage, Checkbox = ctx.CreateRGCheckbox(Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090), WorkspaceCell = bottomWorkspaceCell4,
					ClickIfNotAllowed = _ => ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired()
				});

				ctx.AddElement(new UIWorkspaceConfigComponent.Element() { Key = Medulla.WorkspaceID_LayerListView, ElementPage = layerViewPage, Checkbox = ctx.CreateRGCheckbox(Localize.Standard_Layer_D80E980E8C0A48038082F3C35103B5EF), WorkspaceCell = layerListViewWorkspaceCell,
					FeatureAllowed = () => FeatureLayerViewAllowed,
					ClickIfNotAllowed = _ => ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired()
				});

				dataServiceWorkspaceCell.Visible = false;

				ctx.AddElement(new UIWorkspaceConfigComponent.Element() { Key = Medulla.WorkspaceID_Logging, ElementPage = undoProtocolPage, Checkbox = ctx.CreateRGCheckbox(Localize.Standard_Undo_41502CC793454250B3AF359F0954F5C7), WorkspaceCell = hardwareWorkspaceCell5, 
					FeatureAllowed = () => FeatureUndoProtocolViewAllowed,
					ClickIfNotAllowed = _ => ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired()
				});

				// The events panel is only registered when AI tools are allowed at the time this
				// runs, and it is given no Key, unlike the others.
				if(FeatureAIToolsAllowed)
                {
					ctx.AddElement(new UIWorkspaceConfigComponent.Element() { ElementPage = contentRecordLVPage, Checkbox = ctx.CreateRGCheckbox(Localize.Standard_Events_13A1824644194B48920E278070BF8F48), WorkspaceCell = hardwareWorkspaceCell5,
                        FeatureAllowed = () => FeatureAIToolsAllowed,
                        ClickIfNotAllowed = _ => ribbonMediaTranscodeUIGrear.ShowDialogExtendedLizRequired()
                    });
                }
			});
		}

		private void SaveWorkspace()
		{
			uiWorkspaceConfig.SaveWorkspace();
		}

		private void LoadWorkspace()
		{
			uiWorkspaceConfig.LoadWorkspace();
		}
		#endregion

		#region Additional - SaveSettings
		/// <summary>
		/// Stores six layer-view and edit-mask options in the user's persistent environment;
		/// nothing is written when the environment isn't writeable. LoadSettings reads the same six
		/// IDs back.
		/// </summary>
		private void SaveSettings()
		{
			if (Medulla.Envwriteable)
			{
				Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_ShowKeyframes, vidInpLayerView.ShowKeyframes);
                Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_ShowCompactTracks, vidInpLayerView.ShowCompactTracks);
				Medulla.PersistentEnvarcSetGuid(Envarc_Location.User, ID_ShowFxParameterID, vidInpLayerView.ShowFxParameterID);
				Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_AlwaysShowGadget, vidInpEditMask.AlwaysShowGadget);
				Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_ShowSolidGadget, vidInpEditMask.ShowSolidGadget);
				Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_OnlySelectedLayerVisible, vidInpEditMask.OnlySelectedLayerVisible);
			}
		}

		/// <summary>
		/// Each read falls back to a default when the value is missing: false for most flags, true
		/// for AlwaysShowGadget, and the pixelate block-size parameter for the shown FX parameter.
		/// When the environment isn't readable, the controls keep their current values.
		/// </summary>
		private void LoadSettings()
		{
			if (Medulla.EnvReadable)
			{
				bool boolValue;
				// show keyframes
                Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_ShowKeyframes, out boolValue, false);
				vidInpLayerView.ShowKeyframes = boolValue;

                // collapsel / expand layer in layerview
                Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_ShowCompactTracks, out boolValue, false);
                vidInpLayerView.ShowCompactTracks = boolValue;
                
                // show fx parameter details
				Medulla.PersistentEnvarcGetGuid(Envarc_Location.User, ID_ShowFxParameterID, out Guid guidValue, VidInpaintParam.Parameter_EffectPixelateBlockSize);
				vidInpLayerView.ShowFxParameterID = guidValue;

				// always highlight selected layers
                Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_AlwaysShowGadget, out boolValue, true);
				vidInpEditMask.AlwaysShowGadget = boolValue;

				// show solid graid controls
                Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_ShowSolidGadget, out boolValue, false);
				vidInpEditMask.ShowSolidGadget = boolValue;

				// show selected layer only
                Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_OnlySelectedLayerVisible, out boolValue, false);
				vidInpEditMask.OnlySelectedLayerVisible = boolValue;
			}
		}
		#endregion

		#region Keyboard
		/// <summary> Handles timeline navigation shortcuts</summary>
		private void OnTimelineSuperKeyCode(AppKeyCodeEventArgs args)
		{
			// Super group T: K and L set the cut-in and cut-out of the selected layers from the
			// current time. For any other key, Handled is left untouched.
			Medulla.VerboseEvent($"OnTimelineSuperKeyCode T + \"{args.Code}\"");
			switch (args.Code)
			{
				case Keys.K:
					vidInpaintMediaService.SetSelectedLayersCutInFromCurrentTime();
					args.Handled = true;
					break;
				case Keys.L:
					vidInpaintMediaService.SetSelectedLayersCutOutFromCurrentTime();
					args.Handled = true;
					break;
			}
		}

		/// <summary> Handles working with layers</summary>
		private void OnLayerSuperKeyCode(AppKeyCodeEventArgs args)
		{
			// Super group L: E adds an effect layer and P a protection layer, through the same
			// SetupNewLayer path the ribbon uses.
			Medulla.VerboseEvent($"OnLayerSuperKeyCode L + \"{args.Code}\"");
			switch (args.Code)
			{
				case Keys.E:
					AddEffectLayer();
					args.Handled = true;
					break;
				case Keys.P:
					AddProtectionLayer();
					args.Handled = true;
					break;
			}
		}

		/// <summary> Handles alternative mouse controls</summary>
		private void OnModeSuperKeyCode(AppKeyCodeEventArgs args)
		{
			Medulla.VerboseEvent($"OnModeSuperKeyCode M + \"{args.Code}\"");
			switch (args.Code)
			{
				// T turns teach-in off and returns to the selector gadget. V only turns teach-in
				// on and keeps the current edit mode.
				case Keys.T:
					ActivateTeachInMode(false);
					vidInpEditMask.EditMode = PaintFrameViewShapesComponent.EditModeType.Gadget;
					args.Handled = true;
					break;
				case Keys.P:
					vidInpEditMask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawPolygonShape;
					args.Handled = true;
					break;
				case Keys.E:
					vidInpEditMask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawEllipseShape;
					args.Handled = true;
					break;
				case Keys.R:
					vidInpEditMask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawRectangleShape;
					args.Handled = true;
					break;
				case Keys.V:
					ActivateTeachInMode(true);
					args.Handled = true;
					break;
			}
		}

		/// <summary> Handles jumping to other windows</summary>
		private void OnWindowSuperKeyCode(AppKeyCodeEventArgs args)
		{
			Medulla.VerboseEvent($"OnWindowSuperKeyCode W + \"{args.Code}\"");
			switch (args.Code)
			{
				// Handled is set before Focus is called; C focuses the frame view and T the layer
				// view.
				case Keys.C:
					args.Handled = true;
					frameView.Focus();
					break;
				case Keys.T:
					args.Handled = true;
					vidInpLayerView.Focus();
					break;
			}
		}

		/// <summary> Handles tracking shortcuts</summary>
		private void OnTrackerSuperKeyCode(AppKeyCodeEventArgs args)
		{
			Medulla.VerboseEvent($"OnTrackerSuperKeyCode K + \"{args.Code}\"");
			switch (args.Code)
			{
				// Down and End pass true, Up and Home pass false, giving one-frame steps and full
				// runs in opposite directions; R toggles record mode.
				case Keys.Down:
					trackRecordCtrl.TrackOneFrame(true);
					args.Handled = true;
					break;
				case Keys.Up:
					trackRecordCtrl.TrackOneFrame(false);
					args.Handled = true;
					break;
				case Keys.End:
					trackRecordCtrl.TrackAllFrames(true);
					args.Handled = true;
					break;
				case Keys.Home:
					trackRecordCtrl.TrackAllFrames(false);
					args.Handled = true;
					break;
				case Keys.R:
					trackRecordCtrl.ToggleRecordMode();
					args.Handled = true;
					break;
			}
		}

		/// <summary> Handles zooming to snapPoints</summary>
		private void OnOtherKeyCode(AppKeyCodeEventArgs args)
		{
			// Handles keys that come without a super group. PageUp/NumPad9 jump to the previous
			// snap time and PageDown/NumPad3 to the next, starting from the current media time.
			// Handled is never set here.
			switch (args.Code)
			{
				case Keys.PageUp:
				case Keys.NumPad9:
					Medulla.VerboseEvent(SLOC(), "OnOtherKeyCode PageUp => PredSnapTime");
					mediaProperty.MediaTime = timeRuler.GetNextSnapTime(mediaProperty.MediaTime, false);
					break;
				case Keys.PageDown:
				case Keys.NumPad3:
					Medulla.VerboseEvent(SLOC(), "OnOtherKeyCode PageDown => NextSnapTime");
					mediaProperty.MediaTime = timeRuler.GetNextSnapTime(mediaProperty.MediaTime, true);
					break;
			}
		}

		/// <summary>
		/// Handles two-key shortcuts: SuperGroup holds the first key and Code the second, so
		/// pressing L then E adds an effect layer. Without a super group the key goes to
		/// OnOtherKeyCode, and super groups that aren't listed are ignored.
		/// </summary>
		public void OnKeyCode(AppKeyCodeEventArgs args)
		{
			if (args.SuperGroup == default)
			{
				OnOtherKeyCode(args);
				return;
			}

			switch (args.SuperGroup)
			{
				case Keys.T:
					OnTimelineSuperKeyCode(args);
					break;
				case Keys.L:
					OnLayerSuperKeyCode(args);
					break;
				case Keys.M:
					OnModeSuperKeyCode(args);
					break;
				case Keys.K:
					OnTrackerSuperKeyCode(args);
					break;
				case Keys.W:
					OnWindowSuperKeyCode(args);
					break;
			}
		}
		#endregion

		#region UseTip

		/// <summary>
		/// Only TrackingNavigation has a text; every other id yields an empty string.
		/// </summary>
		private string GetUseTipText(UseTipID id)
		{
			switch (id)
			{
				case UseTipID.TrackingNavigation:
					return Localize.ToolTip_TrackingControl_642B05209DFB4BA6AE89D54AD6E5D2D9;
			}
			return "";
		}

		// Open useTip for specific id
		private void OpenUseTip(UseTipID id)
		{
			// The tip text is split at '=' into a title and a body: "Title = Body" gives the title
			// "Title" and the body "\nBody". Text without '=' becomes the body with no title, and
			// parts after a second '=' only cause a warning. For the tracking tip, the anchor is
			// the viewer page's top-left corner, moved into form coordinates with Y set to 0, and
			// shown as a balloon; other tips show at the form origin.
			Point loc = new Point(0, 0);
			var tipElements = GetUseTipText(id).Split('=');
			if (id == UseTipID.TrackingNavigation)
			{
				loc = viewerPage.PointToScreen(loc);
				loc = PointToClient(loc);
				loc.Y = 0;
				useTip.IsBalloon = true;
			}

			string toolTipTitle = "";
			if (tipElements.Length == 0)
			{
				return;
			}

			string toolTipText;
			if (tipElements.Length == 1)
			{
				// No split character =. Nor title
				toolTipText = tipElements[0].Trim();
			}
			else
			{
				toolTipTitle = tipElements[0].Trim();
				toolTipText = "\n" + tipElements[1].Trim();
				if (tipElements.Length > 2)
				{
					Medulla.WarnWriteLine($"UseTipID {id} has more than 2 parts");
				}
			}

			useTip.ToolTipTitle = toolTipTitle;
			// The tip stays open for 60000 ms unless CloseUseTip hides it first.
			useTip.Show(toolTipText, this, loc, 60000); // 1 min for reading the tip

			// Remembering the open tip lets CloseUseTip hide it only when one is actually shown.
			CurUseTipID = id;
		}

		private void CloseUseTip()
		{
			if (CurUseTipID != UseTipID.None)
			{
				useTip.Hide(this);
				CurUseTipID = UseTipID.None;
			}
		}
		#endregion

		#region ToolTips ShortKeys
		/// <summary>
		/// Appends the shortcut in brackets after a blank line, e.g. "F5" becomes "\n\n[F5]".
		/// </summary>
		private static string ShortKeyToolTip(string k)
		{
			return "\n\n[" + k + "]";
		}

		private static string ShortKeyToolTip(Keys k)
		{
			return ShortKeyToolTip(Medulla.ShortKeyText(k));
		}

		private static string ShortKeyToolTip(KryptonRibbonGroupButton ctrl)
		{
			// An unset shortcut (the default Keys value) adds nothing, so the tooltip holds only
			// the text.
			return ctrl.ShortcutKeys != default ? ShortKeyToolTip(ctrl.ShortcutKeys) : "";
		}

		private static string ShortKeyToolTip(KryptonRibbonGroupCheckBox ctrl)
		{
			return ctrl.ShortcutKeys != default ? ShortKeyToolTip(ctrl.ShortcutKeys) : "";
		}

		private static void SetTooltipText(KryptonRibbonGroupButton ctrl, string text)
		{
			ctrl.ToolTipBody = text + ShortKeyToolTip(ctrl);
		}

		private static void SetTooltipText(KryptonRibbonGroupButton ctrl)
		{
			// Uses the button's first caption line as the tooltip body when no separate text is
			// given.
			ctrl.ToolTipBody = ctrl.TextLine1 + ShortKeyToolTip(ctrl);
		}

		private static void SetTooltipText(KryptonRibbonGroupCheckBox ctrl, string text)
		{
			ctrl.ToolTipBody = text + ShortKeyToolTip(ctrl);
		}

		private static void SetTooltipText(KryptonRibbonQATButton ctrl, string text)
		{
			ctrl.ToolTipBody = text + ShortKeyToolTip(ctrl.ShortcutKeys);
		}

		#endregion

	}
}
