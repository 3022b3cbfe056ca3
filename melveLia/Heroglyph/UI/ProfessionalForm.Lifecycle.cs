/*
 * Builds the ribbon's help and about buttons, subscribes the form to a window manager's events and
 * reacts to them. The reactions include attaching or detaching native rendering controls for the
 * canvas and timeline pages, refreshing command states, saving window layout and flushing caches
 * once focus leaves the application. The form stays invisible through the Hidden flag, which
 * SetVisibleCore honours, until startup finds or creates a project. Window bounds and state are
 * persisted under two keys of the application environment value: LoadEnv reads them, and SaveEnv
 * writes them only after ApplicationStarted is set. InstallEvents and UninstallEvents must be
 * paired against the same non-null WindowManager.
 */
namespace melveLia.Heroglyph.UI {
	public partial class ProfessionalForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IWindowManagerRef {

		#region Construction

		/// <summary>
		///     Return reference to assembly that starts execution for the AppDomain.
		/// </summary>
		public static System.Reflection.Assembly MainAssembly {
			[System.Diagnostics.DebuggerStepThrough()]
			get {
				// GetEntryAssembly returns null when the process was not started from a managed
				// entry point, so callers get null in that case.
				return System.Reflection.Assembly.GetEntryAssembly();
			}
		}

		#endregion

		#region Topic: Construction
		/// <summary>
		/// Starts true, so SetVisibleCore suppresses every show request until OnApplicationStarted
		/// or ApplicationStarted_ShowWelcome sets Hidden to false.
		/// </summary>
		private bool mHidden = true;
		#endregion

		#region Construction
		/// <summary>
		/// InitializeComponent must run first because ribbonControl and the other designer controls
		/// used below are created there.
		/// </summary>
		public ProfessionalForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runtime initialization
			mHelpButtonSpec = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			mHelpButtonSpec.Image = Properties.Resources.help16;
			mHelpButtonSpec.Click += new System.EventHandler(mHelpButtonSpec_Click);
			ribbonControl.ButtonSpecs.Add(mHelpButtonSpec);
			mAboutButtonSpec = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			mAboutButtonSpec.Image = Properties.Resources.Info16;
			mAboutButtonSpec.Click += new System.EventHandler(mAboutButtonSpec_Click);
			ribbonControl.ButtonSpecs.Add(mAboutButtonSpec);
			pathSyncRouteRibbonGroupButton.Visible = false;
		}

