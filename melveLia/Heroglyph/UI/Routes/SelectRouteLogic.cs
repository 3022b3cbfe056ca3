/*
 * Two route selection modes: Buttons, which is zero and the default, and Path.
 */
namespace melveLia.Heroglyph.UI.Routes
{
	public enum SelectRouteLogic
	{
		Buttons,
		Path
	}
}
