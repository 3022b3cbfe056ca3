using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// Lists the encode formats of one kind (video or audio) the transcoder offers.
	/// </summary>
	public class EncodeFormatCombobox : ComboBox
	{
		public enum FormatType { Video, Audio }

		private FormatType mType;

		public EncodeFormatCombobox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			// mType starts at Video, so a new box lists video formats.
			Fill();
		}

		public FormatType Type
		{
			get { return mType; }
			// Refilling drops the selection; the owner must call SelectFrom again.
			set { mType = value; Fill(); }
		}

		private void Fill()
		{
			Items.Clear();
			Items.AddRange(mType == FormatType.Video ? MediaEncodeFormat.GetVideoFormats() : MediaEncodeFormat.GetAudioFormats());
			// Entries show their Text property.
			DisplayMember = "Text";
		}

		/// <summary>
		/// Selects the entry the settings use; none when no entry matches.
		/// </summary>
		public void SelectFrom(MediaEncodeSettings settings)
		{
			// Cleared first so that settings matching no entry leave the box empty.
			SelectedIndex = -1;
			for (int i = 0; i < Items.Count; i++)
				if (settings.EqualIf((MediaEncodeFormat)Items[i]))
				{
					SelectedIndex = i;
					break;
				}
		}
	}

	/// <summary>
	/// Edits the movie encode settings of a transcode service: video and audio format, quality and
	/// pixel size. Every change goes to the service at once.
	/// </summary>
	public class EncodeSettingsControl : UserControl, ISupportInitialize
	{
		private MediaTranscodeServiceComponent mTranscodeService;
		private readonly Panel topPanel = new Panel { Dock = DockStyle.Top, Height = 4 };
		private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
		private readonly EncodeFormatCombobox videoCombo = new EncodeFormatCombobox { Type = EncodeFormatCombobox.FormatType.Video, Width = 200 };
		private readonly CheckBox audioCheck = new CheckBox { Text = "Audio", AutoSize = true };
		private readonly EncodeFormatCombobox audioCombo = new EncodeFormatCombobox { Type = EncodeFormatCombobox.FormatType.Audio, Width = 200 };
		private readonly ComboBox qualityCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
		private readonly NumericUpDown widthUpDown = new NumericUpDown { Maximum = 16384, Width = 80 };
		private readonly NumericUpDown heightUpDown = new NumericUpDown { Maximum = 16384, Width = 80 };
		private readonly Label depthLabel = new Label { Text = "Pixel depth", AutoSize = true, Visible = false };
		private readonly ComboBox depthCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, Visible = false };
		/// <summary>
		/// Order must match the depth entries "8 bit", "16 bit", since SelectedIndex indexes this
		/// array.
		/// </summary>
		private static readonly MediaEncodeSettings.DepthFormat[] Depths = { MediaEncodeSettings.DepthFormat.Int8, MediaEncodeSettings.DepthFormat.Int16 };
		private readonly FlowLayoutPanel pixelSizePanel = new FlowLayoutPanel { AutoSize = true };
		private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
		private readonly Button defaultButton = new Button { Text = "Default", AutoSize = true };
		/// <summary>
		/// Order must match the quality entries "Low", "Medium", "High".
		/// </summary>
		private static readonly Guid[] Profiles = { MediaParam.MediaObjectValue_EncodeProfile_NormalLow, MediaParam.MediaObjectValue_EncodeProfile_NormalMedium, MediaParam.MediaObjectValue_EncodeProfile_NormalHigh };
		/// <summary>
		/// True while UpdateControls writes the controls. Their change events then reach Apply,
		/// which returns, so no partial settings are written back.
		/// </summary>
		private bool Updating;

		public EncodeSettingsControl()
		{
			qualityCombo.Items.AddRange(new object[] { "Low", "Medium", "High" });
			pixelSizePanel.Controls.AddRange(new Control[] { widthUpDown, new Label { Text = "x", AutoSize = true }, heightUpDown });
			table.Controls.Add(new Label { Text = "Video", AutoSize = true }, 0, 0);
			table.Controls.Add(videoCombo, 1, 0);
			table.Controls.Add(audioCheck, 0, 1);
			table.Controls.Add(audioCombo, 1, 1);
			table.Controls.Add(new Label { Text = "Quality", AutoSize = true }, 0, 2);
			table.Controls.Add(qualityCombo, 1, 2);
			table.Controls.Add(new Label { Text = "Pixel size", AutoSize = true }, 0, 3);
			table.Controls.Add(pixelSizePanel, 1, 3);
			depthCombo.Items.AddRange(new object[] { "8 bit", "16 bit" });
			table.Controls.Add(depthLabel, 0, 4);
			table.Controls.Add(depthCombo, 1, 4);
			buttonPanel.Controls.Add(defaultButton);
			Controls.Add(table);
			Controls.Add(topPanel);
			Controls.Add(buttonPanel);
			videoCombo.SelectedIndexChanged += (s, e) => Apply((ref MediaEncodeSettings v) => v.AssignIf(videoCombo.SelectedItem as MediaEncodeFormat));
			audioCombo.SelectedIndexChanged += (s, e) => Apply((ref MediaEncodeSettings v) => v.AssignIf(audioCombo.SelectedItem as MediaEncodeFormat));
			audioCheck.CheckedChanged += (s, e) => Apply((ref MediaEncodeSettings v) => v.AudioEnabled = audioCheck.Checked);
			// Index -1 means nothing selected and leaves the profile unchanged.
			qualityCombo.SelectedIndexChanged += (s, e) => Apply((ref MediaEncodeSettings v) => { if (qualityCombo.SelectedIndex >= 0) v.EncodeProfile = Profiles[qualityCombo.SelectedIndex]; });
			depthCombo.SelectedIndexChanged += (s, e) => Apply((ref MediaEncodeSettings v) => { if (depthCombo.SelectedIndex >= 0) v.PixelDepth = Depths[depthCombo.SelectedIndex]; });
			widthUpDown.ValueChanged += (s, e) => ApplyPixelSize(true);
			heightUpDown.ValueChanged += (s, e) => ApplyPixelSize(false);
			defaultButton.Click += (s, e) => ResetToDefault();
		}

		public void BeginInit()
		{
		}

		/// <summary>
		/// Refreshes once all designer properties are set.
		/// </summary>
		public void EndInit()
		{
			UpdateControls();
		}

		[Category("Linking"), DefaultValue(null)]
		public MediaTranscodeServiceComponent TranscodeService
		{
			get { return mTranscodeService; }
			set
			{
				if (mTranscodeService == value) return;
				if (mTranscodeService != null) mTranscodeService.EncodeSettingsChanged -= TranscodeService_EncodeSettingsChanged;
				mTranscodeService = value;
				if (mTranscodeService != null) mTranscodeService.EncodeSettingsChanged += TranscodeService_EncodeSettingsChanged;
				UpdateControls();
			}
		}

		[DefaultValue(typeof(Size), "0, 0")]
		public Size DefaultPixelSize { get; set; }

		/// <summary>
		/// While on, a new width or height keeps the aspect of DefaultPixelSize.
		/// </summary>
		[DefaultValue(false)]
		public bool KeepPixelSizeAspect { get; set; }

		[DefaultValue(false)]
		public bool DefaultAudioEnabled { get; set; }

		public EncodeFormatCombobox.FormatType VideoFormatType { get { return videoCombo.Type; } set { videoCombo.Type = value; UpdateControls(); } }
		public EncodeFormatCombobox.FormatType AudioFormatType { get { return audioCombo.Type; } set { audioCombo.Type = value; UpdateControls(); } }
		public bool VideoCodecComboboxVisible { get { return videoCombo.Visible; } set { videoCombo.Visible = value; } }
		public bool AudioCodecComboboxVisible { get { return audioCombo.Visible; } set { audioCombo.Visible = value; } }
		public bool AudioCodecCheckboxVisible { get { return audioCheck.Visible; } set { audioCheck.Visible = value; } }
		public bool QualityVisible { get { return qualityCombo.Visible; } set { qualityCombo.Visible = value; } }
		public bool PixelSizeVisible { get { return pixelSizePanel.Visible; } set { pixelSizePanel.Visible = value; } }
		public bool PixelDepthVisible { get { return depthCombo.Visible; } set { depthCombo.Visible = depthLabel.Visible = value; } }
		public bool ButtonPanelVisible { get { return buttonPanel.Visible; } set { buttonPanel.Visible = value; } }
		public bool TopPanelVisible { get { return topPanel.Visible; } set { topPanel.Visible = value; } }

		private void TranscodeService_EncodeSettingsChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void UpdateControls()
		{
			if (mTranscodeService == null || Updating) return;
			Updating = true;
			try
			{
				MediaEncodeSettings v = mTranscodeService.EncodeMovieSettings;
				videoCombo.SelectFrom(v);
				audioCombo.SelectFrom(v);
				audioCheck.Checked = v.AudioEnabled;
				// The audio format is editable only while audio is enabled.
				audioCombo.Enabled = v.AudioEnabled;
				// A profile not in Profiles gives -1, which clears the selection.
				qualityCombo.SelectedIndex = Array.IndexOf(Profiles, v.EncodeProfile);
				depthCombo.SelectedIndex = Array.IndexOf(Depths, v.PixelDepth);
				// Clamped because NumericUpDown rejects a Value above its Maximum of 16384.
				widthUpDown.Value = Math.Min(widthUpDown.Maximum, v.PixelSize.Width);
				heightUpDown.Value = Math.Min(heightUpDown.Maximum, v.PixelSize.Height);
			}
			finally
			{
				Updating = false;
			}
		}

		/// <summary>
		/// Settings are read whole, changed through the ref parameter, then written back whole.
		/// </summary>
		private delegate void SettingsChange(ref MediaEncodeSettings v);

		private void Apply(SettingsChange change)
		{
			if (mTranscodeService == null || Updating) return;
			MediaEncodeSettings v = mTranscodeService.EncodeMovieSettings;
			change(ref v);
			mTranscodeService.EncodeMovieSettings = v;
			// Re-reads the service, so the controls show what it actually kept.
			UpdateControls();
		}

		private void ApplyPixelSize(bool widthChanged)
		{
			if (mTranscodeService == null || Updating) return;
			int w = (int)widthUpDown.Value, h = (int)heightUpDown.Value;
			// Both default sides must be positive; this also keeps the division below from
			// dividing by zero.
			if (KeepPixelSizeAspect && DefaultPixelSize.Width > 0 && DefaultPixelSize.Height > 0)
			{
				// Integer division truncates. With a default of 1920 x 1080, width 1280 gives
				// height 1280 * 1080 / 1920 = 720.
				if (widthChanged) h = w * DefaultPixelSize.Height / DefaultPixelSize.Width;
				else w = h * DefaultPixelSize.Width / DefaultPixelSize.Height;
			}
			// Applies the size as typed when aspect keeping is off.
			Apply((ref MediaEncodeSettings v) => v.PixelSize = new Size(w, h));
		}

		private void ResetToDefault()
		{
			if (mTranscodeService == null) return;
			MediaEncodeSettings v = mTranscodeService.DefaultEncodeMovieSettings;
			// The defaults come from the service except pixel size and audio, which come from this
			// control.
			v.PixelSize = DefaultPixelSize;
			v.AudioEnabled = DefaultAudioEnabled;
			mTranscodeService.EncodeMovieSettings = v;
			UpdateControls();
		}
	}
}
