using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
  public static class DsVanilla
  {
    #region MediaTypeVideoInfo

    /// <summary>
    /// A mixture of VideoInfoHeader and VideoInfoHeader2 for a common debugging purpose or anything you want.
    /// Read from an AMMediaType.
    /// </summary>
    [DebuggerDisplay("{Text}")]
    public sealed class MediaTypeVideoInfo
    {
      public bool SourceRectDefined;
      /// <summary>
      /// Source rectangle for the source/target rectangles control what part of the source video bitmap is rendered.
      /// </summary>
      public Rectangle SourceRect;
      public bool TargetRectDefined;
      /// <summary>
      /// Target rectangle for the source/target rectangles control what part of the source video bitmap is rendered.
      /// In MSDN documented as ignored, but in fact used by at least some video renderers. At least until they turn it into some bogus 16x16 something.
      /// A good workaround is to ignore that and use the BmiHeader.Width and BmiHeader.Height to determine the desitination bitmap dimensions.
      /// </summary>
      public Rectangle TargetRect;
      public bool BitRateDefined;
      /// <summary>
      /// Approximate bit data rate of the video stream
      /// </summary>
      public int BitRate;
      public bool BitErrorRateDefined;
      /// <summary>
      /// Data error rate 
      /// </summary>
      public int BitErrorRate;
      public bool AvgTimePerFrameDefined;
      /// <summary>
      /// Desired average display time of the video frames in 100ns units.
      /// </summary>
      public long AvgTimePerFrame;

      /// <summary>
      /// Set if InterlaceFlags is valid.
      /// </summary>
      public bool InterlaceFlagsDefined;
      /// <summary>
      /// Bit flags for interlace settings
      /// </summary>
      public AMInterlace InterlaceFlags;
      /// <summary>
      /// Set if CopyProtectFlags is valid.
      /// </summary>
      public bool CopyProtectFlagsDefined;
      /// <summary>
      /// Restrictions on the protection of the video
      /// </summary>
      public AMCopyProtect CopyProtectFlags;
      /// <summary>
      /// Set if PictAspectRatioX and PictAspectRatioY is valid.
      /// </summary>
      public bool PictAspectRatioDefined;
      /// <summary>
      /// X dimension of picture aspect ratio, e.g. 16 for 16x9 display Stored as AR_X * 1048576 in headers
      /// </summary>
      public int PictAspectRatioX;
      /// <summary>
      /// Y dimension of picture aspect ratio, e.g. 9 for 16x9 display  Stored as AR_Y * 1048576 in headers
      /// </summary>
      public int PictAspectRatioY;
      /// <summary>
      /// Set if ControlFlags is valid.
      /// </summary>
      public bool ControlFlagsDefined;
      /// <summary>
      /// Flag word to indicate useful global information. Thin extension in _VIDEOINFOHEADER2
      /// </summary>
      public AMControl ControlFlags;
      /// <summary>
      /// Set if the BmiHeaderxxx fields are present.
      /// </summary>
      public bool BmiHeaderDefined;
      /// <summary>
      /// Number of bytes required by the structure
      /// </summary>
      public int BmiHeaderSize;
      /// <summary>
      /// Width of the bitmap in pixels. This field should not contain 0.
      /// </summary>
      public int BmiHeaderWidth;
      /// <summary>
      /// Height of the bitmap in pixels. If biHeight is positive, the bitmap is a bottom-up DIB. If negative it is a top-down DIB. 
      /// This field should not contain 0.
      /// </summary>
      public int BmiHeaderHeight;
      /// <summary>
      /// Number of color planes. Must be set to 1. This field should be 1.
      /// </summary>
      public int BmiHeaderPlanes;
      /// <summary>
      /// Number of bits per pixel. This field should be greater than 0.
      /// </summary>
      public int BmiHeaderBitCount;
      /// <summary>
      /// Type of compression for an uncompressed bitmap (biBitCount member set to 16, 24, or 32). 
      /// Set to BI_RGB (0) or BI_BITFIELDS (3).
      /// For 16-bpp bitmaps, if biCompression equals BI_RGB, the format is always RGB 555. 
      /// If biCompression equals BI_BITFIELDS, the format is BMSK_RGB (5-6-5) or V0x02 (5-5-5), as specified by the dsBitfields member.
      /// For 24-bpp and 32-bpp bitmaps, if biCompression equals BI_RGB, the format is RGB 888. 
      /// If biCompression equals BI_BITFIELDS, the format is BMSK_RGB or V0x02, as specified by the dsBitfields member.
      /// </summary>
      public int BmiHeaderCompression;
      /// <summary>
      /// Size, in bytes, of the image. This may be set to zero for uncompressed RGB bitmaps.
      /// </summary>
      public int BmiHeaderImageSize;
      /// <summary>
      /// Horizontal resolution, in pixels per meter, of the target device for the bitmap. An application can use this value to select a bitmap from a 
      /// resource group that best matches the characteristics of the current device.
      /// </summary>
      public int BmiHeaderXPelsPerMeter;
      /// <summary>
      /// Vertical resolution, in pixels per meter, of the target device for the bitmap. An application can use this value to select a bitmap from a 
      /// resource group that best matches the characteristics of the current device.
      /// </summary>
      public int BmiHeaderYPelsPerMeter;
      /// <summary>
      /// Number of color indices in the color table that are actually used by the bitmap.
      /// This field specifies the number of color table entries that the bitmap uses. 
      /// If biClrUsed is nonzero, it specifies the actual number of color table entries (and corresponding RGB VIDEO structures) present in the color table, 
      /// and the colors in the table have been computed so that the bitmap app looks good in the display mode in which it is running. 
      /// If biClrUsed is 0, the bitmap uses the maximum number of colors corresponding to the value of the biBitCount member for the compression 
      /// mode specified by biCompression. Windows uses biClrUsed only to optimize performance when the bitmap uses less than 256 colors 
      /// and is running on a 256-color system. If biClrUsed is 0 and the bitmap is running on a 256-color system, Windows must do a lot of 
      /// color translation (mapping from the color indices in the DIB to the color indices in the destination DC’s palette which will be set to the system palette).
      /// </summary>
      public int BmiHeaderClrUsed;
      /// <summary>
      /// Number of color indices that are considered important for displaying the bitmap. If this value is zero, all colors are important.
      /// </summary>
      public int BmiHeaderClrImportant;

      /// <summary>
      /// Gets the preferred bitmap size for video rendering. 
      /// </summary>
      public Size UseableTargetPixelSize
      {
        get
        {
          // TargetRect is preferred, but renderers may leave it empty, so the bitmap header size
          // is used when either side is zero or negative.
          Size ret = TargetRect.Size;
          if (BmiHeaderDefined)
          {
            if (ret.Width <= 0 || ret.Height <= 0)
            {
              // A negative biHeight marks a top-down bitmap, so its absolute value is the real
              // height; for example 640 by -480 gives 640x480.
              ret = new Size(BmiHeaderWidth, Math.Abs(BmiHeaderHeight));
            }
          }

          return ret;
        }
      }

      /// <summary>
      /// Returns Text from ToString.
      /// </summary>
      public string Text { get { return ToString(); } }

      /// <summary>
      /// Shortcut method for reading FrameRate directly.
      /// </summary>
      public decimal FrameRate
      {
        get
        {
          // A missing or non-positive frame time yields 0 rather than dividing by zero or giving a
          // negative rate.
          if (AvgTimePerFrameDefined == true && AvgTimePerFrame > 0)
          {
            // AvgTimePerFrame is in 100 ns units, so 333667 gives about 29.97 frames per second
            // and 400000 gives exactly 25.
            return 10000000m / AvgTimePerFrame; // 10000000 100ns in a second
          }

          return 0m;
        }
      }

      /// <summary>
      /// Masking keeps only the low bits, so stray high bits in native flag words do not produce
      /// undefined enum values.
      /// </summary>
      internal static int CorrectEnum(int value, int mask)
      {
        return value & mask;
      }

      private static void ReadFrom(MediaTypeVideoInfo mi, BitmapInfoHeader bih)
      {
        mi.BmiHeaderDefined = true;
        mi.BmiHeaderSize = bih.Size;
        mi.BmiHeaderWidth = bih.Width;
        mi.BmiHeaderHeight = bih.Height;
        mi.BmiHeaderPlanes = bih.Planes;
        mi.BmiHeaderBitCount = bih.BitCount;
        mi.BmiHeaderCompression = bih.Compression;
        mi.BmiHeaderImageSize = bih.ImageSize;
        mi.BmiHeaderXPelsPerMeter = bih.XPelsPerMeter;
        mi.BmiHeaderYPelsPerMeter = bih.YPelsPerMeter;
        mi.BmiHeaderClrUsed = bih.ClrUsed;
        mi.BmiHeaderClrImportant = bih.ClrImportant;
      }

      private static void ReadFrom(MediaTypeVideoInfo mi, VideoInfoHeader vh)
      {
        // The bitmap header is read first and sets BmiHeaderDefined; VideoInfoHeader has no
        // interlace, aspect-ratio or control fields, so their Defined flags stay false.
        ReadFrom(mi, vh.BmiHeader);
        mi.SourceRectDefined = true;
        mi.SourceRect = vh.SrcRect.ToRectangle();
        mi.TargetRectDefined = true;
        mi.TargetRect = vh.TargetRect.ToRectangle();
        mi.BitRateDefined = true;
        mi.BitRate = vh.BitRate;
        mi.BitErrorRateDefined = true;
        mi.BitErrorRate = vh.BitErrorRate;
        mi.AvgTimePerFrameDefined = true;
        mi.AvgTimePerFrame = vh.AvgTimePerFrame;
      }

      private static void ReadFrom(MediaTypeVideoInfo mi, VideoInfoHeader2 vh)
      {
        // This shares the BitmapInfoHeader reader with the VideoInfoHeader path, so both formats
        // fill the Bmi fields the same way.
        ReadFrom(mi, vh.BmiHeader); // Including BitmapInfoHeader
        mi.SourceRectDefined = true;
        mi.SourceRect = vh.SrcRect.ToRectangle();
        mi.TargetRectDefined = true;
        // MSDN: (width/height in rcTarget is ignored when connecting IPins)
        mi.TargetRect = vh.TargetRect.ToRectangle();
        mi.BitRateDefined = true;
        mi.BitRate = vh.BitRate;
        mi.BitErrorRateDefined = true;
        mi.BitErrorRate = vh.BitErrorRate;
        mi.AvgTimePerFrameDefined = true;
        mi.AvgTimePerFrame = vh.AvgTimePerFrame;
        mi.InterlaceFlagsDefined = true;
        // The interlace flags are masked to their low 8 bits.
        mi.InterlaceFlags = (AMInterlace)CorrectEnum((int)vh.InterlaceFlags, 255);
        mi.CopyProtectFlagsDefined = true;
        // Only bit 0 of the copy-protection flags is kept.
        mi.CopyProtectFlags = (AMCopyProtect)CorrectEnum((int)vh.CopyProtectFlags, 1);
        mi.PictAspectRatioDefined = true;
        // These values are copied as they are, so X and Y may be, for example, 16 and 9.
        mi.PictAspectRatioX = vh.PictAspectRatioX;
        mi.PictAspectRatioY = vh.PictAspectRatioY;
        mi.ControlFlagsDefined = true;
        // The control flags are masked to their low three bits.
        mi.ControlFlags = (AMControl)CorrectEnum((int)vh.ControlFlags, 7);
      }

      /// <summary>
      /// Returns a human readable overview. Not intended to be comprehensive. Used for debugging.
      /// </summary>
      /// <returns>A human readable one liner about the video information</returns>
      public override string ToString()
      {
        Size sz = UseableTargetPixelSize;
        // The fields are printed even when their Defined flag is false, so an undefined field
        // appears as 0; for example "720x576 <compression> 16bits 400000ns/f 4/3".
        return String.Format("{0}x{1} {2} {3}bits {4}ns/f {5}/{6} ",
          sz.Width, sz.Height,
          DsToString.BmhCompression(BmiHeaderCompression), BmiHeaderBitCount,
          AvgTimePerFrame, PictAspectRatioX, PictAspectRatioY);
      }

      /// <summary>
      /// Reads a new MediaTypeVideoInfo struct from a media type.
      /// </summary>
      /// <param name="mediaType">The mediaType to read from.</param>
      /// <returns>A new. filled up MediaTypeVideoInfo struct. Or null if mediaType has no format or isnt a video type.</returns>
      public static MediaTypeVideoInfo From(AMMediaType mediaType)
      {
        MediaTypeVideoInfo mvi = null;

        // A null format block means there is nothing to read; the result is then null, not an
        // empty object.
        if (mediaType.formatPtr != IntPtr.Zero)
        {
          // Only VideoInfo2 and VideoInfo are recognised; any other format type, including audio,
          // returns null.
          if (mediaType.formatType == DirectShowLib.FormatType.VideoInfo2)
          {
            // PtrToStructure copies the native block into a managed struct, so the result does not
            // depend on the media type's memory once it is freed.
            VideoInfoHeader2 vi = (VideoInfoHeader2)Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader2));
            mvi = new MediaTypeVideoInfo();
            ReadFrom(mvi, vi);
          }
          else if (mediaType.formatType == DirectShowLib.FormatType.VideoInfo)
          {
            VideoInfoHeader vi = (VideoInfoHeader)Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader));
            mvi = new MediaTypeVideoInfo();
            ReadFrom(mvi, vi);
          }
        }

        return mvi;
      }
    }
    #endregion
  }
}
