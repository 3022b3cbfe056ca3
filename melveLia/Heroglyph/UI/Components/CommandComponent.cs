/*
 * Wraps a Krypton command so that executing it forwards a command value to a window manager. The
 * value is kept in the inherited Tag and shown to the designer as Command. The component registers
 * itself with whichever WindowManagerComponent is assigned. On execute, a known command is logged
 * and passed to the WindowManager if one is set, then the base execute handling runs; any
 * exception along the way goes to WindowManager.HandleError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Dialogs;

namespace melveLia.Heroglyph.UI.Components
{
	[ToolboxItem(true)]
	public class CommandComponent : KryptonCommand, IWindowManagerRef
	{
		private IContainer components;

		/// <summary>
		/// Releases the unmanaged resources used by the component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		public CommandComponent()
		{
			InitializeComponent();
		}

		public CommandComponent(IContainer container)
		{
			// The container takes ownership of this component and disposes it when the container
			// itself is disposed.
			container.Add(this);
			InitializeComponent();
		}

		private WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWindowManager; }
			set
			{ 
				mWindowManager = value;
			}
		}

		
		[DefaultValue((string)null)]
		[Category("Definition")]
		public WindowManagerComponent WindowManagerComponent
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWindowManagerComponent; }
			set
			{
				// Unregisters from the old manager component before switching, so this command is
				// never listed with two of them; assigning null only unregisters.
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

		[Category("Definition")]
		[DefaultValue(typeof(EnumValues), "Unknown")]
		public EnumValues Command
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A command that was never assigned reads as Unknown, which matches the designer
				// default.
				if (this.Tag == null)
				{
					return EnumValues.Unknown;
				}
				else
				{
					return (EnumValues)this.Tag;
				}
			}
			set { this.Tag = value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new object Tag
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return base.Tag; }
			set { base.Tag = value;  }
		}

		protected override void OnExecute(EventArgs e)
		{
			try
			{
				// Unknown or non-command tags skip the forwarding, but they still reach the base
				// handling below.
				if (this.Tag is EnumValues && (EnumValues)this.Tag != EnumValues.Unknown)
				{
					EnumValues cmd = (EnumValues)this.Tag;
					melveLia.UI.Protocol.PrintUser("CommandComponent", cmd.ToString());
					if (mWindowManager != null)
					{
						mWindowManager.ExecuteCommand(new ExecuteArgs(cmd));
					}
				}
				// This call sits inside the try, so failures from the base execute handling are
				// also routed to HandleError.
				base.OnExecute(e);
			}
			catch (Exception ex)
			{
				WindowManager.HandleError(ex);
			}
		}
	}
}
