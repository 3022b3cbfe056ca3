/*
 * Adapts the numeric gear component to shadow designs by following the window manager's
 * ShadowDesignInfo and sending shadow changes back as ShadowDesignInfo messages. Presets come from
 * the shadow preset list, and both reset and preset selection send an empty info that carries only
 * an ID.
 */
using System;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
	public class ShadowGearComponent : CustomNumericGearComponent
	{
		public ShadowGearComponent()
		{
		}

		public ShadowGearComponent(IContainer container) : base(container)
		{
		}


		protected override void OnWindowManagerInstall(WindowManager wm)
		{
			// Subscribes through the WindowManager property; the uninstall override removes the
			// same handler.
			this.WindowManager.ShadowDesignInfoChanged += new EventHandler<NotifyArgs>(WindowManager_ShadowDesignInfoChanged);
		}

		protected override void OnWindowManagerUninstall(WindowManager wm)
		{
			this.WindowManager.ShadowDesignInfoChanged -= new EventHandler<NotifyArgs>(WindowManager_ShadowDesignInfoChanged);
		}

		protected override void OnLoad()
		{
			this.ParenthesisMode = ParenthesisModifyMode.Designdatas;
		}

		protected override void OnLoadPresets()
		{
			LoadPresetsFrom(EnumValues.ShadowPresetList);
		}

		protected override void OnReset()
		{
			ShadowDesignInfo info = ShadowDesignInfo.Empty(this.WindowManager);
			// Reset sends the fixed ID "%" in an otherwise empty info.
			info.ID = "%";
			info.SendAndDispose(this.WindowManager);
		}
		protected override void OnSelectPreset(string id)
		{
			ShadowDesignInfo info = ShadowDesignInfo.Empty(this.WindowManager);
			info.ID = id;
			info.SendAndDispose(this.WindowManager);
			SetUndefined();
		}

		private void WindowManager_ShadowDesignInfoChanged(object sender, NotifyArgs e)
		{
			ShadowDesignInfo info = ShadowDesignInfo.Current(this.WindowManager);
			// ToolMarked and Enabled are copied straight from the current info on every change
			// notification.
			ToolMarked = info.Used;
			this.Enabled = info.Enabled;
		}




	}
}
