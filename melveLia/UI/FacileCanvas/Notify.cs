namespace melveLia.UI.FacileCanvas
{
	using System.ComponentModel;

	/// <summary>
	/// A handler of the mouse messages that reach its gadget; it sets args.Handled to keep the
	/// message from the handlers after it.
	/// </summary>
	public abstract class MouseNotify : Component
	{
		protected MouseNotify()
		{
		}

		public abstract void OnEvent(MouseArgs args);
	}

	/// <summary>
	/// A handler of the keyboard messages that reach its gadget; it sets args.Handled to keep the
	/// message from the handlers after it.
	/// </summary>
	public abstract class KeyboardNotify : Component
	{
		protected KeyboardNotify()
		{
		}

		public abstract void OnEvent(KeyboardArgs args);
	}
}
