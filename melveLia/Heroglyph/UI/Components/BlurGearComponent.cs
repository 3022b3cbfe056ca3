/*
 * Implements a numeric gear for blur radius, with a track bar that runs from 0 to 40 in steps of
 * one decimal place. A user edit goes to OnValueChanged, which builds a fresh BlurInfo and sends
 * it to the WindowManager. A blur change in the WindowManager triggers Refresh, and
 * OnUpdateValueAndState reads the current BlurInfo back into the enabled, checked and value state
 * and the TextLine2 label. SelectedDirection is the state these paths share: only
 * OnUpdateValueAndState writes it, and OnValueChanged and Info read it, so a user edit applies
 * along the axis last read back. Presets whose id starts with 'h' or 'v' are sent here as
 * single-axis blurs, and all other presets go to the base class.
 */
using System;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
    public class BlurGearComponent : CustomNumericGearComponent
    {
        private BlurInfo.Direction SelectedDirection;

        public BlurGearComponent() {
        }

        public BlurGearComponent(IContainer container)
            : base(container) {
        }

        /// <summary>
        /// Sends explicit horizontal and vertical radii without consulting SelectedDirection, so a
        /// directional preset works whatever direction was last read back; the decimals are
        /// narrowed to float.
        /// </summary>
        private void SendBlur(decimal hrzRadius, decimal vrtRadius)
        {
            BlurInfo info = BlurInfo.Empty(WindowManager);
            info.HorizontalRadius = (float)hrzRadius;
            info.VerticalRadius = (float)vrtRadius;
            info.SendAndDispose(WindowManager);
        }

        /// <summary>
        /// Builds a one-decimal label with an axis suffix, for example 12.5 horizontal gives
        /// "12.5h", 3 vertical gives "3.0v", and 3 with an undefined direction gives "3.0".
        /// </summary>
        private void Info(decimal value)
        {
            string directionString = "";
            if (SelectedDirection == BlurInfo.Direction.Horizonal)
            {
                directionString = "h";
            }
            else if (SelectedDirection == BlurInfo.Direction.Vertical)
            {
                directionString = "v";
            }
            TextLine2 = String.Format("{0:0.0}{1}", value, directionString);
        }

        private void ClearInfo()
        {
            TextLine2 = "";
        }

        private void wm_BlurInfoChanged(object sender, NotifyArgs e)
        {
            // refresh
            Refresh();
        }

        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            // Handlers are added and removed with new delegate instances; removal still matches
            // because delegate equality compares target and method.
            wm.BlurInfoChanged += new EventHandler<NotifyArgs>(wm_BlurInfoChanged);
        }

        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            wm.BlurInfoChanged -= new EventHandler<NotifyArgs>(wm_BlurInfoChanged);
        }

        protected override void OnLoad()
        {
            // Range 0 to 40 with one decimal place; slider and numeric steps are both 1 and ticks
            // fall every 5, so a reset returns the radius to 0.
            ParenthesisMode = ParenthesisModifyMode.Designdatas;
            NumericTrackBarControl.ResetValue = 0M;
            NumericTrackBarControl.DecimalPlaces = 1;
            NumericTrackBarControl.Minimum = 0M;
            NumericTrackBarControl.Maximum = 40M;
            NumericTrackBarControl.TickFrequency = 5;
            NumericTrackBarControl.SliderIncrement = 1;
            NumericTrackBarControl.NumericIncrement = 1;
        }

        protected override void OnValueChanged()
        {
            // Starts from an empty BlurInfo each time, so only the radius fields set below are
            // sent.
            BlurInfo info = BlurInfo.Empty(WindowManager);
            switch (SelectedDirection)
            {
                case BlurInfo.Direction.Horizonal:
                    // A directional blur zeroes the other axis, so a value of 8 with Horizonal
                    // sends horizontal 8 and vertical 0.
                    info.HorizontalRadius = (float)Value;
                    info.VerticalRadius = 0.0f;
                    break;
                case BlurInfo.Direction.Vertical:
                    info.HorizontalRadius = 0.0f;
                    info.VerticalRadius = (float)Value;
                    break;
                default:
                    // Undefined, or any other direction, sets the uniform Radius instead of
                    // per-axis values.
                    info.Radius = (float)Value;
                    break;
            }
            info.SendAndDispose(WindowManager);
        }

        protected override void OnUpdateValueAndState()
        {
            BlurInfo info = BlurInfo.Current(WindowManager);
            if (info.Enabled)
            {
                // The radius is read only when RadiusState is Value; any other state leaves the
                // gear undefined.
                ValueState valueState = info.RadiusState;
                Enabled = true;
                if (valueState == ValueState.Value)
                {
                    switch (info.BlurDirection)
                    {
                        case BlurInfo.Direction.Horizonal:
                            SelectedDirection = BlurInfo.Direction.Horizonal;
                            Value = (decimal)info.HorizontalRadius;
                            break;
                        case BlurInfo.Direction.Vertical:
                            SelectedDirection = BlurInfo.Direction.Vertical;
                            Value = (decimal)info.VerticalRadius;
                            break;
                        default:
                            SelectedDirection = BlurInfo.Direction.Undefined;
                            Value = (decimal)info.Radius;
                            break;
                    }
                    // The gear counts as checked only when some blur is applied, so a radius of 0
                    // unchecks it.
                    Checked = Value > 0M;
                    Info(Value);
                }
                else
                {
                    SetUndefined();
                    ClearInfo();
                }
            }
            else
            {
                // The direction goes back to Undefined, so a later value change uses the uniform
                // Radius until a new read sets the direction again.
                Enabled = false;
                Checked = false;
                SelectedDirection = BlurInfo.Direction.Undefined;
                ClearInfo();
            }
        }

        protected override void OnLoadPresets()
        {
            LoadPresetsFrom(EnumValues.BlurPresetList);
        }

        protected override void OnSelectPreset(string id)
        {
            // Null or empty ids are ignored and nothing is sent.
            if (String.IsNullOrEmpty(id))
            {
                return;
            }
            decimal val;
            // The first character picks the axis and the number is parsed from index 2 on, so the
            // second character is skipped; such ids need at least two characters for Substring(2).
            if (id[0] == 'h')
            {
                // If the number does not parse, no blur is sent.
                if (TryPresetIdToDecimal(id.Substring(2), out val))
                {
                    SendBlur(val, 0.0M);
                }
            }
            else if (id[0] == 'v')
            {
                if (TryPresetIdToDecimal(id.Substring(2), out val))
                {
                    SendBlur(0.0M, val);
                }
            }
            else
            {
                base.OnSelectPreset(id);
            }
        }
    }
}
