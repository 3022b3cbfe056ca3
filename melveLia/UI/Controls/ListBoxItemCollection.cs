/*
 * Typed collection of ListBoxItem objects, adding nothing to its base.
 */
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    public class ListBoxItemCollection : TypedCollection<ListBoxItem>
    {
        public ListBoxItemCollection()
        {
        }
    }
}
