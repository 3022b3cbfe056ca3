/*
 * Toolbar control that drives a media clip bin and an optional list view. The MediaClipBin and
 * ListView setters attach to those objects' change events, whose handlers only set
 * NeedUpdateStates; the Medulla Idle handler later turns that flag into one UpdateStates pass that
 * enables or disables the buttons. The Show* properties choose which buttons and separators
 * UpdateLayout makes visible. Button clicks go through Perform* methods to the bin, to the list
 * view, or out through the EditProperties and OpenFolder events. The Idle subscription is made
 * only in EndInit outside design mode and is removed on disposal.
 */
using System;
using System.Drawing.Drawing2D;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using melveLia.MedullaClr;

using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.FormControls {
  public partial class MediaBinTools : UserControl, ISupportInitialize {

    /// <summary>
    /// While this counter is nonzero, the bin and list-view change handlers leave NeedUpdateStates
    /// alone, so changes in that span schedule no button refresh.
    /// </summary>
    private int DisableNotifyCount = 0;
    /// <summary>
    /// Dirty flag that change notifications set and the Idle handler clears, so a burst of events
    /// costs only one UpdateStates call.
    /// </summary>
    private bool NeedUpdateStates = false;
    private MediaBinComponent mMediaClipBin = null;
    private MediaBinListViewControl mListView = null;
    // CustomStuff start
    private bool mShowMoveUpDown = false;
    /// <summary>
    /// Together with mShowMoveUpDown, these visibility flags are read by UpdateLayout; all start
    /// false, so no button or separator is visible until a Show* property is set.
    /// </summary>
    private bool mShowAdd = false;
    private bool mShowRemove = false;
    private bool mShowProperty = false;
    private bool mShowOpenFolder = false;
    /// <summary>
    /// Only mListView_DoubleClick reads this; it has no effect on layout or button states.
    /// </summary>
    private bool mDoubleClickProperty = false;
    // CustomStuff end

    private bool Initialized = true;

    /// <summary>
    /// After InitializeComponent, the button captions are replaced with localized strings,
    /// overwriting the literal texts from the designer code; the open-folder button gets no
    /// caption.
    /// </summary>
    public MediaBinTools() {
      InitializeComponent();

      this.moveUpButton.Text = Localize.Txt_Button_MoveUp_E71CB7D7492C4EEEAEA80A582443FA1C;
      this.moveDownButton.Text = Localize.Txt_Button_MoveDown_824FC97166964660891CA1E713D2B43D;
      this.addButton.Text = Localize.Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4;
      this.removeButton.Text = Localize.Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78;
      this.propertyButton.Text = Localize.Txt_Button_Properties_2271A02442BB41B3A42E7A0F15269FF3;
    }
    // Ctor CTor end

    private void PrvDispose() {
      // The Idle handler is removed first, so no UpdateStates call reaches a control that is being
      // torn down.
      MedullaSingletonComponentClr.Idle -= new EventHandler(this.MedullaSingleton_Idle);
      // Nulling the links goes through their setters, which detach this control's handlers from
      // the bin and the list view; clearing the two events drops all outside subscribers.
      this.MediaClipBin = null;
      ListView = null;
      EditProperties = null;
      OpenFolder = null;
    }

    /// <summary>
    /// While Initialized is false, the MediaClipBin and Show* setters only store their values
    /// without calling UpdateStates or UpdateLayout; EndInit then applies everything once.
    /// </summary>
    public void BeginInit() {
      this.Initialized = false;
    }

    public void EndInit() {
      this.Initialized = true;
      // In the designer no layout or state pass runs and no Idle handler is attached, so the
      // buttons keep their designer visibility.
      if (!DesignMode) {
        this.UpdateLayout();
        this.UpdateStates();
        // The Idle handler is attached only here, so deferred refreshes from change events take
        // effect only after EndInit has run outside design mode.
        MedullaSingletonComponentClr.Idle += new EventHandler(this.MedullaSingleton_Idle);
      }
    }

    [Description("Edit Clip Properties, see ActionClips too")]
    public event EventHandler<MediaBinListViewControl.ItemEventArgs> EditProperties;

    public event EventHandler<MediaBinListViewControl.ItemEventArgs> OpenFolder;

    /// <summary>
    /// Raises EditProperties with the given clips; nothing happens when no handler is attached.
    /// </summary>
    public void OnEditProperties(MediaBinListViewControl.ItemEventArgs e) {
      if (this.EditProperties != null) {
        this.EditProperties(this, e);
      }
    }

    void OnEditProperties() {
      // The clips come from ActionClips, and the event is suppressed when that yields an empty
      // array, for example with no marked clips and no caret clip.
      MediaBinListViewControl.ItemEventArgs e = new MediaBinListViewControl.ItemEventArgs(this.ActionClips);
      if (e.Clips.Length > 0) {
        this.OnEditProperties(e);
      }
    }

    public void OnOpenFolder(MediaBinListViewControl.ItemEventArgs e) {
      if (this.OpenFolder != null) {
        this.OpenFolder(this, e);
      }
    }

    void OnOpenFolder() {
      // Unlike the properties variant, this raises the event even when ActionClips is empty, so
      // handlers must accept a zero-length Clips array.
      MediaBinListViewControl.ItemEventArgs e = new MediaBinListViewControl.ItemEventArgs(this.ActionClips);
      this.OnOpenFolder(e);
    }

    [Category("Linking"), DefaultValue(typeof(MediaBinComponent), "null")]
    public MediaBinComponent MediaClipBin {
      get { return this.mMediaClipBin; }
      // Assigning the same bin again does nothing; otherwise the handlers move from the old bin to
      // the new one, so only one bin at a time notifies this control.
      set { if (this.mMediaClipBin != value) {
          if (this.mMediaClipBin != null) {
            this.mMediaClipBin.BinClipsChanged -= new EventHandler(this.mMediaClipBin_BinClipsChanged);
            this.mMediaClipBin.CaretClipChanged -= new EventHandler(this.mMediaClipBin_CaretClipChanged);
            this.mMediaClipBin.SelectedClipsChanged -= new EventHandler(this.mMediaClipBin_SelectedClipsChanged);
          }
          this.mMediaClipBin = value;
          if (this.mMediaClipBin != null) {
            this.mMediaClipBin.BinClipsChanged += new EventHandler(this.mMediaClipBin_BinClipsChanged);
            this.mMediaClipBin.CaretClipChanged += new EventHandler(this.mMediaClipBin_CaretClipChanged);
            this.mMediaClipBin.SelectedClipsChanged += new EventHandler(this.mMediaClipBin_SelectedClipsChanged);
          }
          // Here the state refresh runs at once instead of waiting for Idle, except between
          // BeginInit and EndInit, where EndInit does it.
          if (this.Initialized) this.UpdateStates();
        }
      }
    }

    // Property MediaClipBin end

    private void mMediaClipBin_SelectedClipsChanged(object sender, EventArgs e) {
      // The three bin handlers and the list selection handler only mark the state dirty; the
      // actual refresh waits for the Idle handler.
      if (this.DisableNotifyCount == 0) {
        this.NeedUpdateStates = true;
      }
    }

    private void mMediaClipBin_CaretClipChanged(object sender, EventArgs e) {
      if (this.DisableNotifyCount == 0) {
        this.NeedUpdateStates = true;
      }
    }

    private void mMediaClipBin_BinClipsChanged(object sender, EventArgs e) {
      if (this.DisableNotifyCount == 0) {
        this.NeedUpdateStates = true;
      }
    }

    [Category("Linking"), DefaultValue(typeof(MediaBinListViewControl), "null")]
    public MediaBinListViewControl ListView {
      get { return this.mListView; }
      // Unlike MediaClipBin, changing the list view triggers no state refresh; the list supplies
      // only marked clips, deletion and double-click.
      set { if (this.mListView != value) {
          if (this.mListView != null) {
            this.mListView.DoubleClick -= new EventHandler(this.mListView_DoubleClick);
            this.mListView.SelectionChanged -= new EventHandler(this.mListView_SelectionChanged);
          }
          this.mListView = value;
          if (this.mListView != null) {
            this.mListView.DoubleClick += new EventHandler(this.mListView_DoubleClick);
            this.mListView.SelectionChanged += new EventHandler(this.mListView_SelectionChanged);
          }
        }
      }
    }

    void mListView_SelectionChanged(object sender, EventArgs e) {
      if (this.DisableNotifyCount == 0) {
        this.NeedUpdateStates = true;
      }
    }

    void mListView_DoubleClick(object sender, EventArgs e) {
      // Double-clicks open properties only at runtime and only when DoubleClickProperty is set;
      // they go through PerformProperty, so handler exceptions are caught there.
      if (!DesignMode && this.DoubleClickProperty) {
        this.PerformProperty();
      }
    }

    // CustomStuff start
    [Category("Gadgets"), DefaultValue(false)]
    public bool ShowMoveUpDown {
      get { return this.mShowMoveUpDown; }
      // Each Show* setter rebuilds visibility only on a real change and only outside
      // BeginInit/EndInit.
      set { if (this.mShowMoveUpDown != value) {
          this.mShowMoveUpDown = value;
          if (this.Initialized) {
            this.UpdateLayout();
          }
        }
      }
    }

    [Category("Gadgets"), DefaultValue(false)]
    public bool ShowAdd {
      get { return this.mShowAdd; }
      set { if (this.mShowAdd != value) {
          this.mShowAdd = value;
          if (this.Initialized) {
            this.UpdateLayout();
          }
        }
      }
    }

    [Category("Gadgets"), DefaultValue(false)]
    public bool ShowRemove {
      get { return this.mShowRemove; }
      set { if (this.mShowRemove != value) {
          this.mShowRemove = value;
          if (this.Initialized) {
            this.UpdateLayout();
          }
        }
      }
    }

    [Category("Gadgets"), DefaultValue(false)]
    public bool ShowProperty {
      get { return this.mShowProperty; }
      set { if (this.mShowProperty != value) {
          this.mShowProperty = value;
          if (this.Initialized) {
            this.UpdateLayout();
          }
        }
      }
    }

    [Category("Gadgets"), DefaultValue(false)]
    public bool ShowOpenFolder {
      get { return this.mShowOpenFolder; }
      set { if (this.mShowOpenFolder != value) {
          this.mShowOpenFolder = value;
          if (this.Initialized) {
            this.UpdateLayout();
          }
        }
      }
    }

    [Category("Action"), DefaultValue(false)]
    public bool DoubleClickProperty {
      get { return this.mDoubleClickProperty; }
      set { this.mDoubleClickProperty = value; }
    }
    // CustomStuff end

    [Browsable(false)]
    public MediaClip[] ActionClips {
      get {
        // Marked clips in the list view take priority: with two marked clips and a caret clip,
        // both marked clips are returned and the caret is ignored. Otherwise the caret clip alone
        // is returned, else an empty array, never null.
        if (this.ListView != null && this.ListView.MarkedClips.Length > 0) {
          return this.ListView.MarkedClips;
        }
        if (this.MediaClipBin != null && this.MediaClipBin.CaretClip != null) {
          return new MediaClip[] { this.MediaClipBin.CaretClip };
        }
        return new MediaClip[] { };
      }
    }

    private void UpdateStates() {
      bool hasClip = false;
      bool hasBin = false;
      bool isFirstClip = false;
      bool isLastClip = false;
      // Without a bin or a clip list, every flag stays false, which disables all buttons including
      // open folder.
      if (this.MediaClipBin != null && this.MediaClipBin.BinClips != null) {
        hasBin = this.MediaClipBin.BinClips.Count > 0;
        if (this.MediaClipBin.CaretClip != null) {
          hasClip = true;
          // The first/last tests compare the caret clip by reference with the ends of BinClips.
          // With clips A, B, C and caret A, Move Up is disabled and Move Down is enabled; with a
          // single clip, both are disabled.
          isFirstClip = this.MediaClipBin.BinClips[0] == this.MediaClipBin.CaretClip;
          isLastClip = this.MediaClipBin.BinClips[this.MediaClipBin.BinClips.Count - 1] == this.MediaClipBin.CaretClip;
        }
      }
      // Add, Properties and Remove depend only on a caret clip existing, while Open Folder needs
      // only a non-empty bin.
      this.addButton.Enabled = hasClip;

      this.propertyButton.Enabled = hasClip;
      this.openFolderButton.Enabled = hasBin;

      this.removeButton.Enabled = hasClip;
      this.moveUpButton.Enabled = (hasClip && !isFirstClip);
      this.moveDownButton.Enabled = (hasClip && !isLastClip);
    }

    private void UpdateLayout() {
      // The properties separator follows ShowProperty only, so with just ShowOpenFolder set, the
      // folder button appears with no separator after it.
      this.propertyButton.Visible = this.ShowProperty;
      this.openFolderButton.Visible = this.ShowOpenFolder;
      this.propSeparator.Visible = this.ShowProperty;

      this.moveUpButton.Visible = this.ShowMoveUpDown;
      this.moveDownButton.Visible = this.ShowMoveUpDown;

      this.addButton.Visible = this.ShowAdd;
      this.removeButton.Visible = this.ShowRemove;
      // The add/remove separator shows if either of its buttons does.
      this.addRemSeparator.Visible = this.ShowAdd || this.ShowRemove;
    }

    private void PerformAdd() {
      if (this.MediaClipBin != null) {
        // Add works on the bin's caret clip, not on the list view's marked clips.
        this.MediaClipBin.DuplicateCaretClip(true);
      }
    }

    private void PerformRemove() {
      // A linked list view takes precedence for removal, so the bin's RemoveSelectedClips is used
      // only when no list view is set.
      if (this.ListView != null) {
        this.ListView.PerformDelete();
      }
      else if (this.MediaClipBin != null) {
        this.MediaClipBin.RemoveSelectedClips();
      }
    }

    private void PerformMoveUp() {
      // Reordering acts on the caret clip only and is handed to the bin's clip collection; the
      // cast requires BinClips to implement IContainerCollection<MediaClip> and throws otherwise.
      if (this.MediaClipBin != null && this.MediaClipBin.CaretClip != null) {
        ((melveLia.pSystemClr.ContainerClr.IContainerCollection<MediaClip>)this.MediaClipBin.BinClips).MoveBefore(this.MediaClipBin.CaretClip, this.MediaClipBin.CaretClip);
      }
    }

    private void PerformMoveDown() {
      if (this.MediaClipBin != null && this.MediaClipBin.CaretClip != null) {
        ((melveLia.pSystemClr.ContainerClr.IContainerCollection<MediaClip>)this.MediaClipBin.BinClips).MoveAfter(this.MediaClipBin.CaretClip, this.MediaClipBin.CaretClip);
      }
    }

    private void PerformProperty() {
      // Exceptions from EditProperties handlers are reported through Medulla.VerboseException
      // instead of escaping the toolbar click or the list double-click.
      try {
        this.OnEditProperties();
      }
      catch (Exception ex) {
        Medulla.VerboseException(ex);
      }
    }

    private void PerformOpenFolder() {
      // Exceptions from OpenFolder handlers are reported the same way and do not escape the click.
      try {
        this.OnOpenFolder();
      }
      catch (Exception ex) {
        Medulla.VerboseException(ex);
      }
    }

    // PerformNon/ideneOperation end

    // Medulla Idle
    private void MedullaSingleton_Idle(object sender, EventArgs e) {
      // The flag is cleared before UpdateStates, so a change raised during the refresh sets it
      // again and is handled on the next Idle.
      if (this.NeedUpdateStates) {
        this.NeedUpdateStates = false;
        this.UpdateStates();
      }
    }

    // Eventhandlers

    private void addButton_Click(object sender, EventArgs e) {
      this.PerformAdd();
    }

    private void removeButton_Click(object sender, EventArgs e) {
      this.PerformRemove();
    }

    private void moveUpButton_Click(object sender, EventArgs e) {
      this.PerformMoveUp();
    }

    private void moveDownButton_Click(object sender, EventArgs e) {
      this.PerformMoveDown();
    }

    private void propertyButton_Click(object sender, EventArgs e) {
      this.PerformProperty();
    }

    private void openFolderButton_Click(object sender, EventArgs e) {
      this.PerformOpenFolder();
    }

    protected override void Dispose(bool disposing) {
      // PrvDispose detaches from the bin, the list view and the Idle event before base disposal
      // tears down the child controls.
      if (disposing) {
        PrvDispose();
      }
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  }
}
