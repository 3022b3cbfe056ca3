// Stand-in for the native Medulla engine (not the real library): its media objects. A media
// file is opened, read and decoded by ffmpeg through the FFMpegCore package: the file's values
// (path, size, frame rate, pixel aspect ratio, duration, format) go into value sets as the
// engine keeps them, and a frame is decoded to a bitmap at the asked time (the last frame at
// or past the end). As a decoder does, frames asked in order (a clip played) come from one
// decoding run, ffmpeg's raw frames read in order; a time that is not the next frame starts a
// new run (of that frame alone when not asked for playback). Closing the media ends its runs.
// A folder opens as a clip of its pictures in name order, read by ffmpeg's picture input.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using FFMpegCore;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A value set as the media objects hand it out.
	/// </summary>
	public interface IValueSet
	{
		bool Contains(Guid id, Guid dataType);

		int GetData(Guid id, Guid dataType, IntPtr data, int size);

		Guid[] Keys { get; }
	}

	public interface IMediaSettings
	{
		void GetValueSet(out object valueSet);
	}

	public interface IMedia : IMediaSettings
	{
		/// <summary>
		/// The stream of the type (MediaParam.StreamType_Video or _Audio), or null.
		/// </summary>
		IMediaStream GetStream(Guid streamType);
	}

	public interface IMediaStream : IMediaSettings
	{
		IMediaVideoCpuFrameDecoder CreateVideoCpuFrameDecoder();
	}

	public interface IMediaVideoCpuFrameDecoder
	{
		/// <summary>
		/// The frame shown at the time (seconds), scaled to size (or the stream's own size
		/// when empty); at or past the end, the last frame.
		/// </summary>
		IMediaFrame GetFrame(double time, Size size, Guid format, Guid purpose);
	}

	public interface IMediaFrame : IMediaSettings
	{
		Bitmap Bitmap { get; }
	}
}

namespace melveLia.Medulla.Media
{
	using melveLia.MedullaClr.MediaClr;

	/// <summary>
	/// The value types of the engine (the same ids the wrappers' MedullaValueType names), and
	/// those of the media records.
	/// </summary>
	public static class MediaValueTypes
	{
		public static readonly Guid SINT64 = new Guid(0x8DC2C7FF, 0x0155, 0x4523, 0xA1, 0xDF, 0x2E, 0x92, 0xC5, 0xB9, 0xFB, 0x5F);
		public static readonly Guid GUID = new Guid(0xA7667EE9, 0x3A90, 0x4233, 0xB9, 0x9B, 0x8D, 0xE6, 0x8A, 6, 0xEE, 90);
		public static readonly Guid UniString = new Guid(0x5FC2151B, 0x2DB0, 0x4D7C, 0x94, 0x9E, 220, 0x84, 0x9E, 0x7C, 0x63, 0x47);
		public static readonly Guid Rectangle_SINT32 = new Guid(0x2B06D5BC, 0xAC80, 0x41D4, 0x8E, 3, 0xFF, 0x5D, 0x6C, 0x9A, 0x23, 0x79);
		/// <summary>Value, step and scale: three SINT64.</summary>
		public static readonly Guid TimeCode = new Guid("3d1f0a52-7c4e-4b8a-9e21-5a6b7c8d9e01");
		/// <summary>Start and duration: two time codes.</summary>
		public static readonly Guid TimeBounds = new Guid("3d1f0a52-7c4e-4b8a-9e21-5a6b7c8d9e02");
		/// <summary>Numerator and denominator: two SINT64.</summary>
		public static readonly Guid Rational = new Guid("3d1f0a52-7c4e-4b8a-9e21-5a6b7c8d9e03");
	}

	/// <summary>
	/// Writes the records of the media value sets.
	/// </summary>
	public static unsafe class MediaValues
	{
		public static void SetLongs(ValueSetStandIn vs, Guid id, Guid type, params long[] v)
		{
			byte[] b = new byte[v.Length * 8];
			Buffer.BlockCopy(v, 0, b, 0, b.Length);
			vs.SetBytes(id, type, b);
		}

		public static void SetString(ValueSetStandIn vs, Guid id, string s)
		{
			vs.SetBytes(id, MediaValueTypes.UniString, System.Text.Encoding.Unicode.GetBytes(s ?? ""));
		}

		public static void SetGuid(ValueSetStandIn vs, Guid id, Guid g)
		{
			vs.SetBytes(id, MediaValueTypes.GUID, g.ToByteArray());
		}

