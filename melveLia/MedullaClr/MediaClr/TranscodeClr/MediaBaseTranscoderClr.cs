using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using melveLia.Medulla.Media;

namespace melveLia.MedullaClr.MediaClr.TranscodeClr
{
	/// <summary>
	/// What one transcode is asked to do; the service fills it and the transcoders read it.
	/// </summary>
	public class MediaTranscoderConfigClr
	{
		public Service.MediaClip SourceClip;
		public Service.MediaClip TargetClip;
		public string SourceFileName;
		public string TargetFileName;
		public TimeCode CutIn = TimeCode.Disabled;
		public TimeCode CutOut = TimeCode.Disabled;
		public bool TryoutMode;
		public Image SourceDecoImage;
		public Image TargetDecoImage;
		public Guid SplitscreenMode;
		public bool ShowForensicDetails;
		public TimeCodeFormatType TimeCodeFormat;
		public Guid EncodeProfile;
		public Guid Container;
		public bool VideoEnabled = true;
		public bool AudioEnabled = true;
		public Size PixelSize;
		public Guid VideoCodec;
		public Guid VideoFormat;
		public Guid AudioCodec;
		public Guid AudioFormat;
		public Guid VideoFormatPacking;
		public Guid CameraType;
		public Guid DisplayOrientation;
		public Guid TargetCryptType;
		public string TargetCryptKey;
		public IMediaMonolithicTranscoderClr MonolithicTranscoder;
		/// <summary>
		/// Set by a program whose own transcoder makes the frames (the studio's inpainting), so the
		/// source is not opened as plain media.
		/// </summary>
		public bool FakeSourceMediaRequired;
	}

	/// <summary>
	/// A transcoder that writes the clips handed to it, one after the other, into one file.
	/// </summary>
	public interface IMediaMonolithicTranscoderClr : IDisposable
	{
		string TargetFileName { get; }

		/// <summary>
		/// Appends a finished clip file to the combined file.
		/// </summary>
		void AddPart(string fileName);

		void Close();
	}

	/// <summary>
	/// The engine's transcoder for one clip, set up from a config. A clip that goes into a
	/// combined file is written to a part file that is handed to the combined transcoder.
	/// </summary>
	public class MediaBaseTranscoderClr : MediaSimpleTranscoderClr, IMediaTranscoderClr
	{
		private readonly MediaTranscoderConfigClr mConfig;
		private string mPartFile;

		public MediaBaseTranscoderClr(MediaTranscoderConfigClr config)
		{
			mConfig = config;
			SourceFileName = config.SourceFileName;
			TargetFileName = config.TargetFileName;
			CutIn = config.CutIn;
			CutOut = config.CutOut;
			VideoEnabled = config.VideoEnabled;
			AudioEnabled = config.AudioEnabled;
			PixelSize = config.PixelSize;
			EncodeProfile = config.EncodeProfile;
			VideoFormat = config.VideoFormat;
			VideoCodec = config.VideoCodec;
			AudioCodec = config.AudioCodec;
			TargetCryptType = config.TargetCryptType;
			TargetCryptKey = config.TargetCryptKey;
		}

		/// <summary>
		/// Where the source media comes from; when set, its path is the source.
		/// </summary>
		public IMediaSourceOpenable SourceOpenable { get; set; }

		public new int Create()
		{
			IMedia media;
			if (SourceOpenable != null && SourceOpenable.OpenMedia(out media) >= 0)
				SourceFileName = MedullaMedia.GetPath(media);
			if (mConfig.MonolithicTranscoder != null)
			{
				mPartFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(mConfig.MonolithicTranscoder.TargetFileName));
				TargetFileName = mPartFile;
			}
			return base.Create();
		}

		public new int Finish()
		{
			int hr = base.Finish();
			if (hr >= 0 && mPartFile != null && File.Exists(mPartFile))
			{
				mConfig.MonolithicTranscoder.AddPart(mPartFile);
				mPartFile = null;
			}
			return hr;
		}
	}

	/// <summary>
	/// The engine's combined-file transcoder: the parts are joined by ffmpeg on Close.
	/// </summary>
	public class MediaBaseMonolithicTranscoderClr : IMediaMonolithicTranscoderClr
	{
		private readonly List<string> mParts = new List<string>();

		public MediaBaseMonolithicTranscoderClr(MediaTranscoderConfigClr config)
		{
			TargetFileName = config.TargetFileName;
		}

		public string TargetFileName { get; private set; }

		public void AddPart(string fileName)
		{
			mParts.Add(fileName);
		}

		public void Close()
		{
			if (mParts.Count > 0)
				JoinStandIn.Join(TargetFileName, mParts.ToArray());
			Dispose();
		}

		public void Dispose()
		{
			foreach (string part in mParts)
				if (File.Exists(part))
					File.Delete(part);
			mParts.Clear();
		}
	}
}
