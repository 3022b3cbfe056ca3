// Stand-in for the titling engine's IntuiUi type library (melveLiaIntuiUiV1): the settings tree
// (genome values), the notify interfaces the Heroglyph UI calls, and the engine's application,
// which keeps the tree, runs the UI's commands and tells their changes. There is no renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace melveLiaIntuiUiV1
{
    /// <summary>The engine's own dispose interface for objects it holds.</summary>
    public interface IDisposable
    {
        void Dispose();
    }

    /// <summary>A named trigger the engine calls back.</summary>
    public interface INotify
    {
        void Invoke(string trigger);
        string name { get; }
    }

    /// <summary>The store a genome value belongs to.</summary>
    public interface IGenomeBase
    {
        IGenomeValue MakeValue();
    }

    /// <summary>
    /// A node of the settings tree. Names are paths ("a/b"); "." makes a new unnamed child and
    /// ">#" is the last child. After Begin() the node reads and writes through the child its
    /// iterator is on, until Next() passes the last one.
    /// </summary>
    public interface IGenomeValue : System.IDisposable
    {
        bool Begin();
        int Count { get; }
        bool Directory { get; }
        bool Exists(string name);
        IntPtr GIterator { get; }
        IGenomeBase GetBase { get; }
        IGenomeValue GetValue(string name);
        bool IsDir(string name);
        void MakeAnonymous(string name);
        void MakeDir(string name);
        bool Next();
        double ReadFloat(string name);
        int ReadInt32(string name);
        string ReadString(string name);
        void Remove(string name);
        void SetFloat(string name, double value);
        void SetInt32(string name, int value);
        void SetString(string name, string value);
        string name { get; }
    }

    /// <summary>An in-memory genome store: MakeValue gives a new empty root.</summary>
    public class GenomeBase : IGenomeBase
    {
        public IGenomeValue MakeValue()
        {
            return new GenomeValue(this, new GenomeNode(""));
        }
    }

    internal class GenomeNode
    {
        public string Name;
        public bool Dir;
        public object Value;
        public readonly List<GenomeNode> Children = new List<GenomeNode>();

        public GenomeNode(string name) { Name = name; }

        public GenomeNode Child(string name)
        {
            if (name == ">#")
                return Children.Count > 0 ? Children[Children.Count - 1] : null;
            return Children.Find(c => c.Name == name);
        }
    }

    /// <summary>A handle on one node of the in-memory tree, with its own iterator.</summary>
    public class GenomeValue : IGenomeValue
    {
        readonly GenomeBase mBase;
        readonly GenomeNode mNode;
        int mIterator = -1;

        internal GenomeValue(GenomeBase store, GenomeNode node)
        {
            mBase = store;
            mNode = node;
        }

        /// <summary>The node this handle is on (its iterator aside).</summary>
        internal GenomeNode Node { get { return mNode; } }

        GenomeNode Current
        {
            get { return mIterator >= 0 && mIterator < mNode.Children.Count ? mNode.Children[mIterator] : mNode; }
        }

        GenomeNode Find(string path)
        {
            GenomeNode n = Current;
            foreach (string part in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
                n = n.Child(part);
                if (n == null) return null;
            }
            return n;
        }

        GenomeNode Make(string path, bool dir)
        {
            GenomeNode n = Current;
            foreach (string part in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
                n.Dir = true;
                GenomeNode c = part == "." ? null : n.Child(part);
                if (c == null) {
                    c = new GenomeNode(part == "." ? "" : part);
                    n.Children.Add(c);
                }
                n = c;
            }
            if (dir) n.Dir = true;
            return n;
        }

        public bool Begin()
        {
            mIterator = 0;
            return mNode.Children.Count > 0;
        }

        public bool Next()
        {
            mIterator++;
            return mIterator < mNode.Children.Count;
        }

        public int Count { get { return mNode.Children.Count; } }
        public bool Directory { get { return mNode.Dir; } }
        public IntPtr GIterator { get { return new IntPtr(mIterator); } }
        public IGenomeBase GetBase { get { return mBase; } }
        public string name { get { return mNode.Name; } }

        public bool Exists(string name) { return Find(name) != null; }

        public bool IsDir(string name)
        {
            GenomeNode n = Find(name);
            return n != null && n.Dir;
        }

        public IGenomeValue GetValue(string name)
        {
            GenomeNode n = Find(name);
            return n == null ? null : new GenomeValue(mBase, n);
        }

        public void MakeAnonymous(string name) { Make(name, true); }
        public void MakeDir(string name) { Make(name, true); }

        public void Remove(string name)
        {
            int cut = (name ?? "").LastIndexOf('/');
            GenomeNode parent = cut < 0 ? Current : Find(name.Substring(0, cut));
            GenomeNode n = Find(name);
            if (parent != null && n != null) parent.Children.Remove(n);
        }

        public double ReadFloat(string name)
        {
            GenomeNode n = Find(name);
            return n == null || n.Value == null ? 0.0 : Convert.ToDouble(n.Value, CultureInfo.InvariantCulture);
        }

        public int ReadInt32(string name)
        {
            GenomeNode n = Find(name);
            return n == null || n.Value == null ? 0 : Convert.ToInt32(n.Value, CultureInfo.InvariantCulture);
        }

        public string ReadString(string name)
        {
            GenomeNode n = Find(name);
            return n == null || n.Value == null ? "" : Convert.ToString(n.Value, CultureInfo.InvariantCulture);
        }

        public void SetFloat(string name, double value) { Make(name, false).Value = value; }
        public void SetInt32(string name, int value) { Make(name, false).Value = value; }
        public void SetString(string name, string value) { Make(name, false).Value = value; }

        public void Dispose() { }
    }
}

