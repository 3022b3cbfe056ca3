using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.FormControls {
  /// <summary>
  /// Lists the undo service's history (the protocol of what was done), newest entry last. The
  /// list follows the history on the application's idle ticks.
  /// </summary>
  public class UndoProtocolListViewControl : UserControl, ISupportInitialize {
    private readonly ListView listView;
    private MedullaUndoServiceComponentClr mUndoService;
    private int mShownCount = -1;

    public UndoProtocolListViewControl() {
      listView = new ListView();
      listView.Dock = DockStyle.Fill;
      listView.View = View.Details;
      listView.HeaderStyle = ColumnHeaderStyle.None;
      listView.FullRowSelect = true;
      listView.Columns.Add("", -2);
      Controls.Add(listView);
    }

    [Browsable(false)]
    public ListView ListView { get { return listView; } }

    [Category("Linking"), DefaultValue(null)]
    public MedullaUndoServiceComponentClr UndoService {
      get { return mUndoService; }
      set { mUndoService = value; mShownCount = -1; UpdateList(); }
    }

    public void BeginInit() { }

    public void EndInit() {
      if (!DesignMode)
        MedullaSingletonComponentClr.Idle += MedullaSingleton_Idle;
    }

    protected override void Dispose(bool disposing) {
      if (disposing)
        MedullaSingletonComponentClr.Idle -= MedullaSingleton_Idle;
      base.Dispose(disposing);
    }

    private void MedullaSingleton_Idle(object sender, EventArgs e) {
      UpdateList();
    }

    /// <summary>
    /// Refills the list when the history's length changed, and shows its last entry.
    /// </summary>
    public void UpdateList() {
      string[] history = mUndoService == null ? new string[0] : mUndoService.History;
      if (history.Length == mShownCount)
        return;
      mShownCount = history.Length;
      listView.BeginUpdate();
      listView.Items.Clear();
      foreach (string line in history)
        listView.Items.Add(line);
      listView.EndUpdate();
      if (listView.Items.Count > 0)
        listView.EnsureVisible(listView.Items.Count - 1);
    }
  }
}
