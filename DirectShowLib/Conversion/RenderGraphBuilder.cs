using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DirectShowLib.Conversion
{
    ///<summary>core class for render auto graphs</summary>
    public class RenderGraphBuilder : IDisposable
    {
        #region variables and propterties

        /// <summary>
        /// Never null after Init, because the Observer setter replaces null with Observer.Default,
        /// so logging calls here do not check it.
        /// </summary>
        Observer mObserver;
        /// <summary>
        /// Graph that every filter is added to and removed from. It is null with the parameterless
        /// constructor and after Cleanup, so SetGraphBuilder must run before RenderFile or any
        /// Add/Delete call.
        /// </summary>
        DSGraphBuilder mGraphBilder;
        IBaseFilter mSourceFilter;          // the source filter.
        IBaseFilter mSplitterFilter;        // the splitter filter.
        IBaseFilter mVideoDecodeFilter;     // decoder for video stream
        IBaseFilter mAudioDecodeFilter;     // decoder for audio stream
        /// <summary>
        /// Supplied from outside through AddVideoDecodePostFilter; between render attempts it is
        /// only disconnected, never removed or released by the attempt logic.
        /// </summary>
        IBaseFilter mVideoDecodePostFilter; // filter connected after video-decoder  
        IBaseFilter mAudioDecodePostFilter; // filter connected after audio-decoder 
        IBaseFilter mVideoRenderFilter;     // renderer filter for video stream, this filter is used at the end of the graph for rendering the video
        IBaseFilter mAudioRenderFilter;     // renderer filter for audio stream, this filter is used at the end of the graph for rendering the audio
        /// <summary>
        /// Computed by UpdateProductionProperties after each RenderFile. It starts as Error through
        /// ClearProductionProperties, so ThrowException throws until a render succeeds.
        /// </summary>
        ProductionStatus mProductionStatus;
        ProductionRequirements mProductionRequirements;
        ConversionError mLastError;
        /// <summary>
        /// RenderFile sets it to -1 first and overwrites it with the final HRESULT, so a non-COM
        /// exception leaves -1 and UpdateProductionProperties reports a failure.
        /// </summary>
        int mLastHResult;

        /// <summary>
        /// Read only by Cleanup; when false, Cleanup releases references without disconnecting any
        /// pins.
        /// </summary>
        bool NeedDisconnectFilter;
        /// <summary>
        /// Each NeedRelease flag records that this object owns the COM reference in the matching
        /// field, so Cleanup and the Delete methods call Marshal.ReleaseComObject only for
        /// references it took over.
        /// </summary>
        bool NeedReleaseSourceFilter;
        bool NeedReleaseSplitterFilter;
        bool NeedReleaseVideoDecodeFilter;
        bool NeedReleaseAudioDecodeFilter;
        bool NeedReleaseVideoDecodePostFilter;
        bool NeedReleaseAudioDecodePostFilter;
        bool NeedReleaseAudioRenderFilter;
        bool NeedReleaseVideoRenderFilter;
        /// <summary>
        /// The IsAdded flags decide whether the Delete methods call RemoveFilter. A source that
        /// doubles as splitter is registered with false here, so only DeleteSourceFilter takes it
        /// out of the graph.
        /// </summary>
        bool SourceFilterIsAdded;
        bool SplitterFilterIsAdded;
        bool VideoRenderFilterIsAdded;
        bool AudioRenderFilterIsAdded;

        /// <summary>
        /// Set by RenderResultPins from each renderer connect result and cleared by the matching
        /// Delete method.
        /// </summary>
        bool VideoIsRendered;
        bool AudioIsRendered;

        /// <summary>
        /// Set together through SetDecodeVideoAudio. When off, RenderSplitterOutput looks for no
        /// decoder of that kind and UpdateProductionProperties sets neither a Missing nor an
        /// Available flag for it.
        /// </summary>
        bool mDecodeVideo = true;
        bool mDecodeAudio = true;
        /// <summary>
        /// Set through SetRenderVideoAudio. When off, the decoder or post filter ends the chain and
        /// counts as available by itself.
        /// </summary>
        bool mRenderVideo = true;
        bool mRenderAudio = true;

        /// <summary>
        /// A required stream that lacks its decoder or renderer makes an attempt unusable in
        /// InternalRenderFile2 and gives an Error status in UpdateProductionProperties.
        /// </summary>
        bool mRequireVideo = true;
        bool mRequireAudio = true;

        /// <summary>
        /// Output subtypes a video decoder candidate must offer; RenderPinWithType adds each entry
        /// as an accepted output type of the match query.
        /// </summary>
        List<Guid> mVideoDecodeSubMediaTypes = new List<Guid>();

        /// <summary>
        /// Defaults restored by ResetVideoDecodeSubMediaTypes, which Init calls: uncompressed RGB
        /// and YUV layouts.
        /// </summary>
        private static Guid[] mDefaultVideoDecodeSubMediaTypes = new Guid[]
        {
            MediaSubType.ARGB32,
            MediaSubType.AYUV,
            MediaSubType.NV12,
            MediaSubType.NV24,
            MediaSubType.RGB24,
            MediaSubType.RGB32,
            MediaSubType.UYVY,
            MediaSubType.YUY2,
            MediaSubType.YUYV,
            MediaSubType.YV12,
            MediaSubType.YVYU
        };

        /// <summary>
        /// The same role for audio decoders; with the PCM default a candidate has to output
        /// uncompressed audio.
        /// </summary>
        List<Guid> mAudioDecodeSubMediaTypes = new List<Guid>();

        private static Guid[] mDefaultAudioDecodeSubMediaTypes = new Guid[]
        {
            MediaSubType.PCM
        };

        /// <summary>
        /// Guid.Empty lets RenderOutputPin choose the renderer through IGraphBuilder.Render; any
        /// other value makes it create that class and connect it directly.
        /// </summary>
        Guid mVideoRenderClsid = Guid.Empty;
        Guid mAudioRenderClsid = Guid.Empty;

        /// <summary>
        /// Assigned by RenderFile before the file is checked, so it holds the name even when the
        /// file turns out to be unreadable.
        /// </summary>
        string mFileName;

        #endregion

        #region Instance

        /// <summary>
        /// Shared by every constructor. It sets the status to Error, restores both default subtype
        /// lists, picks the ForSafeBuilds weights and the default observer; the third constructor
        /// overwrites the status afterwards.
        /// </summary>
        void Init()
        {
            ClearProductionProperties();
            ResetVideoDecodeSubMediaTypes();
            ResetAudioDecodeSubMediaTypes();
            this.Weights = WeightConfiguration.ForSafeBuilds;
            mObserver = Observer.Default;
        }

        /// <summary>
        /// Splitter class IDs that ConnectPinToNewFilter skips when SolveSplitterForFile inserts a
        /// splitter. RenderFile and the last-chance path add to it. It is emptied only before
        /// RenderFile's final rebuild, so otherwise its entries carry over to later RenderFile
        /// calls on the same object.
        /// </summary>
        private List<Guid> BadSplitterClsids = new List<Guid>();

        #endregion

        #region Construction

        /// <summary>
        /// Only stores the graph; no filter is added until RenderFile runs.
        /// </summary>
        public RenderGraphBuilder(DSGraphBuilder graphBilder)
        {
            mGraphBilder = graphBilder;
            Init();
        }

        /// <summary>
        /// Leaves GraphBuilder null, so SetGraphBuilder has to supply one before rendering.
        /// </summary>
        public RenderGraphBuilder()
        {
            Init();
        }

        /// <summary>
        /// Creates an object that carries only the given status, requirements, error and HRESULT,
        /// with a fixed file name and no graph, so the status properties and ThrowException work
        /// without rendering.
        /// </summary>
        public RenderGraphBuilder(ProductionStatus status, ProductionRequirements req, ConversionError err, int hr)
        {
            Init();
            mFileName = "SampleFile.avi";
            mProductionStatus = status;
            mProductionRequirements = req;
            mLastError = err;
            mLastHResult = hr;
        }

        /// <summary>
        /// The finalizer runs the same release path as Dispose.
        /// </summary>
        ~RenderGraphBuilder()
        {
            Cleanup();
        }

        public void Dispose()
        {
            Cleanup();
        }

        /// <summary>
        /// Releases the owned COM references filter by filter and nulls every field, the graph
        /// builder included. It never calls RemoveFilter, so the filters stay in the graph owned by
        /// the DSGraphBuilder. A second call finds every field null and only nulls them again.
        /// </summary>
        void Cleanup()
        {
            if (mSplitterFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mSplitterFilter);
                }
                if (NeedReleaseSplitterFilter)
                    Marshal.ReleaseComObject(mSplitterFilter);
            }
            if (mVideoDecodeFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mVideoDecodeFilter);
                }
                if (NeedReleaseVideoDecodeFilter)
                    Marshal.ReleaseComObject(mVideoDecodeFilter);
            }
            if (mAudioDecodeFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mAudioDecodeFilter);
                }
                if (NeedReleaseAudioDecodeFilter)
                    Marshal.ReleaseComObject(mAudioDecodeFilter);
            }
            if (mSourceFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mSourceFilter);
                }
                if (NeedReleaseSourceFilter)
                    Marshal.ReleaseComObject(mSourceFilter);
            }
            if (mVideoDecodePostFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mVideoDecodePostFilter);
                }
                if (NeedReleaseVideoDecodePostFilter)
                    Marshal.ReleaseComObject(mVideoDecodePostFilter);
            }
            if (mAudioDecodePostFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mAudioDecodePostFilter);
                }
                if (NeedReleaseAudioDecodePostFilter)
                    Marshal.ReleaseComObject(mAudioDecodePostFilter);
            }
            if (mVideoRenderFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mVideoRenderFilter);
                }
                if (NeedReleaseVideoRenderFilter)
                    Marshal.ReleaseComObject(mVideoRenderFilter);
            }
            if (mAudioRenderFilter != null)
            {
                if (NeedDisconnectFilter)
                {
                    DsConnect.DisconnectFilterPins(mAudioRenderFilter);
                }
                if (NeedReleaseAudioRenderFilter)
                    Marshal.ReleaseComObject(mAudioRenderFilter);
            }
            // Without the graph builder this object cannot render again after Dispose until
            // SetGraphBuilder supplies one.
            mGraphBilder = null;
            mSourceFilter = null;
            mSplitterFilter = null;
            mVideoDecodeFilter = null;
            mAudioDecodeFilter = null;
            mVideoDecodePostFilter = null;
            mAudioDecodePostFilter = null;
            mVideoRenderFilter = null;
            mAudioRenderFilter = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Creates a new ConnectUtil bound to the current Observer on every access, so an observer
        /// change applies to the next connect call.
        /// </summary>
        internal ConnectUtil ConnectUtil { get { return new ConnectUtil(Observer); } }

        /// <summary>
        /// True from creation and after Clear; RenderFile seals it only when the final HRESULT is
        /// 0.
        /// </summary>
        bool mUnderConstruction = true;
        [Browsable(false)]
        public bool UnderConstruction { get { return mUnderConstruction; } }

        /// <summary>
        /// Init sets ForSafeBuilds. SortMatchFilters tolerates null here, but GetFilterWeight and
        /// the decoder weight properties call it directly.
        /// </summary>
        [Browsable(false)]
        public WeightConfiguration Weights { get; set; }

        [Browsable(false)]
        public Observer Observer
        {
            get { return mObserver; }
            set
            {
                // Null resets to Observer.Default instead of being stored.
                if (value == null)
                    mObserver = Observer.Default;
                else
                    mObserver = value;
            }
        }

        [Browsable(false)]
        public DSGraphBuilder GraphBuilder { get { return mGraphBilder; } private set { SetGraphBuilder(value); } }

        [Browsable(false)]
        public IBaseFilter SourceFilter { get { return mSourceFilter; } }

        [Browsable(false)]
        public IBaseFilter SplitterFilter { get { return mSplitterFilter; } }

        [Browsable(false)]
        public IBaseFilter VideoDecodeFilter { get { return mVideoDecodeFilter; } }

        [Browsable(false)]
        public IBaseFilter AudioDecodeFilter { get { return mAudioDecodeFilter; } }

        [Browsable(false)]
        public IBaseFilter VideoDecodePostFilter { get { return mVideoDecodePostFilter; } }

        [Browsable(false)]
        public IBaseFilter AudioDecodePostFilter { get { return mAudioDecodePostFilter; } }

        [Browsable(false)]
        public IBaseFilter VideoRenderFilter { get { return mVideoRenderFilter; } }

        [Browsable(false)]
        public IBaseFilter AudioRenderFilter { get { return mAudioRenderFilter; } }

        /// <summary>
        /// End of the video chain that a renderer is attached to. It is set to the decoder after
        /// RenderSplitterOutput and moved to the post filter when RenderDecoderPostFilter connects
        /// one; it stays null while an attempt has not reached that step.
        /// </summary>
        [Browsable(false)]
        public IBaseFilter VideoResultFilter { get; private set; }

        [Browsable(false)]
        public IBaseFilter AudioResultFilter { get; private set; }

        [Category("Status")]
        public bool DecodeVideo { get { return mDecodeVideo; } }

        [Category("Status")]
        public bool DecodeAudio { get { return mDecodeAudio; } }

        [Category("Status")]
        public bool RenderVideo { get { return mRenderVideo; } }

        [Category("Status")]
        public bool RenderAudio { get { return mRenderAudio; } }

        [Category("Status")]
        public ProductionStatus GraphStatus
        {
            get { return mProductionStatus; }
        }

        [Category("Status")]
        public ProductionRequirements GraphRequirements
        {
            get { return mProductionRequirements; }
        }

        [Category("Status")]
        public ConversionError LastError
        {
            get { return mLastError; }
            private set { mLastError = value; }
        }

        [Category("Status")]
        public int LastHResult
        {
            get { return mLastHResult; }
            private set { mLastHResult = value; }
        }

        [Category("Status")]
        public string LastHResultText
        {
            // A zero HRESULT gives empty text, so a successful build shows nothing; any other code
            // is described by DsError.
            get { return (LastHResult != 0 ? DsError.GetErrorText(LastHResult) : ""); }
        }

        [Category("Definition")]
        public Guid[] VideoDecodeSubMediaTypes
        {
            // ToArray hands out a copy, so editing it leaves the internal list unchanged; assign
            // through the setter instead.
            get { return mVideoDecodeSubMediaTypes.ToArray(); }
            // Replaces the whole list; an empty array leaves RenderPinWithType with no output
            // subtype to add to the query.
            set { SetVideoDecoderSubMediaTypes(value); }
        }

        [Category("Definition")]
        public Guid[] AudioDecodeSubMediaTypes
        {
            get { return mAudioDecodeSubMediaTypes.ToArray(); }
            set { SetAudioDecoderSubMediaTypes(value); }
        }

        [Category("Definition")]
        public Guid VideoRendererCLSID
        {
            get { return mVideoRenderClsid; }
            set { SetVideoRenderCLSID(value); }
        }

        [Category("Definition")]
        public Guid AudioRendererCLSID
        {
            get { return mAudioRenderClsid; }
            set { SetAudioRenderCLSID(value); }
        }

        [Category("Definition")]
        [System.ComponentModel.DefaultValue(true)]
        public bool RequireVideo
        {
            get { return mRequireVideo; }
            set { mRequireVideo = value; }
        }
        [Category("Definition")]
        [System.ComponentModel.DefaultValue(true)]
        public bool RequireAudio
        {
            get { return mRequireAudio; }
            set { mRequireAudio = value; }
        }

        [Category("Details")]
        public Dictionary<string, object> SplitterProperties
        {
            // Saves the splitter's persisted properties into a fresh MediaPropertyBag and
            // enumerates that bag index by index until EnumProperty returns a non-zero HRESULT.
            // Only string keys with non-null values are kept. Any exception, including a duplicate
            // key on Add, is swallowed and returns what was collected so far. A splitter without
            // IPersistMediaPropertyBag, or no splitter, gives an empty dictionary.
            get
            {
                Dictionary<string, object> properties = new Dictionary<string, object>();
                if (SplitterFilter != null)
                {
                    IPersistMediaPropertyBag persitBag = SplitterFilter as IPersistMediaPropertyBag;
                    IMediaPropertyBag destBag = null;
                    if (persitBag != null)
                    {
                        try
                        {
                            destBag = (IMediaPropertyBag)new MediaPropertyBag();
                            int hr = persitBag.Save(destBag, false, true);
                            // Only an exact 0 from Save starts the enumeration; any other result,
                            // success codes included, yields an empty dictionary.
                            if (hr == 0)
                            {
                                int enumIndex = 0;
                                while (true)
                                {
                                    object key;
                                    object value;
                                    hr = destBag.EnumProperty(enumIndex, out key, out value);
                                    if (hr != 0)
                                        break;
                                    if (key != null && value != null && key is string)
                                    {
                                        properties.Add((string)key, value);
                                    }
                                    enumIndex = enumIndex + 1;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // The bag is created and owned here, so it is released whatever
                            // happened above.
                            if (destBag != null)
                                Marshal.ReleaseComObject(destBag);
                        }
                    }
                }
                return properties;
            }
        }

        [Category("Details")]
        public string FileName { get { return mFileName; } private set { mFileName = value; } }

        [Category("Media Info")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public SimplifyMediaInfo VideoMediaInfo
        {
            // Format the video decoder outputs, read from its output pin of major type Video;
            // FromPin receives a null filter when no decoder was connected.
            get { return SimplifyMediaInfo.FromPin(VideoDecodeFilter, PinDirection.Output, MediaType.Video); }
        }

        [Category("Media Info")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public SimplifyMediaInfo AudioMediaInfo
        {
            get { return SimplifyMediaInfo.FromPin(AudioDecodeFilter, PinDirection.Output, MediaType.Audio); }
        }

        [Category("Media Info")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public SimplifyMediaInfo VideoRawMediaInfo
        {
            // Upstream side of the video decoder: its input pin carries the format the splitter
            // delivers.
            get { return SimplifyMediaInfo.FromPin(VideoDecodeFilter, PinDirection.Input); }
        }

        [Category("Media Info")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public SimplifyMediaInfo AudioRawMediaInfo
        {
            get
            {
                // With no audio decoder, it falls back to the splitter's audio output pin whether
                // connected or not, so a file whose audio could not be decoded still reports its
                // audio format.
                if (AudioDecodeFilter != null)
                    return SimplifyMediaInfo.FromPin(AudioDecodeFilter, PinDirection.Input);
                return SimplifyMediaInfo.FromPin(SplitterFilter, PinDirection.Output, MediaType.Audio,
                                                  PinConnectedStatus.Any);
            }
        }

        [Category("Media Info")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public SimplifyMediaInfo StreamMediaInfo
        {
            get
            {
                // Three cases. With no splitter, the source's output pin of any type is read. A
                // source acting as its own splitter has no stream pin, so only the two reader
                // classes checked below get a fixed Stream description and all others give null.
                // Otherwise the splitter's input pin shows the container format.
                if (SplitterFilter == null)
                {
                    return SimplifyMediaInfo.FromPin(SourceFilter, PinDirection.Output, MediaType.Null,
                                                      PinConnectedStatus.Any);
                }
                if (SplitterFilter == SourceFilter)
                {
                    Guid clsid;
                    SourceFilter.GetClassID(out clsid);
                    if (typeof(WMAsfReader).GUID == clsid)
                    {
                        return new SimplifyMediaInfo(MediaType.Stream, MediaSubType.Asf, Guid.Empty);
                    }
                    if (typeof(HaaliSplitterFileReader).GUID == clsid)
                    {
                        return new SimplifyMediaInfo(MediaType.Stream, MediaSubType.MP4, Guid.Empty);
                    }
                    return null;
                }
                return SimplifyMediaInfo.FromPin(SplitterFilter, PinDirection.Input, MediaType.Null);
            }
        }

        /// <summary>
        /// Empty string when no decoder exists, otherwise DsToString's description of the filter.
        /// </summary>
        [Category("Media Info")]
        public string VideoDecoderText
        {
            get
            {
                if (VideoDecodeFilter == null)
                    return "";
                return DsToString.BaseFilterToString(VideoDecodeFilter);
            }
        }

        [Category("Media Info")]
        public string AudioDecoderText
        {
            get
            {
                if (AudioDecodeFilter == null)
                    return "";
                return DsToString.BaseFilterToString(AudioDecodeFilter);
            }
        }

        [Category("Media Info")]
        public string SplitterText
        {
            get
            {
                if (SplitterFilter == null)
                    return "";
                return DirectShowLib.Diagnostics.DsRegistry.FriendlyNameOfGuidObject(SplitterFilter);
            }
        }

        [Category("Media Info")]
        public string SourceText
        {
            get
            {
                if (SourceFilter == null)
                    return "";
                return DirectShowLib.Diagnostics.DsRegistry.FriendlyNameOfGuidObject(SourceFilter);
            }
        }


        /// <summary>
        /// Looks the filter up in Weights by class ID and registered friendly name. A null filter
        /// counts as Neutral, and a failing GetClassID throws.
        /// </summary>
        WeightResult GetFilterWeight(IBaseFilter filter)
        {
            if (filter == null)
                return WeightResult.Neutral;
            WeightCompareInfo dwc = new WeightCompareInfo();
            var hr = filter.GetClassID(out dwc.Clsid);
            DsError.ThrowExceptionForHR(hr, "GetFilterWeight: filter.GetClassID()");
            dwc.Name = DirectShowLib.Diagnostics.DsRegistry.FriendlyNameOfGuidObject(dwc.Clsid);
            return Weights.MatchFilter(dwc);
        }

        [Category("Media Info")]
        public WeightResult SplitterWeight
        {
            // Neutral when there is no splitter, through GetFilterWeight's null check.
            get { return GetFilterWeight(SplitterFilter); }
        }

        [Category("Media Info")]
        public WeightResult VideoDecoderWeight
        {
            get
            {
                if (VideoDecodeFilter == null)
                    return WeightResult.Neutral;
                // Uses the MatchFilter overload that takes the filter itself, unlike
                // SplitterWeight, which builds a WeightCompareInfo.
                return Weights.MatchFilter(VideoDecodeFilter);
            }
        }

        [Category("Media Info")]
        public WeightResult AudioDecoderWeight
        {
            get
            {
                if (AudioDecodeFilter == null)
                    return WeightResult.Neutral;
                return Weights.MatchFilter(AudioDecodeFilter);
            }
        }

        #endregion

        #region Attach/Set from result of BuildGraphFromFile

        /// <summary>
        /// Called by RenderFile after a successful build; Clear sets UnderConstruction back to
        /// true.
        /// </summary>
        public void SealConstruction()
        {
            mUnderConstruction = false;
        }

        public void SetGraphBuilder(DSGraphBuilder graphBuilder)
        {
            mGraphBilder = graphBuilder;
        }

        private void SetSourceFilter(IBaseFilter sourceFilter, bool needReleaseCom, bool isAdded)
        {
            // Records whether this object owns the reference and whether DeleteSourceFilter should
            // remove the filter from the graph.
            NeedReleaseSourceFilter = needReleaseCom;
            SourceFilterIsAdded = isAdded;
            mSourceFilter = sourceFilter;
        }

        private void SetSplitterFilter(IBaseFilter splitterFilter, bool needReleaseCom, bool isAdded)
        {
            // SolveSplitterForFile passes false, false when the source doubles as splitter, so
            // that one object is neither released nor removed twice.
            NeedReleaseSplitterFilter = needReleaseCom;
            SplitterFilterIsAdded = isAdded;
            mSplitterFilter = splitterFilter;
        }

        // Set the DecoderFilterFromVideoStream
        public void SetVideoDecodeFilter(IBaseFilter srcFilter, bool needReleaseCom)
        {
            // The splitter-output step stores decoders with needReleaseCom true;
            // DeleteVideoDecodeFilter removes the filter from the graph regardless of this flag.
            NeedReleaseVideoDecodeFilter = needReleaseCom;
            mVideoDecodeFilter = srcFilter;
        }

        // Set the DecoderFilterFromAudioStream
        public void SetAudioDecodeFilter(IBaseFilter srcFilter, bool needReleaseCom)
        {
            NeedReleaseAudioDecodeFilter = needReleaseCom;
            mAudioDecodeFilter = srcFilter;
        }

        public void SetDecodeVideoAudio(bool video, bool audio)
        {
            // Must be set before RenderFile, since RenderSplitterOutput, InternalRenderFile2 and
            // UpdateProductionProperties read these flags on every attempt.
            mDecodeVideo = video;
            mDecodeAudio = audio;
        }

        public void SetRenderVideoAudio(bool video, bool audio)
        {
            // Off means the decoder or post filter ends the chain and RenderResultPins attaches no
            // renderer of that kind.
            mRenderVideo = video;
            mRenderAudio = audio;
        }

        #endregion

        #region Attach/Set from external Filter Types and Interfaces

        public void ResetVideoDecodeSubMediaTypes()
        {
            // Init calls this and its audio counterpart, so every new object starts with the
            // default lists.
            SetVideoDecoderSubMediaTypes(mDefaultVideoDecodeSubMediaTypes);
        }

        public void ResetAudioDecodeSubMediaTypes()
        {
            SetAudioDecoderSubMediaTypes(mDefaultAudioDecodeSubMediaTypes);
        }

        public void SetVideoDecoderSubMediaTypes(params Guid[] types)
        {
            // Clears and then copies, so the list ends up equal to the given array; a null array
            // makes AddRange throw once the list is already empty.
            mVideoDecodeSubMediaTypes.Clear();
            mVideoDecodeSubMediaTypes.AddRange(types);
        }

        public void SetAudioDecoderSubMediaTypes(params Guid[] types)
        {
            mAudioDecodeSubMediaTypes.Clear();
            mAudioDecodeSubMediaTypes.AddRange(types);
        }

        public void SetVideoRenderCLSID(Guid clsid)
        {
            // Guid.Empty selects IGraphBuilder.Render in RenderOutputPin; any other class is
            // instantiated and connected directly.
            mVideoRenderClsid = clsid;
        }

        public void SetAudioRenderCLSID(Guid clsid)
        {
            mAudioRenderClsid = clsid;
        }

        #endregion

        #region AddFilter external filters to the graph

        /// <summary>
        /// Stores an external filter to sit between the video decoder and the renderer and adds it
        /// to the graph unless isAdded says it is already there; GraphBuilder must be set first.
        /// ClearFilters only disconnects post filters, so the same one is reused by every attempt.
        /// </summary>
        public void AddVideoDecodePostFilter(IBaseFilter srcFilter, bool needReleaseCom, bool isAdded, string name)
        {
            NeedReleaseVideoDecodePostFilter = needReleaseCom;
            mVideoDecodePostFilter = srcFilter;
            if (!isAdded)
            {
                var hr = GraphBuilder.AddFilter(mVideoDecodePostFilter, name);
                DsError.ThrowExceptionForHR(hr);
            }
        }

        public void AddAudioDecodePostFilter(IBaseFilter srcFilter, bool needReleaseCom, bool isAdded, string name)
        {
            NeedReleaseAudioDecodePostFilter = needReleaseCom;
            // The field and flag are set before AddFilter, so they hold the filter even when
            // AddFilter throws.
            mAudioDecodePostFilter = srcFilter;

            if (!isAdded)
            {
                var hr = GraphBuilder.AddFilter(mAudioDecodePostFilter, name);
                DsError.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Marks the renderer as added on every call, whatever isAdded says, so
        /// DeleteVideoRenderFilter always removes it from the graph; isAdded only decides whether
        /// AddFilter runs here. RenderOutputPin passes true because the renderer is already in the
        /// graph by then.
        /// </summary>
        void AddVideoRenderFilter(IBaseFilter srcFilter, bool needReleaseCom, bool isAdded, string name)
        {
            NeedReleaseVideoRenderFilter = needReleaseCom;
            mVideoRenderFilter = srcFilter;
            VideoRenderFilterIsAdded = true;

            if (!isAdded)
            {
                var hr = GraphBuilder.AddFilter(mVideoRenderFilter, name);
                DsError.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Audio counterpart with the same rule: AudioRenderFilterIsAdded is always set, so
        /// DeleteAudioRenderFilter removes the renderer.
        /// </summary>
        void AddAudioRenderFilter(IBaseFilter srcFilter, bool needReleaseCom, bool isAdded, string name)
        {
            NeedReleaseAudioRenderFilter = needReleaseCom;
            mAudioRenderFilter = srcFilter;
            AudioRenderFilterIsAdded = true;

            if (!isAdded)
            {
                var hr = GraphBuilder.AddFilter(mAudioRenderFilter, name);
                DsError.ThrowExceptionForHR(hr);
            }
        }

        #endregion

        #region Filter Remove/disconnect

        /// <summary>
        /// Deletes the attempt's own filters but only disconnects the post filters, which stay in
        /// the graph for the next attempt.
        /// </summary>
        void ClearFilters()
        {
            DeleteAllFilters();
            ResetVideoDecodePostFilter();
            ResetAudioDecodePostFilter();
        }

        /// <summary>
        /// The source goes first. When it doubles as splitter, mSplitterFilter still points at it
        /// afterwards, but its flags are false, so DeleteSplitterFilter only drops the field.
        /// </summary>
        void DeleteAllFilters()
        {
            DeleteSourceFilter();
            DeleteSplitterFilter();
            DeleteVideoDecodeFilter();
            DeleteAudioDecodeFilter();
            DeleteVideoRenderFilter();
            DeleteAudioRenderFilter();
        }

        /// <summary>
        /// Pins are disconnected even for a filter not added here; removal needs
        /// SourceFilterIsAdded and release needs ownership.
        /// </summary>
        void DeleteSourceFilter()
        {
            if (mSourceFilter != null)
            {
                DsConnect.DisconnectFilterPins(mSourceFilter);
                if (SourceFilterIsAdded)
                    GraphBuilder.RemoveFilter(mSourceFilter);
                if (NeedReleaseSourceFilter)
                    Marshal.ReleaseComObject(mSourceFilter);
                mSourceFilter = null;
            }
        }

        void DeleteSplitterFilter()
        {
            // Disconnecting and removing both depend on SplitterFilterIsAdded, so a source acting
            // as splitter is left in place here.
            if (mSplitterFilter != null)
            {
                if (SplitterFilterIsAdded)
                {
                    DsConnect.DisconnectFilterPins(mSplitterFilter);
                    GraphBuilder.RemoveFilter(mSplitterFilter);
                }
                if (NeedReleaseSplitterFilter)
                    Marshal.ReleaseComObject(mSplitterFilter);
                mSplitterFilter = null;
            }
        }

        void DeleteVideoDecodeFilter()
        {
            // Decoders always come from ConnectPinToNewFilter, which added them to the graph, so
            // removal is unconditional.
            if (mVideoDecodeFilter != null)
            {
                DsConnect.DisconnectFilterPins(mVideoDecodeFilter);
                GraphBuilder.RemoveFilter(mVideoDecodeFilter);
                if (NeedReleaseVideoDecodeFilter)
                    Marshal.ReleaseComObject(mVideoDecodeFilter);
                mVideoDecodeFilter = null;
            }
        }

        void DeleteAudioDecodeFilter()
        {
            if (mAudioDecodeFilter != null)
            {
                DsConnect.DisconnectFilterPins(mAudioDecodeFilter);
                GraphBuilder.RemoveFilter(mAudioDecodeFilter);
                if (NeedReleaseAudioDecodeFilter)
                    Marshal.ReleaseComObject(mAudioDecodeFilter);
                mAudioDecodeFilter = null;
            }
        }

        void DeleteVideoRenderFilter()
        {
            // Cleared even when no renderer exists, so the flag never survives into a new attempt.
            VideoIsRendered = false;
            if (mVideoRenderFilter != null)
            {
                DsConnect.DisconnectFilterPins(mVideoRenderFilter);
                if (VideoRenderFilterIsAdded)
                    GraphBuilder.RemoveFilter(mVideoRenderFilter);
                if (NeedReleaseVideoRenderFilter)
                    Marshal.ReleaseComObject(mVideoRenderFilter);
                mVideoRenderFilter = null;
            }
        }

        void DeleteAudioRenderFilter()
        {
            AudioIsRendered = false;
            if (mAudioRenderFilter != null)
            {
                DsConnect.DisconnectFilterPins(mAudioRenderFilter);
                if (AudioRenderFilterIsAdded)
                    GraphBuilder.RemoveFilter(mAudioRenderFilter);
                if (NeedReleaseAudioRenderFilter)
                    Marshal.ReleaseComObject(mAudioRenderFilter);
                mAudioRenderFilter = null;
            }
        }

        /// <summary>
        /// Only pins are disconnected; the filter, its field and its ownership flag stay for the
        /// next attempt.
        /// </summary>
        void ResetVideoDecodePostFilter()
        {
            if (mVideoDecodePostFilter != null)
            {
                DsConnect.DisconnectFilterPins(mVideoDecodePostFilter);
            }
        }

        void ResetAudioDecodePostFilter()
        {
            if (mAudioDecodePostFilter != null)
            {
                DsConnect.DisconnectFilterPins(mAudioDecodePostFilter);
            }
        }

        #endregion

        #region RenderFile

        /// <summary>
        /// Returns to a fresh state for another RenderFile: it unseals, deletes the attempt's
        /// filters and sets the status back to Error. The subtype lists, renderer class IDs,
        /// Require flags and splitter skip list are kept.
        /// </summary>
        public void Clear()
        {
            mUnderConstruction = true;
            ClearFilters();
            ClearProductionProperties();
        }

        /// <summary>
        /// Renders the file and returns the final HRESULT, 0 on success, with details left in
        /// GraphStatus, GraphRequirements and LastError. COM and other exceptions are logged and
        /// rethrown through Exceptions.Forward, while finally still logs the graph and updates the
        /// production properties. The first pass's usable flag and splitter weight serve as
        /// reference values for a possible rebuild at the end.
        /// </summary>
        public int RenderFile(string fileName)
        {
            int hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER

            RenderResult rr;
            bool retry;
            bool onlySysFileReader = false;
            bool useFirstResult = false;
            WeightResult useFirstWeight = WeightResult.Bad;
            int iCount = 0;

            this.FileName = fileName;
            // The -1 stays if a non-COM exception escapes, so UpdateProductionProperties in
            // finally reports BuildRenderGraphFailed.
            this.mLastHResult = -1;

            try
            {
                ClearProductionProperties();
                // Entered inside try so the LevelSequence in finally always has a matching entry,
                // including for the empty-name exception below.
                this.Observer.EnterSequence("RenderFile \"{0}\"", fileName);

                // An empty name is raised as NullReferenceException and then logged and forwarded
                // by the generic catch.
                if (string.IsNullOrEmpty(fileName))
                    throw new NullReferenceException("fileName");

                // Opens the file once before any graph work, so a missing, inaccessible or
                // unreadable file fails with a FileException.
                SourceFileReadableException(fileName);
                do
                {
                    retry = false;
                    // First call
                    // We try to render complete in one step with all "dependent" Splitter Filters
                    // Subsequent calls using onlySysFileReader will only try with the SyncReader (Outputpins has no Timestamps!)

                    rr = InternalRenderFile2(fileName, onlySysFileReader);
                    hr = rr.hr;

                    // Measured after this pass: true when a separate splitter sits behind the
                    // source, which is the only case where a splitter is worth excluding on retry.
                    var videoDecAudioDecNeeded = SourceFilter != SplitterFilter;

                    // The reference values come from the first pass only; the end of RenderFile
                    // compares the final graph with them.
                    if (iCount == 0)
                    {
                        useFirstResult = rr.Useable;
                        useFirstWeight = SplitterWeight;
                    }

                    // A failure or an unusable graph with some splitter in place asks for another
                    // pass, but only while iCount is below 10. A failure without any splitter
                    // matches neither branch and ends the loop.
                    if ((hr != 0 || !rr.Useable) && SplitterFilter != null)
                    {
                        if (iCount < 10)
                        {
                            // ok, we have a double Splitter - let's Disconnect Pins connected to Splitter...
                            // and try again
                            // Such as a "RealPro Splitter No Audio Splitter" chained to "CyberLink MPEG Audio Splitter"
                            // the first one has more priority - and we simmple Disconnect It/..
                            // The next Call to RenderGraph should find the propper Splitter
                            // may happen infinite sometimes - so we set a circuit break mechanism for this...
                            retry = true;
                        }
                    }
                    else if (hr == 0)
                    {
                        // A later pass that succeeds ends the loop at once when the first pass was
                        // not usable, keeping this graph.
                        if (iCount > 0)
                        {
                            if (!useFirstResult)
                                break;
                        }

                        // Even a successful pass retries when a decoder slot is empty while the
                        // splitter still has an unconnected pin of that kind, for example video
                        // decoded but an audio pin left open.
                        if (VideoDecodeFilter == null && DecodeVideo && rr.SplitterOutInfo.HasUnconnectedVideo)
                            retry = true;
                        if (AudioDecodeFilter == null && DecodeAudio && rr.SplitterOutInfo.HasUnconnectedAudio)
                            retry = true;
                    }

                    if (retry)
                    {
                        Guid badFilterClsid = Guid.Empty;
                        {
                            // The first retry only switches to the AsyncReader path; later retries
                            // need a splitter or the loop ends. Because onlySysFileReader is never
                            // reset, every pass after the first uses AsyncReader.
                            if (iCount == 0)
                                onlySysFileReader = true;
                            else if (SplitterFilter == null)
                                break;

                            // there was a SplitterFilter and videoDecoder are audioDecoder are not the Splitter (videoDecAudioDecNeeded)
                            // so let's remember the Splitter and - on the Retry we will not use this Splitter again
                            // Typically by Double Splitter Configuration, we means "Top" SplitterFilter has connected Video/Audio - but decoders are connected to "Bot" Splitter
                            // This happens e.g. with a simple MP3 Audio Stream in a MKV container
                            if ((videoDecAudioDecNeeded) && (SplitterFilter != null))
                            {
                                // The current splitter's class ID goes on the skip list, so the
                                // next SolveSplitterForFile picks a different one; a source acting
                                // as splitter is never listed.
                                SplitterFilter.GetClassID(out badFilterClsid);
                                this.BadSplitterClsids.Add(badFilterClsid);
                            }

                            var evt = this.Observer.CreateEvent(ObserverInterest.Retry, "Render erfolgreich, jedoch sind nicht alle Decoder verbunden. Im nächsten Versuch wird ein anderer Splitter verwendet.");
                            // Built only when the Observer wants Retry events; it dumps the graph
                            // and names the skipped splitter.
                            if (evt != null)
                            {
                                evt.Write(GraphBuilder.IGraphBuilder);
                                if (badFilterClsid != Guid.Empty)
                                {
                                    evt.Write(null, "Ignore \"{0}\" for retry", DirectShowLib.Diagnostics.DsRegistry.FriendlyNameOfGuidObject(badFilterClsid));
                                }
                                this.Observer.Flush();
                            }
                        }
                    }
                    // Trace: the first pass returns hr 0 but leaves an audio pin open, so iCount
                    // becomes 1 and the next pass uses AsyncReader with that splitter skipped. If
                    // the second pass connects both decoders, retry stays false and the loop ends.
                    // The cap of 500 bounds passes that keep succeeding with open pins.
                    iCount = iCount + 1;
                } while (retry && iCount < 500);

                // A rebuild of the first variant is needed when it was usable and the final pass
                // ended on a Lower splitter while the first splitter was rated neither Bad nor
                // Lower, for example Neutral first and Lower last. It is also needed when the
                // final pass failed although the first one was usable.
                bool needRetry = false;
                // sometimes, a 2nd graph Variant has better (OK result).
                if (useFirstResult && SplitterWeight == WeightResult.Lower && useFirstWeight != WeightResult.Bad && useFirstWeight != WeightResult.Lower)
                    needRetry = true;
                if (hr != 0)
                {
                    if (useFirstResult)
                        needRetry = true;
                }
                if (needRetry)
                {
                    this.Observer.WriteEvent(ObserverInterest.Retry, null, "Erste Graph-Variante erneut erstellen.");
                    // Emptying the skip list and passing false reproduces the first pass's inputs;
                    // a usable rebuild counts as success even when its HRESULT is not 0.
                    BadSplitterClsids.Clear();
                    var rb = InternalRenderFile2(fileName, false);
                    hr = rb.hr;
                    if (rb.Useable)
                        hr = 0;
                }

                // Only a zero result seals the builder; any failure leaves UnderConstruction true.
                if (hr == 0)
                {
                    // Open for variation
                    SealConstruction();
                }
                this.mLastHResult = hr;
            }
            catch (COMException cex)
            {
                // A COMException whose ErrorCode is 0 is stored as -1 so it still counts as a
                // failure.
                this.mLastHResult = cex.ErrorCode;
                if (this.mLastHResult == 0)
                    this.mLastHResult = -1;

                this.Observer.WriteException(cex);
                throw Exceptions.Forward(cex);
            }
            catch (Exception ex)
            {
                this.Observer.WriteException(ex);
                throw Exceptions.Forward(ex);
            }
            finally
            {
                // The graph report reads the filters before UpdateProductionProperties recomputes
                // the status, and LevelSequence closes the sequence opened at the start.
                WriteGraphFinishObserverEvent();
                UpdateProductionProperties();
                Observer.LevelSequence();
            }

            return hr;
        }
        

        /// <summary>
        /// Throws BuildGraphException only for an Error status, substituting BuildRenderGraphFailed
        /// when no specific error was recorded; Warning and OK return without throwing.
        /// </summary>
        public void ThrowException()
        {
            if (mProductionStatus == ProductionStatus.Error)
            {
                throw new Exceptions.BuildGraphException(LastError == ConversionError.None ?
                    ConversionError.BuildRenderGraphFailed : LastError,
                     this);
            }
        }
        #endregion

        #region Observer for Graph-Build

        void WriteGraphFinishObserverEvent()
        {
            // The summary is built only when the Observer creates an event for Normal interest;
            // the media infos are read once and null ones become empty strings.
            var evt = this.Observer.CreateEvent(ObserverInterest.Normal, "Render-Graph");
            if (evt != null)
            {
                var streamMediaInfo = StreamMediaInfo;
                var audioRawMediaInfo = AudioRawMediaInfo;
                var videoRawMediaInfo = VideoRawMediaInfo;
                var audioMediaInfo = AudioMediaInfo;
                var videoMediaInfo = VideoMediaInfo;

                string streamMediaInfoStr = "";
                string audioRawMediaInfoStr = "";
                string videoRawMediaInfoStr = "";
                string audioMediaInfoStr = "";
                string videoMediaInfoStr = "";

                if (streamMediaInfo != null)
                    streamMediaInfoStr = streamMediaInfo.ToString();
                if (audioRawMediaInfo != null)
                    audioRawMediaInfoStr = audioRawMediaInfo.ToString();
                if (videoRawMediaInfo != null)
                    videoRawMediaInfoStr = videoRawMediaInfo.ToString();
                if (audioMediaInfo != null)
                    audioMediaInfoStr = audioMediaInfo.ToString();
                if (videoMediaInfo != null)
                    videoMediaInfoStr = videoMediaInfo.ToString();
                evt.Write(GraphBuilder.IFilterGraph);
                evt.Write(null, "Source: \"{0}\"  Format: \"{1}\"", SourceText, streamMediaInfoStr);
                evt.Write(null, "Splitter: \"{0}\"  Weight: \"{1}\"", SplitterText, SplitterWeight);
                evt.Write(null, "VideoDecoder: \"{0}\"  Weight: \"{1}\"  Input: \"{2}\"  Output: \"{3}\"", VideoDecoderText, VideoDecoderWeight, videoRawMediaInfoStr, videoMediaInfoStr);
                evt.Write(null, "AudioDecoder: \"{0}\"  Weight: \"{1}\"  Input: \"{2}\"  Output: \"{3}\"", AudioDecoderText, AudioDecoderWeight, audioRawMediaInfoStr, audioMediaInfoStr);
                this.Observer.Flush();
            }
        }

        #endregion

        #region Internal execution


        /// <summary>
        /// Outcome of one attempt: its HRESULT, the splitter's output pin state right after it, and
        /// whether it met the Require rules.
        /// </summary>
        [DebuggerDisplay("Useable={Useable} hr={hr}")]
        struct RenderResult
        {
            public int hr;
            public ConnectedMediaTypeInfo SplitterOutInfo;
            public bool Useable;
        }

        RenderResult InternalRenderFile2(string fileName, bool onlySysFileReader)
        {
            // Useable starts true and each rule below can clear it. For example, with
            // RequireAudio, DecodeAudio and RenderAudio all true and no audio renderer, the
            // attempt is unusable even with hr 0.
            RenderResult rr = new RenderResult();
            rr.hr = InternalRenderFile(fileName, onlySysFileReader);
            rr.SplitterOutInfo = ConnectedMediaTypeInfo.FromFilter(this.mSplitterFilter, PinDirection.Output);
            rr.Useable = true;

            if (RequireAudio && DecodeAudio && rr.SplitterOutInfo.HasAudio && rr.SplitterOutInfo.HasUnconnectedAudio)
                rr.Useable = false;
            if (RequireVideo && DecodeVideo && rr.SplitterOutInfo.HasVideo && rr.SplitterOutInfo.HasUnconnectedVideo)
                rr.Useable = false;
            if (RequireAudio && RenderAudio && AudioRenderFilter == null)
                rr.Useable = false;
            if (RequireVideo && RenderVideo && VideoRenderFilter == null)
                rr.Useable = false;

            return rr;
        }

        /// <summary>
        /// One full attempt: it clears the previous filters, finds source and splitter (normally
        /// first, then in last-chance mode), and connects decoders, post filters and renderers. It
        /// stops at the first non-zero HRESULT; exceptions are logged and rethrown.
        /// </summary>
        private int InternalRenderFile(string fileName, bool onlySysFileReader)
        {
            int hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER
            try
            {
                Observer.EnterSequence("Try RenderFile");

                // Each attempt starts from an empty set of its own filters; post filters remain,
                // only disconnected.
                ClearFilters();

                // --------------------------------------------------------------------------------------------
                // Find first the Splitter for this Filter...

                hr = SolveSplitterForFile(fileName, false, onlySysFileReader);
                if (hr != 0)
                {
                    // Retry with more "important" Splitter - which was not the first choice
                    ClearFilters();
                    // Last-chance mode drops the output-pin requirement for the splitter and
                    // excludes splitters left with no free output pin.
                    hr = SolveSplitterForFile(fileName, true, onlySysFileReader);
                }
                // Reset here so a failed splitter step leaves no result filters from an earlier
                // attempt for UpdateProductionProperties.
                VideoResultFilter = null;
                AudioResultFilter = null;
                if (hr == 0)
                    hr = RenderSplitterOutput();

                // --------------------------------------------------------------------------------------------

                if (hr == 0)
                {
                    // The decoders are the default chain ends; RenderDecoderPostFilter moves them
                    // onto the post filters when those connect.
                    VideoResultFilter = VideoDecodeFilter;
                    AudioResultFilter = AudioDecodeFilter;
                    hr = RenderDecoderPostFilter();
                }

                // --------------------------------------------------------------------------------------------
                // Try to connect a Renderer...
                // When not directly connected - try with VideoMixingRenderer/AudioMixingRenderer

                if (hr == 0)
                {
                    hr = RenderResultPins();
                }
            }
            catch (Exception ex)
            {
                Observer.WriteException(ex);
                throw ex;
            }
            finally
            {
                Observer.LevelSequence();
            }

            return hr;
        }

        /// <summary>
        /// RenderSplitterOutput 
        /// </summary>
        int RenderSplitterOutput()
        {
            // Walks every splitter pin and gives the first unconnected video pin and the first
            // unconnected audio pin a freshly matched decoder; later pins of a kind already served
            // are ignored. The per-pin HRESULTs are only logged. The result is 0 when at least one
            // decoder connected and a fixed failure code otherwise, also when decoding of both
            // kinds is switched off.
            int hr = unchecked((int)0x80040255);
            try
            {
                Observer.EnterSequence("Connecting Splitter output Pins");

                using (DsEnumertor.PinEnumerator enumerator = new DsEnumertor.PinEnumerator(mSplitterFilter))
                {
                    while (enumerator.MoveNext())
                    {
                        // The unconnected media types read here become the input types of the
                        // decoder query.
                        ConnectedMediaTypeInfo pinInfo = ConnectedMediaTypeInfo.FromPin(enumerator.Current);
                        Observer.WriteEvent(ObserverInterest.SuperDetail, enumerator.Current, "Try Pin");

                        // Find Video-Decoders for Pin

                        if (DecodeVideo &&
                            VideoDecodeFilter == null &&
                            pinInfo.HasUnconnectedVideo)
                        {
                            IBaseFilter filter = null;
                            Observer.WriteEvent(ObserverInterest.Trying, enumerator.Current, "Connect as MediaType.Video to any Filter");
                            // Candidates must accept this pin's types and output one of the
                            // configured video subtypes; no skip list applies to decoders.
                            hr = RenderPinWithType(enumerator.Current, pinInfo, MediaType.Video,
                                mVideoDecodeSubMediaTypes, false, out filter);
                            if (hr == 0)
                            {
                                var evt = Observer.CreateEvent(ObserverInterest.TryingSuccess, "Pin connected as MediaType.Video to filter");
                                if (evt != null)
                                {
                                    evt.Write(filter, "Destination Filter");
                                    evt.Write(enumerator.CurrentConnectionVanillaVideoInfo, "Format");
                                }
                                Observer.Flush();
                                // The decoder was added by ConnectPinToNewFilter, so this object
                                // owns it and the Delete methods remove it.
                                SetVideoDecodeFilter(filter, true);
                            }
                            else
                            {
                                Observer.WriteEventForFailedHR(ObserverInterest.TryingFailed, null, hr);
                            }
                        }

                        // Find Audio-Decoders for Pin

                        if (DecodeAudio &&
                            AudioDecodeFilter == null &&
                            pinInfo.HasUnconnectedAudio)
                        {
                            IBaseFilter filter = null;
                            Observer.WriteEvent(ObserverInterest.Trying, enumerator.Current, "Connect as MediaType.Audio to any Filter");
                            hr = RenderPinWithType(enumerator.Current, pinInfo, MediaType.Audio,
                                mAudioDecodeSubMediaTypes, false, out filter);
                            if (hr == 0)
                            {
                                var evt = Observer.CreateEvent(ObserverInterest.TryingSuccess, "Pin connected as MediaType.Audio to filter");
                                if (evt != null)
                                {
                                    evt.Write(filter, "Destination Filter");
                                    evt.Write(enumerator.CurrentConnectionVanillaVideoInfo, "Format");
                                }
                                Observer.Flush();
                                SetAudioDecodeFilter(filter, true);
                            }
                            else
                            {
                                Observer.WriteEventForFailedHR(ObserverInterest.TryingFailed, null, hr);
                            }
                        }
                    }
                }
            }
            finally
            {
                Observer.LevelSequence();
            }
            if (VideoDecodeFilter == null && AudioDecodeFilter == null)
                return unchecked((int)0x80040255);
            return 0;
        }

        //Connect Video and/or Audio decoders to their post filters. Same as "RenderSplitter()".
        //  return: hresult
        int RenderDecoderPostFilter()
        {
            // Returns 0 at once when no post filter exists. Video is tried first, and a failure
            // there skips audio and stops InternalRenderFile before any renderer. A decoder
            // without a matching post filter, or with rendering switched off, stays the result
            // filter.
            int hr = 0;
            if (VideoDecodePostFilter != null || AudioDecodePostFilter != null) // only if we have a post filter 
            {
                try
                {
                    Observer.EnterSequence("Render Decoder Post Filters");

                    //
                    // Connect Video Decoder with VideoDecodePostFilter
                    //
                    if (hr == 0 &&
                        RenderVideo &&
                        VideoDecodeFilter != null &&
                        VideoDecodePostFilter != null)
                    {
                        Observer.WriteEvent(ObserverInterest.Trying, null, "Connect Video-Decoder with PostFilter");
                        // Uses the decoder's first unconnected video output pin; only success
                        // moves the chain end to the post filter.
                        hr = ConnectFilterWithFilter(VideoDecodeFilter, VideoDecodePostFilter, MediaType.Video, true);
                        if (hr == 0)
                            VideoResultFilter = VideoDecodePostFilter;
                    }
                    //
                    // Connect Audio Decoder with AudioDecodePostFilter
                    //
                    if (hr == 0 &&
                        RenderAudio &&
                        AudioDecodeFilter != null &&
                        AudioDecodePostFilter != null)
                    {
                        Observer.WriteEvent(ObserverInterest.Trying, null, "Connect Audio-Decoder with PostFilter");

                        hr = ConnectFilterWithFilter(AudioDecodeFilter, AudioDecodePostFilter, MediaType.Audio, true);
                        if (hr == 0)
                            AudioResultFilter = AudioDecodePostFilter;
                    }
                }
                finally
                {
                    Observer.LevelSequence();
                }
            }
            return hr;
        }


        // Rendering/Connects the Result pins,...
        //  here: Video/AudioDecodeFilters or Video/AudioDecodePostFilters
        //  return: HResult-Value
        int RenderResultPins()
        {
            // Attaches a renderer to each result filter whose kind is rendered, video before
            // audio, and records each outcome in the IsRendered flags.
            int hr = 0;
            try
            {
                Observer.EnterSequence("Render Result Pins");

                // Connect Video Render Filter
                if (VideoResultFilter != null && RenderVideo)
                {
                    Observer.WriteEvent(ObserverInterest.Trying, null, "Render Video Filter");
                    hr = RenderOutputPin(VideoResultFilter, MediaType.Video, VideoRendererCLSID);
                    VideoIsRendered = (hr == 0);
                    if (hr != 0)
                    {
                        Observer.WriteEventForFailedHR(ObserverInterest.TryingFailed, null, hr);
                    }
                    else
                    {
                        Observer.WriteEvent(ObserverInterest.TryingSuccess, null, "Video Renderer");
                    }
                }
                // Connect Audio Render Filter
                if (AudioResultFilter != null && RenderAudio)
                {
                    Observer.WriteEvent(ObserverInterest.Trying, null, "Render Audio Filter");
                    hr = RenderOutputPin(AudioResultFilter, MediaType.Audio, AudioRendererCLSID);
                    AudioIsRendered = (hr == 0);
                    if (hr != 0)
                    {
                        Observer.WriteEventForFailedHR(ObserverInterest.TryingFailed, null, hr);
                    }
                    else
                    {
                        Observer.WriteEvent(ObserverInterest.TryingSuccess, null, "Audio Renderer");
                    }
                }
            }
            finally
            {
                Observer.LevelSequence();
            }
            // A bare -1 from the connect helpers is reported as VFW_E_CANNOT_RENDER.
            if (hr == -1)
                hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER
            return hr;
        }


        /// <summary>
        /// Finds the filter's first unconnected output pin of the major type and attaches a
        /// renderer: with Guid.Empty through IGraphBuilder.Render plus a walk to the chain's last
        /// filter, otherwise by creating the given class and connecting it directly. The renderer
        /// ends up owned in mVideoRenderFilter or mAudioRenderFilter. The pin, and any filter not
        /// handed over, is released in finally.
        /// </summary>
        int RenderOutputPin(IBaseFilter filter, System.Guid majorType, System.Guid rendererCLSID)
        {
            int hr = 0;
            IPin pin = null;
            IBaseFilter DecodeFilter = null;

            // Also used as the renderer's name in the graph.
            string filterTyp = "";
            if (majorType == MediaType.Video)
                filterTyp = "Video Renderer";
            else if (majorType == MediaType.Audio)
                filterTyp = "Audio Renderer";

            ObserverEvent evt = Observer.CreateEvent(ObserverInterest.SuperDetail, "Render Pin (" + filterTyp + ")");
            if (evt != null)
            {
                evt.Write(filter, "Source Filter");
            }

            try
            {
                // Already connected pins are skipped, so a result filter whose output is in use
                // yields VFW_E_NOT_FOUND.
                pin = DsFindPin.ByAttrs(filter, majorType, MediaSubType.Null, FormatType.Null, PinConnectedStatus.Unconnected, PinDirection.Output, false);

                if (pin == null)
                {
                    hr = unchecked((int)0x80040216); // VFW_E_NOT_FOUND
                    Observer.WriteEvent(ObserverInterest.Error, null, "Cannot find a proper output-pin");
                    return hr;
                }
                if (evt != null)
                {
                    evt.Write(pin, "Source Filter Output-Pin");
                }

                if (rendererCLSID == Guid.Empty)
                {
                    hr = GraphBuilder.IGraphBuilder.Render(pin);

                    if (hr != 0)
                    {
                        Observer.WriteEventForFailedHR(ObserverInterest.Error, pin, hr, "IGraphBuilder.Render(pin) failed");
                    }
                    else
                    {
                        // Render may insert several filters; the last one on the path of this
                        // major type is taken as the renderer.
                        hr = LastFilterOfChainFrom(pin, majorType, out DecodeFilter);
                        if (hr != 0)
                        {
                            Observer.WriteEvent(ObserverInterest.Error, pin, "Last filter of chain not available");
                        }
                        else
                        {
                            if (evt != null)
                            {
                                evt.Write(DecodeFilter, "Destination Filter by IGraphBuilder.Render (" + filterTyp + ")");
                            }

                            if (majorType == MediaType.Video)
                                AddVideoRenderFilter(DecodeFilter, true, true, filterTyp);
                            else if (majorType == MediaType.Audio)
                                AddAudioRenderFilter(DecodeFilter, true, true, filterTyp);
                            // Ownership has moved to the field; nulling DecodeFilter keeps finally
                            // from releasing it.
                            DecodeFilter = null;
                        }
                    }
                }
                else
                {
                    // Register and Unregister bracket the creation, the same pattern used wherever
                    // this class creates a filter from a class ID.
                    Weight.RegisterPotentialBadFilterClsid(rendererCLSID);
                    object dwc = DsUtils.CreateObjectFromClsid(rendererCLSID);
                    Weight.UnregisterPotentialBadFilterClsid(rendererCLSID);

                    DecodeFilter = dwc as IBaseFilter;

                    // An object without IBaseFilter is released here. Otherwise DecodeFilter holds
                    // it and finally releases it on the early returns below.
                    if (DecodeFilter == null)
                    {
                        Observer.WriteEvent(ObserverInterest.Error, rendererCLSID, "Cannot create object with IBaseFilter interface");
                        if (dwc != null)
                            Marshal.ReleaseComObject(dwc);
                        hr = unchecked((int)0x80040216); // VFW_E_NOT_FOUND
                        return hr;
                    }
                    hr = GraphBuilder.AddFilter(DecodeFilter, filterTyp);
                    // A failing AddFilter throws; finally still releases the created filter.
                    DsError.ThrowExceptionForHR(hr, "IGraphBuilder.AddFilter");

                    hr = ConnectUtil.ConnectAnyDstPin(GraphBuilder.IGraphBuilder, pin, DecodeFilter, true, true);
                    if (hr != 0)
                    {
                        Observer.WriteEventForFailedHR(ObserverInterest.Error, DecodeFilter, hr, "Connect to Filter failed");
                        // Removed from the graph here and released by finally, since DecodeFilter
                        // is still set.
                        GraphBuilder.RemoveFilter(DecodeFilter);
                        return hr;
                    }
                    if (evt != null)
                    {
                        evt.Write(DecodeFilter, "Destination Filter by CLSID (" + filterTyp + ")");
                    }
                    if (majorType == MediaType.Video)
                        AddVideoRenderFilter(DecodeFilter, true, true, filterTyp);
                    else if (majorType == MediaType.Audio)
                        AddAudioRenderFilter(DecodeFilter, true, true, filterTyp);

                    DecodeFilter = null;
                }
            }
            finally
            {
                if (pin != null)
                    Marshal.ReleaseComObject(pin);
                
                if(DecodeFilter != null)
                    Marshal.ReleaseComObject(DecodeFilter);

            }

            return hr;
        }



        //Render a upPin with the desired Filters. Upstream filter are not inserted - existing are not changed. Same as RenderFilterIntoGraph
        //   upPin: Filter Pin where to connect
        //   pinInf: for Splitter, Filter infomartion
        //   majorMediaType: the major type to render
        //   subMediaTypes: the Filter subtype
        //   correctFormatAttributes: Should IGraphBuilder.Connect try to adjust pin format type? E.g. X264/AC3/2/48000 -> X264/AC3/6/48000
        //  return: 
        //   downFilter: The result filter. This filter is in the graph. The cal can remove this Filter, after usage
        //   Result value
        int RenderPinWithType(IPin upPin, ConnectedMediaTypeInfo pinInf, Guid majorMediaType, List<Guid> subMediaTypes, bool correctFormatAttributes, out IBaseFilter dwnFilter)
        {

            // Builds a DsMatchingFilter query with Merit.Unlikely and a required output pin, adds
            // one output entry per configured subtype and one input entry per unconnected type of
            // the pin, then tries the weighted candidates in order. Example: an audio pin offering
            // only AC3 with the default list gives one input (Audio, AC3) and one output (Audio,
            // PCM).
            int hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER
            DsMatchingFilter.Configuration cfg = new DsMatchingFilter.Configuration();
            cfg.Merit = Merit.Unlikely;
            cfg.OutputNeeded = true;

            //  Add output type to destination Filter
            foreach (var sub in subMediaTypes)
            {
                cfg.AddOutputType(majorMediaType, sub);
            }
            //  Add input type to destination Filter
            foreach (var t in pinInf.UnconnectedMediaTypes)
            {
                cfg.AddInputType(t.MajorType, t.SubType);
            }
            Observer.WriteEvent(ObserverInterest.SuperDetail, cfg, "Match Configuration");

            // Bad-rated candidates are already gone after sorting; no skip list is passed for
            // decoders.
            var dm = SortMatchFilters(DsMatchingFilter.GetFilters(cfg));
            hr = ConnectPinToNewFilter(upPin, dm, null, correctFormatAttributes, out dwnFilter);
            return hr;
        }




        //Render the input Stream file and search Splitter. Same as "InsertSplitter"
        //  return: hresult
        int SolveSplitterForFile(string fileName, bool lastChance, bool onlySysFileReader)
        {
            // Adds a source filter, chosen by the graph unless onlySysFileReader is set, with
            // AsyncReader as fallback. It then either uses the source as splitter when it already
            // exposes video or audio, or connects a matched splitter to its stream output. A
            // leftover -1 becomes a fixed failure code.
            int hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER

            // Stays true unless the source already exposes video or audio and has no unconnected
            // stream pin.
            bool sourceFilterOnly = true;

            try
            {
                Observer.EnterSequence("Solve Splitter for File" + (lastChance ? " (Last Chance)" : ""));

                //
                // Connect the file to a reader filter
                //
                if (!onlySysFileReader)
                {
                    // With onlySysFileReader this call is skipped and hr keeps its initial failure
                    // value, which sends the code straight to the AsyncReader branch.
                    hr = AddFileSource(fileName, Guid.Empty);
                }

                //
                // if no more "advanced" sourcefilter is found or present, try SyncReader
                //
                if (hr != 0)
                {
                    hr = AddFileSource(fileName, typeof(AsyncReader).GUID);
                }

                //
                // if any reader could loaded..., break
                //
                if (hr != 0)
                {
                    // A -1 from the source step is mapped to a fixed HRESULT before returning.
                    if (hr == -1)
                        hr = unchecked((int)0x80040241);
                    return hr;
                }

                //
                // Check the src filter output pins.
                //
                ConnectedMediaTypeInfo mediaTypeInfo = ConnectedMediaTypeInfo.FromFilter(this.mSourceFilter, PinDirection.Output);

                // A source with neither stream pins nor video or audio pins keeps sourceFilterOnly
                // true and then has no stream type to loop over.
                if (!mediaTypeInfo.HasUnconnectedStream)
                {
                    // SourceFilter already delivers Audio or Video (it was the WMVReader or HaaliReader...
                    if (mediaTypeInfo.HasUnconnectedVideo || mediaTypeInfo.HasUnconnectedAudio)
                    {
                        sourceFilterOnly = false;
                    }
                }
                if (!sourceFilterOnly)
                {
                    // Not owned and not added, so the Delete methods leave this object to
                    // DeleteSourceFilter.
                    SetSplitterFilter(mSourceFilter, false, false);

                    var evt = Observer.CreateEvent(ObserverInterest.SuperDetail, "Use Source Filter as Splitter");
                    if (evt != null)
                    {
                        evt.Write(mSourceFilter, "Filter");
                        mediaTypeInfo.WriteUnconnectedMediaTypes(evt);
                    }
                    Observer.Flush();

                }
                else
                {
                    Observer.WriteEvent(ObserverInterest.SuperDetail, null, "Try to connect Source-Filter to Splitter");

                    // One query per unconnected stream type; the first type that produces a
                    // connected splitter ends the loop.
                    foreach (MediaTypeGuidPair t in mediaTypeInfo.UnconnctedStreamTypes)
                    {
                        DsMatchingFilter.Configuration cfg = new DsMatchingFilter.Configuration();
                        cfg.Merit = Merit.Unlikely;
                        if (!lastChance)
                        {
                            // At the end, we not need correct Filters with a OutputPin - because WMReader...
                            cfg.OutputNeeded = true;
                        }
                        cfg.AddInputType(t.MajorType, t.SubType);
                        Observer.WriteEvent(ObserverInterest.SuperDetail, cfg, "Match Splitter");

                        var dm = SortMatchFilters(DsMatchingFilter.GetFilters(cfg));

                        // Reset for each type so an earlier type's result cannot mask a failure
                        // for this one.
                        hr = -1;
                        IBaseFilter df = null;
                        using (DsEnumertor.PinEnumerator enumerator = new DsEnumertor.PinEnumerator(mSourceFilter))
                        {
                            while (enumerator.MoveNext())
                            {
                                if (enumerator.CurrentDirection == PinDirection.Output)
                                {
                                    // Splitters on the skip list are passed over, and format
                                    // correction is enabled for the splitter connection; the first
                                    // source output pin that connects wins.
                                    hr = ConnectPinToNewFilter(enumerator.Current, dm, BadSplitterClsids, true, out df);
                                    if (hr == 0)
                                        break;
                                }
                            }
                        }

                        //just if anyone want to see LAST graph variant...
                        if (hr == 0)
                        {
                            // In last-chance mode a splitter with no unconnected output pin is
                            // listed as bad, removed and released, and the type counts as failed.
                            if (lastChance)
                            {
                                ConnectedMediaTypeInfo info = ConnectedMediaTypeInfo.FromFilter(df, PinDirection.Output);
                                if (info.UnconnectedPinCount == 0)
                                {
                                    // Splitter in use...just remove
                                    Guid cls;
                                    hr = df.GetClassID(out cls);
                                    if (hr == 0)
                                    {
                                        BadSplitterClsids.Add(cls);
                                    }
                                    GraphBuilder.RemoveFilter(df);
                                    Marshal.ReleaseComObject(df);
                                    df = null;
                                    hr = -1;
                                }
                            }
                        }

                        if (hr == 0)
                        {
                            // Owned and added, so DeleteSplitterFilter removes and releases it.
                            SetSplitterFilter(df, true, true);

                            Observer.WriteEvent(ObserverInterest.SuperDetail, df, "Found Splitter");
                            break;
                        }
                    }
                }
            }
            finally
            {
                Observer.LevelSequence();
            }
            if (hr == -1)
                hr = unchecked((int)0x8004022F);
            return hr;
        }


        //Create best matching filter and Connect to output pin. Typ is Video -> Video-Filter/Audio->Audio-Filter. Same as "RenderPinIntoNewFilter"
        //  upPin: Output pin of upstream filter
        //  downFilter: Filter to connect
        //  correctFormatAttributes: Should IGraphBuilder.Connect try to adjust pin format type? E.g. X264/AC3/2/48000 -> X264/AC3/6/48000
        //  return: hresult
        int ConnectPinToNewFilter(IPin srcPin, DsMatchingFilter[] matchFilters, List<Guid> badFilterClsids, bool correctFormatAttributes, out IBaseFilter dstFilter)
        {
            // Tries the candidates in the given order: it skips listed class IDs, creates the
            // filter, adds it under its name and connects srcPin to any of its input pins. The
            // first success hands the filter to dstFilter and returns 0. Each failure or exception
            // removes and releases that candidate and moves on; -1 means none worked.
            int hr = -1;

            dstFilter = null;

            Observer.WriteEvent(ObserverInterest.SuperDetail, srcPin, "Try to connect pin");

            foreach (var fm in matchFilters)
            {
                IBaseFilter filter = null;
                try
                {
                    this.Observer.WriteEvent(ObserverInterest.Trying, fm, "Try with Filter");
                    if (badFilterClsids != null)
                    {
                        // The skip list applies only when the caller passes one, which
                        // SolveSplitterForFile does and RenderPinWithType does not.
                        if (badFilterClsids.Contains(fm.CLSID))
                        {
                            this.Observer.WriteEvent(ObserverInterest.TryingFailed, null, "Filter is in Bad-List - skip");
                            continue;
                        }
                    }

                    Weight.RegisterPotentialBadFilterClsid(fm.CLSID, fm.Name);
                    fm.CreateBaseFilter(out filter);
                    Weight.UnregisterPotentialBadFilterClsid(fm.CLSID);

                    // A creation that yields null skips to the next candidate without touching the
                    // graph.
                    if (filter != null)
                    {
                        hr = GraphBuilder.AddFilter(filter, fm.Name);
                        DsError.ThrowExceptionForHR(hr);

                        hr = ConnectUtil.ConnectAnyDstPin(GraphBuilder.IGraphBuilder, srcPin, filter, false, correctFormatAttributes);

                        if (hr != 0)
                        {
                            GraphBuilder.RemoveFilter(filter);
                            Marshal.ReleaseComObject(filter);
                            filter = null;
                            // Marks this candidate as failed; nulling filter keeps finally from
                            // removing and releasing it a second time.
                            hr = -1; // not connected
                            this.Observer.WriteEvent(ObserverInterest.TryingFailed, null, "Not Conncted");
                        }
                        else
                        {
                            // Handed over to the caller, which now owns the reference; nulling
                            // filter keeps finally away from it.
                            dstFilter = filter;
                            filter = null;
                            var evt = this.Observer.CreateEvent(ObserverInterest.TryingSuccess, "Try to connect with Filter");
                            if (evt != null)
                            {
                                evt.Write(srcPin, "Connect Pin");
                                evt.Write(dstFilter, "With Filter");
                            }
                            this.Observer.Flush();
                            return 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from creation or AddFilter end only this candidate; finally
                    // removes and releases it if it still exists.
                    this.Observer.WriteException(ex);
                }
                finally
                {
                    if (filter != null)
                    {
                        GraphBuilder.RemoveFilter(filter);
                        Marshal.ReleaseComObject(filter);
                    }
                }
            }
            return -1;
        }

        //Connec a Filter with a Filer. Use majorMediaType to get the pin. Requires a unconnected output pin
        //  return: hresult
        int ConnectFilterWithFilter(IBaseFilter srcFilter, IBaseFilter dstFilter, System.Guid majorMediaType, bool useIntelligentConnect)
        {
            // Connects srcFilter's first unconnected output pin of the major type to any input of
            // dstFilter and returns that HRESULT; without such a pin it returns VFW_E_NOT_FOUND.
            // The pin reference is released in finally.
            int hr = 0;
            IPin pin = null;

            try
            {
                // seach the pin
                pin = DsFindPin.ByAttrs(srcFilter, majorMediaType, MediaSubType.Null, FormatType.Null, PinConnectedStatus.Unconnected, PinDirection.Output, false);

                if (pin == null)
                {
                    Observer.WriteEvent(ObserverInterest.Error, srcFilter, "No Pin found for: {0} Unconnected Output", DsToString.MediaTypeToString(majorMediaType));
                    hr = unchecked((int)0x80040216); // VFW_E_NOT_FOUND
                    return hr;
                }

                hr = ConnectUtil.ConnectAnyDstPin(GraphBuilder.IGraphBuilder, pin, dstFilter, useIntelligentConnect, true);
                Observer.WriteEventForFailedHR(ObserverInterest.Error, pin, hr, "ConnectAnyDstPin() failed");
                return hr;
            }
            finally
            {
                if (pin != null)
                    Marshal.ReleaseComObject(pin);
            }
        }

        //Find the last filter of a chain. Same like TVideoProcessingDetector::LastFilterOfStreamChain
        //  return: hresult
        int LastFilterOfChainFrom(IPin srcPin, System.Guid majorMediaType, out IBaseFilter lastFilter)
        {
            // Recursive walk: it follows srcPin to the downstream filter; if that filter has a
            // connected output pin of the same major type it continues from there, otherwise it
            // returns that filter. Decoder pin, converter, renderer takes two calls and yields the
            // renderer. An unconnected srcPin makes ConnectedTo fail and throws.
            int hr = 0;
            lastFilter = null;
            PinInfo pinInfo = new PinInfo();
            IPin dstPin = null;
            IPin tempPin = null;

            try
            {
                hr = srcPin.ConnectedTo(out dstPin);
                DsError.ThrowExceptionForHR(hr, "srcPin.ConnectedTo()");

                hr = dstPin.QueryPinInfo(out pinInfo);
                DsError.ThrowExceptionForHR(hr, "DstPin.QueryPinInfo()");

                tempPin = DsFindPin.ByAttrs(pinInfo.filter, majorMediaType, MediaSubType.Null, FormatType.Null, PinConnectedStatus.Connected, PinDirection.Output, false);

                if (tempPin == null)
                {
                    lastFilter = pinInfo.filter;
                    // Moving the reference out of pinInfo keeps FreePinInfo from releasing the
                    // filter handed to the caller.
                    pinInfo.filter = null;
                }
                else
                {
                    hr = LastFilterOfChainFrom(tempPin, majorMediaType, out lastFilter);
                }
            }
            finally
            {
                DsUtils.FreePinInfo(pinInfo);
                if (dstPin != null)
                    Marshal.ReleaseComObject(dstPin);
                if (tempPin != null)
                    Marshal.ReleaseComObject(tempPin);

            }
            return hr;
        }

        //return -1 if a > b, 0 when both are equal and 1 if a < b (descending order)
        //For List.Sort<DsMatchingFilter>
        private static int CompareValue(KeyValuePair<Int64, DsMatchingFilter> a, KeyValuePair<Int64, DsMatchingFilter> b)
        {
            // Compares b with a, so List.Sort orders keys from largest to smallest.
            return ((b.Key).CompareTo(a.Key));
        }

        //Sort matching filters by merit, raised or lowered by their weight. Bad filters are dropped.
        //   filters: MatchingFilters
        DsMatchingFilter[] SortMatchFilters(DsMatchingFilter[] filters)
        {
            // Builds a sort key per candidate. Bad keeps 0 and drops out, Lower keeps its merit,
            // Neutral (and any other result, no Weights included) adds 0x100000000, Higher adds
            // twice that and Top three times. Merits 0x600000 Lower, 0x200000 Neutral and 0x800000
            // Top become 0x600000, 0x100200000 and 0x300800000, so the order is Top, Neutral,
            // Lower while merits stay below 0x100000000.
            List<KeyValuePair<Int64, DsMatchingFilter>> f = new List<KeyValuePair<long, DsMatchingFilter>>();
            ObserverEvent evt = Observer.CreateEvent(ObserverInterest.SuperDetail, "Match Filters");
            foreach (DsMatchingFilter fm in filters)
            {
                long merit2 = 0;
                WeightResult wr = WeightResult.Neutral;
                if (Weights != null)
                {
                    WeightCompareInfo wci = new WeightCompareInfo();
                    wci.Clsid = fm.CLSID;
                    wci.Name = fm.Name;
                    wr = Weights.MatchFilter(wci);
                }
                if (evt != null) if (wr != 0) evt.Write(null, "\"{0}\" is {1}", fm.Name, wr);
                if (wr != WeightResult.Bad)
                {
                    merit2 = fm.Merit;
                    switch (wr)
                    {
                        default:
                            merit2 = merit2 + 0x100000000;
                            break;
                        case WeightResult.Top:
                            merit2 = merit2 + 0x100000000 * 3;
                            break;
                        case WeightResult.Higher:
                            merit2 = merit2 + 0x100000000 * 2;
                            break;
                        case WeightResult.Lower:
                            merit2 = merit2;
                            break;
                    }
                }
                // A Lower candidate with merit 0 also ends at 0 and is dropped with the Bad ones.
                if (merit2 > 0)
                    f.Add(new KeyValuePair<long, DsMatchingFilter>(merit2, fm));
            }
            Observer.Flush();

            // List.Sort is not stable, so candidates with equal keys can come out in any order.
            f.Sort(CompareValue);

            DsMatchingFilter[] r = new DsMatchingFilter[f.Count];
            if (evt != null)
                evt.Write(null, "Result Filters:");
            for (int n = 0; n < r.Length; n++)
            {
                if (evt != null)
                    evt.Write(null, "{0}: {1}", n, f[n].Value.Name);
                r[n] = f[n].Value;
            }
            Observer.Flush();
            return r;
        }

        #endregion

        #region Source/Splitter helpers

        /// <summary>
        /// With Guid.Empty, IGraphBuilder.AddSourceFilter chooses the source for the file, and it
        /// is rejected when Weights rates it Bad. Otherwise it creates the class, loads the file
        /// through IFileSourceFilter and adds the filter. Success stores it owned and added;
        /// exceptions in the class path are logged, and the last HRESULT is returned.
        /// </summary>
        int AddFileSource(string fileName, System.Guid clsid)
        {
            int hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER
            object dwc = null;
            this.Observer.WriteEvent(ObserverInterest.Trying, clsid, "Find Source Filter.");
            if (clsid == Guid.Empty)
            {
                IBaseFilter obf;
                hr = GraphBuilder.IGraphBuilder.AddSourceFilter(fileName, fileName, out obf);
                if (hr == 0)
                {
                    WeightResult wr = GetFilterWeight(obf);
                    if (wr == WeightResult.Bad)
                    {
                        this.Observer.WriteEvent(ObserverInterest.TryingFailed, obf, "Bad Filter");
                        // A Bad source is taken out of the graph and released, and the failure
                        // code makes SolveSplitterForFile try AsyncReader.
                        hr = unchecked((int)0x80040241);
                        GraphBuilder.IGraphBuilder.RemoveFilter(obf);
                        Marshal.ReleaseComObject(obf);
                    }
                    else
                    {
                        this.Observer.WriteEvent(ObserverInterest.TryingSuccess, obf, "Add Source Filter");
                        SetSourceFilter(obf, true, true);
                    }
                }
                else
                {
                    this.Observer.WriteEvent(ObserverInterest.TryingFailed, obf, "Cannot find Source Filter");
                }
            }
            else
            {
                try
                {
                    Weight.RegisterPotentialBadFilterClsid(clsid);
                    dwc = DsUtils.CreateObjectFromClsid(clsid);
                    Weight.UnregisterPotentialBadFilterClsid(clsid);

                    if (dwc != null)
                    {
                        IBaseFilter SrcFilter = (IBaseFilter)dwc;
                        // These casts throw when the class lacks either interface; the catch logs
                        // it and finally releases the object.
                        IFileSourceFilter FileSourceFilter = (IFileSourceFilter)dwc;
                        hr = FileSourceFilter.Load(fileName, null);
                        DsError.ThrowExceptionForHR(hr, "Load");

                        hr = GraphBuilder.AddFilter(SrcFilter, fileName);
                        DsError.ThrowExceptionForHR(hr, "AddFilter");
                        SetSourceFilter(SrcFilter, true, true);
                        // Nulling dwc marks the handover, so finally does not release the stored
                        // source filter.
                        dwc = null;
                        this.Observer.WriteEvent(ObserverInterest.TryingSuccess, SrcFilter, "Add Source Filter");

                    }
                }
                catch (Exception ex)
                {
                    this.Observer.WriteException(ex);
                }
                finally
                {
                    if (dwc != null)
                        Marshal.ReleaseComObject(dwc);
                }
            }
            return hr;
        }

        /// <summary>
        /// Creates a splitter by class ID, adds it under the given name and stores it owned and
        /// added. It returns the AddFilter HRESULT, or the initial failure code when creation
        /// yields null; exceptions are logged, not thrown.
        /// </summary>
        int AddSplitter(System.Guid clsid, string name)
        {
            int hr = unchecked((int)0x80040218); // VFW_E_CANNOT_RENDER
            object dwc = null;
            this.Observer.WriteEvent(ObserverInterest.SuperDetail, clsid, "Splitter Filter erstellen");

            try
            {
                Weight.RegisterPotentialBadFilterClsid(clsid);
                dwc = DsUtils.CreateObjectFromClsid(clsid);
                Weight.UnregisterPotentialBadFilterClsid(clsid);
                if (dwc != null)
                {
                    IBaseFilter SplitterFilter = (IBaseFilter)dwc;
                    hr = GraphBuilder.AddFilter(SplitterFilter, name);
                    DsError.ThrowExceptionForHR(hr, "AddFilter");
                    SetSplitterFilter(SplitterFilter, true, true);
                    dwc = null;
                }
            }
            catch (Exception ex)
            {
                this.Observer.WriteException(ex);
            }
            finally
            {
                if (dwc != null)
                    Marshal.ReleaseComObject(dwc);
            }

            return hr;
        }
        #endregion


        #region Exception-Checks
        /// <summary>
        /// Opens and immediately closes the file to map common IO failures to ConversionError
        /// codes; any other exception is forwarded together with the file name.
        /// </summary>
        private void SourceFileReadableException(string fileName)
        {
            try
            {
                using (System.IO.File.OpenRead(fileName))
                {
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new Exceptions.FileException(ConversionError.FileNotFound, fileName);
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                throw new Exceptions.FileException(ConversionError.PathNotFound, fileName);
            }
            catch (System.UnauthorizedAccessException)
            {
                throw new Exceptions.FileException(ConversionError.UnauthorizedAccess, fileName);
            }
            catch (Exception ex)
            {
                throw Exceptions.Forward(fileName, ex);
            }
        }
        #endregion

        #region Helper-Functions
       
        /// <summary>
        /// Status Error until UpdateProductionProperties decides otherwise, with no requirement
        /// flags and no error code.
        /// </summary>
        void ClearProductionProperties()
        {
            // clear data
            mProductionStatus = ProductionStatus.Error;
            mProductionRequirements = ProductionRequirements.None;
            LastError = ConversionError.None;
        }

        /// <summary>
        /// Recomputes the requirement flags from the filters the last attempt left, then picks the
        /// status. It is Error for no splitter or a non-zero mLastHResult, Error for a required
        /// stream that is not available, Warning for a stream that is present but lacks a decoder,
        /// and OK otherwise. Video is checked before audio and the first match sets LastError.
        /// </summary>
        void UpdateProductionProperties()
        {
            mProductionRequirements = ProductionRequirements.None;
            // The splitter's output state is read at most once and only when a splitter exists;
            // the SplitterFilter == null test short-circuits before it is used.
            ConnectedMediaTypeInfo spliiterOut = null;

            if (DecodeVideo)
            {
                if (VideoResultFilter == null)
                {
                    if (spliiterOut == null && SplitterFilter != null)
                    {
                        spliiterOut = ConnectedMediaTypeInfo.FromFilter(SplitterFilter, PinDirection.Output);
                    }
                    // Missing means no chain end for video while the splitter still has an open
                    // video pin, or no splitter at all.
                    if (SplitterFilter == null || spliiterOut.HasUnconnectedVideo)
                    {
                        //We have connected - but not all Filters: "Movie.mp4 -> CyberLink Source Filter (VAudio) -> ‑"
                        mProductionRequirements |= ProductionRequirements.VideoMissing;
                    }
                }

                // Available means a connected renderer when rendering is on, or only a chain end
                // when it is off.
                if (RenderVideo)
                {
                    if (VideoRenderFilter != null)
                    {
                        mProductionRequirements |= ProductionRequirements.VideoAvailable;
                    }
                }
                else if (VideoResultFilter != null)
                {
                    mProductionRequirements |= ProductionRequirements.VideoAvailable;
                }
            }

            if (DecodeAudio)
            {
                if (AudioResultFilter == null)
                {
                    if (spliiterOut == null && SplitterFilter != null)
                    {
                        spliiterOut = ConnectedMediaTypeInfo.FromFilter(SplitterFilter, PinDirection.Output);
                    }
                    if (SplitterFilter == null || spliiterOut.HasUnconnectedAudio)
                    {
                        //We have connected - but not all Filters: "Movie.mp4 -> CyberLink Source Filter (VAudio) -> ‑"
                        mProductionRequirements |= ProductionRequirements.AudioMissing;
                    }
                }

                if (RenderAudio)
                {
                    if (AudioRenderFilter != null)
                    {
                        mProductionRequirements |= ProductionRequirements.AudioAvailable;
                    }
                }
                else if (AudioResultFilter != null)
                {
                    mProductionRequirements |= ProductionRequirements.AudioAvailable;
                }
            }
           
            // check hresults
            //
            if (SplitterFilter == null || mLastHResult != 0)
            {
                LastError = ConversionError.BuildRenderGraphFailed;
                mProductionStatus = ProductionStatus.Error;
                return;
            }

            #region error

            // Example: RequireAudio true with DecodeAudio off never sets AudioAvailable, so the
            // result is AudioNotDecodable.
            if (RequireVideo && (mProductionRequirements & ProductionRequirements.VideoAvailable) == 0)
            {
                LastError = ConversionError.VideoNotDecodable;
                mProductionStatus = ProductionStatus.Error;
                return;
            }
            if (RequireAudio && (mProductionRequirements & ProductionRequirements.AudioAvailable) == 0)
            {
                LastError = ConversionError.AudioNotDecodable;
                mProductionStatus = ProductionStatus.Error;
                return;
            }
            #endregion

            #region warning
            // Warnings are reached only once every required stream is available; for example
            // RequireVideo false with the video pin left open gives WarnVideoNotDecodable.
            if ((mProductionRequirements & ProductionRequirements.VideoMissing) != 0)
            {
                LastError = ConversionError.WarnVideoNotDecodable;
                mProductionStatus = ProductionStatus.Warning;
                return;
            }
            if ((mProductionRequirements & ProductionRequirements.AudioMissing) != 0)
            {
                LastError = ConversionError.WarnAudioNotDecodable;
                mProductionStatus = ProductionStatus.Warning;
                return;
            }
            #endregion
            mProductionStatus = ProductionStatus.OK;
        }


        #endregion
    }
}
