using System.Collections.Generic;
using System.Xml.Serialization;

using System.Windows.Forms;
using System.IO;
using System;

namespace  melveLia.SMUtil {

/// <summary>
/// This class is realizing the facade pattern, masking the mechanics
/// of uploading large video files.
/// </summary>
public class Uploader {

  private VideoCollection mVideos = new VideoCollection();
  public VideoCollection Videos {
    [System.Diagnostics.DebuggerStepThrough]
    get { return mVideos; }
  }

  virtual public void Setup() {
    return;
  }

  /// <summary>
  /// Start Uploading
  /// </summary>
  virtual public void Start() {
    return;
  }

  /// <summary>
  /// If Upload is running this function aborts the upload operation.
  /// </summary>
  virtual public void Abort() {
    return;
  }

  /// <summary>
  /// Updates the current status of the upload.
  /// </summary>
  virtual public void Update() {
    return;
  }

  /// <summary>
  /// A missing or unreadable file reports size 0 instead of throwing.
  /// </summary>
  public virtual long GetFileSize(string fileName) {
    try {
      return new FileInfo(fileName).Length;
    } catch(Exception) {
      return 0;
    }
  }

  /// <summary>
  /// Xml files with a list of files to upload are passed on the command
  /// line. This information is stored in the Videos collection.
  /// </summary>
  public void InterpretCommandLineArgs() {
    try {
      var arguments = Environment.GetCommandLineArgs();
      // Index 0 is the program path, so scanning starts at 1.
      for (int i = 1;i<arguments.Length;i++) {
        // Only existing files ending exactly in ".xml" are read; other arguments are ignored.
        if (Path.GetExtension(arguments[i])==".xml" && File.Exists(arguments[i])) {
          // Videos from several XML files are appended in command-line order.
          Videos.AddRange(VideoCollection.Load(arguments[i]));
        }
      }
    } catch(Exception e) {
      MessageBox.Show(e.Message);
    }
  }


  public virtual UploadStatus Status {
    get {
      return UploadStatus.Undefined;
    }
  }

  public virtual int UploadingFileIndex {
    get {
      return -1;
    }
  }
  public virtual long UploadedFileSize {
    get {
      return 0;
    }
  }
}


}
