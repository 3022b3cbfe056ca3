/*
 * Holds plain data types that describe media: the 360-sphere capture range, interlace flags, the
 * parameters for opening a media file, file-level info, video and audio stream info, and per-frame
 * info. The stream and file info classes have a Clone that copies every field into a new instance.
 * Each also has a static Equals that compares field by field, treats the same reference as equal
 * and a single null as unequal; the instance Equals passes to it. VideoStreamInfo can also write a
 * fixed subset of its fields into a ValueSetObject under MediaParam IDs and read the same subset
 * back.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr
{
    // 360 sphere coordinates
    public struct SphericalVideoCaptureMetric
    {
        public float Longitude;
        public float Latitude;

        /// <summary>
        /// Gives the full sphere: 2π (about 6.283) horizontally and π (about 3.142) vertically.
        /// </summary>
        public static SphericalVideoCaptureMetric Default {
            get {
                SphericalVideoCaptureMetric value;
                // Math.PI * 2.0f is computed in double and only then narrowed to float.
                value.Longitude = (float)(Math.PI * 2.0f);   // 360
                value.Latitude  = (float)Math.PI;            // 180
                return value;
            }
        }

        /// <summary>
        /// Compares both spans with exact float equality, so values that differ only by rounding
        /// count as different.
        /// </summary>
        public static bool operator ==(SphericalVideoCaptureMetric a, SphericalVideoCaptureMetric b) {
            return a.Latitude == b.Latitude && a.Longitude == b.Longitude;
        }

        public static bool operator !=(SphericalVideoCaptureMetric a, SphericalVideoCaptureMetric b) {
            return !(a.Latitude == b.Latitude && a.Longitude == b.Longitude);
        }
    }

    public struct VideoInterlace
    {
        public Byte Interlaced;            // if interlaced frames, the top field frame should be first in file
        public Byte TopFieldFirst;

        /// <summary>
        /// Both flags are zero, which is the same as default(VideoInterlace).
        /// </summary>
        public static VideoInterlace Default {
            get {
                VideoInterlace value;
                value.Interlaced = 0;
                value.TopFieldFirst = 0;
                return value;
            }
        }

        public static bool operator ==(VideoInterlace a, VideoInterlace b) {
            return a.Interlaced == b.Interlaced 
                && a.TopFieldFirst == b.TopFieldFirst;
        }

        public static bool operator !=(VideoInterlace a, VideoInterlace b) {
            return !(a.Interlaced == b.Interlaced && a.TopFieldFirst == b.TopFieldFirst);
        }
    }
    
    [DebuggerDisplay("FileName:{FileName}")]
    public struct OpenMediaParam
    {
        public String      FileName;
        public Guid        MediaID;

        public Guid        CryptType;
        public String      CryptKey;

        public ValueItem[] Properties;

        /// <summary>
        /// The call to this() zeroes every field first, so MediaID, CryptType, CryptKey and
        /// Properties start at their defaults before FileName is set.
        /// </summary>
        public OpenMediaParam(String path) : this()
        {
            FileName       = path;
        }

        public OpenMediaParam(String path, Guid cryptType, String cryptKey) : this()
        {
            FileName       = path;
            CryptType      = cryptType;
            CryptKey       = cryptKey;
        }

        public OpenMediaParam(String path, Guid cryptType, String cryptKey, ValueItem[] props) : this()
        {
            FileName       = path;
            CryptType      = cryptType;
            CryptKey       = cryptKey;
            Properties     = props;
        }

        /// <summary>
        /// Assigns all five fields itself, so unlike the other constructors it needs no this()
        /// chain.
        /// </summary>
        public OpenMediaParam(Guid mediaID, String path, Guid cryptType, String cryptKey, ValueItem[] props)
        {
            FileName       = path;
            CryptType      = cryptType;
            CryptKey       = cryptKey;
            Properties     = props;
            MediaID        = mediaID;
        }
    }

    /// <summary>
    /// File-level metadata that currently carries only the capture time.
    /// </summary>
    public class MediaFileInfo
    {
        public MedullaDateTime CaptureDateTime;

        public MediaFileInfo()
        {
        }

        public MediaFileInfo Clone() {
            MediaFileInfo value = new MediaFileInfo();
            value.CaptureDateTime = CaptureDateTime;
            return value;
        }

        public override String ToString() { return ""; }
        
        public static Boolean Equals(MediaFileInfo a, MediaFileInfo b)
        {
            // Two nulls, or the same instance passed twice, return true here before the null check
            // below.
            if (ReferenceEquals(a, b)) 
                return true;

            // The class does not overload ==, so this is a reference comparison with null.
            if (a == null || b == null)
                return false;

            return (a.CaptureDateTime.Equals(b.CaptureDateTime));
        }
        
        public Boolean Equals(MediaFileInfo r)
        {
            var instance = this;
            if (ReferenceEquals(instance, r)) return true;
            if (instance == null || r == null) return false;

            return (instance.CaptureDateTime.Equals(r.CaptureDateTime));
        }
    }

    [DebuggerDisplay("Size: {Size} Rate: {FrameRate.Rate} Duration:{Duration.Time} PAR: {PixelAspectRatio.Rate}")]
    public partial class VideoStreamInfo
    {
        public Size            Size;
        public TimeCode        TimeCodeOrigin;

        public TimeCode        Duration;
        public FrameRate       FrameRate;
        public Rational        PixelAspectRatio;

        public Guid            MediaFormat;
        
        // 3D-movie per default is FramePacking_Standard - video container has stereo 3D pixel-data
        public Guid            FramePacking;

        // main camera position in video data - 2D or 3D - for VR/AR scenes
        public Guid            CameraType;
        
        public Guid            DisplayOrientation;
        
        // video colorspace
        public Guid            ColorSpace;
        
        // color primaries
        public Guid            ColorPrimaries;
        
        // transfer function
        public Guid            TransferCharacteristic;
        
        // color value range (TV | PC)
        public Guid            ColorRange;
        
        // 360-video metric {longitude-range, latitude-range}
        public SphericalVideoCaptureMetric
                               SVCM;
        
        // interocular distance
        public Single          IPD;

        // variable/constant frame rate stream; true if there is no gap filling, i.e. not gaps
        // in playing (like unpausing or missing + filled frames in GoPro videos, e.g.)
        public Boolean         VariableRate;

        /// <summary>
        /// Boolean form of the interlace flags in VideoInterlace.
        /// </summary>
        public Boolean         Interlaced;         // if interlaced frames, the top field frame should be first in file
        public Boolean         TopFieldFirst;
        public String          CodecName;

        /// <summary>
        /// Size is set to 0x0 and the default IPD is 0.07, which is 70 mm if read as meters. The
        /// sphere range is set to the same values as SphericalVideoCaptureMetric.Default, and the
        /// remaining Guids stay Guid.Empty.
        /// </summary>
        public VideoStreamInfo()
        {
            Size.Width       = 0;
            Size.Height      = 0;

            IPD              = 0.07f; // 70 mm

            TimeCodeOrigin   = TimeCode.Ntsc2997Frame0;

            SVCM = new SphericalVideoCaptureMetric() {
                Longitude    = (float)Math.PI * 2.0f, // 360
                Latitude     = (float)Math.PI         // 180
            };
            // Keeps this object reachable up to this point and changes no field; the same call
            // closes most methods below.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The copy starts from a fresh constructor and then overwrites every field, so no
        /// constructor default survives into the result.
        /// </summary>
        public VideoStreamInfo Clone() {
            VideoStreamInfo value = new VideoStreamInfo();
            value.Size                  = Size;
            value.TimeCodeOrigin        = TimeCodeOrigin;
            value.Duration              = Duration;
            value.FrameRate             = this.FrameRate;
            value.PixelAspectRatio      = PixelAspectRatio;
            value.MediaFormat           = MediaFormat;
            value.FramePacking          = FramePacking;
            value.CameraType            = CameraType;
            value.DisplayOrientation    = DisplayOrientation;
            value.ColorSpace            = ColorSpace;
            value.ColorPrimaries        = ColorPrimaries;
            value.TransferCharacteristic = TransferCharacteristic;
            value.ColorRange            = ColorRange;
            value.SVCM                  = SVCM;
            value.IPD                   = IPD;
            value.VariableRate          = VariableRate;
            value.Interlaced            = Interlaced;
            value.TopFieldFirst         = TopFieldFirst;
            value.CodecName             = CodecName;
            
            return value;
        }
        
        /// <summary>
        /// True only when a packing is set and it is not the standard packing; for example,
        /// FramePacking equal to Guid.Empty gives false.
        /// </summary>
        public Boolean IsS3D { 
            get { 
                Boolean isS3DVideo = FramePacking != Guid.Empty && FramePacking != MediaParam.FramePacking_Standard;
                GC.KeepAlive(this);
                return isS3DVideo; 
            }
        }

        /// <summary>
        /// The frame rate shown is Num / Den, so 30000/1001 prints as 29.97; a zero denominator
        /// prints 1.00 instead of dividing by zero.
        /// </summary>
        public override String ToString()
        {
            String value = String.Format("Size: {0}x{1} Duration: {2:0.00} FrameRate: {3:0.00}", 
                Size.Width, 
                Size.Height, 
                Duration.Time,
                FrameRate.Den == 0 ? 1.0f : (Double)FrameRate.Num / (Double)FrameRate.Den);
            GC.KeepAlive(this);
            return value;
        }
        
        /// <summary>
        /// Checks fields in declaration order and returns false at the first mismatch. CodecName is
        /// compared last with String.Equals, so two null names count as equal.
        /// </summary>
        public static Boolean Equals(VideoStreamInfo a, VideoStreamInfo b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;

            if (!a.Size.Equals(b.Size)) return false;
            if (!a.TimeCodeOrigin.Equals(b.TimeCodeOrigin)) return false;
            if (!a.Duration.Equals(b.Duration)) return false;
            if (!a.FrameRate.Equals(b.FrameRate)) return false;
            if (!a.PixelAspectRatio.Equals(b.PixelAspectRatio)) return false;
            if (!a.MediaFormat.Equals(b.MediaFormat)) return false;
            if (!a.FramePacking.Equals(b.FramePacking)) return false;
            if (!a.CameraType.Equals(b.CameraType)) return false;
            if (!a.DisplayOrientation.Equals(b.DisplayOrientation)) return false;
            if (!a.ColorSpace.Equals(b.ColorSpace)) return false;
            if (!a.ColorPrimaries.Equals(b.ColorPrimaries)) return false;
            if (!a.TransferCharacteristic.Equals(b.TransferCharacteristic)) return false;
            if (!a.ColorRange.Equals(b.ColorRange)) return false;
            // Uses the struct's inherited Equals, which compares fields, rather than its ==
            // operator.
            if (!a.SVCM.Equals(b.SVCM)) return false;
            if (!a.IPD.Equals(b.IPD)) return false;
            if (!a.VariableRate.Equals(b.VariableRate)) return false;
            if (!a.Interlaced.Equals(b.Interlaced)) return false;
            if (!a.TopFieldFirst.Equals(b.TopFieldFirst)) return false;
            return String.Equals(a.CodecName, b.CodecName);
        }
        
        public Boolean Equals(VideoStreamInfo r)
        {
            return Equals(this, r);
        }

        /// <summary>
        /// Writes only duration, frame rate, pixel aspect ratio, frame size and media format.
        /// Color, packing, sphere, IPD, interlace and codec fields are not stored, so they do not
        /// survive a round trip.
        /// </summary>
        public void SerializeValue(ValueSetObject elements)
        {
            Duration.WriteTo(elements, MediaParam.ID_Duration);
            // FrameRate is a different type from Rational, so its Num and Den are copied into a
            // Rational to reuse Rational.WriteTo.
            var frameRate = new Rational(this.FrameRate.Num, this.FrameRate.Den);
            frameRate.WriteTo(elements, MediaParam.ID_FrameRate);
            PixelAspectRatio.WriteTo(elements, MediaParam.ID_PixelAspectRatio);

            MediaProperty.SizeWriteTo(Size, elements, MediaParam.ID_FrameSize);
            MediaProperty.GuidWriteTo(MediaFormat, elements, MediaParam.ID_MediaFormat);

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes into the element set the writer returns from ObtainElements.
        /// </summary>
        public void SerializeValue(MedullaSerialization writer)
        {
            SerializeValue(writer.ObtainElements());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads the same five IDs that SerializeValue writes. Fields that are not stored keep
        /// whatever value this instance already had.
        /// </summary>
        public void DeserializeValue(ValueSetObject elements)
        {
            Duration.ReadFrom(elements, MediaParam.ID_Duration);
            // The frame rate is read into a temporary Rational and then split into FrameRate's Num
            // and Den, mirroring the conversion on write.
            Rational tmpFrameRate = default(Rational);
            tmpFrameRate.ReadFrom(elements, MediaParam.ID_FrameRate);
            this.FrameRate.Num = tmpFrameRate.Num;
            this.FrameRate.Den = tmpFrameRate.Den;
            PixelAspectRatio.ReadFrom(elements, MediaParam.ID_PixelAspectRatio);

            MediaProperty.SizeReadFrom(out Size, elements, MediaParam.ID_FrameSize);
            MediaProperty.GuidReadFrom(out MediaFormat, elements, MediaParam.ID_MediaFormat);

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads from the element set the reader returns from ObtainElements.
        /// </summary>
        public void DeserializeValue(MedullaSerialization reader)
        {
            DeserializeValue(reader.ObtainElements());
            GC.KeepAlive(this);
        }
    }

    public partial class AudioStreamInfo
    {
        public TimeCode       TimeCodeOrigin;
        public TimeCode       Duration;
        public Rational       SampleRate;
        /// <summary>
        /// Channel layout packed into a 64-bit value.
        /// </summary>
        public UInt64         ChannelLayout;
        public Guid           MediaFormat;
        public String         CodecName;

        public AudioStreamInfo()
        {
            // Starts from the same time-code origin as VideoStreamInfo; every other field stays at
            // its default.
            TimeCodeOrigin   = TimeCode.Ntsc2997Frame0;
        }

        public AudioStreamInfo Clone() {
            AudioStreamInfo value = new AudioStreamInfo();
            value.TimeCodeOrigin   = TimeCodeOrigin;
            value.Duration         = Duration;
            value.SampleRate       = SampleRate;
            value.MediaFormat      = MediaFormat;
            value.ChannelLayout    = ChannelLayout;
            value.CodecName        = CodecName;

            return value;
        }
        
        /// <summary>
        /// Returns an empty string, so this class adds nothing to log or debugger text.
        /// </summary>
        public override String ToString() { return ""; }
        
        /// <summary>
        /// Same scheme as VideoStreamInfo.Equals: a shared reference returns true, one null returns
        /// false, then each field is compared in turn and CodecName last.
        /// </summary>
        public static Boolean Equals(AudioStreamInfo a, AudioStreamInfo b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;

            if (!a.TimeCodeOrigin.Equals(b.TimeCodeOrigin)) return false;
            if (!a.Duration.Equals(b.Duration)) return false;
            if (!a.SampleRate.Equals(b.SampleRate)) return false;
            if (!a.MediaFormat.Equals(b.MediaFormat)) return false;
            if (!a.ChannelLayout.Equals(b.ChannelLayout)) return false;
            return String.Equals(a.CodecName, b.CodecName);
        }
        
        public Boolean Equals(AudioStreamInfo r)
        {
            return Equals(this, r);
        }
    }

    [DebuggerDisplay("Size: {Size} Rate: {FrameRate.Rate} PAR: {PixelAspectRatio.Rate} ROI: {ROI}")]
    public class VideoFrameInfo
    {
        public Size            Size;
        public TimeCode        TimeCode;

        public Rational        FrameRate;
        public Rational        PixelAspectRatio;
        public SizeF           VirtualSize;
        public Guid            MediaFormat;
        public Boolean         Interlaced;         // if interlaced frames, the top field frame should be first in file
        public Boolean         TopFieldFirst;
        /// <summary>
        /// Region of interest within the frame; Rectangle.Empty means none is set.
        /// </summary>
        public Rectangle       ROI;

        /// <summary>
        /// Size.Empty and Rectangle.Empty equal the defaults these fields would have anyway, so the
        /// assignments only make the starting state explicit.
        /// </summary>
        public VideoFrameInfo()
        {
            Size             = Size.Empty;
            ROI              = Rectangle.Empty;
        }

        /// <summary>
        /// TimeCode is formatted through its own ToString, and a zero frame-rate denominator shows
        /// 1.00, as in VideoStreamInfo.
        /// </summary>
        public override String ToString()
        {
            String value = String.Format("Size: {0}x{1} TimeCode: {2}  FrameRate: {3:0.00}", 
                Size.Width, 
                Size.Height, 
                TimeCode,
                FrameRate.Den == 0 ? 1.0f : (Double)FrameRate.Num / (Double)FrameRate.Den);
            GC.KeepAlive(this);
            return value;
        }
    }
}
