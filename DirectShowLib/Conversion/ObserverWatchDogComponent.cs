/*
 * Watches the thread that creates the component for hangs and writes observer reports to files. At
 * construction it reads, then sets, a mark value under HKEY_CURRENT_USER. It also logs potential
 * bad filters and adds them to the safe-build list. A mark found at start means an earlier run
 * never reached the Disposed cleanup, and that run turns on immediate saving and informs the user.
 * While the component is enabled, a Windows Forms timer increments a heartbeat counter every 500
 * ms. A background thread checks that counter every 8 s; if it has not moved, the thread suspends
 * the main thread, logs its stack trace and saves the observer to a time-stamped report file.
 * Dispose stops immediate saving, aborts the thread and deletes the mark.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.Reflection;
using Microsoft.Win32;
using DirectShowLib.Diagnostics;

namespace DirectShowLib.Conversion
{
    public class ObserverWatchDogComponent : Component
    {
        IContainer components;
        /// <summary>
        /// Ticks on the creating thread's message loop every 500 ms, so ticks stop whenever that
        /// thread is blocked.
        /// </summary>
        System.Windows.Forms.Timer watchTimer;

        /// <summary>
        /// The thread that is suspended and sampled on a hang, so the component should be
        /// constructed on the thread to be watched.
        /// </summary>
        Thread MainThread;
        Thread WatchDogThread;

        /// <summary>
        /// Heartbeat raised by Start and by every tick; the watchdog thread only reads it and
        /// compares it with its own earlier copy.
        /// </summary>
        int ALiveCounter;
        /// <summary>
        /// Observer.ResetCount seen when mLogSequence was made; a different value means the
        /// observer was reset and the sequence is recreated.
        /// </summary>
        int LastObserverResetCount;
        /// <summary>
        /// Observer.ModifyCount at the last save; Observer_Modified skips saving when the count is
        /// unchanged.
        /// </summary>
        int LastObserverSaveCount;
        string LastSaveFileName;

        /// <summary>
        /// Set after a capture has been saved and cleared by the next tick, which is how a
        /// recovered main thread gets logged.
        /// </summary>
        bool Saved;

        /// <summary>
        /// True when the mark was already present at start, meaning an earlier run ended without
        /// the cleanup that deletes it.
        /// </summary>
        bool RegistryMarkAtStart;
        Weight[] PotentialBadFilters;

        bool mDetectRestartAfterCrash = true;

        bool mEnabled;
        ObserverSequence mLogSequence;
        bool mWriteFileImmediately;

        /// <summary>
        /// Key holding the mark value; the value is set while an instance lives and deleted on
        /// dispose.
        /// </summary>
        static readonly string RegistryPath = @"Software\melveLia\Conf\DShowConversion";
        static readonly string RegistryMarkName = "ObserverWatch";

        #region Dispose and Initialize

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.watchTimer = new System.Windows.Forms.Timer(this.components);
            this.watchTimer.Interval = 500;
            this.watchTimer.Tick += new System.EventHandler(this.watchTimer_Tick);
        }

        #endregion

        public ObserverWatchDogComponent()
        {
            InitializeComponent();
            Init();
        }

        public ObserverWatchDogComponent(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Order matters. The old mark is read before a new one is written, or every start would
        /// look like a restart. The bad filters are recorded and excluded before any dialog is
        /// shown.
        /// </summary>
        void Init()
        {
            MainThread = Thread.CurrentThread;
            Disposed += new EventHandler(ObserverWatchDogComponent_Disposed);

            RegistryMarkAtStart = GetRegistryMark();
            InstallRegistryMark();

            PotentialBadFilters = Weight.GetPotentialBadFilters();
            if (PotentialBadFilters != null && PotentialBadFilters.Length > 0)
            {
                Weight.ObserverWritePotentialBadFilters(PotentialBadFilters);
                WeightConfiguration.ForSafeBuilds.BadFilters.AddRange(PotentialBadFilters);
            }

            // OnRestartAfterCrash turns on immediate saving, so from here on each observer change
            // is written to one report file.
            if (DetectRestartAfterCrash && RegistryMarkAtStart)
            {
                OnRestartAfterCrash();
            }

            if (PotentialBadFilters != null && PotentialBadFilters.Length > 0)
            {
                ShowPotentialBadFiltersInfo();
            }
        }

        void Cleanup()
        {
            DeleteWatchDogThread();
        }

        /// <summary>
        /// Turning off WriteFileImmediately detaches the Modified handler before the thread is
        /// stopped and the mark removed, so a normal shutdown leaves no mark for the next start.
        /// </summary>
        void ObserverWatchDogComponent_Disposed(object sender, EventArgs e)
        {
            Disposed -= new EventHandler(ObserverWatchDogComponent_Disposed);
            WriteFileImmediately = false;
            Cleanup();
            ClearRegistryMark();
        }

        [Category("Behavior")]
        public bool Enabled
        {
            [DebuggerStepThrough]
            get { return mEnabled; }
            set
            {
                // Start or Stop runs only on an actual change of value.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    if (mEnabled)
                    {
                        Start();
                    }
                    else
                    {
                        Stop();
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Observer Observer
        {
            [DebuggerStepThrough]
            get { return Observer.Default; }
        }

        ObserverSequence LogSequence
        {
            get
            {
                ValidateLogSequence();
                return mLogSequence;
            }
        }

        /// <summary>
        /// Creates the "Watch Dog" root sequence on first use and again after each observer reset,
        /// detected by a changed ResetCount.
        /// </summary>
        void ValidateLogSequence()
        {
            if (LastObserverResetCount != Observer.ResetCount)
            {
                mLogSequence = null;
            }
            if (null == mLogSequence)
            {
                LastObserverResetCount = Observer.ResetCount;
                mLogSequence = Observer.NewRootSequence("Watch Dog");
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        public bool WriteFileImmediately
        {
            [DebuggerStepThrough]
            get { return mWriteFileImmediately; }
            set
            {
                // Subscribes or unsubscribes only on an actual change, so this instance attaches
                // its Modified handler at most once.
                if (mWriteFileImmediately != value)
                {
                    mWriteFileImmediately = value;
                    if (Observer != null)
                    {
                        if (mWriteFileImmediately)
                        {
                            Observer.Modified += new EventHandler(Observer_Modified);
                        }
                        else
                        {
                            Observer.Modified -= new EventHandler(Observer_Modified);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the whole observer whenever ModifyCount differs from the last save. The file name
        /// is fixed at the first save, so later saves overwrite the same file. Errors go to a
        /// message box rather than back to the code that changed the observer.
        /// </summary>
        void Observer_Modified(object sender, EventArgs e)
        {
            if (LastObserverSaveCount != Observer.ModifyCount)
            {
                try
                {
                    // Pending exceptions are written into the observer first so they are part of
                    // the saved file.
                    Observer.WriteUnprotocolledExceptions();

                    lock (Observer.SyncObject)
                    {
                        if (string.IsNullOrEmpty(LastSaveFileName))
                        {
                            LastSaveFileName = GetObserverFile();
                        }
                        Trace.WriteLine("Save Observer immediately to " + LastSaveFileName);
                        LastObserverSaveCount = Observer.ModifyCount;
                        Observer.SaveAsXmlFile(LastSaveFileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        public bool DetectRestartAfterCrash
        {
            [DebuggerStepThrough]
            get { return mDetectRestartAfterCrash; }
            set { mDetectRestartAfterCrash = value; }
        }

        void Start()
        {
            Trace.WriteLine("WatchDog Start");
            // After a Stop and Start, this makes the counter differ from the thread's last copy,
            // so the first check after re-enabling does not capture at once.
            ALiveCounter++;
            CreateWatchDogThread();
            watchTimer.Start();
            mEnabled = true;
        }

        /// <summary>
        /// Stops the heartbeat but leaves the thread running; its Enabled check keeps it from
        /// capturing, and it ends only on dispose.
        /// </summary>
        void Stop()
        {
            Trace.WriteLine("WatchDog Stop");
            watchTimer.Stop();
            mEnabled = false;
        }

        /// <summary>
        /// Abort ends the thread with ThreadAbortException, which ThreadWatchDog catches so it
        /// exits quietly.
        /// </summary>
        void DeleteWatchDogThread()
        {
            if (WatchDogThread != null)
            {
                WatchDogThread.Abort();
                WatchDogThread = null;
            }
        }

        void CreateWatchDogThread()
        {
            // One watchdog thread per instance; later Starts reuse it.
            if (null == WatchDogThread)
            {
                WatchDogThread = new Thread(new ParameterizedThreadStart(ThreadWatchDog));
                // Background, so it does not keep the process alive once the foreground threads
                // end.
                WatchDogThread.IsBackground = true;
                WatchDogThread.Name = "Watch Dog";
                WatchDogThread.Start(this);
            }
        }

        /// <summary>
        /// Every 8 s, compares the heartbeat with its value 8 s earlier; about 16 ticks are
        /// expected in that time. For example, a count of 40 at one check and still 40 at the next
        /// triggers a capture. As long as the main thread stays blocked, a capture repeats at every
        /// check.
        /// </summary>
        static void ThreadWatchDog(object param)
        {
            ObserverWatchDogComponent x = (ObserverWatchDogComponent)param;

            try
            {
                int LastALiveCounter = x.ALiveCounter;
                int LastSavedALiveCounter = 0;

                while (true)
                {
                    Thread.Sleep(8000);

                    if (x.Enabled
                        && LastALiveCounter == x.ALiveCounter
                        && LastSavedALiveCounter != x.ALiveCounter)
                    {
                        Trace.WriteLine(string.Format("WatchDog Caputure: WTD.ALiveCounter {0} == LastALiveCounter {1}  WTD.ALiveCounter {2} != LastSavedALiveCounter {3}",
                            x.ALiveCounter, LastALiveCounter, x.ALiveCounter, LastSavedALiveCounter));
                        x.Caputure();
                    }

                    // Updated on every round, even while disabled, so a later check always
                    // compares against the previous round's value.
                    LastALiveCounter = x.ALiveCounter;
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Runs on the watchdog thread while holding the observer lock. It writes a warning event
        /// with the main thread's stack trace, saves the observer to a new report file and beeps.
        /// The main thread is resumed in finally even if sampling fails. Nothing is captured when
        /// the sequence or event cannot be created.
        /// </summary>
        void Caputure()
        {
            // The name is taken before waiting for the lock, so its time stamp marks when the
            // capture began.
            string FileNameObserver = GetObserverFile();

            ObserverSequence LogSequence;
            ObserverEvent LogEvent;
            StackTrace st;

            lock (Observer.SyncObject)
            {
                LogSequence = this.LogSequence;
                if (LogSequence == null)
                {
                    return;
                }

                LogEvent = LogSequence.CreateEvent(ObserverInterest.Warning, "Capture Main-Thread");
                if (LogEvent == null)
                {
                    return;
                }

                Observer.WriteUnprotocolledExceptions();

                try
                {
                    MainThread.Suspend();

                    st = new StackTrace(MainThread, true);

                    LogEvent.Write(st);
                }
                catch (Exception ex)
                {
                    LogSequence.WriteException(ex);
                }
                finally
                {
                    MainThread.Resume();
                }

                try
                {
                    Trace.WriteLine("WatchDog: Save Observer to " + FileNameObserver);
                    // Storing the count and file name lets Observer_Modified skip an unchanged
                    // observer and overwrite this same file on later changes.
                    LastObserverSaveCount = Observer.ModifyCount;
                    LastSaveFileName = FileNameObserver;
                    Observer.SaveAsXmlFile(FileNameObserver);
                    // Tells the next tick that a capture was saved, so it can log that the main
                    // thread runs again.
                    Saved = true;

                    SystemSounds.Beep.Play();
                }
                catch (Exception ex)
                {
                    DsDebug.PrintException(ex);
                }
            }
        }

        /// <summary>
        /// Saves the default observer to a new report file before clearing it, so the cleared
        /// contents are kept on disk.
        /// </summary>
        public static void SaveObserverAndClear()
        {
            string FileNameObserver = GetObserverFile();
            Observer.Default.WriteUnprotocolledExceptions();
            Observer.Default.SaveAsXmlFile(FileNameObserver);
            Observer.Default.Clear();
        }

        #region Static file and registry methods

        static Assembly MainAssembly
        {
            [DebuggerStepThrough]
            get { return Assembly.GetEntryAssembly(); }
        }

        /// <summary>
        /// Product name of the entry assembly, or an empty string when the attribute is absent;
        /// used in file names and dialog titles.
        /// </summary>
        static string AssemblyProduct
        {
            [DebuggerStepThrough]
            get
            {
                object[] objs = MainAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (objs.Length == 0)
                {
                    return "";
                }
                else
                {
                    AssemblyProductAttribute attribute = (AssemblyProductAttribute)(objs[0]);
                    return attribute.Product;
                }
            }
        }

        /// <summary>
        /// Builds
        /// %AppData%\melveLia\Reports\&lt;Product&gt;-&lt;Major_Minor_Build_Revision&gt;--&lt;yyyy-MM-dd--HH-mm-ss&gt;.gz
        /// and creates the folder. Example: Tool-1_2_0_5--2020-01-02--03-04-05.gz. Names have
        /// one-second resolution, so two calls in the same second give the same path.
        /// </summary>
        public static string GetObserverFile()
        {
            DateTime now = DateTime.Now;

            string FileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string Date = string.Format(@"{0:0000}-{1:00}-{2:00}--{3:00}-{4:00}-{5:00}",
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            Version ver = MainAssembly.GetName().Version;

            string FileVersion = string.Format(@"{0}_{1}_{2}_{3}",
                ver.Major, ver.Minor, ver.Build, ver.Revision);

            string FileNameOnly = string.Format("{0}-{1}--{2}", AssemblyProduct, FileVersion, Date);
            FileName = Path.Combine(FileName, "melveLia");
            FileName = Path.Combine(FileName, "Reports");
            Directory.CreateDirectory(FileName);
            FileName = Path.Combine(FileName, FileNameOnly);
            FileName = Path.ChangeExtension(FileName, ".gz");

            return FileName;
        }

        static void ClearRegistryMark()
        {
            try
            {
                // Opened for writing; a missing key is skipped, and a missing value makes
                // DeleteValue throw, which is caught and printed.
                using (RegistryKey rKey = Registry.CurrentUser.OpenSubKey(RegistryPath, true))
                {
                    if (rKey != null)
                    {
                        rKey.DeleteValue(RegistryMarkName);
                    }
                }
            }
            catch (Exception ex)
            {
                DsDebug.PrintException(ex);
            }
        }

        static void InstallRegistryMark()
        {
            try
            {
                // CreateSubKey opens the key or creates it; the mark is the DWORD 1.
                using (RegistryKey rKey = Registry.CurrentUser.CreateSubKey(RegistryPath))
                {
                    if (rKey != null)
                    {
                        rKey.SetValue(RegistryMarkName, 1, RegistryValueKind.DWord);
                    }
                }
            }
            catch (Exception ex)
            {
                DsDebug.PrintException(ex);
            }
        }

        static bool GetRegistryMark()
        {
            bool Mark = false;

            try
            {
                using (RegistryKey rKey = Registry.CurrentUser.OpenSubKey(RegistryPath))
                {
                    if (rKey != null)
                    {
                        // A missing value defaults to 0, meaning no mark; a value that is not an
                        // int makes the cast throw, which is caught, so Mark stays false.
                        Mark = (int)rKey.GetValue(RegistryMarkName, 0) != 0;
                    }
                }
            }
            catch (Exception ex)
            {
                DsDebug.PrintException(ex);
            }

            return Mark;
        }

        #endregion

        /// <summary>
        /// Fixes the report file name now and turns on immediate saving, so everything logged in
        /// this run goes to that one file. Then it shows the user that file's folder.
        /// </summary>
        void OnRestartAfterCrash()
        {
            LastSaveFileName = GetObserverFile();

            WriteFileImmediately = true;

            MessageBox.Show(
                "The application has been restarted after a serious error." 
                + "\r\nA report file was written for troubleshooting."
                + "\r\n\r\nOnce the application was closed, you should send the report file(s) to support@vendor.example."
                + "\r\nThen we will analyse the issue and try to find a solution."
                + "\r\nThanks for your help."
                + "\r\n\r\nLocation:\r\n" + Path.GetDirectoryName(LastSaveFileName),
                AssemblyProduct,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Lists each filter as its quoted text followed by its CLSID in braces, one per line.
        /// </summary>
        void ShowPotentialBadFiltersInfo()
        {
            StringBuilder txt = new StringBuilder();
            foreach (Weight w in PotentialBadFilters)
            {
                txt.AppendLine(@"""" + w.Text + @""" by {" + w.Clsid.ToString() + "}");
            }

            MessageBox.Show(
                "Due to previous problems or crashes following filters are no longer used:"
                + "\r\n\r\n" + txt.ToString()
                + "\r\nOnce the application is closed, they should send the report file to support@vendor-eu.example and we can look for a solution.",
                AssemblyProduct,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        void watchTimer_Tick(object sender, EventArgs e)
        {
            // Each tick shows the main thread is processing messages; this is the value the
            // watchdog thread compares.
            ALiveCounter++;

            // The first tick after a saved capture logs "running again"; Saved is cleared under
            // the same lock Caputure holds while setting it.
            if (Saved)
            {
                lock (Observer.SyncObject)
                {
                    Saved = false;
                    LogSequence.WriteEvent(ObserverInterest.SuperDetail, null, "running again");
                    Trace.WriteLine("WatchDog: running again");
                }
            }
        }
    }
}
