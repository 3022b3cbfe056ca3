using System;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>The aura design of the selected text: its presets, reset and state.</summary>
    public class AuraGearComponent : CustomNumericGearComponent
    {
        public AuraGearComponent()
            : base()
        {
        }

        public AuraGearComponent(IContainer container)
            : base(container)
        {
        }

        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            this.WindowManager.AuraDesignInfoChanged += new EventHandler<NotifyArgs>(WindowManager_AuraDesignInfoChanged);
        }

        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            // A new delegate over the same method removes the one added at install, since
            // delegates compare by target and method.
            this.WindowManager.AuraDesignInfoChanged -= new EventHandler<NotifyArgs>(WindowManager_AuraDesignInfoChanged);
        }

        protected override void OnLoad()
        {
            ParenthesisMode = ParenthesisModifyMode.Designdatas;
        }

        protected override void OnLoadPresets()
        {
            LoadPresetsFrom(EnumValues.AuraPresetList);
        }

        protected override void OnReset()
        {
            AuraDesignInfo a = AuraDesignInfo.Empty(this.WindowManager);
            // A reset sends an empty design with the ID "%", where a preset sends its own ID.
            a.ID = "%";
            a.SendAndDispose(this.WindowManager);
        }

        protected override void OnSelectPreset(string id)
        {
            AuraDesignInfo a = AuraDesignInfo.Empty(this.WindowManager);
            a.ID = id;
            a.SendAndDispose(this.WindowManager);
            // The numeric state is set undefined once a preset is sent.
            SetUndefined();
        }

        void WindowManager_AuraDesignInfoChanged(object sender, NotifyArgs e)
        {
            AuraDesignInfo i = AuraDesignInfo.Current(this.WindowManager);
            // The tool is marked while the aura is used, and the gear follows the engine's enabled
            // state.
            ToolMarked = i.Used;
            Enabled = i.Enabled;
        }
    }
}
