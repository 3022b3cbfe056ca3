using melveLia.VidInpaintServive;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;


namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
  }
}
