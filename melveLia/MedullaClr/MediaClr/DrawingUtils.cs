/*
 * Value types for media timing, color math, 3D placement and display layout. A TimeCode holds
 * Value ticks of 1/Scale second, with Step ticks per frame. Its factories, rounding helpers and
 * read-only views all convert through that one timebase. A TimeBounds pairs a start TimeCode with
 * a duration TimeCode. RGBA32f holds float channels, does component-wise arithmetic, and converts
 * to and from System.Drawing.Color and HSVA32f. Sentinels mark unusable values: long.MinValue in a
 * TimeCode, a negative alpha in a color. The CS0162 warning is disabled for the whole file and
 * restored at its end.
 */
#pragma warning disable CS0162 // Unerreichbarer Code entdeckt
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Xml.Serialization;

using Draw = System.Drawing;
using melveLia.MedullaClr.SystemContainerClr;
using melveLia.MedullaClr.SystemContainerClr.Interface;

namespace melveLia.MedullaClr.MediaClr
{
	#region  TimeCode

	[DebuggerDisplay("Value: {Value} Step: {Step} Scale: {Scale} Rate:{Rate} Time:{Time} FrameNumber: {FrameNumber}")]
	public partial struct TimeCode : IComparable
	{
		/// <summary>
		/// Value counts ticks of 1/Scale second and Step is the tick count of one frame. With Step
		/// 1001 and Scale 30000 the rate is 29.97 fps, and Value 30030 is frame 30 at 1.001 s.
		/// </summary>
		long _Value;
		long _Step;
		long _Scale;

		public static readonly TimeCode Zero;
		public static readonly TimeCode Null;
		public static readonly TimeCode Disabled;
		public static readonly TimeCode Ntsc2997Frame0;

		#region  Properties

		public long Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public long Step
		{
			get { return _Step; }
			set { _Step = value; }
		}

		public long Scale
		{
			get { return _Scale; }
			set { _Scale = value; }
		}

		#endregion
		#region  Ctor & static creators

		public TimeCode(long value, long step, long scale)
		{
			this._Value = value;
			this._Step = step;
			this._Scale = scale;
		}

		/// <summary>
		/// FrameRate is read as frames per second (Num/Den), so it is stored inverted. Den becomes
		/// the frame Step and Num the Scale, so 30000/1001 gives Step 1001 and Scale 30000.
		/// </summary>
		public static TimeCode From(long value, FrameRate frameRate)
		{ 
			TimeCode tc; 
			long num = frameRate.Num; 
			tc._Value = value; 
			tc._Step = (long)frameRate.Den; 
			tc._Scale = num; 
			return tc;
		}

		/// <summary>
		/// The Rational is a frame duration (Num/Den seconds), so Num maps straight to Step and Den
		/// to Scale, the inverse pairing of the FrameRate overload.
		/// </summary>
		public static TimeCode From(long value, Rational frameStep)
		{
				TimeCode tc;
				long den = frameStep.Den;
				tc._Value = value;
				tc._Step = frameStep.Num;
				tc._Scale = den;
				return tc;
		}

		/// <summary>
		/// No argument is checked; zero Step or Scale is accepted and later absorbed by the zero
		/// guards in Time, FrameNumber, Rate and Duration.
		/// </summary>
		public static TimeCode From(long value, long step, long scale)
		{
			TimeCode tc;
			tc._Value = value;
			tc._Step = step;
			tc._Scale = scale;
			return tc;
		}

		public static TimeCode FromRoundSeconds(double time, Rational frameStep)
		{
				long s;
				long d = frameStep.Den;
				s = frameStep.Num;

				TimeCode tc;
				// Rounds to the nearest whole frame, not just the nearest tick: d*time is in
				// Scale ticks, dividing by s gives the frame position, adding 0.5 and truncating
				// picks the nearest frame, then multiplying by s puts Value back on a frame
				// boundary. With Num 1001, Den 30000, time 1.0: 30000/1001 = 29.97, which rounds
				// to 30, giving Value 30030. Negative times truncate toward zero after the half
				// is added.
				tc._Value = ((long)((double)(d * time) / s + 0.5)) * s;
				tc._Step = s;
				tc._Scale = d;
				return tc;
		}

		public static TimeCode FromRoundSeconds(double time, long step, long scale)
		{
			TimeCode tc;
			// Same nearest-frame rounding as the Rational overload, with an explicit timebase.
			// Step 1 and scale 1000 with time 0.0126 give 12.6 + 0.5, truncated to 13, so Value
			// 13.
			tc._Value = ((long)((double)(scale * time) / step + 0.5)) * step;
			tc._Step = step;
			tc._Scale = scale;
			return tc;
		}

