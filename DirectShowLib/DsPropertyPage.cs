using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace DirectShowLib
{
    /// <summary>
    /// Shows a filter's property pages or its VfW compressor dialogs. Every Show call is modal and
    /// returns only after the window is closed.
    /// </summary>
    public static class DsPropertyPage
    {
        private const int S_OK = 0;
        private const int E_OutOfMemory = unchecked((int)0x8007000E);

        /// <summary>
        /// Determines whether the ISpecifyPropertyPages interface is supported
        /// </summary>
        /// <param name="filter">Instance of a class that support a filter interface</param>
        /// <returns>true if the IBaseFilter interface is a ISpecifyPropertyPages</returns>
        public static bool HasPropertyPages(IBaseFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            else
            {
                // True only means the object exposes the interface. It does not mean the page list
                // is non-empty.
                return ((filter as ISpecifyPropertyPages) != null);
            }
        }


        /// <summary>
        /// Displays the filters property page windows if the filter supports the ISpecifyPropertyPages interface.
        /// Attention: Application will freeze until you close the property page window
        /// </summary>
        /// <param name="filter">filter object, that supports ISpecifyPropertyPages interface</param>
        /// <param name="hwndParent">handle of the parent window for determine where to open property window</param>
        /// <param name="hrResult">Returns the method result</param>
        /// <returns>true if succeeded opening window</returns>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public static bool ShowFilterPropertyPage(IBaseFilter filter, IntPtr hwndParent, out int hrResult)
        {
            // When the filter exposes no ISpecifyPropertyPages, hr stays 0 and the method returns
            // false without opening anything.
            int hr = 0;
            bool result = false;

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            else
            {
                if (HasPropertyPages(filter))
                {
                    FilterInfo pFilterInfo;
                    DsCAUUID caGuid;

                    // Query filter info object for the filter friendly name
                    hr = filter.QueryFilterInfo(out pFilterInfo);
                    DsError.ThrowExceptionForHR(hr);

                    // Get the ISpecifyPropertyPages interface of the filter
                    hr = (filter as ISpecifyPropertyPages).GetPages(out caGuid);
                    DsError.ThrowExceptionForHR(hr);

                    // An empty page list and a null page array are each passed to DsError with a
                    // message naming the bad value.
                    if (caGuid.cElems < 1)
                    {
                        DsError.ThrowExceptionForHR(unchecked((int)0x80040230), "ISpecifyPropertyPages.GetPages() wrong value cElems: " + caGuid.cElems);
                    }
                    if (caGuid.pElems == IntPtr.Zero)
                    {
                        DsError.ThrowExceptionForHR(E_OutOfMemory, "ISpecifyPropertyPages.GetPages() caGuid.pElems == IntPtr.Zero");
                    }

                    // The try starts after GetPages, so the page array from CoTaskMem and the
                    // filter info are released whatever OleCreatePropertyFrame returns.
                    try
                    {
                        // Create unmanaged filter pointer to pass into OleCreatePropertyFrame()
                        object[] compObj = new object[1];
                        compObj[0] = filter;

                        // The frame caption is the filter's friendly name. The call blocks until
                        // the user closes the frame.
                        hr = NativeMethods.OleCreatePropertyFrame(hwndParent, 0, 0, pFilterInfo.achName, compObj.Length, compObj, caGuid.cElems, caGuid.pElems, 0, 0, IntPtr.Zero);

                        // Any non-negative HRESULT counts as success, including S_FALSE.
                        if (hr >= 0)  // S_OK
                        {
                            result = true;
                        }
                    }
                    finally
                    {
                        Marshal.FreeCoTaskMem(caGuid.pElems);
                        DsUtils.FreeFilterInfo(pFilterInfo);
                    }
                }
            }
            hrResult = hr;
            return result;
        }


        /// <summary>
        /// Determins whether the filter has a vfw_compress config dialog for show.
        /// </summary>
        /// <param name="filter">filter object, that supports IAMVfwCompressDialogs interface</param>
        /// <returns>true if has vfw_compress config dialog</returns>
        public static bool HasVfwCompressConfigDialog(IBaseFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            IAMVfwCompressDialogs vfwdlgs = filter as IAMVfwCompressDialogs;
            if (vfwdlgs == null)
            {
                return false;
            }

            // The Query modes show nothing. Only exactly S_OK means the dialog exists; any other
            // result, including S_FALSE, means it does not.
            int hr = vfwdlgs.ShowDialog(VfwCompressDialogs.QueryConfig, IntPtr.Zero);
            return (hr == S_OK);
        }


        /// <summary>
        /// Determins whether the filter has a vfw_compress about dialog for show.
        /// </summary>
        /// <param name="filter">filter object, that supports IAMVfwCompressDialogs interface</param>
        /// <returns>true if has vfw_compress about dialog</returns>
        public static bool HasVfwCompressAboutDialog(IBaseFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            IAMVfwCompressDialogs vfwdlgs = filter as IAMVfwCompressDialogs;
            if (vfwdlgs == null)
            {
                return false;
            }

            // Same rule as the config query: only exactly S_OK means an about dialog exists.
            int hr = vfwdlgs.ShowDialog(VfwCompressDialogs.QueryAbout, IntPtr.Zero);
            return (hr == S_OK);
        }


        /// <summary>
        /// Displays the vfw_compress config dialog, if filter supports the IAMVfwCompressDialogs interface
        /// and has a config dialog.
        /// Attention: Application will freeze until you close the dialog window
        /// </summary>
        /// <param name="filter">filter object, that supports IAMVfwCompressDialogs interface</param>
        /// <param name="hwndParent">handle of the parent window for determine where to open the dialog</param>
        /// <returns>true if showing the dialog was successfull</returns>
        public static bool ShowVfwCompressConfigDialog(IBaseFilter filter, IntPtr hwndParent)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            IAMVfwCompressDialogs vfwdlgs = filter as IAMVfwCompressDialogs;
            if (vfwdlgs == null)
            {
                return false;
            }

            // Unlike the query, any non-negative result counts as shown.
            int hr = vfwdlgs.ShowDialog(VfwCompressDialogs.Config, hwndParent);
            return (hr >= S_OK);
        }


        /// <summary>
        /// Displays the vfw_compress about dialog, if filter supports the IAMVfwCompressDialogs interface
        /// and has a about dialog.
        /// Attention: Application will freeze until you close the dialog window
        /// </summary>
        /// <param name="filter">filter object, that supports IAMVfwCompressDialogs interface</param>
        /// <param name="hwndParent">handle of the parent window for determine where to open the dialog</param>
        /// <returns>true if showing the dialog was successfull</returns>
        public static bool ShowVfwCompressAboutDialog(IBaseFilter filter, IntPtr hwndParent)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            IAMVfwCompressDialogs vfwdlgs = filter as IAMVfwCompressDialogs;
            if (vfwdlgs == null)
            {
                return false;
            }

            // Any non-negative result counts as shown, as with the config dialog.
            int hr = vfwdlgs.ShowDialog(VfwCompressDialogs.About, hwndParent);
            return (hr >= S_OK);
        }
    }
}
