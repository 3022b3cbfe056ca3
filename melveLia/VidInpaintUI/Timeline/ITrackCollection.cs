using melveLia.pSystemClr.ContainerClr;

namespace melveLia.VidInpaintUI.Timeline
{
    /// <summary>
    /// The tracks of a timeline track bin.
    /// </summary>
    public interface ITrackCollection : IContainerCollection<Track>
    {
    }
}
