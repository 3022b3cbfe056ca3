using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DirectShowLib.Diagnostics;
using System.Diagnostics;

namespace DirectShowLib
{
    /// <summary>
    /// DsMatchingFilter stores information about a registered filter which can be used for rendering or intermediate nodes in the filtergraph.
    /// This class is similar to the Moniker passed by the IFilterMapperX interfaces.
    /// </summary>
    [DebuggerDisplay("Name={Name}")]
    public class DsMatchingFilter : IDisposable
    {
        private IMoniker mMon;
        private string mName;
        private Guid mCLSID;
        private uint mMerit;
        private uint mVersion;
        /// <summary>
        /// Release the Filter
        /// </summary>
        ~DsMatchingFilter()
        {
            // The finalizer uses the same path as Dispose. Dispose does not suppress finalization,
            // so it runs again later, finds mMon null and only clears the name.
            Dispose();
        }
        /// <summary>
        /// Construct a DsMatchingFilter Object
        /// </summary>
        /// <param name="mon"></param>
        public DsMatchingFilter(IMoniker mon)
        {
            mMon = mon;
            // A null moniker leaves Name null, CLSID empty and Merit and Version at 0.
            if (mMon != null)
            {
                ReadMonVariables();
            }
        }
        /// <summary>
        /// Moniker Object for FilterGraph
        /// </summary>
        public IMoniker Mon
        {
            [DebuggerStepThrough]
            get
            {
                return mMon;
            }
        }
        /// <summary>
        /// The Friendly Name value
        /// </summary>
        public string Name
        {
            [DebuggerStepThrough]
            get
            {
                return mName;
            }
        }
        /// <summary>
        /// CLSID of the Filter/ MediaType
        /// </summary>
        public Guid CLSID
        {
            [DebuggerStepThrough]
            get
            {
                return mCLSID;
            }
        }
        /// <summary>
        /// Merit Value of the Filter
        /// </summary>
        public uint Merit
        {
            [DebuggerStepThrough]
            get
            {
                return mMerit;
            }
        }
        /// <summary>
        /// Version of the Filter (Usually 0)
        /// </summary>
        public uint Version
        {
            [DebuggerStepThrough]
            get
            {
                return mVersion;
            }
        }
        /// <summary>
        /// Open the Filter as IBaseFilter
        /// </summary>
        /// <returns>0 on success, otherwise an error code</returns>
        public int CreateBaseFilter(out IBaseFilter flt)
        {
            // This value is returned unless binding succeeds; the Guid.Empty check and any failed
            // bind both leave it unchanged.
            int hr = unchecked((int)0x80040216);
            Guid guid;
            guid = typeof(IBaseFilter).GUID;
            if (guid == Guid.Empty)
            {
                flt = null;
                return hr;
            }
            try
            {
                object o = null;
                // The bind uses no bind context. The moniker stays owned by this object, so
                // disposing it afterwards does not affect the returned filter reference.
                Mon.BindToObject(null, null, ref guid, out o);
                flt = (IBaseFilter)o;
                hr = 0;
            }
            catch (Exception ex)
            {
                // The friendly name is looked up only to label the logged exception. If none is
                // registered, the CLSID text is used instead so the log still identifies the
                // filter.
                string name = DsRegistry.FriendlyNameOfGuidObject(CLSID);
                if (string.IsNullOrEmpty(name))
                {
                    name = "No friendly Name defined for Object:" + CLSID.ToString();
                }
                DsDebug.PrintException(ex, name);
                flt = null;
            }
            return hr;
        }
        /// <summary>
        /// Create an Array of DsMatchingFilter from an IEnumMoniker interface
        /// </summary>
        /// <param name="enumMon">Interface or null if error occured</param>
        /// <returns></returns>
        static DsMatchingFilter[] MakeArray(IEnumMoniker enumMon)
        {
            ArrayList lst = new ArrayList();
            IMoniker[] mon = new IMoniker[1];
            if (enumMon != null)
            {
                // This asks for one moniker per call and continues only while Next returns 0. Any
                // other result, including the end of the list, stops the loop.
                while (enumMon.Next(1, mon, IntPtr.Zero) == 0)
                {
                    // Each moniker is handed to a new DsMatchingFilter, which releases it on
                    // Dispose, so it is not released here.
                    lst.Add(new DsMatchingFilter(mon[0]));
                    // The slot is cleared so the array keeps no reference to a moniker that now
                    // belongs to the filter object.
                    mon[0] = null;
                }
            }
            // A null enumerator gives an empty array, not null.
            return (DsMatchingFilter[])lst.ToArray(typeof(DsMatchingFilter));
        }
        /// <summary>
        /// Create an Instance list from the DsMatchingFilter array
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public static DsBaseFilterList InstanceFilters(DsMatchingFilter[] filters)
        {
            DsBaseFilterList lst = new DsBaseFilterList();
            if (filters != null)
            {
                int hr;
                // One bind context is shared by every bind in the loop and released once in the
                // finally block.
                IBindCtx paramBindCtx = null;
                Guid uuid = typeof(IBaseFilter).GUID;
                try
                {
                    hr = NativeMethods.CreateBindCtx(0, out paramBindCtx);
                    Marshal.ThrowExceptionForHR(hr);
                    foreach (var flt in filters)
                    {
                        object obj = null;
                        try
                        {
                            // A filter that fails to bind is logged and skipped, so the result can
                            // be shorter than the input and positions need not match. A disposed
                            // entry has a null Mon, which throws here and is skipped the same way.
                            flt.Mon.BindToObject(paramBindCtx, null, ref uuid, out obj);
                            if (obj != null)
                            {
                                lst.Add((IBaseFilter)obj);
                            }
                        }
                        catch (Exception ex)
                        {
                            DsDebug.PrintException(ex);
                        }
                    }
                }
                finally
                {
                    if (paramBindCtx != null)
                    {
                        Marshal.ReleaseComObject(paramBindCtx);
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Find Filters using a matching configuration
        /// </summary>
        /// <param name="conf">Searchrequest</param>
        /// <returns>Matchings or null on error</returns>
        public static DsMatchingFilter[] GetFilters(Configuration conf)
        {
            IBindCtx paramBindCtx = null;
            IFilterMapper2 mapper = new FilterMapper2() as IFilterMapper2;
            int hr;
            IEnumMoniker enumMon = null;
            DsMatchingFilter[] filters = null;
            Guid[] inputType;
            Guid[] outputType;
            try
            {
                hr = NativeMethods.CreateBindCtx(0, out paramBindCtx);
                Marshal.ThrowExceptionForHR(hr);
                inputType = conf.MakeInputTypeArray();
                outputType = conf.MakeOutputTypeArray();
                // The counts are pairs, while the arrays hold major and sub types alternately. For
                // example, two added types give a count of 2 and an array of 4 GUIDs. When no
                // types were added, both the count and the array are null or 0. The returned
                // HRESULT is not checked, and only the enumerator is used.
                hr = mapper.EnumMatchingFilters(out enumMon, 0, conf.ExactMatch, conf.Merit, conf.InputNeeded, conf.InputTypePairCount, inputType, null, null, conf.Renderer, conf.OutputNeeded, conf.OutputTypePairCount, outputType, null, null);
                // With no enumerator the result stays null, not an empty array. Exceptions from
                // CreateBindCtx propagate only after the finally block has released what was
                // created.
                if (enumMon != null)
                {
                    filters = MakeArray(enumMon);
                }
            }
            finally
            {
                if (paramBindCtx != null)
                {
                    Marshal.ReleaseComObject(paramBindCtx);
                }
                if (enumMon != null)
                {
                    // The monikers were already taken into the array, so releasing the enumerator
                    // does not release them.
                    Marshal.ReleaseComObject(enumMon);
                }
                Marshal.ReleaseComObject(mapper);
            }
            return filters;
        }
        /// <summary>
        /// Get all Filters
        /// </summary>
        /// <returns>Matchings or null on error</returns>
        public static DsMatchingFilter[] GetAllFilters()
        {
            Configuration conf = new Configuration();
            return GetFilters(conf);
        }
        /// <summary>
        /// Compare function for Sort
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        static int CompareMerit(DsMatchingFilter a, DsMatchingFilter b)
        {
            // The arguments are swapped to sort in descending order. For example, merits 5, 9 and
            // 7 sort as 9, 7, 5.
            return b.Merit.CompareTo(a.Merit);
        }
        /// <summary>
        /// Sort the Array by Merit Value
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public static DsMatchingFilter[] SortMerit(DsMatchingFilter[] filters)
        {
            // The input array is copied and left in its original order. A null argument makes the
            // List constructor throw.
            List<DsMatchingFilter> sortList = new List<DsMatchingFilter>(filters);
            // List.Sort is not stable, so filters with equal merit may come out in any order.
            sortList.Sort(CompareMerit);
            return sortList.ToArray();
        }
        /// <summary>
        /// This reads four bytes little-endian starting at index, so index + 3 must lie inside dt.
        /// For example, bytes 01 02 00 00 give 0x0201 = 513. A high byte of 0x80 or more gives a
        /// negative int, and the callers' uint cast restores the same bits.
        /// </summary>
        private static int Read32bit(byte[] dt, int index)
        {
            int ret;
            ret = dt[index];
            ret += dt[index + 1] << 8;
            ret += dt[index + 2] << 16;
            ret += dt[index + 3] << 24;
            return ret;
        }
        private void ReadMonVariables()
        {
            IMoniker m = Mon;
            KeyValuePair<string, object>[] monData = NativeUtil.GetVariablesFromMoniker(m, "FriendlyName", "CLSID", "FilterData");
            // Merit and version are reset first so that a moniker without FilterData reports 0 for
            // both.
            mMerit = 0;
            mVersion = 0;
            foreach (KeyValuePair<string, object> pair in monData)
            {
                switch (pair.Key)
                {
                    case "FriendlyName":
                        // Name is set only from a string value. Otherwise it stays null, or keeps
                        // its earlier value.
                        if (pair.Value is string)
                        {
                            mName = (string)pair.Value;
                        }
                        break;
                    case "CLSID":
                        if (pair.Value is string)
                        {
                            try
                            {
                                // A malformed CLSID string is logged, and the CLSID keeps its
                                // previous value, which is Guid.Empty for a new object.
                                mCLSID = new Guid((string)pair.Value);
                            }
                            catch (Exception ex)
                            {
                                DsDebug.PrintException(ex);
                            }
                        }
                        break;
                    case "FilterData":
                        // The first four bytes hold the version and the next four the merit, so
                        // the data must be at least 8 bytes long.
                        byte[] data = pair.Value as byte[];
                        mVersion = (uint)Read32bit(data, 0);
                        mMerit = (uint)Read32bit(data, 4);
                        break;

                }
            }
        }
        /// <summary>
        /// Release the Object
        /// </summary>
        public void Dispose()
        {
            if (mMon != null)
            {
                Marshal.ReleaseComObject(mMon);
                // The field is cleared so that a second Dispose, or the finalizer, does not
                // release the moniker twice.
                mMon = null;
            }
            // After Dispose, Name is an empty string rather than the registered name.
            mName = "";
        }
        /// <summary>
        /// Helps with filter searches, used for FilterMapper2-EnumMatchingFilters
        /// </summary>
        public class Configuration
        {
            Merit mMerit;
            ArrayList mInputTypes;
            ArrayList mOutputTypes;
            bool mInputNeeded;
            bool mOutputNeeded;
            bool mExactMatch;
            bool mRenderer;
            /// <summary>
            /// Default Constructor
            /// </summary>
            public Configuration()
            {
                mMerit = Merit.DoNotUse;
                mInputTypes = new ArrayList();
                mOutputTypes = new ArrayList();
                mInputNeeded = false;
                mOutputNeeded = false;
                mExactMatch = false;
                mRenderer = false;
            }
            /// <summary>
            /// Merit Level to use
            /// </summary>
            public Merit Merit
            {
                [DebuggerStepThrough]
                get
                {
                    return mMerit;
                }
                set
                {
                    mMerit = value;
                }
            }
            /// <summary>
            /// Count for InputTypes not Count of Guids
            /// </summary>
            public int InputTypePairCount
            {
                [DebuggerStepThrough]
                get
                {
                    // Each added type occupies two entries, major then sub, so halving gives the
                    // number of types.
                    return mInputTypes.Count / 2;
                }
            }
            /// <summary>
            /// Count for OutputTypes not Count of Guids
            /// </summary>
            public int OutputTypePairCount
            {
                [DebuggerStepThrough]
                get
                {
                    return mOutputTypes.Count / 2;
                }
            }
            /// <summary>
            /// Expecting Input?
            /// </summary>
            public bool InputNeeded
            {
                [DebuggerStepThrough]
                get
                {
                    // Adding any input type forces this to true even if it was set to false.
                    return mInputNeeded || mInputTypes.Count > 0;
                }
                set
                {
                    mInputNeeded = value;
                }
            }
            /// <summary>
            /// Expected Output?
            /// </summary>
            public bool OutputNeeded
            {
                [DebuggerStepThrough]
                get
                {
                    // Adding any output type forces this to true even if it was set to false.
                    return mOutputNeeded || mOutputTypes.Count > 0;
                }
                set
                {
                    mOutputNeeded = value;
                }
            }
            /// <summary>
            /// Exact Matches of Filters only
            /// </summary>
            public bool ExactMatch
            {
                [DebuggerStepThrough]
                get
                {
                    return mExactMatch;
                }
                set
                {
                    mExactMatch = value;
                }
            }
            /// <summary>
            /// MustBe a Renderer?
            /// </summary>
            public bool Renderer
            {
                [DebuggerStepThrough]
                get
                {
                    return mRenderer;
                }
                set
                {
                    mRenderer = value;
                }
            }
            /// <summary>
            /// Creates an Array of the input types or null if empty
            /// </summary>
            /// <returns></returns>
            public Guid[] MakeInputTypeArray()
            {
                if (mInputTypes.Count == 0)
                    return null;
                return (Guid[])mInputTypes.ToArray(typeof(Guid));
            }
            /// <summary>
            /// Creates an Array of the output types or null if empty
            /// </summary>
            /// <returns></returns>
            public Guid[] MakeOutputTypeArray()
            {
                if (mOutputTypes.Count == 0)
                    return null;
                return (Guid[])mOutputTypes.ToArray(typeof(Guid));
            }
            /// <summary>
            /// Add an InputType to Search for
            /// </summary>
            /// <param name="majorType"></param>
            /// <param name="subType"></param>
            public void AddInputType(Guid majorType, Guid subType)
            {
                // The major type must come before the sub type, because the array is passed to the
                // mapper as consecutive pairs.
                mInputTypes.Add(majorType);
                mInputTypes.Add(subType);
            }
            /// <summary>
            /// Add an OutputType to Search for
            /// </summary>
            /// <param name="majorType"></param>
            /// <param name="subType"></param>
            public void AddOutputType(Guid majorType, Guid subType)
            {
                mOutputTypes.Add(majorType);
                mOutputTypes.Add(subType);
            }
            /// <summary>
            /// Add wildcard input for videos
            /// </summary>
            public void AddVideoInputType()
            {
                // MediaSubType.Null serves as the wildcard subtype, so only the major type has to
                // match.
                AddInputType(MediaType.Video, MediaSubType.Null);
            }
            /// <summary>
            /// Add wildcard output for videos
            /// </summary>
            public void AddVideoOutputType()
            {
                AddOutputType(MediaType.Video, MediaSubType.Null);
            }
            /// <summary>
            /// Add wildcard input for audio
            /// </summary>
            public void AddAudioInputType()
            {
                AddInputType(MediaType.Audio, MediaSubType.Null);
            }
            /// <summary>
            /// Add wildcard output for audio
            /// </summary>
            public void AddAudioOutputType()
            {
                AddOutputType(MediaType.Audio, MediaSubType.Null);
            }
            /// <summary>
            /// Add wildcard input for stream data
            /// </summary>
            public void AddStreamInputType()
            {
                AddInputType(MediaType.Stream, MediaSubType.Null);
            }
            /// <summary>
            /// Add wildcard output for stream data
            /// </summary>
            public void AddStreamOutputType()
            {
                AddOutputType(MediaType.Stream, MediaSubType.Null);
            }
            /// <summary>
            /// Return a Splitter Arguments Instance
            /// </summary>
            public static Configuration Splitter
            {
                get
                {
                    Configuration conf = new Configuration();
                    // This matches filters that take stream input and have at least one output of
                    // any type.
                    conf.AddStreamInputType();
                    conf.OutputNeeded = true;
                    return conf;
                }
            }
            /// <summary>
            /// Return a Multiplexer Arguments Instance
            /// </summary>
            public static Configuration Multiplexer
            {
                get
                {
                    Configuration conf = new Configuration();
                    // This matches filters that produce stream output and have at least one input
                    // of any type.
                    conf.AddStreamOutputType();
                    conf.InputNeeded = true;
                    return conf;
                }
            }
            /// <summary>
            /// Return a videorenderer Arguments Instance
            /// </summary>
            public static Configuration VideoRenderer
            {
                get
                {
                    Configuration conf = new Configuration();
                    conf.Renderer = true;
                    conf.AddVideoInputType();
                    return conf;
                }
            }
            /// <summary>
            /// Return an audiorenderer Arguments Instance
            /// </summary>
            public static Configuration AudioRenderer
            {
                get
                {
                    Configuration conf = new Configuration();
                    conf.Renderer = true;
                    conf.AddAudioInputType();
                    return conf;
                }
            }
        };

    }
}
