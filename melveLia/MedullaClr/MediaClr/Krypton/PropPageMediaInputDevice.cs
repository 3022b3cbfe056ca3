using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The page of an input device: which of the devices found the program uses; Apply keeps the
	/// choice in the device's persistent settings and restarts it.
	/// </summary>
	public class PropPageMediaInputDevice : PropPageRows
	{
		private readonly ComboBox deviceCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };

		protected PropPageMediaInputDevice()
		{
			AddRow("Device", deviceCombo);
		}

		[DefaultValue(null)]
		public MediaInputDeviceComponent MediaInputDevice { get; set; }

		/// <summary>The program's gear, whose dialogs the page's messages go through.</summary>
		[DefaultValue(null)]
		public RibbonMediaTranscodeUIGrearComponent RibbonMediaTranscodeUIGrear { get; set; }

		private Guid SelectedDeviceID
		{
			get { return deviceCombo.SelectedItem is CommonItem item ? item.Key : Guid.Empty; }
		}

		public override bool Modified
		{
			get { return MediaInputDevice != null && deviceCombo.SelectedItem != null && SelectedDeviceID != MediaInputDevice.DeviceID; }
		}

		public override void Setup()
		{
			deviceCombo.Items.Clear();
			if (MediaInputDevice == null)
				return;
			MediaInputDevice.RefreshDevices();
			foreach (CommonItem item in MediaInputDevice.Devices)
			{
				deviceCombo.Items.Add(item);
				if (item.Key == MediaInputDevice.DeviceID)
					deviceCombo.SelectedItem = item;
			}
		}

		public override bool Apply()
		{
			if (MediaInputDevice == null)
				return true;
			ApplyDevice(MediaInputDevice);
			if (Modified)
				MediaInputDevice.DeviceID = SelectedDeviceID;
			MediaInputDevice.SavePersistentConfig();
			MediaInputDevice.Restart();
			return true;
		}

		protected virtual void ApplyDevice(MediaInputDeviceComponent device)
		{
		}
	}

	/// <summary>
	/// The pedals: the device, and whether they move the time only within the work area.
	/// </summary>
	public class PropPageMediaCtrlDeviceCustomize : PropPageMediaInputDevice
	{
		private readonly CheckBox workareaCheck = new CheckBox { Text = "Move within the work area only", AutoSize = true };

		public PropPageMediaCtrlDeviceCustomize()
		{
			Text = "Pedals";
			AddRow(null, workareaCheck);
		}

		private Form mPreviousForm;

		/// <summary>The window the device's input goes to while the page is open.</summary>
		[DefaultValue(null)]
		public Form MainForm { get; set; }

		public override bool Modified
		{
			get { return base.Modified || (MediaInputDevice != null && workareaCheck.Checked != MediaInputDevice.RespectWorkarea); }
		}

		public override void Setup()
		{
			base.Setup();
			if (MediaInputDevice == null)
				return;
			workareaCheck.Checked = MediaInputDevice.RespectWorkarea;
			if (MainForm != null)
			{
				mPreviousForm = MediaInputDevice.MainForm;
				MediaInputDevice.MainForm = MainForm;
			}
		}

		protected override void ApplyDevice(MediaInputDeviceComponent device)
		{
			device.RespectWorkarea = workareaCheck.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && mPreviousForm != null && MediaInputDevice != null)
				MediaInputDevice.MainForm = mPreviousForm;
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The MIDI controller: the device the program listens to.
	/// </summary>
	public class PropPageMediaMIDIconfig : PropPageMediaInputDevice
	{
		public PropPageMediaMIDIconfig()
		{
			Text = "MIDI";
		}
	}
}
