/*
 * Pairs a DirectShow IBaseFilter with its Filter map entry so both travel together. Dispose drops
 * the IBaseFilter reference, and the finalizer calls it as well.
 */
using System;

namespace DirectShowLib.GraphMap
{
    public class CaptureMapFilter : IDisposable
    {
        private IBaseFilter mBaseFilter;
        private Filter mMapFilter;
        bool NeedReleaseCom;

        ~CaptureMapFilter()
        {
            Dispose();
        }
        public CaptureMapFilter(IBaseFilter bf, Filter mf)
        {
            NeedReleaseCom = false;
            mBaseFilter = bf;
            mMapFilter = mf;
        }

        public IBaseFilter BaseFilter
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mBaseFilter; }
        }
        public Filter MapFilter
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mMapFilter; }
        }
        #region IDisposable Member

        /// <summary>
        /// Setting mBaseFilter to null makes repeated calls, including the finalizer's, do nothing.
        /// ReleaseComObject runs only when NeedReleaseCom is true, and the constructor sets it to
        /// false.
        /// </summary>
        public void Dispose()
        {
            if (mBaseFilter != null)
            {
                if (NeedReleaseCom)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(mBaseFilter);
                }
                mBaseFilter = null;
            }
        }
        #endregion
    }
}
