using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
    /// <summary>
    /// Lists the clips of a media bin, the exported media, in a window of its own.
    /// </summary>
    public class FormExportedMedia : KryptonForm
    {
        private MediaBinListViewControl mListView = new MediaBinListViewControl();

        public FormExportedMedia()
        {
            mListView.Dock = DockStyle.Fill;
            Controls.Add(mListView);
            ClientSize = new System.Drawing.Size(480, 360);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public MediaBinComponent MediaBin
        {
            get { return mListView.MediaBinService; }
            set { mListView.MediaBinService = value; }
        }
    }
}
