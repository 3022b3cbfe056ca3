/*
 * Ribbon gear for bevel design that sends each preset selection or reset to the window manager as
 * a fresh BevelDesignInfo. Each BevelDesignInfoChanged notification reads the current bevel state
 * back into the gear's marked and enabled flags.
 */
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
  public class BevelGearComponent : CustomNumericGearComponent
  {
    public BevelGearComponent()
    {
    }

    public BevelGearComponent(IContainer container)
      : base(container)
    {
    }


    protected override void OnWindowManagerInstall(WindowManager wm)
    {
      WindowManager.BevelDesignInfoChanged += WindowManager_BevelDesignInfoChanged;
    }


    protected override void OnWindowManagerUninstall(WindowManager wm)
    {
      WindowManager.BevelDesignInfoChanged -= WindowManager_BevelDesignInfoChanged;
    }


    protected override void OnLoad()
    {
      ParenthesisMode = ParenthesisModifyMode.Designdatas;
    }


    protected override void OnLoadPresets()
    {
      LoadPresetsFrom(EnumValues.BevelPresetList);
    }


    protected override void OnReset()
    {
      // A reset sends an empty bevel record whose ID is the literal "%" instead of a preset id,
      // and the record is not touched after SendAndDispose.
      var bevelInfo = BevelDesignInfo.Empty(WindowManager);
      bevelInfo.ID = "%";
      bevelInfo.SendAndDispose(WindowManager);
    }


    protected override void OnSelectPreset(string id)
    {
      var bevelInfo = BevelDesignInfo.Empty(WindowManager);
      bevelInfo.ID = id;
      bevelInfo.SendAndDispose(WindowManager);
      // This is called only after the preset record has been sent.
      SetUndefined();
    }


    private void WindowManager_BevelDesignInfoChanged(object sender, NotifyArgs e)
    {
      var bevelInfo = BevelDesignInfo.Current(WindowManager);
      ToolMarked = bevelInfo.Used;
      Enabled = bevelInfo.Enabled;
    }
  }
}
