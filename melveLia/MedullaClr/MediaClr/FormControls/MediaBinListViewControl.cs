using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public enum MediaBinListViewStyle
    {
        Source,
        Export,
        ThumbnailList
    }

    public enum MediaBinListViewSelecting
    {
        Single,
        MediaClips,
        ExportClips
    }

    /// <summary>
    /// Lists the clips of a media bin: one row a clip with its name, duration, resolution and path,
    /// and the columns of the linked column services. Selecting rows selects the clips in the bin
    /// and makes the focused one the bin's caret clip; files dropped on the list are added to the
    /// bin.
    /// </summary>
    public partial class MediaBinListViewControl : UserControl, ISupportInitialize
    {
        public enum BinClipLinking
        {
            BinSet,
            SourceClips
        }

        public class ItemEventArgs : EventArgs
        {
            public readonly MediaClip[] Clips;

            public ItemEventArgs(MediaClip[] clips)
            {
                Clips = clips;
            }
        }

        static readonly Guid ID_Name = new Guid("{5E0C6C9B-3F0B-4F1D-9D60-3B1E2C5B0A01}");
        static readonly Guid ID_Duration = new Guid("{5E0C6C9B-3F0B-4F1D-9D60-3B1E2C5B0A02}");
        static readonly Guid ID_Resolution = new Guid("{5E0C6C9B-3F0B-4F1D-9D60-3B1E2C5B0A03}");
        static readonly Guid ID_Path = new Guid("{5E0C6C9B-3F0B-4F1D-9D60-3B1E2C5B0A04}");

        [Description("The selection of clips changed")]
        public event EventHandler SelectionChanged;

        readonly ListView listView;
        readonly ListViewColumnServiceCollection mColumnService = new ListViewColumnServiceCollection();
        readonly ListViewColumnDsc[] OwnColumns;
        MediaBinComponent mMediaBinService;
        /// <summary>
        /// True outside designer initialization. BeginInit clears it so that linking a bin during
        /// setup does not build rows before EndInit.
        /// </summary>
        bool Initialized = true;
        /// <summary>
        /// Greater than zero while this control rebuilds rows or pushes its selection to the bin.
        /// Echo events from the bin or the list view are then ignored. It is a counter because
        /// UpdateItems calls UpdateSelection, which raises it again.
        /// </summary>
        int DisableNotifyCount;

        public MediaBinListViewControl()
        {
            OwnColumns = new[] {
                new ListViewColumnDsc(Localize.Txt_Status_Name_7422BD323035441BA283237680AD7490, ID_Name, 160),
                new ListViewColumnDsc(Localize.Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888, ID_Duration, 90),
                new ListViewColumnDsc(Localize.Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65, ID_Resolution, 110),
                new ListViewColumnDsc(Localize.Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3, ID_Path, 200),
            };
            listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.SelectedIndexChanged += ListView_SelectedIndexChanged;
            listView.DoubleClick += (s, e) => OnDoubleClick(e);
            listView.DragEnter += ListView_DragEnter;
            listView.DragDrop += ListView_DragDrop;
            Controls.Add(listView);
            // Own columns exist from the start, so rows added before EndInit still find column
            // tags.
            UpdateColumns();
        }

        void ISupportInitialize.BeginInit()
        {
            Initialized = false;
        }

        void ISupportInitialize.EndInit()
        {
            Initialized = true;
            // Columns come first because UpdateItems reads each column's Tag to fill the sub
            // items.
            UpdateColumns();
            UpdateItems();
        }

        #region Linking

        [Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
        public MediaBinComponent MediaBinService
        {
            get { return mMediaBinService; }
            set
            {
                // Setting the same bin again does nothing, so its handlers are never subscribed
                // twice.
                if (mMediaBinService != value)
                {
                    // Detach from the old bin first so its events no longer rebuild this list.
                    if (mMediaBinService != null)
                    {
                        mMediaBinService.BinClipsChanged -= MediaBinService_BinClipsChanged;
                        mMediaBinService.CaretClipChanged -= MediaBinService_SelectionChanged;
                        mMediaBinService.SelectedClipsChanged -= MediaBinService_SelectionChanged;
                        mMediaBinService.ClipPropertyChanged -= MediaBinService_ClipPropertyChanged;
                    }
                    mMediaBinService = value;
                    if (mMediaBinService != null)
                    {
                        mMediaBinService.BinClipsChanged += MediaBinService_BinClipsChanged;
                        // A caret change and a selection change both only resync the row
                        // selection.
                        mMediaBinService.CaretClipChanged += MediaBinService_SelectionChanged;
                        mMediaBinService.SelectedClipsChanged += MediaBinService_SelectionChanged;
                        mMediaBinService.ClipPropertyChanged += MediaBinService_ClipPropertyChanged;
                    }
                    if (Initialized)
                        UpdateItems();
                }
            }
        }

        [Category("Linking"), DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
        public MediaExportBinServiceComponent ExportBinService { get; set; }

        [Category("Linking"), DefaultValue(typeof(MediaPropertyComponent), "null")]
        public MediaPropertyComponent MediaProperty { get; set; }

        [Category("Linking"), DefaultValue(typeof(MediaPlaybackComponent), "null")]
        public MediaPlaybackComponent MediaPlayback { get; set; }

        [Category("Linking"), DefaultValue(typeof(MedullaCommandComponentClr), "null")]
        public MedullaCommandComponentClr MediaModifiedCommand { get; set; }

        [Category("Linking"), DefaultValue(typeof(MediaBinListViewControl), "null")]
        public MediaBinListViewControl FriendListView { get; set; }

        /// <summary>
        /// Serves the columns after the list's own ones.
        /// </summary>
        [Browsable(false)]
        public ListViewColumnServiceCollection ListViewColumnService { get { return mColumnService; } }

        #endregion

        #region Style

        [Category("Style"), DefaultValue(typeof(MediaBinListViewStyle), "Source")]
        public MediaBinListViewStyle Style { get; set; }

        [Category("Style"), DefaultValue(typeof(MediaBinListViewSelecting), "Single")]
        public MediaBinListViewSelecting Selecting
        {
            get { return mSelecting; }
            set
            {
                mSelecting = value;
                // Multi-selection is on for every mode except Single.
                listView.MultiSelect = value != MediaBinListViewSelecting.Single;
            }
        }
        MediaBinListViewSelecting mSelecting = MediaBinListViewSelecting.Single;

        [Category("Style"), DefaultValue(typeof(BinClipLinking), "BinSet")]
        public BinClipLinking ClipsLinkedTo { get; set; }

        /// <summary>Text color of a clip whose media is offline or in error.</summary>
        [Category("Style"), DefaultValue(typeof(Color), "Gray")]
        public Color GrayTextColor { get; set; } = Color.Gray;

        [Category("Style"), DefaultValue(typeof(Color), "Red")]
        public Color ExportTextColor { get; set; } = Color.Red;

        [Category("Style"), DefaultValue(typeof(View), "Details")]
        public View View
        {
            get { return listView.View; }
            set { listView.View = value; }
        }

        [Category("Config"), DefaultValue(false)]
        public bool AllowRename { get; set; }

        [Category("Config")]
        public Guid SettingsSaveID { get; set; }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; listView.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; listView.ForeColor = value; }
        }

        /// <summary>
        /// Reads the inner list's flag, which the setter keeps equal to the control's own.
        /// </summary>
        public override bool AllowDrop
        {
            get { return listView.AllowDrop; }
            set { base.AllowDrop = value; listView.AllowDrop = value; }
        }

        #endregion

        /// <summary>The inner list view.</summary>
        [Browsable(false)]
        public ListView ListView { get { return listView; } }

        /// <summary>
        /// The clips of the selected rows, in list order.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MediaClip[] MarkedClips
        {
            // Empty array when no row is selected.
            get
            {
                var clips = new List<MediaClip>();
                foreach (ListViewItem item in listView.SelectedItems)
                    clips.Add((MediaClip)item.Tag);
                return clips.ToArray();
            }
        }

        public void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        /// <summary>
        /// Removes the marked clips from the bin.
        /// </summary>
        public void PerformDelete()
        {
            if (MediaBinService == null)
                return;
            MediaBinService.BinClips.RemoveRange(MarkedClips);
        }

        void UpdateColumns()
        {
            listView.Columns.Clear();
            foreach (ListViewColumnDsc dsc in OwnColumns)
                listView.Columns.Add(dsc.Text, dsc.Width).Tag = dsc.ID;
            foreach (ListViewColumnDsc dsc in ListViewColumnService.Columns)
                listView.Columns.Add(dsc.Text, dsc.Width).Tag = dsc.ID;
        }

        string ItemText(Guid columnID, int index, MediaClip clip)
        {
            // Without video stream info, duration and resolution show as empty text.
            VideoStreamInfo vi = clip.VideoStreamInf;
            if (columnID == ID_Name)
                return Path.GetFileName(clip.FileName);
            if (columnID == ID_Duration)
                return vi == null ? "" : MedullaMedia.SmpteTimeCodeTextFrom(vi.Duration);
            if (columnID == ID_Resolution)
                return vi == null ? "" : String.Format("{0} x {1}", vi.Size.Width, vi.Size.Height);
            if (columnID == ID_Path)
                return Path.GetDirectoryName(clip.FileName);
            // IDs other than the four own columns are answered by the linked column services.
            return ListViewColumnService.ItemText(columnID, index, clip);
        }

        /// <summary>
        /// Rebuilds the rows from the bin's clips, keeping the bin's selection.
        /// </summary>
        void UpdateItems()
        {
            // Rebuilds the headers only when the count no longer matches. For example, 4 own
            // columns plus 2 service columns need 6 headers.
            if (listView.Columns.Count != OwnColumns.Length + ListViewColumnService.Columns.Length)
                UpdateColumns();
            try
            {
                // Raised before Items.Clear. Clearing fires SelectedIndexChanged, which would
                // otherwise write an empty selection into the bin.
                DisableNotifyCount++;
                listView.BeginUpdate();
                listView.Items.Clear();
                if (MediaBinService != null)
                {
                    int index = 0;
                    foreach (MediaClip clip in MediaBinService.BinClips)
                    {
                        var item = new ListViewItem(ItemText(ID_Name, index, clip)) { Tag = clip };
                        // Column 0 is the item text itself, so sub items start at 1.
                        for (int c = 1; c < listView.Columns.Count; c++)
                            item.SubItems.Add(ItemText((Guid)listView.Columns[c].Tag, index, clip));
                        // Any status but Ready draws the row in GrayTextColor.
                        if (clip.Status != MediaClip.StatusType.Ready)
                            item.ForeColor = GrayTextColor;
                        listView.Items.Add(item);
                        index++;
                    }
                }
                // Runs while the counter is still raised, so marking rows does not feed back into
                // the bin.
                UpdateSelection();
            }
            finally
            {
                // In finally so BeginUpdate is always paired, even when ItemText throws.
                listView.EndUpdate();
                DisableNotifyCount--;
            }
        }

        void UpdateSelection()
        {
            try
            {
                DisableNotifyCount++;
                // With no bin linked the list is empty, so this loop never reads MediaBinService.
                foreach (ListViewItem item in listView.Items)
                {
                    var clip = (MediaClip)item.Tag;
                    // The caret clip is always marked, even when it is not in SelectedClips.
                    item.Selected = MediaBinService.SelectedClips.Contains(clip) || clip == MediaBinService.CaretClip;
                    if (clip == MediaBinService.CaretClip)
                        item.Focused = true;
                }
            }
            finally { DisableNotifyCount--; }
        }

        void MediaBinService_BinClipsChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && Initialized)
                UpdateItems();
        }

        /// <summary>
        /// A clip's media or streams read anew change its row.
        /// </summary>
        void MediaBinService_ClipPropertyChanged(object sender, MediaClipEventArgs e)
        {
            // Only media or stream changes affect the shown texts; other properties are ignored.
            if (e.PropertyName != MediaBinComponent.ClipProperty_MediaOrStream)
                return;
            foreach (ListViewItem item in listView.Items)
                if (item.Tag == e.Clip)
                {
                    // Starts at 1, so the name column keeps its text.
                    for (int c = 1; c < listView.Columns.Count; c++)
                        item.SubItems[c].Text = ItemText((Guid)listView.Columns[c].Tag, item.Index, e.Clip);
                    // A clip back to Ready takes the list's ForeColor again.
                    item.ForeColor = e.Clip.Status == MediaClip.StatusType.Ready ? listView.ForeColor : GrayTextColor;
                }
        }

        void MediaBinService_SelectionChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && Initialized)
                UpdateSelection();
        }

        /// <summary>
        /// The rows' selection goes to the clips; the focused selected row, else the first one,
        /// becomes the caret clip.
        /// </summary>
        void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events caused by this control's own rebuilds or selection pushes.
            if (DisableNotifyCount != 0 || MediaBinService == null)
                return;
            try
            {
                DisableNotifyCount++;
                MediaClip caret = null;
                MediaClip[] marked = MarkedClips;
                foreach (ListViewItem item in listView.SelectedItems)
                    if (caret == null || item.Focused)
                        caret = (MediaClip)item.Tag;
                // Clear and AddRange run under the raised counter, so the bin's change events do
                // not resync rows in between.
                MediaBinService.SelectedClips.Clear();
                MediaBinService.SelectedClips.AddRange(marked);
                // With no row selected, the bin keeps its current caret clip.
                if (caret != null)
                    MediaBinService.CaretClip = caret;
            }
            finally { DisableNotifyCount--; }
            // Raised after the counter drops, and only for selection changes made in the list.
            OnSelectionChanged(EventArgs.Empty);
        }

        void ListView_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered only for file drops and only while a bin is linked.
            e.Effect = (MediaBinService != null && e.Data.GetDataPresent(DataFormats.FileDrop)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        void ListView_DragDrop(object sender, DragEventArgs e)
        {
            // Null for any data that is not a string array; the drop is then ignored.
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (MediaBinService != null && files != null)
                MediaBinService.AddMediaRange(files);
        }
    }
}
