/*
 * Holds small helpers around IGenomeValue, a hierarchical key/value record. Keys are path strings
 * such as "color/r", and MakeDir creates the parent entry first. DummyGenomeValue answers every
 * call with empty results. ExecuteArgs carries a command plus a Handled flag through the Execute
 * event. CustomValue and ValueHelper map rectangles, enums, colors, string lists and video formats
 * onto typed keys. RequestValue pairs a fresh value with an EnumValues key for SendRequestValue.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace melveLia.Heroglyph.UI
{
	/// <summary>
	/// A no-op IGenomeValue: every read returns 0, false, an empty string or null, and writes are
	/// ignored. Iteration is empty because Begin returns false.
	/// </summary>
	internal class DummyGenomeValue : melveLiaIntuiUiV1.IGenomeValue 
	{
		public bool Begin()
		{
			return false;
		}

		public int Count {
			get { return 0; }
		}

		public bool Directory {
			get { return false; }
		}

		public void Dispose()
		{
		}

		public bool Exists(string name)
		{
			return false;
		}

		public IntPtr GIterator {
			get { return IntPtr.Zero; }
		}

		public melveLiaIntuiUiV1.IGenomeBase GetBase {
			get { return null; }
		}

		public melveLiaIntuiUiV1.IGenomeValue GetValue(string name)
		{
			return null;
		}

		public bool IsDir(string name)
		{
			return false;
		}

		public void MakeAnonymous(string name)
		{
		}

		public void MakeDir(string name)
		{
		}

		public bool Next()
		{
			return false;
		}

		public double ReadFloat(string name)
		{
			return 0.0;
		}

		public int ReadInt32(string name)
		{
			return 0;
		}

		public string ReadString(string name)
		{
			return "";
		}

		public void Remove(string name)
		{
		}

		public void SetFloat(string name, double value)
		{
		}

		public void SetInt32(string name, int value)
		{
		}

		public void SetString(string name, string value)
		{
		}

		public string name {
			get { return "dummy"; }
		}
	}


	/// <summary>
	/// Handled starts false, and a subscriber sets it to claim the command. Subscribers that check
	/// it, as EditMaskGearComponent does, then skip the command.
	/// </summary>
	public class ExecuteArgs : EventArgs
	{
		EnumValues mCommand;
		bool mHandled;

		public ExecuteArgs(EnumValues cmd)
		{
			mCommand = cmd;
			mHandled = false;
		}

		public EnumValues Command {
			get {
				return mCommand;
			}
		}

		public bool Handled {
			get {
				return mHandled;
			}
			set {
				mHandled = value;
			}
		}
	}

	/// <summary>
	/// Helper value access.
	/// </summary>
	public class CustomValue : IDisposable
	{
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;
		/// <summary>
		/// This is the key of this value inside GenomeValue. Exists, Enum and GetEnum use it
		/// directly, and Rectangle uses it as a subdirectory name.
		/// </summary>
		string Name;

		public CustomValue(String name, melveLiaIntuiUiV1.IGenomeValue gv)
		{
			Name = name;
			GenomeValue = gv;
		}

		/// <summary>
		/// Creates the subdirectory and returns a separate value for it, which the caller must
		/// dispose.
		/// </summary>
		melveLiaIntuiUiV1.IGenomeValue MakeDir (String name)
		{
			GenomeValue.MakeDir(name);
			return (GenomeValue.GetValue(name));
		}

		public void Dispose()
		{
			// Nulling the field makes a second Dispose do nothing, but any other member used
			// afterwards fails on the null field.
			if (GenomeValue != null) {
				GenomeValue.Dispose();
				GenomeValue = null;
			}
		}

		public bool Exists
		{
			get
			{
				return GenomeValue.Exists(Name);
			}
		}

		public System.Drawing.Rectangle Rectangle
		{
			get
			{
				// A rectangle is stored as four Int32 entries, X, Y, Width and Height, under the
				// Name subdirectory. MakeDir runs on reads as well, so reading creates the
				// subdirectory if it is absent.
				System.Drawing.Rectangle ret = new System.Drawing.Rectangle();

				melveLiaIntuiUiV1.IGenomeValue value = MakeDir(Name);
				try {
					ret.X = value.ReadInt32("X");
					ret.Y = value.ReadInt32("Y");
					ret.Width = value.ReadInt32("Width");
					ret.Height = value.ReadInt32("Height");
				} finally {
					value.Dispose();
				}

				return ret;
			}
			set
			{
				melveLiaIntuiUiV1.IGenomeValue gv = MakeDir(Name);
				try {
					gv.SetInt32("X", value.X);
					gv.SetInt32("Y", value.Y);
					gv.SetInt32("Width", value.Width);
					gv.SetInt32("Height", value.Height);
				} finally {
					gv.Dispose();
				}
			}
		}

		public Object Enum
		{
			set
			{
				// The enum is stored as its name string from ToString, which GetEnum parses back.
				this.GenomeValue.SetString(Name, value.ToString());
			}
		}

		public object GetEnum(Type enumType, object defaultValue)
		{
			object ret = defaultValue;

			// Falls back to defaultValue when the string is null or empty, or when Enum.Parse
			// throws, for example for a name not defined in enumType.
			string datastr = GenomeValue.ReadString(Name);
			if( !String.IsNullOrEmpty( datastr ) ) {
				try {
					ret = System.Enum.Parse( enumType, datastr );
				} catch( Exception ) {
				}
			}

			return ret;
		}
	}


	public class RequestValue : IDisposable
	{
		WindowManager mWindowManager;
		public readonly EnumValues DataValue;
		public melveLiaIntuiUiV1.IGenomeValue GenomeValue;

		#region IDisposable Member

		public void Dispose()
		{
			if( GenomeValue != null ) {
				GenomeValue.Dispose();
			}
		}

		#endregion

		/// <summary>
		/// Takes a fresh value from the manager. Fill GenomeValue before SendRequest and call
		/// Dispose only afterwards, because SendRequest passes this same value.
		/// </summary>
		public RequestValue(WindowManager wm, EnumValues dataValue)
		{
			mWindowManager = wm;
			DataValue = dataValue;
			GenomeValue = wm.MakeValue();
		}

		public void SendRequest()
		{
			mWindowManager.SendRequestValue(DataValue,GenomeValue);
		}
	}

	/// <summary>
	/// Helper Write and Read structure Data
	/// </summary>
	public static class ValueHelper
	{
		public static void SetTextureCategory(melveLiaIntuiUiV1.IGenomeValue gv, TextureCategory value)
		{
			// Stored as the enum's integer value under "gfxtype". The getter casts it back without
			// checking that it is defined.
			gv.SetInt32("gfxtype", (Int32)value);
		}
		public static TextureCategory GetTextureCategory(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			return (TextureCategory)gv.ReadInt32("gfxtype");
		}

		public static void SetTextureAligmentHrz(melveLiaIntuiUiV1.IGenomeValue gv, TextureAligment value, string name)
		{
			// Creates the subdirectory before writing the name + "/hrz" key; for example, the
			// default name gives "texturealign/hrz".
			gv.MakeDir( name );
			gv.SetInt32(name+"/hrz", (Int32)value);
		}
		public static void SetTextureAligmentVrt(melveLiaIntuiUiV1.IGenomeValue gv, TextureAligment value, string name)
		{
			gv.MakeDir( name );
			gv.SetInt32(name+"/vrt", (Int32)value);
		}

		public static void SetTextureAligmentHrz(melveLiaIntuiUiV1.IGenomeValue gv, TextureAligment value)
		{
			SetTextureAligmentHrz(gv,value,"texturealign");
		}
		public static void SetTextureAligmentVrt(melveLiaIntuiUiV1.IGenomeValue gv, TextureAligment value)
		{
			SetTextureAligmentVrt(gv,value,"texturealign");
		}

		/// <summary>
		/// The getters read only the default "texturealign" directory, so values written under
		/// another name are not seen here.
		/// </summary>
		public static TextureAligment GetTextureAligmentHrz(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			return (TextureAligment)gv.ReadInt32("texturealign/hrz");
		}
		public static TextureAligment GetTextureAligmentVrt(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			return (TextureAligment)gv.ReadInt32("texturealign/vrt");
		}

		/// <summary>
		/// Returns hrz as given. vrt has no effect, and the Column initial value is overwritten.
		/// </summary>
		public static TextureAligment SmartTextureAligment(TextureAligment hrz, TextureAligment vrt)
		{
			TextureAligment ret = TextureAligment.Column;
			ret = hrz;
			return ret;
		}
		/// <summary>
		/// Copies the single combined value into both directions.
		/// </summary>
		public static void DataOfSmartTextureAligment(TextureAligment smart, out TextureAligment hrz, out TextureAligment vrt )
		{
			hrz = smart;
			vrt = smart;
		}

		public static void SetColor(melveLiaIntuiUiV1.IGenomeValue gv, System.Drawing.Color value)
		{
			// Each channel is stored as a float from 0 to 1; for example, A=255 gives 1.0 and R=51
			// gives 0.2.
			gv.MakeDir( "color" );
			gv.SetFloat("color/a", value.A/255.0f);
			gv.SetFloat("color/r", value.R/255.0f);
			gv.SetFloat("color/g", value.G/255.0f);
			gv.SetFloat("color/b", value.B/255.0f);
		}

		public static System.Drawing.Color GetColor(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			// Scales back by 255 and truncates toward zero. Color.FromArgb throws if a stored
			// value scales outside 0 to 255.
			int k = 255;
			return System.Drawing.Color.FromArgb(
				(int)(gv.ReadFloat("color/a") * k),
				(int)(gv.ReadFloat("color/r") * k),
				(int)(gv.ReadFloat("color/g") * k),
				(int)(gv.ReadFloat("color/b") * k)
			);
		}

		public static void SetImagePath(melveLiaIntuiUiV1.IGenomeValue gv, String value)
		{
			gv.MakeDir( "image" );
			gv.SetString("image/path", value);
		}
		public static String GetImagePath(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			return gv.ReadString("image/path");
		}

		public static System.Collections.Specialized.StringCollection GetStringCollection(melveLiaIntuiUiV1.IGenomeValue gv, String valueName)
		{
			System.Collections.Specialized.StringCollection ret = new StringCollection();

			// Returns an empty collection when the entry is missing. Otherwise Begin and Next walk
			// its elements, and ReadString with an empty name reads the current one.
			if (gv.Exists(valueName)) {
				melveLiaIntuiUiV1.IGenomeValue value = gv.GetValue(valueName);
				try {
					if( value.Begin() ) {
						do{
							ret.Add( value.ReadString("") );
						}while( value.Next() );
					}
				} finally {
					value.Dispose();
				}
			}

			return ret;
		}

		public static void SetStringCollection(melveLiaIntuiUiV1.IGenomeValue gv, String valueName, StringCollection strings, bool replace)
		{
			// With replace false, the existing entry is kept and the new strings are added under
			// the same valueName + "/." key. A null collection only creates the entry.
			if( replace && gv.Exists(valueName) )
				gv.Remove(valueName);

			gv.MakeAnonymous(valueName);
			if( strings != null ) {

				foreach( String s in strings ) {
					gv.SetString( valueName + "/.", s );
				}
			}
		}

		public static void SetVideoFormat(melveLiaIntuiUiV1.IGenomeValue gv, melveLia.UI.Video.VideoFormat value)
		{
			gv.MakeDir("format");
			gv.SetInt32("format/width", value.Width);
			gv.SetInt32("format/height", value.Height);
			// Pixel aspect and frame rate are decimals narrowed to float, so the values read back
			// by GetVideoFormat can differ slightly.
			gv.SetFloat("format/par", (float)value.PixelRatioAspect);
			gv.SetFloat("format/rate", (float)value.FramesPerSecond);
		}

		public static melveLia.UI.Video.VideoFormat GetVideoFormat(melveLiaIntuiUiV1.IGenomeValue gv)
		{
			melveLia.UI.Video.VideoFormat ret = new melveLia.UI.Video.VideoFormat();
			// Without a "format" entry, the newly constructed VideoFormat is returned unchanged.
			if (gv.Exists("format")) {
				ret.Resolution = new System.Drawing.Size(gv.ReadInt32("format/width"), gv.ReadInt32("format/height"));
				ret.PixelRatioAspect = (decimal)gv.ReadFloat("format/par");
				ret.FramesPerSecond = (decimal)gv.ReadFloat("format/rate");
			}
			return ret;
		}
	}

}
