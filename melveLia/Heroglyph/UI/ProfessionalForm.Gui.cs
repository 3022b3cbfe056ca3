/*
 * Connects the main ribbon form to a WindowManager and keeps its UI in step with it. It loads
 * ribbon captions through the manager's localized texts. It enables undo, redo and project
 * commands from status values read from the manager. It builds the workspace pages (canvas,
 * timeline, storyboard, layers, test) on demand through the workspace's cell and page callbacks.
 * It switches the ribbon's contextual tabs from the domain and font state, and it adds a license
 * upgrade tab. Assigning WindowManager tears down the old links and builds new ones in a fixed
 * order. The Load handler runs the startup sequence and sets FormReady as its last state change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI
{
    using melveLia.UI;

    public partial class ProfessionalForm : IWindowManagerRef
    {
        #region Localization
        /// <summary>
        /// Fetches each caption from WindowManager.LocalizedText by its EnumTxt key and writes it
        /// into the ribbon's built-in strings, groups, gears and tabs, so WindowManager must be set
        /// first. The shared "Presets" text is looked up once and reused for every presets group.
        /// </summary>
        private void UpdateLocalizedRibbonItems()
        {
            var presets = WindowManager.LocalizedText(EnumTxt.Presets);

            // RibbonStrings hold the ribbon control's own texts for its Quick Access Toolbar menu,
            // minimize option and color pickers; they are translated here along with the form's
            // own items.
            ribbonControl.RibbonStrings.CustomizeQuickAccessToolbar = WindowManager.LocalizedText(EnumTxt.RibbonCustomizeQuickAccessToolbar);
            ribbonControl.RibbonStrings.Minimize = WindowManager.LocalizedText(EnumTxt.RibbonMinimize);
            ribbonControl.RibbonStrings.ShowAboveRibbon = WindowManager.LocalizedText(EnumTxt.RibbonShowAboveRibbon);
            ribbonControl.RibbonStrings.ShowBelowRibbon = WindowManager.LocalizedText(EnumTxt.RibbonShowBelowRibbon);
            ribbonControl.RibbonStrings.NoColor = WindowManager.LocalizedText(EnumTxt.RibbonNoColor);
            ribbonControl.RibbonStrings.RecentColors = WindowManager.LocalizedText(EnumTxt.RibbonRecentColors);
            ribbonControl.RibbonStrings.RecentDocuments = WindowManager.LocalizedText(EnumTxt.RibbonRecentDocuments);
            ribbonControl.RibbonStrings.StandardColors = WindowManager.LocalizedText(EnumTxt.RibbonStandardColors);
            ribbonControl.RibbonStrings.ThemeColors = WindowManager.LocalizedText(EnumTxt.RibbonThemeColors);
            ribbonControl.RibbonStrings.MoreColors = WindowManager.LocalizedText(EnumTxt.MoreColors);

            designPresetsRibbonGroup.TextLine1 = presets;
            imagePresetsRibbonGroup.TextLine1 = presets;
            effectPresetsRibbonGroup.TextLine1 = presets;
            routePresetsRibbonGroup.TextLine1 = presets;
            imagePresetsRibbonGroup.TextLine1 = presets;

            clipboardRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Clipboard);

            paragraphRibbonGroup1.TextLine1 = WindowManager.LocalizedText(EnumTxt.Paragraph);
            // Copies the first paragraph group's caption, so this line must stay after the one
            // above it or the second group gets the old text.
            paragraphRibbonGroup2.TextLine1 = paragraphRibbonGroup1.TextLine1;
            alignRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Alignment);
            kerningRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Kerning);
            fontRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Font);
            designAttrRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Attributes);
            glyphFlipRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Flip);
            layoutMetricRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.LayoutMetric);
            effectTimingRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Timing);

            // Gear captions are set on TextLine1 just like the group captions.
            routeBoldGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Thickness);
            travelerWalkingPresetGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.RetraceRoute);
            framePresetGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.FrameStyle);

            dashGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Dash);
            boldGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Bold);
            italicGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Italic);

            tubeGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Tube);
            symbolPresetGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Symbol);
            formPresetGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Form);
            opacityGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Opacity);
            blurGear.TextLine1 = WindowManager.LocalizedText(EnumTxt.Blur);

            // The contextual tab takes its text from its context title, so the title is set first;
            // route and image tabs follow the same order.
            routeRibbonContext.ContextTitle = WindowManager.LocalizedText(EnumTxt.RibbonRoute);
            routeRibbonTab.Text = routeRibbonContext.ContextTitle;

            imageRibbonContext.ContextTitle = WindowManager.LocalizedText(EnumTxt.RibbonImage);
            imageRibbonTab.Text = imageRibbonContext.ContextTitle;

            ribbonControl.RibbonAppButton.AppButtonText = WindowManager.LocalizedText(EnumTxt.RibbonButtonFile);
            homeRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonStart);
            insertRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonInsert);
            designRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonDesign);
            layoutRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonLayout);
            effectsRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonEffects);
            displayRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonView);
            pluginRibbonTab.Text = WindowManager.LocalizedText(EnumTxt.RibbonHost);

            displayBordersRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Frame);
            routeEditModeRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.EditRoutGroup);
            editRibbonGroup2.TextLine1 = WindowManager.LocalizedText(EnumTxt.Edit);
            routePathRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Path);
            routePathBlurRibbonGroupButton.TextLine1 = WindowManager.LocalizedText(EnumTxt.Smooth);
            routePathDirectionRibbonGroupButton.TextLine1 = WindowManager.LocalizedText(EnumTxt.Direction);
            insertFoilRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Timline);
            displayBackgroundRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Background);
            displayBordersRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Border);
            pluginRenderRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Rendering);
            designFeatureRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Characteristics);
            effectSpeedRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Speed);
            designTextureRibbonGroupColorButton.TextLine1 = WindowManager.LocalizedText(EnumTxt.Surface);
            insertWizardRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Wizard);
            insertSymbolRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Graphics);
            // A colon is appended after the localized word, e.g. a text "Horizontal" becomes the
            // label "Horizontal:".
            kerningSpacingRibbonGroupLabel.TextLine1 = WindowManager.LocalizedText(EnumTxt.ShortWord_Horizonal) + ":";
            kerningBaselineRibbonGroupLabel.TextLine1 = WindowManager.LocalizedText(EnumTxt.ShortWord_Vertical) + ":";
            pluginRenderOptionRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Options);
            routeTimeRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Pause);

            imageTextureRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Texture);
            imageMaskRibbonGroup.TextLine1 = WindowManager.LocalizedText(EnumTxt.Mask);
            // The mask gear reuses the mask group's caption and must follow the line above it.
            maskPresetGear.TextLine1 = imageMaskRibbonGroup.TextLine1;
        }
        /// <summary>
        /// Runs the three localization passes: commands, ribbon items, then option commands.
        /// HeroglyphForm_Load calls it once the workspace and command states are set up.
        /// </summary>
        private void UpdateLocalizedTexts()
        {
            UpdateLocalizedCommandos();
            UpdateLocalizedRibbonItems();
            UpdateLocalizedOptionCommandos();
        }
        #endregion

        #region Update Commandos
        /// <summary>
        /// Reads the undo/redo status value from the manager and enables each command only when its
        /// step count is above zero, e.g. Undo.Steps = 3 enables undo while Redo.Steps = 0 disables
        /// redo.
        /// </summary>
        private void UpdateUndoRedoCommands()
        {
            melveLiaIntuiUiV1.IGenomeValue val = WindowManager.Values[EnumValues.UndoRedoStatus];
            undoCommand.Enabled = (val.ReadInt32("Undo.Steps") > 0);
            redoCommand.Enabled = (val.ReadInt32("Redo.Steps") > 0);
        }

        /// <summary>
        /// Takes a ProjectStatus snapshot and copies its enable flags onto the project commands.
        /// Save-and-exit follows the CmdSaveAsProjectEnabled flag.
        /// </summary>
        private void UpdateProjectCommands()
        {
            ProjectStatus status = ProjectStatus.Current(WindowManager);
            openProjectCommand.Enabled = status.CmdOpenProjectEnabled;
            saveProjectCommand.Enabled = status.CmdSaveProjectEnabled;
            saveAsProjectCommand.Enabled = status.CmdSaveAsProjectEnabled;
            saveProjectAndExitCommand.Enabled = status.CmdSaveAsProjectEnabled;

            // Modified and Filename are stored before RefreshWindowTitel so the title is built
            // from the new values.
            this.ProjectModified = status.Modified;
            this.ProjectFilename = status.Filename;

            RefreshWindowTitel();
        }
        #endregion

        #region WindowManager Events
        /// <summary>
        /// The setter only acts when the value changes, so assigning the same instance does
        /// nothing. A non-null old manager is detached (ribbon context, control links, events),
        /// then a non-null new one is attached in the reverse order (events, links, LoadEnv, ribbon
        /// context). Assigning null only detaches.
        /// </summary>
        public WindowManager WindowManager
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWM; }
            set
            {
                if (mWM != value)
                {
                    if (mWM != null)
                    {
                        // Detaching runs while mWM still holds the old manager, because
                        // UninstallRibbonContext removes its handlers through the WindowManager
                        // property.
                        UninstallRibbonContext();
                        UnlinkControls();
                        UninstallEvents();
                    }

                    mWM = value;

                    if (mWM != null)
                    {
                        InstallEvents();
                        LinkControls();
                        LoadEnv();
                        // Runs last because it immediately calls UpdateRibbonContext, which reads
                        // domain and font state from the new manager.
                        InstallRibbonContext();
                    }
                }
            }
        }
        #endregion

        #region Workspace
        /// <summary>
        /// Disposes any earlier canvas control and builds a fresh one that fills a KryptonPage
        /// titled with the localized workspace title. The control gets the current manager and the
        /// form's start, stop, first and last commands for its play control.
        /// </summary>
        private global::ComponentFactory.Krypton.Navigator.KryptonPage MakeCanvasPage()
        {
            if (CanvasPageControl != null)
                CanvasPageControl.Dispose();

            CanvasPageControl = new Controls.CanvasPageControl();

            var page = new global::ComponentFactory.Krypton.Navigator.KryptonPage(WindowManager.LocalizedText(EnumTxt.WorkspaceTitle));
            CanvasPageControl.Dock = DockStyle.Fill;
            CanvasPageControl.WindowManager = WindowManager;
            CanvasPageControl.PlayControl.StartPlayCommand = startPlayCommand;
            CanvasPageControl.PlayControl.StopPlayCommand = stopPlayCommand;
            CanvasPageControl.PlayControl.StepToFirstCommand = gotoFirstTimeCommand;
            CanvasPageControl.PlayControl.StepToLastCommand = gotoLastTimeCommand;
            page.Controls.Add(CanvasPageControl);

            return page;
        }

        /// <summary>
        /// Same pattern as the canvas page: dispose any earlier timeline control, create a new one,
        /// fill the page and hand it the manager.
        /// </summary>
        private global::ComponentFactory.Krypton.Navigator.KryptonPage MakeTimelinePage()
        {
            if (TimelinePageControl != null)
                TimelinePageControl.Dispose();

            TimelinePageControl = new Controls.TimelinePageControl();

            global::ComponentFactory.Krypton.Navigator.KryptonPage page = new global::ComponentFactory.Krypton.Navigator.KryptonPage(WindowManager.LocalizedText(EnumTxt.WorkspaceTimeline));
            TimelinePageControl.Dock = DockStyle.Fill;
            TimelinePageControl.WindowManager = WindowManager;
            page.Controls.Add(TimelinePageControl);

            return page;
        }

        /// <summary>
        /// The storyboard page uses a FoilViewControl with its FoilKind left at the default.
        /// </summary>
        private global::ComponentFactory.Krypton.Navigator.KryptonPage MakeFoilStoryboardViewPage()
        {
            if (FoilStoryboardViewControl != null)
                FoilStoryboardViewControl.Dispose();

            FoilStoryboardViewControl = new Controls.FoilViewControl();

            global::ComponentFactory.Krypton.Navigator.KryptonPage page = new global::ComponentFactory.Krypton.Navigator.KryptonPage(WindowManager.LocalizedText(EnumTxt.WorkspaceStoryboard));
            FoilStoryboardViewControl.Dock = DockStyle.Fill;
            FoilStoryboardViewControl.WindowManager = WindowManager;
            page.Controls.Add(FoilStoryboardViewControl);

            return page;
        }

        /// <summary>
        /// The layers page uses the same control type as the storyboard but sets FoilKind to Layer.
        /// </summary>
        private global::ComponentFactory.Krypton.Navigator.KryptonPage MakeFoilLayerViewPage()
        {
            if (FoilLayerViewControl != null)
                FoilLayerViewControl.Dispose();

            FoilLayerViewControl = new Controls.FoilViewControl();
            FoilLayerViewControl.FoilKind = UI.Controls.FoilViewControl.FoilType.Layer;
            global::ComponentFactory.Krypton.Navigator.KryptonPage page = new global::ComponentFactory.Krypton.Navigator.KryptonPage(WindowManager.LocalizedText(EnumTxt.WorkspaceLayers));
            FoilLayerViewControl.Dock = DockStyle.Fill;
            FoilLayerViewControl.WindowManager = WindowManager;
            page.Controls.Add(FoilLayerViewControl);

            return page;
        }

        /// <summary>
        /// Wraps the handle returned by Application.MakeWin32Control("Test") in a Win32Control. The
        /// page title is the fixed text "Test", and this control is not given the WindowManager.
        /// </summary>
        private global::ComponentFactory.Krypton.Navigator.KryptonPage MakeTestPage()
        {
            if (TestControl != null)
                TestControl.Dispose();

            TestControl = new Win32Control(WindowManager.Application.MakeWin32Control("Test"));

            global::ComponentFactory.Krypton.Navigator.KryptonPage page = new global::ComponentFactory.Krypton.Navigator.KryptonPage("Test");
            TestControl.Dock = DockStyle.Fill;
            page.Controls.Add(TestControl);

            return page;
        }

        /// <summary>
        /// Clears the manager on each page control and on the component that exists. Page controls
        /// are null-checked because they only exist after the workspace has asked for their pages.
        /// The zoom tool strip is used without a check.
        /// </summary>
        private void UnlinkControls()
        {
            if (CanvasPageControl != null)
                CanvasPageControl.WindowManager = null;
            if (TimelinePageControl != null)
                TimelinePageControl.WindowManager = null;
            if (FoilStoryboardViewControl != null)
                FoilStoryboardViewControl.WindowManager = null;
            if (FoilLayerViewControl != null)
                FoilLayerViewControl.WindowManager = null;
            if (windowManagerComponent != null)
                windowManagerComponent.WindowManager = null;
            rgvsZoomToolStrip.WindowManager = null;
        }

        /// <summary>
        /// Mirror of UnlinkControls: hands the current manager to every existing page control, the
        /// component and the zoom tool strip.
        /// </summary>
        private void LinkControls()
        {
            if (CanvasPageControl != null)
                CanvasPageControl.WindowManager = WindowManager;
            if (TimelinePageControl != null)
                TimelinePageControl.WindowManager = WindowManager;
            if (FoilStoryboardViewControl != null)
                FoilStoryboardViewControl.WindowManager = WindowManager;
            if (FoilLayerViewControl != null)
                FoilLayerViewControl.WindowManager = WindowManager;
            if (windowManagerComponent != null)
                windowManagerComponent.WindowManager = WindowManager;
            rgvsZoomToolStrip.WindowManager = WindowManager;
        }

        /// <summary>
        /// When a project already exists, calls the ViewRgvs handler directly with null event args
        /// to build its view controls.
        /// </summary>
        private void LoadDynGuiControls()
        {
            if (WindowManager.ProjectCreated)
            {
                WindowManager_ViewRgvs(this, null);
            }
        }

        /// <summary>
        /// Clears the workspace and opens the canvas, timeline, storyboard and layers pages in that
        /// order; the test page is not opened here. Setting WorkspaceLoaded keeps
        /// HeroglyphForm_Load from rebuilding the layout again.
        /// </summary>
        private void OpenWorkspaceLayout()
        {
            wiseWorkspace.ClearWorkspace();

            wiseWorkspace.OpenPage("Canvas");
            wiseWorkspace.OpenPage("Timeline");
            wiseWorkspace.OpenPage("Storyboard");
            wiseWorkspace.OpenPage("Layers");
            WorkspaceLoaded = true;
        }

        /// <summary>
        /// Chooses the workspace cell that will host a page. Canvas and Timeline each get their own
        /// cell named after the page. Storyboard and Layers share one cell named "Foils". Any other
        /// name throws.
        /// </summary>
        private void wiseWorkspace_PageCell(string layoutName, melveLia.UI.Workspace.WiseWorkspaceProperty prop, out global::ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell cell)
        {
            switch (prop.UniqueName)
            {
                case "Canvas":
                case "Timeline":
                    cell = wiseWorkspace.CellOfName(prop.UniqueName);
                    if (cell == null)
                    {
                        // When the cell does not exist yet, a sequence is looked up by its sibling
                        // page names. If none is found, a new vertical sequence is added to the
                        // workspace, and the new cell is appended to it.
                        var seq = wiseWorkspace.SequenceOfNames("Timeline", "Canvas");
                        if (seq == null)
                        {
                            seq = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence(Orientation.Vertical);
                            wiseWorkspace.AddSequence(seq);
                        }
                        cell = wiseWorkspace.MakeCell(prop.UniqueName);
                        seq.Children.Add(cell);
                    }
                    return;

                case "Layers":
                case "Storyboard":
                    // Both foil pages resolve to the "Foils" cell, so whichever page comes second
                    // reuses the cell created for the first.
                    cell = wiseWorkspace.CellOfName("Foils");
                    if (cell == null)
                    {
                        var seq = wiseWorkspace.SequenceOfNames("Storyboard", "Layers");
                        if (seq == null)
                        {
                            seq = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence(Orientation.Vertical);
                            wiseWorkspace.AddSequence(seq);
                        }
                        cell = wiseWorkspace.MakeCell("Foils");
                        seq.Children.Add(cell);
                    }
                    return;

                case "Test":
                    cell = wiseWorkspace.CellOfName(prop.UniqueName);
                    if (cell == null)
                    {
                        var seq = wiseWorkspace.SequenceOfNames("Test");
                        if (seq == null)
                        {
                            seq = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence(Orientation.Vertical);
                            wiseWorkspace.AddSequence(seq);
                        }
                        cell = wiseWorkspace.MakeCell(prop.UniqueName);
                        seq.Children.Add(cell);
                    }
                    return;

                default:
                    // There is no fallback cell; an unknown page name raises a plain Exception.
                    throw new Exception("Unknown PageName: " + prop.UniqueName);
            }
        }

        /// <summary>
        /// Builds the page for a name and marks every known page as not closable. A fixed size is
        /// applied only when the stored property has no StarSize, so a saved star size takes
        /// precedence: the timeline gets height 142, and storyboard and layers get width 190.
        /// </summary>
        private void wiseWorkspace_MakePage(string layoutName, melveLia.UI.Workspace.WiseWorkspaceProperty prop, out global::ComponentFactory.Krypton.Navigator.KryptonPage page)
        {
            switch (prop.UniqueName)
            {
                case "Canvas":
                    prop.CanClose = false;
                    page = MakeCanvasPage();
                    break;

                case "Timeline":
                    if (prop.StarSize == null)
                        prop.FixedHeightSize = 142;
                    prop.CanClose = false;
                    page = MakeTimelinePage();
                    break;

                case "Storyboard":
                    prop.CanClose = false;
                    if (prop.StarSize == null)
                        prop.FixedWidthSize = 190;
                    page = MakeFoilStoryboardViewPage();
                    break;

                case "Layers":
                    prop.CanClose = false;
                    if (prop.StarSize == null)
                        prop.FixedWidthSize = 190;
                    page = MakeFoilLayerViewPage();
                    break;

                case "Test":
                    prop.CanClose = false;
                    page = MakeTestPage();
                    break;

                default:
                    throw new Exception("Unknown PageName: " + prop.UniqueName);
            }
        }

        /// <summary>
        /// Reports the newly focused page to the manager as a Focus value carrying "Page" =
        /// FocusName. The value comes from MakeValue and is handed to SendAndDisposeValue, so it is
        /// not used afterwards. Nothing is sent without a manager.
        /// </summary>
        private void wiseWorkspace_FocusPageChanged(object sender, EventArgs e)
        {
            if (WindowManager != null)
            {
                var value = WindowManager.MakeValue();
                value.SetString("Page", wiseWorkspace.FocusName);
                WindowManager.SendAndDisposeValue(EnumValues.Focus, value);
            }
        }

        /// <summary>
        /// Activates the named page, then gives keyboard focus to the active cell. If no cell is
        /// active, nothing is focused.
        /// </summary>
        private void FocusTo(string name)
        {
            wiseWorkspace.ActiveName = name;
            if (wiseWorkspace.ActiveCell != null)
                wiseWorkspace.ActiveCell.Focus();
        }

        public void FocusToTimeline()
        {
            FocusTo("Timeline");
        }

        public void FocusToCanvas()
        {
            FocusTo("Canvas");
        }
        #endregion

        #region Context
        /// <summary>
        /// Subscribes the same handler to domain and font-info changes, then updates once so the
        /// contextual tabs match the current state straight away.
        /// </summary>
        private void InstallRibbonContext()
        {
            WindowManager.DomainChanged += OnUpdateRibbonContext;
            WindowManager.FontInfoChanged += OnUpdateRibbonContext;
            UpdateRibbonContext();
        }

        /// <summary>
        /// Must run against the same manager used in InstallRibbonContext, or the removals find no
        /// matching handlers.
        /// </summary>
        private void UninstallRibbonContext()
        {
            WindowManager.DomainChanged -= OnUpdateRibbonContext;
            WindowManager.FontInfoChanged -= OnUpdateRibbonContext;
        }

        private void OnUpdateRibbonContext(object sender, NotifyArgs e)
        {
            UpdateRibbonContext();
        }

        /// <summary>
        /// Builds a comma-terminated list of contextual tab names and assigns it to the ribbon's
        /// SelectedContext. For example, a non-Generic route piece in image mode gives
        /// "Route,Image,", while neither case gives "" and no context is selected.
        /// </summary>
        private void UpdateRibbonContext()
        {
            string ctx = "";

            DomainStatus status = DomainStatus.Current(WindowManager);
            FontInfo fontInfo = FontInfo.Current(WindowManager);

            // Generic is passed as the fallback, so a missing RoutePiece value counts as Generic
            // and adds no route context.
            PieceContentType cntType = status.GetPieceContentValue(DomainAttribute.RoutePiece, PieceContentType.Generic);
            if (cntType != PieceContentType.Generic)
                ctx = "Route,";

            if (fontInfo.ImageMode)
                ctx += "Image,";

            ribbonControl.SelectedContext = ctx;
        }
        #endregion

        #region Debug
        /// <summary>
        /// Fills the debug combo box with every EditMode.Modes value, then selects the manager's
        /// current mode.
        /// </summary>
        private void debugEditModeRibbonGroupComboBox_Init()
        {
            foreach (EditMode.Modes enumValue in System.Enum.GetValues(typeof(EditMode.Modes)))
                debugEditModeRibbonGroupComboBox.Items.Add(enumValue);
            debugEditModeRibbonGroupComboBox_UpdateSelection();
        }

        private void debugEditModeRibbonGroupComboBox_UpdateSelection()
        {
            EditMode mode = EditMode.Current(WindowManager);
            debugEditModeRibbonGroupComboBox.SelectedItem = mode.Mode;
        }

        /// <summary>
        /// Builds an empty EditMode, sets it to the mode chosen in the combo box and sends it to
        /// the manager, which also disposes it.
        /// </summary>
        private void debugEditModeRibbonGroupComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            EditMode mode = EditMode.Empty(WindowManager);
            mode.Mode = (EditMode.Modes)debugEditModeRibbonGroupComboBox.SelectedItem;
            mode.SendAndDispose(WindowManager);
        }

        /// <summary>
        /// Fills the effect-level combo box with every FxLevel value, then selects the current
        /// level.
        /// </summary>
        private void debugEffectLevelRibbonGroupComboBox_Init()
        {
            foreach (var enumValue in System.Enum.GetValues(typeof(FxLevel)))
                debugEffectLevelRibbonGroupComboBox.Items.Add(enumValue);
            debugEffectLevelRibbonGroupComboBox_UpdateSelection();
        }

        private void debugEffectLevelRibbonGroupComboBox_UpdateSelection()
        {
            EffectLevel level = EffectLevel.Current(WindowManager);
            debugEffectLevelRibbonGroupComboBox.SelectedItem = level.Level;
        }

        /// <summary>
        /// Sends the chosen FxLevel to the manager as a fresh EffectLevel, mirroring the edit-mode
        /// combo box.
        /// </summary>
        private void debugEffectLevelRibbonGroupComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            EffectLevel level = EffectLevel.Empty(WindowManager);
            level.Level = (FxLevel)debugEffectLevelRibbonGroupComboBox.SelectedItem;
            level.SendAndDispose(WindowManager);
        }
        #endregion

        #region License
        /// <summary>
        /// Creates a visible ribbon button whose Tag holds the URL; LicUrlButton_Click reads the
        /// URL back from Tag. All such buttons share that one handler.
        /// </summary>
        private global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton CreateLicUrlButton(string name, string url)
        {
            var btn = new global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            btn.Visible = true;
            btn.TextLine1 = name;
            btn.Tag = url;
            btn.Click += LicUrlButton_Click;
            return btn;
        }

        /// <summary>
        /// Casts the sender back to the ribbon button, logs the URL and passes it to Process.Start.
        /// Any exception, such as a bad cast or a failed start, is logged and swallowed so the
        /// ribbon keeps working.
        /// </summary>
        private void LicUrlButton_Click(object sender, EventArgs e)
        {
            try
            {
                var btn = (global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton)sender;
                string url = (string)btn.Tag;
                Protocol.PrintUser(UserActionSource, "LicUrlButton clicked: " + url);
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Protocol.WriteException(ex);
            }
        }

        /// <summary>
        /// Adds up to two buttons for an upgrade and skips any null or empty URL. For example, an
        /// upgrade named "A" with both URLs gives "A (Information)" and "A (Shop)".
        /// </summary>
        private void MakeLicUpgrateButton(global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple dst, LicenseInfo.Upgrade upgrade)
        {
            if (!string.IsNullOrEmpty(upgrade.InfoUrl))
            {
                dst.Items.Add(CreateLicUrlButton(upgrade.Name + " (Information)", upgrade.InfoUrl));
            }
            if (!string.IsNullOrEmpty(upgrade.BuyUrl))
            {
                dst.Items.Add(CreateLicUrlButton(upgrade.Name + " (Shop)", upgrade.BuyUrl));
            }
        }

        /// <summary>
        /// Wraps an upgrade's buttons in a triple fixed at medium size. The triple is added to the
        /// group even when it ends up with no buttons.
        /// </summary>
        private void MakeLicUpgrate(global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup rgoup, LicenseInfo.Upgrade upgrade)
        {
            var triple = new global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            triple.MinimumSize = global::ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            triple.MaximumSize = global::ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            MakeLicUpgrateButton(triple, upgrade);
            rgoup.Items.Add(triple);
        }

        /// <summary>
        /// Builds the license tab at most once, guarded by mLicRibbonTab. It returns early when
        /// there is no license info, when the info disables the ribbon tab, or when there are no
        /// upgrades. Otherwise it adds a tab named by the info, holding one non-collapsible
        /// "Upgrades" group at least 100 wide with one triple per upgrade. The tab is added to the
        /// ribbon last.
        /// </summary>
        private void CreateLicRibbonTab()
        {
            if (mLicRibbonTab != null)
                return;

            LicenseInfo info = LicenseInfo.Current(WindowManager);
            if (info == null)
                return;

            if (!info.UseRibbonTab)
                return;

            if (!info.HasUpgrades)
                return;

            mLicRibbonTab = new global::ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            mLicRibbonTab.Text = info.RibbonTabName;
            mLicRibbonTab.Visible = true;

            if (info.HasUpgrades)
            {
                mLicUpgradeRibbonGroup = new global::ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
                mLicUpgradeRibbonGroup.TextLine1 = "Upgrades";
                mLicUpgradeRibbonGroup.AllowCollapsed = false;
                mLicUpgradeRibbonGroup.DialogBoxLauncher = false;
                mLicUpgradeRibbonGroup.Visible = true;
                mLicUpgradeRibbonGroup.MinimumWidth = 100;
                mLicRibbonTab.Groups.Add(mLicUpgradeRibbonGroup);

                var upgrades = info.Upgrades;
                foreach (var upgrade in upgrades)
                {
                    MakeLicUpgrate(mLicUpgradeRibbonGroup, upgrade);
                }
            }

            ribbonControl.RibbonTabs.Add(mLicRibbonTab);
        }

        #endregion

        #region Events
        /// <summary>
        /// Returns at once in the designer. At run time WindowManager must already be set, since
        /// most steps read from it. FormReady is set only after galleries, license tab, help file,
        /// workspace, command states, localization, plugin state and view controls are done.
        /// </summary>
        private void HeroglyphForm_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            imageDesignPresetGear.UpdateGallery();
            designPresetGear.UpdateGallery();
            effectPresetGear.UpdateGallery();
            routeDesignPresetGear.UpdateGallery();


            CreateLicRibbonTab();
            DetectHelpFile();
            ribbonControl.SelectedTab = homeRibbonTab;
            debugRibbonTab.Visible = false;

            BuildGuiStyleContextMenu();

            // Builds the workspace only when it is not loaded yet, so a layout already opened is
            // kept.
            if (!WorkspaceLoaded)
                OpenWorkspaceLayout();

            UpdateUndoRedoCommands();
            UpdateProjectCommands();
            UpdateLocalizedTexts();

            PluginCtrlState();
            LoadDynGuiControls();

            FormReady = true;

            Protocol.PrintUser(UserActionSource, "Show Main Form");
        }

        /// <summary>
        /// Only starts the delay timer; the start menu is not opened in this method.
        /// </summary>
        private void AutoOpenStartMenu()
        {
            openAppButtonMenuDelayTimer.Start();
        }


        /// <summary>
        /// Reads plugin mode straight from mWM. In plugin mode the plugin tab and the save-and-exit
        /// button are shown and the plain save button is hidden, and the reverse outside plugin
        /// mode.
        /// </summary>
        private void PluginCtrlState()
        {
            bool val = mWM.PluginMode;
            pluginRibbonTab.Visible = val;
            saveProjectAndExitRibbonQATButton.Visible = val;
            saveProjectRibbonQATButton.Visible = !val;
        }

        /// <summary>
        /// Forwards the closing event and its args unchanged, so the manager receives the same
        /// FormClosingEventArgs; nothing is forwarded when no manager is set.
        /// </summary>
        private void HeroglyphForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (WindowManager != null)
                WindowManager.FormClosing(sender, e);
        }

        private void smartWizGuiButtonSpec_Click(object sender, EventArgs e)
        {
            WindowManager.ShowMainGui("SmartWiz");
        }

        /// <summary>
        /// The design-presets and design-features launchers both run OpenDesignDetails; only their
        /// log texts differ.
        /// </summary>
        private void designPresetsRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            Protocol.PrintUser(UserActionSource, "Design Presets DialogBox Launcher clicked");
            WindowManager.ExecuteCommand(EnumValues.OpenDesignDetails);
        }

        private void designFeatureRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            Protocol.PrintUser(UserActionSource, "Design Features DialogBox Launcher clicked");
            WindowManager.ExecuteCommand(EnumValues.OpenDesignDetails);
        }

        /// <summary>
        /// Unlike the two launchers above, this button opens the design texture command.
        /// </summary>
        private void designFrontRibbonGroupButton_Click(object sender, EventArgs e)
        {
            Protocol.PrintUser(UserActionSource, "Design Front DialogBox Launcher clicked");
            WindowManager.ExecuteCommand(EnumValues.OpenDesignTexture);
        }

        private void effectPresetsRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            Protocol.PrintUser(UserActionSource, "Effect Presets DialogBox Launcher clicked");
            WindowManager.ExecuteCommand(EnumValues.OpenEffectDetails);
        }

        private void displayBackgroundRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            Protocol.PrintUser(UserActionSource, "Background DialogBox Launcher clicked");
            WindowManager.ExecuteCommand(EnumValues.OpenDisplaySettings);
        }

        private void fontRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
        {
            Protocol.PrintUser(UserActionSource, "Font DialogBox Launcher clicked");
            WindowManager.ExecuteCommand(EnumValues.OpenFontStyle);
        }

        #endregion
    }
}
