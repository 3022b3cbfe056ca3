using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// Time slices of the media, kept in a tree view: New Slice adds the current cut range (into
  /// the selected folder), New Folder adds a folder, Delete removes the selected node. Selecting
  /// a slice sets the media's cut range to it and moves the playback there.
  /// </summary>
  public class MediaTimeSliceService : Component, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    /// <summary>A slice's range, held in its tree node's Tag.</summary>
    public class Slice
    {
      public double CutIn;
      public double CutOut;
    }

    private ValueTreeView mTreeView;
    private ToolStripButton mNewSliceToolStripButton;
    private ToolStripButton mNewFolderToolStripButton;
    private ToolStripButton mDeleteToolStripButton;

    public MediaTimeSliceService() { }

    public MediaTimeSliceService( IContainer container) : this()
    {
      // It is added to the container so that it is disposed along with it.
      container?.Add( this);
    }

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBin { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPlaybackComponent MediaPlayback { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPropertyComponent MediaProperty { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public ValueTreeView TreeView
    {
      get { return mTreeView; }
      set
      {
        // This hooks the inner TreeView's AfterSelect, after the old view is unhooked.
        if( mTreeView != null)
          mTreeView.TreeView.AfterSelect -= TreeView_AfterSelect;
        mTreeView = value;
        if( mTreeView != null)
          mTreeView.TreeView.AfterSelect += TreeView_AfterSelect;
      }
    }

    [DefaultValue( null)]
    public ToolStripButton NewSliceToolStripButton
    {
      get { return mNewSliceToolStripButton; }
      set { Hook( ref mNewSliceToolStripButton, value, NewSlice_Click); }
    }

    [DefaultValue( null)]
    public ToolStripButton NewFolderToolStripButton
    {
      get { return mNewFolderToolStripButton; }
      set { Hook( ref mNewFolderToolStripButton, value, NewFolder_Click); }
    }

    [DefaultValue( null)]
    public ToolStripButton DeleteToolStripButton
    {
      get { return mDeleteToolStripButton; }
      set { Hook( ref mDeleteToolStripButton, value, Delete_Click); }
    }

    /// <summary>
    /// The handler comes off the old button before it goes on the new one, and null unhooks.
    /// </summary>
    private static void Hook( ref ToolStripButton field, ToolStripButton value, EventHandler click)
    {
      if( field != null)
        field.Click -= click;
      field = value;
      if( field != null)
        field.Click += click;
    }

    /// <summary>The nodes a new one goes into: the selected folder's, or the tree's.</summary>
    private TreeNodeCollection TargetNodes
    {
      get
      {
        // This needs a linked tree view. A selected slice takes the new node beside it, in its
        // parent folder or at the top level, while a selected folder takes it inside.
        TreeNode selected = mTreeView.TreeView.SelectedNode;
        if( selected == null)
          return mTreeView.TreeView.Nodes;
        return selected.Tag is Slice ? (selected.Parent?.Nodes ?? mTreeView.TreeView.Nodes) : selected.Nodes;
      }
    }

    private void NewSlice_Click( object sender, EventArgs e)
    {
      // The range comes from the media property, so it must be linked and online.
      if( mTreeView == null || MediaProperty == null || !MediaProperty.Online)
        return;
      Slice slice = new Slice { CutIn = MediaProperty.MediaCutInTime, CutOut = MediaProperty.MediaCutOutTime };
      // The text shows the time codes, while the Slice keeps the times as numbers.
      TreeNode node = new TreeNode( MediaProperty.MediaCutInTimeCode + " - " + MediaProperty.MediaCutOutTimeCode) { Tag = slice };
      TargetNodes.Add( node);
      // Selecting the new slice raises AfterSelect, which sets the same range again and moves the
      // playback to its start.
      mTreeView.TreeView.SelectedNode = node;
    }

    private void NewFolder_Click( object sender, EventArgs e)
    {
      if( mTreeView == null)
        return;
      TreeNode node = new TreeNode( "Folder");
      TargetNodes.Add( node);
      mTreeView.TreeView.SelectedNode = node;
    }

    private void Delete_Click( object sender, EventArgs e)
    {
      // Remove takes the whole subtree, so deleting a folder deletes its slices.
      mTreeView?.TreeView.SelectedNode?.Remove();
    }

    private void TreeView_AfterSelect( object sender, TreeViewEventArgs e)
    {
      Slice slice = e.Node.Tag as Slice;
      if( slice == null || MediaProperty == null || !MediaProperty.Online)
        return;
      // Folders and an offline property never get here. The cut range is set first, then the
      // playback moves to the cut in.
      MediaProperty.MediaCutInTime = slice.CutIn;
      MediaProperty.MediaCutOutTime = slice.CutOut;
      MediaProperty.MediaTime = slice.CutIn;
    }
  }
}
