using System;
using System.Runtime.InteropServices;
using DirectShowLib;

namespace DirectShowLib.Conversion
{
    /// <summary>
    /// Owns one DirectShow filter graph and its capture graph builder, hands out the graph's
    /// interfaces, and tells its listeners when the graph's state changes and when the graph is
    /// disposed.
    /// </summary>
    public class DSGraphBuilder : IDisposable
    {
        private IGraphBuilder mGraphBuilder;
        private ICaptureGraphBuilder2 mCaptureGraphBuilder;
        private FilterState mFilterState = FilterState.Stopped;

        public event EventHandler FilterStateChanged;
        public event EventHandler DisposingGraph;

        public DSGraphBuilder()
        {
            mGraphBuilder = (IGraphBuilder)new FilterGraph();
            mCaptureGraphBuilder = (ICaptureGraphBuilder2)new CaptureGraphBuilder2();
            // The capture graph builder works on this filter graph. A failed HRESULT throws here.
            int hr = mCaptureGraphBuilder.SetFiltergraph(mGraphBuilder);
            DsError.ThrowExceptionForHR(hr);
        }

        public static DSGraphBuilder NewGraph()
        {
            return new DSGraphBuilder();
        }

        public IGraphBuilder IGraphBuilder { get { return mGraphBuilder; } }
        public IFilterGraph IFilterGraph { get { return mGraphBuilder; } }
        /// <summary>
        /// Every interface below is a cast of the same graph object. The `as` casts give null when
        /// the graph does not expose one, and all give null after Dispose.
        /// </summary>
        private IFilterGraph2 IFilterGraph2 { get { return mGraphBuilder as IFilterGraph2; } }
        public ICaptureGraphBuilder2 ICaptureGraphBuilder2 { get { return mCaptureGraphBuilder; } }
        public IMediaControl IMediaControl { get { return mGraphBuilder as IMediaControl; } }
        public IMediaSeeking IMediaSeeking { get { return mGraphBuilder as IMediaSeeking; } }
        public IBasicVideo2 IBasicVideo2 { get { return mGraphBuilder as IBasicVideo2; } }
        public IBasicAudio IBasicAudio { get { return mGraphBuilder as IBasicAudio; } }
        public IMediaEventEx IMediaEventEx { get { return mGraphBuilder as IMediaEventEx; } }
        public IMediaPosition IMediaPosition { get { return mGraphBuilder as IMediaPosition; } }
        public IMediaFilter IMediaFilter { get { return mGraphBuilder as IMediaFilter; } }
        public IVideoFrameStep IVideoFrameStep { get { return mGraphBuilder as IVideoFrameStep; } }
        public IVideoWindow IVideoWindow { get { return mGraphBuilder as IVideoWindow; } }

        /// <summary>The state last read by UpdateFilterState.</summary>
        public FilterState FilterState { get { return mFilterState; } }

        /// <summary>The current position in seconds, 0 without a graph.</summary>
        public decimal CurrentTime
        {
            get
            {
                long pos;
                // Any result other than S_OK, including S_FALSE, reads as 0.
                if (IMediaSeeking == null || IMediaSeeking.GetCurrentPosition(out pos) != 0)
                    return 0;
                // DirectShow positions are in 100 ns units, 10,000,000 per second. For example,
                // 25,000,000 becomes 2.5 s, kept exact as a decimal.
                return pos / 10000000M;
            }
        }

        /// <summary>The length in seconds, 0 without a graph.</summary>
        public decimal DurationTime
        {
            get
            {
                long d;
                if (IMediaSeeking == null || IMediaSeeking.GetDuration(out d) != 0)
                    return 0;
                return d / 10000000M;
            }
        }

        /// <summary>Where playing stops, in seconds; 0 without a graph.</summary>
        public decimal StopTime
        {
            get
            {
                long s;
                if (IMediaSeeking == null || IMediaSeeking.GetStopPosition(out s) != 0)
                    return 0;
                return s / 10000000M;
            }
        }

        /// <summary>Frames a second of the rendered video, 0 without one.</summary>
        public decimal AvgFrameRate
        {
            get
            {
                double t;
                // AvgTimePerFrame is seconds per frame: 0.04 gives 25 fps. A failed call or a
                // non-positive time gives 0 rather than dividing by zero.
                if (IBasicVideo2 == null || IBasicVideo2.get_AvgTimePerFrame(out t) < 0 || t <= 0)
                    return 0;
                return (decimal)(1.0 / t);
            }
        }

        /// <summary>The number of frames over the length, at the average frame rate.</summary>
        public ulong AvgFrameNumbers { get { return (ulong)(DurationTime * AvgFrameRate); } }

        public int GetSeekingCapabilities(out AMSeekingSeekingCapabilities caps)
        {
            caps = AMSeekingSeekingCapabilities.None;
            return IMediaSeeking == null ? DsResults.E_NoInterface : IMediaSeeking.GetCapabilities(out caps);
        }

        /// <summary>
        /// This is true when either seek direction is reported, because HasSeekingCapability
        /// accepts any one of the wanted bits.
        /// </summary>
        public bool PositioningSupported { get { return HasSeekingCapability(AMSeekingSeekingCapabilities.CanSeekForwards | AMSeekingSeekingCapabilities.CanSeekBackwards); } }
        public bool AbsoluteSeekSupported { get { return HasSeekingCapability(AMSeekingSeekingCapabilities.CanSeekAbsolute); } }

