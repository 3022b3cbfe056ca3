namespace AppRibbonCalibrator.Properties
{
    /// <summary>
    /// The calibrator's images, looked up by name in the assembly's
    /// "AppRibbonCalibrator.Properties.Resources" resource set.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first use and then reused by every property below.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("AppRibbonCalibrator.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Clear24
        {
            // GetObject returns null for a name the resource set lacks, so the property is then
            // null. A stored object that is not a Bitmap makes the cast throw.
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Clear24"); }
        }

        internal static global::System.Drawing.Bitmap Customize24
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Customize24"); }
        }

        internal static global::System.Drawing.Bitmap Edit16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Edit16"); }
        }

        internal static global::System.Drawing.Bitmap OpenMedias32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OpenMedias32"); }
        }

        internal static global::System.Drawing.Bitmap RenderDisabled16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RenderDisabled16"); }
        }

        internal static global::System.Drawing.Bitmap RenderEnabled16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RenderEnabled16"); }
        }

        internal static global::System.Drawing.Bitmap SplitscreenHrz16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplitscreenHrz16"); }
        }

        internal static global::System.Drawing.Bitmap StartAnalysis32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StartAnalysis32"); }
        }

        /// <summary>
        /// Lookups are case-sensitive, so these names must match the resource keys exactly,
        /// including the lower-case ones.
        /// </summary>
        internal static global::System.Drawing.Bitmap help16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("help16"); }
        }

        internal static global::System.Drawing.Bitmap information16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("information16"); }
        }
    }
}