namespace melveLiaIntuiUiV1
{
    /// <summary>Hands out an image value provider for a named source (a preset, a project).</summary>
    public interface IImageProvider : System.IDisposable
    {
        IImageValueProvider ImageValueProviderFromName(string name);
    }

    /// <summary>A window of the engine hosted in a control's window.</summary>
    public interface IWin32Control : System.IDisposable
    {
        void CreateHwnd(IntPtr parent);
        void DeleteHwnd();
        IntPtr GetHwnd();
        void SetSize(int width, int height);
        int WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);
    }

    /// <summary>The renderer's previews: there is no renderer here, so no source has pictures.</summary>
    public class ImageProvider : IImageProvider
    {
        public IImageValueProvider ImageValueProviderFromName(string name)
        {
            return null;
        }

        public void Dispose()
        {
        }
    }
}

namespace melveLiaIntuiUiV1
{
    /// <summary>The engine's application: it makes the engine's own windows by name.</summary>
    public interface IApplication
    {
        IWin32Control MakeWin32Control(string name);
    }

    /// <summary>
    /// The titling engine's application (stand-in). There is no renderer, so it makes no windows
    /// and draws nothing. It keeps the settings tree: a state for each key name, into which a change
    /// sent is merged, and the project (its format and its pieces, each piece with the design values
    /// of its kind); the selected piece's values are the state of the design keys. It performs the
    /// requests and commands the UI hands it by name (new, open, save, append; pieces inserted,
    /// selected, cut, copied, pasted and deleted; undo and redo over the project; edit modes; the
    /// time cursor and playback), and tells each change to the notify objects advised to it, by the
    /// notification's name. A project is saved as its tree in bytes; the recent documents are kept
    /// in the user's settings file. The engine's tool windows and the renderer's own edits (flips,
    /// alignments, paths) are taken and change nothing here.
    /// </summary>
    public class EngineApplication : IApplication
    {
        static readonly HashSet<string> sPieceKeys = new HashSet<string>(("FontInfo BoldInfo ItalicInfo TubeInfo OpacityInfo BlurInfo DashInfo RotationInfo " +
            "Kerning FrontDesignInfo ShadowDesignInfo OutlineDesignInfo PersDesignInfo BevelDesignInfo AuraDesignInfo GlowDesignInfo MaskDesignInfo " +
            "SymbolInfo FormInfo BlockMetricInfo TextJustifyStatus BlockAlignStatus BlockDeepStatus GlyphFlipStatus EffectLevelStatus").Split(' '));

        static readonly HashSet<string> sRendererCommands = new HashSet<string>(("Test BlockAlignLeft BlockAlignRight BlockAlignTop BlockAlignBottom " +
            "BlockAlignHrzCenter BlockAlignVrtCenter BlockAlignCenter BlockToFirst BlockToLast BlockToFront BlockToBack BlockJustifyWidth " +
            "BlockJustifyHeight BlockJustifySize GlyphFlipHorizontal GlyphFlipVertical MaskFlipHorizontal " +
            "MaskFlipVertical TextureFlipHorizontal TextureFlipVertical TextureDeleteAttributs RemoveDesignAttributes EnableToolWindows " +
            "DisableToolWindows DeleteEffect PathBlurLess PathBlurMed PathBlurGreat PathFlipHorizontal PathFlipVertical PathReverse PathSyncRoute " +
            "ImageDeleteAttributs FrameDeleteAttributs").Split(' '));

        // The notifications not named after their key plus "Changed".
        static readonly Dictionary<string, string> sNotifyNames = new Dictionary<string, string> {
            { "DomainStatus", "DomainChanged" }, { "UndoRedoStatus", "UndoRedoChanged" }, { "VideoFormatInfo", "VideoFormatChanged" },
            { "DisplayOptionInfo", "DisplayOptionChanged" }, { "PluginRenderInfo", "PluginRenderChanged" }, { "TextJustifyStatus", "TextJustifyChanged" },
        };

