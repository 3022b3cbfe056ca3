/*
 * Combines several column services into one service. It exposes their columns as one list and
 * routes ItemText and CompareItem to the service that owns each column ID. Changes to the service
 * list only set NeedRebuild. The column array and the ID map are rebuilt lazily on the next
 * Columns, ItemText or CompareItem call.
 */
using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.FormControls 
{
  /// <summary>
  /// Aggregations class for column services 
  /// </summary>
  public class ListViewColumnServiceCollection : ICollection<IListViewColumnService>, IListViewColumnService 
  {
    #region Vars
    readonly List<IListViewColumnService> Services = new List<IListViewColumnService>();
    /// <summary>
    /// Maps each column ID to the service that supplied it.
    /// </summary>
    readonly Dictionary<Guid, IListViewColumnService> ServMap = new Dictionary<Guid, IListViewColumnService>();
    ListViewColumnDsc[] ColumnDsc = new ListViewColumnDsc[]{};
    bool NeedRebuild;
    #endregion
    #region Functions
    /// <summary>
    /// Columns are listed in service order, and each service's columns in that service's own order.
    /// A duplicate ID makes Dictionary.Add throw; the exception is logged and the loop stops. For
    /// example, services A{1,2} and B{2,3} give columns 1,2,2 and the map 1-&gt;A, 2-&gt;A, and
    /// column 3 is dropped.
    /// </summary>
    private void Rebuild()
    {
      var dscs = new List<ListViewColumnDsc>();
      ServMap.Clear();
      try
      {
        foreach (IListViewColumnService serv in Services)
        {
          foreach (ListViewColumnDsc d in serv.Columns)
          {
            dscs.Add(d);
            ServMap.Add(d.ID, serv);
          }
        }
      }
      catch(Exception e)
      {
        Medulla.DebugException (e);
      }
      ColumnDsc = dscs.ToArray();
    }

    private void AutoRebuild()
    {
      if (NeedRebuild)
      {
        // The flag is cleared before rebuilding, so a rebuild that throws is not retried until the
        // list changes again.
        NeedRebuild = false;
        Rebuild();
      }
    }

    #region ICollection<IListViewColumnService> Members
    public void Add(IListViewColumnService item)
    {
      Services.Add(item);
      NeedRebuild = true;
    }

    /// <summary>
    /// Clear empties the cached columns and the map at once. NeedRebuild is still set, so the next
    /// access rebuilds to empty anyway.
    /// </summary>
    public void Clear()
    {
      Services.Clear();
      NeedRebuild = true;
      ColumnDsc = new ListViewColumnDsc[0];
      ServMap.Clear();
    }

    public bool Contains(IListViewColumnService item)
    {
      return Services.Contains(item);
    }

    public void CopyTo(IListViewColumnService[] array, int arrayIndex)
    {
      Services.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return Services.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    /// <summary>
    /// The flag is set even when the item was not in the list.
    /// </summary>
    public bool Remove(IListViewColumnService item)
    {
      bool result = Services.Remove(item);
      NeedRebuild = true;
      return result;
    }
    #endregion
    #region IEnumerable<IListViewColumnService> Members
    public IEnumerator<IListViewColumnService> GetEnumerator()
    {
      return Services.GetEnumerator();
    }
    #endregion
    #region IEnumerable Members
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return Services.GetEnumerator();
    }
    #endregion
    #region IListViewColumnService Members
    public ListViewColumnDsc[] Columns
    {
      get 
      { 
        AutoRebuild();
        return ColumnDsc;
      }
    }

    /// <summary>
    /// An unknown column ID makes the map lookup throw KeyNotFoundException, which is logged and
    /// "?" is returned. Exceptions thrown by the owning service are handled the same way.
    /// </summary>
    public string ItemText(Guid columnID, int index, object handle)
    {
      try
      {
        AutoRebuild();
        return ServMap[columnID].ItemText(columnID, index, handle);
      }
      catch(Exception e)
      {
        Medulla.DebugException(e);
        return "?";
      }
    }

    /// <summary>
    /// On any failure it returns 0, so the two items sort as equal.
    /// </summary>
    public int CompareItem (Guid columnID, int indexA, object itemA, int indexB, object itemB)
    {
      try
      {
        AutoRebuild ();
        return ServMap [columnID].CompareItem (columnID, indexA, itemA, indexB, itemB);
      }
      catch (Exception e)
      {
        Medulla.DebugException (e);
        return 0;
      }
    }
    #endregion
    #endregion
  }
}
