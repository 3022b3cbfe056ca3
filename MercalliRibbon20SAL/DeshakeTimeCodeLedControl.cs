/*
 * Keeps the LED time code in step with a linked deshake component, whose setter moves the
 * CurrentTimeChanged handler from the old component to the new one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Shows the linked deshake preview's current time as LED time code, at the clip's frame rate.
	/// </summary>
	public class DeshakeTimeCodeLedControl : TimeCodeLedControl
	{
		private DeshakeComponent mDeshake;

		[Category("Linking")]
		public DeshakeComponent Deshake
		{
			[DebuggerStepThrough]
			get { return mDeshake; }
			set
			{
				if (mDeshake != value)
				{
					if (mDeshake != null)
					{
						mDeshake.CurrentTimeChanged -= mDeshake_CurrentTimeChanged;
					}
					mDeshake = value;
					if (mDeshake != null)
					{
						mDeshake.CurrentTimeChanged += mDeshake_CurrentTimeChanged;
					}
				}
			}
		}

		private void mDeshake_CurrentTimeChanged(object sender, EventArgs e)
		{
			// A null format or a rate of zero or below leaves the previous FPS in place.
			if (mDeshake.Format != null && mDeshake.Format.Fps > 0)
			{
				FPS = mDeshake.Format.Fps;
			}
			// Negative times display as zero.
			TimeValue = Math.Max(0, mDeshake.CurrentTime);
		}
	}
}
