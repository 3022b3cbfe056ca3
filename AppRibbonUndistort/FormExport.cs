using System;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Calib;

namespace AppRibbonUndistort
{
	/// <summary>
	/// Runs the export of ExportClipsService once shown, with the file being written and the
	/// progress of all clips; Cancel (or closing) stops it. The result is OK when the export ran
	/// to its end and wrote files, else Cancel.
	/// </summary>
	public class FormExport : KryptonForm
	{
		private readonly KryptonLabel fileLabel = new KryptonLabel { AutoSize = false, Dock = DockStyle.Top, Height = 24 };
		private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Top, Maximum = 1000 };
		private readonly KryptonButton cancelButton = new KryptonButton { Dock = DockStyle.Bottom };
		private bool mCancelled;

		public FormExport()
		{
			Text = Localize.Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828;
			cancelButton.Text = Localize.Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5;
			cancelButton.Click += cancelButton_Click;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 90);
			Padding = new Padding(10);
			Controls.Add(progressBar);
			Controls.Add(fileLabel);
			Controls.Add(cancelButton);
		}

		public ExportClipsComponent ExportClipsService { get; set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			BeginInvoke((MethodInvoker)PerformExport);
		}

		private void PerformExport()
		{
			ExportClipsService.ExportProgressChanged += ExportClipsService_ExportProgressChanged;
			ExportClipsService.CurrentExportClipItemChanged += ExportClipsService_CurrentExportClipItemChanged;
			try
			{
				ExportClipsService.Start();
			}
			finally
			{
				ExportClipsService.ExportProgressChanged -= ExportClipsService_ExportProgressChanged;
				ExportClipsService.CurrentExportClipItemChanged -= ExportClipsService_CurrentExportClipItemChanged;
			}
			DialogResult = !mCancelled && ExportClipsService.FinishedClips.Count > 0 ? DialogResult.OK : DialogResult.Cancel;
		}

		private void ExportClipsService_ExportProgressChanged(object sender, EventArgs e)
		{
			progressBar.Value = (int)(Math.Max(0f, Math.Min(1f, ExportClipsService.ExportProgress)) * progressBar.Maximum);
		}

		private void ExportClipsService_CurrentExportClipItemChanged(object sender, EventArgs e)
		{
			ExportClipItem item = ExportClipsService.CurrentExportClipItem;
			fileLabel.Text = item == null ? "" : Path.GetFileName(item.TargetFileName);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			mCancelled = true;
			ExportClipsService.Stop();
		}

		/// <summary>
		/// Closing while the export runs stops it; the form closes once the export has ended.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (ExportClipsService.Status != ExportClipsComponent.ExportStatus.Stopped)
			{
				mCancelled = true;
				ExportClipsService.Stop();
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}
	}
}
