/*
 * Wraps one DirectShow IPin together with its Pin map entry and the CaptureMapFilter it belongs
 * to. It can also link to the CaptureMapPin it is connected to, through ConnectedPin. The caller
 * decides through the constructor flag whether Dispose releases the IPin COM object, and the
 * finalizer calls Dispose too.
 */
using System;

namespace DirectShowLib.GraphMap
{
    public class CaptureMapPin : IDisposable
    {
        private CaptureMapFilter mCapFilter;
        private CaptureMapPin mConnectedPin;
        private IPin mBasPin;
        private Pin mMapPin;
        private bool NeedReleaseCom;
        ~CaptureMapPin()
        {
            Dispose();
        }
        /// <summary>
        /// Pass needReleaseCom as true only when this wrapper owns the IPin reference, because
        /// Dispose will then release it.
        /// </summary>
        public CaptureMapPin(CaptureMapFilter capFilter, Pin pn, IPin basPin, bool needReleaseCom)
        {
            NeedReleaseCom = needReleaseCom;
            mBasPin = basPin;
            mMapPin = pn;
            mCapFilter = capFilter;
            mConnectedPin = null;
        }

        public IPin BasePin
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mBasPin; }
        }
        public Pin MapPin
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mMapPin; }
        }
        public Filter MapFilter
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mCapFilter.MapFilter; }
        }
        public CaptureMapFilter CapFilter
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mCapFilter; }
        }        
        public CaptureMapPin ConnectedPin
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mConnectedPin; }
            set { mConnectedPin = value; }
        }

        #region IDisposable Member

        /// <summary>
        /// The IPin is released and set to null only when the flag was true, so a second call, such
        /// as the finalizer's, skips it. The filter and connected-pin links are cleared, but the
        /// objects they point to are not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (NeedReleaseCom && mBasPin != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(mBasPin);
                mBasPin = null;
            }
            mConnectedPin = null;
            mCapFilter = null;
        }
        #endregion
    }
}