		/// <summary>
		/// Each of these five helpers only picks a TimeCodeRound mode and passes tc and frameStep
		/// on to the three-argument FromRound.
		/// </summary>
		public static TimeCode FromRound(TimeCode tc, Rational frameStep)
		{
			return TimeCode.FromRound(tc, frameStep, TimeCodeRound.None);
		}
		
		public static TimeCode FromRoundFloor(TimeCode tc, Rational frameStep)
		{
			return TimeCode.FromRound(tc, frameStep, TimeCodeRound.Floor);
		}
		
		public static TimeCode FromRoundCeil(TimeCode tc, Rational frameStep)
		{
			return TimeCode.FromRound(tc, frameStep, TimeCodeRound.Ceil);
		}

		public static TimeCode FromRoundCeilFrame(TimeCode tc, Rational frameStep)
		{
			return TimeCode.FromRound(tc, frameStep, TimeCodeRound.CeilFrame);
		}

		public static TimeCode FromRoundFloorFrame(TimeCode tc, Rational frameStep)
		{
			return TimeCode.FromRound(tc, frameStep, TimeCodeRound.FloorFrame);
		}
		
		/// <summary>
		/// These three helpers pass a FrameRate, not a frame duration, to ChangeTimebase, paired
		/// with the frame-level rounding modes.
		/// </summary>
		public static TimeCode FloorFrame(TimeCode tc, FrameRate frameRate)
		{
			return TimeCode.ChangeTimebase(tc, frameRate, TimeCodeRound.FloorFrame);
		}

		public static TimeCode CeilFrame(TimeCode tc, FrameRate frameRate)
		{
			return TimeCode.ChangeTimebase(tc, frameRate, TimeCodeRound.CeilFrame);
		}

		public static TimeCode RoundFrame(TimeCode tc, FrameRate frameRate)
		{
			return TimeCode.ChangeTimebase(tc, frameRate, TimeCodeRound.RoundFrame);
		}

		#endregion
		#region  Converters & Helpers & CC

		/// <summary>
		/// Seconds as Value/Scale, so 30030 ticks at Scale 30000 is 1.001. A zero Scale or the
		/// DisabledValue sentinel yields 0 rather than a division result.
		/// </summary>
		public double Time
		{
			get
			{
				if (_Scale == 0L || _Value == DisabledValue)
					return 0;
				return (double)_Value / (double)_Scale;
			}
		}

		/// <summary>
		/// Integer division truncates toward zero: Value 30030 with Step 1001 is frame 30, and
		/// Value -500 with Step 1001 is frame 0. Zero Step or a disabled Value also gives 0.
		/// </summary>
		public long FrameNumber
		{
			get
			{
				if (_Step == 0L || _Value == DisabledValue)
					return 0;
				return _Value / _Step;
			}
		}

		/// <summary>
		/// Frames per second as Scale/Step, for example 30000/1001 ≈ 29.97. A zero Step returns 1
		/// instead of dividing.
		/// </summary>
		public double Rate
		{
			get
			{
				long den = _Step;
				if (den == 0L)
					return 1;
				return (double)_Scale / (double)den;
			}
		}

		/// <summary>
		/// Seconds per frame as Step/Scale, for example 1001/30000 ≈ 0.0334. A zero Scale returns 1
		/// instead of dividing.
		/// </summary>
		public double Duration
		{
			get
			{
				long den = _Scale;
				if (den == 0L)
					return 1;
				return (double)_Step / (double)den;
			}
		}

		/// <summary>
		/// Rebuilds the FrameRate that From(long, FrameRate) consumed, numerator Scale over
		/// denominator Step, so the round trip returns the same pair.
		/// </summary>
		public FrameRate ToFrameRate
		{
			get
			{
				FrameRate fr = new FrameRate(_Scale, _Step);
				return fr;
			}
		}

		/// <summary>
		/// Frame duration as Step over Scale, the same orientation From(long, Rational) reads.
		/// </summary>
		public Rational ToFrameDuration
		{
			get
			{
				Rational r = new Rational(_Step, _Scale);
				return r;
			}
		}

		/// <summary>
		/// Converts the TimeCode instance to the appropriate unmanaged TimeCode_Type
		/// </summary>
		/// <returns>the converted unmanaged TimeCode_Type</returns>
		public unsafe melveLia.Medulla.Media.TimeCode_Type* op_Implicit(melveLia.Medulla.Media.TimeCode_Type* a)
		{
			// This is an ordinary instance method, not a C# conversion operator, so callers invoke
			// it by name. It passes the caller's buffer to ToTimeCode_Type and returns that same
			// pointer.
			ToTimeCode_Type(a);
			return a;
		}