		private void mAboutButtonSpec_Click(object sender, System.EventArgs e) {
			// After ClenaupViaDispose sets WindowManager to null, a late click is ignored instead
			// of throwing.
			if (WindowManager != null) {
				WindowManager.ExecuteCommand(EnumValues.About);
			}
		}
		private void mHelpButtonSpec_Click(object sender, System.EventArgs e) {
			// HelpNamespace holds the CHM path only if DetectHelpFile found one; otherwise the
			// designer value is used.
			System.Windows.Forms.Help.ShowHelp(this, helpProvider.HelpNamespace);
		}
		#endregion
		#region Methods
		/// <summary>
		/// Removes the button specs from the ribbon before detaching and disposing them, then drops
		/// the manager. It disposes each view control and nulls its field so the null checks in the
		/// event handlers skip it afterwards. The workspace is cleared both before and after the
		/// controls are disposed.
		/// </summary>
		private void ClenaupViaDispose() {
			ribbonControl.ButtonSpecs.Clear();
			// Removing a freshly created delegate works because delegate equality compares target
			// and method, not instance.
			mAboutButtonSpec.Click -= new System.EventHandler(mAboutButtonSpec_Click);
			mHelpButtonSpec.Click -= new System.EventHandler(mHelpButtonSpec_Click);
			mAboutButtonSpec.Dispose();
			mHelpButtonSpec.Dispose();
			WindowManager = null;
			if (wiseWorkspace != null) {
				wiseWorkspace.ClearWorkspace();
			}
			if (CanvasPageControl != null) {
				CanvasPageControl.Dispose();
				CanvasPageControl = null;
			}
			if (TimelinePageControl != null) {
				TimelinePageControl.Dispose();
				TimelinePageControl = null;
			}
			if (FoilStoryboardViewControl != null) {
				FoilStoryboardViewControl.Dispose();
				FoilStoryboardViewControl = null;
			}
			if (FoilLayerViewControl != null) {
				FoilLayerViewControl.Dispose();
				FoilLayerViewControl = null;
			}

			if (wiseWorkspace != null) {
				wiseWorkspace.ClearWorkspace();
			}
		}
		/// <summary>
		/// Adds one menu item per PaletteModeManager value, with the name as text and the boxed
		/// value in Tag. GuiStyleContextMenu_Click and GuiStyleContextMenu_UpdateChecker read the
		/// mode back from Tag. Items are appended, so each call adds another full set.
		/// </summary>
		private void BuildGuiStyleContextMenu() {
			ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem v_menuItem;

			foreach (System.Enum v_enum in System.Enum.GetValues(typeof(ComponentFactory.Krypton.Toolkit.PaletteModeManager))) {
				v_menuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem(v_enum.ToString());
				if (kryptonManager.GlobalPaletteMode == (ComponentFactory.Krypton.Toolkit.PaletteModeManager)v_enum) {
					v_menuItem.Checked = true;
				}
				v_menuItem.Tag = v_enum;
				v_menuItem.Click += new System.EventHandler(GuiStyleContextMenu_Click);
				guiStylesContextMenuItems.Items.Add(v_menuItem);
			}
		}
		/// <summary>
		/// Casts every entry to KryptonContextMenuItem and its Tag to PaletteModeManager, so the
		/// collection must hold only items built by BuildGuiStyleContextMenu; any other entry
		/// throws on the cast.
		/// </summary>
		private void GuiStyleContextMenu_UpdateChecker() {
			ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem v_KryptonContextMenuItem;

			foreach (ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase v_menuItem in guiStylesContextMenuItems.Items) {
				v_KryptonContextMenuItem = (ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem)v_menuItem;
				if (kryptonManager.GlobalPaletteMode == (ComponentFactory.Krypton.Toolkit.PaletteModeManager)v_menuItem.Tag) {
					v_KryptonContextMenuItem.Checked = true;
				} else {
					v_KryptonContextMenuItem.Checked = false;
				}
			}
		}
		/// <summary>
		/// Applies the mode first and then re-syncs the check marks, so only items whose Tag equals
		/// the new GlobalPaletteMode end up checked.
		/// </summary>
		private void GuiStyleContextMenu_Click(object sender, System.EventArgs e) {
			ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem v_Item = (ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem)sender;
			kryptonManager.GlobalPaletteMode = (ComponentFactory.Krypton.Toolkit.PaletteModeManager)v_Item.Tag;
			GuiStyleContextMenu_UpdateChecker();
		}

		/// <summary>
		/// WindowManager is dereferenced without a check, so this must run before anything sets it
		/// to null.
		/// </summary>
		private void UninstallEvents() {
			WindowManager.ViewRgvs -= new System.EventHandler<NotifyArgs>(WindowManager_ViewRgvs);
			WindowManager.HideRgvs -= new System.EventHandler<NotifyArgs>(WindowManager_HideRgvs);
			WindowManager.UndoRedoChanged -= new System.EventHandler<NotifyArgs>(WindowManager_UndoRedoChanged);
			WindowManager.ProjectStatusChanged -= new System.EventHandler<NotifyArgs>(WindowManager_ProjectStatusChanged);
			WindowManager.SyncEnvDatas -= new System.EventHandler<NotifyArgs>(WindowManager_SyncEnvDatas);
			WindowManager.EditModeChanged -= new System.EventHandler<NotifyArgs>(WindowManager_EditModeChanged);
			WindowManager.EffectLevelChanged -= new System.EventHandler<NotifyArgs>(WindowManager_EffectLevelChanged);
			WindowManager.Execute -= new System.EventHandler<ExecuteArgs>(WindowManager_Execute);
			WindowManager.Idel -= new System.EventHandler<NotifyArgs>(WindowManager_Idel);
			WindowManager.ApplicationStarted -= new System.EventHandler<NotifyArgs>(WindowManager_ApplicationStarted);
		}
		/// <summary>
		/// Each call adds another subscription, so calling it twice on the same manager makes every
		/// handler run twice per event.
		/// </summary>
		private void InstallEvents() {
			WindowManager.ViewRgvs += new System.EventHandler<NotifyArgs>(WindowManager_ViewRgvs);
			WindowManager.HideRgvs += new System.EventHandler<NotifyArgs>(WindowManager_HideRgvs);
			WindowManager.UndoRedoChanged += new System.EventHandler<NotifyArgs>(WindowManager_UndoRedoChanged);
			WindowManager.ProjectStatusChanged += new System.EventHandler<NotifyArgs>(WindowManager_ProjectStatusChanged);
			WindowManager.SyncEnvDatas += new System.EventHandler<NotifyArgs>(WindowManager_SyncEnvDatas);
			WindowManager.EditModeChanged += new System.EventHandler<NotifyArgs>(WindowManager_EditModeChanged);
			WindowManager.EffectLevelChanged += new System.EventHandler<NotifyArgs>(WindowManager_EffectLevelChanged);
			WindowManager.Execute += new System.EventHandler<ExecuteArgs>(WindowManager_Execute);
			WindowManager.Idel += new System.EventHandler<NotifyArgs>(WindowManager_Idel);
			WindowManager.ApplicationStarted += new System.EventHandler<NotifyArgs>(WindowManager_ApplicationStarted);
		}

