/*
 * A WinForms control that lists NeedEditItem entries, each a clip GID plus a time code and
 * optional classification boxes, from the collection of the linked VidInpaintMediaService. The
 * list view runs in virtual mode, so rows are built on demand from the collection and the view
 * only needs its size reset and a redraw after changes. Items come from the caret clip, from text
 * files or from the clipboard; parsed items are merged by clip ID, sorted with ItemSorter, and the
 * first row is selected if none is. Applying an item moves the service's caret clip and time
 * cursor to it. The Idle hook performs the deferred list refresh after relinking.
 */
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pSystemClr.Serializer;
using melveLia.VidInpaintServive;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;
    public class NeedEditControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Orders items for the sort columns, looking clips up in BinClips by GID, so BinClips must
        /// be set before Sort is called.
        /// </summary>
        public class ItemSorter : IComparer<NeedEditItem>
        {
            /// <summary>
            /// Index of the list column that drives the comparison: 0 is the clip file name, 1 is
            /// the file name and then the time code, and 2 is the GID text. Any other value falls
            /// back to the file-name order.
            /// </summary>
            public int Column = 0;
            public SortOrder Order = SortOrder.Ascending;
            public IMediaClipCollection BinClips;

            public int Compare(NeedEditItem Item1, NeedEditItem Item2)
            {
                int result = 0;
                switch (Column)
                {
                    case 0:
                    default:
                        // If either clip is missing from the bin, result stays 0, so such items
                        // compare as equal to every item.
                        MediaClip Clip1 = BinClips.FindByGID(Item1.ClipID);
                        MediaClip Clip2 = BinClips.FindByGID(Item2.ClipID);
                        if (Clip1 != null && Clip2 != null)
                        {
                            string Name1 = Path.GetFileName(Clip1.FileName);
                            string Name2 = Path.GetFileName(Clip2.FileName);
                            result = string.Compare(Name1, Name2);
                        }
                        break;
                    case 1:
                         Clip1 = BinClips.FindByGID(Item1.ClipID);
                         Clip2 = BinClips.FindByGID(Item2.ClipID);
                        if (Clip1 != null && Clip2 != null)
                        {
                            string Name1 = Path.GetFileName(Clip1.FileName);
                            string Name2 = Path.GetFileName(Clip2.FileName);
                            result = string.Compare(Name1, Name2);
                            if (result == 0)
                            {
                                result = TimeCode.CompareTimeCode(Item1.TC, Item2.TC);
                            }
                        }
                        break;

                    case 2:
                        // Compares the GUID strings, not the clips, so this case works even for
                        // clips that are absent from the bin.
                        result = string.Compare(Item1.ClipID.ToString(), Item2.ClipID.ToString());
                        break;
                }
                if (Order == SortOrder.Ascending)
                {
                    result = -result;
                }
                return result;
            }

            /// <summary>
            /// Sorts a copy and then refills the collection in place, because the collection object
            /// is shared with the service and must stay the same instance.
            /// </summary>
            public void Sort(IContainerCollection<NeedEditItem> items)
            {
                List<NeedEditItem> sorted = new List<NeedEditItem>(items);
                sorted.Sort(this);
                items.Clear();
                items.AddRange(sorted);
            }
        }

        /// <summary>
        /// Re-entry guard for the Idle handler, which raises it around its own work so nested Idle
        /// calls do nothing.
        /// </summary>
        private int DisableNotifyCount;

        /// <summary>
        /// Reset to true at the start of each load or paste, so a batch of bad files shows only the
        /// first error message.
        /// </summary>
        private bool ShowErrorMsg = true;

        /// <summary>
        /// Set when the service is relinked; the next Idle event clears it and refreshes the list
        /// view.
        /// </summary>
        private bool NeedUpdateNeedEditList;

        /// <summary>
        /// Localized headers for the first three columns, in view column order (clip, time code,
        /// ID). UpdateColumnText indexes listView.Columns by position in this list, so the Info
        /// column is not covered.
        /// </summary>
        private readonly List<string> ColumnNames = new List<string>();

        private readonly ItemSorter Sorter = new ItemSorter();

        private VidInpaintMediaServiceComponent mVidInpaintMediaService;

        private IContainerCollection<NeedEditItem> mNeedEditItems;

        private IContainer components;
        private ListView listView;
        private ColumnHeader clipColumnHeader;
        private ColumnHeader tcColumnHeader;
        private ToolStrip toolStrip;
        private ToolStripButton addToolStripButton;
        private ToolStripButton removeToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton loadToolStripButton;
        private OpenFileDialog openFileDialog;
        private ColumnHeader gIDColumnHeader;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton applyRemoveToolStripButton;
        private ColumnHeader infoColumnHeader;

        public NeedEditControl()
        {
            InitializeComponent();
        }

        private void PrvDispose()
        {
            VidInpaintMediaService = null;
            // Detaching from the static Idle event keeps the disposed control from being called
            // back. Setting the service to null also unhooks the item collection's Modifiled
            // handler.
            MedullaSingletonComponentClr.Idle -= MedullaSingletonComponentClr_Idle;

        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Localized texts and the Idle hook are set up only at run time, not in the designer.
            if (!DesignMode)
            {
                ColumnNames.Add(Localize.Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC); 
                ColumnNames.Add(Localize.Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55);  
                ColumnNames.Add("ID"); 
                infoColumnHeader.Text = Localize.Standard_Information_48E4A228109549079B216C24235CDBCB; 
                UpdateColumnText();
                addToolStripButton.Text = Localize.Standard_Add_39E584DE69324958882FD2BC9D68FDB1; 
                removeToolStripButton.Text = Localize.Standard_Remove_3DDAC17A241345E58731F412F10AD694; 
                pasteToolStripButton.Text = Localize.Standard_Paste_1EEC6E13681648DD821A6B7D2B922080; 
                applyRemoveToolStripButton.Text = Localize.Standard_Apply_D82A015C250E469489DE968EDE325776; 
                if (!Medulla.IsInDesigner)
                {
                    MedullaSingletonComponentClr.Idle += MedullaSingletonComponentClr_Idle;
                }
            }
        }

        [Category("Linking")]
        public VidInpaintMediaServiceComponent VidInpaintMediaService
        {
            [DebuggerStepThrough]
            get
            {
                return mVidInpaintMediaService;
            }
            // A new service swaps the bound item collection (null when the service is null) and
            // defers the redraw to the next Idle tick. Assigning the same instance again does
            // nothing.
            set
            {
                if (!ReferenceEquals(mVidInpaintMediaService, value))
                {
                    mVidInpaintMediaService = value;
                    NeedEditItems = value?.NeedEditItems;
                    NeedUpdateNeedEditList = true;
                }
            }
        }

        private IContainerCollection<NeedEditItem> NeedEditItems
        {
            [DebuggerStepThrough]
            get
            {
                return mNeedEditItems;
            }
            // Moves the Modifiled subscription from the old collection to the new one, so only the
            // current collection redraws the view.
            set
            {
                if (!ReferenceEquals(mNeedEditItems, value))
                {
                    if (mNeedEditItems != null)
                    {
                        mNeedEditItems.Modifiled -= NeedEditItems_Modifiled;
                    }
                    mNeedEditItems = value;
                    if (mNeedEditItems != null)
                    {
                        mNeedEditItems.Modifiled += NeedEditItems_Modifiled;
                    }
                }
            }
        }

        private void NeedEditItems_Modifiled(object sender, EventArgs e)
        {
            UpdateListView();
        }

        public ListView ListView => listView;

        private MediaClip GetClip(Guid gid)
        {
            return VidInpaintMediaService.SourceMediaBin.BinClips.FindByGID(gid);
        }

        /// <summary>
        /// Finds a bin clip by file text, returning the first match in bin order, or null. A rooted
        /// name must equal a rooted clip path, ignoring case. A bare name matches any clip path
        /// that contains it: "a.mp4" matches "C:\v\a.mp4". A rooted name is matched against a
        /// relative clip path by its file-name part only.
        /// </summary>
        private MediaClip GetClip(string name)
        {
            bool hasPath = Path.IsPathRooted(name);
            string fn = Path.GetFileName(name);
            foreach (MediaClip clip in VidInpaintMediaService.SourceMediaBin.BinClips)
            {
                string cfn = clip.FileName;
                if (Path.IsPathRooted(cfn))
                {
                    if (hasPath)
                    {
                        if (string.Equals(name, cfn, StringComparison.OrdinalIgnoreCase))
                        {
                            return clip;
                        }
                    }
                    else if (cfn.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return clip;
                    }
                }
                else
                {
                    if (hasPath)
                    {
                        if (cfn.IndexOf(fn, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            return clip;
                        }
                    }
                    else if (cfn.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return clip;
                    }
                }
            }
            return null;
        }

        private MediaClip GetCaretClip()
        {
            return VidInpaintMediaService.SourceMediaBin.CaretClip;
        }

        private void SetCaretClip(MediaClip clip)
        {
            VidInpaintMediaService.SourceMediaBin.CaretClip = clip;
        }

        private TimeCode GetTimeCursor()
        {
            return VidInpaintMediaService.MediaProperty.MediaTimeCode;
        }

        /// <summary>
        /// Disabled or invalid time codes are skipped, so applying an item without a time code
        /// leaves the cursor where it is.
        /// </summary>
        private void SetTimeCursor(TimeCode tc)
        {
            if (!TimeCode.IsDisabledOrInvalid(tc))
            {
                VidInpaintMediaService.MediaProperty.MediaTimeCode = tc;
            }
        }

        /// <summary>
        /// For example, three boxes give "3 cl. boxes"; a null or empty box array gives an empty
        /// cell.
        /// </summary>
        private string GetLVIInfoText(NeedEditItem itm)
        {
            string result = "";
    
            if (itm.ClassificationBoxes !=null && itm.ClassificationBoxes.Length > 0)
            {
                result = string.Format("{0} cl. boxes", itm.ClassificationBoxes.Length);
            }
            return result;
        }

        /// <summary>
        /// Builds a row in column order: the clip file name (or the GID text when the clip is not
        /// in the bin), the SMPTE time code, the upper-case GID and the box info. Tag holds the
        /// item so Apply can read it back.
        /// </summary>
        private ListViewItem MakeLVI(NeedEditItem itm)
        {
            ListViewItem result = new ListViewItem();
            MediaClip clip = GetClip(itm.ClipID);
            result.Tag = itm;
            result.Text = clip == null ? itm.ClipID.ToString() : Path.GetFileName(clip.FileName);
            result.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(itm.TC));
            result.SubItems.Add(itm.ClipID.ToString().ToUpper());
            result.SubItems.Add(GetLVIInfoText(itm));
            return result;
        }

        /// <summary>
        /// In virtual mode the row count lives only in VirtualListSize, so it has to follow the
        /// collection count. Invalidate makes the view fetch rows again through
        /// RetrieveVirtualItem.
        /// </summary>
        private void UpdateListView()
        {
            listView.VirtualListSize = (NeedEditItems == null) ? 0 : NeedEditItems.Count;
            listView.Invalidate();
        }

        /// <summary>
        /// Marks the sort column with "^ " when descending and "v " otherwise. The other headers
        /// are reset to their plain names.
        /// </summary>
        private void UpdateColumnText()
        {
            for (int i = 0; i < ColumnNames.Count; i++)
            {
                string name = ColumnNames[i];
                if (i == Sorter.Column)
                {
                    if (Sorter.Order == SortOrder.Descending)
                    {
                        name = "^ " + name;
                    }
                    else
                    {
                        name = "v " + name;
                    }
                }
                listView.Columns[i].Text = name;
            }
        }

        private void AutoSelect()
        {
            if (listView.VirtualListSize > 0 && listView.SelectedIndices.Count == 0)
            {
                listView.SelectedIndices.Add(0);
            }
        }

        /// <summary>
        /// The bounds check skips selected indices that no longer fit the collection, for example
        /// when the collection changed before the view was resized.
        /// </summary>
        private List<NeedEditItem> GetSelectedItems()
        {
            List<NeedEditItem> add = new List<NeedEditItem>();
            foreach (int index in listView.SelectedIndices)
            {

                if (index >= 0 && index < NeedEditItems.Count)
                {
                    add.Add(NeedEditItems[index]);
                }
            }
            return add;
        }

        /// <summary>
        /// Adds the caret clip at the current time cursor and selects the new last row.
        /// UpdateListView must run first so the virtual size already covers that index. Nothing
        /// happens when no caret clip is set.
        /// </summary>
        private void AddItem()
        {
            MediaClip clip = GetCaretClip();
            if (clip != null)
            {
                NeedEditItems.Add(new NeedEditItem(clip.GID, GetTimeCursor()));
                UpdateListView();
                listView.SelectedIndices.Clear();
                listView.SelectedIndices.Add(NeedEditItems.Count - 1);
            }
        }

        /// <summary>
        /// Keeps the position of the first selected row: if rows 3 and 4 of six are removed, four
        /// rows remain and row 3, formerly row 5, is selected. If the list became shorter than that
        /// index, nothing is selected.
        /// </summary>
        private void RemoveItems()
        {
            if (listView.SelectedIndices.Count > 0)
            {
                int lastIndex = listView.SelectedIndices[0];
                NeedEditItems.RemoveRange(GetSelectedItems());
                listView.SelectedIndices.Clear();
                UpdateListView();
                if (listView.VirtualListSize > lastIndex)
                {
                    listView.SelectedIndices.Add(lastIndex);
                }
            }
        }

        /// <summary>
        /// Moves the service to the item's clip and time, then triggers a timer update. A clip that
        /// is missing from the bin only beeps, and any exception is reported instead of
        /// propagating. timeRange stays Disabled unless the item has a valid time code, in which
        /// case it starts at that code with a duration built from the code's own Step and Scale.
        /// </summary>
        private void Apply(NeedEditItem itm)
        {
            try
            {
                TimeBounds timeRange = TimeBounds.Disabled;
                if (!TimeCode.IsDisabledOrInvalid(itm.TC))
                {
                    timeRange.Start = itm.TC;
                    timeRange.Duration = new TimeCode(itm.TC.Step, itm.TC.Step, itm.TC.Scale);
                }
                MediaClip clip= GetClip(itm.ClipID);
                if (clip == null)
                {
                    SystemSounds.Beep.Play();
                }
                else
                {
                    SetCaretClip(clip);
                    SetTimeCursor(itm.TC);
                    VidInpaintMediaService.TriggerTimerUpdate();

                    if (itm.ClassificationBoxes!=null && itm.ClassificationBoxes.Length > 0)
                    {
                        AddClBxLayers(timeRange, itm.ClassificationBoxes);
                    }
                }
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        /// <summary>
        /// A single selected row wins; otherwise the focused row is used. Reading Items[index] in
        /// virtual mode calls RetrieveVirtualItem, which rebuilds the row with its Tag set.
        /// </summary>
        private void Apply()
        {
            if (listView.SelectedIndices.Count == 1)
            {
                int index = listView.SelectedIndices[0];
                Apply((NeedEditItem)listView.Items[index].Tag);
            }
            else if (listView.FocusedItem != null)
            {
                Apply((NeedEditItem)listView.FocusedItem.Tag);
            }
        }

        private void AddClBxLayers(TimeBounds timeRange, ClassificationBox[] cbs)
        {
        }

        /// <summary>
        /// Merges by ClipID: an incoming item whose clip is already listed is dropped, unless it
        /// carries boxes and the listed one has none, in which case it replaces the listed item (at
        /// the end; SortItems reorders later). Items added earlier in the same loop take part in
        /// the check, so duplicates within col are merged too.
        /// </summary>
        private void AddItems(IEnumerable<NeedEditItem> col)
        {
            if (col != null)
            {
                NeedEditItem lastItm=null;
                foreach (NeedEditItem itm in col)
                {
                    bool fnd = false;
                    foreach (NeedEditItem ctm in NeedEditItems)
                    {
                        if (ctm.ClipID==itm.ClipID)
                        {
                            lastItm = ctm;
                            fnd = true;
                            break;
                        }
                    }
                    if (!fnd)
                    {
                        NeedEditItems.Add(itm);
                    }
                    else if(itm.ClassificationBoxes !=null && lastItm.ClassificationBoxes==null)
                    {
                        NeedEditItems.Remove(lastItm);
                        NeedEditItems.Add(itm);
                    }
                }
            }
        }

        private void SortItems()
        {
            if (NeedEditItems != null)
            {
                Sorter.BinClips = VidInpaintMediaService.SourceMediaBin.BinClips;
                Sorter.Sort(NeedEditItems);
            }
        }

        /// <summary>
        /// Rejects paths longer than 200 characters or with any character other than a letter,
        /// digit, CR, LF, '-', '_', '.', '"', ':', '\' or '/'. A space is not in that set, so
        /// "C:\clips\a b.mp4" is rejected.
        /// </summary>
        private static bool IsIllegalPath(string path)
        {
            bool result = false;
            if (path.Length > 200)
            {
                result = true;
            }
            for (int i = 0; i < path.Length && !result; i++)
            {
                char c = path[i];
                if (!char.IsLetterOrDigit(c) && c != '\n' && c != '\r' && c != '-' && c != '_' && c != '.' && c != '"' && c != ':' && c != '\\' && c != '/')
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Takes the text between the first and the last double quote and returns the index just
        /// past the closing quote, or returns the whole line and 0 when there is no quoted pair.
        /// For the line "C:\x\a.mp4" extra, path is C:\x\a.mp4 and the result is 12.
        /// </summary>
        private static int ExtractPath(string line, out string path)
        {
            int p0 = line.IndexOf('"');
            int p1 = line.LastIndexOf('"');
            if (p0 >= 0 && p1 >= 0 && p0 < p1)
            {
                path = line.Substring(p0 + 1, p1 - p0 - 1);
                p1++;
            }
            else
            {
                path = line;
                p1 = 0;
            }
            return p1;
        }

        /// <summary>
        /// Line format: a path whose file name is either 32 hex digits, '_' and a time code with
        /// '-' for ':', or a name that GetClip can resolve. For example "&lt;32
        /// hex&gt;_01-00-00-00" yields that GID at 01:00:00:00, parsed at NTSC 29.97. A time code
        /// that fails to parse becomes Disabled without rejecting the item; only a missing GID
        /// rejects it.
        /// </summary>
        private bool TryParseItemFileFormatA(string name, string line, out NeedEditItem item)
        {
            item = null;
            ExtractPath(line, out var path);
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            if (IsIllegalPath(path))
            {
                return false;
            }
            line = Path.GetFileNameWithoutExtension(path);
            Guid cid = Guid.Empty;
            TimeCode tc = TimeCode.Disabled;
            string smptetimecode = null;
            if (line.Length >= 33 && line[32] == '_')
            {
                string gid = line.Substring(0, 32);
                // 32 characters that are not hex digits make the Guid constructor throw. The
                // exception reaches ReadItemFile or Paste, which report it as a read error.
                cid = new Guid(gid);
                if (line.Length > 33)
                {
                    smptetimecode = line.Substring(33).Replace('-', ':');
                }
            }
            else
            {
                MediaClip clip = GetClip(path);
                if (clip != null)
                {
                    cid = clip.GID;
                }
            }
            if (!string.IsNullOrEmpty(smptetimecode) && !MedullaMedia.TryParseSmpteTimeCode(out tc, smptetimecode, FrameRate.RateNtsc2997))
            {
                tc = TimeCode.Disabled;
            }
            if (cid == Guid.Empty)
            {
                return false;
            }
            item = new NeedEditItem(cid, tc);
            return true;
        }

        /// <summary>
        /// File-name format: 32 hex digits, '_', then '_' at index 44 and '.' at 45. The time code
        /// text is everything after index 33, with '-' turned to ':'. Each line holds "class x y w
        /// h" separated by single spaces and parsed with the invariant culture; fields past the
        /// fifth are ignored. Any line that fails to parse, blank ones included, makes the whole
        /// item fail.
        /// </summary>
        private bool TryParseItemFileFormatB(string name, string[] lines, out NeedEditItem item)
        {
            item = null;
            if (name.Length < 45 || name[32] != '_' || name[44] != '_' || name[45] != '.')
            {
                return false;
            }
            Guid cid = new Guid(name.Substring(0, 32));
            string timecode = name.Substring(33).Replace('-', ':');
            TimeCode tc = default;
            if (!MedullaMedia.TryParseSmpteTimeCode(out tc, timecode, FrameRate.RateNtsc2997))
            {
                tc = TimeCode.Disabled;
            }
            item = new NeedEditItem(cid, tc);

            List<ClassificationBox> clboxes = new List<ClassificationBox>();
            try
            {
                foreach (var line in lines)
                {
                    var posdim = line.Split(' ');
                    var clBox = new ClassificationBox();
                    for (int i = 0; i < posdim.Length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                clBox.ClassID=int.Parse(posdim[i], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case 1:
                                clBox.Bounds.X = float.Parse(posdim[i], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case 2:
                                 clBox.Bounds.Y = float.Parse(posdim[i], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case 3:
                                 clBox.Bounds.Width = float.Parse(posdim[i], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case 4:
                                clBox.Bounds.Height = float.Parse(posdim[i], System.Globalization.CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                    if(clBox!=null)
                        clboxes.Add(clBox);
                }
                item.ClassificationBoxes = clboxes.ToArray();

            }
            catch (Exception e)
            {
                Medulla.VerboseException(e);
                item = null;
                return false;
            }


            return true;
        }

        /// <summary>
        /// Format B is tried first, using the file name and this one line; format A is tried next.
        /// The result is 2, 1 or -1. Pasted text has an empty name, so it can only be format A.
        /// </summary>
        private int DetectItemFileFormat(string name, string line)
        {
            if (TryParseItemFileFormatB(name,new string[] { line }, out var _))
            {
                return 2;
            }
            if (TryParseItemFileFormatA(name, line, out var _))
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// The format is found from the first non-empty line that parses. All earlier lines are
        /// skipped, and later lines are read with that format only. Format B turns the whole file
        /// into one item with a box per line, while format A yields one item per line. If any lines
        /// exist but none is recognized, an exception is thrown, even when every line is empty.
        /// </summary>
        private List<NeedEditItem> ReadItemsFrom(string name, string[] lines)
        {
            var result = new List<NeedEditItem>();
            int lineIndex = 0;
            int format = -1;
            for (; lineIndex < lines.Length; lineIndex++)
            {
                string line = lines[lineIndex];
                if (!string.IsNullOrEmpty(line))
                {
                    format = DetectItemFileFormat(name, line);
                    if (format >= 0)
                    {
                        break;
                    }
                }
            }
            if (format < 0 && lines.Length != 0)
            {
                throw new Exception("Unsupported File Format");
            }
            if (format == 2)
            {
                NeedEditItem item = null;
                if (format == 2)
                {
                    TryParseItemFileFormatB(name, lines, out item);
                }
                if (item != null)
                {
                    result.Add(item);
                }
            }
            else
            {
                while (lineIndex < lines.Length)
                {
                    string line = lines[lineIndex];
                    if (!string.IsNullOrEmpty(line))
                    {
                        NeedEditItem item2 = null;
                        if (format == 1)
                        {
                            TryParseItemFileFormatA(name, line, out item2);
                        }
                        if (item2 != null)
                        {
                            result.Add(item2);
                        }
                    }
                    lineIndex++;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the file cannot be read or parsed. The error box is shown once per
        /// batch, then suppressed through ShowErrorMsg.
        /// </summary>
        private List<NeedEditItem> ReadItemFile(string fileName)
        {
            List<NeedEditItem> result = null;
            try
            {
                result = ReadItemsFrom(Path.GetFileName(fileName), File.ReadAllLines(fileName));
            }
            catch (Exception ex)
            {
                if (ShowErrorMsg)
                {
                    MessageBox.Show(ex.Message);
                }
                ShowErrorMsg = false;
            }
            return result;
        }

        private List<NeedEditItem> ReadItemFiles(IEnumerable<string> fileNames)
        {
            List<NeedEditItem> result = new List<NeedEditItem>();
            foreach (string fileName in fileNames)
            {
                List<NeedEditItem> items = ReadItemFile(fileName);
                if (items != null && items.Count > 0)
                {
                    result.AddRange(items);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads every file first, then merges, sorts and selects once, so the list is re-sorted a
        /// single time per load.
        /// </summary>
        private void LoadFiles(IEnumerable<string> fileNames)
        {
            ShowErrorMsg = true;
            List<NeedEditItem> add = ReadItemFiles(fileNames);
            AddItems(add);
            SortItems();
            AutoSelect();
        }

        /// <summary>
        /// Sorting the names makes dropped files load in name order, not in clipboard order.
        /// </summary>
        private string[] ToArray(StringCollection c)
        {
            string[] result = new string[c.Count];
            c.CopyTo(result, 0);
            Array.Sort(result);
            return result;
        }

        /// <summary>
        /// A file drop list takes precedence over text. Text is split on both CR and LF, so CRLF
        /// endings give empty strings, and ReadItemsFrom skips empty strings.
        /// </summary>
        private void Paste()
        {
            ShowErrorMsg = true;
            try
            {
                List<NeedEditItem> items = null;
                if (Clipboard.ContainsFileDropList())
                {
                    items = ReadItemFiles(ToArray(Clipboard.GetFileDropList()));
                }
                else if (Clipboard.ContainsText())
                {
                    string[] lines = Clipboard.GetText().Split('\n', '\r');
                    items = ReadItemsFrom("", lines);
                }
                AddItems(items);
                SortItems();
                AutoSelect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the refresh deferred by the service setter. DisableNotifyCount keeps the handler
        /// from running again while it is working, and the finally block restores the counter even
        /// when an update throws.
        /// </summary>
        private void MedullaSingletonComponentClr_Idle(object sender, EventArgs e)
        {
            if (!DesignMode && 0 == DisableNotifyCount)
            {
                try
                {
                    DisableNotifyCount++;
                    if (NeedUpdateNeedEditList)
                    {
                        NeedUpdateNeedEditList = false;
                        UpdateListView();
                    }
                }
                catch (Exception ex)
                {
                    Medulla.DebugException(ex);
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Virtual mode needs a non-null item for every index, so out-of-range requests get an
        /// empty row.
        /// </summary>
        private void ListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if ((NeedEditItems == null) || e.ItemIndex >= NeedEditItems.Count)
            {
                e.Item = new ListViewItem();
                return;
            }
            e.Item = MakeLVI(NeedEditItems[e.ItemIndex]);
        }

        private void ListView_DoubleClick(object sender, EventArgs e)
        {
            Apply();
        }

        private void ListView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handled on KeyUp with SuppressKeyPress: Enter applies the current item and Delete
        /// removes the selection.
        /// </summary>
        private void ListView_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    Apply();
                    break;
                case Keys.Delete:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    RemoveItems();
                    break;
            }
        }

        /// <summary>
        /// Clicking the current sort column toggles the order; clicking another column starts it in
        /// Ascending order.
        /// </summary>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (Sorter.Column == e.Column)
            {
                if (Sorter.Order == SortOrder.Ascending)
                {
                    Sorter.Order = SortOrder.Descending;
                }
                else
                {
                    Sorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                Sorter.Column = e.Column;
                Sorter.Order = SortOrder.Ascending;
            }
            UpdateColumnText();
            SortItems();
        }

        private void ListView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void AddToolStripButton_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void RemoveToolStripButton_Click(object sender, EventArgs e)
        {
            RemoveItems();
        }

        /// <summary>
        /// Several files may be chosen; the dialog filter, set in InitializeComponent, limits the
        /// list to *.txt.
        /// </summary>
        private void LoadToolStripButton_Click(object sender, EventArgs e)
        {
            openFileDialog.Multiselect = true;
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                LoadFiles(openFileDialog.FileNames);
            }
        }

        private void PasteToolStripButton_Click(object sender, EventArgs e)
        {
            Paste();
        }

        /// <summary>
        /// Apply must run before RemoveItems, because removal changes which row is selected or
        /// focused.
        /// </summary>
        private void ApplyRemoveToolStripButton_Click(object sender, EventArgs e)
        {
            Apply();
            RemoveItems();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PrvDispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the list view fills the area under the tool strip in virtual detail
        /// mode, and its first three column headers match the indexes used by ColumnNames and
        /// ItemSorter.
        /// </summary>
        private void InitializeComponent()
        {
            listView = new ListView();
            clipColumnHeader = new ColumnHeader();
            tcColumnHeader = new ColumnHeader();
            gIDColumnHeader = new ColumnHeader();
            infoColumnHeader = new ColumnHeader();
            toolStrip = new ToolStrip();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripSeparator3 = new ToolStripSeparator();
            openFileDialog = new OpenFileDialog();
            loadToolStripButton = new ToolStripButton();
            addToolStripButton = new ToolStripButton();
            removeToolStripButton = new ToolStripButton();
            pasteToolStripButton = new ToolStripButton();
            applyRemoveToolStripButton = new ToolStripButton();
            toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // listView
            // 
            listView.AllowColumnReorder = true;
            listView.BackColor = Color.DimGray;
            listView.Columns.AddRange(new ColumnHeader[] { clipColumnHeader, tcColumnHeader, gIDColumnHeader, infoColumnHeader });
            listView.Dock = DockStyle.Fill;
            listView.ForeColor = Color.Silver;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.Location = new Point(0, 26);
            listView.Name = "listView";
            listView.Size = new Size(601, 420);
            listView.TabIndex = 0;
            listView.UseCompatibleStateImageBehavior = false;
            listView.View = View.Details;
            listView.VirtualMode = true;
            listView.ColumnClick += ListView_ColumnClick;
            listView.RetrieveVirtualItem += ListView_RetrieveVirtualItem;
            listView.DoubleClick += ListView_DoubleClick;
            listView.KeyDown += ListView_KeyDown;
            listView.KeyPress += ListView_KeyPress;
            listView.KeyUp += ListView_KeyUp;
            // 
            // clipColumnHeader
            // 
            clipColumnHeader.Text = "Clip";
            clipColumnHeader.Width = 200;
            // 
            // tcColumnHeader
            // 
            tcColumnHeader.Text = "Time Code";
            tcColumnHeader.Width = 80;
            // 
            // gIDColumnHeader
            // 
            gIDColumnHeader.Text = "ID";
            gIDColumnHeader.Width = 120;
            // 
            // infoColumnHeader
            // 
            infoColumnHeader.Text = "Info";
            infoColumnHeader.Width = 200;
            // 
            // toolStrip
            // 
            toolStrip.Font = new Font("Segoe UI", 9f);
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.ImageScalingSize = new Size(17, 17);
            toolStrip.Items.AddRange(new ToolStripItem[] { loadToolStripButton, toolStripSeparator1, addToolStripButton, removeToolStripButton, toolStripSeparator2, pasteToolStripButton, toolStripSeparator3, applyRemoveToolStripButton });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(601, 26);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 26);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 26);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 26);
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "File|*.txt";
            // 
            // loadToolStripButton
            // 
            loadToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            loadToolStripButton.Image = Properties.Resources.Flat_folder_open_s16;
            loadToolStripButton.ImageTransparentColor = Color.Magenta;
            loadToolStripButton.Name = "loadToolStripButton";
            loadToolStripButton.Size = new Size(24, 23);
            loadToolStripButton.Text = "Load";
            loadToolStripButton.Click += LoadToolStripButton_Click;
            // 
            // addToolStripButton
            // 
            addToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            addToolStripButton.Image = Properties.Resources.Flat_add_s16;
            addToolStripButton.ImageTransparentColor = Color.Magenta;
            addToolStripButton.Name = "addToolStripButton";
            addToolStripButton.Size = new Size(24, 23);
            addToolStripButton.Text = "Add";
            addToolStripButton.Click += AddToolStripButton_Click;
            // 
            // removeToolStripButton
            // 
            removeToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            removeToolStripButton.Image = Properties.Resources.Flat_remove_s16;
            removeToolStripButton.ImageTransparentColor = Color.Magenta;
            removeToolStripButton.Name = "removeToolStripButton";
            removeToolStripButton.Size = new Size(24, 23);
            removeToolStripButton.Text = "Remove";
            removeToolStripButton.Click += RemoveToolStripButton_Click;
            // 
            // pasteToolStripButton
            // 
            pasteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            pasteToolStripButton.Image = Properties.Resources.Flat_clipboard_s16;
            pasteToolStripButton.ImageTransparentColor = Color.Magenta;
            pasteToolStripButton.Name = "pasteToolStripButton";
            pasteToolStripButton.Size = new Size(24, 23);
            pasteToolStripButton.Text = "Paste";
            pasteToolStripButton.Click += PasteToolStripButton_Click;
            // 
            // applyRemoveToolStripButton
            // 
            applyRemoveToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            applyRemoveToolStripButton.Image = Properties.Resources.EjectTracker16;
            applyRemoveToolStripButton.ImageTransparentColor = Color.Magenta;
            applyRemoveToolStripButton.Name = "applyRemoveToolStripButton";
            applyRemoveToolStripButton.Size = new Size(24, 23);
            applyRemoveToolStripButton.Text = "Apply And Remove";
            applyRemoveToolStripButton.Click += ApplyRemoveToolStripButton_Click;
            // 
            // NeedEditControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(listView);
            Controls.Add(toolStrip);
            Name = "NeedEditControl";
            Size = new Size(601, 446);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
