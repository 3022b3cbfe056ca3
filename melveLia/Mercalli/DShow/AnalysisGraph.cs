/*
 * Builds a DirectShow graph that scans a media file with the Mercalli filter. FromMedia opens the
 * file, gives the filter the graph's position interface, disables timing and audio, then sets the
 * frame counts to scan. Start is called afterwards to enter scanning mode.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using DirectShowLib;
using DirectShowLib.Conversion;
using melveLia.Mercalli;

namespace melveLia.Mercalli.DShow
{
    public class AnalysisGraph : melveLia.Mercalli.DShow.BasGraph
    {
        public AnalysisGraph(FilterGraphComponent filterGraphComponent) : base(filterGraphComponent)
        {
        }

        public void Start()
        {
            // The mode is reset to Unknown first, but only the second call's HRESULT is checked.
            int num = base.Mercalli.put_WorkMode(WorkModeType.Unknown);
            num = base.Mercalli.put_WorkMode(WorkModeType.Scanning);
            if (num < 0)
            {
                Marshal.ThrowExceptionForHR(num);
            }
        }

        private void ConfigMercalli()
        {
            Trace.TraceInformation("put_FramesToScan({0}, {1})", new object[] { FrameNumbers, MaxRateFrameNumbers });
            base.Mercalli.put_FramesToScan((uint) FrameNumbers, (uint) MaxRateFrameNumbers);
        }

        public static AnalysisGraph FromMedia(FilterGraphComponent filterGraphComponent, string fileName)
        {
            AnalysisGraph graph = new AnalysisGraph(filterGraphComponent);
            try
            {
                graph.OpenAnalysis(fileName);
                // This needs the position interface from the graph that OpenAnalysis built, so it
                // runs after OpenAnalysis.
                graph.Mercalli.SetPosition(graph.IMediaPosition);
                graph.DisableTimingAndAudio();
                graph.ConfigMercalli();
            }
            catch (Exception exception)
            {
                // The partly built graph is disposed here because the caller never receives it.
                graph.Dispose();
                graph = null;
                throw Exceptions.Forward(exception);
            }
            return graph;
        }
    }
}
