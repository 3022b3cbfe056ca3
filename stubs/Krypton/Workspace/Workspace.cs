// Stand-in for the Krypton workspace, written from this project's callers: not the real library.
// A workspace lays out its root sequence: each sequence splits its space among its children (cells
// and sequences) along its orientation, by their star sizes; each cell is a navigator showing its
// pages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Workspace
{
    /// <summary>One dimension of a star size: a fixed pixel size or a share ("n*").</summary>
    public class StarNumber
    {
        public StarNumber(string value)
        {
            value = (value ?? "").Trim();
            UsingStar = value.EndsWith("*");
            string number = UsingStar ? value.TrimEnd('*') : value;
            double d;
            if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                d = 1;
                UsingStar = true;
            }
            if (UsingStar) StarSize = d; else FixedSize = (int)d;
        }

        public bool UsingStar { get; private set; }
        public double StarSize { get; private set; }
        public int FixedSize { get; private set; }
        public override string ToString() { return UsingStar ? StarSize.ToString(CultureInfo.InvariantCulture) + "*" : FixedSize.ToString(CultureInfo.InvariantCulture); }
    }

    /// <summary>A width and height, each fixed or a share: "50*,200".</summary>
    public class StarSize
    {
        public StarSize() : this("50*,50*") { }

        public StarSize(string value) { Value = value; }

        public StarNumber StarWidth { get; private set; }
        public StarNumber StarHeight { get; private set; }
        public string Value
        {
            get { return StarWidth + "," + StarHeight; }
            set
            {
                string[] parts = (value ?? "").Split(',');
                StarWidth = new StarNumber(parts[0]);
                StarHeight = new StarNumber(parts.Length > 1 ? parts[1] : "50*");
            }
        }
        public override string ToString() { return Value; }
    }

    /// <summary>Something a sequence holds: a cell or a sequence.</summary>
    public interface IWorkspaceItem
    {
        string StarSize { get; set; }
        object WorkspaceParent { get; set; }
        bool WorkspaceVisible { get; }
    }

    /// <summary>The children of a sequence.</summary>
    public class KryptonWorkspaceCollection : TypedCollection<Component>
    {
        private readonly KryptonWorkspaceSequence mOwner;

        internal KryptonWorkspaceCollection(KryptonWorkspaceSequence owner) { mOwner = owner; }

        protected override void OnInserted(TypedCollectionEventArgs<Component> e)
        {
            IWorkspaceItem item = e.Item as IWorkspaceItem;
            if (item != null) item.WorkspaceParent = mOwner;
            base.OnInserted(e);
            mOwner.WorkspaceControl?.ChildAdded(e.Item);
        }

        protected override void OnRemoved(TypedCollectionEventArgs<Component> e)
        {
            IWorkspaceItem item = e.Item as IWorkspaceItem;
            if (item != null) item.WorkspaceParent = null;
            base.OnRemoved(e);
            mOwner.WorkspaceControl?.PerformLayout();
        }

        protected override void OnCleared(EventArgs e)
        {
            base.OnCleared(e);
            mOwner.WorkspaceControl?.PerformLayout();
        }
    }

    /// <summary>Children laid out side by side (Horizontal) or one over the other (Vertical).</summary>
    public class KryptonWorkspaceSequence : Component, IWorkspaceItem
    {
        private KryptonWorkspace mWorkspace;

        public KryptonWorkspaceSequence() { Children = new KryptonWorkspaceCollection(this); }
        public KryptonWorkspaceSequence(Orientation orientation) : this() { Orientation = orientation; }

        public KryptonWorkspaceCollection Children { get; private set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public string StarSize { get; set; } = "50*,50*";
        public string UniqueName { get; set; } = Guid.NewGuid().ToString();
        public object WorkspaceParent { get; set; }
        public bool Visible { get; set; } = true;
        public bool WorkspaceVisible { get { return Visible; } }

        /// <summary>The workspace this sequence belongs to.</summary>
        public KryptonWorkspace WorkspaceControl
        {
            get { return mWorkspace ?? (WorkspaceParent as KryptonWorkspaceSequence)?.WorkspaceControl; }
            set { mWorkspace = value; }
        }
    }

    /// <summary>A cell of a workspace: a navigator of pages.</summary>
    public class KryptonWorkspaceCell : KryptonNavigator, IWorkspaceItem
    {
        public KryptonWorkspaceCell() { }
        public KryptonWorkspaceCell(string starSize) { StarSize = starSize; }

        public string UniqueName { get; set; } = Guid.NewGuid().ToString();
        public string StarSize { get; set; } = "50*,50*";
        public object WorkspaceParent { get; set; }
        public bool WorkspaceVisible { get { return Visible; } }
    }

    public class ActiveCellChangedEventArgs : EventArgs
    {
        public ActiveCellChangedEventArgs(KryptonWorkspaceCell oldCell, KryptonWorkspaceCell newCell) { OldCell = oldCell; NewCell = newCell; }
        public KryptonWorkspaceCell OldCell { get; private set; }
        public KryptonWorkspaceCell NewCell { get; private set; }
    }

    public class ActivePageChangedEventArgs : EventArgs
    {
        public ActivePageChangedEventArgs(KryptonPage oldPage, KryptonPage newPage) { OldPage = oldPage; NewPage = newPage; }
        public KryptonPage OldPage { get; private set; }
        public KryptonPage NewPage { get; private set; }
    }

    public class WorkspaceCellEventArgs : EventArgs
    {
        public WorkspaceCellEventArgs(KryptonWorkspaceCell cell) { Cell = cell; }
        public KryptonWorkspaceCell Cell { get; private set; }
    }

    public class PageDragCancelEventArgs : CancelEventArgs
    {
        public PageDragCancelEventArgs(KryptonPage[] pages) { Pages = pages; }
        public KryptonPage[] Pages { get; private set; }
    }

    public class PageDragEndEventArgs : EventArgs
    {
        public PageDragEndEventArgs(bool dropped, KryptonPage[] pages) { Dropped = dropped; Pages = pages; }
        public bool Dropped { get; private set; }
        public KryptonPage[] Pages { get; private set; }
    }

    public class WorkspaceContextMenus
    {
        public bool ShowContextMenu { get; set; } = true;
    }

    /// <summary>Lays its root sequence out over its area; the cell with the focus is the active cell.</summary>
    public class KryptonWorkspace : Control, ISupportInitialize
    {
        private KryptonWorkspaceCell mActiveCell;
        private KryptonPage mActivePage;
        private int mInit;

        public KryptonWorkspace()
        {
            Root = new KryptonWorkspaceSequence { WorkspaceControl = this };
            Size = new Size(300, 300);
        }

        public KryptonWorkspaceSequence Root { get; private set; }
        /// <summary>
        /// Only stored in this stub; the Krypton workspace paints its background in this style.
        /// </summary>
        public PaletteBackStyle ContainerBackStyle { get; set; } = PaletteBackStyle.PanelClient;
        public WorkspaceContextMenus ContextMenus { get; } = new WorkspaceContextMenus();
        /// <summary>
        /// This stub only leaves a gap of this width between children. The Krypton workspace puts a
        /// splitter there that the user can drag.
        /// </summary>
        public int SplitterWidth { get; set; } = 5;

        public event EventHandler<ActiveCellChangedEventArgs> ActiveCellChanged;
        public event EventHandler<ActivePageChangedEventArgs> ActivePageChanged;
        public event EventHandler<WorkspaceCellEventArgs> WorkspaceCellAdding;
        // Pages are not dragged in the stand-in: these two are never raised.
        public event EventHandler<PageDragCancelEventArgs> BeforePageDrag;
        public event EventHandler<PageDragEndEventArgs> AfterPageDrag;

        public KryptonWorkspaceCell ActiveCell
        {
            get { return mActiveCell; }
            set
            {
                if (mActiveCell == value) return;
                KryptonWorkspaceCell old = mActiveCell;
                mActiveCell = value;
                OnActiveCellChanged(new ActiveCellChangedEventArgs(old, value));
                UpdateActivePage();
            }
        }

        public KryptonPage ActivePage
        {
            get { return mActivePage; }
            set
            {
                KryptonWorkspaceCell cell = CellForPage(value);
                if (cell == null) return;
                cell.SelectedPage = value;
                ActiveCell = cell;
                UpdateActivePage();
            }
        }

        /// <summary>The cells in layout order.</summary>
        private IEnumerable<KryptonWorkspaceCell> Cells()
        {
            List<KryptonWorkspaceCell> cells = new List<KryptonWorkspaceCell>();
            Collect(Root, cells);
            return cells;
        }

        private static void Collect(KryptonWorkspaceSequence seq, List<KryptonWorkspaceCell> cells)
        {
            foreach (Component c in seq.Children)
            {
                if (c is KryptonWorkspaceCell) cells.Add((KryptonWorkspaceCell)c);
                else if (c is KryptonWorkspaceSequence) Collect((KryptonWorkspaceSequence)c, cells);
            }
        }

        public KryptonWorkspaceCell FirstCell()
        {
            foreach (KryptonWorkspaceCell cell in Cells()) return cell;
            return null;
        }

        public KryptonWorkspaceCell NextCell(KryptonWorkspaceCell cell)
        {
            List<KryptonWorkspaceCell> cells = new List<KryptonWorkspaceCell>(Cells());
            int i = cells.IndexOf(cell);
            return i >= 0 && i + 1 < cells.Count ? cells[i + 1] : null;
        }

        public KryptonWorkspaceCell CellForPage(KryptonPage page)
        {
            if (page != null)
                foreach (KryptonWorkspaceCell cell in Cells())
                    if (cell.Pages.Contains(page)) return cell;
            return null;
        }


        /// <summary>Removes the page from its cell and disposes it.</summary>
        public void ClosePage(KryptonPage page)
        {
            KryptonWorkspaceCell cell = CellForPage(page);
            if (cell == null) return;
            cell.Pages.Remove(page);
            page.Dispose();
            UpdateActivePage();
        }


        protected virtual void OnActiveCellChanged(ActiveCellChangedEventArgs e) { ActiveCellChanged?.Invoke(this, e); }
        protected virtual void OnActivePageChanged(ActivePageChangedEventArgs e) { ActivePageChanged?.Invoke(this, e); }
        protected virtual void OnWorkspaceCellAdding(WorkspaceCellEventArgs e) { WorkspaceCellAdding?.Invoke(this, e); }

        private void UpdateActivePage()
        {
            KryptonPage page = mActiveCell?.SelectedPage;
            if (page == mActivePage) return;
            KryptonPage old = mActivePage;
            mActivePage = page;
            OnActivePageChanged(new ActivePageChangedEventArgs(old, page));
        }

        internal void ChildAdded(Component child)
        {
            if (child is KryptonWorkspaceSequence)
                foreach (Component c in ((KryptonWorkspaceSequence)child).Children)
                    ChildAdded(c);
            KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
            if (cell != null)
            {
                cell.Enter += Cell_Enter;
                cell.SelectedPageChanged += Cell_SelectedPageChanged;
            }
            // Laid out once the message loop runs (like a paint), so a cell the caller fills
            // with pages right after adding it joins with them.
            if (mInit == 0 && IsHandleCreated) BeginInvoke((MethodInvoker)PerformLayout);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }

        private void Cell_Enter(object sender, EventArgs e) { ActiveCell = (KryptonWorkspaceCell)sender; }

        private void Cell_SelectedPageChanged(object sender, EventArgs e)
        {
            if (sender == mActiveCell) UpdateActivePage();
        }

        public void BeginInit() { mInit++; }

        public void EndInit()
        {
            if (--mInit == 0) PerformLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (mInit > 0) return;
            // A cell joins the workspace's controls here, announced first (WorkspaceCellAdding).
            for (KryptonWorkspaceCell cell = FirstCell(); cell != null; cell = NextCell(cell))
                if (cell.Parent != this) OnWorkspaceCellAdding(new WorkspaceCellEventArgs(cell));
            List<Control> placed = new List<Control>();
            Place(Root, ClientRectangle, placed);
            foreach (Control c in new List<Control>(placed))
                if (c.Parent != this) Controls.Add(c);
            foreach (Control c in new List<Control>(Controls.Cast()))
                if (!placed.Contains(c)) Controls.Remove(c);
            if (mActiveCell == null) ActiveCell = FirstCell();
        }

        private void Place(KryptonWorkspaceSequence seq, Rectangle area, List<Control> placed)
        {
            List<IWorkspaceItem> items = new List<IWorkspaceItem>();
            foreach (Component c in seq.Children)
                if (c is IWorkspaceItem && ((IWorkspaceItem)c).WorkspaceVisible)
                    items.Add((IWorkspaceItem)c);
            if (items.Count == 0) return;

            bool horizontal = seq.Orientation == Orientation.Horizontal;
            int length = (horizontal ? area.Width : area.Height) - SplitterWidth * (items.Count - 1);
            double stars = 0;
            int fixedTotal = 0;
            foreach (IWorkspaceItem item in items)
            {
                StarNumber n = Dimension(item, horizontal);
                if (n.UsingStar) stars += n.StarSize; else fixedTotal += n.FixedSize;
            }
            int starSpace = Math.Max(0, length - fixedTotal);
            int pos = horizontal ? area.Left : area.Top;
            for (int i = 0; i < items.Count; i++)
            {
                StarNumber n = Dimension(items[i], horizontal);
                int size = n.UsingStar ? (stars > 0 ? (int)(starSpace * n.StarSize / stars) : 0) : n.FixedSize;
                if (i == items.Count - 1) size = Math.Max(0, (horizontal ? area.Right : area.Bottom) - pos);
                Rectangle r = horizontal ? new Rectangle(pos, area.Top, size, area.Height) : new Rectangle(area.Left, pos, area.Width, size);
                if (items[i] is KryptonWorkspaceSequence)
                    Place((KryptonWorkspaceSequence)items[i], r, placed);
                else
                {
                    Control cell = (Control)items[i];
                    cell.Bounds = r;
                    placed.Add(cell);
                }
                pos += size + SplitterWidth;
            }
        }

        private static StarNumber Dimension(IWorkspaceItem item, bool horizontal)
        {
            StarSize s = new StarSize(item.StarSize);
            return horizontal ? s.StarWidth : s.StarHeight;
        }
    }

    internal static class ControlCollectionExtensions
    {
        public static IEnumerable<Control> Cast(this Control.ControlCollection controls)
        {
            foreach (Control c in controls) yield return c;
        }
    }
}
