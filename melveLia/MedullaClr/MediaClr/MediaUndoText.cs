using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The names the history records the media entries under.
	/// </summary>
	public static class MediaUndoText
	{
		public static void SetupLocalizedText(MedullaUndoServiceComponentClr undoService)
		{
			undoService.SetText(MediaParam.UndoText_ExportMedia, "Export media");
		}
	}
}
