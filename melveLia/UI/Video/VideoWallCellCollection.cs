/*
 * A typed list of video wall cells with query helpers that scan the whole list on every call. They
 * cover lookup by position, slices by row, column, texture ID or selection, coordinate extents,
 * and counts and ascending arrays of the distinct rows, columns and texture IDs. Nothing is
 * indexed or cached, so results always reflect the current cell locations but each read costs a
 * full pass. AddGrid resamples another collection to a new column and row count by
 * nearest-neighbour picking, first along each row and then along each column, and appends clones
 * to this list.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Video {
    public class VideoWallCellCollection : TypedCollection<VideoWallCell> {

        #region Properties

        /// <summary>
        /// Linear scan that returns the first cell at the location, or null if there is none. If
        /// several cells share a location, the one earlier in list order wins.
        /// </summary>
        public VideoWallCell Cell(Point location) {
            foreach (VideoWallCell cell in this) {
                if (cell.Location == location) return cell;
            }
            return null;
        }

        public VideoWallCell Cell(int column, int row) {
            return Cell(new Point(column, row));
        }

        /// <summary>
        /// Returns the matching cells in list order, not sorted by column, or an empty array.
        /// HorizontalAdjustment takes this order as the left-to-right source order of the row.
        /// </summary>
        public VideoWallCell[] Row(int y) {
            ArrayList list = new ArrayList();
            foreach (VideoWallCell cell in this) {
                if (cell.Row == y) list.Add(cell);
            }
            return (VideoWallCell[])list.ToArray(typeof(VideoWallCell));
        }

        public VideoWallCell[] Column(int x) {
            ArrayList list = new ArrayList();
            foreach (VideoWallCell cell in this) {
                if (cell.Column == x) list.Add(cell);
            }
            return (VideoWallCell[])list.ToArray(typeof(VideoWallCell));
        }

        public VideoWallCell[] CellsWithTextureID(int id) {
            ArrayList list = new ArrayList();
            foreach (VideoWallCell cell in this) {
                if (cell.TextureID == id) {
                    list.Add(cell);
                }
            }
            return (VideoWallCell[])list.ToArray(typeof(VideoWallCell));
        }

        /// <summary>
        /// Builds a new array on each read, so selecting or clearing cells later does not change an
        /// array already returned.
        /// </summary>
        public VideoWallCell[] SelectedCells {
            [DebuggerStepThrough]
            get {
                ArrayList list = new ArrayList();
                foreach (VideoWallCell cell in this) {
                    if (cell.Selected) {
                        list.Add(cell);
                    }
                }
                return (VideoWallCell[]) list.ToArray(typeof(VideoWallCell));
            }
        }

        /// <summary>
        /// Width and Height are the smallest X and smallest Y, taken independently, so they may
        /// come from different cells. For example, cells at (2,5) and (4,1) give Size(2,1). An
        /// empty list returns 0,0 rather than Int32.MaxValue.
        /// </summary>
        public Size Minimum {
            [DebuggerStepThrough]
            get { 
                if (Count == 0) return new Size(0, 0);
                Size result = new Size(Int32.MaxValue, Int32.MaxValue);
                foreach (VideoWallCell cell in this) {
                    if (cell.Location.X < result.Width) result.Width = cell.Location.X;
                    if (cell.Location.Y < result.Height) result.Height = cell.Location.Y;
                }
                return result;
            }
        }

        /// <summary>
        /// These are the largest coordinates, not counts: the same cells at (2,5) and (4,1) give
        /// Size(4,5), and a 3x2 grid starting at 0 gives Size(2,1).
        /// </summary>
        public Size Maximum {
            [DebuggerStepThrough]
            get {
                if (Count == 0) return new Size(0, 0);
                Size result = new Size(Int32.MinValue, Int32.MinValue);
                foreach (VideoWallCell cell in this) {
                    if (cell.Location.X > result.Width) result.Width = cell.Location.X;
                    if (cell.Location.Y > result.Height) result.Height = cell.Location.Y;
                }
                return result;
            }
        }

        /// <summary>
        /// Counts distinct row numbers rather than the highest row plus one, so cells only in rows
        /// 0 and 5 give 2.
        /// </summary>
        public int Rows {
            [DebuggerStepThrough]
            get { return RowSortedList.Count; }
        }
        public int Columns {
            [DebuggerStepThrough]
            get { return ColumnSortedList.Count; }
        }
        /// <summary>
        /// Width is the number of distinct columns and Height the number of distinct rows. Gaps in
        /// the numbering are not counted.
        /// </summary>
        public Size GridSize {
            [DebuggerStepThrough]
            get { return new Size(Columns, Rows); }
        }

        public int TextureIDs {
            [DebuggerStepThrough]
            get { return TextureIDSortedList.Count; }
        }

        /// <summary>
        /// Ascending, because SortedList orders its keys and each stored value equals its key. The
        /// loop fills the array from the end, but index i still receives the i-th smallest row.
        /// </summary>
        public int[] RowIndices {
            [DebuggerStepThrough]
            get {
                SortedList list = RowSortedList;
                int[] result = new int[list.Count];
                for (int i = result.Length; --i >= 0; ) {
                    result[i] = (int)list.GetByIndex(i);
                }
                return result;
            }
        }

        public int[] ColumnIndices {
            [DebuggerStepThrough]
            get {
                SortedList list = ColumnSortedList;
                int[] result = new int[list.Count];
                for (int i = result.Length; --i >= 0; ) {
                    result[i] = (int)list.GetByIndex(i);
                }
                return result;
            }
        }

        public int[] SortedTextureIDs {
            [DebuggerStepThrough]
            get {
                SortedList list = TextureIDSortedList;
                int[] result = new int[list.Count];
                for (int i = result.Length; --i >= 0; ) {
                    result[i] = (int) list.GetByIndex(i);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the last, largest value of the ascending list, or 0 for an empty list. A list
        /// whose only texture ID is -1 returns -1.
        /// </summary>
        public int HighestTextureID {
            [DebuggerStepThrough]
            get {
                SortedList list = TextureIDSortedList;
                return list.Count > 0 ? (int) list.GetByIndex(list.Count - 1) : 0;
            }
        }

        /// <summary>
        /// Returns the first tracking cell in list order, or null.
        /// </summary>
        public VideoWallCell FirstTrackingCell {
            [DebuggerStepThrough]
            get {
                foreach (VideoWallCell cell in this) {
                    if (cell.Tracking) return cell;
                }
                return null;
            }
        }

        #endregion

        #region Methodes

        public void AddRange(IEnumerable<VideoWallCell> list) {
            foreach (VideoWallCell item in list) Add(item);
        }

        /// <summary>
        /// For example, a source of 3 columns by 2 rows with grid Size(5,4) first becomes 2 rows of
        /// 5 cells at columns 0 to 4, then 5 columns of 4 cells at rows 0 to 3, and 20 clones are
        /// appended. The source collection is not modified. Cells already in this collection stay,
        /// even at the same locations.
        /// </summary>
        public void AddGrid(VideoWallCellCollection srcCells, Size grid) {
            VideoWallCellCollection newSrcCells = HorizontalAdjustment(srcCells, grid.Width);
            newSrcCells = VerticalAdjustment(newSrcCells, grid.Height);
            AddRange(newSrcCells);
        }

        /// <summary>
        /// A new SortedList is built on each read. The ContainsKey check is needed because
        /// SortedList.Add throws on a duplicate key.
        /// </summary>
        private SortedList RowSortedList {
            get {
                SortedList list = new SortedList();
                foreach (VideoWallCell cell in this) {
                    if (!list.ContainsKey(cell.Row)) list.Add(cell.Row, cell.Row);
                }
                return list;
            }
        }
        private SortedList ColumnSortedList {
            get {
                SortedList list = new SortedList();
                foreach (VideoWallCell cell in this) {
                    if (!list.ContainsKey(cell.Column)) list.Add(cell.Column, cell.Column);
                }
                return list;
            }
        }
        private SortedList TextureIDSortedList {
            get {
                SortedList list = new SortedList();
                foreach (VideoWallCell cell in this) {
                    if (!list.ContainsKey(cell.TextureID)) list.Add(cell.TextureID, cell.TextureID);
                }
                return list;
            }
        }

        public void ClearTrackingStatus() {
            foreach (VideoWallCell cell in this) {
                cell.Tracking = false;
            }
        }

        public void ClearSelectedStatus() {
            foreach (VideoWallCell cell in this) {
                cell.Selected = false;
            }
        }

        /// <summary>
        /// Static, so it works on any sequence, such as SelectedCells or a Row result, whether or
        /// not those cells belong to this collection.
        /// </summary>
        public static void SetTrackingStatus(IEnumerable<VideoWallCell> cells, bool status) {
            foreach (VideoWallCell cell in cells) {
                cell.Tracking = status;
            }
        }

        public static void SetSelectedStatus(IEnumerable<VideoWallCell> cells, bool status) {
            foreach (VideoWallCell cell in cells) {
                cell.Selected = status;
            }
        }

        /// <summary>
        /// Stretches or shrinks every row to the given width by nearest-neighbour picking from that
        /// row's cells.
        /// </summary>
        private static VideoWallCellCollection HorizontalAdjustment(VideoWallCellCollection cells, int wide) {
            VideoWallCellCollection result = new VideoWallCellCollection();
            // Rows are processed in ascending row order, so the result is added row by row from
            // the top. VerticalAdjustment relies on this.
            int[] rows = cells.RowIndices;
            for (int irow = 0; irow < rows.Length; irow++) {
                // rowCells is never empty, because every row index came from a cell of the same
                // collection, so rowCells.Length - 1 is at least 0.
                VideoWallCell[] rowCells = cells.Row(rows[irow]);
                // A width of 0 produces no cells for the row. A negative width makes this
                // allocation throw.
                int[] nix = new int[wide];
                for (int ix = 0; ix < wide; ix++) {
                    // Spreads wide targets over rowCells.Length sources with rounding. E.g. 3 cells and
                    // wide 5 give sources 0,1,1,2,2. The row's own cell count is the source width.
                    nix[ix] = Math.Min((ix * rowCells.Length + (wide / 2)) / wide, rowCells.Length - 1);
                }
                for (int ix = 0; ix < wide; ix++) {
                    // The clone drops Selected and Tracking, and the column is renumbered to ix
                    // while the original row number is kept.
                    VideoWallCell cell = rowCells[nix[ix]].Clone();
                    cell.Location = new Point(ix, rows[irow]);
                    result.Add(cell);
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors HorizontalAdjustment for columns, and wide is the target height. Shrinking works
        /// the same way: a column of 4 cells with wide 2 picks sources (0+1)/2=0 and (4+1)/2=2.
        /// </summary>
        private static VideoWallCellCollection VerticalAdjustment(VideoWallCellCollection cells, int wide) {
            VideoWallCellCollection result = new VideoWallCellCollection();
            int[] cols = cells.ColumnIndices;
            for (int icol = 0; icol < cols.Length; icol++) {
                // Column cells come in list order. After HorizontalAdjustment that order is top to
                // bottom; for any other input it is whatever order the cells were added in.
                VideoWallCell[] rowCells = cells.Column(cols[icol]);
                int[] nix = new int[wide];
                for (int ix = 0; ix < wide; ix++) {
                    // Uses the column's own cell count as the source height.
                    nix[ix] = Math.Min((ix * rowCells.Length + (wide / 2)) / wide, rowCells.Length - 1);
                }
                for (int ix = 0; ix < wide; ix++) {
                    VideoWallCell cell = rowCells[nix[ix]].Clone();
                    // Keeps the column number and renumbers rows from 0 to wide-1.
                    cell.Location = new Point(cols[icol], ix);
                    result.Add(cell);
                }
            }

            return result;
        }

        #endregion
    }
}
