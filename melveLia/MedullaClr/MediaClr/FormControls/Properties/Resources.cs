namespace melveLia.MedullaClr.MediaClr.FormControls.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Typed access to this part's embedded resources (Resources.resx beside this file): the hidden
    /// mouse cursor of the frame view and the media bin tool images.
    /// </summary>
    internal class Resources
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and reused afterwards.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("melveLia.MedullaClr.MediaClr.FormControls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// The cursor is kept as raw bytes, not as a Cursor object. GetObject gives null for a
        /// missing name.
        /// </summary>
        internal static byte[] BlankCursor { get { return (byte[])ResourceManager.GetObject("BlankCursor"); } }
        internal static Bitmap Flat_gear_s16 { get { return (Bitmap)ResourceManager.GetObject("Flat_gear_s16"); } }
        internal static Bitmap Flat_folder_open_s16 { get { return (Bitmap)ResourceManager.GetObject("Flat_folder_open_s16"); } }
        internal static Bitmap Flat_copy_add_s16 { get { return (Bitmap)ResourceManager.GetObject("Flat_copy_add_s16"); } }
        internal static Bitmap Flat_delete_s16 { get { return (Bitmap)ResourceManager.GetObject("Flat_delete_s16"); } }
        internal static Bitmap Flat_down_circular_s16 { get { return (Bitmap)ResourceManager.GetObject("Flat_down_circular_s16"); } }
        internal static Bitmap Flat_up_circular_s16 { get { return (Bitmap)ResourceManager.GetObject("Flat_up_circular_s16"); } }
    }
}
