using System;

namespace melveLia.Heroglyph.UI.Controls
{
	/// <summary>
	/// The engine's view of the project's foils, as a storyboard or as layers: an engine window
	/// that the engine's application makes once the window manager is set.
	/// </summary>
	public class FoilViewControl : Win32Control, IWindowManagerRef
	{
		public enum FoilType
		{
			Storyboard,
			Layer
		}

		private WindowManager mWindowManager;

		public FoilType FoilKind { get; set; }

		public WindowManager WindowManager
		{
			get { return mWindowManager; }
			set
			{
				mWindowManager = value;
				Win32Ctrl = mWindowManager == null ? null
					: mWindowManager.Application.MakeWin32Control(FoilKind == FoilType.Layer ? "FoilLayers" : "FoilStoryboard");
			}
		}
	}
}
