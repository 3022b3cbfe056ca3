/*
 * Reads the media type negotiated on a DirectShow filter pin and derives video facts from it:
 * pixel or display size, interlace flags and pixel aspect ratio. GetAMMediaTypeOfPin finds the
 * named pin and fills a new AMMediaType from its current connection. The size, interlace and
 * aspect-ratio helpers each call it, read the format block as VideoInfoHeader2 or VideoInfoHeader
 * according to formatType, and free the media type in a finally block. PARFromBH turns a picture
 * aspect ratio and a bitmap size into a pixel aspect ratio. Callers of the two methods that return
 * an AMMediaType own it and must free it with DsUtils.FreeAMMediaType.
 */
using System;
using DirectShowLib;
using System.Drawing;
using System.Runtime.InteropServices;
using DirectShowLib.Conversion;
using Enumertor=DirectShowLib.DsEnumertor;

namespace melveLia.Mercalli.DShow
{
    public static class MUtil
    {
        /// <summary>
        /// Pixel aspect ratio = (X·H)/(Y·W) on absolute values. For example, 720x576 with a 4:3
        /// picture gives (4·576)/(3·720) = 2304/2160 ≈ 1.0667, so each pixel is wider than tall.
        /// </summary>
        public static decimal PARFromBH(int bmWidth, int bmHeight, int pictAspectRatioX, int pictAspectRatioY)
        {
            // Any zero input yields 1 (square pixels), which also keeps the divisor nonzero.
            if (pictAspectRatioX == 0 || pictAspectRatioY == 0 || bmWidth == 0 || bmHeight == 0)
            {
                return 1M;
            }

            if (pictAspectRatioX < 0)
            {
                pictAspectRatioX = -pictAspectRatioX;
            }

            if (pictAspectRatioY < 0)
            {
                pictAspectRatioY = -pictAspectRatioY;
            }


            // Bitmap heights are negative for top-down bitmaps, so signs are dropped before the
            // ratio is formed.
            if (bmWidth < 0)
            {
                bmWidth = -bmWidth;
            }
            if (bmHeight < 0)
            {
                bmHeight = -bmHeight;
            }
            // Each product of two ints fits in decimal, so the division cannot overflow.
            return ((decimal)pictAspectRatioX * (decimal)bmHeight)
                / ((decimal)pictAspectRatioY * (decimal)bmWidth);
        }


