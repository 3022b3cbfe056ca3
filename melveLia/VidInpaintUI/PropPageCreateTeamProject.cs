/*
 * Collects a project folder and name, encoder settings and encryption settings, then turns them
 * into master and slave project file paths. VidInpaintMediaService and MediaTranscodeService must
 * be linked before Setup, which rejects a missing transcode service or media property, fills the
 * encryption control, composes default encoder settings from the source video's size and then
 * loads the current settings. Apply writes the encryption and encoder choices back into the
 * transcode service and derives the file paths. The static CryptHelperClip carries the encryption
 * choice from the encryption control to the transcode service.
 */
namespace melveLia.VidInpaintUI;

using MedullaClr;
using MedullaClr.MediaClr.Service;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VidInpaintServive;

public partial class PropPageCreateTeamProject : UserControl, System.ComponentModel.ISupportInitialize, IPropertryPage
{
    /// <summary>
    /// Static, so every instance of this page shares one clip; the encryption control edits its
    /// crypt type and key, and ApplyEncryption copies them out.
    /// </summary>
    private static readonly MediaClip CryptHelperClip = new();
    private VidInpaintMediaServiceComponent? mVidInpaintMediaService;
    private MediaTranscodeServiceComponent? mMediaTranscodeService;
    private string? mMasterProjectFileName;
    private string? mSlaveProjectFileName;
    private string? mSlaveMediaFolderPath;

    public PropPageCreateTeamProject() {
        InitializeComponent();
    }

    /// <summary>
    /// Runs from Dispose when disposing; going through the setter also clears the encode control's
    /// TranscodeService.
    /// </summary>
    private void PrvDispose() {
        MediaTranscodeService = null;
    }
    #region ISupportInitialize
    public void BeginInit() { /* no implementation */ }
    public void EndInit() {
        _ = DesignMode;
    }
    #endregion

    [Category("Linking")]
    public VidInpaintMediaServiceComponent? VidInpaintMediaService {
        get => mVidInpaintMediaService;
        set {
            if (mVidInpaintMediaService != value) {
                _ = mVidInpaintMediaService;
                mVidInpaintMediaService = value;
                _ = mVidInpaintMediaService;
            }
        }
    }

    [Category("Linking")]
    public MediaTranscodeServiceComponent? MediaTranscodeService {
        get => mMediaTranscodeService;
        set {
            if (mMediaTranscodeService != value) {
                mMediaTranscodeService = value;
                // Keeps the encode settings control bound to the same service; assigning the
                // current value again does nothing.
                encodeSettingsControl.TranscodeService = value;
            }
        }
    }

    /// <summary>
    /// Null when no media service is linked, which Setup rejects.
    /// </summary>
    private MediaPropertyComponent? MediaProperty => VidInpaintMediaService?.MediaProperty;

    public string? ProjectFolder {
        get => projectFolderTextBox.Text;
        set => projectFolderTextBox.Text = value;
    }

    public string? ProjectName {
        get => projectNameTextBox.Text;
        set => projectNameTextBox.Text = value;
    }

    /// <summary>
    /// Set only by Apply; until then the getter returns null.
    /// </summary>
    public string MasterProjectFileName { get => mMasterProjectFileName!; private set => mMasterProjectFileName = value; }

    public string SlaveProjectFileName { get => mSlaveProjectFileName!; private set => mSlaveProjectFileName = value; }

    public string? SlaveMediaFolderPath { get => mSlaveMediaFolderPath; private set => mSlaveMediaFolderPath = value; }

    #region IPropertryPage

    /// <summary>
    /// True when a project can be created from the folder and name, not when something was edited.
    /// </summary>
    public bool Modified => CheckProjectCreatable();

    public bool UndoAble => true;

    /// <summary>
    /// Defaults are composed before loading because LoadEncoderSettings may copy them into
    /// EncodeMovieSettings.
    /// </summary>
    public void Setup() {
        if (MediaTranscodeService == null) throw new ArgumentNullException(nameof(MediaTranscodeService));
        if (MediaProperty == null) throw new ArgumentNullException(nameof(MediaProperty));
        SetupEncryption();
        ComposeDefaultEncoderSettings();
        LoadEncoderSettings();
    }

    public void Undo() {
        // nothing to do
    }

    /// <summary>
    /// The encryption control is applied first so that ApplyEncryption reads its new values. With
    /// folder "C:\work" and name "clip", the slave file is C:\work\SlaveFolderPath\clip.prj.
    /// ChangeExtension replaces an existing extension, so a name of "clip.v2" gives "clip.prj".
    /// </summary>
    public bool Apply() {
        encryptionSettingsControl.Apply();
        SaveEncoderSettings();
        ApplyEncryption();
        
        var path = Path.Combine(ProjectFolder!, TeamMediaTranscoderComponent.SlaveFolderPath);
        path = Path.Combine(path, ProjectName!);
        SlaveProjectFileName = Path.ChangeExtension(path, ".prj");
        path = Path.Combine(ProjectFolder!, TeamMediaTranscoderComponent.SlaveFolderPath);
        SlaveMediaFolderPath = Path.Combine(path, TeamMediaTranscoderComponent.MediaFolderName);
        
        path = Path.Combine(ProjectFolder!, TeamMediaTranscoderComponent.MasterFolderPath);
        path = Path.Combine(path, ProjectName!);
        MasterProjectFileName = Path.ChangeExtension(path, ".prj");
        return true;
    }
    #endregion

