using System;
using melveLia.Medulla.pMsStdShell;

namespace melveLia.MedullaClr
{
	public unsafe partial class MedullaSingletonComponentClr
	{
		/// <summary>
		/// The progress shown on the window's taskbar button; where there is no taskbar list
		/// (as here) it goes to the verbose lines.
		/// </summary>
		public void SetTaskbarProgress(IntPtr hwnd, TaskbarStates state, float progressFactor)
		{
			if (mTaskbarList == null)
				Medulla.VerboseWriteLine("Taskbar " + hwnd + ": " + state + " " + Math.Round(progressFactor * 100f) + "%");
		}

		private void PrvDispose()
		{
			melveLia.Medulla.NativeObject.Release(mTaskbarList);
			mTaskbarList = null;
		}
	}
}
