using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// Time codes compared, added and moved to another time base. A time is Value/Scale
	/// seconds and a frame is Step units; the disabled marker (or a zero step or scale) is
	/// disabled or invalid, and a sum with it stays disabled.
	/// </summary>
	public partial struct TimeCode
	{
		static TimeCode()
		{
			Zero = new TimeCode(0, 1, 1);
			Null = new TimeCode(0, 0, 0);
			Disabled = new TimeCode(DisabledValue, 1, 1);
			Ntsc2997Frame0 = new TimeCode(0, 1001, 30000);
		}

		public static bool IsDisabledOrInvalid(TimeCode tc)
		{
			return tc._Value == DisabledValue || tc._Scale <= 0 || tc._Step <= 0;
		}

		/// <summary>
		/// Value moved to the given scale, rounded by mode (to whole ticks, or with the Frame
		/// modes to whole frames of step).
		/// </summary>
		private static long Rescale(TimeCode tc, long step, long scale, TimeCodeRound mode)
		{
			decimal ticks = (decimal)tc._Value * scale / tc._Scale;
			switch (mode)
			{
				case TimeCodeRound.Floor: return (long)Math.Floor(ticks);
				case TimeCodeRound.Ceil: return (long)Math.Ceiling(ticks);
				case TimeCodeRound.RoundFrame: return (long)Math.Round(ticks / step, MidpointRounding.AwayFromZero) * step;
				case TimeCodeRound.FloorFrame: return (long)Math.Floor(ticks / step) * step;
				case TimeCodeRound.CeilFrame: return (long)Math.Ceiling(ticks / step) * step;
				default: return (long)Math.Round(ticks, MidpointRounding.AwayFromZero);
			}
		}

		/// <summary>
		/// The time code in the time base of frameStep (Num the step, Den the scale).
		/// </summary>
		public static TimeCode FromRound(TimeCode tc, Rational frameStep, TimeCodeRound mode)
		{
			if (IsDisabledOrInvalid(tc))
				return new TimeCode(DisabledValue, frameStep.Num, frameStep.Den);
			return new TimeCode(Rescale(tc, frameStep.Num, frameStep.Den, mode), frameStep.Num, frameStep.Den);
		}

		public static TimeCode ChangeTimebase(TimeCode tc, FrameRate frameRate, TimeCodeRound mode)
		{
			return FromRound(tc, new Rational(frameRate.Den, frameRate.Num), mode);
		}

		public static TimeCode ChangeTimebase(TimeCode tc, Rational frameDuration, TimeCodeRound mode)
		{
			return FromRound(tc, frameDuration, mode);
		}

		/// <summary>
		/// a plus b, in a's time base.
		/// </summary>
		public static TimeCode AddAdjust(TimeCode a, TimeCode b)
		{
			if (IsDisabledOrInvalid(a) || IsDisabledOrInvalid(b))
				return Disabled;
			return new TimeCode(a._Value + Rescale(b, a._Step, a._Scale, TimeCodeRound.None), a._Step, a._Scale);
		}

		/// <summary>
		/// a minus b, in a's time base.
		/// </summary>
		public static TimeCode SubAdjust(TimeCode a, TimeCode b)
		{
			return AddAdjust(a, -b);
		}

		public static TimeCode Sub(TimeCode a, TimeCode b)
		{
			return SubAdjust(a, b);
		}

		/// <summary>
		/// The time code frames frames earlier.
		/// </summary>
		public static TimeCode SubFrames(TimeCode tc, long frames)
		{
			if (IsDisabledOrInvalid(tc))
				return tc;
			return new TimeCode(tc._Value - frames * tc._Step, tc._Step, tc._Scale);
		}

		/// <summary>
		/// Orders by time; a disabled time code comes before every other, and equals another
		/// disabled one.
		/// </summary>
		public static int CompareTimeCode(TimeCode a, TimeCode b)
		{
			bool da = IsDisabledOrInvalid(a), db = IsDisabledOrInvalid(b);
			if (da || db)
				return da == db ? 0 : (da ? -1 : 1);
			return ((decimal)a._Value * b._Scale).CompareTo((decimal)b._Value * a._Scale);
		}

		public int CompareTo(object obj)
		{
			return CompareTimeCode(this, (TimeCode)obj);
		}

		public static TimeCode Clamp(TimeCode tc, TimeCode min, TimeCode max)
		{
			if (CompareTimeCode(tc, min) < 0)
				return min;
			if (CompareTimeCode(tc, max) > 0)
				return max;
			return tc;
		}

		public static TimeCode operator -(TimeCode tc)
		{
			return IsDisabledOrInvalid(tc) ? tc : new TimeCode(-tc._Value, tc._Step, tc._Scale);
		}

		public static TimeCode operator +(TimeCode a, TimeCode b) { return AddAdjust(a, b); }
		public static TimeCode operator -(TimeCode a, TimeCode b) { return SubAdjust(a, b); }
		public static bool operator ==(TimeCode a, TimeCode b) { return CompareTimeCode(a, b) == 0; }
		public static bool operator !=(TimeCode a, TimeCode b) { return CompareTimeCode(a, b) != 0; }
		public static bool operator <(TimeCode a, TimeCode b) { return CompareTimeCode(a, b) < 0; }
		public static bool operator >(TimeCode a, TimeCode b) { return CompareTimeCode(a, b) > 0; }
		public static bool operator <=(TimeCode a, TimeCode b) { return CompareTimeCode(a, b) <= 0; }
		public static bool operator >=(TimeCode a, TimeCode b) { return CompareTimeCode(a, b) >= 0; }

		public override bool Equals(object obj)
		{
			return obj is TimeCode && this == (TimeCode)obj;
		}

		public override int GetHashCode()
		{
			return IsDisabledOrInvalid(this) ? 0 : Time.GetHashCode();
		}

		private unsafe void ToTimeCode_Type(melveLia.Medulla.Media.TimeCode_Type* a)
		{
			a->Value = _Value;
			a->Step = _Step;
			a->Scale = _Scale;
		}
	}

	public partial struct TimeBounds
	{
		public static bool IsDisabledOrInvalid(TimeBounds tb)
		{
			return TimeCode.IsDisabledOrInvalid(tb._Start) || TimeCode.IsDisabledOrInvalid(tb._Duration);
		}

		/// <summary>
		/// Orders by start, then by duration.
		/// </summary>
		public static int CompareTimeBounds(TimeBounds a, TimeBounds b)
		{
			int c = TimeCode.CompareTimeCode(a._Start, b._Start);
			return c != 0 ? c : TimeCode.CompareTimeCode(a._Duration, b._Duration);
		}

		/// <summary>
		/// The bounds grown by add at each end (shrunk for a negative add).
		/// </summary>
		public static TimeBounds Inflate(TimeBounds tb, TimeCode add)
		{
			return new TimeBounds(TimeCode.SubAdjust(tb._Start, add), TimeCode.AddAdjust(TimeCode.AddAdjust(tb._Duration, add), add));
		}

		private unsafe void ToTimeBounds_Type(melveLia.Medulla.Media.TimeBounds_Type* a)
		{
			a->Start = new melveLia.Medulla.Media.TimeCode_Type { Value = _Start.Value, Step = _Start.Step, Scale = _Start.Scale };
			a->Duration = new melveLia.Medulla.Media.TimeCode_Type { Value = _Duration.Value, Step = _Duration.Step, Scale = _Duration.Scale };
		}
	}
}
