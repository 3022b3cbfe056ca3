using System;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// A form that shows the progress of a transcoding run; MediaTranscodeProgressComponent shows
    /// one while its transcode service works and closes it at the end.
    /// </summary>
    public interface IMediaTranscodeProgressForm : IDisposable
    {
        MediaTranscodeServiceComponent MediaTranscodeService { get; set; }
        void Show(IWin32Window owner);
        void Close();
    }
}
