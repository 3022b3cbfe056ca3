/*
 * A single cell of a video wall grid: its position (X is the column, Y the row), texture and mask
 * IDs, texture alignment and flip, and the UI flags Selected, Tracking, Visible and Ignore. Clone
 * and Equals work on the content fields, while the UI flags are set by editing code. DefaultColor
 * turns the texture ID into a translucent fill colour from a fixed palette.
 */
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace melveLia.UI.Video {
    [DebuggerDisplay("Location={Location},TextureID={TextureID},MaskID={MaskID}")]
    public class VideoWallCell {

        /// <summary>
        /// Palette for CellColor: entry 0 is used only for IDs below 1, and entries 1 to 13 cycle
        /// for all higher IDs.
        /// </summary>
        static Color[] CellFillColors = new Color[] {
            Color.Blue,
            Color.Yellow,
            Color.Green,
            Color.Magenta,
            Color.Cyan,
            Color.Red,
            Color.SkyBlue,
            Color.Turquoise,
            Color.Beige,
            Color.Brown,
            Color.Chartreuse,
            Color.Coral,
            Color.Cornsilk,
            Color.DeepPink,
        };

        /// <summary>
        /// IDs below 1, including the -1 set by the default constructor, get the first entry at
        /// alpha 90. Higher IDs get alpha 50 from index 1 + i % 13, so i=1 gives index 2, i=12
        /// gives index 13, i=13 gives index 1 and i=14 gives index 2 again. Colours therefore
        /// repeat every 13 IDs.
        /// </summary>
        private static Color CellColor(int i) {
            if (i < 1) return Color.FromArgb(90, CellFillColors[0]);
            return Color.FromArgb(50, CellFillColors[1 + i % (CellFillColors.Length - 1)]);
        }

        #region Fields

        Point mLocation;
        int mTextureID;
        int mMaskID;
        object mTag;
        VideoWallTextureAligment mTextureAligment;
        VideoWallTextureFlip mTextureFlip;
        bool mSelected;
        bool mTracking;
        /// <summary>
        /// Visible is the only flag that starts true, which matches its DefaultValue(true).
        /// </summary>
        bool mVisible = true;
        bool mIgnore;

        #endregion

        #region Constructors and Disposer

        /// <summary>
        /// Both constructors start MaskID at -1. This one also sets TextureID to -1, while the
        /// other takes TextureID from the caller.
        /// </summary>
        public VideoWallCell() {
            mMaskID = -1;
            mTextureID = -1;
        }
        public VideoWallCell(Point location, int textureID, VideoWallTextureAligment textureAligment) {
            mMaskID = -1;
            mLocation = location;
            mTextureID = textureID;
            mTextureAligment = textureAligment;
        }

        /// <summary>
        /// Copies the content fields and the Tag reference. Selected, Tracking and Visible are not
        /// copied, so the clone always has false, false and true for them.
        /// </summary>
        public VideoWallCell Clone() {
            VideoWallCell result = new VideoWallCell();
            result.mLocation = mLocation;
            result.mTextureID = mTextureID;
            result.mMaskID = mMaskID;
            result.mTag = mTag;
            result.mTextureAligment = mTextureAligment;
            result.mTextureFlip = mTextureFlip;
            result.mIgnore = mIgnore;
            return result;
        }

        #endregion

        #region Properties

        public Point Location {
            [DebuggerStepThrough]
            get { return mLocation; }
            set { mLocation = value; }
        }
        public int Column {
            [DebuggerStepThrough]
            get { return mLocation.X; }
        }
        public int Row {
            [DebuggerStepThrough]
            get { return mLocation.Y; }
        }
        public int TextureID {
            [DebuggerStepThrough]
            get { return mTextureID; }
            set { mTextureID = value; }
        }
        public int MaskID {
            [DebuggerStepThrough]
            get { return mMaskID; }
            set { mMaskID = value; }
        }
        public object Tag {
            [DebuggerStepThrough]
            get { return mTag; }
            set { mTag = value; }
        }
        public VideoWallTextureAligment TextureAligment {
            [DebuggerStepThrough]
            get { return mTextureAligment; }
            set { mTextureAligment = value; }
        }
        public VideoWallTextureFlip TextureFlip {
            [DebuggerStepThrough]
            get { return mTextureFlip; }
            set { mTextureFlip = value; }
        }

        [DefaultValue(false)]
        public bool Selected {
            [DebuggerStepThrough]
            get { return mSelected; }
            set { mSelected = value; }
        }

        [DefaultValue(false)]
        public bool Tracking {
            [DebuggerStepThrough]
            get { return mTracking; }
            set { mTracking = value; }
        }

        [DefaultValue(true)]
        public bool Visible {
            [DebuggerStepThrough]
            get { return mVisible; }
            set { mVisible = value; }
        }

        [DefaultValue(false)]
        public bool Ignore {
            [DebuggerStepThrough]
            get { return mIgnore; }
            set { mIgnore = value; }
        }

        /// <summary>
        /// Computed on each read from TextureID, so assigning a new TextureID changes the colour at
        /// once.
        /// </summary>
        public Color DefaultColor {
            [DebuggerStepThrough]
            get { return VideoWallCell.CellColor(TextureID); }
        }

        #endregion

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise Location, alignment, flip, both
        /// IDs and Visible must match. Tag, Selected, Tracking and Ignore are not compared.
        /// </summary>
        public static bool Equals(VideoWallCell a, VideoWallCell b) {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            if (a.Location != b.Location) return false;
            if (a.TextureAligment != b.TextureAligment) return false;
            if (a.TextureFlip != b.TextureFlip) return false;
            if (a.TextureID != b.TextureID) return false;
            if (a.MaskID != b.MaskID) return false;
            if (a.Visible != b.Visible) return false;
            return true;
        }
    }
}
