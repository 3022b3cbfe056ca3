namespace melveLia.UI.FacileCanvas
{
	using System.ComponentModel;

	/// <summary>
	/// Base for components that decide whether their gadget lies under the location of a hit
	/// test; a hit is added to the args' gadgets, as AutoAddRectangleGadget does.
	/// </summary>
	public abstract class HitTester : Component
	{
		protected HitTester()
		{
		}

		public abstract void HitTest(HitTestArgs args);
	}
}
