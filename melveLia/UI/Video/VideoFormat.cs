/*
 * Describes one video format by frame size, frame rate, pixel aspect ratio, classification and
 * field order, and derives from these the size a frame takes when shown with square pixels or
 * scaled down for editing. Static helpers test whether a size, rate or aspect value is in range,
 * and separate helpers clamp values into a range. Static properties build the predefined formats,
 * and the group properties build arrays of them by reading those properties. Each read therefore
 * yields fresh instances that callers may change without affecting later reads.
 * VideoFormatCollection holds such formats as a typed collection.
 */
using System;
using System.Drawing;
using System.Diagnostics;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Video {
  /// <summary>
  /// The defaults describe a 1x1, 1 FPS, square-pixel Custom format with null text and no field
  /// order, and this default object passes Valid.
  /// </summary>
  [DebuggerDisplay("Text={Text},{Resolution},FPS={FramesPerSecond},PAR={PixelRatioAspect},CF={Classification},Field={FieldOrder}")]
  public class VideoFormat {
    //: Text
    private string mText = null;
    //: Resolution
    private Size mResolution = new Size(1,1);
    //: Frames per second
    private decimal mFramesPerSecond = 1;
    //: Pixel ratio aspect
    private decimal mPixelAspectRatio = 1;
    //: Classification
    private FormatClassification mClassification = FormatClassification.Custom;
    //: Field order
    private VideoFieldOrder mFieldOrder = VideoFieldOrder.None;


    public VideoFormat() {
    }
    /// <summary>
    /// Sets every field except FieldOrder, which keeps None; the shorter overloads below pass 1 for
    /// a missing rate or aspect and Custom for the classification.
    /// </summary>
    public VideoFormat(string text, Size resolution, decimal framesPerSecond, decimal pixelAspectRatio, FormatClassification classification) {
      mText = text;
      mResolution = resolution;
      mFramesPerSecond = framesPerSecond;
      mPixelAspectRatio = pixelAspectRatio;
      mClassification = classification;
    }
    public VideoFormat(string text, Size resolution) : this(text, resolution, 1, 1, FormatClassification.Custom) {
    }
    public VideoFormat(string text, Size resolution, decimal framesPerSecond) : this(text, resolution, framesPerSecond, 1, FormatClassification.Custom) {
    }
    public VideoFormat(string text, Size resolution, decimal framesPerSecond, decimal pixelAspectRatio) : this(text, resolution, framesPerSecond, pixelAspectRatio, FormatClassification.Custom) {
    }

    public string Text {
      [DebuggerStepThrough]
      get { return mText; }
      set { mText = value; }
    }
    public Size Resolution {
      [DebuggerStepThrough]
      get { return mResolution; }
      set { mResolution = value; }
    }
    public int Width {
      [DebuggerStepThrough]
      get { return mResolution.Width; }
    }
    public int Height {
      [DebuggerStepThrough]
      get { return mResolution.Height; }
    }
    /// <summary>
    /// Stored width scaled by the pixel aspect ratio, rounded half up by adding 0.5 before the
    /// truncating cast; for DV PAL, 720 * 1.0940 = 787.68, plus 0.5 gives 788.18, so 788.
    /// </summary>
    public int ScreenWidth {
      [DebuggerStepThrough]
      get { return (int)(Width * PixelRatioAspect + 0.5M); }
    }
    /// <summary>
    /// Height is left unscaled, so only the horizontal axis carries the aspect correction.
    /// </summary>
    public int ScreenHeight {
      [DebuggerStepThrough]
      get { return Height; }
    }
    public Size ScreenResolution {
      [DebuggerStepThrough]
      get { return new Size(ScreenWidth, ScreenHeight); }
    }
    /// <summary>
    /// Shrinks one axis instead of widening the other, so the result never exceeds the stored size
    /// when the ratio is positive.
    /// </summary>
    public Size EditingDownResolution {
      [DebuggerStepThrough]
      get { 
        // Ratio 1 or more divides the height: DV PAL gives 576 / 1.0940 ≈ 526.51, rounded to 527,
        // so 720x527. Below 1 the width is scaled instead: DV NTSC gives 720 * 0.9091 = 654.552,
        // rounded to 655, so 655x480.
        if(PixelRatioAspect >= 1.0M)
          return new Size(Width, (int)(Height / PixelRatioAspect + 0.5M));
        else
          return new Size((int)(Width * PixelRatioAspect + 0.5M), Height);
      }
    }
    public decimal FramesPerSecond {
      [DebuggerStepThrough]
      get { return mFramesPerSecond; }
      set { mFramesPerSecond = value; }
    }
    public decimal PixelRatioAspect {
      [DebuggerStepThrough]
      get { return mPixelAspectRatio; }
      set { mPixelAspectRatio = value; }
    }
    public FormatClassification Classification {
      [DebuggerStepThrough]
      get { return mClassification; }
      set { mClassification = value; }
    }
    public VideoFieldOrder FieldOrder {
      [DebuggerStepThrough]
      get { return mFieldOrder; }
      set { mFieldOrder = value; }
    }
    /// <summary>
    /// True only when all three range checks pass; text, classification and field order are not
    /// checked.
    /// </summary>
    public bool Valid {
      [DebuggerStepThrough]
      get { return ResolutionValid(Resolution) && FramesPerSecondValid(FramesPerSecond) && PixelRatioAspectValid(PixelRatioAspect); }
    }

    /// <summary>
    /// Zero or negative in either dimension fails; there is no upper limit.
    /// </summary>
    public static bool ResolutionValid(Size sz) {
      return sz.Width > 0 && sz.Height > 0;
    }
    /// <summary>
    /// Both bounds are exclusive, so 0 fails and any positive rate below one billion passes.
    /// </summary>
    public static bool FramesPerSecondValid(decimal value) {
      return value > 0 && value < 1000000000;
    }
    /// <summary>
    /// Exclusive bounds: 0 and 100 both fail, 99.99 passes.
    /// </summary>
    public static bool PixelRatioAspectValid(decimal value) {
      return value > 0 && value < 100;
    }

    /// <summary>
    /// Raises each dimension below 1 to 1 and leaves larger values alone, so (0, -5) becomes (1, 1)
    /// and (1920, 0) becomes (1920, 1).
    /// </summary>
    public static Size ValidateResolution(Size sz) {
      return new Size(Math.Max(sz.Width, 1), Math.Max(sz.Height, 1));
    }
    /// <summary>
    /// Clamps into 0.000001 to 1000000 inclusive; 0 becomes 0.000001 and 5000000 becomes 1000000.
    /// </summary>
    public static decimal ValidateFramesPerSecond(decimal value) {
      return Math.Min(Math.Max(value, 0.000001M), 1000000);
    }
    public static decimal ValidatePixelRatioAspect(decimal value) {
      // Clamps into 0.01 to 100 inclusive; 0 becomes 0.01 and 250 becomes 100.
      return Math.Min(Math.Max(value, 0.01M), 100);
    }

    #region Predefined formats
    /// <summary>
    /// Every predefined format property constructs a new instance on each access, so editing a
    /// returned object never changes what the next read returns.
    /// </summary>
    public static VideoFormat FormatDvPal {
      get { return new VideoFormat("DV PAL", new Size(720, 576), 25.0M, 1.0940M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvPalWide {
      get { return new VideoFormat("DV PAL Wide", new Size(720, 576), 25.0M, 1.4587M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvPalSquare {
      get { return new VideoFormat("DV PAL Square", new Size(786, 576), 25.0M, 1.0M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvPalWideSquare {
      get { return new VideoFormat("DV PAL Wide Square", new Size(1048, 576), 25.0M, 1.0M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvNtsc {
      get { return new VideoFormat("DV NTSC", new Size(720, 480), 29.97M, 0.9091M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvNtscWide {
      get { return new VideoFormat("DV NTSC Wide", new Size(720, 480), 29.97M, 1.2121M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvNtscSquare {
      get { return new VideoFormat("DV NTSC Square", new Size(652, 480), 29.97M, 1.0M, FormatClassification.DV); }
    }
    public static VideoFormat FormatDvNtscWideSquare {
      get { return new VideoFormat("DV NTSC Wide Square", new Size(872, 480), 29.97M, 1.0M, FormatClassification.DV); }
    }
    public static VideoFormat FormatHdv1080i25 {
      get { return new VideoFormat("HDV 1080i 25", new Size(1440, 1080), 25.0M, 1.33333M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv1080i30 {
      get { return new VideoFormat("HDV 1080i 30", new Size(1440, 1080), 29.97M, 1.33333M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv1080p24 {
      get { return new VideoFormat("HDV 1080p 24", new Size(1440, 1080), 23.976M, 1.33333M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv1080p25 {
      get { return new VideoFormat("HDV 1080p 25", new Size(1440, 1080), 25.0M, 1.33333M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv1080p30 {
      get { return new VideoFormat("HDV 1080p 30", new Size(1440, 1080), 29.97M, 1.33333M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv720p24 {
      get { return new VideoFormat("HDV 720p 24", new Size(1280, 720), 23.976M, 1.0M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv720p25 {
      get { return new VideoFormat("HDV 720p 25", new Size(1280, 720), 25.0M, 1.0M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHdv720p30 {
      get { return new VideoFormat("HDV 720p 30", new Size(1280, 720), 29.97M, 1.0M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHd1080i25 {
      get { return new VideoFormat("HD 1080i 25", new Size(1920, 1080), 25.0M, 1.0M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHd1080i30 {
      get { return new VideoFormat("HD 1080i 30", new Size(1920, 1080), 29.97M, 1.0M, FormatClassification.HD); }
    }
    public static VideoFormat FormatHd1080p24 {
      get { return new VideoFormat("HD 1080p 24", new Size(1920, 1080), 23.976M, 1.0M, FormatClassification.HD); }
    }
    public static VideoFormat FormatMobileVga {
      get { return new VideoFormat("Mobile VGA", new Size(640, 480), 15.0M, 1.0M, FormatClassification.Mobile); }
    }
    public static VideoFormat FormatMobileCif {
      get { return new VideoFormat("Mobile CIF", new Size(352, 288), 15.0M, 1.0M, FormatClassification.Mobile); }
    }

    /// <summary>
    /// Each group array is built anew from the single-format properties, so its elements are also
    /// fresh instances.
    /// </summary>
    public static VideoFormat[] DvPalFormats {
      get { 
        return new VideoFormat[] { 
          FormatDvPal, 
          FormatDvPalWide, 
          FormatDvPalWideSquare }; 
      }
    }
    public static VideoFormat[] DvNtscFormats {
      get { 
        return new VideoFormat[] { 
          FormatDvNtsc, 
          FormatDvNtscWide, 
          FormatDvNtscWideSquare }; 
      }
    }
    public static VideoFormat[] Hdv1080Formats {
      get {
        return new VideoFormat[] {
          FormatHdv1080i25, 
          FormatHdv1080i30, 
          FormatHdv1080p24, 
          FormatHdv1080p25, 
          FormatHdv1080p30 }; 
      }
    }
    public static VideoFormat[] Hdv720Formats {
      get { 
        return new VideoFormat[] {
          FormatHdv720p24, 
          FormatHdv720p25, 
          FormatHdv720p30 }; 
      }
    }
    public static VideoFormat[] Hd1080Formats {
      get { 
        return new VideoFormat[] {
          FormatHd1080i25, 
          FormatHd1080i30, 
          FormatHd1080p24 }; 
      }
    }
    public static VideoFormat[] MobileFormats {
      get { 
        return new VideoFormat[] { 
          FormatMobileVga, 
          FormatMobileCif }; 
        }
    }
    /// <summary>
    /// Lists PAL and NTSC entries alternately, pairing each PAL variant with its NTSC counterpart.
    /// </summary>
    public static VideoFormat[] DvFormats { 
      get { 
        return new VideoFormat[] { 
          FormatDvPal, 
          FormatDvNtsc, 
          FormatDvPalWide, 
          FormatDvNtscWide, 
          FormatDvPalWideSquare, 
          FormatDvNtscWideSquare }; 
      }
    }
    #endregion

    /// <summary>
    /// Builds the copy through the five-argument constructor from text, resolution, rate, aspect
    /// and classification.
    /// </summary>
    public VideoFormat Clone() {
      return new VideoFormat(Text, Resolution, FramesPerSecond, PixelRatioAspect, Classification);
    }
    public override string ToString() {
      return string.Format("{0} {1} FPS={2}, PAR={3}", Text, Resolution, FramesPerSecond, PixelRatioAspect);
    }

    /// <summary>
    /// Adds the base hash to the hashes of text (only when non-empty), resolution, rate and aspect;
    /// classification and field order add nothing, and the sums wrap on overflow in the default
    /// unchecked context.
    /// </summary>
    public override int GetHashCode() {
      int hash = base.GetHashCode();
      if(!string.IsNullOrEmpty(Text)) hash += Text.GetHashCode();
      hash += Resolution.GetHashCode();
      hash += FramesPerSecond.GetHashCode();
      hash += PixelRatioAspect.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Two nulls count as equal, exactly one null as unequal. Otherwise sizes must match exactly
    /// and aspect ratios may differ by less than 0.01: 1.0940 against 1.1 differs by 0.006 and
    /// matches, while DV PAL against DV PAL Square fails on width, 720 against 786.
    /// </summary>
    public static bool EqualResolutionWithAspect(VideoFormat a, VideoFormat b) {
      if(a == null && b == null) 
        return true;
      if(a != null && b != null && 
        a.Resolution == b.Resolution && 
        Math.Abs(a.PixelRatioAspect - b.PixelRatioAspect) < 0.01M) {
          return true;
      }
      return false;
    }

  } // class VideoFormat


  /// <summary>
  /// Adds no members of its own; all behaviour comes from TypedCollection specialised for
  /// VideoFormat.
  /// </summary>
  public class VideoFormatCollection : TypedCollection<VideoFormat> {
    public VideoFormatCollection() {
    }
  } // class VideoFormatCollection  

}
