/*
 * Keeps an ordered list of camera intrinsic presets: a fixed set of built-in entries that Clear
 * rebuilds, followed by user entries that can be added, inserted, renamed, removed and stored as
 * an XML array under the user's application data folder. The names of the built-in entries go into
 * a static list shared by every instance. The add, remove, rename and write paths skip any entry
 * whose name is in that list, so the built-ins are never changed through them or written to the
 * file. A clamped selected index picks one entry, and each change of it pushes that entry into the
 * linked CameraIntrinsicComponent. Between BeginInit and EndInit the Initialized flag holds back
 * the events from AddRange, Clear, UpdatePersistent and the selection properties, and EndInit then
 * pushes the selection once.
 */
namespace melveLia.SDK.CameraCalibrationClr.Service
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class CameraIntrinsicPresetsComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// The built-in first entry: CameraIntrinsic.Zero with its Text taken from Localize, set by
        /// Clear. After Clear it sits at index 0, which is where SelectedIndex falls back to.
        /// </summary>
        private CameraIntrinsic ZeroCamera;
        /// <summary>
        /// Static, so every instance shares it and a Clear on any instance refills it;
        /// ProtectedNames hands out this same list.
        /// </summary>
        private static List<string> mProtectedIntrinsicNames = new List<string>();
        private List<CameraIntrinsic> mIntrinsics = new List<CameraIntrinsic>();
        /// <summary>
        /// True by default, so a component built in code raises events at once; BeginInit sets it
        /// false until EndInit.
        /// </summary>
        private bool Initialized = true;
        private CameraIntrinsicComponent mCurrentCameraIntrinsic;
        /// <summary>
        /// Backing field for SelectedIndex, whose setter keeps it in 0..Count-1, or at -1 when the
        /// list is empty.
        /// </summary>
        private int mSelectedIndex;
        private IContainer components;

        public event EventHandler SelectedIndexChanged;

        public event EventHandler Modified;

        /// <summary>
        /// Unlike the container overload, this does not call PrvInit, so the list stays empty until
        /// Clear or a load runs. The persistence names stay null, and the full path properties then
        /// fall back to their defaults.
        /// </summary>
        public CameraIntrinsicPresetsComponent()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registers with the designer container, then PrvInit sets the persistence names and fills
        /// the built-in presets.
        /// </summary>
        public CameraIntrinsicPresetsComponent(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.PrvInit();
        }

        /// <summary>
        /// If IndexOf finds no equal entry it returns -1, which the SelectedIndex setter clamps to
        /// 0, selecting the first entry.
        /// </summary>
        public void AddAndSelect(CameraIntrinsic cam)
        {
            this.AddRange(new CameraIntrinsic[] { cam });
            this.SelectedIndex = this.Intrinsics.IndexOf(cam);
        }

        /// <summary>
        /// Appends each entry whose name is not protected, adding '*' until the name is free. Names
        /// is a fresh copy and each accepted name goes into it, so clashes inside one batch are
        /// caught too: with "A" stored, adding "A" twice gives "A*" and then "A**". The name check
        /// here is case-sensitive. Modified fires once, and only if something was added while
        /// Initialized.
        /// </summary>
        public void AddRange(IEnumerable<CameraIntrinsic> cams)
        {
            bool flag = false;
            IList<string> names = this.Names;
            foreach (CameraIntrinsic intrinsic in cams)
            {
                if (!mProtectedIntrinsicNames.Contains(intrinsic.Text))
                {
                    CameraIntrinsic item = intrinsic;
                    while (names.Contains(item.Text))
                    {
                        item.Text = item.Text + "*";
                    }
                    this.mIntrinsics.Add(item);
                    names.Add(item.Text);
                    flag = true;
                }
            }
            if (flag && this.Initialized)
            {
                this.OnModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts a designer init block; until EndInit, the Initialized checks suppress events and
        /// the push to CurrentCameraIntrinsic.
        /// </summary>
        public void BeginInit()
        {
            this.Initialized = false;
        }

        /// <summary>
        /// Rebuilds the list from the built-in presets only, dropping every user entry. It also
        /// rebuilds the static protected-name list from the same array, so the two stay in step.
        /// The stored selected index is left as it is. Modified is raised only when Initialized and
        /// not in design mode.
        /// </summary>
        public void Clear()
        {
            this.ZeroCamera = CameraIntrinsic.Zero;
            // This Text is read into the protected names below, so the first entry is protected
            // under whatever text Localize supplies at this moment.
            this.ZeroCamera.Text = Localize.Txt_ListOption_SelectProfile_92B85110EF3C43769EC30E5553568D2B;
            CameraIntrinsic[] cams = new CameraIntrinsic[] { this.ZeroCamera, CameraIntrinsic.GoProHero, CameraIntrinsic.GoProHero2nc720, CameraIntrinsic.GoProHero2nc960w, CameraIntrinsic.GoProHero2nc1080w, CameraIntrinsic.GoProHero3ic720, CameraIntrinsic.GoProHero3ic960, CameraIntrinsic.GoProHero3ic1080, CameraIntrinsic.GoProHero3ic1440, CameraIntrinsic.GoProHero3ic27K, CameraIntrinsic.GoProHero3ic27KCin, CameraIntrinsic.GoProHero3ic4K, CameraIntrinsic.GoProHero3ic4KCin, CameraIntrinsic.GoProHero3nc960w, CameraIntrinsic.GoProHero3nc1080w, CameraIntrinsic.CamOne, CameraIntrinsic.CanonXHA1, CameraIntrinsic.PanasonicLumixDMCT27, CameraIntrinsic.SamsungGalaxyS2, CameraIntrinsic.SamsungGalaxyS3, CameraIntrinsic.ContourHDMod1300, CameraIntrinsic.OlympusEPL3, CameraIntrinsic.RolleiBulletHD };
            mProtectedIntrinsicNames.Clear();
            foreach (CameraIntrinsic preset in cams)
            {
                mProtectedIntrinsicNames.Add(preset.Text);
            }
            this.mIntrinsics.Clear();
            foreach (CameraIntrinsic preset in cams)
            {
                this.mIntrinsics.Add(preset);
            }
            if (this.Initialized && !base.DesignMode)
            {
                this.OnModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Re-enables events and, outside design mode, pushes the current selection to
        /// CurrentCameraIntrinsic, since selection changes made during init pushed nothing.
        /// </summary>
        public void EndInit()
        {
            this.Initialized = true;
            if (!base.DesignMode)
            {
                this.UpdateCurrentCameraIntrinsic();
            }
        }

        /// <summary>
        /// PrvDispose runs first to drop event subscribers and the link to CurrentCameraIntrinsic;
        /// then the child container and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.PrvDispose();
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        public virtual void OnModified(EventArgs e)
        {
            if (this.Modified != null)
            {
                this.Modified(this, e);
            }
        }

        public virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(this, e);
            }
        }

        /// <summary>
        /// Static; reads the whole file as one serialized CameraIntrinsic array. File and XML
        /// errors propagate to the caller, and the finally block closes the reader either way.
        /// </summary>
        public static CameraIntrinsic[] ReadPersistentFromFile(string fileName)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(fileName);
                XmlSerializer serializer = new XmlSerializer(typeof(CameraIntrinsic[]));
                return (CameraIntrinsic[]) serializer.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Inserts one entry at index, or appends it when index is negative; an index above Count
        /// makes List.Insert throw. A protected name is ignored without notice, the name is
        /// inserted as given without '*' renaming, and Modified fires without checking Initialized.
        /// </summary>
        public void Insert(int index, CameraIntrinsic cam)
        {
            if (!mProtectedIntrinsicNames.Contains(cam.Text))
            {
                if (index < 0)
                {
                    this.mIntrinsics.Add(cam);
                }
                else
                {
                    this.mIntrinsics.Insert(index, cam);
                }
                this.OnModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replaces the user entries with the file's contents: Clear first resets the list to the
        /// built-ins, then the file entries are appended through AddRange. Nothing happens if the
        /// file is missing. Any error is shown in a message box and swallowed; since Clear already
        /// ran, a failed read leaves only the built-ins.
        /// </summary>
        public void LoadPersistent()
        {
            if (File.Exists(this.FullPersistentPresetFileName))
            {
                try
                {
                    this.Clear();
                    this.LoadPersistent(this.FullPersistentPresetFileName);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E);
                }
            }
        }

        /// <summary>
        /// Appends the file's entries to the current list without clearing it, so AddRange gives
        /// '*' suffixes to names that already exist.
        /// </summary>
        public void LoadPersistent(string fileName)
        {
            CameraIntrinsic[] cams = ReadPersistentFromFile(fileName);
            if (cams != null)
            {
                this.AddRange(cams);
            }
        }

        /// <summary>
        /// Nulling the event fields drops all subscribers, and nulling CurrentCameraIntrinsic stops
        /// further pushes.
        /// </summary>
        private void PrvDispose()
        {
            this.SelectedIndexChanged = null;
            this.Modified = null;
            this.CurrentCameraIntrinsic = null;
        }

        /// <summary>
        /// Sets the default persistence names, which match the DefaultValue attributes, and fills
        /// the built-in list.
        /// </summary>
        private void PrvInit()
        {
            this.PersistentFolderName = "Intrinsics";
            this.PersistentFileName = "IntrinsicPresets10.xml";
            this.Clear();
        }

        public void Remove(string name)
        {
            this.Remove(new string[] { name });
        }

        /// <summary>
        /// Removes the first entry matching each name, compared case-insensitively in the current
        /// culture; protected and unknown names are skipped. Modified fires once if anything was
        /// removed, regardless of Initialized.
        /// </summary>
        public void Remove(IEnumerable<string> names)
        {
            bool flag = false;
            foreach (string str in names)
            {
                if (!mProtectedIntrinsicNames.Contains(str))
                {
                    int index = this.mIntrinsics.FindIndex(v => v.Text.Equals(str, StringComparison.CurrentCultureIgnoreCase));
                    if (index >= 0)
                    {
                        // When the selected entry itself goes, the selection moves to the first
                        // entry before the removal. This setter call can raise
                        // SelectedIndexChanged and push entry 0 while the old entry is still in
                        // the list.
                        if (this.SelectedIndex == index)
                        {
                            this.SelectedIndex = 0;
                        }
                        this.mIntrinsics.RemoveAt(index);
                        // An entry removed above the selection shifts it down by one, so the same
                        // entry stays selected.
                        if (index < this.SelectedIndex)
                        {
                            this.SelectedIndex = this.SelectedIndex - 1;
                        }
                        flag = true;
                    }
                }
            }
            if (flag)
            {
                this.OnModified(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Renames the first entry whose name matches oldName case-insensitively. Neither name may
        /// be protected, and the two must differ in a case-sensitive comparison, so renaming "cam"
        /// to "Cam" is allowed. Reading the element, changing Text and storing it back updates the
        /// list whether CameraIntrinsic is a class or a struct. Modified fires without checking
        /// Initialized.
        /// </summary>
        public void Rename(string oldName, string newName)
        {
            if (((oldName != newName) && !mProtectedIntrinsicNames.Contains(oldName)) && !mProtectedIntrinsicNames.Contains(newName))
            {
                int index = this.mIntrinsics.FindIndex(v => v.Text.Equals(oldName, StringComparison.CurrentCultureIgnoreCase));
                if (index >= 0)
                {
                    CameraIntrinsic intrinsic = this.mIntrinsics[index];
                    intrinsic.Text = newName;
                    this.mIntrinsics[index] = intrinsic;
                    this.OnModified(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Writes to FullPersistentPresetFileName and shows any error in a message box instead of
        /// throwing.
        /// </summary>
        public void SavePersistent()
        {
            try
            {
                this.SavePersistent(this.FullPersistentPresetFileName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E);
            }
        }

        public void SavePersistent(string fileName)
        {
            this.SavePersistent(fileName, this.Intrinsics);
        }

        public void SavePersistent(string fileName, CameraIntrinsic cam)
        {
            this.SavePersistent(fileName, new CameraIntrinsic[] { cam });
        }

        /// <summary>
        /// Creates the target folder first, so the default path under application data works on the
        /// first save.
        /// </summary>
        public void SavePersistent(string fileName, IEnumerable<CameraIntrinsic> iter)
        {
            string directoryName = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
            WritePersistentToFile(fileName, iter);
        }

        /// <summary>
        /// A name with no case-insensitive match gives -1, which the SelectedIndex setter clamps to
        /// 0.
        /// </summary>
        public void SelectPresetByName(string name)
        {
            int index = this.mIntrinsics.FindIndex(v => v.Text.Equals(name, StringComparison.CurrentCultureIgnoreCase));
            this.SelectedIndex = index;
        }

        /// <summary>
        /// Syncs the user entries with the file without a full Clear. A missing file, or one that
        /// deserializes to null, resets the list to the built-ins. Otherwise, user entries whose
        /// names are absent from the file are removed, then each non-protected file entry replaces
        /// the entry of the same name in place or is appended. Names compare case-sensitively here.
        /// Modified is raised only when the removal pass dropped something and Initialized is set.
        /// </summary>
        public void UpdatePersistent()
        {
            CameraIntrinsic[] cameraArray = null;
            if (File.Exists(this.FullPersistentPresetFileName))
            {
                cameraArray = ReadPersistentFromFile(this.FullPersistentPresetFileName);
            }
            if (cameraArray == null)
            {
                this.Clear();
            }
            else
            {
                bool flag = false;
                // Walking from the end keeps the indexes still to be visited valid while entries
                // are removed.
                for (int i = this.mIntrinsics.Count; --i >= 0; )
                {
                    CameraIntrinsic item = this.mIntrinsics[i];
                    if (!mProtectedIntrinsicNames.Contains(item.Text) && !Array.Exists<CameraIntrinsic>(cameraArray, ci => ci.Text == item.Text))
                    {
                        this.mIntrinsics.Remove(item);
                        flag = true;
                    }
                }
                foreach (CameraIntrinsic loaded in cameraArray)
                {
                    CameraIntrinsic cur = loaded;
                    if (!mProtectedIntrinsicNames.Contains(cur.Text))
                    {
                        int index = this.mIntrinsics.FindIndex(ci => ci.Text == cur.Text);
                        if (index < 0)
                        {
                            this.mIntrinsics.Add(cur);
                        }
                        else
                        {
                            this.mIntrinsics[index] = cur;
                        }
                    }
                }
                if (flag && this.Initialized)
                {
                    this.OnModified(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Hands SelectedIntrinsic to the linked component, if there is one; called from the
        /// SelectedIndex setter and from EndInit.
        /// </summary>
        private void UpdateCurrentCameraIntrinsic()
        {
            if (this.CurrentCameraIntrinsic != null)
            {
                this.CurrentCameraIntrinsic.Camera = this.SelectedIntrinsic;
            }
        }

        /// <summary>
        /// Static; filters out protected names using the shared list, then writes the remaining
        /// entries as one array, replacing any existing file. The writer is closed in finally even
        /// when serialization throws.
        /// </summary>
        public static void WritePersistentToFile(string fileName, IEnumerable<CameraIntrinsic> iter)
        {
            List<CameraIntrinsic> list = new List<CameraIntrinsic>();
            StreamWriter writer = null;
            foreach (CameraIntrinsic intrinsic in iter)
            {
                if (!mProtectedIntrinsicNames.Contains(intrinsic.Text))
                {
                    list.Add(intrinsic);
                }
            }
            try
            {
                writer = new StreamWriter(fileName);
                XmlSerializer serializer = new XmlSerializer(typeof(CameraIntrinsic[]));
                serializer.Serialize(writer, list.ToArray());
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        [Category("Intrinsic"), DefaultValue(0)]
        public int SelectedIndex
        {
            get
            {
                return this.mSelectedIndex;
            }
            // Clamps to 0..Count-1: with 23 entries, 30 becomes 22 and -5 becomes 0. On an empty
            // list, -1 first becomes 0 and then Count-1, which is -1. Events and the push happen
            // only on a real change, outside design mode and after init.
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value >= this.Intrinsics.Count)
                {
                    value = this.Intrinsics.Count - 1;
                }
                if (this.mSelectedIndex != value)
                {
                    this.mSelectedIndex = value;
                    if (!base.DesignMode && this.Initialized)
                    {
                        this.OnSelectedIndexChanged(EventArgs.Empty);
                        this.UpdateCurrentCameraIntrinsic();
                    }
                }
            }
        }

        /// <summary>
        /// Folder name under the melveLia folder in application data; null or empty falls back to
        /// "Intrinsics" in FullPersistentPresetPath.
        /// </summary>
        [DefaultValue("Intrinsics"), Category("Persistent")]
        public string PersistentFolderName { get; set; }

        [Category("Persistent"), DefaultValue("IntrinsicPresets10.xml")]
        public string PersistentFileName { get; set; }

        /// <summary>
        /// The setter only stores the link; the linked component gets a camera on the next
        /// selection change or on EndInit.
        /// </summary>
        [Category("Linking")]
        public CameraIntrinsicComponent CurrentCameraIntrinsic
        {
            get
            {
                return this.mCurrentCameraIntrinsic;
            }
            set
            {
                if (this.mCurrentCameraIntrinsic != value)
                {
                    this.mCurrentCameraIntrinsic = value;
                }
            }
        }

        /// <summary>
        /// Builds a new list on every call, so changing the returned list leaves the presets
        /// untouched.
        /// </summary>
        [Category("Intrinsic")]
        public IList<string> Names
        {
            get
            {
                return (from v in this.Intrinsics
                        select v.Text).ToList<string>();
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it skip the protected-name checks and
        /// raise no events.
        /// </summary>
        [Category("Intrinsic")]
        public IList<CameraIntrinsic> Intrinsics
        {
            get
            {
                return this.mIntrinsics;
            }
        }

        /// <summary>
        /// The shared static list itself, not a copy.
        /// </summary>
        [Category("Intrinsic")]
        public IList<string> ProtectedNames
        {
            get
            {
                return mProtectedIntrinsicNames;
            }
        }

        [Category("Intrinsic"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CameraIntrinsic SelectedIntrinsic
        {
            // Out-of-range indexes, such as -1 on an empty list, give CameraIntrinsic.Zero.
            get
            {
                if ((this.SelectedIndex < 0) || (this.SelectedIndex >= this.Intrinsics.Count))
                {
                    return CameraIntrinsic.Zero;
                }
                return this.mIntrinsics[this.SelectedIndex];
            }
            // Writes straight into the selected slot and needs a non-empty list, since with
            // SelectedIndex at -1 the indexer throws. Modified is raised only when the value
            // differs.
            set
            {
                if (!this.mIntrinsics[this.SelectedIndex].Equals(value))
                {
                    this.mIntrinsics[this.SelectedIndex] = value;
                    if (this.Initialized && !base.DesignMode)
                    {
                        this.OnModified(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Example: with both names unset, this gives the application data folder, then melveLia,
        /// then Intrinsics, then IntrinsicPresets10.xml.
        /// </summary>
        public string FullPersistentPresetFileName
        {
            get
            {
                string fileName = this.FullPersistentPresetPath;
                return Path.Combine(fileName, string.IsNullOrEmpty(this.PersistentFileName) ? "IntrinsicPresets10.xml" : this.PersistentFileName);
            }
        }

        /// <summary>
        /// Rooted at Environment.SpecialFolder.ApplicationData, the current user's roaming
        /// application data folder.
        /// </summary>
        public string FullPersistentPresetPath
        {
            get
            {
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                fileName = Path.Combine(fileName, "melveLia");
                return Path.Combine(fileName, string.IsNullOrEmpty(this.PersistentFolderName) ? "Intrinsics" : this.PersistentFolderName);
            }
        }
    }
}