    /// <summary>
    /// Checks characters only; CheckProjectCreatable tests separately whether the folder exists.
    /// </summary>
    private static bool IsValidPathName(string v) {
        if (v.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return false;
        return true;
    }

    private static bool IsValidFileName(string v) {
        if (v.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return false;
        return true;
    }

    /// <summary>
    /// Localize the whole control
    /// </summary>
    private void OnLocalize() {
        encodeSettingsPage.Text = Localize.Standard_MediaEncoderSettings_7B721541D27E462FA3C73832463A13E4;
        projectFolderLabel.Values.Text = Localize.Title_ProjectFolder_D5F2E377C46D49FB88D6E58CC403D445 + " :";
        projectNameLabel.Values.Text = Localize.Title_ProjectName_4BDFF56FB8074F92BA4658B997521997 + " :";
        encryptionPage.Text = Localize.Standard_Encryption_586C85400DFB476391D7C90BBFAD4A09;
    }

    /// <summary>
    /// The null or empty test comes first because the character checks call IndexOfAny and would
    /// throw on null.
    /// </summary>
    private bool CheckProjectCreatable() {
        if (string.IsNullOrEmpty(ProjectFolder) || string.IsNullOrEmpty(ProjectName))
            return false;
        if (!IsValidPathName(ProjectFolder))
            return false;
        if (!IsValidFileName(ProjectName))
            return false;
        if (!Directory.Exists(ProjectFolder))
            return false;
        return true;
    }

    /// <summary>
    /// The name defaults to the last path segment, so "C:\work\clip" gives "clip". A drive root
    /// such as "C:\" gives an empty name, and Modified stays false until one is typed.
    /// </summary>
    private void SetProjectFolderAndName(string path) {
        ProjectFolder = path;
        ProjectName = Path.GetFileName(path);
    }

    /// <summary>
    /// Any exception from the dialog is passed to Medulla.VerboseException and is not rethrown.
    /// </summary>
    private void PerformBrowsProjectFolder() {
        try {
            projectFolderBrowserDialog.SelectedPath = ProjectFolder!;
            if (projectFolderBrowserDialog.ShowDialog() == DialogResult.OK) {
                SetProjectFolderAndName(projectFolderBrowserDialog.SelectedPath);
            }
        } catch (System.Exception x) {
            Medulla.VerboseException(x);
        }
    }

    private void SetupEncryption() {
        encryptionSettingsControl.Clips = [CryptHelperClip];
        encryptionSettingsControl.Setup();
    }

    private void ApplyEncryption() {
        // These values come from encryptionSettingsControl.Apply, which Apply calls first.
        MediaTranscodeService!.TargetCryptType = CryptHelperClip.CryptType;
        MediaTranscodeService!.TargetCryptKey = CryptHelperClip.CryptKey;
    }

    private void LoadEncoderSettings() {
        // When Medulla.EnvReadable is false, the defaults just composed become the current
        // settings.
        if (Medulla.EnvReadable) MediaTranscodeService!.LoadPersistentEncodeSettings(true);
        else
            MediaTranscodeService!.EncodeMovieSettings = MediaTranscodeService!.DefaultEncodeMovieSettings;
    }

    private void SaveEncoderSettings() {
        MediaTranscodeService!.SavePersistentEncodeSettings();
    }

    /// <summary>
    /// Scales the size down to a height limit and keeps the aspect ratio, with integer division
    /// truncating the width. For 3840x2160 and a non-spherical video the limit is 720, so the width
    /// is 3840*720/2160=1280 and the result is 1280x720. Spherical video uses a limit of 1080, or
    /// 2160 when it is also 3D. Heights at or below the limit are returned unchanged.
    /// </summary>
    private Size ComposeAdjustedPixelSize(Size sz, bool spherical, bool s3d) {
        int limit = 720;
        if (spherical) limit = s3d ? 2160 : 1080;
        if (sz.Height > limit) {
            sz.Width = sz.Width * limit / sz.Height;
            sz.Height = limit;
        }
        return sz;
    }

    /// <summary>
    /// The changed settings are assigned back to DefaultEncodeMovieSettings at the end.
    /// </summary>
    private void ComposeDefaultEncoderSettings() {
        var mes = MediaTranscodeService!.DefaultEncodeMovieSettings;
        mes.EncodeProfile = MedullaClr.MediaClr.MediaParam.MediaObjectValue_EncodeProfile_NormalLow;
        mes.AudioEnabled = false;
        // With no video stream the pixel size stays empty and aspect locking is off.
        if (MediaProperty!.VideoStreamInf == null) {
            mes.PixelSize = Size.Empty;
            encodeSettingsControl.DefaultPixelSize = Size.Empty;
            encodeSettingsControl.KeepPixelSizeAspect = false;
        }
        else {
            Size size = ComposeAdjustedPixelSize(MediaProperty!.VideoStreamInf.Size, MediaProperty!.SphericalVideo, MediaProperty!.S3D);
            mes.PixelSize = size;
            encodeSettingsControl.DefaultPixelSize = size;
            encodeSettingsControl.KeepPixelSizeAspect = true;
        }
        encodeSettingsControl.DefaultAudioEnabled = false;
        MediaTranscodeService!.DefaultEncodeMovieSettings = mes;
    }


    /// <summary>
    /// Skipped in the designer; otherwise opens on the encode tab and applies localized texts.
    /// </summary>
    private void PropPageCreateTeamProject_Load(object? sender, EventArgs e) {
        if (!DesignMode) {
            Navigator.SelectedPage = encodeSettingsPage;
            OnLocalize();
        }
    }

    private void BrowsProjectFolderButton_Click(object? sender, EventArgs e) {
        PerformBrowsProjectFolder();
    }
}
