/*
 * Main form event wiring for a video processing tool: ribbon controls, timers, a file watcher and
 * the media, transcode and processing services all report here, and the handlers push user choices
 * into the services or refresh the form's controls in response. Control handlers forward a change
 * only while DisableNotifyCount is zero, and service handlers skip work in design mode or while
 * the form is disposing. A periodic update timer does deferred work signalled by flags such as
 * Need_UpdateFrameViewOverlay and ReloadIntrinsicPresets. DisableUpdateTimerCount gates that
 * timer: it is raised during each tick and between BeginTranscoding and EndTranscoding. During
 * export, the transcode service asks this form to build one transcoder per clip and tells it when
 * each clip finishes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.VidTriUI;
using melveLia.VidTriService;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.pProject;
using melveLia.MedullaClr.MediaClr.SDKClr;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using DenoisingParam = melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr.DenoisingParam;

namespace VideoTriumviratApp
{
	public partial class FormVideoTriumviratApp : KryptonForm
	{
		/// <summary>
		/// Looks for the calibrator executable under two registry keys in turn and returns the
		/// first existing path, or an empty string if neither key yields one. A key without a
		/// "path" value makes Path.Combine throw ArgumentNullException, which GetCalibratorExePath
		/// catches.
		/// </summary>
		private string GetCalibratorExePath_Registry()
		{
			string szExePath;
			using (Microsoft.Win32.RegistryKey RegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\melveLia\DeFishr\1.0", false))
			{
				if (RegistryKey != null)
				{
					szExePath = (String)RegistryKey.GetValue("path");
					szExePath = Path.Combine(szExePath, "melveLiaCalibrator.exe");
					if (File.Exists(szExePath))
						return szExePath;
				}
			}
			using (Microsoft.Win32.RegistryKey RegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\melveLia\Defisher\1.0", false))
			{
				if (RegistryKey != null)
				{
					szExePath = (String)RegistryKey.GetValue("path");
					szExePath = Path.Combine(szExePath, "melveLiaCalibrator.exe");
					if (File.Exists(szExePath))
						return szExePath;
				}
			}

			return "";
		}

		/// <summary>
		/// Tries the registry lookup first, then the program-files lookup. Any exception in either
		/// step is swallowed so that the next source is tried, and an empty string means neither
		/// produced an existing file. Each result is checked with File.Exists again before it is
		/// returned.
		/// </summary>
		private string GetCalibratorExePath()
		{
			string szExePath;
			try
			{
				szExePath = GetCalibratorExePath_Registry();
				if (!String.IsNullOrEmpty(szExePath) && File.Exists(szExePath))
					return szExePath;
			}
			catch (Exception)
			{ }
			try
			{
				szExePath = GetCalibratorExePath_ProgramFiles();
				if (!String.IsNullOrEmpty(szExePath) && File.Exists(szExePath))
					return szExePath;
			}
			catch (Exception)
			{ }
			return "";
		}

		private void SetComboboxLayout(ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox ctrl, int minWidth, int dropDownWidth)
		{
			// Scales the design widths by the form's auto-scale width relative to 6; for example,
			// an AutoScaleDimensions.Width of 12 gives a factor of 2, so a minWidth of 270 becomes
			// 540.
			float fHorizontalScale = AutoScaleDimensions.Width / 6.0f;
			ctrl.DropDownWidth = (int)(fHorizontalScale * dropDownWidth);
			ctrl.MinimumSize = new System.Drawing.Size((int)(fHorizontalScale * minWidth), 0);
			ctrl.ComboBox.Width = ctrl.MinimumSize.Width;
			// Making the maximum equal to the minimum pins the combo box to the scaled width so
			// the ribbon cannot stretch or shrink it.
			ctrl.MaximumSize = ctrl.MinimumSize;
		}

		/// <summary>
		/// Applies fixed, scale-adjusted widths to the four ribbon combo boxes; the first argument
		/// of each call is the box width and the second is the drop-down width.
		/// </summary>
		private void LayoutWorkaround()
		{
			SetComboboxLayout(this.fisheyeProfileRibbonGroupComboBox, 270, 300);
			SetComboboxLayout(this.exportQualityRibbonGroupComboBox, 210, 350);
			SetComboboxLayout(this.exportDirectoryRibbonGroupComboBox, 250, 300);
			SetComboboxLayout(this.denoiseRibbonGroupComboBox, 110, 140);
		}

		private void LoadAppSettings()
		{
			// Window bounds are restored on every start, but the transcode settings below are
			// restored only when Shift is not held, so holding Shift starts with the service's own
			// defaults.
			ApplicationWindowLayout.AutoLoadMainFormBounds(this);
			if ((ModifierKeys & Keys.Shift) == 0)
			{
				try
				{
					mediaTranscodeService.TargetPathMode = Properties.Settings.Default.MediaTranscodeTargetPathMode;
					mediaTranscodeService.TargetDirectoryPath = Properties.Settings.Default.MediaTranscodeTargetPath;

					mediaTranscodeService.Profile = Properties.Settings.Default.MediaTranscodeProfile;
					mediaTranscodeService.VideoContainerFormat = Properties.Settings.Default.MediaTranscodeVideoContainerFormat;
				}
				catch (Exception e)
				{
					// A failure while reading settings is only logged; values assigned before the
					// failing line stay in effect.
					Medulla.VerboseWriteLine(e.Message);
				}
			}
		}

		private void SaveAppSettings()
		{
			// Mirrors LoadAppSettings: bounds are always stored, and holding Shift while closing
			// skips copying the transcode settings.
			ApplicationWindowLayout.AutoSaveMainFormBounds(this);
			if ((ModifierKeys & Keys.Shift) == 0)
			{
				try
				{
					Properties.Settings.Default.MediaTranscodeTargetPathMode = mediaTranscodeService.TargetPathMode;
					Properties.Settings.Default.MediaTranscodeTargetPath = mediaTranscodeService.TargetDirectoryPath;
					Properties.Settings.Default.MediaTranscodeProfile = mediaTranscodeService.Profile;
					Properties.Settings.Default.MediaTranscodeVideoContainerFormat = mediaTranscodeService.VideoContainerFormat;
					
					// DO NOT USE 'Properties.Settings.Default.Save();'
				}
				catch (Exception e)
				{
					Medulla.VerboseWriteLine(e.Message);
				}
			}
		}

		// win events
		private void FormVideoTriumviratApp_Load(object sender, EventArgs e)
		{
			try
			{
				// Holding Shift at startup selects a reduced startup: persistent camera presets
				// are not loaded here, and LoadAppSettings also skips the transcode settings.
				bool bReducedStartup = ((ModifierKeys & Keys.Shift) != 0);
				Medulla.VerboseEvent("FormVideoTriumviratApp_Load " + (bReducedStartup ? "Reduced-Startup" : ""));
				if (!DesignMode)
				{
					// Settings are loaded before the Update* calls below so that the controls they
					// refresh show the restored transcode target, profile and container format.
					LayoutWorkaround();
					LoadAppSettings();
				}

				this.frameView.PlayDetailsViewVisible = Medulla.Verbose;

				// update all
				UpdatePerformControlState();
				UpdateExportProfileState();
				UpdateExportState();
				UpdateSplitscreenButtonState();
				UpdateViewerLabel();
				UpdateAppWindowTitle();
				UpdateStatusBar();
				UpdateDenoisingProfileState();

				if (!DesignMode)
				{
					// Options are found by case-insensitive substring search in the whole command
					// line, so "-NoEnv" matches "-noenv".
					string szCmdLineOptions = Environment.CommandLine;
					
					// When Expire() returns true, the update timer is never started and no media
					// or presets are loaded.
					if (Expire())
						return;

					updateTimer.Start();
					timeRuler.Focus();

					// run proAXcal after start, if app is not registered
					if (!VidTriMediaServiceComponent.CheckLiz())
					{
						Medulla.VerboseEvent("Start UnlockDelayTimer_Tick");
						mUnlockDelayTimer.Start();
					}

					// Presets are loaded only when the startup is not reduced and "-noenv" is
					// absent.
					if (!bReducedStartup && (szCmdLineOptions.IndexOf("-noenv", StringComparison.InvariantCultureIgnoreCase) < 0))
					{
						cameraIntrinsicPresets.LoadPersistent();
					}

					if (szCmdLineOptions.IndexOf("-viewdenoise", StringComparison.InvariantCultureIgnoreCase) >= 0)
					{
						vidTriMediaService.ViewDenoiseResult = true;
					}

					// If both switches are given, "-forceupdate" wins because the disable branch
					// is reached only through the else.
					if (szCmdLineOptions.IndexOf("-forceupdate", StringComparison.InvariantCultureIgnoreCase) >= 0)
					{
						updateCheck.Demand = UpdateCheckComponentClr.DemandType.Force;
					}
					else if (szCmdLineOptions.IndexOf("-disableupdate", StringComparison.InvariantCultureIgnoreCase) >= 0)
					{
						updateCheck.Demand = UpdateCheckComponentClr.DemandType.Disable;
					}

					InitializeDefishrProfileFileWatcher();
					UpdateControlEnableState();
					LoadStartupMedia();
					ViewStartupTextIfEmpty();

					Medulla.VerboseEvent("FormVideoTriumviratApp_Load Done");
				}
			}
			catch (Exception x)
			{
				// Any exception during load is logged with its stack trace and swallowed, so the
				// form still opens with whatever setup was completed.
				Medulla.VerboseWriteLine(x.Message + "\n" + x.StackTrace);
			}
		}

		private void FormVideoTriumviratApp_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!DesignMode)
			{
				// Playback is stopped before the settings are saved and the form closes.
				mediaPlayback.Stop();
				SaveAppSettings();
			}
		}

		// udpate stuff
		private void updateTimer_Tick(object sender, EventArgs e)
		{
			// The counter acts as a gate: a tick does nothing while a previous tick is still
			// running or a transcoding run has raised it.
			if (DisableUpdateTimerCount == 0)
			{
				try
				{
					// Raising the count here and lowering it in the finally block keeps it
					// balanced even if overlay or preset work throws.
					++DisableUpdateTimerCount;

					// Events only set this flag, so several requests between ticks result in one
					// overlay update.
					if (Need_UpdateFrameViewOverlay)
					{
						Need_UpdateFrameViewOverlay = false;
						this.UpdateFrameViewOverlay();
					}

					// aktiviert timeCodeEdit, da diese in Windows XP bei DragDrop unbeabsichtigt deaktiviert wird
					this.timeCodeEdit.Enabled = true;

					// Presets neu laden
					if (ReloadIntrinsicPresets)
					{
						// Waits one second on the UI thread before rereading the presets that the
						// file watcher reported as changed.
						System.Threading.Thread.Sleep(1000);
						cameraIntrinsicPresets.UpdatePersistent();
						ReloadIntrinsicPresets = false;
					}
				}
				finally
				{
					--DisableUpdateTimerCount;
				}
			}
		}

		private void kryptonWorkspace_ActiveCellChanged(object sender, ActiveCellChangedEventArgs e)
		{
			if (e.NewCell != null)
			{
				// Every newly activated workspace cell has its close and context buttons hidden,
				// so cells cannot be closed from their tabs.
				e.NewCell.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
				e.NewCell.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			}
		}

		private void mUnlockDelayTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes this a one-shot delay: the unlock runs once per start of the
			// timer.
			mUnlockDelayTimer.Stop();
			Medulla.VerboseEvent("UnlockDelayTimer_Tick");
			
			// Unlock und Registrierung laden
			PerformUnlock();
		}

		private void defishrProfileFileWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			Medulla.VerboseEvent("defishrProfileFileWatcher_Changed");
			// A profile file change is acted on only while the form is enabled and not focused;
			// the reload itself is deferred to the next update timer tick.
			if (!Focused && Enabled)
			{
				ReloadIntrinsicPresets = true;
			}
		}

		// MenuIcon controls
		private void AboutButtonSpecAny_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("AboutButtonSpecAny_Click");
			PerformAbout();
		}

		private void HelpButtonSpecAny_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("HelpButtonSpecAny_Click");
			PerformHelp(0);
		}

		private void UpdateCheck_SetupItem_Click(object sender, EventArgs e)
		{
			if (melveLia.pSystemClr.pEnvironment.Is64BitOperatingSystem)
				updateCheck.OpenSetup64bit();
			else
				updateCheck.OpenSetup32bit();
		}

		private void UpdateCheck_HistoryItem_Click(object sender, EventArgs e)
		{
			updateCheck.OpenHistory();
		}

		private void openMediaRibbonGroupButton_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("openMediaToolStripButton_Click");
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Selected files pass through the image-sequence conversion first, and nothing is
				// added to the bin when it returns no names.
				string[] rgFilenames = MediaServiceComponent.ConvertImageSequenceFileNames(openFileDialog.FileNames, true);
				if (rgFilenames.Length > 0)
					mediaBinSource.AddMediaRange(rgFilenames);
			}
		}

		private void mediaClearRibbonGroupButton_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("mediaClearRibbonGroupButton_Click");
			mediaBinSource.ClearBin();
		}

		private void mediaAnalyzeRibbonGroupButton_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("mediaAnalyzeRibbonGroupButton_Click");
			PerformAnalyze();
		}

		private void startExportRibbonGroupButton_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("startExportRibbonGroupButton_Click");
			PerformExport();
		}

		private void exportIntoDirRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("exportIntoDirRibbonGroupCheckBox_CheckedChanged: " + exportIntoDirRibbonGroupCheckBox.Checked);
				// Checked sends exports to the separate target directory, and unchecked sends them
				// next to the source files.
				mediaTranscodeService.TargetPathMode = exportIntoDirRibbonGroupCheckBox.Checked ? MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath : MediaTranscodeServiceComponent.TargetPathModeType.IntoSourcePath;
			}
		}

		/// <summary>
		/// Not gated by DisableNotifyCount: focusing the directory box always switches the target
		/// mode to the separate directory and selects the whole text so typing replaces it.
		/// </summary>
		private void exportDirectoryRibbonGroupComboBox_GotFocus(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("exportDirectoryRibbonGroupComboBox_GotFocus");
			mediaTranscodeService.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath;
			exportDirectoryRibbonGroupComboBox.SelectionStart = 0;
			exportDirectoryRibbonGroupComboBox.SelectionLength = exportDirectoryRibbonGroupComboBox.Text.Length;
		}

		private void exportDirectoryRibbonGroupComboBox_TextUpdate(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("exportDirectoryRibbonGroupComboBox_TextUpdate: \n" + exportDirectoryRibbonGroupComboBox.Text + "\n");
				// Each edit of the text is pushed to the service as the target directory, without
				// checking that the folder exists.
				mediaTranscodeService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
			}
		}

		private void exportDirectoryRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("exportDirectoryRibbonGroupComboBox_SelectedIndexChanged: \n" + exportDirectoryRibbonGroupComboBox.Text + "\n");
				mediaTranscodeService.TargetDirectoryPath = exportDirectoryRibbonGroupComboBox.Text;
			}
		}

		private void exportQualityRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("exportQualityRibbonGroupComboBox_SelectedIndexChanged: " + exportQualityRibbonGroupComboBox.SelectedIndex);
				switch (exportQualityRibbonGroupComboBox.SelectedIndex)
				{
					// Index 0 is High and 2 is Low, in the order of the items. Index 1 and any unexpected
					// index, including -1 for no selection, fall back to Medium.
					case 0:
						mediaTranscodeService.Profile = MediaTranscodeProfile.High;
						break;
					case 1:
					default:
						mediaTranscodeService.Profile = MediaTranscodeProfile.Medium;
						break;
					case 2:
						mediaTranscodeService.Profile = MediaTranscodeProfile.Low;
						break;
				}
			}
		}

		private void ChooseFolderButtonSpecAny_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("ChooseFolderButtonSpecAny_Click");
			// The dialog opens at the current target directory, and a confirmed choice sets both
			// the directory and the separate-directory mode.
			exportFolderBrowserDialog.SelectedPath = mediaTranscodeService.TargetDirectoryPath;
			if (exportFolderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				Medulla.VerboseEvent("TargetDirectoryPath = \n" + exportFolderBrowserDialog.SelectedPath + "\n");
				mediaTranscodeService.TargetDirectoryPath = exportFolderBrowserDialog.SelectedPath;
				mediaTranscodeService.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath;
			}
		}

		private void stabilizeRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				// Holding Ctrl or Shift turns stabilization on without starting the analysis that
				// would otherwise run when it is checked.
				bool bSimpleSwitchOn = ((ModifierKeys & (Keys.Control | Keys.Shift)) != 0);
				Medulla.VerboseEvent("stabilizeRibbonGroupCheckBox_CheckedChanged: " + stabilizeRibbonGroupCheckBox.Checked);
				vidTriMediaService.SetStabilizeEnabled(stabilizeRibbonGroupCheckBox.Checked);
				if (stabilizeRibbonGroupCheckBox.Checked && !bSimpleSwitchOn)
				{
					PerformAnalyzeIfRequired();
				}
			}
		}

		private void rollingShutterRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("rollingShutterRibbonGroupCheckBox_CheckedChanged: " + rollingShutterRibbonGroupCheckBox.Checked);
				vidTriMediaService.SetRollingShutterCompenstationEnabled(rollingShutterRibbonGroupCheckBox.Checked);
			}
		}

		private void denoiseRibbonGroupCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("denoiseRibbonGroupCheckBox_CheckedChanged: " + denoiseRibbonGroupCheckBox.Checked);
				vidTriMediaService.SetDenoiseEnabled(denoiseRibbonGroupCheckBox.Checked);
			}
		}

		private void fisheyeProfileRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("fisheyeProfileRibbonGroupComboBox_SelectedIndexChanged: " + fisheyeProfileRibbonGroupComboBox.Text);
				// The combo box and the preset list are taken to share the same order, since the
				// index is passed through unchanged.
				cameraIntrinsicPresets.SelectedIndex = fisheyeProfileRibbonGroupComboBox.SelectedIndex;
			}
		}

		private void mediaBinTargetListView_DoubleClick(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("mediaBinTargetListView_DoubleClick");
			if (mediaBinTarget.CaretClip != null)
			{
				PerformExportedMediaForm();
			}
		}

		private void editCameraProfileRibbonGroupButton_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("editCameraProfileRibbonGroupButton_Click");
			PerformEditCameraPresets();
		}

		private void denoiseRibbonGroupComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("denoiseRibbonGroupComboBox_SelectedIndexChanged: " + denoiseRibbonGroupComboBox.Text);

				// Indexes outside 0 to 3, including -1 for no selection, leave the current
				// denoising profile unchanged.
				switch (denoiseRibbonGroupComboBox.SelectedIndex)
				{
					case 0: denoisingMediaService.SetProfile(DenoisingParam.Profile_Disabled); break;
					case 1: denoisingMediaService.SetProfile(DenoisingParam.Profile_Low); break;
					case 2: denoisingMediaService.SetProfile(DenoisingParam.Profile_Strong); break;
					case 3: denoisingMediaService.SetProfile(DenoisingParam.Profile_ColorSoft); break;
				}
			}
		}

		private void splitscreenRibbonButton_Click(object sender, EventArgs e)
		{
			// Several splitscreen buttons share this handler; each one's Tag must hold a Guid,
			// which is passed as the mode. The cast happens before the DisableNotifyCount check.
			ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton ctrl = (ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton)sender;
			if (DisableNotifyCount == 0)
			{
				Medulla.VerboseEvent("splitscreenRibbonButton_Click");
				vidTriMediaService.SetSplitscreenMode((Guid)ctrl.Tag);
			}
		}

		private void exportMP4RibbonGroupClusterButton_Click(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("exportMP4RibbonGroupClusterButton_Click");
				// Only the container format changes here; the service's change event then
				// refreshes the export controls.
				mediaTranscodeService.VideoContainerFormat = MediaTranscodeServiceComponent.ContainerFormatType.MP4;
			}
		}

		private void exportMOVRibbonGroupClusterButton_Click(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				Medulla.VerboseEvent("exportMOVRibbonGroupClusterButton_Click");
				mediaTranscodeService.VideoContainerFormat = MediaTranscodeServiceComponent.ContainerFormatType.MOV;
			}
		}

		private void calibratorRibbonGroupButton_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("calibratorRibbonGroupButton_Click");
			PerformCalibrartor();
		}

		private void mediaTranscodeProgress_CreateProgressForm(object sender, MediaTranscodeProgressComponent.CreateProgressFormEventArgs e)
		{
			// Supplies the progress window that the transcode progress component shows during
			// export.
			e.ProgressForm = new melveLia.MedullaClr.MediaClr.FormControls.FormTranscodeProgress();
		}

		private void mediaProperty_PlayingChanged(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// The frame view overlay is closed while playing and rebuilt once playback stops.
			if (mediaProperty.Playing)
			{
				this.CloseFrameViewOverlayControl();
			}
			else
			{
				UpdateFrameViewOverlay();
			}
		}

		private void mediaProperty_MediaRangeChanged(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// A changed media range changes what would be exported, so the export identity and
			// export state are refreshed.
			vidTriMediaService.UpdateExportClipIdentity();
			UpdateExportState();
		}

		private void mediaService_MediaChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
				OnMediaExchanged();
		}

		private void mediaService_WaitingChanged(object sender, EventArgs e)
		{
			// At most one WaitCursorSpan exists: a second Waiting notification does not create
			// another, and ending the wait disposes it and clears the field.
			if (mediaService.Waiting)
			{
				if (WaitObject == null)
					WaitObject = new WaitCursorSpan();
			}
			else
			{
				if (WaitObject != null)
				{
					WaitObject.Dispose();
					WaitObject = null;
				}
			}
		}

		private void mediaBinSource_BinClipsChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				// A bin change only flags the overlay for the next timer tick, while the startup
				// text and control enablement are updated right away.
				this.Need_UpdateFrameViewOverlay = true;
				RemoveStartupText();
				UpdateControlEnableState();
			}
		}

		private void mediaTranscodeService_StatusChanged(object sender, EventArgs e)
		{
			if (!DesignMode && (DisableNotifyCount == 0))
			{
				UpdateControlEnableState();
				UpdateExportState();
			}
		}

		private void mediaTranscodeService_TargetPathModeChanged(object sender, EventArgs e)
		{
			if (!DesignMode && (DisableNotifyCount == 0))
			{
				UpdateControlEnableState();
				UpdateExportState();
			}
		}

		private void mediaTranscodeService_TargetDirectoryPathChanged(object sender, EventArgs e)
		{
			if (!DesignMode && (DisableNotifyCount == 0))
			{
				UpdateControlEnableState();
				UpdateExportState();
			}
		}

		private void mediaTranscodeService_VideoContainerFormatChanged(object sender, EventArgs e)
		{
			if (!DesignMode && (DisableNotifyCount == 0))
			{
				UpdateControlEnableState();
				UpdateExportState();
			}
		}

		/// <summary>
		/// Called once per source clip during export. Before the transcoder is built, each
		/// processing service has its export identity bound to the units belonging to that clip,
		/// and the transcoder receives those same units, so clip and settings match.
		/// </summary>
		private void mediaTranscodeService_CreateClipTranscoder(object sender, MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs e)
		{
			// Commom MercalliUnit's - get, update or create
			IVidTriProjectExt ext = (IVidTriProjectExt)projectManager.CurrentProject.GetObject(typeof(IVidTriProjectExt));
			object mercalliUnit = mercalliProjectService.MercalliUnitFor(e.SourceClip);
			ComObject filterUnitCBS = ext.GetFilterUnitCBSFor(e.SourceClip);
			ComObject filterUnitDenoise = ext.GetFilterUnitDenoiseFor(e.SourceClip);

			// VidTriUnit, Mercalli-Unit-Stabilize and Preview-Units
			VidTriUnit unit = vidTriMediaService.Unit;
			mercalliMediaService.UpdateExportClipIdentity(e.SourceClip, mercalliUnit);
			vidTriMediaService.UpdateExportClipIdentity(e.SourceClip, unit);
			vidTriMediaService.UpdateExportFilterCBSIdentity(e.SourceClip, filterUnitCBS);
			denoisingMediaService.UpdateExportClipIdentity(e.SourceClip, filterUnitDenoise);
		
			// create transcoder
			e.Transcoder = new VidTriClipTranscoder(e.SourceClip, e.TargetClip, e.Profile, e.TryoutMode, vidTriMediaService.SourceDecoImage, vidTriMediaService.TargetDecoImage, unit, vidTriMediaService.GetCommonDisplayAttributs(), mercalliUnit, calibMediaService.Unit, filterUnitDenoise, filterUnitCBS);

			// add optional preaction
			if (vidTriMediaService.StabilizeEnabled && mercalliProjectService.AnalysisRequired(e.SourceClip, mercalliMediaService.AnalyzeRangeMode))
			{
				e.PreAction = new MercalliClipTranscoderAnalyzeAction(e.SourceClip, e.TargetClip, mercalliUnit, mercalliMediaService.AnalyzeRangeMode);
			}
		}

		/// <summary>
		/// After a clip is exported, the two services' export identities are set again from that
		/// clip's units.
		/// </summary>
		private void mediaTranscodeService_FinishedClipTranscoder(object sender, MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs e)
		{
			object mercalliUnit = mercalliProjectService.MercalliUnitFor(e.SourceClip);
			VidTriUnit unit = vidTriMediaService.Unit;

			mercalliMediaService.UpdateExportClipIdentity(e.SourceClip, mercalliUnit);
			vidTriMediaService.UpdateExportClipIdentity(e.SourceClip, unit);
		}

		private void mediaTranscodeService_BeginTranscoding(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("mediaTranscodeService_BeginTranscoding");
			// Holding the update timer count up for the whole transcode keeps the tick handler
			// idle; EndTranscoding must lower it again to re-enable it.
			DisableUpdateTimerCount++;
			mediaPlayback.Stop();
			CloseFrameViewOverlayControl();
		}

		private void mediaTranscodeService_EndTranscoding(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("mediaTranscodeService_EndTranscoding");
			// If the export produced target clips, the first becomes the selected clip and the
			// exported-media form opens for it before the services refresh.
			DisableUpdateTimerCount--;
			if (mediaBinTarget.BinClips.Count > 0)
			{
				mediaBinTarget.CaretClip = mediaBinTarget.BinClips[0];
				PerformExportedMediaForm();
			}
			mercalliMediaService.Refresh();
			vidTriMediaService.Refresh();
		}

		private void mediaTranscodeService_TranscodeRequiredChanged(object sender, EventArgs e)
		{
			UpdateExportState();
		}

		private void mediaTranscodeService_TranscodeRequiredClipCountChanged(object sender, EventArgs e)
		{
			UpdateExportState();
		}

		private void vidTriMediaService_AnalysisRequiredChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				this.Need_UpdateFrameViewOverlay = true;
			}
		}

		private void vidTriMediaService_ProcessingEnabledChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateControlEnableState();
			}
		}

		private void vidTriMediaService_ProcessingRenderEnabledChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateControlEnableState();
			}
		}

		private void vidTriMediaService_StabilizeEnabledChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdatePerformControlState();
			}
		}

		private void vidTriMediaService_RollingShutterCompenstationEnabledChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdatePerformControlState();
			}
		}

		private void vidTriMediaService_DenoiseEnabledChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdatePerformControlState();
			}
		}

		private void vidTriMediaService_CalibEnabledChanged(object sender, EventArgs e)
		{
		}
		private void vidTriMediaService_SettingsChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				this.frameView.Invalidate();
			}
		}

		private void vidTriMediaService_MediaChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				// Playback is stopped before the frame view receives the new target media, and the
				// view is repainted right away.
				mediaPlayback.Stop();
				this.frameView.Media = vidTriMediaService.ObtainTargetMedia();
				this.frameView.Refresh();
			}
		}

		private void vidTriMediaService_CutInOutDurationTextChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateRangeToolStripStatusLabel();
			}
		}

		private void vidTriMediaService_CutInOutTextChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateRangeToolStripStatusLabel();
			}
		}

		private void vidTriMediaService_FieldOrderTextChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateFieldOrderToolStripStatusLabel();
			}
		}

		private void vidTriMediaService_MediaDurationTextChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateMediaDurationToolStripStatusLabel();
			}
		}

		private void vidTriMediaService_VideoFormatTextChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateVidFormatToolStripStatusLabel();
			}
		}

		private void vidTriMediaService_VideoRateTextChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateVideoRateToolStripStatusLabel();
			}
		}

		private void vidTriMediaService_SplitscreenModeChanged(object sender, EventArgs e)
		{
			if (!DesignMode && !Disposing)
			{
				UpdateSplitscreenButtonState();
			}
		}

		// fisheye presets
		private void CameraIntrinsicPresets_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				if (!DesignMode)
				{
				}
			}
		}

		private void CameraIntrinsicPresets_Modified(object sender, EventArgs e)
		{
			if ((DisableNotifyCount == 0) && !DesignMode)
			{
				// Rebinds the preset binding source so the combo box lists the modified presets;
				// the argument false tells it that only values changed, not the schema.
				cameraIntrinsicPresetsBindingSource.ResetBindings(false);
			}
		}

		private void mercalliMediaService_AnalysisRequiredChanged(object sender, EventArgs e)
		{
			// Like the bin and vidTri analysis events, this only flags the overlay for the next
			// update timer tick.
			if (!DesignMode && !Disposing)
			{
				this.Need_UpdateFrameViewOverlay = true;
			}
		}
	}
}
