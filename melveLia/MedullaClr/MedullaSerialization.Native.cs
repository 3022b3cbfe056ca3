using System;
using System.IO;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A binary serialization kept by the engine: a tree of pages, each with its metas and its
	/// elements (value sets); saved as bytes and loaded from them.
	/// </summary>
	public unsafe partial class MedullaSerialization
	{
		private static readonly Guid PageMetas = new Guid("8b4f5c0e-2a31-4d6e-9f57-0c1d2e3f4a51");
		private static readonly Guid PageElements = new Guid("8b4f5c0e-2a31-4d6e-9f57-0c1d2e3f4a52");

		private SerializerStandIn Serializer
		{
			get
			{
				SerializerStandIn s = NativeObject.Target<SerializerStandIn>(mValueSerializer);
				if (s == null)
					throw new ObjectDisposedException("MedullaSerialization");
				return s;
			}
		}

		private static MedullaSerialization FromRoot(ValueSetStandIn root)
		{
			MedullaSerialization result = new MedullaSerialization();
			result.mValueSerializer = NativeObject.Create<IValueSerializer>(new SerializerStandIn { Root = root, Page = root });
			return result;
		}

		public static MedullaSerialization CreateBinaryWriter()
		{
			return FromRoot(new ValueSetStandIn());
		}

		public static MedullaSerialization BinaryLoadFromObject(ComObject obj)
		{
			BlobStandIn blob = obj == null ? null : NativeObject.Target<BlobStandIn>((void*)obj.Pointer);
			if (blob == null)
				throw new ArgumentException("not a saved serialization", "obj");
			ValueSetStandIn root = new ValueSetStandIn();
			using (BinaryReader r = new BinaryReader(new MemoryStream(blob.Bytes)))
				root.Read(r);
			return FromRoot(root);
		}

		public static ComObject StreamFromBytes(byte[] data)
		{
			IUnknown* p = NativeObject.Create<IUnknown>(new BlobStandIn { Bytes = data });
			ComObject result = new ComObject(p);
			NativeObject.Release(p);
			return result;
		}

		public static byte[] ToBytes(ComObject obj)
		{
			BlobStandIn blob = obj == null ? null : NativeObject.Target<BlobStandIn>((void*)obj.Pointer);
			return blob == null ? null : blob.Bytes;
		}

		/// <summary>
		/// Everything written so far, from the first page, as a saved serialization.
		/// </summary>
		public ComObject SaveToObject()
		{
			MemoryStream m = new MemoryStream();
			Serializer.Root.Write(new BinaryWriter(m));
			return StreamFromBytes(m.ToArray());
		}

		public void CommitFinished()
		{
		}

		/// <summary>
		/// The value set under key in the page (made there when create is set), or null.
		/// </summary>
		private static IValueSet* SubSet(ValueSetStandIn page, Guid key, bool create)
		{
			IValueSet* sub = (IValueSet*)page.GetObject(key);
			if (ValueSetStandIn.From(sub) == null && create)
			{
				sub = ValueSetStandIn.Create();
				page.SetObject(key, MedullaValueType.Container, sub);
				NativeObject.Release(sub);
			}
			return ValueSetStandIn.From(sub) == null ? null : sub;
		}

		private ComObject ObtainMetaObject()
		{
			return new ComObject((IUnknown*)SubSet(Serializer.Page, PageMetas, true));
		}

		private ComObject ObtainElementObject()
		{
			return new ComObject((IUnknown*)SubSet(Serializer.Page, PageElements, true));
		}

		/// <summary>
		/// Goes to the page pageID under the parent's page (created when writing); false when
		/// a reader lacks it.
		/// </summary>
		public bool OpenIfExist(MedullaSerialization parent, Guid pageID)
		{
			ValueSetStandIn page = ValueSetStandIn.From(SubSet(parent.Serializer.Page, pageID, false));
			if (page == null)
				return false;
			SerializerStandIn s = NativeObject.Target<SerializerStandIn>(mValueSerializer);
			if (s == null)
				mValueSerializer = NativeObject.Create<IValueSerializer>(new SerializerStandIn { Root = parent.Serializer.Root, Page = page });
			else
				s.Page = page;
			return true;
		}

		internal void WriteValueSet(ValueSetStandIn values)
		{
			ValueSetStandIn.From(SubSet(Serializer.Page, PageElements, true)).CopyFrom(values);
		}

		internal void ReadValueSet(ValueSetStandIn values)
		{
			ValueSetStandIn elements = ValueSetStandIn.From(SubSet(Serializer.Page, PageElements, false));
			if (elements == null)
				values.Clear();
			else
				values.CopyFrom(elements);
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
			IValueSerializer* p = mValueSerializer;
			mValueSerializer = null;
			NativeObject.Release(p);
		}
	}
}