        // The design values a new piece of each kind has; the enabled flags say what applies to it.
        const string Design = "OpacityInfo/enabled=1;BlurInfo/enabled=1;RotationInfo/enabled=1;BlockMetricInfo/enabled=1;ShadowDesignInfo/enabled=1;" +
            "OutlineDesignInfo/enabled=1;PersDesignInfo/enabled=1;BevelDesignInfo/enabled=1;AuraDesignInfo/enabled=1;GlowDesignInfo/enabled=1;" +
            "FrontDesignInfo/enabled=1;GlyphFlipStatus/enabled/hrz=1;GlyphFlipStatus/enabled/vrt=1;BlockDeepStatus/enabled/first=1;" +
            "BlockDeepStatus/enabled/last=1;BlockDeepStatus/enabled/front=1;BlockDeepStatus/enabled/back=1;BlockAlignStatus/enabled/left=1;" +
            "BlockAlignStatus/enabled/right=1;BlockAlignStatus/enabled/top=1;BlockAlignStatus/enabled/bottom=1;BlockAlignStatus/enabled/hcenter=1;" +
            "BlockAlignStatus/enabled/vcenter=1;BlockAlignStatus/enabled/fullwidth=1;BlockAlignStatus/enabled/fullheight=1;BlockAlignStatus/enabled/fullsize=1";
        const string TextDesign = Design + ";FontInfo/type.font=1;FontInfo/fontname=DejaVu Sans;FontInfo/height=60;FontInfo/width=60;BoldInfo/enabled=1;" +
            "BoldInfo/weight=0;ItalicInfo/enabled=1;ItalicInfo/angle=0;TubeInfo/enabled=1;TubeInfo/size=0;Kerning/enabled/hrz=1;Kerning/enabled/baseline=1;" +
            "Kerning/hrz=0;Kerning/baseline=0;TextJustifyStatus/enabled/left=1;TextJustifyStatus/enabled/center=1;TextJustifyStatus/enabled/right=1;" +
            "TextJustifyStatus/enabled/block=1;TextJustifyStatus/enabled/words=1;TextJustifyStatus/checked/center=1;FrontDesignInfo/gfxtype=1;" +
            "FrontDesignInfo/color/a=1;FrontDesignInfo/color/r=1;FrontDesignInfo/color/g=1;FrontDesignInfo/color/b=1";
        const string ImageDesign = Design + ";FontInfo/type.image=1;FontInfo/height=100;FontInfo/width=100;FrontDesignInfo/gfxtype=2;MaskDesignInfo/enabled=1";
        const string LineDesign = "OpacityInfo/enabled=1;BlurInfo/enabled=1;BoldInfo/enabled=1;BoldInfo/weight=4;DashInfo/enabled=1";
        const string TravelerDesign = "OpacityInfo/enabled=1;RotationInfo/enabled=1";

        readonly GenomeBase mBase = new GenomeBase();
        readonly Dictionary<string, IGenomeValue> mValues = new Dictionary<string, IGenomeValue>();
        readonly Dictionary<string, List<INotify>> mNotify = new Dictionary<string, List<INotify>>();
        readonly List<GenomeNode> mUndo = new List<GenomeNode>();
        readonly List<GenomeNode> mRedo = new List<GenomeNode>();
        readonly GenomeNode mDefaultFormat = new GenomeNode("format");
        readonly string mSettingsFile;
        GenomeNode mProject;
        GenomeNode mClipboard;
        string mFileName = "";
        bool mModified;
        int mParenthesis;
        GenomeNode mTried;
        bool mTriedModified;
        System.Windows.Forms.Timer mPlayTimer;
        DateTime mPlayStarted;
        double mPlayFrom;

        /// <summary>The engine with the user's settings (recent documents) kept in the given file.</summary>
        public EngineApplication(string settingsFile)
        {
            mSettingsFile = settingsFile;
            // The engine's format before any project: DV PAL.
            Apply(mDefaultFormat, "width=720;height=576;fps=25;pra=1.094");
            // The display options the engine's canvas offers.
            Apply(((GenomeValue)Value("DisplayOptionInfo")).Node, "used/VideoBackground=1;used/Transparent=1;used/TextSafeBorders=1");
            EngineFonts.FillFontList(Value("FontList"));
            if (File.Exists(settingsFile))
                mValues["RecentDocuments"] = new GenomeValue(mBase, ReadTree(settingsFile));
        }

        public IWin32Control MakeWin32Control(string name)
        {
            return null;
        }

        /// <summary>A notify object is told each notification of its name.</summary>
        public void Advise(INotify notify)
        {
            List<INotify> list;
            if (!mNotify.TryGetValue(notify.name, out list))
                mNotify[notify.name] = list = new List<INotify>();
            list.Add(notify);
        }

        void Raise(string name)
        {
            List<INotify> list;
            if (mNotify.TryGetValue(name, out list))
                foreach (INotify notify in list.ToArray())
                    notify.Invoke(name);
        }

        static string NotifyName(string key)
        {
            string name;
            return sNotifyNames.TryGetValue(key, out name) ? name : key + "Changed";
        }

        #region Values