        /// <summary>
        /// Steps from the named pin to the pin it is connected to, then to that pin's filter, and
        /// returns the media type of the first connected pin on that filter whose direction is
        /// sourcePinDirection. If no pin matches, the empty AMMediaType created below is returned.
        /// </summary>
        public static AMMediaType GetAMMediaTypeOfConnectedFilterPin(IBaseFilter connectedFilter, string pinName, PinDirection sourcePinDirection)
        {
            IPin pinSrc = null;
            IPin owner = null;
            int hr;
            PinInfo pInfo = new PinInfo();

            // A failure here throws before anything has been acquired that would need releasing.
            hr = connectedFilter.FindPin(pinName, out pinSrc);
            DsError.ThrowExceptionForHR(hr);

            AMMediaType curImageFormat = new AMMediaType();

            try
            {
                hr = pinSrc.ConnectedTo(out owner);
                DsError.ThrowExceptionForHR(hr);

                // QueryPinInfo adds a reference to pInfo.filter; FreePinInfo in the finally block
                // releases it.
                hr = owner.QueryPinInfo(out pInfo);
                DsError.ThrowExceptionForHR(hr);

                using (Enumertor.PinEnumerator n = new Enumertor.PinEnumerator(pInfo.filter))
                {
                    while (n.MoveNext())
                    {
                        if (n.CurrentDirection == sourcePinDirection && n.IsCurrentPinConnected)
                        {
                            hr = n.Current.ConnectionMediaType(curImageFormat);
                            DsError.ThrowExceptionForHR(hr);
                            // Only the first matching pin is read.
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the partly filled media type is freed before rethrowing; on success
                // it is left alone because the caller owns it.
                DsUtils.FreeAMMediaType(curImageFormat);
                throw e;
            }
            finally
            {
                //release COM resources avoid to free curImageFormat (see try-catch)
                DirectShowLib.DsUtils.FreePinInfo(pInfo);

                // The null checks matter because an exception can occur before either pin is
                // assigned.
                if (pinSrc != null)
                {
                    Marshal.ReleaseComObject(pinSrc);
                }

                if (owner != null)
                {
                    Marshal.ReleaseComObject(owner);
                }
            }

            return curImageFormat;
        }


        /// <summary>
        /// ConnectionMediaType fails on an unconnected pin; that failure is thrown after mt is
        /// freed, and the pin reference is released in both cases.
        /// </summary>
        public static AMMediaType GetAMMediaTypeOfPin(IBaseFilter connectedFilter, string pinName)
        {
            IPin p;
            int hr = connectedFilter.FindPin(pinName, out p);
            DsError.ThrowExceptionForHR(hr);
            
            AMMediaType mt = new AMMediaType();

            try
            {
                hr = p.ConnectionMediaType(mt);
                DsError.ThrowExceptionForHR(hr);
            }
            catch(Exception e)
            {
                DsUtils.FreeAMMediaType(mt);
                throw e.Forward();
            }
            finally
            {
                Marshal.ReleaseComObject(p);
            }

            return mt;
        }


        /// <summary>
        /// Prefers the header's TargetRect and falls back to the bitmap size when that rectangle is
        /// empty. Formats other than VideoInfo and VideoInfo2 give 0x0.
        /// </summary>
        public static Size GetVideoSizeOfPin(IBaseFilter connectedFilter, string pinName, bool usePAR)
        {
            int width = 0;
            int height = 0;
            AMMediaType pinAmt = null;

            try
            {
                pinAmt = GetAMMediaTypeOfPin(connectedFilter, pinName);

                if (pinAmt.formatType == FormatType.VideoInfo2)
                {
                    VideoInfoHeader2 header = (VideoInfoHeader2)Marshal.PtrToStructure(pinAmt.formatPtr, typeof(VideoInfoHeader2));


                    width = header.TargetRect.right - header.TargetRect.left;
                    height = header.TargetRect.bottom - header.TargetRect.top;

                    // An empty or inverted target rectangle means the whole bitmap is used.
                    if (width <= 0 || height <= 0)
                    {
                        width = header.BmiHeader.Width;
                        height = Math.Abs(header.BmiHeader.Height);
                    }


                    // One dimension is stretched so the pixels become square, and neither
                    // dimension is ever shrunk. Example: 720x576 at 4:3 gives a ratio of 768/720,
                    // so the width becomes 768 and the height stays 576.
                    if (usePAR)
                    {
                        // The ratio is computed from the chosen size, which may be the target
                        // rectangle rather than the bitmap.
                        decimal ratio = PARFromBH(width, height, header.PictAspectRatioX, header.PictAspectRatioY);
                        if (ratio > 1M)
                        {
                            // Adding 0.5 before the truncating cast rounds a positive value to the
                            // nearest integer.
                            width = (int)((decimal)width * ratio + 0.5M);
                        }
                        else if (ratio < 1M)
                        {
                            height = (int)((decimal)height / ratio + 0.5M);
                        }
                    }
                }
                else if (pinAmt.formatType == FormatType.VideoInfo)
                {
                    // VideoInfoHeader carries no aspect ratio, so usePAR has no effect for this
                    // format.
                    VideoInfoHeader header = (VideoInfoHeader)Marshal.PtrToStructure(pinAmt.formatPtr, typeof(VideoInfoHeader));

                    width = header.TargetRect.right - header.TargetRect.left;
                    height = header.TargetRect.bottom - header.TargetRect.top;

                    if (width <= 0 || height <= 0)
                    {
                        width = header.BmiHeader.Width;
                        height = Math.Abs(header.BmiHeader.Height);
                    }
                }
            }
            finally
            {
                if (pinAmt != null)
                {
                    DsUtils.FreeAMMediaType(pinAmt);
                }
            }

            return new Size(width, height);
        }


        public static Size GetVideoDisplaySizeOfPin(IBaseFilter connectedFilter, string pinName)
        {
            return GetVideoSizeOfPin(connectedFilter, pinName, true);
        }


        public static Size GetVideoPixelSizeOfPin(IBaseFilter connectedFilter, string pinName)
        {
            return GetVideoSizeOfPin(connectedFilter, pinName, false);
        }


        /// <summary>
        /// Only VideoInfo2 carries interlace flags; other formats return 0, meaning no flags.
        /// </summary>
        public static AMInterlace GetAMInterlaceOfPin(IBaseFilter connectedFilter, string pinName)
        {
            AMInterlace interlace = 0;
            AMMediaType pinAmt = null;

            try
            {
                pinAmt = GetAMMediaTypeOfPin(connectedFilter, pinName);

                if (pinAmt.formatType == FormatType.VideoInfo2)
                {
                    VideoInfoHeader2 header = (VideoInfoHeader2)Marshal.PtrToStructure(pinAmt.formatPtr, typeof(VideoInfoHeader2));
                    interlace = header.InterlaceFlags;
                }
            }
            finally
            {
                if (pinAmt != null)
                {
                    DsUtils.FreeAMMediaType(pinAmt);
                }
            }

            return interlace;
        }


        /// <summary>
        /// Uses the bitmap dimensions, not the target rectangle; formats without aspect fields
        /// report 1.
        /// </summary>
        public static decimal GetVideoPixelAspectRatioOfPin(IBaseFilter connectedFilter, string pinName)
        {
            decimal ratio = 1;
            AMMediaType pinAmt = null;

            try
            {
                pinAmt = GetAMMediaTypeOfPin(connectedFilter, pinName);

                if (pinAmt.formatType == FormatType.VideoInfo2)
                {
                    VideoInfoHeader2 header = (VideoInfoHeader2)Marshal.PtrToStructure(pinAmt.formatPtr, typeof(VideoInfoHeader2));
                    ratio = PARFromBH(header.BmiHeader.Width, header.BmiHeader.Height, header.PictAspectRatioX, header.PictAspectRatioY);
                }
            }
            finally
            {
                if (pinAmt != null)
                {
                    DsUtils.FreeAMMediaType(pinAmt);
                }
            }

            return ratio;
        }

    }
}
