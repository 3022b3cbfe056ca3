/*
 * Records diagnostic events and wraps memory and graph-building helpers. An ObserverSequence is a
 * tree node holding child sequences and an ordered list of ObserverEvent objects. Each event
 * carries a timestamp, an interest level and a list of ObserverEventData entries. AddExtraData
 * routes any supported object to a typed AddData overload, and CaptureMap turns live DirectShow
 * COM objects into GraphMap snapshots before they are stored. Most writes lock the shared
 * Observer.SyncObject. MemoryIStream exposes a MemoryStream to COM as IStream, FrameworkComponent
 * keeps a Framework attached to a DSGraphBuilderComponent's builder, and Codec and Profile hold a
 * name, an opaque tag and an enabled flag.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using melveLia.Util;

using DirectShowLib;
using DirectShowLib.GraphMap;
using DirectShowLib.Diagnostics;


namespace DirectShowLib.Conversion
{
    using DirectShowLib.GraphMap;

    /// <summary>
    /// One entry attached to an event. Each constructor sets at most one payload property, plus
    /// Text where it is given.
    /// </summary>
    [DebuggerDisplay("Text={Text}")]
    public class ObserverEventData
    {
        #region Members

        /// <summary>
        /// Only the FilterGraph payload is checked; the other payloads are not validated here.
        /// </summary>
        internal void Validate()
        {
            if (FilterGraph != null)
                FilterGraph.Validate();
        }
        public ObserverEventData()
        { }
        public ObserverEventData(string txt)
        { Text = txt; }
        public ObserverEventData(Exception e)
        { Exception = e; }

        /// <summary>
        /// XmlSerializer skips this property, so an entry built from an exception keeps no trace of
        /// it when saved as XML. AddData(Exception) adds the stack trace text as separate entries,
        /// which do survive.
        /// </summary>
        [XmlIgnore]
        public Exception Exception { get; set; }

        /// <summary>
        /// ExpandableObjectConverter lets a property grid expand the snapshot into its members
        /// instead of showing a single string.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public FilterGraph FilterGraph { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Filter Filter { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Pin Pin { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MediaType MediaType { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MediaTypeVideoInfo VideoMediaType { get; set; }

        public string Text { get; set; }


        #endregion Members

        public ObserverEventData(FilterGraph filterGraph, string txt)
        {
            FilterGraph = filterGraph;
            Text = txt;
        }

        public ObserverEventData(Pin pin, string txt)
        {
            Pin = pin;
            Text = txt;
        }

        public ObserverEventData(MediaTypeVideoInfo mt, string txt)
        {
            VideoMediaType = mt;
            Text = txt;
        }
        public ObserverEventData(MediaType mt, string txt)
        {
            MediaType = mt;
            Text = txt;
        }
        public ObserverEventData(Filter filter, string txt)
        {
            Filter = filter;
            Text = txt;
        }


        // Destructors (1) 

        ~ObserverEventData()
        {
            // The finalizer disposes the attached graph snapshot when this entry is collected, so
            // the entry owns it. Giving one FilterGraph to two entries means it is disposed as
            // soon as the first of them is collected.
            if (FilterGraph != null)
                FilterGraph.Dispose();
        }

    } // class ObserverEventData



    /// <summary>
    /// One logged event: text, time, interest level, and any number of attached data entries.
    /// </summary>
    [DebuggerDisplay("Text={Text} Interest={Interest} Data={Data.Count}")]
    public class ObserverEvent
    {
        #region Members

        /// <summary>
        /// A null list counts as empty too, because Data has a public setter that can store null.
        /// </summary>
        public bool IsEmpty
        { [DebuggerStepThrough]get { return Data == null || Data.Count == 0; } }



        /// <summary>
        /// Created together with the object, so even a default-constructed event can take data
        /// straight away.
        /// </summary>
        private ObserverEventDataList mData = new ObserverEventDataList();


        #endregion Members


        #region  additional stuff

        /// <summary>
        /// Type tests run top to bottom and the first match wins, so DSGraphBuilder is unwrapped
        /// before the IGraphBuilder test. Overloads that take no text (Guid, StackTrace, Exception,
        /// DsDevice, ExceptionRecord) get a non-empty txt as a separate entry first. A string extra
        /// is stored and txt is ignored; a null extra stores only non-empty txt; any other type is
        /// dropped without an entry.
        /// </summary>
        public void AddExtraData(object extra, string txt)
        {
            if (extra is DSGraphBuilder)
                AddData(((DSGraphBuilder)extra).IGraphBuilder, txt);
            else if (extra is IGraphBuilder)
                AddData((IGraphBuilder)extra, txt);
            else if (extra is IBaseFilter)
                AddData((IBaseFilter)extra, txt);
            else if (extra is IPin)
                AddData((IPin)extra, txt);
            else if (extra is AMMediaType)
                AddData((AMMediaType)extra, txt);
            else if (extra is Guid)
            {
                // For example, a Guid with txt "codec" yields two entries: "codec", then the
                // "GUID=..." line.
                if (txt!=null && txt.Length>0)
                    AddData(txt);
                AddData((Guid)extra);
            }
            else if (extra is DsVanilla.MediaTypeVideoInfo)
                AddData((DsVanilla.MediaTypeVideoInfo)extra, txt);
            else if (extra is MediaTypeVideoInfo)
                AddData((MediaTypeVideoInfo)extra, txt);
            else if (extra is DsMatchingFilter)
                AddData((DsMatchingFilter)extra, txt);
            else if (extra is DsMatchingFilter[])
                AddData((DsMatchingFilter[])extra, txt);
            else if (extra is DsMatchingFilter.Configuration)
                AddData((DsMatchingFilter.Configuration)extra, txt);
            else if (extra is FilterList)
                AddData((FilterList)extra, txt);
            else if (extra is System.Diagnostics.StackTrace)
            {
                if (txt != null && txt.Length > 0)
                    AddData(txt);
                AddData((StackTrace)extra);
            }
            else if (extra is Exception)
            {
                if (txt != null && txt.Length > 0)
                    AddData(txt);
                AddData((Exception)extra);
            }
            else if (extra is DsDevice)
            {
                if (txt != null && txt.Length > 0)
                    AddData(txt);
                AddData((DsDevice)extra);
            }
            else if (extra is DsDebug.ExceptionRecord)
            {
                if (txt != null && txt.Length > 0)
                    AddData(txt);
                AddData((DsDebug.ExceptionRecord)extra);
            }
            else if (extra is string)
                AddData((string)extra);
            else if (extra==null && txt!=null && txt.Length>0)
                AddData(txt);
        }
        /// <summary>
        /// The text is formatted before dispatch, so a placeholder with no matching argument makes
        /// String.Format throw before anything is added.
        /// </summary>
        public void Write(object extra, string format, params object[] args)
        {
            AddExtraData(extra, String.Format(format, args));
        }
        public void Write(object extra, string text)
        {
            AddExtraData(extra, text);
        }
        public void Write(object extra)
        {
            // Passes an empty string, so Write(null) adds nothing at all: the null branch needs
            // non-empty text.
            AddExtraData(extra, "");
        }


        /// <summary>
        /// The setter replaces the whole list and takes no lock.
        /// </summary>
        public ObserverEventDataList Data
        {
            [DebuggerStepThrough]
            get { return mData; }
            set { mData = value; }
        }


        #endregion  additional stuff
        public string Text { get; set; }
        public DateTime DateStamp { get; set; }
        public ObserverInterest Interest { get; set; }

        #region Constructors
        public ObserverEvent()
        {
        }

        public ObserverEvent(string text, ObserverInterest interest)
        {
            Text = text;
            Interest = interest;
            // Stamped with local time at construction; the three-argument constructor lets a
            // caller supply an earlier time instead.
            DateStamp = DateTime.Now;
        }

        public ObserverEvent(string text, ObserverInterest interest, DateTime dateTime)
        {
            Text = text;
            Interest = interest;
            DateStamp = dateTime;
        }
        #endregion Constructors

        #region Internals

        internal void Validate()
        {
            foreach (ObserverEventData eventData in Data)
            {
                eventData.Validate();
            }
        }
        #endregion Internals

        #region Mehods
        /// <summary>
        /// Every add locks the shared Observer.SyncObject, so entries from several threads do not
        /// interleave with each other or with sequence-level writes on the same event.
        /// </summary>
        public void AddString(string format, params object[] args)
        {
            lock (Observer.SyncObject)
                Data.Add(new ObserverEventData(String.Format(format, args))); 
        }
        public void AddData(string text)
        {
            lock (Observer.SyncObject)
                Data.Add(new ObserverEventData(text));         
        }
        /// <summary>
        /// The DsVanilla form is converted through CaptureMap.NewVideoInfo, so Data only ever holds
        /// the GraphMap video-info type.
        /// </summary>
        public void AddData(DsVanilla.MediaTypeVideoInfo fmt, string txt)
        {
            if (fmt != null)
                lock (Observer.SyncObject)
                    Data.Add(new ObserverEventData(CaptureMap.NewVideoInfo(fmt), txt));
        }
        /// <summary>
        /// Adds one text entry per frame, in frame order; frame 0 is the most recent call.
        /// </summary>
        public void AddData(System.Diagnostics.StackTrace st)
        {
            if (st != null)
            {
                lock (Observer.SyncObject)
                    for (int n = 0; n < st.FrameCount; n++ )
                    {
                        StackFrame sf = st.GetFrame(n);
                            Data.Add(new ObserverEventData(sf.ToString()));            
                    }
            }
        }
        /// <summary>
        /// The exception itself is stored once. Exception.StackTrace is a string, so each level of
        /// the InnerException chain adds one text entry holding its whole trace. For example, an
        /// exception with one inner exception yields three entries. Monitor locks are re-entrant,
        /// so the nested AddData calls lock again on this thread without blocking.
        /// </summary>
        public void AddData(System.Exception e)
        {
            if (e!=null)
                lock (Observer.SyncObject)
                {
                    Data.Add(new ObserverEventData(e));
                    do {
                        AddData(e.StackTrace);
                        e = e.InnerException;
                    }
                    while (e!=null);
                }
        }
        /// <summary>
        /// Stores the record's Message as text rather than the record, then walks InnerException
        /// with the same loop as the Exception overload.
        /// </summary>
        public void AddData(DsDebug.ExceptionRecord e)
        {
            if (e !=null)
                lock (Observer.SyncObject)
                {
					Data.Add(new ObserverEventData(e.Message));
					do {
						AddData(e.StackTrace);
						e = e.InnerException;
					} while (e!=null);                     
                } 
        }
        /// <summary>
        /// A null payload adds no entry; every typed overload below follows the same rule.
        /// </summary>
        public void AddData(FilterGraph filterGraph, string txt)
        {
            if (filterGraph != null)
                lock (Observer.SyncObject)
                    Data.Add(new ObserverEventData(filterGraph, txt));           
        }
        public void AddData(MediaTypeVideoInfo fmt, string txt)
        {
            if (fmt!= null)
                lock (Observer.SyncObject)
                    Data.Add(new ObserverEventData(fmt, txt));           
        }
        public void AddData(MediaType fmt, string txt)
        {
            if (fmt != null)
                lock (Observer.SyncObject)
                    Data.Add(new ObserverEventData(fmt, txt));           
        }
        public void AddData(Filter filter, string txt)
        {
            if (filter != null)
                lock (Observer.SyncObject)
                    Data.Add(new ObserverEventData(filter, txt));
        }
        public void AddData(Pin pin, string txt)
        {
            if (pin != null)
                lock (Observer.SyncObject)
                    Data.Add(new ObserverEventData(pin, txt));
        }
        /// <summary>
        /// Each filter becomes its own entry with empty text.
        /// </summary>
        public void AddData(FilterList filters, string txt)
        {
            if (filters != null)
                lock (Observer.SyncObject)
                    foreach (Filter filter in filters)
                        Data.Add(new ObserverEventData(filter, ""));
        }

        /// <summary>
        /// The live COM graph is first snapshotted by CaptureMap.FromGraph outside the lock, then
        /// stored through the FilterGraph overload, which takes the lock.
        /// </summary>
        public void AddData(IGraphBuilder gb, string txt)
        {
            if (gb!=null)
                AddData(CaptureMap.FromGraph(gb), txt);
        }
        public void AddData(IBaseFilter filter, string txt)
        {
            if (filter!=null)
                AddData(CaptureMap.FromFilter(filter), txt);
        }
        public void AddData(IPin pin, string txt)
        {
            if (pin!=null)
                AddData(CaptureMap.FromPin(pin), txt);
        }
        public void AddData(AMMediaType mt, string txt)
        {
            if (mt!=null)
                AddData(CaptureMap.FromMediaType(mt), txt);
        }
        public void AddData(DsMatchingFilter mf, string txt)
        {
            if (mf!=null)
                AddData(CaptureMap.FromMatchingFilter(mf), txt);        
        }
        /// <summary>
        /// Every element gets the same txt; null elements are dropped by the single-filter
        /// overload.
        /// </summary>
        public void AddData(DsMatchingFilter[] mf, string txt)
        {
            if (mf!=null)
                foreach (DsMatchingFilter f in mf)
                    AddData(f, txt);
        }
        /// <summary>
        /// Writes one summary line, then one line each for the input and output types. The type
        /// arrays hold pairs of major type and subtype, hence the step of 2. For example, two input
        /// pairs give a four-element array and a line like "Input: [a b] [c d] ".
        /// </summary>
        public void AddData(DsMatchingFilter.Configuration mc, string txt)
        {
            if (mc != null)
            {
                AddString("ExactMatch={0} Merit={1} Renderer={2} InputNeeded={3} OutputNeeded={4}",
                    mc.ExactMatch,mc.Merit,mc.Renderer,mc.InputNeeded,mc.OutputNeeded);
                if (mc.InputTypePairCount > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    Guid[] its= mc.MakeInputTypeArray();
                    sb.Append("Input: ");
                    for (int n =0; n < its.Length; n += 2)
                        sb.AppendFormat("[{0} {1}] ", DsToString.MediaTypeToString(its[n + 0]),DsToString.MediaSubTypeToString(its[n + 1]));
                    AddString(sb.ToString());
                }
                if (mc.OutputTypePairCount > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    Guid[] ots = mc.MakeOutputTypeArray();
                    sb.Append("Output: ");
                    for (int n = 0; n < ots.Length; n += 2)
                        sb.AppendFormat("[{0} {1}] ", DsToString.MediaTypeToString(ots[n + 0]), DsToString.MediaSubTypeToString(ots[n + 1]));
                    AddString(sb.ToString());
                }
            }       
        }
        /// <summary>
        /// The device name, path and FourCC are joined with " - " into a single text entry.
        /// </summary>
        public void AddData(DsDevice dd)
        {
            if (dd != null)
                AddData(String.Format("{0} - {1} - {2}", dd.Name, dd.DevicePath,dd.VfWFourCC));
        }
        /// <summary>
        /// Unwraps the map filter and stores it through the Filter overload.
        /// </summary>
        public void AddData(CaptureMapFilter filter, string txt)
        {
            if (filter!=null)
                AddData(filter.MapFilter, txt);
        }

        /// <summary>
        /// Uses the default Guid format: 32 hex digits with hyphens.
        /// </summary>
        public void AddData(Guid guid)
        {
            AddData("GUID=" + guid.ToString());
        }
        #endregion Mehods
    } // class ObserverEvent



    /// <summary>
    /// A node in a tree of logged work. Events are appended in order, and nested steps become child
    /// sequences.
    /// </summary>
    [DebuggerDisplay("Text={Text} Subs={SubSequences.Count} Events={Events.Count}")]
    public class ObserverSequence
    {
        #region Members

        public bool IsEmpty
        { get { return SubSequences.Count == 0 && mEventList.Count == 0; } }
        /// <summary>
        /// A lone event whose Text is null is treated as a placeholder and replaced. Null text is
        /// stored as "", so events created here never count as placeholders later. The new event is
        /// read back through Event inside the lock, so no other locked writer can append in
        /// between.
        /// </summary>
        public ObserverEvent CreateEvent(ObserverInterest interest, string text)
        {
            ObserverEvent observerEvent;
            lock (Observer.SyncObject)
            {
                if (mEventList.Count == 1 && mEventList[0].Text == null)
                    mEventList.Clear();
                mEventList.Add(new ObserverEvent((text == null) ? "" : text, interest));
                observerEvent = this.Event;
            }
            return observerEvent;
        }


        public string Text { get; set; }
        public Guid ID { get; set; }
        public ObserverSequenceList SubSequences
        {
            [DebuggerStepThrough]
            get { return mSubSequences; }
            set { mSubSequences = value; }
        }
        public ObserverEventList Events
        {
            [DebuggerStepThrough]
            get { return mEventList; }
            set { mEventList = value; }
        }
        /// <summary>
        /// The most recent event, or null when there are none. The Write* methods read it while
        /// holding the lock so it stays the event they just created.
        /// </summary>
        public ObserverEvent Event
        {
            get
            {
                return mEventList.Count != 0
                    ? mEventList[mEventList.Count-1]
                    : null;
            }
        }
        /// <summary>
        /// Kept out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public bool Fixed { get; set; }
        private ObserverEventList mEventList;
        private ObserverSequenceList mSubSequences;


        #endregion Members

        #region Mehods
        public ObserverEvent CreateEvent(ObserverInterest interest, string format, params object[] args)
        {
            return CreateEvent(interest, String.Format(format, args));
        }
        /// <summary>
        /// Logs an Error-level event carrying the message. A COMException also gets its HRESULT in
        /// hex (ErrorCode 255 prints "hr = ff"), followed by the exception chain. The lock spans
        /// creation and filling so Event refers to the new event.
        /// </summary>
        public void WriteException(Exception e)
        {
            lock (Observer.SyncObject)
            {
                CreateEvent(ObserverInterest.Error, e.Message);
                if (Event != null)
                {
                    if (e is COMException)
                        Event.AddString("hr = {0:x}", ((COMException)e).ErrorCode);
                    Event.AddData(e);
                }
            }
        }
        /// <summary>
        /// Copies the record's own DateStamp over the creation time, so the event shows when the
        /// failure happened rather than when it was logged. ExtraText comes after the chain
        /// entries.
        /// </summary>
        public void WriteException(DsDebug.ExceptionRecord e)
        {
            lock (Observer.SyncObject)
            {
                CreateEvent(ObserverInterest.Error, e.Message);
                if (Event != null)
                {
                    Event.DateStamp = e.DateStamp;
                    Event.AddData(e);
                    if (e.ExtraText != null && e.ExtraText.Length > 0)
                        Event.AddString(e.ExtraText);
                }
            }
        }
        /// <summary>
        /// The formatted text becomes the event text, and extra is attached with null text, so only
        /// its typed payload is added; a null extra adds nothing.
        /// </summary>
        public void WriteEvent(ObserverInterest interest, object extra, string format, params object[] args)
        {
            lock (Observer.SyncObject)
            {
                ObserverEvent e = CreateEvent(interest, format, args);
                if (e!=null)
                {
                    e.AddExtraData(extra, null);
                }
            }
        }
        /// <summary>
        /// Graph notifications log at SuperDetail, except ErrorAbort, which logs at Error. Other
        /// codes record their parameters only when at least one is nonzero. For ErrorAbort, Param1
        /// holds an HRESULT that DsError.GetErrorText turns into a message, with the raw value
        /// printed in decimal beside it.
        /// </summary>
        public void WriteGraphNotify(EventCode code, IntPtr evParam1, IntPtr evParam2)
        {
            ObserverInterest interest = ObserverInterest.SuperDetail;
            if (code == EventCode.ErrorAbort)
                interest = ObserverInterest.Error;
            lock (Observer.SyncObject)
            {
                ObserverEvent e = CreateEvent(interest, "OnGraphNotify " + code.ToString());
                switch (code)
                {
                    default:
                        if (e!=null && (evParam1 != IntPtr.Zero 
                                      || evParam2 != IntPtr.Zero))
                        {
                            e.Write(null, "Param1: {0}", evParam1);
                            e.Write(null, "Param2: {0}", evParam2);
                        }
                        break;
                    case EventCode.ErrorAbort:
                        e.Write(null, "{0}  hr={1}", DsError.GetErrorText((int)evParam1), evParam1);
                        e.Write(null, "Param2: {0}", evParam2);
                        break;
                }
            }
        }

        #endregion Mehods
        /// <summary>
        /// Leaves the event and sub-sequence lists unset. Only the text constructor creates them,
        /// and CreateEvent, IsEmpty and NewSubSequence depend on them.
        /// </summary>
        public ObserverSequence()
        { }
        public ObserverSequence(string text)
        {
            mEventList = new ObserverEventList();
            mSubSequences = new ObserverSequenceList();
            Text = text;
            ID = new Guid();

        }
        /// <summary>
        /// The new child is appended, so it is always the last element and is returned from there.
        /// </summary>
        internal ObserverSequence NewSubSequence(string text)
        {
            mSubSequences.Add(new ObserverSequence(text));
            Debug.Assert(mSubSequences.Count>0);
            return mSubSequences[mSubSequences.Count - 1];
        }
        /// <summary>
        /// Depth first: this sequence's events first, then each child sequence in order.
        /// </summary>
        internal void Validate()
        {
            foreach (ObserverEvent evt in Events)
                evt.Validate();
            foreach (ObserverSequence seq in SubSequences)
                seq.Validate();
        }

    } // class ObserverSequence

/// <summary>
/// Named List subclasses with no added members.
/// </summary>
public class ObserverEventDataList : System.Collections.Generic.List<ObserverEventData>
    { }



    public class ObserverEventList : System.Collections.Generic.List<ObserverEvent>
    {      
    }



    public class ObserverSequenceList : System.Collections.Generic.List<ObserverSequence>
    {

    }


}


namespace DirectShowLib.Conversion
{
	/// <summary>
	/// This is a byte capable MemoryStream that also
	/// Implements the COM IStream interface so that
	/// it can be used in COM calls (ex: RenderFile). 
	/// </summary>
	[DebuggerDisplay("Length={Length} Position={Position}")]
	public class MemoryIStream : MemoryStream, IStream
	{
		/// <summary>
		/// Each constructor forwards to MemoryStream. The byte-array forms wrap the given array
		/// instead of copying it. Equals calls GetBuffer, which MemoryStream allows only when the
		/// buffer is publicly visible.
		/// </summary>
		public MemoryIStream()
		{ }

		public MemoryIStream(int capacity)
			: base(capacity)
		{ }

		public MemoryIStream(byte[] dt, bool writeable)
			: base(dt, writeable)
		{ }

		public MemoryIStream(byte[] dt, int index, int count, bool writeable)
			: base(dt, index, count, writeable)
		{ }

		public MemoryIStream(byte[] dt, int index, int count,
			bool writeable, bool publiclyVisible)
			: base(dt, index, count, writeable, publiclyVisible)
		{ }

		/// <summary>
		/// Saves the memory content to a file.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public void SaveFile(string fileName)
		{
			// FileMode.Create overwrites an existing file. ToArray copies bytes up to Length
			// whatever the current Position is.
			FileStream bfs = new FileStream(fileName, FileMode.Create);
			try
			{
				byte[] data = this.ToArray();
				bfs.Write(data, 0, data.Length);
			}
			finally
			{
				bfs.Close();
			}
		}

		/// <summary>
		/// Loads the memory content from the file.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public void LoadFile(string fileName)
		{
			// The file is read whole into one array, so the int cast limits it to files under 2
			// GB.
			FileStream fs = new FileStream(fileName, FileMode.Open);
			try
			{
							
				int nLength = (int)fs.Length;
				byte[] bytes = new byte[nLength];

				fs.Read(bytes, 0, nLength);
				// Writing starts at offset 0, so file bytes replace the stream's start, and the
				// final rewind lets readers begin at the first byte.
				Seek(0, System.IO.SeekOrigin.Begin);
				Write(bytes, 0, nLength);
				Seek(0, System.IO.SeekOrigin.Begin);
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Load the memory content from a stream.
		/// </summary>
		/// <param name="stream">Stream.</param>
		public void LoadFrom(System.IO.Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			// Copies in 256-byte chunks until Read returns 0, writing from offset 0 and rewinding
			// at the end, like LoadFile.
			int nLength = 256;
			byte[] buffer = new byte[nLength];
			int nBytesRead;

			Seek(0, SeekOrigin.Begin);
			do
			{
				nBytesRead = stream.Read(buffer, 0, nLength);
				if (nBytesRead > 0)
					Write(buffer, 0, nBytesRead);
							
			} while (nBytesRead > 0);
			Seek(0, SeekOrigin.Begin);
		}

		/// <summary>
		/// Copies the whole content, from start to Length, into the target stream.
		/// </summary>
		public void WriteTo(System.IO.Stream stream)
		{
			base.WriteTo(stream);
		}

		/// <summary>
		/// Clone, CopyTo, LockRegion, Revert, UnlockRegion and Stat throw NotSupportedException,
		/// which reaches a COM caller as a failure HRESULT.
		/// </summary>
		public virtual void Clone(out IStream ppstm)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Reads from the current position into pv starting at index 0. pcbRead is optional; when
		/// given, it receives the count actually read as a 32-bit value.
		/// </summary>
		public virtual void Read(byte[] pv, int cb, System.IntPtr pcbRead)
		{
			int read = base.Read(pv,0,cb);
			if(pcbRead!= System.IntPtr.Zero)
				Marshal.WriteInt32(pcbRead,read);
		}

		/// <summary>
		/// Reports cb as the written count, because MemoryStream.Write either writes every byte or
		/// throws.
		/// </summary>
		public virtual void Write(Byte[] pv, Int32 cb, IntPtr pcbWritten)
		{
			base.Write(pv, 0, cb);

			if (pcbWritten != System.IntPtr.Zero)
				Marshal.WriteInt32(pcbWritten, cb);
		}

		/// <summary>
		/// The COM origin values 0, 1 and 2 line up with SeekOrigin.Begin, Current and End, so a
		/// plain cast maps them. The new position is written back as 64 bits.
		/// </summary>
		public virtual void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
		{
			long pos = this.Seek(dlibMove,(SeekOrigin)dwOrigin);
			if(plibNewPosition!= System.IntPtr.Zero)
				Marshal.WriteInt64(plibNewPosition,pos);
		}

		/// <summary>
		/// Requests to resize are ignored; the length changes only through writes.
		/// </summary>
		public virtual void SetSize(long libNewSize)
		{
			// no op
		}

		public virtual void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Memory has no backing store to flush, so a commit has nothing to do.
		/// </summary>
		public virtual void Commit(int grfCommitFlags)
		{
			// no op
		}

		public virtual void LockRegion(long libOffset, long cb, int dwLockType)
		{
			throw new NotSupportedException();
		}

		public virtual void Revert()
		{
			throw new NotSupportedException();
		}

		public virtual void UnlockRegion(long libOffset, long cb, int dwLockType)
		{
			throw new NotSupportedException();
		}

		public virtual void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Test to see if this MemoryStream is equal to another one.
		/// </summary>
		/// <param name="b">MemoryIStream to compare to.</param>
		/// <returns>
		///     Equality indicator.
		/// </returns>
		public bool Equals(MemoryIStream b)
		{
			// Lengths are compared first. GetBuffer may return an array longer than Length, so
			// only the first Length bytes are compared, from last to first. For example, length 3
			// checks indices 2, 1 and 0.
			if (b == null)
				throw new NullReferenceException("b");
			if (this.Length != b.Length)
				return false;
						
			byte[] abyaOrig = this.GetBuffer();
			byte[] abyaTest = b.GetBuffer(); 

			long i = this.Length;
			while (--i >= 0)
			{
				if (abyaOrig[i] != abyaTest[i])
					return false;
			}
			return true;
		}
	}
}



namespace DirectShowLib.Conversion
{
	using System;
	using System.ComponentModel;
	using DirectShowLib.GraphMap;

	/// <summary>
	/// A designer component that owns a Framework, created in Init and disposed through the
	/// Disposed event.
	/// </summary>
	public class FrameworkComponent : System.ComponentModel.Component
	{
		public FrameworkComponent()
		{
			InitializeComponent();
			Init();
		}
		public FrameworkComponent(System.ComponentModel.IContainer container)
		{
			// Adding to the container first means disposing the container also disposes this
			// component.
			container.Add(this);
			InitializeComponent();
			Init();
		}
		// shared construct code
		private void Init()
		{
			// The handler disposes the Framework when the component is disposed.
			this.Disposed += new EventHandler(FrameworkComponent_Disposed);
			mFramework = new Framework(null);
		}
		private void FrameworkComponent_Disposed(object sender, EventArgs e)
		{
			if (mFramework != null)
				mFramework.Dispose();
		}

		private Framework mFramework;
		public DSGraphBuilderComponent GraphBuilderComponent
		{
			[DebuggerStepThrough]
			get { return mGraphBuilderComponent; }
			set
			{
				// Assigning the same component again does nothing. Otherwise the handler is
				// removed from the old component and the Framework is cleared before the new
				// component is attached and its builder handed over with false. Removal works with
				// a new delegate because delegates built on the same target and method compare
				// equal.
				if (mGraphBuilderComponent != value)
				{
					if (mGraphBuilderComponent != null)
					{
						mGraphBuilderComponent.GraphBuilderChanged -= new EventHandler(mGraphBuilder_GraphBuilderChanged);
						mFramework.ClearGraphBuilder();
					}
					mGraphBuilderComponent = value;
					if (mGraphBuilderComponent != null)
					{
						mGraphBuilderComponent.GraphBuilderChanged += new EventHandler(mGraphBuilder_GraphBuilderChanged);
						mFramework.SetGraphBuilder(mGraphBuilderComponent.GraphBuilder, false);
					}
				}
			}
		}

		private void mGraphBuilder_GraphBuilderChanged(object sender, EventArgs e)
		{
			// The old builder is cleared first, and a new one is attached only if the component
			// now has one.
			mFramework.ClearGraphBuilder();
			if (mGraphBuilderComponent.GraphBuilder != null)
				mFramework.SetGraphBuilder(mGraphBuilderComponent.GraphBuilder, false);
		}
		private DSGraphBuilderComponent mGraphBuilderComponent;

		public Framework Framework
		{
			[DebuggerStepThrough]
			get { return mFramework; }
		}

		public RenderGraphBuilder Render
		{
			[DebuggerStepThrough]
			get { return mFramework.Render; }
		}
		public EncodeGraphBuilder Encode
		{
			[DebuggerStepThrough]
			get { return mFramework.Encode; }
		}
		public DSGraphBuilder GraphBuilder
		{
			get
			{
				// Null when no builder component is attached.
				return (GraphBuilderComponent != null) ? GraphBuilderComponent.GraphBuilder : null;
			}
		}
		public WeightConfiguration Weights
		{
			[DebuggerStepThrough]
			get { return mFramework.Weights; }
			set { mFramework.Weights = value; }
		}
		public DirectShowLib.GraphMap.FilterGraph CaptureFilterGraph()
		{
			FilterGraph fg = null;
			fg = this.Framework.CaptureFilterGraph();
			return fg;
		}
		/// <summary>
		/// Needs GraphBuilderComponent to be set, because a new graph builder is created on it
		/// first. Returns true only when Render.RenderFile returns 0.
		/// </summary>
		public bool RenderFile(string fileName)
		{
			GraphBuilderComponent.CreateGraphBuilder();
			return Render.RenderFile(fileName) == 0;
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the Framework is released through the
			// Disposed handler.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components = null;
	}
}
namespace DirectShowLib.Conversion.Export
{
	/// <summary>
	/// A named entry with an opaque tag and an enabled flag; the two-argument constructor defaults
	/// Enabled to true.
	/// </summary>
	[DebuggerDisplay("Name={Name} Enabled={Enabled}")]
	public class Codec
	{
		public Codec(string name
			, object tag
			, bool enabled)
		{
			mName = name;
			mTag = tag;
			Enabled = enabled;
		}
		public Codec(string name
		, object tag)
		{
			mName = name;
			mTag = tag;
			Enabled = true;
		}
		/// <summary>
		/// Takes the device's Name as the name and keeps the device itself as the Tag.
		/// </summary>
		public Codec(DsDevice dd)
		{
			mName = dd.Name;
			mTag = dd;
			Enabled = true;
		}
		private string mName;
		public string Name
		{
			get { return mName; }
		}

		private object mTag = null;

		public object Tag
		{
			get { return mTag; }
		}
		public bool Enabled
		{
			get;
			set;
		}
	}


	/// <summary>
	/// Same shape as Codec: a name, an opaque tag and an enabled flag that defaults to true.
	/// </summary>
	[DebuggerDisplay("Name={Name} Enabled={Enabled}")]
	public class Profile
	{
		public Profile(string name
			, object tag
			, bool enabled)
		{
			mName = name;
			mTag = tag;
			Enabled = enabled;
		}
		public Profile(string name
		, object tag)
		{
			mName = name;
			mTag = tag;
			Enabled = true;
		}
		private string mName;
		public string Name
		{
			get { return mName; }
		}

		private object mTag = null;

		public object Tag
		{
			get { return mTag; }
		}

		public bool Enabled
		{
			get;
			set;
		}		
	}


}
