using System.Drawing.Imaging;
namespace melveLia.MedullaClr;

/// <summary>
/// This helper class let you save the desktop image as a Bitmap instance. So whether you like to save it to a file or do some processing like finding a certain color on the desktop, that's the way to go.
/// </summary>
public unsafe partial class DesktopBitmap :
    IDisposable
{
    /// <summary>
    /// Handle of the desktop window
    /// </summary>
    HWND__* mDesktopHwnd;

    /// <summary>
    /// Device context of the desktop window
    /// </summary>
    HDC__* mDesktopHDC;

    void HandledFinalize()
    {
        Cleanup();
    }

    void HandledDispose()
    {
        Cleanup();
    }

    public DesktopBitmap()
    {
        mDesktopHwnd = null;
        mDesktopHDC = null;
    }
    
    /// <summary>
    /// Returns a color on given position, sampled in a square of rectSize pixels.
    /// </summary>
    /// <param name="position"></param>
    /// <param name="rectSize"></param>
    /// <returns></returns> 
    public Color ColorAt(
        Point position, 
        int rectSize)
    {
        Size size = new Size(rectSize,rectSize);
        // Uses a square sampling area; rectSize 3 samples a 3×3 pixel block around the position.
        Color l_return = ColorAt(position,size);
        GC.KeepAlive(this);

        return l_return;
    }

    void Cleanup()
    {
        var ptr = mDesktopHDC;
        // The device context is released only if one was acquired. Both handles are cleared
        // afterwards so a second Cleanup does nothing.
        if (ptr != null)
            MedullaGlobals.ReleaseDC(mDesktopHwnd, ptr);
        mDesktopHwnd = null;
        mDesktopHDC = null;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            Cleanup();
        else
            Cleanup();
    }

    public void Dispose()
    {
        Dispose(true);

        // Finalization is not needed after an explicit Dispose, since Cleanup has already run.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
