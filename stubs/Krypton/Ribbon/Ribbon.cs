// Stand-in for the Krypton ribbon, written from this project's callers: not the real library.
// The ribbon shows a strip of tab headers (with the application button) and the groups of the
// selected tab, each item as the Windows Forms control that stands for it (arrows at the edges
// scroll to groups that don't fit); an item's click raises its Click and runs its KryptonCommand.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    public enum GroupButtonType { Push, Check, DropDown, Split }
    public enum GroupItemSize { Small, Medium, Large }

    /// <summary>A part of the ribbon (tab, group, container or item) that knows the part holding it.</summary>
    public abstract class KryptonRibbonNode : Component
    {
        private bool mVisible = true;

        internal KryptonRibbonNode ParentNode { get; set; }
        public object Tag { get; set; }

        public virtual KryptonRibbon Ribbon { get { return ParentNode?.Ribbon; } }

        public bool Visible
        {
            get { return mVisible; }
            set { if (mVisible != value) { mVisible = value; Changed(); } }
        }

        /// <summary>Shows the ribbon again after a change of its parts.</summary>
        internal void Changed() { Ribbon?.Rebuild(); }
    }

    /// <summary>The parts held by a ribbon node: adding or removing one shows the ribbon again.</summary>
    public class KryptonRibbonNodeCollection<T> : TypedCollection<T> where T : KryptonRibbonNode
    {
        private readonly KryptonRibbonNode mOwner;
        private readonly KryptonRibbon mRibbon;

        internal KryptonRibbonNodeCollection(KryptonRibbonNode owner) { mOwner = owner; }
        internal KryptonRibbonNodeCollection(KryptonRibbon ribbon) { mRibbon = ribbon; }

        protected override void OnInserted(TypedCollectionEventArgs<T> e)
        {
            e.Item.ParentNode = mOwner;
            if (mRibbon != null && e.Item is KryptonRibbonTab) ((KryptonRibbonTab)(object)e.Item).OwnerRibbon = mRibbon;
            base.OnInserted(e);
            Changed();
        }

        protected override void OnRemoved(TypedCollectionEventArgs<T> e)
        {
            e.Item.ParentNode = null;
            base.OnRemoved(e);
            Changed();
        }

        protected override void OnCleared(EventArgs e)
        {
            base.OnCleared(e);
            Changed();
        }

        private void Changed()
        {
            if (mRibbon != null) mRibbon.Rebuild(); else mOwner.Changed();
        }
    }

    public class KryptonRibbonContext : Component
    {
        public string ContextName { get; set; } = "";
        public string ContextTitle { get; set; } = "";
        /// <summary>
        /// The context's colour and title are kept but never drawn in this stub. The real ribbon
        /// draws the title above its tabs in this colour.
        /// </summary>
        public Color ContextColor { get; set; } = Color.Empty;
    }

    public class KryptonRibbonRecentDoc : Component
    {
        public string Text { get; set; } = "";
        public string ExtraText { get; set; } = "";
        public Image Image { get; set; }
        public event EventHandler Click;
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A button of the quick access toolbar; one with a command shows the command's enabled state.</summary>
    public class KryptonRibbonQATButton : Component
    {
        private KryptonCommand mCommand;
        private Button mView;

        public string Text { get; set; } = "";
        public string ToolTipBody { get; set; } = "";
        public Image Image { get; set; }
        public Keys ShortcutKeys { get; set; }
        /// <summary>
        /// Changing this after the header is built has no effect until the next Rebuild. The real
        /// ribbon shows or hides the button at once.
        /// </summary>
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;

        public KryptonCommand KryptonCommand
        {
            get { return mCommand; }
            set
            {
                if (mCommand != null) mCommand.PropertyChanged -= Command_PropertyChanged;
                mCommand = value;
                if (mCommand != null) mCommand.PropertyChanged += Command_PropertyChanged;
                Command_PropertyChanged(this, null);
            }
        }

        internal Control CreateView()
        {
            mView = new Button { Text = Image == null ? Text : "", Image = Image, AutoSize = true };
            mView.Click += delegate { PerformClick(); };
            Command_PropertyChanged(this, null);
            return mView;
        }

        private void Command_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (mView != null) mView.Enabled = mCommand != null ? mCommand.Enabled : Enabled;
        }

        public void PerformClick()
        {
            if (!Enabled) return;
            Click?.Invoke(this, EventArgs.Empty);
            KryptonCommand?.PerformExecute();
        }
    }

    /// <summary>A button spec of the application menu.</summary>
    public class ButtonSpecAppMenu : ButtonSpec
    {
    }

    /// <summary>The application button and its menu.</summary>
    public class RibbonAppButton
    {
        public bool AppButtonVisible { get; set; } = true;
        public string AppButtonText { get; set; } = "File";
        public Image AppButtonImage { get; set; }
        public Size AppButtonMinRecentSize { get; set; } = new Size(250, 250);
        public Size AppButtonMaxRecentSize { get; set; } = new Size(350, 350);
        public KryptonContextMenuCollection AppButtonMenuItems { get; } = new KryptonContextMenuCollection();
        public TypedCollection<ButtonSpecAppMenu> AppButtonSpecs { get; } = new TypedCollection<ButtonSpecAppMenu>();
        public TypedCollection<KryptonRibbonRecentDoc> AppButtonRecentDocs { get; } = new TypedCollection<KryptonRibbonRecentDoc>();
    }

    /// <summary>Texts the ribbon shows.</summary>
    public class RibbonStrings
    {
        public string CustomizeQuickAccessToolbar { get; set; } = "Customize Quick Access Toolbar";
        public string Minimize { get; set; } = "Minimize the Ribbon";
        public string MoreColors { get; set; } = "More Colors...";
        public string NoColor { get; set; } = "No Color";
        public string RecentColors { get; set; } = "Recent Colors";
        public string RecentDocuments { get; set; } = "Recent Documents";
        public string ShowAboveRibbon { get; set; } = "Show Above the Ribbon";
        public string ShowBelowRibbon { get; set; } = "Show Below the Ribbon";
        public string StandardColors { get; set; } = "Standard Colors";
        public string ThemeColors { get; set; } = "Theme Colors";
    }

    /// <summary>
    /// The ribbon: a strip of tab headers over the groups of the selected tab. Tabs of a context
    /// show only while their ContextName is in SelectedContext.
    /// </summary>
    public class KryptonRibbon : Control, ISupportInitialize
    {
        private readonly Panel mTop = new Panel { Dock = DockStyle.Top, Height = 28 };
        private readonly FlowLayoutPanel mHeader = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly Panel mBody = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel mGroups = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(0) };
        private readonly Button mScrollLeft = new Button { Text = "\u25C2", Dock = DockStyle.Left, Width = 14, Visible = false };
        private readonly Button mScrollRight = new Button { Text = "\u25B8", Dock = DockStyle.Right, Width = 14, Visible = false };
        private readonly KryptonContextMenu mAppMenu = new KryptonContextMenu();
        private KryptonRibbonTab mSelectedTab;
        private Form mForm;
        private string mSelectedContext = "";
        private int mInit;

        public KryptonRibbon()
        {
            RibbonTabs = new KryptonRibbonNodeCollection<KryptonRibbonTab>(this);
            RibbonContexts = new TypedCollection<KryptonRibbonContext>();
            Dock = DockStyle.Top;
            Height = 115;
            mTop.Controls.Add(mHeader);
            mTop.Controls.Add(ButtonSpecs.Strip);
            mBody.Controls.Add(mScrollLeft);
            mBody.Controls.Add(mScrollRight);
            mBody.Controls.Add(mGroups);
            mScrollLeft.Click += delegate { ScrollGroups(mBody.ClientSize.Width / 2); };
            mScrollRight.Click += delegate { ScrollGroups(-mBody.ClientSize.Width / 2); };
            mBody.Resize += delegate { ScrollGroups(0); };
            mGroups.SizeChanged += delegate { ScrollGroups(0); };
            Controls.Add(mBody);
            Controls.Add(mTop);
            mAppMenu.Closed += delegate(object s, ToolStripDropDownClosedEventArgs e) { AppButtonMenuClosed?.Invoke(this, e); };
        }

        public KryptonRibbonNodeCollection<KryptonRibbonTab> RibbonTabs { get; private set; }
        public TypedCollection<KryptonRibbonContext> RibbonContexts { get; private set; }
        public TypedCollection<Component> QATButtons { get; } = new TypedCollection<Component>();
        public ButtonSpecCollection ButtonSpecs { get; } = new ButtonSpecCollection();
        public RibbonAppButton RibbonAppButton { get; } = new RibbonAppButton();
        public RibbonStrings RibbonStrings { get; } = new RibbonStrings();
        /// <summary>
        /// This stub ignores QATUserChange. The real ribbon lets the user add and remove quick
        /// access buttons while it is true.
        /// </summary>
        public bool QATUserChange { get; set; } = true;
        public bool InDesignHelperMode { get; set; }
        /// <summary>
        /// This stub ignores HideRibbonSize. The real ribbon hides itself while its form is smaller
        /// than this size.
        /// </summary>
        public Size HideRibbonSize { get; set; } = new Size(300, 250);

        public event EventHandler SelectedTabChanged;
        public event CancelEventHandler AppButtonMenuOpening;
        public event ToolStripDropDownClosedEventHandler AppButtonMenuClosed;

        /// <summary>The tab whose groups are shown.</summary>
        public KryptonRibbonTab SelectedTab
        {
            get { return mSelectedTab; }
            set
            {
                if (mSelectedTab != value)
                {
                    mSelectedTab = value;
                    Rebuild();
                    SelectedTabChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The names of the contexts whose tabs are shown, separated by commas.</summary>
        public string SelectedContext
        {
            get { return mSelectedContext; }
            set { mSelectedContext = value ?? ""; Rebuild(); }
        }

        /// <summary>True when the tab shows: it is visible and has no context or a selected one.</summary>
        internal bool IsTabShown(KryptonRibbonTab tab)
        {
            if (!tab.Visible) return false;
            if (string.IsNullOrEmpty(tab.ContextName)) return true;
            return Array.IndexOf(mSelectedContext.Split(','), tab.ContextName) >= 0;
        }

        /// <summary>
        /// Opens the application button's menu: raises AppButtonMenuOpening, then, unless cancelled,
        /// shows its items, the recent documents, and below them its button specs (a spec with a
        /// command shows the command's text and state).
        /// </summary>
        public void PerformOpenAppButtonMenu()
        {
            CancelEventArgs opening = new CancelEventArgs();
            AppButtonMenuOpening?.Invoke(this, opening);
            if (opening.Cancel) return;
            mAppMenu.Items.Clear();
            foreach (KryptonContextMenuItemBase item in RibbonAppButton.AppButtonMenuItems)
                mAppMenu.Items.Add(item);
            if (RibbonAppButton.AppButtonRecentDocs.Count > 0)
            {
                mAppMenu.Items.Add(new KryptonContextMenuHeading(RibbonStrings.RecentDocuments));
                foreach (KryptonRibbonRecentDoc doc in RibbonAppButton.AppButtonRecentDocs)
                {
                    KryptonRibbonRecentDoc d = doc;
                    mAppMenu.Items.Add(new KryptonContextMenuItem(d.Text, delegate { d.PerformClick(); }));
                }
            }
            if (RibbonAppButton.AppButtonSpecs.Count > 0)
                mAppMenu.Items.Add(new KryptonContextMenuSeparator());
            foreach (ButtonSpecAppMenu spec in RibbonAppButton.AppButtonSpecs)
            {
                ButtonSpecAppMenu s = spec;
                KryptonContextMenuItem item = new KryptonContextMenuItem(s.KryptonCommand != null ? "" : s.Text) { Image = s.Image, KryptonCommand = s.KryptonCommand, Visible = s.Visible };
                if (s.KryptonCommand == null)
                {
                    item.Enabled = s.Enabled != ButtonEnabled.False;
                    item.Click += delegate { s.PerformClick(); };
                }
                mAppMenu.Items.Add(item);
            }
            mAppMenu.Show(this, RectangleToScreen(new Rectangle(0, 0, 1, mHeader.Height)), KryptonContextMenuPositionH.Left, KryptonContextMenuPositionV.Below);
        }

        public void BeginInit() { mInit++; }

        public void EndInit()
        {
            if (--mInit == 0) Rebuild();
        }

        /// <summary>The form of the ribbon hands its keys to the ribbon first, for the items' shortcut keys.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Form form = FindForm();
            if (form != null && form != mForm)
            {
                if (mForm != null) mForm.KeyDown -= Form_KeyDown;
                mForm = form;
                mForm.KeyPreview = true;
                mForm.KeyDown += Form_KeyDown;
            }
        }

        /// <summary>
        /// Clicks the visible, enabled item (button, check box or QAT button) whose shortcut keys are
        /// pressed, or an enabled item of the application menu (shown or not) with those keys.
        /// </summary>
        private bool ProcessShortcut(Keys keyData)
        {
            if (ProcessShortcut(RibbonAppButton.AppButtonMenuItems, keyData)) return true;
            foreach (Component c in QATButtons)
            {
                KryptonRibbonQATButton qat = c as KryptonRibbonQATButton;
                if (qat != null && qat.Visible && qat.Enabled && qat.ShortcutKeys == keyData) { qat.PerformClick(); return true; }
            }
            foreach (KryptonRibbonTab tab in RibbonTabs)
                foreach (KryptonRibbonGroup group in tab.Groups)
                    foreach (KryptonRibbonGroupContainer container in group.Items)
                        if (container is KryptonRibbonGroupFlow)
                            foreach (KryptonRibbonGroupItem item in ((KryptonRibbonGroupFlow)container).Items)
                            {
                                KryptonRibbonGroupButton button = item as KryptonRibbonGroupButton;
                                KryptonRibbonGroupCheckBox check = item as KryptonRibbonGroupCheckBox;
                                if (button != null && button.Visible && button.Enabled && button.ShortcutKeys == keyData) { button.PerformClick(); return true; }
                                if (check != null && check.Visible && check.Enabled && check.ShortcutKeys == keyData) { check.PerformClick(); return true; }
                            }
            return false;
        }

        private static bool ProcessShortcut(KryptonContextMenuCollection items, Keys keyData)
        {
            foreach (KryptonContextMenuItemBase entry in items)
            {
                KryptonContextMenuItem item = entry as KryptonContextMenuItem;
                KryptonContextMenuItems column = entry as KryptonContextMenuItems;
                if (item != null && item.ShortcutKeys == keyData && item.Enabled && (item.KryptonCommand == null || item.KryptonCommand.Enabled))
                {
                    item.PerformClick();
                    return true;
                }
                if ((item != null && ProcessShortcut(item.Items, keyData)) || (column != null && ProcessShortcut(column.Items, keyData)))
                    return true;
            }
            return false;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.None && Enabled && ProcessShortcut(e.KeyData))
                e.Handled = e.SuppressKeyPress = true;
        }

        /// <summary>Builds the tab headers and the selected tab's groups again.</summary>
        internal void Rebuild()
        {
            if (mInit > 0) return;
            if (mSelectedTab != null && (!RibbonTabs.Contains(mSelectedTab) || !IsTabShown(mSelectedTab)))
                mSelectedTab = null;
            if (mSelectedTab == null)
                foreach (KryptonRibbonTab tab in RibbonTabs)
                    if (IsTabShown(tab)) { mSelectedTab = tab; break; }

            SuspendLayout();
            mHeader.Controls.Clear();
            mGroups.Controls.Clear();
            if (RibbonAppButton.AppButtonVisible)
            {
                Button app = new Button { Text = RibbonAppButton.AppButtonText, Image = RibbonAppButton.AppButtonImage, AutoSize = true };
                app.Click += delegate { PerformOpenAppButtonMenu(); };
                mHeader.Controls.Add(app);
            }
            foreach (Component c in QATButtons)
            {
                KryptonRibbonQATButton qat = c as KryptonRibbonQATButton;
                if (qat != null && qat.Visible) mHeader.Controls.Add(qat.CreateView());
            }
            foreach (KryptonRibbonTab tab in RibbonTabs)
            {
                if (!IsTabShown(tab)) continue;
                KryptonRibbonTab t = tab;
                RadioButton header = new RadioButton { Text = tab.Text, Appearance = Appearance.Button, AutoSize = true, Checked = tab == mSelectedTab };
                header.Click += delegate { SelectedTab = t; };
                mHeader.Controls.Add(header);
            }
            int height = 0;
            if (mSelectedTab != null)
                foreach (KryptonRibbonGroup group in mSelectedTab.Groups)
                    if (group.Visible)
                    {
                        Control view = group.CreateView();
                        mGroups.Controls.Add(view);
                        height = Math.Max(height, view.PreferredSize.Height + view.Margin.Vertical);
                    }
            if (height > 0) Height = mTop.Height + height;
            ResumeLayout(true);
        }

        /// <summary>
        /// Moves the groups by the given pixels (to the right when positive), as far as they reach;
        /// an arrow at an edge shows while groups lie past it.
        /// </summary>
        private void ScrollGroups(int by)
        {
            int width = mBody.ClientSize.Width;
            mGroups.Left = Math.Max(Math.Min(0, width - mGroups.Width), Math.Min(0, mGroups.Left + by));
            mScrollLeft.Visible = mGroups.Left < 0;
            mScrollRight.Visible = mGroups.Right > width;
        }
    }

    /// <summary>A tab of the ribbon: its text and groups.</summary>
    public class KryptonRibbonTab : KryptonRibbonNode
    {
        private string mText = "";

        public KryptonRibbonTab() { Groups = new KryptonRibbonNodeCollection<KryptonRibbonGroup>(this); }

        internal KryptonRibbon OwnerRibbon { get; set; }
        public override KryptonRibbon Ribbon { get { return OwnerRibbon; } }
        public KryptonRibbonNodeCollection<KryptonRibbonGroup> Groups { get; private set; }
        public string Text { get { return mText; } set { mText = value; Changed(); } }
        public string KeyTip { get; set; } = "";
        public string ContextName { get; set; } = "";
    }

    /// <summary>A group of a tab: a titled box of containers.</summary>
    public class KryptonRibbonGroup : KryptonRibbonNode
    {
        private string mTextLine1 = "";

        public KryptonRibbonGroup() { Items = new KryptonRibbonNodeCollection<KryptonRibbonGroupContainer>(this); }

        public KryptonRibbonNodeCollection<KryptonRibbonGroupContainer> Items { get; private set; }
        public string TextLine1 { get { return mTextLine1; } set { mTextLine1 = value; if (View != null) View.Text = value; } }
        public string TextLine2 { get; set; } = "";
        public Image Image { get; set; }
        /// <summary>
        /// This stub ignores AllowCollapsed: groups never collapse, and the groups scroll instead.
        /// The real ribbon collapses a group to a single button when space runs short, unless this
        /// is false.
        /// </summary>
        public bool AllowCollapsed { get; set; } = true;
        public bool DialogBoxLauncher { get; set; } = true;
        public int MinimumWidth { get; set; } = -1;
        public string KeyTipGroup { get; set; } = "";
        public event EventHandler DialogBoxLauncherClick;

        internal Label View { get; private set; }

        public void PerformDialogBoxLauncherClick() { DialogBoxLauncherClick?.Invoke(this, EventArgs.Empty); }

        /// <summary>Makes the group's view: its containers side by side over its caption.</summary>
        internal Control CreateView()
        {
            FlowLayoutPanel box = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(2) };
            FlowLayoutPanel flow = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            if (MinimumWidth > 0) flow.MinimumSize = new Size(MinimumWidth, 0);
            foreach (KryptonRibbonGroupContainer container in Items)
                if (container.Visible)
                    flow.Controls.Add(container.CreateView());
            FlowLayoutPanel caption = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            View = new Label { Text = TextLine1, AutoSize = true };
            caption.Controls.Add(View);
            // In this stub the launcher shows only while a DialogBoxLauncherClick handler is
            // attached. The real group shows it whenever DialogBoxLauncher is true.
            if (DialogBoxLauncher && DialogBoxLauncherClick != null)
            {
                Button launcher = new Button { Text = "...", AutoSize = true, Margin = new Padding(0) };
                launcher.Click += delegate { PerformDialogBoxLauncherClick(); };
                caption.Controls.Add(launcher);
            }
            box.Controls.Add(flow);
            box.Controls.Add(caption);
            return box;
        }
    }

    /// <summary>A part of a group.</summary>
    public abstract class KryptonRibbonGroupItem : KryptonRibbonNode
    {
        internal abstract Control CreateView();
    }

    /// <summary>A part of a group that holds items.</summary>
    public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem
    {
    }

    /// <summary>A container whose items are laid out in a flow of the given direction.</summary>
    public abstract class KryptonRibbonGroupFlow : KryptonRibbonGroupContainer
    {
        private readonly FlowDirection mDirection;

        internal KryptonRibbonGroupFlow(FlowDirection direction)
        {
            mDirection = direction;
            Items = new KryptonRibbonNodeCollection<KryptonRibbonGroupItem>(this);
        }

        public KryptonRibbonNodeCollection<KryptonRibbonGroupItem> Items { get; private set; }
        /// <summary>
        /// This stub ignores both sizes, so items keep one size. The real flow containers switch
        /// their items between these sizes as the ribbon's width changes.
        /// </summary>
        public GroupItemSize MaximumSize { get; set; } = GroupItemSize.Large;
        public GroupItemSize MinimumSize { get; set; } = GroupItemSize.Small;

        internal override Control CreateView()
        {
            FlowLayoutPanel flow = new FlowLayoutPanel { FlowDirection = mDirection, AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            foreach (KryptonRibbonGroupItem item in Items)
                if (item.Visible)
                    flow.Controls.Add(item.CreateView());
            return flow;
        }
    }

    /// <summary>Up to three items, one over the other.</summary>
    public class KryptonRibbonGroupTriple : KryptonRibbonGroupFlow
    {
        public KryptonRibbonGroupTriple() : base(FlowDirection.TopDown) { }
    }

    /// <summary>Items in lines.</summary>
    public class KryptonRibbonGroupLines : KryptonRibbonGroupFlow
    {
        public KryptonRibbonGroupLines() : base(FlowDirection.TopDown) { }
    }

    /// <summary>Small buttons side by side.</summary>
    public class KryptonRibbonGroupCluster : KryptonRibbonGroupFlow
    {
        public KryptonRibbonGroupCluster() : base(FlowDirection.LeftToRight) { }
    }

    public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
    {
        internal override Control CreateView()
        {
            return new Label { BorderStyle = BorderStyle.Fixed3D, Width = 2, Height = 60 };
        }
    }

    /// <summary>
    /// A ribbon button. A click (PerformClick) toggles a Check button, raises Click and runs its
    /// KryptonCommand; a DropDown button opens its KryptonContextMenu, raising DropDown first.
    /// </summary>
    public class KryptonRibbonGroupButton : KryptonRibbonGroupItem
    {
        private bool mEnabled = true;
        private bool mChecked;
        private string mTextLine1 = "";
        private KryptonCommand mCommand;
        private ButtonBase mView;

        public string TextLine1 { get { return mTextLine1; } set { mTextLine1 = value; Update(); } }
        /// <summary>
        /// TextLine2 and the tooltip texts are kept but never shown in this stub. The real button
        /// shows TextLine2 as a second line of text at large size, and shows the tooltip texts on
        /// hover.
        /// </summary>
        public string TextLine2 { get; set; } = "";
        public string ToolTipTitle { get; set; } = "";
        public string ToolTipBody { get; set; } = "";
        public Image ImageSmall { get; set; }
        public Image ImageLarge { get; set; }
        public GroupButtonType ButtonType { get; set; } = GroupButtonType.Push;
        /// <summary>
        /// Key tips are never shown in this stub. The real ribbon shows them when Alt is pressed.
        /// </summary>
        public string KeyTip { get; set; } = "";
        public Keys ShortcutKeys { get; set; }
        public bool Marked { get; set; }
        public KryptonContextMenu KryptonContextMenu { get; set; }
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public KryptonTrackingController TrackingController { get; set; }

        public event EventHandler Click;
        public event EventHandler<ContextMenuArgs> DropDown;

        public bool Enabled
        {
            get { return mEnabled && (mCommand == null || mCommand.Enabled); }
            set { mEnabled = value; Update(); }
        }

        public bool Checked
        {
            get { return mCommand != null ? mCommand.Checked : mChecked; }
            set
            {
                if (mCommand != null) mCommand.Checked = value;
                else mChecked = value;
                Update();
            }
        }

        public KryptonCommand KryptonCommand
        {
            get { return mCommand; }
            set
            {
                if (mCommand != null) mCommand.PropertyChanged -= Command_PropertyChanged;
                mCommand = value;
                if (mCommand != null) mCommand.PropertyChanged += Command_PropertyChanged;
                Update();
            }
        }

        /// <summary>Clicks the button as the user does.</summary>
        public void PerformClick()
        {
            if (!Enabled) return;
            if (ButtonType == GroupButtonType.DropDown)
            {
                PerformDropDown();
                return;
            }
            if (ButtonType == GroupButtonType.Check) Checked = !Checked;
            OnClick(EventArgs.Empty);
        }

        /// <summary>Opens the button's menu: raises DropDown, then shows the menu unless cancelled.</summary>
        public void PerformDropDown()
        {
            if (!Enabled) return;
            ContextMenuArgs args = new ContextMenuArgs(KryptonContextMenu ?? new KryptonContextMenu());
            OnDropDown(args);
            if (args.Cancel) return;
            if (args.KryptonContextMenu.Items.Count > 0)
                args.KryptonContextMenu.Show(mView, mView != null ? mView.RectangleToScreen(mView.ClientRectangle) : new Rectangle(Control.MousePosition, Size.Empty), KryptonContextMenuPositionH.Left, KryptonContextMenuPositionV.Below);
            else if (ContextMenuStrip != null)
                ContextMenuStrip.Show(Control.MousePosition);
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
            mCommand?.PerformExecute();
        }

        protected virtual void OnDropDown(ContextMenuArgs e) { DropDown?.Invoke(this, e); }

        internal override Control CreateView()
        {
            if (ButtonType == GroupButtonType.Check)
                mView = new CheckBox { Appearance = Appearance.Button, AutoCheck = false };
            else
                mView = new Button();
            mView.AutoSize = true;
            mView.Margin = new Padding(1);
            mView.TextImageRelation = TextImageRelation.ImageBeforeText;
            mView.Click += delegate { PerformClick(); };
            Update();
            if (ButtonType != GroupButtonType.Split) return mView;

            FlowLayoutPanel split = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            Button arrow = new Button { Text = "\u25BE", AutoSize = true, Width = 16 };
            arrow.Click += delegate { PerformDropDown(); };
            split.Controls.Add(mView);
            split.Controls.Add(arrow);
            return split;
        }

        private void Update()
        {
            if (mView == null) return;
            string text = mCommand != null && !string.IsNullOrEmpty(mCommand.TextLine1) ? mCommand.TextLine1 : TextLine1;
            mView.Text = text;
            mView.Image = ImageSmall ?? ImageLarge ?? mCommand?.ImageSmall ?? mCommand?.ImageLarge;
            mView.Enabled = Enabled;
            if (mView is CheckBox) ((CheckBox)mView).Checked = Checked;
        }

        private void Command_PropertyChanged(object sender, PropertyChangedEventArgs e) { Update(); }
    }

    /// <summary>A small button of a cluster.</summary>
    public class KryptonRibbonGroupClusterButton : KryptonRibbonGroupButton
    {
    }

    /// <summary>A button that keeps a colour: its drop down offers a colour to take.</summary>
    public class KryptonRibbonGroupColorButton : KryptonRibbonGroupButton
    {
        private Color mSelectedColor = Color.Red;

        public KryptonRibbonGroupColorButton() { ButtonType = GroupButtonType.Split; }

        public bool VisibleMoreColors { get; set; } = true;
        public bool VisibleNoColor { get; set; } = true;
        public Color[] RecentColors { get; set; } = new Color[0];
        public event EventHandler<ColorEventArgs> SelectedColorChanged;
        public event EventHandler<ColorEventArgs> TrackingColor;

        public Color SelectedColor
        {
            get { return mSelectedColor; }
            set
            {
                if (mSelectedColor != value)
                {
                    mSelectedColor = value;
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
                }
            }
        }

        protected override void OnDropDown(ContextMenuArgs e)
        {
            KryptonContextMenuColorColumns columns = new KryptonContextMenuColorColumns { SelectedColor = SelectedColor };
            columns.TrackingColor += delegate(object s, ColorEventArgs c) { TrackingColor?.Invoke(this, c); };
            columns.SelectedColorChanged += delegate(object s, ColorEventArgs c) { SelectedColor = c.Color; };
            e.KryptonContextMenu.Items.Add(columns);
            base.OnDropDown(e);
        }
    }

    public class KryptonRibbonGroupClusterColorButton : KryptonRibbonGroupColorButton
    {
    }

    /// <summary>A check box of a group: it keeps and reports its state.</summary>
    public class KryptonRibbonGroupCheckBox : KryptonRibbonGroupItem
    {
        private readonly CheckBox mCheckBox = new CheckBox { AutoSize = true };
        private KryptonCommand mCommand;
        private string mTextLine1 = "";

        public KryptonRibbonGroupCheckBox()
        {
            mCheckBox.CheckedChanged += delegate
            {
                if (mCommand != null) mCommand.Checked = mCheckBox.Checked;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            mCheckBox.CheckStateChanged += delegate { CheckStateChanged?.Invoke(this, EventArgs.Empty); };
            mCheckBox.Click += delegate { OnClick(); };
        }

        /// <summary>The check box's text; its command's TextLine1, where it has one, is shown instead.</summary>
        public string TextLine1 { get { return mTextLine1; } set { mTextLine1 = value ?? ""; Command_PropertyChanged(this, null); } }
        public string TextLine2 { get; set; } = "";
        public string ToolTipBody { get; set; } = "";
        public string KeyTip { get; set; } = "";
        public Keys ShortcutKeys { get; set; }
        public bool Checked { get { return mCheckBox.Checked; } set { mCheckBox.Checked = value; } }
        public CheckState CheckState { get { return mCheckBox.CheckState; } set { mCheckBox.CheckState = value; } }
        public bool AutoCheck { get { return mCheckBox.AutoCheck; } set { mCheckBox.AutoCheck = value; } }
        public bool Enabled { get { return mCheckBox.Enabled; } set { mCheckBox.Enabled = value; } }

        /// <summary>The command the check box runs; the check box follows its text, checked and enabled state.</summary>
        public KryptonCommand KryptonCommand
        {
            get { return mCommand; }
            set
            {
                if (mCommand != null) mCommand.PropertyChanged -= Command_PropertyChanged;
                mCommand = value;
                if (mCommand != null) mCommand.PropertyChanged += Command_PropertyChanged;
                Command_PropertyChanged(this, null);
            }
        }

        private void Command_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            mCheckBox.Text = mCommand != null && !string.IsNullOrEmpty(mCommand.TextLine1) ? mCommand.TextLine1 : mTextLine1;
            if (mCommand == null) return;
            Checked = mCommand.Checked;
            Enabled = mCommand.Enabled;
        }

        public event EventHandler Click;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        /// <summary>Clicks the check box as the user does.</summary>
        public void PerformClick()
        {
            if (!Enabled) return;
            if (AutoCheck) Checked = !Checked;
            OnClick();
        }

        private void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            mCommand?.PerformExecute();
        }

        internal override Control CreateView() { return mCheckBox; }
    }

    /// <summary>A combo box of a group; its KryptonComboBox keeps the items and selection.</summary>
    public class KryptonRibbonGroupComboBox : KryptonRibbonGroupItem
    {
        public KryptonRibbonGroupComboBox()
        {
            ComboBox = new KryptonComboBox { Width = 121 };
            ComboBox.SelectedIndexChanged += delegate { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); };
            ComboBox.SelectedValueChanged += delegate { SelectedValueChanged?.Invoke(this, EventArgs.Empty); };
            ComboBox.TextUpdate += delegate { TextUpdate?.Invoke(this, EventArgs.Empty); };
            ComboBox.GotFocus += delegate { GotFocus?.Invoke(this, EventArgs.Empty); };
        }

        public KryptonComboBox ComboBox { get; private set; }
        public string Text { get { return ComboBox.Text; } set { ComboBox.Text = value; } }
        public ComboBox.ObjectCollection Items { get { return ComboBox.Items; } }
        public int SelectedIndex { get { return ComboBox.SelectedIndex; } set { ComboBox.SelectedIndex = value; } }
        public object SelectedItem { get { return ComboBox.SelectedItem; } set { ComboBox.SelectedItem = value; } }
        public object DataSource { get { return ComboBox.DataSource; } set { ComboBox.DataSource = value; } }
        public string DisplayMember { get { return ComboBox.DisplayMember; } set { ComboBox.DisplayMember = value; } }
        public ComboBoxStyle DropDownStyle { get { return ComboBox.DropDownStyle; } set { ComboBox.DropDownStyle = value; } }
        public int DropDownWidth { get { return ComboBox.DropDownWidth; } set { ComboBox.DropDownWidth = value; } }
        public int DropDownHeight { get { return ComboBox.DropDownHeight; } set { ComboBox.DropDownHeight = value; } }
        public int ItemHeight { get { return ComboBox.ItemHeight; } set { ComboBox.ItemHeight = value; } }
        public bool FormattingEnabled { get { return ComboBox.FormattingEnabled; } set { ComboBox.FormattingEnabled = value; } }
        public AutoCompleteSource AutoCompleteSource { get { return ComboBox.AutoCompleteSource; } set { ComboBox.AutoCompleteSource = value; } }
        public int SelectionStart { get { return ComboBox.SelectionStart; } set { ComboBox.SelectionStart = value; } }
        public int SelectionLength { get { return ComboBox.SelectionLength; } set { ComboBox.SelectionLength = value; } }
        public bool Enabled { get { return ComboBox.Enabled; } set { ComboBox.Enabled = value; } }
        public KryptonTrackingController TrackingController { get { return ComboBox.TrackingController; } set { ComboBox.TrackingController = value; } }
        public KryptonComboBox.ComboBoxButtonSpecCollection ButtonSpecs { get { return ComboBox.ButtonSpecs; } }
        public Size MinimumSize { get { return ComboBox.MinimumSize; } set { ComboBox.MinimumSize = value; } }
        public Size MaximumSize { get { return ComboBox.MaximumSize; } set { ComboBox.MaximumSize = value; } }
        public double UiScaleCompensation { get; set; }
        public string KeyTip { get; set; } = "";

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event EventHandler TextUpdate;
        public event EventHandler GotFocus;

        internal override Control CreateView() { return ComboBox; }
    }

    /// <summary>A numeric up-down of a group.</summary>
    public class KryptonRibbonGroupNumericUpDown : KryptonRibbonGroupItem
    {
        private readonly KryptonNumericUpDown mNumeric = new KryptonNumericUpDown { Width = 80 };

        public KryptonRibbonGroupNumericUpDown()
        {
            mNumeric.ValueChanged += delegate { ValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        public KryptonNumericUpDown NumericUpDown { get { return mNumeric; } }
        public decimal Value { get { return mNumeric.Value; } set { mNumeric.Value = value; } }
        public decimal Minimum { get { return mNumeric.Minimum; } set { mNumeric.Minimum = value; } }
        public decimal Maximum { get { return mNumeric.Maximum; } set { mNumeric.Maximum = value; } }
        public decimal Increment { get { return mNumeric.Increment; } set { mNumeric.Increment = value; } }
        public int DecimalPlaces { get { return mNumeric.DecimalPlaces; } set { mNumeric.DecimalPlaces = value; } }
        public HorizontalAlignment TextAlign { get { return mNumeric.TextAlign; } set { mNumeric.TextAlign = value; } }
        public Size MinimumSize { get { return mNumeric.MinimumSize; } set { mNumeric.MinimumSize = value; } }
        public Size MaximumSize { get { return mNumeric.MaximumSize; } set { mNumeric.MaximumSize = value; } }
        public bool Enabled { get { return mNumeric.Enabled; } set { mNumeric.Enabled = value; } }
        public event EventHandler ValueChanged;

        internal override Control CreateView() { return mNumeric; }
    }

    /// <summary>A text box of a group.</summary>
    public class KryptonRibbonGroupTextBox : KryptonRibbonGroupItem
    {
        private readonly KryptonTextBox mTextBox = new KryptonTextBox { Width = 100 };
        public KryptonTextBox TextBox { get { return mTextBox; } }
        public string Text { get { return mTextBox.Text; } set { mTextBox.Text = value; } }
        internal override Control CreateView() { return mTextBox; }
    }

    /// <summary>A label of a group.</summary>
    public class KryptonRibbonGroupLabel : KryptonRibbonGroupItem
    {
        private readonly Label mLabel = new Label { AutoSize = true };
        public string TextLine1 { get { return mLabel.Text; } set { mLabel.Text = value; } }
        public string TextLine2 { get; set; } = "";
        internal override Control CreateView() { return mLabel; }
    }

    /// <summary>A group item that shows a control of the caller.</summary>
    public class KryptonRibbonGroupCustomControl : KryptonRibbonGroupItem
    {
        private bool mEnabled = true;

        public Control CustomControl { get; set; }

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; if (CustomControl != null) CustomControl.Enabled = value; }
        }

        /// <summary>
        /// Shows the control at its own size, in a plain panel: the group's flow panels would
        /// lay an auto-sized control out wider at each of their resizes. The panel's size takes
        /// in the control's right and bottom margins, its own margin the others.
        /// </summary>
        internal override Control CreateView()
        {
            if (CustomControl == null) return new Label();
            Padding margin = CustomControl.Margin;
            Panel host = new Panel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(margin.Left, margin.Top, 0, 0) };
            CustomControl.Bounds = new Rectangle(Point.Empty, CustomControl.AutoSize ? CustomControl.PreferredSize : CustomControl.Size);
            host.Controls.Add(CustomControl);
            return host;
        }
    }
}
