using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// Lists the clips of a bin whose files are missing and lets the user name a folder they were
	/// moved to: each missing file found there by its name gets its new path.
	/// </summary>
	public class FormCorrectMediaPath : Form
	{
		private readonly ListBox fileListBox = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
		private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
		private readonly Button closeButton = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
		private readonly Button searchButton = new Button { Text = "Search folder...", AutoSize = true };
		private readonly List<MediaClip> mMissing;
		private readonly MediaBinComponent mBin;

		private FormCorrectMediaPath(MediaBinComponent bin, List<MediaClip> missing)
		{
			mBin = bin;
			mMissing = missing;
			Text = "Media files not found";
			buttonPanel.Controls.AddRange(new Control[] { closeButton, searchButton });
			Controls.Add(fileListBox);
			Controls.Add(new Label { Dock = DockStyle.Top, Height = 32, Text = "These media files of the project were not found. Name the folder they are in now." });
			Controls.Add(buttonPanel);
			CancelButton = closeButton;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Width = 560;
			Height = 360;
			searchButton.Click += SearchButton_Click;
			FillList();
		}

		/// <summary>
		/// Shows the dialog when a clip of the bin has no file; true when one did.
		/// </summary>
		public static bool ShowDialogIfRequired(MediaBinComponent bin, MediaServiceComponent mediaService)
		{
			var missing = MissingClips(bin);
			if (missing.Count == 0)
				return false;
			using (var form = new FormCorrectMediaPath(bin, missing))
				form.ShowDialog();
			return true;
		}

		internal static List<MediaClip> MissingClips(MediaBinComponent bin)
		{
			var missing = new List<MediaClip>();
			if (bin != null && bin.BinClips != null)
				foreach (MediaClip clip in bin.BinClips)
					if (!string.IsNullOrEmpty(clip.FileName) && !File.Exists(clip.GetFullFileName()))
						missing.Add(clip);
			return missing;
		}

		/// <summary>
		/// Gives each clip the file of the same name in the folder, and its streams; the number of
		/// clips found.
		/// </summary>
		internal static int CorrectFrom(MediaBinComponent bin, List<MediaClip> missing, string folder)
		{
			int found = 0;
			foreach (MediaClip clip in missing.ToArray())
			{
				string candidate = Path.Combine(folder, Path.GetFileName(clip.FileName));
				if (File.Exists(candidate))
				{
					clip.FileName = candidate;
					missing.Remove(clip);
					MediaBinComponent.PerformUpdateClipStreamInfo(clip, true);
					bin.OnClipPropertyChanged(new MediaClipEventArgs(clip, MediaBinComponent.ClipProperty_MediaOrStream));
					found++;
				}
			}
			return found;
		}

		private void FillList()
		{
			fileListBox.Items.Clear();
			foreach (MediaClip clip in mMissing)
				fileListBox.Items.Add(clip.FileName);
		}

		private void SearchButton_Click(object sender, EventArgs e)
		{
			using (var dialog = new FolderBrowserDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				CorrectFrom(mBin, mMissing, dialog.SelectedPath);
				FillList();
				if (mMissing.Count == 0)
					Close();
			}
		}
	}
}
