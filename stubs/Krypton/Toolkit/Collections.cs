// Stand-in for the Krypton toolkit (typed collections), written from this project's callers: not
// the real library.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComponentFactory.Krypton.Toolkit
{
    public delegate void TypedHandler<T>(object sender, TypedCollectionEventArgs<T> e);

    public class TypedCollectionEventArgs<T> : EventArgs
    {
        public TypedCollectionEventArgs(T item, int index) { Item = item; Index = index; }
        public T Item { get; private set; }
        public int Index { get; private set; }
    }

    /// <summary>A list that tells before and after each insert, remove and clear.</summary>
    public partial class TypedCollection<T> : Collection<T>, IDisposable
    {
        public event TypedHandler<T> Inserting;
        public event TypedHandler<T> Inserted;
        public event TypedHandler<T> Removing;
        public event TypedHandler<T> Removed;
        public event EventHandler Clearing;
        public event EventHandler Cleared;

        public bool Contains(object value) { return value is T && base.Contains((T)value); }

        public void AddRange(IEnumerable<T> items)
        {
            if (items != null)
                foreach (T item in items) Add(item);
        }

        public T[] ToArray()
        {
            T[] array = new T[Count];
            CopyTo(array, 0);
            return array;
        }

        public void ForEach(Action<T> action)
        {
            foreach (T item in this) action(item);
        }

        public T Find(Predicate<T> match)
        {
            foreach (T item in this) if (match(item)) return item;
            return default(T);
        }

        public virtual void Dispose() { Clear(); }

        protected override void InsertItem(int index, T item)
        {
            TypedCollectionEventArgs<T> e = new TypedCollectionEventArgs<T>(item, index);
            OnInserting(e);
            base.InsertItem(index, item);
            OnInserted(e);
        }

        protected override void RemoveItem(int index)
        {
            TypedCollectionEventArgs<T> e = new TypedCollectionEventArgs<T>(this[index], index);
            OnRemoving(e);
            base.RemoveItem(index);
            OnRemoved(e);
        }

        protected override void SetItem(int index, T item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            OnClearing(EventArgs.Empty);
            base.ClearItems();
            OnCleared(EventArgs.Empty);
        }

        protected virtual void OnInserting(TypedCollectionEventArgs<T> e) { Inserting?.Invoke(this, e); }
        protected virtual void OnInserted(TypedCollectionEventArgs<T> e) { Inserted?.Invoke(this, e); }
        protected virtual void OnRemoving(TypedCollectionEventArgs<T> e) { Removing?.Invoke(this, e); }
        protected virtual void OnRemoved(TypedCollectionEventArgs<T> e) { Removed?.Invoke(this, e); }
        protected virtual void OnClearing(EventArgs e) { Clearing?.Invoke(this, e); }
        protected virtual void OnCleared(EventArgs e) { Cleared?.Invoke(this, e); }
    }
}
