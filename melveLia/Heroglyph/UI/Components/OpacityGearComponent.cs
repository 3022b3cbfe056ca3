/*
 * Links a numeric gear control to the window manager's opacity. Moving the control sends the new
 * value out as opacity info. When the window manager reports an opacity change, the control calls
 * Refresh. OnUpdateValueAndState then reads the current opacity back into the value, the checked
 * state and a percentage label.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
	public class OpacityGearComponent : CustomNumericGearComponent
	{
		public OpacityGearComponent()
			: base()
		{
		}

		public OpacityGearComponent( IContainer container )
			: base( container )
		{
		}

		/// <summary>
		/// The cast cuts off the fraction rather than rounding, so 0.755 becomes (int)75.5 = 75 and
		/// shows "75%", and the maximum of 2 shows "200%".
		/// </summary>
		void Info( decimal value )
		{
			TextLine2 = string.Format( "{0}%", (int)( value * 100 ) );
		}

		void ClearInfo()
		{
			TextLine2 = "";
		}

		void wm_OpacityInfoChanged( object sender, NotifyArgs e )
		{
			Refresh();
		}
	
		protected override void OnWindowManagerInstall(WindowManager wm)
		{
			wm.OpacityInfoChanged += wm_OpacityInfoChanged;
		}
	
		protected override void OnWindowManagerUninstall(WindowManager wm)
		{
			wm.OpacityInfoChanged -= wm_OpacityInfoChanged;
		}
	
		protected override void OnLoad()
		{
			// The slider runs from 0 to 2 in steps of 0.1, typed values change by 0.01, and reset
			// returns it to 1, which is full opacity.
			base.ParenthesisMode = ParenthesisModifyMode.Designdatas;
			
			NumericTrackBarControl.ResetValue = 1M;
			NumericTrackBarControl.DecimalPlaces = 2;
			NumericTrackBarControl.Minimum = 0M;
			NumericTrackBarControl.Maximum = 2M;
			NumericTrackBarControl.TickFrequency = 0.1M;
			NumericTrackBarControl.SliderIncrement = 0.1M;
			NumericTrackBarControl.NumericIncrement = 0.01M;
		}

		protected override void OnValueChanged()
		{
			// The info starts from Empty and only Opacity is set before it is sent, and
			// SendAndDispose both sends and disposes it.
			OpacityInfo info = OpacityInfo.Empty( WindowManager );
			info.Opacity = (float)Value;
			info.SendAndDispose( WindowManager );
		}

		protected override void OnUpdateValueAndState()
		{
			OpacityInfo info = OpacityInfo.Current( WindowManager );
			if( info.Enabled )
			{
				ValueState state = info.OpacityState;
				Enabled = true;
				
				// A state other than Equal leaves the value undefined and clears the label instead
				// of showing one number.
				if( state == ValueState.Equal )
				{
					// The control counts as checked only when the opacity is more than 0.01 away
					// from 1, so 1.005 stays unchecked and 0.98 is checked.
					Checked = ( Math.Abs( info.Opacity - 1.0f ) > 0.01f );
					Value = (decimal)info.Opacity;
					
					Info( Value );
				}
				else
				{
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
			LoadPresetsFrom( EnumValues.OpacityPresetList );
		}
	}
}
