using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The export's facts as a table: the target folder, the clips to export and the transcoder's
  /// status, following the transcode service.
  /// </summary>
  public class MediaExportInfoTableControl : UserControl, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    private readonly TableLayoutPanel table = new TableLayoutPanel();
    private MediaTranscodeServiceComponent mMediaTranscodeService;

    /// <summary>
    /// This is the row order, and UpdateTable gives its values in the same order.
    /// </summary>
    private static readonly string[] Captions = { "Folder", "Clips", "Status" };

    public MediaExportInfoTableControl()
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
      Controls.Add( table);
    }

    [Category( "Linking"), DefaultValue( null)]
    public MediaExportBinServiceComponent MediaExportBinService { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaTranscodeServiceComponent MediaTranscodeService
    {
      get { return mMediaTranscodeService; }
      set
      {
        // Handlers come off the old service before the new one's go on, and setting null unhooks
        // all three.
        if( mMediaTranscodeService != null)
        {
          mMediaTranscodeService.StatusChanged -= Service_Changed;
          mMediaTranscodeService.TargetDirectoryPathChanged -= Service_Changed;
          mMediaTranscodeService.TranscodeRequiredClipCountChanged -= Service_Changed;
        }
        mMediaTranscodeService = value;
        if( mMediaTranscodeService != null)
        {
          mMediaTranscodeService.StatusChanged += Service_Changed;
          mMediaTranscodeService.TargetDirectoryPathChanged += Service_Changed;
          mMediaTranscodeService.TranscodeRequiredClipCountChanged += Service_Changed;
        }
        // The table refreshes at once, so a newly linked service shows without waiting for one of
        // its events.
        UpdateTable();
      }
    }

    protected override void Dispose( bool disposing)
    {
      // Unlinking drops the handlers the service holds on this control.
      if( disposing)
        MediaTranscodeService = null;
      base.Dispose( disposing);
    }

    private void Service_Changed( object sender, EventArgs e)
    {
      UpdateTable();
    }

    private void UpdateTable()
    {
      MediaTranscodeServiceComponent s = mMediaTranscodeService;
      // Without a service every row is blank. The array's null entries, like a null folder path,
      // show as empty text.
      string[] values = s == null
        ? new string[Captions.Length]
        : new[] { s.TargetDirectoryPath, s.TranscodeRequiredClipCount.ToString(), s.CurrentStatus.ToString() };
      for( int row = 0; row < values.Length; row++)
        table.GetControlFromPosition( 1, row).Text = values[row] ?? "";
    }
  }
}