        private bool HasSeekingCapability(AMSeekingSeekingCapabilities wanted)
        {
            AMSeekingSeekingCapabilities caps;
            return GetSeekingCapabilities(out caps) == 0 && (caps & wanted) != 0;
        }

        /// <summary>Sets where playing starts and stops, in seconds; a negative time leaves that end as it is.</summary>
        public int SetStartStopTime(decimal startTime, decimal stopTime)
        {
            if (IMediaSeeking == null)
                return DsResults.E_NoInterface;
            // Seconds become 100 ns units, rounded half up: 1.23456789 s gives 12,345,679. A null
            // end is passed with NoPositioning, which leaves it unchanged.
            DsLong start = startTime >= 0 ? new DsLong((long)(startTime * 10000000M + 0.5M)) : null;
            DsLong stop = stopTime >= 0 ? new DsLong((long)(stopTime * 10000000M + 0.5M)) : null;
            return IMediaSeeking.SetPositions(start, start != null ? AMSeekingSeekingFlags.AbsolutePositioning : AMSeekingSeekingFlags.NoPositioning,
                stop, stop != null ? AMSeekingSeekingFlags.AbsolutePositioning : AMSeekingSeekingFlags.NoPositioning);
        }

        public int SetStopTime(decimal time) { return SetStartStopTime(-1, time); }

        /// <summary>
        /// Each call refreshes FilterState, and may raise FilterStateChanged, even when the call
        /// fails. The HRESULT is returned unchanged.
        /// </summary>
        public int MediaRun() { return Changed(IMediaControl.Run()); }
        public int MediaPause() { return Changed(IMediaControl.Pause()); }
        public int MediaStop() { return Changed(IMediaControl.Stop()); }
        public int MediaStopWhenReady() { return Changed(IMediaControl.StopWhenReady()); }

        /// <summary>Pauses a stopped graph (cueing it); a running or paused graph stays as it is.</summary>
        public int MediaPauseIfStoped()
        {
            FilterState state;
            int hr = GetCurrentFilterState(0, out state);
            // A failed query returns its HRESULT without pausing. A success code, such as an
            // intermediate state, still goes by the reported state.
            return hr < 0 || state != FilterState.Stopped ? hr : MediaPause();
        }

        public int GetCurrentFilterState(int timeOut, out FilterState state) { return IMediaControl.GetState(timeOut, out state); }

        private int Changed(int hr)
        {
            UpdateFilterState();
            return hr;
        }

        /// <summary>Reads the graph's state and raises FilterStateChanged when it changed.</summary>
        public void UpdateFilterState()
        {
            // Without IMediaControl the state counts as Stopped. The GetState result is not
            // checked.
            FilterState state = FilterState.Stopped;
            if (IMediaControl != null)
                IMediaControl.GetState(0, out state);
            // The event is raised only on a real change, so repeated calls with the same state
            // stay silent.
            if (state != mFilterState)
            {
                mFilterState = state;
                if (FilterStateChanged != null)
                    FilterStateChanged(this, EventArgs.Empty);
            }
        }




        /// <summary>The graph's first video renderer, else null.</summary>
        public IBaseFilter GetVideoBaseFilter()
        {
            return FindRenderer(MediaType.Video);
        }

        /// <summary>The graph's first audio renderer, else null.</summary>
        public IBaseFilter GetAudioBaseFilter()
        {
            return FindRenderer(MediaType.Audio);
        }

        /// <summary>A filter with an input pin of that major type and no output pin.</summary>
        private IBaseFilter FindRenderer(Guid majorType)
        {
            using (DsEnumertor.FilterEnumerator filters = new DsEnumertor.FilterEnumerator(mGraphBuilder))
            {
                while (filters.MoveNext())
                {
                    IBaseFilter filter = filters.Current;
                    // A renderer is taken to be a filter with an input pin of that major type and
                    // no output pin. The first match in enumeration order wins.
                    if (DsFindPin.ByAttrs(filter, majorType, Guid.Empty, Guid.Empty, PinConnectedStatus.Any, PinDirection.Input, 0) != null &&
                        DsFindPin.ByAttrs(filter, Guid.Empty, Guid.Empty, Guid.Empty, PinConnectedStatus.Any, PinDirection.Output, 0) == null)
                        return filters.DetachCurrentFilter();
                }
            }
            return null;
        }

        public int AddFilter(IBaseFilter filter, string name) { return mGraphBuilder.AddFilter(filter, name); }
        public int RemoveFilter(IBaseFilter filter) { return mGraphBuilder.RemoveFilter(filter); }

        public int AddSourceFilterForMoniker(System.Runtime.InteropServices.ComTypes.IMoniker moniker, System.Runtime.InteropServices.ComTypes.IBindCtx ctx, string filterName, out IBaseFilter filter)
        {
            return IFilterGraph2.AddSourceFilterForMoniker(moniker, ctx, filterName, out filter);
        }

        public void Dispose()
        {
            // A second Dispose does nothing.
            if (mGraphBuilder == null)
                return;
            // DisposingGraph is raised before the graph stops and is released, so listeners can
            // still use its interfaces.
            if (DisposingGraph != null)
                DisposingGraph(this, EventArgs.Empty);
            IMediaControl.Stop();
            Marshal.ReleaseComObject(mCaptureGraphBuilder);
            Marshal.ReleaseComObject(mGraphBuilder);
            mCaptureGraphBuilder = null;
            mGraphBuilder = null;
            // The state goes back to Stopped without raising FilterStateChanged.
            mFilterState = FilterState.Stopped;
        }
    }
}
