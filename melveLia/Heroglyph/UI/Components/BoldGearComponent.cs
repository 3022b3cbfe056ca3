/*
 * A numeric gear control that edits the bold weight of the WindowManager's current selection. User
 * actions (toggle, slider change) build a BoldInfo and send it to the WindowManager. When the
 * WindowManager reports a BoldInfoChanged, the control refreshes and OnUpdateValueAndState pulls
 * the current weight back into the checkbox, slider and info text. The event subscription follows
 * the WindowManager install/uninstall hooks.
 */
using System;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
	public class BoldGearComponent : CustomNumericGearComponent
	{
		#region Designer Properties
		/// <summary>
		/// Weight sent when the toggle is switched on.
		/// </summary>
		private float DefaultWeight = 2;
		private EnumValues mPresets = EnumValues.BoldPresetList;
		/// <summary>
		/// When true, an unavailable bold state leaves the control's enabled state, check and text
		/// as they were instead of disabling and clearing them.
		/// </summary>
		public bool NeverDisable = false;
		[DefaultValue(EnumValues.BoldPresetList)]
		public EnumValues Presets
		{
			get { return mPresets; }
			set { mPresets = value; }
		}
		/// <summary>
		/// Enabling flag kept apart from base.Enabled; both it and the WindowManager's info must
		/// allow editing before the control is enabled.
		/// </summary>
		private bool mEnabled = true;
		[DefaultValue(true)]
		public bool Enabled 
		{
			get { return mEnabled; }
			set { if (mEnabled != value)
				{ mEnabled = value; Refresh(); }
			}
		}
		#endregion

		#region Constructors
		public BoldGearComponent()
		{
		}
		public BoldGearComponent(IContainer container) : base(container)
		{
		}
		#endregion Constructors

		#region Events
		/// <summary>
		/// Any bold change reported by the WindowManager re-reads the state through Refresh.
		/// </summary>
		private void wm_BoldInfoChanged(object sender, NotifyArgs e)
		{
			Refresh();
		}
		#endregion Events
		#region Info
		private void Info(decimal value)
		{
			// Weights below 0.01 show no text, and others show one decimal, e.g. 2 gives "2.0".
			TextLine2 = (value < 0.01M) ? "" : String.Format("{0:0.0}", value);
		}
		private void ClearInfo() { TextLine2 = ""; }
		#endregion Info
		#region Overrides
		protected override void OnWindowManagerInstall(WindowManager wm)
		{
			wm.BoldInfoChanged += new EventHandler<NotifyArgs>(wm_BoldInfoChanged);
		}
		protected override void OnWindowManagerUninstall(WindowManager wm)
		{
			// A new delegate over the same target and method compares equal, so this removes the
			// handler added at install.
			wm.BoldInfoChanged -= new EventHandler<NotifyArgs>(wm_BoldInfoChanged);
		}
		protected override void OnLoad()
		{
			// Slider range is 0 to 60 with one decimal place, ticks every 5 and steps of 1.
			ParenthesisMode = ParenthesisModifyMode.Designdatas;
			NumericTrackBarControl.ResetValue     = 0;
			NumericTrackBarControl.DecimalPlaces  = 1;
			NumericTrackBarControl.Minimum        = 0.0M;
			NumericTrackBarControl.Maximum        = 60.0M;
			NumericTrackBarControl.TickFrequency  = 5.0M;
			NumericTrackBarControl.SliderIncrement  = 1.0M;
			NumericTrackBarControl.NumericIncrement = 1.0M;
		}
		override protected void OnToggle(bool checkState)
		{
			var info = BoldInfo.Empty(WindowManager);
			// Checking sends DefaultWeight (2) and unchecking sends 0, which OnUpdateValueAndState
			// then reads as unchecked.
			info.Weight = (checkState)?DefaultWeight:0.0F;
			info.SendAndDispose(WindowManager);
		}
		override protected void OnValueChanged()
		{
			var info = BoldInfo.Empty(WindowManager);
			info.Weight = (float)Value;
			info.SendAndDispose(WindowManager);
		}
		override protected void OnUpdateValueAndState()
		{
			// Checked is derived from the weight: any weight above 0 counts as bold on.
			var info = BoldInfo.Current(WindowManager);
			if (info.Enabled && Enabled)
			{
				base.Enabled = true;
				Checked = info.Weight > 0;
				Value = (decimal)info.Weight;
				Info(Value);
			}
			else if (!NeverDisable)
			{
				base.Enabled = false;
				Checked = false;
				ClearInfo();
			}
		}

		protected override void OnLoadPresets()
		{
			LoadPresetsFrom(Presets);
		}
		#endregion Overrides
	} // class BoldGearComponent
} // namespace melveLia.Heroglyph.UI.Components 
