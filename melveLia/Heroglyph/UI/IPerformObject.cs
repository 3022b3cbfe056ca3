/*
 * Performable object with a write-only parameter, a settable video format and a Perform action.
 */
namespace melveLia.Heroglyph.UI
{
    public interface IPerformObject
    {
        object PerformObjectParam { set; }

        melveLia.UI.Video.VideoFormat VideoFormat { get; set;}

        void Perform();
    }

}
