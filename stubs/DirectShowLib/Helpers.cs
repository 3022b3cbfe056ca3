// Stand-in for DirectShowLib: the helper classes the project calls (errors, media type and
// pin helpers, devices of a filter category, the running-object-table entry, the custom
// marshaler base), working over the stand-in filter graph and its filter catalogue.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace DirectShowLib
{
    public static class DsResults
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int E_POINTER = unchecked((int)0x80004003);
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int E_NotFound = unchecked((int)0x80040216);
        public const int E_AlreadyConnected = unchecked((int)0x80040204);
        public const int E_NotConnected = unchecked((int)0x80040209);
        public const int E_TypeNotAccepted = unchecked((int)0x8004022A);
        public const int E_CannotRender = unchecked((int)0x80040218);
        public const int E_CannotConnect = unchecked((int)0x80040217);
        public const int E_NotStopped = unchecked((int)0x80040224);
        public const int E_NoInterface = unchecked((int)0x80004002);
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                // This stub always throws COMException. DirectShowLib hands an HRESULT it has no
                // text for to Marshal.ThrowExceptionForHR, which may throw a mapped type instead,
                // such as ArgumentException for E_INVALIDARG.
                throw new COMException(GetErrorText(hr) ?? "HRESULT 0x" + hr.ToString("X8"), hr);
            }
        }

        /// <summary>Throws for a failed HRESULT, the text naming the call that returned it.</summary>
        public static void ThrowExceptionForHR(int hr, string call)
        {
            if (hr < 0)
            {
                throw new COMException(call + ": " + (GetErrorText(hr) ?? "HRESULT 0x" + hr.ToString("X8")), hr);
            }
        }

        /// <summary>The name of a known HRESULT, else null.</summary>
        public static string GetErrorText(int hr)
        {
            // The text is the name of the matching DsResults constant, unlike DirectShowLib, which
            // asks DirectShow for its error message.
            foreach (var f in typeof(DsResults).GetFields())
            {
                if ((int)f.GetValue(null) == hr)
                {
                    return f.Name + " (0x" + hr.ToString("X8") + ")";
                }
            }
            return null;
        }
    }

    public class DsGuid
    {
        private Guid guid;

        public DsGuid(Guid g) { guid = g; }

        public static DsGuid FromGuid(Guid g) { return new DsGuid(g); }

        public Guid ToGuid() { return guid; }

        public static implicit operator Guid(DsGuid g) { return g == null ? Guid.Empty : g.guid; }

        public static implicit operator DsGuid(Guid g) { return new DsGuid(g); }

        public override string ToString() { return guid.ToString(); }
    }

    public class DsLong
    {
        private long value;

        public DsLong(long v) { value = v; }

        public long ToInt64() { return value; }

        public static implicit operator long(DsLong l) { return l.value; }

        public static implicit operator DsLong(long l) { return new DsLong(l); }

        public override string ToString() { return value.ToString(); }
    }

    public static class DsUtils
    {
        public static void FreeAMMediaType(AMMediaType mediaType)
        {
            if (mediaType == null) return;
            if (mediaType.formatPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(mediaType.formatPtr);
                mediaType.formatPtr = IntPtr.Zero;
            }
            mediaType.formatSize = 0;
            // The pointer is only cleared here, not released, unlike DirectShowLib, which calls
            // Marshal.Release on a non-zero unkPtr.
            mediaType.unkPtr = IntPtr.Zero;
        }

        public static void FreePinInfo(PinInfo pinInfo)
        {
            if (pinInfo.filter != null)
            {
                Marshal.ReleaseComObject(pinInfo.filter);
            }
        }

        public static void FreeFilterInfo(FilterInfo filterInfo)
        {
            if (filterInfo.pGraph != null)
            {
                Marshal.ReleaseComObject(filterInfo.pGraph);
            }
        }

        /// <summary>Builds a media type whose format block is a copy of the given structure.</summary>
        public static AMMediaType ComposeAMMediaType(Guid majorType, Guid subType, bool fixedSizeSamples,
            bool temporalCompression, int sampleSize, object format)
        {
            AMMediaType mt = new AMMediaType();
            mt.majorType = majorType;
            mt.subType = subType;
            mt.fixedSizeSamples = fixedSizeSamples;
            mt.temporalCompression = temporalCompression;
            mt.sampleSize = sampleSize;
            if (format != null)
            {
                mt.formatType = format is VideoInfoHeader2 ? FormatType.VideoInfo2
                    : format is VideoInfoHeader ? FormatType.VideoInfo
                    : format is WaveFormatEx ? FormatType.WaveEx : FormatType.None;
                mt.formatSize = Marshal.SizeOf(format);
                mt.formatPtr = Marshal.AllocCoTaskMem(mt.formatSize);
                Marshal.StructureToPtr(format, mt.formatPtr, false);
            }
            return mt;
        }

        /// <summary>Creates a catalogued stand-in filter by its class id; throws when none is registered.</summary>
        public static object CreateObjectFromClsid(Guid clsid)
        {
            FilterCatalog.Entry entry = FilterCatalog.Find(clsid);
            if (entry == null)
            {
                throw new COMException("Class not registered: " + clsid.ToString("B"), unchecked((int)0x80040154));
            }
            return entry.Create();
        }

        public static Guid GetPinCategory(IPin pPin)
        {
            StandInPin pin = pPin as StandInPin;
            return pin == null ? Guid.Empty : pin.Category;
        }
    }

    public static class DsFindPin
    {
        public static IPin ByName(IBaseFilter vSource, string vPinName)
        {
            IPin pin;
            return vSource.FindPin(vPinName, out pin) == 0 ? pin : null;
        }

        /// <summary>
        /// The iIndex-th pin of that direction and connection status whose media type (the
        /// connection's, else the one it offers) matches; an empty guid matches any.
        /// </summary>
        public static IPin ByAttrs(IBaseFilter vSource, Guid majorType, Guid subType, Guid formatType,
            PinConnectedStatus status, PinDirection vDir, int iIndex)
        {
            foreach (StandInPin pin in PinsOf(vSource))
            {
                if (pin.Direction != vDir) continue;
                if (status == PinConnectedStatus.Connected && pin.Peer == null) continue;
                if (status == PinConnectedStatus.Unconnected && pin.Peer != null) continue;
                AMMediaType mt = pin.Connection ?? pin.OfferedType();
                Guid major = mt.majorType == Guid.Empty ? pin.MajorType : mt.majorType;
                if (majorType != Guid.Empty && major != majorType) continue;
                if (subType != Guid.Empty && mt.subType != subType) continue;
                if (formatType != Guid.Empty && mt.formatType != formatType) continue;
                if (iIndex-- == 0) return pin;
            }
            return null;
        }

        /// <summary>The first such pin; with throwIfMissing an exception instead of null.</summary>
        public static IPin ByAttrs(IBaseFilter vSource, Guid majorType, Guid subType, Guid formatType,
            PinConnectedStatus status, PinDirection vDir, bool throwIfMissing)
        {
            IPin pin = ByAttrs(vSource, majorType, subType, formatType, status, vDir, 0);
            if (pin == null && throwIfMissing) throw new COMException("No such pin", DsResults.E_NotFound);
            return pin;
        }

        private static IEnumerable<StandInPin> PinsOf(IBaseFilter filter)
        {
            StandInFilter f = filter as StandInFilter;
            return f == null ? new StandInPin[0] : f.Pins.ToArray();
        }
    }

    /// <summary>A filter of a category in the stand-in catalogue, as the device enumerator lists it.</summary>
    public class DsDevice : IDisposable
    {
        private IMoniker mon;
        private string name;

        public DsDevice(IMoniker mon)
        {
            this.mon = mon;
        }

        public IMoniker Mon { get { return mon; } }

        public string Name
        {
            get
            {
                if (name == null && mon is StandInMoniker) name = ((StandInMoniker)mon).Entry.Name;
                return name;
            }
        }

        public Guid ClassID { get { return mon is StandInMoniker ? ((StandInMoniker)mon).Entry.Clsid : Guid.Empty; } }

        public string DevicePath { get { return mon is StandInMoniker ? ((StandInMoniker)mon).DisplayName : null; } }

        /// <summary>The FOURCC the codec writes, as text (empty when it has none).</summary>
        public string VfWFourCC { get { return mon is StandInMoniker ? ((StandInMoniker)mon).Entry.FourCC ?? "" : ""; } }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            List<DsDevice> list = new List<DsDevice>();
            foreach (FilterCatalog.Entry e in FilterCatalog.Entries)
            {
                if (e.Category == filterCategory) list.Add(new DsDevice(new StandInMoniker(e)));
            }
            return list.ToArray();
        }

        public void Dispose()
        {
            if (mon != null) Marshal.ReleaseComObject(mon);
            mon = null;
            name = null;
        }
    }

    /// <summary>Registers a graph for outside inspection; the stand-in keeps a process-wide list.</summary>
    public class DsROTEntry : IDisposable
    {
        internal static readonly List<IFilterGraph> Registered = new List<IFilterGraph>();
        private IFilterGraph graph;

        public DsROTEntry(IFilterGraph graph)
        {
            this.graph = graph;
            lock (Registered) Registered.Add(graph);
        }

        public void Dispose()
        {
            lock (Registered) Registered.Remove(graph);
            graph = null;
        }
    }

    /// <summary>Base of a custom marshaler that keeps the managed object it was handed.</summary>
    public abstract class DsMarshaler : ICustomMarshaler
    {
        protected string m_cookie;
        protected object m_obj;

        public DsMarshaler(string cookie)
        {
            m_cookie = cookie;
        }

        public virtual IntPtr MarshalManagedToNative(object managedObj)
        {
            m_obj = managedObj;
            int size = GetNativeDataSize() + 3 * IntPtr.Size;
            IntPtr p = Marshal.AllocCoTaskMem(size);
            for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
            return p;
        }

        public virtual object MarshalNativeToManaged(IntPtr pNativeData)
        {
            return m_obj;
        }

        public virtual void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData != IntPtr.Zero) Marshal.FreeCoTaskMem(pNativeData);
        }

        public virtual void CleanUpManagedData(object managedObj)
        {
            m_obj = null;
        }

        public abstract int GetNativeDataSize();
    }

    internal static class NativeMethods
    {
        /// <summary>The stand-in monikers bind without a context, so none is made.</summary>
        internal static int CreateBindCtx(int reserved, out IBindCtx ppbc)
        {
            ppbc = null;
            return 0;
        }

        /// <summary>No property frames exist without Windows: reports E_NOTIMPL.</summary>
        internal static int OleCreatePropertyFrame(IntPtr hwndOwner, int x, int y, string lpszCaption, int cObjects,
            object[] ppUnk, int cPages, IntPtr pPageClsID, int lcid, int dwReserved, IntPtr pvReserved)
        {
            return DsResults.E_NOTIMPL;
        }
    }

    internal static class NativeUtil
    {
        /// <summary>Reads the named values of a stand-in moniker's property bag.</summary>
        internal static KeyValuePair<string, object>[] GetVariablesFromMoniker(IMoniker m, params string[] names)
        {
            List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
            StandInMoniker mon = m as StandInMoniker;
            if (mon != null)
            {
                foreach (string name in names)
                {
                    object value = mon.Entry.Property(name);
                    if (value != null) list.Add(new KeyValuePair<string, object>(name, value));
                }
            }
            return list.ToArray();
        }
    }
}

