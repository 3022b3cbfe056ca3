// Stand-in for the native Medulla engine (not the real library): the value set behind an
// IValueSet pointer. It keeps typed values under GUID keys (raw bytes of the value's type, or
// a native object such as a nested value set), counts its changes, and writes itself to and
// reads itself from a binary stream.
using System;
using System.Collections.Generic;
using System.IO;

namespace melveLia.Medulla
{
	public sealed unsafe class ValueSetStandIn : IDisposable, melveLia.MedullaClr.MediaClr.IValueSet
	{
		private sealed class Entry
		{
			public Guid Type;
			public byte[] Data;
			public IntPtr Object;
		}

		private readonly Dictionary<Guid, Entry> mEntries = new Dictionary<Guid, Entry>();
		private readonly List<Guid> mOrder = new List<Guid>();

		public Guid SetType;

		public uint ModifiedCounter { get; private set; }

		/// <summary>
		/// The value sets touched whenever this one is.
		/// </summary>
		public readonly List<ValueSetStandIn> Chained = new List<ValueSetStandIn>();

		public static IValueSet* Create()
		{
			return NativeObject.Create<IValueSet>(new ValueSetStandIn());
		}

		public static ValueSetStandIn From(void* p)
		{
			return NativeObject.Target<ValueSetStandIn>(p);
		}

		public int Count { get { return mOrder.Count; } }

		public Guid[] Keys { get { return mOrder.ToArray(); } }

		public void Touch()
		{
			ModifiedCounter++;
			foreach (ValueSetStandIn chained in Chained.ToArray())
				chained.Touch();
		}

		/// <summary>
		/// True when the key is there, and, unless dataType is empty, holds a value of that type.
		/// </summary>
		public bool Contains(Guid id, Guid dataType)
		{
			Entry e;
			return mEntries.TryGetValue(id, out e) && (dataType == Guid.Empty || e.Type == dataType);
		}

		public Guid TypeOf(Guid id)
		{
			Entry e;
			return mEntries.TryGetValue(id, out e) ? e.Type : Guid.Empty;
		}

		/// <summary>
		/// Copies the value into data; returns its size, or -1 when the key or type is missing
		/// or the buffer is too small.
		/// </summary>
		public int GetData(Guid id, Guid dataType, IntPtr data, int size)
		{
			Entry e;
			if (!mEntries.TryGetValue(id, out e) || e.Data == null || (dataType != Guid.Empty && e.Type != dataType))
				return -1;
			if (data == IntPtr.Zero)
				return e.Data.Length;
			if (size < e.Data.Length)
				return -1;
			System.Runtime.InteropServices.Marshal.Copy(e.Data, 0, data, e.Data.Length);
			return e.Data.Length;
		}

		public byte[] GetBytes(Guid id, Guid dataType)
		{
			Entry e;
			return mEntries.TryGetValue(id, out e) && e.Type == dataType ? e.Data : null;
		}

		public void SetData(Guid id, Guid dataType, IntPtr data, int size)
		{
			byte[] bytes = new byte[size];
			if (size > 0)
				System.Runtime.InteropServices.Marshal.Copy(data, bytes, 0, size);
			SetBytes(id, dataType, bytes);
		}

		public void SetBytes(Guid id, Guid dataType, byte[] bytes)
		{
			Put(id, new Entry { Type = dataType, Data = bytes });
		}

		/// <summary>
		/// Keeps a native object (a reference is taken) under the key.
		/// </summary>
		public void SetObject(Guid id, Guid dataType, void* obj)
		{
			if (obj == null)
			{
				Remove(id);
				return;
			}
			NativeObject.AddRef(obj);
			Put(id, new Entry { Type = dataType, Object = (IntPtr)obj });
		}

		public void* GetObject(Guid id)
		{
			Entry e;
			return mEntries.TryGetValue(id, out e) ? (void*)e.Object : null;
		}

		private void Put(Guid id, Entry entry)
		{
			Entry old;
			if (mEntries.TryGetValue(id, out old))
				NativeObject.Release((void*)old.Object);
			else
				mOrder.Add(id);
			mEntries[id] = entry;
			Touch();
		}

		public void Remove(Guid id)
		{
			Entry old;
			if (mEntries.TryGetValue(id, out old))
			{
				NativeObject.Release((void*)old.Object);
				mEntries.Remove(id);
				mOrder.Remove(id);
				Touch();
			}
		}

		public void Clear()
		{
			foreach (Guid id in mOrder.ToArray())
				Remove(id);
		}

		/// <summary>
		/// Writes the values and nested value sets; other objects are not kept in a stream.
		/// </summary>
		public void Write(BinaryWriter w)
		{
			w.Write(SetType.ToByteArray());
			List<Guid> keys = mOrder.FindAll(k => mEntries[k].Data != null || From((void*)mEntries[k].Object) != null);
			w.Write(keys.Count);
			foreach (Guid k in keys)
			{
				Entry e = mEntries[k];
				w.Write(k.ToByteArray());
				w.Write(e.Type.ToByteArray());
				if (e.Data != null)
				{
					w.Write(e.Data.Length);
					w.Write(e.Data);
				}
				else
				{
					w.Write(-1);
					From((void*)e.Object).Write(w);
				}
			}
		}

		public void Read(BinaryReader r)
		{
			Clear();
			SetType = new Guid(r.ReadBytes(16));
			int count = r.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				Guid k = new Guid(r.ReadBytes(16));
				Guid t = new Guid(r.ReadBytes(16));
				int len = r.ReadInt32();
				if (len >= 0)
				{
					SetBytes(k, t, r.ReadBytes(len));
				}
				else
				{
					IValueSet* sub = Create();
					From(sub).Read(r);
					SetObject(k, t, sub);
					NativeObject.Release(sub);
				}
			}
		}

		/// <summary>
		/// Makes this a copy of src (nested value sets copied too).
		/// </summary>
		public void CopyFrom(ValueSetStandIn src)
		{
			MemoryStream m = new MemoryStream();
			src.Write(new BinaryWriter(m));
			m.Position = 0;
			Read(new BinaryReader(m));
		}

		public void Dispose()
		{
			Clear();
		}
	}

	/// <summary>
	/// Bytes held by the engine, such as a saved serialization.
	/// </summary>
	public sealed class BlobStandIn
	{
		public byte[] Bytes;
	}

	/// <summary>
	/// A serialization: the page it is at (a value set holding its metas, its elements and its
	/// sub-pages).
	/// </summary>
	public sealed class SerializerStandIn
	{
		public ValueSetStandIn Root;
		public ValueSetStandIn Page;
	}
}
