using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Where a persistent environment archive (Envarc.dat) is kept.
	/// </summary>
	public enum Envarc_Location
	{
		Envarc_Location_Local = 0,
		User = 1,
		UserData = 2,
		Shared = 3,
		ProfileEnvarc = 4,
		ApplicationCore = 5,
	}

	/// <summary>
	/// The persistent environment archives: one value set for each location, read from its
	/// Envarc.dat when first used (unless reading is blocked) and written back by
	/// SavePersistentEnvarc (unless writing is blocked). The Envarc* calls use the process's own
	/// environment, which is not archived: what a start sets there holds for that run only.
	/// </summary>
	public partial class Medulla
	{
		private static readonly Dictionary<Envarc_Location, ValueSetObject> Envarcs = new Dictionary<Envarc_Location, ValueSetObject>();
		private static ValueSetObject sEnvarc;

		private static ValueSetObject Envarc
		{
			get
			{
				lock (Envarcs)
				{
					if (sEnvarc == null)
					{
						sEnvarc = new ValueSetObject();
						sEnvarc.Create();
					}
					return sEnvarc;
				}
			}
		}

		private static string AppPath0(Envarc_Location location)
		{
			Environment.SpecialFolder folder;
			switch (location)
			{
				case Envarc_Location.Shared: folder = Environment.SpecialFolder.CommonApplicationData; break;
				case Envarc_Location.User:
				case Envarc_Location.UserData:
				case Envarc_Location.ProfileEnvarc: folder = Environment.SpecialFolder.ApplicationData; break;
				default: folder = Environment.SpecialFolder.LocalApplicationData; break;
			}
			return Path.Combine(Environment.GetFolderPath(folder), "melveLia", NameFrom(location), location.ToString());
		}

		private static ValueSetObject EnvarcOf(Envarc_Location location)
		{
			lock (Envarcs)
			{
				ValueSetObject vs;
				if (!Envarcs.TryGetValue(location, out vs))
				{
					vs = null;
					string path = AppEnvarcPath(location);
					if (EnvReadable && File.Exists(path))
					{
						try
						{
							vs = new ValueSetObject();
							vs.Create(File.ReadAllBytes(path));
						}
						catch (Exception e)
						{
							VerboseException(e);
							vs = null;
						}
					}
					if (vs == null)
					{
						vs = new ValueSetObject();
						vs.Create();
					}
					Envarcs[location] = vs;
				}
				return vs;
			}
		}

		/// <summary>
		/// The archive of the location itself; disposing the result leaves the archive as it is.
		/// </summary>
		public static ValueSet PersistentEnvarc(Envarc_Location location)
		{
			ValueSetObject vs = new ValueSetObject();
			vs.Create((ValueSet)EnvarcOf(location));
			return vs;
		}

		private static ValueSet PersistentSubEnvarc(Envarc_Location location, Guid guid, bool create)
		{
			ValueSetObject envarc = EnvarcOf(location);
			ValueSet sub = envarc.GetValueSet(guid);
			if (sub == null && create)
			{
				ValueSetObject vs = new ValueSetObject();
				vs.Create();
				envarc.SetValueSet(guid, vs);
				sub = vs;
			}
			return sub;
		}

		/// <summary>
		/// Writes every archive that was used to its Envarc.dat.
		/// </summary>
		public static void SavePersistentEnvarc()
		{
			if (!Envwriteable)
				return;
			lock (Envarcs)
			{
				foreach (KeyValuePair<Envarc_Location, ValueSetObject> e in Envarcs)
				{
					string path = AppEnvarcPath(e.Key);
					try
					{
						Directory.CreateDirectory(Path.GetDirectoryName(path));
						File.WriteAllBytes(path, MedullaSerialization.SaveValueSetAsBytes(e.Value));
					}
					catch (Exception x)
					{
						VerboseException(x);
					}
				}
			}
		}

		public static int PersistentEnvarcGetBool(Envarc_Location location, Guid key, out bool value, bool defaultValue)
		{
			return EnvarcOf(location).GetBool(key, out value, defaultValue);
		}

		public static void PersistentEnvarcSetBool(Envarc_Location location, Guid key, bool value)
		{
			EnvarcOf(location).SetBool(key, value);
		}

		public static int PersistentEnvarcGetString(Envarc_Location location, Guid key, out string value, string defaultValue)
		{
			return EnvarcOf(location).GetString(key, out value, defaultValue);
		}

		public static void PersistentEnvarcSetString(Envarc_Location location, Guid key, string value)
		{
			EnvarcOf(location).SetString(key, value);
		}

		public static int PersistentEnvarcGetGuid(Envarc_Location location, Guid key, out Guid value, Guid defaultValue)
		{
			return EnvarcOf(location).GetGuid(key, out value, defaultValue);
		}

		public static void PersistentEnvarcSetGuid(Envarc_Location location, Guid key, Guid value)
		{
			EnvarcOf(location).SetGuid(key, value);
		}

		public static int PersistentEnvarcGetFLOAT32(Envarc_Location location, Guid key, out float value, float defaultValue)
		{
			return EnvarcOf(location).GetFLOAT32(key, out value, defaultValue);
		}

		public static void PersistentEnvarcSetFLOAT32(Envarc_Location location, Guid key, float value)
		{
			EnvarcOf(location).SetFLOAT32(key, value);
		}

		public static int EnvarcGetBool(Guid key, out bool value, bool defaultValue)
		{
			return Envarc.GetBool(key, out value, defaultValue);
		}

		public static void EnvarcSetBool(Guid key, bool value)
		{
			Envarc.SetBool(key, value);
		}

		public static int EnvarcGetSINT32(Guid key, out int value, int defaultValue)
		{
			return Envarc.GetSINT32(key, out value, defaultValue);
		}

		public static void EnvarcSetSINT32(Guid key, int value)
		{
			Envarc.SetSINT32(key, value);
		}

		public static void DisposeObject(IDisposable obj)
		{
			obj?.Dispose();
		}

		/// <summary>
		/// True when the control is shown with a size of its own (its parents shown too).
		/// </summary>
		public static bool IsControlReallyVisible(Control control)
		{
			return control != null && control.Visible && control.Width > 0 && control.Height > 0;
		}
	}
}
