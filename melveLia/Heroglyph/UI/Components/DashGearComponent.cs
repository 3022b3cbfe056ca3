/*
 * Drives a gear control that shows and edits a dash distance on a 0 to 60 numeric slider, bound to
 * the window manager's dash info. User actions, either a toggle or a value change, build an empty
 * DashInfo that carries only Distance and send it to the manager. Installing on a manager
 * subscribes to DashInfoChanged, and each change calls Refresh. OnUpdateValueAndState reads
 * DashInfo.Current and mirrors it into the enabled, checked, value and second text line state, or
 * disables and clears the control when dash info is off.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.Heroglyph.UI.Components
{
    public class DashGearComponent : CustomNumericGearComponent
    {

        /// <summary>
        /// When true, OnUpdateValueAndState leaves the enabled, checked and text state as they were
        /// whenever the dash info or Enabled is off, instead of disabling and clearing the control.
        /// </summary>
        public Boolean NeverDisable;

        /// <summary>
        /// Distance sent when the toggle is switched on; switching off sends 0.
        /// </summary>
        private float DefaultWeight = 8F;
        private EnumValues mPresets = EnumValues.DashPresetList;

        public DashGearComponent()
            : base()
        {
        }

        public DashGearComponent(System.ComponentModel.IContainer container)
            : base(container)
        {
        }

        #region Properties

        private Boolean mEnabled = true;

        [DefaultValue(EnumValues.DashPresetList)]public EnumValues Presets
        {
            [DebuggerStepThrough]get
            {
                return mPresets;
            }
            set
            {
                mPresets = value;
            }
        }

        /// <summary>
        /// Separate from base.Enabled: the base control is enabled only when both this flag and the
        /// dash info's own Enabled are true. Refresh runs only on an actual change.
        /// </summary>
        [DefaultValue(true)]public Boolean Enabled
        {
            [DebuggerStepThrough]
            get
            {
                return mEnabled;
            }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    this.Refresh();
                }
            }
        }
        #endregion

        private void DashInfoChanged(object sender, NotifyArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Shows the value rounded to a whole number on the second line but leaves it blank at or
        /// below 1; for example 12.4 shows "12", while 0.5 or 1 shows nothing.
        /// </summary>
        private void Info(Decimal value)
        {
            TextLine2 = (value <= 1 ? "" : String.Format("{0:0}", value));
        }

        private void ClearInfo()
        {
            TextLine2 = "";
        }

        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            wm.DashInfoChanged += DashInfoChanged;
        }

        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            wm.DashInfoChanged -= DashInfoChanged;
        }

        protected override void OnLoad()
        {
            this.ParenthesisMode = ParenthesisModifyMode.Designdatas;
            NumericTrackBarControl.ResetValue = 0;
            NumericTrackBarControl.DecimalPlaces = 1;
            NumericTrackBarControl.Minimum = 0;
            NumericTrackBarControl.Maximum = 60;
            NumericTrackBarControl.TickFrequency = 5;
            NumericTrackBarControl.SliderIncrement = 1;
            NumericTrackBarControl.NumericIncrement = 1;
        }

        protected override void OnToggle(Boolean checkState)
        {
            var di = DashInfo.Empty(this.WindowManager);
            di.Distance = checkState ? DefaultWeight : 0F;
            di.SendAndDispose(this.WindowManager);
        }

        protected override void OnValueChanged()
        {
            var di = DashInfo.Empty(this.WindowManager);
            di.Distance = (float)this.Value;
            di.SendAndDispose(this.WindowManager);
        }

        protected override void OnUpdateValueAndState()
        {
            var di = DashInfo.Current(this.WindowManager);
            if (di.Enabled && Enabled)
            {
                base.Enabled = true;
                this.Checked = di.Distance > 0F;
                this.Value = (decimal)di.Distance;
                Info(this.Value);
            }
            else if (!NeverDisable)
            {
                base.Enabled = false;
                this.Checked = false;
                ClearInfo();
            }
        }

        protected override void OnLoadPresets()
        {
            LoadPresetsFrom(this.Presets);
        }

    }

}
