// Stand-in for the native Medulla engine (not the real library): its transcode process. The
// source is read and the target written by ffmpeg through the FFMpegCore package, at the
// quality of the encode profile.
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using FFMpegCore;
using MediaParam = melveLia.MedullaClr.MediaClr.MediaParam;

namespace melveLia.Medulla.Media
{
	public sealed class TranscoderStandIn : IDisposable
	{
		private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
		private Task<FFMpegResult> mRun;
		private long mDoneMs, mTotalMs;

		public string Source, Target;

		/// <summary>
		/// The part of the source to keep, in seconds; a negative end keeps all to the end.
		/// </summary>
		public double Start, End = -1;

		public bool Video = true, Audio = true;

		public Size PixelSize;

		/// <summary>
		/// The encode profile (MediaParam.MediaObjectValue_EncodeProfile_Normal...): ffmpeg's
		/// constant quality of x264 (crf) and its quantiser scale for the other encoders, High
		/// the finest; any other profile encodes as Medium, and none at ffmpeg's defaults.
		/// </summary>
		public Guid Profile;

		/// <summary>
		/// Starts ffmpeg; 0, or negative when the source can't be read.
		/// </summary>
		public int Begin()
		{
			IMediaAnalysis analysis;
			try { analysis = FFProbe.Analyse(Source); }
			catch (Exception) { return unchecked((int)0x80004005); }
			double end = End >= 0 ? Math.Min(End, analysis.Duration.TotalSeconds) : analysis.Duration.TotalSeconds;
			mTotalMs = (long)Math.Max(1.0, (end - Start) * 1000.0);
			bool high = Profile == MediaParam.MediaObjectValue_EncodeProfile_NormalHigh, low = Profile == MediaParam.MediaObjectValue_EncodeProfile_NormalLow;
			mRun = FFMpegArguments
				.FromFileInput(Source, true, o =>
				{
					if (Start > 0)
						o.WithStartTime(TimeSpan.FromSeconds(Start));
				})
				.OutputToFile(Target, true, o =>
				{
					o.WithDuration(TimeSpan.FromMilliseconds(mTotalMs));
					if (!Video) o.DisableVideo();
					if (!Audio) o.DisableAudio();
					if (Video && Profile != Guid.Empty)
						o.WithConstantRateFactor(high ? 18 : low ? 30 : 23).WithCustomArgument(high ? "-q:v 2" : low ? "-q:v 12" : "-q:v 5");
					if (Video && PixelSize.Width > 0 && PixelSize.Height > 0)
						o.WithVideoFilters(f => f.Scale(PixelSize.Width, PixelSize.Height));
				})
				.CancellableThrough(mCancel.Token)
				.NotifyOnProgress(t => Interlocked.Exchange(ref mDoneMs, (long)t.TotalMilliseconds))
				.ProcessAsynchronously(false);
			return 0;
		}

		/// <summary>
		/// Waits a moment for ffmpeg: 0 while it runs, 1 when it has written the target,
		/// negative when it failed.
		/// </summary>
		public int Step()
		{
			if (mRun == null)
				return unchecked((int)0x8000FFFF);
			try
			{
				if (!mRun.Wait(40))
					return 0;
			}
			catch (AggregateException)
			{
				return unchecked((int)0x80004005);
			}
			return mRun.Result.Success ? 1 : unchecked((int)0x80004005);
		}

		public int Wait()
		{
			int hr;
			while ((hr = Step()) == 0) { }
			return hr;
		}

		public void Abort()
		{
			mCancel.Cancel();
		}

		public void GetProgress(out long done, out long total)
		{
			total = mTotalMs;
			done = Math.Min(Interlocked.Read(ref mDoneMs), mTotalMs);
			if (mRun != null && mRun.IsCompleted && !mRun.IsFaulted && mRun.Result.Success)
				done = total;
		}

		public void Dispose()
		{
			if (mRun != null && !mRun.IsCompleted)
			{
				mCancel.Cancel();
				try { mRun.Wait(); } catch (AggregateException) { }
			}
		}
	}
}
