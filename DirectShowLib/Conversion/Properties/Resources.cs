namespace DirectShowLib.Conversion.Properties
{
    /// <summary>
    /// The texts of DirectShowLib.Conversion (Resources.resx beside this file): export profile and
    /// target names, and "Error_" + ConversionError member texts where one is given.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resource set, or every lookup below fails.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("DirectShowLib.Conversion.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// A null Culture makes each lookup use the current UI culture.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is in neither the culture's set nor the neutral set.
        /// </summary>
        internal static string ExportProfileLow { get { return ResourceManager.GetString("ExportProfileLow", Culture); } }
        internal static string ExportProfileGood { get { return ResourceManager.GetString("ExportProfileGood", Culture); } }
        internal static string ExportProfileHigh { get { return ResourceManager.GetString("ExportProfileHigh", Culture); } }
        internal static string ExportProfileCustom { get { return ResourceManager.GetString("ExportProfileCustom", Culture); } }
        internal static string ExportProfileWithXQuality { get { return ResourceManager.GetString("ExportProfileWithXQuality", Culture); } }
        internal static string ExportTargetNormal { get { return ResourceManager.GetString("ExportTargetNormal", Culture); } }
        internal static string ExportTargetProgressive { get { return ResourceManager.GetString("ExportTargetProgressive", Culture); } }
    }
}
