/*
 * Shows a category tree beside an owner-drawn list of video wall grid presets and keeps a separate
 * image list in step with the grids that are listed. Grids are built from GridDefinition recipes,
 * and each grid's Tag points back to its recipe so it can be rebuilt with another field count.
 * Callers fill Grids through AddGrid, AddPuzzelDefinition or CreatePresets, then call EndUpdate to
 * rebuild the tree and the filtered list. DisableNotifyCount stays above zero while either view is
 * being rebuilt, so the selection handlers ignore the events that the rebuild itself fires. Field
 * counts change through the item-button popup or through label editing; both paths create a new
 * recipe and swap the grid in place.
 */
#region Using directives

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.UI.Drawing;
using melveLia.UI.Picture;
using melveLia.UI.Video;

using ComponentFactory.Krypton.Toolkit;
using System.Collections.Generic;

#endregion

namespace melveLia.UI.Controls
{

    /// <summary>
    /// 
    /// </summary>
    public partial class VideoWallGridPresetsControl : UserControl
    {
        #region Events

        /// <summary>
        /// 
        /// </summary>
        [Category("Grid")]
        public event EventHandler SelectedGridChanged;

        /// <summary>
        /// Relays the image list's LoadImage requests, with this control as the sender, so the host
        /// can supply the pictures.
        /// </summary>
        [Category("Grid")]
        public event EventHandler<ImageLoadEventArgs> LoadImage;

        #endregion

        #region Private Members

        /// <summary>
        /// Backing field of SelectedGrid; it is cleared on dispose.
        /// </summary>
        private VideoWallGrid mSelectedGrid;
        private StringCollection mMaskFileNames;
        /// <summary>
        /// Category used to filter the list; null or empty shows every grid. The root tree node
        /// carries a null tag, so selecting it removes the filter.
        /// </summary>
        private string mSelectedCategoryText;
        /// <summary>
        /// A counter rather than a flag so that nested rebuilds restore it correctly: EndUpdate
        /// raises it to 1, BuildTreeViewItems to 2, it falls back to 1 on return and to 0 in the
        /// finally block. Handlers act only at 0.
        /// </summary>
        private int DisableNotifyCount;

        /// <summary>
        /// Master list of all grids in insertion order; the list view shows only the subset that
        /// matches the selected category.
        /// </summary>
        private VideoWallGridCollection mGrids = new VideoWallGridCollection();

        /// <summary>
        /// Popup item that edits a grid's field count. Its Tag holds the GridDefinition being
        /// edited and is null whenever no edit should be applied.
        /// </summary>
        private WallGridCellsMenuItem mGridCellsMenuItem = new WallGridCellsMenuItem();
       
        /// <summary>
        /// Label of the root node; it is read only when BuildTreeViewItems runs.
        /// </summary>
        private string mRootText = "All";
        /// <summary>
        /// The texts below are passed into the definitions by MakeGridPresets, so they must be set
        /// before CreatePresets; changing them later does not alter grids already made.
        /// </summary>
        private string mMosaicText = "Mosaic";
        private string mCanvasText = "Leinwand";
        private string mBoardText = "Schachbrett";
        private string mClassicText = "Classic";
        private string mInlayText = "Inlay";
        private string mBorderText = "Border";
        #endregion
   
        #region Init

