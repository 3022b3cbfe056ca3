/*
 * Wraps an RgvsZoomControl so that it can sit on a ToolStrip. Its WindowManager property passes
 * straight through to the hosted control.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

using melveLia;

namespace melveLia.Heroglyph.UI.Controls
{
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
	public class RgvsZoomToolStrip : ToolStripControlHost
	{
		private RgvsZoomControl RgvsZoomControl;
		
		public RgvsZoomToolStrip()
			: base( new RgvsZoomControl() )
		{
			// The reference is kept so that WindowManager can reach the hosted control without a
			// cast each time.
			RgvsZoomControl = (RgvsZoomControl)Control;
		}
		
		public WindowManager WindowManager
		{ 
			get { return RgvsZoomControl.WindowManager; }
			set { RgvsZoomControl.WindowManager = value; }
		}
	}
}
