/*
 * Builds the encoding half of a DirectShow graph: it takes the audio and video sources that feed
 * the graph's renderers, removes those renderers, adds an output chain of optional encoders, a
 * multiplexer and a file sink, and connects the sources to that chain. Most Build methods run the
 * same sequence: correct the suffix, test that the target can be written, create the output
 * filters, take over the sources, connect them, apply encoder settings, then seal. Each Build
 * method ends, even on failure, by recomputing GraphStatus, GraphRequirements and LastError from
 * which streams reached the mux. Every filter reference sits in a field paired with flags that say
 * whether this object must release the COM object and whether the filter is in the graph, so the
 * Add, Remove and Delete helpers can be repeated and Clear, Reset and Dispose release only what
 * the builder owns. SettingData supplies field order and pixel aspect, which become codec-API
 * values, Windows Media profile XML and header aspect ratios.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using DirectShowLib;
using System.Diagnostics;
using System.ComponentModel;
using DirectShowLib.WmStub01;
using DirectShowLib.Dmo;
using DirectShowLib.Conversion.Ati;
using DirectShowLib.Conversion.Diagnostics;



namespace DirectShowLib.Conversion
{
    public class EncodeGraphBuilder: IDisposable
    {
        /// <summary>
        /// Receives every diagnostic event. Init and the Observer setter both substitute
        /// Observer.Default, so this is never null after construction and code here calls it
        /// without checks.
        /// </summary>
        private Observer mObserver = null;
        /// <summary>
        /// Created in Init with aspect ratio and field order unset; disposed by Cleanup.
        /// </summary>
        private SettingData mSettings = null;

        /// <summary>
        /// Graph that all filters are added to, removed from and connected in. With the
        /// parameterless constructor it stays null until SetGraphBuilder, and every AddFilter,
        /// RemoveFilter and connect path dereferences it.
        /// </summary>
        private DSGraphBuilder mGraphBilder = null;
        private IBaseFilter mMuxFilter = null;
        private IFileSinkFilter mFileSinkFilter = null;
        private IBaseFilter mVideoCodecFilter = null;
        private IBaseFilter mAudioCodecFilter = null;
        private IBaseFilter mVideoSourceFilter = null;
        private IBaseFilter mAudioSourceFilter = null;

        /// <summary>
        /// Starts as Error, so GraphStatus, ProductionRequirementsError and ThrowException report a
        /// failure until a Build method has run UpdateProductionProperties.
        /// </summary>
        private ProductionStatus mProductionStatus = ProductionStatus.Error;
        private ProductionRequirements mProductionRequirements = ProductionRequirements.None;
        private ConversionError mLastError = ConversionError.None;

        /// <summary>
        /// Set only after a stream's connection to the mux returned a success code, and cleared
        /// whenever the mux or that stream's encoder is removed. ConnectAVSourceToMux uses them to
        /// skip streams that are already connected.
        /// </summary>
        private bool mVideoConnectedToMux = false;
        private bool mAudioConnectedToMux = false;

        private bool mAutoCorrectSuffix = false;

        /// <summary>
        /// Native helper that creates the buffer-pass callback attached to the Windows Media
        /// writer's video input in ConfigAsfProfile; interlaceFlags and par are the packed values
        /// computed there. If the DLL or entry point cannot be loaded the call throws, and
        /// ConfigAsfProfile catches that.
        /// </summary>
        [DllImport("DirectShowCUtil.dll", EntryPoint = "CreateAMWMBufferPassCallback")]
        private static extern int CreateAMWMBufferPassCallback(int interlaceFlags, int par, out IAMWMBufferPassCallback ppv);

        #region Init / Dispose
        /// <summary>
        /// Initializes all member variables, es. Only for internal use
        /// </summary>
        private void Init()
        {
            // Status is reset first, so a fresh builder reports Error with LastError None until a
            // build runs.
            ClearProductionProperties();
            mSettings = new SettingData(this);
            mObserver = Observer.Default;
            // Builds start with the ForSafeBuilds weight configuration; callers may replace it
            // through the Weights property.
            Weights = WeightConfiguration.ForSafeBuilds;
        }



        /// <summary>
        /// Ownership and membership flags, set together with the filter fields by the Set*Filter
        /// methods. NeedRelease* means this object calls Marshal.ReleaseComObject on the filter
        /// when deleting or cleaning up; *IsAdded means the filter is in the graph, which keeps the
        /// Add and Remove helpers from adding or removing it twice. Source filters have no IsAdded
        /// flag because this class never adds them to the graph or removes them from it.
        /// </summary>
        private bool NeedReleaseMuxFilter = false;
        private bool NeedReleaseFileSinkFilter = false;
        private bool NeedReleaseVideoCodecFilter = false;
        private bool NeedReleaseAudioCodecFilter = false;
        private bool NeedReleaseVideoSourceFilter = false;
        private bool NeedReleaseAudioSourceFilter = false;
        private bool MuxFilterIsAdded = false;
        private bool FileSinkFilterIsAdded = false;
        private bool VideoCodecFilterIsAdded = false;
        private bool AudioCodecFilterIsAdded = false;

        /// <summary>
        /// Runs the same Cleanup as Dispose. Cleanup nulls every filter field, so when the
        /// finalizer runs after Dispose it finds nothing left to release.
        /// </summary>
        ~EncodeGraphBuilder()
        {
            Cleanup();
        }

        /// <summary>
        /// Releases the filters this object owns and disposes Settings. The DSGraphBuilder is only
        /// unreferenced, not released, and filters stay in the graph.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
        }

        /// <summary>
        /// Release all DirectShow Objects and reset them to null
        /// </summary>
        private void Cleanup()
        {
            // Each filter is released only when it was marked as owned through the needReleaseCom
            // argument of its Set method. Sources handed in by a RenderGraphBuilder are skipped,
            // and so is the WMV writer's mux field, which shares its object with the owned sink
            // field.
            if ((NeedReleaseVideoCodecFilter) && (mVideoCodecFilter != null))
            { Marshal.ReleaseComObject(mVideoCodecFilter); }
            if ((NeedReleaseAudioCodecFilter) && (mAudioCodecFilter != null))
            { Marshal.ReleaseComObject(mAudioCodecFilter); }
            if ((NeedReleaseFileSinkFilter) && (mFileSinkFilter != null))
            { Marshal.ReleaseComObject(mFileSinkFilter); }
            if ((NeedReleaseMuxFilter) && (mMuxFilter != null))
            { Marshal.ReleaseComObject(mMuxFilter); }
            if ((NeedReleaseVideoSourceFilter) && (mVideoSourceFilter != null))
            { Marshal.ReleaseComObject(mVideoSourceFilter); }
            if ((NeedReleaseAudioSourceFilter) && (mAudioSourceFilter != null))
            { Marshal.ReleaseComObject(mAudioSourceFilter); }

            // Fields are cleared after the releases so that a repeated Cleanup cannot release the
            // same runtime callable wrapper again. The filters are not removed from the graph.
            mGraphBilder = null;
            mMuxFilter = null;
            mFileSinkFilter = null;
            mVideoCodecFilter = null;
            mAudioCodecFilter = null;
            mVideoSourceFilter = null;
            mAudioSourceFilter = null;
            mVideoConnectedToMux = false;
            mAudioConnectedToMux = false;

            if (mSettings != null)
            { mSettings.Dispose(); }
        }
        #endregion Init / Dispose


        /// <summary>
        /// A new helper is created on each access, so it always writes to whichever Observer is
        /// current at that moment.
        /// </summary>
        internal ConnectUtil ConnectUtil
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return new ConnectUtil(Observer); }
        }

        /// <summary>
        /// Containes the EncodeGraphBuilder the IBaseFilter of the MUX, not SealConstruction() called.
        /// Normally true after the creation of the EncodeGraphBuilder
        /// </summary>
        [Browsable(false)]
        public bool UnderConstruction { [System.Diagnostics.DebuggerStepThrough]get { return mUnderConstruction; } }
        /// <summary>
        /// True from construction and again after Clear; SealConstruction turns it off as the last
        /// step of a Build.
        /// </summary>
        private bool mUnderConstruction = true;

        /// <summary>
        /// In areas where the weight of the Graph is important, eg
        /// when choosing a MUX or an Encoder. 
        /// This turns a some bad certified components, but was not set
        /// to be recognized for a range of other components.
        /// e.g: Would the use of an KLMD Codec or Muxer would lead
        /// to a crash, uses the Weights = true a other variant.
        /// To disable the Weights configuration to null 
        /// or to be set with a class that has no more attribute
        /// </summary>
        [Browsable(false)]
        public WeightConfiguration Weights { get; set; }


        /// <summary>
        /// Observer for the events of the EncodeGraph
        /// </summary>
        [Browsable(false)]
        public Observer Observer { 
            [System.Diagnostics.DebuggerStepThrough]get { return mObserver; } 
            set {
                // Null is replaced by Observer.Default, which keeps the field usable without null
                // checks.
                if (value == null) { mObserver = Observer.Default; }
                else { mObserver = value; }
            } 
        }

        /// <summary>
        /// DirectShow Graph-Building Object
        /// </summary>
        [Browsable(false)]
        public DSGraphBuilder GraphBuilder 
        { 
            [System.Diagnostics.DebuggerStepThrough]get { return mGraphBilder; }
            private set { SetGraphBuilder(value); }
        }

        /// <summary>
        /// DirectShow MUX, Stream Filter
        /// </summary>
        [Browsable(false)]
        public IBaseFilter MuxFilter { [System.Diagnostics.DebuggerStepThrough]get { return mMuxFilter; } }
        /// <summary>
        /// DirectShow FILE Sink
        /// </summary>
        [Browsable(false)]
        public IFileSinkFilter FileSinkFilter { [System.Diagnostics.DebuggerStepThrough]get { return mFileSinkFilter; } }

        /// <summary>
        /// DirectShow Video Codec Encoder
        /// </summary>
        [Browsable(false)]
        public IBaseFilter VideoCodecFilter { [System.Diagnostics.DebuggerStepThrough]get { return mVideoCodecFilter; } }

        /// <summary>
        /// DirectShow Audio Codec Encoder
        /// </summary>
        [Browsable(false)]
        public IBaseFilter AudioCodecFilter { [System.Diagnostics.DebuggerStepThrough]get { return mAudioCodecFilter; } }

        /// <summary>
        /// DirectShow Video Source
        /// </summary>
        [Browsable(false)]
        public IBaseFilter VideoSourceFilter { [System.Diagnostics.DebuggerStepThrough]get { return mVideoSourceFilter; } }
        /// <summary>
        /// DirectShow Audio Source
        /// </summary>
        [Browsable(false)]
        public IBaseFilter AudioSourceFilter { [System.Diagnostics.DebuggerStepThrough]get { return mAudioSourceFilter; } }

        /// <summary>
        /// Behavior of the EncodeGraph
        /// </summary>
        [Browsable(false)]
        public EncodeGraphBuilderBehavior Behavior
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mBehavior; }
            set
            {
                // Null resets to a default behavior object, so ConnectAVSourceToMux can read
                // Behavior without a null check.
                if (value == null)
                { mBehavior = new EncodeGraphBuilderBehavior(); }
                else { mBehavior = value; }
            }
        }
        /// <summary>
        /// Behavior flags consulted while connecting; ConnectAVSourceToMux_CancelAudio is the flag
        /// read in this class.
        /// </summary>
        private EncodeGraphBuilderBehavior mBehavior = new EncodeGraphBuilderBehavior();


        /// <summary>
        /// Settings for the build of Graph
        /// </summary>
        [Category("Definition")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SettingData Settings { [System.Diagnostics.DebuggerStepThrough]get { return mSettings; } }

        /// <summary>
        /// When a Video-Source, it is connecting, otherwise the BuildGrap method exits
        /// </summary>
        [Category("Definition")]
        [DefaultValue(true)]
        public bool RequireVideo { [System.Diagnostics.DebuggerStepThrough]get { return mRequireVideo; } set { mRequireVideo = value; } }
        /// <summary>
        /// Read only by UpdateProductionProperties: when true, a build whose video did not reach
        /// the mux ends as Error with VideoNotEncodable instead of a warning, and this includes a
        /// build with no video source at all.
        /// </summary>
        private bool mRequireVideo = true;
        
        /// <summary>
        /// When a audio source, This is connected to the MUX, otherwise the BuildGrap method exits
        /// </summary>
        [Category("Definition")]
        [DefaultValue(true)]
        public bool RequireAudio { [System.Diagnostics.DebuggerStepThrough]get { return mRequireAudio; } set { mRequireAudio = value; } }
        /// <summary>
        /// Audio counterpart of mRequireVideo: when true, missing or unconnected audio makes the
        /// build an Error with AudioNotEncodable.
        /// </summary>
        private bool mRequireAudio = true;

        /// <summary>
        /// When true, each Build method replaces the output file's extension with that of its
        /// container (avi, mpg, wmv or mp4) before the writability check.
        /// </summary>
        [Category("Definition")]
        [DefaultValue(false)]
        public bool AutoCorrectSuffix { [System.Diagnostics.DebuggerStepThrough]get { return mAutoCorrectSuffix; } set { mAutoCorrectSuffix = value; } }


        [Category("Status")]
        public bool HasVideoSource
        {
            // True once a source is set, whether it came from a RenderGraphBuilder or was taken
            // from a renderer's input.
            get { return VideoSourceFilter != null; }
        }

        [Category("Status")]
        public bool HasAudioSource
        {
            get { return AudioSourceFilter != null; }
        }
        
        [Category("Status")]
        public bool VideoConnectedToMux { get { return mVideoConnectedToMux; } }
        [Category("Status")]
        public bool AudioConnectedToMux { get { return mAudioConnectedToMux; } }


        /// <summary>
        /// Short version of GraphStatus == ProductionStatus.Error
        /// </summary>
        [Category("Status")]
        public bool ProductionRequirementsError
        {
            // Also true on a new or cleared builder, because ClearProductionProperties sets the
            // status to Error.
            get { return GraphStatus == ProductionStatus.Error; }
        }

        /// <summary>
        /// Status of the Build-Method
        /// </summary>
        [Category("Status")]
        public ProductionStatus GraphStatus { [System.Diagnostics.DebuggerStepThrough]get { return mProductionStatus; } }

        /// <summary>
        /// Requests the Build-Method
        /// </summary>
        [Category("Status")]
        public ProductionRequirements GraphRequirements { [System.Diagnostics.DebuggerStepThrough]get { return mProductionRequirements; } }

        /// <summary>
        /// Contained in a non-valid GraphStatus, the error code
        /// </summary>
        [Category("Status")]
        public ConversionError LastError 
        { 
            [System.Diagnostics.DebuggerStepThrough]get { return mLastError; } 
            private set { mLastError = value; }
        }



        
        /// <summary>
        /// Description for Form
        /// </summary>
        [Category("Media Info")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SimplifyMediaInfo VideoMediaInfo { get { return SimplifyMediaInfo.FromPin(VideoSourceFilter, PinDirection.Output, MediaType.Video); } }

        /// <summary>
        /// Description for Form
        /// </summary>
        [Category("Media Info")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SimplifyMediaInfo AudioMediaInfo { get { return SimplifyMediaInfo.FromPin(AudioSourceFilter, PinDirection.Output, MediaType.Audio); } }

        /// <summary>
        /// Description for Form
        /// </summary>
        [Category("Media Info")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SimplifyMediaInfo EncodedVideoMediaInfo { get { return SimplifyMediaInfo.FromPin(VideoCodecFilter, PinDirection.Output, MediaType.Video); } }

        /// <summary>
        /// Description for Form
        /// </summary>
        [Category("Media Info")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SimplifyMediaInfo EncodedAudioMediaInfo { get { return SimplifyMediaInfo.FromPin(AudioCodecFilter, PinDirection.Output, MediaType.Audio); } }

        /// <summary>
        /// Description for Form
        /// </summary>
        [Category("Media Info")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SimplifyMediaInfo StreamMediaInfo { get { return SimplifyMediaInfo.FromPin(MuxFilter, PinDirection.Output, MediaType.Stream); } }



        



        /// <summary>
        /// Writes configuration of the DirectShow-Graph to the Observer
        /// </summary>
        public void ObserverWriteGraph()
        { Observer.WriteEvent(ObserverInterest.Normal, GraphBuilder, "Encode-Graph"); }

        /// <summary>
        /// Allows again creetate a graph after Build again
        /// </summary>
        public void SealConstruction()
        { mUnderConstruction = false; }










        /// <summary>
        /// Constructor
        /// </summary>
        public EncodeGraphBuilder(DSGraphBuilder graphBuilder)
        {
            // Init does not touch mGraphBilder, so the graph stored here survives initialization.
            mGraphBilder = graphBuilder;
            Init();
        }

        /// <summary>
        /// Leaves GraphBuilder null; SetGraphBuilder must be called before any method that adds,
        /// removes or connects filters.
        /// </summary>
        public EncodeGraphBuilder()
        {
            Init();
        }

        /// <summary>
        /// Method sets the DirectShow Graph Builder
        /// </summary>
        public void SetGraphBuilder(DSGraphBuilder graphBuilder)
        {
            // Only replaces the reference. Filters already added to a previous graph and their
            // IsAdded flags are left as they are.
            mGraphBilder = graphBuilder;
        }

        /// <summary>
        /// Method sets the Mux-Filter
        /// </summary>
        /// <param name="muxFilter">The MUX-Filter Object</param>
        /// <param name="needReleaseCom">true when it need to release a Com-responsible</param>
        /// <param name="isAdded">true if Filter are added into the IFilterGraph</param>
        public void SetMuxFilter(IBaseFilter muxFilter, bool needReleaseCom, bool isAdded)
        {
            // Stores the mux and its flags without touching the graph. A mux held here before is
            // neither removed nor released; DeleteMuxFilter does that.
            NeedReleaseMuxFilter = needReleaseCom;
            MuxFilterIsAdded = isAdded;
            mMuxFilter = muxFilter;
        }

        /// <summary>
        /// Method sets the File-Sink-Filter
        /// </summary>
        /// <param name="fileSinkFilter">The File-Sink-Filter</param>
        /// <param name="needReleaseCom">true when it need to release a Com-responsible</param>
        /// <param name="isAdded">true if Filter are added into the IFilterGraph</param>
        public void SetFileSinkFilter(IFileSinkFilter fileSinkFilter, bool needReleaseCom, bool isAdded)
        {
            // The sink may be the same COM object as the mux, as in CreateWmvOutputFileFilter; its
            // flags are kept separately, and DeleteMuxFilter takes the shared case into account.
            NeedReleaseFileSinkFilter = needReleaseCom;
            FileSinkFilterIsAdded = isAdded;
            mFileSinkFilter = fileSinkFilter;
        }

        /// <summary>
        /// Method sets the Video-Codec-Filter
        /// </summary>
        /// <param name="videoCodecFilter">The Video-Encoder</param>
        /// <param name="needReleaseCom">true when it need to release a Com-responsible</param>
        /// <param name="isAdded">true if Filter are added into the IFilterGraph</param>
        public void SetVideoCodecFilter(IBaseFilter videoCodecFilter, bool needReleaseCom, bool isAdded)
        {
            // Used both for codecs created from a device moniker and for encoders built directly
            // by the Create*OutputFileFilter methods; every call in this class passes true for
            // both flags.
            NeedReleaseVideoCodecFilter = needReleaseCom;
            VideoCodecFilterIsAdded = isAdded;
            mVideoCodecFilter = videoCodecFilter;
        }

        /// <summary>
        /// Method sets the Audio-Codec-Filter
        /// </summary>
        /// <param name="audioCodecFilter">The Audio-Encoder</param>
        /// <param name="needReleaseCom">true when it need to release a Com-responsible</param>
        /// <param name="isAdded">true if Filter are added into the IFilterGraph</param>
        public void SetAudioCodecFilter(IBaseFilter audioCodecFilter, bool needReleaseCom, bool isAdded)
        {
            NeedReleaseAudioCodecFilter = needReleaseCom;
            AudioCodecFilterIsAdded = isAdded;
            mAudioCodecFilter = audioCodecFilter;
        }

        /// <summary>
        /// Method sets the Video-Source-Filter
        /// </summary>
        /// <param name="srcFilter">The Video-Input</param>
        /// <param name="needReleaseCom">true when it need to release a Com-responsible</param>
        public void SetVideoSourceFilter(IBaseFilter srcFilter, bool needReleaseCom)
        {
            // Setting a source also disconnects all of its output pins, so a source that still fed
            // a renderer or an earlier encoder is free for ConnectAVSourceToMux. The source stays
            // in the graph where it already was.
            NeedReleaseVideoSourceFilter = needReleaseCom;
            mVideoSourceFilter = srcFilter;
            DsConnect.DisconnectFilterPins(srcFilter, PinDirection.Output);
        }

        /// <summary>
        /// Method sets the Audio-Source-Filter
        /// </summary>
        /// <param name="srcFilter">The Audio-Input</param>
        /// <param name="needReleaseCom">true when it need to release a Com-responsible</param>
        public void SetAudioSourceFilter(IBaseFilter srcFilter, bool needReleaseCom)
        {
            // Same as the video case: all output pins of the new audio source are disconnected at
            // once.
            NeedReleaseAudioSourceFilter = needReleaseCom;
            mAudioSourceFilter = srcFilter;
            DsConnect.DisconnectFilterPins(srcFilter, PinDirection.Output);
        }

        /// <summary>
        /// Called by ConnectAVSourceToMux after a successful connection; public so that a caller
        /// connecting a stream itself can record it for UpdateProductionProperties.
        /// </summary>
        public void SetVideoConnectedToMux() { mVideoConnectedToMux = true; }
        public void SetAudioConnectedToMux() { mAudioConnectedToMux = true; }





        /// <summary>
        /// Per-process caches of the installed compressor lists, filled on first access and never
        /// refreshed, so codecs installed later are not seen while the process runs.
        /// </summary>
        private static DsDevice[] mVfWVideoCodec = null;
        private static DsDevice[] mVfWAudioCodec = null;

        public static DsDevice[] VfWVideoCodecs
        {
            get
            {
                if (mVfWVideoCodec == null)
                { mVfWVideoCodec = MakeVfWVideoCodecArray(); }
                return mVfWVideoCodec;
            }
        }

        public static DsDevice[] VfWAudioCodecs
        {
            get
            {
                if (mVfWAudioCodec == null)
                { mVfWAudioCodec = MakeVfWAudioCodecArray(); }
                return mVfWAudioCodec;
            }
        }

        /// <summary>
        /// Method to determine all Video-Codecs which are installed in Global
        /// </summary>
        /// <returns>Array with DirectShowLib.DsDevice</returns>
        private static DsDevice[] MakeVfWVideoCodecArray()
        {
            // Enumerates the DirectShow video compressor filter category.
            return DsDevice.GetDevicesOfCat(FilterCategory.VideoCompressorCategory);
        }

        /// <summary>
        /// Method to determine all Audio-Codecs which are installed in Global
        /// </summary>
        /// <returns>Array with DirectShowLib.DsDevice</returns>
        private static DsDevice[] MakeVfWAudioCodecArray()
        {
            // Enumerates the DirectShow audio compressor filter category.
            return DsDevice.GetDevicesOfCat(FilterCategory.AudioCompressorCategory);
        }

        /// <summary>
        /// Method to determine all Codecs which by the name
        /// </summary>
        /// <param name="codecs">Array with Codecs</param>
        /// <param name="name">Search-Key</param>
        /// <returns>DirectShowLib.DsDevice if found, else null</returns>
        public static DsDevice FindVfWCodecByName(DsDevice[] codecs, string name)
        {
            // Two passes: first a case-insensitive friendly-name match under the current culture;
            // only if none matches and the key has exactly four characters, a second pass compares
            // it with each device's FourCC. A four-letter key that is no device's full name is
            // therefore tried as a FourCC, while a five-letter key returns null after the first
            // pass. name must not be null, since its Length is read.
            foreach (DsDevice c in codecs)
            { if (string.Equals(c.Name, name, StringComparison.CurrentCultureIgnoreCase)) { return c; } }
            if (name.Length == 4)
            {
                foreach (DsDevice c in codecs)
                { if (string.Equals(c.VfWFourCC, name, StringComparison.CurrentCultureIgnoreCase)) { return c; } }
            }
                return null;
        }

        /// <summary>
        /// Returns the first device whose path matches, ignoring case under the invariant culture,
        /// or null.
        /// </summary>
        public static DsDevice FindVfWCodecByDevicePath(DsDevice[] codecs, string devicePath)
        {
            foreach (DsDevice c in codecs)
            {
                if (string.Equals(c.DevicePath, devicePath, StringComparison.InvariantCultureIgnoreCase))
                { return c; }
            }
            return null;
        }

        /// <summary>
        /// Both checks go through the cached lists, so only the first call pays for the device
        /// enumeration.
        /// </summary>
        public static bool VfWVideoCodecExists(string name) { return FindVfWCodecByName(VfWVideoCodecs, name) != null; }
        public static bool VfWAudioCodecExists(string name) { return FindVfWCodecByName(VfWAudioCodecs, name) != null; }

        

        /// <summary>
        /// Removes the current MUX-Filter from st IFilterGraph and resetted the Pins
        /// </summary>
        public void MuxFilterRemoveFromGraphBuilder()
        {
            // Removal is tried only while the mux is marked as added; a failed RemoveFilter throws
            // and leaves the flag set. The stream flags are cleared in every case, because a mux
            // out of the graph has no connected inputs.
            if ((MuxFilterIsAdded) && (MuxFilter != null))
            {
                int hr = GraphBuilder.RemoveFilter(MuxFilter);
                DsError.ThrowExceptionForHR(hr);
                MuxFilterIsAdded = false;
            }
            mVideoConnectedToMux = false;
            mAudioConnectedToMux = false;
        }

        public void DeleteMuxFilter()
        {
            MuxFilterRemoveFromGraphBuilder();
            // The ASF writer is mux and sink in one filter: removing the mux took it out.
            if ((object)mFileSinkFilter == (object)mMuxFilter) { FileSinkFilterIsAdded = false; }
            FileSinkFilterRemoveFromGraphBuilder();
            // The mux and sink are removed from the graph before either reference is released, so
            // RemoveFilter never gets an object this class has already released. For the WMV
            // writer the mux flag is false and the sink flag true, so the shared object is
            // released once, through the sink.
            if ((NeedReleaseMuxFilter) && (mMuxFilter != null)) { Marshal.ReleaseComObject(mMuxFilter); }
            if ((NeedReleaseFileSinkFilter) && (mFileSinkFilter != null)) { Marshal.ReleaseComObject(mFileSinkFilter); }
            mMuxFilter = null;
            mFileSinkFilter = null;
            MuxFilterIsAdded = false;
            FileSinkFilterIsAdded = false;
            mVideoConnectedToMux = false;
            mAudioConnectedToMux = false;
        }

        /// <summary>
        /// Adds the current MUX-Filter into the IFilterGraph
        /// </summary>
        public void MuxFilterAddToGraphBuilder()
        {
            // Guarded by MuxFilterIsAdded, so calling it after a Create method, which has already
            // added the mux, does nothing.
            if ((!MuxFilterIsAdded) && (MuxFilter != null))
            {
                int hr = GraphBuilder.AddFilter(MuxFilter, "Mux");
                DsError.ThrowExceptionForHR(hr);
                MuxFilterIsAdded = true;
            }
        }

        public void FileSinkFilterRemoveFromGraphBuilder()
        {
            if ((FileSinkFilterIsAdded) && (FileSinkFilter != null))
            {
                // The sink is stored as IFileSinkFilter and cast back to IBaseFilter, which every
                // sink created in this class also implements.
                int hr = GraphBuilder.RemoveFilter((IBaseFilter)FileSinkFilter);
                DsError.ThrowExceptionForHR(hr);
                FileSinkFilterIsAdded = false;
            }
        }

        public void FileSinkFilterAddToGraphBuilder()
        {
            if ((!FileSinkFilterIsAdded) && (FileSinkFilter != null))
            {
                int hr = GraphBuilder.AddFilter((IBaseFilter)FileSinkFilter, "FileSink");
                DsError.ThrowExceptionForHR(hr);
                FileSinkFilterIsAdded = true;
            }
        }

        /// <summary>
        /// Removes the current Video-Codec Filter from st IFilterGraph and resetted the Pins
        /// </summary>
        public void VideoCodecFilterRemoveFromGraphBuilder()
        {
            // All pins of the codec are disconnected even when it is not marked as added, since
            // either side may still be linked. That breaks the video path, so the video stream is
            // marked as no longer connected to the mux.
            if (VideoCodecFilter != null)
            {
                DsConnect.DisconnectFilterPins(VideoCodecFilter);
                mVideoConnectedToMux = false;
            }
            if ((VideoCodecFilterIsAdded) && (VideoCodecFilter != null))
            {
                int hr = GraphBuilder.RemoveFilter(VideoCodecFilter);
                DsError.ThrowExceptionForHR(hr);
                VideoCodecFilterIsAdded = false;
            }
        }

        public void DeleteVideoCodecFilter()
        {
            // Removes, then releases if owned, then forgets the codec; the source and the mux stay
            // in place.
            VideoCodecFilterRemoveFromGraphBuilder();
            if ((NeedReleaseVideoCodecFilter) && (mVideoCodecFilter != null)) { Marshal.ReleaseComObject(mVideoCodecFilter); }
            mVideoCodecFilter = null;
        }

        /// <summary>
        /// Adds the current Video-Codec Filter into the IFilterGraph
        /// </summary>
        public void VideoCodecFilterAddToGraphBuilder()
        {
            if ((!VideoCodecFilterIsAdded) && (VideoCodecFilter != null))
            {
                int hr = GraphBuilder.AddFilter(VideoCodecFilter, "VideoCodec");
                DsError.ThrowExceptionForHR(hr);
                VideoCodecFilterIsAdded = true;
            }
        }

        /// <summary>
        /// Used by Clear so the sources can be connected to a new output chain later.
        /// </summary>
        public void DisconnectVideoSourceFilterOutputPins()
        {
            if (VideoSourceFilter != null)
            {
                DsConnect.DisconnectFilterPins(VideoSourceFilter, PinDirection.Output);
            }
        }

        public void DisconnectAudioSourceFilterOutputPins()
        {
            if (AudioSourceFilter != null)
            {
                DsConnect.DisconnectFilterPins(AudioSourceFilter, PinDirection.Output);
            }
        }

        /// <summary>
        /// Private: only Reset drops the sources. The output pins are disconnected before the
        /// release, so no link from a released source stays in the graph.
        /// </summary>
        private void DeleteVideoSourceFilter()
        {
            if (mVideoSourceFilter != null)
            {
                DisconnectVideoSourceFilterOutputPins();
                if (NeedReleaseVideoSourceFilter)
                { Marshal.ReleaseComObject(mVideoSourceFilter); }
            }
            mVideoSourceFilter = null;
        }

        private void DeleteAudioSourceFilter()
        {
            if (mAudioSourceFilter != null)
            {
                DisconnectAudioSourceFilterOutputPins();
                if (NeedReleaseAudioSourceFilter)
                { Marshal.ReleaseComObject(mAudioSourceFilter); }
            }
            mAudioSourceFilter = null;
        }

        /// <summary>
        /// Removes the current Audio-Codec Filter from st IFilterGraph and resetted the Pins
        /// </summary>
        public void AudioCodecFilterRemoveFromGraphBuilder()
        {
            // Audio counterpart of VideoCodecFilterRemoveFromGraphBuilder: disconnecting the codec
            // breaks the audio path, so the audio stream flag is cleared.
            if (AudioCodecFilter != null)
            {
                DsConnect.DisconnectFilterPins(AudioCodecFilter);
                mAudioConnectedToMux = false;
            }
            if ((AudioCodecFilterIsAdded) && (AudioCodecFilter != null))
            {
                int hr = GraphBuilder.RemoveFilter(AudioCodecFilter);
                DsError.ThrowExceptionForHR(hr);
                AudioCodecFilterIsAdded = false;
            }
        }

        public void DeleteAudioCodecFilter()
        {
            AudioCodecFilterRemoveFromGraphBuilder();
            if ((NeedReleaseAudioCodecFilter) && (mAudioCodecFilter != null)) { Marshal.ReleaseComObject(mAudioCodecFilter); }
            mAudioCodecFilter = null;
        }

        /// <summary>
        /// Adds the current Audio-Codec Filter into the IFilterGraph
        /// </summary>
        public void AudioCodecFilterAddToGraphBuilder()
        {
            if ((!AudioCodecFilterIsAdded) && (AudioCodecFilter != null))
            {
                int hr = GraphBuilder.AddFilter(AudioCodecFilter, "AudioCodec");
                DsError.ThrowExceptionForHR(hr);
                AudioCodecFilterIsAdded = true;
            }
        }


        /// <summary>
        /// Sets an Video-CodecFilter with codecDevice and Name for VFE-Encode-Video-Codecs
        /// </summary>
        /// <param name="codecDevice">DirectShowLib.DsDevice</param>
        public void AddVideoCodecFilter(DsDevice codecDevice)
        {
            // AddSourceFilterForMoniker both creates the filter from the device moniker and adds
            // it to the graph, which is why the codec is recorded as owned and already added. The
            // failure is written to the Observer with the device name before the exception is
            // thrown. codecDevice must not be null.
            int hr;
            IBaseFilter videoCodecFilter = null;
            hr = GraphBuilder.AddSourceFilterForMoniker(codecDevice.Mon, null, codecDevice.Name, out videoCodecFilter);
            Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, codecDevice.Name);
            DsError.ThrowExceptionForHR(hr, codecDevice.Name);
            SetVideoCodecFilter(videoCodecFilter, true, true);
        }

        /// <summary>
        /// Sets an Audio-CodecFilter with codecDevice and Name for VFE-Encode-Audio-Codecs
        /// </summary>
        /// <param name="codecDevice">DirectShowLib.DsDevice</param>
        public void AddAudioCodecFilter(DsDevice codecDevice)
        {
            // Audio counterpart of AddVideoCodecFilter, with the same ownership and logging.
            int hr;

            IBaseFilter audioCodecFilter = null;
            hr = GraphBuilder.AddSourceFilterForMoniker(codecDevice.Mon, null, codecDevice.Name, out audioCodecFilter);
            Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, codecDevice.Name);
            DsError.ThrowExceptionForHR(hr, codecDevice.Name);
            SetAudioCodecFilter(audioCodecFilter, true, true);
        }

        /// <summary>
        /// Determines when an appropriate, Installed "VfW" Video Encoder Codec
        /// </summary>
        /// <param name="videoCodecName">Search-Key</param>
        /// <returns>Return false when the Video Codec not Found</returns>
        public bool AddVfWVideoCodecFilter(string videoCodecName)
        {
            // Returns false without touching the graph when no installed codec matches; a match
            // that fails to instantiate throws from AddVideoCodecFilter instead.
            DsDevice codecDevice = FindVfWCodecByName(VfWVideoCodecs, videoCodecName);
            if (codecDevice == null)
            { return false; }
            AddVideoCodecFilter(codecDevice);
            return true;
        }

        /// <summary>
        /// Determines whether an appropriate, Installed "VfW" Audio Encoder Codec
        /// </summary>
        /// <param name="audioCodecName">Search-Key</param>
        /// <returns>Return false when the Audio Codec not Found</returns>
        public bool AddVfWAudioCodecFilter(string audioCodecName)
        {
            DsDevice codecDevice = FindVfWCodecByName(VfWAudioCodecs, audioCodecName);
            if (codecDevice == null)
            { return false; }
            AddAudioCodecFilter(codecDevice);
            return true;
        }




        /// <summary>
        /// Saves the settings of the filter into a stream
        /// </summary>
        public MemoryIStream SaveFilterPropertiesToStream(IBaseFilter filter)
        {
            // Tries ICodecAPI first, then IPersistStream; a null filter or a filter with neither
            // interface yields null. An exception during saving is logged, and the stream is still
            // returned as it stands.
            if (filter == null) { return null; }
            ICodecAPI cApi = filter as ICodecAPI;
            IPersistStream pStream = filter as IPersistStream;
            MemoryIStream rStream = new MemoryIStream();

            try
            {
                if (cApi != null)
                { cApi.GetAllSettings(rStream); }
                else if (pStream != null)
                { pStream.Save(rStream, true); }
                else { rStream = null; }
            }
            catch (Exception ex) { Observer.WriteException(ex); }

            return rStream;
        }

        /// <summary>
        /// Rewinds the stream before loading, so a stream just written by
        /// SaveFilterPropertiesToStream, whose position is at its end, is read from the start.
        /// Returns true only for a success HRESULT; hr starts as a failure code, so a filter with
        /// neither interface, or an exception, yields false.
        /// </summary>
        public bool LoadFilterPropertiesFrom(IBaseFilter filter, MemoryIStream stream)
        {
            if (filter == null) { return false; }
            if (stream == null) { return false; }
            ICodecAPI cApi = filter as ICodecAPI;
            IPersistStream pStream = filter as IPersistStream;
            const int InitError = unchecked((int)0X80004001);
            int hr = InitError;

            try
            {
                stream.Seek(0, SeekOrigin.Begin);
                if (cApi != null)
                { hr = cApi.SetAllSettings(stream); }
                else if (pStream != null)
                { hr = pStream.Load(stream); }
            }
            catch (Exception ex) { Observer.WriteException(ex); }

            return hr >= 0;
        }
        
        public MemoryIStream SaveMuxFilterPropertiesToStream()
        { return SaveFilterPropertiesToStream(MuxFilter); }

        /// <summary>
        /// The success flag from LoadFilterPropertiesFrom is discarded here.
        /// </summary>
        public void LoadMuxFilterPropertiesFrom(MemoryIStream stream)
        { LoadFilterPropertiesFrom(MuxFilter, stream); }




        /// <summary>
        /// Only S_OK (zero) counts as success; any other code, including a positive success code,
        /// is logged as an error event with its text. value is passed by ref as a boxed object, so
        /// the encoder receives a uint or a bool depending on the caller. On success the setting is
        /// written to protocol when one is given; a null protocol leaves successes unlogged.
        /// </summary>
        internal bool SetCodecApiValue(ICodecAPI codecAPI, Guid api, object value, ObserverEvent protocol)
        {
            int hr = codecAPI.SetValue(api, ref value);
            if (hr == 0)
            {
                if (protocol != null) { protocol.Write(null, "{0} = {1}", DsToString.CodecApiIdToString(api), value.ToString()); }
            }
            else
            {
                ObserverEvent e = Observer.CreateEvent(ObserverInterest.Error, "codecAPI.SetValue({0}, {1}) failed", DsToString.CodecApiIdToString(api), value.ToString());
                if (e != null) { e.Write(null, "hr={0} {1}", hr, DsError.GetErrorText(hr)); }
            }
            return hr == 0;
        }

        /// <summary>
        /// Returns after a warning when the filter has no ICodecAPI. Each value is set on its own,
        /// and a failed SetValue does not stop the ones after it.
        /// </summary>
        internal void ConfigureVideoEncoderBySettings(IBaseFilter filter, ObserverEvent protocol)
        {
            ICodecAPI codecAPI = filter as ICodecAPI;
            if (codecAPI == null)
            {
                Observer.WriteEvent(ObserverInterest.Warning, filter, "Encoder don't support ICodecAPI");
                return;
            }

            // Interlaced means field order Even or Odd. Even writes scan type 1, frame/field mode
            // 0, upper-field-dominant true and input scan 2; Odd writes the same except false and
            // 3. Progressive writes 2, 1 and 1, and Unknown writes no scan settings at all.
            if (Settings.Interlaced)
            {
                SetCodecApiValue(codecAPI, CodecApiID.AVEncVideoForceSourceScanType, 1u, protocol);
                SetCodecApiValue(codecAPI, CodecApiID.AVEncMPVFrameFieldMode, 0u, protocol);
                SetCodecApiValue(codecAPI, CodecApiID.AVEncVideoDefaultUpperFieldDominant, Settings.FieldOrder == FieldOrderMode.Even, protocol);
                SetCodecApiValue(codecAPI, CodecApiID.AVDecVideoInputScanType, (uint)(Settings.FieldOrder == FieldOrderMode.Even ? 2 : 3), protocol);
            }
            else if (Settings.FieldOrder == FieldOrderMode.Progressive)
            {
                SetCodecApiValue(codecAPI, CodecApiID.AVEncVideoForceSourceScanType, 2u, protocol);
                SetCodecApiValue(codecAPI, CodecApiID.AVEncMPVFrameFieldMode, 1u, protocol);
                SetCodecApiValue(codecAPI, CodecApiID.AVDecVideoInputScanType, 1u, protocol);
            }

            // The pixel aspect is packed with width in the high 16 bits and height in the low 16
            // bits. AspectRatio 1.3333 gives 4:3, so par = (4 << 16) | 3 = 262147; an unset ratio
            // gives 1:1 = 65537.
            Size size = Settings.PixelAspect8bitSize;
            uint par = (uint)(size.Width << 16 | size.Height);
            SetCodecApiValue(codecAPI, CodecApiID.AVEncVideoPixelAspectRatio, par, protocol);
        }

        /// <summary>
        /// Walks every output pin of the video source and, per pin, its media types until one
        /// yields vanilla video info. The break leaves only the media-type loop, so if several
        /// output pins yield video info, the result from the last of them is returned. Null when
        /// there is no source or no type gives video info.
        /// </summary>
        internal DsVanilla.MediaTypeVideoInfo GetVideoEncoderInputMediaTypeVideoInfo()
        {
            DsVanilla.MediaTypeVideoInfo vmt = null;
            if (VideoSourceFilter != null)
            {
                using (DsEnumertor.PinEnumerator pinEnum = new DsEnumertor.PinEnumerator(VideoSourceFilter))
                {
                    while (pinEnum.MoveNext())
                    {
                        if (pinEnum.CurrentDirection == PinDirection.Output)
                        {
                            using (DsEnumertor.AMMediaTypeEnumerator cmtEnum = pinEnum.CurrentAMMediaTypeEnumerator())
                            {
                                while (cmtEnum.MoveNext())
                                {
                                    DsVanilla.MediaTypeVideoInfo v = cmtEnum.CurrentVanillaVideoInfo;
                                    if (v != null)
                                    {
                                        vmt = v;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return vmt;
        }
        
        /// <summary>
        /// mAviAvailable is initialized to 1 and not assigned anywhere else in this class, so
        /// AviAvailable is always true.
        /// </summary>
        public static bool AviAvailable { [System.Diagnostics.DebuggerStepThrough] get { return mAviAvailable > 0; } }
        private static sbyte mAviAvailable = 1;

        /// <summary>
        /// ICaptureGraphBuilder2.SetOutputFileName creates the AVI mux and a file writer, adds both
        /// to the graph and connects them, so both are recorded as owned and added. The sink and
        /// mux options that follow are best effort: their failures are logged as warnings and the
        /// build goes on.
        /// </summary>
        public void CreateAviOutputFileFilter(string fileName)
        {
            IBaseFilter muxFilter = null;
            IFileSinkFilter fileSink = null;

            int hr = 0;
            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateAviOutputFileFilter");
            try
            {
                System.Diagnostics.Trace.TraceInformation("CreateAviOutputFileFilter({0})", fileName);
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "SetOutputFileName for creating AVI Mux and Sink");

                hr = GraphBuilder.ICaptureGraphBuilder2.SetOutputFileName(DsGuid.FromGuid(MediaSubType.Avi), fileName, out muxFilter, out fileSink);
                DsError.ThrowExceptionForHR(hr);

                // Overwrite mode replaces an existing file instead of writing into it; the name is
                // set again through IFileSinkFilter2 after the mode.
                if (fileSink is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fileSink).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fileSink, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fileSink).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fileSink, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                if (muxFilter is IConfigAviMux)
                {
                    // Requests no compatibility index and full interleaving from the AVI mux when
                    // it offers these interfaces.
                    hr = ((IConfigAviMux)muxFilter).SetOutputCompatibilityIndex(false);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, muxFilter, hr, "IConfigAviMux.SetOutputCompatibilityIndex(false) failed");
                }
                if (muxFilter is IConfigInterleaving)
                {
                    hr = ((IConfigInterleaving)muxFilter).put_Mode(InterleavingMode.Full);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, muxFilter, hr, "IConfigInterleaving.put_Mode(InterleavingMode.Full) failed");
                }

                // Ownership passes to the builder here. The locals are nulled, so the finally
                // block releases the mux and sink only if an exception came before this point.
                SetMuxFilter(muxFilter, true, true);
                muxFilter = null;

                SetFileSinkFilter(fileSink, true, true);
                fileSink = null;

                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "AVI MUX and Sink created");
                if (e != null)
                {
                    e.Write(MuxFilter, "Mux");
                    e.Write(FileSinkFilter, "Sink");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("CreateAviOutputFileFilter({0}) Exception: {1}", fileName, ex.Message);
                Observer.WriteException(ex);
                throw ex;
            }
            finally
            {
                if (fileSink != null) { Marshal.ReleaseComObject(fileSink); }
                if (muxFilter != null) { Marshal.ReleaseComObject(muxFilter); }
            }
        }
        



        /// <summary>
        /// Tri-state cache: 0 unknown, -1 unavailable, +1 available. Systems below OS version 6.1
        /// are marked unavailable without trying; otherwise a test instance is created and
        /// released. If creation throws, the exception is printed and the cache stays 0, so this
        /// read returns false and the next read tries again.
        /// </summary>
        public static bool MicrosoftMPEG2Available
        {
            get
            {
                if (mMicrosoftMPEG2Available == 0)
                {
                    object enc = null;
                    try
                    {
                        System.Version osVersion = Environment.OSVersion.Version;
                        System.Version win7 = new System.Version(6, 1);
                        if (osVersion < win7)
                        { mMicrosoftMPEG2Available = -1; }
                        else
                        {
                            enc = new MicrosoftMPEG2Encoder();
                            if (enc == null)
                            { mMicrosoftMPEG2Available = -1; }
                            else
                            { mMicrosoftMPEG2Available = +1; }
                        }
                    }
                    catch(Exception ex) { DirectShowLib.Diagnostics.DsDebug.PrintException(ex); }
                    finally { if (enc != null) { Marshal.ReleaseComObject(enc); } }
                }
                return mMicrosoftMPEG2Available > 0;
            }
        }
        private static sbyte mMicrosoftMPEG2Available = 0;

        /// <summary>
        /// The MPEG-2 encoder filter serves as mux: no separate codec filters are set, so
        /// ConnectAVSourceToMux connects both sources straight into it. A file writer gets the
        /// target name, both filters are added, and the encoder's output is connected to the writer
        /// without intelligent connect.
        /// </summary>
        public void CreateMicrosoftMPEG2OutputFileFilter(string fileName)
        {
            IBaseFilter muxFilter = null;
            IBaseFilter fileSinkDevice = null;
            IFileSinkFilter fileSink = null;

            int hr = 0;
            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateMicrosoftMPEG2OutputFileFilter");
            try
            {
                System.Diagnostics.Trace.TraceInformation("CreateMicrosoftMPEG2OutputFileFilter({0})", fileName);
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create MicrosoftMPEG2Encoder Filter");
                // Both filters are created directly by class, with no category lookup.
                muxFilter = (IBaseFilter) new MicrosoftMPEG2Encoder();
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create FileWriter Filter");
                fileSinkDevice = (IBaseFilter) new FileWriter();

                fileSink = (IFileSinkFilter)fileSinkDevice;
                // The name is set before either filter is added; a failure throws while the
                // objects are still held by the locals and released in finally.
                hr = fileSink.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fileSink is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fileSink).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fileSink, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fileSink).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fileSink, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }


                hr = GraphBuilder.AddFilter(muxFilter, "MS-MPEG2");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                DsError.ThrowExceptionForHR(hr);
                hr = GraphBuilder.AddFilter(fileSinkDevice, "File Writer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(FileWriter)");
                DsError.ThrowExceptionForHR(hr);
                // MediaType.Null lets the first unconnected output pin of any major type be used.
                hr = ConnectFilterWithFilter(muxFilter, fileSinkDevice, MediaType.Null, false);
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, muxFilter, hr, "Connect(Muxer->FileWriter)");
                DsError.ThrowExceptionForHR(hr);


                // fileSink and fileSinkDevice are the same COM object; nulling fileSinkDevice
                // hands it to the builder, which releases it through the FileSinkFilter field.
                SetMuxFilter(muxFilter, true, true);
                muxFilter = null;
                SetFileSinkFilter(fileSink, true, true);
                fileSinkDevice = null;

                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "Mpg2 Encoder created");
                if (e != null)
                {
                    e.Write(MuxFilter, "Encoder");
                    e.Write(FileSinkFilter, "Sink");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("CreateMicrosoftMPEG2OutputFileFilter({0}) Exception: {1}", fileName, ex.Message);
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                if (muxFilter != null) { Marshal.ReleaseComObject(muxFilter); }
                if (fileSinkDevice != null) { Marshal.ReleaseComObject(fileSinkDevice); }
            }
        }



        /// <summary>
        /// Any exception while getting the profile manager counts as unavailable.
        /// </summary>
        public static bool WmvAvailable { [System.Diagnostics.DebuggerStepThrough] get { try { return DirectShowLib.WmStub01.WM.ProfileManager != null; } catch { return false; } } }

        /// <summary>
        /// One WMAsfWriter acts as both mux and file sink. It is added to the graph before its file
        /// name is set. One specific HRESULT from AddFilter is turned into a dedicated
        /// ConversionError so callers can tell that case apart from other failures.
        /// </summary>
        public void CreateWmvOutputFileFilter(string fileName, WMVDescription dsc)
        {
            int hr;
            WMAsfWriter muxWriter = null;
            IFileSinkFilter fileSink = null;
            IBaseFilter muxFilter = null;

            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateWmvOutputFileFilter");
            try
            {
                muxWriter = new WMAsfWriter();
                fileSink = (IFileSinkFilter)muxWriter;
                muxFilter = (IBaseFilter)muxWriter;

                hr = GraphBuilder.AddFilter(muxFilter, "ASF Writer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, muxFilter, hr, "AddFilter(ASF-Writer)");
                if (hr == unchecked((int)0XC00D1B5E)) { throw new Exceptions.ConversionException(ConversionError.WMAsfWriterUnuseableByPinStudio11, "WMAsfWriter not usable"); }
                DsError.ThrowExceptionForHR(hr, "WMAsfWriter not usable");

                hr = fileSink.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fileSink is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fileSink).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fileSink, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fileSink).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fileSink, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                // Both fields hold the same object: the mux is stored as not owned and the sink as
                // owned, so Cleanup and DeleteMuxFilter release it once.
                SetMuxFilter(muxFilter, false, true);
                muxFilter = null;
                SetFileSinkFilter(fileSink, true, true);
                fileSink = null;


                // Configured after ownership has passed to the builder, so if ConfigAsfWriter
                // throws, the writer stays in the graph and in the fields and the finally block
                // releases nothing.
                ConfigAsfWriter(muxWriter, dsc);


                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "Wmv Encoder created");
                if (e != null) { e.Write(MuxFilter, "Encoder"); }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (fileSink != null) { Marshal.ReleaseComObject(fileSink); }
            }
        }

        /// <summary>
        /// Fills dsc from the current sources and rebuilds its profile XML. HasAudio only reflects
        /// whether an audio source exists; HasVideo needs a source output pin with video info,
        /// whose target pixel size and frame rate then go into dsc. Call it after the sources are
        /// known, as BuildWmvGraph does after TakeSourceFiltersFromRenderFilters.
        /// </summary>
        public void UpdateWMVDescriptionFromSourceFilters(WMVDescription dsc)
        {
            dsc.HasAudio = false; dsc.HasVideo = false;
            Observer.WriteEvent(ObserverInterest.Detail, null, "UpdateWMVDescriptionFromSourceFilters Video={0} Audio={1}", VideoSourceFilter != null, AudioSourceFilter != null);
            if (AudioSourceFilter != null) { dsc.HasAudio = true; }

            DsVanilla.MediaTypeVideoInfo v = GetVideoEncoderInputMediaTypeVideoInfo();

            if (v != null)
            {
                dsc.HasVideo = true;
                dsc.PixelSize = v.UseableTargetPixelSize;
                dsc.FrameRate = v.FrameRate;
            }

            // CustomWMVProfileText also writes defaults back into dsc for every field still unset.
            dsc.ProfileXmlString = CustomWMVProfileText(dsc);
        }

        /// <summary>
        /// Order: load the profile XML, let ConfigAsfProfile attach the buffer-pass callback and
        /// declare sample extensions on the profile, apply the profile to the filter, then set
        /// interlace options on the writer and aspect ratio attributes in the header. Loading or
        /// applying the profile throws on failure; the interlace and aspect steps only log.
        /// </summary>
        private void ConfigAsfWriter(WMAsfWriter writer, WMVDescription dsc)
        {
            int hr;

            IConfigAsfWriter2 asfWriter = (IConfigAsfWriter2)writer;

            IWMProfileManager prfMan = DirectShowLib.WmStub01.WM.ProfileManager;
            IWMProfileManager2 prfManSys = DirectShowLib.WmStub01.WM.SystemProfiles;
            Profile prf = null;
            IWMWriterAdvanced2 asfWriterAdv = null;
            IWMProfile prfUsed = null;
            IWMHeaderInfo3 headerInfo = null;

            // Display aspect from the pixel size in dsc and the configured pixel aspect; 1280x720
            // with PAR 0 gives 16:9.
            Size asp8Bit = Settings.GetDisplayAspectRatio(dsc.PixelSize);

            try
            {
                hr = prfMan.LoadProfileByData(dsc.ProfileXmlString, out prfUsed);
                DsError.ThrowExceptionForHR(hr, "LoadProfileByData failed");
                prf = new Profile(prfUsed);

                ConfigAsfProfile(writer, prf, dsc);

                hr = asfWriter.ConfigureFilterUsingProfile(prf.WMProfile);
                DsError.ThrowExceptionForHR(hr, "ConfigureFilterUsingProfile failed");

                hr = asfWriter.SetIndexMode(false);

                // If the advanced writer interface cannot be obtained, the interlace settings are
                // skipped with an error event and the build continues.
                hr = DirectShowLib.WmStub01.WM.GetIWMWriterAdvanced2(writer, out asfWriterAdv);
                if (hr == 0) // S_OK
                {
                    // Interlace settings go to input 0 only for interlaced sources: with
                    // Deinterlace the writer is asked to deinterlace (DWORD 1), otherwise to code
                    // interlaced. Progressive or unknown field order sets nothing.
                    if (Settings.Interlaced)
                    {
                        if (Settings.Deinterlace)
                        {
                            hr = WM.SetInputSettingDWord(asfWriterAdv, 0, "DeinterlaceMode", 1);
                            Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "WM.SetInputSettingDWord 'g_wszDeinterlaceMode' to 'WM_DM_DEINTERLACE_NORMAL' failed");
                        }
                        else
                        {
                            hr = WM.SetInputSettingBool(asfWriterAdv, 0, "InterlacedCoding", true);
                            Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "WM.SetInputSettingBool 'InterlacedCoding' failed");
                        }
                    }
                }
                else { Observer.WriteEvent(ObserverInterest.Error, null, "GetIWMWriterAdvanced2 failed"); }

                // AspectRatioX and AspectRatioY are written for stream 0 as the reduced display
                // ratio, for example 16 and 9.
                hr = WM.GetIWMHeaderInfo3(writer, out headerInfo);
                if (hr == 0)
                {
                    int tmpRef = 0;
                    hr = WM.SetInputSettingDWord(headerInfo, (ushort)0, "AspectRatioX", (ushort)0, asp8Bit.Width, out tmpRef);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "WM.SetInputSettingDWord 'AspectRatioX' failed");
                    hr = WM.SetInputSettingDWord(headerInfo, (ushort)0, "AspectRatioY", (ushort)0, asp8Bit.Height, out tmpRef);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "WM.SetInputSettingDWord 'AspectRatioY' failed");
                }
                else { Observer.WriteEvent(ObserverInterest.Error, null, "GetIWMHeaderInfo3 failed"); }
            }
            finally
            {
                if (prfUsed != null) { Marshal.ReleaseComObject(prfUsed); }
                if (headerInfo != null) { Marshal.ReleaseComObject(headerInfo); }
            }
        }

        /// <summary>
        /// The first pin the writer enumerates is taken as its video input. If that pin lacks
        /// IAMWMBufferPass, or stream 0 of the profile cannot be read or lacks IWMStreamConfig2,
        /// the method returns without error and the writer runs without a callback. Otherwise two
        /// data unit extensions are declared on stream 0 and a native callback is created and
        /// attached.
        /// </summary>
        private void ConfigAsfProfile(WMAsfWriter writer, Profile prf, WMVDescription dsc)
        {
            int hr;

            IPin pin = null;
            IAMWMBufferPass bufPass = null;
            IWMStreamConfig stream = null;
            IWMStreamConfig2 stream2 = null;
            IAMWMBufferPassCallback bufPassCallback = null;

            Size asp8Bit = Settings.PixelAspect8bitSize;
            // Same test as Settings.Interlaced: true only for Even or Odd field order.
            bool il = Settings.FieldOrder == DirectShowLib.Conversion.FieldOrderMode.Even || Settings.FieldOrder == DirectShowLib.Conversion.FieldOrderMode.Odd;
            try
            {
                using (DsEnumertor.PinEnumerator penum = new DsEnumertor.PinEnumerator((IBaseFilter)writer))
                {
                    while (penum.MoveNext())
                    {
                        pin = (IPin)penum.DetachCurrentPin();
                        break;
                    }
                }
                // The pin taken from the enumerator is released in finally, on every exit path
                // including the early returns.
                bufPass = pin as IAMWMBufferPass;

                if (bufPass == null)
                {
                    Observer.WriteEvent(ObserverInterest.Error, pin, "Video-Input-Pin of WM-Writer has not IAMWMBufferPass");
                    return;
                }

                hr = prf.GetStreamConfig(0, out stream);
                Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "prf.GetStreamConfig(0,) failed");
                if (hr != 0) { return; }

                stream2 = stream as IWMStreamConfig2;
                if (stream2 == null) { return; }

                // The extensions are one byte for content type and two bytes for pixel aspect
                // ratio. ilace is at most 192, and PARx keeps one ratio term per byte, which suits
                // these sizes while both terms stay below 256.
                hr = stream2.AddDataUnitExtension(WM.WM_SampleExtensionGUID_ContentType, 1, null, 0);
                Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "AddDataUnitExtension(WM_SampleExtensionGUID_ContentType ...) failed");

                hr = stream2.AddDataUnitExtension(WM.WM_SampleExtensionGUID_PixelAspectRatio, 2, null, 0);
                Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "AddDataUnitExtension(WM_SampleExtensionGUID_PixelAspectRatio ...) failed");

                string interlaceState = "None";
                int ilace = 0;
                // Width goes into the low byte and height into the next: 4:3 gives 4 + 3 * 256 =
                // 772, and 48:32 gives 48 + 8192 = 8240.
                int PARx = asp8Bit.Width + (asp8Bit.Height * 256);

                // 128 marks interlaced, plus 64 for Even or 32 for Odd, so Even gives 192, Odd
                // gives 160 and every other field order gives 0.
                if (il) { ilace = 128; interlaceState = "INTERLACED "; }
                if (Settings.FieldOrder == FieldOrderMode.Even) { ilace |= 64; interlaceState += "TOP_FIELD_FIRST "; }
                else if (Settings.FieldOrder == FieldOrderMode.Odd) { ilace |= 32; interlaceState += "BOTTOM_FIELD_FIRST "; }

                ObserverEvent protocol = Observer.CreateEvent(ObserverInterest.SuperDetail, "BufferPassCallback");
                if (protocol != null)
                {
                    protocol.Write(null, "Interlace: {0}", interlaceState);
                    protocol.Write(null, "PAR: {0}", asp8Bit.ToString());
                }

                // Any exception from the native call, such as a missing DLL, is logged and turned
                // into hr = -1, so the callback step is skipped instead of failing the build.
                try
                {
                    hr = CreateAMWMBufferPassCallback(ilace, PARx, out bufPassCallback);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "CreateAMWMBufferPassCallback() failed");
                }
                catch (Exception ex)
                { System.Diagnostics.Trace.WriteLine(ex.Message); Observer.WriteException(ex); hr = -1; }

                if (hr == 0)
                {
                    // The callback is attached only when it was created; a SetNotify failure is
                    // only logged.
                    hr = bufPass.SetNotify(bufPassCallback);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, null, hr, "BufPass.SetNotify() failed");
                }
            }
            finally
            {
                if (stream != null) { Marshal.ReleaseComObject(stream); }
                if (pin != null) { Marshal.ReleaseComObject(pin); }
                if (bufPassCallback != null) { Marshal.ReleaseComObject(bufPassCallback); }
            }
        }








        /// <summary>
        /// Builds the video streamconfig element of the profile. The bitrate is streamBitFactor *
        /// width * height * whole frames per second / 4, so the default factor 8 at 1280x720 and 25
        /// fps gives 46,080,000. avgtimeperframe is in 100-nanosecond units and rounded: 25 fps
        /// gives 400000, and 29.97 gives 333667 while the bitrate uses 29. A non-positive fps
        /// becomes 25.
        /// </summary>
        private string streamconfigVid_WMVProfileText(Size pixSize, decimal fps, decimal par, string vidCodec, int bits, int streamBitFactor)
        {
            StringBuilder sb = new StringBuilder();

            if (fps <= 0) { fps = 25; }
            long vidBit = (streamBitFactor * pixSize.Width * pixSize.Height * (long)fps) / 4;
            
            sb.Append("<streamconfig majortype=\"{73646976-0000-0010-8000-00AA00389B71}\" streamname=\"Video Stream\" inputname=\"Video\" ");
            sb.AppendFormat("streamnumber=\"1\" bitrate=\"{0}\" bufferwindow=\"-1\" reliabletransport=\"1\" decodercomplexity=\"\" rfc1766langid=\"de\">", vidBit);
            sb.AppendLine("");
            sb.AppendLine("<videomediaprops maxkeyframespacing=\"80000000\" quality=\"100\"/> ");
            sb.AppendLine("<wmmediatype subtype=\"{31435657-0000-0010-8000-00AA00389B71}\" bfixedsizesamples=\"0\" btemporalcompression=\"1\" lsamplesize=\"0\">");
            sb.AppendFormat("<videoinfoheader dwbitrate=\"{0}\" dwbiterrorrate=\"0\" avgtimeperframe=\"{1}\"> ", vidBit, (long)(10000000 / fps + (decimal)0.5));
            sb.AppendLine("");
            sb.AppendFormat("<rcsource left=\"0\" top=\"0\" right=\"{0}\" bottom=\"{1}\"/>", pixSize.Width, pixSize.Height);
            sb.AppendLine("");
            sb.AppendFormat("<rctarget left=\"0\" top=\"0\" right=\"{0}\" bottom=\"{1}\"/>", pixSize.Width, pixSize.Height);
            sb.AppendLine("");
            // bicompression receives the codec string and bibitcount the bits; rcsource and
            // rctarget both cover the full frame, so the profile describes no cropping or scaling.
            sb.AppendFormat(
            @"<bitmapinfoheader biwidth=""{0}"" biheight=""{1}"" 
               biplanes=""1"" 
               bibitcount=""{2}"" 
               bicompression=""{3}"" 
               bisizeimage=""{4}"" 
               bixpelspermeter=""0"" 
               biypelspermeter=""0"" 
               biclrused=""0"" 
               biclrimportant=""0""/>", pixSize.Width, pixSize.Height, bits, vidCodec, 0);
            sb.AppendLine("");
            sb.AppendLine("</videoinfoheader>");
            sb.AppendLine("</wmmediatype>");
            sb.AppendLine("</streamconfig>");

            return sb.ToString();
        }

        /// <summary>
        /// Fixed audio stream: stream 2, two channels, 48000 Hz, 24 bits per sample, 128016 bit/s
        /// nominal, VBR enabled. Nothing here is taken from the source.
        /// </summary>
        private string streamconfigAud_WMVProfileText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<streamconfig majortype=\"{73647561-0000-0010-8000-00AA00389B71}\" streamname=\"Audio Stream\" inputname=\"Audio\" ");
            sb.Append("streamnumber=\"2\" bitrate=\"128016\" bufferwindow=\"3000\" reliabletransport=\"0\" decodercomplexity=\"\" rfc1766langid=\"de\" ");
            sb.AppendLine("vbrenabled=\"1\" bitratemax=\"0\" bufferwindowmax=\"0\" >");
            sb.AppendLine("<wmmediatype subtype=\"{00000163-0000-0010-8000-00AA00389B71}\" bfixedsizesamples=\"1\" btemporalcompression=\"0\" lsamplesize=\"0\">");
            sb.Append("<waveformatex wFormatTag=\"355\" nChannels=\"2\" nSamplesPerSec=\"48000\" nAvgBytesPerSec=\"2147483492\" ");
            sb.Append("nBlockAlign=\"12288\" wBitsPerSample=\"24\" codecdata=\"1800030000000000000000000000A1010000\"/> ");
            sb.AppendLine("");
            sb.AppendLine("</wmmediatype>");
            sb.AppendLine("</streamconfig>");

            return sb.ToString();
        }

        /// <summary>
        /// Wraps one video streamconfig and, when audio is true, one audio streamconfig in a
        /// profile element; video is stream 1 and audio stream 2.
        /// </summary>
        private string CustomWMVProfileText(Size pixSize, decimal fps, decimal par, string vidCodec, int vidBits, int videoStreamBitFactor, bool audio)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<profile version=\"589824\" storageformat=\"1\" name=\"melvelia\" description=\"\">");
            sb.Append(streamconfigVid_WMVProfileText(pixSize, fps, par, vidCodec, vidBits, videoStreamBitFactor));
            if (audio) { sb.Append(streamconfigAud_WMVProfileText()); }
            sb.AppendLine("</profile>");

            return sb.ToString();
        }

        /// <summary>
        /// Builds the full profile text from dsc and writes it to Trace at an extra indent.
        /// </summary>
        private string CustomWMVProfileText(WMVDescription dsc)
        {
            // Missing values are filled into dsc in place: empty size becomes 1280x720, a
            // non-positive frame rate 25, an empty codec "WVC1", non-positive bits 24.
            // VideoStreamBitFactor gets no default here; the constructor sets 8.
            if (dsc.PixelSize.IsEmpty) { dsc.PixelSize = new Size(1280, 720); }
            if (dsc.FrameRate <= 0) { dsc.FrameRate = 25; }
            if (string.IsNullOrEmpty(dsc.WmvVidCodec)) { dsc.WmvVidCodec = "WVC1"; }
            if (dsc.WmvVidBits <= 0) { dsc.WmvVidBits = 24; }

            string profText = CustomWMVProfileText(dsc.PixelSize, dsc.FrameRate, 0.0m, dsc.WmvVidCodec, dsc.WmvVidBits, dsc.VideoStreamBitFactor, dsc.HasAudio);
            System.Diagnostics.Trace.Indent();
            System.Diagnostics.Trace.WriteLine(profText);
            System.Diagnostics.Trace.Unindent();
            return profText;
        }

        /// <summary>
        /// Input and result of the WMV path. Callers may set codec, bits and bit factor;
        /// UpdateWMVDescriptionFromSourceFilters overwrites HasVideo, HasAudio and
        /// ProfileXmlString, and PixelSize and FrameRate when video info is found.
        /// </summary>
        public class WMVDescription
        {
            public bool HasVideo;
            public bool HasAudio;
            public int WmvVidBits;
            public Size PixelSize;
            public decimal FrameRate;
            public string WmvVidCodec;
            public int VideoStreamBitFactor;
            public string ProfileXmlString;

            public WMVDescription()
            {
                PixelSize = new Size(0, 0); 
                ProfileXmlString = "";
                // Zero size and empty profile text act as unset and are replaced before the
                // profile is built.
                VideoStreamBitFactor = 8;
            }
        }

        /// <summary>
        /// Forwards to CheckInstalled; no filter is created here. The other availability properties
        /// below work the same way.
        /// </summary>
        public static bool AtiAvivoAvailable { get { return CheckInstalled.AtiAvivoEncoder; } }

        /// <summary>
        /// Per filter, a saved settings stream takes precedence over a preset config in
        /// ConfigurationAtiAvivo; with neither, that filter keeps its own defaults.
        /// </summary>
        public class AtiAvivoDescription
        {  
            public AtiAvivoMultiplexerConfig   MultiplexerConfig    { get; set; }
            public AtiAvivoAudioEncoderConfig  AudioEncoderConfig   { get; set; }
            public AtiAvivoVideoEncoderConfig  VideoEncoderConfig   { get; set; }
            public MemoryIStream            MultiplexerStream     { get; set; }
            public MemoryIStream            AudioEncoderStream    { get; set; }
            public MemoryIStream            VideoEncoderStream    { get; set; }

            /// <summary>
            /// ConfigurationAtiAvivo requires this to be positive and listed in
            /// AtiAvivoConfig.ResourceGenerations.
            /// </summary>
            public static int InstalledGeneration { get { return CheckInstalled.AtiAvivoGeneration; } }
        }

        /// <summary>
        /// Builds the whole chain: writer with the target name, mux, mux connected to writer, then
        /// video and audio encoders added to the graph but not yet connected; ConnectAVSourceToMux
        /// links the sources through them later. Both encoders are always added.
        /// </summary>
        public void CreateAtiAvivoOutputFileFilter(string fileName, AtiAvivoDescription dsc)
        {
            int hr;
            ATIMPEGVideoEncoder encV = null;
            ATIMPEGAudioEncoder encA = null;
            ATIMPEGFileWriter fwDevice = null;
            ATIMPEGMultiplexer muxDevice = null;
            IFileSinkFilter fs = null;
            IBaseFilter fsDevice = null;
            IBaseFilter muxDev = null;

            // dsc is only checked here; its settings are applied later by ConfigurationAtiAvivo.
            if (dsc == null) { throw new NullReferenceException("dsc"); }

            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateAtiAvivoOutputFileFilter");
            try
            {
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create ATIMPEGFileWriter Filter");
                fwDevice = new ATIMPEGFileWriter();
                fs = (IFileSinkFilter)fwDevice;
                fsDevice = (IBaseFilter)fwDevice;

                hr = fs.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fs is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fs).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fs).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create ATIMPEGMultiplexer Filter");
                muxDevice = new ATIMPEGMultiplexer();
                muxDev = (IBaseFilter)muxDevice;

                hr = GraphBuilder.AddFilter(fsDevice, "ATI MPEG File Writer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(FileWriter)");
                DsError.ThrowExceptionForHR(hr);
                
                hr = GraphBuilder.AddFilter(muxDev, "ATI MPEG Multiplexer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                DsError.ThrowExceptionForHR(hr);

                SetMuxFilter(muxDev, true, true);
                muxDevice = null;
                SetFileSinkFilter(fs, true, true);
                fwDevice = null;

                // Connected through the MuxFilter field because muxDevice was nulled when
                // ownership passed to the builder.
                hr = ConnectFilterWithFilter(MuxFilter, fsDevice, MediaType.Null, false);
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, MuxFilter, hr, "Connect(Muxer->FileWriter)");
                DsError.ThrowExceptionForHR(hr);


                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create ATIMPEGVideoEncoder Filter");
                encV = new ATIMPEGVideoEncoder();
                hr = GraphBuilder.AddFilter((IBaseFilter)encV, "ATI MPEG Video Encoder");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(VideoEncoder)");
                DsError.ThrowExceptionForHR(hr);

                SetVideoCodecFilter((IBaseFilter)encV, true, true);
                encV = null;



                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create ATIMPEGAudioEncoder Filter");
                encA = new ATIMPEGAudioEncoder();
                hr = GraphBuilder.AddFilter((IBaseFilter)encA, "ATI MPEG Audio Encoder");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(AudioEncoder)");
                DsError.ThrowExceptionForHR(hr);

                SetAudioCodecFilter((IBaseFilter)encA, true, true);
                encA = null;

                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "AtiAvivo Encoder created");
                if (e != null)
                {
                    e.Write(VideoCodecFilter, "Video Encoder");
                    e.Write(AudioCodecFilter, "Audio Encoder");
                    e.Write(MuxFilter, "Mux");
                    e.Write(FileSinkFilter, "File Writer");
                }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (muxDevice != null) { Marshal.ReleaseComObject(muxDevice); }
                if (encV != null) { Marshal.ReleaseComObject(encV); }
                if (encA != null) { Marshal.ReleaseComObject(encA); }
            }
        }

        /// <summary>
        /// Runs after the sources are connected. The installed generation must be positive and
        /// listed in AtiAvivoConfig.ResourceGenerations, otherwise a ConversionException names the
        /// problem. Then mux, video encoder and audio encoder are configured in that order; the
        /// first failure throws, wrapped in a new Exception.
        /// </summary>
        private void ConfigurationAtiAvivo(AtiAvivoDescription dsc)
        {
            int hr;
            int inst = AtiAvivoDescription.InstalledGeneration;
            if (dsc == null) { throw new NullReferenceException("dsc"); }
            if (inst <= 0) { throw new Exceptions.ConversionException(ConversionError.AtiAvivoNotInstalled); }
            if (Array.IndexOf(AtiAvivoConfig.ResourceGenerations, inst) < 0)
            { throw new Exceptions.ConversionException(ConversionError.AtiAvivoUnsupportedVersion, "Installed AtiAvivo-Generaion: {0}", inst); }

            try
            {
                if (dsc.MultiplexerStream != null)
                {
                    Observer.WriteEvent(ObserverInterest.Normal, null, "Apply Stream [Length:{0}] to ATIMPEGMultiplexer", dsc.MultiplexerStream.Length);
                    hr = AtiAvivoConfig.ApplySettings(MuxFilter, dsc.MultiplexerStream);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, MuxFilter, hr);
                    DsError.ThrowExceptionForHR(hr);
                }
                else if (dsc.MultiplexerConfig != null)
                {
                    Observer.WriteEvent(ObserverInterest.Normal, null, "Apply \"{0}\" to ATIMPEGMultiplexer", dsc.MultiplexerConfig.GetPresetUniqueName(inst));
                    hr = dsc.MultiplexerConfig.ApplyPresetResource(MuxFilter, inst);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, MuxFilter, hr);
                    DsError.ThrowExceptionForHR(hr);
                }

                if (dsc.VideoEncoderStream != null)
                {
                    Observer.WriteEvent(ObserverInterest.Normal, null, "Apply Stream [Length:{0}] to ATIMPEGVideoEncoder", dsc.VideoEncoderStream.Length);
                    hr = AtiAvivoConfig.ApplySettings(VideoCodecFilter, dsc.VideoEncoderStream);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, MuxFilter, hr);
                    DsError.ThrowExceptionForHR(hr);
                }
                else if (dsc.VideoEncoderConfig != null)
                {
                    Observer.WriteEvent(ObserverInterest.Normal, null, "Apply \"{0}\" to ATIMPEGVideoEncoder", dsc.VideoEncoderConfig.GetPresetUniqueName(inst));
                    hr = dsc.VideoEncoderConfig.ApplyPresetResource(VideoCodecFilter, inst);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, MuxFilter, hr);
                    DsError.ThrowExceptionForHR(hr);
                }

                if (dsc.AudioEncoderStream != null)
                {
                    Observer.WriteEvent(ObserverInterest.Normal, null, "Apply Stream [Length:{0}] to ATIMPEGAudioEncoder", dsc.AudioEncoderStream.Length);
                    hr = AtiAvivoConfig.ApplySettings(AudioCodecFilter, dsc.AudioEncoderStream);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, MuxFilter, hr);
                    DsError.ThrowExceptionForHR(hr);
                }
                else if (dsc.AudioEncoderConfig != null)
                {
                    Observer.WriteEvent(ObserverInterest.Normal, null, "Apply \"{0}\" to ATIMPEGAudioEncoder", dsc.AudioEncoderConfig.GetPresetUniqueName(inst));
                    hr = dsc.AudioEncoderConfig.ApplyPresetResource(AudioCodecFilter, inst);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, MuxFilter, hr);
                    DsError.ThrowExceptionForHR(hr);
                }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
        }

        public static bool MainConceptAvailable { get { return CheckInstalled.MainConceptEncoder; } }
        public static bool MainConceptH264CudaVideoEncoderAvailable { get { return CheckInstalled.MainConceptH264CudaVideoEncoder; } }
        public static bool MainConceptH264VideoEncoderAvailable { get { return CheckInstalled.MainConceptH264VideoEncoder; } }
        public static bool MainConceptAACAudioEncoderAvailable { get { return CheckInstalled.MainConceptAACAudioEncoder; } }

        /// <summary>
        /// The constructor picks the H264 video and ACC audio encoders when installed; otherwise
        /// the field keeps the enum default None, that encoder is left out and the stream goes
        /// straight to the mux.
        /// </summary>
        public class MainConceptDescription
        {
            public EncodeGraphBuilder.MainConceptVideoEncoder VideoEncoder;
            public EncodeGraphBuilder.MainConceptAudioEncoder AudioEncoder;

            public MainConceptDescription()
            {
                if (MainConceptH264VideoEncoderAvailable)
                { VideoEncoder = MainConceptVideoEncoder.H264; }
                if (MainConceptAACAudioEncoderAvailable)
                { AudioEncoder = MainConceptAudioEncoder.ACC; }
            }

            /// <summary>
            /// ConfigurationMainConcept requires a positive value.
            /// </summary>
            public static int InstalledGeneration { get { return CheckInstalled.MainConceptGeneration; } }
        }

        /// <summary>
        /// Only H264 is chosen by default; H264_CUDA and VC1 are used only when set explicitly.
        /// </summary>
        public enum MainConceptVideoEncoder
        {
            None,
            H264,
            H264_CUDA,
            VC1,
        }

        public enum MainConceptAudioEncoder
        {
            None,
            ACC,
        }






        /// <summary>
        /// Same order as the other vendor paths: file writer, MP4 mux, mux-to-writer link, then the
        /// encoders selected in dsc. An encoder left at None is not created, so the matching source
        /// is connected directly to the mux.
        /// </summary>
        public void CreateMainConceptOutputFileFilter(string fileName, MainConceptDescription dsc)
        {
            int hr;
            IBaseFilter encVDevice = null;
            IBaseFilter encADevice = null;
            IBaseFilter fsDevice = null;
            IBaseFilter muxDevice = null;

            IFileSinkFilter fs = null;
            IBaseFilter muxDev = null;
            IBaseFilter fsDev = null;

            if (dsc == null) { throw new NullReferenceException("dsc"); }

            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateMainConceptOutputFileFilter");
            try
            {
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create FileWriter Filter");
                fsDevice = (IBaseFilter)new FileWriter();
                fs = (IFileSinkFilter)fsDevice;
                fsDev = fsDevice;

                hr = fs.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fs is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fs).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fs).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create MainConceptMP4Multiplexer Filter");
                muxDevice = (IBaseFilter)new MainConceptMP4Multiplexer();
                muxDev = muxDevice;

                hr = GraphBuilder.AddFilter(fsDevice, "File Writer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(FileWriter)");
                DsError.ThrowExceptionForHR(hr);

                hr = GraphBuilder.AddFilter(muxDev, "MainConcept MP4 Multiplexer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                DsError.ThrowExceptionForHR(hr);

                SetMuxFilter(muxDev, true, true);
                muxDevice = null;
                SetFileSinkFilter(fs, true, true);
                fsDevice = null;

                hr = ConnectFilterWithFilter(MuxFilter, fsDev, MediaType.Null, false);
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, MuxFilter, hr, "Connect(Muxer->FileWriter)");
                DsError.ThrowExceptionForHR(hr);

                string addName = "";
                switch (dsc.VideoEncoder)
                {
                    case MainConceptVideoEncoder.H264:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create MainConceptH264VideoEncoder Filter");
                        encVDevice = (IBaseFilter)new MainConceptH264VideoEncoder();
                        addName = "MainConcept H264 Video Encoder";
                        break;
                    case MainConceptVideoEncoder.H264_CUDA:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create MainConceptH264CudaVideoEncoder Filter");
                        encVDevice = (IBaseFilter)new MainConceptH264CudaVideoEncoder();
                        addName = "MainConcept H264-CUDA Video Encoder";
                        break;
                    case MainConceptVideoEncoder.VC1:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create MainConceptVC1VideoEncoder Filter");
                        encVDevice = (IBaseFilter)new MainConceptVC1VideoEncoder();
                        addName = "MainConcept VC1 Video Encoder";
                        break;
                }
                // encVDevice stays null for None, so no video encoder is added and
                // VideoCodecFilter keeps its current value.
                if (encVDevice != null)
                {
                    hr = GraphBuilder.AddFilter(encVDevice, addName);
                    Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(VideoEncoder)");
                    DsError.ThrowExceptionForHR(hr);
                    SetVideoCodecFilter(encVDevice, true, true);
                    encVDevice = null;
                }

                addName = "";
                switch (dsc.AudioEncoder)
                {
                    case MainConceptAudioEncoder.ACC:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create MainConceptACCEncoder Filter");
                        encADevice = (IBaseFilter)new MainConceptACCEncoder();
                        addName = "MainConcept ACC Audio Encoder";
                        break;
                }
                if (encADevice != null)
                {
                    hr = GraphBuilder.AddFilter(encADevice, addName);
                    Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(AudioEncoder)");
                    DsError.ThrowExceptionForHR(hr);
                    SetAudioCodecFilter(encADevice, true, true);
                    encADevice = null;
                }


                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "MainConcept Encoder created");
                if (e != null)
                {
                    e.Write(VideoCodecFilter, "Video Encoder");
                    e.Write(AudioCodecFilter, "Audio Encoder");
                    e.Write(MuxFilter, "Mux");
                    e.Write(FileSinkFilter, "File Writer");
                }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (muxDevice != null) { Marshal.ReleaseComObject(muxDevice); }
                if (encVDevice != null) { Marshal.ReleaseComObject(encVDevice); }
                if (encADevice != null) { Marshal.ReleaseComObject(encADevice); }
            }
        }

        /// <summary>
        /// Only checks that dsc is set and that an installed generation is reported; no settings
        /// are applied.
        /// </summary>
        private void ConfigurationMainConcept(MainConceptDescription dsc)
        {
            int inst = MainConceptDescription.InstalledGeneration;
            if (dsc == null) { throw new NullReferenceException("dsc"); }
            if (inst <= 0) { throw new Exceptions.ConversionException(ConversionError.MainConceptEncoderNotInstalled); }
        }


        public static bool UleadMPEG4EncoderAvailable { get { return CheckInstalled.UleadMPEG4Encoder; } }
        public static bool UleadMPEGEncoderAvailable { get { return CheckInstalled.UleadMPEGEncoder; } }

        public class UleadDescription
        {
            /// <summary>
            /// A new description has Type Mpeg, the first enum value.
            /// </summary>
            public UleadEncType Type;
        }

        /// <summary>
        /// For Mpeg a separate file writer receives the encoder's output and becomes
        /// FileSinkFilter. For Mpeg4 the encoder itself is the file sink: the name is set on it and
        /// FileSinkFilter is left unchanged. In both cases the encoder is stored as the mux, so
        /// sources connect straight into it.
        /// </summary>
        public void CreateUleadOutputFileFilter(string fileName, UleadDescription dsc)
        {
            int hr;
            IBaseFilter encVDevice = null;
            IBaseFilter encADevice = null;
            IBaseFilter fsDevice = null;
            IBaseFilter muxDevice = null;

            IFileSinkFilter fs = null;
            IBaseFilter muxDev = null;

            if (dsc == null) { throw new NullReferenceException("dsc"); }

            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateUleadOutputFileFilter");
            try
            {
                switch (dsc.Type)
                {
                    case UleadEncType.Mpeg:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create FileWriter Filter");
                        fsDevice = (IBaseFilter)new FileWriter();
                        fs = (IFileSinkFilter)fsDevice;
                        hr = GraphBuilder.AddFilter(fsDevice, "File Writer");
                        Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(FileWriter)");
                        DsError.ThrowExceptionForHR(hr);
                        break;
                }

                switch (dsc.Type)
                {
                    case UleadEncType.Mpeg:
                    // Any type other than Mpeg4 creates the MPEG encoder through the default
                    // label.
                    default:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create UleadMPEGEncoder Filter");
                        muxDevice = (IBaseFilter)new UleadMPEGEncoder();
                        muxDev = muxDevice;
                        hr = GraphBuilder.AddFilter(muxDev, "Ulead Mpeg Encoder");
                        Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                        DsError.ThrowExceptionForHR(hr);
                        break;
                    case UleadEncType.Mpeg4:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create UleadMPEG4Encoder Filter");
                        muxDevice = (IBaseFilter)new UleadMPEG4Encoder();
                        muxDev = muxDevice;
                        fs = (IFileSinkFilter)muxDevice;
                        hr = GraphBuilder.AddFilter(muxDev, "Ulead Mpeg-4 Encoder");
                        Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                        DsError.ThrowExceptionForHR(hr);
                        break;
                }

                // fs is the writer for Mpeg and the encoder for Mpeg4, so one code path names the
                // output for both.
                hr = fs.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fs is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fs).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fs).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                // Only the Mpeg case connects a separate writer and records it as the file sink.
                switch (dsc.Type)
                {
                    case UleadEncType.Mpeg:
                        hr = ConnectFilterWithFilter(muxDev, (IBaseFilter)fs, MediaType.Null, false);
                        Observer.WriteEventForHR(ObserverInterest.SuperDetail, muxDev, hr, "Connect(Muxer->FileWriter)");
                        DsError.ThrowExceptionForHR(hr);

                        SetFileSinkFilter(fs, true, true);
                        fsDevice = null;

                        break;
                }

                // Set last, so a failure before this point leaves the encoder held by muxDevice
                // and released in finally.
                SetMuxFilter(muxDev, true, true);
                muxDevice = null;
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (muxDevice != null) { Marshal.ReleaseComObject(muxDevice); }
                if (encVDevice != null) { Marshal.ReleaseComObject(encVDevice); }
                if (encADevice != null) { Marshal.ReleaseComObject(encADevice); }
            }
        }

        /// <summary>
        /// Only validates dsc.
        /// </summary>
        private void ConfigurationUlead(UleadDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }
        }

        public static bool NVidiaH264EncoderAvailable { [System.Diagnostics.DebuggerStepThrough] get { return CheckInstalled.NVidiaVideoEncoder; } }

        /// <summary>
        /// The muxer and audio encoder are chosen by class id. The muxer has a fixed default; an
        /// empty audio id means no audio encoder, so audio is connected to the mux directly.
        /// </summary>
        public class NVidiaDescription
        {
            public Guid MuxerClsi = new Guid("{E2510970-F137-11CE-8B67-00AA00A3F1A6}");
            public Guid AudioEncoderClsi = Guid.Empty;
        }

        public void CreateNVidiaOutputFileFilter(string fileName, NVidiaDescription dsc)
        {
            int hr;
            IBaseFilter encVDevice = null;
            IBaseFilter encADevice = null;
            IBaseFilter fsDevice = null;
            IBaseFilter muxDevice = null;
            IFileSinkFilter fs = null;
            IBaseFilter muxDev = null;
            IBaseFilter fsDev = null;

            if (dsc == null) { throw new NullReferenceException("dsc"); }

            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateNVidiaOutputFileFilter");
            try
            {
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create FileWriter Filter");
                fsDevice = (IBaseFilter)new FileWriter();
                fs = (IFileSinkFilter)fsDevice;
                fsDev = fsDevice;

                // Here the writer is added to the graph before its file name is set.
                hr = GraphBuilder.AddFilter(fsDevice, "File Writer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(FileWriter)");
                DsError.ThrowExceptionForHR(hr);

                hr = fs.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fs is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fs).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fs).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create Multiplexer Filter");
                // The muxer's class id is registered with Weight around its creation and
                // unregistered right after.
                Weight.RegisterPotentialBadFilterClsid(dsc.MuxerClsi);
                muxDevice = (IBaseFilter)DsUtils.CreateObjectFromClsid(dsc.MuxerClsi);
                Weight.UnregisterPotentialBadFilterClsid(dsc.MuxerClsi);
                muxDev = muxDevice;

                hr = GraphBuilder.AddFilter(muxDev, "Multiplexer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                DsError.ThrowExceptionForHR(hr);

                SetMuxFilter(muxDev, true, true);
                muxDevice = null;
                SetFileSinkFilter(fs, true, true);
                fsDevice = null;

                hr = ConnectFilterWithFilter(MuxFilter, fsDev, MediaType.Null, false);
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, MuxFilter, hr, "Connect(Muxer->FileWriter)");
                DsError.ThrowExceptionForHR(hr); 
                
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create NVidiaVideoEncoder Filter");
                // The video encoder is created on every call of this path, with no choice in dsc.
                encVDevice = (IBaseFilter)new NVidiaVideoEncoder();
                hr = GraphBuilder.AddFilter(encVDevice, "NVidia Video Encoder");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(VideoEncoder)");
                DsError.ThrowExceptionForHR(hr);
                SetVideoCodecFilter(encVDevice, true, true);
                encVDevice = null;

                // Without an audio class id no audio encoder is created, and AudioCodecFilter
                // keeps its current value.
                if (dsc.AudioEncoderClsi != Guid.Empty)
                {
                    Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create AudioEncoder Filter");
                    Weight.RegisterPotentialBadFilterClsid(dsc.AudioEncoderClsi);
                    encADevice = (IBaseFilter)DsUtils.CreateObjectFromClsid(dsc.AudioEncoderClsi);
                    Weight.UnregisterPotentialBadFilterClsid(dsc.AudioEncoderClsi);
                    hr = GraphBuilder.AddFilter(encADevice, "Audio Encoder");
                    Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(AudioEncoder)");
                    DsError.ThrowExceptionForHR(hr);
                    SetAudioCodecFilter(encADevice, true, true);
                    encADevice = null;
                }

                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "NVidia Encoder created");
                if (e != null)
                {
                    e.Write(VideoCodecFilter, "Video Encoder");
                    e.Write(AudioCodecFilter, "Audio Encoder");
                    e.Write(MuxFilter, "Mux");
                    e.Write(FileSinkFilter, "File Writer");
                }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (muxDevice != null) { Marshal.ReleaseComObject(muxDevice); }
                if (encVDevice != null) { Marshal.ReleaseComObject(encVDevice); }
                if (encADevice != null) { Marshal.ReleaseComObject(encADevice); }
            }
        }

        /// <summary>
        /// Only validates dsc.
        /// </summary>
        private void ConfigurationNVidia(NVidiaDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }
        }



        /// <summary>
        /// True when either video encoder is installed; the audio encoders are not part of this
        /// test.
        /// </summary>
        public static bool IntelMediaSdkAvailable { get { return CheckInstalled.IntelMediaSdkH264Encoder || CheckInstalled.IntelMediaSdkMPEG2Encoder; } }
        public static bool IntelMediaSdkH264VideoEncoderAvailable { get { return CheckInstalled.IntelMediaSdkH264Encoder; } }
        public static bool IntelMediaSdkMPEG2VideoEncoderAvailable { get { return CheckInstalled.IntelMediaSdkMPEG2Encoder; } }
        public static bool IntelMediaSdkAACAudioEncoderAvailable { get { return CheckInstalled.IntelMediaSdkAACEncoder; } }
        public static bool IntelMediaSdkMP3AudioEncoderAvailable { get { return CheckInstalled.IntelMediaSdkMP3Encoder; } }

        public class IntelMediaSdkDescription
        {
            public EncodeGraphBuilder.IntelMediaSdkVideoEncoder VideoEncoder;
            public EncodeGraphBuilder.IntelMediaSdkAudioEncoder AudioEncoder;
            public EncodeGraphBuilder.IntelMediaSdkMuxer Muxer;
            /// <summary>
            /// Muxer keeps its default Auto here and is resolved when the graph is built.
            /// </summary>
            public IntelMediaSdkDescription()
            {
                if (IntelMediaSdkH264VideoEncoderAvailable)
                { VideoEncoder = IntelMediaSdkVideoEncoder.H264; }
                if (IntelMediaSdkAACAudioEncoderAvailable)
                { AudioEncoder = IntelMediaSdkAudioEncoder.ACC; }
            }
        }



        public enum IntelMediaSdkVideoEncoder
        {
            None,
            H264,
            Mpeg2
        }

        public enum IntelMediaSdkAudioEncoder
        {
            None,
            ACC,
            MP3
        }

        /// <summary>
        /// Auto is the default for a new description.
        /// </summary>
        public enum IntelMediaSdkMuxer
        {
            Auto,
            MPEG2,
            MP4
        }
        
        /// <summary>
        /// Mpeg is the default value of a new UleadDescription.
        /// </summary>
        public enum UleadEncType
        {
            Mpeg,
            Mpeg4
        }

        public void CreateIntelMediaSdkOutputFileFilter(string fileName, IntelMediaSdkDescription dsc)
        {
            int hr;
            IBaseFilter encVDevice = null;
            IBaseFilter encADevice = null;
            IBaseFilter fsDevice = null;
            IBaseFilter muxDevice = null;

            IFileSinkFilter fs = null;
            IBaseFilter muxDev = null;
            IBaseFilter fsDev = null;

            if (dsc == null) { throw new NullReferenceException("dsc"); }

            Observer.WriteEvent(ObserverInterest.Normal, fileName, "CreateIntelMediaSdkOutputFileFilter");

            // Auto resolves to MPEG2 for the Mpeg2 video encoder and to MP4 otherwise, including
            // when no video encoder is chosen; H264 with Auto gives the MP4 muxer.
            IntelMediaSdkMuxer muxer = dsc.Muxer;
            if (muxer == IntelMediaSdkMuxer.Auto)
            {
                if (dsc.VideoEncoder == IntelMediaSdkVideoEncoder.Mpeg2)
                { muxer = IntelMediaSdkMuxer.MPEG2; }
                else
                { muxer = IntelMediaSdkMuxer.MP4; }
            }

            try
            {
                Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create FileWriter Filter");
                fsDevice = (IBaseFilter)new FileWriter();
                fs = (IFileSinkFilter)fsDevice;
                fsDev = fsDevice;

                hr = fs.SetFileName(fileName, null);
                DsError.ThrowExceptionForHR(hr, "Sink.SetFileName");

                if (fs is IFileSinkFilter2)
                {
                    hr = ((IFileSinkFilter2)fs).SetMode(AMFileSinkFlags.OverWrite);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetMode(AMFileSinkFlags.OverWrite) failed");
                    hr = ((IFileSinkFilter2)fs).SetFileName(fileName, null);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, fs, hr, "IFileSinkFilter2.SetFileName(fileName, null) failed");
                }

                hr = GraphBuilder.AddFilter(fsDevice, "File Writer");
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(FileWriter)");
                DsError.ThrowExceptionForHR(hr);

                // The sink is handed to the builder before the mux exists, so a later failure
                // leaves it recorded for Clear and Cleanup.
                SetFileSinkFilter(fs, true, true);
                fsDevice = null;

                string addName = "";
                // Any muxer value other than MP4 reaches the MPEG-2 muxer through the default
                // label.
                switch (muxer)
                {
                    case IntelMediaSdkMuxer.MPEG2:
                    default:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create IntelMediaSdkMPEG2Muxer Filter");
                        muxDevice = (IBaseFilter)new IntelMediaSdkMPEG2Muxer();
                        muxDev = muxDevice;
                        addName = "Intel Media MPEG-2 Muxer";
                        break;
                    case IntelMediaSdkMuxer.MP4:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create IntelMediaSdkMP4Muxer Filter");
                        muxDevice = (IBaseFilter)new IntelMediaSdkMP4Muxer();
                        muxDev = muxDevice;
                        addName = "Intel Media MP4 Muxer";
                        break;
                }
                hr = GraphBuilder.AddFilter(muxDev, addName);
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(Muxer)");
                DsError.ThrowExceptionForHR(hr);

                SetMuxFilter(muxDev, true, true);
                muxDevice = null;

                hr = ConnectFilterWithFilter(MuxFilter, fsDev, MediaType.Null, false);
                Observer.WriteEventForHR(ObserverInterest.SuperDetail, MuxFilter, hr, "Connect(Muxer->FileWriter)");
                DsError.ThrowExceptionForHR(hr);
                
                addName = "";
                switch (dsc.VideoEncoder)
                {
                    case IntelMediaSdkVideoEncoder.H264:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create IntelMediaSdkH264Encoder Filter");
                        encVDevice = (IBaseFilter)new IntelMediaSdkH264Encoder();
                        addName = "Intel Media H264 Video Encoder";
                        break;
                    case IntelMediaSdkVideoEncoder.Mpeg2:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create IntelMediaSdkMPEG2Encoder Filter");
                        encVDevice = (IBaseFilter)new IntelMediaSdkMPEG2Encoder();
                        addName = "Intel Media MPEG-2 Video Encoder";
                        break;
                }
                // None leaves encVDevice null, so no video encoder is added.
                if (encVDevice != null)
                {
                    hr = GraphBuilder.AddFilter(encVDevice, addName);
                    Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(VideoEncoder)");
                    DsError.ThrowExceptionForHR(hr);
                    SetVideoCodecFilter(encVDevice, true, true);
                    encVDevice = null;
                }

                addName = "";
                switch (dsc.AudioEncoder)
                {
                    case IntelMediaSdkAudioEncoder.ACC:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create IntelMediaSdkAACEncoder Filter");
                        encADevice = (IBaseFilter)new IntelMediaSdkAACEncoder();
                        addName = "Intel Media ACC Audio Encoder";
                        break;
                    case IntelMediaSdkAudioEncoder.MP3:
                        Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Create IntelMediaSdkMP3Encoder Filter");
                        encADevice = (IBaseFilter)new IntelMediaSdkMP3Encoder();
                        addName = "Intel Media MP3 Audio Encoder";
                        break;
                }
                if (encADevice != null)
                {
                    hr = GraphBuilder.AddFilter(encADevice, addName);
                    Observer.WriteEventForHR(ObserverInterest.SuperDetail, null, hr, "AddFilter(AudioEncoder)");
                    DsError.ThrowExceptionForHR(hr);
                    SetAudioCodecFilter(encADevice, true, true);
                    encADevice = null;
                }


                ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "Intel Media Encoder created");
                if (e != null)
                {
                    e.Write(VideoCodecFilter, "Video Encoder");
                    e.Write(AudioCodecFilter, "Audio Encoder");
                    e.Write(MuxFilter, "Mux");
                    e.Write(FileSinkFilter, "File Writer");
                }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (muxDevice != null) { Marshal.ReleaseComObject(muxDevice); }
                if (encVDevice != null) { Marshal.ReleaseComObject(encVDevice); }
                if (encADevice != null) { Marshal.ReleaseComObject(encADevice); }
            }
        }

        /// <summary>
        /// Only validates dsc.
        /// </summary>
        private void ConfigurationIntelMediaSdk(IntelMediaSdkDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }
        }



        /// <summary>
        /// Finds the first unconnected output pin of srcFilter with the given major type
        /// (MediaType.Null accepts any) and lets ConnectUtil link it to an input pin of dstFilter.
        /// Returns a failure HRESULT instead of throwing when no such pin exists, and callers
        /// decide whether to throw. The found pin is released in every case.
        /// </summary>
        private int ConnectFilterWithFilter(IBaseFilter srcFilter, IBaseFilter dstFilter, Guid majorMediaType, bool useIntelligentConnect)
        {
            int hr = 0;
            IPin srcOutputPin = null;

            try
            {
                srcOutputPin = DsFindPin.ByAttrs(
                                            srcFilter,
                                            majorMediaType,
                                            MediaSubType.Null,
                                            FormatType.Null,
                                            PinConnectedStatus.Unconnected,
                                            PinDirection.Output,
                                            0);

                if (srcOutputPin == null)
                {
                    Observer.WriteEvent(ObserverInterest.Detail, srcFilter, "No Pin found for: {0} Unconnected Output", DsToString.MediaTypeToString(majorMediaType));
                    // A fixed failure code is returned so callers see hr below zero; nothing is
                    // thrown here.
                    hr = unchecked((int)0x80040216);
                }
                else
                {
                    hr = ConnectUtil.ConnectAnyDstPin(GraphBuilder.IGraphBuilder, srcOutputPin, dstFilter, useIntelligentConnect, true);
                    Observer.WriteEventForFailedHR(ObserverInterest.Error, srcOutputPin, hr, "ConnectAnyDstPin() failed");
                }

            }
            finally { if (srcOutputPin != null) { Marshal.ReleaseComObject(srcOutputPin); } }

            return hr;
        }

        /// <summary>
        /// Returns the HRESULT of the last step tried. A RenderStream failure is only logged as a
        /// warning before the fallback, and the second fallback step runs only if the first
        /// succeeded, so a failure of the first step is what the caller sees.
        /// </summary>
        private int ConnectFilters(Guid majorMediaType, IBaseFilter srcFilter, IBaseFilter medFilter, IBaseFilter dstFilter)
        {
            int hr = 0;

            if (medFilter == null)
            {
                hr = ConnectFilterWithFilter(srcFilter, dstFilter, majorMediaType, true);
            }
            else
            {
                // RenderStream is asked to go from source through the encoder to the destination
                // for the major type; the capture graph builder may insert further filters between
                // them.
                hr = GraphBuilder.ICaptureGraphBuilder2.RenderStream(null, DsGuid.FromGuid(majorMediaType), srcFilter, medFilter, dstFilter);
                Observer.WriteEventForFailedHR(ObserverInterest.Warning, null, hr, "ICaptureGraphBuilder2.RenderStream() failed");
                if (hr < 0)
                {
                    hr = ConnectFilterWithFilter(srcFilter, medFilter, majorMediaType, true);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, null, hr, "Connect(src->med) Part #1 of #2");
                    if (hr >= 0)
                    {
                        hr = ConnectFilterWithFilter(medFilter, dstFilter, majorMediaType, true);
                        Observer.WriteEventForFailedHR(ObserverInterest.Warning, null, hr, "Connect(med->dst) Part #2 of #2");
                    }
                }
            }

            return hr;
        }

        public void ConnectAVSourceToMux(bool video, bool audio)
        {
            // Video is handled before audio, and a failing stream throws, so audio is never
            // attempted after a video failure.
            int hr = 0;
            try
            {
                Observer.EnterSequence("Connecting AV-Source To Mux-Filter");

                if (hr == 0)
                {
                    // A stream already marked connected, or one without a source, is skipped; this
                    // lets a caller connect one stream later without reconnecting the other.
                    if ((video) && (!VideoConnectedToMux) && (VideoSourceFilter != null))
                    {
                        ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "RenderStream Video to MUX");
                        if (e != null)
                        {
                            e.Write(VideoSourceFilter, "From: Video Source");
                            if (VideoCodecFilter != null)
                            { e.Write(VideoCodecFilter); }
                            e.Write(MuxFilter, "To: Mux");
                        }

                        // With an encoder, RenderStream is tried first and manual two-step
                        // connection is the fallback. Without one, the source output goes straight
                        // to the mux with intelligent connect. Any success code marks the stream
                        // as connected. A failure code is thrown.
                        hr = ConnectFilters(MediaType.Video, VideoSourceFilter, VideoCodecFilter, MuxFilter);
                        if (hr >= 0)
                        { SetVideoConnectedToMux(); }
                        else 
                        { DsError.ThrowExceptionForHR(hr); }
                    }
                }

                if (hr >= 0)
                {
                    if ((audio) && (!AudioConnectedToMux) && (AudioSourceFilter != null))
                    {
                        ObserverEvent e = Observer.CreateEvent(ObserverInterest.SuperDetail, "RenderStream Audio to MUX");
                        if (e != null)
                        {
                            e.Write(AudioSourceFilter, "From: Audio Source");
                            if (AudioCodecFilter != null)
                            { e.Write(AudioCodecFilter); }
                            e.Write(MuxFilter, "To: Mux");
                        }

                        // Behavior switch that fails the audio connection on purpose with a fixed
                        // HRESULT, before any connection attempt.
                        if (Behavior.ConnectAVSourceToMux_CancelAudio)
                        {
                            Observer.WriteEvent(ObserverInterest.Behavior, null, "Error by Behavior in ConnectAVSourceToMux(): Audio cancled");
                            DsError.ThrowExceptionForHR(unchecked((int)0X80040217));
                        }

                        hr = ConnectFilters(MediaType.Audio, AudioSourceFilter, AudioCodecFilter, MuxFilter);
                        if (hr >= 0)
                        { SetAudioConnectedToMux(); }
                        else { DsError.ThrowExceptionForHR(hr); }
                    }
                }
            }
            catch(Exception ex)
            {
                Observer.WriteException(ex);
                // Every failure is logged and rethrown wrapped, with the original as
                // InnerException; the finally block closes the sequence opened by EnterSequence.
                throw new Exception(ex.Message, ex);
            }
            finally { Observer.LevelSequence(); }
        }
        

        /// <summary>
        /// This methods handles that the RenderGraphBuilder-Object is scrapped before the 
        /// SourceFilters from the RenderFilters are taken. It sounds wrong and feels wrong, but
        /// runs very well.
        /// </summary>
        public void TakeSourceFiltersFromRenderFilters()
        {
            // For each renderer that exists while no source of its kind is set: every connected
            // input pin is disconnected and the filter upstream of it becomes the source, owned by
            // this builder, then the renderer is removed from the graph. With several connected
            // inputs, the last one's upstream filter is kept. A renderer with no connected input
            // is removed anyway after a warning.
            try
            {
                Observer.EnterSequence("Take Source-Filters From Render-Filters");
                IBaseFilter videoRenderFilter = GraphBuilder.GetVideoBaseFilter();
                IBaseFilter audioRenderFilter = GraphBuilder.GetAudioBaseFilter();

                if ((videoRenderFilter != null) && (VideoSourceFilter == null))
                {
                    Observer.WriteEvent(ObserverInterest.SuperDetail, videoRenderFilter, "Search Pins of Video Renderer for Video-Source");
                    using (DsEnumertor.PinEnumerator wrapedPinEum = new DsEnumertor.PinEnumerator(videoRenderFilter))
                    {
                        while (wrapedPinEum.MoveNext())
                        {
                            if (wrapedPinEum.IsCurrentPinConnected && 
                                wrapedPinEum.CurrentDirection == PinDirection.Input)
                            {
                                Observer.WriteEvent(ObserverInterest.SuperDetail, wrapedPinEum.CurrentPinConnectedFilter, "Video Source");
                                // SetVideoSourceFilter disconnects every output pin of the
                                // upstream filter, not only the one that fed this renderer.
                                SetVideoSourceFilter(wrapedPinEum.CurrentPinConnectedFilter, true);
                                wrapedPinEum.DisconnectCurrentPin();
                            }
                        }
                    }
                    if (VideoSourceFilter == null)
                    { Observer.WriteEvent(ObserverInterest.Warning, videoRenderFilter, "Video Render exists, but no connected Input pin found. No Video-Source detected."); }
                    GraphBuilder.RemoveFilter(videoRenderFilter);
                }

                // Same steps for audio, independent of whether a video source was found.
                if ((audioRenderFilter != null) && (AudioSourceFilter == null))
                {
                    Observer.WriteEvent(ObserverInterest.SuperDetail, audioRenderFilter, "Search Pins of Audio Renderer for Audio-Source");
                    using (DsEnumertor.PinEnumerator wrapedPinEum = new DsEnumertor.PinEnumerator(audioRenderFilter))
                    {
                        while (wrapedPinEum.MoveNext())
                        {
                            if (wrapedPinEum.IsCurrentPinConnected && 
                                wrapedPinEum.CurrentDirection == PinDirection.Input)
                            {
                                Observer.WriteEvent(ObserverInterest.SuperDetail, wrapedPinEum.CurrentPinConnectedFilter, "Audio Source");
                                SetAudioSourceFilter(wrapedPinEum.CurrentPinConnectedFilter, true);
                                wrapedPinEum.DisconnectCurrentPin();
                            }
                        }
                    }
                    if (AudioSourceFilter == null)
                    { Observer.WriteEvent(ObserverInterest.Warning, audioRenderFilter, "Audio Render exists, but no connected Input pin found. No Audio-Source detected."); }
                    GraphBuilder.RemoveFilter(audioRenderFilter);
                }
            }
            catch (Exception ex) { Observer.WriteException(ex); throw ex; }
            finally { Observer.LevelSequence(); }
        }

        /// <summary>
        /// Sources from a RenderGraphBuilder stay owned by it. Once they are set,
        /// TakeSourceFiltersFromRenderFilters skips the matching renderer, so that renderer is
        /// neither searched nor removed. renderGraph must not be null.
        /// </summary>
        public void SourceFiltersFromRenderGraphBuilder(RenderGraphBuilder renderGraph)
        {
            if (renderGraph.VideoResultFilter != null)
            { SetVideoSourceFilter(renderGraph.VideoResultFilter, false); }
            if (renderGraph.AudioResultFilter != null)
            { SetAudioSourceFilter(renderGraph.AudioResultFilter, false); }
        }



        /// <summary>
        /// Takes the output side apart but keeps the sources: status reset to Error, mux and sink
        /// removed and released, encoders removed and released, source outputs disconnected. A
        /// following Build can reuse the same sources, as the retry in BuildWmvGraph does.
        /// </summary>
        public void Clear()
        {
            mUnderConstruction = true;
            ClearProductionProperties();
            DeleteMuxFilter();
            DeleteVideoCodecFilter();
            DeleteAudioCodecFilter();
            DisconnectVideoSourceFilterOutputPins();
            DisconnectAudioSourceFilterOutputPins();
        }

        /// <summary>
        /// Clear plus the release of owned sources, after which a Build has to find sources again.
        /// </summary>
        public void Reset()
        {
            Clear();
            DeleteVideoSourceFilter();
            DeleteAudioSourceFilter();
        }


        



        public void BuildAviGraph(string outputFileName, string vidCodec, string audCodec)
        {
            DsDevice useVidCodec = null;
            DsDevice useAudCodec = null;

            // "?" chooses a default: the first installed video codec matching the first name, else
            // the second. The audio default is looked up by name. Any other name is looked up
            // among the installed codecs; null, empty or a name none has means no codec, so the
            // stream goes to the mux uncompressed.
            if ((!string.IsNullOrEmpty(vidCodec)) && (vidCodec == "?"))
            {
                useVidCodec = FindVfWCodecByName(VfWVideoCodecs, "Xvid");
                if (useVidCodec == null)
                { useVidCodec = FindVfWCodecByName(VfWVideoCodecs, "MJPEG Compressor"); }
            }
            else if (!string.IsNullOrEmpty(vidCodec))
            { useVidCodec = FindVfWCodecByName(VfWVideoCodecs, vidCodec); }

            if ((!string.IsNullOrEmpty(audCodec)) && (audCodec == "?"))
            { useAudCodec = FindVfWCodecByName(VfWAudioCodecs, "PCM"); }
            else if (!string.IsNullOrEmpty(audCodec))
            { useAudCodec = FindVfWCodecByName(VfWAudioCodecs, audCodec); }

            BuildAviGraph(outputFileName, useVidCodec, useAudCodec);
        }

        /// <summary>
        /// Codecs are added to the graph before the AVI mux and sink; then the sources are taken
        /// from the renderers and connected, each through its codec when one was added. Either
        /// codec may be null.
        /// </summary>
        public void BuildAviGraph(string outputFileName, DsDevice vidCodec, DsDevice audCodec)
        {
            try
            {
                Observer.EnterSequence("Build Encode Avi-Graph");
                // The suffix is corrected before the writability check, so the check tests the
                // file that will actually be written.
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "avi"); }
                // Throws before any filter is added when the directory is missing or the file
                // cannot be opened for writing.
                TargetFileWriteableException(outputFileName);

                ObserverEvent e = Observer.CreateEvent(ObserverInterest.Normal, "Codecs");

                if (vidCodec != null)
                {
                    if (e != null) { e.Write(null, "VideoCodec: {0}", vidCodec.Name); }
                    AddVideoCodecFilter(vidCodec);
                }

                if (audCodec != null)
                {
                    if (e != null) { e.Write(null, "AudioCodec: {0}", audCodec.Name); }
                    AddAudioCodecFilter(audCodec);
                }

                CreateAviOutputFileFilter(outputFileName);
                TakeSourceFiltersFromRenderFilters();
                ConnectAVSourceToMux(true, true);

                // Makes stream 1 the AVI master stream, only when audio reached the mux; a failure
                // is logged as a warning.
                if ((AudioConnectedToMux) && (MuxFilter is IConfigAviMux))
                {
                    int hr = ((IConfigAviMux)MuxFilter).SetMasterStream(1);
                    Observer.WriteEventForFailedHR(ObserverInterest.Warning, null, hr, "IConfigAviMux.SetMasterStream(1) failed");
                }
                // Reached only when every step before it succeeded; after an exception the builder
                // stays UnderConstruction.
                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                // Runs on success and failure alike, so GraphStatus, GraphRequirements and
                // LastError describe what got connected either way.
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }



        /// <summary>
        /// One-shot helper: the builder is disposed on return and releases only the filters it
        /// owns, while the filters it added stay in gb.
        /// </summary>
        public static void BuildAviExportGraph(DSGraphBuilder gb, string outputFileName, string vidCodec, string audCodec)
        {
            using (EncodeGraphBuilder encBuilder = new EncodeGraphBuilder(gb))
            {
                encBuilder.BuildAviGraph(outputFileName, vidCodec, audCodec);
            }
        }

        /// <summary>
        /// The render graph's result filters become the sources before building, so its renderers
        /// are left in the graph.
        /// </summary>
        public static void BuildAviExportGraph(RenderGraphBuilder rgb, string outputFileName, string vidCodec, string audCodec)
        {
            using (EncodeGraphBuilder encBuilder = new EncodeGraphBuilder(rgb.GraphBuilder))
            {
                encBuilder.SourceFiltersFromRenderGraphBuilder(rgb);
                encBuilder.BuildAviGraph(outputFileName, vidCodec, audCodec);
            }
        }

        /// <summary>
        /// "?" for both streams selects the default codecs chosen in BuildAviGraph(string, string,
        /// string).
        /// </summary>
        public static void BuildAviExportGraph(DSGraphBuilder gb, string outputFileName)
        { BuildAviExportGraph(gb, outputFileName, "?", "?"); }

        public static void BuildAviExportGraph(RenderGraphBuilder rgb, string outputFileName)
        { BuildAviExportGraph(rgb, outputFileName, "?", "?"); }



        /// <summary>
        /// The encoder is created before the sources are taken. After connecting, its codec-API
        /// settings come from Settings with no protocol, so only failures are logged.
        /// </summary>
        public void BuildMpeg2Graph(string outputFileName)
        {
            try
            {
                Observer.EnterSequence("Build Encode MPEG2-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "mpg"); }
                TargetFileWriteableException(outputFileName);

                CreateMicrosoftMPEG2OutputFileFilter(outputFileName);
                TakeSourceFiltersFromRenderFilters();


                ConnectAVSourceToMux(true, true);

                ConfigureVideoEncoderBySettings(MuxFilter, null);


                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }



        public static void BuildMpeg2ExportGraph(DSGraphBuilder gb, string outputFileName)
        {
            using (EncodeGraphBuilder encBuilder = new EncodeGraphBuilder(gb))
            {
                encBuilder.BuildMpeg2Graph(outputFileName);
            }
        }

        public static void BuildMpeg2ExportGraph(RenderGraphBuilder rgb, string outputFileName)
        {
            using (EncodeGraphBuilder encBuilder = new EncodeGraphBuilder(rgb.GraphBuilder))
            {
                encBuilder.SourceFiltersFromRenderGraphBuilder(rgb);
                encBuilder.BuildMpeg2Graph(outputFileName);
            }
        }



        public void BuildWmvGraph(string outputFileName, WMVDescription dsc)
        {
            // A null description is replaced with defaults, which
            // UpdateWMVDescriptionFromSourceFilters then fills from the sources.
            if (dsc == null) { dsc = new WMVDescription(); }

            try
            {
                Observer.EnterSequence("Build Encode Wmv-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "wmv"); }
                TargetFileWriteableException(outputFileName);

                TakeSourceFiltersFromRenderFilters();
                UpdateWMVDescriptionFromSourceFilters(dsc);

                // On failure with audio, audio is dropped from the profile, the output side is
                // cleared and the graph rebuilt with video only; a failure of that retry
                // propagates. When there was no audio to drop, the exception is not rethrown: the
                // build goes on to SealConstruction and the outcome shows only through
                // GraphStatus.
                try { BuildWmvGraphOnly(outputFileName, dsc); }
                catch (Exception)
                {
                    if (dsc.HasAudio) 
                    { 
                        Observer.WriteEvent(ObserverInterest.Retry, null, "Disable Audio and recreate WMV encoder");
                        dsc.HasAudio = false;
                        dsc.ProfileXmlString = CustomWMVProfileText(dsc);
                        Clear();
                        BuildWmvGraphOnly(outputFileName, dsc);
                    }
                }

                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }

        private void BuildWmvGraphOnly(string outputFileName, WMVDescription dsc)
        {
            // TakeSourceFiltersFromRenderFilters runs again here; with the sources already set by
            // BuildWmvGraph it skips those renderers. Then the writer is created and only the
            // streams flagged in dsc are connected.
            TakeSourceFiltersFromRenderFilters();
            CreateWmvOutputFileFilter(outputFileName, dsc);
            ConnectAVSourceToMux(dsc.HasVideo, dsc.HasAudio);
        }



        /// <summary>
        /// Passing null lets BuildWmvGraph create a default WMVDescription.
        /// </summary>
        public static void BuildHighQualityWmvExportGraph(DSGraphBuilder gb, string outputFileName)
        {
            using (EncodeGraphBuilder encBuilder = new EncodeGraphBuilder(gb))
            {
                encBuilder.BuildWmvGraph(outputFileName, null);
            }
        }


        public static void BuildHighQualityWmvExportGraph(RenderGraphBuilder rgb, string outputFileName)
        {
            using (EncodeGraphBuilder encBuilder = new EncodeGraphBuilder(rgb.GraphBuilder))
            {
                encBuilder.SourceFiltersFromRenderGraphBuilder(rgb);
                encBuilder.BuildWmvGraph(outputFileName, null);
            }
        }


        /// <summary>
        /// The chain is built before the sources are taken, and the presets are applied after
        /// connection; a failing preset throws with the graph already connected, and the finally
        /// block still records which streams reached the mux.
        /// </summary>
        public void BuildAtiAvivo2Graph(string outputFileName, AtiAvivoDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }

            try
            {
                Observer.EnterSequence("Build Encode AtiAvivo-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "mpg"); }
                TargetFileWriteableException(outputFileName);

                CreateAtiAvivoOutputFileFilter(outputFileName, dsc);
                TakeSourceFiltersFromRenderFilters();
                ConnectAVSourceToMux(true, true);
                ConfigurationAtiAvivo(dsc);

                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }

        /// <summary>
        /// Same sequence with the mp4 suffix; ConfigurationMainConcept only validates dsc.
        /// </summary>
        public void BuildMainConceptGraph(string outputFileName, MainConceptDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }

            try
            {
                Observer.EnterSequence("Build Encode MainConcept-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "mp4"); }
                TargetFileWriteableException(outputFileName);

                CreateMainConceptOutputFileFilter(outputFileName, dsc);
                TakeSourceFiltersFromRenderFilters();
                ConnectAVSourceToMux(true, true);
                ConfigurationMainConcept(dsc);

                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }

        /// <summary>
        /// The output gets the mpg suffix for both Ulead types when AutoCorrectSuffix is on.
        /// </summary>
        public void BuildUleadGraph(string outputFileName, UleadDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }

            try
            {
                Observer.EnterSequence("Build Encode Ulead-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "mpg"); }
                TargetFileWriteableException(outputFileName);

                CreateUleadOutputFileFilter(outputFileName, dsc);
                TakeSourceFiltersFromRenderFilters();
                ConnectAVSourceToMux(true, true);
                ConfigurationUlead(dsc);
                
                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }

        /// <summary>
        /// Uses the mpg suffix whatever muxer class id dsc names.
        /// </summary>
        public void BuildNVidiaGraph(string outputFileName, NVidiaDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }

            try
            {
                Observer.EnterSequence("Build Encode NVidia-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "mpg"); }
                TargetFileWriteableException(outputFileName);

                CreateNVidiaOutputFileFilter(outputFileName, dsc);
                TakeSourceFiltersFromRenderFilters();
                ConnectAVSourceToMux(true, true);
                ConfigurationNVidia(dsc);

                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }

        /// <summary>
        /// Uses the mpg suffix even when Auto resolves to the MP4 muxer.
        /// </summary>
        public void BuildIntelMediaSdkGraph(string outputFileName, IntelMediaSdkDescription dsc)
        {
            if (dsc == null) { throw new NullReferenceException("dsc"); }

            try
            {
                Observer.EnterSequence("Build Encode IntelMediaSdk-Graph");
                if (AutoCorrectSuffix) { outputFileName = Path.ChangeExtension(outputFileName, "mpg"); }
                TargetFileWriteableException(outputFileName);

                CreateIntelMediaSdkOutputFileFilter(outputFileName, dsc);
                TakeSourceFiltersFromRenderFilters();
                ConnectAVSourceToMux(true, true);
                ConfigurationIntelMediaSdk(dsc);

                SealConstruction();
                ObserverWriteGraph();
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                UpdateProductionProperties();
                Observer.LevelSequence();
            }
        }




        /// <summary>
        /// Turns an Error status into a BuildGraphException, substituting BuildEncodeGraphFailed
        /// when no specific error was recorded. On a new builder the status is Error with LastError
        /// None, so the call throws with BuildEncodeGraphFailed; Warning and OK do not throw.
        /// </summary>
        public void ThrowException()
        {
            if (mProductionStatus == ProductionStatus.Error)
            { throw new Exceptions.BuildGraphException(LastError == ConversionError.None ? ConversionError.BuildEncodeGraphFailed : LastError, this); }
        }

        /// <summary>
        /// Sets the status of the variables mProductionStats and mLastError
        /// </summary>
        private void UpdateProductionProperties()
        {
            // Requirements are recomputed from scratch: a stream with a source gets Available or
            // Missing depending on whether it reached the mux, and a stream without a source sets
            // neither flag. The checks then run in a fixed order and the first match wins.
            // RequireAudio true and no audio source gives Error with AudioNotEncodable even when
            // video is fine; with RequireAudio false the same graph is OK.
            mProductionRequirements = ProductionRequirements.None;
            
            if (HasVideoSource)
            {
                if (VideoConnectedToMux) { mProductionRequirements |= ProductionRequirements.VideoAvailable; }
                else { mProductionRequirements |= ProductionRequirements.VideoMissing; }
            }

            if (HasAudioSource)
            {
                if (AudioConnectedToMux) { mProductionRequirements |= ProductionRequirements.AudioAvailable; }
                else { mProductionRequirements |= ProductionRequirements.AudioMissing; }
            }

            // Only the Available flag is tested, so a required stream with no source at all is an
            // error too.
            if ((RequireVideo) && (!((mProductionRequirements & ProductionRequirements.VideoAvailable) != 0)))
            {
                LastError = ConversionError.VideoNotEncodable;
                mProductionStatus = ProductionStatus.Error;
                return;
            }

            if ((RequireAudio) && (!((mProductionRequirements & ProductionRequirements.AudioAvailable) != 0)))
            {
                LastError = ConversionError.AudioNotEncodable;
                mProductionStatus = ProductionStatus.Error;
                return;
            }

            // Warnings cover streams that have a source but did not reach the mux and are not
            // required.
            if ((mProductionRequirements & ProductionRequirements.VideoMissing) != 0)
            {
                LastError = ConversionError.WarnVideoNotEncodable;
                mProductionStatus = ProductionStatus.Warning;
                return;
            }

            if ((mProductionRequirements & ProductionRequirements.AudioMissing) != 0)
            {
                LastError = ConversionError.WarnAudioNotEncodable;
                mProductionStatus = ProductionStatus.Warning;
                return;
            }

            mProductionStatus = ProductionStatus.OK;
        }

        /// <summary>
        /// The method ensures that a own file in a not previously existing directory
        /// can be created. 
        /// </summary>
        private void TargetFileWriteableException(string fileName)
        {
            // Checks that fileName can be written before the graph is touched. The directory part
            // must exist; Path.GetDirectoryName gives an empty string for a bare file name and
            // null for a root path, and Directory.Exists accepts neither, so such names fail with
            // PathNotFound.
            string dirName = Path.GetDirectoryName(fileName);

            if (!Directory.Exists(dirName))
            { 
                throw new Exceptions.FileException(ConversionError.PathNotFound, dirName);
            }

            try
            {
                // An existing file is opened for reading and writing and closed unchanged, which
                // fails if it is read-only or held open by another process in a conflicting mode.
                // A new file is created, given one byte, flushed and deleted, so creation is
                // proven without leaving a file behind.
                if (File.Exists(fileName))
                {
                    using (File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Write)) { }
                }
                else
                {
                    using (FileStream fs = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Write))
                    {
                        fs.WriteByte(0x00);
                        fs.Flush();
                    }
                    File.Delete(fileName);
                }

            }
            catch (FileNotFoundException)
            { throw new Exceptions.FileException(ConversionError.FileNotFound, fileName); }
            catch (DirectoryNotFoundException)
            { throw new Exceptions.FileException(ConversionError.PathNotFound, fileName); }
            catch (UnauthorizedAccessException)
            { throw new Exceptions.FileException(ConversionError.UnauthorizedAccess, fileName); }
            catch (Exception ex)
            {
                throw Exceptions.Forward(fileName, ex);
            }
        }

        /// <summary>
        /// The method sets the production variables that describe
        /// the usefulness of the generated graph
        /// </summary>
        private void ClearProductionProperties()
        {
            // Also used by Clear, so a cleared builder reports Error until it is rebuilt.
            mProductionStatus = ProductionStatus.Error;
            mProductionRequirements = ProductionRequirements.None;
            LastError = ConversionError.None;
        }



        /// <summary>
        /// Settings for the build of the Graph
        /// </summary>
        public class SettingData : IDisposable
        {
            /// <summary>
            /// Pixel aspect ratio as width over height; 0 means unset and is treated as square
            /// wherever it is used.
            /// </summary>
            private decimal mPAR;
            private FieldOrderMode mField;
            private bool mDeinterlace;

            public SettingData(EncodeGraphBuilder enc)
            {
                Reset();
            }

            public void Dispose()
            {
            }

            public decimal AspectRatio
            {
                [System.Diagnostics.DebuggerStepThrough]
                get { return mPAR; }
                set { mPAR = value; }
            }

            /// <summary>
            /// False for 0 and for values strictly between 0.9999 and 1.0001, so 1.00005 counts as
            /// square and 1.0667 does not.
            /// </summary>
            public bool AspectRatioUsed
            {
                [System.Diagnostics.DebuggerStepThrough]
                get { return AspectRatio != 0 && !((0.9999m < AspectRatio) && (AspectRatio < 1.0001m)); }
            }

            /// <summary>
            /// Same test with the band 0.9 to 1.1: 1.0667 is used but not significantly used, while
            /// 1.2 is both.
            /// </summary>
            public bool AspectRatioSignificantUsed
            {
                [System.Diagnostics.DebuggerStepThrough]
                get { return AspectRatio != 0 && !((0.9m < AspectRatio) && (AspectRatio < 1.1m)); }
            }

            public FieldOrderMode FieldOrder
            {
                [System.Diagnostics.DebuggerStepThrough]
                get { return mField; }
                set { mField = value; }
            }

            /// <summary>
            /// Progressive and Unknown both count as not interlaced; Deinterlace only matters when
            /// this is true, as in ConfigAsfWriter.
            /// </summary>
            public bool Interlaced
            {
                [System.Diagnostics.DebuggerStepThrough]
                get { return FieldOrder == FieldOrderMode.Even || FieldOrder == FieldOrderMode.Odd; }
            }

            public bool Deinterlace
            {
                [System.Diagnostics.DebuggerStepThrough]
                get { return mDeinterlace; }
                set { mDeinterlace = value; }
            }

            /// <summary>
            /// Approximates AspectRatio with small integers. Between 1.3 and 1.34 it is 4:3; above
            /// 1 the width is 48 and the height 48 / ratio truncated, so 1.5 gives 48:32; between 0
            /// and 1 the height is 48 and the width 48 * ratio truncated, so 0.9 gives 43:48. 0,
            /// exactly 1 and negatives give 1:1, and ratios above 48 give a height of 0.
            /// </summary>
            public Size PixelAspect8bitSize
            {
                get
                {
                    int x = 1;
                    int y = 1;
                    if ((AspectRatio > 1.3m) && (AspectRatio < 1.34m))
                    {
                        x = 4;
                        y = 3;
                    }
                    else if (AspectRatio > 1)
                    {
                        x = 48;
                        y = (int)((decimal)x / AspectRatio);
                    }
                    else if ((AspectRatio > 0) && (AspectRatio < 1))
                    {
                        y = 48;
                        x = (int)((decimal)y * AspectRatio);
                    }
                    return new Size(x, y);
                }
            }

            /// <summary>
            /// Called by the constructor: PAR unset, field order Unknown, deinterlacing off.
            /// </summary>
            public void Reset()
            {
                mPAR = 0;
                mField = FieldOrderMode.Unknown;
                mDeinterlace = false;
            }

            /// <summary>
            /// Scales the width by the pixel aspect (rounded, with 0 meaning 1), then reduces
            /// width:height. Ratios within 0.001 of 16:9 or 4:3 snap to those pairs; otherwise
            /// common factors among the listed primes are divided out, largest prime first. 720x576
            /// at PAR 0 is 1.25, reduced by 3 twice and 2 four times to 5:4; at PAR 1.0667 the
            /// width becomes 768, which snaps to 4:3. A result below 1 on either side gives 1:1.
            /// </summary>
            public Size GetDisplayAspectRatio(Size displaySize)
            {
                int x = (int)((mPAR == 0 ? 1m : mPAR) * displaySize.Width + 0.5m);
                int y = displaySize.Height;
                if ((x < 1) || (y < 1))
                { return new Size(1, 1); }

                if (Math.Abs((decimal)x / y - 1.7777777777777777777777777778m) < 0.001m)
                { return new Size(16, 9); }
                if (Math.Abs((decimal)x / y - 1.3333333333333333333333333333m) < 0.001m)
                { return new Size(4, 3); }

                // Only primes up to 101 are tried, so a common factor above 101 stays in the
                // result.
                for (int i = Primzahlen.Length - 1; i >= 0; i--)
                {
                    int p = Primzahlen[i];
                    while ((x % p == 0) && (y % p == 0))
                    {
                        x /= p;
                        y /= p;
                    }
                }
                return new Size(x, y);
            }

            private static readonly int[] Primzahlen = new int[] { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37, 41, 43, 47, 53, 59, 61, 67, 71, 73, 79, 83, 89, 97, 101 };
        }


    }
}
