/*
 * Lets the user pick a video format from three linked views: a tree of custom and predefined
 * formats, a graphic format area, and a property grid that edits the selected format object in
 * place. A change in any view goes through its event handler, which updates the other two views
 * and then raises SelectedVideoFormatChanged. DisableNotifyCount is a reentrancy counter: while it
 * is nonzero, the handlers and the event do nothing, so updates the control makes itself do not
 * loop back. Formats are matched to tree nodes by a sum of squared differences, searched
 * recursively over the whole tree. The tree is built only by RefreshFormats, which the Load
 * handler calls, so changing Formats or the Show flags afterwards needs another RefreshFormats
 * call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using melveLia.UI.Video;
using System.ComponentModel;
using System.Drawing;
using Toolkit = ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    public partial class VideoFormatPageControl : UserControl
    {
        /// <summary>
        /// Largest Rating error still treated as an exact match. Because Rating sums squares, an
        /// error of 5 allows, for example, width off by 2 and height off by 1 (4 + 1 = 5) but not a
        /// frame rate off by 3 (9).
        /// </summary>
        const decimal Precision = 5;

        /// <summary>
        /// Top-level ancestor of the selected tree node. It decides which candidate list
        /// UpdateFormatArea puts into the format area.
        /// </summary>
        TreeNode mActiveRootTreeNode;
        /// <summary>
        /// When set from the tree or the format area this holds a clone, so property grid edits do
        /// not alter the format stored in a node Tag. When set through SelectedVideoFormat it holds
        /// the caller's object itself.
        /// </summary>
        VideoFormat mSelectedFormat;
        /// <summary>
        /// Incremented and decremented in pairs around internal updates. Handlers and
        /// OnSelectedVideoFormatChanged act only while it is zero.
        /// </summary>
        int DisableNotifyCount;
        /// <summary>
        /// When null or empty, custom formats go directly at the top level of the tree; otherwise
        /// they go under a group node with this text.
        /// </summary>
        string mFormatNodeText;
        /// <summary>
        /// Backing delegate for SelectedVideoFormatChanged; it is cleared when the control is
        /// disposed.
        /// </summary>
        EventHandler mSelectedVideoFormatChanged;

        VideoFormatCollection mFormats = new VideoFormatCollection();
        /// <summary>
        /// Text of the mobile group node. UpdateFormatArea compares root texts with the literal
        /// "Mobile", so with any other text that branch gets the default candidate list.
        /// </summary>
        string mMobileNodeText = "Mobile";
        bool mShowDvFormats = true;
        bool mShowHdFormats = true;
        bool mShowMobileFormats = true;

        public VideoFormatPageControl()
        {
            InitializeComponent();
            // Dropping subscribers on dispose means the control no longer holds references to
            // their handlers.
            Disposed += new EventHandler(VideoFormatPageControl_Disposed);
        }
    
        void VideoFormatPageControl_Disposed(object sender, EventArgs e)
        {
            mSelectedVideoFormatChanged = null;
        }

        [Category("Format"), Browsable(false)]
        public VideoFormat SelectedVideoFormat
        {
            get { return mSelectedFormat; }
            set 
            {
                // A value that is not != the current format changes nothing, so no view is
                // refreshed.
                if (value != mSelectedFormat)
                {
                    // The counter stays raised while the views are pushed, so the AfterSelect and
                    // SelectedFormatChanged callbacks they trigger are ignored. A programmatic set
                    // therefore raises no SelectedVideoFormatChanged.
                    DisableNotifyCount++;
                    mSelectedFormat = value;
                    videoFormatArea.SelectedFormat = mSelectedFormat;
                    // Selects the nearest node rather than an exact one, so a format that is close
                    // but not equal still highlights its closest tree entry.
                    UpdateTreeSelection();
                    UpdatePropertyGrid();
                    UpdateActiveRootNode();
                    DisableNotifyCount--;
                } 
            }
        }


        [Category("Format"), Browsable(false)]
        public string SelectedFormatText
        {
            get { return mSelectedFormat != null ? mSelectedFormat.Text : null; }
            // Null, empty or unknown text clears the selection. A match is cloned so grid edits
            // leave the tree's own format untouched.
            set { VideoFormat fmt = MatchVideoFormat(value); SelectedVideoFormat = fmt != null ? fmt.Clone() : null; }
        }

        [Category("Format Custom"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VideoFormatCollection Formats
        {
            get { return mFormats; }
        }

        [Category("Format Custom"), DefaultValue(null), Localizable(true)]
        public string FormatNodeText
        {
            get { return mFormatNodeText; }
            set { mFormatNodeText = value; }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool DetailsEnabled
        {
            get { return propertyGrid.Enabled; }
            set 
            {
                propertyGrid.Enabled = value;
            }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool FormatsEnabled
        {
            get { return formatTreeView.Enabled; }
            set { formatTreeView.Enabled = value; }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool FormatsVisible
        {
            get { return !mainSplitContainer.Panel1Collapsed; }
            set { mainSplitContainer.Panel1Collapsed = !value; }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool DetailsVisible
        {
            get { return !mainSplitContainer.Panel2Collapsed; }
            set { mainSplitContainer.Panel2Collapsed = !value; }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool ShowDvFormats
        {
            // Like the other Show flags, this value is read only when RefreshFormats rebuilds the
            // tree.
            get { return mShowDvFormats; }
            set 
            {
                mShowDvFormats = value;
            }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool ShowHdFormats
        {
            get { return mShowHdFormats; }
            set 
            {
                mShowHdFormats = value;
            }
        }

        [Category("Format View"), DefaultValue(true)]
        public bool ShowMobileFormats
        {
            get { return mShowMobileFormats; }
            set 
            {
                mShowMobileFormats = value;
            }
        }

        [Category("Format Text"), DefaultValue("Format"), Localizable(true)]
        public string FormatLabelText
        {
            get { return formatLabel.Text; }
            set { formatLabel.Text = value; }
        }

        [Category("Format Text"), DefaultValue("Details"), Localizable(true)]
        public string DetailsLabelText
        {
            get { return detailsLabel.Text; }
            set { detailsLabel.Text = value; }
        }


        [Category("Format Text"), DefaultValue("Mobile"), Localizable(true)]
        public string MobileNodeText
        {
            get { return mMobileNodeText; }
            set { mMobileNodeText = value; }
        }
        

        [Category("Format")]
        public event EventHandler SelectedVideoFormatChanged
        {
            add { mSelectedVideoFormatChanged += value; }
            remove { mSelectedVideoFormatChanged -= value; }
        }
        
        TreeNode ActiveRootTreeNode
        {
            get { return mActiveRootTreeNode; }
            set 
            {
                // The format area is rebuilt only when the root actually changes; RefreshFormats
                // calls UpdateFormatArea itself for that reason.
                if (mActiveRootTreeNode != value)
                {
                    mActiveRootTreeNode = value;
                    UpdateFormatArea();
                    
                }
            }
        }

        
        /// <summary>
        /// VideoFormat für das eingestellte Format zurück liefern.
        /// 
        /// Der Rückgabewert ist null, wenn das eingestellte Format nicht in dette Typ VideFormatControl enthalten ist.
        /// </summary>
        /// <param name="format">format</param>
        public VideoFormat MatchVideoFormat(VideoFormat format)
        {
            // Returns the VideoFormat stored in the node Tag itself, not a copy. It is null when
            // the nearest node's error exceeds Precision.
            TreeNode node = NearVideoFormatTreeNode(format, true);
            if (node != null)
                return node.Tag as VideoFormat;
            return null;
        }

        /// <summary>
        /// VideoFormat des Formates zurück liefern, das am ähnlichsten ist.
        /// </summary>
        public VideoFormat NearVideoFormat(VideoFormat format)
        {
            // Returns null only when no tagged node exists or format is null. In those cases every
            // rating is decimal.MaxValue, and AddRating never replaces the initial MaxValue.
            TreeNode node = NearVideoFormatTreeNode(format, false);
            if (node != null)
                return node.Tag as VideoFormat;
            return null;
        }

        public VideoFormat MatchVideoFormat(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Takes the first node, depth first, whose text matches ignoring case. If that is a
            // group node such as "DV", its Tag is null and the result is null.
            TreeNode node = FindTreeNodeText(formatTreeView.Nodes, text);
            if(node != null)
                return node.Tag as VideoFormat;

            return null;
        }

        public void RefreshFormats()
        {
            try
            {
                // The order matters. The tree is rebuilt first, then the current format is mapped
                // onto the new nodes, then the grid and the format area follow that selection.
                DisableNotifyCount++;
                MakeTreeViewItems();
                UpdateTreeSelection();
                UpdatePropertyGrid();
                UpdateFormatArea();
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        #region [Helper functions]
        /// <summary>
        /// Nodes with a Tag are rated as formats; nodes without one are groups and are searched
        /// recursively. The result is the lowest-error node, and on a tie the earlier node in tree
        /// order wins because AddRating needs a strictly lower error.
        /// </summary>
        NodeRate VideoFormatNodeRate(TreeNodeCollection nodes, VideoFormat fmt)
        {
            NodeRate match = new NodeRate(null);
            foreach (TreeNode node in nodes)
            {
                if(node.Tag != null)
                    match.AddRating(new NodeRate(node, NodeRate.Rating(node.Tag as VideoFormat, fmt)));
                else
                    match.AddRating(VideoFormatNodeRate(node.Nodes, fmt));
            }
            return match;
        }
        
        TreeNode NearVideoFormatTreeNode(VideoFormat fmt, bool exactly)
        {
            NodeRate match = VideoFormatNodeRate(formatTreeView.Nodes, fmt);
            // With exactly set, a best match whose error is above Precision counts as no match.
            if (exactly && match.Error > Precision)
                match.Node = null;
            return match.Node;
        }

        TreeNode FindTreeNodeText(TreeNodeCollection nodes, string txt)
        {
            foreach (TreeNode node in nodes)
            {
                // Nodes with empty text are skipped, so an empty search text cannot match them.
                if (!string.IsNullOrEmpty(node.Text) && string.Equals(node.Text, txt, StringComparison.CurrentCultureIgnoreCase))
                    return node;
                TreeNode other = FindTreeNodeText(node.Nodes, txt);
                if (other != null)
                    return other;
            }
            return null;
        }

        /// <summary>
        /// The node shows the format's Text and keeps the format object in Tag; every lookup and
        /// rating reads the format back from Tag.
        /// </summary>
        TreeNode MakeFormatNode(VideoFormat format)
        {
            TreeNode node = new TreeNode(format.Text);
            node.Tag = format;
            return node;
        }

        void AddFormatNodes(TreeNodeCollection root, IEnumerable<VideoFormat> formats)
        {
            foreach (VideoFormat fmt in formats)
                root.Add(MakeFormatNode(fmt));
        }

        void AddFormatGroup(TreeNodeCollection root, string groupText, IEnumerable<VideoFormat> formats)
        {
            TreeNode group = new TreeNode(groupText);
            AddFormatNodes(group.Nodes, formats);
            root.Add(group);
        }

        /// <summary>
        /// Builds DV &gt; PAL and DV &gt; NTSC, so DV formats sit two levels below the top-level DV
        /// node.
        /// </summary>
        void AddDvFormatNodes(TreeNodeCollection root)
        {
            TreeNode group = new TreeNode("DV");
            AddFormatGroup(group.Nodes, "PAL", VideoFormat.DvPalFormats);
            AddFormatGroup(group.Nodes, "NTSC", VideoFormat.DvNtscFormats);
            root.Add(group);
        }

        /// <summary>
        /// HD and HDV become two separate top-level nodes, which is why UpdateFormatArea has a case
        /// for each.
        /// </summary>
        void AddHdFormatNodes(TreeNodeCollection root)
        {
            TreeNode group = new TreeNode("HD");
            AddFormatGroup(group.Nodes, "HD 1080", VideoFormat.Hd1080Formats);
            root.Add(group);
            group = new TreeNode("HDV");
            AddFormatGroup(group.Nodes, "HDV 1080", VideoFormat.Hdv1080Formats);
            AddFormatGroup(group.Nodes, "HDV 720", VideoFormat.Hdv720Formats);
            root.Add(group);
        }

        void AddMobileFormatNodes(TreeNodeCollection root)
        {
            AddFormatGroup(root, mMobileNodeText, VideoFormat.MobileFormats);
        }

        void AddCustomFormatNodes()
        {    
            // An empty Formats collection adds nothing, not even an empty group node.
            if (Formats.Count != 0)
            {
                if (string.IsNullOrEmpty(mFormatNodeText))
                    AddFormatNodes(formatTreeView.Nodes, Formats);
                else
                    AddFormatGroup(formatTreeView.Nodes, mFormatNodeText, Formats);
            }
        }

        void AddDefinedFormatNode()
        {
            // Predefined groups follow the custom formats in the order HD/HDV, DV, Mobile, each
            // only when its Show flag is set.
            if (ShowHdFormats)
                AddHdFormatNodes(formatTreeView.Nodes);
            if (ShowDvFormats)
                AddDvFormatNodes(formatTreeView.Nodes);
            if (ShowMobileFormats)
                AddMobileFormatNodes(formatTreeView.Nodes);
        }

        void MakeTreeViewItems()
        {
            // Old nodes are discarded, so any node reference held from before the rebuild,
            // including ActiveRootTreeNode, no longer belongs to the tree.
            formatTreeView.Nodes.Clear();
            AddCustomFormatNodes();
            AddDefinedFormatNode();
        }

        void UpdateTreeSelection()
        {
            try
            {
                // Setting SelectedNode fires AfterSelect synchronously; the raised counter turns
                // that handler into a no-op.
                DisableNotifyCount++;
                if (mSelectedFormat != null)
                    formatTreeView.SelectedNode = NearVideoFormatTreeNode(mSelectedFormat, false);
                else
                    formatTreeView.SelectedNode = null;

                // When no node could be selected, the grid is refreshed directly from
                // mSelectedFormat.
                if (formatTreeView.SelectedNode == null)
                    UpdatePropertyGrid();
                UpdateActiveRootNode();
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        void UpdatePropertyGrid()
        {
            // EditFormat wraps mSelectedFormat itself, so each grid edit changes the selected
            // format object directly.
            if (mSelectedFormat != null)
                propertyGrid.SelectedObject = new EditFormat(mSelectedFormat);
            else
                propertyGrid.SelectedObject = null;
        }

        void UpdateColorScheme()
        {
            // Takes colours from the current global Krypton palette. This runs only from the Load
            // handler, so a palette change after loading is not applied here.
            propertyGrid.ViewBackColor = Toolkit.KryptonManager.CurrentGlobalPalette.GetBackColor1(
                  Toolkit.PaletteBackStyle.ControlClient,
                  Toolkit.PaletteState.Normal);

            propertyGrid.ViewForeColor = Toolkit.KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(
                Toolkit.PaletteContentStyle.LabelNormalControl,
                Toolkit.PaletteState.Normal);

            // The tree copies the grid colours so both panes look the same.
            formatTreeView.BackColor = propertyGrid.ViewBackColor;
            formatTreeView.ForeColor = propertyGrid.ViewForeColor;
        }

        void UpdateActiveRootNode()
        {
            TreeNode node = formatTreeView.SelectedNode;
            // Walks up to the top-level node. If nothing is selected, the active root becomes
            // null.
            while (node != null && node.Parent != null)
                node = node.Parent;
            ActiveRootTreeNode = node;
        }

        void UpdateFormatArea()
        {
            // A null root, or a root text not in the switch such as a custom group, falls to the
            // default list of six formats.
            string format = null;
            videoFormatArea.Formats.Clear();
            if (ActiveRootTreeNode != null)
                format = ActiveRootTreeNode.Text;
            videoFormatArea.Text = format;
            switch (format)
            {
                case "HD":
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvNtscWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvPalWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv720p25);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHd1080i25);
                    break;
                case "HDV":
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvNtscWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvPalWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv720p25);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv1080i25);
                    break;
                case "DV":
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvNtsc);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvPal);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvNtscWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvPalWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv1080i25);
                    break;
                case "Mobile":
                    videoFormatArea.Formats.Add(VideoFormat.FormatMobileCif);
                    videoFormatArea.Formats.Add(VideoFormat.FormatMobileVga);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv720p25);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv1080i25);
                    break;
                default:
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvNtsc);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvPal);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvNtscWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatDvPalWide);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv720p25);
                    videoFormatArea.Formats.Add(VideoFormat.FormatHdv1080i25);
                    break;
            }
            // Redraws the area so the new candidate list shows at once.
            videoFormatArea.Invalidate();
        }
        #endregion

        #region [Event handling]
        void VideoFormatPageControl_Load(object sender, EventArgs e)
        {
            // Colours are set before the tree is built; RefreshFormats then fills the views from
            // any SelectedVideoFormat set before loading.
            UpdateColorScheme();
            RefreshFormats();
        }

        void formatTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                DisableNotifyCount++;
                // Selecting a group node gives a null format, which clears the grid and the area
                // selection.
                mSelectedFormat = formatTreeView.SelectedNode.Tag as VideoFormat;
                if (mSelectedFormat != null)
                    mSelectedFormat = mSelectedFormat.Clone();
                UpdateActiveRootNode();
                videoFormatArea.SelectedFormat = mSelectedFormat;
                UpdatePropertyGrid();
                // The counter is lowered before the event is raised, because
                // OnSelectedVideoFormatChanged is silent while it is nonzero.
                DisableNotifyCount--;
                OnSelectedVideoFormatChanged(EventArgs.Empty);
            }
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                DisableNotifyCount++;
                // The grid has already changed mSelectedFormat in place. If the edited values are
                // no longer within Precision of any node, the tree keeps its previous selection;
                // for example, changing a frame rate from 25 to 30 adds 25 to the error.
                TreeNode node  = NearVideoFormatTreeNode(mSelectedFormat, true);
                if(node != null)
                    formatTreeView.SelectedNode = node;
                videoFormatArea.SelectedFormat = mSelectedFormat;
                videoFormatArea.Invalidate();
                DisableNotifyCount--;
                OnSelectedVideoFormatChanged(EventArgs.Empty);
            }
        }

        void videoFormatArea_SelectedFormatChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                DisableNotifyCount++;
                mSelectedFormat = videoFormatArea.SelectedFormat;
                // Cloned, as in the tree handler, so later grid edits do not change the object
                // held by the format area.
                if (mSelectedFormat != null)
                    mSelectedFormat = mSelectedFormat.Clone();
                TreeNode node = NearVideoFormatTreeNode(mSelectedFormat, true);
                if(node != null)
                    formatTreeView.SelectedNode = node;
                UpdatePropertyGrid();
                DisableNotifyCount--;
                OnSelectedVideoFormatChanged(EventArgs.Empty);
            }
        }

        void videoFormatArea_DoubleClick(object sender, EventArgs e)
        {
            // Passes the area's double-click on as this control's own DoubleClick event.
            OnDoubleClick(e);
        }
        #endregion

        #region [Raising Events]
        protected virtual void OnSelectedVideoFormatChanged(EventArgs e)
        {
            // Suppressed while the counter is nonzero, so only user-driven changes reach
            // subscribers.
            if (DisableNotifyCount == 0 && mSelectedVideoFormatChanged != null)
                mSelectedVideoFormatChanged(this, e);
        }
        #endregion

        #region [class EditFormat]
        /// <summary>
        /// Adapter shown in the property grid. It exposes only three properties, and every set
        /// passes through a VideoFormat Validate function before it is stored on the wrapped
        /// format.
        /// </summary>
        internal class EditFormat
        {
            VideoFormat mVideoFormat;
            public EditFormat(VideoFormat f)
            {
                mVideoFormat = f;
            }

            [DisplayName("Resolution")]
            public Size Resolution
            {
                get { return mVideoFormat.Resolution; }
                set { mVideoFormat.Resolution = VideoFormat.ValidateResolution(value); }
            }

            [DisplayName("Frame Rate")]
            public decimal FramesPerSecond
            {
                get { return mVideoFormat.FramesPerSecond; }
                set { mVideoFormat.FramesPerSecond = VideoFormat.ValidateFramesPerSecond(value); }
            }

            [DisplayName("Pixel Aspect")]
            public decimal PixelAspectRatio
            {
                get { return mVideoFormat.PixelRatioAspect; }
                set { mVideoFormat.PixelRatioAspect = VideoFormat.ValidatePixelRatioAspect(value); }
            }
            
        }
        #endregion

        #region [struct NodeRate]helper struct
        /// <summary>
        /// Holds the best node found so far and its error. The one-argument constructor starts with
        /// decimal.MaxValue, so any real rating replaces it.
        /// </summary>
        struct NodeRate
        {
            public TreeNode Node;
            public decimal Error;

            public NodeRate(TreeNode node)
            {
                Node  = node;
                Error = decimal.MaxValue;
            }

            public NodeRate(TreeNode node, decimal err)
            {
                Node  = node;
                Error = err;
            }

            public void AddRating(NodeRate r)
            {
                // Only a strictly lower error replaces the current best; equal ratings keep the
                // node found first.
                if (r.Error < Error)
                {
                    Error = r.Error;
                    Node = r.Node;
                }
            }

            static decimal Quad(decimal a)
            { return a * a; }

            /// <summary>
            /// Unweighted sum of squared differences. A pixel aspect difference of 0.5 adds only
            /// 0.25, while heights of 576 and 480 add 96² = 9216, so size differences dominate the
            /// choice. Null on either side gives MaxValue, which is never chosen.
            /// </summary>
            public static decimal Rating(VideoFormat a, VideoFormat b)
            {
                if (a == null || b == null)
                    return decimal.MaxValue;
                decimal rating = 0;
                rating += Quad(a.PixelRatioAspect - b.PixelRatioAspect);
                rating += Quad(a.FramesPerSecond - b.FramesPerSecond);
                rating += Quad(a.Width - b.Width);
                rating += Quad(a.Height - b.Height);
                rating += Quad(a.FieldOrder - b.FieldOrder);
                return rating;
            }
        }
        #endregion
    }
}