		private void WindowManager_ApplicationStarted(object sender, NotifyArgs e) {
			OnApplicationStarted();
		}
		private void WindowManager_Idel(object sender, NotifyArgs e) {
			// Delayed commands run before the focus check, and nothing runs until FormReady is
			// true.
			if (FormReady && WindowManager != null) {
				WindowManager.ExecuteDelayedCommands();
				DeterminateFocusLost();
			}
		}
		private void WindowManager_Execute(object sender, ExecuteArgs e) {
			// Only ActivateCanvasControl is handled here; it is marked handled even when no canvas
			// control exists, and other commands leave Handled untouched.
			switch (e.Command) {
				case EnumValues.ActivateCanvasControl:
					e.Handled = true;
					if (CanvasPageControl != null) {
						CanvasPageControl.Focus();
					}
					break;
			}
		}
		private void WindowManager_EffectLevelChanged(object sender, NotifyArgs e) {
			if (debugEffectLevelRibbonGroupComboBox != null) {
				debugEffectLevelRibbonGroupComboBox_UpdateSelection();
			}
		}
		private void WindowManager_EditModeChanged(object sender, NotifyArgs e) {
			if (debugEditModeRibbonGroupComboBox != null) {
				debugEditModeRibbonGroupComboBox_UpdateSelection();
			}
		}
		private void WindowManager_SyncEnvDatas(object sender, NotifyArgs e) {
			SaveEnv();
		}
		private void WindowManager_ProjectStatusChanged(object sender, NotifyArgs e) {
			UpdateProjectCommands();
		}
		private void WindowManager_UndoRedoChanged(object sender, NotifyArgs e) {
			UpdateUndoRedoCommands();
		}
		private void WindowManager_HideRgvs(object sender, NotifyArgs e) {
			// Idle handling stays suspended while the native controls are detached; the finally
			// block re-permits it even if a setter throws, and such an exception propagates to the
			// caller.
			try {
				melveLia.Heroglyph.UI.WindowManager.ForbidIdelHandling();

				if (CanvasPageControl != null) {
					CanvasPageControl.Win32Ctrl = null;
				}
				if (TimelinePageControl != null) {
					TimelinePageControl.Win32Ctrl = null;
				}

			} finally {
				melveLia.Heroglyph.UI.WindowManager.PermitIdelHandling();
			}
		}
		private void WindowManager_ViewRgvs(object sender, NotifyArgs e) {
			// The layout is opened outside the try block, so its exceptions are not passed to
			// HandleError and idle handling is not yet forbidden while it runs.
			if (WorkspaceLoaded == false) {
				OpenWorkspaceLayout();
			}
			try {
				melveLia.Heroglyph.UI.WindowManager.ForbidIdelHandling();

				melveLiaIntuiUiV1.IApplication v_app;

				v_app = WindowManager.Application;
				// Native controls are created only where none is attached, so repeated events do
				// not replace existing ones.
				if ((CanvasPageControl != null) && (CanvasPageControl.Win32Ctrl == null)) {
					CanvasPageControl.Win32Ctrl = v_app.MakeWin32Control("MainRGVS");
				}
				if ((TimelinePageControl != null) && (TimelinePageControl.Win32Ctrl == null)) {
					TimelinePageControl.Win32Ctrl = v_app.MakeWin32Control("Timeline");
				}
				// Started only after both controls are attached; any exception goes to HandleError
				// and the timer stays stopped.
				refreshCtrlTimer.Start();
			} catch (System.Exception exc) {
				melveLia.Heroglyph.UI.WindowManager.HandleError(exc);
			} finally {
				melveLia.Heroglyph.UI.WindowManager.PermitIdelHandling();
			}
		}

