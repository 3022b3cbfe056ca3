/*
 * Holds the gear's links to the main window, services and controls, its options, and the wiring
 * that ties them together. The static members read and save the last media folder and prepare the
 * main window before its controls exist. BasicSetup runs once, after the linked controls are set,
 * and attaches handlers to buttons, menu items, services and the main window. From then on, events
 * drive the private refreshers for the project menu, status bar, progress and update notice. The
 * main window's Load handler restores its bounds, checks expiry and system requirements, reports
 * the licence, and opens files named on the command line.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pApplication;
using melveLia.pProject;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The gear's links to the program's main window, services and controls, and BasicSetup,
  /// which joins them: the ribbon's media buttons, the project menu over the project manager,
  /// the status bar, the about, tutorial and update entries, and what the main window does as it
  /// loads and closes.
  /// </summary>
  public partial class RibbonMediaTranscodeUIGrearComponent : ISupportInitialize
  {
    /// <summary>
    /// Key for LastMediaFolder in the user's persistent settings; LoadProgramSettings reads it and
    /// SaveProgramSettings writes it.
    /// </summary>
    private static readonly Guid ID_LastMediaFolder = new Guid( "4b7f3c21-6e0d-5a9b-8c1e-2f3a4b5c6d70");

    /// <summary>The folder media were last imported from (a program setting).</summary>
    public static string LastMediaFolder { get; set; }

    /// <summary>
    /// Never null: the InternalAppName setter turns null into an empty string.
    /// </summary>
    private string mInternalAppName = "";
    /// <summary>
    /// Set by the first BasicSetup call so that later calls return at once and no handler is
    /// attached twice.
    /// </summary>
    private bool mSetUp;

    /// <summary>
    /// Empty ISupportInitialize members: nothing is held back during designer initialisation, so
    /// links take effect as they are set.
    /// </summary>
    public void BeginInit() { }

    public void EndInit() { }

    /// <summary>
    /// Prepares a program's main window before its controls are made: it is placed by hand, with
    /// the bounds the user left it with (given as it loads, past the size its controls set).
    /// </summary>
    public static void ApplicationFormInitialize( Form form)
    {
      // With a manual start position Windows does not place the window itself, so the bounds that
      // AutoLoadMainFormBounds applies in the Load handler stay as given.
      form.StartPosition = FormStartPosition.Manual;
    }

    /// <summary>Reads the program's settings kept by the gear.</summary>
    public static void LoadProgramSettings()
    {
      string folder;
      // An empty string is passed as the default for when no folder is stored.
      Medulla.PersistentEnvarcGetString( Envarc_Location.User, ID_LastMediaFolder, out folder, "");
      LastMediaFolder = folder;
    }

    /// <summary>Keeps the program's settings: the gear's and every other the user changed.</summary>
    public static void SaveProgramSettings()
    {
      // An empty or null folder is not written; the save below runs either way.
      if( !string.IsNullOrEmpty( LastMediaFolder))
        Medulla.PersistentEnvarcSetString( Envarc_Location.User, ID_LastMediaFolder, LastMediaFolder);
      Medulla.SavePersistentEnvarc();
    }

    #region Links

    /// <summary>
    /// Designer links. BasicSetup wires only the buttons, menu items and services that are set
    /// here.
    /// </summary>
    [Category( "Linking"), DefaultValue( null)] public Form ApplicationMainForm { get; set; }
    [Category( "Linking"), DefaultValue( null)] public ApplicationServiceComponent ApplicationService { get; set; }
    [Category( "Linking"), DefaultValue( null)] public AppKeysComponent AppKeys { get; set; }
    [Category( "Linking"), DefaultValue( null)] public ProjectManagerComponent ProjectManager { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaServiceComponent CaretMediaService { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaPropertyComponent MediaProperty { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaPlaybackComponent MediaPlayback { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaBinComponent MediaBinSource { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaBinComponent MediaBinTarget { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaBinListViewControl MediaBinSourceListView { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaBinListViewControl MediaBinTargetListView { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaExportBinServiceComponent MediaExportBinService { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MediaTranscodeServiceComponent MediaTranscodeService { get; set; }
    [Category( "Linking"), DefaultValue( null)] public FrameViewControl MainFrameView { get; set; }
    [Category( "Linking"), DefaultValue( null)] public MedullaUndoServiceComponentClr UndoService { get; set; }
    [Category( "Linking"), DefaultValue( null)] public UpdateCheckComponentClr UpdateCheck { get; set; }
    [Category( "Linking"), DefaultValue( null)] public HelpProvider HelpProvider { get; set; }
    [Category( "Linking"), DefaultValue( null)] public Form VideoTutorialWindow { get; set; }

    /// <summary>
    /// Ribbon must be set for the About and Tutorials buttons to be added.
    /// </summary>
    [Category( "Ribbon"), DefaultValue( null)] public KryptonRibbon Ribbon { get; set; }
    [Category( "Ribbon"), DefaultValue( null)] public KryptonRibbonGroupButton RibbonImportMediaButton { get; set; }
    [Category( "Ribbon"), DefaultValue( null)] public KryptonRibbonGroupButton RibbonStartExportButton { get; set; }
    [Category( "Ribbon"), DefaultValue( null)] public KryptonRibbonGroupButton RibbonSceneDetectionCheckButton { get; set; }
    [Category( "Ribbon"), DefaultValue( null)] public KryptonButton CutAndAddClipButton { get; set; }

    /// <summary>
    /// Each item that is set calls the matching ProjectManager action, and UpdateProjectMenu keeps
    /// its Enabled state in step with the manager.
    /// </summary>
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectNewContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectOpenContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectAppendContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectSaveContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectSaveAsContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectMediaImportContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectMediaExportContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectCreateTeamContextMenuItem { get; set; }
    [Category( "Project"), DefaultValue( null)] public KryptonContextMenuItem ProjectImportTeamContextMenuItem { get; set; }

    /// <summary>
    /// Any of these may stay unset: SetStatus skips null labels, and UpdateProgress returns when
    /// the bar or the transcode service is missing.
    /// </summary>
    [Category( "Status"), DefaultValue( null)] public StatusStrip StatusBar { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripStatusLabel StatusBarVideoFormatLabel { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripStatusLabel StatusBarVideoRateLabel { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripStatusLabel StatusBarVideoFieldOrderLabel { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripStatusLabel StatusBarMediaDurationLabel { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripStatusLabel StatusBarMediaRangeLabel { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripStatusLabel StatusBarProgressLabel { get; set; }
    [Category( "Status"), DefaultValue( null)] public ToolStripProgressBar StatusBarProgressBar { get; set; }

    #endregion

    #region Options

    /// <summary>The program's name in its settings and web addresses.</summary>
    [DefaultValue( "")]
    public string InternalAppName
    {
      get { return mInternalAppName; }
      // Null is stored as an empty string.
      set { mInternalAppName = value ?? ""; }
    }

    /// <summary>Media named on the command line go into the source bin as the program starts.</summary>
    [DefaultValue( false)] public bool LoadStartupMedia { get; set; }

    /// <summary>A project named on the command line is opened as the program starts.</summary>
    [DefaultValue( false)] public bool LoadStartupProject { get; set; }

    /// <summary>A folder of pictures dropped or imported goes in as one picture sequence.</summary>
    [DefaultValue( false)] public bool ImportFolderAsSequences { get; set; }

    /// <summary>After an export the window of the exported media opens.</summary>
    [DefaultValue( false)] public bool UseMediaExport2021 { get; set; }

    /// <summary>The ribbon offers the list of tutorials.</summary>
    [DefaultValue( false)] public bool TutorialEnabled { get; set; }

    /// <summary>The program's start, imports and exports are written to the undo protocol.</summary>
    [DefaultValue( false)] public bool UndoEnabled { get; set; }

    /// <summary>The program's hidden functions show.</summary>
    [DefaultValue( false)] public bool HB { get; set; }

    /// <summary>
    /// BasicSetup copies HelpFileName into the HelpProvider's HelpNamespace when both are set.
    /// </summary>
    [DefaultValue( null)] public string HelpFileName { get; set; }
    [DefaultValue( null)] public string HelpFileNamePDF { get; set; }

    /// <summary>After this date the program no longer runs (none when not set).</summary>
    public DateTime ExpireDate { get; set; }

    /// <summary>Where the user learns about a program that expired.</summary>
    [DefaultValue( null)] public string ExpireURL { get; set; }

    /// <summary>The memory (MB) the program needs; below it the start is logged as a warning.</summary>
    [DefaultValue( 0)] public int MinimumRequiredPhyMemoryMB { get; set; }

    /// <summary>The program needs the graphics card; without it the start is logged as a warning.</summary>
    [DefaultValue( false)] public bool OglGPURequired { get; set; }

    #endregion

    #region Events

    public event EventHandler SceneDetectionStarted;
    public event EventHandler RefreshCanvasVideo;
    /// <summary>
    /// Raised by UpdateLicense only when the licence differs from the last one reported.
    /// </summary>
    public event EventHandler LicenseChanged;
    public event EventHandler<ExportRequiresExtendedLizEventArgs> ExportRequiresExtendedLiz;

    /// <summary>
    /// StartExport creates one instance per export and passes it to every handler. After they
    /// return, it refuses the export if Required is set and shows InfoText in the dialog.
    /// </summary>
    public class ExportRequiresExtendedLizEventArgs : EventArgs
    {
      /// <summary>Set by a handler when the clips to export need the extended licence.</summary>
      public bool Required;
      /// <summary>Why, for the dialog.</summary>
      public string InfoText;
    }

    /// <summary>
    /// Raised after imports and exports so that subscribers redraw the video canvas.
    /// </summary>
    private void OnRefreshCanvasVideo()
    {
      RefreshCanvasVideo?.Invoke( this, EventArgs.Empty);
    }

    #endregion

    /// <summary>
    /// Joins the linked controls to the gear's work; called once the main window's controls are
    /// made.
    /// </summary>
    public void BasicSetup()
    {
      // The guard and the flag come first, so a second call does not double any handler.
      if( mSetUp)
        return;
      mSetUp = true;

      // The Click helpers skip buttons that are null, so unset ribbon buttons are harmless.
      Click( RibbonImportMediaButton, ImportMedia);
      Click( RibbonStartExportButton, StartExport);
      // PerformSceneDetection clears this check button again before it works.
      Click( RibbonSceneDetectionCheckButton, PerformSceneDetection);
      // A plain KryptonButton fits neither Click overload, so it is wired here directly.
      if( CutAndAddClipButton != null)
        CutAndAddClipButton.Click += ( s, e) => CutAndAddClip();

      Click( ProjectNewContextMenuItem, () => ProjectManager.InteractiveNewProject());
      Click( ProjectOpenContextMenuItem, () => ProjectManager.InteractiveLoadProject());
      Click( ProjectAppendContextMenuItem, () => ProjectManager.InteractiveAppendProject());
      Click( ProjectSaveContextMenuItem, () => ProjectManager.InteractiveSaveProject());
      Click( ProjectSaveAsContextMenuItem, () => ProjectManager.InteractiveSaveProjectAs());
      Click( ProjectCreateTeamContextMenuItem, () => ProjectManager.InteractiveCreateTeamProject());
      Click( ProjectImportTeamContextMenuItem, () => ProjectManager.InteractiveImportTeamProject());
      // The project menu's import and export items share the same methods as the ribbon buttons.
      Click( ProjectMediaImportContextMenuItem, ImportMedia);
      Click( ProjectMediaExportContextMenuItem, StartExport);
      if( ProjectManager != null)
      {
        ProjectManager.PublicAppName = PublicAppName;
        ProjectManager.AligibleChanged += ( s, e) => UpdateProjectMenu();
        // Called once now so the items are right before the first AligibleChanged event.
        UpdateProjectMenu();
      }

      if( MediaProperty != null)
      {
        // The status bar shows the media's format and cut range, so it is refreshed on either
        // change.
        MediaProperty.MediaChanged += ( s, e) => UpdateStatusBar();
        MediaProperty.MediaRangeChanged += ( s, e) => UpdateStatusBar();
      }
      if( MediaTranscodeService != null)
        MediaTranscodeService.ProgressChanged += ( s, e) => UpdateProgress();
      if( UpdateCheck != null)
        UpdateCheck.DataChanged += ( s, e) => UpdateUpdateCheckStatus();
      // HelpFileName is applied only when it is not empty.
      if( HelpProvider != null && !string.IsNullOrEmpty( HelpFileName))
        HelpProvider.HelpNamespace = HelpFileName;

      if( Ribbon != null)
      {
        AddRibbonButton( "About", ShowAbout);
        // The Tutorials button exists only when TutorialEnabled is true at the time BasicSetup
        // runs.
        if( TutorialEnabled)
          AddRibbonButton( "Tutorials", ShowTutorials);
      }

      if( ApplicationMainForm != null)
      {
        ApplicationMainForm.Load += ( s, e) => ApplicationMainForm_Load();
        // Saves the bounds on close; the Load handler reads them back at the next start.
        ApplicationMainForm.FormClosed += ( s, e) => ApplicationWindowLayout.AutoSaveMainFormBounds( ApplicationMainForm);
      }
      // Fills the status bar once at the start; with no media it reads "No video".
      UpdateStatusBar();
    }

    /// <summary>
    /// There are two overloads because ribbon buttons and context menu items share no Click base
    /// type.
    /// </summary>
    private static void Click( KryptonRibbonGroupButton button, Action action)
    {
      if( button != null)
        button.Click += ( s, e) => action();
    }

    private static void Click( KryptonContextMenuItem item, Action action)
    {
      if( item != null)
        item.Click += ( s, e) => action();
    }

    private void AddRibbonButton( string text, Action action)
    {
      // The button is added as a ButtonSpec on the ribbon, not inside a group.
      ButtonSpecAny spec = new ButtonSpecAny { Text = text };
      spec.Click += ( s, e) => action();
      Ribbon.ButtonSpecs.Add( spec);
    }

    /// <summary>
    /// As the main window loads: it gets the bounds the user left it with; an expired program
    /// closes; the licence is told; the start is written to the protocol; the media and project
    /// named on the command line are opened.
    /// </summary>
    private void ApplicationMainForm_Load()
    {
      // Bounds are restored first, before the expiry check can close the window.
      ApplicationWindowLayout.AutoLoadMainFormBounds( ApplicationMainForm);
      // A zero Ticks value is the default DateTime, which means no expiry is set. For example, a
      // date that was never set is skipped even though DateTime.Now is later.
      if( ExpireDate.Ticks != 0 && DateTime.Now > ExpireDate)
      {
        MessageDialog( "This version of " + PublicAppName + " has expired." + ( string.IsNullOrEmpty( ExpireURL) ? "" : "\n\n" + ExpireURL), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        // BeginInvoke posts the Close so that it runs after this Load handler has returned, not
        // from inside it.
        ApplicationMainForm.BeginInvoke( (Action)ApplicationMainForm.Close);
        return;
      }
      // mLicense is null before this first call, so LicenseChanged is always raised here.
      UpdateLicense();
      CheckSystemRequirements();
      if( UndoEnabled && UndoService != null)
      {
        UndoService.BeginSection( "Start");
        // The start entry records the name, the assembly version and, without a licence,
        // "(tryout)".
        UndoService.AddTextCmd( Medulla.UndoText_AppName, PublicAppName + " " + FormAbout.AssemblyVersion + ( Licensed ? "" : " (tryout)"));
        UndoService.CommitSection();
      }
      string[] args = Environment.GetCommandLineArgs();
      // Starts at 1 because the first element of GetCommandLineArgs is the program itself.
      for( int i = 1; i < args.Length; i++)
      {
        string arg = args[i];
        // Skips options beginning with "-" and paths that do not name an existing file.
        if( arg.StartsWith( "-") || !File.Exists( arg))
          continue;
        // A project file is never added as media: if LoadStartupProject is off, it is skipped.
        if( IsProjectFile( arg))
        {
          if( LoadStartupProject && ProjectManager != null)
            ProjectManager.InteractiveLoadProjectFile( Path.GetFullPath( arg), false);
        }
        else if( LoadStartupMedia && MediaBinSource != null)
        {
          // Each file is added on its own, so each gets its own undo section and canvas refresh.
          AddMedia( new[] { Path.GetFullPath( arg) });
        }
      }
    }

    private bool IsProjectFile( string fileName)
    {
      string filter = ProjectManager != null ? ProjectManager.ProjectOpenFileDialogFilter : null;
      string ext = Path.GetExtension( fileName).ToLowerInvariant();
      // For example, with the filter "Projects|*.prj", the file "A.PRJ" gives ".prj", and "*.prj"
      // is found in the lower-cased filter, so it counts as a project. A file with no extension,
      // or a missing ProjectManager, gives false.
      return !string.IsNullOrEmpty( ext) && filter != null && filter.ToLowerInvariant().Contains( "*" + ext);
    }

    /// <summary>Logs a warning when the machine lacks what the program needs.</summary>
    private void CheckSystemRequirements()
    {
      bool gpu;
      // True is passed as the default for when the setting is absent.
      Medulla.EnvarcGetBool( MediaParam.EnvarcGpuEnabled, out gpu, true);
      if( OglGPURequired && !gpu)
        Medulla.WarnWriteLine( PublicAppName + " runs without the graphics card (-nogpu).");
      // Bytes to MB, for example 8589934592 / 1048576 = 8192.
      long memory = (long)(Medulla.MemoryStatus.TotalPhys / (1024 * 1024));
      // A minimum of 0 turns the check off, and a reading of 0 is not treated as too little
      // memory.
      if( MinimumRequiredPhyMemoryMB > 0 && memory > 0 && memory < MinimumRequiredPhyMemoryMB)
        Medulla.WarnWriteLine( string.Format( "{0} needs {1} MB of memory; this machine has {2} MB.", PublicAppName, MinimumRequiredPhyMemoryMB, memory));
    }

    #region Project menu

    /// <summary>
    /// Called only when ProjectManager is set, from BasicSetup and from its AligibleChanged event.
    /// </summary>
    private void UpdateProjectMenu()
    {
      ProjectManagerComponent pm = ProjectManager;
      Enable( ProjectNewContextMenuItem, pm.NewProjectAligible);
      Enable( ProjectOpenContextMenuItem, pm.LoadProjectAligible);
      Enable( ProjectAppendContextMenuItem, pm.AppendProjectAligible);
      Enable( ProjectSaveContextMenuItem, pm.SaveProjectAligible);
      Enable( ProjectSaveAsContextMenuItem, pm.SaveProjectAsAligible);
      Enable( ProjectImportTeamContextMenuItem, pm.ImportTeamProjectAligible);
      // The team creation item follows the manager's export team flag.
      Enable( ProjectCreateTeamContextMenuItem, pm.ExportTeamProjectAligible);
    }

    private static void Enable( KryptonContextMenuItem item, bool enabled)
    {
      if( item != null)
        item.Enabled = enabled;
    }

    #endregion

    #region Status bar

    private void UpdateStatusBar()
    {
      // A missing service, media or video stream each leads to the "No video" branch.
      ISuperMedia media = CaretMediaService != null ? CaretMediaService.Media : null;
      VideoStreamInfo info = media != null ? media.VideoStreamInf : null;
      if( info == null)
      {
        SetStatus( StatusBarVideoFormatLabel, "No video");
        SetStatus( StatusBarVideoRateLabel, "");
        SetStatus( StatusBarVideoFieldOrderLabel, "");
        SetStatus( StatusBarMediaDurationLabel, "");
        SetStatus( StatusBarMediaRangeLabel, "");
        // The cleared labels are hidden by SetStatus, so only "No video" remains shown.
        return;
      }
      SetStatus( StatusBarVideoFormatLabel, string.Format( "Video: {0}x{1}", info.Size.Width, info.Size.Height));
      SetStatus( StatusBarVideoRateLabel, string.Format( "{0:0.000} fps", info.FrameRate.Rate));
      // Interlaced video is described by its field order; anything else shows as "Progressive".
      SetStatus( StatusBarVideoFieldOrderLabel, !info.Interlaced ? "Progressive" : info.TopFieldFirst ? "Top field first" : "Bottom field first");
      bool online = MediaProperty != null && MediaProperty.Online;
      // Online, this is the cut range length; for example, in 10:00 and out 25:00 gives 15:00.
      // Offline, it is the stream's full duration.
      SetStatus( StatusBarMediaDurationLabel, MedullaMedia.SmpteTimeCodeTextFrom( online ? MediaProperty.MediaCutOutTimeCode - MediaProperty.MediaCutInTimeCode : info.Duration));
      if( online)
        SetStatus( StatusBarMediaRangeLabel, string.Format( "Range: {0} - {1}", MedullaMedia.SmpteTimeCodeTextFrom( MediaProperty.MediaCutInTimeCode), MedullaMedia.SmpteTimeCodeTextFrom( MediaProperty.MediaCutOutTimeCode)));
      else
        SetStatus( StatusBarMediaRangeLabel, "");
    }

    private static void SetStatus( ToolStripStatusLabel label, string text)
    {
      if( label == null)
        return;
      label.Text = text;
      // Empty text hides the label, so an unused label takes no room in the strip.
      label.Visible = !string.IsNullOrEmpty( text);
    }

    private void UpdateProgress()
    {
      if( StatusBarProgressBar == null || MediaTranscodeService == null)
        return;
      float progress = MediaTranscodeService.ProgressTotal;
      // Counts as running only strictly between 0 and 1. At 0 or at 1 the bar hides and the label
      // clears.
      bool running = progress > 0f && progress < 1f;
      StatusBarProgressBar.Visible = running;
      // Converts to a percentage and clamps it to 0..100, for example 0.457 gives 45 and 1.2 gives
      // 100.
      StatusBarProgressBar.Value = Math.Max( 0, Math.Min( 100, (int)( progress * 100)));
      SetStatus( StatusBarProgressLabel, running ? "Export" : "");
      // Repaints the strip at once instead of waiting for the next paint message.
      StatusBar?.Update();
    }

    private void UpdateUpdateCheckStatus()
    {
      // The notice uses the progress label, so the next progress update that is not running clears
      // it.
      UpdateCheckComponentClr.UpdateData data = UpdateCheck.Data;
      // Shown only when the offered version is newer than the running assembly's version.
      if( data != null && data.Version != null && data.Version > FormAbout.AssemblyVersion)
        SetStatus( StatusBarProgressLabel, "Version " + data.VersionText + " is available");
    }

    #endregion

    #region About, tutorials

    public void ShowAbout()
    {
      using( melveLia.Calib.Krypton.AboutForm form = new melveLia.Calib.Krypton.AboutForm())
        form.ShowDialog( ApplicationMainForm);
    }

    public void ShowTutorials()
    {
      // A linked tutorial window opens without blocking; otherwise the tutorial list opens as a
      // dialog.
      if( VideoTutorialWindow != null)
      {
        VideoTutorialWindow.Show( ApplicationMainForm);
        return;
      }
      using( FormTutorialList form = new FormTutorialList())
        form.ShowDialog( ApplicationMainForm);
    }

    #endregion
  }
}
