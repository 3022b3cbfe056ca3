using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using melveLia.VidInpaintServive;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// Presets kept in a tree view, in folders: New Preset asks the program for the data to keep
  /// (UpdatePresetData), a double click hands a preset back to it (ApplyPresetData), New Folder
  /// and Delete edit the tree. AligibleStatus lets the program tell which of these fit now. The
  /// tree is kept in the user's file named after the value tree's FileID.
  /// </summary>
  public class PresetValueTreeService : Component, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    /// <summary>A preset: the kind of data and the data (a value set's bytes).</summary>
    private class Entry
    {
      public Guid DataType;
      public byte[] Data;
    }

    public class PresetDataEventArgs : EventArgs
    {
      public string Name;
      public Guid DataType;
      public ComObject Preset;
      /// <summary>What of the program's state the preset keeps (null: all of it).</summary>
      public EffectParamFilterType? Filter;
      public bool Cancel;
    }

    public class AligibleStatusEventArgs : EventArgs
    {
      /// <summary>The kind of the preset selected (Guid.Empty for none).</summary>
      public Guid DataType;
      public bool ApplyPresetAligible;
      public bool UpdatePresetAligible;
      public bool AddPresetAligible;
    }

    private ValueTreeView mTreeView;
    private ToolStripButton mNewPresetToolStripButton;
    private ToolStripButton mNewFolderToolStripButton;
    private ToolStripButton mDeleteToolStripButton;
    private string mFileName;
    private bool mModified;

    public PresetValueTreeService() { }

    public PresetValueTreeService( IContainer container) : this()
    {
      container?.Add( this);
    }

    public event EventHandler<PresetDataEventArgs> UpdatePresetData;
    public event EventHandler<PresetDataEventArgs> ApplyPresetData;
    public event EventHandler<AligibleStatusEventArgs> AligibleStatus;

    /// <summary>The value tree whose FileID names the presets' file.</summary>
    [Category( "Linking"), DefaultValue( null)]
    public MedullaValueTreeComponentClr Values { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public ValueTreeView TreeView
    {
      get { return mTreeView; }
      set
      {
        if( mTreeView != null)
        {
          mTreeView.TreeView.AfterSelect -= TreeView_AfterSelect;
          mTreeView.TreeView.NodeMouseDoubleClick -= TreeView_NodeMouseDoubleClick;
        }
        mTreeView = value;
        if( mTreeView != null)
        {
          mTreeView.TreeView.AfterSelect += TreeView_AfterSelect;
          mTreeView.TreeView.NodeMouseDoubleClick += TreeView_NodeMouseDoubleClick;
        }
      }
    }

    [DefaultValue( null)]
    public ToolStripButton NewPresetToolStripButton
    {
      get { return mNewPresetToolStripButton; }
      set { Hook( ref mNewPresetToolStripButton, value, ( s, e) => NewPreset()); }
    }

    [DefaultValue( null)]
    public ToolStripButton NewFolderToolStripButton
    {
      get { return mNewFolderToolStripButton; }
      set { Hook( ref mNewFolderToolStripButton, value, ( s, e) => NewFolder()); }
    }

    [DefaultValue( null)]
    public ToolStripButton DeleteToolStripButton
    {
      get { return mDeleteToolStripButton; }
      set { Hook( ref mDeleteToolStripButton, value, ( s, e) => DeleteSelected()); }
    }

    private static void Hook( ref ToolStripButton field, ToolStripButton value, EventHandler click)
    {
      field = value;
      if( field != null)
        field.Click += click;
    }

    /// <summary>With it, AutoSave writes the presets only when they were changed.</summary>
    [DefaultValue( false)]
    public bool AutoSaveChangedValues { get; set; }

    /// <summary>The file the presets are kept in; AutoMasterPresetFileName sets it.</summary>
    [DefaultValue( null)]
    public string FileName
    {
      get { return mFileName; }
      set { mFileName = value; }
    }

    /// <summary>
    /// Names the presets' file after the value tree's FileID, in the user's application data.
    /// </summary>
    public void AutoMasterPresetFileName()
    {
      Guid id = Values != null ? Values.FileID : Guid.Empty;
      string folder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData), "melveLia", "Presets");
      mFileName = Path.Combine( folder, id.ToString( "B").ToUpperInvariant() + ".xml");
    }

    private TreeNodeCollection RootNodes
    {
      get { return mTreeView.TreeView.Nodes; }
    }

    /// <summary>Reads the presets' file into the tree; a missing file leaves it empty.</summary>
    public void AutoLoad()
    {
      if( mFileName == null)
        AutoMasterPresetFileName();
      if( mTreeView == null || !File.Exists( mFileName))
        return;
      XmlDocument doc = new XmlDocument();
      doc.Load( mFileName);
      RootNodes.Clear();
      ReadNodes( doc.DocumentElement, RootNodes);
      mModified = false;
      UpdateButtons();
    }

    /// <summary>Writes the tree to the presets' file (with AutoSaveChangedValues only if changed).</summary>
    public void AutoSave()
    {
      if( mTreeView == null || ( AutoSaveChangedValues && !mModified))
        return;
      if( mFileName == null)
        AutoMasterPresetFileName();
      Directory.CreateDirectory( Path.GetDirectoryName( mFileName));
      XmlDocument doc = new XmlDocument();
      doc.AppendChild( doc.CreateElement( "Presets"));
      WriteNodes( doc.DocumentElement, RootNodes);
      doc.Save( mFileName);
      mModified = false;
    }

    private void ReadNodes( XmlElement parent, TreeNodeCollection nodes)
    {
      foreach( XmlElement e in parent.ChildNodes)
      {
        string name = e.GetAttribute( "Name");
        TreeNode node = new TreeNode( LocalizedText( name)) { Name = name };
        if( e.Name == "Preset")
          node.Tag = new Entry { DataType = new Guid( e.GetAttribute( "DataType")), Data = Convert.FromBase64String( e.InnerText) };
        else
          ReadNodes( e, node.Nodes);
        nodes.Add( node);
      }
    }

    private static void WriteNodes( XmlElement parent, TreeNodeCollection nodes)
    {
      foreach( TreeNode node in nodes)
      {
        Entry entry = node.Tag as Entry;
        XmlElement e = parent.OwnerDocument.CreateElement( entry != null ? "Preset" : "Folder");
        e.SetAttribute( "Name", string.IsNullOrEmpty( node.Name) ? node.Text : node.Name);
        if( entry != null)
        {
          e.SetAttribute( "DataType", entry.DataType.ToString());
          e.InnerText = Convert.ToBase64String( entry.Data);
        }
        else
        {
          WriteNodes( e, node.Nodes);
        }
        parent.AppendChild( e);
      }
    }

    /// <summary>A name that is an id the view's localizer knows shows as its text.</summary>
    private string LocalizedText( string name)
    {
      Guid id;
      ITextLocalizerClr localizer = mTreeView.TextLocalizer;
      if( localizer != null && Guid.TryParse( name, out id) && localizer.Contains( id))
        return localizer.GetText( id);
      return name;
    }

    private Entry SelectedEntry
    {
      get { return mTreeView?.TreeView.SelectedNode?.Tag as Entry; }
    }

    /// <summary>The nodes a new one goes into: the selected folder's, or the tree's.</summary>
    private TreeNodeCollection TargetNodes
    {
      get
      {
        TreeNode selected = mTreeView.TreeView.SelectedNode;
        if( selected == null)
          return RootNodes;
        return selected.Tag is Entry ? ( selected.Parent?.Nodes ?? RootNodes) : selected.Nodes;
      }
    }

    private AligibleStatusEventArgs QueryAligibleStatus()
    {
      Entry entry = SelectedEntry;
      AligibleStatusEventArgs e = new AligibleStatusEventArgs { DataType = entry != null ? entry.DataType : Guid.Empty };
      AligibleStatus?.Invoke( this, e);
      return e;
    }

    private void UpdateButtons()
    {
      AligibleStatusEventArgs e = QueryAligibleStatus();
      if( mNewPresetToolStripButton != null)
        mNewPresetToolStripButton.Enabled = e.AddPresetAligible;
      if( mDeleteToolStripButton != null)
        mDeleteToolStripButton.Enabled = mTreeView?.TreeView.SelectedNode != null;
    }

    /// <summary>Asks the program for the data to keep and adds it as a preset.</summary>
    public bool NewPreset()
    {
      if( mTreeView == null || !QueryAligibleStatus().AddPresetAligible)
        return false;
      PresetDataEventArgs e = new PresetDataEventArgs { Name = "Preset" };
      UpdatePresetData?.Invoke( this, e);
      if( e.Cancel || e.Preset == null)
        return false;
      byte[] data;
      using( ValueSetObject values = new ValueSetObject( e.Preset))
        data = MedullaSerialization.SaveValueSetAsBytes( values);
      TreeNode node = new TreeNode( e.Name) { Tag = new Entry { DataType = e.DataType, Data = data } };
      TargetNodes.Add( node);
      mTreeView.TreeView.SelectedNode = node;
      mModified = true;
      return true;
    }

    /// <summary>Hands the selected preset to the program; false when it refused.</summary>
    public bool ApplySelected()
    {
      TreeNode node = mTreeView?.TreeView.SelectedNode;
      Entry entry = node?.Tag as Entry;
      if( entry == null || !QueryAligibleStatus().ApplyPresetAligible)
        return false;
      PresetDataEventArgs e = new PresetDataEventArgs { Name = node.Text, DataType = entry.DataType };
      using( ValueSet values = MedullaSerialization.LoadValueSet( entry.Data))
        e.Preset = ( (ValueSetObject)values).ToComObject();
      ApplyPresetData?.Invoke( this, e);
      return !e.Cancel;
    }

    public void NewFolder()
    {
      if( mTreeView == null)
        return;
      TreeNode node = new TreeNode( "Folder");
      TargetNodes.Add( node);
      mTreeView.TreeView.SelectedNode = node;
      mModified = true;
    }

    public void DeleteSelected()
    {
      TreeNode node = mTreeView?.TreeView.SelectedNode;
      if( node == null)
        return;
      node.Remove();
      mModified = true;
      UpdateButtons();
    }

    private void TreeView_AfterSelect( object sender, TreeViewEventArgs e)
    {
      UpdateButtons();
    }

    private void TreeView_NodeMouseDoubleClick( object sender, TreeNodeMouseClickEventArgs e)
    {
      ApplySelected();
    }
  }
}
