// Stand-in for the engine's IntuiUi type library (melveLiaIntuiUiV1): only the image value
// interfaces the UI parts call. The engine hands them in; nothing here implements them.
using System;

namespace melveLiaIntuiUiV1
{
    /// <summary>One picture in memory: its buffer, row stride, size and pixel format.</summary>
    public interface IImageValue : System.IDisposable
    {
        IntPtr Buffer { get; }
        int Stride { get; }
        int format { get; }
        int height { get; }
        int width { get; }
    }

    /// <summary>Makes image values of one source, frame by frame, at a nominal size and format.</summary>
    public interface IImageValueProvider : System.IDisposable
    {
        int FrameCount { get; }
        int FrameNumber { get; set; }
        int FrameRate { get; }
        IImageValue MakeImageValue();
        int NominalFormat { get; set; }
        int NominalHeight { get; set; }
        int NominalWidth { get; set; }
        int ThumbFrameNumber { get; }
    }
}
