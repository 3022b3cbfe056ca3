using System;

namespace melveLia.Math3D.Artless.Util
{
    /// <summary>
    /// TypedCollectionEventArgs
    /// </summary>
	public class TypedCollectionEventArgs<T> : System.EventArgs where T:class
	{
		/// <summary>
		/// Item and index are set once in the constructor and never change, so handlers see the
		/// values from when the event was raised.
		/// </summary>
		private T                 _item;
		private int               _index;

        /// <summary>
        /// TypedCollectionEventArgs creates an instance of type
        /// TypedCollectionEventArgs.
        /// </summary>
		public TypedCollectionEventArgs(T item, int index)
		{
			_item = item;
			_index =index;
		}

        /// <summary>
        /// Item
        /// </summary>
		public T Item {
  			get {
				return _item;
			}
        }

        /// <summary>
        /// Index
        /// </summary>
		public int Index {
  			get {
				return _index;
			}
        }
    }
}
