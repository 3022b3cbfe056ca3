using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The current media's facts (duration, video and audio format) as a table of the media
  /// property's texts, and a button that asks to edit the current clip's properties.
  /// </summary>
  public class MediaInfoTableControl : UserControl, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    private readonly TableLayoutPanel table = new TableLayoutPanel();
    private MediaPropertyComponent mMediaProperty;

    /// <summary>
    /// This is the row order, and UpdateTable gives the property's texts in the same order.
    /// </summary>
    private static readonly string[] Captions = { "Duration", "Format", "Pixel", "Codec", "Rate", "Audio" };

    public MediaInfoTableControl()
    {
      table.Dock = DockStyle.Fill;
      table.AutoSize = true;
      table.ColumnCount = 2;
      table.RowCount = Captions.Length;
      for( int row = 0; row < Captions.Length; row++)
      {
        table.Controls.Add( new KryptonLabel { Text = Captions[row], AutoSize = true }, 0, row);
        // The value labels sit in column 1, and UpdateTable finds them by position.
        table.Controls.Add( new KryptonLabel { AutoSize = true }, 1, row);
      }
      KryptonButton propertiesButton = new KryptonButton();
      propertiesButton.Dock = DockStyle.Bottom;
      propertiesButton.Values.Text = FormControls.Localize.Txt_Button_Properties_2271A02442BB41B3A42E7A0F15269FF3;
      propertiesButton.Click += delegate
      {
        // Nothing is raised without a linked property or a caret clip, and the event carries that
        // one clip.
        MediaClip clip = mMediaProperty?.CaretClip;
        if( clip != null)
          EditProperties?.Invoke( this, new MediaBinListViewControl.ItemEventArgs( new[] { clip }));
      };
      Controls.Add( table);
      // The button, added last, docks first at the bottom, and the table fills the rest.
      Controls.Add( propertiesButton);
    }

    public event EventHandler<MediaBinListViewControl.ItemEventArgs> EditProperties;

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBinService { get; set; }

    [DefaultValue( null)]
    public KryptonCustomPalette CustomPalette { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPropertyComponent MediaProperty
    {
      get { return mMediaProperty; }
      set
      {
        // Handlers come off the old property first, so only the linked one refreshes the table.
        // Null unlinks.
        if( mMediaProperty != null)
          mMediaProperty.MediaChanged -= Property_MediaChanged;
        mMediaProperty = value;
        if( mMediaProperty != null)
          mMediaProperty.MediaChanged += Property_MediaChanged;
        UpdateTable();
      }
    }

    protected override void Dispose( bool disposing)
    {
      // Unlinking drops the handler the property holds on this control.
      if( disposing)
        MediaProperty = null;
      base.Dispose( disposing);
    }

    private void Property_MediaChanged( object sender, EventArgs e)
    {
      UpdateTable();
    }

    private void UpdateTable()
    {
      MediaPropertyComponent p = mMediaProperty;
      // When unlinked or offline, every row is blank, and a null text also shows as empty.
      bool online = p != null && p.Online;
      string[] values = online
        ? new[] { p.MediaDurationText, p.VideoFormatText, p.VideoPixelText, p.VideoCodecText, p.VideoRateText, p.AudioCodecText }
        : new string[Captions.Length];
      for( int row = 0; row < values.Length; row++)
        table.GetControlFromPosition( 1, row).Text = values[row] ?? "";
    }
  }
}
