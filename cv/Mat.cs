/*
 * Mirrors a native matrix as an opaque 96-byte value with nested 8-byte size and 24-byte step
 * blocks. AssignFrom and Destroy only forward raw pointers to Module1, so callers must supply
 * fixed or unmanaged storage.
 */
using System;

// http://docs.opencv.org/2.4/doc/tutorials/core/mat_the_basic_image_container/mat_the_basic_image_container.html#matthebasicimagecontainer


namespace cv
{
  /// <summary>
  /// cv::Mat
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=96), Microsoft.VisualC.DebugInfoInPDB, System.Runtime.CompilerServices.NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40)]
  public unsafe struct Mat
  {
    /// <summary>
    /// Only the first 8 bytes are named; the rest of the 96-byte layout is reachable only through
    /// the pointer calls below.
    /// </summary>
    private long data;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=8), System.CLSCompliant(false), Microsoft.VisualC.MiscellaneousBits(0x41), System.Runtime.CompilerServices.NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
    public struct MSize
    {
      private long data;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=24), Microsoft.VisualC.DebugInfoInPDB, System.Runtime.CompilerServices.NativeCppClass, System.CLSCompliant(false), Microsoft.VisualC.MiscellaneousBits(0x41)]
    public struct MStep
    {
      private long data;
    }

        #region operator
        // -------------------------------------------------------------
        // Copy Constructor
        // cv::Mat::Mat(const Mat &)
        [System.Runtime.CompilerServices.SpecialName]
        public static void AssignFrom(Mat* obj, Mat* src)
        {
            // Both pointers must address valid Mat storage, and the work is left entirely to
            // Module1.ahx.
            Module1.ahx(obj, src);
        }

        // Destructor
        [System.Runtime.CompilerServices.SpecialName]
        public static void Destroy(Mat *obj)
        {
            // Teardown is left to Module1.ahy.
            Module1.ahy(obj);
        }
        #endregion

    }
}
