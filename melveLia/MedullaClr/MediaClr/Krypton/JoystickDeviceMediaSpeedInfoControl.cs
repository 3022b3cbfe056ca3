using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// Shows the speed the linked input devices (joystick or pedals, MIDI controller) give, each as
  /// a bar of its value against its greatest value, and a button that asks for their setup.
  /// </summary>
  public class JoystickDeviceMediaSpeedInfoControl : UserControl, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    private readonly ProgressBar joystickBar = NewBar();
    private readonly ProgressBar midiBar = NewBar();
    private MediaInputDeviceComponent mMediaInputDevice;
    private MediaInputDeviceComponent mMediaMidiInputDevice;

    public JoystickDeviceMediaSpeedInfoControl()
    {
      KryptonButton setupButton = new KryptonButton();
      setupButton.Dock = DockStyle.Bottom;
      setupButton.Values.Text = "...";
      setupButton.Click += delegate { Setup?.Invoke( this, EventArgs.Empty); };
      // The setup button, added last, docks first at the bottom. Of the two bars, the joystick's
      // is added later, so it takes the top edge above the MIDI bar.
      Controls.Add( midiBar);
      Controls.Add( joystickBar);
      Controls.Add( setupButton);
    }

    private static ProgressBar NewBar()
    {
      // A Maximum of 1000 shows the speed in steps of a thousandth of the device's greatest value.
      return new ProgressBar { Dock = DockStyle.Top, Height = 16, Maximum = 1000 };
    }

    /// <summary>Raised when the user asks for the devices' setup.</summary>
    public event EventHandler Setup;

    [Category( "Linking"), DefaultValue( null)]
    public MediaInputDeviceComponent MediaInputDevice
    {
      get { return mMediaInputDevice; }
      set { Link( ref mMediaInputDevice, value); }
    }

    [Category( "Linking"), DefaultValue( null)]
    public MediaInputDeviceComponent MediaMidiInputDevice
    {
      get { return mMediaMidiInputDevice; }
      set { Link( ref mMediaMidiInputDevice, value); }
    }

    /// <summary>
    /// The old device is unhooked before the new one is hooked, so a replaced device no longer
    /// updates the bars. Linking the same device again still leaves one handler, and null unlinks.
    /// </summary>
    private void Link( ref MediaInputDeviceComponent field, MediaInputDeviceComponent value)
    {
      if( field != null)
        field.ValueChanged -= Device_ValueChanged;
      field = value;
      if( field != null)
        field.ValueChanged += Device_ValueChanged;
      UpdateBars();
    }

    protected override void Dispose( bool disposing)
    {
      if( disposing)
      {
        // Unlinking drops the handlers the devices hold on this control.
        MediaInputDevice = null;
        MediaMidiInputDevice = null;
      }
      base.Dispose( disposing);
    }

    private void Device_ValueChanged( object sender, EventArgs e)
    {
      UpdateBars();
    }

    private void UpdateBars()
    {
      ShowSpeed( joystickBar, mMediaInputDevice);
      ShowSpeed( midiBar, mMediaMidiInputDevice);
    }

    private static void ShowSpeed( ProgressBar bar, MediaInputDeviceComponent device)
    {
      // Without a device, or while it is offline, the bar hides and no value is read.
      bar.Visible = device != null && device.Online;
      if( !bar.Visible)
        return;
      double max = device.GetInteractionMaxValue();
      // Abs shows both directions alike. A greatest value of zero or less gives 0 rather than a
      // division by it. For example, -250 of 500 gives 0.5, so the bar shows 500.
      double share = max > 0 ? Math.Abs( device.GetInteractionValue()) / max : 0;
      // Min caps values past the greatest one, as Value may not exceed Maximum: 750 of 500 shows
      // 1000.
      bar.Value = (int)(Math.Min( 1.0, share) * bar.Maximum);
    }
  }
}
