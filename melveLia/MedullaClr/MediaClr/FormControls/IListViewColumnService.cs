using System;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    /// <summary>
    /// Serves extra columns to a media bin list view: which columns it has, the text of an item in
    /// one of them, and how two items compare when the list is sorted by it.
    /// </summary>
    public interface IListViewColumnService
    {
        ListViewColumnDsc[] Columns { get; }
        string ItemText(Guid columnID, int index, object handle);
        int CompareItem(Guid columnID, int indexA, object itemA, int indexB, object itemB);
    }

    /// <summary>
    /// One column a service serves: its header text, its ID and its width in pixels.
    /// </summary>
    public class ListViewColumnDsc
    {
        public readonly string Text;
        public readonly Guid ID;
        public readonly int Width;

        public ListViewColumnDsc(string text, Guid id, int width)
        {
            Text = text;
            ID = id;
            Width = width;
        }
    }
}
