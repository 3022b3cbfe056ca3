using System;
using System.Drawing;

namespace melveLia.Heroglyph.UI.Components
{
	public class OutlineGearComponent : CustomNumericGearComponent
	{
		public OutlineGearComponent()
		{
		}

		public OutlineGearComponent(System.ComponentModel.IContainer container)
			: base(container)
		{
		}

		//Server to Client - OutlineDesignInfoChanged,
		#region Register-Handling
		/// <summary>
		/// Register the handle to the event of the WindowManager object when the container WindowManager property has been set by its siblings.
		/// </summary>
		protected override void OnWindowManagerInstall(WindowManager wm)
		{
			WindowManager.OutlineDesignInfoChanged += WindowManager_OutlineDesignInfoChanged;
		}

		/// <summary>
		/// Deregister the handle to the event of the WindowManager object.
		/// </summary>
		protected override void OnWindowManagerUninstall(WindowManager wm)
		{
			WindowManager.OutlineDesignInfoChanged -= WindowManager_OutlineDesignInfoChanged;
		}

		#endregion

		#region Events

		/// <summary>Initialize the control</summary>
		protected override void OnLoad()
		{
			ParenthesisMode = ParenthesisModifyMode.Designdatas;
		}

		/// <summary>Load the style presets</summary>
		protected override void OnLoadPresets()
		{
			LoadPresetsFrom(EnumValues.OutlinePresetList);
		}

		/// <summary>The Reset Button has been clicked</summary>
		protected override void OnReset()
		{
			OutlineDesignInfo odi = OutlineDesignInfo.Empty(WindowManager);
			// Sends "%" as the preset ID when the reset button is pressed.
			odi.ID = "%";
			odi.SendAndDispose(WindowManager);
		}

		/// <summary>One style preset has been clicked by user</summary>
		protected override void OnSelectPreset(string id)
		{
			//Translate PresetID to OutlineDesginInfo
			OutlineDesignInfo odi = OutlineDesignInfo.Empty(WindowManager);
			odi.ID = id;
			odi.SendAndDispose(WindowManager);
			// The dial stays undefined until the server answers through OutlineDesignInfoChanged.
			SetUndefined();
		}

		/// <summary>Callback OutlineDesignInfoChanged event - From Server To Client</summary>
		private void WindowManager_OutlineDesignInfoChanged(object sender, NotifyArgs e)
		{
			// Only the marked and enabled state is updated here; the shown value is not changed.
			OutlineDesignInfo info = OutlineDesignInfo.Current(WindowManager);

			//check state e.g. ol, used...
			ToolMarked = info.Used;
			Enabled = info.Enabled;
		}

		protected override void OnSelectColor(Color color)
		{
			OutlineDesignInfo odi = OutlineDesignInfo.Empty(WindowManager);
			odi.Type = TextureCategory.Color;
			odi.Color = color;
			odi.SendAndDispose(WindowManager);
		}

		#endregion
	}
}
