using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Shows the loaded clip's format (size, duration, rate, field order, codecs) from the linked
	/// format component, with a link that turns the audio off, or on again when
	/// ShowEnableAudioOption is set.
	/// </summary>
	public class FormatInfoControl : UserControl
	{
		private readonly KryptonLabel mInfoLabel = new KryptonLabel { Dock = DockStyle.Fill, AutoSize = false };
		private readonly KryptonLinkLabel mAudioLinkLabel = new KryptonLinkLabel { Dock = DockStyle.Bottom, AutoSize = false, Height = 20 };
		private FormatComponent mFormat;
		private bool mShowEnableAudioOption;

		public FormatInfoControl()
		{
			Height = 120;
			Controls.Add(mInfoLabel);
			Controls.Add(mAudioLinkLabel);
			mAudioLinkLabel.LinkClicked += mAudioLinkLabel_LinkClicked;
			UpdateInfo();
		}

		public event EventHandler AudioDisabled;
		public event EventHandler AudioEnabled;

		[Category("Linking")]
		public FormatComponent Format
		{
			[DebuggerStepThrough]
			get { return mFormat; }
			set
			{
				if (mFormat != value)
				{
					if (mFormat != null)
					{
						mFormat.Changed -= mFormat_Changed;
					}
					mFormat = value;
					if (mFormat != null)
					{
						mFormat.Changed += mFormat_Changed;
					}
					UpdateInfo();
				}
			}
		}

		/// <summary>
		/// True offers to enable the audio (it was turned off), false to disable it.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowEnableAudioOption
		{
			[DebuggerStepThrough]
			get { return mShowEnableAudioOption; }
			set { mShowEnableAudioOption = value; UpdateInfo(); }
		}

		private void mFormat_Changed(object sender, EventArgs e)
		{
			UpdateInfo();
		}

		private void mAudioLinkLabel_LinkClicked(object sender, EventArgs e)
		{
			EventHandler handler = mShowEnableAudioOption ? AudioEnabled : AudioDisabled;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void UpdateInfo()
		{
			mAudioLinkLabel.Text = mShowEnableAudioOption ? "Enable audio" : "Disable audio";
			if (mFormat == null || !mFormat.Valid)
			{
				mInfoLabel.Text = "-";
				return;
			}
			mInfoLabel.Text = string.Join(Environment.NewLine, new string[] {
				KryptonInfoLabel.VidSizeText(mFormat.PixelVideoSize, mFormat.PixelAspectRatio, mFormat.Interlaced),
				KryptonInfoLabel.GetDurantionText(mFormat.Duration, mFormat.Fps, true),
				KryptonInfoLabel.FpsText(mFormat.Fps, true),
				KryptonInfoLabel.GetFieldOrderText(mFormat.FieldOrder),
				mFormat.VideoCodec, mFormat.AudioCodec });
		}
	}
}
