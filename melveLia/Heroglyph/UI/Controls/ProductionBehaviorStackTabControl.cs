/*
 * Shows a Production's result projects as tabs of a Krypton navigator. Each tab is a ProjectPage
 * whose stack control edits the Stocks of one ResultProject, built from the behaviors of the
 * selected preset. Setting Production or SelectedPreset, the add and close buttons, and tab drags
 * all update Production.ResultProducts so that a project's position in that list follows its tab
 * index. The private Stocks list caches each tab's stocks by PageIndex: SaveStocks fills it after
 * edits, and CreateResultProject draws from it before Production.Stocks, so content survives
 * preset changes and can be cloned into a new tab. Most rebuilding waits for Load, which sets
 * Loaded and creates a first tab when the production has no result projects yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Navigator;
using melveLia.Heroglyph.UI.Productions;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class ProductionBehaviorStackTabControl : UserControl, IWindowManagerRef
    {
        /// <summary>
        /// Stocks are matched to tabs by Stock.PageIndex. Closing or moving a tab drops or
        /// renumbers entries so that the indices keep following the tabs.
        /// </summary>
        private List<Stock> Stocks = new List<Stock>();

        public ProductionBehaviorStackTabControl()
        {
            InitializeComponent();

            // Cleanup runs from the Disposed event rather than from the designer's Dispose
            // override.
            Disposed += ProductionBehaviorStackTabControl_Disposed;

            // The add button is always created, but it is attached to the navigator only outside
            // the designer.
            addPageButtonSpecNavigator = new ButtonSpecNavigator();
            addPageButtonSpecNavigator.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Add16;
            addPageButtonSpecNavigator.Orientation = ComponentFactory.Krypton.Toolkit.PaletteButtonOrientation.FixedTop;
            addPageButtonSpecNavigator.Click += addPageButtonSpecNavigator_Click;
            if (!DesignMode)
            {
                navigator.Button.ButtonSpecs.Add(addPageButtonSpecNavigator);
            }
        }

        void ProductionBehaviorStackTabControl_Disposed(object sender, EventArgs e)
        {
            Disposed -= ProductionBehaviorStackTabControl_Disposed;

            // This is set first because the control stays subscribed to
            // Production.DefinitionsChanged. Later notifications still reach
            // OnProductionDefinitionsChanged, which returns early once this flag is set;
            // navigator_SelectedPageChanged checks it as well.
            InnerDisposing = true;
            addPageButtonSpecNavigator.Dispose();
            navigator.Button.ButtonSpecs.Clear();

            // Dropping the subscribers means no outside handler is called for these events during
            // or after teardown.
            Modified = null;
            SelectedResultProjectIndexChanged = null;
            SelectedPresetChanged = null;
        }

        #region Public Events

        public event EventHandler Modified;
        public event EventHandler SelectedResultProjectIndexChanged;
        public event EventHandler SelectedPresetChanged;

        #endregion

        #region Event Invocators

        public virtual void OnSelectedPresetChanged(EventArgs e)
        {
            if (SelectedPresetChanged != null)
                SelectedPresetChanged(this, e);
        }

        public virtual void OnSelectedResultProjectIndexChanged(EventArgs e)
        {
            if (SelectedResultProjectIndexChanged != null)
                SelectedResultProjectIndexChanged(this, e);
        }

        public virtual void OnModified(EventArgs e)
        {
            if (Modified != null)
                Modified(this, e);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The value is handed down to each tab's stack control. Setting a different value outside
        /// the designer pushes it to every existing tab, and tabs created later pick it up in
        /// CreateBehaviorPage.
        /// </summary>
        private WindowManager mWindowManager;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set
            {
                if (mWindowManager != value)
                {
                    mWindowManager = value;
                    if (!DesignMode)
                    {
                        UpdateWindowManager();
                    }
                }
            }
        }

        private UI.Components.WindowManagerComponent mWindowManagerComponent;
        public UI.Components.WindowManagerComponent WindowManagerComponent
        {
            get { return mWindowManagerComponent; }
            // There is no equality check: assigning the current component again removes this
            // control from it and adds it back.
            set
            {
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

        private Production mProduction;
        [Category("Behavior")]
        public Production Production
        {
            get { return mProduction; }
            set
            {
                // Switching production moves the DefinitionsChanged subscription from the old
                // production to the new one. The tabs and preset are then resynchronized as if the
                // definitions had changed.
                if (mProduction != value)
                {
                    if (mProduction != null)
                    {
                        mProduction.DefinitionsChanged -= mProduction_DefinitionsChanged;
                    }

                    mProduction = value;

                    if (mProduction != null)
                    {
                        mProduction.DefinitionsChanged += mProduction_DefinitionsChanged;
                    }

                    OnProductionDefinitionsChanged();
                }
            }
        }

        /// <summary>
        /// With no production or no presets, the preset is cleared and, if the control is loaded,
        /// the tabs lose their projects. Otherwise tabs are appended until there is one per result
        /// project, and the first preset is chosen when the current one is missing.
        /// </summary>
        private void OnProductionDefinitionsChanged()
        {
            if (InnerDisposing)
                return;

            // wasLoaded becomes true only when a preset is cleared on a loaded control; the other
            // branch refreshes through the SelectedPreset setter instead.
            bool wasLoaded = false;
            if (mProduction == null || mProduction.ProjectPresets.Count == 0)
            {
                if (mSelectedPreset != null)
                {
                    // The field is written directly, so SelectedPresetChanged is not raised for
                    // this change.
                    mSelectedPreset = null;
                    wasLoaded = Loaded;
                }
            }
            else
            {
                // The target count is read once. For example, with 3 result projects and 1 tab the
                // loop appends 2 tabs, each reusing cached stocks for its own index, and none of
                // them is selected.
                for (int count = mProduction.ResultProducts.Count; count > navigator.Pages.Count; )
                {
                    navigator.SuspendLayout();
                    AppendPage(true, false, false);
                    navigator.ResumeLayout(true);
                }

                // A preset that was removed from the production counts as missing. Assigning
                // through the property refreshes the stocks when loaded and raises
                // SelectedPresetChanged.
                if (mSelectedPreset == null ||
                    mProduction.ProjectPresets.IndexOf(mSelectedPreset) < 0)
                {
                    SelectedPreset = mProduction.ProjectPresets[0];
                }
            }

            if (wasLoaded)
            {
                RefreshStocks(false);
            }
        }

        void mProduction_DefinitionsChanged(object sender, EventArgs e)
        {
            OnProductionDefinitionsChanged();
        }

        private PresetProject mSelectedPreset;
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(typeof(Productions.PresetProject), "null")]
        public PresetProject SelectedPreset
        {
            get { return mSelectedPreset; }
            set
            {
                // Only a real change triggers work. Before Load the preset is just stored, and
                // FinishConstruction later builds projects from it.
                if (mSelectedPreset != value)
                {
                    mSelectedPreset = value;

                    if (Loaded)
                    {
                        // RefreshStocks rebuilds each tab's project for the new preset from the
                        // cached stocks.
                        RefreshStocks(true);
                    }

                    OnSelectedPresetChanged(EventArgs.Empty);
                }
            }
        }


        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedResultProjectIndex
        {
            // This index lines up with Production.ResultProducts while each tab holds a project,
            // because the rebuilding methods add projects in tab order.
            get { return navigator.SelectedIndex; }
        }

        #endregion

        /// <summary>
        /// Finds the first production stock with exactly this type and page index and takes it out
        /// of Production.Stocks, so each stored stock seeds at most one behavior. Returns null when
        /// nothing matches or there is no production.
        /// </summary>
        Stock GetProductionStack(BehaviorType type, int pageIndex)
        {
            Stock stock = null;
            if (Production != null)
            {
                foreach (var s in Production.Stocks)
                {
                    if (s.Type == type && s.PageIndex == pageIndex)
                    {
                        stock = s;
                        Production.Stocks.Remove(stock);
                        // Leaving the loop right after the removal keeps the enumeration from
                        // continuing over the changed collection.
                        break;
                    }
                }
            }
            return stock;
        }

        /// <summary>
        /// Builds a project with one stock per behavior of the selected preset, in the preset's
        /// order; with no preset the project is empty.
        /// </summary>
        ResultProject CreateResultProject(bool useStocks, int pageIndex, int sourcePageIndex)
        {
            ResultProject project = new ResultProject();

            // A non-negative source index makes the new tab take its content from that tab, as
            // when cloning the selected tab.
            int index = (sourcePageIndex >= 0) ? sourcePageIndex : pageIndex;
            StocksAtPage page = null;
            if (useStocks)
            {
                // With useStocks, the cached stocks of the source tab are consulted first, matched
                // by category, so a cached Textbox stock can fill a Textline behavior.
                page = StocksAtPage.NewPage(this, index);
            }

            if (SelectedPreset != null)
            {
                foreach (Behavior b in SelectedPreset.Behaviors)
                {
                    Stock stock = null;
                    if (page != null)
                    {
                        stock = page.GetStock(b.Type);
                    }

                    if (stock == null)
                    {
                        // The fallback to production stocks needs an exact type match.
                        stock = GetProductionStack(b.Type, index);
                    }

                    if (stock == null)
                    {
                        stock = new Stock();
                    }
                    else
                    {
                        // The project gets a fresh Stock filled from the found one by
                        // AssignFromMaster, not the found object itself.
                        Stock originalStock = stock;

                        stock = new Stock();
                        stock.AssignFromMaster(originalStock);
                    }

                    stock.Behavior = b;
                    // PageIndex is set to the target tab, not the source, so cloned stocks are
                    // later saved under the new tab.
                    stock.PageIndex = pageIndex;

                    project.Stocks.Add(stock);
                }
            }

            return project;
        }

        /// <summary>
        /// The new page is wired to this control's close and modify handlers. It gets a project
        /// only when both a production and a preset exist, and the caller decides whether that
        /// project goes into ResultProducts.
        /// </summary>
        ProjectPage CreateBehaviorPage(bool useStocks, int pageIndex, int sourcePageIndex)
        {
            ProjectPage page = new ProjectPage();
            page.WindowManager = this.WindowManager;

            page.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.Presets16;
            page.Size = new System.Drawing.Size(60, 60);
            page.Text = "";
            page.TextTitle = "";
            page.Dock = System.Windows.Forms.DockStyle.Fill;

            page.ClosePage += Page_ClosePage;
            page.Modified += Page_Modified;

            if (Production != null &&
                SelectedPreset != null)
            {
                page.Project = CreateResultProject(useStocks, pageIndex, sourcePageIndex);
                page.Project.Preset = SelectedPreset;
            }

            return page;
        }

        void Page_Modified(object sender, EventArgs e)
        {
            // Edits are copied into the cache before listeners are told.
            SaveStocks();
            OnModified(e);
        }

        void Page_ClosePage(object sender, EventArgs e)
        {
            ProjectPage page = (ProjectPage)sender;
            int pageIndex = navigator.Pages.IndexOf(page);
            // The closed tab's cached stocks are dropped while its index is still valid.
            RemovePageStocks(pageIndex);

            ClosePage(page);

            // Cached stocks of later tabs move down by one. Closing tab 1 of 3 drops cache 1 and
            // renumbers cache 2 to 1. Closing the last tab leaves pageIndex equal to the new
            // count, so nothing is shifted.
            if (pageIndex < navigator.Pages.Count)
            {
                for (int i = Stocks.Count; --i >= 0; )
                {
                    if (Stocks[i].PageIndex >= pageIndex)
                    {
                        --Stocks[i].PageIndex;
                    }
                }
            }
            OnModified(e);
        }

        /// <summary>
        /// Acts only when more than one tab exists; a lone tab keeps its place.
        /// </summary>
        void ClosePage(ProjectPage page)
        {
            navigator.SuspendLayout();
            if (navigator.Pages.Count > 1)
            {
                int oldIndex = navigator.SelectedIndex;
                // Raising the counter makes navigator_SelectedPageChanged ignore the selection
                // changes caused by the removal.
                DisableNavNotifyCount++;
                navigator.Pages.Remove(page);
                // The previous selection index is kept but clamped to the new range: with 3 tabs
                // and tab 2 selected, the selection becomes 1.
                navigator.SelectedIndex = Math.Min(oldIndex, navigator.Pages.Count - 1);

                if (page.Project != null &&
                    Production != null)
                {
                    Production.ResultProducts.Remove(page.Project);
                }

                page.Dispose();
                UpdatePageState();

                DisableNavNotifyCount--;
            }
            navigator.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a tab at the end. pageIndex is the new tab's index; with cloneContent and at least
        /// one existing tab, the selected tab is the source of content.
        /// </summary>
        void AppendPage(bool useStocks, bool cloneContent, bool selectNewPage)
        {
            ProjectPage page;

            int pageIndex = navigator.Pages.Count;
            int oldIndex = navigator.SelectedIndex;

            if (cloneContent && pageIndex > 0)
            {
                page = CreateBehaviorPage(useStocks, pageIndex, oldIndex);
            }
            else
            {
                page = CreateBehaviorPage(useStocks, pageIndex, -1);
            }

            page.SuspendLayout();
            page.StackControl.SuspendLayout();

            // Because the selection notification is suppressed, SelectedResultProjectIndexChanged
            // is not raised even when the new tab is selected.
            DisableNavNotifyCount++;
            navigator.Pages.Add(page);
            if (selectNewPage)
            {
                navigator.SelectedPage = page;
            }
            UpdatePageState();

            DisableNavNotifyCount--;

            // The new project goes to the end of ResultProducts, matching its tab position.
            if (Production != null &&
                page.Project != null)
            {
                Production.ResultProducts.Add(page.Project);
            }

            page.StackControl.ResumeLayout(false);
            page.ResumeLayout(true);
        }

        /// <summary>
        /// Replaces all tabs with a single tab 0 filled from cached stocks and selects it. The
        /// project is not added to ResultProducts here; FinishConstruction calls UpdatePageProject
        /// afterwards.
        /// </summary>
        void CreateStartTabs()
        {
            DisableNavNotifyCount++;
            navigator.Pages.Clear();
            navigator.Pages.Add(CreateBehaviorPage(true, 0, -1));
            navigator.SelectedIndex = 0;
            UpdatePageState();
            DisableNavNotifyCount--;
        }

        /// <summary>
        /// Renumbers every tab from its position. The close button is shown only on the selected
        /// tab, and only when more than one tab exists, so a lone tab cannot be closed from its
        /// button.
        /// </summary>
        void UpdatePageState()
        {
            for (int i = 0; i < navigator.Pages.Count; i ++)
            {
                ProjectPage page = navigator.Pages[i] as ProjectPage;
                if (page != null)
                {
                    page.Selected = (page == navigator.SelectedPage && navigator.Pages.Count > 1);
                    page.PageIndex = i;
                    page.TabIndex = i;
                    // The tab text is the zero-based position, for example "0" for the first tab.
                    page.Text = i.ToString();
                }
            }
        }

        void UpdateWindowManager()
        {
            for (int i = 0; i < navigator.Pages.Count; i++)
            {
                ProjectPage page = navigator.Pages[i] as ProjectPage;
                if (page != null)
                {
                    page.WindowManager = WindowManager;
                }
            }
        }

        /// <summary>
        /// Used when there is no preset: empties ResultProducts and detaches each tab's project,
        /// which clears its stack control.
        /// </summary>
        void ClearPageProject()
        {
            if (Production != null)
            {
                Production.ResultProducts.Clear();
            }

            for (int i = 0; i < navigator.Pages.Count; i++)
            {
                ProjectPage page = navigator.Pages[i] as ProjectPage;
                if (page != null)
                {
                    page.Project = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds every tab's project from the current preset and the cached stocks, and refills
        /// ResultProducts in tab order. It then saves, so the cache reflects the new projects.
        /// </summary>
        void UpdatePageProject()
        {
            if (Production != null)
            {
                Production.ResultProducts.Clear();
            }

            for (int i = 0; i < navigator.Pages.Count; i++)
            {
                ProjectPage page = navigator.Pages[i] as ProjectPage;
                if (page != null)
                {
                    page.Project = CreateResultProject(true, i, -1);
                    
                    if (Production != null)
                    {
                        if (page.Project != null)
                        {
                            page.Project.Preset = SelectedPreset;
                            Production.ResultProducts.Add(page.Project);
                        }
                    }
                }
            }

            SaveStocks();
        }

        /// <summary>
        /// Keeps the existing projects but refills ResultProducts in tab order after a drag. Page
        /// and stock indices are rewritten to each tab's new position.
        /// </summary>
        void UpdateResultProject()
        {
            if (Production != null)
            {
                Production.ResultProducts.Clear();
            }

            for (int i = 0; i < navigator.Pages.Count; i++)
            {
                ProjectPage page = navigator.Pages[i] as ProjectPage;
                if (page != null &&
                    Production != null)
                {
                    if (page.Project != null)
                    {
                        for (int j = page.Project.Stocks.Count; --j >= 0; )
                        {
                            page.Project.Stocks[j].PageIndex = i;
                        }

                        page.PageIndex = i;
                        page.Project.Preset = SelectedPreset;
                        Production.ResultProducts.Add(page.Project);
                    }
                }
            }
        }

        /// <summary>
        /// Writes projects back into the cache position by position. For each project stock, the
        /// next unused cached stock of the same category on that page is overwritten, or the
        /// project's own stock object is added if none is left. Example: a project with two text
        /// stocks and one cached text stock overwrites the cached one with the first and adds the
        /// second.
        /// </summary>
        void SaveStocks()
        {
            if (Production != null &&
                Production.ResultProducts.Count > 0)
            {
                for (int i = 0; i < Production.ResultProducts.Count; i ++)
                {
                    ResultProject project = Production.ResultProducts[i];

                    // The ResultProducts index is used as the page index, which relies on
                    // ResultProducts being in tab order.
                    StocksAtPage page = StocksAtPage.NewPage(this, i);
                    foreach (Stock s in project.Stocks)
                    {
                        Stock os = page.GetStock(s.Type);
                        if (os == null)
                        {
                            Stocks.Add(s);
                        }
                        else
                        {
                            os.AssignFromMaster(s);
                        }
                    }
                }
            }
        }

        void RemovePageStocks(int pageIndex)
        {
            // Walking backwards keeps RemoveAt from skipping the entry after a removed one.
            for (int i = Stocks.Count; --i >= 0; )
            {
                if (Stocks[i].PageIndex == pageIndex)
                {
                    Stocks.RemoveAt(i);
                }
            }
        }

        void RemapStocks(int[] map)
        {
            // Every cached PageIndex must be a valid index into map, or an
            // IndexOutOfRangeException is thrown.
            for (int i = Stocks.Count; --i >= 0; )
            {
                Stocks[i].PageIndex = map[Stocks[i].PageIndex];
            }
        }

        /// <summary>
        /// Builds a map that moves fromIndex to toIndex and shifts the indices in between by one.
        /// For fromIndex 1, toIndex 3 and count 4 the map is [0, 3, 1, 2, 4]. It has count + 1
        /// entries so that index count is also valid.
        /// </summary>
        static int[] MakeRemapArray(int fromIndex, int toIndex, int count)
        {
            int[] map = new int[count + 1];
            for (int i = 0; i <= count; i += 1)
            {
                map[i] = i;
                // The other direction shifts the tabs in between up by one: fromIndex 3, toIndex 1
                // and count 4 give [0, 2, 3, 1, 4].
                if (fromIndex < toIndex && i > fromIndex && i <= toIndex)
                    map[i] = i - 1;
                else if (fromIndex > toIndex && i >= toIndex && i < fromIndex)
                    map[i] = i + 1;
            }
            map[fromIndex] = toIndex;

            return map;
        }

        /// <summary>
        /// With a preset, every tab's project is rebuilt and the tabs are renumbered; without one,
        /// the projects are removed. Layout stays suspended across the whole rebuild.
        /// </summary>
        void RefreshStocks(bool presetExchanged)
        {
            if (DesignMode)
                return;

            navigator.SuspendLayout();

            if (SelectedPreset == null)
            {
                ClearPageProject();
            }
            else
            {
                UpdatePageProject();

                UpdatePageState();
            }

            navigator.ResumeLayout(true);
        }

        /// <summary>
        /// Runs on Load. When the production has no result projects, it starts a single tab whose
        /// project is built from the preset and the cached stocks, then announces the selection.
        /// Otherwise the existing tabs are kept.
        /// </summary>
        public void FinishConstruction()
        {
            if (!DesignMode)
            {
                if (Production != null && Production.ResultProducts.Count == 0)
                {
                    navigator.SuspendLayout();
                    CreateStartTabs();
                    UpdatePageProject();
                    // create first page and fill with defaults

                    OnSelectedResultProjectIndexChanged(EventArgs.Empty);
                    navigator.ResumeLayout(true);
                }
            }
        }

        void StartDelayedLayout()
        {
        }

        void PerformExtraLayout()
        {
        }

        private void delayedLayoutTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each start of the timer lead to a single tick.
            delayedLayoutTimer.Stop();
            PerformExtraLayout();
        }

        private void navigator_SelectedPageChanged(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            // Selection changes made while DisableNavNotifyCount is above zero, during disposal,
            // or before Load are ignored.
            if (InnerDisposing || (DisableNavNotifyCount != 0 || !Loaded))
                return;

            // Moves the close button to the newly selected tab.
            UpdatePageState();
            StartDelayedLayout();
            OnSelectedResultProjectIndexChanged(EventArgs.Empty);
        }

        private void navigator_TabMoved(object sender, ComponentFactory.Krypton.Navigator.TabMovedEventArgs e)
        {
            if (Production != null)
            {
                ProjectPage page = (ProjectPage)e.Page;
                // page.PageIndex still holds the position set by the last UpdatePageState, so it
                // serves as the old index, while e.Index is the new one. Dragging tab 1 to 3 with
                // four projects renumbers cache 1 to 3, 2 to 1 and 3 to 2.
                int fromIndex = page.PageIndex;
                int toIndex = e.Index;
                // The count passed to MakeRemapArray is the number of tabs that hold a project.
                // UpdateResultProject then rebuilds ResultProducts in tab order.
                int[] remap = MakeRemapArray(fromIndex, toIndex, Production.ResultProducts.Count);
                RemapStocks(remap);
                UpdateResultProject();
                UpdatePageState();
                OnModified(EventArgs.Empty);
            }
        }

        private void addPageButtonSpecNavigator_Click(object sender, EventArgs e)
        {
            // Holding Shift clones the selected tab's content, cached stocks first. A plain click
            // adds a tab that takes stocks only from Production.Stocks for its own index, or
            // starts empty. In both cases the new tab is selected.
            bool useStocks = (ModifierKeys & Keys.Shift) != 0;
            navigator.SuspendLayout();
            AppendPage(useStocks, useStocks, true);
            navigator.ResumeLayout(true);
            OnModified(EventArgs.Empty);
        }

        void ProductionBehaviorStackTabControl_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Loaded is set before FinishConstruction, so later preset changes and tab
                // selections are processed.
                Loaded = true;
                FinishConstruction();
            }
        }

        bool InnerDisposing;
        bool Loaded;
        /// <summary>
        /// This is a counter rather than a flag, so nested suppressions end only when the outermost
        /// one does.
        /// </summary>
        int DisableNavNotifyCount;

        private ButtonSpecNavigator addPageButtonSpecNavigator;

        /// <summary>
        /// Holds a snapshot of one page's cached stocks grouped by category. GetStock hands them
        /// out in list order and removes each from the snapshot, so within one snapshot a cached
        /// stock is matched at most once while the cache itself stays unchanged.
        /// </summary>
        private class StocksAtPage
        {
            public List<Stock> TextStocks = new List<Stock>();
            public List<Stock> ImageStocks = new List<Stock>();
            public List<Stock> TimeStocks = new List<Stock>();
            public List<Stock> EffectStocks = new List<Stock>();
            public List<Stock> DesignStocks = new List<Stock>();

            public StocksAtPage(ICollection<Stock> stocks, int pageIndex)
            {
                foreach (Stock s in stocks)
                {
                    if (s.PageIndex == pageIndex)
                    {
                        List<Stock> stocksForType = StockList(s.Type);
                        stocksForType.Add(s);
                    }
                }
            }

            public Stock GetStock(BehaviorType type)
            {
                List<Stock> stocksForType = StockList(type);
                Stock stock = null;

                if (stocksForType != null && stocksForType.Count > 0)
                {
                    stock = stocksForType[0];
                    stocksForType.Remove(stock);
                }

                return stock;
            }

            public static StocksAtPage NewPage(ProductionBehaviorStackTabControl ctrl, int pageIndex)
            {
                StocksAtPage page = new StocksAtPage(ctrl.Stocks, pageIndex);
                return page;
            }

            public List<Stock> StockList(BehaviorType type)
            {
                // Related types share a list: the four text kinds go to TextStocks and both time
                // kinds to TimeStocks. Any type not listed throws NotSupportedException.
                switch (type)
                {
                    case BehaviorType.Textbox:
                    case BehaviorType.TextboxDesign:
                    case BehaviorType.Textline:
                    case BehaviorType.TextlineDesign:
                        return TextStocks;

                    case BehaviorType.Image:
                        return ImageStocks;

                    case BehaviorType.Time:
                    case BehaviorType.ProjectOverlapTime:
                        return TimeStocks;

                    case BehaviorType.Design:
                        return DesignStocks;

                    case BehaviorType.Effect:
                        return EffectStocks;

                    default:
                        throw new NotSupportedException("Unknown BehaverType");
                }


            }
        }


        /// <summary>
        /// A tab page that fills itself with a stack control and carries a close button on its near
        /// edge, hidden until Selected becomes true. The stack control's Modified and the button's
        /// Click are re-raised as this page's Modified and ClosePage.
        /// </summary>
        class ProjectPage : ComponentFactory.Krypton.Navigator.KryptonPage
        {
            ComponentFactory.Krypton.Toolkit.ButtonSpecAny CloseButtonSpecAny;
            public ProductionBehaviorStackControl StackControl;

            public ProjectPage()
            {
                StackControl = new ProductionBehaviorStackControl();
                StackControl.Dock = System.Windows.Forms.DockStyle.Fill;
                StackControl.Modified += StackControl_Modified;

                CloseButtonSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
                CloseButtonSpecAny.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
                CloseButtonSpecAny.Orientation = ComponentFactory.Krypton.Toolkit.PaletteButtonOrientation.FixedLeft;
                CloseButtonSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Close;
                CloseButtonSpecAny.Visible = false;
                CloseButtonSpecAny.Click += CloseButtonSpecAny_Click;

                ButtonSpecs.Add(CloseButtonSpecAny);

                this.Controls.Add(StackControl);
            }

            protected override void Dispose(bool disposing)
            {
                // Unhooks the handlers, disposes the close button and the stack control, and drops
                // outside subscribers.
                if (disposing)
                {
                    StackControl.Modified -= StackControl_Modified;
                    CloseButtonSpecAny.Click -= CloseButtonSpecAny_Click;
                    CloseButtonSpecAny.Dispose();
                    ButtonSpecs.Clear();
                    StackControl.Dispose();

                    ClosePage = null;
                    Modified = null;
                }
                base.Dispose(disposing);
            }

            public event EventHandler ClosePage;
            public event EventHandler Modified;

            #region Event Invocators
            public virtual void OnModified(EventArgs e)
            {
                if (Modified != null)
                    Modified(this, e);
            }

            public virtual void OnClosePage(EventArgs e)
            {
                if (ClosePage != null)
                    ClosePage(this, e);
            }
            #endregion

            /// <summary>
            /// Selected is nothing more than the visibility of the close button.
            /// </summary>
            public bool Selected
            {
                get { return CloseButtonSpecAny.Visible; }
                set { CloseButtonSpecAny.Visible = value; }
            }

            public WindowManager WindowManager
            {
                get { return StackControl.WindowManager; }
                set { StackControl.WindowManager = value; }
            }

            private ResultProject mProject;
            public ResultProject Project
            {
                get { return mProject; }
                // Setting the project, even the same one, reloads the stack control with its
                // stocks, or clears it for null.
                set
                {
                    mProject = value;
                    StackControl.SuspendLayout();
                    if (mProject != null)
                    {
                        StackControl.SetStocksCore(mProject.Stocks);
                    }
                    else
                    {
                        StackControl.SetStocksCore(null);
                    }
                    StackControl.ResumeLayout(true);
                }
            }

            private int mPageIndex;
            /// <summary>
            /// This is a plain stored index, written by UpdatePageState and UpdateResultProject; it
            /// does not follow a moved tab until one of them runs.
            /// </summary>
            public int PageIndex
            {
                get { return mPageIndex; }
                set { mPageIndex = value; }
            }

            private void StackControl_Modified(object sender, EventArgs e)
            {
                OnModified(EventArgs.Empty);
            }

            private void CloseButtonSpecAny_Click(object sender, EventArgs e)
            {
                OnClosePage(EventArgs.Empty);
            }
        }
    }
}
