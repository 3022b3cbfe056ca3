using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;

    /// <summary>
    /// The objects the data service found (its query clips): a picture of each at its start, its
    /// clip, time range and duration. The menu sets a filter criterion of the service for the
    /// objects selected, or with none selected for the layers selected in the clip shown: include
    /// the object, exclude it, or ignore its layer. Choosing a mode for layers that already have
    /// one replaces their former criteria. With DrawHighlightObject the objects of the layers
    /// selected in the clip shown are marked.
    /// </summary>
    public class DataFilterListView : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Both are 16:9. Frames are decoded at the large size, and the small list gets the same
        /// bitmap.
        /// </summary>
        private static readonly Size LargePictureSize = new Size(128, 72);
        private static readonly Size SmallPictureSize = new Size(32, 18);

        private readonly ListView listView;
        private readonly ImageList largeImageList;
        private readonly ImageList smallImageList;
        private readonly ContextMenuStrip criteriaMenu;
        /// <summary>
        /// The media opened for pictures, by file name.
        /// </summary>
        private readonly Dictionary<string, SuperMedia> mMediaCache = new Dictionary<string, SuperMedia>();
        /// <summary>
        /// True except between BeginInit and EndInit. During that time the setters and events skip
        /// rebuilding, and EndInit rebuilds once.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// -1 marks the list stale. DataService's setter puts it back, so a new service is listed
        /// even when its count matches the old one's.
        /// </summary>
        private int LastQueryModifyCount = -1;
        private bool mDrawHighlightObject;
        /// <summary>
        /// Where the last press fell in the item under the mouse, from 0 to 1 of its width; 0 off
        /// any item.
        /// </summary>
        private double mMenuFactor;
        private DataServiceComponentClr mDataService;
        private VidInpaintMediaServiceComponent mVidMediaService;

        public DataFilterListView()
        {
            largeImageList = new ImageList { ImageSize = LargePictureSize, ColorDepth = ColorDepth.Depth24Bit };
            smallImageList = new ImageList { ImageSize = SmallPictureSize, ColorDepth = ColorDepth.Depth24Bit };
            criteriaMenu = new ContextMenuStrip();
            // Tag carries the mode, read back in CriteriaMenuItem_Click.
            foreach (DataServiceComponentClr.CriteriaMode mode in new[] { DataServiceComponentClr.CriteriaMode.Include, DataServiceComponentClr.CriteriaMode.Exclude, DataServiceComponentClr.CriteriaMode.IgnoreLayer })
            {
                ToolStripMenuItem item = new ToolStripMenuItem(DataServiceComponentClr.FilterMenuText(mode)) { Tag = mode };
                item.Click += CriteriaMenuItem_Click;
                criteriaMenu.Items.Add(item);
            }
            criteriaMenu.Opening += CriteriaMenu_Opening;

            // HideSelection off keeps the selection shown while the menu has the focus, since the
            // menu acts on it.
            listView = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
                LargeImageList = largeImageList,
                SmallImageList = smallImageList,
                ContextMenuStrip = criteriaMenu
            };
            listView.Columns.Add(Localize.Standard_Name_BE7F93AB276A459B884F5EA84A03EE24, 120);
            listView.Columns.Add(Localize.Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55, 150);
            listView.Columns.Add(Localize.Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918, 70);
            listView.MouseDown += ListView_MouseDown;
            Controls.Add(listView);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the services to null unhooks their events, so they don't call into the
                // disposed control.
                DataService = null;
                VidMediaService = null;
                // The media are owned here and closed with the control.
                ClearMediaCache();
                largeImageList.Dispose();
                smallImageList.Dispose();
                criteriaMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ISupportInitialize

        public void BeginInit()
        {
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
            // One rebuild for all the changes made during initialization.
            UpdateItems();
        }

        #endregion

        #region Linking

        [Category("Linking")]
        [DefaultValue(typeof(DataServiceComponentClr), "")]
        public DataServiceComponentClr DataService
        {
            get { return mDataService; }
            set
            {
                // Reference comparison: assigning the same service does nothing, and no rebuild
                // runs.
                if (ReferenceEquals(mDataService, value))
                    return;
                if (mDataService != null)
                    mDataService.PropertyChanged -= DataService_PropertyChanged;
                mDataService = value;
                if (mDataService != null)
                    mDataService.PropertyChanged += DataService_PropertyChanged;
                // Forces the next rebuild. While not initialized, EndInit does it.
                LastQueryModifyCount = -1;
                if (Initialized)
                    UpdateItems();
            }
        }

        /// <summary>
        /// The bin whose caret clip holds the layers the criteria are set for.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(MediaBinComponent), "")]
        public MediaBinComponent SourceMediaBin { get; set; }

        /// <summary>
        /// The inpainting service: the layers selected in the clip shown, and its time.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(VidInpaintMediaServiceComponent), "")]
        public VidInpaintMediaServiceComponent VidMediaService
        {
            get { return mVidMediaService; }
            set
            {
                if (mVidMediaService == value)
                    return;
                if (mVidMediaService != null)
                    mVidMediaService.LayerModified -= VidMediaService_LayerModified;
                mVidMediaService = value;
                // Changing this service doesn't re-mark the items at once. The marks follow at the
                // next LayerModified or rebuild.
                if (mVidMediaService != null)
                    mVidMediaService.LayerModified += VidMediaService_LayerModified;
            }
        }

        private void DataService_PropertyChanged(object sender, EventArgs e)
        {
            // Raised for any property. UpdateItems itself skips the rebuild when the query clips
            // didn't change.
            if (Initialized)
                UpdateItems();
        }

        private void VidMediaService_LayerModified(object sender, EventArgs e)
        {
            if (Initialized && mDrawHighlightObject)
                UpdateHighlight();
        }

        #endregion

        [Browsable(false)]
        public ListView InnerListView
        {
            get { return listView; }
        }

        /// <summary>
        /// How the objects are shown: pictures (large or small) or a list with details.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public View ViewType
        {
            get { return listView.View; }
            set
            {
                if (listView.View != value)
                {
                    listView.View = value;
                    OnStyleChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Marks the objects of the layers selected in the clip shown.
        /// </summary>
        [DefaultValue(false)]
        public bool DrawHighlightObject
        {
            get { return mDrawHighlightObject; }
            set
            {
                if (mDrawHighlightObject != value)
                {
                    mDrawHighlightObject = value;
                    // Runs also when turned off, to give the items back the list's colours.
                    UpdateHighlight();
                    OnStyleChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Closes the media opened for the pictures.
        /// </summary>
        public void ClearMediaCache()
        {
            // Every media is disposed and dropped, so the next pictures open their files again.
            foreach (SuperMedia media in mMediaCache.Values)
                media.Dispose();
            mMediaCache.Clear();
        }

        #region Items

        /// <summary>
        /// Lists the service's query clips again when they changed.
        /// </summary>
        private void UpdateItems()
        {
            IMediaClipCollection queries = DataService == null ? null : DataService.QueryMediaBin;
            // QueryMediaBin must implement IModifyTrigger, or the cast throws. No service or no
            // bin counts as 0, which differs from -1, so the list is emptied.
            int modifyCount = queries == null ? 0 : ((melveLia.pSystemClr.ContainerClr.IModifyTrigger)queries).ModifyCount;
            if (modifyCount == LastQueryModifyCount)
                return;
            LastQueryModifyCount = modifyCount;

            // EndUpdate is in finally, so drawing resumes even if an item fails.
            listView.BeginUpdate();
            try
            {
                listView.Items.Clear();
                // Pictures go with the items, since their keys are the clips' GIDs. The media
                // cache stays, so files are not reopened.
                largeImageList.Images.Clear();
                smallImageList.Images.Clear();
                if (queries != null)
                {
                    foreach (MediaClip query in queries)
                        listView.Items.Add(MakeItem(query));
                }
            }
            finally
            {
                listView.EndUpdate();
            }
            // New items have the default colours, so the marks are set again.
            UpdateHighlight();
        }

        private ListViewItem MakeItem(MediaClip query)
        {
            string key = query.GID.ToString();
            TimeBounds range = TimeBounds.FromFromAbsValue(query.CutInTimeCode, query.CutOutTimeCode);
            // With no picture, the item keeps its ImageKey but shows no image.
            using (Bitmap picture = MakePicture(query))
            {
                if (picture != null)
                {
                    largeImageList.Images.Add(key, picture);
                    smallImageList.Images.Add(key, picture);
                }
            }
            // Tag holds the GID that SelectedQueryIDs and UpdateHighlight read back as a Guid.
            ListViewItem item = new ListViewItem(Path.GetFileName(query.FileName)) { Tag = query.GID, ImageKey = key };
            item.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(range, MediaSingletonComponent.Singleton.TimeCodeFormat));
            // Two decimals in the current culture: 2.5 shows as 2.50 s.
            item.SubItems.Add(string.Format("{0:0.00} s", range.Duration.Time));
            return item;
        }

        /// <summary>
        /// The clip's frame at the object's start; null when it doesn't decode.
        /// </summary>
        private Bitmap MakePicture(MediaClip query)
        {
            try
            {
                string fileName = query.GetFullFileName();
                SuperMedia media;
                // One media per full file name serves all its clips. A failed open isn't kept and
                // is tried again next time.
                if (!mMediaCache.TryGetValue(fileName, out media))
                {
                    media = SuperMedia.FromPath(fileName, query.CryptType, query.CryptKey);
                    if (media == null)
                        return null;
                    mMediaCache[fileName] = media;
                }
                ISuperVidFrame frame = media.GetVideoFrame(LargePictureSize, query.CutInTimeCode, Guid.Empty);
                if (frame == null)
                    return null;
                try
                {
                    return frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None);
                }
                finally
                {
                    // Closed once the bitmap is made, also when making it throws.
                    frame.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves only this item without a picture, so the rest
                // of the list is still built.
                Medulla.VerboseException(ex);
                return null;
            }
        }

        /// <summary>
        /// Marks (or unmarks) the objects of the layers selected in the clip shown.
        /// </summary>
        private void UpdateHighlight()
        {
            // Empty when marking is off or a service is missing, so every item gets the list's
            // colours back.
            HashSet<Guid> marked = new HashSet<Guid>();
            if (mDrawHighlightObject && DataService != null && VidMediaService != null)
                marked = DataService.QueryIDsFromLayer(VidMediaService.FindSelectedLayers());
            foreach (ListViewItem item in listView.Items)
            {
                bool mark = marked.Contains((Guid)item.Tag);
                item.BackColor = mark ? SystemColors.Info : listView.BackColor;
                item.ForeColor = mark ? SystemColors.InfoText : listView.ForeColor;
            }
        }

        #endregion

        #region Criteria

        private void ListView_MouseDown(object sender, MouseEventArgs e)
        {
            // where in the object the menu opens tells the time of a criterion for one object
            ListViewItem item = listView.GetItemAt(e.X, e.Y);
            // Example: an item from x 0, 200 wide, pressed at x 50 gives 0.25. Set on every press,
            // so a right click sets it before the menu opens.
            mMenuFactor = item == null || item.Bounds.Width <= 0 ? 0 : (double)(e.X - item.Bounds.Left) / item.Bounds.Width;
        }

        private Guid[] SelectedQueryIDs
        {
            get { return listView.SelectedItems.Cast<ListViewItem>().Select(i => (Guid)i.Tag).ToArray(); }
        }

        private void CriteriaMenu_Opening(object sender, CancelEventArgs e)
        {
            // Cancelled when there is nothing to act on: no data service, or neither objects nor
            // layers selected. Without a caret clip the menu still opens, and SetCriteria then
            // does nothing.
            e.Cancel = DataService == null || (SelectedQueryIDs.Length == 0 && (VidMediaService == null || VidMediaService.SelectedLayerCount == 0));
        }

        private void CriteriaMenuItem_Click(object sender, EventArgs e)
        {
            SetCriteria((DataServiceComponentClr.CriteriaMode)((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// Sets the criterion for the objects selected, or with none for the layers selected in
        /// the clip shown; their former criteria go.
        /// </summary>
        private void SetCriteria(DataServiceComponentClr.CriteriaMode mode)
        {
            Guid[] queryIDs = SelectedQueryIDs;
            MediaClip clip = SourceMediaBin == null ? null : SourceMediaBin.CaretClip;
            // Pairs of media ID and layer ID. The set keeps one pair when several objects share a
            // layer.
            HashSet<KeyValuePair<Guid, Guid>> layers = new HashSet<KeyValuePair<Guid, Guid>>();
            if (queryIDs.Length > 0)
            {
                foreach (Guid queryID in queryIDs)
                {
                    DataServiceComponentClr.QueryInfo info = DataService.QueryInfoFrom(queryID);
                    // IDs the service doesn't know are skipped.
                    if (info != null)
                        layers.Add(new KeyValuePair<Guid, Guid>(info.MediaID, info.LayerID));
                }
            }
            else if (clip != null && VidMediaService != null)
            {
                foreach (Guid layerID in VidMediaService.FindSelectedLayers())
                    layers.Add(new KeyValuePair<Guid, Guid>(clip.GID, layerID));
            }
            // Nothing to set: only unknown objects, or no clip shown.
            if (layers.Count == 0)
                return;

            Medulla.VerboseEvent("DataFilterListView: " + DataServiceComponentClr.FilterMenuText(mode));
            // The setup is closed in finally, even if a call throws.
            DataService.BeginSetupFilterCriteria();
            try
            {
                foreach (Guid groupID in DataService.GetFilterGroupIDs())
                {
                    // A group is removed whole if any criterion in it is for one of these layers,
                    // including its criteria for other layers.
                    if (DataService.FilterCriteria.Any(fc => fc.GroupID == groupID && layers.Contains(new KeyValuePair<Guid, Guid>(fc.SourceMediaID, fc.LayerID))))
                        DataService.RemoveFilterCriteriaGroup(groupID);
                }
                if (queryIDs.Length > 0)
                {
                    // The time comes from the first selected object at the place of the press, and
                    // every selected object gets that one time.
                    TimeCode tc = DataService.LayerTimeCodeFromFactor(queryIDs[0], mMenuFactor);
                    DataService.AddFilterCriteria(queryIDs, tc, mode);
                }
                else
                {
                    // clip is not null here: with no objects selected, layers is filled only when
                    // there is a clip. The time is the clip's current media time.
                    DataService.AddFilterCriteria(clip.GID, layers.Select(l => l.Value).ToArray(), VidMediaService.MediaProperty.MediaTimeCode, mode);
                }
            }
            finally
            {
                DataService.EndSetupFilterCriteria();
            }
        }

        #endregion
    }
}
