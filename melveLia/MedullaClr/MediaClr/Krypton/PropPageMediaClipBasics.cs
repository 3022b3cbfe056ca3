using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The basics page of media clips; here the clips' encryption (type and key), which Apply writes
	/// to every clip. The engine's encryption types are not known here, so the type stays the one
	/// the first clip has. With one clip the page also edits its file's path and its time code
	/// offset (seconds), written through the media bin.
	/// </summary>
	public class PropPageMediaClipBasics : UserControl, ISupportInitialize, IPropertryPage
	{
		private readonly Label keyLabel = new Label { Text = "Key", AutoSize = true, Dock = DockStyle.Left };
		private readonly TextBox keyTextBox = new TextBox { Dock = DockStyle.Fill };
		private readonly TextBox pathTextBox = new TextBox { Dock = DockStyle.Top, Visible = false };
		private readonly NumericUpDown offsetUpDown = new NumericUpDown { Dock = DockStyle.Top, DecimalPlaces = 2, Maximum = 86400, Visible = false };
		private Guid mCryptType;
		private string mCryptKey = "";
		private string mPath = "";
		private decimal mOffset;

		public PropPageMediaClipBasics()
		{
			Controls.Add(keyTextBox);
			Controls.Add(keyLabel);
			Controls.Add(offsetUpDown);
			Controls.Add(pathTextBox);
		}

		[DefaultValue(null)]
		public MediaBinComponent MediaBin { get; set; }

		/// <summary>The path of a single clip's file.</summary>
		[DefaultValue(false)]
		public bool EditFilePath { get { return mEditFilePath; } set { mEditFilePath = value; } }
		private bool mEditFilePath;

		/// <summary>The time code a single clip's time starts at.</summary>
		[DefaultValue(false)]
		public bool EditTimeCodeOffset { get { return mEditTimeCodeOffset; } set { mEditTimeCodeOffset = value; } }
		private bool mEditTimeCodeOffset;

		/// <summary>The page shows no cut range; the timeline edits it.</summary>
		[DefaultValue(false)]
		public bool EditCutRange { get; set; }

		private MediaClip Single
		{
			get { return Clips != null && Clips.Length == 1 ? Clips[0] : null; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MediaClip[] Clips { get; set; }

		[DefaultValue(false)]
		public bool EditCryption
		{
			get { return keyTextBox.Enabled; }
			set { keyTextBox.Enabled = value; }
		}

		[DefaultValue(PaletteBackStyle.PanelClient)]
		public PaletteBackStyle PanelBackStyle { get; set; } = PaletteBackStyle.PanelClient;

		public bool Modified
		{
			get { return keyTextBox.Text != mCryptKey || pathTextBox.Text != mPath || offsetUpDown.Value != mOffset; }
		}

		public bool UndoAble
		{
			get { return true; }
		}

		/// <summary>
		/// Shows the first clip's encryption.
		/// </summary>
		public void Setup()
		{
			MediaClip first = Clips != null && Clips.Length > 0 ? Clips[0] : null;
			mCryptType = first != null ? first.CryptType : Guid.Empty;
			mCryptKey = first != null ? first.CryptKey ?? "" : "";
			keyTextBox.Text = mCryptKey;
			MediaClip single = Single;
			pathTextBox.Visible = EditFilePath && single != null;
			offsetUpDown.Visible = EditTimeCodeOffset && single != null;
			mPath = single != null ? single.FileName ?? "" : "";
			mOffset = single != null && !TimeCode.IsDisabledOrInvalid(single.OffsetTimeCode) ? (decimal)single.OffsetTimeCode.Time : 0;
			Undo();
		}

		public void Undo()
		{
			keyTextBox.Text = mCryptKey;
			pathTextBox.Text = mPath;
			offsetUpDown.Value = Math.Min(offsetUpDown.Maximum, mOffset);
		}

		public bool Apply()
		{
			if (Clips == null)
				return false;
			if (EditCryption && keyTextBox.Text != mCryptKey)
				foreach (MediaClip clip in Clips)
					clip.SetCryptType(mCryptType, keyTextBox.Text);
			mCryptKey = keyTextBox.Text;
			MediaClip single = Single;
			if (single != null && (pathTextBox.Text != mPath || offsetUpDown.Value != mOffset))
			{
				if (EditFilePath)
					single.FileName = mPath = pathTextBox.Text;
				if (EditTimeCodeOffset)
					single.OffsetTimeCode = TimeCode.FromSeconds((double)(mOffset = offsetUpDown.Value));
				if (MediaBin != null)
					MediaBin.OnClipPropertyChanged(new MediaClipEventArgs(single));
			}
			return true;
		}
	}
}
