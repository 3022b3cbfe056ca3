/*
 * Wraps a FilterGraphComponent so its DirectShow graph interfaces, media timing, video format
 * details and playback commands can be reached through one object, and detaches from the
 * component's GraphDisposed event on Dispose. Nearly every member forwards to
 * FilterGraph.GraphBuilder or to the Mercalli filter from FilterGraph.MercalliComponent, so each
 * call reads whatever graph the component holds at that moment. OpenAnalysis, OpenPreview and
 * OpenExport ask the component to open a file. Video size, aspect ratio and interlace details come
 * from the Mercalli filter's pin named "In", with fixed fallbacks when no IBasicVideo2 is present.
 * The progress, seeking and volume helpers combine these interfaces, and DeshakeGraph builds its
 * preview setup on them.
 */
using System;
using DirectShowLib;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DirectShowLib.SMP;
using System.Diagnostics;
using DirectShowLib.Diagnostics;
using DirectShowLib.Conversion;
using System.Drawing;
using DirectShowLib.BDA;

#region SharedLib
namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// Warum ein Wrapper?
    /// Weil die Komponente sich nicht dispose'ed und natürlich wegen der einfachen Methoden
    /// </summary>
    public class BasGraph : IDisposable
    {
        #region Construct
        /// <summary>
        /// Component that owns the graph; set once in the constructor, so every forwarding member
        /// goes through it.
        /// </summary>
        FilterGraphComponent FilterGraph;
        public BasGraph(FilterGraphComponent filterGraphComponent)
        {
            FilterGraph = filterGraphComponent;
            IsDisposed = false;
            IsGraphDisposed = false;
            Init();
        }
        void Init()
        {
            // Keeps IsGraphDisposed in step with the component discarding its graph; Dispose
            // removes this handler again.
            FilterGraph.GraphDisposed += new EventHandler(FilterGraph_GraphDisposed);
        }
        void FilterGraph_GraphDisposed(object sender, EventArgs e)
        {
            // Only sets the flag; no member here reads it before forwarding.
            IsGraphDisposed = true;
        }
        void Close()
        {
        }
        void ReInit()
        {
            Close();
            Init();
        }
        private bool IsDisposed;
        private bool IsGraphDisposed;
        public void Dispose()
        {
            // Close has an empty body, so Dispose only sets the flag and unsubscribes from the
            // component.
            Close();
            IsDisposed = true;
            if (FilterGraph != null)
            {
                // A new delegate over the same target and method compares equal to the one added
                // in Init, so this removes that handler.
                FilterGraph.GraphDisposed -= new EventHandler(FilterGraph_GraphDisposed);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Unlike most members, this getter and EncodeGraphBuilder return null when the component
        /// is null instead of dereferencing it.
        /// </summary>
        public RenderGraphBuilder RenderGraphBuilder
        {
            get
            {
                if (FilterGraph != null)
                {
                    return FilterGraph.RenderGraphBuilder;
                }
                return null;
            }
        }
        public EncodeGraphBuilder EncodeGraphBuilder
        {
            get
            {
                if (FilterGraph != null)
                {
                    return FilterGraph.EncodeGraphBuilder;
                }
                return null;
            }
        }
        public IMercalliBaseFilter Mercalli
        {
            // No null checks, so this throws if the component or its MercalliComponent is null.
            get { return FilterGraph.MercalliComponent.Mercalli; }
        }
        /// <summary>
        /// Each of these getters goes through FilterGraph.GraphBuilder, so it reflects the
        /// builder's interface at the moment of the call.
        /// </summary>
        public IGraphBuilder IGraphBuilder { get { return FilterGraph.GraphBuilder.IGraphBuilder; } }
        public IVideoWindow IVideoWindow { get { return FilterGraph.GraphBuilder.IVideoWindow; } }
        public IBasicVideo2 IBasicVideo2 { get { return FilterGraph.GraphBuilder.IBasicVideo2; } }
        public IBasicAudio IBasicAudio { get { return FilterGraph.GraphBuilder.IBasicAudio; } }
        public IMediaControl IMediaControl { get { return FilterGraph.GraphBuilder.IMediaControl; } }
        public IMediaEventEx IMediaEventEx { get { return FilterGraph.GraphBuilder.IMediaEventEx; } }
        public IMediaSeeking IMediaSeeking { get { return FilterGraph.GraphBuilder.IMediaSeeking; } }
        public IMediaPosition IMediaPosition { get { return FilterGraph.GraphBuilder.IMediaPosition; } }
        public IMediaFilter IMediaFilter { get { return FilterGraph.GraphBuilder.IMediaFilter; } }
        public IVideoFrameStep IVideoFrameStep { get { return FilterGraph.GraphBuilder.IVideoFrameStep; } }


        /// <summary>
        /// Anzahl Video-Frames
        /// </summary>
        public ulong FrameNumbers { get { return FilterGraph.GraphBuilder.AvgFrameNumbers; } }
        public Decimal DurationTime { get { return FilterGraph.GraphBuilder.DurationTime; } }
        public Decimal CurrentTime { get { return FilterGraph.GraphBuilder.CurrentTime; } }
        /// <summary>
        /// The setter drops the HRESULT of SetStopTime; call SetStopTime when the result matters.
        /// </summary>
        public decimal StopTime { get { return FilterGraph.GraphBuilder.StopTime; } set { FilterGraph.GraphBuilder.SetStopTime(value); } }
        public Decimal Fps { get { return FilterGraph.GraphBuilder.AvgFrameRate; } }
        /// <summary>
        /// Seconds at the start of the last sample Mercalli transformed; falls back to the graph's
        /// CurrentTime when Mercalli lacks IMercalliTransform or the call fails.
        /// </summary>
        public Decimal CurrentMercalliTime
        {
            get
            {
                IMercalliTransform t = Mercalli as IMercalliTransform;
                if (t == null)
                {
                    return CurrentTime;
                }
                long trill;
                int hr = t.get_LastTransformStartTime(out trill);
                if (hr < 0)
                {
                    return CurrentTime;
                }
                // The Decimal constructor with scale 7 yields 0.0000001, turning 100-nanosecond
                // units into seconds: 25,000,000 becomes 2.5.
                return trill * new Decimal(1, 0, 0, false, 7);
            }
        }
        public AMSeekingSeekingCapabilities SeekingCapabilities
        {
            get
            {
                AMSeekingSeekingCapabilities caps;
                // The HRESULT is not checked; the property returns whatever the builder wrote into
                // caps.
                FilterGraph.GraphBuilder.GetSeekingCapabilities(out caps);
                return caps;
            }
        }
        public bool PositioningSupported
        {
            get
            {
                return FilterGraph.GraphBuilder.PositioningSupported;
            }
        }
        public bool AbsoluteSeekSupported
        {
            get
            {
                return FilterGraph.GraphBuilder.AbsoluteSeekSupported;
            }
        }
        /// <summary>
        /// Anzahl Frames für RateComp
        /// </summary>
        public ulong MaxRateFrameNumbers
        {
            get
            {
                double trill;
                // IMediaPosition reports the duration as a double in seconds.
                int hr = IMediaPosition.get_Duration(out trill);
                if (hr < 0)
                {
                    return 0;
                }
                // Duration times 60, truncated by the cast: 12.345 s gives 740.7, returned as 740.
                // A failed duration call gives 0.
                return (ulong)(trill * 60);
            }
        }
        public SimplifyMediaInfo VideoMediaInfo
        {
            get { return FilterGraph.VideoMediaInfo; }
        }
        public SimplifyMediaInfo AudioMediaInfo
        {
            [DebuggerStepThrough]
            get { return FilterGraph.AudioMediaInfo; }
        }
        public SimplifyMediaInfo VideoRawMediaInfo
        {
            get { return FilterGraph.VideoRawMediaInfo; }
        }
        public SimplifyMediaInfo AudioRawMediaInfo
        {
            [DebuggerStepThrough]
            get { return FilterGraph.AudioRawMediaInfo; }
        }
        public SimplifyMediaInfo StreamMediaInfo
        {
            get { return FilterGraph.StreamMediaInfo; }
        }
        public string SplitterText
        {
            [DebuggerStepThrough]
            get { return FilterGraph.SplitterText; }
        }
        /// <summary>
        /// Fraction of the file that Mercalli has processed, from 0 to 1, based on the last
        /// transformed sample's start time rather than the playback clock.
        /// </summary>
        public float ProgressFactor
        {
            get
            {
                IMediaPosition pos = IMediaPosition;
                IMercalliTransform trans = Mercalli as IMercalliTransform;
                if (pos == null || trans == null)
                {
                    return 0;
                }
                double dur;
                int hr = pos.get_Duration(out dur);
                if (hr < 0)
                {
                    return 0;
                }
                // Durations under 0.01 s return 0 so the division below never runs on zero or a
                // near-zero value.
                if (dur < 0.01)
                {
                    return 0;
                }
                long lval;
                hr = trans.get_LastTransformStartTime(out lval);
                if (hr < 0)
                {
                    return 0;
                }
                // Example: 50,000,000 units is 5 s; with a 20 s duration the result is 0.25.
                // Values beyond the duration clamp to 1.
                double pos1e7 = lval * 1e-7;
                return (float)Math.Max(0, Math.Min(1, pos1e7 / dur));
            }
        }
        /// <summary>
        /// Position of curTime within start..stop, clamped to 0..1; start 10, stop 30, cur 15 gives
        /// 0.25.
        /// </summary>
        public static float CalcProgressFactor(Decimal curTime, Decimal startTime, Decimal stopTime)
        {
            Decimal range = stopTime - startTime;
            // An empty range divides by 1 instead, so start 10, stop 10, cur 10.5 gives 0.5 rather
            // than a division by zero.
            if (range == 0)
            {
                range = 1;
            }
            Decimal factor = (curTime - startTime) / range;
            return (float)Math.Max(0, Math.Min(1, factor));
        }
        public float GetProgressRangeFactor(decimal startTime, decimal stopTime)
        {
            return CalcProgressFactor(CurrentTime, startTime, stopTime);
        }
        public Size DisplayVideoSize
        {
            get
            {
                // IBasicVideo2 only serves as a presence test; the size itself comes from the
                // Mercalli pin "In". Without it a 120 by 120 placeholder is returned.
                if (IBasicVideo2 == null)
                {
                    return new Size(120, 120);
                }
                return MUtil.GetVideoDisplaySizeOfPin((IBaseFilter)Mercalli, "In");
            }
        }
        public Size PixelVideoSize
        {
            get
            {
                if (IBasicVideo2 == null)
                {
                    return new Size(120, 120);
                }
                // Only this size getter catches failures, logging them and falling back to 120 by
                // 120; DisplayVideoSize lets them propagate.
                try
                {
                    return MUtil.GetVideoPixelSizeOfPin((IBaseFilter)Mercalli, "In");
                }
                catch (Exception e1)
                {
                    DsDebug.PrintException(e1);
                    return new Size(120, 120);
                }
            }
        }
        public FieldOrderMode FieldOrder
        {
            get
            {
                FieldOrderMode mode;
                int hr = Mercalli.get_LastProcessedFieldOrder(out mode);
                // Any HRESULT other than zero, including positive success codes, is treated like
                // an undetermined field order.
                if (hr != 0 || mode == FieldOrderMode.Auto)
                {
                    return FieldOrderMode.Auto;
                }
                return mode;
            }
        }
        public AMInterlace Interlace
        {
            get
            {
                if (IBasicVideo2 == null)
                {
                    return AMInterlace.None;
                }
                return MUtil.GetAMInterlaceOfPin((IBaseFilter)Mercalli, "In");
            }
        }
        /// <summary>
        /// An explicit field order from Mercalli decides first; only Auto falls through to the
        /// pin's interlace flags. Unlisted enum values count as weaved.
        /// </summary>
        public bool IsWeavedInterlaced
        {
            get
            {
                FieldOrderMode orderModeVal = FieldOrder;
                switch (orderModeVal)
                {
                    case FieldOrderMode.Auto:
                        break;
                    case FieldOrderMode.WeavedEvenFieldFirst:
                        return true;
                    case FieldOrderMode.WeavedOddFieldFirst:
                        return true;
                    case FieldOrderMode.Progessive:
                        return false;
                    default:
                        return true;
                }

                // Interlaced but not one field per sample means both fields share one frame:
                // IsInterlaced alone gives true, IsInterlaced with OneFieldPerSample gives false.
                AMInterlace interlaceval = Interlace;
                if (interlaceval == AMInterlace.None)
                {
                    return false;
                }
                if ((interlaceval & AMInterlace.IsInterlaced) == 0)
                {
                    return false;
                }
                if ((interlaceval & AMInterlace.OneFieldPerSample) == 0)
                {
                    return true;
                }
                return false;
            }
        }
        public decimal PixelAspectRatio
        {
            get
            {
                if (IBasicVideo2 == null)
                {
                    // Square pixels are assumed when no IBasicVideo2 is available.
                    return 1;
                }
                return MUtil.GetVideoPixelAspectRatioOfPin((IBaseFilter)Mercalli, "In");
            }
        }
        public bool Deinterlacer
        {
            set
            {
                Mercalli.put_Deinterlacer(value);
            }
        }
        /// <summary>
        /// Raw and decoded subtypes joined as "raw / decoded"; when only one is known it is
        /// followed by " ?", and with neither the text is empty.
        /// </summary>
        public string VideoTypeText
        {
            get
            {
                SimplifyMediaInfo raw = VideoRawMediaInfo;
                SimplifyMediaInfo enc = VideoMediaInfo;
                if (raw != null && enc != null)
                {
                    return raw.SubMediaTypeText + " / " + enc.SubMediaTypeText;
                }
                if (raw != null)
                {
                    return raw.SubMediaTypeText + " ?";
                }
                if (enc != null)
                {
                    return enc.SubMediaTypeText + " ?";
                }
                return "";
            }
        }
        /// <summary>
        /// Same rules as VideoTypeText, applied to the audio media infos.
        /// </summary>
        public string AudioTypeText
        {
            get
            {
                SimplifyMediaInfo raw = AudioRawMediaInfo;
                SimplifyMediaInfo enc = AudioMediaInfo;
                if (raw != null && enc != null)
                {
                    return raw.SubMediaTypeText + " / " + enc.SubMediaTypeText;
                }
                if (raw != null)
                {
                    return raw.SubMediaTypeText + " ?";
                }
                if (enc != null)
                {
                    return enc.SubMediaTypeText + " ?";
                }
                return "";
            }
        }
        /// <summary>
        /// Text für Codec
        /// </summary>
        public string VideoCodecText
        {
            [DebuggerStepThrough]
            get { return FilterGraph.VideoDecoderText; }
        }
        /// <summary>
        /// Text für Codec
        /// </summary>
        public string AudioCodecText
        {
            [DebuggerStepThrough]
            get { return FilterGraph.AudioDecoderText; }
        }
        public string StreamText
        {
            get
            {
                SimplifyMediaInfo info = StreamMediaInfo;
                if (info == null)
                {
                    return "";
                }
                // Without a subtype the major media type text is shown instead.
                if (info.SubMediaType == Guid.Empty)
                {
                    return info.MajorMediaTypeText;
                }
                return info.SubMediaTypeText;
            }
        }
        public ProductionRequirements GraphRequirements
        {
            [DebuggerStepThrough]
            get { return FilterGraph.GraphRequirements; }
        }
        public bool IsVideoCodecUnsafe
        {
            [DebuggerStepThrough]
            get { return FilterGraph.IsVideoCodecUnsafe; }
        }
        public bool IsAudioCodecUnsafe
        {
            [DebuggerStepThrough]
            get { return FilterGraph.IsAudioCodecUnsafe; }
        }
        public bool IsSplitterUnsafe
        {
            [DebuggerStepThrough]
            get { return FilterGraph.IsSplitterUnsafe; }
        }
        private string mFileName;
        public string FileName
        {
            [DebuggerStepThrough]
            get { return mFileName; }
            set { mFileName = value; }
        }
        public int Pause()
        {
            int hr = FilterGraph.GraphBuilder.MediaPause();
            return hr;
        }
        public int PauseIfStoped()
        {
            int hr = 0;
            hr = FilterGraph.GraphBuilder.MediaPauseIfStoped();
            return hr;
        }
        /// <summary>
        /// Stop is the only playback command that checks GraphBuilder for null; without a builder
        /// it returns 0.
        /// </summary>
        public int Stop()
        {
            int hr = 0;
            if (FilterGraph.GraphBuilder != null)
            {
                hr = FilterGraph.GraphBuilder.MediaStop();
            }
            return hr;
        }
        public int Run()
        {
            int hr = FilterGraph.GraphBuilder.MediaRun();
            return hr;
        }
        public int StopWhenReady()
        {
            int hr = FilterGraph.GraphBuilder.MediaStopWhenReady();
            return hr;
        }
        /// <summary>
        /// The HRESULT comes straight from the builder; state is whatever the builder writes.
        /// </summary>
        public int GetState(int timeOut, out FilterState state)
        {
            int hr = FilterGraph.GraphBuilder.GetCurrentFilterState(timeOut, out state);
            return hr;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Calls to this method are compiled away unless TRACE is defined; when present it reads
        /// most media getters, and reading SeekingCapabilities and the other graph getters needs a
        /// built graph.
        /// </summary>
        [Conditional("TRACE")]
        public void TracePrintMedia()
        {
            Size size = PixelVideoSize;
            Trace.WriteLine("Pixel:       " + size.Width + "x" + size.Height);
            Trace.WriteLine("PAR:         " + PixelAspectRatio);
            Trace.WriteLine("FPS:         " + Fps);
            Trace.WriteLine("Duration:    " + DurationTime);
            Trace.WriteLine("Frames:      " + FrameNumbers);
            Trace.WriteLine("Interlace:   " + Interlace);
            Trace.WriteLine("FieldOrder:  " + FieldOrder);
            Trace.WriteLine("Stream:      " + StreamText);
            Trace.WriteLine("VideoType:   " + VideoTypeText);
            Trace.WriteLine("VideoCodec:  " + VideoCodecText);
            Trace.WriteLine("CurrentTime: " + CurrentTime);
            Trace.WriteLine("StopTime:    " + StopTime);
            Trace.WriteLine("GraphReq.:   " + GraphRequirements);
            Trace.WriteLine("Capabilities:" + SeekingCapabilities);
            if (IsVideoCodecUnsafe)
            {
                Trace.WriteLine("!!! IsVideoCodecUnsafe");
            }
            if (IsAudioCodecUnsafe)
            {
                Trace.WriteLine("!!! IsAudioCodecUnsafe");
            }
        }
        public void OpenAnalysis(string fileName)
        {
            FilterGraph.OpenAnalysis(fileName);
        }
        public void OpenPreview(string fileName)
        {
            FilterGraph.OpenPreview(fileName);
        }
        public void OpenExport(string fileName)
        {
            FilterGraph.OpenExport(fileName);
        }
        public int SetStartStopTime(Decimal startTime, Decimal stopTime)
        {
            // Returns the builder's HRESULT unchanged; nothing here checks start against stop.
            int hr = FilterGraph.GraphBuilder.SetStartStopTime(startTime, stopTime);
            return hr;
        }
        public int SetStopTime(Decimal time)
        {
            int hr = FilterGraph.GraphBuilder.SetStopTime(time);
            return hr;
        }
        public void Mute()
        {
            Trace.WriteLine("BasGraph.Mute");
            if (IBasicAudio != null)
            {
                // IBasicAudio volume runs from -10000, silence, to 0, full volume; the HRESULT is
                // ignored.
                IBasicAudio.put_Volume(-10000);
            }
        }
        public void DeMute()
        {
            Trace.WriteLine("BasGraph.DeMute");
            if (IBasicAudio != null)
            {
                IBasicAudio.put_Volume(0);
            }
        }
        /// <summary>
        /// Muting plus removing the reference clock, so the graph is not held to real time.
        /// EnableTimingAndAudio restores audio and the default clock.
        /// </summary>
        public void DisableTimingAndAudio()
        {
            Mute();
            SetUnsyncSource();
        }
        public void EnableTimingAndAudio()
        {
            DeMute();

            int hr = IGraphBuilder.SetDefaultSyncSource();
            if (hr < 0)
            {
                // A failure is only logged as a warning; the method does not throw.
                Observer.Default.WriteEventForHR(ObserverInterest.Warning, null, hr, "SetDefaultSyncSource()");
            }
        }
        public void SetUnsyncSource()
        {
            // A null sync source leaves the graph without a reference clock, so samples are not
            // paced against presentation time.
            int hr = IMediaFilter.SetSyncSource(null);
            if (hr < 0)
            {
                Observer.Default.WriteEventForHR(ObserverInterest.Warning, null, hr, "SetSyncSource(null)");
            }
        }
        #endregion
    }
}
#endregion
