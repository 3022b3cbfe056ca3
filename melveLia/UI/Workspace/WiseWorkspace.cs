/*
 * Hosts a tabbed workspace of cells and pages and tracks which cell holds the keyboard focus. It
 * ties each page to a WiseWorkspaceProperty kept in a dictionary keyed by the page's unique name.
 * Host code creates cells and pages through the PageCell and MakePage events, which both OpenPage
 * and layout restore need. Focus is followed in two ways: the Enter and Leave overrides, and an
 * application-wide message filter that polls the focused window on timer messages. Each focus
 * change restyles the cells and raises FocusPageChanged. Layouts are captured into a tree of
 * ElementInfo nodes, serialized as XML, and rebuilt by asking MakePage again for each saved page
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Navigator;
using System.Xml.Serialization;
using System.IO;

namespace melveLia.UI.Workspace {
    /// <summary>
    /// Implements IMessageFilter so that every message on the application's thread passes through
    /// PreFilterMessage before it is dispatched.
    /// </summary>
    public class WiseWorkspace : KryptonWorkspace, IMessageFilter {

        #region property-bezogene Konstanten

        /// <summary>
        /// Shared tab font and padding, applied to every cell by PrepareCell.
        /// </summary>
        static readonly System.Drawing.Font TabFont = new Font(FontFamily.GenericSansSerif, 8);
        static readonly Padding TabPadding = new Padding(16, 1, 16, 0);

        /// <summary>
        /// Colors used by UpdateCellSelection. Only the active cell of a focused workspace gets the
        /// Selected set, and every other cell gets the Unselected set.
        /// </summary>
        static readonly Color SelectedPageBorderColor = System.Drawing.Color.FromArgb(255, 80, 40);
        static readonly Color UnselectedPageBorderColor = System.Drawing.Color.Gray;

        /// <summary>
        /// The selected tab border reuses the selected page border color, so the tab and page
        /// outline of the focused cell match.
        /// </summary>
        static readonly Color SelectedTabBorderColor = SelectedPageBorderColor;
        static readonly Color UnselectedTabBorderColor = Color.Black;

        static readonly Color SelectedTabBackgroundColor = System.Drawing.Color.FromArgb(185, 135, 5);
        static readonly Color UnselectedTabBackgroundColor = System.Drawing.Color.Gray;
        
        /// <summary>
        /// Tab styles swapped by UpdateCellSelection. The focused cell uses a high-profile tab and
        /// all others use a low-profile tab.
        /// </summary>
        static readonly TabStyle SelectedTabStyle = TabStyle.HighProfile;
        static readonly TabStyle UnselectedTabStyle = TabStyle.LowProfile;

        #endregion

        #region Member

        /// <summary>
        /// True while keyboard focus is inside the workspace. OnEnter, OnLeave and PreFilterMessage
        /// set it, and FocusPage, PageFocused and the cell highlighting read it.
        /// </summary>
        private bool WorkspaceActivated = false;

        /// <summary>
        /// Maps a page's UniqueName to its property. AddPage adds entries, ClosePage removes them,
        /// and ClearProperties disposes and empties them.
        /// </summary>
        private Dictionary<string, WiseWorkspaceProperty> mProperties = new Dictionary<string, WiseWorkspaceProperty>();

        #endregion

        #region Konstruktor/Desktruktor

        public WiseWorkspace() {
            // Registers with the application, so the filter stays active until Dispose removes it.
            Application.AddMessageFilter(this);
            // Turns off the workspace's built-in context menu.
            ContextMenus.ShowContextMenu = false;

            // Events anhängen
            BeforePageDrag += new EventHandler<PageDragCancelEventArgs>(WiseWorkspace_BeforePageDrag);
            AfterPageDrag += new EventHandler<PageDragEndEventArgs>(WiseWorkspace_AfterPageDrag);
            this.ClientSizeChanged += new EventHandler(WiseWorkspace_ClientSizeChanged);
        }

        /// <summary>
        /// Managed cleanup disposes all page properties and unregisters the message filter before
        /// the base control is torn down.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                ClearProperties();
                Application.RemoveMessageFilter(this);
            }

            base.Dispose(disposing);
        }
        

        #endregion

        #region UpdateViaProperty

  
        // view property to cell
        private void UpdateCellViaProperty(KryptonWorkspaceCell cell) {
            // Looks up each page's property by page reference. PropertyForPage may return null for
            // pages that were not added through AddPage.
            foreach (KryptonPage pg in cell.Pages) {
                UpdatePageViaProperties(pg, PropertyForPage(pg));
            }
        }

        // view property to page
        private void UpdatePageViaProperties(KryptonPage pg, WiseWorkspaceProperty pp) {
        }

        /// <summary>
        /// Walks every cell in workspace order and applies either the selected or the unselected
        /// style. A cell counts as selected only when it is the ActiveCell and the workspace has
        /// focus. After a focus loss, every cell is therefore drawn unselected.
        /// </summary>
        private void UpdateCellSelection() {
            for (KryptonWorkspaceCell cell = FirstCell(); cell != null; cell = NextCell(cell)) {
                if ((ActiveCell != cell) || (!WorkspaceActivated)) {
                    cell.Bar.TabStyle = UnselectedTabStyle;
                    cell.StateCommon.Page.Color1 = UnselectedPageBorderColor;
                    cell.StateCommon.Tab.Back.Color1 = UnselectedTabBackgroundColor;
                    cell.StateCommon.Tab.Border.Color1 = UnselectedTabBorderColor;
                    cell.StateCommon.Tab.Border.Color2 = UnselectedTabBorderColor;
                }
                else {
                    cell.Bar.TabStyle = SelectedTabStyle;
                    cell.StateCommon.Page.Color1 = SelectedPageBorderColor;
                    cell.StateCommon.Tab.Back.Color1 = SelectedTabBackgroundColor;
                    cell.StateCommon.Tab.Border.Color1 = SelectedTabBorderColor;
                    cell.StateCommon.Tab.Border.Color2 = SelectedTabBorderColor;
                }

                // After styling, each page of the cell is refreshed from its property.
                UpdateCellViaProperty(cell);
            }
        }
        #endregion

        #region Propertysize

        /// <summary>
        /// Disposes each property before clearing the dictionary. Any page still shown has no
        /// property afterwards.
        /// </summary>
        private void ClearProperties() {
            foreach (WiseWorkspaceProperty pp in mProperties.Values) {
                pp.Dispose();
            }
            mProperties.Clear();
        }

        /// <summary>
        /// Sets the cell's StarSize from the largest fixed width and largest fixed height among its
        /// pages that have properties. For example, pages fixed at 200x0 and 150x80 give
        /// MakeAutoFixedStarSize(200, 80). Pages without a property are ignored, so a cell with
        /// none of them passes (0, 0).
        /// </summary>
        private void CalcCellSize(KryptonWorkspaceCell cell) {
            int ws = 0;
            int hs = 0;
            WiseWorkspaceProperty pp;
            foreach (KryptonPage pg in  cell.Pages) {
                pp = PropertyForPage(pg);
                if (pp != null) {
                    ws = Math.Max(ws, pp.FixedWidthSize);
                    hs = Math.Max(hs, pp.FixedHeightSize);
                }
            }

            // Value of the result is read directly, so MakeAutoFixedStarSize must return a usable
            // value for every width and height it receives, including zero.
            cell.StarSize = WiseWorkspaceProperty.MakeAutoFixedStarSize(ws, hs).Value;
        }

        /// <summary>
        /// Writes the cell's current size back into each page property. A page keeps its stored
        /// fixed width or height unless the property fixes that dimension and the cell currently
        /// uses a fixed size (not a star) in it; then the cell's size wins. Example: stored width
        /// 200, WidthFixed true, cell width fixed at 250 gives SetSize(250, storedHeight).
        /// </summary>
        private void UpdatePropertySizeOfCell(KryptonWorkspaceCell cell) {
            StarSize st = new StarSize(cell.StarSize);
            WiseWorkspaceProperty pp;

            int ws, hs;

            foreach (KryptonPage p in  cell.Pages) {
                pp = PropertyForPage(p);
                if (pp != null) {
                    ws = pp.FixedWidthSize;
                    hs = pp.FixedHeightSize;
                    // Star-based dimensions have no pixel size to copy, so the stored value is
                    // kept.
                    if (pp.WidthFixed && !st.StarWidth.UsingStar) {
                        ws = st.StarWidth.FixedSize;
                    }
                    if (pp.HeightFixed && !st.StarHeight.UsingStar) {
                        hs = st.StarHeight.FixedSize;
                    }
                    pp.SetSize(ws, hs);
                }
            }
        }

        /// <summary>
        /// Runs the size write-back for every cell. The page drag handler calls it once a drag has
        /// ended.
        /// </summary>
        private void UpdatePropertySizeValue() {
            for (KryptonWorkspaceCell cell = FirstCell(); cell != null; cell = NextCell(cell)) {
                UpdatePropertySizeOfCell(cell);
            }
        }
        #endregion
        #region PropertyForPage

        /// <summary>
        /// Linear search by page reference. It returns null when the page has no registered
        /// property.
        /// </summary>
        internal WiseWorkspaceProperty PropertyForPage(KryptonPage pg) {

            foreach (WiseWorkspaceProperty pp in mProperties.Values) {
                if (pp.Page == pg) {
                    return pp;
                }
            }
            return null;
        }

        #endregion

        #region Page/Cell preparation

        /// <summary>
        /// Gives page and property the same unique name before the page is registered. A name on
        /// the property takes priority, and the page's own name is copied only when the property
        /// has none.
        /// </summary>
        private void PreparePage(KryptonPage page, WiseWorkspaceProperty prop)
        {
            page.Padding = new Padding(1);
            if (String.IsNullOrEmpty(prop.UniqueName))
            {
                prop.UniqueName = page.UniqueName;
            }
            else
            {
                page.UniqueName = prop.UniqueName;
            }

            // The duplicate check runs after the name is settled and before AddPage registers
            // anything. A rejected page therefore leaves the dictionary and the cell unchanged.
            if (ContainsPageName(prop.UniqueName))
            {
                throw new Exception("UniqueName " + prop.UniqueName + " already exists");
            }
        }

        /// <summary>
        /// Sets the standard look for a new cell: small low-profile tabs, no close button on the
        /// cell bar and no secondary header. Closing is offered per page by AddPageButtons instead.
        /// </summary>
        private void PrepareCell(KryptonWorkspaceCell cell) {
            cell.Bar.TabStyle = TabStyle.LowProfile;
            cell.Bar.TabBorderStyle = TabBorderStyle.RoundedEqualSmall;
            cell.StateCommon.Tab.Content.ShortText.Font = TabFont;
            cell.StateCommon.Tab.Content.Padding = TabPadding;
            cell.StateCommon.Tab.Back.Color1 = UnselectedTabBackgroundColor;
            cell.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            cell.Button.ButtonDisplayLogic = ButtonDisplayLogic.None;
            cell.Header.HeaderVisibleSecondary = false;
        }

        #endregion
        #region Events

        /// <summary>
        /// Pages whose property allows closing get their own close button spec, which routes the
        /// click to ClosePage so that the property is unregistered too.
        /// </summary>
        private void AddPageButtons(KryptonPage pg, WiseWorkspaceProperty pp) {
            if (pp.CanClose) {
                ButtonSpecAny bsa = new ButtonSpecAny();
                bsa.Type = PaletteButtonSpecStyle.Close;
                bsa.Click += new EventHandler(bsa_Click);
                pg.ButtonSpecs.Add(bsa);
            }
        }

        /// <summary>
        /// The button's Owner is cast to KryptonPage, so this handler relies on being attached only
        /// to page button specs.
        /// </summary>
        private void bsa_Click(object sender, EventArgs e) {
            ButtonSpecAny bsa = (ButtonSpecAny)sender;
            KryptonPage pg = (KryptonPage)bsa.Owner;
            ClosePage(pg);
        }

        /// <summary>
        /// Creates a fresh cell titled with the page text, fills it, and then places the cell
        /// directly under Root.
        /// </summary>
        private void AddPage(KryptonPage page, WiseWorkspaceProperty prop)
        {
            KryptonWorkspaceCell cell = MakeCell(page.Text);
            AddPage(cell, page, prop);
            
            Root.Children.Add(cell);

        }

        /// <summary>
        /// Order matters here. PreparePage fixes the unique name and may throw before anything is
        /// changed. The property is then bound to this workspace and page, and the dictionary key
        /// is taken from the page name that PreparePage made equal to prop.UniqueName.
        /// </summary>
        private void AddPage(KryptonWorkspaceCell cell, KryptonPage page, WiseWorkspaceProperty prop)
        {
            PreparePage(page, prop);
            prop.Workspace = this;
            prop.Page = page;

            cell.Pages.Add(page);
            AddPageButtons(page, prop);

            // Dictionary.Add throws on an existing key, a second guard against duplicate names
            // besides the check in PreparePage.
            mProperties.Add(page.UniqueName, prop);
        }

        /// <summary>
        /// Removes the property from the dictionary before the base class closes the page, so the
        /// name can be opened again afterwards. Pages without a property are closed all the same.
        /// </summary>
        private void ClosePage(KryptonPage pg) {

            WiseWorkspaceProperty p = PropertyForPage(pg);
            if (p != null) {
                mProperties.Remove(p.UniqueName);
            }

            base.ClosePage(pg);

        }

        private void ClosePage() {
            base.ClosePage(ActivePage);
        }

        #endregion

        #region Info/Restore Workspace

        /// <summary>
        /// Node type in a captured layout. Unknown is the default for nodes built with the
        /// parameterless constructor.
        /// </summary>
        public enum ElementKind {
            Unknown,
            Sequence,
            Cell,
            Page
        }

        /// <summary>
        /// One node of the layout tree, public and with a parameterless constructor so that
        /// XmlSerializer can round-trip it. Sequences hold cells and sequences, and cells hold
        /// pages.
        /// </summary>
        public class ElementInfo {
            private string mUniqueName;
            private string mStarSize;
            private ElementKind mKind;
            private Orientation mOrientation;

            /// <summary>
            /// Child nodes in capture order. Restore rebuilds the children in the same order.
            /// </summary>
            public List<ElementInfo> Elements = new List<ElementInfo>();

            public ElementInfo() {
            }

            public ElementInfo(ElementKind kind) {
                mKind = kind;
            }

            public Orientation Orientation {
                get { return mOrientation; }
                set { mOrientation = value; }
            }

            public ElementKind Kind {
                get { return mKind; }
                set { mKind = value; }
            }

            public string UniqueName {
                get { return mUniqueName; }
                set { mUniqueName = value; }
            }

            public string StarSize {
                get { return mStarSize; }
                set { mStarSize = value; }
            }
         }
        #endregion

        #region WorkspaceInfo

        /// <summary>
        /// Root of a saved layout: a sequence node for the workspace Root plus the layout name that
        /// is passed on to the PageCell and MakePage handlers.
        /// </summary>
        public class WorkspaceInfo
        {
            /// <summary>
            /// XmlSave and XmlLoad are a matching pair; text written by one is read back by the
            /// other.
            /// </summary>
            public void XmlSave(TextWriter writer) {
                XmlSerializer serializer = new XmlSerializer(typeof(WorkspaceInfo));
                serializer.Serialize(writer, this);
            }

            public static WorkspaceInfo XmlLoad(TextReader reader) {

                XmlSerializer serializer = new XmlSerializer(typeof(WorkspaceInfo));
                return (WorkspaceInfo)serializer.Deserialize(reader);
            }

            public void BinSave(TextWriter writer) {
                XmlSerializer serializer = new XmlSerializer(typeof(WorkspaceInfo));
                serializer.Serialize(writer, this);
            }

            /// <summary>
            /// Starts as a sequence node because InternalRestoreWorkspace requires the root to be a
            /// sequence.
            /// </summary>
            public ElementInfo ElementInfo = new ElementInfo(ElementKind.Sequence);
            /// <summary>
            /// Kept as "default" when CaptureWorkspace receives a null or empty layout name.
            /// </summary>
            public string LayoutName = "default";
        }

        #endregion

        #region Workspace Funktionen

        /// <summary>
        /// Recursively copies a sequence's orientation, star size and children into the node.
        /// Children that are neither cells nor sequences are not recorded.
        /// </summary>
        private void InternalCaptureWorkspace(KryptonWorkspaceSequence seq, ElementInfo ei) {

            ei.Orientation = seq.Orientation;
            ei.StarSize = seq.StarSize;
            foreach (Component c in seq.Children) {
                if (c is KryptonWorkspaceCell) {
                    KryptonWorkspaceCell cell = (KryptonWorkspaceCell)c;
                    ElementInfo cei = new ElementInfo(ElementKind.Cell);
                    cei.StarSize = cell.StarSize;
                    // A cell is saved under its Text, and MakeCell sets that Text again on
                    // restore, so CellOfName keeps working after a reload.
                    cei.UniqueName = cell.Text;
                    ei.Elements.Add(cei);
                    foreach (KryptonPage pg in cell.Pages) {
                        ElementInfo pei = new ElementInfo(ElementKind.Page);
                        pei.UniqueName = pg.UniqueName;
                        // Pages store their cell's star size, not a size of their own. On restore
                        // this value reaches the page's property.
                        pei.StarSize = cell.StarSize;
                        cei.Elements.Add(pei);
                    }
                }
                else if (c is KryptonWorkspaceSequence) {
                    KryptonWorkspaceSequence si = (KryptonWorkspaceSequence)c;
                    ElementInfo sei = new ElementInfo(ElementKind.Sequence);
                    InternalCaptureWorkspace(si, sei);
                    ei.Elements.Add(sei);
                }
            }
        }

        /// <summary>
        /// Rebuilds a captured tree into an existing sequence, depth first. Child sequences are
        /// filled completely before they are attached. Any node kind other than Sequence or Cell at
        /// this level throws, including a page node placed directly in a sequence.
        /// </summary>
        private void InternalRestoreWorkspace(string layoutName, KryptonWorkspaceSequence seq, ElementInfo ei) {

            if (ei.Kind != ElementKind.Sequence) {
                throw new Exception("Internal Error: must Sequence");
            }
            

            seq.Orientation = ei.Orientation;
            seq.StarSize = ei.StarSize;
            foreach (ElementInfo ie in ei.Elements) {
                switch (ie.Kind) {
                    case ElementKind.Sequence:
                        KryptonWorkspaceSequence si = new KryptonWorkspaceSequence();
                        InternalRestoreWorkspace(layoutName, si, ie);
                        seq.Children.Add(si);
                        break;

                    case ElementKind.Cell:
    
                        // Each cell is filled with its pages before it is attached to its parent
                        // sequence.
                        KryptonWorkspaceCell cell = MakeCell(ie.UniqueName);
                        foreach (ElementInfo pei in ie.Elements) {
                            KryptonPage page = null;
                            WiseWorkspaceProperty pp = new WiseWorkspaceProperty();
                            pp.UniqueName = pei.UniqueName;
                            pp.StarSize = pei.StarSize;
    
                            // A page that MakePage leaves null is skipped.
                            // RestoreWorkspace checks only that a handler is attached.
                            MakePage(layoutName, pp, out page);
                            if (page == null) {
                                continue;
                            }
                                
                            AddPage(cell, page, pp);
    
                        }
                        // The saved cell size is applied after the pages have been added.
                        cell.StarSize = ie.StarSize;
                        seq.Children.Add(cell);
                        
                        break;
                    default :
                        throw new Exception("Unknown Kind");
                }
            }
        }

        #endregion

        #region Baseclass-Override

        private IPalette CurrentPalette {
            get { return KryptonManager.CurrentGlobalPalette; }
        }

        /// <summary>
        /// The flag is set before the base call, so FocusPage already reflects the new state when
        /// listeners receive FocusPageChanged.
        /// </summary>
        protected override void OnEnter(EventArgs e) {
            WorkspaceActivated = true;
            base.OnEnter(e);
            UpdateCellSelection();
            OnFocusPageChanged(EventArgs.Empty);
        }

        protected override void OnLeave(EventArgs e) {
            WorkspaceActivated = false;
            base.OnLeave(e);
            UpdateCellSelection();
            OnFocusPageChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A change of active cell only restyles the cells and does not raise FocusPageChanged,
        /// while a change of active page does both.
        /// </summary>
        protected override void OnActiveCellChanged(ActiveCellChangedEventArgs e) {
            base.OnActiveCellChanged(e);
            UpdateCellSelection();
        }

        protected override void OnActivePageChanged(ActivePageChangedEventArgs e) {
            base.OnActivePageChanged(e);
            UpdateCellSelection();
            OnFocusPageChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Styles and sizes the cell before the base class finishes adding it. CalcCellSize then
        /// sees whatever pages the cell already holds.
        /// </summary>
        protected override void OnWorkspaceCellAdding(WorkspaceCellEventArgs e) {
            PrepareCell(e.Cell);
            CalcCellSize(e.Cell);
            base.OnWorkspaceCellAdding(e);
        }

        #endregion

        #region Weitere Workspace-Events

        /// <summary>
        /// Before pages move, the current sizes of their source cells are saved into the page
        /// properties, so the pages keep those sizes in their new cell.
        /// </summary>
        void WiseWorkspace_BeforePageDrag(object sender, PageDragCancelEventArgs e) {
            foreach (KryptonPage pg in e.Pages) {
                UpdatePropertySizeOfCell(CellForPage(pg));
            }
        }

        /// <summary>
        /// After a drag, sizes are written back for every cell because both source and target
        /// layouts may have changed.
        /// </summary>
        void WiseWorkspace_AfterPageDrag(object sender, PageDragEndEventArgs e) {
            UpdatePropertySizeValue();
        }

        void WiseWorkspace_ClientSizeChanged(object sender, EventArgs e) {
        }

        #endregion

        #region IMessageFilter

        /// <summary>
        /// Win32 calls used by the filter: GetFocus returns the focused window of the calling
        /// thread, and GetParent walks up the window hierarchy.
        /// </summary>
        [DllImport("User32.dll")]
        static extern System.IntPtr GetFocus();

        [DllImport("User32.dll")]
        static extern System.IntPtr GetParent(System.IntPtr hWnd) ;
        
        /// <summary>
        /// Last focused window seen by the filter. Work is done only when GetFocus returns a
        /// different handle.
        /// </summary>
        private IntPtr CurFocusHwnd = IntPtr.Zero;

        // wegen Timer msg wird der Focus nur alle 6 Timernachrichten geprüft
        private int TimerMsgCount = 0;

        /// <summary>
        /// Maps a focused window to the workspace cell that contains it. All cell handles are
        /// collected first, then the window's parent chain is climbed until one matches or the top
        /// is passed. It returns null when the window lies outside every cell.
        /// </summary>
        private KryptonWorkspaceCell FindCellFromHwnd(IntPtr hwnd) {
            KryptonWorkspaceCell cell;
            // Reading cell.Handle creates the cell's window if it does not exist yet.
            Dictionary<IntPtr, KryptonWorkspaceCell> cellHandles = new Dictionary<IntPtr, KryptonWorkspaceCell>();


            for (cell = FirstCell(); cell != null; cell = NextCell(cell)) {
                cellHandles.Add(cell.Handle, cell);
            }
            cell = null;

            while (hwnd != System.IntPtr.Zero) {
                if (cellHandles.ContainsKey(hwnd)) {
                    cell = cellHandles[hwnd];
                    break;
                }
                hwnd = GetParent(hwnd);
            }
            return cell;
        }



        /// <summary>
        /// Focus polling runs only after this control has a window handle. It returns false in all
        /// cases, so no message is ever consumed.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, UnmanagedCode = true)]
        public bool PreFilterMessage(ref Message m) {
            
            // Prüfung auf Focuswechsel
            if (IsHandleCreated) {
                IntPtr newHWnd;

                // Only timer messages (275) are handled, and every other message passes through
                // untouched.
                switch (m.Msg) {
                    case 275:   // timer
                        // The counter throttles the GetFocus check. It starts at 0, so the first
                        // timer message checks at once and resets the counter to 5. The next five
                        // messages count down to 0 and are skipped, and the sixth checks again, so
                        // the check runs on every sixth timer message.
                        TimerMsgCount--;
                        if (TimerMsgCount < 0) {
                            TimerMsgCount = 5;
                        } else {
                            break;
                        }
                        newHWnd = GetFocus();
                        if (CurFocusHwnd != newHWnd) {
                            if (newHWnd != IntPtr.Zero) {
                                KryptonWorkspaceCell cell = FindCellFromHwnd(newHWnd);
                                // Focus inside a cell activates the workspace, and only when the
                                // cell or the activation state actually changes. Focus on a window
                                // outside every cell changes nothing here, and leaving the control
                                // is handled by OnLeave.
                                if ((cell != null) && ((cell != ActiveCell) || (!WorkspaceActivated))) {
                                    WorkspaceActivated = true;
                                    ActiveCell = cell;
                                    UpdateCellSelection();
                                    OnFocusPageChanged(EventArgs.Empty);
                                }
                            }
                            else {
                                // A zero handle means no window on this thread has focus, so the
                                // workspace is shown as inactive.
                                WorkspaceActivated = false;
                                UpdateCellSelection();
                                OnFocusPageChanged(EventArgs.Empty);
                            }
                            // The handle is stored even when it belongs to no cell, so the same
                            // window is not searched again on the next check.
                            CurFocusHwnd = newHWnd;
                        }
                        break;

                    default:
                        break;
                }
            }
            return false;
        }

        #endregion

        #region Events

        [Description("Zeit an, wenn sich die Focus-Page ändert")]
        public event EventHandler FocusPageChanged;

        /// <summary>
        /// Raised on focus entry and exit, on active page changes, and when the filter sees focus
        /// move.
        /// </summary>
        protected virtual void OnFocusPageChanged(EventArgs e)
        {
            if (FocusPageChanged != null)
                FocusPageChanged(this, e);
        }


        /// <summary>
        /// Asks the host for the cell that should receive a new page. Leaving the cell null makes
        /// OpenPage return false.
        /// </summary>
        public delegate void PageCellHandler(string layoutName, WiseWorkspaceProperty prop, out KryptonWorkspaceCell cell);


        [Description("Zelle für eine Page bereitstellen")]
        public event PageCellHandler PageCell;

        /// <summary>
        /// Asks the host to build the page for a property. A null page makes OpenPage return false
        /// and makes restore skip that page.
        /// </summary>
        public delegate void MakePageHandler(string layoutName, WiseWorkspaceProperty prop, out KryptonPage page);

        [Description("Page anhand der Properties erstellen")]
        public event MakePageHandler MakePage;

        #endregion


        #region Properties

        /// <summary>
        /// Returns a new array copied from the dictionary, so callers can change the array without
        /// touching the registered properties.
        /// </summary>
        public WiseWorkspaceProperty[] Properties {
            get {
                WiseWorkspaceProperty[] pa = new WiseWorkspaceProperty[mProperties.Count];
                mProperties.Values.CopyTo(pa, 0);
                return pa;
            }
        }

        public string[] UniqueNames {
            get {
                string[] pa = new String[mProperties.Count];
                int i = 0;
                foreach (WiseWorkspaceProperty pp in mProperties.Values) {
                    pa[i++] = pp.UniqueName;
                }
                return pa;
            }
        }

        /// <summary>
        /// Reports the active page only while the workspace holds focus, and null otherwise.
        /// </summary>
        public KryptonPage FocusPage
        {
            get
            {
                if (WorkspaceActivated)
                {
                    return ActivePage;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gives an empty string when no page has focus, while ActiveName gives null when there is
        /// no active page.
        /// </summary>
        public string FocusName
        {
            get
            {
                KryptonPage pg = FocusPage;
                if (pg != null)
                {
                    return pg.UniqueName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// True only when the workspace has focus and has an active page.
        /// </summary>
        public bool PageFocused
        {
            get
            {
                if (WorkspaceActivated)
                {
                    return (ActivePage != null);
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears the layout first and then disposes all properties, leaving an empty Root and an
        /// empty dictionary.
        /// </summary>
        public void ClearWorkspace()
        {
            Root.Children.Clear();
            ClearProperties();
        }

        public bool ContainsPageName(string un) {
            return (PropertyFromName(un) != null);
        }

        /// <summary>
        /// Searches by the property's UniqueName and returns null when no match is found. The
        /// dictionary keys were taken from these same names when the pages were added.
        /// </summary>
        public WiseWorkspaceProperty PropertyFromName(string un) {

            foreach (WiseWorkspaceProperty pp in mProperties.Values) {
                if (pp.UniqueName == un) {
                    return pp;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first cell in workspace order whose Text equals the name. The loop leaves
        /// cell null when nothing matches.
        /// </summary>
        public KryptonWorkspaceCell CellOfName(string name) {
            KryptonWorkspaceCell cell;
            for (cell = FirstCell(); cell != null; cell = NextCell(cell)) {
                if (cell.Text == name) {
                    break;
                }
            }
            return cell;
        }

        /// <summary>
        /// Matches on workspace cell order, not on the order of the names: the first cell whose
        /// Text equals any given name wins. It returns null when no cell matches.
        /// </summary>
        public KryptonWorkspaceCell CellOfNames(params string[] names) {
            KryptonWorkspaceCell cell;
            for (cell = FirstCell(); cell != null; cell = NextCell(cell)) {
                foreach (string name in names) {
                    if (cell.Text == name) {
                        return cell;
                    }
                }

            }
            return cell;
        }

        /// <summary>
        /// A first name of "Root" selects the root sequence. Otherwise the parent sequence of the
        /// first matching cell is returned, or null. An empty names array throws
        /// IndexOutOfRangeException at names[0].
        /// </summary>
        public KryptonWorkspaceSequence SequenceOfNames(params string[] names) {
            KryptonWorkspaceSequence kws = null;
            if (names[0] == "Root") {
                kws = this.Root;
            }
            else {
                KryptonWorkspaceCell kwc = CellOfNames(names);
                if ((kwc != null) && (kwc.WorkspaceParent is KryptonWorkspaceSequence)) {
                    kws = (KryptonWorkspaceSequence)kwc.WorkspaceParent;
                }
            }
            return kws;
        }

        public KryptonWorkspaceSequence SequenceOfName(string name) {
            return SequenceOfNames(new string[] { name });
        }


        public KryptonWorkspaceSequence RootSequence {
            get { return Root; }
        }
 

        /// <summary>
        /// Captures the live layout from Root into a new WorkspaceInfo under the given name.
        /// </summary>
        public WorkspaceInfo CaptureWorkspace(string layoutName) {
            WorkspaceInfo wi = new WorkspaceInfo();
            if (!String.IsNullOrEmpty(layoutName)) {
                wi.LayoutName = layoutName;
            }
            InternalCaptureWorkspace(Root, wi.ElementInfo);
            return wi;
        }


        /// <summary>
        /// Needs a MakePage handler, because every saved page is rebuilt through it. Layout is
        /// suspended while rebuilding, and the finally block resumes it even when restore throws
        /// part way through.
        /// </summary>
        public void RestoreWorkspace(WorkspaceInfo wi) {

            if (MakePage == null)
            {
                throw new Exception("Undefined MakePage");
            }
            SuspendLayout();
            try
            {
                // aktuelle Seite vorher merken
                string active = this.ActiveName;

                // The active page name is read before clearing, because ClearWorkspace removes
                // every page and property.
                ClearWorkspace();

                InternalRestoreWorkspace(wi.LayoutName, Root, wi.ElementInfo);
                // The old active page is reactivated only if a page of that name was rebuilt.
                if (ContainsPageName(active))
                {
                    ActiveName = active;
                }
            }
            finally
            {
                ResumeLayout();
            }
        }


        /// <summary>
        /// utils
        /// </summary>
        /// <param name="layoutName"></param>
        /// <returns></returns>
        public string CaptureWorkspaceAsXmlString(string layoutName) {
            // Captures the layout and serializes it to an XML string in memory.
            WorkspaceInfo wi = CaptureWorkspace(layoutName);
            StringWriter w = new StringWriter();

            wi.XmlSave(w);
            return w.ToString();
        }
        
        public string CaptureWorkspaceAsXmlString() {
            return CaptureWorkspaceAsXmlString(null);
        }

        /// <summary>
        /// Parses the XML back into a WorkspaceInfo and rebuilds the workspace from it. This
        /// replaces all current pages.
        /// </summary>
        public void RestoreWorkspaceFromXmlString(String xmlString) {
            StringReader r = new StringReader(xmlString);
            WorkspaceInfo wi = WorkspaceInfo.XmlLoad(r);
            RestoreWorkspace(wi);
        }

        /// <summary>
        /// Adds directly under Root. The cell-adding override then styles and sizes the cell.
        /// </summary>
        public void AddCell(KryptonWorkspaceCell cell)
        {
            Root.Children.Add(cell);
        }

        public void AddSequence(KryptonWorkspaceSequence seq)
        {
            Root.Children.Add(seq);
        }

        /// <summary>
        /// Names the cell and applies the standard style. The caller still has to place the cell in
        /// a sequence.
        /// </summary>
        public KryptonWorkspaceCell MakeCell(string name) {
            KryptonWorkspaceCell cell = new KryptonWorkspaceCell();

            cell.Text = name;
            PrepareCell(cell);

            return cell;
        }


        /// <summary>
        /// The getter returns null when there is no active page. The setter ignores null, empty and
        /// unknown names and otherwise activates the matching property.
        /// </summary>
        public string ActiveName
        {
            get
            {
                KryptonPage pg = ActivePage;
                if (pg == null)
                {
                    return null;
                }
                else
                {
                    return pg.UniqueName;
                }
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    WiseWorkspaceProperty prop = PropertyFromName(value);
                    if (prop != null)
                    {
                        prop.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// UI-Anforderung: Page soll geöffnet/angezeigt werden
        /// </summary>
        /// <param name="pageName"></param>
        public bool OpenPage(String layoutName, string pageName) {
            // Both handlers and a page name are required up front, even when the page already
            // exists.
            if (MakePage == null) {
                throw new Exception("Undefined MakePage");
            }

            if (PageCell == null) {
                throw new Exception("Undefined PageCell");
            }

            if (String.IsNullOrEmpty(pageName)) {
                throw new Exception("wrong UniqueName");
            }

            // An already open page is only activated. No new cell or page is requested.
            WiseWorkspaceProperty prop = PropertyFromName(pageName);
            if (prop != null) {
                // Page ist schon da .. nur anzeigen

                prop.Activate();
            }
            else {
                // Cell holen/anfordern
                KryptonWorkspaceCell cell = null;
                KryptonPage pg = null;
                prop = new WiseWorkspaceProperty();
                prop.UniqueName = pageName;

                // The cell is requested before the page, so MakePage is not called when the host
                // gives no cell.
                PageCell(layoutName, prop, out cell);
                if (cell == null) {
                    return false;
                }

                MakePage(layoutName, prop, out pg);
                if (pg == null) {
                    return false;
                }

                // AddPage may still throw on a duplicate name. Activation comes after it because
                // AddPage is what binds prop.Page.
                AddPage(cell, pg, prop);
                prop.Activate();

            }

            return true;
        }

        /// <summary>
        /// Opens the page under the "default" layout name, the same name WorkspaceInfo starts with.
        /// </summary>
        public bool OpenPage(string pageName) {
            return OpenPage("default", pageName);
        }

        /// <summary>
        /// Unknown names are ignored. Known pages go through the private ClosePage, which also
        /// unregisters the property.
        /// </summary>
        public void ClosePage(string pageName) {

            WiseWorkspaceProperty prop = PropertyFromName(pageName);
            if (prop != null) {
                // Page ist schon da .. 
                ClosePage(prop.Page);
            }
        }

    }
}