		/// <summary>
		/// Uses the same forbid/permit pairing as the handlers above so idle work cannot run during
		/// the refresh.
		/// </summary>
		private void RgvsRedraw() {
			try {
				melveLia.Heroglyph.UI.WindowManager.ForbidIdelHandling();

				if (CanvasPageControl != null) {
					CanvasPageControl.Refresh();
				}
				if (TimelinePageControl != null) {
					TimelinePageControl.Refresh();
				}

			} finally {
				melveLia.Heroglyph.UI.WindowManager.PermitIdelHandling();
			}
		}

		private void OnApplicationStarted() {
			// With a project already created the form is shown at once; otherwise
			// ApplicationStarted_ShowWelcome is subscribed to IdelOneShot.
			if (ProjectStatus.CurrentNoCached(WindowManager).Created) {
				Hidden = false;
				ApplicationStarted = true;
			} else {
				WindowManager.IdelOneShot += new System.EventHandler<NotifyArgs>(ApplicationStarted_ShowWelcome);
			}
		}
		private void ApplicationStarted_ShowWelcome(object sender, NotifyArgs e) {
			// If no project exists after the new-project action, the application quits and Hidden
			// stays true, so the form is never shown.
			AppGuardian.PerformNewProjectActionIfClosed(true);
			if (WindowManager.ProjectCreated) {
				AppGuardian.NewProjectEnabled = true;
				Hidden = false;
				ApplicationStarted = true;
			} else {
				WindowManager.ExecuteCommand(EnumValues.Quit);
			}
		}
		private void UpdateRecentDocuments() {
			// The list is cleared before reading, so an empty store or an early exception leaves
			// it empty or partly filled.
			ribbonControl.RibbonAppButton.AppButtonRecentDocs.Clear();
			try {
				int num;
				melveLiaIntuiUiV1.IGenomeValue v_value = WindowManager.Values[EnumValues.RecentDocuments];

				const int maxRecentDocumentsCount = 9; // maximum
				int count = maxRecentDocumentsCount;

				// count starts at 9 and drops after every item that has a successor, and the loop
				// stops when it reaches 0. With 12 stored entries, the ninth item is followed by
				// Next true, num becomes 0 and the loop exits after 9 items. With 3 entries, Next
				// returns false after the third, giving 3.
				if (v_value.Begin()) {
					do {
						string filename = v_value.ReadString("Filename");
						ComponentFactory.Krypton.Ribbon.KryptonRibbonRecentDoc v_RecentDoc = new ComponentFactory.Krypton.Ribbon.KryptonRibbonRecentDoc();
						v_RecentDoc.Click += new System.EventHandler(RecentDocumentItem_Click);
						v_RecentDoc.Text = filename;
						ribbonControl.RibbonAppButton.AppButtonRecentDocs.Add(v_RecentDoc);
						if (v_value.Next() == false) {
							break;
						}
						num = count - 1;
						count = num;
					} while (num > 0);
				}
			} catch (System.Exception exc) {
				melveLia.Heroglyph.UI.WindowManager.HandleError(exc);
			}

		}
		private void RecentDocumentItem_Click(object sender, System.EventArgs e) {
			ComponentFactory.Krypton.Ribbon.KryptonRibbonRecentDoc v_RecentDoc = (ComponentFactory.Krypton.Ribbon.KryptonRibbonRecentDoc)sender;
			// The recent-document text holds the stored filename, so it is passed directly as the
			// project path.
			WindowManager.OpenProject(v_RecentDoc.Text);
		}

