/*
 * Implements a numeric gear for italic angle in whole degrees from -45 to 45. The toggle sends a
 * fixed 15° or 0°, and a value edit sends the exact angle, each time in a new ItalicInfo. Whenever
 * the WindowManager reports an italic change, the gear refreshes, and OnUpdateValueAndState copies
 * the current angle into the checked state, the value and the label.
 */
using System;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
    public class ItalicGearComponent : CustomNumericGearComponent
    {
        public ItalicGearComponent() {
        }

        public ItalicGearComponent(IContainer container)
            : base(container) {
        }

        private void wm_ItalicInfoChanged(object sender, NotifyArgs e)
        {
            Refresh();
        }

        private void Info(decimal value)
        {
            // Zero shows an empty label, and any other angle shows whole degrees, for example -12
            // gives "-12°".
            TextLine2 = value == 0M ? "" : String.Format("{0:0}°", value);
        }

        private void ClearInfo()
        {
            TextLine2 = "";
        }

        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            wm.ItalicInfoChanged += new EventHandler<NotifyArgs>(wm_ItalicInfoChanged);
        }

        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            wm.ItalicInfoChanged -= new EventHandler<NotifyArgs>(wm_ItalicInfoChanged);
        }

        protected override void OnLoad()
        {
            ParenthesisMode = ParenthesisModifyMode.Designdatas;
            NumericTrackBarControl.ResetValue = 0M;
            NumericTrackBarControl.DecimalPlaces = 0;
            NumericTrackBarControl.Minimum = -45M;
            NumericTrackBarControl.Maximum = 45M;
            NumericTrackBarControl.TickFrequency = 5;
            NumericTrackBarControl.SliderIncrement = 5;
            NumericTrackBarControl.NumericIncrement = 1;
        }

        protected override void OnToggle(bool checkState)
        {
            ItalicInfo info = ItalicInfo.Empty(WindowManager);
            // Turning the toggle on applies a fixed 15°, and turning it off sends 0 whatever the
            // slider showed.
            info.Angle = checkState ? 15 : 0;
            info.SendAndDispose(WindowManager);
        }

        protected override void OnValueChanged()
        {
            ItalicInfo info = ItalicInfo.Empty(WindowManager);
            info.Angle = (float)Value;
            info.SendAndDispose(WindowManager);
        }

        protected override void OnUpdateValueAndState()
        {
            ItalicInfo info = ItalicInfo.Current(WindowManager);
            if (info.Enabled)
            {
                Enabled = true;
                // Any nonzero angle, including negative ones, counts as checked.
                Checked = info.Angle != 0.0f;
                Value = (decimal)info.Angle;
                Info(Value);
            }
            else
            {
                // When italic is not available, the gear is disabled and unchecked, but Value is
                // left as it was.
                Enabled = false;
                Checked = false;
                ClearInfo();
            }
        }

        protected override void OnLoadPresets()
        {
            LoadPresetsFrom(EnumValues.ItalicPresetList);
        }
    }
}