		public static void SetSize(ValueSetStandIn vs, Guid id, int width, int height)
		{
			int[] r = { 0, 0, width, height };
			byte[] b = new byte[16];
			Buffer.BlockCopy(r, 0, b, 0, 16);
			vs.SetBytes(id, MediaValueTypes.Rectangle_SINT32, b);
		}

		/// <summary>
		/// A frame rate as a fraction: whole rates over 1, the NTSC rates over 1001.
		/// </summary>
		public static void RateFraction(double fps, out long num, out long den)
		{
			if (fps <= 0) { num = 0; den = 1; return; }
			if (Math.Abs(fps - Math.Round(fps)) < 1e-3) { num = (long)Math.Round(fps); den = 1; return; }
			long n = (long)Math.Round(fps * 1001.0);
			if (n % 1000 == 0 && Math.Abs(n / 1001.0 - fps) < 1e-3) { num = n; den = 1001; return; }
			num = (long)Math.Round(fps * 1000.0);
			den = 1000;
		}
	}

	public sealed class MediaStandIn : IMedia, IDisposable
	{
		private readonly ValueSetStandIn mValues = new ValueSetStandIn();
		private readonly IMediaAnalysis mAnalysis;
		private MediaStreamStandIn mVideo, mAudio;
		internal readonly List<FrameDecoderStandIn> Decoders = new List<FrameDecoderStandIn>();

		public string Path { get; private set; }

		/// <summary>
		/// Whether ffmpeg reads the file as a picture (its picture demuxers: image2 and the *_pipe ones).
		/// </summary>
		internal bool Picture
		{
			get { return mAnalysis.Format.FormatName == "image2" || mAnalysis.Format.FormatName.EndsWith("_pipe"); }
		}

		/// <summary>
		/// ffmpeg's input arguments for the media: its file, or its folder's pictures.
		/// </summary>
		internal string Input { get; private set; }

		private MediaStandIn(string path, string input, IMediaAnalysis analysis)
		{
			Path = path;
			Input = input;
			mAnalysis = analysis;
			MediaValues.SetString(mValues, MediaParam.MediaObjectValue_Path, path);
			if (analysis.PrimaryVideoStream != null)
				mVideo = new MediaStreamStandIn(this, analysis.PrimaryVideoStream, analysis.Duration);
			if (analysis.PrimaryAudioStream != null)
				mAudio = new MediaStreamStandIn(this, analysis.PrimaryAudioStream, analysis.Duration);
		}

