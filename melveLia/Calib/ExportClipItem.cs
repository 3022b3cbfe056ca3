using System;
using System.Threading;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Calib
{
    public class TestExportClipItem : ExportClipItem
    {
        public TestExportClipItem(AVClip clip)
        {
            Clip = clip;
        }

        public override void Dispose()
        { 
        }

        public override void BeginExport()
        {
           Counter = 0;
        }

        public override void FinishExport()
        { 
        }

        public override bool NextFrame()
        {
            Thread.Sleep(10);
            // Returns false on the 1000th call, so the loop sees 999 frames.
            return ++Counter < 1000;
        }

        public override float GetProgress()
        {
            return Counter * 0.001f;
        }

        private int Counter;
    }

    /// <summary>
    /// One export job. The caller sets Clip and TargetFileName, then calls BeginExport and
    /// NextFrame until it returns false, then FinishExport. Dispose may be called more than once
    /// and before FinishExport.
    /// </summary>
    public abstract class ExportClipItem : IDisposable
    {
        public abstract void Dispose();

        public abstract void BeginExport();

        public abstract void FinishExport();

        /// <summary>
        /// Returns false if transcocoding finishs
        /// </summary>
        public abstract bool NextFrame();

        /// <summary>
        /// Gets a value between 0.0 .. 1.0 to indicate progress state of the transcoding process
        /// This should return a smooth increasing float value because it's used to indicate
        /// progess to the "view" and influencing other exports to.
        /// </summary>
        public abstract float GetProgress();

        /// <summary>
        /// Gets the clip this item belongs to
        /// </summary>
        public AVClip Clip { get; set; }

        /// <summary>
        /// Gets the target file name
        /// </summary>
        public string TargetFileName { get; set; }
    }
}
