/*
 * Typed list of video wall grids; adds no members of its own.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using ComponentFactory.Krypton.Toolkit;
namespace melveLia.UI.Video {
    public class VideoWallGridCollection : TypedCollection<VideoWallGrid> {
    }
}
