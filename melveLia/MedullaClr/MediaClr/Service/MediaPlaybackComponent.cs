using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Plays the media of a media property: while playing, a timer moves its media time on by the
	/// time passed times the speed, up to the cut-out (then from the cut-in again when repeating).
	/// </summary>
	public class MediaPlaybackComponent : Component
	{
		private readonly Timer mTimer = new Timer();
		private readonly Stopwatch mClock = new Stopwatch();
		private MediaPropertyComponent mMediaPropertyService;
		// the media time as played, which the media time holds rounded to its frame
		private double mPlayed;

		public MediaPlaybackComponent()
		{
			mTimer.Interval = 20;
			mTimer.Tick += Timer_Tick;
		}

		public MediaPlaybackComponent(IContainer container) : this()
		{
			container.Add(this);
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		public MediaPropertyComponent MediaPropertyService
		{
			get { return mMediaPropertyService; }
			set
			{
				if (mMediaPropertyService != value)
				{
					Stop();
					mMediaPropertyService = value;
				}
			}
		}

		[DefaultValue(1.0)]
		public double PlaybackSpeed { get; set; } = 1.0;

		public bool Repeating { get; set; }

		[Browsable(false)]
		public bool Playing
		{
			get { return mTimer.Enabled; }
		}

		/// <summary>
		/// Starts at the cut-in when the media time stands at or past the cut-out.
		/// </summary>
		public void Play()
		{
			if (Playing || mMediaPropertyService == null || mMediaPropertyService.Media == null)
				return;
			if (mMediaPropertyService.MediaTime >= mMediaPropertyService.MediaCutOutTime)
				mMediaPropertyService.MediaTime = mMediaPropertyService.MediaCutInTime;
			mPlayed = mMediaPropertyService.MediaTime;
			mClock.Reset();
			mTimer.Start();
			mMediaPropertyService.Playing = true;
			// the time runs from when the players are started (a frame view waits for its first frame)
			mClock.Start();
		}

		public void Stop()
		{
			if (!Playing)
				return;
			mTimer.Stop();
			mClock.Stop();
			if (mMediaPropertyService != null)
				mMediaPropertyService.Playing = false;
		}

		public void TogglePlayback()
		{
			if (Playing)
				Stop();
			else
				Play();
		}

		/// <summary>
		/// Moves the media time on; returns false when playback stopped at the end.
		/// </summary>
		public bool Advance(double seconds)
		{
			MediaPropertyComponent p = mMediaPropertyService;
			// on from the time played, unless the media time was moved off its frame
			double from = p.MediaTimeCode == TimeCode.FromRoundSeconds(mPlayed, p.FrameDuration) ? mPlayed : p.MediaTime;
			double time = from + seconds * PlaybackSpeed;
			if (time >= p.MediaCutOutTime)
			{
				if (!Repeating)
				{
					p.MediaTime = p.MediaCutOutTime;
					Stop();
					return false;
				}
				time = p.MediaCutInTime;
			}
			p.MediaTime = time;
			mPlayed = time;
			return true;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			double seconds = mClock.Elapsed.TotalSeconds;
			mClock.Restart();
			if (mMediaPropertyService == null || mMediaPropertyService.Media == null)
				Stop();
			else
				Advance(seconds);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Stop();
				mTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
