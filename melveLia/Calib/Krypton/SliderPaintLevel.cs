using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// slider paint level types
    /// </summary>
    public enum SliderPaintLevel
    {
        /// <summary>
        /// disable
        /// </summary>
        None,

        /// <summary>
        /// background
        /// </summary>
        Background,
    }
}
