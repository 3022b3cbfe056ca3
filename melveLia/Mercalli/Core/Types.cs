using System;

namespace melveLia.Mercalli.Core
{
        /// <summary>
        /// Was passiert mit dem Rand.
        /// </summary>
        public enum BorderMode
        {
            /// <summary>
            /// Values are implicit from 0; inserting or reordering members changes the numbers of
            /// all later ones.
            /// </summary>
            Expand,
            Crop,
            DynCrop,
            Raw,
            StaticExpand,
            DynBump,
            Suppress,
            /// <summary>
            /// Fixed at 1000 so it stays apart from the real modes when more are added.
            /// </summary>
            Inherit = 1000,
        }

        /// <summary>
        /// Notwendige (Boolean-)Infos, also Dinge, die geerbt werden zum Puffer oder zu dynamischen Werten.
        /// </summary>
        public enum InheritBool
        {
            /// <summary>
            /// Inherit is the default value 0, so an unset field inherits.
            /// </summary>
            Inherit,
            False,
            True,
        }

    /// <summary>
    /// Die dargestellten Infos im Videoinfodialog.
    /// </summary>
    public enum InfoFormat
    {
        /// <summary>
        /// Order sets the numeric values; keep data entries and Label entries in their current
        /// positions.
        /// </summary>
        Hide,
        VideoBasis,
        VideoMetric,
        PixelAspectRatio,
        Fps,
        Duration,
        VideoType,
        VideoCodec,
        AudioType,
        AudioCodec,
        Stream,
        Splitter,
        CapLimits,
        FieldOrder,
        LabelVideoMetric,
        LabelPixelAspectRatio,
        LabelFps,
        LabelDuration,
        LabelVideoType,
        LabelVideoCodec,
        LabelAudioType,
        LabelAudioCodec,
        LabelFieldOrder,
        LabelStream,
        LabelSplitter,
        LabelCapLimits,
        Progress,
    }


    /// <summary>
    /// Der Arbeitsstatus des Servers.
    /// </summary>
    public enum WorkflowStatus
    {
        /// <summary>
        /// Initial is 0 and therefore the default value of an unset field.
        /// </summary>
        Initial,
        Analysis,
        AnalysisCancled,
        Deshake,
        Export,
        ExportCancled,
    }



    /// <summary>
    /// Was das UI-Fenster später mal macht.
    /// </summary>
    public enum SplitscreenMode
    {
        /// <summary>
        /// Ein horizontaler Split.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Ein vertikaler Split.
        /// </summary>
        Vertical,
    }



    /// <summary>
    /// Welchen Status hat die globale Wiedergabe?
    /// </summary>
    public enum PlaybackStatus
    {
        /// <summary>
        /// Initial is 0 and therefore the default value of an unset field.
        /// </summary>
        Initial,
        Stoped,
        Paused,
        Playing,
    }
}
