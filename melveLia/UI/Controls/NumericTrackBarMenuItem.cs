using System.Windows.Forms.Design;

using melveLia.UI.Controls;

namespace melveLia.UI.Controls
{
    // Hosts a NumericTrackBarControl inside a ToolStrip so it can be placed there in the designer.
    // In code, reference the NumericTrackBar property.
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class NumericTrackBarMenuItem : ComponentFactory.Krypton.Toolkit.KryptonToolStripControlHost
    {
        /// <summary>
        /// The hosted control is created here and owned by this item, so every instance always
        /// wraps a fresh NumericTrackBarControl.
        /// </summary>
        public NumericTrackBarMenuItem() : base(new NumericTrackBarControl())
        {}

        /// <summary>
        /// The cast holds because the base constructor always receives a NumericTrackBarControl.
        /// </summary>
        public NumericTrackBarControl NumericTrackBar { get { return (NumericTrackBarControl)this.Control; } }
    }
}
