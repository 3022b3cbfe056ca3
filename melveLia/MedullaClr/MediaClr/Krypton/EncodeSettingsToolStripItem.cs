using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The encode settings of a transcode service as an entry of a context menu: the menu shows
	/// the settings control itself. Opening is raised each time the menu shows the entry.
	/// </summary>
	public class EncodeSettingsToolStripItem : KryptonContextMenuItemBase
	{
		public EncodeSettingsToolStripItem()
		{
			Control = new EncodeSettingsControl();
		}

		/// <summary>The settings control the entry shows.</summary>
		[Browsable(false)]
		public EncodeSettingsControl Control { get; private set; }

		[DefaultValue(null)]
		public MediaTranscodeServiceComponent TranscodeService
		{
			get { return Control.TranscodeService; }
			set { Control.TranscodeService = value; }
		}

		public event EventHandler Opening;

		/// <summary>
		/// The export menu's layout: video and audio formats, no pixel size and no buttons, the
		/// values read again from the service.
		/// </summary>
		public void ConfigTypeA()
		{
			Control.VideoCodecComboboxVisible = true;
			Control.AudioCodecComboboxVisible = true;
			Control.AudioCodecCheckboxVisible = true;
			Control.PixelSizeVisible = false;
			Control.ButtonPanelVisible = false;
			Control.TopPanelVisible = false;
			Control.EndInit();
		}

		public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
		{
			Opening?.Invoke(this, EventArgs.Empty);
			Control.AutoSize = true;
			Control.Size = Control.PreferredSize;
			var view = new ViewBase();
			view.Items.Add(new ToolStripControlHost(Control) { AutoSize = true });
			return view;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Control.Dispose();
			base.Dispose(disposing);
		}
	}
}
