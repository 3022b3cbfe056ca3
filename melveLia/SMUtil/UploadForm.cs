/*
 * Drives an Uploader by polling it. Loading the form starts the timer and the upload, and each
 * tick runs UpdateProgress. UpdateProgress asks the uploader to update and refreshes the file
 * labels when the uploader's file index changes. It then turns byte counts into the size text,
 * percentage, title and progress bars, and about once a second it feeds the overall fraction and
 * elapsed seconds to an EstimateProgress to show the remaining time. Completed stops the timer and
 * shows the close button, while Aborted stops the timer and closes the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace melveLia.SMUtil
{
	public partial class UploadForm : Form
	{
		Uploader Uploader;
		VideoCollection Videos { [DebuggerStepThrough] get { return Uploader.Videos; } }
		/// <summary>
		/// Starts at -2 so that, unless the uploader reports -2, the first UpdateProgress sees a
		/// change and runs OnNextFile.
		/// </summary>
		int CurUploadingFileIndex = -2;
		/// <summary>
		/// -1 means no reading yet; OnNextFile resets it so the first poll of a new file always
		/// redraws.
		/// </summary>
		long LastUploadedFileSize = -1;
		public UploadForm(Uploader up)
			: base()
		{
			if (up == null)
				throw new NullReferenceException(@"up");

			Uploader = up;
			Uploader.Setup();
			InitializeComponent();
		}
		EstimateProgress Progress = new EstimateProgress();
		int RemainingDelayCount;
		DateTime StartTime;
		string mUploaderName = "?";
		public string UploaderName
		{
			[DebuggerStepThrough]
			get { return mUploaderName; }
			set { mUploaderName = value; }
		}
		public Image LogoImage
		{
			get { return targetPictureBox.Image; }
			set { targetPictureBox.Image = value; }
		}
		void StartUpload()
		{
			StartTime = DateTime.Now;
			Uploader.Start();
		}
		void AbortUpload()
		{
			Uploader.Abort();
		}
		void OnCompleted()
		{
			closeButton.Visible = true;
			cancelButton.Visible = false;
			totalRemainingRabel.Visible = false;
			totalProgressBar.Visible = false;
			currentFileProgressBar.Visible = false;
		}
		void OnNextFile()
		{
			// An index past the end is clamped to the last video, so with 9 videos an index of 9
			// shows "9 / 9"; a negative index shows a placeholder video.
			if (CurUploadingFileIndex >= Videos.Count)
				CurUploadingFileIndex = Videos.Count - 1;
			Video Video;
			if (CurUploadingFileIndex < 0)
				Video = new Video("***No Video***", @"");
			else
				Video = Videos[CurUploadingFileIndex];
			fielesText.Text = string.Format("{0} / {1}", CurUploadingFileIndex + 1, Videos.Count);
			nameText.Text = Path.GetFileName(Video.FileName);
			LastUploadedFileSize = -1;
		}
		void UpdateFileProgress()
		{
			Video Video;
			long FileSize = 0;
			long UploadedSize = 0;
			long TotalSize = 0;
			long SizeBeforeCurFile = 0;

			if (CurUploadingFileIndex < 0)
				Video = new Video();
			else
			{
				Video = Videos[CurUploadingFileIndex];
				FileSize = Uploader.GetFileSize(Video.FileName);
				UploadedSize = Uploader.UploadedFileSize;
				// Skips the whole redraw while the uploaded byte count is unchanged; the
				// negative-index path never returns here.
				if (LastUploadedFileSize == UploadedSize)
					return;
				LastUploadedFileSize = UploadedSize;
			}
			int i;
			// SizeBeforeCurFile ends as the sum of the files before the current one: with sizes
			// 10, 20 and 30 MB and index 2, TotalSize is 60 MB and SizeBeforeCurFile is 30 MB.
			for (i = 0; i < Videos.Count; i++)
			{
				TotalSize += Uploader.GetFileSize(Videos[i].FileName);
				if (i < CurUploadingFileIndex)
					SizeBeforeCurFile = TotalSize;
			}
			long UploadedSizeTotal = SizeBeforeCurFile + UploadedSize;
			if (Uploader.Status == UploadStatus.Completed)
			{
				UploadedSizeTotal = TotalSize;
				UploadedSize = FileSize;
			}
			// Shifting by 20 turns bytes into whole megabytes, dropping the remainder.
			fileSizeText.Text = string.Format("{0} MB / {1} MB", (SizeBeforeCurFile + UploadedSize) >> 20, TotalSize >> 20);
			if (TotalSize == 0)
			{
				totalProgressText.Text = @"*** no data ***";
				return;
			}
			double TotalRate = TotalSize <= 0 ? 0.0 : (double)(SizeBeforeCurFile + UploadedSize) / TotalSize;
			totalProgressText.Text = string.Format("{0:0.00}%", 100 * TotalRate);
			if (Uploader.Status == UploadStatus.Completed)
				Text = string.Format("{0} completed -- melveLia", UploaderName);
			else
				Text = string.Format("{1:0.00}% {0} uploading -- melveLia", UploaderName, 100 * TotalRate);

			// Scaled to the bar's Maximum, so 5 MB of a 20 MB file on a 0-100 bar gives 25.
			currentFileProgressBar.Value = FileSize <= 0 ? 0 : (int)(currentFileProgressBar.Maximum * UploadedSize / FileSize);
			totalProgressBar.Value = (int)(totalProgressBar.Maximum * UploadedSizeTotal / TotalSize);


			// The WinForms timer defaults to 100 ms, so with that interval this runs every 10
			// ticks.
			if (--RemainingDelayCount < 0)
			{
				RemainingDelayCount = 1000 / updateTimer.Interval;
				double CurrentTotalProgress = TotalRate;
				Progress.Update(CurrentTotalProgress, (DateTime.Now - StartTime).TotalSeconds);
				double AverageSpeed = Progress.AverageSpeed;
				// Stays -1 until a positive speed is known, and UpdateRemainingTime then shows
				// empty text.
				double Remaining = -1.0;
				if (AverageSpeed > 0)
					Remaining = (1.0 - CurrentTotalProgress) / AverageSpeed;
				UpdateRemainingTime(Remaining);
			}

		}
		void UpdateRemainingTime(double RemainingTime)
		{
			string Remain = "";
			int Sec;
			int Min;
			// 3725 seconds gives 1 Hours, 2 Minutes and 5 Seconds; parts that are zero are left
			// out.
			int Hour = (int)(RemainingTime / 3600);
			RemainingTime -= Hour * 3600;
			Min = (int)(RemainingTime / 60);
			RemainingTime -= Min * 60;
			Sec = (int)(RemainingTime);
			if (Hour > 0)
				Remain += string.Format("{0} {1}  ", Hour, @"Hours");
			if (Min > 0)
				Remain += string.Format("{0} {1}  ", Min, @"Minutes");
			if (Sec > 0)
				Remain += string.Format("{0} {1}  ", Sec, @"Seconds");
			if (!string.IsNullOrEmpty(Remain))
				Remain = @"Remaining: " + Remain;

			totalRemainingRabel.Text = Remain;

		}
        void UpdateProgress()
        {
			Uploader.Update();
            if (CurUploadingFileIndex != Uploader.UploadingFileIndex)
            {
				CurUploadingFileIndex = Uploader.UploadingFileIndex;
				OnNextFile();
            }
            UpdateFileProgress();
			switch (Uploader.Status)
			{
				case UploadStatus.Ready:
				case UploadStatus.Running:
					break;
				case UploadStatus.Completed:
					updateTimer.Stop();
					UpdateFileProgress();
					OnCompleted();
					break;
				case UploadStatus.Aborted:
					updateTimer.Stop();
					Close();
					break;
			}
        }
        void UploadForm_Load(object sender, EventArgs e)
        {
			// The designer also raises Load, so the upload and timer only start at run time.
			if (!DesignMode)
			{
				titleLabel.Text = string.Format(@"{0} upload", UploaderName);
				cancelButton.Text = @"Cancel";
				updateTimer.Start();

				StartUpload();
				UpdateProgress();
			}
        }
        void updateTimer_Tick(object sender, EventArgs e)
        {
			UpdateProgress();
        }
        void cancelButton_Click(object sender, EventArgs e)
        {
			// After completion the cancel button just closes the form instead of aborting.
			if(Uploader.Status == UploadStatus.Completed)
			{
				Close();
				return;
			}
			AbortUpload();
        }
        void closeButton_Click(object sender, EventArgs e)
        {
			Close();
        }
    }
}