		#endregion
		#region  Misc
		/// <summary>
		/// Marks a TimeCode as disabled. Time and FrameNumber test for it and report 0, and
		/// TimeBounds.Disabled uses it for both start and duration.
		/// </summary>
		public static readonly long DisabledValue = long.MinValue;

		/// <summary>
		/// Modes picked by the FromRound and ChangeTimebase helpers.
		/// </summary>
		public enum TimeCodeRound
		{
			None = 0,
			Round = 1,
			Floor = 2,
			Ceil = 3,
			RoundFrame = 4,
			FloorFrame = 5,
			CeilFrame = 6,
			/// <summary>
			/// These names share values with earlier members, so they compare equal to them and a
			/// switch cannot give them separate cases.
			/// </summary>
			NEAREST = Round,
			FLOOR = Floor,
			CEIL = Ceil,
			Wrap = FloorFrame,
			hmfs = RoundFrame,
		}

		public override string ToString()
		{
			return string.Format("Value:{0} Step:{1} Scale:{2}", _Value, _Step, _Scale);
		}

		/// <summary>
		/// The result is marshaled as a one-byte boolean. Comparison is field by field, so the same
		/// instant in different timebases counts as unequal: Value 1, Scale 1 versus Value 2, Scale
		/// 2, both one second.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ValueEquals(TimeCode tcA, TimeCode tcB)
		{
			bool b = (tcA._Value == tcB._Value) && (tcA._Step == tcB._Step) && (tcA._Scale == tcB._Scale);
			return b;
		}

		/// <summary>
		/// Exchanges all three fields of the two caller variables in place through the ref
		/// parameters.
		/// </summary>
		public static void Swap(ref TimeCode a, ref TimeCode b)
		{

			long c,d;

			c = a._Value;
			a._Value = b._Value;
			b._Value = c;

			d = a._Step;
			a._Step = b._Step;
			b._Step = d;

			c = a._Scale;
			a._Scale = b._Scale;
			b._Scale = c;

		}
		#endregion
	}

	#endregion

	#region  TimeBounds

	[DebuggerDisplay("Start: {Start} Duration: {Duration}")]
	public partial struct TimeBounds
	{
		/// <summary>
		/// Stored as start plus duration; End is derived on each read, not kept.
		/// </summary>
		TimeCode _Start;
		TimeCode _Duration;

		#region  Properties

		public TimeCode Start
		{
			get { return _Start; }
			set { _Start = value; }
		}

		public TimeCode Duration
		{
			get { return _Duration; }
			set { _Duration = value; }
		}
		#endregion
		#region  Constructors
		/// <summary>
		/// Disabled uses the TimeCode sentinel in a 1/1 timebase. Null has zero Step and Scale,
		/// which the TimeCode zero guards report as Time 0 and Rate 1.
		/// </summary>
		public static readonly TimeBounds Disabled = FromFromValue(TimeCode.DisabledValue, TimeCode.DisabledValue, 1, 1);
		public static readonly TimeBounds Zero = FromFromValue(0, 0, 1, 1);
		public static readonly TimeBounds Null = FromFromValue(0, 0, 0, 0);

		/// <summary>
		/// Initialize a new instance of the TimeBounds struct with information
		/// about Start and Duration.
		/// </summary>
		public TimeBounds(long startValue, long durationValue, long step, long scale)
		{
			// Start and duration share one step and scale; the six-argument overload lets them
			// differ.
			_Start = TimeCode.From(startValue, step, scale);
			_Duration = TimeCode.From(durationValue, step, scale);
		}

		/// <summary>
		/// Initialize a new instance of the TimeBounds struct with information
		/// about Start and Duration.
		/// </summary>
		public TimeBounds(long startValue, long startStep, long startScale, long durationValue, long durationStep, long durationScale)
		{
			_Start = TimeCode.From(startValue, startStep, startScale);
			_Duration = TimeCode.From(durationValue, durationStep, durationScale);
		}

		/// <summary>
		/// Initialize a new instance of the TimeBounds struct with information
		/// about Start and Duration.
		/// </summary>
		public TimeBounds(TimeCode start, TimeCode duration)
		{
			_Start = start;
			_Duration = duration;
		}

		/// <summary>
		/// Builds the same result as the TimeCode constructor, as a static factory.
		/// </summary>
		public static TimeBounds FromFromValue(TimeCode start, TimeCode duration)
		{
			TimeBounds tb;
			tb._Start = start;
			tb._Duration = duration;
			return tb;
		}

		public static TimeBounds FromFromValue(long startValue, long durationValue, long step, long scale)
		{
			TimeBounds tb;
			tb._Start = TimeCode.From(startValue, step, scale);
			tb._Duration = TimeCode.From(durationValue, step, scale);
			return tb;
		}

