/*
 * Shows a clip collection in a details list view, one row per clip, with columns for name, folder,
 * resolution, duration, rate, pixel aspect ratio and cut points, and keeps it in step with the
 * linked services in both directions. Service events call the private Update methods to rebuild or
 * refresh rows, the caret row and check marks, while list view events write the caret, the checked
 * set and deletions back to the collections. A shared counter, DisableNotifyCount, is raised
 * around these updates so that events raised in reply on either side are ignored. The service and
 * selection handlers also do nothing in the designer or between BeginInit and EndInit. Rows are
 * kept in the same order as the clip collection, so a row index is also a clip index.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Represents a AVClip Collection Listview.
    /// </summary>
    public partial class AVClipListViewControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Contains the SelectionStyle Values.
        /// </summary>
        public enum SelectionModeTypes
        {
            /// <summary>
            /// Select the the ListView Item as Caret.
            /// </summary>
            OnlyCaretItem,

            /// <summary>
            /// Select a ListView Item via the Checkboxes.
            /// </summary>
            SelectClipsViaCheckboxes,

            // The name the undistort program uses.
            Checked = SelectClipsViaCheckboxes,
        }

        /// <summary>
        /// A nesting counter, not a flag. Each update raises it on entry and lowers it on exit, so
        /// a nested update leaves it above zero until the outermost one ends. The service handlers
        /// and the list view selection and check handlers act only when it is zero.
        /// </summary>
        private int DisableNotifyCount = 0;
        /// <summary>
        /// False only between BeginInit and EndInit. It starts true so that a control built in code
        /// without ISupportInitialize reacts at once.
        /// </summary>
        private Boolean Initialized = true;
        private IPalette mPalette = null;
        private PaletteRedirect mPaletteRedirect = null;
        private PaletteContentStyle mContentStyle = PaletteContentStyle.ButtonNavigatorStack;
        private PaletteBackStyle mBackStyle = PaletteBackStyle.ButtonNavigatorStack;
        /// <summary>
        /// With the default OnlyCaretItem the list view shows no checkboxes and only the caret row
        /// is synchronised.
        /// </summary>
        private SelectionModeTypes mSelectionMode = SelectionModeTypes.OnlyCaretItem;
        /// <summary>
        /// With the default true, listView_KeyUp ignores the Delete key, so no clips can be removed
        /// from the list.
        /// </summary>
        private Boolean mReadOnly = true;
        private ProjectClipsComponent mClipsService = null;
        private MediaServiceComponent mMediaService = null;
        private ExportClipsComponent mExportService = null;

        /// <summary>
        /// Initialize a new Instance of the AVClipListViewControl class.
        /// </summary>
        public AVClipListViewControl()
        {
            this.InitializeComponent();

            // The designer sets English column captions; these lines replace them with localized
            // text, in the column order whose subitem indexes UpdateMediaInfos fills.
            this.nameColumnHeader.Text = Localize.Txt_Status_Name_7422BD323035441BA283237680AD7490;
            this.pathColumnHeader.Text = Localize.Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3;
            this.resolutionColumnHeader.Text = Localize.Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65;
            this.durationColumnHeader.Text = Localize.Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888;
            this.rateColumnHeader.Text = Localize.Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755;
            this.parColumnHeader.Text = Localize.Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A;
            this.cutInColumnHeader.Text = Localize.Txt_Status_CutIn_21D24A5643A749AA8D99F25D0490445B;
            this.cutOutClumnHeader.Text = Localize.Txt_Status_CutOut_788B2384E756456480D5579D4236E5EA;

            // GlobalPaletteChanged is a static event on KryptonManager, so PrvDispose must remove
            // this handler or the manager keeps the control referenced. The direct call after it
            // applies the current palette once, since subscribing alone does not recolor anything.
            KryptonManager.GlobalPaletteChanged += this.KryptonManager_GlobalPaletteChanged;
            this.KryptonManager_GlobalPaletteChanged(null, null);
        }

        private void PrvDispose()
        {
            // Called from Dispose only when disposing is true. Setting the three services to null
            // through their properties unhooks this control's handlers from their events.
            KryptonManager.GlobalPaletteChanged -= this.KryptonManager_GlobalPaletteChanged;

            this.ClipsService = null;
            this.MediaService = null;
            this.ExportService = null;
        }

        /// <summary>
        /// GlobalPaletteChanged
        /// </summary>
        private void KryptonManager_GlobalPaletteChanged(Object sender, EventArgs e)
        {
            // Recolors only the inner list view: the background comes from BackStyle and the text
            // from ContentStyle, both read for the Normal state of the current global palette. The
            // constructor and both style setters call this with null arguments.
            this.mPalette = KryptonManager.CurrentGlobalPalette;
            this.mPaletteRedirect = new PaletteRedirect(this.mPalette);
            this.listView.BackColor = this.mPalette.GetBackColor1(this.BackStyle, PaletteState.Normal);
            this.listView.ForeColor = this.mPalette.GetContentShortTextColor1(this.ContentStyle, PaletteState.Normal);
        }

        /// <summary>
        /// BeginInit
        /// </summary>
        public void BeginInit()
        {
            // Opens the designer initialisation phase; from here until EndInit, SelectionMode
            // changes are only stored and service events are ignored.
            this.Initialized = false;
        }

        /// <summary>
        /// EndInit
        /// </summary>
        public void EndInit()
        {
            // Applies the SelectionMode that the setter deferred. It does not fill the rows; that
            // happens on the next ClipsService assignment or collection event.
            this.Initialized = true;
            this.UpdateSelectionMode();
        }

        /// <summary>
        /// Returns or Sets the Content Style.
        /// </summary>
        [Category("Style")]
        [DefaultValue(PaletteContentStyle.ButtonNavigatorStack)]
        public PaletteContentStyle ContentStyle
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mContentStyle;
            }

            set
            {
                // Only a changed value triggers a recolor; assigning the same style costs nothing.
                if (this.mContentStyle != value)
                {
                    this.mContentStyle = value;
                    KryptonManager_GlobalPaletteChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Returns or Sets the Back Style.
        /// </summary>
        [Category("Style")]
        [DefaultValue(PaletteBackStyle.ButtonNavigatorStack)]
        public PaletteBackStyle BackStyle
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mBackStyle;
            }

            set
            {
                if (this.mBackStyle != value)
                {
                    this.mBackStyle = value;
                    KryptonManager_GlobalPaletteChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Returns or Sets the View.
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(View), "Details")]
        public View View
        {
            [DebuggerStepThrough()]
            get
            {
                return this.listView.View;
            }

            set
            {
                // Passes straight through to the list view; no copy is kept in this control.
                this.listView.View = value;
            }
        }

        /// <summary>
        /// Returns or Sets the Selection Mode.
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(SelectionModeTypes), "OnlyCaretItem")]
        public SelectionModeTypes SelectionMode
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mSelectionMode;
            }

            set
            {
                if (this.mSelectionMode != value)
                {
                    this.mSelectionMode = value;

                    // While Initialized is false the new mode is only stored, and EndInit applies
                    // it later.
                    if (this.Initialized == true)
                    {
                        this.UpdateSelectionMode();
                    }
                }
            }
        }

        /// <summary>
        /// Returns or Sets the Read Only Mode.
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(Boolean), "true")]
        public Boolean ReadOnly
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mReadOnly;
            }

            set
            {
                // Read by listView_KeyUp, where false lets the Delete key remove the selected
                // clips.
                this.mReadOnly = value;
            }
        }

        /// <summary>
        /// Returns or Sets the ClipsComponent.
        /// </summary>
        [Category("Linking")]
        public ProjectClipsComponent ClipsService
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mClipsService;
            }

            set
            {
                // The four handlers move from the old service to the new one, so the previous
                // service stops driving this control. Setting null with no ExportService makes
                // Clips null, so UpdateListviewItems clears every row.
                if (this.mClipsService != value)
                {
                    if (this.mClipsService != null)
                    {
                        this.mClipsService.CaretClipChanged -= this.mClipsService_CaretClipChanged;
                        this.mClipsService.ClipsChanged -= this.mClipsService_ClipsChanged;
                        this.mClipsService.SelectedClipsChanged -= this.mClipsService_SelectedClipsChanged;
                        this.mClipsService.ClipPropertiesChanged -= this.mClipsService_ClipPropertiesChanged;
                    }

                    this.mClipsService = value;

                    if (this.mClipsService != null)
                    {
                        this.mClipsService.CaretClipChanged += this.mClipsService_CaretClipChanged;
                        this.mClipsService.ClipsChanged += this.mClipsService_ClipsChanged;
                        this.mClipsService.SelectedClipsChanged += this.mClipsService_SelectedClipsChanged;
                        this.mClipsService.ClipPropertiesChanged += this.mClipsService_ClipPropertiesChanged;
                    }

                    if ((this.DesignMode == false) && (this.Initialized == true) &&
                        (this.DisableNotifyCount == 0))
                    {
                        this.UpdateListviewItems();
                    }
                }
            }
        }

        private void mClipsService_ClipPropertiesChanged(Object sender, ProjectClipsComponent.ClipEventArgs e)
        {
            // The shared guard skips the update in the designer, before EndInit, and while this
            // control is itself changing the collections. This event refreshes only the row of the
            // changed clip, not the whole list.
            if ((this.DesignMode == false) && (this.Initialized == true) &&
                (this.DisableNotifyCount == 0))
            {
                this.UpdateClipProperties(e.Clip);
            }
        }

        private void mClipsService_SelectedClipsChanged(object sender, EventArgs e)
        {
            // Re-applies the check marks from the service's selected set.
            if ((this.DesignMode == false) && (this.Initialized == true) &&
                (this.DisableNotifyCount == 0))
            {
                this.UpdateListviewCheckedSelection();
            }
        }

        private void mClipsService_ClipsChanged(Object sender, EventArgs e)
        {
            // Any change to the collection triggers the incremental merge in UpdateListviewItems2
            // rather than a full clear.
            if ((this.DesignMode == false) && (this.Initialized == true) &&
                (this.DisableNotifyCount == 0))
            {
                this.UpdateListviewItems();
            }
        }

        private void mClipsService_CaretClipChanged(Object sender, EventArgs e)
        {
            if ((this.DesignMode == false) && (this.Initialized == true) && (this.DisableNotifyCount == 0))
            {
                // Moves the list view selection to the service's new caret clip.
                this.UpdateListviewItemCaret();
            }
        }

        /// <summary>
        /// Returns or Sets the MediaService.
        /// </summary>
        [Category("Linking")]
        public MediaServiceComponent MediaService
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mMediaService;
            }

            set
            {
                // Only stored, with no events hooked; it is consulted when dragged files are
                // checked and when they are dropped.
                if (this.mMediaService != value)
                {
                    this.mMediaService = value;
                }
            }
        }

        /// <summary>
        /// Returns or Sets the ExportService.
        /// </summary>
        [Category("Linking")]
        public ExportClipsComponent ExportService
        {
            [DebuggerStepThrough()]
            get
            {
                return this.mExportService;
            }

            set
            {
                // Unlike ClipsService, assigning this service does not refresh the rows; they
                // appear at its next FinishedClipsChanged event.
                if (this.mExportService != value)
                {
                    if (this.mExportService != null)
                    {
                        this.mExportService.FinishedClipsChanged -= this.mExportService_FinishedClipsChanged;
                    }

                    this.mExportService = value;

                    if (this.mExportService != null)
                    {
                        this.mExportService.FinishedClipsChanged += this.mExportService_FinishedClipsChanged;
                    }
                }
            }
        }

        private void mExportService_FinishedClipsChanged(Object sender, EventArgs e)
        {
            if ((this.DesignMode == false) && (this.Initialized == true) &&
                (this.DisableNotifyCount == 0))
            {
                this.UpdateListviewItems();
            }
        }

        private IAVClipCollection Clips
        {
            get
            {
                // ClipsService wins when both services are linked. In that case a
                // FinishedClipsChanged event still rebuilds the rows, but from the project clips.
                if (this.ClipsService != null)
                {
                    return this.ClipsService.Clips;
                }
                else if (this.ExportService != null)
                {
                    return this.ExportService.FinishedClips;
                }
                else
                {
                    return null;
                }
            }
        }

        private IAVClipCollection SelectedClips
        {
            get
            {
                // Only ClipsService has a checked set. The null returned otherwise makes
                // ItemChecked and UpdateListviewCheckedSelection do nothing, so checkbox changes
                // in export mode are not stored.
                if (this.ClipsService != null)
                {
                    return this.ClipsService.SelectedClips;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns or Sets the CaretClip.
        /// </summary>
        public AVClip CaretClip
        {
            get
            {
                if (this.ClipsService != null)
                {
                    return this.ClipsService.CaretClip;
                }
                else if ((this.ExportService != null) && (this.listView.SelectedItems.Count > 0))
                {
                    return (AVClip)this.listView.SelectedItems[0].Tag;
                }
                else
                {
                    return null;
                }
            }

            private set
            {
                if (this.ClipsService != null)
                {
                    this.ClipsService.CaretClip = value;
                }
            }
        }

        private void UpdateSelectionMode()
        {
            // The counter keeps any list view events raised while the checkboxes are switched from
            // reaching the services.
            this.DisableNotifyCount++;

            switch (this.SelectionMode)
            {
                case SelectionModeTypes.OnlyCaretItem:
                    {
                        this.listView.CheckBoxes = false;
                    }
                    break;

                case SelectionModeTypes.SelectClipsViaCheckboxes:
                    {
                        this.listView.CheckBoxes = true;
                    }
                    break;
            }

            this.DisableNotifyCount--;
        }

        private void UpdateListviewItems()
        {
            try
            {
                this.DisableNotifyCount++;

                // A null or empty collection clears all rows; otherwise the existing rows are
                // merged with the collection.
                if ((this.Clips == null) || (this.Clips.Count == 0))
                {
                    this.listView.Items.Clear();
                }
                else
                {
                    this.UpdateListviewItems2();
                }
            }
            finally
            {
                this.DisableNotifyCount--;
            }
        }

        private void UpdateListviewItemCaret()
        {
            if (this.Clips != null)
            {
                try
                {
                    this.DisableNotifyCount++;

                    // Walks from the last row to the first. Only the row at the caret clip's
                    // collection index ends up selected, which relies on rows matching collection
                    // order. The SelectedIndexChanged events this raises are ignored because of
                    // the counter.
                    for (Int32 i = this.Clips.Count; --i >= 0; )
                    {
                        this.listView.Items[i].Selected = (this.Clips[i] == this.CaretClip);
                    }
                }
                finally
                {
                    this.DisableNotifyCount--;
                }
            }
        }

        private void UpdateListviewCheckedSelection()
        {
            if (this.SelectedClips != null)
            {
                try
                {
                    this.DisableNotifyCount++;

                    // Each row is checked exactly when its clip is in SelectedClips. The
                    // ItemChecked events this raises are ignored because of the counter.
                    foreach (ListViewItem lvi in this.listView.Items)
                    {
                        AVClip clip = (AVClip)lvi.Tag;
                        lvi.Checked = this.SelectedClips.Contains(clip);
                    }
                }
                finally
                {
                    this.DisableNotifyCount--;
                }
            }
        }

        private ListViewItem CreateLVI(AVClip clip)
        {
            // Builds a row with eight cells, for example "a.mov" and "C:\clips" for
            // C:\clips\a.mov, followed by six empty cells at indexes 2 to 7 that UpdateMediaInfos
            // fills.
            ListViewItem lvi = new ListViewItem();
            lvi.Tag = clip;
            lvi.Text = Path.GetFileName(clip.FileName);
            lvi.SubItems.Add(Path.GetDirectoryName(clip.FileName));
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");

            this.UpdateMediaInfos(lvi);
            return lvi;
        }

        private ListViewItem FindItemByClip(AVClip clip)
        {
            foreach (ListViewItem lvi in this.listView.Items)
            {
                // A linear search. Tag is typed object, so == here compares references, and a row
                // matches only the very clip instance.
                if (lvi.Tag == clip)
                {
                    return lvi;
                }
            }

            return null;
        }

        private void UpdateMediaInfos(ListViewItem lvi)
        {
            AVClip clip = (AVClip)lvi.Tag;

            // Without video stream info the six media cells keep their previous text, which is
            // empty for a new row. Resolution is written as width x height plus i or p, for
            // example 1920, 1080 and interlaced gives "1920x1080i".
            if (clip.VideoStreamInf != null)
            {
                lvi.SubItems[2].Text = String.Format("{0}x{1}{2}",
                    clip.VideoStreamInf.Size.Width,
                    clip.VideoStreamInf.Size.Height,
                    (clip.VideoStreamInf.Interlaced == true) ? "i" : "p");

                // Duration and both cut points become SMPTE time code text. Rate and PAR get three
                // decimals, for example 25 becomes "25.000".
                lvi.SubItems[3].Text = MedullaMedia.SmpteTimeCodeTextFrom(clip.VideoStreamInf.Duration);
                lvi.SubItems[4].Text = clip.VideoStreamInf.FrameRate.Rate.ToString("0.000");
                lvi.SubItems[5].Text = clip.VideoStreamInf.PixelAspectRatio.Rate.ToString("0.000");
                lvi.SubItems[6].Text = MedullaMedia.SmpteTimeCodeTextFrom(clip.CutInTimeCode);
                lvi.SubItems[7].Text = MedullaMedia.SmpteTimeCodeTextFrom(clip.CutOutTimeCode);
            }
        }

        private void UpdateListviewItems2()
        {
            // Merges by position. For rows [A,B,C] and clips [A,C]: at index 0 the row matches and
            // is refreshed; at index 1 B is not C, so a new C row is inserted, giving [A,C,B,C];
            // at index 2 C matches; then the trim loop removes two rows, leaving [A,C].
            var clips = this.Clips;

            // BeginUpdate and EndUpdate suspend repainting while many rows are added, inserted or
            // removed.
            this.listView.BeginUpdate();

            for (Int32 i = 0; i < clips.Count; i++)
            {
                if (this.listView.Items.Count <= i)
                {
                    this.listView.Items.Add(this.CreateLVI(clips[i]));
                }
                else if (clips[i] != this.listView.Items[i].Tag)
                {
                    this.listView.Items.Insert(i, this.CreateLVI(clips[i]));
                }
                else
                {
                    this.UpdateMediaInfos(this.listView.Items[i]);
                }
            }

            // Removes rows left past the end of the collection, always from the last one.
            while (this.listView.Items.Count > clips.Count)
            {
                listView.Items.RemoveAt(this.listView.Items.Count - 1);
            }

            this.listView.EndUpdate();
        }

        private void UpdateClipProperties(AVClip clip)
        {
            ListViewItem lvi = this.FindItemByClip(clip);

            // A clip that has no row is ignored.
            if (lvi != null)
            {
                this.UpdateMediaInfos(lvi);
            }
        }

        private void PerformDelete()
        {
            // Each selected row's clip is removed from Clips, either the project clips or the
            // finished exports, and its row is removed directly. The counter makes any collection
            // event raised by these removals be ignored instead of rebuilding the rows.
            this.DisableNotifyCount++;

            this.listView.BeginUpdate();

            foreach (ListViewItem lvi in this.listView.SelectedItems)
            {
                AVClip clip = (AVClip)lvi.Tag;

                if (this.Clips != null)
                {
                    this.Clips.Remove(clip);
                }

                this.listView.Items.Remove(lvi);
            }

            this.listView.EndUpdate();

            this.DisableNotifyCount--;
        }

        /// <summary>
        /// Returns true as soon as one name is loadable. For example, with a.txt and b.mov where
        /// only b.mov loads, it returns true. It returns false with no MediaService, with an empty
        /// list, or when no name is loadable.
        /// </summary>
        private Boolean LoadableMediaFiles(StringCollection fileNames)
        {
            if (this.MediaService == null)
            {
                return false;
            }

            foreach (String fName in fileNames)
            {
                if (this.MediaService.CanLoadMedia(fName))
                {
                    return true;
                }
            }

            return false;
        }

        private void listView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if ((this.DesignMode == false) && (this.Initialized == true) && (this.DisableNotifyCount == 0))
            {
                try
                {
                    this.DisableNotifyCount++;

                    // The first selected index is used directly as a collection index, which works
                    // because rows follow collection order. An empty selection leaves the caret
                    // unchanged. After the caret is set, that clip's row is refreshed.
                    if (this.listView.SelectedIndices.Count > 0)
                    {
                        this.CaretClip = this.Clips[this.listView.SelectedIndices[0]];
                        this.UpdateClipProperties(this.CaretClip);
                    }
                }
                finally
                {
                    this.DisableNotifyCount--;
                }
            }
        }

        private void listView_ItemChecked(Object sender, ItemCheckedEventArgs e)
        {
            // Requires both the shared guard and a selected set, so this does nothing in export
            // mode.
            if ((this.DesignMode == false) && (this.Initialized == true) && (this.DisableNotifyCount == 0) &&
                (this.SelectedClips != null))
            {
                AVClip clip = (AVClip)e.Item.Tag;

                try
                {
                    this.DisableNotifyCount++;

                    if (e.Item.Checked == true)
                    {
                        // The Contains checks keep SelectedClips free of duplicates and avoid
                        // removing a clip that is not in it.
                        if (this.SelectedClips.Contains(clip) == false)
                        {
                            this.SelectedClips.Add(clip);
                        }
                    }
                    else if (this.SelectedClips.Contains(clip) == true)
                    {
                        this.SelectedClips.Remove(clip);
                    }
                }
                finally
                {
                    this.DisableNotifyCount--;
                }
            }
        }

        private void listView_DragOver(Object sender, DragEventArgs e)
        {
            DataObject data = e.Data as DataObject;

            // A drag without a file list leaves Effect unchanged. A file drag gets Copy if at
            // least one file is loadable, so a mixed set of files is accepted.
            if (data != null && data.ContainsFileDropList() == true)
            {
                StringCollection files = data.GetFileDropList();

                if (this.LoadableMediaFiles(files) == true)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            DataObject data = e.Data as DataObject;

            if (data != null && data.ContainsFileDropList() == true)
            {
                // Only files that MediaService can load are passed on, and the rest are dropped
                // silently. Without ClipsService nothing is added.
                List<String> loadableFiles = new List<String>();
                StringCollection files = data.GetFileDropList();

                foreach (string file in files)
                {
                    if (this.MediaService.CanLoadMedia(file) == true)
                    {
                        loadableFiles.Add(file);
                    }
                }

                if (this.ClipsService != null)
                {
                    this.ClipsService.NewClips(loadableFiles.ToArray(), true, false);
                }
            }
        }

        private void listView_DoubleClick(Object sender, EventArgs e)
        {
            // Raises the click as this control's own DoubleClick, so handlers on the user control
            // see double clicks on the inner list view.
            base.OnDoubleClick(e);
        }

        private void listView_PreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Marks Delete as an input key so that the list view receives it as an ordinary
                // key event and KeyUp can handle it.
                e.IsInputKey = true;
            }
        }

        private void listView_KeyUp(Object sender, KeyEventArgs e)
        {
            // Deletion happens on key release, and only when ReadOnly is false.
            if (e.KeyCode == Keys.Delete && this.ReadOnly == false)
            {
                this.PerformDelete();
            }
        }
    }
}
