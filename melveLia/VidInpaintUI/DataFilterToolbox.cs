/*
 * A toolbar control that reflects the filter state of a linked data service and drives how a
 * linked filter list view is displayed. Setting DataService and ViewControl subscribes to their
 * change events. Those handlers refresh the clear button and rebuild one menu item per filter
 * group, except between BeginInit and EndInit or while DisableNotifyCount is nonzero. Group items
 * are rebuilt only when the service's modify counter has changed, and clicking one removes that
 * group inside a Begin/End setup bracket. The view drop-down reads and writes the view's layout
 * and highlight flag, and Dispose drops both links.
 */
using melveLia.VidInpaintServive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.MetaDataClr;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;

    /// <summary>
    /// User control for CDataFilterToolbox.
    /// </summary>
    public partial class DataFilterToolbox : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Both change handlers refresh only while this counter is zero.
        /// </summary>
        int DisableNotifyCount;
        /// <summary>
        /// Holds only the group items this control added, so a rebuild removes these and leaves the
        /// designer-built buttons on the strip.
        /// </summary>
        readonly List<ToolStripMenuItem> FilterToolStripEntries;
        /// <summary>
        /// Counter value the group items were last built from. It starts at 0, so a service whose
        /// counter is still 0 gets no group items until the counter changes.
        /// </summary>
        uint LastFilterCriteriaModifyCounter;
        /// <summary>
        /// Defaults to true so that a control created without BeginInit/EndInit reacts to events at
        /// once.
        /// </summary>
        bool Initialized = true;
        DataServiceComponentClr mDataService;
        DataFilterListView mViewControl;


        public DataFilterToolbox()
        {
            // Must run first, because every other member works with the strip items it creates.
            InitializeComponent();

            // init data
            this.FilterToolStripEntries = new List<ToolStripMenuItem>();
        }

        
        /// <summary>
        /// clean up
        /// </summary>
        private void PrvDispose()
        {
            // Assigning null through the properties unsubscribes the handlers, so the service and
            // view no longer reference this control.
            this.DataService = null;
            this.ViewControl = null;
        }

        #region ISupportInitialize interface

        /// <summary>
        /// Begins initialization.
        /// </summary>
        public void BeginInit()
        {
            // Stops both change handlers from refreshing until EndInit.
            this.Initialized = false;
        }

        /// <summary>
        /// Ends initialization and updates localized text.
        /// </summary>
        public void EndInit()
        {
            this.Initialized = true;
            if ( !this.DesignMode )
            {
                // Runs only at run time, so in the designer the items keep the texts set in
                // InitializeComponent.
                this.UpdateLocalizeText();
            }
        }

        #endregion


        /// <summary>
        /// Represents the current data service component.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(DataServiceComponentClr), "")]
        public DataServiceComponentClr DataService
        {
            get { return this.mDataService; }
            set
            {
                // The reference check means reassigning the same service does not subscribe the
                // handler a second time.
                if ( !ReferenceEquals(this.mDataService, value) )
                {
                    if ( this.mDataService != null )
                    {
                        // The old service is unhooked before it is replaced, so only one service
                        // can trigger refreshes.
                        this.mDataService.PropertyChanged -= this.DataService_PropertyChangedChanged;
                    }

                    this.mDataService = value;
                    
                    if ( this.mDataService != null )
                    {
                        this.mDataService.PropertyChanged += this.DataService_PropertyChangedChanged;
                    }
                }
            }
        }
        
        private void DataService_PropertyChangedChanged(object sender, EventArgs e)
        {
            if ( this.Initialized && this.DisableNotifyCount == 0 )
            {
                // Both refreshes run on every notification, but UpdateFilterToolList skips its
                // rebuild when the modify counter is unchanged.
                this.UpdateToolbox();
                this.UpdateFilterToolList();
            }
        }




        /// <summary>
        /// Represents the linked filter list view.
        /// </summary>
        [Category("Linking")]
        public DataFilterListView ViewControl
        {
            get { return this.mViewControl; }
            set
            {
                // Uses the same guard as DataService, so reassigning the same view adds no
                // duplicate StyleChanged handler.
                if ( this.mViewControl != value )
                {
                    if ( this.mViewControl != null )
                    {
                        this.mViewControl.StyleChanged -= this.ViewControl_StyleChanged;
                    }

                    this.mViewControl = value;

                    if ( this.mViewControl != null )
                    {
                        this.mViewControl.StyleChanged += this.ViewControl_StyleChanged;
                    }
                }
            }
        }

        private void ViewControl_StyleChanged(object sender, EventArgs e)
        {
            if ( this.Initialized && this.DisableNotifyCount == 0 )
            {
                this.UpdateToolbox();
            }
        }


        /// <summary>
        /// Gets or set type of set style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public View ViewType
        {
            get
            {
                // With no view linked this reports Details, and the setter does nothing.
                return ( this.ViewControl != null ) ? this.ViewControl.ViewType : View.Details;
            }
            set
            {
                if ( this.ViewControl != null )
                {
                    this.ViewControl.ViewType = value;
                }
            }
        }
        
        
        private void UpdateLocalizeText()
        {
            // Only the clear button takes a resource string; the view item texts are fixed.
            this.clearFilterButton.Text = Localize.Standard_Clear_65504EB460A9442AACB5996F4A178A44;

            this.largeIconViewMenuItem.Text = "Large Images";
            this.smallIconViewMenuItem.Text = "Small Images";
            this.detailsViewMenuItem.Text = "List";

            this.highlightStyleMenuItem.Text = "Mark Object";
        }

        /// <summary>
        /// Updates toolbox.
        /// </summary>
        private void UpdateToolbox()
        {
            if ( this.DataService != null )
            {
                // The tooltip is built as "{clear}: {active filter name} {criteria}". For example,
                // with resource texts "Clear" and "Filter Criteria" and active filter "A", it
                // reads "Clear: A Filter Criteria".
                this.clearFilterButton.ToolTipText = 
                    string.Format("{0}: {1} {2}", Localize.Standard_Clear_65504EB460A9442AACB5996F4A178A44, this.DataService.ActiveFilterName, Localize.Standard_FilterCriteria_839DF63BCF0D41FFB3E5163BAD4B1B1E);
                // With no service linked, the button keeps its previous text and enabled state.
                this.clearFilterButton.Enabled = this.DataService.HasFilterCriteria;
            }
        }




        private void UpdateFilterToolList()
        {
            if ( this.DataService != null && (this.DataService.FilterCriteriaModifyCounter != this.LastFilterCriteriaModifyCounter) )
            {
                this.LastFilterCriteriaModifyCounter = this.DataService.FilterCriteriaModifyCounter;

                // cleanup tool list
                foreach ( ToolStripMenuItem MenuItem in this.FilterToolStripEntries )
                {
                    // Removes only the items added by earlier rebuilds.
                    this.criteriaToolStrip.Items.Remove(MenuItem);
                }
                this.FilterToolStripEntries.Clear();

                // Each group id gives at most one menu item, and only if at least one criterion
                // carries that id.
                foreach ( Guid GroupID in this.DataService.GetFilterGroupIDs())
                {
                    DataServiceComponentClr.CFilterCriteria Filter = null;
                    int Count = 0;
                    string Tip = "";
                    List<DataServiceComponentClr.CFilterCriteria> AddedFilter = new List<DataServiceComponentClr.CFilterCriteria>();
                    // The full criteria list is scanned once for every group.
                    foreach ( DataServiceComponentClr.CFilterCriteria Entry in this.DataService.FilterCriteria )
                    {
                        if ( Entry.GroupID == GroupID )
                        {
                            Count++;
                            // The 11th matching entry appends "\n..." and ends the scan, so at
                            // most 10 entries contribute lines. Duplicates also count toward the
                            // 10.
                            if ( Count > 10 ) // no more than 10 entries per menu item
                            {
                                Tip += "\n...";
                                break;
                            }

                            // try to find first filter in group
                            if ( Filter == null )
                            {
                                // The first entry in the group sets the icon and restarts the
                                // tooltip with the menu text for its criteria mode.
                                Filter = Entry;
                                Tip = DataServiceComponentClr.FilterMenuText(Filter.Criteria);
                                Tip += "\n";
                            }

                            // dont show it twice in tooltip
                            bool IsUsed = false;
                            // An entry is listed once per source media id and time code pair. A
                            // repeat still adds "#" and still counts.
                            AddedFilter.ForEach(e =>
                            {
                                if (e.SourceMediaID == Entry.SourceMediaID && e.TC == Entry.TC)
                                {
                                    IsUsed = true;
                                }
                            });
                            if ( !IsUsed )
                            {
                                Tip += "\n" + this.GetFilterToolTipText(Entry);
                                AddedFilter.Add(Entry);
                            }

                            // The "#" is added after every matching entry. For entries A and B on
                            // different media, Tip is menuText + "\n" + "\n" + tip(A) + "#" + "\n"
                            // + tip(B) + "#".
                            Tip += "#";
                        }
                    }

                    // filter found
                    if ( Filter != null )
                    {
                        string Text;
                        Image Icon = null;
                        switch (Filter.Criteria)
                        {
                            // The empty default label falls through to Include, so any other mode
                            // shows the plus icon.
                            default:

                            case DataServiceComponentClr.CriteriaMode.Include:
                                Text = "+";
                                Icon = Properties.Resources.Flat_plus_s16;
                                break;
                            case DataServiceComponentClr.CriteriaMode.Exclude:
                                Text = "-";
                                Icon = Properties.Resources.Flat_minus_s16;
                                break;
                            case DataServiceComponentClr.CriteriaMode.IgnoreLayer:
                                Text = "DEL";
                                Icon = Properties.Resources.Flat_remove_s16;
                                break;
                        }

                        // Tag carries the group id because the click lambda reads it back from the
                        // sender.
                        ToolStripMenuItem MenuItem = new ToolStripMenuItem(Text)
                        {
                            Tag = GroupID,
                            ToolTipText = Tip,
                            DisplayStyle = ToolStripItemDisplayStyle.Image,
                            Image = Icon
                        };
                        // The item is not removed here. It disappears only when a later rebuild
                        // runs after the counter changes.
                        MenuItem.Click += (object s, EventArgs e) =>
                        {
                            Guid GID = (Guid)((ToolStripMenuItem)s).Tag;
                            this.DataService.BeginSetupFilterCriteria();
                            this.DataService.RemoveFilterCriteriaGroup(GID);
                            this.DataService.EndSetupFilterCriteria();
                        };
                        this.FilterToolStripEntries.Add(MenuItem);
                        this.criteriaToolStrip.Items.Add(MenuItem);
                    }
                }
            }
        }

        
        /// <summary>
        /// Return filter tooltip text.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private string GetFilterToolTipText(DataServiceComponentClr.CFilterCriteria filter)
        {
            // If no clip matches the id, the file name part is left empty.
            MediaClip Clip = this.DataService.MediaBin.BinClips.FindByGID(filter.SourceMediaID);
            string FileName = (Clip != null) ? Path.GetFileName(Clip.FileName) : "";
            string TimeCode;
            string Format1 = "{0}";
            // The time text comes from one of three cases: a disabled or invalid time code means
            // whole layers, a valid capture time gives a wall-clock time, and anything else gives
            // SMPTE text.
            if ( melveLia.MedullaClr.MediaClr.TimeCode.IsDisabledOrInvalid(filter.TC) )
            {
                TimeCode = Localize.Standard_AllDataFromEntireLayers_5BC042A919634E748D8CD1517EF3B734;
            }
            else if ( Clip != null && Clip.MediaFileInf != null && !MedullaDateTime.IsDisabledOrInvalid(Clip.MediaFileInf.CaptureDateTime) )
            {
                DateTime TcTime = Clip.MediaFileInf.CaptureDateTime.ToLocaleDateTime();
                // The duration is added as seconds. For example, a capture time of 10:00:00 with
                // Duration 90 gives 10:01:30.
                TcTime = TcTime.AddSeconds(filter.TC.Duration);

                TimeCode = string.Format(Format1, TcTime.ToString());
            }
            else
            {
                TimeCode = string.Format(Format1, MedullaMedia.SmpteTimeCodeTextFrom(filter.TC));
            }

            // The result always ends in " | ". With no clip found it reads "time |  | ".
            return TimeCode + " | " + FileName + " | ";
        }

        private void ViewMenuItem_Click(object sender, EventArgs e)
        {
            // The cast requires the sender to be a ToolStripMenuItem. Any other item matches no
            // branch and leaves the view unchanged.
            ToolStripMenuItem MenuItem = (ToolStripMenuItem)sender;
            if ( MenuItem == this.largeIconViewMenuItem )
            {
                this.ViewType = View.LargeIcon;
            }
            else if ( MenuItem == this.smallIconViewMenuItem )
            {
                this.ViewType = View.SmallIcon;
            }
            else if ( MenuItem == this.detailsViewMenuItem )
            {
                this.ViewType = View.Details;
            }
        }

        private void ClearFilterButton_Click(object sender, EventArgs e)
        {
            Medulla.VerboseEvent("DataFilterToolbox: ClearFilterCriteria");
            // This handler does not refresh the button; that happens in
            // DataService_PropertyChangedChanged.
            this.DataService.ClearFilterCriteria();
        }

        private void HighlightStyleMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first, and then the view's flag is set from it, so the two
            // stay equal after each click.
            this.highlightStyleMenuItem.Checked = !this.highlightStyleMenuItem.Checked;
            this.ViewControl.DrawHighlightObject = this.highlightStyleMenuItem.Checked;
        }

        private void ViewTypeDropDownButton_DropDownOpening(object sender, EventArgs e)
        {
            // The check marks are synced from the view each time the menu opens, since the view's
            // state may have changed elsewhere.
            this.highlightStyleMenuItem.Checked = this.ViewControl.DrawHighlightObject;
            this.largeIconViewMenuItem.Checked = (this.ViewType == View.LargeIcon);
            this.smallIconViewMenuItem.Checked = (this.ViewType == View.SmallIcon);
            this.detailsViewMenuItem.Checked = (this.ViewType == View.Details);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // The service and view links are released before the designer container is disposed.
            if (disposing)
            {
                // The links are dropped before base disposal, so no handler of this control stays
                // subscribed afterwards.
                this.PrvDispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
