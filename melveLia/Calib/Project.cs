using System.IO;
using System.Xml.Serialization;
using melveLia.pProject;
using melveLia.SDK.CameraCalibrationClr;

namespace melveLia.Calib
{
    /// <summary>
    /// The project of the calibration programs: the clips of the media bin (with their cut ranges
    /// and selection), handed out as the AVClipCollection that ProjectClipsComponent reads, and
    /// the camera intrinsic. Saved and loaded as an XML file.
    /// </summary>
    public class Project : DefaultProject
    {
        public Project()
        {
            AddInterface(typeof(AVClipCollection), Clips);
        }

        public AVClipCollection Clips = new AVClipCollection();

        public CameraIntrinsic Intrinsic = CameraIntrinsic.Zero;

        public void SaveXmlFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(Project)).Serialize(writer, this);
            Saved();
        }

        public static Project LoadFromFile(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
                return (Project)new XmlSerializer(typeof(Project)).Deserialize(reader);
        }
    }
}
