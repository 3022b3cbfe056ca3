// Stand-in for DirectShowLib: plain filters and pins for the stand-in filter graph, and the
// catalogue of filters it knows (what the filter mapper, the device enumerator and the class
// registry report). A pin accepts a media type by its major type and, where the pin names
// them, its subtypes. Reading media goes to ffprobe through FFMpegCore.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    internal class StandInPin : StandInObject, IPin
    {
        static StandInPin() { ComStandInFactory.Register(); }

        private readonly StandInFilter owner;
        /// <summary>The filter, as its users hold it (the pin is made while the filter is constructed).</summary>
        internal StandInFilter Owner { get { return (StandInFilter)owner.Self; } }
        internal string Name { get; }
        internal PinDirection Direction { get; }
        internal Guid MajorType { get; }
        internal Guid[] SubTypes { get; }
        internal Guid Category { get; }
        internal AMMediaType Offered { get; set; }
        internal StandInPin Peer { get; set; }
        internal AMMediaType Connection { get; set; }

        internal StandInPin(StandInFilter owner, string name, PinDirection dir, Guid majorType, Guid[] subTypes, Guid category)
        {
            this.owner = owner; Name = name; Direction = dir; MajorType = majorType; SubTypes = subTypes; Category = category;
        }

        internal bool Accepts(AMMediaType mt)
        {
            if (mt == null) return true;
            if (MajorType != Guid.Empty && mt.majorType != Guid.Empty && mt.majorType != MajorType) return false;
            if (SubTypes == null || mt.subType == Guid.Empty) return true;
            return Array.IndexOf(SubTypes, mt.subType) >= 0;
        }

        /// <summary>The media type an output pin offers: what it was given, else its first subtype.</summary>
        internal AMMediaType OfferedType()
        {
            if (Offered != null) return Offered;
            AMMediaType mt = new AMMediaType();
            mt.majorType = MajorType;
            mt.subType = SubTypes != null && SubTypes.Length > 0 ? SubTypes[0] : Guid.Empty;
            mt.formatType = FormatType.None;
            return mt;
        }

        /// <summary>
        /// With a null or partial media type, this tries only the pin's one offered type. A real
        /// DirectShow pin tries the types the pins enumerate.
        /// </summary>
        public int Connect(IPin pReceivePin, AMMediaType pmt)
        {
            StandInPin other = pReceivePin as StandInPin;
            if (other == null) return DsResults.E_POINTER;
            if (Direction != PinDirection.Output || other.Direction != PinDirection.Input) return DsResults.E_CannotConnect;
            if (Peer != null || other.Peer != null) return DsResults.E_AlreadyConnected;
            AMMediaType mt = pmt != null && pmt.majorType != Guid.Empty ? pmt : OfferedType();
            if (!Accepts(mt)) return DsResults.E_TypeNotAccepted;
            int hr = other.ReceiveConnection((IPin)Self, mt);
            if (hr < 0) return hr;
            Peer = other;
            Connection = mt.Copy();
            Owner.OnConnected((StandInPin)Self);
            return 0;
        }

        public int ReceiveConnection(IPin pReceivePin, AMMediaType pmt)
        {
            StandInPin other = pReceivePin as StandInPin;
            if (other == null) return DsResults.E_POINTER;
            if (Peer != null) return DsResults.E_AlreadyConnected;
            if (!Accepts(pmt)) return DsResults.E_TypeNotAccepted;
            Peer = other;
            Connection = pmt.Copy();
            Owner.OnConnected((StandInPin)Self);
            return 0;
        }

        public int Disconnect()
        {
            if (Peer == null) return DsResults.S_FALSE;
            Peer = null;
            DsUtils.FreeAMMediaType(Connection);
            Connection = null;
            return 0;
        }

        public int ConnectedTo(out IPin ppPin)
        {
            ppPin = Peer;
            return Peer == null ? DsResults.E_NotConnected : 0;
        }

        public int ConnectionMediaType(AMMediaType pmt)
        {
            if (Connection == null) return DsResults.E_NotConnected;
            Connection.CopyTo(pmt);
            return 0;
        }

        public int QueryPinInfo(out PinInfo pInfo)
        {
            pInfo = new PinInfo { filter = Owner, dir = Direction, name = Name };
            return 0;
        }


        public int QueryId(out string Id)
        {
            Id = Name;
            return 0;
        }

        public int QueryAccept(AMMediaType pmt)
        {
            return Accepts(pmt) ? 0 : DsResults.S_FALSE;
        }

        public int EnumMediaTypes(out IEnumMediaTypes ppEnum)
        {
            List<AMMediaType> types = new List<AMMediaType>();
            if (Direction == PinDirection.Output) types.Add(OfferedType().Copy());
            ppEnum = new StandInEnum(types.ToArray());
            return 0;
        }
    }

    /// <summary>A filter of the stand-in graph: a name, a class id and pins.</summary>
    public class StandInFilter : StandInObject, IBaseFilter, IPersistStream
    {
        static StandInFilter() { ComStandInFactory.Register(); }

        internal List<StandInPin> Pins { get; } = new List<StandInPin>();
        internal FilterGraph Graph { get; set; }
        internal string Name { get; set; }
        internal Guid Clsid { get; }
        internal FilterState State { get; set; }
        internal byte[] Properties { get; set; } = new byte[0];
        /// <summary>The codec that ffmpeg writes for a compressor, or the format a mux writes.</summary>
        internal string FFmpegName { get; set; }

        internal StandInFilter(string name, Guid clsid)
        {
            Name = name; Clsid = clsid;
        }

        internal StandInPin AddPin(string name, PinDirection dir, Guid majorType, params Guid[] subTypes)
        {
            StandInPin pin = new StandInPin(this, name, dir, majorType, subTypes.Length == 0 ? null : subTypes, Guid.Empty);
            Pins.Add(pin);
            return pin;
        }

        /// <summary>Called when one of its pins was connected.</summary>
        internal virtual void OnConnected(StandInPin pin)
        {
        }

        public int GetClassID(out Guid pClassID) { pClassID = Clsid; return 0; }
        /// <summary>
        /// Stop, Pause and Run only record the state here. No samples flow and Run ignores its
        /// start time, unlike real DirectShow filters.
        /// </summary>
        public int Stop() { State = FilterState.Stopped; return 0; }
        public int Pause() { State = FilterState.Paused; return 0; }
        public int Run(long tStart) { State = FilterState.Running; return 0; }
        public int GetState(int dwMilliSecsTimeout, out FilterState filtState) { filtState = State; return 0; }
        /// <summary>
        /// The clock is ignored here and success is reported. A real DirectShow filter keeps the
        /// clock it is given for timing.
        /// </summary>
        public int SetSyncSource(IReferenceClock pClock) { return 0; }

        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new StandInEnum(Pins.ToArray());
            return 0;
        }

        public int FindPin(string Id, out IPin ppPin)
        {
            ppPin = Pins.Find(p => p.Name == Id);
            return ppPin == null ? DsResults.E_NotFound : 0;
        }

        public int QueryFilterInfo(out FilterInfo pInfo)
        {
            pInfo = new FilterInfo { achName = Name, pGraph = Graph };
            return 0;
        }

        internal void JoinFilterGraph(IFilterGraph pGraph, string pName)
        {
            Graph = pGraph as FilterGraph;
            if (pName != null) Name = pName;
        }

        public int QueryVendorInfo(out string pVendorInfo) { pVendorInfo = "stand-in"; return 0; }


        public int Load(IStream pStm)
        {
            byte[] len = new byte[4];
            pStm.Read(len, 4, IntPtr.Zero);
            Properties = new byte[BitConverter.ToInt32(len, 0)];
            pStm.Read(Properties, Properties.Length, IntPtr.Zero);
            return 0;
        }

        public int Save(IStream pStm, bool fClearDirty)
        {
            pStm.Write(BitConverter.GetBytes(Properties.Length), 4, IntPtr.Zero);
            pStm.Write(Properties, Properties.Length, IntPtr.Zero);
            return 0;
        }


        /// <summary>The filters connected to this filter's input pins.</summary>
        internal IEnumerable<StandInFilter> Upstream()
        {
            foreach (StandInPin p in Pins)
            {
                if (p.Direction == PinDirection.Input && p.Peer != null) yield return p.Peer.Owner;
            }
        }
    }

    /// <summary>Reads a media file: one stream output that a splitter takes apart.</summary>
    public class StandInSourceFilter : StandInFilter, IFileSourceFilter
    {
        static StandInSourceFilter() { ComStandInFactory.Register(); }

        internal string FileName { get; set; }
        internal FFMpegCore.IMediaAnalysis Analysis { get; set; }

        internal StandInSourceFilter(string name, Guid clsid) : base(name, clsid)
        {
            AddPin("Output", PinDirection.Output, MediaType.Stream);
        }

        public int Load(string pszFileName, AMMediaType pmt)
        {
            try
            {
                Analysis = FFMpegCore.FFProbe.Analyse(pszFileName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("ffprobe {0}: {1}", pszFileName, ex.Message);
                return unchecked((int)0x80040241); // unknown file type
            }
            FileName = pszFileName;
            if (Name == null || Name == FilterCatalog.SourceName) Name = pszFileName;
            return 0;
        }

    }

    /// <summary>Takes a stream apart: on connection it adds a video and an audio output for the streams the file holds.</summary>
    internal class StandInSplitterFilter : StandInFilter
    {
        static StandInSplitterFilter() { ComStandInFactory.Register(); }

        internal StandInSplitterFilter(string name, Guid clsid) : base(name, clsid)
        {
            AddPin("Input", PinDirection.Input, MediaType.Stream);
        }

        internal override void OnConnected(StandInPin pin)
        {
            StandInSourceFilter src = pin.Peer == null ? null : pin.Peer.Owner as StandInSourceFilter;
            if (pin.Direction != PinDirection.Input || src == null || src.Analysis == null) return;
            if (src.Analysis.PrimaryVideoStream != null)
            {
                var v = src.Analysis.PrimaryVideoStream;
                StandInPin vp = AddPin("Video", PinDirection.Output, MediaType.Video, FilterCatalog.CompressedVideo);
                vp.Offered = VideoType(FilterCatalog.CompressedVideo, v.Width ?? 0, v.Height ?? 0, v.AverageFrameRate);
            }
            if (src.Analysis.PrimaryAudioStream != null)
            {
                AddPin("Audio", PinDirection.Output, MediaType.Audio, FilterCatalog.CompressedAudio);
            }
        }

        internal static AMMediaType VideoType(Guid subType, int width, int height, double fps)
        {
            VideoInfoHeader vih = new VideoInfoHeader();
            vih.BmiHeader.Size = Marshal.SizeOf(typeof(BitmapInfoHeader));
            vih.BmiHeader.Width = width;
            vih.BmiHeader.Height = height;
            vih.BmiHeader.Planes = 1;
            vih.AvgTimePerFrame = fps > 0 ? (long)(10000000 / fps) : 0;
            vih.SrcRect = vih.TargetRect = new DsRect(0, 0, width, height);
            return DsUtils.ComposeAMMediaType(MediaType.Video, subType, false, true, 0, vih);
        }
    }

    /// <summary>A filter whose outputs carry on the video format its input received, with its own subtype.</summary>
    public class StandInTransformFilter : StandInFilter
    {
        static StandInTransformFilter() { ComStandInFactory.Register(); }

        internal StandInTransformFilter(string name, Guid clsid) : base(name, clsid)
        {
        }

        internal override void OnConnected(StandInPin pin)
        {
            if (pin.Direction != PinDirection.Input || pin.Connection == null) return;
            foreach (StandInPin o in Pins)
            {
                if (o.Direction != PinDirection.Output || o.MajorType != pin.Connection.majorType) continue;
                AMMediaType mt = pin.Connection.Copy();
                mt.subType = o.SubTypes != null ? o.SubTypes[0] : mt.subType;
                o.Offered = mt;
            }
        }
    }

    /// <summary>A multiplexer: every connected input adds a free one, the output carries the stream.</summary>
    internal class StandInMuxFilter : StandInFilter, IConfigAviMux, IConfigInterleaving
    {
        static StandInMuxFilter() { ComStandInFactory.Register(); }

        private int masterStream = -1;
        private bool oldIndex = true;
        private InterleavingMode mode = InterleavingMode.Capture;
        private int inputs;

        internal StandInMuxFilter(string name, Guid clsid, string format) : base(name, clsid)
        {
            FFmpegName = format;
            AddPin("AVI Out", PinDirection.Output, MediaType.Stream, FilterCatalog.SubTypeOfFormat(format));
            AddInput();
        }

        private void AddInput()
        {
            AddPin("Input " + (++inputs).ToString("00"), PinDirection.Input, Guid.Empty);
        }

        internal override void OnConnected(StandInPin pin)
        {
            if (pin.Direction == PinDirection.Input && Pins.TrueForAll(p => p.Direction == PinDirection.Output || p.Peer != null)) AddInput();
        }

        public int SetMasterStream(int iStream) { masterStream = iStream; return 0; }
        public int SetOutputCompatibilityIndex(bool fOldIndex) { oldIndex = fOldIndex; return 0; }
        public int put_Mode(InterleavingMode mode) { this.mode = mode; return 0; }
    }

    /// <summary>Writes what reaches its input to a file: the graph hands the writing to ffmpeg when it runs.</summary>
    public class StandInFileWriter : StandInFilter, IFileSinkFilter2
    {
        static StandInFileWriter() { ComStandInFactory.Register(); }

        internal string FileName { get; set; }
        internal AMFileSinkFlags Mode { get; set; }

        internal StandInFileWriter(string name, Guid clsid) : base(name, clsid)
        {
            AddPin("in", PinDirection.Input, MediaType.Stream);
        }

        public int SetFileName(string pszFileName, AMMediaType pmt) { FileName = pszFileName; return 0; }
        public int SetMode(AMFileSinkFlags dwFlags) { Mode = dwFlags; return 0; }
    }

    /// <summary>The stand-in's writer of ASF files: a multiplexer and file writer in one, with a video and an audio input.</summary>
    public partial class WMAsfWriter : StandInFileWriter
    {
        static WMAsfWriter() { ComStandInFactory.Register(); }

        public WMAsfWriter() : base("WM ASF Writer", FilterCatalog.AsfWriterClsid)
        {
            Pins.Clear();
            AddPin("Video Input 01", PinDirection.Input, MediaType.Video);
            AddPin("Audio Input 01", PinDirection.Input, MediaType.Audio);
            FFmpegName = "asf";
        }
    }

    /// <summary>The stand-in's MPEG-2 encoder (a compressor to mpeg2video).</summary>
    public class MicrosoftMPEG2Encoder : StandInTransformFilter
    {
        static MicrosoftMPEG2Encoder() { ComStandInFactory.Register(); }

        public MicrosoftMPEG2Encoder() : base("Microsoft MPEG-2 Encoder", FilterCatalog.Mpeg2EncoderClsid)
        {
            AddPin("Video Input", PinDirection.Input, MediaType.Video);
            AddPin("Audio Input", PinDirection.Input, MediaType.Audio);
            AddPin("Output", PinDirection.Output, MediaType.Stream, MediaSubType.Mpeg2Program);
            FFmpegName = "mpeg2video";
        }
    }

    /// <summary>Enumerates a fixed list of pins, filters or media types.</summary>
    internal class StandInEnum : StandInObject, IEnumPins, IEnumFilters, IEnumMediaTypes, IEnumMoniker
    {
        static StandInEnum() { ComStandInFactory.Register(); }

        private readonly object[] items;
        private int index;

        internal StandInEnum(object[] items) : this(items, 0) { }

        internal StandInEnum(object[] items, int index) { this.items = items; this.index = index; }

        private int Next<T>(int count, T[] target, IntPtr fetched)
        {
            int n = 0;
            while (n < count && index < items.Length) target[n++] = (T)items[index++];
            if (fetched != IntPtr.Zero) Marshal.WriteInt32(fetched, n);
            return n == count ? 0 : DsResults.S_FALSE;
        }

        public int Next(int cPins, IPin[] ppPins, IntPtr pcFetched) { return Next<IPin>(cPins, ppPins, pcFetched); }
        public int Next(int cFilters, IBaseFilter[] ppFilter, IntPtr pcFetched) { return Next<IBaseFilter>(cFilters, ppFilter, pcFetched); }
        public int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched) { return Next<AMMediaType>(cMediaTypes, ppMediaTypes, pcFetched); }
        public int Next(int celt, IMoniker[] rgelt, IntPtr pceltFetched) { return Next<IMoniker>(celt, rgelt, pceltFetched); }

        public int Skip(int count)
        {
            index = Math.Min(items.Length, index + count);
            // Skipping exactly to the end returns S_FALSE here. A COM enumerator returns S_OK
            // whenever all the requested items were skipped.
            return index < items.Length ? 0 : DsResults.S_FALSE;
        }

        public int Reset() { index = 0; return 0; }
        void IEnumMoniker.Reset() { index = 0; }

        public int Clone(out IEnumPins ppEnum) { ppEnum = new StandInEnum(items, index); return 0; }
        public int Clone(out IEnumFilters ppEnum) { ppEnum = new StandInEnum(items, index); return 0; }
        public int Clone(out IEnumMediaTypes ppEnum) { ppEnum = new StandInEnum(items, index); return 0; }
        public void Clone(out IEnumMoniker ppenum) { ppenum = new StandInEnum(items, index); }
    }

    /// <summary>Names a catalogued filter; binding it creates the filter.</summary>
    internal class StandInMoniker : StandInObject, IMoniker
    {
        static StandInMoniker() { ComStandInFactory.Register(); }

        internal FilterCatalog.Entry Entry { get; }

        internal StandInMoniker(FilterCatalog.Entry entry) { Entry = entry; }

        internal string DisplayName { get { return "@device:standin:" + Entry.Clsid.ToString("B"); } }

        /// <summary>
        /// The interface id is ignored here and the filter is returned as it is. A real moniker
        /// returns the interface requested.
        /// </summary>
        public void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = Entry.Create();
        }

        /// <summary>
        /// This always fails here. Monikers from the real system device enumerator bind to storage
        /// and give a property bag holding the friendly name and CLSID.
        /// </summary>
        public void BindToStorage(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppvObj) { ppvObj = null; throw new COMException("no storage", DsResults.E_NOTIMPL); }
        public void CommonPrefixWith(IMoniker pmkOther, out IMoniker ppmkPrefix) { ppmkPrefix = null; }
        public void ComposeWith(IMoniker pmkRight, bool fOnlyIfNotGeneric, out IMoniker ppmkComposite) { ppmkComposite = null; }
        public void Enum(bool fForward, out IEnumMoniker ppenumMoniker) { ppenumMoniker = null; }
        public void GetClassID(out Guid pClassID) { pClassID = Entry.Clsid; }
        public void GetDisplayName(IBindCtx pbc, IMoniker pmkToLeft, out string ppszDisplayName) { ppszDisplayName = DisplayName; }
        public void GetSizeMax(out long pcbSize) { pcbSize = 0; }
        public void GetTimeOfLastChange(IBindCtx pbc, IMoniker pmkToLeft, out System.Runtime.InteropServices.ComTypes.FILETIME pFileTime) { pFileTime = new System.Runtime.InteropServices.ComTypes.FILETIME(); }
        public void Hash(out int pdwHash) { pdwHash = Entry.Clsid.GetHashCode(); }
        public void Inverse(out IMoniker ppmk) { ppmk = null; }
        public int IsDirty() { return DsResults.S_FALSE; }
        public int IsEqual(IMoniker pmkOtherMoniker) { return pmkOtherMoniker is StandInMoniker && ((StandInMoniker)pmkOtherMoniker).Entry == Entry ? 0 : DsResults.S_FALSE; }
        public int IsRunning(IBindCtx pbc, IMoniker pmkToLeft, IMoniker pmkNewlyRunning) { return DsResults.S_FALSE; }
        public int IsSystemMoniker(out int pdwMksys) { pdwMksys = 0; return DsResults.S_FALSE; }
        public void Load(IStream pStm) { }
        public void ParseDisplayName(IBindCtx pbc, IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out IMoniker ppmkOut) { pchEaten = 0; ppmkOut = null; }
        public void Reduce(IBindCtx pbc, int dwReduceHowFar, ref IMoniker ppmkToLeft, out IMoniker ppmkReduced) { ppmkReduced = (IMoniker)Self; }
        public void RelativePathTo(IMoniker pmkOther, out IMoniker ppmkRelPath) { ppmkRelPath = null; }
        public void Save(IStream pStm, bool fClearDirty) { }
    }

    /// <summary>Finds catalogued filters by their pins' media types, merit and role.</summary>
    public class FilterMapper2 : StandInObject, IFilterMapper2
    {
        static FilterMapper2() { ComStandInFactory.Register(); }

        /// <summary>
        /// The pin categories, mediums and dwFlags are ignored here. The real IFilterMapper2 also
        /// narrows its matches by the categories and mediums it is given.
        /// </summary>
        public int EnumMatchingFilters(out IEnumMoniker ppEnum, int dwFlags, bool bExactMatch, Merit dwMerit,
            bool bInputNeeded, int cInputTypes, Guid[] pInputTypes, RegPinMedium pMedIn, DsGuid pPinCategoryIn,
            bool bRender, bool bOutputNeeded, int cOutputTypes, Guid[] pOutputTypes, RegPinMedium pMedOut, DsGuid pPinCategoryOut)
        {
            List<IMoniker> found = new List<IMoniker>();
            foreach (FilterCatalog.Entry e in FilterCatalog.Entries)
            {
                if ((uint)e.Merit < (uint)dwMerit) continue;
                if (bRender && !e.Renderer) continue;
                if (!Matches(e, PinDirection.Input, bInputNeeded, cInputTypes, pInputTypes, bExactMatch)) continue;
                if (!Matches(e, PinDirection.Output, bOutputNeeded, cOutputTypes, pOutputTypes, bExactMatch)) continue;
                found.Add(new StandInMoniker(e));
            }
            ppEnum = new StandInEnum(found.ToArray());
            return 0;
        }

        private static bool Matches(FilterCatalog.Entry e, PinDirection dir, bool needed, int pairs, Guid[] types, bool exact)
        {
            List<Guid[]> pins = e.PinTypes(dir);
            if (needed && pins.Count == 0) return false;
            if (pairs == 0 || types == null) return true;
            for (int i = 0; i < pairs; i++)
            {
                Guid major = types[2 * i], sub = types[2 * i + 1];
                foreach (Guid[] pin in pins)
                {
                    bool majorOk = pin[0] == major || (!exact && (pin[0] == Guid.Empty || major == Guid.Empty));
                    bool subOk = pin.Length == 1 || sub == Guid.Empty || Array.IndexOf(pin, sub, 1) > 0;
                    if (majorOk && subOk) return true;
                }
            }
            return false;
        }
    }

    /// <summary>The filters the stand-in knows, as the registry would list them.</summary>
    internal static class FilterCatalog
    {
        internal const string SourceName = "File Source (Async.)";
        internal static readonly Guid CompressedVideo = GuidOf.Name("MediaSubType.StandInCompressedVideo");
        internal static readonly Guid CompressedAudio = GuidOf.Name("MediaSubType.StandInCompressedAudio");
        internal static readonly Guid AsfWriterClsid = GuidOf.Name("CLSID.WMAsfWriter");
        internal static readonly Guid Mpeg2EncoderClsid = GuidOf.Name("CLSID.MicrosoftMPEG2Encoder");
        internal static readonly Guid SourceClsid = typeof(AsyncReader).GUID;

        public class Entry
        {
            internal string Name { get; set; }
            internal Guid Clsid { get; set; }
            internal Guid Category { get; set; } = FilterCategory.LegacyAmFilterCategory;
            internal Merit Merit { get; set; } = Merit.Normal;
            internal bool Renderer { get; set; }
            internal string FourCC { get; set; }
            internal Func<StandInFilter> Factory { get; set; }

            internal StandInFilter Create()
            {
                StandInFilter f = Factory();
                f.Name = Name;
                return f;
            }

            /// <summary>Per pin of that direction: its major type, then its subtypes.</summary>
            internal List<Guid[]> PinTypes(PinDirection dir)
            {
                List<Guid[]> list = new List<Guid[]>();
                foreach (StandInPin p in Create().Pins)
                {
                    if (p.Direction != dir) continue;
                    List<Guid> g = new List<Guid> { p.MajorType };
                    if (p.SubTypes != null) g.AddRange(p.SubTypes);
                    list.Add(g.ToArray());
                }
                if (dir == PinDirection.Output && Factory().GetType() == typeof(StandInSplitterFilter))
                {
                    list.Add(new[] { MediaType.Video, CompressedVideo });
                    list.Add(new[] { MediaType.Audio, CompressedAudio });
                }
                return list;
            }

            internal object Property(string name)
            {
                switch (name)
                {
                    case "FriendlyName": return Name;
                    case "CLSID": return Clsid.ToString("B");
                    case "FilterData":
                        byte[] data = new byte[8];
                        BitConverter.GetBytes(2).CopyTo(data, 0);
                        BitConverter.GetBytes((int)Merit).CopyTo(data, 4);
                        return data;
                }
                return null;
            }
        }

        internal static readonly List<Entry> Entries = new List<Entry>();

        static FilterCatalog()
        {
            Add(SourceName, SourceClsid, () => new StandInSourceFilter(SourceName, SourceClsid)).Merit = Merit.Unlikely;
            Add("WM ASF Reader", typeof(WMAsfReader).GUID, () => new WMAsfReader()).Merit = Merit.DoNotUse;
            Add("Media Splitter", GuidOf.Name("CLSID.MediaSplitter"), () => new StandInSplitterFilter("Media Splitter", GuidOf.Name("CLSID.MediaSplitter")));
            Add("Video Decoder", GuidOf.Name("CLSID.VideoDecoder"), () => Transform("Video Decoder", MediaType.Video, new[] { CompressedVideo, MediaSubType.MJPG }, MediaSubType.RGB32, null));
            Add("Audio Decoder", GuidOf.Name("CLSID.AudioDecoder"), () => Transform("Audio Decoder", MediaType.Audio, new[] { CompressedAudio }, MediaSubType.PCM, null));
            Add("Video Renderer", GuidOf.Name("CLSID.VideoRenderer"), () => Sink("Video Renderer", MediaType.Video, MediaSubType.RGB32, MediaSubType.RGB24, MediaSubType.YUY2)).Renderer = true;
            Entry audioRenderer = Add("Default DirectSound Device", GuidOf.Name("CLSID.AudioRenderer"), () => Sink("Default DirectSound Device", MediaType.Audio, MediaSubType.PCM));
            audioRenderer.Renderer = true;
            audioRenderer.Category = FilterCategory.AudioRendererCategory;
            Add("AVI Mux", GuidOf.Name("CLSID.AviMux"), () => new StandInMuxFilter("AVI Mux", GuidOf.Name("CLSID.AviMux"), "avi")).Merit = Merit.DoNotUse;
            Add("File writer", GuidOf.Name("CLSID.FileWriter"), () => new StandInFileWriter("File writer", GuidOf.Name("CLSID.FileWriter"))).Merit = Merit.DoNotUse;
            Add("WM ASF Writer", AsfWriterClsid, () => new WMAsfWriter()).Merit = Merit.DoNotUse;
            Add("Microsoft MPEG-2 Encoder", Mpeg2EncoderClsid, () => new MicrosoftMPEG2Encoder()).Merit = Merit.DoNotUse;
            Entry mjpeg = Add("MJPEG Compressor", GuidOf.Name("CLSID.MjpegCompressor"), () => Transform("MJPEG Compressor", MediaType.Video, new[] { MediaSubType.RGB32, MediaSubType.RGB24, MediaSubType.YUY2 }, MediaSubType.MJPG, "mjpeg"));
            mjpeg.Category = FilterCategory.VideoCompressorCategory;
            mjpeg.FourCC = "MJPG";
            mjpeg.Merit = Merit.DoNotUse;
            Entry pcm = Add("PCM", GuidOf.Name("CLSID.PcmCompressor"), () => Transform("PCM", MediaType.Audio, new[] { MediaSubType.PCM }, MediaSubType.PCM, "pcm_s16le"));
            pcm.Category = FilterCategory.AudioCompressorCategory;
            pcm.Merit = Merit.DoNotUse;
        }

        private static Entry Add(string name, Guid clsid, Func<StandInFilter> factory)
        {
            Entry e = new Entry { Name = name, Clsid = clsid, Factory = factory };
            Entries.Add(e);
            return e;
        }

        private static StandInFilter Transform(string name, Guid major, Guid[] inTypes, Guid outType, string codec)
        {
            StandInTransformFilter f = new StandInTransformFilter(name, Find(name).Clsid);
            f.AddPin("Input", PinDirection.Input, major, inTypes);
            f.AddPin("Output", PinDirection.Output, major, outType);
            f.FFmpegName = codec;
            return f;
        }

        private static StandInFilter Sink(string name, Guid major, params Guid[] inTypes)
        {
            StandInFilter f = new StandInFilter(name, Find(name).Clsid);
            f.AddPin("Input", PinDirection.Input, major, inTypes);
            return f;
        }

        /// <summary>A catalogued filter, else a filter class of a loaded assembly registered under that class id (never picked by intelligent connect).</summary>
        internal static Entry Find(Guid clsid)
        {
            Entry found = Entries.Find(e => e.Clsid == clsid);
            if (found != null || clsid == Guid.Empty) return found;
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || a == typeof(FilterCatalog).Assembly) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException ex) { types = ex.Types; }
                foreach (Type t in types)
                {
                    if (t == null || !t.IsSubclassOf(typeof(StandInFilter)) || t.IsAbstract || t.GUID != clsid || t.GetConstructor(Type.EmptyTypes) == null) continue;
                    found = Add(t.Name, clsid, () => (StandInFilter)Activator.CreateInstance(t));
                    found.Merit = Merit.DoNotUse;
                    return found;
                }
            }
            return null;
        }

        internal static Entry Find(string name)
        {
            return Entries.Find(e => e.Name == name);
        }

        internal static Guid SubTypeOfFormat(string format)
        {
            switch (format)
            {
                case "avi": return MediaSubType.Avi;
                case "asf": return MediaSubType.Asf;
                case "mp4": return MediaSubType.MP4;
                default: return Guid.Empty;
            }
        }
    }
}
