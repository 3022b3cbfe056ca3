using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A value under its key, as media properties are handed on.
	/// </summary>
	public struct ValueItem
	{
		public Guid Key;

		public object Value;

		public ValueItem(Guid key, object value)
		{
			Key = key;
			Value = value;
		}
	}

	/// <summary>
	/// A point in time as the engine keeps it (UTC), or the disabled marker.
	/// </summary>
	public partial struct MedullaDateTime
	{
		/// <summary>
		/// Every value equal to DateTime.MinValue counts as disabled, not only this field.
		/// </summary>
		public static readonly MedullaDateTime Disabled = new MedullaDateTime(DateTime.MinValue);

		public DateTime Value;

		public MedullaDateTime(DateTime value)
		{
			// A Local time is turned into UTC. Utc and Unspecified times are kept as they are.
			Value = value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value;
		}

		public static bool IsDisabledOrInvalid(MedullaDateTime v)
		{
			return v.Value == DateTime.MinValue;
		}

		public override string ToString()
		{
			// A disabled value prints as an empty string. Any other value prints in the "u"
			// pattern.
			return IsDisabledOrInvalid(this) ? "" : Value.ToString("u");
		}
	}
}

namespace melveLia.MedullaClr.SystemContainerClr
{
	public struct Vector3D32f
	{
		public static readonly Vector3D32f Null = new Vector3D32f(0f, 0f, 0f);
		public static readonly Vector3D32f One = new Vector3D32f(1f, 1f, 1f);

		public float X;
		public float Y;
		public float Z;

		public Vector3D32f(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static bool operator ==(Vector3D32f a, Vector3D32f b)
		{
			// The floats are compared exactly, so a component that is NaN makes a vector unequal
			// even to itself.
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}

		public static bool operator !=(Vector3D32f a, Vector3D32f b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector3D32f && this == (Vector3D32f)obj;
		}

		public override int GetHashCode()
		{
			// The shifts make swapped components usually hash differently; for example, (1,2,0)
			// and (2,1,0).
			return X.GetHashCode() ^ (Y.GetHashCode() << 1) ^ (Z.GetHashCode() << 2);
		}
	}
}

namespace melveLia.MedullaClr.SystemContainerClr.Interface
{
}
