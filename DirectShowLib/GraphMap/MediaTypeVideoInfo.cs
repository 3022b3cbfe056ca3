/*
 * Holds the video format details of one media type as plain properties, mirroring the video header
 * fields named in the comments below, and derives two values from them. MediaType.MediaName reads
 * UseableTargetPixelSize for the frame size it prints, and MediaType.UniqueString appends
 * UniqueString after the media name when a MediaType has this object set.
 */
using System.Diagnostics;
using System.Drawing;

namespace DirectShowLib.GraphMap
{
    [DebuggerDisplay("{UseableTargetPixelSize}")]
    public sealed class MediaTypeVideoInfo
    {
        /// <summary>
        /// RECT rcSource
        /// </summary>
        public Rectangle SourceRect { get; set; }
        /// <summary>
        /// RECT rcTarget
        /// </summary>
        public Rectangle TargetRect { get; set; }
        /// <summary>
        /// DWORD dwBitRate
        /// </summary>
        public int BitRate { get; set; }
        /// <summary>
        /// DWORD dwBitErrorRate
        /// </summary>
        public int BitErrorRate { get; set; }
        /// <summary>
        /// REFERENCE_TIME AvgTimePerFrame
        /// </summary>
        public long AvgTimePerFrame { get; set; }
        public AMInterlace InterlaceFlags {get; set;}
        public AMCopyProtect CopyProtectFlags {get; set;}
        /// <summary>
        /// DWORD dwPictAspectRatioX
        /// </summary>
        public int PictAspectRatioX { get; set; }
        /// <summary>
        /// DWORD dwPictAspectRatioY
        /// </summary>
        public int PictAspectRatioY { get; set; }
        public AMControl ControlFlags {get; set;}

        /// <summary>
        /// BITMAPINFOHEADER bmiHeader
        /// </summary>
        public int BmiHeaderSize{ get; set; }
        public int BmiHeaderWidth {get; set;}
        public int BmiHeaderHeight {get; set;}
        public int BmiHeaderPlanes {get; set;}
        public int BmiHeaderBitCount {get; set;}
        public int BmiHeaderCompression {get; set;}
        public int BmiHeaderImageSize {get; set;}
        public int BmiHeaderXPelsPerMeter {get; set;}
        public int BmiHeaderYPelsPerMeter {get; set;}
        public int BmiHeaderClrUsed {get; set;}
        public int BmiHeaderClrImportant { get; set; }

        /// <summary>
        /// Uses the target rectangle's size when both sides are positive; otherwise it falls back
        /// to the bitmap header width and the absolute header height. Example: an empty TargetRect
        /// with BmiHeaderWidth 640 and BmiHeaderHeight -480 yields 640x480.
        /// </summary>
        public Size UseableTargetPixelSize {
            get {
                Size size = TargetRect.Size;
                if (size.Width <= 0 || size.Height <= 0)
                {
                    size = new Size(BmiHeaderWidth, System.Math.Abs(BmiHeaderHeight));
                }
                return size;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public string UniqueString {
            get {
                // Unlike UseableTargetPixelSize, this keeps the signed header height, so headers
                // differing only in height sign give different keys. Example: 640, 480, bit count
                // 24, compression 0, 400000, aspect 4/3 gives "640x480:24,0 400000ns/f 4/3".
                return string.Format( "{0}x{1}:{2},{3} {4}ns/f {5}/{6}",
                        this.BmiHeaderWidth, this.BmiHeaderHeight,
                        this.BmiHeaderBitCount, this.BmiHeaderCompression,
                        this.AvgTimePerFrame,
                        this.PictAspectRatioX, this.PictAspectRatioY);
            }
        }
    }
}
