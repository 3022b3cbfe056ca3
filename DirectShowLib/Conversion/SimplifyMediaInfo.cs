/*
 * Keeps the major type, subtype and format type GUIDs of a DirectShow media type, and turns them
 * into readable text and video, audio or stream checks. The text properties pass each GUID through
 * DsToString. The FromPin overloads find a pin on a filter by direction, major type and connection
 * status, then read the media type of its connection. If that read fails for a pin that need not
 * be connected, they use the first media type the pin offers instead, and they free the media type
 * and release the pin before returning.
 */
using DirectShowLib;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

namespace DirectShowLib.Conversion
{
    /// <summary>
    /// Simplifies the DirectShow AMMediaType
    /// </summary>
    [DebuggerDisplay("{Text}")]
    public class SimplifyMediaInfo
    {
        private Guid mMajorMediaType;
        private Guid mSubMediatype;
        private Guid mFormatType;

        public SimplifyMediaInfo(Guid majorMediaType, Guid subMediatype, Guid formatType)
        {
            mMajorMediaType = majorMediaType;
            mSubMediatype = subMediatype;
            mFormatType = formatType;
        }

        /// <summary>
        /// Copies the three GUIDs out of the media type. Guid is a value type, so the new object
        /// stays valid after FromPin frees mt.
        /// </summary>
        public SimplifyMediaInfo(AMMediaType mt)
            : this(mt.majorType, mt.subType, mt.formatType) { }

        /// <summary>
        /// Describes no media: the major and subtype are the null media types and the format type
        /// is Guid.Empty.
        /// </summary>
        public SimplifyMediaInfo()
            : this(MediaType.Null, MediaSubType.Null, Guid.Empty) { }

        [Category("Basic")]
        public Guid MajorMediaType
        {
            [DebuggerStepThrough]
            get { return mMajorMediaType; }
        }
        [Category("Basic")]
        public Guid SubMediaType
        {
            [DebuggerStepThrough]
            get { return mSubMediatype; }
        }
        [Category("Basic")]
        public Guid FormatType
        {
            [DebuggerStepThrough]
            get { return mFormatType; }
        }

        [Category("Media")]
        public string Text
        {
            [DebuggerStepThrough]
            get { return ToString(); }
        }
        [Category("Media")]
        public string MajorMediaTypeText
        {
            [DebuggerStepThrough]
            get { return DsToString.MediaTypeToString(MajorMediaType); }
        }
        [Category("Media")]
        public string SubMediaTypeText
        {
            [DebuggerStepThrough]
            get { return DsToString.MediaSubTypeToString(SubMediaType); }
        }
        [Category("Media")]
        public string FormatTypeText
        {
            [DebuggerStepThrough]
            get { return DsToString.MediaFormatTypeToString(FormatType); }
        }

        [Category("Status")]
        public bool IsVideo
        {
            [DebuggerStepThrough]
            get { return MajorMediaType == MediaType.Video; }
        }
        [Category("Status")]
        public bool IsAudio
        {
            [DebuggerStepThrough]
            get { return MajorMediaType == MediaType.Audio; }
        }
        [Category("Status")]
        public bool IsStream
        {
            [DebuggerStepThrough]
            get { return MajorMediaType == MediaType.Stream; }
        }

        /// <summary>
        /// Text and the debugger display both reuse this, joining the three readable names with
        /// single spaces.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1} {2}", MajorMediaTypeText, SubMediaTypeText, FormatTypeText);
        }

        /// <summary>
        /// Defaults to connected pins, so a failed read of the connection type throws instead of
        /// falling back to the pin's offered types.
        /// </summary>
        public static SimplifyMediaInfo FromPin(IBaseFilter filter, PinDirection dir, Guid majorMediaType)
        {
            return FromPin(filter, dir, majorMediaType, PinConnectedStatus.Connected);
        }

        public static SimplifyMediaInfo FromPin(IBaseFilter filter, PinDirection dir, Guid majorMediaType, PinConnectedStatus conncetdStatus)
        {
            SimplifyMediaInfo mediaTypeInfo = null;
            IPin pin = null;
            AMMediaType mt = new AMMediaType();
            // A null filter yields null rather than an exception.
            if (filter == null)
                return null;
            try
            {
                pin = DsFindPin.ByAttrs(filter, majorMediaType, MediaSubType.Null, DirectShowLib.FormatType.Null, conncetdStatus, dir, 0);
                if (pin != null)
                {
                    int hr = pin.ConnectionMediaType(mt);
                    if (hr != 0)
                    {
                        // Only a connected-only lookup turns a nonzero result into an exception.
                        // With any other status, the code goes on to enumerate the types the pin
                        // offers.
                        if (conncetdStatus == PinConnectedStatus.Connected)
                            DsError.ThrowExceptionForHR(hr);

                        using (DsEnumertor.AMMediaTypeEnumerator mtenum = new DsEnumertor.AMMediaTypeEnumerator(pin))
                        {
                            // Only the first offered type is used. It resets hr to 0 and replaces
                            // mt with the detached copy, so the finally block frees that copy. If
                            // the pin offers no types, hr stays nonzero and null is returned.
                            while (mtenum.MoveNext())
                            {
                                hr = 0;
                                mt = mtenum.DetachCurrentMediaType();
                                break;
                            }
                        }
                    }
                    if (hr == 0)
                    {
                        mediaTypeInfo = new SimplifyMediaInfo(mt);
                    }
                }
            }
            finally
            {
                // Also runs when an exception was thrown, so the pin reference and the media type
                // memory do not outlive the call.
                DsUtils.FreeAMMediaType(mt);
                if (pin != null)
                    Marshal.ReleaseComObject(pin);
            }
            return mediaTypeInfo;
        }

        /// <summary>
        /// Passes MediaType.Null as the major type and keeps the connected-only default.
        /// </summary>
        public static SimplifyMediaInfo FromPin(IBaseFilter filter, PinDirection dir)
        {
            return FromPin(filter, dir, MediaType.Null);
        }
    }
}
