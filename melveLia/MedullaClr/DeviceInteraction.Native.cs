using System;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	[Flags]
	public enum DeviceInteractionFlags
	{
		None = 0,
		TranslateFirstAxis = 1,
		TranslateSecondThirdAxis = 2,
		TranslatePOV = 4,
		TranslateXYZ = TranslateFirstAxis | TranslateSecondThirdAxis | TranslatePOV,
		DataMap = 16,
		PollAvailableEvents = 32,
		__AutoUpdateDeviceList = 64,
	}

	/// <summary>
	/// Reads an input device: its axes (translated to X, Y, Z), its data values and its events.
	/// </summary>
	public unsafe partial class DeviceInteraction
	{
		public DeviceInteraction(ComObject device, DeviceInteractionFlags flags)
		{
			mFlags = flags;
			mDI = NativeObject.Create<MedullaDevices.IMedullaDeviceInteraction>(new DeviceInteractionStandIn());
			mX.MaxValue = mY.MaxValue = mZ.MaxValue = 0;
		}

		private DeviceInteractionStandIn Device
		{
			get { return NativeObject.Target<DeviceInteractionStandIn>(mDI); }
		}

		/// <summary>
		/// Reads the device's current state; 0 when read, negative when there is no device.
		/// </summary>
		public int Poll()
		{
			DeviceInteractionStandIn d = Device;
			if (d == null)
				return unchecked((int)0x80004005);
			if (TranslateXYZAllowed)
			{
				mX.Value = d.X;
				mY.Value = d.Y;
				mZ.Value = d.Z;
			}
			return 0;
		}

		/// <summary>
		/// The next event, 0 when there was one, 1 when there was none.
		/// </summary>
		public int PopEvent(out Guid eventID)
		{
			DeviceInteractionStandIn d = Device;
			if (d != null && EventsAllowed && d.Events.Count > 0)
			{
				eventID = d.Events.Dequeue();
				return 0;
			}
			eventID = Guid.Empty;
			return d == null ? unchecked((int)0x80004005) : 1;
		}

		public int GetDataValue(Guid id, out int value)
		{
			DeviceInteractionStandIn d = Device;
			if (d != null && d.Values.TryGetValue(id, out value))
				return 0;
			value = 0;
			return unchecked((int)0x80004005);
		}

		private void Cleanup()
		{
			void* di = mDI;
			mDI = null;
			NativeObject.Release(di);
			NativeObject.Release(mSettings);
			NativeObject.Release(mData);
			NativeObject.Release(mEvents);
			mSettings = null;
			mData = null;
			mEvents = null;
		}
	}
}