		/// <summary>
		/// Duration comes from TimeCode.SubAdjust(end, start), so the two inputs may carry
		/// different timebases.
		/// </summary>
		public static TimeBounds FromFromAbsValue(TimeCode start, TimeCode end)
		{
			TimeBounds tb;
			tb._Start = start;
			tb._Duration = TimeCode.SubAdjust(end, start);
			return tb;
		}

		public static TimeBounds FromFromAbsValue(long startValue, long endValue, long step, long scale)
		{
			TimeBounds tb;
			tb._Start = TimeCode.From(startValue, step, scale);
			// Both ends share one timebase, so plain subtraction gives the duration: start 100 and
			// end 250 store duration 150. An end before the start yields a negative duration.
			tb._Duration = TimeCode.From(endValue - startValue, step, scale);
			return tb;
		}

		public static TimeBounds FromFromSeconds(double start, double duration)
		{
			TimeBounds tb;
			// Both values are converted by TimeCode.FromSeconds.
			tb._Start = TimeCode.FromSeconds(start);
			tb._Duration = TimeCode.FromSeconds(duration);
			return tb;
		}

		public static TimeBounds FromFromAbsSeconds(double start, double end)
		{
			TimeBounds tb;
			tb._Start = TimeCode.FromSeconds(start);
			// The duration is end minus start in seconds, computed before conversion.
			tb._Duration = TimeCode.FromSeconds(end - start);
			return tb;
		}
		#endregion
		#region  Properties

		public  TimeCode End
		{
			get
			{
				TimeCode duration = _Duration;
				// Combines start and duration through TimeCode.AddAdjust each time End is read.
				return TimeCode.AddAdjust(_Start, duration);
			}
		}

		/// <summary>
		/// Converts the TimeBounds instance to the appropriate unmanaged TimeBounds_Type
		/// </summary>
		/// <returns>the converted unmanaged TimeBounds_Type</returns>
		public unsafe melveLia.Medulla.Media.TimeBounds_Type* op_Implicit(melveLia.Medulla.Media.TimeBounds_Type* a)
		{ 
			// An ordinary method like its TimeCode counterpart: fills the buffer through
			// ToTimeBounds_Type and hands back the same pointer.
			ToTimeBounds_Type(a);
			return a; 
		}
		#endregion
		#region  Operators
		/// <summary>
		/// Both operators go through Inflate. Subtraction negates the TimeCode first, so tb - x
		/// equals Inflate(tb, -x).
		/// </summary>
		public static TimeBounds operator +(TimeBounds tb, TimeCode add)
		{
			return Inflate(tb, add);
		}

		public static TimeBounds operator -(TimeBounds tb, TimeCode sub)
		{
			TimeCode add = -sub;
			return Inflate(tb, add);
		}
		#endregion
		#region  Misc

		public override string ToString()
		{
			return string.Format("Start: {0} Duration: {1}", _Start, _Duration);
		}

		#endregion
	}

	#endregion

	#region  HSVA32f

	/// <summary>
	/// HSVA32f
	/// </summary>
	[DebuggerDisplay("H:{H}  S:{S}  V:{V}  A:{A}")]
	public struct HSVA32f
	{
		/// <summary>
		/// Plain float fields. The code that converts HSVA32f to and from RGBA32f treats H, S and V
		/// as 0..1.
		/// </summary>
		float _H; //! Hue
		float _S; //! Saturation
		float _V; //! Value
		float _A; //! Opacity
		
		#region  Properties

		public float H
		{
			get { return _H; }
			set { _H = value; }
		}

		public float S
		{
			get { return _S; }
			set { _S = value; }
		}

		public float V
		{
			get { return _V; }
			set { _V = value; }
		}

		public float A
		{
			get { return _A; }
			set { _A = value; }
		}
		#endregion
		#region  CTOR
		/// <summary>
		/// All four channels take the same value, alpha included.
		/// </summary>
		public HSVA32f(float all)
		{
			_H = all;
			_S = all;
			_V = all;
			_A = all;
		}

		/// <summary>
		/// Alpha defaults to 1, fully opaque.
		/// </summary>
		public HSVA32f(float h, float s, float v)
		{
			_H = h;
			_S = s;
			_V = v;
			_A = 1.0f;
		}

		public HSVA32f(float h, float s, float v, float a)
		{
			_H = h;
			_S = s;
			_V = v;
			_A = a;
		}
		#endregion
		#region  Operators

		/// <summary>
		/// Exact float comparison per channel; a NaN channel makes == false and != true even
		/// against itself.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(HSVA32f x, HSVA32f y)
		{
			bool b = (x.H == y.H) && (x.S == y.S) && (x.V == y.V) && (x.A == y.A);
			return b;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(HSVA32f x, HSVA32f y)
		{
			bool b = (x.H != y.H) || (x.S != y.S) || (x.V != y.V) || (x.A != y.A);
			return b;
		}
		#endregion
	}

