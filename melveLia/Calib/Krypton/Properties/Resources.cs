namespace melveLia.Calib.Krypton.Properties
{
    /// <summary>
    /// The images of the calibration controls, looked up by name in the assembly's
    /// "melveLia.Calib.Krypton.Properties.Resources" resource set.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and reused afterwards.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("melveLia.Calib.Krypton.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap OkSmall16
        {
            // GetObject returns null for a name that is not in the set, and the cast passes that
            // null through.
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("OkSmall16"); }
        }

        internal static global::System.Drawing.Bitmap WarnSmall16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WarnSmall16"); }
        }

        internal static global::System.Drawing.Bitmap GoShop32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GoShop32"); }
        }
    }
}
