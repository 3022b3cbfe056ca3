/*
 * Draws a square grid of video-wall cells with Krypton palette colours and lets attached handler
 * objects edit it by mouse, drag and drop, and file dialog. Each paint recomputes a Metric layout
 * from the client size, then draws the hatched background, every cell and an optional centred info
 * balloon; hit tests reuse that layout until the next paint. A cell is filled from the image file
 * that its TextureID indexes in TextureFileNames, optionally cut by a mask image, and loaded
 * images are cached by file name. CustomHandler subclasses hook the control's input events only
 * while they sit in CustomHandlers. Cells and mask names come from an assigned VideoWallGrid when
 * there is one, otherwise from the control's own collection.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using melveLia.UI.Picture;
using melveLia.UI.Video;
#endregion

namespace melveLia.UI.Controls
{

    public class VideoWallControl : UserControl 
    {
        #region Design
        /// <summary>
        /// Sets up double-buffered user painting and wires the collection events: changes to the
        /// own cell collection trigger a repaint, and adding or removing a custom handler attaches
        /// it to this control or detaches it.
        /// </summary>
        public VideoWallControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Disposed += new EventHandler(VideoWallControl_Disposed);
            // Initailize private members
            mMetric.CellSize = new Size(16, 16);
            // These starting values only hold until the first paint, when Metric.Update recomputes
            // CellSize and AdjustGridFields can replace Fields. CellMargine is set only here, so
            // the one-pixel margin around every cell stays fixed.
            mMetric.Fields = new Size(3, 3);
            mMetric.CellMargine = new Padding(1);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // These three handlers only watch mCells; cells reached through an assigned Grid do
            // not raise a repaint from here.
            mCells.Cleared += new EventHandler(Cells_Cleared);
            mCells.Inserted += new TypedHandler<VideoWallCell>(Cells_Inserted);
            mCells.Removed += new TypedHandler<VideoWallCell>(Cells_Removed);
            mCustomHandlers.Inserting += new TypedHandler<CustomHandler>(CustomHandlers_Inserting);
            mCustomHandlers.Removing += new TypedHandler<CustomHandler>(CustomHandlers_Removing);
        }

        /// <summary>
        /// Undoes the constructor wiring in reverse, then releases all custom handlers and drops
        /// every event subscriber so no outside object stays referenced from this control.
        /// </summary>
        private void VideoWallControl_Disposed(object sender, EventArgs e)
        {
            mCells.Cleared -= new EventHandler(Cells_Cleared);
            mCells.Inserted -= new TypedHandler<VideoWallCell>(Cells_Inserted);
            mCells.Removed -= new TypedHandler<VideoWallCell>(Cells_Removed);
            mCustomHandlers.Removing -= new TypedHandler<CustomHandler>(CustomHandlers_Removing);
            mCustomHandlers.Inserting -= new TypedHandler<CustomHandler>(CustomHandlers_Inserting);
            // Disposing a handler sets its VideoWall to null, which runs its Stop and unhooks it
            // from this control's mouse and drag events.
            foreach (CustomHandler custom in mCustomHandlers)
            {
                custom.Dispose();
            }
            mCustomHandlers.Clear();
            // The public events only store delegates in these fields, so setting them to null
            // removes every subscriber at once.
            TrackingStatusChangedEvent = null;
            LoadableImageEvent = null;
            LoadImageEvent = null;
            SelectedChangedEvent = null;
            FileNamesChangedEvent = null;
            StartingVisualEditEvent = null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Each add and remove accessor is marked Synchronized, so it runs under a lock on the
        /// control instance; raising the events reads the fields without that lock.
        /// </summary>
        [Category("Grid")]
        public event EventHandler TrackingStatusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { TrackingStatusChangedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { TrackingStatusChangedEvent -= value; }
        }

        /// <summary>
        /// Lets the host decide whether a file name may be used as a texture; see ImageLoadable for
        /// what happens with no subscriber.
        /// </summary>
        [Category("Grid")]
        public event EventHandler<ImageLoadableEventArgs> LoadableImage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { LoadableImageEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { LoadableImageEvent -= value; }
        }

        /// <summary>
        /// Lets the host supply the Image for a file name in place of Image.FromFile; LoadImageFile
        /// and the drawing code read args.Image after the call.
        /// </summary>
        [Category("Grid")]
        public event EventHandler<ImageLoadEventArgs> LoadImage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { LoadImageEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { LoadImageEvent -= value; }
        }

        [Category("Grid")]
        public event EventHandler SelectedChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { SelectedChangedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { SelectedChangedEvent -= value; }
        }

        [Category("Grid")]
        public event EventHandler FileNamesChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { FileNamesChangedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { FileNamesChangedEvent -= value; }
        }

        [Category("Grid")]
        public event EventHandler StartingVisualEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { StartingVisualEditEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { StartingVisualEditEvent -= value; }
        }

        #endregion

        #region Obsoleted - OnEvents
        /// <summary>
        /// Public so the nested handlers and the dialog methods can announce that an edit is about
        /// to start before a dialog or drag session begins.
        /// </summary>
        public virtual void OnStartingVisualEdit(EventArgs e)
        {
            if (StartingVisualEditEvent != null) StartingVisualEditEvent(this, e);
        }

        public virtual void OnFileNamesChanged(EventArgs e)
        {
            if (FileNamesChangedEvent != null) FileNamesChangedEvent(this, e);
        }
        #endregion

        #region Properties
        /// <summary>
        /// With a Grid assigned, this returns the grid's cells and mCells is bypassed, so
        /// UsingIndependentCells and the collection-change repaints only apply while Grid is null.
        /// </summary>
        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VideoWallCellCollection Cells
        {
            [DebuggerStepThrough]
            get
            {
                if (mGrid != null) return mGrid.Cells;
                return mCells;
            }
        }

        [Category("Grid")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VideoWallGrid Grid
        {
            [DebuggerStepThrough]
            get { return mGrid; }
            // Assigning a grid refreshes the field count from the grid's cells and, for a non-null
            // grid, shares the grid's mask name collection by reference. Assigning null keeps
            // whatever mask names were last taken.
            set
            {
                mGrid = value;
                AdjustGridFields();
                if (mGrid != null)
                {
                    // The control then reads the grid's own StringCollection, so later edits to
                    // either side are seen by both.
                    mMaskFileNames = mGrid.MaskFileNames;
                }
            }
        }

        [Category("Grid")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VideoWallCell[] SelectedCells
        {
            [DebuggerStepThrough]
            get { return Cells.SelectedCells; }
        }

        /// <summary>
        /// Texture IDs of cells index into this list; slots can hold an empty string after
        /// EnlargeFileNames pads it, and such a slot counts as having no design.
        /// </summary>
        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection TextureFileNames
        {
            [DebuggerStepThrough]
            get { return mTextureFileNames; }
        }


        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StringCollection MaskFileNames
        {
            [DebuggerStepThrough]
            get { return mMaskFileNames; }
        }

        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CustomHandlerCollection CustomHandlers
        {
            [DebuggerStepThrough]
            get { return mCustomHandlers; }
        }

        [Category("Grid")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TrackingStatus
        {
            [DebuggerStepThrough]
            get { return mTrackingStatus; }
            // Invalidates and raises TrackingStatusChanged only on an actual change, so repeated
            // assignments of the same value from mouse handlers cost nothing. DrawCell shows the
            // Pressed look only while this is true and a cell has Tracking set.
            set
            {
                if (mTrackingStatus != value)
                {
                    mTrackingStatus = value;
                    Invalidate();
                    if (TrackingStatusChangedEvent != null)
                    {
                        TrackingStatusChangedEvent(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// The flag and text feed DrawOverlay; each setter repaints even if the value did not
        /// change.
        /// </summary>
        [Category("Grid")]
        public bool InfoVisible
        {
            [DebuggerStepThrough]
            get { return mInfoVisible; }
            set
            {
                mInfoVisible = value;
                Invalidate();
            }
        }

        [Category("Grid")]
        public string InfoText
        {
            [DebuggerStepThrough]
            get { return mInfoText; }
            set
            {
                mInfoText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The getter hands out a new copy of the texture names, so a snapshot is not changed by
        /// later edits. The setter refills the existing collection rather than replacing it,
        /// keeping the object that TextureFileNames returns the same; the value passed in must not
        /// be null.
        /// </summary>
        internal StringCollection FileNameUndo
        {
            [DebuggerStepThrough]
            get
            {
                StringCollection fileNames = new StringCollection();
                foreach (string fileName in TextureFileNames) fileNames.Add(fileName);
                return fileNames;
            }
            set
            {
                TextureFileNames.Clear();
                foreach (string fileName in value) TextureFileNames.Add(fileName);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>Replace all Cells by a copy
        /// </summary>
        /// <param name="cells">Cells</param>
        public void UsingIndependentCells(IEnumerable<VideoWallCell> cells)
        {
            // Only the control's own collection is replaced; each source cell is cloned, so later
            // edits here do not reach the caller's cells.
            mCells.Clear();
            foreach (VideoWallCell cell in cells)
            {
                mCells.Add(cell.Clone());
            }
        }

        /// <summary>
        /// With no LoadableImage subscriber every name counts as loadable; with subscribers the
        /// result is whatever Valid holds after they run.
        /// </summary>
        public bool ImageLoadable(string fileName)
        {
            ImageLoadableEventArgs args = new ImageLoadableEventArgs(fileName);
            if (LoadableImageEvent != null)
            {
                LoadableImageEvent(this, args);
            }
            else
            {
                args.Valid = true;
            }
            return args.Valid;
        }

        /// <summary>
        /// Any exception from a subscriber or from Image.FromFile is turned into a null result, so
        /// callers treat null as "no image" and never see the error.
        /// </summary>
        public Image LoadImageFile(string fileName)
        {
            try
            {
                ImageLoadEventArgs args = new ImageLoadEventArgs(fileName);
                if (LoadImageEvent != null)
                {
                    LoadImageEvent(this, args);
                }
                else
                {
                    args.Image = Image.FromFile(fileName);
                }
                return args.Image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Cell at a control location
        /// </summary>
        /// <param name="location">Control coordinate</param>
        /// <returns>Cell or Nothing</returns>
        public VideoWallCell CellAtLocation(Point location)
        {
            // HitTest maps the point to column and row indices, then the collection's Cell lookup
            // turns that position into a cell; points outside the grid bounds give null without a
            // lookup.
            Point cell;
            VideoWallCell res = null;
            if (HitTest(location, out cell))
            {
                res = Cells.Cell(cell);
            }
            return res;
        }

        /// <summary>
        /// Takes the grid dimensions from the current Cells, which may belong to an assigned Grid,
        /// and repaints so the next paint lays out the new field count.
        /// </summary>
        public void AdjustGridFields()
        {
            mMetric.Fields = Cells.GridSize;
            Invalidate();
        }

        /// <summary>
        /// Returns null for a null cell or a TextureID outside the name list; an in-range slot may
        /// still yield an empty string.
        /// </summary>
        public string FileNameOfCell(VideoWallCell cell)
        {
            if (cell != null && cell.TextureID >= 0 && cell.TextureID < mTextureFileNames.Count)
            {
                return mTextureFileNames[cell.TextureID];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A cell has a design only if its texture slot holds a non-empty file name, so both null
        /// and padded empty slots count as missing.
        /// </summary>
        public bool HasCellValideDesign(VideoWallCell cell)
        {
            return !string.IsNullOrEmpty(FileNameOfCell(cell));
        }

        /// <summary>
        /// Raises StartingVisualEdit first, then replaces the designer's filter with the shared
        /// image filter and allows one file only. Cancel gives null.
        /// </summary>
        public string FileNameFromDialog()
        {
            OnStartingVisualEdit(EventArgs.Empty);
            openFileDialog.Filter = Definition.DialogFilter_Images;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same as FileNameFromDialog but with multiple selection; returns all chosen names, or
        /// null on cancel.
        /// </summary>
        public string[] FileNamesFromDialog()
        {
            OnStartingVisualEdit(EventArgs.Empty);
            openFileDialog.Filter = Definition.DialogFilter_Images;
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileNames;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// EnlargeFileNames makes the list at least designID + 1 long: with 2 entries and designID
        /// 4 it appends three empty strings. FileNamesChanged fires only when the stored name
        /// really changes.
        /// </summary>
        public void SetTextureFileName(int designID, string fileName)
        {
            EnlargeFileNames(designID);
            if (TextureFileNames[designID] != fileName)
            {
                TextureFileNames[designID] = fileName;
                OnFileNamesChanged(EventArgs.Empty);
            }
        }

        /// <summary>Make TextureID is <b>uniqe</b> and set FileName to texture
        /// </summary>
        /// <param name="cell">Cell</param>
        /// <param name="fileName">FileName</param>
        public void SetCellTexture(VideoWallCell cell, string fileName)
        {
            // Runs first so that a TextureID shared with other cells is split off; otherwise the
            // new file would reach every cell with that ID.
            UniqueTextureId(cell);
            SetTextureFileName(cell.TextureID, fileName);
        }

        /// <summary>
        /// Sets the flag on every given cell and repaints once for the whole batch.
        /// </summary>
        public void SetCellVisible(IEnumerable<VideoWallCell> cells, bool stat)
        {
            foreach (VideoWallCell cell in cells) cell.Visible = stat;
            Invalidate();
        }

        /// <summary>
        /// Adds all cells sharing the ID to the current selection without clearing other selected
        /// cells; callers clear first when they want a replacement.
        /// </summary>
        public void SelectCellsWithTextureID(int id)
        {
            foreach (VideoWallCell cell in Cells.CellsWithTextureID(id))
            {
                cell.Selected = true;
            }
            Invalidate();
        }

        /// <summary>
        /// Static drawing path for use without a control instance: it builds its own Metric and
        /// skips cells marked Ignore. Cells are filled with their DefaultColor, and masks, if any,
        /// are loaded through the loadImage delegate with no caching.
        /// </summary>
        public static void DrawGridCells(VideoWallCellCollection cells, StringCollection textureFileNames, StringCollection maskFileNames, Graphics g, Rectangle bounds, EventHandler<ImageLoadEventArgs> loadImage, IPalette palette)
        {
            Metric m = new VideoWallControl.Metric();
            m.Fields = cells.GridSize;
            // The fresh Metric keeps a zero CellMargine, so only the one-pixel padding shrinks
            // cells. For 100x100 bounds and a 3x3 grid: 100/3 = 33, minus 2 gives 31-pixel cells,
            // a 93-pixel grid, offset (100-93)/2 = 3.
            m.Update(bounds, new Padding(1));
            if (palette == null) palette = KryptonManager.GetPaletteForMode(PaletteMode.Global);
            foreach (VideoWallCell cell in cells)
            {
                if (!cell.Ignore)
                {
                    DrawStaticCell(g, cell, textureFileNames, maskFileNames, palette, m, loadImage);
                }
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// Layout from the most recent paint; HitTest and InvalidateCell rely on it, so they match
        /// what was last drawn, not any later resize.
        /// </summary>
        private Metric mMetric = new Metric();
        private bool mTrackingStatus;
        private VideoWallCellCollection mCells = new VideoWallCellCollection();
        /// <summary>
        /// Loaded images keyed by file name, possibly downscaled; entries stay until
        /// ClearImageCache and are shared by every cell using that file.
        /// </summary>
        private Dictionary<string, Image> ImageCache = new Dictionary<string, Image>();
        private StringCollection mTextureFileNames = new StringCollection();
        /// <summary>
        /// Replaced by the grid's collection reference when Grid is assigned.
        /// </summary>
        private StringCollection mMaskFileNames = new StringCollection();
        private VideoWallGrid mGrid;
        private CustomHandlerCollection mCustomHandlers = new CustomHandlerCollection();
        private bool mInfoVisible;
        private string mInfoText = "Drop Files Here";
        private EventHandler TrackingStatusChangedEvent;
        private EventHandler<ImageLoadableEventArgs> LoadableImageEvent;
        private EventHandler<ImageLoadEventArgs> LoadImageEvent;
        private EventHandler SelectedChangedEvent;
        private EventHandler FileNamesChangedEvent;
        private EventHandler StartingVisualEditEvent;

        /// <summary>
        /// Uses the stride of cell size plus margin, so gaps between cells belong to the cell on
        /// their left or above. With Bounds at (26,12) and a stride of 68, point (100,150) gives
        /// column 74/68 = 1 and row 138/68 = 2. A miss leaves cell at (0,0) and returns false.
        /// </summary>
        private bool HitTest(Point location, out Point cell)
        {
            cell = new Point(0);
            if (mMetric.Bounds.Contains(location))
            {
                cell.X = (location.X - mMetric.Bounds.X) / (mMetric.CellSize.Width + mMetric.CellMargine.Horizontal);
                cell.Y = (location.Y - mMetric.Bounds.Y) / (mMetric.CellSize.Height + mMetric.CellMargine.Vertical);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>in design mode draw some sample blocks
        /// </summary>
        private static VideoWallCellCollection CellDemo()
        {
            // A 3x3 sample in Block alignment: corners use texture 0 and the other five cells
            // texture 1. DrawCells paints it only in design mode when the real collection is
            // empty.
            VideoWallCellCollection cells = new VideoWallCellCollection();
            cells.Add(new VideoWallCell(new Point(0, 0), 0, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(1, 0), 1, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(2, 0), 0, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(0, 1), 1, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(1, 1), 1, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(2, 1), 1, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(0, 2), 0, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(1, 2), 1, VideoWallTextureAligment.Block));
            cells.Add(new VideoWallCell(new Point(2, 2), 0, VideoWallTextureAligment.Block));
            return cells;
        }

        /// <summary>
        /// Only when more than one cell holds the cell's TextureID does it get HighestTextureID +
        /// 1. With IDs 0, 0 and 1, one of the cells with 0 becomes 2; a cell whose ID is already
        /// unique keeps it.
        /// </summary>
        private void UniqueTextureId(VideoWallCell cell)
        {
            if (Cells.CellsWithTextureID(cell.TextureID).Length > 1)
            {
                cell.TextureID = Cells.HighestTextureID + 1;
            }
        }

        /// <summary>
        /// Pads with empty strings until index nums is valid, so Count ends at least nums + 1; a
        /// negative nums adds nothing.
        /// </summary>
        private void EnlargeFileNames(int nums)
        {
            nums++;
            while (TextureFileNames.Count < nums)
            {
                TextureFileNames.Add("");
            }
        }

        /// <summary>
        /// Distinct texture IDs in collection order, selected cells first, then the rest. Cells
        /// A(2, selected), B(0), C(2), D(1, selected) give [2, 1, 0]. A new list is built on every
        /// read, so callers may reorder it freely; the drop handler maps dropped files onto this
        /// order.
        /// </summary>
        public IList<int> SortedEditTextureIDs
        {
            get
            {
                List<int> ids = new List<int>();
                foreach (VideoWallCell cell in Cells)
                {
                    if (cell.Selected && ids.IndexOf(cell.TextureID) < 0) ids.Add(cell.TextureID);
                }
                foreach (VideoWallCell cell in Cells)
                {
                    if (!cell.Selected && ids.IndexOf(cell.TextureID) < 0) ids.Add(cell.TextureID);
                }
                return ids;
            }
        }

        /// <summary>Create Texture of Cell (Row, Column, block)
        /// </summary>
        /// <param name="cell">Cell</param>
        /// <remarks>Caller should call Dispose on all images.</remarks>
        private Image CellTexture(VideoWallCell cell, Rectangle cellBounds, Metric m)
        {
            // Makes a new bitmap the size of the cell's client area from the cached source image;
            // callers own and dispose it, while the cached source stays in ImageCache. Returns
            // null for an out-of-range ID, an empty name or an image that fails to load.
            Image res = null;
            if (cell.TextureID >= 0 && cell.TextureID < TextureFileNames.Count)
            {
                string fileName = TextureFileNames[cell.TextureID];
                if (!string.IsNullOrEmpty(fileName))
                {
                    Image origin = ObtainCacheImage(fileName);
                    if (origin != null)
                    {
                        Bitmap txtr = new Bitmap(cellBounds.Width, cellBounds.Height);
                        using (Graphics g = Graphics.FromImage(txtr))
                        {
                            Rectangle r = new Rectangle(new Point(0, 0), cellBounds.Size);
                            g.CompositingQuality = CompositingQuality.HighSpeed;
                            // When the alignment masked with Row differs from Cell, the source is
                            // stretched to the full grid width and shifted left by the cell's
                            // offset, so each cell shows its own slice. With grid X 26, width 204
                            // and cell X 95, the image spans 204 pixels starting at -69. Column
                            // does the same vertically.
                            if ((cell.TextureAligment & VideoWallTextureAligment.Row) != VideoWallTextureAligment.Cell)
                            {
                                r.Width = m.Bounds.Width;
                                r.X = -(cellBounds.X - m.Bounds.X);
                            }
                            if ((cell.TextureAligment & VideoWallTextureAligment.Column) != VideoWallTextureAligment.Cell)
                            {
                                r.Height = m.Bounds.Height;
                                r.Y = -(cellBounds.Y - m.Bounds.Y);
                            }
                            g.DrawImage(origin, r);
                        }
                        res = txtr;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Scales the cached mask image to the cell size into a new 32-bit bitmap owned by the
        /// caller. Returns null when no mask list is given, the MaskID is out of range or its name
        /// is empty.
        /// </summary>
        private Bitmap CellMask(VideoWallCell cell, StringCollection maskFileNames, Size cellSize)
        {
            if (maskFileNames == null || cell.MaskID < 0 || cell.MaskID >= maskFileNames.Count)
            {
                return null;
            }
            if (string.IsNullOrEmpty(maskFileNames[cell.MaskID]))
            {
                return null;
            }
            return ObtainCacheImage(maskFileNames[cell.MaskID], cellSize);
        }

        /// <summary>Special use case for editor
        /// </summary>
        private static Bitmap CellMask(VideoWallCell cell, StringCollection maskFileNames, Size cellSize, Metric m, EventHandler<ImageLoadEventArgs> loadImage)
        {
            // Editor variant used by the static drawing path: the image comes straight from the
            // loadImage delegate, called with a null sender, and is not cached. Without a delegate
            // or an image the result is null; otherwise a bicubic copy at cell size is returned.
            if (maskFileNames == null || cell.MaskID < 0 || cell.MaskID >= maskFileNames.Count || loadImage == null)
            {
                return null;
            }
            ImageLoadEventArgs args = new ImageLoadEventArgs(maskFileNames[cell.MaskID]);
            loadImage(null, args);
            Image file = args.Image;
            if (file != null)
            {
                Bitmap res = new Bitmap(cellSize.Width, cellSize.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(res))
                {
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.InterpolationMode = InterpolationMode.Bicubic;
                    g.DrawImage(file, new Rectangle(new Point(0, 0), cellSize));
                }
                return res;
            }
            return null;
        }

        /// <summary>Simple Masking
        /// </summary>
        /// <param name="dst">dst to mask</param>
        /// <param name="src">Red below 254 replaces the alpha of dst</param>
        private unsafe static void MergeMaskedBitmaps(Bitmap dst, Bitmap src)
        {
            // Both bitmaps are locked with dst's rectangle, so src must be at least as large as
            // dst; both callers pass cell-sized bitmaps. Requires an unsafe compilation.
            Rectangle r = new Rectangle(0, 0, dst.Width, dst.Height);
            BitmapData bDst = dst.LockBits(r, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            BitmapData bSrc = src.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            if (bDst != null)
            {
                if (bSrc != null)
                {
                    byte* pDst = (byte*)bDst.Scan0.ToPointer();
                    byte* pSrc = (byte*)bSrc.Scan0.ToPointer();
                    for (int y = 0; y < bDst.Height; y++)
                    {
                        for (int x = 0; x < bDst.Width; x++)
                        {
                            // In 32bpp ARGB memory the bytes run blue, green, red, alpha, so
                            // offset 2 is red and 3 is alpha. Red 0 makes the pixel fully
                            // transparent, red 128 about half opaque, and red 254 or 255 leaves
                            // dst's alpha unchanged. Rows advance by Stride because rows can be
                            // padded.
                            if (pSrc[x * 4 + 2] < 254)
                            {
                                pDst[x * 4 + 3] = pSrc[x * 4 + 2]; // Red is mask not alpha
                            }
                        }
                        pDst += bDst.Stride;
                        pSrc += bSrc.Stride;
                    }
                    src.UnlockBits(bSrc);
                }
                dst.UnlockBits(bDst);
            }
        }

        /// <summary>
        /// Insets the client rectangle by 3 pixels per side and draws a state marker: a translucent
        /// red cross for invisible cells, otherwise a symbol tinted with the palette's text colour
        /// for the given state.
        /// </summary>
        private static void DrawCellSymbol(Graphics g, VideoWallCell cell, IPalette palette, Rectangle cellBounds, PaletteState stat)
        {
            Color dark = palette.GetContentShortTextColor1(PaletteContentStyle.ButtonStandalone, stat);
            cellBounds.X += 3;
            cellBounds.Y += 3;
            cellBounds.Width -= 6;
            cellBounds.Height -= 6;
            if (!cellBounds.IsEmpty)
            {
                int ycent = cellBounds.Top + cellBounds.Height / 2;
                int xcent = cellBounds.Left + cellBounds.Width / 2;
                if (!cell.Visible)
                {
                    using (Pen p = new Pen(Color.FromArgb(80, Color.Red), 4))
                    {
                        g.DrawLine(p, cellBounds.Left, cellBounds.Top, cellBounds.Right, cellBounds.Bottom);
                        g.DrawLine(p, cellBounds.Left, cellBounds.Bottom, cellBounds.Right, cellBounds.Top);
                    }
                }
                else
                {
                    using (Pen p = new Pen(Color.FromArgb(80, dark), 2))
                    {
                        // Cell draws a circle, Row a horizontal line, Column a vertical line and
                        // Block both lines; any other alignment value draws no symbol.
                        switch (cell.TextureAligment)
                        {
                            case VideoWallTextureAligment.Cell:
                                g.DrawEllipse(p, cellBounds);
                                break;
                            case VideoWallTextureAligment.Row:
                                g.DrawLine(p, cellBounds.Left, ycent, cellBounds.Right, ycent);
                                break;
                            case VideoWallTextureAligment.Column:
                                g.DrawLine(p, xcent, cellBounds.Top, xcent, cellBounds.Bottom);
                                break;
                            case VideoWallTextureAligment.Block:
                                g.DrawLine(p, cellBounds.Left, ycent, cellBounds.Right, ycent);
                                g.DrawLine(p, xcent, cellBounds.Top, xcent, cellBounds.Bottom);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static counterpart of DrawCell without tracking state or textures: a gradient background
        /// over the frame, then the DefaultColor fill in the client area. The graphics state is
        /// saved and restored around the drawing.
        /// </summary>
        private static void DrawStaticCell(Graphics g, VideoWallCell cell, StringCollection textureFileNames, StringCollection maskFileNames, IPalette palette, Metric m, EventHandler<ImageLoadEventArgs> loadImage)
        {
            Rectangle frame = new Rectangle(m.LocationOf(cell.Location), m.CellSize);
            Rectangle client = frame;
            PaletteState stat = PaletteState.Disabled;
            Bitmap mask = CellMask(cell, maskFileNames, frame.Size, m, loadImage);
            GraphicsState state = g.Save();
            // Selected cells use the Tracking look (Disabled when invisible) and a client area
            // inset 4 pixels all round: a 66x66 frame at (95,149) gets client (99,153,58,58).
            // Others use Normal or, when invisible, FocusOverride, and shift the client by 1 pixel
            // with 1 pixel less width and height.
            if (cell.Selected)
            {
                stat = cell.Visible ? PaletteState.Tracking : PaletteState.Disabled;
                client.X += 4;
                client.Y += 4;
                client.Width -= 8;
                client.Height -= 8;
            }
            else
            {
                stat = cell.Visible ? PaletteState.Normal : PaletteState.FocusOverride;
                client.X += 1;
                client.Y += 1;
                client.Width -= 1;
                client.Height -= 1;
            }
            Color backColor1 = palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, stat);
            Color backColor2 = palette.GetBackColor2(PaletteBackStyle.ButtonStandalone, stat);
            float fBackAngle = palette.GetBackColorAngle(PaletteBackStyle.ButtonStandalone, stat);
            if (mask == null)
            {
                using (Brush b = new LinearGradientBrush(frame, backColor1, backColor2, fBackAngle))
                {
                    g.FillRectangle(b, frame);
                }
                using (Brush texture = new SolidBrush(cell.DefaultColor))
                {
                    g.FillRectangle(texture, client);
                }
            }
            else
            {
                // With a mask, the cell is rendered into an offscreen ARGB bitmap translated so
                // the frame's corner is its origin; the mask then sets that bitmap's alpha before
                // it is blitted. Both temporary bitmaps are disposed here.
                Bitmap outRender = new Bitmap(frame.Width, frame.Height, PixelFormat.Format32bppArgb);
                using (Graphics og = Graphics.FromImage(outRender))
                {
                    og.TranslateTransform(-frame.Location.X, -frame.Location.Y);
                    Brush backBrush = new LinearGradientBrush(frame, backColor1, backColor2, fBackAngle);
                    try
                    {
                        og.FillRectangle(backBrush, frame);
                    }
                    finally
                    {
                        if (backBrush != null) backBrush.Dispose();
                    }
                    Brush texture = new SolidBrush(cell.DefaultColor);
                    try
                    {
                        og.FillRectangle(texture, client);
                    }
                    finally
                    {
                        if (texture != null) texture.Dispose();
                    }
                }
                MergeMaskedBitmaps(outRender, mask);
                g.DrawImageUnscaled(outRender, frame.Location);
                outRender.Dispose();
                mask.Dispose();
            }
            DrawCellSymbol(g, cell, palette, client, stat);
            g.Restore(state);
        }

        /// <summary>
        /// Uses the layout from the last paint, so the rectangle matches the frame DrawCells tests
        /// against the clip; a null cell is ignored.
        /// </summary>
        internal void InvalidateCell(VideoWallCell cell)
        {
            if (cell != null)
            {
                Rectangle frame = new Rectangle(mMetric.LocationOf(cell.Location), mMetric.CellSize);
                Invalidate(frame);
            }
        }

        /// <summary>
        /// Interactive cell drawing: masks apply only when a Grid is assigned, and texture images
        /// come from the cache. When the control is disabled the state stays Disabled and the
        /// client area equals the whole frame.
        /// </summary>
        private void DrawCell(Graphics g, VideoWallCell cell, IPalette palette, Metric m)
        {
            Rectangle frame = new Rectangle(m.LocationOf(cell.Location), m.CellSize);
            Rectangle client = frame;
            PaletteState stat = PaletteState.Disabled;
            Bitmap mask = null;
            if (Grid != null)
            {
                mask = CellMask(cell, MaskFileNames, frame.Size);
            }
            if (Enabled)
            {
                // Tracking wins over selection: while the control's TrackingStatus is on, the
                // hovered cell shows Pressed with a 4-pixel inset even if it is also selected.
                if (mTrackingStatus && cell.Tracking)
                {
                    stat = PaletteState.Pressed;
                    client.X += 4;
                    client.Y += 4;
                    client.Width -= 8;
                    client.Height -= 8;
                }
                else if (cell.Selected)
                {
                    stat = cell.Visible ? PaletteState.Tracking : PaletteState.Disabled;
                    client.X += 4;
                    client.Y += 4;
                    client.Width -= 8;
                    client.Height -= 8;
                }
                else
                {
                    stat = cell.Visible ? PaletteState.Normal : PaletteState.FocusOverride;
                    client.X += 1;
                    client.Y += 1;
                    client.Width -= 1;
                    client.Height -= 1;
                }
            }
            // FocusOverride marks an unselected invisible cell; its gradient is skipped, so the
            // hatched background and the red cross show through.
            if (stat != PaletteState.FocusOverride)
            {
                Color backColor1 = palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, stat);
                Color backColor2 = palette.GetBackColor2(PaletteBackStyle.ButtonStandalone, stat);
                float fBackAngle = palette.GetBackColorAngle(PaletteBackStyle.ButtonStandalone, stat);
                using (Brush b = new LinearGradientBrush(frame, backColor1, backColor2, fBackAngle))
                {
                    g.FillRectangle(b, frame);
                }
            }
            // Only visible cells get an image or colour fill. The offscreen bitmap lets the mask
            // cut the fill without touching the frame's gradient already drawn on g.
            if (cell.Visible)
            {
                Bitmap outRender = new Bitmap(frame.Width, frame.Height, PixelFormat.Format32bppArgb);
                using (Graphics og = Graphics.FromImage(outRender))
                {
                    og.TranslateTransform(-frame.Location.X, -frame.Location.Y);
                    using (Image img = CellTexture(cell, client, m))
                    {
                        if (img != null)
                        {
                            og.DrawImage(img, client.Location);
                        }
                        else
                        {
                            using (Brush texture = new SolidBrush(cell.DefaultColor))
                            {
                                og.FillRectangle(texture, client);
                            }
                        }
                    }
                }
                if (mask != null)
                {
                    MergeMaskedBitmaps(outRender, mask);
                }
                g.DrawImageUnscaled(outRender, frame.Location);
                outRender.Dispose();
            }
            DrawCellSymbol(g, cell, palette, client, stat);
            if (mask != null) mask.Dispose();
        }

        /// <summary>
        /// Only cells whose frame lies wholly inside the clip rectangle are drawn; InvalidateCell
        /// invalidates exactly one frame, so a single-cell repaint still passes this test.
        /// </summary>
        private void DrawCells(Graphics g, Rectangle clipRectangle, IPalette palette, Metric m)
        {
            VideoWallCellCollection cells = Cells;
            if (cells.Count == 0)
            {
                // Somthing to see in design
                if (DesignMode)
                {
                    cells = CellDemo();
                }
            }
            foreach (VideoWallCell cell in cells)
            {
                Rectangle frame = new Rectangle(m.LocationOf(cell.Location), m.CellSize);
                // The frame is built the same way as in InvalidateCell and DrawCell, so the
                // rectangles line up pixel for pixel.
                if (clipRectangle.Contains(frame))
                {
                    DrawCell(g, cell, palette, m);
                }
            }
        }

        /// <summary>
        /// Fills the whole client area with a dark woven hatch, then outlines every grid position,
        /// including positions with no cell, in the palette's button border colour.
        /// </summary>
        private static void DrawBackground(Graphics g, Rectangle bounds, IPalette palette, Metric m, bool enabled)
        {
            Color backColor1 = palette.GetBackColor1(PaletteBackStyle.ControlGroupBox, enabled ? PaletteState.Normal : PaletteState.Disabled);
            Color backColor2 = palette.GetBackColor2(PaletteBackStyle.ControlAlternate, enabled ? PaletteState.Normal : PaletteState.Disabled);
            float fBackAngle = palette.GetBackColorAngle(PaletteBackStyle.ControlGroupBox, enabled ? PaletteState.Normal : PaletteState.Disabled);
            Color borderColor = palette.GetBorderColor1(PaletteBorderStyle.ButtonStandalone, enabled ? PaletteState.Normal : PaletteState.Disabled);
            using (Brush b = new HatchBrush(HatchStyle.Weave, Color.Black, Color.FromArgb(64, 64, 64)))
            {
                g.FillRectangle(b, bounds);
            }
            using (Pen p = new Pen(borderColor, 1))
            {
                // Loops over the Fields count, not the cells, so the outline grid follows
                // AdjustGridFields even where the collection has gaps.
                for (int row = 0; row < m.Fields.Height; row++)
                {
                    for (int col = 0; col < m.Fields.Width; col++)
                    {
                        Rectangle frame = new Rectangle(m.LocationOf(new Point(col, row)), m.CellSize);
                        g.DrawRectangle(p, frame);
                    }
                }
            }
        }

        /// <summary>
        /// Centres InfoText in the whole control, not the grid, on a tooltip-coloured box 8 pixels
        /// larger on each side. A 120x16 text in a 256x229 control starts at (68, 106.5), and the
        /// box becomes (60, 98.5, 136, 32).
        /// </summary>
        private void DrawOverlay(Graphics g, Rectangle clipRectangle, IPalette palette, Metric m)
        {
            if (InfoVisible)
            {
                Color backColor1 = palette.GetBackColor1(PaletteBackStyle.ControlToolTip, Enabled ? PaletteState.Normal : PaletteState.Disabled);
                Color dark = palette.GetContentShortTextColor1(PaletteContentStyle.LabelToolTip, Enabled ? PaletteState.Normal : PaletteState.Disabled);
                Font font = palette.GetContentShortTextFont(PaletteContentStyle.LabelToolTip, Enabled ? PaletteState.Normal : PaletteState.Disabled);
                SizeF size = g.MeasureString(InfoText, font);
                RectangleF text = new RectangleF();
                RectangleF balloon = new RectangleF();
                text.Size = size;
                text.X = (Width - size.Width) / 2;
                text.Y = (Height - size.Height) / 2;
                balloon = text;
                balloon.X -= 8;
                balloon.Y -= 8;
                balloon.Width += 16;
                balloon.Height += 16;
                using (Brush b = new SolidBrush(backColor1))
                {
                    g.FillRectangle(b, balloon);
                }
                g.DrawString(InfoText, font, new SolidBrush(dark), text);
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Paint order matters: background, then cells, then overlay, so the info balloon stays on
        /// top. The graphics state is restored even if a drawing step throws.
        /// </summary>
        private void VideoWallControl_Paint(object sender, PaintEventArgs e)
        {
            GraphicsState state = e.Graphics.Save();
            try
            {
                IPalette palette = KryptonManager.GetPaletteForMode(PaletteMode.Global);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                // The control's Padding, 4 from the designer, is passed as the per-cell padding,
                // shrinking each cell on all sides. With the 256x229 default size and 3x3 fields,
                // cells come out 66x66 inside a 204x204 grid at (26,12).
                mMetric.Update(ClientRectangle, Padding);
                DrawBackground(e.Graphics, ClientRectangle, palette, mMetric, Enabled);
                DrawCells(e.Graphics, e.ClipRectangle, palette, mMetric);
                DrawOverlay(e.Graphics, e.ClipRectangle, palette, mMetric);
            }
            finally
            {
                e.Graphics.Restore(state);
            }
        }
        #endregion

        #region ImageCache
        /// <summary>
        /// Empties the dictionary; every later request reloads its file through LoadImageFile.
        /// </summary>
        private void ClearImageCache()
        {
            ImageCache.Clear();
        }

        /// <summary>
        /// Cached images are shared instances, so callers must not dispose them. A failed load is
        /// not cached and is tried again on each request.
        /// </summary>
        private Image ObtainCacheImage(string fileName)
        {
            if (ImageCache.ContainsKey(fileName))
            {
                return ImageCache[fileName];
            }
            Image img = LoadImageFile(fileName);
            if (img == null) return null;
            // Downscaling only happens when both sides exceed 240, and then to exactly 240x240
            // without keeping the aspect ratio: 800x600 becomes 240x240, while 800x200 is kept as
            // is.
            if (img.Width > 240 && img.Height > 240)
            {
                Bitmap small = new Bitmap(Math.Min(240, img.Width), Math.Min(240, img.Height), PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(small))
                {
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.InterpolationMode = InterpolationMode.Bicubic;
                    g.DrawImage(img, 0, 0, small.Width, small.Height);
                }
                img = small;
            }
            ImageCache.Add(fileName, img);
            return img;
        }

        /// <summary>
        /// Returns a new bitmap stretched to the given size from the shared cached image; the
        /// caller owns and disposes it.
        /// </summary>
        private Bitmap ObtainCacheImage(string fileName, Size size)
        {
            Image img = ObtainCacheImage(fileName);
            if (img == null) return null;
            Bitmap bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.Bicubic;
                g.DrawImage(img, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }
        #endregion

        #region Selected
        /// <summary>
        /// Called by CellSelectHandler after each selection change; nested classes can reach this
        /// protected member.
        /// </summary>
        protected virtual void OnSelectedChanged(EventArgs e)
        {
            if (SelectedChangedEvent != null) SelectedChangedEvent(this, e);
        }
        #endregion

        #region Cells events
        /// <summary>
        /// The three collection handlers repaint the whole control on any insert, removal or clear
        /// in mCells.
        /// </summary>
        private void Cells_Removed(object sender, TypedCollectionEventArgs<VideoWallCell> e)
        {
            Invalidate();
        }

        private void Cells_Inserted(object sender, TypedCollectionEventArgs<VideoWallCell> e)
        {
            Invalidate();
        }

        private void Cells_Cleared(object sender, EventArgs e)
        {
            Invalidate();
        }
        #endregion

        #region Custom events
        /// <summary>
        /// Setting VideoWall to null makes the handler run Stop and unhook its event subscriptions
        /// before it leaves the collection.
        /// </summary>
        private void CustomHandlers_Removing(object sender, TypedCollectionEventArgs<CustomHandler> e)
        {
            e.Item.VideoWall = null;
        }

        /// <summary>
        /// Setting VideoWall to this control makes the handler run Start and subscribe to this
        /// control's events.
        /// </summary>
        private void CustomHandlers_Inserting(object sender, TypedCollectionEventArgs<CustomHandler> e)
        {
            e.Item.VideoWall = this;
        }
        #endregion

        #region Dispose and Designer support stuff
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        /// <summary>
        /// Releases designer components; the handlers and event subscribers are released separately
        /// in VideoWallControl_Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowDrop must stay true for ExternalImageDropHandler to receive drag events, and the
        /// Padding of 4 set here becomes the per-cell padding in the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Gfx|*.bmp;*.jpg;*.tif;*.tiff|All|*.*";
            this.openFileDialog.RestoreDirectory = true;
            // 
            // VideoWallControl
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "VideoWallControl";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(256, 229);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VideoWallControl_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Layout state for one grid. Update computes it; LocationOf maps grid positions to pixels.
        /// Fields is the grid size in cells, CellSize the pixel size of each cell, CellMargine the
        /// gap kept around each cell, and Bounds the centred grid rectangle.
        /// </summary>
        private class Metric
        {
            public Rectangle Bounds;
            public Size CellSize;
            public Size Fields;
            public Padding CellMargine;

            /// <summary>
            /// Each step is cell size plus margin, plus the left or top margin once. With Bounds
            /// (26,12), a 66-pixel cell and a 1-pixel margin, position (1,2) maps to (26+68+1,
            /// 12+136+1) = (95,149).
            /// </summary>
            public Point LocationOf(Point p)
            {
                return new Point(
                Bounds.X + p.X * (CellSize.Width + CellMargine.Horizontal) + CellMargine.Left,
                Bounds.Y + p.Y * (CellSize.Height + CellMargine.Vertical) + CellMargine.Top
                );
            }

            /// <summary>
            /// Cells are square: the smaller display side divided by the larger field count, minus
            /// margin and padding on both sides. A field count of zero is treated as 1. The grid is
            /// then centred by halving the leftover space; for 229/3 = 76, minus 2 and 8, the cell
            /// is 66 and the grid 3 × 68 = 204.
            /// </summary>
            public void Update(Rectangle displayRect, Padding cellPadding)
            {
                int large = Math.Max(Fields.Width, Fields.Height);
                int small = Math.Min(displayRect.Width, displayRect.Height);
                if (large <= 0) large = 1;
                CellSize = new Size(
                    small / large - CellMargine.Horizontal - cellPadding.Horizontal, 
                    small / large - CellMargine.Vertical - cellPadding.Vertical
                    );
                Bounds = displayRect;
                int wg = Fields.Width * (CellSize.Width + CellMargine.Horizontal);
                int hg = Fields.Height * (CellSize.Height + CellMargine.Vertical);
                Bounds.X += (Bounds.Width - wg) / 2;
                Bounds.Y += (Bounds.Height - hg) / 2;
                Bounds.Width = wg;
                Bounds.Height = hg;
            }
        }

        /// <summary>
        /// Base for plug-in behaviours bound to one control through VideoWall. Start subscribes to
        /// that control's events and Stop unsubscribes; both run only from the VideoWall setter.
        /// </summary>
        public abstract class CustomHandler : IDisposable    
        {
            private bool mEnabled = true;
            private VideoWallControl mVideoWall;
            protected abstract void Start();
            protected abstract void Stop();
            public VideoWallControl VideoWall
            {
                [DebuggerStepThrough]
                get { return mVideoWall; }
                // Stop runs while the old control is still stored and Start after the new one is
                // set, so moving a handler between controls unhooks the old one before hooking the
                // new. Assigning the same control again does nothing.
                set 
                { 
                    if (mVideoWall != value)
                    {
                        if (mVideoWall != null) Stop();
                        mVideoWall = value;
                        if (mVideoWall != null) Start();
                    }
                }
            }
            /// <summary>
            /// Of the handlers here, only the drop handler consults this flag, in DragEnter.
            /// </summary>
            public virtual bool Enabled
            {
                [DebuggerStepThrough]
                get { return mEnabled; }
                set { mEnabled = value; }
            }
            /// <summary>
            /// Detaching from the control is the only cleanup; subclasses that hold more must
            /// override.
            /// </summary>
            public virtual void Dispose()
            {
                VideoWall = null;
            }
        }

        public class CustomHandlerCollection : TypedCollection<CustomHandler>
        {
        }

        /// <summary>
        /// Previews dropped image files on the wall while dragging and keeps them only on drop.
        /// DragEnter stays hooked while attached; DragLeave, DragOver and DragDrop are hooked only
        /// for the length of one accepted drag.
        /// </summary>
        public class ExternalImageDropHandler : CustomHandler
        {
            /// <summary>
            /// Snapshot of the texture names taken before the first preview of the current drag;
            /// null means nothing has been changed yet.
            /// </summary>
            private StringCollection FileNameUndo;
            protected override void Start()
            {
                VideoWall.DragEnter += new DragEventHandler(VideoWall_DragEnter);
            }
            protected override void Stop()
            {
                VideoWall.DragEnter -= new DragEventHandler(VideoWall_DragEnter);
                Deinstall();
            }

            /// <summary>
            /// Hooked only after DragEnter accepts a file list, so drags of other data never reach
            /// these handlers.
            /// </summary>
            void Install()
            {
                VideoWall.DragLeave += new EventHandler(VideoWall_DragLeave);
                VideoWall.DragOver += new DragEventHandler(VideoWall_DragOver);
                VideoWall.DragDrop += new DragEventHandler(VideoWall_DragDrop);
            }

            void Deinstall()
            {
                VideoWall.DragLeave -= new EventHandler(VideoWall_DragLeave);
                VideoWall.DragOver -= new DragEventHandler(VideoWall_DragOver);
                VideoWall.DragDrop -= new DragEventHandler(VideoWall_DragDrop);
            }

            /// <summary>
            /// Restores the texture names taken before the preview and clears the snapshot, so a
            /// second call does nothing.
            /// </summary>
            private void Undo()
            {
                if (FileNameUndo != null)
                {
                    VideoWall.FileNameUndo = FileNameUndo;
                    FileNameUndo = null;
                    VideoWall.Invalidate();
                }
            }

            /// <summary>
            /// Each DragOver first reverts the previous preview, so changes never pile up, then
            /// snapshots and writes file i into texture ID indices[i]. Files [a, b] with IDs [3, 0,
            /// 1] set ID 3 to a and ID 0 to b; extra files or IDs are ignored and negative IDs are
            /// skipped. FileNamesChanged is not raised here.
            /// </summary>
            private void Record(StringCollection fileNames, IList<int> indices)
            {
                Undo();
                FileNameUndo = VideoWall.FileNameUndo;
                for (int i = 0; i < fileNames.Count && i < indices.Count; i++)
                {
                    if (indices[i] >= 0)
                    {
                        VideoWall.EnlargeFileNames(indices[i]);
                        VideoWall.TextureFileNames[indices[i]] = fileNames[i];
                    }
                }
                VideoWall.Invalidate();
            }

            /// <summary>
            /// Accepts only a DataObject carrying a file drop list; then tracking is turned on and
            /// the handlers that run the rest of the drag are hooked.
            /// </summary>
            private void VideoWall_DragEnter(object sender, DragEventArgs e)
            {
                if (Enabled)
                {
                    VideoWall.OnStartingVisualEdit(EventArgs.Empty);
                    DataObject dataObject = e.Data as DataObject;
                    if (dataObject != null && dataObject.ContainsFileDropList())
                    {
                        e.Effect = DragDropEffects.Move;
                        VideoWall.TrackingStatus = true;
                        Install();
                    }
                }
            }

            /// <summary>
            /// Leaving the control reverts the preview and ends the drag session.
            /// </summary>
            private void VideoWall_DragLeave(object sender, EventArgs e)
            {
                Undo();
                VideoWall.TrackingStatus = false;
                VideoWall.Cells.ClearTrackingStatus();
                Deinstall();
            }

            /// <summary>
            /// Builds the target order from SortedEditTextureIDs and moves the hovered cell's ID to
            /// the front, so the first dropped file lands there and the rest go to selected IDs
            /// first. The cells sharing the first ID are then marked as tracking.
            /// </summary>
            private void VideoWall_DragOver(object sender, DragEventArgs e)
            {
                Point mp = VideoWall.PointToClient(new Point(e.X, e.Y));
                DataObject dao = e.Data as DataObject;
                if (dao != null)
                {
                    StringCollection fileNames = dao.GetFileDropList();
                    IList<int> ids = VideoWall.SortedEditTextureIDs;
                    VideoWallCell cell = VideoWall.CellAtLocation(mp);
                    if (cell != null)
                    {
                        if (ids.IndexOf(cell.TextureID) >= 0) 
                        {
                            ids.Remove(cell.TextureID);
                        }
                        ids.Insert(0, cell.TextureID);
                    }
                    else if (fileNames.Count == 1) // Only take held cell
                    {
                        // Off the grid with one file, no target is used, so Record only reverts
                        // the last preview and writes nothing.
                        ids.Clear();
                    }
                    Record(fileNames, ids);
                    VideoWall.Cells.ClearTrackingStatus();
                    if (ids.Count > 0)
                    {
                        VideoWallCellCollection.SetTrackingStatus(VideoWall.Cells.CellsWithTextureID(ids[0]), true);
                    }
                }
            }

            /// <summary>
            /// A non-null snapshot means a preview was written, so dropping keeps it, raises
            /// FileNamesChanged and calls Feedback.Successful. Either way the tracking marks are
            /// cleared and the drag handlers unhooked.
            /// </summary>
            private void VideoWall_DragDrop(object sender, DragEventArgs e)
            {
                if (FileNameUndo != null)
                {
                    FileNameUndo = null;
                    VideoWall.OnFileNamesChanged(EventArgs.Empty);
                    Feedback.Successful();
                }
                VideoWall.TrackingStatus = false;
                VideoWall.Cells.ClearTrackingStatus();
                Deinstall();
            }
        }

        /// <summary>
        /// Mouse selection: hovering highlights the cell under the pointer, clicking selects, and
        /// dragging with the button held extends the selection. Selecting is true only between
        /// MouseDown and MouseUp and picks which branch MouseMove runs.
        /// </summary>
        public class CellSelectHandler : CustomHandler
        {
            private bool Selecting;

            protected override void Start()
            {
                VideoWall.MouseDown += new MouseEventHandler(VideoWall_MouseDown);
                VideoWall.MouseUp += new MouseEventHandler(VideoWall_MouseUp);
                VideoWall.MouseMove += new MouseEventHandler(VideoWall_MouseMove);
                VideoWall.MouseEnter += new EventHandler(VideoWall_MouseEnter);
                VideoWall.MouseLeave += new EventHandler(VideoWall_MouseLeave);
            }

            protected override void Stop()
            {
                VideoWall.MouseMove -= new MouseEventHandler(VideoWall_MouseMove);
                VideoWall.MouseDown -= new MouseEventHandler(VideoWall_MouseDown);
                VideoWall.MouseUp -= new MouseEventHandler(VideoWall_MouseUp);
                VideoWall.MouseEnter -= new EventHandler(VideoWall_MouseEnter);
                VideoWall.MouseLeave -= new EventHandler(VideoWall_MouseLeave);
            }

            /// <summary>
            /// Entering the control switches to hover tracking and cancels any drag-select left
            /// over from outside.
            /// </summary>
            void VideoWall_MouseEnter(object sender, EventArgs e)
            {
                Selecting = false;
                VideoWall.TrackingStatus = true;
            }

            void VideoWall_MouseLeave(object sender, EventArgs e)
            {
                Selecting = false;
                VideoWall.TrackingStatus = false;
                VideoWall.Cells.ClearTrackingStatus();
                VideoWall.Invalidate();
            }

            /// <summary>
            /// TrackingStatus and Selecting are used as exclusive modes: MouseDown turns tracking
            /// off before setting Selecting, and MouseUp turns it back on. In tracking mode the
            /// highlight only moves when the hovered cell differs from the current first tracking
            /// cell, which avoids work on moves inside one cell.
            /// </summary>
            void VideoWall_MouseMove(object sender, MouseEventArgs e)
            {
                VideoWallCell cell = VideoWall.CellAtLocation(e.Location);
                if (VideoWall.TrackingStatus)
                {
                    VideoWallCell formerTrackingCell = VideoWall.Cells.FirstTrackingCell;
                    if (formerTrackingCell != cell)
                    {
                        VideoWall.InvalidateCell(formerTrackingCell);
                        VideoWall.InvalidateCell(cell);
                        VideoWall.Cells.ClearTrackingStatus();
                        VideoWall.Invalidate();
                        if (cell != null)
                        {
                            cell.Tracking = true;
                        }
                    }
                }
                else if (Selecting)
                {
                    // While dragging, each cell the pointer crosses is added to the selection, or
                    // removed when Ctrl is held; pointers outside the cells change nothing.
                    if (cell != null)
                    {
                        if ((ModifierKeys & Keys.Control) != Keys.None)
                        {
                            cell.Selected = false; // Deselect on Ctrl
                        }
                        else
                        {
                            cell.Selected = true;
                        }
                        VideoWall.Invalidate();
                        VideoWall.OnSelectedChanged(EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// Ends drag selection and returns to hover tracking.
            /// </summary>
            void VideoWall_MouseUp(object sender, MouseEventArgs e)
            {
                VideoWall.TrackingStatus = true;
                Selecting = false;
            }

            /// <summary>
            /// Ctrl toggles the clicked cell, Shift adds it, and a plain click on an unselected
            /// cell replaces the selection with every cell sharing its texture ID. A plain click on
            /// an already selected cell keeps the selection, and a click off the cells clears it.
            /// </summary>
            void VideoWall_MouseDown(object sender, MouseEventArgs e)
            {
                VideoWallCell cell = VideoWall.CellAtLocation(e.Location);
                VideoWall.TrackingStatus = false;
                if (cell != null)
                {
                    if ((ModifierKeys & Keys.Control) != Keys.None)
                    {
                        cell.Selected = !cell.Selected;
                    }
                    else if ((ModifierKeys & Keys.Shift) != Keys.None)
                    {
                        cell.Selected = true;
                    }
                    else if (!cell.Selected)
                    {
                        // Cells sharing a TextureID show the same image, so selecting one of them
                        // selects the whole group.
                        VideoWall.Cells.ClearSelectedStatus();
                        VideoWall.SelectCellsWithTextureID(cell.TextureID);
                    }
                }
                else
                {
                    VideoWall.Cells.ClearSelectedStatus();
                }
                Selecting = true;
                VideoWall.Invalidate();
                VideoWall.OnSelectedChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Double-clicking a cell asks for one image file and applies it once the host accepts it
        /// through ImageLoadable; a cancelled dialog changes nothing, and a rejected file calls
        /// Feedback.Failure.
        /// </summary>
        public class CellImageImportHandler : CustomHandler
        {
            protected override void Start()
            {
                VideoWall.MouseDoubleClick += new MouseEventHandler(VideoWall_MouseDoubleClick);
            }

            protected override void Stop()
            {
                VideoWall.MouseDoubleClick -= new MouseEventHandler(VideoWall_MouseDoubleClick);
            }

            void VideoWall_MouseDoubleClick(object sender, MouseEventArgs e)
            {
                VideoWallCell cell = VideoWall.CellAtLocation(e.Location);
                if (cell != null)
                {
                    string fileName = VideoWall.FileNameFromDialog();
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        if(VideoWall.ImageLoadable(fileName))
                        {
                            // With several cells selected, the file goes to the clicked cell's
                            // current texture ID and so reaches every cell sharing it; with at
                            // most one selected, SetCellTexture first gives the cell an ID of its
                            // own.
                            if (VideoWall.SelectedCells.Length > 1)
                            {
                                VideoWall.SetTextureFileName(cell.TextureID, fileName);
                            }
                            else
                            {
                                VideoWall.SetCellTexture(cell, fileName);
                            }
                            // All selected cells are made visible after the change.
                            VideoWall.SetCellVisible(VideoWall.SelectedCells, true);
                            Feedback.Successful();
                        }
                        else
                        {
                            Feedback.Failure();
                        }
                    }
                }
            }
        }
    }
}
