/*
 * Base component for painters; each subclass draws through Paint(PaintArgs).
 */
namespace melveLia.UI.FacileCanvas
{
	using System.ComponentModel;

	public abstract class Painter : Component
	{
		protected Painter()
		{
		}
		public abstract void Paint(PaintArgs args);
	}
}
