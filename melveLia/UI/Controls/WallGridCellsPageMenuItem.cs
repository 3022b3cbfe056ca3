/*
 * Hosts a WallGridCellsPageControl inside a Krypton tool strip item, and the Control property
 * returns the hosted control typed as that class.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    public class WallGridCellsPageMenuItem : KryptonToolStripControlHost
    {
        public WallGridCellsPageMenuItem()
            : base(new WallGridCellsPageControl())
        {
            // Keeps the hosted control at least 200 by 200 pixels whenever the strip lays it out.
            this.Control.MinimumSize = new Size(200, 200);
        }
        public new WallGridCellsPageControl Control
        {
            get
            {
                return base.Control as WallGridCellsPageControl;
            }
        }
    }
}
