/*
 * Collects a process-wide log as a tree of named sequences that hold events. The log is reached
 * through the single Default instance, and its methods lock on that same instance. EnterSequence
 * pushes the current sequence and descends into a new child, LevelSequence climbs back and may
 * drop an empty child, and ReEnterSequence returns into the sequence just left; events and
 * exceptions go into whichever sequence is current. Many entry points call Validate first, which
 * lazily builds a Root sequence and records machine, environment and application details.
 * ModifyCount and ResetCount let readers notice changes, Modified signals them, and the tree can
 * be saved to or loaded from XML, with gzip when the file name ends in .gz.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using DirectShowLib.Diagnostics;
using DirectShowLib.GraphMap;
using melveLia.Util.Progress;
using System.IO.Compression;

namespace DirectShowLib.Conversion
{
    [DebuggerDisplay("Sequences={Sequences.Count}")]
    public class Observer
    {
        /// <summary>
        /// The only instance, because the constructor is private; SyncObject hands out this same
        /// object as the lock.
        /// </summary>
        public static readonly Observer Default = new Observer();

        private Observer()
        { }

        /// <summary>
        /// Restores the shape the other methods rely on: a list exists and holds at least one
        /// sequence. When Validate has to create Root, it makes Root current, empties the stack and
        /// writes system info; the EnterSequence inside WriteSystemInfo calls Validate again, finds
        /// the list non-empty and so goes no further. Subsequence validation runs once per
        /// instance, the first time through.
        /// </summary>
        private void Validate()
        {
            if (mSequenceList == null)
                mSequenceList = new ObserverSequenceList();

            if (mSequenceList.Count == 0)
            {
                mSequenceList.Add(new ObserverSequence(DefaultSeqName));

                mCurrentSequence = mSequenceList[mSequenceList.Count - 1];
                SequenceStack.Clear();

                mLastSequence = null;


                WriteSystemInfo();
            }

            if (NeedValidateSubsequences)
            {
                NeedValidateSubsequences = false;
                ValidateSequences();
            }
        }


        private ObserverSequenceList mSequenceList;
        private ObserverSequence mCurrentSequence;
        /// <summary>
        /// The sequence most recently left by LevelSequence, which ReEnterSequence steps back into;
        /// null means there is nothing to return to.
        /// </summary>
        private ObserverSequence mLastSequence;
        /// <summary>
        /// Parents of the current sequence, with the innermost on top; EnterSequence and
        /// ReEnterSequence push, LevelSequence pops.
        /// </summary>
        private Stack<ObserverSequence> SequenceStack = new Stack<ObserverSequence>();
        /// <summary>
        /// Top-level sequence for exceptions drained from DsDebug; it is created on first need and
        /// forgotten by Clear and by loading a file.
        /// </summary>
        private ObserverSequence ExceptionSequence;
        /// <summary>
        /// Both counters start at 1 and only grow: ModifyCount on every change, ResetCount only in
        /// Clear, so a reader holding an older ResetCount knows the tree was cleared.
        /// </summary>
        private int mModifyCount = 1;
        private int mResetCount = 1;
        private static readonly string DefaultSeqName = "Root";

        /// <summary>
        /// Any failure to create or read the counter, such as a missing category, yields 0 instead
        /// of an exception, so writing system info does not fail here.
        /// </summary>
        private static float GetPerformanceCounterValue(string categoryName, string counterName)
        {
            try
            {
                PerformanceCounter performanceCounter =
                    new PerformanceCounter(categoryName, counterName);
                return performanceCounter.NextValue();
            }
            catch (Exception)
            {
                return 0.0f;
            }
        }

        private void WriteSystemInfo()
        {
            OperatingSystem systemInfo =Environment.OSVersion;

            // The details go into a System child of Root, and the LevelSequence at the end returns
            // to Root so later writes do not land inside it.
            this.EnterSequence("System");

            ObserverEvent osEvent = this.CreateEvent(ObserverInterest.Normal, "Machine");
            osEvent.Write(null, "{0}", systemInfo.VersionString);
            osEvent.Write(null, "{0}", systemInfo.Platform);
            osEvent.Write(null, "Machine: {0}", Environment.MachineName);
            osEvent.Write(null, "Processors: {0}", Environment.ProcessorCount);
            osEvent.Write(null, "Available Memory: {0} MB", GetPerformanceCounterValue("Memory", "Available MBytes"));

            osEvent = this.CreateEvent(ObserverInterest.Normal, "Environment");
            osEvent.Write(null, "CLI: {0}", Environment.CommandLine);
            osEvent.Write(null, "WD: {0}", Environment.CurrentDirectory);
            osEvent.Write(null, "WinDir: {0}", Environment.SystemDirectory);
            osEvent.Write(null, "NET: {0}", Environment.Version);
            osEvent.Write(null, "Culture: {0} / ({1})", System.Threading.Thread.CurrentThread.CurrentUICulture.DisplayName, System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

            osEvent = this.CreateEvent(ObserverInterest.Normal, "Application");
            osEvent.Write(null, "Product: {0}", AssemblyProduct);
            osEvent.Write(null, "Version: {0}", AssemblyFullVersion);
            osEvent.Write(null, "Build at: {0} -- {1}", AssemblyDateTime.ToShortDateString(), AssemblyDateTime.ToLongTimeString());

            this.LevelSequence();
        }

        public static Assembly MainAssembly
        {
            [DebuggerStepThrough]
            get
            {
                return System.Reflection.Assembly.GetEntryAssembly();
            }
        }

        public static string AssemblyFullVersion
        {
            get
            {
                return MainAssembly.GetName().Version.ToString();
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = MainAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there is no Product attribute
                if (attributes.Length == 0)
                {
                    return "";
                }
                AssemblyProductAttribute titleAttribute = (AssemblyProductAttribute)attributes[0];

                return titleAttribute.Product;
            }
        }

        public static DateTime AssemblyDateTime
        {
            get
            {
                // Getting day of build in year based on Visual Studio versioning
                // Couting the second parse based on 2sec interval
                Version veri = MainAssembly.GetName().Version;
                // For example, a Build of 10 and a Revision of 100 give ten days and 200 seconds
                // after the base day.
                DateTime buildDateTime = new DateTime(2000, 1, 1).AddDays(veri.Build).AddSeconds(veri.Revision * 2);
                return buildDateTime;
            }
        }

        /// <summary>
        /// SaveAsXml writes this property because it is public and not marked XmlIgnore; assigning
        /// it does not reset the current sequence or the stack.
        /// </summary>
        public ObserverSequenceList Sequences
        {
            [DebuggerStepThrough]
            get { return this.mSequenceList; }
            set { this.mSequenceList = value; }
        }
        
        [XmlIgnore]
        public ObserverSequence CurrentSequence
        {
            [DebuggerStepThrough]
            get { return this.mCurrentSequence; }
        }


        public event EventHandler Modified;
        public virtual void OnModified(EventArgs e)
        {
            if (this.Modified != null)
                this.Modified(this, e);
        }

        /// <summary>
        /// Raises Modified without bumping ModifyCount, unlike Touch.
        /// </summary>
        public void Flush()
        {
            this.OnModified(EventArgs.Empty);
        }


        [XmlIgnore]
        public int ModifyCount
        {
            [DebuggerStepThrough]
            get { return this.mModifyCount; }
            private set { this.mModifyCount = value; }
        }

        [XmlIgnore]
        public int ResetCount
        {
            [DebuggerStepThrough]
            get { return this.mResetCount; }
            private set { this.mResetCount = value; }
        }


        /// <summary>
        /// Returns Default, so every lock in this class uses the same object; Monitor locks are
        /// reentrant on one thread, which lets locked methods call each other, as EnterSequence
        /// does through Validate and Touch.
        /// </summary>
        [XmlIgnore]
        public static object SyncObject
        {
            [DebuggerStepThrough]
            get { 
                return Default; 
            }
        }

        /// <summary>
        /// Drops all sequences and bumps both counters, then lets Validate rebuild Root with fresh
        /// system info, so the log is never left empty; Validate also empties the stack when it
        /// recreates Root.
        /// </summary>
        public void Clear()
        {
            lock (Observer.SyncObject)
            {
                this.mCurrentSequence = null;
                this.mLastSequence = null;
                this.ExceptionSequence = null;

                if (this.mSequenceList != null)
                    this.mSequenceList.Clear();

                this.ModifyCount++;
                this.ResetCount++;


                this.Validate();
            }
        }

        /// <summary>
        /// Counts as a change and notifies listeners; it takes no lock of its own.
        /// </summary>
        public void Touch()
        {
            this.mModifyCount++;
            this.OnModified(EventArgs.Empty);
        }

        /// <summary>
        /// Creates a child of the current sequence without entering it, so later writes still go to
        /// the current sequence; null text becomes an empty name.
        /// </summary>
        public ObserverSequence NewSequence(string text)
        {
            ObserverSequence lSeq;
            lock (Observer.SyncObject)
            {
                this.Validate();

                lSeq = this.mCurrentSequence.NewSubSequence((text == null) ? "" : text);

                this.mModifyCount++;
            }

            return lSeq;
        }

        /// <summary>
        /// Appends a new top-level sequence beside Root without entering it; null text becomes "?".
        /// </summary>
        public ObserverSequence NewRootSequence(string text)
        {
            ObserverSequence lSeq;
            lock (Observer.SyncObject)
            {
                this.Validate();

                lSeq = new ObserverSequence((text == null) ? "?" : text);

                this.mSequenceList.Add(lSeq);

                this.mModifyCount++;
            }

            return lSeq;
        }

        public void EnterSequence(string format, params object[] args)
        {
            this.EnterSequence(String.Format(format, args));
        }

        /// <summary>
        /// Clearing mLastSequence stops ReEnterSequence from jumping back into a sequence left
        /// before this call; each call is meant to be matched by one LevelSequence.
        /// </summary>
        public void EnterSequence(string text)
        {
            lock (Observer.SyncObject)
            {
                this.Validate();
                ObserverSequence lNew = this.mCurrentSequence.NewSubSequence((text == null) ? "" : text);
                this.SequenceStack.Push(this.mCurrentSequence);
                this.mCurrentSequence = lNew;

                this.mLastSequence = null;
                this.Touch();
            }
        }

        /// <summary>
        /// Pushes the current sequence so that a later LevelSequence returns to it. With no
        /// sequence to return to, it enters a new one named "?" instead. Only that fallback calls
        /// Touch; the step-back branch bumps ModifyCount without raising Modified.
        /// </summary>
        public void ReEnterSequence()
        {
            lock (Observer.SyncObject)
            {
                if (this.mLastSequence == null)
                    this.EnterSequence("?");
                else
                {
                    this.SequenceStack.Push(this.mCurrentSequence);
                    this.mCurrentSequence = this.mLastSequence;
                    this.mLastSequence = null;

                    this.mModifyCount++;
                }
            }
        }

        /// <summary>
        /// Handles three cases. Say the stack holds Root and A, and the current B is empty and not
        /// fixed: B is removed from A, and A becomes current. If the stack holds only Root, the
        /// same empty B is kept, and Root becomes current with B as the last sequence. If the stack
        /// is empty, the current sequence stays and nothing is left to re-enter.
        /// </summary>
        public void LevelSequence()
        {
            lock (Observer.SyncObject)
            {
                if (this.mCurrentSequence == null)
                    return;

                //if the sequence is empty and not fixed, delete it
                if (!this.mCurrentSequence.Fixed && this.mCurrentSequence.IsEmpty && this.SequenceStack.Count > 1)
                {
                    ObserverSequence lTemp1 = this.SequenceStack.Pop();
                    lTemp1.SubSequences.Remove(this.mCurrentSequence);
                    this.mLastSequence = lTemp1;
                    this.mCurrentSequence = lTemp1;
                }
                else if (this.SequenceStack.Count == 0)
                    this.mLastSequence = null;
                else
                {
                    this.mLastSequence = this.mCurrentSequence;
                    if (this.SequenceStack.Count > 0)
                        this.mCurrentSequence = SequenceStack.Pop();
                }

                this.Touch();
            }
        }

        /// <summary>
        /// Writes into the current sequence and flushes at once, so listeners see the exception
        /// immediately.
        /// </summary>
        public void WriteException(Exception e)
        {
            lock (Observer.SyncObject)
            {
                this.Validate();
                this.CurrentSequence.WriteException(e);
                this.mModifyCount++;
                this.Flush();
            }
        }

        /// <summary>
        /// Warnings and errors are also echoed to Trace using the formatted text, while the event
        /// itself receives the format and arguments unformatted; the interest levels not named in
        /// the switch are not traced.
        /// </summary>
        public ObserverEvent CreateEvent(ObserverInterest interest, string format, params object[] args)
        {
            ObserverEvent ev;
            lock (Observer.SyncObject)
            {
                this.Validate();
                switch (interest)
                {
                    case ObserverInterest.Warning:
                        Trace.WriteLine("Observer-Warning: " + String.Format(format, args));
                        break;
                    case ObserverInterest.Error:
                        Trace.WriteLine("Observer-Error: " + String.Format(format, args));
                        break;
                }
                this.mModifyCount++;
                ev = this.CurrentSequence.CreateEvent(interest, format, args);
            }
            return ev;
        }

        public ObserverEvent CreateEventHR(ObserverInterest interest, int hr, string text)
        {
            // The branches below use a null description as meaning that no text is known for this
            // hr.
            string lStr = DsError.GetErrorText(hr);

            //if the HRESULT is a failure, it's required to write an explanation
            if (((hr < 0) || (hr > 1)) && (interest == ObserverInterest.None))
                interest = ObserverInterest.Warning;

            // Interest None is kept only for hr values 0 and 1; any other value, such as a
            // negative one, is promoted to Warning and therefore also traced.
            ObserverEvent ev;
            lock (Observer.SyncObject)
            {
                // Without caller text, the event shows the description of hr, or "OK" for S_OK, or
                // the fallback text; with caller text, the description follows as an extra line.
                if (String.IsNullOrEmpty(text))
                {
                    if (lStr == null)
                        ev = this.CreateEvent(interest, (hr == DsResults.S_OK) ? "OK" : "Unkown Error");
                    else
                        ev = this.CreateEvent(interest, "{0}", lStr);
                }
                else if (lStr == null)
                    ev = this.CreateEvent(interest, "{0}", text);
                else
                {
                    ev = this.CreateEvent(interest, "{0}", text);
                    if (ev != null)
                        ev.AddString("{0}", lStr);
                }

                // Every HR event ends with the raw value in hex and decimal; an hr of -1 gives "hr
                // = 0xffffffff, -1".
                if (ev != null)
                    ev.AddString("hr = 0x{0:x}, {0}", hr);
            }
            return ev;
        }

        /// <summary>
        /// The extra object is attached with a null second argument, and Touch notifies listeners
        /// only when an event was created.
        /// </summary>
        public void WriteEvent(ObserverInterest interest, object extra, string format, params object[] args)
        {
            ObserverEvent ev = this.CreateEvent(interest, format, args);
            if (ev != null)
            {
                ev.AddExtraData(extra, null);
                this.Touch();
            }
        }

        public void WriteEventForFailedHR(ObserverInterest interest, object extra, int hr)
        {
            this.WriteEventForFailedHR(interest, extra, hr, null);
        }

        /// <summary>
        /// Logs only negative hr values; zero and positive codes are ignored.
        /// </summary>
        public void WriteEventForFailedHR(ObserverInterest interest, object extra, int hr, string text)
        {
            if (hr < 0)
            {
                ObserverEvent ev = this.CreateEventHR(interest, hr, text);
                if (ev != null)
                {
                    if (extra != null)
                        ev.Write(extra);
                    this.Touch();
                }
            }
        }

        /// <summary>
        /// Logs any hr other than 0, including positive codes such as 1, which CreateEventHR keeps
        /// at the given interest.
        /// </summary>
        public void WriteEventForHR(ObserverInterest interest, object extra, int hr, string text)
        {
            if (hr != 0)
            {
                ObserverEvent ev = this.CreateEventHR(interest, hr, text);
                if (ev != null)
                {
                    if (extra != null)
                        ev.Write(extra);
                    this.Touch();
                }
            }
        }

        /// <summary>
        /// Wraps the filter list in its own sequence. An enumeration failure is recorded there as
        /// an exception and does not propagate. The finally block drains recorded exceptions and
        /// leaves the sequence, so the stack stays balanced whatever the inner code does.
        /// </summary>
        public void WriteDirectShowFilters(ProgressNotify notify)
        {
            lock (Observer.SyncObject)
            {
                this.Validate();

                this.mModifyCount++;

                this.EnterSequence("Direct Show Filters");

                ObserverEvent ev = this.CreateEvent(ObserverInterest.Normal, "Installed Filters");


                //logging the graph
                try
                {
                    try
                    {
                        ev.AddData(CaptureMap.RegisteredFilters(notify), null);
                    }
                    catch (Exception ex)
                    {
                        this.WriteException(ex);
                    }
                }
                finally
                {
                    this.WriteUnprotocolledExceptions();
                    this.LevelSequence();
                }
            }
        }

        public void WriteDirectShowFilters()
        {
            WriteDirectShowFilters(null);
        }

        public void WriteUnprotocolledExceptions()
        {
            // A snapshot of the counter lets the method raise Modified once at the end, and only
            // if at least one record was written.
            int iModify = this.mModifyCount;

            DsDebug.ExceptionRecord rec;

            while ((rec = DsDebug.NextRecordedException()) != null)
            {
                // The lock is taken per record, so other threads can log between records while the
                // queue drains.
                lock (Observer.SyncObject)
                {
                    if (this.ExceptionSequence == null)
                        this.ExceptionSequence = this.NewRootSequence("Exceptions");
                    this.ExceptionSequence.WriteException(rec);
                    this.mModifyCount++;
                }
            }

            if (iModify != this.mModifyCount)
                this.Flush();
        }

        /// <summary>
        /// Validate sets this to false after the first pass, so subsequence validation runs once
        /// per instance.
        /// </summary>
        private bool NeedValidateSubsequences = true;
        /// <summary>
        /// Calls Validate on each top-level sequence in order.
        /// </summary>
        internal void ValidateSequences()
        {
            foreach (ObserverSequence sub in this.Sequences)
            {
                sub.Validate();
            }
        }
        

        public void SaveAsXmlFile(string fileName)
        {
            Stream writer = null;
            try
            {
                writer = System.IO.File.Create(fileName);
                // The extension test ignores case, so .GZ also selects compression.
                if (Path.GetExtension(fileName).ToLower() == ".gz")
                {
                    GZipStream zwriter = new GZipStream(writer, CompressionMode.Compress);
                    SaveAsXml(zwriter);
                    // The gzip stream is closed first so its compressed data is completed before
                    // the finally block closes the file, which also happens when serialization
                    // throws.
                    zwriter.Close();
                }
                else
                    SaveAsXml(writer);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Serializes under the shared lock so other threads cannot change the tree mid-write;
        /// properties marked XmlIgnore, such as the current sequence and the counters, are not
        /// written.
        /// </summary>
        public void SaveAsXml(Stream writer)
        {
            XmlSerializer serialiser = new XmlSerializer(typeof(Observer));

            lock (Observer.SyncObject)
            {
                serialiser.Serialize(writer, this);
            }
        }

        /// <summary>
        /// Adopts the loaded tree, makes its last top-level sequence current and clears the stack
        /// and re-entry target; dropping ExceptionSequence means the next drain starts a new
        /// Exceptions sequence.
        /// </summary>
        public void ReplaceByLoadFromFile(string fileName)
        {
            Observer lFile = LoadFromXmlFile(fileName);

            mModifyCount++;
            this.mSequenceList = lFile.mSequenceList;
            this.mCurrentSequence = null;
            if (this.mSequenceList.Count > 0)
                this.mCurrentSequence = this.mSequenceList[this.mSequenceList.Count - 1];
            this.SequenceStack.Clear();
            this.mLastSequence = null;
            this.ExceptionSequence = null;
        }

        /// <summary>
        /// Mirrors SaveAsXmlFile, with decompression for .gz names; the file is closed in all cases
        /// and load errors reach the caller.
        /// </summary>
        public static Observer LoadFromXmlFile(string fileName)
        {
            Observer observer = null;

            Stream reader = null;
            try
            {
                reader = File.OpenRead(fileName);
                if (Path.GetExtension(fileName).ToLower() == ".gz")
                {
                    GZipStream zreader = new GZipStream(reader, CompressionMode.Decompress);
                    observer = LoadFromXml(zreader);
                }
                else
                    observer = LoadFromXml(reader);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return observer;
        }

        public static Observer LoadFromXml(Stream reader)
        {
            Observer lProj = null;

            XmlSerializer deserializer = new XmlSerializer(typeof(Observer));
            XmlReaderSettings settings = new XmlReaderSettings();
            // Document type definitions are refused, and with no resolver no external resources
            // are fetched while reading.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            lProj = (Observer) deserializer.Deserialize(XmlReader.Create(reader, settings));
            // Validate gives the loaded log at least one sequence and runs subsequence validation
            // once.
            lProj.Validate();

            return lProj;
        }
    }
}