		/// <summary>
		/// Opens the file with ffprobe; null when it is no media ffmpeg can read.
		/// </summary>
		public static MediaStandIn Open(string path)
		{
			if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
				return OpenFolder(path);
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				return null;
			try
			{
				return new MediaStandIn(path, "-i \"" + path + "\"", FFProbe.Analyse(path));
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Opens a folder as a clip of its pictures in name order, a picture a frame: those with
		/// the first suffix (in name order) that ffmpeg reads as pictures (its image2 input, at its
		/// own rate for pictures); null when there are none.
		/// </summary>
		private static MediaStandIn OpenFolder(string path)
		{
			string[] files = Directory.GetFiles(path);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string suffix in files.Select(System.IO.Path.GetExtension).Distinct())
			{
				string input = "-f image2 -pattern_type glob -i \"" + System.IO.Path.Combine(path, "*" + suffix) + "\"";
				var info = new ProcessStartInfo(GlobalFFOptions.GetFFProbeBinaryPath(), "-v quiet -print_format json -show_format -sexagesimal -show_streams " + input)
				{ UseShellExecute = false, RedirectStandardOutput = true };
				try
				{
					using (Process probe = Process.Start(info))
					{
						string json = probe.StandardOutput.ReadToEnd();
						probe.WaitForExit();
						IMediaAnalysis analysis = probe.ExitCode == 0 ? FFProbe.FromJson(json) : null;
						if (analysis != null && analysis.PrimaryVideoStream != null && analysis.PrimaryVideoStream.Width > 0)
							return new MediaStandIn(path, input, analysis);
					}
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		public void GetValueSet(out object valueSet)
		{
			valueSet = mValues;
		}

		public MedullaClr.MediaClr.IMediaStream GetStream(Guid streamType)
		{
			if (streamType == MediaParam.StreamType_Video)
				return mVideo;
			if (streamType == MediaParam.StreamType_Audio)
				return mAudio;
			return null;
		}

		/// <summary>
		/// Ends the decoding runs of the media's decoders (a frame asked later starts a new one).
		/// </summary>
		public void Dispose()
		{
			FrameDecoderStandIn[] decoders;
			lock (Decoders)
				decoders = Decoders.ToArray();
			foreach (FrameDecoderStandIn decoder in decoders)
				decoder.Close();
		}
	}

	public sealed class MediaStreamStandIn : MedullaClr.MediaClr.IMediaStream
	{
		private readonly ValueSetStandIn mValues = new ValueSetStandIn();
		private readonly MediaStandIn mMedia;
		private readonly bool mVideo;
		private readonly int mWidth, mHeight;
		private readonly long mRateNum, mRateDen;
		private readonly double mLastFrame;

		internal MediaStreamStandIn(MediaStandIn media, MediaStream stream, TimeSpan mediaDuration)
		{
			mMedia = media;
			TimeSpan duration = stream.Duration > TimeSpan.Zero ? stream.Duration : mediaDuration;
			VideoStream video = stream as VideoStream;
			MediaValues.SetString(mValues, MediaParam.MediaObjectValue_Path, media.Path);
			if (video != null)
			{
				mVideo = true;
				bool turned = Math.Abs(video.Rotation) % 180 == 90;
				int width = video.Width ?? 0, height = video.Height ?? 0;
				mWidth = turned ? height : width;
				mHeight = turned ? width : height;
				long num, den;
				MediaValues.RateFraction(video.AverageFrameRate > 0 ? video.AverageFrameRate : video.RealFrameRate, out num, out den);
				mRateNum = num;
				mRateDen = den;
				MediaValues.SetSize(mValues, MediaParam.ID_FrameSize, mWidth, mHeight);
				MediaValues.SetLongs(mValues, MediaParam.ID_FrameRate, MediaValueTypes.Rational, num, den);
				// the file's sample aspect ratio, square where it names none; read by name, as the
				// tuple it comes in is not the same type under every runtime's assembly binding
				object sar = typeof(VideoStream).GetProperty("SampleAspectRatio").GetValue(video, null);
				int parW = (int)sar.GetType().GetField("Item1").GetValue(sar), parH = (int)sar.GetType().GetField("Item2").GetValue(sar);
				if (parW <= 0 || parH <= 0) { parW = 1; parH = 1; }
				MediaValues.SetLongs(mValues, MediaParam.ID_PixelAspectRatio, MediaValueTypes.Rational, turned ? parH : parW, turned ? parW : parH);
				// the duration counted in frames: value and step in units of 1/num seconds; a
				// picture, whose duration ffmpeg mostly leaves unnamed, is one frame
				long frames = num > 0 ? (long)Math.Round(duration.TotalSeconds * num / den) : 0;
				if (frames <= 0 && num > 0 && media.Picture)
					frames = 1;
				mLastFrame = num > 0 ? Math.Max(0, frames - 1) * (double)den / num : double.PositiveInfinity;
				MediaValues.SetLongs(mValues, MediaParam.ID_Duration, MediaValueTypes.TimeCode, frames * den, den, num);
				MediaValues.SetGuid(mValues, MediaParam.ID_MediaFormat, MediaParam.MediaFormat_BGRA_UNIT8);
			}
			else
			{
				AudioStream audio = (AudioStream)stream;
				long rate = audio.SampleRateHz ?? 48000;
				MediaValues.SetLongs(mValues, MediaParam.ID_FrameRate, MediaValueTypes.Rational, rate, 1);
				MediaValues.SetLongs(mValues, MediaParam.ID_Duration, MediaValueTypes.TimeCode, (long)Math.Round(duration.TotalSeconds * rate), 1, rate);
				MediaValues.SetString(mValues, MediaParam.MediaCodec_AAC, audio.CodecName);
			}
		}

		public void GetValueSet(out object valueSet)
		{
			valueSet = mValues;
		}

		public IMediaVideoCpuFrameDecoder CreateVideoCpuFrameDecoder()
		{
			return mVideo ? new FrameDecoderStandIn(mMedia, mWidth, mHeight, mRateNum, mRateDen, mLastFrame) : null;
		}
	}

	public sealed class FrameDecoderStandIn : IMediaVideoCpuFrameDecoder, IDisposable
	{
		private readonly MediaStandIn mMedia;
		private readonly int mWidth, mHeight;
		private readonly long mRateNum, mRateDen;
		private readonly double mLastFrame;
		// the decoding run: ffmpeg writing the frames from a time on, at a size, in bgra
		private Process mRun;
		private Size mRunSize;
		private byte[] mPixels;
		// the time of the frame after the last one handed out
		private double mNext = double.NaN;

		internal FrameDecoderStandIn(MediaStandIn media, int width, int height, long rateNum, long rateDen, double lastFrame)
		{
			mMedia = media;
			mWidth = width;
			mHeight = height;
			mRateNum = rateNum;
			mRateDen = rateDen;
			mLastFrame = lastFrame;
			lock (media.Decoders)
				media.Decoders.Add(this);
		}

		public IMediaFrame GetFrame(double time, Size size, Guid format, Guid purpose)
		{
			if (size.Width <= 0 || size.Height <= 0)
				size = new Size(mWidth, mHeight);
			time = Math.Max(0.0, Math.Min(time, mLastFrame));
			lock (this)
			{
				// in order: the next frame, or one less than a second after it (the frames
				// between are passed over); any other time starts a new run, which for a frame
				// not asked for playback decodes that frame alone
				double frame = mRateNum > 0 ? (double)mRateDen / mRateNum : 0.0;
				int skip = frame > 0 && size == mRunSize && time > mNext - frame / 2 && time < mNext + 1.0 ? (int)Math.Round((time - mNext) / frame) : -1;
				try
				{
					Bitmap bitmap = mRun != null && skip >= 0 ? Read(skip, size) : null;
					if (bitmap == null)
					{
						bool alone = skip < 0 && purpose != MediaParam.MediaPurpose_Playback;
						Close();
						mRun = Start(time, size, alone);
						mRunSize = size;
						bitmap = Read(0, size);
						if (alone)
							Close();
					}
					if (bitmap != null)
					{
						mNext = time + frame;
						return new MediaFrameStandIn(bitmap, time);
					}
				}
				catch (Exception)
				{
				}
				Close();
				mNext = double.NaN;
				return null;
			}
		}

		/// <summary>
		/// Starts ffmpeg at the time: all frames from there at the stream's rate, or one; null
		/// when it can't be started.
		/// </summary>
		private Process Start(double time, Size size, bool one)
		{
			string rate = mRateNum > 0 ? string.Format(CultureInfo.InvariantCulture, "-r {0}/{1} ", mRateNum, mRateDen) : "";
			var info = new ProcessStartInfo(GlobalFFOptions.GetFFMpegBinaryPath(), string.Format(CultureInfo.InvariantCulture,
				"-v quiet -nostdin {0}{1} -map 0:v:0 -an -sn -s {2}x{3} {4}{5}-pix_fmt bgra -f rawvideo -",
				// a media of one frame (a picture) is read from its start: -ss gives no frame of a picture
				mLastFrame > 0 ? string.Format(CultureInfo.InvariantCulture, "-ss {0:0.######} ", time) : "", mMedia.Input, size.Width, size.Height, rate, one ? "-frames:v 1 " : ""))
			{ UseShellExecute = false, RedirectStandardOutput = true };
			try
			{
				return Process.Start(info);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The run's next frame after passing over skip frames; null at its end.
		/// </summary>
		private Bitmap Read(int skip, Size size)
		{
			if (mRun == null)
				return null;
			int length = size.Width * size.Height * 4;
			if (mPixels == null || mPixels.Length != length)
				mPixels = new byte[length];
			Stream output = mRun.StandardOutput.BaseStream;
			for (int i = 0; i <= skip; i++)
			{
				int got = 0, n;
				while (got < length && (n = output.Read(mPixels, got, length - got)) > 0)
					got += n;
				if (got < length)
					return null;
			}
			Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
			BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(mPixels, 0, data.Scan0, length);
			bitmap.UnlockBits(data);
			return bitmap;
		}

		/// <summary>
		/// Ends the decoding run, if one is going.
		/// </summary>
		internal void Close()
		{
			lock (this)
			{
				if (mRun == null)
					return;
				try
				{
					if (!mRun.HasExited)
						mRun.Kill();
					mRun.WaitForExit();
				}
				catch (Exception)
				{
				}
				mRun.Dispose();
				mRun = null;
			}
		}

		public void Dispose()
		{
			Close();
			lock (mMedia.Decoders)
				mMedia.Decoders.Remove(this);
		}
	}

	public sealed class MediaFrameStandIn : IMediaFrame
	{
		private readonly ValueSetStandIn mValues = new ValueSetStandIn();

		public Bitmap Bitmap { get; private set; }

		public MediaFrameStandIn(Bitmap bitmap, double time)
		{
			Bitmap = bitmap;
			MediaValues.SetSize(mValues, MediaParam.ID_FrameSize, bitmap.Width, bitmap.Height);
			MediaValues.SetLongs(mValues, MediaParam.ID_CursorTime, MediaValueTypes.TimeCode, (long)Math.Round(time * 1000000.0), 1, 1000000);
			MediaValues.SetGuid(mValues, MediaParam.ID_MediaFormat, MediaParam.MediaFormat_BGRA_UNIT8);
		}

		public void GetValueSet(out object valueSet)
		{
			valueSet = mValues;
		}
	}
}
