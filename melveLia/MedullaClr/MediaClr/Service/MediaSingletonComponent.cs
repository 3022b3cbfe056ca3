using System;
using System.ComponentModel;
using System.IO;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The media settings the whole program shares (time-code format, mouse wheel, logging);
	/// the last one made is the Singleton, which stays while its users let go of it as the
	/// program ends. They are saved with a project.
	/// </summary>
	public class MediaSingletonComponent : Component, ISupportInitialize
	{
		private static readonly Guid PageID = new Guid("5e0c7a3b-1d2f-4b8e-9a6c-7d8e9f0a1b21");
		private static readonly Guid Key_TimeCodeFormat = new Guid("5e0c7a3b-1d2f-4b8e-9a6c-7d8e9f0a1b22");

		private TimeCodeFormatType mTimeCodeFormat;

		public static MediaSingletonComponent Singleton { get; private set; }

		public MediaSingletonComponent()
		{
			Singleton = this;
		}

		public MediaSingletonComponent(IContainer container) : this()
		{
			container.Add(this);
		}

		public void BeginInit() { }
		public void EndInit() { }

		public event EventHandler PropertyChanged;

		public void OnPropertyChanged(EventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		public TimeCodeFormatType TimeCodeFormat
		{
			get { return mTimeCodeFormat; }
			set
			{
				if (mTimeCodeFormat != value)
				{
					mTimeCodeFormat = value;
					OnPropertyChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The unit of the time rulers; every timeline ruler service follows it.
		/// </summary>
		public TimeMeasureType TimeMeasure
		{
			get { return mTimeMeasure; }
			set
			{
				if (mTimeMeasure != value)
				{
					mTimeMeasure = value;
					OnPropertyChanged(EventArgs.Empty);
				}
			}
		}
		private TimeMeasureType mTimeMeasure = TimeMeasureType.Auto;

		public bool MouseWheelForward { get; set; }

		public bool TimelineShowTimeSpan { get; set; }

		public bool ShowForensicDetails { get; set; }

		public bool SaveLogginPDF { get; set; }

		/// <summary>
		/// The engine here transcodes through ffmpeg; there are no codecs to install.
		/// </summary>
		public void PerformInstallRecommendedCodecs()
		{
		}

		/// <summary>
		/// A media file's full path: a relative name is taken from the working folder.
		/// </summary>
		public static string SolveMediaPath(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
				return fileName;
			return Path.GetFullPath(fileName);
		}

		public void Serialize(MedullaSerialization writer)
		{
			using (MedullaSerialization page = new MedullaSerialization())
			{
				page.Create(writer, PageID);
				using (ValueSetObject elements = page.ObtainElements())
					elements.SetSINT32(Key_TimeCodeFormat, (int)TimeCodeFormat);
				page.CommitFinished();
			}
		}

		public void Deserialize(MedullaSerialization reader)
		{
			using (MedullaSerialization page = new MedullaSerialization())
			{
				if (!page.OpenIfExist(reader, PageID))
					return;
				using (ValueSetObject elements = page.ObtainElements())
					if (elements.ContainsSINT32(Key_TimeCodeFormat))
						TimeCodeFormat = (TimeCodeFormatType)elements.GetSINT32(Key_TimeCodeFormat);
			}
		}

	}
}
