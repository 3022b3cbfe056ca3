/*
 * Turns preset, color and reset actions into PersDesignInfo messages sent through the window
 * manager. It also copies the current PersDesignInfo back into the gear's marked and enabled state
 * whenever the manager raises PersDesignInfoChanged. The install and uninstall overrides add and
 * remove the same handler, so they must stay paired or the handler would keep running after
 * uninstall.
 */
namespace melveLia.Heroglyph.UI.Components
{
	public class PersGearComponent : CustomNumericGearComponent
	{
		public PersGearComponent() : base() { }
		public PersGearComponent(System.ComponentModel.IContainer container) : base(container) { }

		#region WindowManager

		protected override void OnWindowManagerInstall(WindowManager wm) {
			base.WindowManager.PersDesignInfoChanged += this.WindowManager_PersDesignInfoChanged;
		}

		protected override void OnWindowManagerUninstall(WindowManager wm) {
			base.WindowManager.PersDesignInfoChanged -= this.WindowManager_PersDesignInfoChanged;
		}

		#endregion

		protected override void OnLoad() {
			this.ParenthesisMode = ParenthesisModifyMode.Designdatas;
		}

		protected override void OnLoadPresets() {
			this.LoadPresetsFrom(EnumValues.PersPresetList);
		}

		protected override void OnReset() {
			PersDesignInfo pdi = PersDesignInfo.Empty(this.WindowManager);
			// Reset sends a message whose only field set is the ID "%".
			pdi.ID = "%";
			pdi.SendAndDispose(this.WindowManager);
		}

		protected override void OnSelectPreset(string id) {
			PersDesignInfo pdi = PersDesignInfo.Empty(this.WindowManager);
			pdi.ID = id;
			pdi.SendAndDispose(this.WindowManager);
			// Only preset selection clears the gear's own numeric value to undefined after
			// sending; color selection and reset leave it as it is.
			base.SetUndefined();
		}

		private void WindowManager_PersDesignInfoChanged(object sender, NotifyArgs e) {
			// The state is read from the manager's current value rather than from the event
			// arguments: Used drives the marked highlight and Enabled the control's availability.
			PersDesignInfo pdi = PersDesignInfo.Current(WindowManager);
			base.ToolMarked = pdi.Used;
			base.Enabled = pdi.Enabled;
		}

		protected override void OnSelectColor(System.Drawing.Color color) {
			PersDesignInfo pdi = PersDesignInfo.Empty(this.WindowManager);
			pdi.Type = TextureCategory.Color;
			pdi.Color = color;
			pdi.SendAndDispose(this.WindowManager);
		}
	}
}
