/*
 * Converts a native wide string to a managed string by reading UTF-16 text from the pointer that
 * Module1.afp returns.
 */
using System;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr
{
	public class DenoiseMedullaMedia
	{
		unsafe public static string ToString(std.NativeWideString *s)
		{
			string ret;

			IntPtr ptr = new IntPtr(global::Module1.afp(s));
			ret = Marshal.PtrToStringUni(ptr);

			return ret;
		}
	}
}
