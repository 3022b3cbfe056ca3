// Stand-in for DirectShowLib: a plain filter graph (DirectShow's graph manager is not rebuilt).
// Filters added to it can be enumerated and found, their pins connect and disconnect, and the
// graph runs, pauses and stops and reports its state and position. Position runs on a clock
// from the source file's duration; a graph that ends in a file writer hands the writing of
// its source file to ffmpeg through FFMpegCore (the sound only where the graph connects it to
// the writer), and reports ffmpeg's progress; a write that fails raises EC_ERRORABORT.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DirectShowLib
{
    public class FilterGraph : StandInObject, IFilterGraph2, IMediaControl, IMediaSeeking, IMediaEventEx, IMediaPosition,
        IVideoWindow, IBasicVideo2, IBasicAudio, IMediaFilter, IVideoFrameStep
    {
        static FilterGraph() { ComStandInFactory.Register(); }

        private readonly List<StandInFilter> filters = new List<StandInFilter>();
        private readonly Stopwatch clock = new Stopwatch();
        private FilterState state = FilterState.Stopped;
        private long startPosition;
        private long stopPosition = -1;
        private double rate = 1.0;
        private long writtenPosition = -1;
        private bool completed;
        private System.Threading.Tasks.Task<FFMpegCore.FFMpegResult> writing;
        private CancellationTokenSource cancelWriting;
        private readonly System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<EventCode, int>> events = new System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<EventCode, int>>();
        private int volume;
        private int balance;
        private IntPtr owner;
        private OABool visible = OABool.True;
        private WindowStyle windowStyle;
        private int left, top, width, height;

        internal List<StandInFilter> Filters { get { return filters; } }

        // ---- IFilterGraph / IGraphBuilder / IFilterGraph2

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            StandInFilter f = pFilter as StandInFilter;
            if (f == null) return DsResults.E_POINTER;
            if (filters.Contains(f)) return DsResults.S_FALSE;
            string name = string.IsNullOrEmpty(pName) ? f.Name : pName;
            string unique = name;
            for (int i = 1; filters.Exists(x => x.Name == unique); i++) unique = name + " " + i.ToString("0000");
            filters.Add(f);
            f.JoinFilterGraph((IFilterGraph)Self, unique);
            return unique == name ? 0 : unchecked((int)0x00040216);
        }

        public int RemoveFilter(IBaseFilter pFilter)
        {
            StandInFilter f = pFilter as StandInFilter;
            if (f == null || !filters.Contains(f)) return DsResults.E_NotFound;
            foreach (StandInPin p in f.Pins)
            {
                if (p.Peer != null) { p.Peer.Disconnect(); p.Disconnect(); }
            }
            filters.Remove(f);
            f.Graph = null;
            return 0;
        }

        public int EnumFilters(out IEnumFilters ppEnum)
        {
            ppEnum = new StandInEnum(filters.ToArray());
            return 0;
        }


        public int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt)
        {
            if (state != FilterState.Stopped) return DsResults.E_NotStopped;
            return ppinOut == null ? DsResults.E_POINTER : ppinOut.Connect(ppinIn, pmt);
        }



        public int Disconnect(IPin ppin)
        {
            if (state != FilterState.Stopped) return DsResults.E_NotStopped;
            return ppin == null ? DsResults.E_POINTER : ppin.Disconnect();
        }

        /// <summary>
        /// This stub sets no clock and does nothing else; in DirectShow this call makes the graph
        /// pick its default reference clock.
        /// </summary>
        public int SetDefaultSyncSource() { return 0; }

        /// <summary>Connects directly, else through one catalogued filter that fits between the two pins.</summary>
        public int Connect(IPin ppinOut, IPin ppinIn)
        {
            int hr = ConnectDirect(ppinOut, ppinIn, null);
            if (hr >= 0 || hr == DsResults.E_AlreadyConnected || hr == DsResults.E_NotStopped) return hr;
            foreach (FilterCatalog.Entry e in FilterCatalog.Entries)
            {
                if (e.Category != FilterCategory.LegacyAmFilterCategory || e.Renderer || e.Merit < Merit.Normal) continue;
                StandInFilter between = e.Create();
                AddFilter(between, null);
                StandInPin input = between.Pins.Find(p => p.Direction == PinDirection.Input);
                if (input != null && ppinOut.Connect(input, null) >= 0)
                {
                    foreach (StandInPin o in between.Pins.ToArray())
                    {
                        if (o.Direction == PinDirection.Output && o.Peer == null && o.Connect(ppinIn, null) >= 0) return 0;
                    }
                    ppinOut.Disconnect(); input.Disconnect();
                }
                RemoveFilter(between);
            }
            return DsResults.E_CannotConnect;
        }

        /// <summary>Connects an output pin onward until it ends in a renderer.</summary>
        public int Render(IPin ppinOut)
        {
            StandInPin pin = ppinOut as StandInPin;
            if (pin == null) return DsResults.E_POINTER;
            if (pin.Peer != null) return DsResults.E_AlreadyConnected;
            foreach (FilterCatalog.Entry e in FilterCatalog.Entries)
            {
                if (!e.Renderer) continue;
                StandInFilter renderer = e.Create();
                AddFilter(renderer, null);
                StandInPin input = renderer.Pins.Find(p => p.Direction == PinDirection.Input);
                if (Connect(pin, input) >= 0) return 0;
                RemoveFilter(renderer);
            }
            foreach (FilterCatalog.Entry e in FilterCatalog.Entries)
            {
                if (e.Category != FilterCategory.LegacyAmFilterCategory || e.Renderer || e.Merit < Merit.Normal) continue;
                StandInFilter between = e.Create();
                AddFilter(between, null);
                StandInPin input = between.Pins.Find(p => p.Direction == PinDirection.Input);
                if (input != null && pin.Connect(input, null) >= 0)
                {
                    bool any = false;
                    foreach (StandInPin o in between.Pins.ToArray())
                    {
                        if (o.Direction == PinDirection.Output && Render(o) >= 0) any = true;
                    }
                    if (any) return 0;
                    pin.Disconnect(); input.Disconnect();
                }
                RemoveFilter(between);
            }
            return DsResults.E_CannotRender;
        }

        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            IBaseFilter source;
            int hr = AddSourceFilter(lpcwstrFile, lpcwstrFile, out source);
            if (hr < 0) return hr;
            return Render(((StandInFilter)source).Pins[0]);
        }

        public int RenderFile(string strFilename) { return RenderFile(strFilename, null); }

        public int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            ppFilter = null;
            // The catalog's source filter is always used, whatever the file; DirectShow instead
            // picks a source filter from the file's protocol, extension or leading bytes.
            StandInSourceFilter source = (StandInSourceFilter)FilterCatalog.Find(FilterCatalog.SourceClsid).Create();
            int hr = source.Load(lpcwstrFileName, null);
            if (hr < 0) return hr;
            hr = AddFilter(source, lpcwstrFilterName);
            if (hr < 0) return hr;
            ppFilter = source;
            return 0;
        }

        public int AddSourceFilterForMoniker(IMoniker pMoniker, IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            ppFilter = null;
            object o;
            Guid iid = typeof(IBaseFilter).GUID;
            try { pMoniker.BindToObject(pCtx, null, ref iid, out o); }
            catch (COMException ex) { return ex.ErrorCode; }
            int hr = AddFilter((IBaseFilter)o, lpcwstrFilterName);
            if (hr < 0) return hr;
            ppFilter = (IBaseFilter)o;
            return 0;
        }

        /// <summary>
        /// Nothing is cancelled here: the stub returns success at once, while DirectShow uses this
        /// call to ask the graph builder to stop the task in progress.
        /// </summary>
        public int Abort() { return 0; }

        // ---- IMediaControl / IMediaFilter

        public int Run()
        {
            if (state == FilterState.Running) return 0;
            if (state == FilterState.Stopped)
            {
                completed = false;
                clock.Reset();
                int hr = StartWriting();
                if (hr < 0) return hr;
            }
            SetState(FilterState.Running);
            clock.Start();
            return 0;
        }

        /// <summary>
        /// The start time is ignored, so running begins at once; in DirectShow the time is the
        /// reference-clock time at which streaming should start.
        /// </summary>
        public int Run(long tStart) { return Run(); }

        public int Pause()
        {
            clock.Stop();
            SetState(FilterState.Paused);
            return 0;
        }

        public int Stop()
        {
            clock.Stop();
            if (cancelWriting != null) cancelWriting.Cancel();
            SetState(FilterState.Stopped);
            return 0;
        }

        /// <summary>
        /// This stub stops at once. DirectShow first pauses the graph so that filters can cue data,
        /// and only then stops it.
        /// </summary>
        public int StopWhenReady() { return Stop(); }

        /// <summary>
        /// The time-out is ignored and the state is reported at once. DirectShow may instead return
        /// VFW_S_STATE_INTERMEDIATE while a change of state is still under way.
        /// </summary>
        public int GetState(int msTimeout, out FilterState pfs)
        {
            pfs = state;
            return 0;
        }

        public int GetClassID(out Guid pClassID) { pClassID = GuidOf.Name("CLSID.FilterGraph"); return 0; }
        /// <summary>
        /// The clock passed in is dropped, and the graph keeps timing from its own stopwatch;
        /// DirectShow would make that clock the graph's reference clock.
        /// </summary>
        public int SetSyncSource(IReferenceClock pClock) { return 0; }

        private void SetState(FilterState s)
        {
            state = s;
            foreach (StandInFilter f in filters) f.State = s;
        }

        /// <summary>Hands each file writer's job to ffmpeg: its source file, the codecs and format on the way.</summary>
        private int StartWriting()
        {
            writtenPosition = -1;
            foreach (StandInFilter f in filters)
            {
                StandInFileWriter writer = f as StandInFileWriter;
                if (writer == null || writer.FileName == null) continue;
                string format = writer.FFmpegName, videoCodec = null, audioCodec = null;
                StandInSourceFilter source = null;
                Predicate<StandInPin> soundIn = p => p.Direction == PinDirection.Input && p.Connection != null && p.Connection.majorType == MediaType.Audio;
                bool sound = writer.Pins.Exists(soundIn);
                Stack<StandInFilter> todo = new Stack<StandInFilter>(writer.Upstream());
                while (todo.Count > 0)
                {
                    StandInFilter u = todo.Pop();
                    sound |= u.Pins.Exists(soundIn);
                    if (u is StandInSourceFilter) source = (StandInSourceFilter)u;
                    else if (u is StandInMuxFilter) format = u.FFmpegName;
                    else if (u.FFmpegName != null && u.Pins.TrueForAll(p => p.MajorType == MediaType.Audio)) audioCodec = u.FFmpegName;
                    else if (u.FFmpegName != null) videoCodec = u.FFmpegName;
                    foreach (StandInFilter up in u.Upstream()) todo.Push(up);
                }
                if (source == null || source.FileName == null) return DsResults.E_NotConnected;
                cancelWriting = new CancellationTokenSource();
                writtenPosition = 0;
                var args = FFMpegCore.FFMpegArguments.FromFileInput(source.FileName)
                    .OutputToFile(writer.FileName, true, o =>
                    {
                        if (format != null) o.ForceFormat(format);
                        if (videoCodec != null) o.WithVideoCodec(videoCodec);
                        if (audioCodec != null) o.WithAudioCodec(audioCodec);
                        if (!sound) o.WithCustomArgument("-an");
                    })
                    .NotifyOnProgress(t => writtenPosition = t.Ticks)
                    .CancellableThrough(cancelWriting.Token);
                CancellationToken stopped = cancelWriting.Token;
                writing = args.ProcessAsynchronously(false);
                writing.ContinueWith(t =>
                {
                    completed = t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && t.Result.Success;
                    if (completed || stopped.IsCancellationRequested) return;
                    Trace.TraceError("ffmpeg could not write {0}", writer.FileName);
                    events.Enqueue(new KeyValuePair<EventCode, int>(EventCode.ErrorAbort, DsResults.E_FAIL));
                });
                return 0;
            }
            return 0;
        }

        private StandInSourceFilter Source { get { return (StandInSourceFilter)filters.Find(f => f is StandInSourceFilter && ((StandInSourceFilter)f).Analysis != null); } }

        private long Duration
        {
            get
            {
                StandInSourceFilter s = Source;
                return s == null ? 0 : s.Analysis.Duration.Ticks;
            }
        }

        private long Position
        {
            get
            {
                if (writtenPosition >= 0) return completed ? Duration : Math.Min(writtenPosition, Duration - 1);
                long stop = stopPosition >= 0 ? Math.Min(stopPosition, Duration) : Duration;
                long pos = startPosition + (long)(clock.Elapsed.Ticks * rate);
                return Math.Max(0, Math.Min(pos, stop));
            }
        }

        // ---- IMediaSeeking (times in 100 ns units)

        public int GetCapabilities(out AMSeekingSeekingCapabilities pCapabilities)
        {
            pCapabilities = AMSeekingSeekingCapabilities.CanSeekAbsolute | AMSeekingSeekingCapabilities.CanSeekForwards
                | AMSeekingSeekingCapabilities.CanSeekBackwards | AMSeekingSeekingCapabilities.CanGetCurrentPos
                | AMSeekingSeekingCapabilities.CanGetStopPos | AMSeekingSeekingCapabilities.CanGetDuration;
            return 0;
        }


        public int SetTimeFormat(Guid pFormat) { return pFormat == TimeFormat.MediaTime || pFormat == Guid.Empty ? 0 : DsResults.E_INVALIDARG; }
        public int GetTimeFormat(out Guid pFormat) { pFormat = TimeFormat.MediaTime; return 0; }
        public int GetDuration(out long pDuration) { pDuration = Duration; return 0; }
        public int GetStopPosition(out long pStop) { pStop = stopPosition >= 0 ? stopPosition : Duration; return 0; }
        public int GetCurrentPosition(out long pCurrent) { pCurrent = Position; return 0; }

        public int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags)
        {
            if (pCurrent != null && (dwCurrentFlags & AMSeekingSeekingFlags.PositioningBitsMask) != 0)
            {
                long cur = pCurrent;
                if ((dwCurrentFlags & AMSeekingSeekingFlags.PositioningBitsMask) == AMSeekingSeekingFlags.RelativePositioning) cur += Position;
                startPosition = cur;
                completed = false;
                bool running = clock.IsRunning;
                clock.Reset();
                if (running) clock.Start();
            }
            if (pStop != null && (dwStopFlags & AMSeekingSeekingFlags.PositioningBitsMask) != 0)
            {
                stopPosition = pStop;
            }
            return 0;
        }


        public int SetRate(double dRate)
        {
            if (dRate <= 0) return DsResults.E_INVALIDARG;
            startPosition = Position;
            bool running = clock.IsRunning;
            clock.Reset();
            if (running) clock.Start();
            rate = dRate;
            return 0;
        }

        public int GetRate(out double pdRate) { pdRate = rate; return 0; }
        /// <summary>
        /// This stub always reports a preroll of zero; DirectShow reports the time that the graph's
        /// filters actually need to preroll.
        /// </summary>
        public int GetPreroll(out long pllPreroll) { pllPreroll = 0; return 0; }

        // ---- IMediaPosition (seconds)

        public int get_Duration(out double plength) { plength = Duration / 1e7; return 0; }
        public int get_CurrentPosition(out double pllTime) { pllTime = Position / 1e7; return 0; }
        public int get_StopTime(out double pllTime) { long s; GetStopPosition(out s); pllTime = s / 1e7; return 0; }
        public int put_Rate(double dRate) { return SetRate(dRate); }
        /// <summary>
        /// The preroll time is ignored and the call still succeeds.
        /// </summary>
        public int put_PrerollTime(double llTime) { return 0; }

        // ---- IMediaEventEx: the events the graph raised, oldest first

        public int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout)
        {
            KeyValuePair<EventCode, int> e;
            // The time-out is never waited on: with no event queued, E_ABORT comes back at once,
            // whereas DirectShow waits up to msTimeout for an event to arrive.
            bool raised = events.TryDequeue(out e);
            lEventCode = e.Key;
            lParam1 = (IntPtr)e.Value;
            lParam2 = IntPtr.Zero;
            return raised ? 0 : unchecked((int)0x80004004); // E_ABORT: none within the time-out
        }

        /// <summary>
        /// Nothing is freed in this stub; DirectShow uses this call to release the memory held by
        /// an event's parameters.
        /// </summary>
        public int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2) { return 0; }


        // ---- IVideoWindow / IBasicVideo2 / IBasicAudio: kept values, no video is drawn

        public int put_WindowStyle(WindowStyle windowStyle) { this.windowStyle = windowStyle; return 0; }
        /// <summary>
        /// The value is ignored, and visibility changes only through put_Visible.
        /// </summary>
        public int put_AutoShow(OABool autoShow) { return 0; }
        public int put_Visible(OABool visible) { this.visible = visible; return 0; }
        public int put_Owner(IntPtr owner) { this.owner = owner; return 0; }
        public int SetWindowPosition(int left, int top, int width, int height) { this.left = left; this.top = top; this.width = width; this.height = height; return 0; }
        public int get_WindowState(out WindowState windowState) { windowState = visible == OABool.True ? WindowState.Show : WindowState.Hide; return 0; }

        private FFMpegCore.VideoStream Video { get { StandInSourceFilter s = Source; return s == null ? null : s.Analysis.PrimaryVideoStream; } }

        public int get_AvgTimePerFrame(out double pAvgTimePerFrame) { pAvgTimePerFrame = Video == null || Video.AverageFrameRate <= 0 ? 0 : 1 / Video.AverageFrameRate; return Video == null ? DsResults.E_NotConnected : 0; }
        public int GetVideoSize(out int pWidth, out int pHeight) { pWidth = Video == null ? 0 : Video.Width ?? 0; pHeight = Video == null ? 0 : Video.Height ?? 0; return Video == null ? DsResults.E_NotConnected : 0; }
        public int GetSourcePosition(out int left, out int top, out int width, out int height) { left = top = 0; GetVideoSize(out width, out height); return Video == null ? DsResults.E_NotConnected : 0; }
        public int GetDestinationPosition(out int left, out int top, out int width, out int height) { left = this.left; top = this.top; width = this.width; height = this.height; return 0; }
        public int GetPreferredAspectRatio(out int plAspectX, out int plAspectY) { GetVideoSize(out plAspectX, out plAspectY); return Video == null ? DsResults.E_NotConnected : 0; }

        public int put_Volume(int lVolume) { volume = lVolume; return 0; }
        public int get_Volume(out int plVolume) { plVolume = volume; return 0; }
        public int get_Balance(out int plBalance) { plBalance = balance; return 0; }

        // ---- IVideoFrameStep: one frame forward while paused

        public int Step(int dwFrames, object pStepObject)
        {
            // This stub moves by seeking the number of frames at the average frame rate and
            // ignores pStepObject. DirectShow steps the renderer frame by frame and sends
            // EC_STEP_COMPLETE when the step is done, and that event is never queued here.
            double fps = Video == null ? 0 : Video.AverageFrameRate;
            if (fps <= 0) return DsResults.E_FAIL;
            return SetPositions(Position + (long)(dwFrames * 1e7 / fps), AMSeekingSeekingFlags.AbsolutePositioning, null, 0);
        }

    }

    /// <summary>Builds capture and file-writing graphs on a stand-in filter graph.</summary>
    public class CaptureGraphBuilder2 : StandInObject, ICaptureGraphBuilder2
    {
        static CaptureGraphBuilder2() { ComStandInFactory.Register(); }

        private IGraphBuilder graph;

        public int SetFiltergraph(IGraphBuilder pfg) { graph = pfg; return 0; }


        /// <summary>Adds a mux of the asked type and a file writer to the graph, connected, the writer set to the file.</summary>
        public int SetOutputFileName(DsGuid pType, string lpstrFile, out IBaseFilter ppbf, out IFileSinkFilter ppSink)
        {
            ppbf = null; ppSink = null;
            if (graph == null) return DsResults.E_FAIL;
            Guid type = pType;
            StandInFileWriter writer;
            if (type == MediaSubType.Asf)
            {
                writer = new WMAsfWriter();
                graph.AddFilter(writer, null);
                ppbf = writer;
            }
            else if (type == MediaSubType.Avi)
            {
                StandInFilter mux = FilterCatalog.Find("AVI Mux").Create();
                writer = (StandInFileWriter)FilterCatalog.Find("File writer").Create();
                graph.AddFilter(mux, null);
                graph.AddFilter(writer, null);
                int hr = graph.ConnectDirect(mux.Pins.Find(p => p.Direction == PinDirection.Output), writer.Pins[0], null);
                if (hr < 0) return hr;
                ppbf = mux;
            }
            else
            {
                return DsResults.E_INVALIDARG;
            }
            writer.SetFileName(lpstrFile, null);
            ppSink = writer;
            return 0;
        }


        /// <summary>Connects an output of the source (of the asked media type) through the optional compressor to the renderer.</summary>
        public int RenderStream(DsGuid PinCategory, DsGuid MediaType, object pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer)
        {
            if (graph == null) return DsResults.E_FAIL;
            IPin output = pSource as IPin;
            if (output == null && pSource is IBaseFilter)
            {
                output = DsFindPin.ByAttrs((IBaseFilter)pSource, MediaType, Guid.Empty, Guid.Empty, PinConnectedStatus.Unconnected, PinDirection.Output, 0);
            }
            if (output == null) return DsResults.E_NotFound;
            if (pfCompressor != null)
            {
                IPin cin = DsFindPin.ByAttrs(pfCompressor, Guid.Empty, Guid.Empty, Guid.Empty, PinConnectedStatus.Unconnected, PinDirection.Input, 0);
                int hr = graph.Connect(output, cin);
                if (hr < 0) return hr;
                output = DsFindPin.ByAttrs(pfCompressor, Guid.Empty, Guid.Empty, Guid.Empty, PinConnectedStatus.Unconnected, PinDirection.Output, 0);
            }
            if (pfRenderer == null) return graph.Render(output);
            IPin input = DsFindPin.ByAttrs(pfRenderer, MediaType, Guid.Empty, Guid.Empty, PinConnectedStatus.Unconnected, PinDirection.Input, 0)
                ?? DsFindPin.ByAttrs(pfRenderer, Guid.Empty, Guid.Empty, Guid.Empty, PinConnectedStatus.Unconnected, PinDirection.Input, 0);
            return input == null ? DsResults.E_NotFound : graph.Connect(output, input);
        }
    }
}