        /// <summary>The engine's current state of a key.</summary>
        public IGenomeValue Value(string key)
        {
            GenomeNode piece = Selected;
            GenomeValue v = (GenomeValue)mBase.MakeValue();
            switch (key) {
            case "ProjectStatus":
                if (mProject != null)
                    Apply(v.Node, "Created=1;SaveProject=1;SaveAsProject=1;Modified=" + (mModified ? 1 : 0));
                v.SetInt32("OpenProject", 1);
                v.SetString("Filename", mFileName);
                return v;
            case "VideoFormatInfo":
                return new GenomeValue(mBase, mProject == null ? mDefaultFormat : Child(mProject, "format"));
            case "UndoRedoStatus":
                v.SetInt32("Undo.Steps", mUndo.Count);
                v.SetInt32("Redo.Steps", mRedo.Count);
                return v;
            case "PlayStatus":
                v.SetInt32("Play", mPlayTimer != null ? 1 : 0);
                v.SetInt32("AtFirst", Time <= 0 ? 1 : 0);
                v.SetInt32("AtLast", Time >= End ? 1 : 0);
                return v;
            case "ClipboardStatus":
                Apply(v.Node, piece == null ? "" : "cut=1;copy=1;delete=1");
                v.SetInt32("paste", mClipboard != null && mProject != null ? 1 : 0);
                return v;
            case "DomainStatus":
                if (piece != null) {
                    v.SetString("active", Read(piece, "kind"));
                    if (Read(piece, "kind") == "Route")
                        v.SetString("attributes/RoutePiece", Read(piece, "content"));
                }
                return v;
            case "TimelineObjectStatus":
                if (piece != null)
                    foreach (string time in new[] { "start.time", "duration.time", "infx.duration.time", "outfx.duration.time" })
                        v.SetFloat("piece/" + time, new GenomeValue(mBase, piece).ReadFloat(time));
                return v;
            case "TimeLocator":
                GenomeValue p = piece == null ? null : new GenomeValue(mBase, piece);
                v.SetFloat("StartTime", p == null ? 0 : p.ReadFloat("start.time"));
                v.SetFloat("DurationTime", p == null ? End : p.ReadFloat("duration.time"));
                return v;
            }
            if (sPieceKeys.Contains(key))
                return piece == null || piece.Child(key) == null ? v : new GenomeValue(mBase, piece.Child(key));
            IGenomeValue state;
            if (!mValues.TryGetValue(key, out state))
                mValues[key] = state = v;
            return state;
        }

        /// <summary>Keeps a value as the key's state as it is (the engine's answer to a request).</summary>
        public void Keep(string key, IGenomeValue value)
        {
            mValues[key] = value;
        }

        /// <summary>
        /// Takes a value sent by the UI: a request is performed, and kept as it came (not when tried
        /// out in a parenthesis, which is taken back); any other change is merged into the key's
        /// state (the selected piece's for a design key), and the key's notification is raised.
        /// </summary>
        public void Send(string key, IGenomeValue value)
        {
            GenomeNode change = ((GenomeValue)value).Node;
            GenomeValue request = new GenomeValue(mBase, change);
            switch (key) {
            case "NewProject":
                NewProject(change);
                break;
            case "OpenProject":
                Open(request.ReadString("Filename"));
                break;
            case "SaveAsProject":
                Save(request.ReadString("Filename"));
                break;
            case "AppendProject":
                Append(request.ReadString("Filename").Replace('\\', Path.DirectorySeparatorChar));
                break;
            case "ChangeProjectFormat":
                if (mProject == null)
                    break;
                Step();
                GenomeNode format = Child(mProject, "format");
                Apply(format, "width=" + request.ReadInt32("format/width") + ";height=" + request.ReadInt32("format/height"));
                new GenomeValue(mBase, format).SetFloat("fps", request.ReadFloat("format/rate"));
                new GenomeValue(mBase, format).SetFloat("pra", request.ReadFloat("format/par"));
                Changed();
                Raise("VideoFormatChanged");
                break;
            case "InsertImage":
                InsertImage(request);
                break;
            case "MakeRoute":
                MakeRoute(request);
                break;
            case "MakeDiashow":
            case "MakeVideowall":
            case "MakeProduction":
            case "MakeTimeObject":
                if (mProject == null)
                    break;
                Step();
                // A production's pages (its list) each have their duration, one after the other.
                double duration = request.ReadFloat("Duration");
                if (change.Child("list") != null) {
                    duration = 0;
                    foreach (GenomeNode page in change.Child("list").Children) {
                        double time = new GenomeValue(mBase, page).ReadFloat("Duration");
                        duration += time > 0 ? time : 5;
                    }
                }
                GenomeNode made = AddPiece(key.Substring(4), "Generic", duration > 0 ? duration : 5, Design);
                made.Children.Add(Clone(change, "request"));
                Changed();
                RaiseSelection();
                break;
            case "TimelineObjectTime":
                if (Selected == null)
                    break;
                Step();
                Merge(Selected, change);
                Changed();
                RaiseSelection();
                break;
            case "SelectTimelineObject":
                Select(request.ReadInt32("selected") != 0 ? request.ReadInt32("id") : 0);
                break;
            default:
                if (sPieceKeys.Contains(key)) {
                    if (Selected != null) {
                        Step();
                        Merge(Child(Selected, key), change);
                        Changed();
                    }
                } else {
                    Merge(((GenomeValue)Value(key)).Node, change);
                }
                Raise(NotifyName(key));
                if (key == "TimeCursor")
                    Raise("PlayStatusChanged");
                return;
            }
            if (mParenthesis == 0)
                mValues[key] = value;
        }

