/*
 * Keeps a font-name combo, a font-height combo and two size commands in step with the font
 * information held by a WindowManager. When the user edits either combo, a FontInfo carrying only
 * the changed field is sent. When the manager raises FontInfoChanged, the current FontInfo decides
 * which controls are enabled and what they show. DisableNotifyCount is raised for the length of
 * that refresh so the combo change events it triggers are not sent back. Each linked object is set
 * through a property that moves its event subscriptions, and disposal clears them all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.UI.Utils;


namespace melveLia.Heroglyph.UI.Components
{
	public class FontInfoComponent : Component, IWindowManagerRef
	{
		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelˆscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode f¸r die Designerunterst¸tzung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge‰ndert werden.
        /// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		#endregion

		public FontInfoComponent()
		{
			InitializeComponent();
			Init();
		}

		public FontInfoComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			// Hooks disposal so the links below are released by the same setters that subscribe
			// them.
			this.Disposed += new EventHandler(FontInfoComponent_Disposed);
		}

		private void FontInfoComponent_Disposed(object sender, EventArgs e)
		{
			// Assigning null through each property detaches its event handlers, and for
			// WindowManagerComponent it also removes this component from that list.
			this.FontNameComponent = null;
			this.FontHeightComponent = null;
			this.LargerFontHeightCommand = null;
			this.SmallerFontHeightCommand = null;

			this.WindowManager = null;
			this.WindowManagerComponent = null;
		}



		private WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;

		private FontNameComboboxExtensionComponent mFontNameComponent;
		private FontHeightComboboxExtensionComponent mFontHeightComponent;
		private CommandComponent mLargerFontHeightCommand;
		private CommandComponent mSmallerFontHeightCommand;

		[Browsable(false)]
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWindowManager; }
			set
			{
				// Unsubscribing from the previous manager first keeps a single FontInfoChanged
				// handler even when the manager is reassigned.
				if (mWindowManager != null)
				{
					mWindowManager.FontInfoChanged -= new EventHandler<NotifyArgs>(mWindowManager_FontInfoChanged);
				}

				mWindowManager = value;

				if (mWindowManager != null)
				{
					mWindowManager.FontInfoChanged += new EventHandler<NotifyArgs>(mWindowManager_FontInfoChanged);
				}
			}
		}

		public WindowManagerComponent WindowManagerComponent
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWindowManagerComponent; }
			set
			{
				if (mWindowManagerComponent != null)
				{
					mWindowManagerComponent.Remove(this);
				}
				mWindowManagerComponent = value;
				if (mWindowManagerComponent != null)
				{
					mWindowManagerComponent.Add(this);
				}
			}
		}

		public FontNameComboboxExtensionComponent FontNameComponent
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mFontNameComponent; }
			set
			{
				if (mFontNameComponent != null)
				{
					mFontNameComponent.SelectedFontChanged -= new EventHandler(mFontNameComponent_SelectedFontChanged);
				}

				mFontNameComponent = value;

				if (mFontNameComponent != null)
				{
					mFontNameComponent.SelectedFontChanged += new EventHandler(mFontNameComponent_SelectedFontChanged);
				}
			}
		}

		private void mFontNameComponent_SelectedFontChanged(object sender, EventArgs e)
		{
			// A count of zero means the change came from the user and not from the refresh in
			// mWindowManager_FontInfoChanged, which would otherwise resend the value it has just
			// applied.
			if (DisableNotifyCount == 0)
			{
				// Starts from an empty FontInfo, so the info that is sent carries just the font
				// name set on the next line.
				FontInfo fi = FontInfo.Empty(this.WindowManager);
				fi.FontIDName = this.FontNameComponent.SelectedFontIDName;
				fi.SendAndDispose(this.WindowManager);
			}
		}

		public FontHeightComboboxExtensionComponent FontHeightComponent
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mFontHeightComponent; }
			set
			{
				if (mFontHeightComponent != null)
				{
					mFontHeightComponent.SelectedFontHeightChanged -= new EventHandler(FontHeight_SelectedFontHeightChanged);
					mFontHeightComponent.TrackingFontHeightChanged -= new EventHandler<ComponentFactory.Krypton.Toolkit.TrackingEventArgs>(FontHeight_TrackingFontHeightChanged);
				}

				mFontHeightComponent = value;

				if (mFontHeightComponent != null)
				{
					mFontHeightComponent.SelectedFontHeightChanged += new EventHandler(FontHeight_SelectedFontHeightChanged);
					mFontHeightComponent.TrackingFontHeightChanged += new EventHandler<ComponentFactory.Krypton.Toolkit.TrackingEventArgs>(FontHeight_TrackingFontHeightChanged);
				}
			}
		}

		private void FontHeight_TrackingFontHeightChanged(object sender, ComponentFactory.Krypton.Toolkit.TrackingEventArgs e)
		{
			// Sends the previewed height only when the event reports it as tracked; other tracking
			// events are ignored.
			if (e.Tracked)
			{
				FontInfo fi = FontInfo.Empty(this.WindowManager);
				fi.FontHeight = this.FontHeightComponent.GetTrackingFontHeightFloat();
				// ProportionalScale is set together with the height, both for previews here and
				// for committed selections below.
				fi.ProportionalScale = true; fi.SendAndDispose(this.WindowManager);
			}
		}

		private void FontHeight_SelectedFontHeightChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				FontInfo fi = FontInfo.Empty(this.WindowManager);
				fi.FontHeight = this.FontHeightComponent.GetFontHeightFloat();
				fi.ProportionalScale = true; fi.SendAndDispose(this.WindowManager);
			}
		}

		/// <summary>
		/// Only the Enabled state of this command is managed here; running it is left to the
		/// command itself.
		/// </summary>
		public CommandComponent LargerFontHeightCommand
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mLargerFontHeightCommand; }
			set { mLargerFontHeightCommand = value; }
		}

		public CommandComponent SmallerFontHeightCommand
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mSmallerFontHeightCommand; }
			set { mSmallerFontHeightCommand = value; }
		}


		/// <summary>
		/// This is a counter and not a flag, so a nested refresh still leaves notifications blocked
		/// until the outermost refresh ends.
		/// </summary>
		private int DisableNotifyCount = 0;

		private void mWindowManager_FontInfoChanged(object sender, NotifyArgs e)
		{
			FontInfo fi = FontInfo.Current(this.WindowManager);

			bool fontmode = fi.FontMode;
			bool imagemode = fi.ImageMode;
			ValueState heightState = fi.FontHeightState;

			// Raised before any control is changed, because setting the combos below can raise the
			// change handlers, and those check this counter.
			DisableNotifyCount++;

			if (fontmode)
			{
				//
				//  normale Schriftart wird bearbeitet
				//
				bool idvisible = false;
				ValueState idState = fi.FontIDNameState;
				// The combos are usable when the font ID state is Equal or Ambivalent; any other
				// state disables both of them.
				if(idState == ValueState.Equal || idState == ValueState.Ambivalent)
				{
					idvisible = true;
				}

				if (this.FontNameComponent != null)
				{
					this.FontNameComponent.Enabled = idvisible;
					if (this.FontNameComponent.Enabled)
					{
						this.FontNameComponent.SelectedFontIDName = fi.FontIDName;
					}
				}

				if (this.FontHeightComponent != null)
				{
					this.FontHeightComponent.Enabled = idvisible;
				}
			}
			else
			{
				// Outside font mode the name combo never applies, and the height combo stays
				// usable only in image mode.
				if (this.FontNameComponent != null)
				{
					this.FontNameComponent.Enabled = false;
				}

				if (this.FontHeightComponent != null)
				{
					this.FontHeightComponent.Enabled = imagemode;
				}
			}

			// Uses the enabled state chosen just above, so a disabled height combo keeps whatever
			// it last showed.
			if (this.FontHeightComponent != null && this.FontHeightComponent.Enabled)
			{
				// A height is shown only when its state is Equal; any other height state clears
				// the combo to an empty string.
				if (heightState == ValueState.Equal)
				{
					this.FontHeightComponent.SetFontHeight(fi.FontHeight);				
				}
				else
				{
					this.FontHeightComponent.SetFontHeight("");
				}
			}
				
			if (this.LargerFontHeightCommand != null)
			{
				// Both size commands are enabled in font mode or in image mode. For example,
				// fontmode false and imagemode true leaves the name combo disabled but the height
				// combo and both commands enabled.
				this.LargerFontHeightCommand.Enabled = fontmode ? true : imagemode;
			}

			if (this.SmallerFontHeightCommand != null)
			{
				this.SmallerFontHeightCommand.Enabled = fontmode ? true : imagemode;
			}

			// Restores the count so that later user edits in the combos are sent again.
			DisableNotifyCount--;
		}
	}
}
