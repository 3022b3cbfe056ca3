/*
 * Typed list of RouteButtonItem objects with no members beyond its base.
 */
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Routes
{
    public class RouteButtonItemCollection : TypedCollection<RouteButtonItem>
    {
        public RouteButtonItemCollection()
        {
        }
    }
}
