/*
 * Drives the play, stop, step and time controls from a WindowManager. Assigning the manager
 * subscribes to play-status, project-status and time-cursor events. Status changes do not touch
 * the buttons directly; instead they queue a one-shot idle callback that reads PlayStatus and
 * ProjectStatus together and sets each button's enabled state. Time flows both ways: time-cursor
 * events write TimeValue, and user edits to TimeValue send a TimeCursor back to the manager.
 */
using System;
using System.Windows;
using System.Windows.Forms;

using System.Diagnostics;

using ComponentFactory.Krypton.Navigator;					//Krypton navigator for workspace
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Toolkit;			//genreal framework elements


namespace melveLia.Heroglyph.UI.Controls
{
	/// <summary>
	/// Play control synchronized with the time cursor
	/// </summary>
	public class PlayControl : melveLia.UI.Controls.PlayCtrlControl,
		IWindowManagerRef
	{
		private WindowManager mWN;

		public PlayControl()
		{
		}

		#region Drawing

		private bool Playing;

		private void UpdateStatus(PlayStatus ps, ProjectStatus pc)
		{
			// While no project is created, every control is disabled. Otherwise Play stays
			// enabled, Stop is enabled only while playing, and stepping and time editing are
			// blocked during playback.
			if (pc.Created)
			{
				Playing = ps.Playing;
				PlayEnabled = true;
				StopEnabled = Playing;

				StepToFirstEnabled =
					!ps.AtFirst &&
					!Playing;

				StepToLastEnabled =
					!ps.AtLast &&
					!Playing;

				TimeValueEnabled = !Playing;
			}
			else
			{
				Playing = false;
				PlayEnabled = false;
				StopEnabled = false;

				StepToFirstEnabled = false;
				StepToLastEnabled = false;
				TimeValueEnabled = false;
			}
		}

		#endregion

		#region Routines

		public WindowManager WindowManager
		{
			[DebuggerStepThrough]
			get { return mWN; }
			set
			{
				// The old manager's handlers and any pending idle callback are removed first, so
				// reassigning the same manager does not leave duplicate subscriptions.
				if (mWN != null)
				{
					StopUpdate();
					mWN.PlayStatusChanged -= WindowManager_PlayStatusChanged;
					mWN.ProjectStatusChanged -= mWN_ProjectStatusChanged;
					mWN.TimeCursorChanged -= WindowManager_TimeCursorChanged;
					TimeValueChanged -= PlayControl_TimeValueChanged;
				}
				mWN = value;
				if (mWN != null)
				{
					mWN.PlayStatusChanged += WindowManager_PlayStatusChanged;
					mWN.ProjectStatusChanged += mWN_ProjectStatusChanged;
					mWN.TimeCursorChanged += WindowManager_TimeCursorChanged;
					TimeValueChanged += PlayControl_TimeValueChanged;
					StartUpdate();
				}
			}
		}

		private void StopUpdate()
		{
			mWN.IdelOneShot -= UpdateStatus_IdelOneShot;
		}

		private void StartUpdate()
		{
			// Detaching before attaching means several status events arriving before the idle pass
			// add the handler only once, so only one update runs.
			mWN.IdelOneShot -= UpdateStatus_IdelOneShot;
			mWN.IdelOneShot += UpdateStatus_IdelOneShot;
		}
		#endregion

		#region Callbacks

		private void UpdateStatus_IdelOneShot(object sender, NotifyArgs e)
		{
			try
			{
				UpdateStatus(PlayStatus.Current(mWN), ProjectStatus.Current(mWN));
			}
			catch (Exception ex)
			{
				// Errors from reading the status go to HandleError instead of escaping the idle
				// callback.
				melveLia.Heroglyph.UI.WindowManager.HandleError(ex);
			}
		}

		private void WindowManager_PlayStatusChanged(object sender, NotifyArgs e)
		{
			StartUpdate();
		}

		private void mWN_ProjectStatusChanged(object sender, NotifyArgs e)
		{
			StartUpdate();
		}

		private void WindowManager_TimeCursorChanged(object sender, NotifyArgs e)
		{
			//Note that we are always in sync with time cursor, except when user changes time cursor in which case the controls value is updated and server is notified
			TimeValue = TimeCursor.Current(mWN).Time;
		}

		private void PlayControl_TimeValueChanged(object sender, EventArgs e)
		{
			// A TimeCursor that starts out empty carries only the new time to the manager.
			TimeCursor time = TimeCursor.Empty(mWN);
			time.Time = TimeValue;
			time.SendAndDispose(mWN);
		}

		#endregion
	}
}
