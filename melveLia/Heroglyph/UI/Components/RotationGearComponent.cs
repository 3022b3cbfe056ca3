/*
 * Links a numeric slider to the Z rotation angle: when the user changes the value, a RotationInfo
 * carrying only ZAngle is sent to the WindowManager, and RotationInfoChanged notifications trigger
 * Refresh. OnUpdateValueAndState reads the current RotationInfo back into the slider, the checked
 * state and the degree label. The notification handler is attached and detached together with the
 * WindowManager.
 */
using System;

namespace melveLia.Heroglyph.UI.Components
{
	public class RotationGearComponent : CustomNumericGearComponent
	{
		public RotationGearComponent()
		{
		}

		public RotationGearComponent(System.ComponentModel.IContainer container)
			: base(container)
		{
		}

		private void Info(decimal value)
		{
			// The int cast drops the fraction toward zero, so 45.7 would show as "45°" and -12.9
			// as "-12°".
			TextLine2 = string.Format("{0}°", (int)value);
		}

		private void ClearInfo()
		{
			TextLine2 = "";
		}

		private void wm_RotationInfoChanged(object sender,NotifyArgs e)
		{
			Refresh();
		}

		protected override void OnWindowManagerInstall(WindowManager wm)
		{
			wm.RotationInfoChanged += wm_RotationInfoChanged;
		}

		protected override void OnWindowManagerUninstall(WindowManager wm)
		{
			wm.RotationInfoChanged -= wm_RotationInfoChanged;
		}

		protected override void OnLoad()
		{
			ParenthesisMode = ParenthesisModifyMode.Designdatas;
			// The range is -360 to 360 with a tick every 90, giving nine ticks; the slider moves
			// in steps of 10 and the numeric field in steps of 1.
			NumericTrackBarControl.ResetValue = new decimal(0);
			NumericTrackBarControl.DecimalPlaces = 0;
			NumericTrackBarControl.Minimum = new decimal(-360);
			NumericTrackBarControl.Maximum = new decimal(360);
			NumericTrackBarControl.TickFrequency = new decimal(90);
			NumericTrackBarControl.SliderIncrement = new decimal(10);
			NumericTrackBarControl.NumericIncrement = new decimal(1);
		}

		/// <summary>The value has been changed by the user</summary>
		protected override void OnValueChanged()
		{
			RotationInfo rotation = RotationInfo.Empty(WindowManager);
			rotation.ZAngle = (float)Value;
			rotation.SendAndDispose(WindowManager);
		}

		/// <summary>Value update requested</summary>
		protected override void OnUpdateValueAndState()
		{
			RotationInfo rotation = RotationInfo.Current(WindowManager);
			if (rotation.Enabled)
			{
				ValueState state = rotation.ZAngleState;
				Enabled = true;
				if (state == ValueState.Valid)
				{
					//all optical on/off depend to 0
					Checked = Math.Abs(rotation.ZAngle) > .01f;
					Value = (decimal)rotation.ZAngle;
					Info(Value);
				}
				else
				{
					// A ZAngle state that is not Valid leaves the slider undefined and the label
					// empty.
					SetUndefined();
					ClearInfo();
				}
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
			LoadPresetsFrom(EnumValues.RotationPresetList);
		}
	}
}