        #endregion

        #region Commands

        /// <summary>Runs a command by its name; false where the engine has none of that name.</summary>
        public bool Execute(string command)
        {
            GenomeNode piece = Selected;
            switch (command) {
            case "CloseProject":
                SetProject(null, "");
                return true;
            case "SaveProject":
            case "SaveProjectAndExit":
                if (mProject == null || mFileName == "")
                    return false;
                Save(mFileName);
                return true;
            case "Undo":
                Restore(mUndo, mRedo);
                return true;
            case "Redo":
                Restore(mRedo, mUndo);
                return true;
            case "ClearUndoHistory":
                mUndo.Clear();
                mRedo.Clear();
                Raise("UndoRedoChanged");
                return true;
            case "StartPlay":
            case "StopPlay":
                Play(command == "StartPlay");
                return true;
            case "GotoFirstTime":
                SetTime(0);
                return true;
            case "GotoLastTime":
                SetTime(End);
                return true;
            case "Copy":
            case "Cut":
                if (piece == null)
                    return true;
                mClipboard = Clone(piece, "");
                if (command == "Copy")
                    Raise("ClipboardStatusChanged");
                else
                    goto case "Delete";
                return true;
            case "Paste":
                if (mClipboard == null || mProject == null)
                    return true;
                Step();
                GenomeNode pasted = Clone(mClipboard, "");
                new GenomeValue(mBase, pasted).SetInt32("id", NextId());
                Child(mProject, "pieces").Children.Add(pasted);
                new GenomeValue(mBase, mProject).SetInt32("selected", new GenomeValue(mBase, pasted).ReadInt32("id"));
                Changed();
                RaiseSelection();
                return true;
            case "Delete":
            case "DeleteFoil":
                if (piece == null)
                    return true;
                Step();
                Child(mProject, "pieces").Children.Remove(piece);
                Changed();
                RaiseSelection();
                return true;
            case "EditModeGereric":
            case "EditModeText":
            case "EditModeKerning":
            case "EditModePath":
                Value("EditMode").SetString("mode", command == "EditModeGereric" ? "Gereric" : command.Substring(8));
                Raise("EditModeChanged");
                return true;
            case "InsertTextFoil":
            case "InsertImageFoil":
                if (mProject == null)
                    return true;
                Step();
                AddPiece(command == "InsertTextFoil" ? "Text" : "Image", "Generic", 5, command == "InsertTextFoil" ? TextDesign : ImageDesign);
                Changed();
                RaiseSelection();
                return true;
            case "AutoSelectGfxObject":
                if (piece == null && mProject != null && Child(mProject, "pieces").Children.Count > 0)
                    Select(new GenomeValue(mBase, mProject).ReadInt32("pieces/>#/id"));
                return true;
            case "LargerFontHeight":
            case "SmallerFontHeight":
                if (piece == null || !Child(piece, "FontInfo").Children.Exists(c => c.Name == "height"))
                    return true;
                Step();
                GenomeValue font = new GenomeValue(mBase, Child(piece, "FontInfo"));
                double factor = command == "LargerFontHeight" ? 1.25 : 0.8;
                font.SetFloat("height", Math.Round(font.ReadFloat("height") * factor, 1));
                font.SetFloat("width", Math.Round(font.ReadFloat("width") * factor, 1));
                Changed();
                Raise("FontInfoChanged");
                return true;
            case "TextJustifyLeft":
            case "TextJustifyRight":
            case "TextJustifyCenter":
            case "TextJustifyBlock":
            case "TextJustifyWords":
                if (piece == null || !Child(piece, "TextJustifyStatus").Children.Exists(c => c.Name == "enabled"))
                    return true;
                Step();
                GenomeValue justify = new GenomeValue(mBase, Child(piece, "TextJustifyStatus"));
                justify.Remove("checked");
                justify.SetInt32("checked/" + command.Substring(11).ToLowerInvariant(), 1);
                Changed();
                Raise("TextJustifyChanged");
                return true;
            case "FasterEffectSpeed":
            case "SlowerEffectSpeed":
                if (piece == null)
                    return true;
                // The time of the effect level chosen (the whole piece's for Total), a step of the
                // timing fields (half a second) shorter or longer.
                Step();
                string level = Value("EffectLevel").ReadString("level");
                string time = level == "In" ? "infx.duration.time" : level == "Out" ? "outfx.duration.time" : "duration.time";
                GenomeValue timing = new GenomeValue(mBase, piece);
                timing.SetFloat(time, Math.Max(0, timing.ReadFloat(time) + (command == "FasterEffectSpeed" ? -0.5 : 0.5)));
                Changed();
                RaiseSelection();
                return true;
            case "SelectInEffect":
            case "SelectTotalEffect":
            case "SelectOutEffect":
                Value("EffectLevel").SetString("level", command.Substring(6, command.Length - 12));
                Raise("EffectLevelChanged");
                return true;
            case "BeginParenthesis":
                if (mParenthesis++ == 0) {
                    mTried = mProject == null ? null : Clone(mProject, "project");
                    mTriedModified = mModified;
                }
                return true;
            case "EndParenthesis":
                if (mParenthesis > 0 && --mParenthesis == 0 && mTried != null) {
                    // What was tried out in the parenthesis (a preview) is taken back.
                    mProject = mTried;
                    mTried = null;
                    mModified = mTriedModified;
                    RaiseProject();
                }
                return true;
            case "OpenNewProjectWizard":
            case "OpenInsertProjectWizard":
            case "OpenInsertCollectionWizard":
            case "OpenInsertComponentWizard":
                // The engine asks the UI for these wizards.
                Raise(command);
                return true;
            }
            // The engine's tool windows and dialogs (none is made here) and the renderer's edits.
            return command.StartsWith("Open") || sRendererCommands.Contains(command);
        }

