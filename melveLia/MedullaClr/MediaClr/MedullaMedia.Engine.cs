using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The media calls that go to the engine (its media objects open, describe and decode a
	/// file), and the SMPTE time-code text forms.
	/// </summary>
	public partial class MedullaMedia
	{
		/// <summary>
		/// The engine's media calls that aren't about one media object.
		/// </summary>
		private static class Helper
		{
			public static bool FlushersCreated;

			/// <summary>
			/// Files are imported through ffmpeg when it is there.
			/// </summary>
			public static bool HasInstalledMediaFileImportService()
			{
				return true;
			}

			/// <summary>
			/// Exports are written by ffmpeg: there when it can encode H.264, the video of an
			/// exported mp4.
			/// </summary>
			public static bool HasInstalledMediaTranscoder()
			{
				return EncoderStandIn.CanEncode("h264");
			}

			// The stand-in engine keeps no media cache, so there is nothing to flush.
			public static void FlushMedia() { }
			public static void FlushCacheSink() { }
			public static int CreateLowMemoryFlusher() { return 0; }
			public static int CreateBeginExportMediaFlusher() { return 0; }
			public static int CreateEndExportMediaFlusher() { return 0; }
			public static void CallLowMemoryFlusher() { FlushMedia(); }
			public static void CallBeginExportMediaFlusher() { FlushMedia(); }
			public static void CallEndExportMediaFlusher() { FlushMedia(); }

			public static Guid ToGuid(Guid id) { return id; }
			public static Guid TimeCodeValueTypeId() { return MediaValueTypes.TimeCode; }
			public static Guid TimeBoundsValueTypeId() { return MediaValueTypes.TimeBounds; }
		}

		private static void ValidateClsids()
		{
			if (DisableInstalledMediaTranscoder)
				CLSID_MediaTranscoder = Guid.Empty;
		}

		/// <summary>
		/// No OpenGL GPU is used here.
		/// </summary>
		private static void UpdateOglGPUAvailableStatus()
		{
			mOglGPUStatus = -1;
		}

		/// <summary>
		/// Opens the file named by the parameter set's MediaObjectValue_Path.
		/// </summary>
		public static bool TryOpenMedia(out object media, ComObject param)
		{
			string path = null;
			if (param != null)
				using (ValueSetObject vs = new ValueSetObject(param))
					path = vs.GetString(MediaParam.MediaObjectValue_Path);
			return TryOpenMedia(out media, new OpenMediaParam(path));
		}

		/// <summary>
		/// Opens the media file; an encrypted file (a CryptType given) can't be opened here.
		/// </summary>
		public static bool TryOpenMedia(out object media, OpenMediaParam p)
		{
			MediaStandIn m = p.CryptType == Guid.Empty ? MediaStandIn.Open(p.FileName) : null;
			// the video stream takes the media properties handed in (frame packing, camera type) as its values
			IMediaStream video = m == null ? null : m.GetStream(MediaParam.StreamType_Video);
			object values = null;
			if (video != null && p.Properties != null)
				video.GetValueSet(out values);
			if (values != null)
				foreach (ValueItem item in p.Properties)
					if (item.Value is Guid)
						MediaValues.SetGuid((melveLia.Medulla.ValueSetStandIn)values, item.Key, (Guid)item.Value);
			media = m;
			return media != null;
		}

		public static IMediaStream GetStream(IMedia media, Guid streamType)
		{
			return media == null ? null : media.GetStream(streamType);
		}

		public static IMediaVideoCpuFrameDecoder GetVideoCpuFrameDecoder(IMediaStream stream)
		{
			return stream == null ? null : stream.CreateVideoCpuFrameDecoder();
		}

		private static TimeCode ReadTimeCode(IValueSet vs, Guid id)
		{
			long[] v = new long[3];
			return RecordIO.Read(vs, id, MediaValueTypes.TimeCode, v) == 0 ? new TimeCode(v[0], v[1], v[2]) : TimeCode.Disabled;
		}

		private static Rational ReadRational(IValueSet vs, Guid id, Rational missing)
		{
			long[] v = new long[2];
			return RecordIO.Read(vs, id, MediaValueTypes.Rational, v) == 0 ? Rational.From(v[0], v[1]) : missing;
		}

		private static unsafe Size ReadSize(IValueSet vs, Guid id)
		{
			int* r = stackalloc int[4];
			if (vs == null || vs.GetData(id, MediaValueTypes.Rectangle_SINT32, (IntPtr)r, 16) != 16)
				return Size.Empty;
			return new Size(r[2] - r[0], r[3] - r[1]);
		}

		private static unsafe Guid ReadGuid(IValueSet vs, Guid id)
		{
			Guid g;
			return vs != null && vs.GetData(id, MediaValueTypes.GUID, (IntPtr)(&g), 16) == 16 ? g : Guid.Empty;
		}

		public static VideoStreamInfo GetVideoStreamInfo(IValueSet vs)
		{
			if (vs == null || !vs.Contains(MediaParam.ID_FrameSize, Guid.Empty))
				return null;
			VideoStreamInfo info = new VideoStreamInfo();
			info.Size = ReadSize(vs, MediaParam.ID_FrameSize);
			Rational rate = ReadRational(vs, MediaParam.ID_FrameRate, Rational.Zero);
			info.FrameRate = FrameRate.From(rate.Num, rate.Den);
			info.Duration = ReadTimeCode(vs, MediaParam.ID_Duration);
			info.TimeCodeOrigin = TimeCode.From(0, info.FrameRate);
			info.PixelAspectRatio = ReadRational(vs, MediaParam.ID_PixelAspectRatio, Rational.One);
			info.MediaFormat = ReadGuid(vs, MediaParam.ID_MediaFormat);
			Guid packing = ReadGuid(vs, Service.MediaClip.Property_FramePacking);
			info.FramePacking = packing == Guid.Empty ? MediaParam.FramePacking_Standard : packing;
			info.CameraType = ReadGuid(vs, Service.MediaClip.Property_CameraType);
			info.DisplayOrientation = MediaParam.DisplayOrientation_Standard;
			info.SVCM = SphericalVideoCaptureMetric.Default;
			return info;
		}

		public static AudioStreamInfo GetAudioStreamInfo(IValueSet vs)
		{
			if (vs == null || !vs.Contains(MediaParam.ID_FrameRate, Guid.Empty))
				return null;
			AudioStreamInfo info = new AudioStreamInfo();
			info.SampleRate = ReadRational(vs, MediaParam.ID_FrameRate, Rational.Zero);
			info.Duration = ReadTimeCode(vs, MediaParam.ID_Duration);
			info.TimeCodeOrigin = new TimeCode(0, info.Duration.Step, info.Duration.Scale);
			return info;
		}

		public static VideoFrameInfo GetVideoFrameInfo(IValueSet vs)
		{
			if (vs == null)
				return null;
			VideoFrameInfo info = new VideoFrameInfo();
			info.Size = ReadSize(vs, MediaParam.ID_FrameSize);
			info.TimeCode = ReadTimeCode(vs, MediaParam.ID_CursorTime);
			info.PixelAspectRatio = Rational.One;
			info.VirtualSize = info.Size;
			info.ROI = new Rectangle(Point.Empty, info.Size);
			info.MediaFormat = ReadGuid(vs, MediaParam.ID_MediaFormat);
			return info;
		}

		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, double tc, Guid format, Guid purpose)
		{
			return decoder == null ? null : decoder.GetFrame(tc, Size.Empty, format, purpose);
		}

		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, Size size, TimeCode tc, Guid format, Guid purpose)
		{
			if (decoder == null || TimeCode.IsDisabledOrInvalid(tc))
				return null;
			return decoder.GetFrame(tc.Time, size, format, purpose);
		}

		/// <summary>
		/// The frame for the display: at its pixel size when one is given.
		/// </summary>
		public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, DisplayFrameParams param, TimeCode tc, Guid format, Guid purpose, uint s3dEyeMask)
		{
			return GetVideoFrame(decoder, param.PixelSize, tc, format, purpose);
		}

		/// <summary>
		/// The stand-in's streams take no property changes.
		/// </summary>
		public static bool UpdateVideoProperty(IntPtr stream, ValueItem[] props)
		{
			return false;
		}

		/// <summary>
		/// A copy of the frame; with one field only, that field's lines fill the other's.
		/// </summary>
		public static Bitmap CreateBitmap(IMediaFrame frame, DeinterlaceModeType fields)
		{
			Bitmap source = frame == null ? null : frame.Bitmap;
			if (source == null)
				return null;
			Bitmap copy = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(copy))
				g.DrawImageUnscaled(source, 0, 0);
			if (fields == DeinterlaceModeType.None)
				return copy;
			int keep = fields == DeinterlaceModeType.OnlyTopField ? 0 : 1;
			BitmapData data = copy.LockBits(new Rectangle(0, 0, copy.Width, copy.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			try
			{
				byte[] line = new byte[data.Stride];
				for (int y = 0; y + 1 < copy.Height; y += 2)
				{
					IntPtr from = data.Scan0 + (y + keep) * data.Stride, to = data.Scan0 + (y + 1 - keep) * data.Stride;
					System.Runtime.InteropServices.Marshal.Copy(from, line, 0, line.Length);
					System.Runtime.InteropServices.Marshal.Copy(line, 0, to, line.Length);
				}
			}
			finally
			{
				copy.UnlockBits(data);
			}
			return copy;
		}

		public static Bitmap CreateBitmapFromLockedFrame(IMediaFrame frame, DeinterlaceModeType fields)
		{
			return CreateBitmap(frame, fields);
		}

		public static TimeCode GetTimeCode(ValueSet vs, Guid id)
		{
			TimeCode tc = TimeCode.Disabled;
			tc.ReadFrom(vs, id);
			return tc;
		}

		public static void SetTimeCode(ValueSet vs, Guid id, TimeCode tc)
		{
			tc.WriteTo(vs, id);
		}

		/// <summary>
		/// Drop-frame counting applies to the NTSC rates (n/1001) of 30 and 60 nominal frames.
		/// </summary>
		private static bool DropFrame(FrameRate rate, TimeCodeFormatType fmt, out long nominal, out long drop)
		{
			nominal = rate.Den > 0 ? (long)Math.Round((double)rate.Num / rate.Den) : 0;
			drop = nominal % 30 == 0 ? nominal / 15 : 0;
			if (fmt == TimeCodeFormatType.SmpteNonDropped || drop == 0)
				return false;
			return fmt == TimeCodeFormatType.SmpteDropped || rate.Den % 1001 == 0;
		}

		/// <summary>
		/// HH:MM:SS:FF, or HH:MM:SS;FF counted drop-frame.
		/// </summary>
		public static string SmpteTimeCodeTextFrom(TimeCode tc, TimeCodeFormatType fmt)
		{
			if (TimeCode.IsDisabledOrInvalid(tc))
				return "--:--:--:--";
			FrameRate rate = tc.ToFrameRate;
			long nominal, drop;
			bool dropped = DropFrame(rate, fmt, out nominal, out drop);
			if (nominal <= 0)
				return "--:--:--:--";
			long frame = tc.FrameNumber;
			string sign = frame < 0 ? "-" : "";
			frame = Math.Abs(frame);
			if (dropped)
			{
				long per10 = nominal * 600 - drop * 9, perMinute = nominal * 60 - drop;
				long tens = frame / per10, rest = frame % per10;
				frame += drop * 9 * tens + (rest > drop ? drop * ((rest - drop) / perMinute) : 0);
			}
			long ff = frame % nominal, seconds = frame / nominal;
			return string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}{4}{5:00}",
				sign, seconds / 3600, seconds / 60 % 60, seconds % 60, dropped ? ";" : ":", ff);
		}

		public static string SmpteTimeCodeTextFrom(TimeBounds tb, TimeCodeFormatType fmt)
		{
			return SmpteTimeCodeTextFrom(tb.Start, fmt) + " - " + SmpteTimeCodeTextFrom(tb.End, fmt);
		}

		/// <summary>
		/// Reads [-][[[HH:]MM:]SS:]FF (';' before the frames, or the format, asks for drop-frame
		/// counting); false, with a disabled time code, for text that is no time code at the rate.
		/// </summary>
		public static bool TryParseSmpteTimeCode(out TimeCode tc, string text, FrameRate frameRate, TimeCodeFormatType fmt)
		{
			tc = TimeCode.Disabled;
			if (string.IsNullOrEmpty(text) || frameRate.Num <= 0 || frameRate.Den <= 0)
				return false;
			text = text.Trim();
			bool negative = text.StartsWith("-");
			if (negative)
				text = text.Substring(1);
			if (text.IndexOf(';') >= 0 && fmt == TimeCodeFormatType.Unspecified)
				fmt = TimeCodeFormatType.SmpteDropped;
			string[] parts = text.Split(':', ';', '.', ',');
			if (parts.Length > 4)
				return false;
			long[] v = new long[4];
			for (int i = 0; i < parts.Length; i++)
			{
				long n;
				if (!long.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out n))
					return false;
				v[4 - parts.Length + i] = n;
			}
			long nominal, drop;
			bool dropped = DropFrame(frameRate, fmt, out nominal, out drop);
			if (nominal <= 0 || v[3] >= nominal || v[2] >= 60 || v[1] >= 60)
				return false;
			long minutes = v[0] * 60 + v[1];
			if (dropped && v[2] == 0 && v[3] < drop && minutes % 10 != 0)
				return false;
			long frame = (minutes * 60 + v[2]) * nominal + v[3];
			if (dropped)
				frame -= drop * (minutes - minutes / 10);
			tc = TimeCode.From((negative ? -frame : frame) * frameRate.Den, frameRate);
			return true;
		}
	}

	public partial class SuperVidFrame
	{
		public SuperVidFrame(IMediaFrame frame)
		{
			mFrame = frame;
		}
	}

	/// <summary>
	/// A frame for the display; its pixels are read while it is locked.
	/// </summary>
	public unsafe partial class SuperDisplayVidFrame
	{
		public SuperDisplayVidFrame(IMediaFrame frame, IAsyncProgress asyncProgress)
		{
			mFrame = frame;
			mAsyncProgress = asyncProgress;
		}

		private bool Lock()
		{
			if (mObjectLock == null && mFrame != null)
				mObjectLock = melveLia.Medulla.NativeObject.Create<melveLia.Medulla.IObjectLock>(mFrame);
			return mObjectLock != null;
		}

		private void Unlock()
		{
			melveLia.Medulla.IObjectLock* p = mObjectLock;
			mObjectLock = null;
			melveLia.Medulla.NativeObject.Release(p);
		}
	}
}

namespace melveLia.MedullaClr
{
	public partial class Medulla
	{
		/// <summary>
		/// The string under the key of a media value set, or null.
		/// </summary>
		public static string GetString(MediaClr.IValueSet set, Guid key)
		{
			int size = set == null ? -1 : set.GetData(key, MedullaValueType.UniString, IntPtr.Zero, 0);
			if (size < 0)
				return null;
			byte[] bytes = new byte[size];
			unsafe
			{
				fixed (byte* b = bytes)
					set.GetData(key, MedullaValueType.UniString, (IntPtr)b, size);
			}
			return System.Text.Encoding.Unicode.GetString(bytes);
		}
	}
}
