/*
 * Implements a playback bar whose play, pause, first and last buttons each run an assignable
 * KryptonCommand when clicked, next to a text box that shows and edits a float time value. The
 * text is formatted and parsed by VideoTimeConverter in the control's own format. Enter, the Up
 * and Down keys and the mouse wheel change mTimeValue and raise TimeValueChanged. Setting
 * TimeValue from code only refreshes the text and raises no event. Palette changes recolor the
 * text box, and disposal detaches the static palette handler and clears the commands and listener
 * lists.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI.Video;
using melveLia.UI.Properties;

namespace melveLia.UI.Controls
{
	public partial class PlayCtrlControl : UserControl
	{
		/// <summary>
		/// Read once when the control is built. Changing the global format afterwards does not
		/// affect an existing control.
		/// </summary>
		private VideoTimeFormat mVideoTimeFormat = VideoTimeConverter.GlobalFormat;

		/// <summary>Creates a new instance.</summary>
		public PlayCtrlControl()
		{
			// InitializeComponent must run first, because UpdateColors reads bgPanel and
			// timeTextBox, which it creates.
			InitializeComponent();
			this.Disposed += new EventHandler(PlayCtrlControl_Disposed);
			// A static event keeps this control reachable until it unsubscribes, which the
			// Disposed handler does.
			KryptonManager.GlobalPaletteChanged += new EventHandler(KryptonManager_GlobalPaletteChanged);
			UpdateColors();
			timeTextBox.MouseWheel += new MouseEventHandler(timeTextBox_MouseWheel);
		}

		private void PlayCtrlControl_Disposed(object sender, EventArgs e)
		{
			// Removal with a new delegate works because delegates compare equal when their target
			// and method match.
			KryptonManager.GlobalPaletteChanged -= new EventHandler(KryptonManager_GlobalPaletteChanged);
			timeTextBox.MouseWheel -= new MouseEventHandler(timeTextBox_MouseWheel);
			// After disposal the button clicks find null commands and do nothing, and the On*
			// methods find null listeners and raise nothing.
			StartPlayCommand = null;
			StopPlayCommand = null;
			StepToFirstCommand = null;
			StepToLastCommand = null;
			mStartListeners = null;
			mStopListeners = null;
			mTimeValueListeners = null;
			mStepToFirstListeners = null;
			mStepToLastListeners = null;
		}

		private void KryptonManager_GlobalPaletteChanged(object sender, EventArgs e)
		{
			UpdateColors();
		}

		private void UpdateColors()
		{
			// Copies the panel's normal back color so the time box blends into whatever palette is
			// active.
			timeTextBox.StateCommon.Back.Color1 = bgPanel.StateCommon.GetBackColor1(PaletteState.Normal);
		}

		private void PlayCtrlControl_Load(object sender, EventArgs e)
		{
		}

		#region Public Properties

		public IPalette Palette
		{
			[DebuggerStepThrough]
			get { return bgPanel.Palette; }
			set { bgPanel.Palette = value; }
		}

		public PaletteBackStyle PaletteBackStyle
		{
			[DebuggerStepThrough]
			get { return bgPanel.PanelBackStyle; }
			set { bgPanel.PanelBackStyle = value; }
		}

		/// <summary>Indicates whether the Play button is enabled.</summary>
		[DefaultValue(true)]
		public Boolean PlayEnabled
		{
			[DebuggerStepThrough]
			get { return this.playButton.Enabled; }
			set 
			{
				// When value is false, the text box is briefly disabled around the button change
				// and then restored to its earlier state. When value is true, the text box is not
				// touched, so its Enabled state is the same afterwards in both cases.
				bool wasEnabled = this.timeTextBox.Enabled;
				if (!value)
				{
					this.timeTextBox.Enabled = false;
                }
				this.playButton.Enabled = value;
				if (!value)
				{
					this.timeTextBox.Enabled = wasEnabled;
				}
			}
		}

		/// <summary>Indicates whether the Pause button is enabled.</summary>
		[DefaultValue(true)] 
		public Boolean StopEnabled
		{
			[DebuggerStepThrough]
			get { return this.pauseButton.Enabled; }
			set
			{
				// Same pattern as PlayEnabled: the text box's Enabled state is preserved while the
				// pause button changes.
				bool wasEnabled = this.timeTextBox.Enabled;
				if (!value)
				{
					this.timeTextBox.Enabled = false;
				}
				this.pauseButton.Enabled = value;
				if (!value)
				{
					this.timeTextBox.Enabled = wasEnabled;
				}
			}
		}

		[DefaultValue(true)] 
		public Boolean StepToFirstEnabled
		{
			[DebuggerStepThrough]
			get { return this.firstButton.Enabled; }
			set { this.firstButton.Enabled = value; }
		}

		[DefaultValue(true)] 
		public Boolean TimeValueEnabled
		{
			[DebuggerStepThrough]
			get { return this.timeTextBox.Enabled; }
			set { this.timeTextBox.Enabled = value; }
		}

		[DefaultValue(true)] 
		public Boolean StepToLastEnabled
		{
			[DebuggerStepThrough]
			get { return this.lastButton.Enabled; }
			set { this.lastButton.Enabled = value; }
		}

		[DefaultValue(false)] 
		public Boolean StepToFirstVisible
		{
			[DebuggerStepThrough]
			get { return this.firstButton.Visible; }
			set { this.firstButton.Visible = value; }
		}

		[DefaultValue(false)] 
		public Boolean StepToLastVisible
		{
			[DebuggerStepThrough]
			get { return this.lastButton.Visible; }
			set { this.lastButton.Visible = value; }
		}

		[DefaultValue(false)] 
		public Boolean TimeValueVisible
		{
			[DebuggerStepThrough]
			get { return this.timeTextBox.Visible; }
			set { this.timeTextBox.Visible = value; }
		}

		/// <summary>
		/// Consumed by playButton_Click. Null means a click does nothing.
		/// </summary>
		public KryptonCommand StartPlayCommand
        {
			[DebuggerStepThrough]
			get { return mStartCommand; }
			set { mStartCommand = value; }
		}

		public KryptonCommand StopPlayCommand
		{
			[DebuggerStepThrough]
			get { return mStopCommand; }
			set { mStopCommand = value; }
		}

		public KryptonCommand StepToFirstCommand
		{
			[DebuggerStepThrough]
			get { return mStepToFirstCommand; }
			set { mStepToFirstCommand = value; }
		}

		public KryptonCommand StepToLastCommand
		{
			[DebuggerStepThrough]
			get { return mStepToLastCommand; }
			set { mStepToLastCommand = value; }
		}

		/// <summary>Gets or sets the format of the time value.</summary>
		public VideoTimeFormat VideoTimeFormat
		{
			[DebuggerStepThrough]
			get { return mVideoTimeFormat; }
			// Only stores the format. The displayed text keeps its old format until the time value
			// is next written.
			set { mVideoTimeFormat = value; }
		}

		/// <summary>Gets or sets the time value displayed.</summary>
		public Single TimeValue
		{
			[DebuggerStepThrough]
			get { return mTimeValue; }
			set 
			{
				// Assigning an equal value does nothing, and no path in this setter raises
				// TimeValueChanged.
				if (mTimeValue != value)
				{
					mTimeValue = value;
					// Skipping the update while the box has focus keeps an external time feed from
					// overwriting text the user is typing.
					if (!this.timeTextBox.Focused)
					{
						this.timeTextBox.Text = VideoTimeConverter.ToString(value, mVideoTimeFormat);
					}
				}
			}
		}
		#endregion

		#region Public event
		private event EventHandler mStartListeners;
		public event EventHandler StartPlay 
		{
			// Synchronized locks on the instance, so concurrent add and remove calls do not lose
			// each other's changes to the delegate field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				// Combine appends the handler, so a handler added twice is called twice. Remove
				// drops the last matching entry and leaves null once none remain.
				mStartListeners = (EventHandler)System.Delegate.Combine(mStartListeners, value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				mStartListeners = (EventHandler)System.Delegate.Remove(mStartListeners, value);
			}
		}

		private event EventHandler mStopListeners;
		public event EventHandler StopPlay 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				mStopListeners = (EventHandler)System.Delegate.Combine(mStopListeners, value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				mStopListeners = (EventHandler)System.Delegate.Remove(mStopListeners, value);
			}
		}

		private event EventHandler mTimeValueListeners;
		public event EventHandler TimeValueChanged 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				mTimeValueListeners = (EventHandler)System.Delegate.Combine(mTimeValueListeners, value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				mTimeValueListeners = (EventHandler)System.Delegate.Remove(mTimeValueListeners, value);
			}
		}

		private event EventHandler mStepToFirstListeners;
		public event EventHandler StepToFirst
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				mStepToFirstListeners = (EventHandler)System.Delegate.Combine(mStepToFirstListeners, value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				mStepToFirstListeners = (EventHandler)System.Delegate.Remove(mStepToFirstListeners, value);
			}
		}

        private event EventHandler mStepToLastListeners;
        public event EventHandler StepToLast 
        {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				mStepToLastListeners = (EventHandler)System.Delegate.Combine(mStepToLastListeners, value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				mStepToLastListeners = (EventHandler)System.Delegate.Remove(mStepToLastListeners, value);
			}

		}

		/// <summary>
		/// Invokes every subscriber synchronously in the order they were added. Nothing happens
		/// when there are no subscribers.
		/// </summary>
		public virtual void OnStartPlay(EventArgs e)
		{
            if (mStartListeners != null)
			{
				mStartListeners(this, e);
			}
		}

		public virtual void OnStopPlay(EventArgs e)
		{
			if (mStopListeners != null)
			{
				mStopListeners(this, e);
			}
		}

		public virtual void OnTimeValueChanged(EventArgs e)
		{
			if (mTimeValueListeners != null)
			{
				mTimeValueListeners(this, e);
			}
		}

		public virtual void OnStepToFirst(EventArgs e)
		{
			if (mStepToFirstListeners != null)
			{
				mStepToFirstListeners(this, e);
			}
		}

		public virtual void OnStepToLast(EventArgs e)
		{
			if (mStepToLastListeners != null)
			{
				mStepToLastListeners(this, e);
			}
		}

		private void AddTimeStep(Int32 s)
		{
			// The step width comes from the current format. For example, if StepWith returned 0.04
			// with mTimeValue 0.02, then s = -1 gives -0.02, which is clamped to 0.
			Single step = s * VideoTimeConverter.StepWith(mVideoTimeFormat);
			mTimeValue += step;
			mTimeValue = Math.Max(0, mTimeValue);
			// Unlike the TimeValue setter, this writes the text even while the box has focus.
			this.timeTextBox.Text = VideoTimeConverter.ToString(this.TimeValue, mVideoTimeFormat);
			// Raised on every call, even when clamping at 0 leaves the value unchanged.
			OnTimeValueChanged(EventArgs.Empty);
		}

		#endregion

		#region UI

		/// <summary>
		/// Runs the assigned command if any. This handler does not raise StartPlay itself.
		/// </summary>
		private void playButton_Click(object sender, EventArgs e)
		{
			if (mStartCommand != null)
				mStartCommand.PerformExecute();
		}

		private void pauseButton_Click(object sender, EventArgs e)
		{
			if (mStopCommand != null)
				mStopCommand.PerformExecute();
		}

		private void firstButton_Click(object sender, EventArgs e)
		{
			if (mStepToFirstCommand != null)
				mStepToFirstCommand.PerformExecute();
		}

		private void lastButton_Click(object sender, EventArgs e)
		{
			if (mStepToLastCommand != null)
				mStepToLastCommand.PerformExecute();
		}

		#endregion

		
		#region time textbox input

		/// <summary>
		/// Handles Enter, Down and Up only. Other keys fall through to normal text editing.
		/// </summary>
		private void timeTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
                // prevent the bell sound.
				e.Handled = true;

                // refresh position on Enter.
                // (vs 2005 bug. disable and enable again).
				timeTextBox.Enabled = false;
				// Re-enabling right away leaves the box usable. The toggle only forces the refresh
				// described above.
				timeTextBox.Enabled = true;

                // try to update TimeValue
				Single convValue;
				// Compares before clamping. With the value at 0, typing a negative time passes the
				// check, stores 0 and still raises the event. If parsing fails or the value is
				// unchanged, no event fires and the text below reverts to the current value.
				if (VideoTimeConverter.TryParse(timeTextBox.Text, mVideoTimeFormat, out convValue)
					&& convValue != mTimeValue)
				{
					mTimeValue = Math.Max(0, convValue);
					OnTimeValueChanged(EventArgs.Empty);
				}

                // update text
				timeTextBox.Text = VideoTimeConverter.ToString(this.TimeValue, mVideoTimeFormat);
            }
			else if (e.KeyCode == System.Windows.Forms.Keys.Down)
			{
                // add one step on Down.
                AddTimeStep(+1);
            }
			else if (e.KeyCode == System.Windows.Forms.Keys.Up)
			{
                // subtract one step on Up.
                AddTimeStep(-1);
            }
        }

		private void timeTextBox_MouseWheel(object sender, MouseEventArgs e)
		{
			// A zero Delta also takes the subtract branch.
			if (e.Delta > 0)
            {
                // add one step when the wheel turns forward.
                AddTimeStep(+1);
            }
			else
            {
                // subtract one step otherwise.
                AddTimeStep(-1);
            }
		}

		#endregion
	}
}
