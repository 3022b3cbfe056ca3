/*
 * Lets the user pick an AI detection profile, gathers media-bin clips not yet analyzed with it,
 * and runs the track builder over them while showing progress in three virtual list views and
 * several progress bars. Profiles are read from XML files as FileConfig objects and turned into
 * runtime Config objects. Before a run, encrypted data files are decrypted into temp files using a
 * password stored per Cat GUID, and each is checked against a ".sig" hash. The run is wrapped in a
 * single undo bracket: it is committed on finish or on a late cancel, and rolled back on failure
 * or an early cancel. The Mode field drives the UI. OnInit must run before OnStart, and OnCleanup
 * stops the builder and deletes the temp files afterwards; SilentProcess runs the same path with
 * no dialog interaction.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using ComponentFactory.Krypton.Toolkit;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI.Properties;
using System.Media;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;

    /// <summary>
    /// The form reads Service (media bin, undo service, classification items) and UIGrear (message
    /// boxes) during load and start, so a host sets both before showing it or calling
    /// SilentProcess.
    /// </summary>
    public class FormTrackBuilder : KryptonForm 
    {
        #region Localization

        /// <summary>
        /// Prefix of the title bar while a run shows progress, giving titles such as "AI 37.50%".
        /// Load sets it as the title, and SetLocalizedText then replaces it until the first
        /// progress update.
        /// </summary>
        private readonly string WindowTitleText = "AI";

        /// <summary>
        /// Outcome of preparing a profile for a run. Ok lets OnStart continue. The three key
        /// results make AutoGetCurrConfig prompt for a password and retry. Fail is only the
        /// starting value there.
        /// </summary>
        private enum ConfigResult
        {
            Ok,
            Fail,
            /// <summary>
            /// Reported when an item ends in ".crypt" but no password is stored under the profile's
            /// Cat.
            /// </summary>
            MissingKey,
            InvalidKey,
            /// <summary>
            /// Reported when the decrypted hash differs from the ".sig" text, or when that text is
            /// shorter than 8 characters.
            /// </summary>
            InvalidSignature
        }

        /// <summary>
        /// XML shape of a profile file. LoadFromFile reads it, LoadConfigFile validates the IDs and
        /// resolves paths, and ToConfig turns it into the runtime Config that the combo box lists.
        /// </summary>
        public sealed class FileConfig
        {
            /// <summary>
            /// Each key is a language code, lowercased by ToConfig before it is compared with the
            /// UI language, and each value is a display name. ToConfig drops pairs with an empty
            /// key or value.
            /// </summary>
            public List<pSystemClr.KeyValuePair<string, string>> Name { get; set; }
            /// <summary>
            /// Each key is parsed by TryParseClassKey and each value by TryParseClassName. An empty
            /// list makes ToConfig fall back to the legacy Index string.
            /// </summary>
            public List<pSystemClr.KeyValuePair<string, string>> Classes { get; set; }
            /// <summary>
            /// Detection threshold, copied to Config.PropThresh and then to the builder's
            /// YoloThreshold in OnStart.
            /// </summary>
            public float Thresh { get; set; }
            /// <summary>
            /// Legacy class list such as "1;3,7", used only when Classes is empty.
            /// </summary>
            public string Index { get; set; }
            /// <summary>
            /// Resolved against the XML file's folder by CorrectConfigItemFileName, which turns an
            /// unresolvable path into "".
            /// </summary>
            public string Cfg { get; set; }
            /// <summary>
            /// Older single data-file field. ToConfig uses it only when Data1 is empty.
            /// </summary>
            public string Data { get; set; }
            public string Data1 { get; set; }
            public string Data2 { get; set; }
            /// <summary>
            /// Identifies the profile. It is the persisted last-used selection and the property key
            /// that marks clips as analyzed. LoadConfigFile rejects Guid.Empty.
            /// </summary>
            public Guid ID { get; set; }
            /// <summary>
            /// Groups profiles for password storage. LoadConfigFile requires it to be non-empty and
            /// different from ID.
            /// </summary>
            public Guid Cat { get; set; }
            public Guid Method { get; set; }
            public Guid Resolution { get; set; }
            public Guid Detector { get; set; }

            /// <summary>
            /// XmlSerializer builds the object through this constructor, so any element missing
            /// from the file keeps these defaults: empty lists and a threshold of 0.5.
            /// </summary>
            public FileConfig()
            {
                Name = new List<pSystemClr.KeyValuePair<string, string>>();
                Classes = new List<pSystemClr.KeyValuePair<string, string>>();
                Thresh = 0.5f;
            }
            
            /// <summary>
            /// The key is a comma list holding a braced GUID part "{...}" and/or a "#n" index part.
            /// A missing index stays -1, and any parse error rejects the whole key.
            /// </summary>
            private static bool TryParseClassKey(string txt, out Guid id, out int idx)
            {
                // Both outputs are set first, so a key holding only a GUID leaves idx at -1, and a
                // key holding only "#n" leaves id as Guid.Empty.
                id = Guid.Empty;
                idx = -1;

                if (string.IsNullOrEmpty(txt))
                    return false;

                try
                {
                    // Example: "{guid},#3" yields that GUID and index 3, while "#2" alone yields
                    // Guid.Empty and 2. Parts that start with any other character, including a
                    // leading space, are ignored.
                    string[] tmp = txt.Split(',');
                    foreach (string p in tmp)
                    {
                        if (string.IsNullOrEmpty(p))
                            continue;

                        if (p[0] == '{')
                        {
                            // The Guid constructor throws on malformed text, and the catch below
                            // turns that into a rejected key. A later GUID part overwrites an
                            // earlier one.
                            id = new Guid(p);
                        }
                        else if (p[0] == '#')
                        {
                            // int.Parse throws on non-digits or overflow, which also rejects the
                            // key. Example: "#x" fails, "#12" gives 12.
                            idx = int.Parse(p.Substring(1));
                        }
                    }
                }
                catch
                {
                    return false;
                }

                // A non-empty key with no "{" or "#" part still succeeds, with Guid.Empty and -1.
                // ToConfig then assigns the running index.
                return true;
            }

            /// <summary>
            /// Picks the entry matching the UI language ("de:Name"). Failing that, on an English UI
            /// it falls back to the first prefixed entry whole, and otherwise to the first
            /// unprefixed entry. It returns false when no name is found.
            /// </summary>
            private static bool TryParseClassName(string cult, string txt, out string name)
            {
                // Starts empty, so the fallback branches below can tell whether any name has been
                // chosen yet.
                name = "";

                if (string.IsNullOrEmpty(txt))
                    return false;

                try
                {
                    // Example with UI language "de" and text "en:Car,de:Auto": the "de" part sets
                    // "Auto". With "fr" and "Car,de:Auto", the unprefixed "Car" is used. With "en"
                    // and "de:Auto,en:Car", "de:Auto" is taken whole and then replaced by "Car".
                    string[] tmp = txt.Split(',');
                    foreach (string p in tmp)
                    {
                        if (string.IsNullOrEmpty(p))
                            continue;

                        // Splits "lang:name". A part without a colon produces one element and goes
                        // to the unprefixed branch.
                        string[] lang = p.Split(':');
                        if (lang.Length > 1)
                        {
                            // A part with more than one colon never matches a language. It can
                            // only serve as the whole-part fallback on an English UI.
                            if (cult == lang[0] && lang.Length == 2)
                                name = lang[1];
                            else if(string.IsNullOrEmpty(name) && cult == "en")
                                name = p;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(name))
                                name = p;
                        }
                    }
                }
                catch
                {
                    return false;
                }

                // A text made only of commas, or one whose prefixed entries match nothing on a
                // non-English UI, leaves name empty and returns false.
                return !string.IsNullOrEmpty(name);
            }

            internal Config ToConfig()
            {
                // Two-letter UI language. The name keys are lowercased below before they are
                // compared with it.
                string cult = pSystemClr.Localize.TwoLetterLanguageName;

                // Config.Name stays null when no entry matches the UI language or "en".
                Config config = new Config();

                // Cleanup
                for (int i = Name.Count; --i >= 0;)
                {
                    // The loop runs backwards so RemoveAt does not shift entries that have not
                    // been visited yet. It edits this FileConfig's own Name list in place.
                    var e = Name[i];
                    if (string.IsNullOrEmpty(e.Key) || string.IsNullOrEmpty(e.Value))
                        Name.RemoveAt(i);
                    else
                        Name[i] = new pSystemClr.KeyValuePair<string, string>(e.Key.ToLower(), e.Value);
                }

                // Find name 
                for (int i = 0; i < Name.Count; i++)
                {
                    var e = Name[i];
                    // The matching UI language always wins, even over an "en" entry seen earlier.
                    // "en" is used only while no name has been set.
                    if (e.Key == cult || (string.IsNullOrEmpty(config.Name) && e.Key == "en"))
                        config.Name = e.Value;
                }
                
                // These GUIDs are copied unchanged. LoadConfigFile has already checked ID and Cat
                // before calling ToConfig.
                config.ID = ID;
                config.Cat = Cat;
                config.Method = Method;
                config.Resolution = Resolution;
                config.PropThresh = Thresh;
                config.CfgFileName = Cfg;
                config.Detector = Detector;
                // Data1 takes priority, and the legacy Data field is used only when Data1 is
                // empty.
                config.DataFileName1 = string.IsNullOrEmpty(Data1) ? Data : Data1;
                // Data2 has no fallback. An empty value is treated as an optional item and skipped
                // by MakeUseableConfigItem.
                config.DataFileName2 = Data2;

                // No class-keys
                if (Classes.Count == 0)
                {
                    // Old profiles have no class list, only a numeric index string, and Classes
                    // stays null. OnStart handles this.
                    config.ClassIDs = ParseIntString(Index);
                }
                else
                {
                    // Counts only the accepted entries. Example: entries "#5", "{bad" and "{g}"
                    // give ClassIDs [5, 1], because the rejected second entry does not advance i
                    // and the third has no "#n".
                    int i = 0;
                    config.Classes = new List<KeyValuePair<Guid, string>>();
                    config.ClassIDs = new List<int>();

                    foreach(pSystemClr.KeyValuePair<string, string> p in Classes)
                    {
                        Guid id;
                        int idx;

                        // A rejected key or name drops only that entry. A profile whose entries
                        // are all invalid ends with empty Classes and ClassIDs, so OnStart
                        // registers no classes.
                        if (!TryParseClassKey(p.Key, out id, out idx))
                        {
                            Medulla.VerboseEvent("Invalid config-ClassKey: " + p.Key);
                            continue;
                        }

                        string name;
                        if (!TryParseClassName(cult, p.Value, out name))
                        {
                            Medulla.VerboseEvent("Invalid config-ClassValue: " + p.Value);
                            continue;
                        }

                        // Guid.Empty is stored when the key had only an "#n" part.
                        config.Classes.Add(new KeyValuePair<Guid, string>(id, name));
                        // Without an explicit "#n", a class gets its position among the valid
                        // entries so far. Skipped entries do not use up an index.
                        config.ClassIDs.Add(idx < 0 ? i : idx);

                        i++;
                    }
                }

                return config;
            }

            /// <summary>
            /// Writes XML through XmlSerializer, so only public read/write properties are written,
            /// and the stream is closed even if serialization throws.
            /// </summary>
            public void SaveXmlFile(string fileName)
            {
                // StreamWriter creates or overwrites the file. If the constructor throws, nothing
                // has been opened, so nothing needs closing.
                StreamWriter stream = new StreamWriter(fileName);
                try
                {
                    System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(FileConfig));
                    s.Serialize(stream, this);
                }
                finally
                {
                    stream.Close();
                }
            }

            /// <summary>
            /// Open or parse errors propagate to the caller after the file is closed.
            /// LoadConfigFile catches them and skips the profile.
            /// </summary>
            public static FileConfig LoadFromFile(string fileName)
            {
                // The reader is opened before the try block, so a missing file throws here
                // directly to the caller.
                StreamReader stream = new StreamReader(fileName);
                FileConfig data = null;

                try
                {
                    System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(FileConfig));
                    // XmlSerializer reports malformed XML by throwing, and that exception escapes
                    // after the finally block closes the stream.
                    data = (FileConfig)s.Deserialize(stream);
                }
                finally
                {
                    stream.Close();
                }

                return data;
            }
        }

        /// <summary>
        /// A runtime profile. File names may be replaced by decrypted temp paths on clones made for
        /// a single run.
        /// </summary>
        internal class Config
        {
            /// <summary>
            /// Used by ToConfig and Clone, which fill the fields afterwards.
            /// </summary>
            public Config() { }
            public Config(string name)
            {
                Name = name;
            }

            /// <summary>
            /// A property rather than a field, because the combo box's DisplayMember "Name" binds
            /// to properties.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// The file names are plain fields so that MakeUseableConfig can pass them by ref and
            /// swap in the decrypted temp path.
            /// </summary>
            public string CfgFileName;
            public string DataFileName1;
            public string DataFileName2;
            /// <summary>
            /// Numeric class indexes for the builder. They come from ParseIntString for legacy
            /// profiles, or run parallel to Classes otherwise.
            /// </summary>
            public IList<int> ClassIDs;
            /// <summary>
            /// Stays null for legacy profiles, which OnStart checks before using the parallel
            /// lists.
            /// </summary>
            public IList<KeyValuePair<Guid,string>> Classes;
            /// <summary>
            /// Default matching FileConfig.Thresh.
            /// </summary>
            public float PropThresh = 0.5f;

            public Guid ID;
            public Guid Cat;
            public Guid Method;
            public Guid Resolution;
            public Guid Detector;

            /// <summary>
            /// Gives each run its own object, so the temp paths set by MakeUseableConfig do not
            /// overwrite the paths of the profile stored in Configs.
            /// </summary>
            public Config Clone()
            {
                return new Config
                {
                    Name = Name,
                    CfgFileName = CfgFileName,
                    DataFileName1 = DataFileName1,
                    DataFileName2 = DataFileName2,
                    ClassIDs = ClassIDs,
                    Classes = Classes,
                    PropThresh = PropThresh,
                    ID = ID,
                    Cat = Cat,
                    Method = Method,
                    Resolution = Resolution,
                    Detector = Detector
                };
            }
        }
        
        /// <summary>
        /// Data source of the profile combo box. LoadConfigs fills it once per OnInit, and OnStart
        /// removes a profile whose data files cannot be read.
        /// </summary>
        private readonly List<Config> Configs = new List<Config>();

        #endregion

        /// <summary>
        /// A single estimator for the life of the form, fed one sample each time
        /// ProgressRemainingText runs.
        /// </summary>
        private readonly pMathClr.IEstimateProgress EstimateProgress = new EstProgress();
        /// <summary>
        /// Estimates the progress rate as progress fraction per second over a sliding window, which
        /// ProgressRemainingText turns into a remaining-time text.
        /// </summary>
        private class EstProgress : pMathClr.IEstimateProgress
        {
            /// <summary>
            /// A value of -1 marks "no sample yet". The first Update call anchors the measurement
            /// window here.
            /// </summary>
            private double StartTime = -1;
            /// <summary>
            /// Progress at StartTime. Together they form the far end of the window used to measure
            /// the rate.
            /// </summary>
            private double StartProgress;
            /// <summary>
            /// The newest sample, which is the near end of the window.
            /// </summary>
            private double CurTime;
            private double CurProgress;
            /// <summary>
            /// A value of -1 means no speed has been measured yet. ProgressRemainingText treats any
            /// value that is not positive as "unknown".
            /// </summary>
            private double CurSpeed = -1;

            /// <summary>
            /// Smoothed rate in progress fraction per second, or -1 before the first positive
            /// sample.
            /// </summary>
            public double AverageSpeed { get { return CurSpeed; } }

            /// <summary>
            /// Reset does nothing, so the estimate carries on across runs for as long as this form
            /// instance exists.
            /// </summary>
            public void Reset()
            {
            }

            /// <summary>
            /// The rate is measured from a start point (StartTime, StartProgress) to now. Below 1 s
            /// of elapsed time the speed counts as 0, so early noisy samples are ignored.
            /// </summary>
            public void Update(double newProgress, double currentTime)
            {
                // The first sample only anchors the window. With a time difference of zero, it
                // yields no speed.
                if (StartTime < 0)
                {
                    StartTime = currentTime;
                    StartProgress = newProgress;
                }

                CurTime = currentTime;
                CurProgress = newProgress;

                // Example: a start at t=100 with p=0.10 and a sample at t=110 with p=0.20 give a
                // speed of 0.01 per second.
                double timeDiff = CurTime - StartTime;
                double speed = timeDiff < 1 ? 0 : (CurProgress - StartProgress) / timeDiff;

                // Samples with no measurable progress keep the previous average, so a stall does
                // not pull the estimate to zero.
                if (speed > 0.0000001)
                {
                    if (CurSpeed < 0)
                    {
                        CurSpeed = speed;
                    }
                    else
                    {
                        double diffWeight = 0.25;
                        // Exponential smoothing with weight 0.25. For example, an average of
                        // 0.010/s and a new sample of 0.020/s give 0.0125/s.
                        CurSpeed = CurSpeed * (1 - diffWeight) + speed * diffWeight;
                    }

                    // Slide every 30s
                    if (timeDiff > 30)
                    {
                        // Example: with a window of 40 s, the start moves 20 s forward and its
                        // progress is back-projected along the smoothed rate. The window then
                        // stays between about 15 and 30 s, so old samples fade out.
                        StartTime += timeDiff / 2;
                        timeDiff = CurTime - StartTime;
                        StartProgress = CurProgress - CurSpeed * timeDiff;
                    }
                }
            }
        }

        /// <summary>
        /// Builds only the controls. Profiles and media are loaded by OnInit, called from Load or
        /// SilentProcess.
        /// </summary>
        public FormTrackBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The undo bracket is rolled back before the references are cleared, so a dialog closed
        /// mid-run leaves no half-applied edits.
        /// </summary>
        private void PrvDispose()
        {
            AbortParenthese();
            Service = null;
            UIGrear = null;
            // This goes through the CustomPalette setter, so the three list views are also removed
            // from the old palette.
            CustomPalette = null;
            DataService = null;
        }        
        
        #region Public Properties

        /// <summary>
        /// Provides the source media bin, the undo service for the run bracket, and the
        /// classification table that OnStart fills.
        /// </summary>
        public VidInpaintMediaServiceComponent Service
        {
            get { return mService; }
            set
            {
                if (mService != value)
                {
                    mService = value;
                }
            }
        }

        /// <summary>
        /// Used only to show message boxes: no profiles, a failed run, an invalid password.
        /// </summary>
        public RibbonMediaTranscodeUIGrearComponent UIGrear 
        { 
            get { return mUIGrear; } 
            set { mUIGrear = value; }
        }

        /// <summary>
        /// Optional. When set, RefreshDataService calls its Refresh after a run ends or is
        /// cancelled.
        /// </summary>
        [Category("Linking"),
        DefaultValue(typeof(DataServiceComponentClr), "")]
        public DataServiceComponentClr DataService
        {
            get { return mDataService; }
            set { mDataService = value; }
        }

        /// <summary>
        /// The style palette applied to the three list views.
        /// </summary>
        public KryptonCustomPalette CustomPalette
        {
            get { return mCustomPalette; }
            set
            {
                // Styling is moved from the previous palette to the new one, so the list views are
                // never registered with two palettes.
                if (mCustomPalette != null)
                {
                    mCustomPalette.RemoveStyleControl(trackListView);
                    mCustomPalette.RemoveStyleControl(mediaListView);
                    mCustomPalette.RemoveStyleControl(sceneListView);
                }

                mCustomPalette = value;

                if (mCustomPalette != null)
                {
                    
                    mCustomPalette.AddStyleControl(trackListView);
                    mCustomPalette.AddStyleControl(mediaListView);
                    mCustomPalette.AddStyleControl(sceneListView);
                }
            }
        }
        
        #endregion

        #region Private Fields

        private VidInpaintMediaServiceComponent mService;
        private RibbonMediaTranscodeUIGrearComponent mUIGrear;
        private DataServiceComponentClr mDataService;
        /// <summary>
        /// Set by SilentProcess and cleared by every failure path and by OnFinished. It decides
        /// whether the form closes itself on finish, and it is the loop flag SilentProcess waits
        /// on.
        /// </summary>
        private bool mAutoClose;
        private KryptonCustomPalette mCustomPalette;
        /// <summary>
        /// These three arrays are the last data shown in the virtual lists. The RetrieveVirtualItem
        /// handlers index into them, so each VirtualListSize is set right after its array is
        /// replaced.
        /// </summary>
        private melveLia.VidInpaintServive.TrackBuilderComponentClr.MediaInfo[] MediaInfo;
        private melveLia.VidInpaintServive.TrackBuilderComponentClr.SceneInfo[] SceneInfo;
        private melveLia.VidInpaintServive.TrackBuilderComponentClr.TrackInfo[] TrackInfo;
        /// <summary>
        /// The undo bracket open between OpenParenthese and the first commit or abort. It is null
        /// when no bracket is open.
        /// </summary>
        private MedullaUndoServiceComponentClr.Parenthese Parenthese = null;

        #endregion

        #region Private Properties

        /// <summary>
        /// Reads through Service without a check, so Service must be set before any media is
        /// gathered.
        /// </summary>
        private MediaBinComponent MediaBin
        {
            get
            {
                return this.Service.SourceMediaBin;
            }
        }

        private bool AutoClose
        {
            get { return mAutoClose; }
            set { mAutoClose = value; }
        }

        #endregion

        #region 

        /// <summary>
        /// Null when the combo box has no selection. The cast holds because the DataSource is the
        /// Configs list.
        /// </summary>
        internal Config SelectedConfig
        {
            get
            {
                return (Config)configComboBox.SelectedItem;
            }
        }

        /// <summary>
        /// Guid.Empty when nothing is selected. It is used as the property key for the "already
        /// analyzed" marker.
        /// </summary>
        internal Guid SelectedConfigID
        {
            get
            {
                return SelectedConfig == null ? Guid.Empty : SelectedConfig.ID;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rolls back everything recorded since OpenParenthese. Errors are logged and swallowed so
        /// that cleanup paths (dispose, failure) keep going.
        /// </summary>
        private void AbortParenthese()
        {
            if (Parenthese != null)
            {
                try
                {
                    Medulla.VerboseEvent("AbortParenthese");
                    // Abort comes before Dispose. If either throws, Parenthese keeps its
                    // reference, so a later call tries again.
                    Parenthese.Abort();
                    Parenthese.Dispose();
                    Parenthese = null;
                    Medulla.VerboseEvent("AbortParenthese Done");
                }
                catch (Exception ex)
                {
                    Medulla.VerboseException(ex);
                }
            }
        }

        /// <summary>
        /// Closes the undo bracket so the run becomes a single undo step. Both this and
        /// AbortParenthese set Parenthese to null, so only the first of the two takes effect.
        /// </summary>
        private void CommitParenthese()
        {
            if (Parenthese != null)
            {
                try
                {
                    Medulla.VerboseEvent("CommitParenthese");
                    // Close keeps all recorded edits as one step in undo history.
                    Parenthese.Close();
                    Parenthese.Dispose();
                    Parenthese = null;
                    Medulla.VerboseEvent("CommitParenthese Done");
                }
                catch (Exception ex)
                {
                    Medulla.VerboseException(ex);
                }
            }
        }

        /// <summary>
        /// Only one undo bracket is open at a time. Calling this again while one is open does
        /// nothing, so a second OnStart adds to the same bracket.
        /// </summary>
        private void OpenParenthese(string name)
        {
            if (Parenthese == null)
            {
                Medulla.VerboseEvent("OpenParenthese");
                // The bracket is named after the profile, e.g. "AI People", and it needs
                // Service.UndoService.
                Parenthese = Service.UndoService.OpenDialogParenthese("AI " + name);
            }
        }
                
        /// <summary>
        /// Clips chosen for the current run. UpdateSourceMedia rebuilds the list each time and
        /// hands it to the builder.
        /// </summary>
        private readonly List<MediaClip> Clips = new List<MediaClip>();
        
        /// <summary>
        /// A clip is queued only if it has no value stored under the selected profile's ID, so
        /// clips already analyzed with this profile are skipped.
        /// </summary>
        private void AddClipIfNotAnalyzed(MediaClip clip)
        {
            object val;
            // The return value is ignored. A clip counts as analyzed whenever a non-null value
            // comes back.
            clip.TryGetProperty(SelectedConfigID, out val);
            if (null == val)
            {
                Clips.Add(clip);
            }
        }

        /// <summary>
        /// Rebuilds the run's clip list and the builder's media. It is called at init, on checkbox
        /// clicks and on a profile change, so it must leave no clips from an earlier call.
        /// </summary>
        private void UpdateSourceMedia()
        {
            using (WaitCursorSpan wait = new WaitCursorSpan())
            {
                try
                {
                    // Both the local list and the builder's media are emptied first, so toggling
                    // an option never queues a clip twice.
                    Clips.Clear();
                    
                    trackBuilder.ClearMedia();

                    if (!useMediaBinCheckBox.Checked)
                    {
                        // Without the "all clips" option, only the caret clip is taken, and a null
                        // caret clip goes straight to TryGetProperty.
                        AddClipIfNotAnalyzed(MediaBin.CaretClip);
                    }
                    else
                    {
                        foreach (MediaClip c in MediaBin.SelectedClips)
                        {
                            AddClipIfNotAnalyzed(c);
                        }

                        // The caret clip is added after the selected clips when it is not itself
                        // selected, so the focused clip is always included.
                        if (MediaBin.CaretClip != null && !MediaBin.CaretClip.Selected)
                        {
                            AddClipIfNotAnalyzed(MediaBin.CaretClip);
                        }
                    }

                    // useSlicesCheckBox is hidden in the designer and checked by OnInit, so it
                    // passes true here unless that changes.
                    foreach (MediaClip c in Clips)
                    {
                        trackBuilder.AddMedia(c, useSlicesCheckBox.Checked);
                    }

                    // The lists are refreshed with force so that even a hidden tab shows the new
                    // media. In mode 0 the progress bars are left alone.
                    UpdateModeUI();
                    UpdateListViewsAndInfos(true);
                }
                catch (Exception ex)
                {
                    // Errors are only logged, and the clip list may be left partly filled.
                    Medulla.VerboseException(ex);
                }
            }
        }

        /// <summary>
        /// Mode values: -1 means no profiles, 0 idle, 1 running, 2 finished. UpdateModeUI and
        /// StartButton_Click switch on these numbers.
        /// </summary>
        private int Mode = -1;
        /// <summary>
        /// Applies the Mode value to the buttons, checkboxes and progress widgets. Callers set Mode
        /// first and then call this.
        /// </summary>
        private void UpdateModeUI()
        {
            Medulla.VerboseEvent(string.Format("UpdateModeUI Mode={0}", Mode));
            
            // With no profiles, Start and the checkboxes are disabled and all progress widgets are
            // hidden. The combo box stays as it is.
            if (Mode < 0)
            {
                startButton.Enabled = false;
                useSlicesCheckBox.Enabled = false;
                useMediaBinCheckBox.Enabled = false;
                mainProgressBar.Visible = false;
                progressLabel.Visible = false;
                remainingLabel.Visible = false;
                mediaProgressBar.Visible = false;
                sceneProgressBar.Visible = false;
                tracksProgressBar.Visible = false;
            }
            else if (Mode == 0)
            {
                // Idle: Start is enabled and progress is hidden. The checkboxes keep whatever
                // state they had.
                startButton.Enabled = true;
                mainProgressBar.Visible = false;
                progressLabel.Visible = false;
                remainingLabel.Visible = false;
                mediaProgressBar.Visible = false;
                sceneProgressBar.Visible = false;
                tracksProgressBar.Visible = false;
            }
            else if (Mode == 1)
            {
                startButton.Enabled = false;
                configComboBox.Enabled = false;
                useSlicesCheckBox.Enabled = false;
                useMediaBinCheckBox.Enabled = false;
                // Each detail bar is shown only while its stage is still incomplete.
                mediaProgressBar.Visible = mediaProgressBar.Value < mediaProgressBar.Maximum;
                sceneProgressBar.Visible = sceneProgressBar.Value < sceneProgressBar.Maximum;
                tracksProgressBar.Visible = tracksProgressBar.Value < tracksProgressBar.Maximum;
                mainProgressBar.Visible = true;
                progressLabel.Visible = true;
            }
            else
            {
                // These assignments set startButton.Enabled to false and then to true. The final
                // state is "enabled, labelled Close", because in mode 2 the button closes the
                // form.
                startButton.Enabled = false;
                configComboBox.Enabled = false;
                useSlicesCheckBox.Enabled = false;
                useMediaBinCheckBox.Enabled = false;
                remainingLabel.Visible = false;

                startButton.Enabled = true;
                cancelButton.Enabled = false;
                startButton.Text = Localize.Standard_Close_E68A467D7E834CF7A9E93CDC59550438;
                mainProgressBar.Value = mainProgressBar.Maximum;
            }
        }

        /// <summary>
        /// Deletes the decrypted temp files. If a delete throws, the loop stops before Clear, so
        /// the remaining paths stay listed for the next call.
        /// </summary>
        private void DeleteTmpFiles()
        {
            try
            {
                foreach (string s in TmpFiles)
                {
                    if (File.Exists(s))
                        File.Delete(s);
                }

                TmpFiles.Clear();
            }
            catch (Exception ex)
            {
                Medulla.DebugException(ex);
            }
        }

        /// <summary>
        /// With force false (progress ticks), lists on a hidden tab are skipped to save work.
        /// Forced calls come from media changes and from the finish.
        /// </summary>
        private void UpdateListViews(bool force)
        {
            if (force || Medulla.IsControlReallyVisible(mediaListView))
            {
                UpdateMediaListView(trackBuilder.GetMediaInfos());
            }

            if (force || Medulla.IsControlReallyVisible(sceneListView))
            {
                UpdateSceneListView(trackBuilder.GetSceneInfos());
            }

            // The track list is also refreshed while it is hidden if it has nothing yet, so that
            // the first tracks can trigger the switch to the objects page.
            if (force || Medulla.IsControlReallyVisible(trackListView) || TrackInfo == null || TrackInfo.Length == 0)
            {
                UpdateTrackListView(trackBuilder.GetTrackInfos());
            }
        }

        private void UpdateListViewsAndInfos(bool force)
        {
            // Overall fraction 0..1 for the main bar, the title and the time estimate.
            float p2 = trackBuilder.Progress;

            float pMedia, pScenes, pTracks;

            int mCount, mCurrInd;
            pMedia = trackBuilder.GetMediaProgress(out mCurrInd, out mCount);

            int sCount, sCurrInd;
            pScenes = trackBuilder.GetSceneProgress(out sCurrInd, out sCount);

            pTracks = trackBuilder.GetTrackProgress();

            UpdateListViews(force);

            // The tab titles reuse the current indexes as counts: media index with scenes, scene
            // index with objects.
            scanStatusPage.Text = string.Format("{0} (#{1} {2})", Localize.Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89, mCurrInd, Localize.Standard_Scenes_D525121C04B841389EAA97FDB6D7FC8D);
            objectStatusPage.Text = string.Format("{0} (#{1} {2})", Localize.Title_Detections_7987CFA24ABC46189C00AFBBB30C82DC, sCurrInd, Localize.Title_Objects_C357D7DCF5E947F08921A1A386067941);

            // Example: a media fraction of 0.375 with 4 items shows "37.50%   #4". The decimal
            // separator follows the current culture.
            mediaText.Text = string.Format("{0:0.00}%   #{1}", 100 * pMedia, mCount);
            sceneText.Text = string.Format("{0:0.00}%   #{1}", 100 * pScenes, sCount);
            tracksText.Text = string.Format("{0:0.00}%   #{1}", 100 * pTracks, sCurrInd);

            // In mode 0 (idle) the bars and remaining-time label are left alone, so previewing the
            // source media does not start the time estimator.
            if (Mode != 0)
            {
                // The progress fractions lie in 0..1 and are scaled to each bar's Maximum: 1000
                // for the detail bars and 4000 for the main bar. For example, 0.25 fills the main
                // bar to 1000.
                mediaProgressBar.Value = (int)(pMedia * mediaProgressBar.Maximum);
                sceneProgressBar.Value = (int)(pScenes * sceneProgressBar.Maximum);
                tracksProgressBar.Value = (int)(pTracks * tracksProgressBar.Maximum);
                mainProgressBar.Value = (int)(p2 * mainProgressBar.Maximum);

                // Example: p2 = 0.5 gives "50.00%", and the title becomes "AI 50.00%".
                progressLabel.Values.Text = ProgressText(p2);
                this.Text = string.Format("{0} {1}", WindowTitleText, progressLabel.Values.Text);

                // ProgressRemainingText also feeds the estimator, so samples are taken only
                // outside mode 0.
                remainingLabel.Values.Text = ProgressRemainingText(p2);
                remainingLabel.Visible = true;
            }
        }

        /// <summary>
        /// Lets the host's data view pick up the layers the run added or removed.
        /// </summary>
        private void RefreshDataService()
        {
            if (DataService != null)
                DataService.Refresh();
        }

        /// <summary>
        /// Marks only the clips that the builder actually processed, with the profile ID as a
        /// property. AddClipIfNotAnalyzed then skips them on later runs with the same profile.
        /// </summary>
        private void MarkClipsAsAnalyzed()
        {
            List<MediaClip> analyzedClips = new List<MediaClip>();
            // Maps GID to bin clip, so the clips the builder processed can be mapped back to the
            // actual bin objects.
            Dictionary<Guid, MediaClip> addClips = new Dictionary<Guid, MediaClip>();

            // The Add call throws if two bin clips share a GID, and the exception reaches the
            // caller.
            foreach (MediaClip c in MediaBin.BinClips)
            {
                addClips.Add(c.GID, c);
            }
            
            // The builder's clips are matched by GID. Clips no longer in the bin are skipped.
            foreach (MediaClip c in trackBuilder.MediaBin)
            {
                MediaClip fc;
                if (addClips.TryGetValue(c.GID, out fc))
                {
                    analyzedClips.Add(fc);
                }   
            }

            // Stores the value 1 under the profile ID on each matched clip. AddClipIfNotAnalyzed
            // checks only that some value exists.
            MediaBin.SetProperty(
                analyzedClips,
                SelectedConfigID,
                1, true, false);
        }
                
        #region Events

        /// <summary>
        /// Shared setup for Load and SilentProcess: it resets the options, loads the profiles,
        /// restores the last selection and gathers the media.
        /// </summary>
        private void OnInit()
        {
            // "All clips" starts off, so by default only the caret clip is taken.
            useMediaBinCheckBox.Checked = false;
            useSlicesCheckBox.Checked = true;

            // The list is cleared before OnCreate, because LoadConfigs reads the directory only
            // when the list is empty.
            Configs.Clear();

            OnCreate();
            // DataSource is set after OnCreate so the combo box shows the loaded profiles, and
            // DisplayMember binds to Config.Name.
            configComboBox.DataSource = Configs;
            configComboBox.DisplayMember = "Name";

            Guid selConfig;
            // The profile remembered from the last start is preselected. An unknown or empty GUID
            // leaves the combo box's default selection.
            Medulla.PersistentEnvarcGetGuid(Envarc_Location.ProfileEnvarc, ID_Profile, out selConfig, Guid.Empty);
            SelectProfile(selConfig);

            // Initalized is set only after the profile is selected and the media loaded, so the
            // combo box's SelectedIndexChanged during setup does not reload the media a second
            // time.
            UpdateSourceMedia();

            Initalized = true;
        }

        /// <summary>
        /// The builder is stopped before the temp files go, so it no longer reads the decrypted
        /// files being deleted. This can run more than once, because a second call finds TmpFiles
        /// empty.
        /// </summary>
        private void OnCleanup()
        {
            trackBuilder.Stop();
            DeleteTmpFiles();
        }

        /// <summary>
        /// Set to the time of each estimate by ProgressRemainingText and reset by OnCreate.
        /// </summary>
        private double LastRemainingTime = 0;
        /// <summary>
        /// Total keyframes from the latest track-list update, reset to 0 by OnCreate.
        /// </summary>
        private int LastKFCount = 0;

        private void OnCreate()
        {
            try
            {
                LastRemainingTime = pSystemClr.Performence.PerformanceTime();
                LastKFCount = 0;

                // The builder is created before the profiles load, so it exists even when none are
                // found.
                trackBuilder.Create();

                LoadConfigs();

                // Without any loadable profile the dialog stays in mode -1, with Start disabled
                // and an error box shown.
                Mode = (Configs.Count == 0) ? -1 : 0;

                if (Mode < 0)
                {
                    // When called from Load, the title still holds the designer text "AI Layers",
                    // because Load sets the title after OnInit.
                    UIGrear.MessageDialog(string.Format("{0}: {1}", this.Text, Localize.Standard_NoProfiles_311CE4BEEC534A03BAF65DA429BFB544),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
                // If an error occurs, for example a missing profile folder, Start is disabled.
                // Mode keeps its value, which is still -1 on the first call.
                startButton.Enabled = false;
            }
        }

        /// <summary>
        /// Prepares the selected profile (decrypting if needed), configures the builder, opens the
        /// undo bracket and starts the run.
        /// </summary>
        private void OnStart()
        {
            try
            {
                Config config;
                // This may block in a password loop and may throw. FileLoadException is handled
                // below.
                ConfigResult res = AutoGetCurrConfig(out config);
                if (res != ConfigResult.Ok)
                {
                    // Every failure path clears AutoClose. No Finished or Failed event will
                    // follow, and this lets SilentProcess skip its wait loop.
                    AutoClose = false;
                    return;
                }

                Medulla.VerboseEvent(string.Format(
                    "Starting TrackBuilder...\n  Use Media-Bin:    {0}  Use Slices:       {1}  Build-Slices:     {2}",
                        useMediaBinCheckBox.Checked.ToString(),
                        useSlicesCheckBox.Checked.ToString(),
                        "-"));

                // The chosen profile is remembered before starting, so the next session and
                // SilentProcess preselect it.
                Medulla.PersistentEnvarcSetGuid(Envarc_Location.ProfileEnvarc, ID_Profile, config.ID);

                trackBuilder.SceneDetectionEnabled = true;
                // The file names may be temp paths of decrypted copies, which stay on disk until
                // OnCleanup.
                trackBuilder.CfgFileName = config.CfgFileName;
                trackBuilder.DataFileName1 = config.DataFileName1;
                trackBuilder.DataFileName2 = config.DataFileName2;
                trackBuilder.DetectorClsid = config.Detector;

                trackBuilder.YoloThreshold = config.PropThresh;
                trackBuilder.YoloMethod = config.Method;
                trackBuilder.YoloResolution = config.Resolution;

                // Classes from a previous profile are removed before the new ones are added.
                trackBuilder.ClearClasses();

                // In new-style profiles the Classes and ClassIDs lists have the same length and
                // order (ToConfig fills them together), so index i pairs them.
                if (config.Classes != null && config.Classes.Count > 0)
                {
                    int n = config.Classes.Count;
                    for (int i = 0; i < n; i++)
                    {
                        // Arguments are the numeric index, the GUID and the localized name from
                        // the same position in both lists.
                        trackBuilder.AddClass(config.ClassIDs[i], config.Classes[i].Key, config.Classes[i].Value);

                        // Each class GUID is registered with the service only once, and existing
                        // entries keep their names.
                        if (!this.Service.ClassificationItems.ContainsKey(config.Classes[i].Key))
                            this.Service.ClassificationItems.Add(config.Classes[i].Key, new ClassificationItem(config.Classes[i].Value, config.Classes[i].Key));
                    }
                }
                else if (config.ClassIDs != null)
                {
                    // compatible with old profiles
                    int n = config.ClassIDs.Count;
                    for (int i = 0; i < n; i++)
                    {
                        // Old profiles with only numeric indexes get an empty GUID and "?" as the
                        // name.
                        trackBuilder.AddClass(config.ClassIDs[i], Guid.Empty, "?");
                    }
                }

                // Registers the builder's units with the service before the run starts.
                trackBuilder.RegisterUnits(Service);

                // Mode 1 is set before UpdateModeUI, so the options are locked for the run.
                Mode = 1;

                // AutoGetCurrConfig left the main bar as a marquee. It is reset to an empty block
                // bar.
                mainProgressBar.Value = 0;
                mainProgressBar.Style = ProgressBarStyle.Blocks;

                UpdateModeUI();

                // The undo bracket is opened just before Start, so everything the builder adds to
                // the timeline is recorded inside it.
                OpenParenthese(SelectedConfig.Name);
                
                trackBuilder.Start();

                this.Refresh();
            }
            catch (FileLoadException ex)
            {
                Medulla.VerboseException(ex);

                // hide config
                Configs.Remove(SelectedConfig);
                configComboBox.Refresh();
                UpdateModeUI();
                AutoClose = false;

            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
                AutoClose = false;
            }
        }

        /// <summary>
        /// Decides whether a cancelled run's edits stay (commit) or are rolled back, then closes
        /// the form.
        /// </summary>
        private void OnCancel()
        {
            // Holding Shift or Ctrl while cancelling keeps the partial result in undo history
            // instead of discarding it.
            bool force = (ModifierKeys & (Keys.Shift | Keys.Control)) != 0;
            // Above 98% the run counts as essentially complete, so cancelling commits rather than
            // rolling back.
            bool isUpgradeable = trackBuilder.Progress > 0.98f;

            // Example: 0.99 progress commits. 0.5 with no modifier key rolls back.
            bool commit = force || isUpgradeable;
            Medulla.VerboseEvent("User Abort TrackBuilder: " + (commit ? "Commit" : "Discard") + "\n");
            if (commit)
            {
                CommitParenthese();
            }
            else
            {
                AbortParenthese();
            }

            // Close raises FormClosed, which runs OnCleanup to stop the builder and delete the
            // temp files.
            Close();
            RefreshDataService();
        }

        private void OnUpdateProgress()
        {
            UpdateListViewsAndInfos(false);
        }

        /// <summary>
        /// Handles the builder's Failed event. It rolls back the bracket and reports the error, but
        /// leaves cleanup to FormClosed or SilentProcess.
        /// </summary>
        private void OnFailed()
        {
            Medulla.VerboseEvent("OnFailed");

            try
            {
                AbortParenthese();

                UIGrear.MessageDialog("Unspecified error occurred", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                Medulla.DebugException(ex);
            }

            // Clearing AutoClose also lets SilentProcess leave its polling loop after a failure.
            AutoClose = false;
        }

        /// <summary>
        /// Handles the builder's Finished event: it moves to mode 2, redraws the timeline, marks
        /// clips, commits and cleans up.
        /// </summary>
        private void OnFinished()
        {
            Medulla.VerboseEvent(string.Format("OnFinished Mode={0}", Mode));
            
            try
            {
                // Finish is handled only from the running state. A repeated or late Finished event
                // in any other mode does nothing.
                if (Mode == 1)
                {
                    Mode = 2;
                    UpdateModeUI();
                    // UpdateModeUI enabled Start (now Close). It is disabled while the finishing
                    // work runs and re-enabled in the finally block.
                    startButton.Enabled = false;

                    // The timeline is redrawn and the lists are forced to show the final state
                    // before the builder's media is cleared below.
                    trackBuilder.RedrawTimeline(Service);
                    UpdateListViews(true);

                    int numClips, numUnfinished;
                    trackBuilder.GetMediaProgress(out numClips, out numUnfinished);

                    int numScenes, numSceneUnfinished;
                    trackBuilder.GetSceneProgress(out numScenes, out numSceneUnfinished);

                    Medulla.VerboseEvent(string.Format("TrackBuilder Results: {0}# Media   {1}# Scenes  {2}# Tracks\n  {3}", 
                        numUnfinished, numSceneUnfinished, numScenes, sumInfoLabel.Text));

                    // The order matters: the clips are marked and the undo bracket is committed
                    // before OnCleanup stops the builder and deletes the decrypted temp files.
                    using (WaitCursorSpan wait = new WaitCursorSpan())
                    {
                        // mark clips as analyzed if needed
                        MarkClipsAsAnalyzed();

                        CommitParenthese();

                        OnCleanup();

                        trackBuilder.ClearMedia();
                    }
                    
                    // In silent mode the form closes by itself. Otherwise it beeps and stays open
                    // with the Close button.
                    if (AutoClose)
                    {
                        Close();
                    }
                    else
                    {
                        SystemSounds.Beep.Play();
                    }

                    RefreshDataService();
                }
            }
            catch (Exception ex)
            {
                // If finishing throws, the open bracket is rolled back so a half-applied result is
                // not left in undo history.
                AbortParenthese();
                Medulla.DebugException(ex);
            }
            finally
            {
                // This runs even on failure. In mode 2 the Start button acts as Close (see
                // StartButton_Click).
                startButton.Enabled = true;
            }

            // This clears AutoClose, which also ends the busy loop in SilentProcess.
            AutoClose = false;
        }

        #endregion
        
        #region Helper

        /// <summary>
        /// Replaces the designer texts with localized ones, including the title. The two tab titles
        /// are overwritten again on each progress update.
        /// </summary>
        private void SetLocalizedText()
        {
            Text = Localize.Title_TimelineByAI_C28D099EF5B34FEFBCF576194D973557;

            settingsLabel.Values.Text = Localize.Title_Settings_EFF8F7F4404C48188C82016167BEC914;
            statusLabel.Values.Text = Localize.Standard_Status_A950FA1E6B1F48F19B370BD6E4FB4C78;
            // The configuration subtitle is left blank.
            settingsALabel.Values.Text = "";
            configLabel.Values.Text = Localize.Standard_Profile_C5ED4D0ED6C14A00A88CB7ADC6580E9B;
            useMediaBinCheckBox.Values.Text = Localize.Checkbox_AllVideos_222F56A7114446BFAF9B7C11B2D43751;
            useSlicesCheckBox.Values.Text = Localize.Checkbox_OnlySubTimelines_AAE5BAB9F6394613B65C62A9169BCFDC;
            mediaTitleLabel.Values.Text = Localize.Standard_SourceMedia_C29D1A5AACA34F088AAAE66367DCFD30;
            sceneTitleLabel.Values.Text = Localize.Standard_ScenesToExamine_7FA826ECDA2849E6A21ADBB3AA7CD4B5;
            objectStatusPage.Text = Localize.Title_DetectedObjects_69965A07925246D49DB854444E48861C;
            tracksTitleLabel.Values.Text = Localize.Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57;
            startButton.Values.Text = Localize.Standard_Start_CD4A9B7CACE1491B8CAFB1420A95B887;
            cancelButton.Values.Text = Localize.Button_Cancel_689B830B3168400789A26FCD30F786E5;

            mediaColumnHeader1.Text = Localize.Standard_Name_BE7F93AB276A459B884F5EA84A03EE24;
            mediaColumnHeader3.Text = Localize.Standard_CutIn_72C5D6BB49A244BD9E2F575EAF4D7376;
            mediaColumnHeader4.Text = Localize.Standard_CutOut_32923490FF014936B6805372BAD108E5;
            mediaColumnHeader5.Text = Localize.Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918;
            sceneColumnHeader1.Text = Localize.Standard_Name_BE7F93AB276A459B884F5EA84A03EE24;
            sceneColumnHeader3.Text = Localize.Standard_CutIn_72C5D6BB49A244BD9E2F575EAF4D7376;
            sceneColumnHeader4.Text = Localize.Standard_CutOut_32923490FF014936B6805372BAD108E5;
            sceneColumnHeader5.Text = Localize.Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918;
            trackColumnHeader1.Text = Localize.Standard_Name_BE7F93AB276A459B884F5EA84A03EE24;
            trackColumnHeader4.Text = Localize.Standard_Keyframes_AA4CB5212F7843B78471472A44C0A9CB;
            trackColumnHeader5.Text = Localize.Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918;
            trackColumnHeader6.Text = Localize.Standard_CutIn_72C5D6BB49A244BD9E2F575EAF4D7376;
            trackColumnHeader7.Text = Localize.Standard_CutOut_32923490FF014936B6805372BAD108E5;
        }        

        /// <summary>
        /// Builds the "remaining time" text from the smoothed speed, returning "" while no useful
        /// estimate exists.
        /// </summary>
        private string ProgressRemainingText(float progress)
        {
            string text = "";
            
            double currTime = pSystemClr.Performence.PerformanceTime();

            float currProgress = progress;
            // Each call adds one estimator sample, so the update rate sets the sample rate.
            EstimateProgress.Update(currProgress, currTime);

            double speed = EstimateProgress.AverageSpeed;
            double remainingTime = -1;
            if (speed > 0)
            {
                // For example, at 40% progress and a speed of 0.002/s, the remaining time is
                // 0.6/0.002 = 300 s, shown as "5 minutes".
                remainingTime = (1 - currProgress) / speed;
            }

            LastRemainingTime = currTime;

            // Estimates under 5 s, or unknown ones (-1), produce an empty text, so the label does
            // not flicker near the end.
            if (remainingTime >= 5)
            {
                string rt = "";

                int nHours, nMins, nSecs;
                // Example: 95 s gives 0 h, 1 min and 35 s, shown as "1 min  35 s". Seconds appear
                // only while no hours remain.
                nHours = (int)(remainingTime / 3600); remainingTime -= nHours * 3600; //1h=3600s
                nMins = (int)(remainingTime / 60); remainingTime -= nMins * 60; //1'=60s
                nSecs = (int)(remainingTime);

                if (nHours > 0)
                    rt += string.Format("{0} {1}  ", nHours, Localize.Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD);

                // Minutes are dropped once 16 or more hours remain, and seconds are shown only
                // when less than an hour remains. For example, 3725 s gives "1 h 2 min".
                if (nMins > 0 && nHours < 16)
                    rt += string.Format("{0} {1}  ", nMins, Localize.Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67);

                if (nSecs > 0 && nHours == 0)
                    rt += string.Format("{0} {1}  ", nSecs, Localize.Standard_Seconds_C718CD2A854F43A689D0C847F44950FF);

                // Each part ends in two spaces, and the text starts with the localized "remaining
                // time" label.
                text = Localize.Status_RemainingTime_26BE07F9EC80487997C2DFC962FCA645 + ":    " + rt;
            }

            return text;
        }

        /// <summary>
        /// Example: 0.5 gives "50.00%". The decimal separator follows the current culture.
        /// </summary>
        private static string ProgressText(float p)
        {
            return string.Format("{0:0.00}%", p * 100);
        }

        /// <summary>
        /// Formats seconds, passing the singular and plural unit words for seconds, minutes and
        /// hours.
        /// </summary>
        private static string HumanDurationTimeText(double tm)
        {
            return MedullaMedia.HumanDurationTimeText(tm,
                Localize.Standard_Second_0FD6A1EF14D848938C71667E9B701285,
                Localize.Standard_Seconds_C718CD2A854F43A689D0C847F44950FF,
                Localize.Standard_Minute_CA0DD9D14A924840B9B872D500E64A23,
                Localize.Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67,
                Localize.Standard_Hour_171C1EEEFB464B29B1B7E23B2E71FB0B,
                Localize.Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD);
        }

        /// <summary>
        /// Disabled or invalid time codes give "", so their cells stay blank.
        /// </summary>
        private static string HumanDurationTimeText(TimeCode tc)
        {
            if (TimeCode.IsDisabledOrInvalid(tc))
                return "";

            return HumanDurationTimeText(tc.Time);
        }

        /// <summary>
        /// An empty virtual list shows nothing, so the view is switched to normal mode with two
        /// blank rows and a grey "&lt;&lt; empty &gt;&gt;" row. When data arrives, it is cleared
        /// and put back into virtual mode.
        /// </summary>
        private void HandleEmptyListView(ListView lv, bool empty)
        {
            if (empty)
            {
                if (lv.VirtualMode)
                {
                    // VirtualMode is turned off before Items.Add, because a virtual ListView takes
                    // rows only from RetrieveVirtualItem.
                    ListViewItem lvi = new ListViewItem(string.Format("<< {0} >>", Localize.Standard_EmptyList_6136242C2F3F43CBA276F300CD3BF451));
                    lvi.ForeColor = System.Drawing.Color.Silver;
                    lv.VirtualMode = false;
                    for (int x = 0; x < 2; x++)
                        lv.Items.Add("");
                    
                    lv.Items.Add(lvi);
                    // The placeholder is right-aligned in column 0 so it sits toward the middle of
                    // the wide first column. Column 0 is set back to left alignment when the view
                    // becomes virtual again.
                    lv.Columns[0].TextAlign = HorizontalAlignment.Right;
                }
            }
            else if (!lv.VirtualMode)
            {
                // The placeholder rows are removed before virtual mode returns, so only
                // RetrieveVirtualItem supplies rows afterwards.
                lv.Items.Clear();
                lv.VirtualMode = true;
                lv.Columns[0].TextAlign = HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// The media list has no empty placeholder, unlike the scene and track lists, and it is
        /// updated even when infos is empty.
        /// </summary>
        private void UpdateMediaListView(melveLia.VidInpaintServive.TrackBuilderComponentClr.MediaInfo[] infos)
        {
            if (infos != null)
            {
                // Ties on progress are broken by GID and then by time range, so rows keep a stable
                // order between refreshes and IsEqual can detect real changes.
                Array.Sort(infos, (a, b) =>
                {
                    int ret = CompareProgress(a.Progress, b.Progress);

                    if (ret == 0)
                        ret = a.GID.CompareTo(b.GID);

                    if (ret == 0)
                        ret = melveLia.MedullaClr.MediaClr.TimeBounds.CompareTimeBounds(a.Range, b.Range);

                    return ret;
                });
            }

            // The list is resized and repainted only when an ID or a progress value changed. This
            // avoids redrawing on every progress tick.
            if (!IsEqual(MediaInfo, infos))
            {
                MediaInfo = infos;
                // VirtualListSize is set after the array is replaced, so the retrieve handler
                // never indexes past the new data.
                mediaListView.VirtualListSize = MediaInfo.Length;
                mediaListView.Invalidate(); mediaListView.Refresh();
            }
        }

        private void UpdateSceneListView(melveLia.VidInpaintServive.TrackBuilderComponentClr.SceneInfo[] infos)
        {
            bool empty = infos == null || infos.Length == 0;

            HandleEmptyListView(sceneListView, empty);

            if (!empty)
            {
                // Sorted with CompareProgress only, so running scenes come first, then untouched
                // ones, then finished ones.
                Array.Sort(infos, (a, b) =>
                {
                    return CompareProgress(a.Progress, b.Progress);
                });

                if (!IsEqual(SceneInfo, infos))
                {
                    SceneInfo = infos;
                    sceneListView.VirtualListSize = SceneInfo.Length;
                    sceneListView.Invalidate(); sceneListView.Refresh();
                }
            }
        }

        private void UpdateTrackListView(melveLia.VidInpaintServive.TrackBuilderComponentClr.TrackInfo[] infos)
        {
            bool empty = infos == null || infos.Length == 0;

            // Totals for the summary label, built from object rows only.
            int kf = 0, layers = 0;
            double tm = 0;

            HandleEmptyListView(trackListView, empty);

            if (!empty)
            {
                // The totals and the summary are recomputed only when the list actually changed.
                if (!IsEqual(TrackInfo, infos))
                {
                    if (infos != null && infos.Length != 0)
                    {

                        // The view switches to the objects page only on the first arrival of
                        // tracks, so later updates do not pull the user away from the tab they
                        // chose.
                        if (TrackInfo == null || TrackInfo.Length == 0)
                        {
                            statusNavigator.SelectedPage = objectStatusPage;
                        }
                    }

                    TrackInfo = infos;
                    trackListView.VirtualListSize = TrackInfo.Length;
                    trackListView.Invalidate(); trackListView.Refresh();

                    foreach (var e in TrackInfo)
                    {
                        // Rows with MIdx 0 are per-clip header rows (see GetTrackListViewItem).
                        // Only the object rows add to the layer, keyframe and duration totals.
                        if (e.MIdx > 0)
                        {
                            kf += e.BoxCount;
                            tm += e.Range.Duration.Time;
                            layers++;
                        }
                    }

                    // Example output: "Total:    Layers: #3    Keyframes: #120    Duration: 2
                    // minutes". Each part uses localized words.
                    sumInfoLabel.Text = string.Format("{0}:    {1}: #{2}    {3}: #{4}    {5}: {6}",
                        Localize.Status_Total_34E20148AA6D4B56B1F4D52E89D92E14,
                        Localize.Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57,
                        layers,
                        Localize.Standard_Keyframes_AA4CB5212F7843B78471472A44C0A9CB, 
                        kf,
                        Localize.Standard_Duration_7B3E9B1EF8BE4F6CA095EF92397CD918,
                        HumanDurationTimeText(tm));

                    LastKFCount = kf;
                    // The summary stays hidden until at least one keyframe exists.
                    sumInfoLabel.Visible = kf > 0;
                }
            }
        }

        /// <summary>
        /// Called by the virtual list for each visible row. Columns follow the designer order:
        /// Name, %, In, Out, Duration.
        /// </summary>
        private ListViewItem GetMediaListViewItem(int index)
        {
            melveLia.VidInpaintServive.TrackBuilderComponentClr.MediaInfo info = MediaInfo[index];

            ListViewItem lvi = new ListViewItem(System.IO.Path.GetFileName(info.Name));
            
            lvi.SubItems.Add(ProgressText(info.Progress));
            lvi.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(info.Range.Start, MediaSingletonComponent.Singleton.TimeCodeFormat));
            lvi.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(info.Range.End, MediaSingletonComponent.Singleton.TimeCodeFormat));
            lvi.SubItems.Add(HumanDurationTimeText(info.Range.Duration));

            // Finished rows get silver text, running rows are shown inverted (white on dark gray),
            // and untouched rows keep the default colors.
            if (info.Progress >= 1)
                lvi.ForeColor = Color.Silver;
            else if(info.Progress > 0)
            {
                lvi.BackColor = Color.DarkGray;
                lvi.ForeColor = Color.White;
            }

            return lvi;
        }

        /// <summary>
        /// Builds a scene row with the same columns as a media row. Finished scenes use dark-gray
        /// text.
        /// </summary>
        private ListViewItem GetSceneListViewItem(int index)
        {
            melveLia.VidInpaintServive.TrackBuilderComponentClr.SceneInfo info = SceneInfo[index];

            // The scene row's name is looked up by GID in the bin, so the clip must still be
            // present there.
            ListViewItem lvi = new ListViewItem(System.IO.Path.GetFileName(MediaBin.BinClips.FindByGID(info.GID).FileName));

            lvi.SubItems.Add(ProgressText(info.Progress));
            lvi.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(info.Range.Start, MediaSingletonComponent.Singleton.TimeCodeFormat));
            lvi.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(info.Range.End, MediaSingletonComponent.Singleton.TimeCodeFormat));
            lvi.SubItems.Add(HumanDurationTimeText(info.Range.Duration));
            
            if (info.Progress >= 1)
                lvi.ForeColor = Color.DarkGray;
            else if (info.Progress > 0)
            {
                lvi.BackColor = Color.DarkGray;
                lvi.ForeColor = Color.White;
            }

            return lvi;
        }

        /// <summary>
        /// Columns are Name, #, %, Keyframes, Duration, In, Out. A header row leaves every column
        /// blank except the name and the progress.
        /// </summary>
        private ListViewItem GetTrackListViewItem(int index)
        {
            melveLia.VidInpaintServive.TrackBuilderComponentClr.TrackInfo info = TrackInfo[index];

            ListViewItem lvi;
            // MIdx 0 marks a clip header row: it has the file name and progress only, in grey.
            // Other rows are object tracks listed under it.
            if (info.MIdx == 0)
            {
                lvi = new ListViewItem(System.IO.Path.GetFileName(MediaBin.BinClips.FindByGID(info.GID).FileName));
                lvi.SubItems.Add("");
                lvi.SubItems.Add(ProgressText(info.Progress));
                lvi.SubItems.Add("");
                lvi.SubItems.Add("");
                lvi.SubItems.Add("");
                lvi.SubItems.Add("");

                lvi.BackColor = System.Drawing.Color.Gray;
                lvi.ForeColor = System.Drawing.Color.Gainsboro;
            }
            else
            {
                lvi = new ListViewItem("");
                lvi.SubItems.Add(info.MIdx.ToString());
                lvi.SubItems.Add(ProgressText(info.Progress));
                lvi.SubItems.Add(info.BoxCount.ToString());
                lvi.SubItems.Add(HumanDurationTimeText(info.Range.Duration));

                lvi.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(info.Range.Start, MediaSingletonComponent.Singleton.TimeCodeFormat));
                lvi.SubItems.Add(MedullaMedia.SmpteTimeCodeTextFrom(info.Range.End, MediaSingletonComponent.Singleton.TimeCodeFormat));

                if (info.Progress >= 1)
                    lvi.ForeColor = Color.DarkGray;
                else if (info.Progress > 0)
                {
                    lvi.BackColor = Color.DarkGray;
                    lvi.ForeColor = Color.White;
                }
            }
            return lvi;
        }

        /// <summary>
        /// Two arrays count as equal only if both are null, or if they have the same length and
        /// match in ID and Progress at every index. Because both sides are sorted the same way, a
        /// change in order counts as a change.
        /// </summary>
        private static bool IsEqual(melveLia.VidInpaintServive.TrackBuilderComponentClr.MediaInfo[] a, melveLia.VidInpaintServive.TrackBuilderComponentClr.MediaInfo[] b)
        {
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i].ID != b[i].ID)
                    return false;

                if (a[i].Progress != b[i].Progress)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as for media: ID and Progress per index, with null equal only to null.
        /// </summary>
        private static bool IsEqual(melveLia.VidInpaintServive.TrackBuilderComponentClr.SceneInfo[] a, melveLia.VidInpaintServive.TrackBuilderComponentClr.SceneInfo[] b)
        {
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i].ID != b[i].ID)
                    return false;

                if (a[i].Progress != b[i].Progress)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Track rows are compared by GID, MIdx and Progress rather than by ID.
        /// </summary>
        private static bool IsEqual(melveLia.VidInpaintServive.TrackBuilderComponentClr.TrackInfo[] a, melveLia.VidInpaintServive.TrackBuilderComponentClr.TrackInfo[] b)
        {
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i].GID != b[i].GID)
                    return false;

                if (a[i].MIdx != b[i].MIdx)
                    return false;

                if (a[i].Progress != b[i].Progress)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Sort key for list rows: items in progress (0 &lt; p &lt; 1) come first, then untouched
        /// items (0, mapped to 1), then finished ones (1 or more, mapped to 2). So 0.3 sorts before
        /// 0, which sorts before 1.0.
        /// </summary>
        private static int CompareProgress(float a, float b)
        {
            // Values of 1 or more must be mapped to 2 before 0 is mapped to 1, otherwise the
            // mapped 1 would then be treated as finished. A negative value is left unmapped and
            // sorts before in-progress items.
            if (a >= 1)
                a = 2;

            if (b >= 1)
                b = 2;

            if (a == 0)
                a = 1;

            if (b == 0)
                b = 1;

            if (a == b)
                return 0;

            return a < b ? -1 : 1;
        }

        #endregion

        /// <summary>
        /// Persistent key under which OnStart stores the last-used profile ID, read back in OnInit.
        /// </summary>
        private static Guid ID_Profile = new Guid("{81A34149-8451-4e5e-9A90-FD8C7C2075AA}");

        /// <summary>
        /// Decrypted temp files from the current run. DeleteTmpFiles removes them during OnCleanup.
        /// </summary>
        private readonly List<string> TmpFiles = new List<string>();

        /// <summary>
        /// Loads the selected profile on a worker thread, pumping messages meanwhile. It loops
        /// through password prompts until the keys work or the user cancels, and returns the result
        /// together with the prepared copy.
        /// </summary>
        private ConfigResult AutoGetCurrConfig(out Config config)
        {
            
            // operate on local instance, because seldomly passwords can change
            Config SelectedConfig = (Config)configComboBox.SelectedItem;
            Config CurConfig = null;

            // Starts as Fail, but every completed pass overwrites it. A load exception is rethrown
            // rather than returned.
            ConfigResult CR = ConfigResult.Fail;

            // SelectedConfig is dereferenced here, so a profile must be selected before OnStart
            // reaches this point.
            Medulla.VerboseWriteLine(string.Format("Start preparing config for processing: {0} {1}", SelectedConfig.Name, SelectedConfig.ID.ToString()));
            
            // Repeats until the config loads without a key problem or the user cancels the
            // password dialog. A wrong password is stored and then retried on the next pass.
            do
            {
                using (WaitCursorSpan wait = new WaitCursorSpan())
                {
                    // A marquee bar shows activity of unknown length. OnStart switches it back to
                    // blocks.
                    mainProgressBar.Style = ProgressBarStyle.Marquee;
                    progressLabel.Text = Localize.Standard_Loading_D02B5EA59FCD455D8D266AE89B3FBACE + "...";
                    mainProgressBar.Visible = true;
                    progressLabel.Visible = true;
                        
                    Medulla.VerboseWriteLine("Loading data files...");
                    // The lambda captures the local SelectedConfig, which shadows the property, so
                    // a selection change during the DoEvents loop cannot swap the profile being
                    // loaded.
                    Exception loadError = null;
                    System.Threading.Thread thread = new System.Threading.Thread(() =>
                    {
                        // perform tasks
                        try
                        {
                            CR = GetCurrConfig(SelectedConfig, out CurConfig);
                        }
                        catch (Exception ex)
                        {
                            loadError = ex;
                        }
                    });

                    // A background thread does not keep the process alive if the application exits
                    // during a load.
                    thread.IsBackground = true;
                    thread.Start();

                    // The worker thread writes CR and CurConfig, and this loop keeps the UI thread
                    // pumping messages every 25 ms so the marquee bar and the window stay
                    // responsive while the data files load.
                    while (thread.IsAlive)
                    {
                        // DoEvents handles paint and input messages, so the form redraws and
                        // responds while the worker runs.
                        Application.DoEvents();

                        System.Threading.Thread.Sleep(25);
                    }

                    // The thread has already ended once IsAlive is false, so Join returns at once
                    // and only orders the reads of CR and CurConfig after the worker's writes.
                    thread.Join();

                    Medulla.VerboseWriteLine("Loading done");

                    mainProgressBar.Visible = false;
                    progressLabel.Visible = false;

                    if (loadError != null)
                        throw loadError;
                }

                // A missing key goes straight to the password prompt with no error box. Only a
                // rejected key or a hash mismatch shows "Invalid Password" first.
                if (CR == ConfigResult.InvalidKey || CR == ConfigResult.InvalidSignature || CR == ConfigResult.MissingKey)
                {
                    if (CR != ConfigResult.MissingKey)
                    {
                        UIGrear.MessageDialog(string.Format("{0}", "Invalid Password"),
                         MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    Medulla.VerboseWriteLine("Show password dialog");

                    // The prompt shows the profile name and its ID, and allows a multi-line
                    // password.
                    using (FormPassword f = new FormPassword())
                    {
                        // Enter a password to unlock this crypt
                        f.InfoText = string.Format("{0}:    {1}", "Enter Password for Profile", SelectedConfig.Name);
                        f.InfoSubText = string.Format("{0}: {1}", "Cat", SelectedConfig.ID.ToString());
                        f.PasswordMultiline = true;

                        // Cancelling, or confirming with an empty password, leaves the loop with
                        // CR still at the key error, so the caller sees a non-Ok result and does
                        // not start.
                        if (f.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(f.PasswordText))
                        {
                            Medulla.VerboseEvent(string.Format("User has canceled the dialog"));
                            break;
                        }
                        else
                        {
                            // cook password
                            string pass = CookPassword(f.PasswordText);
                            // The cooked password is stored under the profile's Cat GUID rather
                            // than its ID, so every profile that shares a Cat also shares one
                            // password.
                            Medulla.PersistentEnvarcSetString(Envarc_Location.ProfileEnvarc, SelectedConfig.Cat, pass);
                            Medulla.VerboseWriteLine("New Pass stored");
                        }
                    }
                }

            } while (CR == ConfigResult.MissingKey || CR == ConfigResult.InvalidKey || CR == ConfigResult.InvalidSignature);

            // CurConfig holds the clone from the last pass, possibly with temp paths, even when CR
            // is not Ok.
            config = CurConfig;
            return CR;
        }

        /// <summary>
        /// Runs on the worker thread started by AutoGetCurrConfig. It prepares a clone, so the
        /// cached profile keeps its original paths.
        /// </summary>
        private ConfigResult GetCurrConfig(Config selectedConfig, out Config config)
        {
            // This copies the scalar fields, but ClassIDs and Classes remain the same list objects
            // that the cached Config holds.
            Config CurConfig = selectedConfig.Clone();
            ConfigResult res = MakeUseableConfig(ref CurConfig);

            config = CurConfig;
            return res;
        }

        /// <summary>
        /// Adds one profile to Configs, or logs the file and skips it.
        /// </summary>
        private void LoadConfigFile(string fileName)
        {
            Medulla.VerboseWriteLine(string.Format("Load config file {0}", (object)fileName));

            try
            {
                string baseDir = Path.GetDirectoryName(fileName);
                
                string lang = pSystemClr.Localize.TwoLetterLanguageName;
                FileConfig file = FileConfig.LoadFromFile(fileName);
                // A profile needs at least one name, a non-empty ID and a non-empty Cat, and the
                // Cat must differ from the ID. Any other file is logged and skipped.
                if (file == null || file.Name.Count <= 0 || file.ID == Guid.Empty || file.Cat == Guid.Empty || file.Cat == file.ID)
                {
                    Medulla.VerboseEvent("Invalid config file: " + fileName);
                    return;
                }

                // Paths are resolved against the XML file's folder. Data1 and Data2 are not passed
                // through this.
                file.Data = CorrectConfigItemFileName(baseDir, file.Data);
                file.Cfg = CorrectConfigItemFileName(baseDir, file.Cfg);

                // ToConfig also trims the file's Name list and picks the localized name.
                Configs.Add(file.ToConfig());
            }
            catch (Exception ex)
            {
                // Any error skips only this file, so one broken XML does not stop the rest of the
                // folder from loading.
                Medulla.DebugException(ex);
                return;
            }
        }

        /// <summary>
        /// Directory.GetFiles throws when the folder is missing. OnCreate catches that, logs it,
        /// and disables Start.
        /// </summary>
        private void LoadConfigDir(string dirPath)
        {
            string[] files = Directory.GetFiles(dirPath, "*.xml");
            foreach (string f in files)
            {
                string fname = Path.GetFileNameWithoutExtension(f);
                // Files whose base name starts with "ANN" and is longer than 3 characters are
                // skipped. A file named exactly "ANN.xml" is still loaded.
                if (fname.Length > 3 && fname.Substring(0, 3) == "ANN")
                    continue;

                LoadConfigFile(f);
            }
        }

        private void LoadConfigs()
        {
            if (Configs.Count == 0)
            {
                // The path is relative, so it depends on the process's current directory.
                LoadConfigDir(Path.Combine("Resources", "AILayerConfigs"));
            }
        }

        /// <summary>
        /// Turns one profile file name into a usable path. An empty name or a plain file passes
        /// with Ok. A ".crypt" file is decrypted into a temp file, whose path replaces fileName.
        /// </summary>
        private ConfigResult MakeUseableConfigItem(Config conf, ref string fileName, string key)
        {
            ConfigResult res = ConfigResult.Ok;
            // skip optional
            if (string.IsNullOrEmpty(fileName))
            {
                return res;
            }

            // Only files with a ".crypt" extension (checked case-insensitively) need a key. Any
            // other file name is passed through unchanged with Ok.
            if (Path.GetExtension(fileName).ToLower() == ".crypt")
            {
                if (string.IsNullOrEmpty(key))
                {
                    Medulla.VerboseEvent(string.Format("There is no key for {0} {1}", conf.ID.ToString(), conf.Name));
                    res = ConfigResult.MissingKey;
                }
                else
                {
                    // it's .sig file-name convention
                    string sign = fileName + ".sig";
                    // Path.GetTempFileName creates an empty file at once, and that path is passed
                    // as the decryption output.
                    string tmpDataFileName = Path.GetTempFileName();

                    // read signature for integrity check
                    string signHash;
                    // A negative return means failure, both here and for DecryptMysteryFile.
                    if (Medulla.ReadPlainTextFile(sign, out signHash) < 0)
                    {
                        Medulla.VerboseEvent(string.Format("Can't read plain text file {0}:  {1} {2}", sign, conf.ID.ToString(), conf.Name));
                        // A FileLoadException leaves this method and is caught in OnStart, which
                        // then removes the profile from the list. An unreadable .sig file hides
                        // the profile for the rest of the session.
                        throw new System.IO.FileLoadException(sign);
                    }

                    string hash;
                    if (Medulla.DecryptMysteryFile(fileName, tmpDataFileName, key, out hash) < 0)
                    {
                        Medulla.VerboseEvent(string.Format("Can't decrypt file {0}:  {1} {2}", fileName, conf.ID.ToString(), conf.Name));
                        throw new System.IO.FileLoadException(fileName);
                    }
                    // The temp file is recorded before the hash check, so DeleteTmpFiles also
                    // removes decrypted output from profiles whose signature fails.
                    TmpFiles.Add(tmpDataFileName);

                    // compare
                    if (hash != signHash || signHash.Length < 8)
                    {
                        Medulla.VerboseEvent(string.Format("Hash doesn't match: {0}  {1} {2}", fileName, conf.ID.ToString(), conf.Name));
                        // Plain string equality is used, so case matters. On a mismatch the temp
                        // path is still assigned below, but the non-Ok result makes
                        // AutoGetCurrConfig prompt for a password again.
                        res = ConfigResult.InvalidSignature;
                    }

                    // use temporary decrypted file
                    fileName = tmpDataFileName;
                }
            }
            
            return res;
        }

        /// <summary>
        /// Prepares Cfg, then Data1, then Data2, with the key stored under the profile's Cat. It
        /// stops at the first non-Ok item. Example: if Cfg reports MissingKey, the two data paths
        /// remain the original file paths.
        /// </summary>
        private ConfigResult MakeUseableConfig(ref Config config)
        {
            ConfigResult CR = ConfigResult.Ok;
            string hexKey;
            // The key is looked up by Cat. An empty default means "no key stored", which
            // MakeUseableConfigItem reports as MissingKey for encrypted items.
            Medulla.PersistentEnvarcGetString(Envarc_Location.ProfileEnvarc, config.Cat, out hexKey, "");
            // A stored key is only logged here. Whether it is needed is decided per item.
            if (!string.IsNullOrEmpty(hexKey))
            {
                Medulla.VerboseWriteLine("Decrypt " + config.ID.ToString());
            }

            // resolve file names
            if (CR == ConfigResult.Ok)
                CR = MakeUseableConfigItem(config, ref config.CfgFileName, hexKey);
            if (CR == ConfigResult.Ok)
                CR = MakeUseableConfigItem(config, ref config.DataFileName1, hexKey);
            if (CR == ConfigResult.Ok)
                CR = MakeUseableConfigItem(config, ref config.DataFileName2, hexKey);

            return CR;
        }
        
        /// <summary>
        /// Only surrounding whitespace is removed. The same trimmed text must be entered each time
        /// for the stored key to match.
        /// </summary>
        private static string CookPassword(string p)
        {
            // Example: "  secret " is stored and used as "secret".
            p = p.Trim();

            return p;
        }

        /// <summary>
        /// Lookup order: the path as given, then the path relative to baseDir, then only the file
        /// name inside baseDir. If none exists, the result is "", which later counts as an optional
        /// missing item.
        /// </summary>
        private static string CorrectConfigItemFileName(string baseDir, string fileName)
        {
            // Example with baseDir "Resources\AILayerConfigs" and "net.cfg": the path is first
            // tried against the current directory, then as "Resources\AILayerConfigs\net.cfg". A
            // rooted path such as "D:\models\net.cfg" that does not exist falls through to the
            // file-name-only lookup in baseDir.
            if (!string.IsNullOrEmpty(fileName))
            {
                // absolute
                if (File.Exists(fileName))
                    return fileName;

                // relative
                string f;
                if (!Path.IsPathRooted(fileName))
                {
                    f = Path.Combine(baseDir, fileName);
                    if (File.Exists(f))
                        return f;
                }

                // reduced
                f = Path.Combine(baseDir, Path.GetFileName(fileName));
                if (File.Exists(f))
                    return f;
            }

            return "";
        }

        /// <summary>
        /// Accepts ',' or ';' as separators and silently skips entries that do not parse. For
        /// example, "1; 3,x,7" gives [1,3,7].
        /// </summary>
        private static IList<int> ParseIntString(string txt)
        {
            List<int> idx = new List<int>();

            if (!string.IsNullOrEmpty(txt))
            {
                string[] tmp = txt.Split(new char[] { ',', ';' });
                foreach (string sIdx in tmp)
                {
                    int iIdx;
                    // Trim allows spaces around entries, and int.TryParse also accepts negative
                    // numbers such as "-1". Null or empty text gives an empty list, never null.
                    if (int.TryParse(sIdx.Trim(), out iIdx))
                    {
                        idx.Add(iIdx);
                    }
                }
            }

            return idx;
        }

        /// <summary>
        /// Selects the profile whose ID matches. Guid.Empty never matches, because LoadConfigFile
        /// rejects profiles with an empty ID. During OnInit the resulting SelectedIndexChanged is
        /// ignored, since Initalized is still false.
        /// </summary>
        private void SelectProfile(Guid id)
        {
            int idx = -1;

            for (int i = 0; i < Configs.Count; i++)
            {
                if (Configs[i].ID == id)
                {
                    idx = i;
                    break;
                }
            }

            if (idx >= 0)
            {
                configComboBox.SelectedIndex = idx;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the last-used profile with no user interaction and blocks the caller. It returns
        /// false when no profile is selected.
        /// </summary>
        public bool SilentProcess()
        {
            // AutoClose is set before OnInit, so a run that starts and finishes closes the form
            // rather than beeping.
            AutoClose = true;
            OnInit();

            // With no loadable profiles the combo box has no selection, and the method returns
            // without starting.
            if (configComboBox.SelectedIndex < 0)
                return false;
            
            // OnStart clears AutoClose on failure, so the wait loop below is skipped.
            OnStart();

            // This spins on trackBuilder.Update until OnFinished or OnFailed clears AutoClose.
            // Those handlers must therefore run from within Update, or this loop never ends.
            while (AutoClose)
            {
                trackBuilder.Update();
            }

            // Cleans up on the failure path too, since OnFailed does not. After a successful
            // finish it finds no temp files left.
            OnCleanup();

            return true;
        }
        #endregion

        #region Events

        /// <summary>
        /// Skipped in the designer, where no services are set.
        /// </summary>
        private void FormTrackBuilder_Load(object sender, EventArgs e)
        {
            if (!base.DesignMode && !Medulla.IsInDesigner)
            {
                FormUtils.SubFormStyle(this);

                OnInit();

                Icon = Medulla.IconFromImage(Resources.tl_stack16);
                ShowIcon = true;

                this.Text = WindowTitleText;
                SetLocalizedText();

                // Runs start on the scan page. UpdateTrackListView switches to the objects page
                // when the first tracks arrive.
                statusNavigator.SelectedPage = scanStatusPage;

                // Applies the Mode chosen by OnCreate: -1 without profiles, 0 otherwise.
                UpdateModeUI();
            }
        }

        /// <summary>
        /// Exceptions from the display refresh are logged and kept out of the builder's event call.
        /// </summary>
        private void TrackBuilder_ProgressChanged(object sender, EventArgs e)
        {
            try
            {
                OnUpdateProgress();
            }
            catch (Exception ex)
            {
                Medulla.DebugException(ex);
            }
        }

        private void TrackBuilder_Finished(object sender, EventArgs e)
        {
            OnFinished();
        }

        private void TrackBuilder_Failed(object sender, EventArgs e)
        {
            OnFailed();
        }

        /// <summary>
        /// Closing in any state stops the builder and deletes the decrypted temp files.
        /// </summary>
        private void FormTrackBuilder_FormClosed(object sender, FormClosedEventArgs e)
        {
            Medulla.VerboseEvent("Close TrackBuilder");
            OnCleanup();
        }

        /// <summary>
        /// In mode 2 the Start button is labelled Close and closes the form. In the other modes it
        /// starts a run.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            if (Mode == 2)
            {
                Close();
            }
            else
            {
                OnStart();
            }
        }

        /// <summary>
        /// ItemIndex stays below VirtualListSize, which is set from MediaInfo's length.
        /// </summary>
        private void MediaListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = GetMediaListViewItem(e.ItemIndex);
        }

        private void SceneListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = GetSceneListViewItem(e.ItemIndex);
        }

        private void TracksListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = GetTrackListViewItem(e.ItemIndex);
        }

        private void UseSlicesCheckBox_Click(object sender, EventArgs e)
        {
            UpdateSourceMedia();
        }

        private void UseMediaBinCheckBox_Click(object sender, EventArgs e)
        {
            UpdateSourceMedia();
        }

        private void BuildSlicesCheckBox_Click(object sender, EventArgs e)
        {
            UpdateModeUI();
        }

        /// <summary>
        /// The button is also the form's CancelButton, so pressing Escape runs the same
        /// commit-or-discard choice.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// False until OnInit completes, so profile selection during setup does not rebuild the
        /// media list.
        /// </summary>
        private bool Initalized = false;

        private void configComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the profile rebuilds the clip list, because the "already analyzed" filter
            // depends on the profile ID.
            if (Initalized)
            {
                
                UpdateSourceMedia();
                
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// trackBuilder is constructed with this container in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// PrvDispose runs before the components are disposed, so the undo bracket is rolled back
        /// while Service is still set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // PrvDispose runs only on explicit disposal with components present, never from a
            // finalizer.
            if (disposing && (components != null))
            {
                PrvDispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events: the builder's Failed, Finished and
        /// ProgressChanged; the three virtual-item handlers; the button and checkbox clicks; and
        /// Load and FormClosed. The detail bars have a Maximum of 1000, the main bar 4000, and
        /// useSlicesCheckBox starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonPanel = new KryptonPanel();
            this.mainLayoutPanel = new TableLayoutPanel();
            this.settingsLabel = new KryptonLabel();
            this.statusLabel = new KryptonLabel();
            this.settingsPanel = new TableLayoutPanel();
            this.settingsALayoutPanel = new TableLayoutPanel();
            this.settingsALabel = new KryptonLabel();
            this.configLabel = new KryptonLabel();
            this.configComboBox = new KryptonComboBox();
            this.kryptonBorderEdge1 = new KryptonBorderEdge();
            this.useMediaBinCheckBox = new KryptonCheckBox();
            this.useSlicesCheckBox = new KryptonCheckBox();
            this.statusNavigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.scanStatusPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.statusMediaSplitContainer = new KryptonSplitContainer();
            this.mediaLayoutPanel = new TableLayoutPanel();
            this.mediaTitleLabel = new KryptonLabel();
            this.mediaText = new KryptonLabel();
            this.mediaListView = new ListView();
            this.mediaColumnHeader1 = new ColumnHeader();
            this.mediaColumnHeader2 = new ColumnHeader();
            this.mediaColumnHeader3 = new ColumnHeader();
            this.mediaColumnHeader4 = new ColumnHeader();
            this.mediaColumnHeader5 = new ColumnHeader();
            this.mediaProgressBar = new ProgressBar();
            this.sceneLayoutPanel = new TableLayoutPanel();
            this.sceneTitleLabel = new KryptonLabel();
            this.sceneText = new KryptonLabel();
            this.sceneListView = new ListView();
            this.sceneColumnHeader1 = new ColumnHeader();
            this.sceneColumnHeader2 = new ColumnHeader();
            this.sceneColumnHeader3 = new ColumnHeader();
            this.sceneColumnHeader4 = new ColumnHeader();
            this.sceneColumnHeader5 = new ColumnHeader();
            this.sceneProgressBar = new ProgressBar();
            this.objectStatusPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tracksLayoutPanel = new TableLayoutPanel();
            this.tracksTitleLabel = new KryptonLabel();
            this.tracksText = new KryptonLabel();
            this.trackListView = new ListView();
            this.trackColumnHeader1 = new ColumnHeader();
            this.trackColumnHeader2 = new ColumnHeader();
            this.trackColumnHeader3 = new ColumnHeader();
            this.trackColumnHeader4 = new ColumnHeader();
            this.trackColumnHeader5 = new ColumnHeader();
            this.trackColumnHeader6 = new ColumnHeader();
            this.trackColumnHeader7 = new ColumnHeader();
            this.tracksProgressBar = new ProgressBar();
            this.sumInfoLabel = new KryptonLabel();
            this.progressPanel = new TableLayoutPanel();
            this.mainProgressBar = new ProgressBar();
            this.progressLabel = new KryptonLabel();
            this.remainingLabel = new KryptonLabel();
            this.startButton = new KryptonButton();
            this.cancelButton = new KryptonButton();
            this.trackBuilder = new melveLia.VidInpaintServive.TrackBuilderComponentClr(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.mainLayoutPanel.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.settingsALayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.configComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusNavigator)).BeginInit();
            this.statusNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scanStatusPage)).BeginInit();
            this.scanStatusPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusMediaSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusMediaSplitContainer.Panel1)).BeginInit();
            this.statusMediaSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusMediaSplitContainer.Panel2)).BeginInit();
            this.statusMediaSplitContainer.Panel2.SuspendLayout();
            this.statusMediaSplitContainer.SuspendLayout();
            this.mediaLayoutPanel.SuspendLayout();
            this.sceneLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectStatusPage)).BeginInit();
            this.objectStatusPage.SuspendLayout();
            this.tracksLayoutPanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBuilder)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.mainLayoutPanel);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Location = new Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.PanelBackStyle = PaletteBackStyle.FormMain;
            this.kryptonPanel.Size = new Size(913, 532);
            this.kryptonPanel.TabIndex = 0;
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.AutoSize = true;
            this.mainLayoutPanel.BackColor = Color.Transparent;
            this.mainLayoutPanel.ColumnCount = 2;
            this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainLayoutPanel.Controls.Add(this.settingsLabel, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.statusLabel, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.settingsPanel, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.statusNavigator, 1, 1);
            this.mainLayoutPanel.Controls.Add(this.progressPanel, 0, 2);
            this.mainLayoutPanel.Dock = DockStyle.Fill;
            this.mainLayoutPanel.Location = new Point(0, 0);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 3;
            this.mainLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mainLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainLayoutPanel.Size = new Size(913, 532);
            this.mainLayoutPanel.TabIndex = 8;
            // 
            // settingsLabel
            // 
            this.settingsLabel.Dock = DockStyle.Fill;
            this.settingsLabel.LabelStyle = LabelStyle.TitlePanel;
            this.settingsLabel.Location = new Point(3, 3);
            this.settingsLabel.Name = "settingsLabel";
            this.settingsLabel.Size = new Size(273, 31);
            this.settingsLabel.TabIndex = 6;
            this.settingsLabel.Values.Text = "Settings";
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = DockStyle.Fill;
            this.statusLabel.LabelStyle = LabelStyle.TitlePanel;
            this.statusLabel.Location = new Point(282, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(628, 31);
            this.statusLabel.TabIndex = 7;
            this.statusLabel.Values.Text = "Status";
            // 
            // settingsPanel
            // 
            this.settingsPanel.AutoSize = true;
            this.settingsPanel.BackColor = Color.Transparent;
            this.settingsPanel.ColumnCount = 1;
            this.settingsPanel.ColumnStyles.Add(new ColumnStyle());
            this.settingsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.settingsPanel.Controls.Add(this.settingsALayoutPanel, 0, 0);
            this.settingsPanel.Dock = DockStyle.Fill;
            this.settingsPanel.Location = new Point(3, 40);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Padding = new Padding(3);
            this.settingsPanel.RowCount = 3;
            this.settingsPanel.RowStyles.Add(new RowStyle());
            this.settingsPanel.RowStyles.Add(new RowStyle());
            this.settingsPanel.RowStyles.Add(new RowStyle());
            this.settingsPanel.Size = new Size(273, 418);
            this.settingsPanel.TabIndex = 4;
            // 
            // settingsALayoutPanel
            // 
            this.settingsALayoutPanel.AutoSize = true;
            this.settingsALayoutPanel.ColumnCount = 2;
            this.settingsALayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.settingsALayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.settingsALayoutPanel.Controls.Add(this.settingsALabel, 0, 0);
            this.settingsALayoutPanel.Controls.Add(this.configLabel, 0, 1);
            this.settingsALayoutPanel.Controls.Add(this.configComboBox, 1, 1);
            this.settingsALayoutPanel.Controls.Add(this.kryptonBorderEdge1, 0, 2);
            this.settingsALayoutPanel.Controls.Add(this.useMediaBinCheckBox, 1, 3);
            this.settingsALayoutPanel.Controls.Add(this.useSlicesCheckBox, 1, 4);
            this.settingsALayoutPanel.Dock = DockStyle.Fill;
            this.settingsALayoutPanel.Location = new Point(6, 6);
            this.settingsALayoutPanel.Name = "settingsALayoutPanel";
            this.settingsALayoutPanel.RowCount = 5;
            this.settingsALayoutPanel.RowStyles.Add(new RowStyle());
            this.settingsALayoutPanel.RowStyles.Add(new RowStyle());
            this.settingsALayoutPanel.RowStyles.Add(new RowStyle());
            this.settingsALayoutPanel.RowStyles.Add(new RowStyle());
            this.settingsALayoutPanel.RowStyles.Add(new RowStyle());
            this.settingsALayoutPanel.Size = new Size(261, 119);
            this.settingsALayoutPanel.TabIndex = 6;
            // 
            // settingsALabel
            // 
            this.settingsALayoutPanel.SetColumnSpan(this.settingsALabel, 2);
            this.settingsALabel.Dock = DockStyle.Left;
            this.settingsALabel.LabelStyle = LabelStyle.AlternateControl;
            this.settingsALabel.Location = new Point(3, 3);
            this.settingsALabel.Name = "settingsALabel";
            this.settingsALabel.Size = new Size(102, 23);
            this.settingsALabel.TabIndex = 6;
            this.settingsALabel.Values.Text = "Configuration";
            // 
            // configLabel
            // 
            this.configLabel.Dock = DockStyle.Right;
            this.configLabel.LabelStyle = LabelStyle.TitleControl;
            this.configLabel.Location = new Point(3, 32);
            this.configLabel.Name = "configLabel";
            this.configLabel.Size = new Size(49, 23);
            this.configLabel.TabIndex = 0;
            this.configLabel.Values.Text = "Profile";
            // 
            // configComboBox
            // 
            this.configComboBox.AlwaysActive = false;
            this.configComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.configComboBox.DropDownWidth = 300;
            this.configComboBox.InputControlStyle = InputControlStyle.Ribbon;
            this.configComboBox.Location = new Point(58, 32);
            this.configComboBox.Name = "configComboBox";
            this.configComboBox.Size = new Size(200, 23);
            this.configComboBox.TabIndex = 3;
            this.configComboBox.SelectedIndexChanged += new EventHandler(this.configComboBox_SelectedIndexChanged);
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.AutoSize = false;
            this.kryptonBorderEdge1.BorderStyle = PaletteBorderStyle.ButtonAlternate;
            this.settingsALayoutPanel.SetColumnSpan(this.kryptonBorderEdge1, 2);
            this.kryptonBorderEdge1.Dock = DockStyle.Top;
            this.kryptonBorderEdge1.Location = new Point(3, 61);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new Size(255, 1);
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // useMediaBinCheckBox
            // 
            this.useMediaBinCheckBox.Dock = DockStyle.Left;
            this.useMediaBinCheckBox.LabelStyle = LabelStyle.TitleControl;
            this.useMediaBinCheckBox.Location = new Point(58, 68);
            this.useMediaBinCheckBox.Name = "useMediaBinCheckBox";
            this.useMediaBinCheckBox.Size = new Size(144, 21);
            this.useMediaBinCheckBox.TabIndex = 4;
            this.useMediaBinCheckBox.Values.Text = "All \"Media Bin\" Clips";
            this.useMediaBinCheckBox.Click += new EventHandler(this.UseMediaBinCheckBox_Click);
            // 
            // useSlicesCheckBox
            // 
            this.useSlicesCheckBox.Dock = DockStyle.Left;
            this.useSlicesCheckBox.LabelStyle = LabelStyle.TitleControl;
            this.useSlicesCheckBox.Location = new Point(58, 95);
            this.useSlicesCheckBox.Name = "useSlicesCheckBox";
            this.useSlicesCheckBox.Size = new Size(158, 21);
            this.useSlicesCheckBox.TabIndex = 5;
            this.useSlicesCheckBox.Values.Text = "Only \"Timeline\" Entries";
            this.useSlicesCheckBox.Visible = false;
            this.useSlicesCheckBox.Click += new EventHandler(this.UseSlicesCheckBox_Click);
            // 
            // statusNavigator
            // 
            this.statusNavigator.AllowTabFocus = false;
            this.statusNavigator.Bar.TabBorderStyle = TabBorderStyle.OneNote;
            this.statusNavigator.Bar.TabStyle = TabStyle.LowProfile;
            this.statusNavigator.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.statusNavigator.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.statusNavigator.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.statusNavigator.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.statusNavigator.Dock = DockStyle.Fill;
            this.statusNavigator.Location = new Point(282, 40);
            this.statusNavigator.Name = "statusNavigator";
            this.statusNavigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.scanStatusPage,
            this.objectStatusPage});
            this.statusNavigator.Panel.PanelBackStyle = PaletteBackStyle.FormMain;
            this.statusNavigator.SelectedIndex = 0;
            this.statusNavigator.Size = new Size(628, 418);
            this.statusNavigator.TabIndex = 9;
            this.statusNavigator.Text = "kryptonNavigator1";
            // 
            // scanStatusPage
            // 
            this.scanStatusPage.AutoHiddenSlideSize = new Size(200, 200);
            this.scanStatusPage.Controls.Add(this.statusMediaSplitContainer);
            this.scanStatusPage.Flags = 65534;
            this.scanStatusPage.LastVisibleSet = true;
            this.scanStatusPage.MinimumSize = new Size(50, 50);
            this.scanStatusPage.Name = "scanStatusPage";
            this.scanStatusPage.Size = new Size(626, 386);
            this.scanStatusPage.Text = "Media Scans";
            this.scanStatusPage.ToolTipTitle = "Page ToolTip";
            this.scanStatusPage.UniqueName = "D9870ECC2A814D5896939C5C2D6BD7C1";
            // 
            // statusMediaSplitContainer
            // 
            this.statusMediaSplitContainer.ContainerBackStyle = PaletteBackStyle.FormMain;
            this.statusMediaSplitContainer.Cursor = Cursors.Default;
            this.statusMediaSplitContainer.Dock = DockStyle.Fill;
            this.statusMediaSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.statusMediaSplitContainer.Location = new Point(0, 0);
            this.statusMediaSplitContainer.Name = "statusMediaSplitContainer";
            this.statusMediaSplitContainer.Orientation = Orientation.Horizontal;
            this.statusMediaSplitContainer.Panel1.Controls.Add(this.mediaLayoutPanel);
            this.statusMediaSplitContainer.Panel2.Controls.Add(this.sceneLayoutPanel);
            this.statusMediaSplitContainer.Size = new Size(626, 386);
            this.statusMediaSplitContainer.SplitterDistance = 165;
            this.statusMediaSplitContainer.TabIndex = 8;
            // 
            // mediaLayoutPanel
            // 
            this.mediaLayoutPanel.AutoSize = true;
            this.mediaLayoutPanel.BackColor = Color.Transparent;
            this.mediaLayoutPanel.ColumnCount = 2;
            this.mediaLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.mediaLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mediaLayoutPanel.Controls.Add(this.mediaTitleLabel, 0, 0);
            this.mediaLayoutPanel.Controls.Add(this.mediaText, 1, 0);
            this.mediaLayoutPanel.Controls.Add(this.mediaListView, 0, 1);
            this.mediaLayoutPanel.Controls.Add(this.mediaProgressBar, 0, 2);
            this.mediaLayoutPanel.Dock = DockStyle.Fill;
            this.mediaLayoutPanel.Location = new Point(0, 0);
            this.mediaLayoutPanel.Name = "mediaLayoutPanel";
            this.mediaLayoutPanel.RowCount = 3;
            this.mediaLayoutPanel.RowStyles.Add(new RowStyle());
            this.mediaLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mediaLayoutPanel.RowStyles.Add(new RowStyle());
            this.mediaLayoutPanel.Size = new Size(626, 165);
            this.mediaLayoutPanel.TabIndex = 12;
            // 
            // mediaTitleLabel
            // 
            this.mediaTitleLabel.Dock = DockStyle.Fill;
            this.mediaTitleLabel.LabelStyle = LabelStyle.AlternateControl;
            this.mediaTitleLabel.Location = new Point(3, 3);
            this.mediaTitleLabel.Name = "mediaTitleLabel";
            this.mediaTitleLabel.Size = new Size(102, 23);
            this.mediaTitleLabel.TabIndex = 13;
            this.mediaTitleLabel.Values.Text = "Source Media";
            // 
            // mediaText
            // 
            this.mediaText.AutoSize = false;
            this.mediaText.Dock = DockStyle.Fill;
            this.mediaText.LabelStyle = LabelStyle.TitleControl;
            this.mediaText.Location = new Point(111, 3);
            this.mediaText.Name = "mediaText";
            this.mediaText.Size = new Size(512, 23);
            this.mediaText.StateCommon.ShortText.TextH = PaletteRelativeAlign.Far;
            this.mediaText.TabIndex = 9;
            this.mediaText.Values.Text = "0";
            // 
            // mediaListView
            // 
            this.mediaListView.Columns.AddRange(new ColumnHeader[] {
            this.mediaColumnHeader1,
            this.mediaColumnHeader2,
            this.mediaColumnHeader3,
            this.mediaColumnHeader4,
            this.mediaColumnHeader5});
            this.mediaLayoutPanel.SetColumnSpan(this.mediaListView, 2);
            this.mediaListView.Dock = DockStyle.Fill;
            this.mediaListView.FullRowSelect = true;
            this.mediaListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.mediaListView.HideSelection = false;
            this.mediaListView.Location = new Point(3, 32);
            this.mediaListView.Name = "mediaListView";
            this.mediaListView.Size = new Size(620, 118);
            this.mediaListView.TabIndex = 10;
            this.mediaListView.UseCompatibleStateImageBehavior = false;
            this.mediaListView.View = View.Details;
            this.mediaListView.VirtualMode = true;
            this.mediaListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.MediaListView_RetrieveVirtualItem);
            // 
            // mediaColumnHeader1
            // 
            this.mediaColumnHeader1.Text = "Name";
            this.mediaColumnHeader1.Width = 200;
            // 
            // mediaColumnHeader2
            // 
            this.mediaColumnHeader2.Text = "%";
            this.mediaColumnHeader2.TextAlign = HorizontalAlignment.Right;
            // 
            // mediaColumnHeader3
            // 
            this.mediaColumnHeader3.Text = "In";
            this.mediaColumnHeader3.Width = 90;
            // 
            // mediaColumnHeader4
            // 
            this.mediaColumnHeader4.Text = "Out";
            this.mediaColumnHeader4.Width = 90;
            // 
            // mediaColumnHeader5
            // 
            this.mediaColumnHeader5.Text = "Duration";
            this.mediaColumnHeader5.Width = 140;
            // 
            // mediaProgressBar
            // 
            this.mediaLayoutPanel.SetColumnSpan(this.mediaProgressBar, 2);
            this.mediaProgressBar.Dock = DockStyle.Fill;
            this.mediaProgressBar.Location = new Point(3, 156);
            this.mediaProgressBar.Maximum = 1000;
            this.mediaProgressBar.Name = "mediaProgressBar";
            this.mediaProgressBar.Size = new Size(620, 6);
            this.mediaProgressBar.TabIndex = 11;
            // 
            // sceneLayoutPanel
            // 
            this.sceneLayoutPanel.AutoSize = true;
            this.sceneLayoutPanel.BackColor = Color.Transparent;
            this.sceneLayoutPanel.ColumnCount = 2;
            this.sceneLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.sceneLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sceneLayoutPanel.Controls.Add(this.sceneTitleLabel, 0, 0);
            this.sceneLayoutPanel.Controls.Add(this.sceneText, 1, 0);
            this.sceneLayoutPanel.Controls.Add(this.sceneListView, 0, 1);
            this.sceneLayoutPanel.Controls.Add(this.sceneProgressBar, 0, 2);
            this.sceneLayoutPanel.Dock = DockStyle.Fill;
            this.sceneLayoutPanel.Location = new Point(0, 0);
            this.sceneLayoutPanel.Name = "sceneLayoutPanel";
            this.sceneLayoutPanel.RowCount = 3;
            this.sceneLayoutPanel.RowStyles.Add(new RowStyle());
            this.sceneLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.sceneLayoutPanel.RowStyles.Add(new RowStyle());
            this.sceneLayoutPanel.Size = new Size(626, 216);
            this.sceneLayoutPanel.TabIndex = 13;
            // 
            // sceneTitleLabel
            // 
            this.sceneTitleLabel.Dock = DockStyle.Fill;
            this.sceneTitleLabel.LabelStyle = LabelStyle.AlternateControl;
            this.sceneTitleLabel.Location = new Point(3, 3);
            this.sceneTitleLabel.Name = "sceneTitleLabel";
            this.sceneTitleLabel.Size = new Size(123, 23);
            this.sceneTitleLabel.TabIndex = 14;
            this.sceneTitleLabel.Values.Text = "Scenes to inspect";
            // 
            // sceneText
            // 
            this.sceneText.AutoSize = false;
            this.sceneText.Dock = DockStyle.Fill;
            this.sceneText.LabelStyle = LabelStyle.TitleControl;
            this.sceneText.Location = new Point(132, 3);
            this.sceneText.Name = "sceneText";
            this.sceneText.Size = new Size(491, 23);
            this.sceneText.StateCommon.ShortText.TextH = PaletteRelativeAlign.Far;
            this.sceneText.TabIndex = 11;
            this.sceneText.Values.Text = "0";
            // 
            // sceneListView
            // 
            this.sceneListView.Columns.AddRange(new ColumnHeader[] {
            this.sceneColumnHeader1,
            this.sceneColumnHeader2,
            this.sceneColumnHeader3,
            this.sceneColumnHeader4,
            this.sceneColumnHeader5});
            this.sceneLayoutPanel.SetColumnSpan(this.sceneListView, 2);
            this.sceneListView.Dock = DockStyle.Fill;
            this.sceneListView.FullRowSelect = true;
            this.sceneListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.sceneListView.HideSelection = false;
            this.sceneListView.Location = new Point(3, 32);
            this.sceneListView.Name = "sceneListView";
            this.sceneListView.Size = new Size(620, 169);
            this.sceneListView.TabIndex = 15;
            this.sceneListView.UseCompatibleStateImageBehavior = false;
            this.sceneListView.View = View.Details;
            this.sceneListView.VirtualMode = true;
            this.sceneListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.SceneListView_RetrieveVirtualItem);
            // 
            // sceneColumnHeader1
            // 
            this.sceneColumnHeader1.Text = "Name";
            this.sceneColumnHeader1.Width = 200;
            // 
            // sceneColumnHeader2
            // 
            this.sceneColumnHeader2.Text = "%";
            this.sceneColumnHeader2.TextAlign = HorizontalAlignment.Right;
            // 
            // sceneColumnHeader3
            // 
            this.sceneColumnHeader3.Text = "In";
            this.sceneColumnHeader3.Width = 90;
            // 
            // sceneColumnHeader4
            // 
            this.sceneColumnHeader4.Text = "Out";
            this.sceneColumnHeader4.Width = 90;
            // 
            // sceneColumnHeader5
            // 
            this.sceneColumnHeader5.Text = "Duration";
            this.sceneColumnHeader5.Width = 140;
            // 
            // sceneProgressBar
            // 
            this.sceneLayoutPanel.SetColumnSpan(this.sceneProgressBar, 2);
            this.sceneProgressBar.Dock = DockStyle.Fill;
            this.sceneProgressBar.Location = new Point(3, 207);
            this.sceneProgressBar.Maximum = 1000;
            this.sceneProgressBar.Name = "sceneProgressBar";
            this.sceneProgressBar.Size = new Size(620, 6);
            this.sceneProgressBar.TabIndex = 16;
            // 
            // objectStatusPage
            // 
            this.objectStatusPage.AutoHiddenSlideSize = new Size(200, 200);
            this.objectStatusPage.Controls.Add(this.tracksLayoutPanel);
            this.objectStatusPage.Flags = 65534;
            this.objectStatusPage.LastVisibleSet = true;
            this.objectStatusPage.MinimumSize = new Size(50, 50);
            this.objectStatusPage.Name = "objectStatusPage";
            this.objectStatusPage.Size = new Size(626, 386);
            this.objectStatusPage.Text = "Detected Objects";
            this.objectStatusPage.ToolTipTitle = "Page ToolTip";
            this.objectStatusPage.UniqueName = "494EDED94E014F75C89364A4B0C95735";
            // 
            // tracksLayoutPanel
            // 
            this.tracksLayoutPanel.BackColor = Color.Transparent;
            this.tracksLayoutPanel.ColumnCount = 2;
            this.tracksLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tracksLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tracksLayoutPanel.Controls.Add(this.tracksTitleLabel, 0, 0);
            this.tracksLayoutPanel.Controls.Add(this.tracksText, 1, 0);
            this.tracksLayoutPanel.Controls.Add(this.trackListView, 0, 1);
            this.tracksLayoutPanel.Controls.Add(this.tracksProgressBar, 0, 2);
            this.tracksLayoutPanel.Controls.Add(this.sumInfoLabel, 0, 3);
            this.tracksLayoutPanel.Dock = DockStyle.Fill;
            this.tracksLayoutPanel.Location = new Point(0, 0);
            this.tracksLayoutPanel.Name = "tracksLayoutPanel";
            this.tracksLayoutPanel.RowCount = 4;
            this.tracksLayoutPanel.RowStyles.Add(new RowStyle());
            this.tracksLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tracksLayoutPanel.RowStyles.Add(new RowStyle());
            this.tracksLayoutPanel.RowStyles.Add(new RowStyle());
            this.tracksLayoutPanel.Size = new Size(626, 386);
            this.tracksLayoutPanel.TabIndex = 0;
            // 
            // tracksTitleLabel
            // 
            this.tracksTitleLabel.LabelStyle = LabelStyle.AlternateControl;
            this.tracksTitleLabel.Location = new Point(3, 3);
            this.tracksTitleLabel.Name = "tracksTitleLabel";
            this.tracksTitleLabel.Size = new Size(58, 23);
            this.tracksTitleLabel.TabIndex = 0;
            this.tracksTitleLabel.Values.Text = "Tracks";
            // 
            // tracksText
            // 
            this.tracksText.AutoSize = false;
            this.tracksText.Dock = DockStyle.Fill;
            this.tracksText.LabelStyle = LabelStyle.TitleControl;
            this.tracksText.Location = new Point(67, 3);
            this.tracksText.Name = "tracksText";
            this.tracksText.Size = new Size(556, 23);
            this.tracksText.StateCommon.ShortText.TextH = PaletteRelativeAlign.Far;
            this.tracksText.TabIndex = 1;
            this.tracksText.Values.Text = "0";
            // 
            // trackListView
            // 
            this.trackListView.Columns.AddRange(new ColumnHeader[] {
            this.trackColumnHeader1,
            this.trackColumnHeader2,
            this.trackColumnHeader3,
            this.trackColumnHeader4,
            this.trackColumnHeader5,
            this.trackColumnHeader6,
            this.trackColumnHeader7});
            this.tracksLayoutPanel.SetColumnSpan(this.trackListView, 2);
            this.trackListView.Dock = DockStyle.Fill;
            this.trackListView.ForeColor = Color.Gainsboro;
            this.trackListView.FullRowSelect = true;
            this.trackListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.trackListView.HideSelection = false;
            this.trackListView.Location = new Point(3, 32);
            this.trackListView.Name = "trackListView";
            this.trackListView.Size = new Size(620, 312);
            this.trackListView.TabIndex = 2;
            this.trackListView.UseCompatibleStateImageBehavior = false;
            this.trackListView.View = View.Details;
            this.trackListView.VirtualMode = true;
            this.trackListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.TracksListView_RetrieveVirtualItem);
            // 
            // trackColumnHeader1
            // 
            this.trackColumnHeader1.Text = "Name";
            this.trackColumnHeader1.Width = 200;
            // 
            // trackColumnHeader2
            // 
            this.trackColumnHeader2.Text = "#";
            this.trackColumnHeader2.TextAlign = HorizontalAlignment.Right;
            this.trackColumnHeader2.Width = 40;
            // 
            // trackColumnHeader3
            // 
            this.trackColumnHeader3.Text = "%";
            this.trackColumnHeader3.TextAlign = HorizontalAlignment.Right;
            // 
            // trackColumnHeader4
            // 
            this.trackColumnHeader4.Text = "Keyframes";
            this.trackColumnHeader4.TextAlign = HorizontalAlignment.Right;
            this.trackColumnHeader4.Width = 70;
            // 
            // trackColumnHeader5
            // 
            this.trackColumnHeader5.Text = "Duration";
            this.trackColumnHeader5.Width = 130;
            // 
            // trackColumnHeader6
            // 
            this.trackColumnHeader6.Text = "In";
            this.trackColumnHeader6.Width = 80;
            // 
            // trackColumnHeader7
            // 
            this.trackColumnHeader7.Text = "Out";
            this.trackColumnHeader7.Width = 80;
            // 
            // tracksProgressBar
            // 
            this.tracksLayoutPanel.SetColumnSpan(this.tracksProgressBar, 2);
            this.tracksProgressBar.Dock = DockStyle.Fill;
            this.tracksProgressBar.Location = new Point(3, 350);
            this.tracksProgressBar.Maximum = 1000;
            this.tracksProgressBar.Name = "tracksProgressBar";
            this.tracksProgressBar.Size = new Size(620, 6);
            this.tracksProgressBar.TabIndex = 12;
            // 
            // sumInfoLabel
            // 
            this.tracksLayoutPanel.SetColumnSpan(this.sumInfoLabel, 2);
            this.sumInfoLabel.LabelStyle = LabelStyle.TitleControl;
            this.sumInfoLabel.Location = new Point(3, 362);
            this.sumInfoLabel.Name = "sumInfoLabel";
            this.sumInfoLabel.Size = new Size(16, 21);
            this.sumInfoLabel.TabIndex = 3;
            this.sumInfoLabel.Values.Text = "-";
            // 
            // progressPanel
            // 
            this.progressPanel.AutoSize = true;
            this.progressPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.progressPanel.BackColor = Color.Transparent;
            this.progressPanel.ColumnCount = 4;
            this.mainLayoutPanel.SetColumnSpan(this.progressPanel, 2);
            this.progressPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.progressPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.progressPanel.ColumnStyles.Add(new ColumnStyle());
            this.progressPanel.ColumnStyles.Add(new ColumnStyle());
            this.progressPanel.Controls.Add(this.mainProgressBar, 0, 0);
            this.progressPanel.Controls.Add(this.progressLabel, 0, 1);
            this.progressPanel.Controls.Add(this.remainingLabel, 1, 1);
            this.progressPanel.Controls.Add(this.startButton, 2, 1);
            this.progressPanel.Controls.Add(this.cancelButton, 3, 1);
            this.progressPanel.Dock = DockStyle.Fill;
            this.progressPanel.Location = new Point(3, 470);
            this.progressPanel.Margin = new Padding(3, 9, 3, 3);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.RowCount = 2;
            this.progressPanel.RowStyles.Add(new RowStyle());
            this.progressPanel.RowStyles.Add(new RowStyle());
            this.progressPanel.Size = new Size(907, 59);
            this.progressPanel.TabIndex = 6;
            // 
            // mainProgressBar
            // 
            this.progressPanel.SetColumnSpan(this.mainProgressBar, 4);
            this.mainProgressBar.Dock = DockStyle.Fill;
            this.mainProgressBar.Location = new Point(3, 3);
            this.mainProgressBar.Margin = new Padding(3, 3, 3, 6);
            this.mainProgressBar.Maximum = 4000;
            this.mainProgressBar.Name = "mainProgressBar";
            this.mainProgressBar.Size = new Size(901, 12);
            this.mainProgressBar.TabIndex = 2;
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = false;
            this.progressLabel.Dock = DockStyle.Fill;
            this.progressLabel.LabelStyle = LabelStyle.TitlePanel;
            this.progressLabel.Location = new Point(3, 24);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new Size(205, 32);
            this.progressLabel.TabIndex = 3;
            this.progressLabel.Values.Text = "100,00 %";
            // 
            // remainingLabel
            // 
            this.remainingLabel.AutoSize = false;
            this.remainingLabel.Dock = DockStyle.Fill;
            this.remainingLabel.LabelStyle = LabelStyle.TitleControl;
            this.remainingLabel.Location = new Point(214, 24);
            this.remainingLabel.Name = "remainingLabel";
            this.remainingLabel.Size = new Size(487, 32);
            this.remainingLabel.TabIndex = 4;
            this.remainingLabel.Values.Text = "-";
            // 
            // startButton
            // 
            this.startButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.startButton.CanFocus = false;
            this.startButton.Location = new Point(707, 27);
            this.startButton.Name = "startButton";
            this.startButton.Size = new Size(96, 29);
            this.startButton.TabIndex = 1;
            this.startButton.Values.Text = "Start";
            this.startButton.Click += new EventHandler(this.StartButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.CanFocus = false;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(810, 27);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(94, 29);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Values.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // trackBuilder
            // 
            this.trackBuilder.Failed += new EventHandler(this.TrackBuilder_Failed);
            this.trackBuilder.Finished += new EventHandler(this.TrackBuilder_Finished);
            this.trackBuilder.ProgressChanged += new EventHandler(this.TrackBuilder_ProgressChanged);
            // 
            // FormTrackBuilder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(913, 532);
            this.Controls.Add(this.kryptonPanel);
            this.MaximizeBox = false;
            this.Name = "FormTrackBuilder";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AI Layers";
            this.FormClosed += new FormClosedEventHandler(this.FormTrackBuilder_FormClosed);
            this.Load += new EventHandler(this.FormTrackBuilder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.settingsALayoutPanel.ResumeLayout(false);
            this.settingsALayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.configComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusNavigator)).EndInit();
            this.statusNavigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scanStatusPage)).EndInit();
            this.scanStatusPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusMediaSplitContainer.Panel1)).EndInit();
            this.statusMediaSplitContainer.Panel1.ResumeLayout(false);
            this.statusMediaSplitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusMediaSplitContainer.Panel2)).EndInit();
            this.statusMediaSplitContainer.Panel2.ResumeLayout(false);
            this.statusMediaSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusMediaSplitContainer)).EndInit();
            this.statusMediaSplitContainer.ResumeLayout(false);
            this.mediaLayoutPanel.ResumeLayout(false);
            this.mediaLayoutPanel.PerformLayout();
            this.sceneLayoutPanel.ResumeLayout(false);
            this.sceneLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectStatusPage)).EndInit();
            this.objectStatusPage.ResumeLayout(false);
            this.tracksLayoutPanel.ResumeLayout(false);
            this.tracksLayoutPanel.PerformLayout();
            this.progressPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBuilder)).EndInit();
            this.ResumeLayout(false);
        }

        private KryptonPanel kryptonPanel;
        /// <summary>
        /// Runs the analysis. Its ProgressChanged, Finished and Failed events drive the form's
        /// progress display and end-of-run handling.
        /// </summary>
        private melveLia.VidInpaintServive.TrackBuilderComponentClr trackBuilder;
        private KryptonButton cancelButton;
        private KryptonButton startButton;
        private ProgressBar mainProgressBar;
        private KryptonComboBox configComboBox;
        private TableLayoutPanel settingsPanel;
        private KryptonLabel configLabel;
        private KryptonLabel settingsLabel;
        private TableLayoutPanel progressPanel;
        private KryptonLabel progressLabel;
        private KryptonLabel statusLabel;
        private KryptonLabel mediaText;
        private KryptonLabel sceneText;
        private TableLayoutPanel mainLayoutPanel;
        private TableLayoutPanel mediaLayoutPanel;
        private KryptonLabel mediaTitleLabel;
        private ListView mediaListView;
        private ColumnHeader mediaColumnHeader1;
        private ColumnHeader mediaColumnHeader2;
        private ProgressBar mediaProgressBar;
        private TableLayoutPanel sceneLayoutPanel;
        private KryptonLabel sceneTitleLabel;
        private ListView sceneListView;
        private ColumnHeader sceneColumnHeader1;
        private ColumnHeader sceneColumnHeader2;
        private ProgressBar sceneProgressBar;
        private ColumnHeader mediaColumnHeader3;
        private ColumnHeader mediaColumnHeader4;
        private ColumnHeader sceneColumnHeader3;
        private ColumnHeader sceneColumnHeader4;
        private KryptonLabel remainingLabel;
        private KryptonSplitContainer statusMediaSplitContainer;
        private ColumnHeader mediaColumnHeader5;
        private ColumnHeader sceneColumnHeader5;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator statusNavigator;
        private ComponentFactory.Krypton.Navigator.KryptonPage scanStatusPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage objectStatusPage;
        private TableLayoutPanel tracksLayoutPanel;
        private KryptonLabel tracksTitleLabel;
        private KryptonLabel tracksText;
        private ListView trackListView;
        private ColumnHeader trackColumnHeader1;
        private ColumnHeader trackColumnHeader2;
        private ColumnHeader trackColumnHeader4;
        private ColumnHeader trackColumnHeader5;
        private ColumnHeader trackColumnHeader6;
        private ColumnHeader trackColumnHeader7;
        private KryptonLabel sumInfoLabel;
        private ProgressBar tracksProgressBar;
        private ColumnHeader trackColumnHeader3;
        private TableLayoutPanel settingsALayoutPanel;
        private KryptonCheckBox useMediaBinCheckBox;
        private KryptonLabel settingsALabel;
        private KryptonBorderEdge kryptonBorderEdge1;
        private KryptonCheckBox useSlicesCheckBox;

        #endregion
    }
}
