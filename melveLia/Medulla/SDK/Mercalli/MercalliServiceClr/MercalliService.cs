/*
 * Static helpers: they convert a native GUID to System.Guid, list three stabilization profiles,
 * register a serial key through an external rk.exe tool, and copy native identity structures into
 * byte arrays. AddSerial closes the support library, runs the tool, clears AlwaysTryout and
 * returns the result of CheckLiz.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using melveLia.Medulla.Mercalli;
using System.Runtime.InteropServices;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliService {
	/// <summary>
	/// Reads the first four bytes as a uint, bytes 4 and 6 as ushorts, then bytes 8 to 15 one at a
	/// time, in machine byte order.
	/// </summary>
	public static unsafe Guid FromGUID ( _GUID * guid ) {
		byte * raw = ( byte * ) guid;
		Guid result = new Guid(
				*( uint * ) raw, *( ushort * ) ( raw + 4 ), *( ushort * ) ( raw + 6 ),
				raw[ 8 ], raw[ 9 ], raw[ 10 ], raw[ 11 ],
				raw[ 12 ], raw[ 13 ], raw[ 14 ], raw[ 15 ]
			);
		return result;
	}
	static MercalliService ( ) {
		mProfiles = new Guid[ 3 ];
		mProfiles[ 0 ] = MercalliParam.Profile_SmartUniversal;
		mProfiles[ 1 ] = MercalliParam.Profile_GlideCam;
		mProfiles[ 2 ] = MercalliParam.Profile_RockSteady;
	}
	public static Guid[] Profiles {
		get { return mProfiles; }
	}
	public static bool AddSerial( string serial ) {
		string rkPath = null;
		bool result;
		Exception ex = null;
		Process prog = null;
		// pa\rk.exe is tried first, relative to the current directory, then rk.exe; if neither
		// exists, the method returns false without running anything.
		rkPath = @"pa\rk.exe";
		
		melveliaPA_CloseSupportLibrary ( );
			
		if ( !File.Exists( rkPath ) ) {
			rkPath = @"rk.exe";
			if ( !File.Exists( rkPath ) ) {
				Trace.WriteLine ( "File not found: " + rkPath );
				return false;
			}
		}
		// A failure to start the tool is only traced; the flag is still cleared and CheckLiz still
		// decides the result.
		try {
			prog = Process.Start( rkPath, @"Product mercalli addkey " + StripArgumentBreaks ( serial.ToUpper ( ) ) );
			prog.WaitForExit ( );
		} catch ( Exception ex2 ) {
			ex = ex2;
			Trace.WriteLine ( ex.Message );
		}
		AlwaysTryout = false;
		result = CheckLiz ( );
		
		return result;
	}
	/// <summary>
	/// Drops quotes and whitespace so the serial stays one argument; for example "AB C\"D" becomes
	/// "ABCD".
	/// </summary>
	static string StripArgumentBreaks ( string value ) {
		StringBuilder sb = new StringBuilder ( value.Length );
		foreach ( char c in value ) {
			if ( c != '"' && !char.IsWhiteSpace ( c ) ) {
				sb.Append ( c );
			}
		}
		return sb.ToString ( );
	}
	private static Guid[] mProfiles;

	/// <summary>
	/// Copies exactly 64 bytes from the pointer, from the last index down to 0.
	/// </summary>
	public static unsafe byte[] MercalliIdentityToArray( CLocalMercalliIdentity * identity ) {
		byte[] result = null;
		byte * bytes = ( byte * ) identity;
		result = new byte[ 64 ];
		int i = 64;
		while ( --i >= 0 ) {
			result[ i ] = bytes[ i ];
		}
		return result;
	}
	
	/// <summary>
	/// Same copy as above but for 16 bytes.
	/// </summary>
	public static unsafe byte[] MercalliIdentityToArray( CGlobMercalliIdentity * identity ) {
		byte[] result = null;
		byte * bytes = ( byte * ) identity;
		result = new byte[ 16 ];
		int i = 16;
		while ( --i >= 0 ) {
			result[ i ] = bytes[ i ];
		}
		return result;
	}

	public static bool AlwaysTryout;
}
}
