/*
 * A named, categorised layout of video wall cells, together with optional mask file names and
 * pixel sizes. Static factories fill a new grid row by row, with Y in the outer loop and X in the
 * inner loop. They differ in how they hand out texture IDs: a single running or shared ID,
 * separate border and inlay counters, a count of border sides, or checkerboard colours.
 * MakePuzzleGrid also assigns each cell a MaskID from its position within a repeating raster.
 * Equals compares cells by list index, so the same cells in a different order make two grids
 * unequal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Specialized;

namespace melveLia.UI.Video {
    public class VideoWallGrid {

        #region Fields

        /// <summary>
        /// Created once, and Cells has no setter, so this collection instance lasts as long as the
        /// grid.
        /// </summary>
        VideoWallCellCollection mCells = new VideoWallCellCollection();
        SizeF mKerning = new SizeF(0.0f, 0.0f);
        StringCollection mMaskFileNames;
        Size[] mPixelSizes;
        string mText;
        object mTag;
        string mCategory;

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VideoWallCellCollection Cells {
            [DebuggerStepThrough]
            get { return mCells; }
        }

        public string Text {
            [DebuggerStepThrough]
            get { return mText; }
            set { mText = value; }
        }

        public string Category {
            [DebuggerStepThrough]
            get { return mCategory; }
            set { mCategory = value; }
        }
        public object Tag {
            [DebuggerStepThrough]
            get { return mTag; }
            set { mTag = value; }
        }

        /// <summary>
        /// Derived from the distinct columns and rows currently in Cells, not from a stored size.
        /// </summary>
        public Size Fields {
            [DebuggerStepThrough]
            get { return Cells.GridSize; }
        }

        public SizeF Kerning {
            [DebuggerStepThrough]
            get { return mKerning; }
            set { mKerning = value; }
        }

        public StringCollection MaskFileNames {
            [DebuggerStepThrough]
            get { return mMaskFileNames; }
            set { mMaskFileNames = value; }
        }

        public Size[] PixelSizes {
            [DebuggerStepThrough]
            get { return mPixelSizes; }
            set { mPixelSizes = value; }
        }

        #endregion

        /// <summary>
        /// Cells and mask names are copied into new collections. The PixelSizes array and Tag are
        /// shared with the source, so writing an element of one grid's PixelSizes is visible in the
        /// clone.
        /// </summary>
        public VideoWallGrid Clone() {
            VideoWallGrid result = new VideoWallGrid();
            result.mTag = mTag;
            result.mText = mText;
            result.mCategory = mCategory;
            result.mKerning = mKerning;
            result.mPixelSizes = mPixelSizes;
            foreach (VideoWallCell cell in Cells) {
                result.Cells.Add(cell.Clone());
            }
            if (MaskFileNames != null) {
                result.MaskFileNames = new StringCollection();
                foreach (String mask in MaskFileNames) {
                    result.MaskFileNames.Add(mask);
                }
            }
            return result;
        }

        /// <summary>
        /// Compares only the cells, pairwise by index. Text, Category, Kerning, mask names and
        /// pixel sizes are ignored.
        /// </summary>
        public static bool Equals(VideoWallGrid a, VideoWallGrid b) {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            if (a.Cells.Count != b.Cells.Count) return false;
            for (int i = 0; i < a.Cells.Count; i++) {
                if (!VideoWallCell.Equals(a.Cells[i], b.Cells[i])) return false;
            }
            return true;
        }

        #region Factory Methodes

        /// <summary>
        /// With Size(3,2) and inclementID set, row 0 gets IDs 0,1,2 and row 1 gets 3,4,5. Without
        /// it, every cell has ID 0. MaskID stays at the constructor's -1.
        /// </summary>
        public static VideoWallGrid MakeGrid(Size fields, string category, string text, VideoWallTextureAligment ta, bool inclementID) {
            VideoWallGrid result = new VideoWallGrid();
            int id = 0;
            result.Category = category;
            result.Text = text;
            for (int i = 0; i < fields.Height; i++) {
                for (int j = 0; j < fields.Width; j++) {
                    result.Cells.Add(new VideoWallCell(new Point(j, i), id, ta));
                    if (inclementID) id++;
                }
            }
            return result;
        }

        /// <summary>
        /// Text becomes the string form of fields, and cells get Cell alignment and running IDs.
        /// </summary>
        public static VideoWallGrid MakeGrid(Size fields, string category) {
            return MakeGrid(fields, category, fields.ToString(), VideoWallTextureAligment.Cell, true);
        }

        public static VideoWallGrid MakeGrid(Size fields) {
            return MakeGrid(fields, null);
        }

        /// <summary>
        /// The inlay is the field rectangle minus the padding, and Rectangle.Contains excludes the
        /// right and bottom edges. So for 4x4 fields with a 1-cell border, the inlay covers cells 1
        /// to 2 on both axes. Border and inlay IDs start at 0 and 1 unless border IDs increment, in
        /// which case they swap. With both counters incrementing, row 0 gets border IDs 1,2,3,4,
        /// and row 1 gets border 5, inlay 0 and 1, then border 6.
        /// </summary>
        public static VideoWallGrid MakeInlay(Size fields, Padding borderSize, string category, string text, VideoWallTextureAligment taBorder, bool inclementBorderID, VideoWallTextureAligment taInlay, bool inclementInlayID) {
            VideoWallGrid result = new VideoWallGrid();
            Rectangle inlayRegion = new Rectangle(borderSize.Left, borderSize.Top, fields.Width - borderSize.Horizontal, fields.Height - borderSize.Vertical);
            int borderID = 0;
            int inlayID = 1;
            result.Category = category;
            result.Text = text;
            if (inclementBorderID) {
                inlayID = 0;
                borderID = 1;
            }
            for (int i = 0; i < fields.Height; i++) {
                for (int j = 0; j < fields.Width; j++) {
                    if (inlayRegion.Contains(j, i)) {
                        result.Cells.Add(new VideoWallCell(new Point(j, i), inlayID, taInlay));
                        if (inclementInlayID) inlayID++;
                    } else {
                        result.Cells.Add(new VideoWallCell(new Point(j, i), borderID, taBorder));
                        if (inclementBorderID) borderID++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Inlay cells get ID 0. Border cells get the number of inlay sides they lie beyond, so
        /// edge cells get 1 and corner cells get 2. For example, with 4x4 fields and a 1-cell
        /// border, (0,0) is left of and above the inlay and gets 2, while (1,0) gets 1.
        /// </summary>
        public static VideoWallGrid MakeBorder(Size fields, Padding borderSize, string category, string text, VideoWallTextureAligment taBorder, VideoWallTextureAligment taInlay) {
            VideoWallGrid result = new VideoWallGrid();
            Rectangle inlayRegion = new Rectangle(borderSize.Left, borderSize.Top, fields.Width - borderSize.Horizontal, fields.Height - borderSize.Vertical);
            result.Category = category;
            result.Text = text;
            for (int i = 0; i < fields.Height; i++) {
                for (int j = 0; j < fields.Width; j++) {
                    if (inlayRegion.Contains(j, i)) {
                        result.Cells.Add(new VideoWallCell(new Point(j, i), 0, taInlay));
                    } else {
                        int bord = 0;
                        if (j < inlayRegion.Left) bord++;
                        if (j >= inlayRegion.Right) bord++;
                        if (i < inlayRegion.Top) bord++;
                        if (i >= inlayRegion.Bottom) bord++;
                        result.Cells.Add(new VideoWallCell(new Point(j, i), bord, taBorder));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Cells where row plus column is even, including (0,0), take the white counter starting at
        /// 1. The others take the black counter starting at 0. For a 2x2 board with both counters
        /// incrementing: (0,0) gets 1, (1,0) gets 0, (0,1) gets 1 and (1,1) gets 2.
        /// </summary>
        public static VideoWallGrid MakeCheckerBoard(Size fields, string category, string text, VideoWallTextureAligment taBlack, bool inclementBlackID, VideoWallTextureAligment taWhite, bool inclementWhiteID) {
            VideoWallGrid result = new VideoWallGrid();
            result.Category = category;
            result.Text = text;
            int cB = 0;
            int cW = 1;
            for (int i = 0; i < fields.Height; i++) {
                for (int j = 0; j < fields.Width; j++) {
                    if (((i + j) & 1) == 0) {
                        result.Cells.Add(new VideoWallCell(new Point(j, i), cW, taWhite));
                        if (inclementWhiteID) cW++;
                    } else {
                        result.Cells.Add(new VideoWallCell(new Point(j, i), cB, taBlack));
                        if (inclementBlackID) cB++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The border counter starts at 1 and the inlay counter at 0, whatever the increment flags.
        /// The mask name collection and the pixel size array are stored by reference, not copied.
        /// </summary>
        public static VideoWallGrid MakePuzzleGrid(VideoWallPuzzleType ptype, Size gridRaster, Size fields, Padding borderSize, string category, string text, StringCollection maskFileNames, Size[] pixSizes, VideoWallTextureAligment taBorder, bool inclementBorderID, VideoWallTextureAligment taInlay, bool inclementInlayID) {
            VideoWallGrid result = new VideoWallGrid();
            Rectangle inlayRegion = new Rectangle(borderSize.Left, borderSize.Top, fields.Width - borderSize.Horizontal, fields.Height - borderSize.Vertical);
            int borderID = 1;
            int inlayID = 0;
            result.Category = category;
            result.Text = text;
            result.MaskFileNames = maskFileNames;
            result.PixelSizes = pixSizes;
            for (int i = 0; i < fields.Height; i++) {
                for (int j = 0, w = fields.Width; j < w; j++) {
                    int bits = 0;
                    bool inlayRegionContains = inlayRegion.Contains(j, i);
                    VideoWallCell cell = new VideoWallCell(new Point(j, i), inlayRegionContains ? inlayID : borderID, inlayRegionContains ? taInlay : taBorder);
                    // For HorizontalWabe with more than one row, the last cell of every even row
                    // (0, 2, and so on) is flagged Ignore but is still added.
                    if (ptype == VideoWallPuzzleType.HorizontalWabe && (i % 2) == 0 && fields.Height > 1 && j == w - 1) {
                        cell.Ignore = true;
                    }
                    int imagePos;
                    // Bits 1 and 2 mark the left and right edge of a tile, and 16 and 32 mark the
                    // top and bottom. A raster width of 1 to 3 repeats tiles every
                    // gridRaster.Width columns; with width 3, column 4 is a middle cell and column
                    // 5 is a right edge. Other widths use the edges of the whole grid. The else-if
                    // means a one-wide tile is marked left only.
                    if (gridRaster.Width > 0 && gridRaster.Width < 4) {
                        imagePos = j % gridRaster.Width;
                        if (imagePos == 0) bits |= 1; else if (imagePos == gridRaster.Width - 1) bits |= 2;
                    } else {
                        if (j == 0) bits |= 1; else if (j == w - 1) bits |= 2;
                    }
                    if (gridRaster.Height > 0 && gridRaster.Height < 4) {
                        imagePos = i % gridRaster.Height;
                        if (imagePos == 0) bits |= 16; else if (imagePos == gridRaster.Height - 1) bits |= 32;
                    } else {
                        if (i == 0) bits |= 16; else if (i == fields.Height - 1) bits |= 32;
                    }
                    // Only one bit of each pair can be set, so the switch covers every case.
                    // Corners map to 1 to 4 (top-left, top-right, bottom-left, bottom-right) and
                    // edges to 5 to 8 (top, bottom, left, right). Interior cells keep 0 rather
                    // than the constructor's -1.
                    cell.MaskID = 0;
                    switch (bits) {
                        case 17: cell.MaskID = 1; break;
                        case 18: cell.MaskID = 2; break;
                        case 33: cell.MaskID = 3; break;
                        case 34: cell.MaskID = 4; break;
                        case 16: cell.MaskID = 5; break;
                        case 32: cell.MaskID = 6; break;
                        case 1: cell.MaskID = 7; break;
                        case 2: cell.MaskID = 8; break;
                    }
                    result.Cells.Add(cell);
                    // The counter advances after the cell is added, by one per cell of its own
                    // kind.
                    if (inlayRegionContains) {
                        if (inclementInlayID) inlayID++;
                    } else if (inclementBorderID) borderID++;
                }

            }
            return result;
        }

        #endregion
    }
}
