/*
 * Keeps three Krypton toggle commands in step with the plugin render settings of a WindowManager.
 * Assigning a manager subscribes this component to the manager's PluginRenderChanged event and to
 * each existing command's Execute event, then copies the current settings into the commands. Each
 * later change event repeats that copy. Executing a command builds a settings object from
 * PluginRenderInfo.Empty, sets only that command's flag from its Checked state, and sends it to
 * the manager. The command setters wire no events, so a command assigned after WindowManager is
 * only hooked up when the manager is assigned again.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Components
{
	/// <summary>
	/// <see cref="PluginRenderGearComponent"/>.
	/// </summary>
	public class PluginRenderGearComponent
		: Component, IWindowManagerRef
	{

		#region Variables
		private System.ComponentModel.IContainer components;
		private WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;
		KryptonCommand mExtendeColorSpaceCommand;
		KryptonCommand mRollOptimizerCommand;
		KryptonCommand mFlickerFilterCommand;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="PluginRenderGearComponent"/> class.
		/// </summary>
		public PluginRenderGearComponent()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PluginRenderGearComponent"/> class.
		/// </summary>
		/// <param name="container"><see cref="IContainer" />. </param>
		public PluginRenderGearComponent(IContainer container)
		{
			// Registers with the container first, so the container disposes this component along
			// with its other members.
			container.Add(this);
			InitializeComponent();
		}
		#endregion
		#region Override
		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component" /> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">If true, releases both managed and unmanaged resources; otherwise,
		/// releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public

		/// <summary>
		/// Gets or sets the window manager.
		/// </summary>
		/// <value>The window manager.</value>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mWindowManager; }
			set {
				// Detaches from the outgoing manager before swapping. Otherwise its change events
				// would still refresh these commands, and a reassignment would add a second copy
				// of each Execute handler.
				if (this.mWindowManager != null)
				{
					this.mWindowManager.PluginRenderChanged -= mWindowManager_PluginRenderChanged;

					if (ExtendeColorSpaceCommand != null)
						ExtendeColorSpaceCommand.Execute -= ExtendeColorSpaceCommand_Execute;

					if (RollOptimizerCommand != null)
						RollOptimizerCommand.Execute -= RollOptimizerCommand_Execute;

					if (FlickerFilterCommand != null)
						FlickerFilterCommand.Execute -= FlickerFilterCommand_Execute;

				}

				this.mWindowManager = value;

				if (this.mWindowManager != null)
				{
					this.mWindowManager.PluginRenderChanged += mWindowManager_PluginRenderChanged;

					if (ExtendeColorSpaceCommand != null)
						ExtendeColorSpaceCommand.Execute += ExtendeColorSpaceCommand_Execute;

					if (RollOptimizerCommand != null)
						RollOptimizerCommand.Execute += RollOptimizerCommand_Execute;

					if (FlickerFilterCommand != null)
						FlickerFilterCommand.Execute += FlickerFilterCommand_Execute;

					// Refreshes at once so the commands show the new manager's state without
					// waiting for its first change event.
					this.UpdateOptions();

				}
			}
		}

		/// <summary>
		/// Runs whenever the manager reports a render setting change, and re-reads every setting
		/// rather than only the one that changed.
		/// </summary>
		void mWindowManager_PluginRenderChanged(object sender, NotifyArgs e)
		{
			this.UpdateOptions();
		}
		/// <summary>
		/// Gets or sets the linked <see cref="WindowManagerComponent"/>.
		/// </summary>
		[Category("Definition"), DefaultValue(null)]
		public WindowManagerComponent WindowManagerComponent {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mWindowManagerComponent; }
			set {
				// Leaves the old WindowManagerComponent before joining the new one, so this
				// property keeps the component in at most one of them.
				if (this.mWindowManagerComponent != null)
					this.mWindowManagerComponent.Remove(this);
				this.mWindowManagerComponent = value;
				if (this.mWindowManagerComponent != null)
					this.mWindowManagerComponent.Add(this);
			}

		}

		/// <summary>
		/// Plain storage: only the WindowManager setter attaches the Execute handler.
		/// </summary>
		public KryptonCommand ExtendeColorSpaceCommand
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mExtendeColorSpaceCommand; }
			set { this.mExtendeColorSpaceCommand = value; }
		}

		public KryptonCommand RollOptimizerCommand
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mRollOptimizerCommand; }
			set { this.mRollOptimizerCommand = value; }
		}

		public KryptonCommand FlickerFilterCommand
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mFlickerFilterCommand; }
			set { this.mFlickerFilterCommand = value; }
		}

		private void UpdateOptions()
		{
			// For each command that is set, Checked mirrors the setting's value and Enabled
			// mirrors its matching Use flag. For example, RollOptimizer true with UseRollOptimizer
			// false leaves that command checked but disabled.
			PluginRenderInfo pluginRenderInfo = PluginRenderInfo.Current(WindowManager);

			if (RollOptimizerCommand != null)
			{
				RollOptimizerCommand.Checked = pluginRenderInfo.RollOptimizer;
				RollOptimizerCommand.Enabled = pluginRenderInfo.UseRollOptimizer;
			}

			if (ExtendeColorSpaceCommand != null)
			{
				ExtendeColorSpaceCommand.Checked = pluginRenderInfo.ExtendeColorSpace;
				ExtendeColorSpaceCommand.Enabled = pluginRenderInfo.UseExtendeColorSpace;
			}

			if (FlickerFilterCommand != null)
			{
				FlickerFilterCommand.Checked = pluginRenderInfo.FlickerFilter;
				FlickerFilterCommand.Enabled = pluginRenderInfo.UseFlickerFilter;
			}

		}

		#endregion

		#region Event
		/// <summary>
		/// Runs only after the WindowManager setter has attached it. The current Checked value
		/// becomes the RollOptimizer flag on a PluginRenderInfo started from Empty. SendAndDispose
		/// then hands it to the manager, and the object is not used again.
		/// </summary>
		void RollOptimizerCommand_Execute(object sender, System.EventArgs e)
		{
			PluginRenderInfo pluginRenderInfo = PluginRenderInfo.Empty(WindowManager);
			pluginRenderInfo.RollOptimizer = RollOptimizerCommand.Checked;
			pluginRenderInfo.SendAndDispose(WindowManager);
		}
		/// <summary>
		/// Same pattern as the roll optimizer handler, but it carries the extended colour space
		/// flag.
		/// </summary>
		void ExtendeColorSpaceCommand_Execute(object sender, System.EventArgs e)
		{
			PluginRenderInfo pluginRenderInfo = PluginRenderInfo.Empty(WindowManager);
			pluginRenderInfo.ExtendeColorSpace = ExtendeColorSpaceCommand.Checked;
			pluginRenderInfo.SendAndDispose(WindowManager);
		}

		/// <summary>
		/// Same pattern again, for the flicker filter flag.
		/// </summary>
		void FlickerFilterCommand_Execute(object sender, System.EventArgs e)
		{
			PluginRenderInfo pluginRenderInfo = PluginRenderInfo.Empty(WindowManager);
			pluginRenderInfo.FlickerFilter = FlickerFilterCommand.Checked;
			pluginRenderInfo.SendAndDispose(WindowManager);
		}

		#endregion
	}
}
