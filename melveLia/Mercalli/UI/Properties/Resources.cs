namespace melveLia.Mercalli.UI.Properties
{
    /// <summary>
    /// Strongly typed access to the texts and images of "melveLia.Mercalli.UI.Properties.Resources".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        /// <summary>
        /// Shared by all properties below; built on first use.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resources of this assembly, or the first
                // lookup throws MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("melveLia.Mercalli.UI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// While null, every lookup uses the current UI culture. Being static, a value set here
        /// changes all later lookups in the process.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each key string must match its .resx entry exactly. A key missing from every culture
        /// makes GetString return null, not throw.
        /// </summary>
        internal static string BorderModeCrop { get { return ResourceManager.GetString("BorderModeCrop", Culture); } }

        internal static string BorderModeDynCrop { get { return ResourceManager.GetString("BorderModeDynCrop", Culture); } }

        internal static string BorderModeSuppress { get { return ResourceManager.GetString("BorderModeSuppress", Culture); } }

        internal static string BrowseButton { get { return ResourceManager.GetString("BrowseButton", Culture); } }

        internal static string CancelButton { get { return ResourceManager.GetString("CancelButton", Culture); } }

        /// <summary>
        /// A null result passes the cast. A resource of another type throws InvalidCastException
        /// here.
        /// </summary>
        internal static global::System.Drawing.Bitmap CutIOKnob16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CutIOKnob16", Culture); } }

        internal static string DialogButtonDisableAudio { get { return ResourceManager.GetString("DialogButtonDisableAudio", Culture); } }

        internal static string DialogButtonDownloadCodecs { get { return ResourceManager.GetString("DialogButtonDownloadCodecs", Culture); } }

        internal static string DialogButtonGetHelp { get { return ResourceManager.GetString("DialogButtonGetHelp", Culture); } }

        internal static string DialogCaptionOpenMediaFile { get { return ResourceManager.GetString("DialogCaptionOpenMediaFile", Culture); } }

        internal static string DialogCaptionPrepareMediaForExport { get { return ResourceManager.GetString("DialogCaptionPrepareMediaForExport", Culture); } }

        internal static string DialogCaptionWarning { get { return ResourceManager.GetString("DialogCaptionWarning", Culture); } }

        internal static string DisabledChartComment { get { return ResourceManager.GetString("DisabledChartComment", Culture); } }

        internal static string DynamicCameraCheckbox { get { return ResourceManager.GetString("DynamicCameraCheckbox", Culture); } }

        internal static string EnableRollChartToolTip { get { return ResourceManager.GetString("EnableRollChartToolTip", Culture); } }

        internal static string EnableSensorChartToolTip { get { return ResourceManager.GetString("EnableSensorChartToolTip", Culture); } }

        internal static string EnableTiltChartToolTip { get { return ResourceManager.GetString("EnableTiltChartToolTip", Culture); } }

        internal static string EnableZoomChartToolTip { get { return ResourceManager.GetString("EnableZoomChartToolTip", Culture); } }

        /// <summary>
        /// CustomDialogForm.DialogType shows this for Error dialogs.
        /// </summary>
        internal static global::System.Drawing.Bitmap error32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("error32", Culture); } }

        internal static string FieldOrderEven { get { return ResourceManager.GetString("FieldOrderEven", Culture); } }

        internal static string FieldOrderOdd { get { return ResourceManager.GetString("FieldOrderOdd", Culture); } }

        internal static string FieldOrderProgressive { get { return ResourceManager.GetString("FieldOrderProgressive", Culture); } }

        internal static string FpsUnit { get { return ResourceManager.GetString("FpsUnit", Culture); } }

        internal static string GeometryTitle { get { return ResourceManager.GetString("GeometryTitle", Culture); } }

        internal static global::System.Drawing.Bitmap help32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("help32", Culture); } }

        /// <summary>
        /// CustomDialogForm.DialogType shows this for Information dialogs.
        /// </summary>
        internal static global::System.Drawing.Bitmap info32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("info32", Culture); } }

        internal static string LabelAnalysisFlightVecLoadAmature { get { return ResourceManager.GetString("LabelAnalysisFlightVecLoadAmature", Culture); } }

        internal static string LabelAudioCodec { get { return ResourceManager.GetString("LabelAudioCodec", Culture); } }

        internal static string LabelAudioType { get { return ResourceManager.GetString("LabelAudioType", Culture); } }

        internal static string LabelCapLimits { get { return ResourceManager.GetString("LabelCapLimits", Culture); } }

        internal static string LabelCompare { get { return ResourceManager.GetString("LabelCompare", Culture); } }

        internal static string LabelDeshakeFlightGForceAmature { get { return ResourceManager.GetString("LabelDeshakeFlightGForceAmature", Culture); } }

        internal static string LabelDeshakeFlightHistoryAmature { get { return ResourceManager.GetString("LabelDeshakeFlightHistoryAmature", Culture); } }

        internal static string LabelDeshakeFlightPlaneAmature { get { return ResourceManager.GetString("LabelDeshakeFlightPlaneAmature", Culture); } }

        internal static string LabelDeshakeFlightRollAmature { get { return ResourceManager.GetString("LabelDeshakeFlightRollAmature", Culture); } }

        internal static string LabelDeshakeFlightSensorAmature { get { return ResourceManager.GetString("LabelDeshakeFlightSensorAmature", Culture); } }

        internal static string LabelDeshakeFlightSuppressAmature { get { return ResourceManager.GetString("LabelDeshakeFlightSuppressAmature", Culture); } }

        internal static string LabelDuration { get { return ResourceManager.GetString("LabelDuration", Culture); } }

        internal static string LabelFieldOrder { get { return ResourceManager.GetString("LabelFieldOrder", Culture); } }

        internal static string LabelFileName { get { return ResourceManager.GetString("LabelFileName", Culture); } }

        internal static string LabelFolder { get { return ResourceManager.GetString("LabelFolder", Culture); } }

        internal static string LabelFormat { get { return ResourceManager.GetString("LabelFormat", Culture); } }

        internal static string LabelFps { get { return ResourceManager.GetString("LabelFps", Culture); } }

        internal static string LabelLessZoom { get { return ResourceManager.GetString("LabelLessZoom", Culture); } }

        internal static string LabelMoreSteady { get { return ResourceManager.GetString("LabelMoreSteady", Culture); } }

        internal static string LabelPath { get { return ResourceManager.GetString("LabelPath", Culture); } }

        internal static string LabelPixelAspectRatio { get { return ResourceManager.GetString("LabelPixelAspectRatio", Culture); } }

        internal static string LabelPreviewMedia { get { return ResourceManager.GetString("LabelPreviewMedia", Culture); } }

        internal static string LabelProfile { get { return ResourceManager.GetString("LabelProfile", Culture); } }

        internal static string LabelSplitter { get { return ResourceManager.GetString("LabelSplitter", Culture); } }

        internal static string LabelStream { get { return ResourceManager.GetString("LabelStream", Culture); } }

        internal static string LabelVideoCodec { get { return ResourceManager.GetString("LabelVideoCodec", Culture); } }

        internal static string LabelVideoSize { get { return ResourceManager.GetString("LabelVideoSize", Culture); } }

        internal static string LabelVideoType { get { return ResourceManager.GetString("LabelVideoType", Culture); } }

        internal static string MsgAnamorphNotSupported { get { return ResourceManager.GetString("MsgAnamorphNotSupported", Culture); } }

        internal static string MsgButtonGetHelp { get { return ResourceManager.GetString("MsgButtonGetHelp", Culture); } }

        internal static string MsgConfigureExport { get { return ResourceManager.GetString("MsgConfigureExport", Culture); } }

        internal static string MsgEmailAttachFile { get { return ResourceManager.GetString("MsgEmailAttachFile", Culture); } }

        internal static string MsgExportCouldBeWrong { get { return ResourceManager.GetString("MsgExportCouldBeWrong", Culture); } }

        internal static string MsgExportFinished { get { return ResourceManager.GetString("MsgExportFinished", Culture); } }

        internal static string MsgFixIssues { get { return ResourceManager.GetString("MsgFixIssues", Culture); } }

        internal static string MsgIfTheseRecommendationsWillIgnored { get { return ResourceManager.GetString("MsgIfTheseRecommendationsWillIgnored", Culture); } }

        internal static string MsgInstallRequiredCodec { get { return ResourceManager.GetString("MsgInstallRequiredCodec", Culture); } }

        internal static string MsgInterlaceNotSupported { get { return ResourceManager.GetString("MsgInterlaceNotSupported", Culture); } }

        internal static string MsgNoChartDatasComment { get { return ResourceManager.GetString("MsgNoChartDatasComment", Culture); } }

        internal static string MsgNoteRecommendedComponents { get { return ResourceManager.GetString("MsgNoteRecommendedComponents", Culture); } }

        internal static string MsgProgressiveExportInfo { get { return ResourceManager.GetString("MsgProgressiveExportInfo", Culture); } }

        internal static string MsgRequiredCompNotInstalled { get { return ResourceManager.GetString("MsgRequiredCompNotInstalled", Culture); } }

        internal static global::System.Drawing.Bitmap NeedleKnob24 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("NeedleKnob24", Culture); } }

        internal static global::System.Drawing.Bitmap OkSmall16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OkSmall16", Culture); } }

        internal static string QualityBalanceCheckbox { get { return ResourceManager.GetString("QualityBalanceCheckbox", Culture); } }

        internal static string RollershutterCompensationCheckbox { get { return ResourceManager.GetString("RollershutterCompensationCheckbox", Culture); } }

        internal static string RollershutterCorrectionChart { get { return ResourceManager.GetString("RollershutterCorrectionChart", Culture); } }

        internal static global::System.Drawing.Bitmap rotateLeft16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("rotateLeft16", Culture); } }

        internal static global::System.Drawing.Bitmap rotateRight16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("rotateRight16", Culture); } }

        internal static string RotationXYCorrectionChart { get { return ResourceManager.GetString("RotationXYCorrectionChart", Culture); } }

        internal static string RotationZCorrectionChart { get { return ResourceManager.GetString("RotationZCorrectionChart", Culture); } }

        internal static string SaveMediaButton { get { return ResourceManager.GetString("SaveMediaButton", Culture); } }

        internal static string SaveMediaFileDialogTitel { get { return ResourceManager.GetString("SaveMediaFileDialogTitel", Culture); } }

        internal static string SelectRotationChartToolTip { get { return ResourceManager.GetString("SelectRotationChartToolTip", Culture); } }

        internal static string SelectSensorChartToolTip { get { return ResourceManager.GetString("SelectSensorChartToolTip", Culture); } }

        internal static string SelectTiltChartToolTip { get { return ResourceManager.GetString("SelectTiltChartToolTip", Culture); } }

        internal static string SelectTranslationChartToolTip { get { return ResourceManager.GetString("SelectTranslationChartToolTip", Culture); } }

        internal static string SelectZoomChartToolTip { get { return ResourceManager.GetString("SelectZoomChartToolTip", Culture); } }

        internal static string SetupButton { get { return ResourceManager.GetString("SetupButton", Culture); } }

        internal static string SplitscreenHorizontalToolTip { get { return ResourceManager.GetString("SplitscreenHorizontalToolTip", Culture); } }

        internal static global::System.Drawing.Bitmap SplitscreenHrz16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplitscreenHrz16", Culture); } }

        internal static global::System.Drawing.Bitmap SplitscreenOff16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplitscreenOff16", Culture); } }

        internal static string SplitscreenVerticallToolTip { get { return ResourceManager.GetString("SplitscreenVerticallToolTip", Culture); } }

        internal static global::System.Drawing.Bitmap SplitscreenVrt16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplitscreenVrt16", Culture); } }

        internal static string StabilizastionTitle { get { return ResourceManager.GetString("StabilizastionTitle", Culture); } }

        internal static string TranslationXYCorrectionChart { get { return ResourceManager.GetString("TranslationXYCorrectionChart", Culture); } }

        internal static string TranslationZCorrectionChart { get { return ResourceManager.GetString("TranslationZCorrectionChart", Culture); } }

        internal static string VideoColorsFilling { get { return ResourceManager.GetString("VideoColorsFilling", Culture); } }

        internal static global::System.Drawing.Bitmap warn16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("warn16", Culture); } }

        internal static global::System.Drawing.Bitmap WarnSmall16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WarnSmall16", Culture); } }

        internal static string YAxisCompensationCheckbox { get { return ResourceManager.GetString("YAxisCompensationCheckbox", Culture); } }

        internal static string ZoomSlider { get { return ResourceManager.GetString("ZoomSlider", Culture); } }

        internal static string ZTranslationCompensationCheckbox { get { return ResourceManager.GetString("ZTranslationCompensationCheckbox", Culture); } }
    }
}
