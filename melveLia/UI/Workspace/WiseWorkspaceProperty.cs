using System;
using System.ComponentModel;
using ComponentFactory.Krypton.Workspace;

namespace melveLia.UI.Workspace
{
    /// <summary>
    /// Holds per-page layout settings for a workspace page; the expandable converter lets a
    /// property grid show its members as a nested, editable object.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Name={UniqueName},StarSize={StarSize}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WiseWorkspaceProperty
    {
        #region 
        /// <summary>
        /// Null means no size is set; both fixed flags then report false and both fixed sizes read
        /// as 0.
        /// </summary>
        private StarSize mStarSize;
        public bool CanClose
        {
            get { return mCanClose; }
            set { mCanClose = value; }
        }
        /// <summary>
        /// Pages are closable unless this is cleared.
        /// </summary>
        private bool mCanClose=true;
        public string UniqueName
        {
            get { return mUniqueName; }
            set { mUniqueName = value; }
        }
        private string mUniqueName;

        public string StarSize
        {
            get
            {
                return mStarSize==null ? null : mStarSize.Value;              
            }

            set
            {
                // A null string clears the size; otherwise an existing StarSize is updated in
                // place rather than replaced.
                if (value == null)
                    mStarSize = null;
                else if (mStarSize == null)
                    mStarSize = new ComponentFactory.Krypton.Workspace.StarSize(value);
                else
                    mStarSize.Value = value;
            }
        } 
        /// <summary>
        /// True only when a size exists and its width is a fixed value rather than a star share.
        /// </summary>
        public bool WidthFixed { get { return mStarSize != null && (!mStarSize.StarWidth.UsingStar); } }
        public bool HeightFixed { get { return mStarSize != null && (!mStarSize.StarHeight.UsingStar); } }
        public int FixedWidthSize
        {
            get
            {
                return (mStarSize == null) ? 0 : mStarSize.StarWidth.FixedSize;
            }

            set
            {
                // Rebuilds the whole StarSize from the new width and the current height, so both
                // dimensions are re-encoded together.
                SetSize(value, FixedHeightSize);
            }
        }
        public int FixedHeightSize
        {
            get
            {
                return (mStarSize != null) ? mStarSize.StarHeight.FixedSize : 0;
            }

            set
            {
                SetSize(FixedWidthSize, value);
            }
        }

        internal static ComponentFactory.Krypton.Workspace.StarSize MakeAutoFixedStarSize(int width,  int height)
        {
            // Each non-positive dimension becomes a "50*" star share; for example width 120 and
            // height 0 give "120,50*".
            return new ComponentFactory.Krypton.Workspace.StarSize(string.Format("{0},{1}", width <= 0 ? "50*" : width.ToString(), height <= 0 ? "50*" : height.ToString()));
        }

        public void SetSize(int width, int height)
        {
            // When both dimensions are non-positive, the size is dropped entirely instead of
            // becoming "50*,50*".
            if (width <= 0 && height <= 0)
                mStarSize = null;
            else
                mStarSize = MakeAutoFixedStarSize(width, height);
        }
        #endregion

        #region Internals and dispose
        internal WiseWorkspace Workspace;
        internal ComponentFactory.Krypton.Navigator.KryptonPage Page;
        /// <summary>
        /// Clears the references to the workspace and page so this object no longer holds them.
        /// </summary>
        internal void Dispose()
        {
            Workspace = null;
            Page = null;
        }
        #endregion

        #region Activation
        /// <summary>
        /// Expects Workspace and Page to have been set when the page was added.
        /// </summary>
        public void Activate()
        {
            // Make sure the page contains us
            if (Workspace == null)
                throw new Exception("Page must be added to the Workspace");

            // Set the parent cell/page active
            ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell cell = Workspace.CellForPage(Page);
            // The cell is made active before the page is selected within it.
            Workspace.ActiveCell = cell;
            cell.SelectedPage = Page;
        }
        #endregion
    }
}