		private void SaveEnv() {
			// Nothing is written before startup finishes, so the hidden start-up window cannot
			// overwrite the stored layout.
			if (ApplicationStarted == false) {
				return;
			}
			CustomValue v_Env_Bounds = null;
			CustomValue v_Env_WindowState = null;
			try {
				// Save default window size and position:
				if (WindowManager.AppEnvValue != null) {
					v_Env_Bounds = new CustomValue("ProfessinalForm/Bounds", WindowManager.AppEnvValue);
					v_Env_WindowState = new CustomValue("ProfessinalForm/WindowState", WindowManager.AppEnvValue);
					// Bounds are stored only in Normal state, so a maximized or minimized window
					// keeps the last normal rectangle on disk.
					if (WindowState == System.Windows.Forms.FormWindowState.Normal) {
						v_Env_Bounds.Rectangle = Bounds;
					}
					v_Env_WindowState.Enum = WindowState;
				} else {
					melveLia.UI.Protocol.PrintWarn("ProfessionalForm::SaveEnv() WindowManager.AppEnvValue == null: Skip operation");
				}
			} finally {
				if (v_Env_Bounds != null) {
					v_Env_Bounds.Dispose();
				}
				if (v_Env_WindowState != null) {
					v_Env_WindowState.Dispose();
				}
			}
		}
		private void LoadEnv() {
			CustomValue v_Env_Bounds = null;
			CustomValue v_Env_WindowState = null;
			try {
				// Load default window size and position:
				if (WindowManager.AppEnvValue != null) {
					v_Env_Bounds = new CustomValue("ProfessinalForm/Bounds", WindowManager.AppEnvValue);
					v_Env_WindowState = new CustomValue("ProfessinalForm/WindowState", WindowManager.AppEnvValue);
					// The state is restored before the bounds because the bounds apply only when
					// the restored state is Normal.
					if (v_Env_WindowState.Exists) {
						WindowState = (System.Windows.Forms.FormWindowState)v_Env_WindowState.GetEnum(typeof(System.Windows.Forms.FormWindowState), System.Windows.Forms.FormWindowState.Normal);
					}
					if (v_Env_Bounds.Exists) {
						if (WindowState == System.Windows.Forms.FormWindowState.Normal) {
							Bounds = v_Env_Bounds.Rectangle;
						}
					} else {
						// Use first time default values 
						System.Drawing.Rectangle v_Rect = System.Windows.Forms.Screen.GetWorkingArea(this);
						int v_wx = v_Rect.Width / 8;
						int v_wy = v_Rect.Height / 8;
						v_Rect.Width -= v_wx;
						v_Rect.Height -= v_wy;
						v_Rect.X += v_wx / 2;
						v_Rect.Y += v_wy / 2;
						Bounds = v_Rect;
					}
				} else {
					melveLia.UI.Protocol.PrintWarn("ProfessionalForm::LoadEnv() WindowManager.AppEnvValue == null: Skip operation");
				}
			} finally {
				if (v_Env_Bounds != null) {
					v_Env_Bounds.Dispose();
				}
				if (v_Env_WindowState != null) {
					v_Env_WindowState.Dispose();
				}
			}
		}

		private void DetectHelpFile() {
			HelpInfo v_HelpInfo = HelpInfo.Current(WindowManager);
			// If HelpInfo is null or has no CHM, HelpNamespace keeps its current value.
			if ((v_HelpInfo != null) && v_HelpInfo.HasCHM) {
				helpProvider.HelpNamespace = v_HelpInfo.Chm;
			}
		}
		private void RefreshWindowTitel() {
			// The localized name is looked up once and cached; an empty result is looked up again
			// on the next call.
			if (string.IsNullOrEmpty(mAppName)) {
				mAppName = this.WindowManager.LocalizedText(EnumTxt.ApplicationName);
			}
			if (string.IsNullOrEmpty(ProjectFilename)) {
				Text = mAppName;
			} else {
				// For ProjectFilename "C:\p\Demo.prj" with unsaved changes, the title becomes
				// "Demo* - " followed by the application name.
				Text = string.Format("{0}{1} - {2}", System.IO.Path.GetFileNameWithoutExtension(ProjectFilename), ProjectModified ? "*" : "", mAppName);
			}
		}

		private void DeterminateFocusLost() {
			// FocusLost_Stat acts as a latch, so OnFocusLost fires once per change from focused to
			// unfocused rather than on every idle tick.
			System.IntPtr v_hWnd = GetFocus();
			if (v_hWnd == System.IntPtr.Zero) {
				if (FocusLost_Stat == true) {
					FocusLost_Stat = false;
					OnFocusLost();
				}
			} else {
				FocusLost_Stat = true;
			}
		}
		private void OnFocusLost() {
			// Flushes both value caches, clears the image cache and forces a garbage collection.
			melveLia.UI.Protocol.PrintInit("OnFocusLost: Flush Caches");
			WindowManager.Values.FlushValueCache();
			WindowManager.ValuesApplication.FlushValueCache();
			WindowManager.ImageCache.Clear();
			System.GC.Collect();
		}