        #endregion

        #region Project

        GenomeNode Selected
        {
            get
            {
                if (mProject == null)
                    return null;
                int id = new GenomeValue(mBase, mProject).ReadInt32("selected");
                return Child(mProject, "pieces").Children.Find(p => new GenomeValue(mBase, p).ReadInt32("id") == id);
            }
        }

        /// <summary>The project's end: where its last piece ends.</summary>
        double End
        {
            get
            {
                double end = 0;
                if (mProject != null)
                    foreach (GenomeNode p in Child(mProject, "pieces").Children)
                        end = Math.Max(end, new GenomeValue(mBase, p).ReadFloat("start.time") + new GenomeValue(mBase, p).ReadFloat("duration.time"));
                return end;
            }
        }

        double Time
        {
            get { return Value("TimeCursor").ReadFloat("Time"); }
        }

        void NewProject(GenomeNode request)
        {
            GenomeNode project = new GenomeNode("project");
            GenomeNode format = Clone(mProject == null ? mDefaultFormat : Child(mProject, "format"), "format");
            if (new GenomeValue(mBase, request).ReadInt32("width") > 0)
                foreach (string name in new[] { "width", "height", "fps", "pra" })
                    Child(format, name).Value = new GenomeValue(mBase, request).ReadFloat(name);
            project.Children.Add(format);
            Child(project, "pieces").Dir = true;
            SetProject(project, "");
        }

        /// <summary>Makes the given project the engine's, unmodified and without undo steps, and tells it.</summary>
        void SetProject(GenomeNode project, string fileName)
        {
            Play(false);
            mProject = project;
            mFileName = fileName;
            mModified = false;
            mUndo.Clear();
            mRedo.Clear();
            Value("TimeCursor").SetFloat("Time", 0);
            RaiseProject();
        }

        void RaiseProject()
        {
            Raise("VideoFormatChanged");
            Raise("ProjectStatusChanged");
            Raise("UndoRedoChanged");
            Raise("TimeCursorChanged");
            Raise("PlayStatusChanged");
            RaiseSelection();
        }

        /// <summary>Tells the selected piece and all its values.</summary>
        void RaiseSelection()
        {
            foreach (string key in sPieceKeys)
                Raise(NotifyName(key));
            foreach (string name in new[] { "DomainChanged", "PieceSelected", "GfxBoxSelected", "ClipboardStatusChanged", "TimelineObjectStatusChanged", "TimeLocatorChanged" })
                Raise(name);
        }

        void Select(int id)
        {
            if (mProject == null)
                return;
            new GenomeValue(mBase, mProject).SetInt32("selected", id);
            RaiseSelection();
        }

        int NextId()
        {
            GenomeValue project = new GenomeValue(mBase, mProject);
            project.SetInt32("nextid", project.ReadInt32("nextid") + 1);
            return project.ReadInt32("nextid");
        }

        /// <summary>A new piece at the time cursor, selected.</summary>
        GenomeNode AddPiece(string kind, string content, double duration, string design)
        {
            GenomeNode piece = new GenomeNode("");
            Child(mProject, "pieces").Children.Add(piece);
            GenomeValue p = new GenomeValue(mBase, piece);
            p.SetInt32("id", NextId());
            p.SetString("kind", kind);
            p.SetString("content", content);
            p.SetFloat("start.time", Time);
            p.SetFloat("duration.time", duration);
            p.SetFloat("infx.duration.time", 1);
            p.SetFloat("outfx.duration.time", 1);
            Apply(piece, design);
            new GenomeValue(mBase, mProject).SetInt32("selected", p.ReadInt32("id"));
            return piece;
        }

        void InsertImage(GenomeValue request)
        {
            GenomeNode piece = Selected;
            if (mProject == null)
                return;
            Step();
            string fileName = request.ReadString("Filename");
            if (request.ReadInt32("AsMask") != 0 && piece != null) {
                GenomeValue mask = new GenomeValue(mBase, Child(piece, "MaskDesignInfo"));
                mask.SetInt32("gfxtype", 2);
                mask.SetString("imagepath", fileName);
            } else {
                if (request.ReadInt32("NewBox") != 0 || piece == null || Read(piece, "kind") != "Image")
                    piece = AddPiece("Image", "Generic", 5, ImageDesign);
                new GenomeValue(mBase, Child(piece, "FrontDesignInfo")).SetString("image/path", fileName);
            }
            Changed();
            RaiseSelection();
        }

