/*
 * Routes every change of the list through Collection<T>'s hooks, each making the change first and
 * then raising an event; for single items the event carries the item and its index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace melveLia.Math3D.Artless.Util
{
	/// <summary>
	/// A list that tells of its changes: Inserted after an item is added or set, Removed after
	/// one is taken out or replaced, and Cleared after Clear.
	/// </summary>
	public class TypedCollection<T> : Collection<T> where T : class
	{
		public event TypedHandler<T> Inserted;
		public event TypedHandler<T> Removed;
		public event EventHandler Cleared;

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
				Add(item);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			OnInserted(new TypedCollectionEventArgs<T>(item, index));
		}

		protected override void RemoveItem(int index)
		{
			// Read before removal, since afterwards the index holds the next item or lies past the
			// end.
			T item = this[index];
			base.RemoveItem(index);
			OnRemoved(new TypedCollectionEventArgs<T>(item, index));
		}

		protected override void SetItem(int index, T item)
		{
			T old = this[index];
			base.SetItem(index, item);
			// A replacement is told as Removed for the old item, then Inserted for the new, both
			// at the same index.
			OnRemoved(new TypedCollectionEventArgs<T>(old, index));
			OnInserted(new TypedCollectionEventArgs<T>(item, index));
		}

		protected override void ClearItems()
		{
			// Cleared carries no items, and no Removed is raised for each item.
			base.ClearItems();
			OnCleared(EventArgs.Empty);
		}

		protected virtual void OnInserted(TypedCollectionEventArgs<T> e)
		{
			if (Inserted != null)
				Inserted(this, e);
		}

		protected virtual void OnRemoved(TypedCollectionEventArgs<T> e)
		{
			if (Removed != null)
				Removed(this, e);
		}

		protected virtual void OnCleared(EventArgs e)
		{
			if (Cleared != null)
				Cleared(this, e);
		}
	}
}