	#endregion

	#region  RGBA32f

	/// <summary>
	/// RGBA32f
	/// </summary>
	[DebuggerDisplay("R:{R}  G:{G}  B:{B}  A:{A}")]
	public struct RGBA32f
	{
		/// <summary>
		/// Channel fields. The RGBA32f operators and conversions write these directly instead of
		/// going through the properties.
		/// </summary>
		float _R;
		float _G;
		float _B;
		float _A;
		#region  Properties
		/// <summary>
		/// R-Component (normally 0.0f - 1.0f)
		/// </summary>
		/// <value>The R.</value>
		public float R
		{
			get { return _R; }
			set { _R = value; }
		}

		/// <summary>
		/// G-Component (normally 0.0f - 1.0f)
		/// </summary>
		/// <value>The G.</value>
		public float G
		{
			get { return _G; }
			set { _G = value; }
		}

		/// <summary>
		/// B-Component (normally 0.0f - 1.0f)
		/// </summary>
		/// <value>The B.</value>
		public float B
		{
			get { return _B; }
			set { _B = value; }
		}

		/// <summary>
		/// A-Component (normally 0.0f - 1.0f)
		/// </summary>
		/// <value>The A.</value>
		public float A
		{
			get { return _A; }
			set { _A = value; }
		}
		#endregion
		#region  CTOR
		/// <summary>
		/// initializes the RGBA32f with all R-G-B-A set to all.
		/// </summary>
		/// <param name="all">All.</param>
		public RGBA32f(float all)
		{
			_R = all;
			_G = all;
			_B = all;
			_A = all;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RGBA32f"/> struct.
		/// </summary>
		/// <param name="r">The R.</param>
		/// <param name="g">The G.</param>
		/// <param name="b">The B.</param>
		public RGBA32f(float r, float g, float b)
		{
			_R = r;
			_G = g;
			_B = b;
			_A = 1.0f;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RGBA32f"/> struct.
		/// </summary>
		/// <param name="r">The R.</param>
		/// <param name="g">The G.</param>
		/// <param name="b">The B.</param>
		/// <param name="a">The A.</param>
		public RGBA32f(float r, float g, float b, float a)
		{
			_R = r;
			_G = g;
			_B = b;
			_A = a;
		}
		#endregion
		#region  Convertors & Helpers
		/// <summary>
		/// grey value calculation
		/// </summary>
		public float Gray { get { return (_G + _R + _B) / 3.0f; } }
		/// <summary>
		/// Each byte is divided by 255, so 0 maps to 0.0, 255 to 1.0 and 128 to about 0.502.
		/// </summary>
		public static RGBA32f FromColor(System.Drawing.Color c)
		{
			float a = (float)((uint)c.A / 255.0);
			float b = (float)((uint)c.B / 255.0);
			float g = (float)((uint)c.G / 255.0);
			float r = (float)((uint)c.R / 255.0);
			return new RGBA32f(r, g, b, a);
		}

		/// <summary>
		/// Standard sextant HSV-to-RGB conversion with hue on a 0..1 scale. Zero saturation returns
		/// gray at level V.
		/// </summary>
		public static RGBA32f FromHSV(HSVA32f c)
		{
			float r, g, b, p, q, t, a;
			if (c.S == 0.0f)
			{
				r = g = b = c.V;
			}
			else
			{
				// Scaling hue by 6 picks the sextant, and the loops wrap any hue into [0, 6), so
				// -0.1 becomes 5.4.
				p = c.H * 6.0f;

				while (p < 0.0f)
					p += 6.0f;

				while (p >= 6.0f)
					p -= 6.0f;

				int i = (int)p;
				float f = p - i;
				// q is the channel minimum, t falls across the sextant and p rises. With H 0.1, S
				// 1, V 1: sextant 0, f 0.6, p 0.6, q 0, giving (1, 0.6, 0).
				q = c.V * (1.0f - c.S);
				t = c.V * (1.0f - c.S * f);
				p = c.V * (1.0f - c.S * (1.0f - f));
				switch (i)
				{
				case 0:
				default:
					r = c.V;
					g = p;
					b = q;
					break;
				case 1:
					r = t;
					g = c.V;
					b = q;
					break;
				case 2:
					r = q;
					g = c.V;
					b = p;
					break;
				case 3:
					r = q;
					g = t;
					b = c.V;
					break;
				case 4:
					r = p;
					g = q;
					b = c.V;
					break;
				case 5:
					r = c.V;
					g = q;
					b = t;
					break;
				}
			}
			a = c.A;
			return new RGBA32f(r, g, b, a);
		}

		/// <summary>
		/// True only for alpha exactly 0; color channels are ignored.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsTransparent(RGBA32f x)
		{
			float A = x.A;
			bool b = (A == 0.0f);
			return b;
		}

		/// <summary>
		/// Any negative alpha counts, which covers Disabled with alpha -1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsDisabledOrInvalid(RGBA32f x)
		{
			float A = x.A;
			bool b = (A < 0.0f);
			return b;
		}

		/// <summary>
		/// Alpha is included, unlike SquareLengthRGB; neither takes a square root.
		/// </summary>
		public static float SquareLength(RGBA32f x)
		{
			float A = x.A;
			float B = x.B;
			float G = x.G;
			float R = x.R;
			float d = (R * R + G * G + B * B + A * A);
			return  d;
		}

		public static float SquareLengthRGB(RGBA32f x)
		{
			float B = x.B;
			float G = x.G;
			float R = x.R;
			float d = (R * R + G * G + B * B);
			return d;
		}

		/// <summary>
		/// Both distance helpers subtract component-wise and reuse the matching length function.
		/// </summary>
		public static float SquareDistance(RGBA32f x, RGBA32f y)
		{
			var xy = (x - y);
			float d = SquareLength(xy);
			return d;
		}
		public static float SquareDistanceRGB(RGBA32f x, RGBA32f y)
		{
			var xy = (x - y);
			float d = SquareLengthRGB(xy);
			return d;
		}

		/// <summary>
		/// Scales 0..1 to 0..255, clamps, then truncates: 0.5 gives 127, -0.2 gives 0 and 1.3 gives
		/// 255.
		/// </summary>
		public static int ToColorValue(float v)
		{
			return (int)Math.Max(0.0f, Math.Min(255.0f, v * 255.0f));
		}

		public System.Drawing.Color ToColor()
		{
			int r = ToColorValue(this.R);
			int g = ToColorValue(this.G);
			int b = ToColorValue(this.B);
			int a = ToColorValue(this.A);
			// Channels are clamped one by one, so out-of-range floats never reach Color.FromArgb.
			return System.Drawing.Color.FromArgb(a, r, g, b);
		}
		/// <summary>
		///  Convertiert auf Normierung 0-1:
		///  
		///  H == Hue  (0 = Rot, 1/3 = Grün, 2/3 = Blau)
		///	 S == Saturation (Sättigung  0= grau, 1.0f gesättigt,
		///	 V == Value  (0 = dunkel, 1.0f = volle Helligkeit
		/// </summary>
		public HSVA32f ToHSVA32f()
		{
			// V is the largest channel and S is (max - min)/max. Hue is built from the offsets of
			// each channel below max, scaled by the spread d.
			HSVA32f hsv = new HSVA32f();
			float b;
			double delta;

			{
				float maxi = Math.Max(Math.Max(_B, _G), _R);
				float mini = Math.Min(Math.Min(_B, _G), _R);
				b = maxi;                              // v
				float d = maxi - mini;
				// Black or gray has no defined hue, so S and H are set to 0 and the method returns
				// early with V and A filled in.
				if (maxi == 0 || d == 0)               // Schwarz oder Grau
				{
						hsv.S = 0;
						hsv.H = 0;
						hsv.A = _A;
						hsv.V = b;
						return hsv;
				}

				hsv.S = (float)(d / maxi);            // Sättigung
				delta = 0.5 * d;
				// Each rX is ((max - X)/6 + d/2)/d. For (1, 0.6, 0): d 1, rr 0.5, rg 0.567, rb
				// 0.667, so the red-max branch gives H = 0.667 - 0.567 = 0.1.
				float rr = (float)(((maxi - _R) / 6 + delta) / d);
				float rg = (float)(((maxi - _G) / 6 + delta) / d);
				float rb = (float)(((maxi - _B) / 6 + delta) / d);
				// The branch follows the dominant channel and adds an offset of 0, 1/3 or 2/3 so
				// the hue lands in its third of the circle.
				if (_R == maxi) hsv.H = rb - rg;
				else if (_G == maxi) hsv.H = 1.0f / 3.0f + rr - rb;
				else if (_B == maxi) hsv.H = 2.0f / 3.0f + rg - rr;
				else hsv.H = 0;
				// Brings hue back into 0..1 after the branch offsets; for example -0.05 becomes
				// 0.95.
				if (hsv.H < 0.0f) hsv.H += 1.0f;
				if (hsv.H > 1.0f) hsv.H -= 1.0f;
			}
			float a;

			{
				a = _A;
				hsv.V = (float)b;
				hsv.A = (float)a;
			}
			return hsv;
		}

		public RGBA32f ToTone()
		{
			// Divides every channel, alpha included, by the RGB mean when that mean exceeds 1.
			// Otherwise it divides by 1, so (2, 3, 4, 1) becomes about (0.667, 1, 1.333, 0.333).
			float min = Math.Max(1.0f, (_R + _G + _B) / 3.0f);
			return this / min;
		}
		#endregion
		#region  Interface given methods
		/// <summary>
		/// A null service yields false; otherwise the service is asked about the RGBA32f value-type
		/// key.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Contains(IValueEditorService s)
		{
			if (s == null) { return false; }
			bool contains = s.Contains(MediaParam.ValueType_RGBA32f);
			return contains;
		}
		#endregion
		#region  Operators
		/// <summary>
		/// Exact per-channel float comparison, as in HSVA32f.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(RGBA32f x, RGBA32f y)
		{
			bool b = (x.R == y.R) && (x.G == y.G) && (x.B == y.B) && (x.A == y.A);
			return b;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator != (RGBA32f x, RGBA32f y)
		{
			bool b = (x.R != y.R) || (x.G != y.G) || (x.B != y.B) || (x.A != y.A); 
			return b;
		}

		/// <summary>
		/// Every arithmetic operator acts on each channel independently and includes alpha, so
		/// adding 0.1 also raises opacity.
		/// </summary>
		public static RGBA32f operator +(RGBA32f x, float y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			ret._R = (n_R + y);
			ret._G = (n_G + y);
			ret._B = (n_B + y);
			ret._A = (n_A + y);
			return ret;
		}

		public static RGBA32f operator +(RGBA32f x, RGBA32f y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			float n_a_A = y.A;
			float n_a_B = y.B;
			float n_a_G = y.G;
			float n_a_R = y.R;
			ret._R = (n_R + n_a_R);
			ret._G = (n_G + n_a_G);
			ret._B = (n_B + n_a_B);
			ret._A = (n_A + n_a_A);
			return ret;
		}

		public static RGBA32f operator -(RGBA32f x)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			ret._R = (-n_R);
			ret._G = (-n_G);
			ret._B = (-n_B);
			ret._A = (-n_A);
			return ret;
		}

		public static RGBA32f operator -(RGBA32f x, float y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			ret._R = (n_R - y);
			ret._G = (n_G - y);
			ret._B = (n_B - y);
			ret._A = (n_A - y);
			return ret;
		}

		public static RGBA32f operator -(RGBA32f x, RGBA32f y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			float n_a_A = y.A;
			float n_a_B = y.B;
			float n_a_G = y.G;
			float n_a_R = y.R;
			ret._R = (n_R - n_a_R);
			ret._G = (n_G - n_a_G);
			ret._B = (n_B - n_a_B);
			ret._A = (n_A - n_a_A);
			return ret;
		}

		public static RGBA32f operator *(RGBA32f x, float y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			ret._R = (n_R * y);
			ret._G = (n_G * y);
			ret._B = (n_B * y);
			ret._A = (n_A * y);
			return ret;
		}

		/// <summary>
		/// Per-channel product, not a dot product; each channel is scaled by its matching channel
		/// in y.
		/// </summary>
		public static RGBA32f operator *(RGBA32f x, RGBA32f y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			float n_a_A = y.A;
			float n_a_B = y.B;
			float n_a_G = y.G;
			float n_a_R = y.R;
			ret._R = (n_R * n_a_R);
			ret._G = (n_G * n_a_G);
			ret._B = (n_B * n_a_B);
			ret._A = (n_A * n_a_A);
			return ret;
		}

		/// <summary>
		/// Float division never throws, so a zero divisor produces infinities or NaN in every
		/// channel.
		/// </summary>
		public static RGBA32f operator /(RGBA32f x, float y)
		{
			RGBA32f ret;
			float n_A = x.A;
			float n_B = x.B;
			float n_G = x.G;
			float n_R = x.R;
			ret._R = (n_R / y);
			ret._G = (n_G / y);
			ret._B = (n_B / y);
			ret._A = (n_A / y);
			return ret;
		}
		#endregion
		#region  Utils

		/// <summary>
		/// Converts the RGBA32f instance to a System.Drawing.Color
		/// </summary>
		/// <returns>the converted System.Drawing.Color</returns>
		public System.Drawing.Color op_Implicit()
		{ return ToColor(); }

		/// <summary>
		/// Disabled is marked by its negative alpha, which IsDisabledOrInvalid detects; Null is
		/// fully transparent black.
		/// </summary>
		public static readonly RGBA32f Disabled = new RGBA32f(-1.0f, -1.0f, -1.0f, -1.0f);
		public static readonly RGBA32f Null = new RGBA32f(0.0f, 0.0f, 0.0f, 0.0f);
		public static readonly RGBA32f Black = new RGBA32f(0.0f, 0.0f, 0.0f, 1.0f);
		public static readonly RGBA32f White = new RGBA32f(1.0f, 1.0f, 1.0f, 1.0f);

		public override string ToString()
		{
			return string.Format("R:{0}  G:{1}  B:{2}  A:{3}", _R, _G, _B, _A);
		}

		#endregion
	}

	#endregion

	#region  Orientation3D

	/// <summary>
	/// Orientation3D with translation, scale, angle and center
	/// </summary>
	public struct Orientation3D
	{
		/// <summary>
		/// Four vectors describing placement: translation, per-axis scale, rotation angles and a
		/// center point.
		/// </summary>
		Vector3D32f _Translate;
		Vector3D32f _Scale;
		Vector3D32f _Angle;
		Vector3D32f _Center;
	
		public Vector3D32f Translate
		{
			get { return _Translate; }
			set { _Translate = value; }
		}

		public Vector3D32f Scale
		{
			get { return _Scale; }
			set { _Scale = value; }
		}

		public Vector3D32f Angle
		{
			get { return _Angle; }
			set { _Angle = value; }
		}

		public Vector3D32f Center
		{
			get { return _Center; }
			set { _Center = value; }
		}

		/// <summary>
		/// Fills the fields with the Vector3D32f presets: Null for translation, angle and center,
		/// One for scale.
		/// </summary>
		public Orientation3D(float all)
		{
			_Translate = Vector3D32f.Null;
			_Scale = Vector3D32f.One;
			_Angle = Vector3D32f.Null;
			_Center = Vector3D32f.Null;
		}
		#region  Interface given methods
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Contains(IValueEditorService s)
		{
			if (s == null) { return false; }
			bool contains = s.Contains(MediaParam.ValueType_Orientation3D);
			return contains;
		}
		#endregion
		#region  Operators
		/// <summary>
		/// Compares the four vectors with the Vector3D32f equality operators; the result is
		/// marshaled as a one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(Orientation3D x, Orientation3D y)
		{
			bool b = (x._Translate == y.Translate) && (x._Scale == y.Scale) && (x.Angle == y.Angle) && (x.Center == y.Center);
			return b;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(Orientation3D x, Orientation3D y)
		{
			bool b = (x._Translate != y.Translate) || (x._Scale != y.Scale) || (x.Angle != y.Angle) || (x.Center != y.Center); 
			return b; 
		}
		#endregion
		#region  Utils

		/// <summary>
		/// The preset built by the float constructor; scale is One, so the stored scale is not
		/// zero.
		/// </summary>
		public static readonly Orientation3D Default = new Orientation3D(0.0f);

		#endregion
	}

	#endregion

	#region  MediaProperty

	/// <summary>
	/// Base Class for Media Properties.
	/// </summary>
	public partial class  MediaProperty
	{
	}

	#endregion
	#region  OnscreenTextStyle

	/// <summary>
	/// OnscreenTextStyle
	/// </summary>
	public class OnscreenTextStyle
	{
		public OnscreenTextStyle()
		{
		}
		
		/// <summary>
		/// Public fields with no validation; a new instance starts with Layout 0 and FontSize 0.
		/// </summary>
		public int Layout;
		public float FontSize;
	}

	#endregion

	#region  DisplayFrameParams

	public struct DisplayFrameParams
	{
		/// <summary>
		/// PixelSize, VirtualSize, Bounds and FrameScale are public fields; each constructor fills
		/// all four.
		/// </summary>
		public Draw::Size PixelSize;
		public Draw::SizeF VirtualSize;
		public Draw::Rectangle Bounds;
		public float FrameScale;
		public static DisplayFrameParams Empty = new DisplayFrameParams();
		public DisplayFrameParams(Draw::Size pixSize, float frameScale)
		{
			PixelSize = pixSize;
			// Size.Empty is converted implicitly to SizeF, so VirtualSize and Bounds start empty
			// when only a pixel size and scale are given.
			VirtualSize = Draw::Size.Empty;
			Bounds = Draw::Rectangle.Empty;
			FrameScale = frameScale;
		}

		/// <summary>
		/// PixelSize is taken from the bounds, and FrameScale is left at 0.
		/// </summary>
		public DisplayFrameParams(Draw::SizeF virtSize, Draw::Rectangle bounds)
		{ PixelSize = bounds.Size; VirtualSize = virtSize; Bounds = bounds; FrameScale = 0.0f; }

		public DisplayFrameParams(Draw::Size pixSize, Draw::SizeF virtSize, Draw::Rectangle bounds, float frameScale)
		{
			PixelSize = pixSize;
			VirtualSize = virtSize;
			Bounds = bounds;
			FrameScale = frameScale;
		}
	}

	#endregion


}
#pragma warning restore CS0162 // Unerreichbarer Code entdeckt