        /// <summary>A route: its map, and for each path its travel line and its traveler; the located path is selected.</summary>
        void MakeRoute(GenomeValue request)
        {
            if (mProject == null)
                return;
            Step();
            if (request.ReadInt32("ClearProject") != 0)
                Child(mProject, "pieces").Children.Clear();
            if (request.Exists("map/Filename"))
                new GenomeValue(mBase, Child(AddPiece("Route", "Map", request.ReadFloat("route/DurationTime"), ImageDesign), "FrontDesignInfo"))
                    .SetString("image/path", request.ReadString("map/Filename"));
            GenomeNode pathes = request.Exists("route/pathes") ? ((GenomeValue)request.GetValue("route/pathes")).Node : new GenomeNode("");
            int located = 0;
            for (int i = 0; i < pathes.Children.Count; i++) {
                GenomeNode path = pathes.Children[i];
                GenomeValue pv = new GenomeValue(mBase, path);
                GenomeNode line = AddPiece("Route", "Drawing", pv.ReadFloat("DurationTime"), LineDesign);
                Child(line, "path").Children.AddRange(path.Children.ConvertAll(c => Clone(c, c.Name)));
                new GenomeValue(mBase, line).SetFloat("start.time", pv.ReadFloat("StartTime"));
                if (pv.ReadInt32("ShowTraveler") != 0)
                    new GenomeValue(mBase, AddPiece("Route", "Pen", pv.ReadFloat("DurationTime"), TravelerDesign)).SetFloat("start.time", pv.ReadFloat("StartTime"));
                if (i == request.ReadInt32("LocatorAtPath"))
                    located = new GenomeValue(mBase, mProject).ReadInt32("selected");
            }
            if (located != 0)
                new GenomeValue(mBase, mProject).SetInt32("selected", located);
            Changed();
            RaiseSelection();
        }

        /// <summary>The pieces of a saved project added to the open one; a file that is not there adds none.</summary>
        void Append(string fileName)
        {
            if (mProject == null || !File.Exists(fileName))
                return;
            Step();
            foreach (GenomeNode piece in Child(ReadTree(fileName), "pieces").Children) {
                new GenomeValue(mBase, piece).SetInt32("id", NextId());
                Child(mProject, "pieces").Children.Add(piece);
            }
            Changed();
            RaiseSelection();
        }

        void Save(string fileName)
        {
            if (mProject == null || string.IsNullOrEmpty(fileName))
                return;
            using (BinaryWriter writer = new BinaryWriter(File.Create(fileName))) {
                writer.Write(TreeMark);
                Write(writer, mProject);
            }
            mFileName = fileName;
            mModified = false;
            AddRecentDocument(fileName);
            Raise("ProjectStatusChanged");
        }

        /// <summary>Opens a saved project; a file that is not a readable project leaves the open one as it is.</summary>
        void Open(string fileName)
        {
            GenomeNode project;
            try {
                project = ReadTree(fileName);
            } catch (Exception e) {
                Console.Error.WriteLine("The project " + fileName + " is not opened: " + e.Message);
                return;
            }
            AddRecentDocument(fileName);
            SetProject(project, fileName);
        }

        void AddRecentDocument(string fileName)
        {
            GenomeNode list = ((GenomeValue)Value("RecentDocuments")).Node;
            list.Dir = true;
            list.Children.RemoveAll(d => new GenomeValue(mBase, d).ReadString("Filename") == fileName);
            GenomeNode entry = new GenomeNode("");
            new GenomeValue(mBase, entry).SetString("Filename", fileName);
            list.Children.Insert(0, entry);
            if (list.Children.Count > 10)
                list.Children.RemoveRange(10, list.Children.Count - 10);
            Directory.CreateDirectory(Path.GetDirectoryName(mSettingsFile));
            using (BinaryWriter writer = new BinaryWriter(File.Create(mSettingsFile))) {
                writer.Write(TreeMark);
                Write(writer, list);
            }
        }

        #endregion

        #region Undo and redo

        /// <summary>
        /// Keeps the project as it is before a change, as an undo step; not within a parenthesis,
        /// whose changes are taken back at its end.
        /// </summary>
        void Step()
        {
            if (mProject != null && mParenthesis == 0)
                mUndo.Add(Clone(mProject, "project"));
        }

        /// <summary>After a change: a step that changed nothing is dropped, else the project is modified.</summary>
        void Changed()
        {
            if (mParenthesis == 0 && mUndo.Count > 0 && Same(mUndo[mUndo.Count - 1], mProject)) {
                mUndo.RemoveAt(mUndo.Count - 1);
                return;
            }
            if (mParenthesis == 0)
                mRedo.Clear();
            mModified = true;
            Raise("ProjectStatusChanged");
            Raise("UndoRedoChanged");
        }

