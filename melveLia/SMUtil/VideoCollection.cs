/*
 * Holds the list of videos to upload and the status values an upload reports. Load reads the list
 * from an XML file and turns relative file names into full paths. Save writes the list back as it
 * is, so any names that Load expanded are saved as full paths.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace melveLia.SMUtil {
public enum UploadStatus { Undefined, Ready, Running, Aborted, Completed };

  [DebuggerDisplay("{FileName}")]
  public class Video {
    public Video() {}
    public Video(string fileName, string dsc) {
      FileName    = fileName;
      Description = dsc;
    }

    public string        FileName    { get; set; }
    public string        Title       { get; set; }
    public string        Description { get; set; }
    public PrivacyStatus Privacy     { get; set; }
  }

  public class VideoCollection : List<Video> {
    public static VideoCollection Load(string settingsFileName) {
      StreamReader reader = new StreamReader(settingsFileName);
      try {
        string path = Path.GetDirectoryName(settingsFileName);
        XmlSerializer serializer = new XmlSerializer(typeof(VideoCollection));

        VideoCollection result = (VideoCollection)serializer.Deserialize(reader);
        foreach (var v in result) {
          if (!Path.IsPathRooted(v.FileName)) {
            v.FileName = Path.Combine(path, v.FileName);
          }
        }
        return result;
      } finally {
        // Closing the reader in finally frees the file even when Deserialize throws.
        reader.Close();
      }
    }

    public void Save(string settingsFileName) {
      StreamWriter writer = new StreamWriter(settingsFileName);
      try {
        XmlSerializer serializer = new XmlSerializer(typeof(VideoCollection));
        serializer.Serialize(writer, this);
      } finally {
        writer.Close();
      }
    }

  }
}
