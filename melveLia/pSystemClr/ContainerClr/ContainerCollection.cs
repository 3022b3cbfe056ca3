using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace melveLia.pSystemClr.ContainerClr
{
	public delegate void ContainerCollectionItemHandler<T>(object sender, ContainerCollectionItemEventArgs<T> e);

	public class ContainerCollectionItemEventArgs<T> : EventArgs
	{
		public ContainerCollectionItemEventArgs(T item)
		{
			Item = item;
		}

		public T Item { get; private set; }
	}

	public interface IContainerCollection<T> : IList<T>, IDisposable
	{
		event ContainerCollectionItemHandler<T> ItemInserted;
		event ContainerCollectionItemHandler<T> ItemRemoving;
		event ContainerCollectionItemHandler<T> ItemRemoved;
		event EventHandler Modifiled;

		void AddRange(IEnumerable<T> items);
		void RemoveRange(IEnumerable<T> items);
		bool RemoveIfExists(T item);
		void MoveBefore(T first, T last);
		void MoveAfter(T first, T last);
		T[] ToArray();
	}

	/// <summary>
	/// Counts a collection's changes; while DisableModifyEventCount is above zero the changes are
	/// counted but Modifiled is not raised.
	/// </summary>
	public interface IModifyTrigger
	{
		int ModifyCount { get; }
		int DisableModifyEventCount { get; set; }
	}

	/// <summary>
	/// A list that raises ItemInserted, ItemRemoving and ItemRemoved for every item that comes
	/// or goes, and Modifiled once for each change of the whole (a range, a clear, a move).
	/// </summary>
	public class ContainerCollection<T> : Collection<T>, IContainerCollection<T>
	{
		public int ModifyCount { get; private set; }
		public int DisableModifyEventCount { get; set; }
		private int mModifyLock;
		private bool mModifyPending;

		public event ContainerCollectionItemHandler<T> ItemInserted;
		public event ContainerCollectionItemHandler<T> ItemRemoving;
		public event ContainerCollectionItemHandler<T> ItemRemoved;
		public event EventHandler Modifiled;
		public event EventHandler Reordered;

		protected virtual void OnItemInserted(ContainerCollectionItemEventArgs<T> e)
		{
			ItemInserted?.Invoke(this, e);
		}

		protected virtual void OnItemRemoving(ContainerCollectionItemEventArgs<T> e)
		{
			ItemRemoving?.Invoke(this, e);
		}

		protected virtual void OnItemRemoved(ContainerCollectionItemEventArgs<T> e)
		{
			ItemRemoved?.Invoke(this, e);
		}

		protected virtual void OnModifiled(EventArgs e)
		{
			Modifiled?.Invoke(this, e);
		}

		private void Modified()
		{
			ModifyCount++;
			if (mModifyLock > 0)
				mModifyPending = true;
			else if (DisableModifyEventCount == 0)
				OnModifiled(EventArgs.Empty);
		}

		private void BeginModify()
		{
			mModifyLock++;
		}

		private void EndModify()
		{
			if (--mModifyLock == 0 && mModifyPending)
			{
				mModifyPending = false;
				if (DisableModifyEventCount == 0)
					OnModifiled(EventArgs.Empty);
			}
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			OnItemInserted(new ContainerCollectionItemEventArgs<T>(item));
			Modified();
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			OnItemRemoving(new ContainerCollectionItemEventArgs<T>(item));
			base.RemoveItem(index);
			OnItemRemoved(new ContainerCollectionItemEventArgs<T>(item));
			Modified();
		}

		protected override void SetItem(int index, T item)
		{
			BeginModify();
			try
			{
				RemoveItem(index);
				InsertItem(index, item);
			}
			finally { EndModify(); }
		}

		protected override void ClearItems()
		{
			BeginModify();
			try
			{
				for (int i = Count; --i >= 0;)
					RemoveItem(i);
			}
			finally { EndModify(); }
		}

		public void AddRange(IEnumerable<T> items)
		{
			BeginModify();
			try
			{
				foreach (T item in new List<T>(items))
					Add(item);
			}
			finally { EndModify(); }
		}

		/// <summary>
		/// Replaces the items by these, as one modification.
		/// </summary>
		public void Exchange(IEnumerable<T> items)
		{
			BeginModify();
			try
			{
				List<T> list = new List<T>(items);
				Clear();
				foreach (T item in list)
					Add(item);
			}
			finally { EndModify(); }
		}

		public void AddIfNotExists(T item)
		{
			if (!Contains(item))
				Add(item);
		}

		public void AddRangeIfNotExists(IEnumerable<T> items)
		{
			BeginModify();
			try
			{
				foreach (T item in new List<T>(items))
					AddIfNotExists(item);
			}
			finally { EndModify(); }
		}

		public bool RemoveIfExists(T item)
		{
			return Remove(item);
		}

		public void RemoveRange(IEnumerable<T> items)
		{
			BeginModify();
			try
			{
				foreach (T item in new List<T>(items))
					Remove(item);
			}
			finally { EndModify(); }
		}

		public void RemoveRangeIfExists(IEnumerable<T> items)
		{
			RemoveRange(items);
		}

		public void RemoveRange(int index, int count)
		{
			BeginModify();
			try
			{
				for (int i = index + count; --i >= index;)
					RemoveAt(i);
			}
			finally { EndModify(); }
		}

		/// <summary>
		/// Moves the items from first to last one place toward the start; nothing moves when
		/// first is already the first item.
		/// </summary>
		public void MoveBefore(T first, T last)
		{
			int from = IndexOf(first), to = IndexOf(last);
			if (from > 0 && to >= from)
			{
				Items.Insert(to, TakeAt(from - 1));
				Reordered?.Invoke(this, EventArgs.Empty);
				Modified();
			}
		}

		/// <summary>
		/// Moves the items from first to last one place toward the end; nothing moves when last
		/// is already the last item.
		/// </summary>
		public void MoveAfter(T first, T last)
		{
			int from = IndexOf(first), to = IndexOf(last);
			if (from >= 0 && to >= from && to < Count - 1)
			{
				Items.Insert(from, TakeAt(to + 1));
				Reordered?.Invoke(this, EventArgs.Empty);
				Modified();
			}
		}

		private T TakeAt(int index)
		{
			T item = Items[index];
			Items.RemoveAt(index);
			return item;
		}

		public T Find(Predicate<T> match)
		{
			return ((List<T>)Items).Find(match);
		}

		public void ForEach(Action<T> action)
		{
			((List<T>)Items).ForEach(action);
		}

		public T[] ToArray()
		{
			return ((List<T>)Items).ToArray();
		}

		/// <summary>
		/// Lets go of the items and of every handler, raising nothing.
		/// </summary>
		public virtual void Dispose()
		{
			ItemInserted = null;
			ItemRemoving = null;
			ItemRemoved = null;
			Modifiled = null;
			Reordered = null;
			Items.Clear();
		}
	}
}