		protected override void WndProc(ref System.Windows.Forms.Message m) {
			// For WM_ENABLE a non-zero WParam means enabled; the state is mirrored to mWM before
			// the message is always passed on to the base class.
			const int WM_ENABLE = 0x000A;
			switch (m.Msg) {
				case WM_ENABLE:
					if (mWM != null) {
						mWM.ToolWindowEnabled = (bool)(m.WParam != System.IntPtr.Zero);
					}
					break;
			}
			base.WndProc(ref m);
		}
		protected override void SetVisibleCore(bool value) {
			// stop flashing when hidden
			base.SetVisibleCore((value == true) && (Hidden == false));
		}

		protected override void OnEnabledChanged(System.EventArgs e) {
			base.OnEnabledChanged(e);
			// The galleries are re-enabled only when the form becomes enabled; disabling leaves
			// their state unchanged.
			if (Enabled) {
				presetsGlyphDesignRibbonGroupGallery.Enabled = true;
				presetsEffectRibbonGroupGallery.Enabled = true;
				routeDesignPresetsRibbonGroupGallery.Enabled = true;
				imageDesignPresetsRibbonGroupGallery.Enabled = true;
			}
		}
		private void KryptonCommand_Execute(object sender, System.EventArgs e) {
			ComponentFactory.Krypton.Toolkit.KryptonCommand v_kryptonCommand = (ComponentFactory.Krypton.Toolkit.KryptonCommand)sender;
			// Tag must hold the command name as a string; any other type throws on the cast.
			string v_command = (string)v_kryptonCommand.Tag;
			if (WindowManager != null) {
				WindowManager.ExecuteCommand(v_command);
			}
		}
		private void quitCommand_Execute(object sender, System.EventArgs e) {
			this.Close();
		}
		private void saveProjectAndExitCommand_Execute(object sender, System.EventArgs e) {
			this.Close();
		}

		internal string ProjectFilename {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return mProjectFilename; }
			set { mProjectFilename = value; }
		}
		internal bool ProjectModified {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return mProjectModified; }
			set { mProjectModified = value; }
		}

		internal bool Hidden {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return mHidden; }
			set {
				// Visibility is recomputed only on a real change, so setting the same value does
				// nothing.
				if (mHidden != value) { // Only if
					mHidden = value;
					SetVisibleCore(true);
				}
			}
		}

		/// <summary>
		/// Needs a live WindowManager. The block-align and keep-proportional commands also copy
		/// TextLine1 into Text, the others set only TextLine1, and keep-proportional gets no
		/// tooltip.
		/// </summary>
		private void UpdateLocalizedOptionCommandos() {

			blockAlignSafeAreaOptionCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.BlockAlignSafeArea);
			blockAlignSafeAreaOptionCommand.Text = blockAlignSafeAreaOptionCommand.TextLine1;
			blockAlignSafeAreaOptionRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.BlockAlignSafeArea);

			keepProportionalOptionCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.KeepProportional);
			keepProportionalOptionCommand.Text = keepProportionalOptionCommand.TextLine1;

			extendeColorSpaceCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.ExtendeColorSpace);
			extendeColorSpaceRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.ExtendeColorSpace);

			rollOptimizerCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.RollOptimizer);
			rollOptimizerRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.RollOptimizer);

			flickerFilterCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.FlickerFilter);
			flickerFilterRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.FlickerFilter);

			displayTextSafeBordersCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.ShowTextSafeBorders);
			displayTextSafeBordersRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.ShowTextSafeBorders);

			displayTransparentCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.ShowTransparentBackground);
			displayTransparentRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.ShowTransparentBackground);

			displayVideoBackgroundCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.ShowVideoBackground);
			displayVideoBackgroundRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.ShowVideoBackground);

			createNewGfxBoxOptionCommand.TextLine1 = WindowManager.LocalizedLabelText(EnumOptions.CreateNewGfxBox);
			insertSymbolNewBoxOptionRibbonGroupCheckBox.ToolTipBody = WindowManager.LocalizedTooltipText(EnumOptions.CreateNewGfxBox);
		}
		#endregion Topic: Construction
	}
}
