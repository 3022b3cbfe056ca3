/*
 * Builds a preview graph for a single file, attaches the graph's position interface to the
 * Mercalli filter, and sets Mercalli to bypass or preview mode from the description. On any
 * failure the graph is disposed and the error rethrown wrapped in a new Exception.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using DirectShowLib;
using DirectShowLib.SMP;

namespace melveLia.Mercalli.DShow
{
    public class DeshakeGraph : BasGraph
    {
        public DeshakeGraph(FilterGraphComponent filterGraphComponent)
            : base(filterGraphComponent)
        {
        }

        DeshakeGraphDesc mDesc;
        public DeshakeGraphDesc Desc
        {
            [DebuggerStepThrough]
            get { return mDesc; }
            private set { mDesc = value; }
        }
        /// <summary>
        /// Order matters: the preview must be open before Mercalli and IMediaPosition exist. Desc
        /// is set only after every step succeeded.
        /// </summary>
        public static DeshakeGraph FromMedia(FilterGraphComponent filterGraphComponent, string fileName, DeshakeGraphDesc dsc)
        {
            int hr;

            DeshakeGraph deshakeGraph = new DeshakeGraph(filterGraphComponent);
            try
            {
                deshakeGraph.OpenPreview(fileName);
                deshakeGraph.Mercalli.SetPosition(deshakeGraph.IMediaPosition);
                deshakeGraph.IMediaPosition.put_PrerollTime(0);
                deshakeGraph.EnableTimingAndAudio();

                hr = deshakeGraph.Mercalli.put_WorkMode(dsc.Bypass ? WorkModeType.Bypass : WorkModeType.Preview);
                if (hr < 0)
                {
                    deshakeGraph.Dispose();
                    // The exception thrown here is caught below, where Dispose runs again before
                    // rethrowing.
                    DirectShowLib.DsError.ThrowExceptionForHR(hr);
                }
                deshakeGraph.Desc = dsc;
            }
            catch (Exception descE1)
            {
                deshakeGraph.Dispose();
                deshakeGraph = null;
                throw new Exception(descE1.Message, descE1);
            }
            return deshakeGraph;
        }
    }
}
