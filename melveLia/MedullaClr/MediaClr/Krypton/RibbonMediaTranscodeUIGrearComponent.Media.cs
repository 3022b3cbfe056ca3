using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pApplication;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The gear's media work (import, a clip from the cut range, scene detection, export and the
  /// window of the exported media) and its licence dialogs. Without a licence the program runs as
  /// a tryout: with TryoutBehavior.Hard an export is refused; with None it is made in the
  /// transcode service's tryout mode (cut short and named so).
  /// </summary>
  public partial class RibbonMediaTranscodeUIGrearComponent
  {
    /// <summary>What an unlicensed program may export.</summary>
    public enum TryoutBehavior
    {
      /// <summary>A tryout export, cut short.</summary>
      None,
      /// <summary>Nothing: an export asks for the licence.</summary>
      Hard
    }

    private FormExportedMedia mExportedMediaForm;
    /// <summary>The licence last told; none before the main window loads.</summary>
    private LicenseKind? mLicense;

    [DefaultValue( TryoutBehavior.None)]
    public TryoutBehavior Tryout { get; set; }

    /// <summary>The licence the application's product activation holds.</summary>
    [Browsable( false)]
    public LicenseKind License
    {
      get { return FormUnlock.GetLicenseType( ApplicationService); }
    }

    /// <summary>True when a licence is held (a tryout is not).</summary>
    [Browsable( false)]
    public bool Licensed
    {
      get { return License.IsIncluded( LicenseKind.Limited); }
    }

    /// <summary>
    /// Raises LicenseChanged when the activation holds another licence than the gear last told
    /// (at the start, and after an unlock).
    /// </summary>
    public void UpdateLicense()
    {
      LicenseKind license = License;
      if( license == mLicense)
        return;
      mLicense = license;
      LicenseChanged?.Invoke( this, EventArgs.Empty);
    }

    #region Licence dialogs

    public DialogResult MessageDialog( string text, MessageBoxIcon icon)
    {
      return MessageDialog( text, MessageBoxButtons.OK, icon);
    }

    /// <summary>Tells that the function needs a licence.</summary>
    public void ShowDialogUnlicensed()
    {
      MessageDialog( "This function is not available in the tryout of " + PublicAppName + ".\nIt requires a licence.", MessageBoxButtons.OK, MessageBoxIcon.Information);
      UpdateLicense();
    }

    /// <summary>True when licensed; else tells that a licence is needed, and false.</summary>
    public bool ShowDialogIfUnlicensed()
    {
      if( Licensed)
        return true;
      ShowDialogUnlicensed();
      return Licensed;
    }

    public void ShowDialogExtendedLizRequired()
    {
      ShowDialogExtendedLizRequired( null);
    }

    /// <summary>Tells that the function needs the extended licence, with why.</summary>
    public void ShowDialogExtendedLizRequired( string info)
    {
      MessageDialog( "This function requires the extended licence of " + PublicAppName + "." + ( string.IsNullOrEmpty( info) ? "" : "\n\n" + info), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public void ShowExportMediaDisabled()
    {
      MessageDialog( "The media of this project may not be exported.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    #endregion

    #region Import

    /// <summary>
    /// The hint over an empty frame view, with a button that imports media.
    /// </summary>
    public OverlayButtonControl CreateImportMediaOverlayButton()
    {
      OverlayButtonControl control = new OverlayButtonControl();
      control.Dock = DockStyle.Top;
      control.CommentText = "Drop media files here, or";
      control.ButtonText = "Import media...";
      control.Click += ( s, e) => ImportMedia();
      return control;
    }

    /// <summary>Asks for media files and puts them into the source bin.</summary>
    public void ImportMedia()
    {
      using( OpenFileDialog dialog = new OpenFileDialog())
      {
        dialog.Multiselect = true;
        dialog.Title = "Import Media";
        dialog.Filter = "Media|*.mp4;*.mov;*.avi;*.mkv;*.mts;*.m2ts;*.mpg;*.wmv;*.jpg;*.png;*.tif|All|*.*";
        if( !string.IsNullOrEmpty( LastMediaFolder) && Directory.Exists( LastMediaFolder))
          dialog.InitialDirectory = LastMediaFolder;
        if( dialog.ShowDialog( ApplicationMainForm) != DialogResult.OK)
          return;
        LastMediaFolder = Path.GetDirectoryName( dialog.FileNames[0]);
        AutoImportMediaFolder( dialog.FileNames, true);
      }
    }

    /// <summary>
    /// Puts media files into the source bin; a folder gives its media files, pictures of one
    /// folder a picture sequence (ask: whether to ask the user first).
    /// </summary>
    public void AutoImportMediaFolder( string[] fileNames, bool ask)
    {
      string[] names = MediaServiceComponent.ConvertImageSequenceFileNames( fileNames, ask);
      if( names.Length > 0)
        AddMedia( names);
    }

    private void AddMedia( string[] names)
    {
      MediaClip[] added = MediaBinSource.AddMediaRange( names);
      if( UndoEnabled && UndoService != null && added.Length > 0)
      {
        UndoService.BeginSection( "Import Media");
        foreach( MediaClip clip in added)
          UndoService.AddTextCmd( Guid.Empty, clip.FileName);
        UndoService.CommitSection();
      }
      OnRefreshCanvasVideo();
    }

    /// <summary>
    /// Adds a clip of the caret clip's file cut to the current cut range to the source bin.
    /// </summary>
    public MediaClip CutAndAddClip()
    {
      MediaClip caret = MediaBinSource?.CaretClip;
      if( caret == null || MediaProperty == null || !MediaProperty.Online)
        return null;
      MediaClip clip = caret.NewInstance( true);
      clip.SetCutInOut( MediaProperty.MediaCutInTimeCode, MediaProperty.MediaCutOutTimeCode);
      MediaBinSource.BinClips.Add( clip);
      MediaBinSource.CaretClip = clip;
      return clip;
    }

    /// <summary>
    /// Splits the caret clip's cut range at its scene changes: each scene goes into the source
    /// bin as a clip of its own.
    /// </summary>
    public void PerformSceneDetection()
    {
      MediaClip caret = MediaBinSource?.CaretClip;
      if( RibbonSceneDetectionCheckButton != null)
        RibbonSceneDetectionCheckButton.Checked = false;
      if( caret == null || MediaProperty == null || !MediaProperty.Online)
        return;
      SceneDetectionStarted?.Invoke( this, EventArgs.Empty);
      TimeCode cutIn = MediaProperty.MediaCutInTimeCode, cutOut = MediaProperty.MediaCutOutTimeCode;
      double[] cuts;
      using( new ComponentFactory.Krypton.Toolkit.WaitCursorSpan())
        cuts = melveLia.Medulla.Media.SceneDetectorStandIn.DetectCuts( caret.GetFullFileName(), cutIn.Time, cutOut.Time, 0.3);
      if( cuts.Length == 0)
      {
        MessageDialog( "No scene change was found.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      TimeCode start = cutIn;
      foreach( double cut in cuts)
      {
        TimeCode end = TimeCode.FromRoundSeconds( cut, MediaProperty.FrameRate);
        AddSceneClip( caret, start, end);
        start = end;
      }
      AddSceneClip( caret, start, cutOut);
    }

    private void AddSceneClip( MediaClip source, TimeCode cutIn, TimeCode cutOut)
    {
      MediaClip clip = source.NewInstance( true);
      clip.SetCutInOut( cutIn, cutOut);
      MediaBinSource.BinClips.Add( clip);
    }

    #endregion

    #region Export

    /// <summary>
    /// Exports the selected clips of the source bin (the caret clip when none is selected) into
    /// the target bin, after the encode settings were confirmed. Clips that need the extended
    /// licence are refused; without a licence the export is a tryout or refused (Tryout).
    /// </summary>
    public void StartExport()
    {
      if( MediaTranscodeService == null || MediaBinSource == null)
        return;
      if( MediaBinSource.SelectedClips.Count == 0 && MediaBinSource.CaretClip != null)
        MediaBinSource.SelectedClips.Add( MediaBinSource.CaretClip);
      if( MediaBinSource.SelectedClips.Count == 0)
      {
        MessageDialog( "There is no clip to export.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      ExportRequiresExtendedLizEventArgs liz = new ExportRequiresExtendedLizEventArgs();
      ExportRequiresExtendedLiz?.Invoke( this, liz);
      if( liz.Required)
      {
        ShowDialogExtendedLizRequired( liz.InfoText);
        return;
      }
      bool tryout = !Licensed;
      if( tryout && Tryout == TryoutBehavior.Hard)
      {
        ShowDialogUnlicensed();
        return;
      }
      if( !ConfirmEncodeSettings())
        return;
      MediaTranscodeService.TryoutMode = tryout;
      MediaPlayback?.Stop();
      MediaTranscodeService.Start();
      OnRefreshCanvasVideo();
      if( UseMediaExport2021 && MediaBinTarget != null && MediaBinTarget.BinClips.Count > 0)
        ShowExportedMediaWindow();
    }

    private bool ConfirmEncodeSettings()
    {
      using( FormTabProperties form = new FormTabProperties())
      using( EncodeSettingsControl settings = new EncodeSettingsControl())
      {
        form.Text = "Export";
        form.ShowApplyButton = false;
        form.ShowUndoButton = false;
        settings.Text = "Media Encoder Settings";
        settings.TranscodeService = MediaTranscodeService;
        settings.ButtonPanelVisible = false;
        form.Pages.Add( settings);
        return form.ShowDialog( ApplicationMainForm) == DialogResult.OK;
      }
    }

    /// <summary>Shows the window of the exported media (the target bin).</summary>
    public void ShowExportedMediaWindow()
    {
      if( mExportedMediaForm != null && !mExportedMediaForm.IsDisposed)
        mExportedMediaForm.Dispose();
      mExportedMediaForm = new FormExportedMedia();
      mExportedMediaForm.Text = "Exported Media";
      mExportedMediaForm.MediaBin = MediaBinTarget;
      mExportedMediaForm.Show( ApplicationMainForm);
    }

    #endregion
  }
}
