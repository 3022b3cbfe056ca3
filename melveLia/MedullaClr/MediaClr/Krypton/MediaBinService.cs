using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// Serves up to two list views of one media bin: with ShowPropertiesMenu, each list gets a
  /// context menu whose Properties item raises EditProperties with the list's marked clips.
  /// </summary>
  public class MediaBinService : Component, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    private MediaBinListViewControl mListView0;
    private MediaBinListViewControl mListView1;

    public MediaBinService() { }

    public MediaBinService( IContainer container) : this()
    {
      container?.Add( this);
    }

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBin { get; set; }

    [DefaultValue( false)]
    public bool ShowPropertiesMenu { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinListViewControl ListView0
    {
      get { return mListView0; }
      set { mListView0 = value; AttachMenu( value); }
    }

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinListViewControl ListView1
    {
      get { return mListView1; }
      set { mListView1 = value; AttachMenu( value); }
    }

    public event EventHandler<MediaBinListViewControl.ItemEventArgs> EditProperties;

    private void AttachMenu( MediaBinListViewControl list)
    {
      if( list == null)
        return;
      ContextMenuStrip menu = new ContextMenuStrip();
      ToolStripItem properties = menu.Items.Add( FormControls.Localize.Txt_Button_Properties_2271A02442BB41B3A42E7A0F15269FF3);
      properties.Click += delegate
      {
        EditProperties?.Invoke( this, new MediaBinListViewControl.ItemEventArgs( list.MarkedClips));
      };
      // ShowPropertiesMenu is read when the menu opens, as the designer may set it after the list.
      menu.Opening += delegate( object sender, CancelEventArgs e)
      {
        e.Cancel = !ShowPropertiesMenu || list.MarkedClips.Length == 0;
      };
      list.ListView.ContextMenuStrip = menu;
    }
  }
}
