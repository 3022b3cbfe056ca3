/*
 * Numeric ribbon gear for tube size, on a 0 to 10 slider with one decimal place. User toggles and
 * value edits go out as a fresh TubeInfo sent to the window manager. TubeInfoChanged notifications
 * call Refresh, and OnUpdateValueAndState copies the current TubeInfo back into the enabled,
 * checked and value state and the second text line.
 */
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.UI.Controls;

namespace melveLia.Heroglyph.UI.Components
{
  public class TubeGearComponent : CustomNumericGearComponent
  {
    public TubeGearComponent()
    {
    }

    public TubeGearComponent(IContainer container)
      : base(container)
    {
    }

    private void wm_TubeInfoChanged(object sender, NotifyArgs e)
    {
      Refresh();
    }

    private void Info(decimal value)
    {
      // Zero shows nothing, and other values use one decimal: 2.5 shows "2.5" and 3 shows "3.0".
      TextLine2 = value == 0 ? "" : $"{value:0.0}";
    }


    private void ClearInfo()
    {
       TextLine2 = "";
    }

    protected override void OnWindowManagerInstall(WindowManager wm)
    {
      wm.TubeInfoChanged += wm_TubeInfoChanged;
    }

    protected override void OnWindowManagerUninstall(WindowManager wm)
    {
      wm.TubeInfoChanged -= wm_TubeInfoChanged;
    }

    protected override void OnLoad()
    {
      ParenthesisMode = ParenthesisModifyMode.Designdatas;
      NumericTrackBarControl.ResetValue = 0m;
      NumericTrackBarControl.DecimalPlaces = 1;
      NumericTrackBarControl.Minimum = 0m;
      NumericTrackBarControl.Maximum = 10m;
      NumericTrackBarControl.TickFrequency = 2m;
      NumericTrackBarControl.SliderIncrement = 1m;
      NumericTrackBarControl.NumericIncrement = 1m;
    }

    protected override void OnToggle(bool checkState)
    {
      var tubeInfo = TubeInfo.Empty(WindowManager);
      // Toggling on sets size 1 and toggling off sets 0, so no earlier size is restored.
      tubeInfo.Size = checkState ? 1 : 0;
      tubeInfo.SendAndDispose(WindowManager);
    }

    protected override void OnValueChanged()
    {
      var tubeInfo = TubeInfo.Empty(WindowManager);
      tubeInfo.Size = (float)Value;
      tubeInfo.SendAndDispose(WindowManager);
    }

    protected override void OnUpdateValueAndState()
    {
      var tubeInfo = TubeInfo.Current(WindowManager);
      if (tubeInfo.Enabled)
      {
        Enabled = true;
        // Checked is derived from the size, so a size of 0 appears toggled off even while the gear
        // is enabled.
        Checked = tubeInfo.Size > 0f;
        Value = (decimal) tubeInfo.Size;
        Info(Value);
      }
      else
      {
        Enabled = false;
        Checked = false;
        ClearInfo();
      }
    }

    protected override void OnLoadPresets()
    {
      LoadPresetsFrom(EnumValues.TubePresetList);
    }
  }
}
