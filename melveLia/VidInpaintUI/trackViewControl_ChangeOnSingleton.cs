/*
 * Copies the global setting for showing the frame span beside the needle into this control; it is
 * called at EndInit and whenever the singleton reports a property change.
 */
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
    private void UpdateFromSingleton()
    {
      this.ShowTimeSpan = MediaSingletonComponent.Singleton.TimelineShowTimeSpan;
    }
  }
}
