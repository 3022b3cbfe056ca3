using System;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// A time ruler or track view whose scale and start time the timeline ruler service keeps in
    /// step: seconds shown per pixel, the zoom (nonius) factor and the first time shown.
    /// </summary>
    public interface ITimeRulerMetrics
    {
        event EventHandler DisplayMetricChanged;
        double DisplayPixelPerSecond { get; set; }
        double NoniusScale { get; set; }
        double DisplayStartTime { get; set; }
        /// <summary>Width in pixels of one time code text on the ruler.</summary>
        double TimeCodeTextDisplayWidth { get; }
    }

    /// <summary>
    /// A scrollbar with a zoom handle: Position scrolls over 0..End, Content is the visible width.
    /// </summary>
    public interface IScrollAndZoomBar
    {
        event EventHandler PositionChanged;
        event EventHandler<ZoomBarEventArgs> ZoomChanged;
        long Position { get; set; }
        long End { get; set; }
        long Content { get; set; }
    }

    public class ZoomBarEventArgs : EventArgs
    {
        /// <summary>Factor the zoom changes by; above 1 zooms in.</summary>
        public readonly double Zoom;

        public ZoomBarEventArgs(double zoom)
        {
            Zoom = zoom;
        }
    }
}

namespace melveLia.MedullaClr.MediaClr
{
    /// <summary>
    /// Unit of the time ruler, from the finest to the coarsest; Auto fits the whole media.
    /// </summary>
    public enum TimeMeasureType
    {
        Auto,
        Frame,
        Second,
        Minute,
        Hour
    }
}

// Namespaces that this part's files name in using lines; no type of theirs is called.
namespace melveLia.MedullaClr.ContainerClr { }
namespace melveLia.MedullaClr.MediaClr.MediaCommands { }
namespace melveLia.MedullaClr.MediaClr.Resourcers { }
namespace melveLia.MedullaClr.MediaClr.Service { }