namespace DirectShowLib.Diagnostics
{
    /// <summary>Records exceptions that helpers catch, for the project's observer to collect.</summary>
    public static class DsDebug
    {
        private static readonly Queue<ExceptionRecord> records = new Queue<ExceptionRecord>();

        public class ExceptionRecord
        {
            public DateTime DateStamp;
            public string Message;
            public string StackTrace;
            public string ExtraText;
            public ExceptionRecord InnerException;

            internal ExceptionRecord(Exception ex, string extraText)
            {
                DateStamp = DateTime.Now;
                Message = ex.Message;
                StackTrace = ex.StackTrace;
                ExtraText = extraText;
                if (ex.InnerException != null) InnerException = new ExceptionRecord(ex.InnerException, null);
            }
        }

        public static void PrintException(Exception ex)
        {
            PrintException(ex, null);
        }

        public static void PrintException(Exception ex, string extraText)
        {
            System.Diagnostics.Trace.TraceWarning("{0}: {1} {2}", ex.GetType().Name, ex.Message, extraText);
            lock (records) records.Enqueue(new ExceptionRecord(ex, extraText));
        }

        /// <summary>The oldest record not yet taken, or null.</summary>
        public static ExceptionRecord NextRecordedException()
        {
            lock (records) return records.Count > 0 ? records.Dequeue() : null;
        }
    }

    /// <summary>Names and files of registered classes, read from the stand-in filter catalogue.</summary>
    public static class DsRegistry
    {
        public static string FriendlyNameOfGuidObject(Guid clsid)
        {
            FilterCatalog.Entry e = FilterCatalog.Find(clsid);
            return e == null ? null : e.Name;
        }

        public static string FriendlyNameOfGuidObject(IBaseFilter filter)
        {
            Guid clsid;
            return filter == null || filter.GetClassID(out clsid) != 0 ? null : FriendlyNameOfGuidObject(clsid);
        }

        public static string FileNameOfGuidObject(Guid clsid)
        {
            FilterCatalog.Entry e = FilterCatalog.Find(clsid);
            // Every catalogued class reports the path of the assembly that holds the catalogue,
            // unlike DirectShowLib, which reads the server file registered for that class.
            return e == null ? null : typeof(FilterCatalog).Assembly.Location;
        }
    }
}
