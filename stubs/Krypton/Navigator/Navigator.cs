// Stand-in for the Krypton navigator, written from this project's callers: not the real library.
// A navigator shows a bar with a button per visible page over the selected page; selecting a
// page (by its button, SelectedPage or SelectedIndex) shows it and raises SelectedPageChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
    public enum ButtonDisplay { Logic, Hide, Show, ShowDisabled, ShowEnabled }
    public enum NavigatorMode { BarTabGroup, BarCheckButtonGroupOutside, HeaderBarCheckButtonHeaderGroup, HeaderGroup, Panel }
    public enum BarMultiline { Singleline, Multiline, Exactline, Expandline }
    public enum MapKryptonPageText { None, Text, TextTitle, TextTitle_Text }
    public enum MapKryptonPageImage { None, Small, Medium, Large }
    public enum ButtonDisplayLogic { None, Context, NextPrevious }
    public enum DirectionButtonAction { None, SelectPage, ModeAppropriateAction }
    public enum PaletteNavButtonSpecStyle { ArrowUp }
    public enum ContextButtonAction { None, SelectPage }
    public enum CloseButtonAction { None, RemovePage, RemovePageAndDispose }
    public enum BarItemSizing { Individual, SameHeight, SameWidth, SameWidthAndHeight }

    /// <summary>A page of a navigator or a workspace cell.</summary>
    public class KryptonPage : Panel, ISupportInitialize
    {
        private bool mLastVisibleSet = true;

        public KryptonPage() { Dock = DockStyle.Fill; }
        public KryptonPage(string text) : this() { Text = text; TextTitle = text; }

        internal KryptonNavigator Navigator { get; set; }
        public string UniqueName { get; set; } = Guid.NewGuid().ToString();
        public string TextTitle { get; set; } = "";
        public string TextDescription { get; set; } = "";
        public string ToolTipTitle { get; set; } = "";
        public string ToolTipBody { get; set; } = "";
        public LabelStyle ToolTipStyle { get; set; } = LabelStyle.ToolTip;
        public Image ImageSmall { get; set; }
        public Image ImageMedium { get; set; }
        public Image ImageLarge { get; set; }
        public Size AutoHiddenSlideSize { get; set; } = new Size(200, 200);
        public int Flags { get; set; }
        public PaletteNavigator StateCommon { get; } = new PaletteNavigator();
        public ButtonSpecCollection ButtonSpecs { get; } = new ButtonSpecCollection();

        /// <summary>Whether the page takes part in its navigator (its button shows); a page left out is hidden as a control too.</summary>
        public bool LastVisibleSet
        {
            get { return mLastVisibleSet; }
            set { if (mLastVisibleSet != value) { mLastVisibleSet = value; base.Visible = value; Navigator?.Rebuild(); } }
        }

        /// <summary>Whether the page takes part in its navigator; the navigator shows the selected one.</summary>
        public new bool Visible
        {
            get { return LastVisibleSet; }
            set { LastVisibleSet = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Navigator?.Rebuild(); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The pages of a navigator: adding or removing one shows the navigator again.</summary>
    public class KryptonPageCollection : TypedCollection<KryptonPage>
    {
        private readonly KryptonNavigator mOwner;

        internal KryptonPageCollection(KryptonNavigator owner) { mOwner = owner; }

        protected override void OnInserted(TypedCollectionEventArgs<KryptonPage> e)
        {
            e.Item.Navigator = mOwner;
            base.OnInserted(e);
            mOwner.Rebuild();
        }

        protected override void OnRemoved(TypedCollectionEventArgs<KryptonPage> e)
        {
            e.Item.Navigator = null;
            base.OnRemoved(e);
            mOwner.Rebuild();
        }

        protected override void OnCleared(EventArgs e)
        {
            base.OnCleared(e);
            mOwner.Rebuild();
        }
    }

    public class ButtonSpecNavigator : ButtonSpec
    {
        public PaletteNavButtonSpecStyle TypeRestricted { get; set; }
    }

    public class NavigatorButtonSpecCollection : ButtonSpecCollection
    {
    }

    public class NavigatorButton
    {
        public ButtonDisplay CloseButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public ButtonDisplay ContextButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public ButtonDisplay NextButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public ButtonDisplay PreviousButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public ButtonDisplayLogic ButtonDisplayLogic { get; set; } = ButtonDisplayLogic.Context;
        public DirectionButtonAction NextButtonAction { get; set; } = DirectionButtonAction.ModeAppropriateAction;
        public DirectionButtonAction PreviousButtonAction { get; set; } = DirectionButtonAction.ModeAppropriateAction;
        public CloseButtonAction CloseButtonAction { get; set; } = CloseButtonAction.RemovePageAndDispose;
        public ContextButtonAction ContextButtonAction { get; set; } = ContextButtonAction.SelectPage;
        public MapKryptonPageText ContextMenuMapText { get; set; } = MapKryptonPageText.TextTitle;
        public MapKryptonPageImage ContextMenuMapImage { get; set; } = MapKryptonPageImage.Small;
        public NavigatorButtonSpecCollection ButtonSpecs { get; } = new NavigatorButtonSpecCollection();
    }

    public class NavigatorBar
    {
        public TabStyle TabStyle { get; set; } = TabStyle.HighProfile;
        public TabBorderStyle TabBorderStyle { get; set; } = TabBorderStyle.RoundedEqualSmall;
        public BarMultiline BarMultiline { get; set; } = BarMultiline.Singleline;
        public ButtonStyle CheckButtonStyle { get; set; } = ButtonStyle.Standalone;
        public VisualOrientation BarOrientation { get; set; } = VisualOrientation.Top;
        public MapKryptonPageText BarMapText { get; set; } = MapKryptonPageText.TextTitle;
        public MapKryptonPageImage BarMapImage { get; set; } = MapKryptonPageImage.Small;
        public MapKryptonPageText BarMapExtraText { get; set; } = MapKryptonPageText.None;
        public BarItemSizing ItemSizing { get; set; } = BarItemSizing.SameHeight;
        public Size ItemMinimumSize { get; set; } = new Size(20, 20);
        public RelativePositionAlign ItemAlignment { get; set; } = RelativePositionAlign.Near;
    }

    public class NavigatorHeader
    {
        public bool HeaderVisiblePrimary { get; set; } = true;
        public bool HeaderVisibleSecondary { get; set; } = true;
        public HeaderStyle HeaderStylePrimary { get; set; } = HeaderStyle.Primary;
        public HeaderStyle HeaderStyleSecondary { get; set; } = HeaderStyle.Secondary;
        public HeaderStyle HeaderStyleBar { get; set; } = HeaderStyle.Secondary;
        public VisualOrientation HeaderPositionBar { get; set; } = VisualOrientation.Top;
    }

    public class NavigatorGroup
    {
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public PaletteBorderStyle GroupBorderStyle { get; set; } = PaletteBorderStyle.ControlClient;
    }

    public class NavigatorPanel
    {
        public PaletteBackStyle PanelBackStyle { get; set; } = PaletteBackStyle.PanelClient;
    }

    public class NavigatorOutlookFull
    {
        public MapKryptonPageText StackMapText { get; set; } = MapKryptonPageText.TextTitle;
    }

    public class NavigatorOutlook
    {
        public bool ShowDropDownButton { get; set; } = true;
        public NavigatorOutlookFull Full { get; } = new NavigatorOutlookFull();
    }

    public class PaletteNavigator
    {
        public PaletteTriple Tab { get; } = new PaletteTriple();
        public PaletteTriple CheckButton { get; } = new PaletteTriple();
        public PaletteBack Page { get; } = new PaletteBack();
    }

    public class TabMovedEventArgs : EventArgs
    {
        public TabMovedEventArgs(KryptonPage page, int index) { Page = page; Index = index; }
        public KryptonPage Page { get; private set; }
        public int Index { get; private set; }
    }

    /// <summary>Shows a button per visible page and the selected page below them.</summary>
    public class KryptonNavigator : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel mBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
        private readonly Panel mContent = new Panel { Dock = DockStyle.Fill };
        private KryptonPage mSelectedPage;
        private NavigatorMode mMode = NavigatorMode.BarTabGroup;
        private int mInit;

        public KryptonNavigator()
        {
            Pages = new KryptonPageCollection(this);
            Size = new Size(200, 200);
            Controls.Add(mContent);
            Controls.Add(mBar);
        }

        public KryptonPageCollection Pages { get; private set; }
        public NavigatorButton Button { get; } = new NavigatorButton();
        public NavigatorBar Bar { get; } = new NavigatorBar();
        public NavigatorHeader Header { get; } = new NavigatorHeader();
        public NavigatorGroup Group { get; } = new NavigatorGroup();
        public NavigatorPanel Panel { get; } = new NavigatorPanel();
        public NavigatorOutlook Outlook { get; } = new NavigatorOutlook();
        public PaletteNavigator StateCommon { get; } = new PaletteNavigator();
        public PaletteBackStyle PageBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public bool AllowTabFocus { get; set; } = true;
        public bool AllowPageDrag { get; set; }
        public IRenderer Renderer { get { return KryptonManager.CurrentGlobalPalette.GetRenderer(); } }

        public event EventHandler SelectedPageChanged;
        // Tabs are not dragged in the stand-in: never raised.
        public event EventHandler<TabMovedEventArgs> TabMoved;

        /// <summary>In Panel mode only the selected page shows, without a bar.</summary>
        public NavigatorMode NavigatorMode
        {
            get { return mMode; }
            // Of the modes, only Panel changes anything in this stub, by hiding the bar. Krypton
            // draws each mode with its own headers and bar.
            set { mMode = value; mBar.Visible = value != NavigatorMode.Panel; }
        }

        public KryptonPage SelectedPage
        {
            get { return mSelectedPage; }
            set
            {
                if (value != null && (!Pages.Contains(value) || !value.LastVisibleSet)) return;
                if (mSelectedPage != value)
                {
                    mSelectedPage = value;
                    Rebuild();
                    SelectedPageChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int SelectedIndex
        {
            get { return mSelectedPage == null ? -1 : Pages.IndexOf(mSelectedPage); }
            set { SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null; }
        }

        /// <summary>Selects the next visible page; false when there is none.</summary>
        public bool SelectNextPage(bool wrap) { return Step(mSelectedPage, 1, wrap); }

        /// <summary>Selects the previous visible page; false when there is none.</summary>
        public bool SelectPreviousPage(bool wrap) { return Step(mSelectedPage, -1, wrap); }

        private bool Step(KryptonPage page, int step, bool wrap)
        {
            int start = page == null ? -1 : Pages.IndexOf(page);
            for (int n = 1; n <= Pages.Count; n++)
            {
                int i = start + step * n;
                if (!wrap && (i < 0 || i >= Pages.Count)) return false;
                KryptonPage p = Pages[((i % Pages.Count) + Pages.Count) % Pages.Count];
                if (p.LastVisibleSet && p != page) { SelectedPage = p; return true; }
            }
            return false;
        }


        public void BeginInit() { mInit++; }
        public void EndInit() { if (--mInit == 0) Rebuild(); }

        /// <summary>Builds the bar and shows the selected page again.</summary>
        internal void Rebuild()
        {
            if (mInit > 0) return;
            KryptonPage old = mSelectedPage;
            if (mSelectedPage != null && (!Pages.Contains(mSelectedPage) || !mSelectedPage.LastVisibleSet))
                mSelectedPage = null;
            if (mSelectedPage == null)
                foreach (KryptonPage p in Pages)
                    if (p.LastVisibleSet) { mSelectedPage = p; break; }

            SuspendLayout();
            mBar.Controls.Clear();
            foreach (KryptonPage page in Pages)
            {
                if (!page.LastVisibleSet) continue;
                KryptonPage p = page;
                // Only TextTitle, which falls back to Text, is told apart here. The other mappings
                // also show Text, while Krypton shows no text for None. BarMapImage is ignored, so
                // the small image always shows.
                string text = Bar.BarMapText == MapKryptonPageText.TextTitle && !string.IsNullOrEmpty(page.TextTitle) ? page.TextTitle : page.Text;
                RadioButton tab = new RadioButton { Text = text, Image = page.ImageSmall, TextImageRelation = TextImageRelation.ImageBeforeText, Appearance = Appearance.Button, AutoSize = true, Checked = page == mSelectedPage };
                tab.Click += delegate { SelectedPage = p; };
                mBar.Controls.Add(tab);
            }
            // No close, context, next or previous buttons are built in this stub, whatever the
            // Button settings say. Krypton shows them according to those settings.
            if (mSelectedPage != null) mBar.Controls.Add(mSelectedPage.ButtonSpecs.Strip);
            mBar.Controls.Add(Button.ButtonSpecs.Strip);
            if (mSelectedPage == null || mSelectedPage.Parent != mContent)
            {
                mContent.Controls.Clear();
                if (mSelectedPage != null) mContent.Controls.Add(mSelectedPage);
            }
            ResumeLayout(true);
            if (old != mSelectedPage && old != null)
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (KryptonPage page in Pages)
                    if (page.Parent == null) page.Dispose();
            base.Dispose(disposing);
        }
    }
}
