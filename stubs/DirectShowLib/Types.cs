// Stand-in for DirectShowLib: the structures, enumerations and identifier classes that the
// project reads. The identifiers are the stand-in's own values (GuidOf below), except that a
// FOURCC subtype follows the FOURCC-0000-0010-8000-00AA00389B71 pattern that DsToString decodes.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    internal static class GuidOf
    {
        /// <summary>A fixed identifier made from a name: the same name always gives the same guid.</summary>
        internal static Guid Name(string name)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes("DirectShowLib stand-in:" + name)));
            }
        }

        internal static Guid FourCC(string fourcc)
        {
            return new Guid(FourCCValue(fourcc), 0x0000, 0x0010, 0x80, 0x00, 0x00, 0xAA, 0x00, 0x38, 0x9B, 0x71);
        }

        internal static int FourCCValue(string fourcc)
        {
            return fourcc[0] | (fourcc[1] << 8) | (fourcc[2] << 16) | (fourcc[3] << 24);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        [MarshalAs(UnmanagedType.Bool)] public bool fixedSizeSamples;
        [MarshalAs(UnmanagedType.Bool)] public bool temporalCompression;
        public int sampleSize;
        public Guid formatType;
        public IntPtr unkPtr;
        public int formatSize;
        public IntPtr formatPtr;

        /// <summary>Copies this type into target, the format block included.</summary>
        internal void CopyTo(AMMediaType target)
        {
            target.majorType = majorType;
            target.subType = subType;
            target.fixedSizeSamples = fixedSizeSamples;
            target.temporalCompression = temporalCompression;
            target.sampleSize = sampleSize;
            target.formatType = formatType;
            target.formatSize = formatSize;
            // unkPtr is left as the target had it, whereas the library's DsUtils.CopyMediaType
            // copies it and adds a reference.
            target.formatPtr = IntPtr.Zero;
            if (formatPtr != IntPtr.Zero && formatSize > 0)
            {
                target.formatPtr = Marshal.AllocCoTaskMem(formatSize);
                byte[] block = new byte[formatSize];
                Marshal.Copy(formatPtr, block, 0, formatSize);
                Marshal.Copy(block, 0, target.formatPtr, formatSize);
            }
        }

        internal AMMediaType Copy()
        {
            AMMediaType mt = new AMMediaType();
            CopyTo(mt);
            return mt;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PinInfo
    {
        public IBaseFilter filter;
        public PinDirection dir;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string name;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FilterInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string achName;
        public IFilterGraph pGraph;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DsRect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public DsRect(int left, int top, int right, int bottom)
        {
            this.left = left; this.top = top; this.right = right; this.bottom = bottom;
        }

        public Rectangle ToRectangle()
        {
            return new Rectangle(left, top, right - left, bottom - top);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VideoInfoHeader
    {
        public DsRect SrcRect;
        public DsRect TargetRect;
        public int BitRate;
        public int BitErrorRate;
        public long AvgTimePerFrame;
        public BitmapInfoHeader BmiHeader;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VideoInfoHeader2
    {
        public DsRect SrcRect;
        public DsRect TargetRect;
        public int BitRate;
        public int BitErrorRate;
        public long AvgTimePerFrame;
        public AMInterlace InterlaceFlags;
        public AMCopyProtect CopyProtectFlags;
        public int PictAspectRatioX;
        public int PictAspectRatioY;
        public AMControl ControlFlags;
        public int Reserved2;
        public BitmapInfoHeader BmiHeader;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WaveFormatEx
    {
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short cbSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DsCAUUID
    {
        public int cElems;
        public IntPtr pElems;
    }

    public class RegPinMedium
    {
        public Guid clsMedium;
        public int dw1;
        public int dw2;
    }

    public enum PinDirection { Input = 0, Output = 1 }

    /// <summary>A pin's connection, as pin searches ask for it (Disconnected is Unconnected).</summary>
    public enum PinConnectedStatus { Any = -1, Unconnected = 0, Disconnected = Unconnected, Connected = 1 }

    /// <summary>A graph's or filter's state; Unknown is what the graph map keeps for a filter not asked yet.</summary>
    public enum FilterState { Stopped = 0, Paused = 1, Running = 2, Unknown = 3 }

    [Flags]
    public enum AMSeekingSeekingCapabilities
    {
        None = 0, CanSeekAbsolute = 0x1, CanSeekForwards = 0x2, CanSeekBackwards = 0x4,
        CanGetCurrentPos = 0x8, CanGetStopPos = 0x10, CanGetDuration = 0x20, CanPlayBackwards = 0x40,
        CanDoSegments = 0x80, Source = 0x100
    }

    [Flags]
    public enum AMSeekingSeekingFlags
    {
        NoPositioning = 0, AbsolutePositioning = 0x1, RelativePositioning = 0x2, IncrementalPositioning = 0x3,
        PositioningBitsMask = 0x3, SeekToKeyFrame = 0x4, ReturnTime = 0x8, Segment = 0x10, NoFlush = 0x20
    }

    [Flags]
    public enum AMInterlace
    {
        None = 0, IsInterlaced = 0x1, OneFieldPerSample = 0x2, Field1First = 0x4, Unused = 0x8,
        FieldPatternMask = 0x30, DisplayModeMask = 0xc0
    }

    [Flags]
    public enum AMCopyProtect { None = 0, RestrictDuplication = 0x1 }

    [Flags]
    public enum AMControl { None = 0, Used = 0x1, PadTo4x3 = 0x2, PadTo16x9 = 0x4 }

    public enum AMFileSinkFlags { None = 0, OverWrite = 1 }

    public enum InterleavingMode { None = 0, Capture = 1, Full = 2, NoneBuffered = 3 }



    public enum VfwCompressDialogs { Config = 0x01, About = 0x02, QueryConfig = 0x04, QueryAbout = 0x08 }

    public enum WindowState { Hide = 0, ShowNormal = 1, ShowMinimized = 2, ShowMaximized = 3, Show = 5 }

    [StructLayout(LayoutKind.Sequential)]
    public class AllocatorProperties
    {
        public int cBuffers;
        public int cbBuffer;
        public int cbAlign;
        public int cbPrefix;
    }

    public enum OABool { False = 0, True = -1 }

    [Flags]
    public enum WindowStyle
    {
        Overlapped = 0x00000000, Popup = unchecked((int)0x80000000), Child = 0x40000000, Visible = 0x10000000,
        ClipSiblings = 0x04000000, ClipChildren = 0x02000000, Caption = 0x00C00000, Border = 0x00800000
    }

    public enum Merit
    {
        Preferred = 0x800000, Normal = 0x600000, Unlikely = 0x400000, DoNotUse = 0x200000,
        SWCompressor = 0x100000, HWCompressor = 0x100050
    }

    /// <summary>
    /// Only a few of the library's event codes have names here; any other code a graph raises falls
    /// outside this enumeration.
    /// </summary>
    public enum EventCode
    {
        Complete = 0x01, UserAbort = 0x02, ErrorAbort = 0x03, Time = 0x04, Repaint = 0x05,
        StErrStopped = 0x06, ErrorStopped = 0x07, Paused = 0x0E, ClockChanged = 0x0D
    }

    public static class MediaType
    {
        public static readonly Guid Null = Guid.Empty;
        public static readonly Guid Video = GuidOf.Name("MediaType.Video");
        public static readonly Guid Audio = GuidOf.Name("MediaType.Audio");
        public static readonly Guid Stream = GuidOf.Name("MediaType.Stream");
        public static readonly Guid Text = GuidOf.Name("MediaType.Text");
    }

    public static class MediaSubType
    {
        public static readonly Guid Null = Guid.Empty;
        public static readonly Guid RGB24 = GuidOf.Name("MediaSubType.RGB24");
        public static readonly Guid RGB32 = GuidOf.Name("MediaSubType.RGB32");
        public static readonly Guid ARGB32 = GuidOf.Name("MediaSubType.ARGB32");
        public static readonly Guid YUY2 = GuidOf.FourCC("YUY2");
        public static readonly Guid YUYV = GuidOf.FourCC("YUYV");
        public static readonly Guid YVYU = GuidOf.FourCC("YVYU");
        public static readonly Guid UYVY = GuidOf.FourCC("UYVY");
        public static readonly Guid YV12 = GuidOf.FourCC("YV12");
        public static readonly Guid NV12 = GuidOf.FourCC("NV12");
        public static readonly Guid NV24 = GuidOf.FourCC("NV24");
        public static readonly Guid AYUV = GuidOf.FourCC("AYUV");
        public static readonly Guid MJPG = GuidOf.FourCC("MJPG");
        public static readonly Guid H264 = GuidOf.FourCC("H264");
        /// <summary>
        /// The system's PCM subtype puts wave format tag 1 into the FOURCC-style pattern, but this
        /// one is a name hash, so reading a format tag from it gives nothing meaningful.
        /// </summary>
        public static readonly Guid PCM = GuidOf.Name("MediaSubType.PCM");
        public static readonly Guid Avi = GuidOf.Name("MediaSubType.Avi");
        public static readonly Guid Asf = GuidOf.Name("MediaSubType.Asf");
        public static readonly Guid MP4 = GuidOf.Name("MediaSubType.MP4");
        public static readonly Guid Mpeg2Program = GuidOf.Name("MediaSubType.Mpeg2Program");
    }

    public static class FormatType
    {
        public static readonly Guid Null = Guid.Empty;
        public static readonly Guid None = GuidOf.Name("FormatType.None");
        public static readonly Guid VideoInfo = GuidOf.Name("FormatType.VideoInfo");
        public static readonly Guid VideoInfo2 = GuidOf.Name("FormatType.VideoInfo2");
        public static readonly Guid WaveEx = GuidOf.Name("FormatType.WaveEx");
    }

    public static class FilterCategory
    {
        public static readonly Guid LegacyAmFilterCategory = GuidOf.Name("FilterCategory.LegacyAmFilterCategory");
        public static readonly Guid VideoCompressorCategory = GuidOf.Name("FilterCategory.VideoCompressorCategory");
        public static readonly Guid AudioCompressorCategory = GuidOf.Name("FilterCategory.AudioCompressorCategory");
        public static readonly Guid AudioRendererCategory = GuidOf.Name("FilterCategory.AudioRendererCategory");
    }

    public static class PinCategory
    {
        public static readonly Guid Capture = GuidOf.Name("PinCategory.Capture");
        public static readonly Guid Preview = GuidOf.Name("PinCategory.Preview");
    }

    public static class TimeFormat
    {
        public static readonly Guid None = Guid.Empty;
        public static readonly Guid Frame = GuidOf.Name("TimeFormat.Frame");
        public static readonly Guid MediaTime = GuidOf.Name("TimeFormat.MediaTime");
    }

    /// <summary>
    /// Empty here, unlike the library's FindDirection, which holds the identifiers for searching
    /// only upstream or only downstream.
    /// </summary>
    public static class FindDirection { }

    public static class CodecApiID
    {
        public static readonly Guid AVEncCommonMeanBitRate = GuidOf.Name("CodecApiID.AVEncCommonMeanBitRate");
        public static readonly Guid AVEncVideoForceSourceScanType = GuidOf.Name("CodecApiID.AVEncVideoForceSourceScanType");
        public static readonly Guid AVEncMPVFrameFieldMode = GuidOf.Name("CodecApiID.AVEncMPVFrameFieldMode");
        public static readonly Guid AVEncVideoDefaultUpperFieldDominant = GuidOf.Name("CodecApiID.AVEncVideoDefaultUpperFieldDominant");
        public static readonly Guid AVDecVideoInputScanType = GuidOf.Name("CodecApiID.AVDecVideoInputScanType");
        public static readonly Guid AVEncVideoPixelAspectRatio = GuidOf.Name("CodecApiID.AVEncVideoPixelAspectRatio");
        public static readonly Guid AVEncMPVProfile = GuidOf.Name("CodecApiID.AVEncMPVProfile");
    }

    /// <summary>
    /// These classes have no members here, while the library's list class ids, property set ids,
    /// attributes and categories.
    /// </summary>
    public static class VMRClsId { }
    public static class TVEClsId { }
    public static class ENCAPIClsId { }
    public static class DSAttrib { }
    public static class PropSetID { }
    public static class PropertyPages { }
    public static class BDANodeCategory { }
}
