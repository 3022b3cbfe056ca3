using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A pair of floats (a size or kernel in x and y), kept by the engine as the value type
	/// Vector2D32f: eight bytes, x then y.
	/// </summary>
	public unsafe struct Vector2D32f
	{
		public static readonly Vector2D32f Null = new Vector2D32f(0f);

		public float X;
		public float Y;

		public Vector2D32f(float all)
		{
			X = all;
			Y = all;
		}

		public Vector2D32f(float x, float y)
		{
			X = x;
			Y = y;
		}

		public static bool Contains(IValueEditorService s)
		{
			return s != null && s.Contains(MedullaValueType.Vector2D32f);
		}

		/// <summary>
		/// Returns 0 when the editor held the vector, 1 when it did not (this keeps its value).
		/// </summary>
		public int ReadFrom(ValueEditor editor)
		{
			Vector2D32f v;
			if (editor.GetData(MedullaValueType.Vector2D32f, (IntPtr)(&v), sizeof(Vector2D32f)) != sizeof(Vector2D32f))
				return 1;
			this = v;
			return 0;
		}

		public void WriteTo(ValueEditor editor)
		{
			Vector2D32f v = this;
			editor.SetData(MedullaValueType.Vector2D32f, (IntPtr)(&v), sizeof(Vector2D32f));
		}

		public void WriteTo(Guid id, ValueSet vs)
		{
			Vector2D32f v = this;
			vs.SetData(id, MedullaValueType.Vector2D32f, (IntPtr)(&v), sizeof(Vector2D32f));
		}

		public static Vector2D32f operator *(Vector2D32f v, float f)
		{
			return new Vector2D32f(v.X * f, v.Y * f);
		}

		public static bool operator ==(Vector2D32f a, Vector2D32f b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator !=(Vector2D32f a, Vector2D32f b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2D32f && this == (Vector2D32f)obj;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ (Y.GetHashCode() << 1);
		}

		public override string ToString()
		{
			return string.Format("X:{0}  Y:{1}", X, Y);
		}
	}
}
