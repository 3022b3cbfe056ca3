using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    /// <summary>
    /// Holds an item's tools. Its Clearing, Inserting and Removing events are used by ListBoxItem
    /// to track ownership.
    /// </summary>
    public class ListBoxItemToolCollection : TypedCollection<ListBoxItemTool>
    {
        public ListBoxItemToolCollection()
        {
        }
    }
}
