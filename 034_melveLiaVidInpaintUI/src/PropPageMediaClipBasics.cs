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
	/// the first clip has.
	/// </summary>
	public class PropPageMediaClipBasics : UserControl, ISupportInitialize, IPropertryPage
	{
		private readonly Label keyLabel = new Label { Text = "Key", AutoSize = true, Dock = DockStyle.Left };
		private readonly TextBox keyTextBox = new TextBox { Dock = DockStyle.Fill };
		private Guid mCryptType;
		private string mCryptKey = "";

		public PropPageMediaClipBasics()
		{
			Controls.Add(keyTextBox);
			Controls.Add(keyLabel);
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
			get { return keyTextBox.Text != mCryptKey; }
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
		}

		public void Undo()
		{
			keyTextBox.Text = mCryptKey;
		}

		public bool Apply()
		{
			if (Clips == null)
				return false;
			if (EditCryption)
				foreach (MediaClip clip in Clips)
					clip.SetCryptType(mCryptType, keyTextBox.Text);
			mCryptKey = keyTextBox.Text;
			return true;
		}
	}
}
