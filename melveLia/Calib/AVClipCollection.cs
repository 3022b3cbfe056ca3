/*
 * Adds file-name lookup to the clip container. Both methods run Find with a predicate comparing
 * FileName by string ==, which is exact and case-sensitive. ContainsFileName is true whenever that
 * search returns a clip rather than null.
 */
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.Calib
{
    public interface IAVClipCollection : IContainerCollection<AVClip>
    {
        bool ContainsFileName(string fileName);

        AVClip FindByFileName(string fileName);
    };

    public class AVClipCollection : ContainerCollection<AVClip>, IAVClipCollection
    {
        public bool ContainsFileName(string fileName)
        {
            return null != Find(delegate(AVClip clip) { return clip.FileName == fileName; });
        }

        public AVClip FindByFileName(string fileName)
        {
            return Find(delegate(AVClip clip) { return clip.FileName == fileName; });
        }
    }
}
