/*
 * Keeps COM interface references in a list that releases them: RemoveAt, Remove, Clear, Dispose
 * and the finalizer call Marshal.ReleaseComObject on the items they drop. Add and Insert only
 * store the reference, so once an item is added the list, not the caller, releases it.
 * DsBaseFilterList and DsPinList fix the item type to filters and to pins. EMTMarshaler copies a
 * native array of pointers into the AMMediaType array held in m_obj, filling its elements in place
 * instead of returning a new object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    [System.Diagnostics.DebuggerDisplay("Count={Count}")]
    public class DsComObjectList<T> : IList<T>, IDisposable
    {
        /// <summary>
        /// Untyped backing store that every member delegates to; items are cast to T only when read
        /// back.
        /// </summary>
        private ArrayList List = new ArrayList();

        /// <summary>
        /// Walks the same ArrayList the owning list uses, with no copy, so items added or removed
        /// during a walk show up in it at once.
        /// </summary>
        private class Enumerator : IEnumerator<T>
        {
            private ArrayList List;
            private int Index;

            public Enumerator(ArrayList lst)
            {
                this.List = lst;
                // An Index of -1 means the walk sits before the first item, so the first MoveNext
                // lands on index 0.
                this.Index = -1;
            }

            #region IEnumerator Members

            public T Current
            {
                get
                {
                    return (T)List[Index];
                }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
            }

            #endregion

            #region IEnumerator Members

            Object IEnumerator.Current
            {
                get { return List[Index]; }
            }

            /// <summary>
            /// Moves forward only while another item exists. For a list of 3, calls return true
            /// with Index at 0, 1 and 2, then false while Index stays at 2.
            /// </summary>
            public bool MoveNext()
            {
                if (Index + 1 >= List.Count)
                {
                    return false;
                }
                else
                {
                    ++Index;
                    return true;
                }
            }

            public void Reset()
            {
                Index = -1;
            }

            #endregion
        }

        /// <summary>
        /// Releases any items still held if Dispose was never called.
        /// </summary>
        ~DsComObjectList()
        {
            Clear();
        }

        #region IList<T> Members

        public int IndexOf(T item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// The indexer read comes first, so an out-of-range index throws before any release and the
        /// list is left unchanged.
        /// </summary>
        public void RemoveAt(int index)
        {
            object o = List[index];
            Marshal.ReleaseComObject(o);
            List.RemoveAt(index);
        }

        public T this[int index]
        {
            get
            {
                return (T)List[index];
            }
            // Items cannot be replaced by index; use RemoveAt and Insert instead.
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            List.Add(item);
        }

        /// <summary>
        /// Releases once per slot, so an object added twice is released twice before the list is
        /// emptied.
        /// </summary>
        public void Clear()
        {
            foreach (Object o in List)
            {
                Marshal.ReleaseComObject(o);
            }
            List.Clear();
        }

        public bool Contains(T item)
        {
            return List.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return List.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Releases and removes only when the item is present, and ArrayList.Remove drops just its
        /// first occurrence.
        /// </summary>
        public bool Remove(T item)
        {
            if (List.Contains(item))
            {
                Marshal.ReleaseComObject(item);
                List.Remove(item);
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return new Enumerator(List);
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new DsComObjectList<T>.Enumerator(List);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Clear();
        }

        #endregion
    }


    public class DsBaseFilterList : DsComObjectList<IBaseFilter>
    {
    }

    public class DsPinList : DsComObjectList<IPin>
    {
    }

    #region marshaling for DsEnumertor.AMMediaTypeEnumerator

    class EMTMarshaler : DsMarshaler
    {

        public EMTMarshaler(string cookie)
            : base(cookie)
        {
        }

        /// <summary>
        /// The length of the array in m_obj sets how many pointers are read, one every IntPtr.Size
        /// bytes; a null pointer gives a null element. Results land in that array, which is why
        /// null is returned.
        /// </summary>
        public override object MarshalNativeToManaged(IntPtr pNativeData)
        {
            AMMediaType[] mts = m_obj as AMMediaType[];

            for (int x = 0; x < mts.Length; x++)
            {
                IntPtr pData = Marshal.ReadIntPtr(pNativeData, x * IntPtr.Size);
                if (pData != IntPtr.Zero)
                {
                    mts[x] = (AMMediaType)Marshal.PtrToStructure(pData, typeof(AMMediaType));
                }
                else
                {
                    mts[x] = null;
                }
            }
            return null;
        }

        /// <summary>
        /// Size is one pointer per array slot, e.g. 4 slots on a 64-bit process give 4 * 8 = 32
        /// bytes.
        /// </summary>
        public override int GetNativeDataSize()
        {
            int i = ((Array)m_obj).Length;
            int j = i * System.IntPtr.Size;
            return j;
        }

        /// <summary>
        /// Static factory that the runtime looks up on custom marshalers, called with the cookie
        /// from the MarshalAs attribute.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return new EMTMarshaler(cookie);
        }

    }

    #endregion

}
