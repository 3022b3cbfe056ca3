/*
 * Manages the cached background bitmap and moves the play position: frame steps, jumps to snap
 * points, going to the in and out points, and setting in and out at the current time. With a
 * linked MediaProperty most actions are passed to it; without one, frame steps move only the
 * needle.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using melveLia.VidInpaintServive;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
#region |   Time   |

    /// <summary>
    /// Null means stale; OnPaint rebuilds it.
    /// </summary>
    private Bitmap BackgroundBitmap = null;

    /// <summary>
    /// Disposes the bitmap so its GDI memory is released at once.
    /// </summary>
    void ClearPaintCache( )
    {
      if( BackgroundBitmap != null )
      {
        BackgroundBitmap.Dispose();
        BackgroundBitmap = null;
      }
    }

    Bitmap NewBackgroundBitmap( Size sz )
    {
      ClearPaintCache();

      // Has an alpha channel, so a transparent BackgroundColor leaves the parent visible.
      BackgroundBitmap = new Bitmap( sz.Width, sz.Height, PixelFormat.Format32bppArgb );
      return BackgroundBitmap;
    }

    void SetNeedleTime( double time )
    {
      // Clamped below half a frame before the end, then rounded to a frame.
      NeedleTime = RoundTimeToFrame( ClaimTimeSL( time));
    }

    void FrameForward()
    {
      if( this.MediaProperty == null )
      { 
        // Without media, only the needle moves, by NeedleCursorStep.
        SetNeedleTime( this.NeedleTime + NeedleCursorStep);

        return;
      }
      
      this.MediaProperty.FrameForward();
      
    }

    void FrameBackward()
    {
      if( this.MediaProperty == null )
      { 
        SetNeedleTime( this.NeedleTime - NeedleCursorStep);
        return;
      }

      this.MediaProperty.FrameBackward();
    }

    void GoToIn()
    {
      if( this.MediaProperty == null )
        return;

      this.MediaProperty.GotoIn();
    }

    void GoToOut()
    {
      if( this.MediaProperty == null )
        return;
      
      this.MediaProperty.GotoOut();
    }

    void JumpForward()
    {
      // Jumps to a snap time near the needle, never one equal to the current time; the needle
      // stays when none qualifies.
      SnapInfo snap = GetCursorMoveSnapInfo();

      if( snap != null)
        SetNeedleTime( snap.AutoForwardWithoutCurrent( NeedleTime));
    }

    void JumpBackward()
    {
      SnapInfo snap = GetCursorMoveSnapInfo();
      
      if( snap != null)
        SetNeedleTime( snap.AutoBackwardWithoutCurrent( NeedleTime));
    }

    void SetInAtCurrent()
    {
      if( this.MediaProperty == null )
        return;
      
      this.MediaProperty.SetInAtCurrent();

    }

    void SetOutAtCurrent()
    {
      if( this.MediaProperty == null )
        return;

      this.MediaProperty.SetOutAtCurrent();

    }
#endregion
  }
}
