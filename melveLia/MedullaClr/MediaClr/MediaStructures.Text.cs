using System;
using System.Reflection;
using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr
{
	public partial class MedullaMedia
	{
		/// <summary>
		/// The name of an engine id (the last part of its MediaParam name, "Standard" for
		/// FramePacking_Standard); empty for no id, the id itself when it has no name.
		/// </summary>
		public static string GuidStaticText(Guid id)
		{
			if (id == Guid.Empty)
				return "";
			foreach (FieldInfo f in typeof(MediaParam).GetFields(BindingFlags.Public | BindingFlags.Static))
				if (f.FieldType == typeof(Guid) && (Guid)f.GetValue(null) == id)
					return f.Name.Substring(f.Name.LastIndexOf('_') + 1);
			return id.ToString();
		}

		public static string VideoFormatStaticText(Guid mediaFormat)
		{
			return GuidStaticText(mediaFormat);
		}

		public static string AudioFormatStaticText(Guid mediaFormat)
		{
			return GuidStaticText(mediaFormat);
		}
	}

	public partial class VideoStreamInfo
	{
		public string ColorSpaceText { get { return MedullaMedia.GuidStaticText(ColorSpace); } }
		public string ColorPrimariesText { get { return MedullaMedia.GuidStaticText(ColorPrimaries); } }
		public string TransferCharacteristicText { get { return MedullaMedia.GuidStaticText(TransferCharacteristic); } }
		public string ColorRangeText { get { return MedullaMedia.GuidStaticText(ColorRange); } }
		public string DisplayOrientationText { get { return MedullaMedia.GuidStaticText(DisplayOrientation); } }
	}

	public partial class AudioStreamInfo
	{
		/// <summary>
		/// The number of channels of the layout (one bit a speaker).
		/// </summary>
		public string ChannelLayoutText
		{
			get
			{
				int n = 0;
				for (ulong l = ChannelLayout; l != 0; l &= l - 1)
					n++;
				return n == 0 ? "" : n + " ch";
			}
		}
	}

	public partial struct TimeBounds
	{
		public static bool operator ==(TimeBounds x, TimeBounds y)
		{
			return x.Start == y.Start && x.Duration == y.Duration;
		}

		public static bool operator !=(TimeBounds x, TimeBounds y)
		{
			return !(x == y);
		}

		public override bool Equals(object obj)
		{
			return obj is TimeBounds && this == (TimeBounds)obj;
		}

		public override int GetHashCode()
		{
			return Start.GetHashCode() ^ Duration.GetHashCode();
		}
	}

	public partial struct TimeCode
	{
		public static TimeCode FromRoundSeconds(double time, FrameRate frameRate)
		{
			return FromRoundSeconds(time, frameRate.FrameDuration);
		}
	}
}

namespace melveLia.MedullaClr
{
	public partial struct MedullaDateTime
	{
		/// <summary>
		/// The time in local time, as people read it.
		/// </summary>
		public string ToHumanLTZ()
		{
			return IsDisabledOrInvalid(this) ? "" : Value.ToLocalTime().ToString("g");
		}
	}
}
