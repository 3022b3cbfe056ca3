using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// Saving a frame as a picture, in two steps a handler sees: first the bitmap, to paint
    /// overlays on, then the JPEG file to write, which a handler stops with a non-zero Status.
    /// </summary>
    public static class MSSaveImage
    {
        public enum Step
        {
            PaintOverlay,
            SaveJpgImage
        }

        public class Args : EventArgs
        {
            public Step Step;
            public Bitmap BM;
            public string FileName;
            public int Status;
        }

        public static Args NewPaintOverlayArgs(Bitmap bitmap)
        {
            return new Args { Step = Step.PaintOverlay, BM = bitmap };
        }

        public static Args NewSaveJpgImageArgs(Bitmap bitmap, string fileName)
        {
            return new Args { Step = Step.SaveJpgImage, BM = bitmap, FileName = fileName };
        }

        public static void SaveJpgImage(Args args)
        {
            args.BM.Save(args.FileName, ImageFormat.Jpeg);
        }
    }
}
