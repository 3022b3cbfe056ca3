using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// A tree view over a value tree (presets, time slices); folder names the program gives by id
  /// come from TextLocalizer.
  /// </summary>
  public class ValueTreeView : UserControl, ISupportInitialize
  {
    private readonly TreeView treeView = new TreeView();

    public ValueTreeView()
    {
      treeView.Dock = DockStyle.Fill;
      Controls.Add( treeView);
    }

    public void BeginInit() { }

    public void EndInit() { }

    [Browsable( false)]
    public TreeView TreeView { get { return treeView; } }

    [DefaultValue( true)]
    public bool HideSelection
    {
      get { return treeView.HideSelection; }
      set { treeView.HideSelection = value; }
    }

    [DefaultValue( null)]
    public ITextLocalizerClr TextLocalizer { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MedullaValueTreeComponentClr ValueTree { get; set; }
  }
}
