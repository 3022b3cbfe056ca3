using System;
using System.Collections.Generic;
using System.IO;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Memory of the machine in bytes: physical, and virtual (physical with swap).
	/// </summary>
	public struct MemoryStatusInfo
	{
		public ulong TotalPhys;
		public ulong AvailPhys;
		public ulong TotalVirtual;
		public ulong AvailVirtual;
	}

	public unsafe partial class Medulla
	{
		/// <summary>
		/// The machine's memory as the system reports it (/proc/meminfo); zero where it doesn't.
		/// </summary>
		public static MemoryStatusInfo MemoryStatus
		{
			get
			{
				Dictionary<string, ulong> kb = new Dictionary<string, ulong>();
				try
				{
					foreach (string line in File.ReadAllLines("/proc/meminfo"))
					{
						string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
						ulong v;
						if (parts.Length >= 2 && ulong.TryParse(parts[1], out v))
							kb[parts[0]] = v * 1024;
					}
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
				Func<string, ulong> get = k => kb.ContainsKey(k) ? kb[k] : 0;
				MemoryStatusInfo m;
				m.TotalPhys = get("MemTotal");
				m.AvailPhys = get("MemAvailable");
				m.TotalVirtual = m.TotalPhys + get("SwapTotal");
				m.AvailVirtual = m.AvailPhys + get("SwapFree");
				return m;
			}
		}

		/// <summary>
		/// The devices a device host offers, a value set with one value set for each device
		/// (under its id, holding its name); no input device is attached to the stand-in's hosts.
		/// </summary>
		public static ComObject GetHostDevices(ComObject host)
		{
			IValueSet* p = ValueSetStandIn.Create();
			ComObject devices = new ComObject((IUnknown*)p);
			NativeObject.Release(p);
			return devices;
		}

		/// <summary>
		/// The device of the host with the id, or null when the host has no such device.
		/// </summary>
		public static ComObject CreateDevice(ComObject host, Guid devID, IntPtr hwnd)
		{
			using (ComObject devices = GetHostDevices(host))
			using (ValueSetObject vs = new ValueSetObject(devices))
				return vs.GetValue(devID);
		}
	}
}
