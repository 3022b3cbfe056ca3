using System;
using System.Drawing;
using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Time codes, fractions, sizes and ids written to and read from value sets as the engine
	/// keeps them (a time code as value, step and scale; a fraction as numerator and
	/// denominator). A read returns 0 when the value was there and 1 when it was not (the
	/// target keeps a default then).
	/// </summary>
	internal static unsafe class RecordIO
	{
		public static int Write(ValueSet vs, Guid id, Guid type, params long[] v)
		{
			fixed (long* p = v)
				vs.SetData(id, type, (IntPtr)p, v.Length * 8);
			return 0;
		}

		public static int Read(ValueSet vs, Guid id, Guid type, long[] v)
		{
			fixed (long* p = v)
				return vs.GetData(id, type, (IntPtr)p, v.Length * 8) == v.Length * 8 ? 0 : 1;
		}

		public static int Read(IValueSet vs, Guid id, Guid type, long[] v)
		{
			fixed (long* p = v)
				return vs != null && vs.GetData(id, type, (IntPtr)p, v.Length * 8) == v.Length * 8 ? 0 : 1;
		}
	}

	public partial struct TimeCode
	{
		/// <summary>
		/// The time in the fine time base of 1/600000000 seconds.
		/// </summary>
		public static TimeCode FromSeconds(double time)
		{
			return new TimeCode((long)Math.Round(time * 600000000.0), 1, 600000000L);
		}

		public int WriteTo(ValueSet settings, Guid id)
		{
			return RecordIO.Write(settings, id, MediaValueTypes.TimeCode, _Value, _Step, _Scale);
		}

		public int ReadFrom(ValueSet settings, Guid id)
		{
			long[] v = new long[3];
			int hr = RecordIO.Read(settings, id, MediaValueTypes.TimeCode, v);
			if (hr == 0)
				this = new TimeCode(v[0], v[1], v[2]);
			return hr;
		}
	}

	public partial struct TimeBounds
	{
		/// <summary>
		/// Writes the range under ID_TimeBounds, as the engine's range arguments take it.
		/// </summary>
		public int WriteTo(ValueSet settings)
		{
			return RecordIO.Write(settings, MediaParam.ID_TimeBounds, MediaValueTypes.TimeBounds, _Start.Value, _Start.Step, _Start.Scale, _Duration.Value, _Duration.Step, _Duration.Scale);
		}

		public int ReadFrom(ValueSet settings)
		{
			long[] v = new long[6];
			int hr = RecordIO.Read(settings, MediaParam.ID_TimeBounds, MediaValueTypes.TimeBounds, v);
			if (hr == 0)
				this = new TimeBounds(v[0], v[1], v[2], v[3], v[4], v[5]);
			return hr;
		}
	}

	public partial struct Rational
	{
		private static long GreatestCommonDivisor(long a, long b)
		{
			a = Math.Abs(a);
			b = Math.Abs(b);
			while (b != 0)
			{
				long t = a % b;
				a = b;
				b = t;
			}
			return a == 0 ? 1 : a;
		}

		public int WriteTo(ValueSet settings, Guid id)
		{
			return RecordIO.Write(settings, id, MediaValueTypes.Rational, Num, Den);
		}

		public int ReadFrom(ValueSet settings, Guid id)
		{
			long[] v = new long[2];
			int hr = RecordIO.Read(settings, id, MediaValueTypes.Rational, v);
			if (hr == 0)
				this = From(v[0], v[1]);
			return hr;
		}
	}

	public partial class MediaProperty
	{
		public static int SizeWriteTo(Size size, ValueSet vs, Guid id)
		{
			vs.SetRectangle(id, new Rectangle(Point.Empty, size));
			return 0;
		}

		public static int SizeReadFrom(out Size size, ValueSet vs, Guid id)
		{
			Rectangle r;
			int hr = vs.GetRectangle(id, out r, Rectangle.Empty);
			size = r.Size;
			return hr;
		}

		public static int GuidWriteTo(Guid value, ValueSet vs, Guid id)
		{
			vs.SetGuid(id, value);
			return 0;
		}

		public static int GuidReadFrom(out Guid value, ValueSet vs, Guid id)
		{
			return vs.GetGuid(id, out value, Guid.Empty);
		}
	}
}
