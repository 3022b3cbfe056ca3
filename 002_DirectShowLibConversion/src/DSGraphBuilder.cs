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
            int hr = mCaptureGraphBuilder.SetFiltergraph(mGraphBuilder);
            DsError.ThrowExceptionForHR(hr);
        }

        public static DSGraphBuilder NewGraph()
        {
            return new DSGraphBuilder();
        }

        public IGraphBuilder IGraphBuilder { get { return mGraphBuilder; } }
        public IFilterGraph IFilterGraph { get { return mGraphBuilder; } }
        private IFilterGraph2 IFilterGraph2 { get { return mGraphBuilder as IFilterGraph2; } }
        public ICaptureGraphBuilder2 ICaptureGraphBuilder2 { get { return mCaptureGraphBuilder; } }
        private IMediaControl IMediaControl { get { return mGraphBuilder as IMediaControl; } }
        private IMediaSeeking IMediaSeeking { get { return mGraphBuilder as IMediaSeeking; } }
        public IVideoWindow IVideoWindow { get { return mGraphBuilder as IVideoWindow; } }

        /// <summary>The state last read by UpdateFilterState.</summary>
        public FilterState FilterState { get { return mFilterState; } }

        /// <summary>The current position in seconds, 0 without a graph.</summary>
        public decimal CurrentTime
        {
            get
            {
                long pos;
                if (IMediaSeeking == null || IMediaSeeking.GetCurrentPosition(out pos) != 0)
                    return 0;
                return pos / 10000000M;
            }
        }

        /// <summary>Reads the graph's state and raises FilterStateChanged when it changed.</summary>
        public void UpdateFilterState()
        {
            FilterState state = FilterState.Stopped;
            if (IMediaControl != null)
                IMediaControl.GetState(0, out state);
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
            if (mGraphBuilder == null)
                return;
            if (DisposingGraph != null)
                DisposingGraph(this, EventArgs.Empty);
            IMediaControl.Stop();
            Marshal.ReleaseComObject(mCaptureGraphBuilder);
            Marshal.ReleaseComObject(mGraphBuilder);
            mCaptureGraphBuilder = null;
            mGraphBuilder = null;
            mFilterState = FilterState.Stopped;
        }
    }
}