        /// <summary>
        /// Hooks the popup once for the control's lifetime; VideoWallGridPresetsControl_Disposed
        /// undoes these subscriptions.
        /// </summary>
        public VideoWallGridPresetsControl()
        {
            InitializeComponent();

            Disposed += VideoWallGridPresetsControl_Disposed;
            // The cells item is added before any handlers are attached, so the control it hosts
            // exists when the size and handlers are set below.
            gridCustomizeContextMenu.Items.Add(mGridCellsMenuItem);

            gridCustomizeContextMenu.Closed += gridCustomizeContextMenu_Closed;
            mGridCellsMenuItem.Control.AutoAdjustFields = true;

            // These defaults match the DefaultValue attributes of CustomizeGridControlSize and
            // CustomizeGridCellSize.
            mGridCellsMenuItem.Control.MinimumSize = new Size(260, 260);
            mGridCellsMenuItem.Control.CellSize = new Size(10, 10);
            // Fires while the user picks a size in the popup, which replaces the selected grid at
            // once.
            mGridCellsMenuItem.Control.SelectedGridChanged += CustomizeContextMenu_SelectedGridChanged;
            mGridCellsMenuItem.Control.DoubleClick += CustomizeContextMenu_DoubleClick;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only reference to the master list. Adding to it shows nothing until EndUpdate or
        /// CreatePresets rebuilds the views.
        /// </summary>
        [Category("Grid")]
        public VideoWallGridCollection Grids
        {
            get { return mGrids; }
        }

        /// <summary>
        /// Raises SelectedGridChanged only when the reference changes, so assigning the current
        /// grid again is silent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Grid")]
        public VideoWallGrid SelectedGrid
        {
            get { return mSelectedGrid; }
            set {
                if (mSelectedGrid != value) {
                    mSelectedGrid = value;
                    OnSelectedGridChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Passes through to the popup control's MinimumSize.
        /// </summary>
        [Category("Grid")]
        [DefaultValue(typeof(Size), "260;260")]
        public Size CustomizeGridControlSize
        {
            get { return mGridCellsMenuItem.Control.MinimumSize; }
            set { mGridCellsMenuItem.Control.MinimumSize = value; }
        }

        /// <summary>
        /// Passes through to the size of one cell in the popup control.
        /// </summary>
        [DefaultValue(typeof(Size), "10;10")]
        [Category("Grid")]
        public Size CustomizeGridCellSize
        {
            get { return mGridCellsMenuItem.Control.CellSize; }
            set { mGridCellsMenuItem.Control.CellSize = value; }
        }

        /// <summary>
        /// Forwards to the image list and repaints so the new thumbnail size shows.
        /// </summary>
        [Category("Grid")]
        [DefaultValue(typeof(Size), "120;110")]
        public Size ImageSize
        {
            get { return gridImageList.ImageSize; }
            set
            {
                gridImageList.ImageSize = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Passes straight through to the inner list view and is not serialized by the designer.
        /// </summary>
        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public View View
        {
            get { return listView.View; }
            set { listView.View = value; }
        }

        /// <summary>
        /// Takes effect only on the next EndUpdate, because the root node is created in
        /// BuildTreeViewItems.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string RootNodeText
        {
            get { return mRootText; }
            set { mRootText = value; }
        }

        /// <summary>
        /// Stored and returned as given; no other member of this control reads it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal StringCollection MaskFileNames
        {
            get { return mMaskFileNames; }
            set { mMaskFileNames = value; }
        }

        /// <summary>
        /// The setter rebuilds the list only when the text actually changes. EndUpdate writes the
        /// field directly and rebuilds unconditionally instead.
        /// </summary>
        private string SelectedCategoryText
        {
            get { return mSelectedCategoryText; }

            set
            {
                if (mSelectedCategoryText != value)
                {
                    mSelectedCategoryText = value;
                    BuildListViewItems();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MosaicText
        {
            get { return mMosaicText; }
            set { mMosaicText = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CanvasText
        {
            get { return mCanvasText; }
            set { mCanvasText = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BoardText
        {
            get { return mBoardText; }
            set { mBoardText = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ClassicText
        {
            get { return mClassicText; }
            set { mClassicText = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InlayText
        {
            get { return mInlayText; }
            set { mInlayText = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BorderText
        {
            get { return mBorderText; }
            set { mBorderText = value; }
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Raises SelectedGridChanged when there are subscribers; subclasses can override it to
        /// react before or instead of the event.
        /// </summary>
        public virtual void OnSelectedGridChanged(EventArgs e)
        {
            if (SelectedGridChanged != null)
                SelectedGridChanged(this, e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 
        /// </summary>
        public void BeginUpdate()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void EndUpdate()
        {
            // The raised counter stops the AfterSelect fired by BuildTreeViewItems from rebuilding
            // the list a second time. The category is then read back from the tree and the list is
            // built once. The finally block restores the counter even if a build throws.
            try
            {
                ++DisableNotifyCount;
                BuildTreeViewItems();
                mSelectedCategoryText = SelectedTreeViewCategory();
                BuildListViewItems();
            }
            finally
            {
                --DisableNotifyCount;
            }
        }

        /// <summary>
        /// Adds one PuzzleGrid per entry in cells; an empty array adds 3x3, 4x4 and 5x5 instead.
        /// Every grid added here shares the same maskFileNames and pixSizes references.
        /// </summary>
        public void AddPuzzelDefinition(
             string type, 
             StringCollection maskFileNames,
             Size[] pixSizes,
             string category, 
             string name, 
             SizeF kerning, 
             Size grid,
             Padding border,
             Size[] cells)
        {
            if (cells.Length > 0)
            {
                for (int i = 0; i < cells.Length; ++i)
                    AddGrid(new PuzzleGrid(type, category, name, cells[i], maskFileNames, pixSizes, kerning, grid, border));
                return;
            }

            for (int x = 3; x <= 5; ++x)
                AddGrid(new PuzzleGrid(type, category, name, new Size(x, x), maskFileNames, pixSizes, kerning, grid, border));
        }

        /// <summary>
        /// The grid made by MakeGird carries gd in its Tag, which the popup and label editing later
        /// use to rebuild it.
        /// </summary>
        public void AddGrid(GridDefinition gd)
        {
            Grids.Add(gd.MakeGird());
        }

        #region Grid Presets

        /// <summary>
        /// Adds 36 presets in all: 15 under MosaicText, 15 under CanvasText and 6 under BoardText.
        /// Their order in Grids follows the loops below.
        /// </summary>
        private void MakeGridPresets()
        {
            for (int x = 2; x <= 5; ++x)
            {
                AddGrid(new MosaicGrid(MosaicText, ClassicText, new Size(x, x)));
                AddGrid(new CanvasGrid(CanvasText, ClassicText, new Size(x, x)));
            }

            for (int x = 3; x <= 5; ++x)
                AddGrid(new InlayGrid(MosaicText, InlayText, new Size(x, x), VideoWallTextureAligment.Block, false, VideoWallTextureAligment.Cell, true));

            // Mosaic inlays from 4x4 to 6x6 without the inlay flag; the 4x4 and 5x5 sizes
            // therefore exist twice, differing only in that flag.
            for (int x = 4; x <= 6; ++x)
                AddGrid(new InlayGrid(MosaicText, InlayText, new Size(x, x), VideoWallTextureAligment.Block, false, VideoWallTextureAligment.Cell, false));

            for (int x = 3; x <= 7; ++x)
                AddGrid(new InlayGrid(CanvasText, InlayText, new Size(x, x), VideoWallTextureAligment.Block, false, VideoWallTextureAligment.Block, false));

            // A 3x3 canvas border with cell-aligned inlay; the loop below adds another 3x3 canvas
            // border, this one with block-aligned inlay.
            AddGrid(new InlayGrid(CanvasText, BorderText, new Size(3, 3), VideoWallTextureAligment.Cell, false, VideoWallTextureAligment.Cell, false));

            for (int x = 3; x <= 7; ++x)
            {
                AddGrid(new InlayGrid(CanvasText, BorderText, new Size(x, x), VideoWallTextureAligment.Cell, false, VideoWallTextureAligment.Block, false));
                AddGrid(new InlayGrid(MosaicText, BorderText, new Size(x, x), VideoWallTextureAligment.Cell, true, VideoWallTextureAligment.Block, false));
            }

            // Stepping by 2 gives the sizes 4, 6 and 8, each added once with block alignment and
            // once with cell alignment.
            for (int x = 4; x <= 8; x += 2)
            {
                AddGrid(new CheckerBoradGrid(BoardText, ClassicText, new Size(x, x), VideoWallTextureAligment.Block, false, VideoWallTextureAligment.Block, false));
                AddGrid(new CheckerBoradGrid(BoardText, ClassicText, new Size(x, x), VideoWallTextureAligment.Cell, false, VideoWallTextureAligment.Cell, false));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void CreatePresets()
        {
            // Appends the presets to any grids already present and rebuilds the list with the
            // current filter. The tree is not rebuilt here, so new categories appear only after
            // EndUpdate.
            try
            {
                ++DisableNotifyCount;

                MakeGridPresets();
                BuildListViewItems();
            }
            finally
            {
                --DisableNotifyCount;
            }
        }

        #endregion

        /// <summary>
        /// The Tag keeps the grid so that GroupName, SelectedListViewGrid and ReplaceSelectedGrid
        /// can read it back from the item.
        /// </summary>
        private ListViewItem MakeItem(VideoWallGrid grid)
        {
            ListViewItem item = new ListViewItem(grid.Text);
            item.Tag = grid;
            return item;
        }

        /// <summary>
        /// Creates one group per distinct group name, in the order items first show it, and assigns
        /// each item to its group. The dictionary keeps one ListViewGroup instance per name.
        /// </summary>
        private void BuildListViewGropus()
        {
            Dictionary<string, ListViewGroup> groupDict = new Dictionary<string, ListViewGroup>();
            foreach (ListViewItem lvi in listView.Items)
            {
                String groupString = GroupName(lvi);
                if (!groupDict.ContainsKey(groupString))
                {
                    ListViewGroup grp = new ListViewGroup(groupString);
                    groupDict.Add(groupString, grp);
                    listView.Groups.Add(grp);
                       
                }
                lvi.Group = groupDict[groupString];
            }
        }

        private string GroupName(ListViewItem item)
        {
            // The cast relies on MakeItem having stored a VideoWallGrid in every item's Tag.
            VideoWallGrid grid = (VideoWallGrid)item.Tag;
            if (!String.IsNullOrEmpty(grid.Category))
            {
                return grid.Category; // make categorize groups
            }

            // Grids with a null or empty Category are gathered under this group name.
            return "Misc";
        }

        /// <summary>
        /// The text is what the user sees and the Tag is the filter key; the root passes null so
        /// that selecting it shows all grids.
        /// </summary>
        private TreeNode MakeTreeNode(string text, string category)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = category;
            return node;
        }

        /// <summary>
        /// Refills the list with the grids that match the filter and hands the image list a new
        /// collection holding exactly those grids, in item order.
        /// </summary>
        private void BuildListViewItems()
        {
            VideoWallGridCollection grids = new VideoWallGridCollection();

            // Clearing the items fires SelectedIndexChanged; the raised counter keeps that from
            // altering SelectedGrid.
            ++DisableNotifyCount;

            listView.BeginUpdate();

            listView.Items.Clear();
            listView.Groups.Clear();

            for (int i = 0; i < Grids.Count; ++i)
            {
                VideoWallGrid grid = Grids[i];

                // filter categories

                if (String.IsNullOrEmpty(SelectedCategoryText) || SelectedCategoryText.Equals(grid.Category))
                {
                    grids.Add(grid);
                    listView.Items.Add(MakeItem(grid));
                }
            }

            gridImageList.Grids = grids;       

            BuildListViewGropus();

            listView.EndUpdate();

            --DisableNotifyCount;
        }

        /// <summary>
        /// Builds one root node with a child for each distinct category, in first-seen order; the
        /// dictionary serves only as a set. Each Category is used as a dictionary key here, so it
        /// must not be null.
        /// </summary>
        private void BuildTreeViewItems()
        {
            ++DisableNotifyCount;

            Dictionary<string, int> categories = new Dictionary<string, int>();

            treeView.BeginUpdate();
            treeView.Nodes.Clear();

            TreeNode categoryRootMenu = MakeTreeNode(mRootText, null);

            for (int i = 0; i < Grids.Count; ++i)
            {
                VideoWallGrid grid = Grids[i];

                string category = grid.Category;
                if (!categories.ContainsKey(category))
                {
                    categories.Add(category, 0);
                    categoryRootMenu.Nodes.Add(MakeTreeNode(category, category));
                }
            }

            treeView.Nodes.Add(categoryRootMenu);
            treeView.ExpandAll();
            treeView.EndUpdate();

            // Selecting the first category rather than the root makes the list start out filtered.
            // With no grids the root is selected. The AfterSelect this fires is ignored because
            // the counter is raised.
            if (categoryRootMenu.Nodes.Count > 0)
                treeView.SelectedNode = categoryRootMenu.Nodes[0];
            else treeView.SelectedNode = categoryRootMenu;

            --DisableNotifyCount;
        }

        /// <summary>
        /// Returns the selected grid from listview 
        /// </summary>
        /// <returns></returns>
        private VideoWallGrid SelectedListViewGrid()
        {
            // MultiSelect is off, so at most one item is selected.
            if (listView.SelectedItems.Count > 0)
            {
                ListViewItem item = listView.SelectedItems[0];
                return item.Tag as VideoWallGrid;
            }

            return null;
        }

        /// <summary>
        /// Returns the selected category as UI text
        /// </summary>
        /// <returns></returns>
        private string SelectedTreeViewCategory()
        {
            // Returns the node's filter key, which is null for the root node.
            if (treeView.SelectedNode != null)
                return (string)treeView.SelectedNode.Tag;

            return null;
        }

        /// <summary>
        /// Swaps the selected grid for videoWallGrid at the same position in Grids, so the order
        /// and the item's place in the list stay put. It updates the item, does the same swap in
        /// the image list's collection when that is a separate object, then raises
        /// SelectedGridChanged through SelectedGrid.
        /// </summary>
        private void ReplaceSelectedGrid(VideoWallGrid videoWallGrid)
        {
            if (listView.SelectedItems.Count == 0)
                return;

            // special handling for custom grids

            ListViewItem item = listView.SelectedItems[0];
            VideoWallGrid gridToReplace = item.Tag as VideoWallGrid;

            // When we have only one (or the same category) then we need the real index of the grid collection
            // because gridList.Grids can equals Grids and both are in sync
            // We need the index in the item list because ListView can contain grids on-the-fly
            int index = Grids.IndexOf(gridToReplace);
            Grids.RemoveAt(index);
            Grids.Insert(index, videoWallGrid);

            item.Tag = videoWallGrid;
            item.Text = videoWallGrid.Text;

            // lets refresh the listview
            if (!ReferenceEquals(gridImageList.Grids , Grids))
            {
                index = gridImageList.Grids.IndexOf(gridToReplace);
                gridImageList.Grids.RemoveAt(index);
                gridImageList.Grids.Insert(index, videoWallGrid);
            }

            // The new grid is a different reference, so this always raises SelectedGridChanged.
            SelectedGrid = videoWallGrid;
            listView.Refresh();
        }

        #endregion

        #region Event Handlers
        private void VideoWallGridPresetsControl_Load(object sender, EventArgs e)
        {
            // Takes the tree colors from the Krypton global palette at load time, since a plain
            // TreeView does not follow the palette by itself.
            treeView.BackColor = KryptonManager.CurrentGlobalPalette.GetBackColor1(PaletteBackStyle.PanelAlternate, PaletteState.Normal);
            treeView.ForeColor = KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(PaletteContentStyle.LabelLarge, PaletteState.Normal);
        }

        private void listViewControl_DoubleClick(object sender, EventArgs e)
        {
            // Raises DoubleClick on this control so hosts can react to a double-click on an item.
            OnDoubleClick(e);
        }

        private void listViewControl_ItemButtonClick(object sender, EventArgs e)
        {
            // The item button opens the field-count popup for the selected item.
            ShowCustomizeContextMenu(); ;
        }

        private void listViewControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes caused by rebuilds. When the list loses its selection,
            // SelectedGrid keeps its last value.
            if (DisableNotifyCount == 0)
            {
                VideoWallGrid grid = SelectedListViewGrid();
                if (grid != null)
                {
                    SelectedGrid = grid;
                }
            }
        }

        /// <summary>
        /// The Tag is cleared before closing, so a late SelectedGridChanged from the popup control
        /// cannot replace the grid again.
        /// </summary>
        void CustomizeContextMenu_DoubleClick(object sender, EventArgs e)
        {
            mGridCellsMenuItem.Tag = null;
            mGridCellsMenuItem.Close();
        }

        #region Customize Context Menu

        void CustomizeContextMenu_SelectedGridChanged(object sender, EventArgs e)
        {
            // A null Tag means no edit is active; ShowCustomizeGrid keeps it null while it sets
            // the range and the start size, so those assignments do nothing here.
            GridDefinition gdOriginal = mGridCellsMenuItem.Tag as GridDefinition;

            if (gdOriginal != null)
            {
                // Each change derives from the same original recipe, and only the field size
                // differs.
                GridDefinition gd = gdOriginal.CreateInstance(mGridCellsMenuItem.Control.SelectedGrid);
                ReplaceSelectedGrid(gd.MakeGird());
            }
        }

        void gridCustomizeContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Resets the pressed look that ShowCustomizeContextMenu gave the item button.
            listView.ItemButtonState = PaletteState.Normal;
        }

        #endregion

        #region ImageList

        private void gridImageList_LoadImage(object sender, ImageLoadEventArgs e)
        {
            // Re-raised with this control as the sender; nothing happens without subscribers.
            if (LoadImage != null) LoadImage(this, e);
        }

        #endregion

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Rebuilds only for user selections, and wraps the rebuild in a WaitCursorSpan.
            if (DisableNotifyCount == 0)
            {
                using (new WaitCursorSpan())
                {
                    SelectedCategoryText = SelectedTreeViewCategory();
                }
            }
        }

        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The typed label is read as a field count, so "4;6" gives 4x6 and "5" gives 5x5, and
            // on success the grid is rebuilt at that size. CancelEdit is always set, so the typed
            // text itself is never kept as the label.
            if (DisableNotifyCount == 0)
            {
                VideoWallGrid grid = SelectedListViewGrid();
                if (grid != null)
                {
                    Size fields;
                    if (GridDefinition.TryParseFields(e.Label, out fields))
                    {
                        GridDefinition gdOriginal = grid.Tag as GridDefinition;
                        GridDefinition gd = gdOriginal.CreateInstance(fields);
                        ReplaceSelectedGrid(gd.MakeGird());
                    }
                    e.CancelEdit = true;
                }
            }
        }

        /// <summary>
        /// Marks the item button as pressed and opens the popup under the selected item.
        /// </summary>
        private void ShowCustomizeContextMenu()
        {
            VideoWallGrid grid = SelectedListViewGrid();
            if (grid != null)
            {
                ListViewItem item = listView.SelectedItems[0];
                listView.ItemButtonState = PaletteState.Pressed;
                ShowCustomizeGrid(grid, item.Bounds);
            }
        }

        /// <summary>
        /// Converts the item bounds to screen coordinates and opens the popup below them, aligned
        /// left. Grids whose Tag is not a GridDefinition get no popup.
        /// </summary>
        private void ShowCustomizeGrid(VideoWallGrid Grid, Rectangle bounds)
        {
            Rectangle screenRect = listView.RectangleToScreen(bounds);

            GridDefinition gd = Grid.Tag as GridDefinition;

            if (gd != null)
            {
                // Tag is cleared before the range and start size are set, because setting
                // SelectedGrid fires SelectedGridChanged; the definition is stored only
                // afterwards.
                mGridCellsMenuItem.Tag = null;
                mGridCellsMenuItem.Control.MinimumGrid = gd.MinimunFields;
                mGridCellsMenuItem.Control.MaximumGrid = gd.MaximumFields;
                mGridCellsMenuItem.Control.SelectedGrid = gd.Fields;
                mGridCellsMenuItem.Tag = gd;
                gridCustomizeContextMenu.Show(screenRect, KryptonContextMenuPositionH.Left, KryptonContextMenuPositionV.Below);
            }
        }
        #endregion

        #region Clean Up

        /// <summary>
        /// Unhooks the popup, disposes it, and drops references to grids and subscribers so that
        /// none of them stay reachable through this control.
        /// </summary>
        private void VideoWallGridPresetsControl_Disposed(object sender, EventArgs e)
        {
            gridCustomizeContextMenu.Closed -= gridCustomizeContextMenu_Closed;
            gridCustomizeContextMenu.Dispose();
            mGridCellsMenuItem.Tag = null;
            mGridCellsMenuItem.Control.SelectedGridChanged -= CustomizeContextMenu_SelectedGridChanged;
            mGridCellsMenuItem.Control.DoubleClick -= CustomizeContextMenu_DoubleClick;

            gridImageList.Grids = null;

            mSelectedGrid = null;
            SelectedGridChanged = null;
            LoadImage = null;
        }

        #endregion

        #region Grid Definition Classes
        /// <summary>
        /// Recipe that builds one VideoWallGrid through MakeGird and can copy itself with another
        /// field size through CreateInstance. Each MakeGird implementation stores the recipe in the
        /// grid's Tag, which is what lets the UI edit the grid later.
        /// </summary>
        public abstract class GridDefinition
        {
            public readonly string Category;

            internal abstract GridDefinition CreateInstance(Size fields);
            internal abstract VideoWallGrid MakeGird();
            internal abstract Size Fields { get; }

            /// <summary>
            /// Example: fields 4x6 with text "Inlay" gives "Inlay: 4;6"; an empty text gives "4;6".
            /// </summary>
            internal static string FieldText(Size fields, string text)
            {
                if (String.IsNullOrEmpty(text))
                    return String.Format("{0};{1}", fields.Width, fields.Height);

                return String.Format("{2}: {0};{1}", fields.Width, fields.Height, text);
            }

            /// <summary>
            /// Splits on ';', ':', ',' and '.' and keeps only the parts that parse to positive
            /// integers. Exactly one number gives a square and exactly two give width then height;
            /// anything else returns false with 1x1. Example: "Inlay: 4;6" keeps 4 and 6, which pop
            /// as h=6 and w=4, giving 4x6.
            /// </summary>
            internal static bool TryParseFields(string text, out Size fields)
            {
                if (!String.IsNullOrEmpty(text))
                {
                    string[] fieldText = text.Split(new char[]{ ';', ':', ',', '.'});
                    Stack<int> fieldStack = new Stack<int>();

                    foreach (string part in fieldText)
                    {
                        int value;
                        if (Int32.TryParse(part.Trim(), out value) && value > 0)
                            fieldStack.Push(value);
                    }

                    if (fieldStack.Count == 1)
                    {
                        int value = fieldStack.Pop();
                        fields = new Size(value, value);
                        return true;
                    }
                    if (fieldStack.Count == 2)
                    {
                        int h = fieldStack.Pop(), w = fieldStack.Pop();
                        fields = new Size(w, h);
                        return true;
                    }
                }

                fields = new Size(1, 1);
                return false;
            }

            public GridDefinition(string category)
            {
                Category = category;
            }

            /// <summary>
            /// Default range of field counts handed to the popup as MinimumGrid and MaximumGrid;
            /// subclasses raise the minimum where needed.
            /// </summary>
            internal virtual Size MinimunFields { get { return new Size(1, 1); } }
            internal virtual Size MaximumFields { get { return new Size(20, 20); } }
        };

        /// <summary>
        /// Builds a grid through MakeGrid with cell texture alignment and the flag set to true.
        /// </summary>
        public class MosaicGrid : GridDefinition
        {
            private string mText;
            private Size mFields;

            public MosaicGrid(string cat, string text, Size fields)
                : base(cat)
            {
                mText = text; mFields = fields;
            }

            internal override VideoWallGrid MakeGird()
            {
                VideoWallGrid mosaic = VideoWallGrid.MakeGrid(mFields, mText, FieldText(mFields, mText), VideoWallTextureAligment.Cell, true);
                mosaic.Category = Category;
                mosaic.Tag = this;
                return mosaic;
            }

            internal override GridDefinition CreateInstance(Size fields)
            {
                return new MosaicGrid(Category, mText, fields);
            }

            internal override Size Fields { get { return mFields; } }
        };

        /// <summary>
        /// Like MosaicGrid, but with block texture alignment and the flag set to false.
        /// </summary>
        public class CanvasGrid : GridDefinition
        {
            private string mText;
            private Size mFields;

            public CanvasGrid(string cat, string text, Size fields)
                : base(cat)
            {
                mText = text; mFields = fields;
            }

            internal override VideoWallGrid MakeGird()
            {
                VideoWallGrid canvas = VideoWallGrid.MakeGrid(mFields, mText, FieldText(mFields, mText), VideoWallTextureAligment.Block, false);
                canvas.Category = Category;
                canvas.Tag = this;
                return canvas;
            }

            internal override GridDefinition CreateInstance(Size fields)
            {
                return new CanvasGrid(Category, mText, fields);
            }

            internal override Size Fields { get { return mFields; } }
        };

        /// <summary>
        /// Builds a grid through MakeInlay with a one-field Padding on every side and separate
        /// alignment and flag settings for the border and the inlay.
        /// </summary>
        public class InlayGrid : GridDefinition
        {
            private string mText;
            private Size mFields;

            private VideoWallTextureAligment mBorderTexAlign;
            private VideoWallTextureAligment mInlayTexAlign;
            private bool mBorderIncTex;
            private bool mInlayIncTex;

            public InlayGrid(string cat, string text, Size fields, VideoWallTextureAligment borderTexAlign, bool borderIncTex, VideoWallTextureAligment inlayTexAlign, bool inlayIncTex)
                : base(cat)
            {
                mText = text; mFields = fields; mBorderTexAlign = borderTexAlign; mBorderIncTex = borderIncTex; mInlayTexAlign = inlayTexAlign; mInlayIncTex = inlayIncTex;
            }

            internal override VideoWallGrid MakeGird()
            {
                VideoWallGrid inlayBorder = VideoWallGrid.MakeInlay(mFields, new Padding(1), mText, FieldText(mFields, mText), mBorderTexAlign, mBorderIncTex, mInlayTexAlign, mInlayIncTex);
                inlayBorder.Category = Category;
                inlayBorder.Tag = this;
                return inlayBorder;
            }
            internal override GridDefinition CreateInstance(Size fields)
            {
                return new InlayGrid(Category, mText, fields, mBorderTexAlign, mBorderIncTex, mInlayTexAlign, mInlayIncTex);
            }
            internal override Size Fields { get { return mFields; } }

            /// <summary>
            /// At least 3x3, since a one-field border on every side needs a middle.
            /// </summary>
            internal override Size MinimunFields
            {
                get { return new Size(3, 3); }
            }
        };

        /// <summary>
        /// Passes separate alignment and flag settings for the black and the white fields to
        /// MakeCheckerBoard.
        /// </summary>
        public class CheckerBoradGrid : GridDefinition
        {
            private string mText;
            private Size mFields;

            private VideoWallTextureAligment mBlackTexAlign;
            private VideoWallTextureAligment mWhiteTexAlign;
            private bool mBlackIncTex;
            private bool mWhiteIncTex;

            public CheckerBoradGrid(string cat, string text, Size fields, VideoWallTextureAligment blackTexAlign, bool blackIncTex, VideoWallTextureAligment whiteTexAlign, bool whiteIncTex)
                : base(cat)
            {
                mText = text; mFields = fields; mBlackTexAlign = blackTexAlign; mBlackIncTex = blackIncTex; mWhiteTexAlign = whiteTexAlign; mWhiteIncTex = whiteIncTex;
            }

            internal override VideoWallGrid MakeGird()
            {
                VideoWallGrid checckerBoard = VideoWallGrid.MakeCheckerBoard(mFields, mText, FieldText(mFields, mText), mBlackTexAlign, mBlackIncTex, mWhiteTexAlign, mWhiteIncTex);
                checckerBoard.Category = Category;
                checckerBoard.Tag = this;
                return checckerBoard;
            }

            internal override GridDefinition CreateInstance(Size fields)
            {
                return new CheckerBoradGrid(Category, mText, fields, mBlackTexAlign, mBlackIncTex, mWhiteTexAlign, mWhiteIncTex);
            }
            internal override Size Fields { get { return mFields; } }

            /// <summary>
            /// At least 2x2, the smallest size that holds both field colors.
            /// </summary>
            internal override Size MinimunFields
            {
                get { return new Size(2, 2); }
            }
        };

        /// <summary>
        /// Holds the settings for a puzzle grid made through MakePuzzleGrid; CreateInstance copies
        /// every setting except the field size and reuses the same mask list and pixel-size array.
        /// </summary>
        public class PuzzleGrid : GridDefinition
        {
            private string mType;
            private string mText;
            private Size mFields;
            private StringCollection mMaskFileName;
            private Size[] mPixSizes;
            private SizeF mKerning;
            private Size mGrid;
            private Padding mBorder;

            public PuzzleGrid(string type, string cat, string text, Size fields, StringCollection maskFileName, Size[] pixSizes, SizeF kerning, Size grid, Padding border)
                : base(cat)
            {
                mType = type; mText = text; mFields = fields;
                mMaskFileName = maskFileName;
                mPixSizes = pixSizes;
                mKerning = kerning;
                mGrid = grid;
                mBorder = border;
            }

            internal override VideoWallGrid MakeGird()
            {
                VideoWallGrid puzzle = null;

                VideoWallPuzzleType type = VideoWallPuzzleType.Classic;
                // Only the type "Wabe", in any letter case, selects HorizontalWabe; every other
                // value falls back to Classic.
                if (mType.Equals("Wabe", StringComparison.InvariantCultureIgnoreCase))
                    type = VideoWallPuzzleType.HorizontalWabe;

                puzzle = VideoWallGrid.MakePuzzleGrid(type, mGrid, mFields, mBorder, mText, FieldText(mFields, mText), mMaskFileName, mPixSizes, VideoWallTextureAligment.Cell, false, VideoWallTextureAligment.Block, false);
                puzzle.Kerning = mKerning;
                puzzle.Category = Category;
                puzzle.Tag = this;
                return puzzle;
            }

            internal override GridDefinition CreateInstance(Size fields)
            {
                return new PuzzleGrid(mType, Category, mText, fields, mMaskFileName, mPixSizes, mKerning, mGrid, mBorder);
            }

            internal override Size Fields { get { return mFields; } }
        }
        #endregion     
    }
}