        /// <summary>Goes back to the last step of one list, keeping the project as it is on the other.</summary>
        void Restore(List<GenomeNode> from, List<GenomeNode> to)
        {
            if (from.Count == 0 || mProject == null)
                return;
            to.Add(mProject);
            mProject = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            mModified = true;
            Raise("VideoFormatChanged");
            Raise("ProjectStatusChanged");
            Raise("UndoRedoChanged");
            RaiseSelection();
        }

        #endregion

        #region Playback

        void Play(bool on)
        {
            if (on == (mPlayTimer != null) || (on && mProject == null))
                return;
            if (on) {
                mPlayFrom = Time >= End ? 0 : Time;
                mPlayStarted = DateTime.Now;
                mPlayTimer = new System.Windows.Forms.Timer { Interval = 40 };
                mPlayTimer.Tick += delegate {
                    double time = Math.Min(End, mPlayFrom + (DateTime.Now - mPlayStarted).TotalSeconds);
                    SetTime(time);
                    if (time >= End)
                        Play(false);
                };
                mPlayTimer.Start();
            } else {
                mPlayTimer.Dispose();
                mPlayTimer = null;
            }
            Raise("PlayStatusChanged");
        }

        void SetTime(double time)
        {
            Value("TimeCursor").SetFloat("Time", time);
            Raise("TimeCursorChanged");
            Raise("PlayStatusChanged");
        }

        #endregion

        #region The tree

        const string TreeMark = "melveLia genome tree";

        static GenomeNode Child(GenomeNode node, string name)
        {
            GenomeNode child = node.Child(name);
            if (child == null) {
                node.Dir = true;
                node.Children.Add(child = new GenomeNode(name));
            }
            return child;
        }

        static string Read(GenomeNode node, string name)
        {
            GenomeNode child = node.Child(name);
            return child == null ? "" : Convert.ToString(child.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>Sets "path=value" pairs (";" between them), each value a number where it reads as one.</summary>
        void Apply(GenomeNode node, string values)
        {
            GenomeValue v = new GenomeValue(mBase, node);
            foreach (string pair in values.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
                string[] part = pair.Split('=');
                double number;
                if (!double.TryParse(part[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    v.SetString(part[0], part[1]);
                else if (part[1].Contains("."))
                    v.SetFloat(part[0], number);
                else
                    v.SetInt32(part[0], (int)number);
            }
        }

        /// <summary>Merges a change into a state: its values are set, its directories merged, and a list (unnamed entries) replaced whole.</summary>
        static void Merge(GenomeNode to, GenomeNode from)
        {
            if (from.Value != null)
                to.Value = from.Value;
            to.Dir |= from.Dir;
            if (from.Children.Exists(c => c.Name == "")) {
                to.Children.Clear();
                to.Children.AddRange(from.Children.ConvertAll(c => Clone(c, c.Name)));
                return;
            }
            foreach (GenomeNode c in from.Children)
                Merge(Child(to, c.Name), c);
        }

        static bool Same(GenomeNode a, GenomeNode b)
        {
            bool numbers = (a.Value is int || a.Value is double) && (b.Value is int || b.Value is double);
            if (a.Name != b.Name || a.Dir != b.Dir || a.Children.Count != b.Children.Count
                || !(numbers ? Convert.ToDouble(a.Value) == Convert.ToDouble(b.Value) : Equals(a.Value, b.Value)))
                return false;
            for (int i = 0; i < a.Children.Count; i++)
                if (!Same(a.Children[i], b.Children[i]))
                    return false;
            return true;
        }

        static GenomeNode Clone(GenomeNode node, string name)
        {
            GenomeNode copy = new GenomeNode(name) { Dir = node.Dir, Value = node.Value };
            copy.Children.AddRange(node.Children.ConvertAll(c => Clone(c, c.Name)));
            return copy;
        }

        static void Write(BinaryWriter writer, GenomeNode node)
        {
            writer.Write(node.Name);
            writer.Write(node.Dir);
            if (node.Value is int) {
                writer.Write((byte)1);
                writer.Write((int)node.Value);
            } else if (node.Value is double) {
                writer.Write((byte)2);
                writer.Write((double)node.Value);
            } else if (node.Value != null) {
                writer.Write((byte)3);
                writer.Write(Convert.ToString(node.Value, CultureInfo.InvariantCulture));
            } else {
                writer.Write((byte)0);
            }
            writer.Write(node.Children.Count);
            foreach (GenomeNode child in node.Children)
                Write(writer, child);
        }

        static GenomeNode Read(BinaryReader reader)
        {
            GenomeNode node = new GenomeNode(reader.ReadString());
            node.Dir = reader.ReadBoolean();
            switch (reader.ReadByte()) {
            case 1: node.Value = reader.ReadInt32(); break;
            case 2: node.Value = reader.ReadDouble(); break;
            case 3: node.Value = reader.ReadString(); break;
            }
            for (int count = reader.ReadInt32(); count > 0; count--)
                node.Children.Add(Read(reader));
            return node;
        }

        static GenomeNode ReadTree(string fileName)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName))) {
                if (reader.ReadString() != TreeMark)
                    throw new IOException("not a saved tree");
                return Read(reader);
            }
        }

        #endregion
    }
}
