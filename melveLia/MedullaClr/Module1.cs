/*
 * Static bridging helpers between native data and managed types. They turn native string pointers
 * into System.String, forward QueryInterface requests to managed COM wrappers, wrap raw IUnknown
 * pointers, and convert rational and timecode values to native structs. Null inputs get fixed
 * results. The string converters return the empty string, and the QueryInterface overloads return
 * a negative HRESULT and zero the out pointer. The IUnknown wrappers either throw
 * ArgumentNullException or wrap null, depending on the helper.
 */
using System;
using System.Runtime.InteropServices;
using melveLia.Medulla;
using melveLia.Medulla.Media;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

internal partial class Module1
{
	internal static unsafe string ToManagedString(std.u* s)
	{
		char* c = axc(s);
		if (c == null)
		{
			// A null character pointer from axc becomes the empty string rather than null.
			return "";
		}
		return Marshal.PtrToStringUni(new IntPtr(c));
	}

	internal static unsafe string ToManagedString(sbyte* s)
	{
		if (s == null)
		{
			return "";
		}
		// PtrToStringAnsi decodes with the system's default ANSI code page up to the first zero
		// byte.
		return Marshal.PtrToStringAnsi(new IntPtr(s));
	}

	internal static unsafe string ToManagedString(char* s)
	{
		if (s == null)
		{
			return "";
		}
		return Marshal.PtrToStringUni(new IntPtr(s));
	}

	internal static unsafe int QueryInterface(ComObject obj, _GUID* iid, void** ppv)
	{
		int result;
		if ((object)obj != null)
		{
			Guid riid = ash(iid);
			result = obj.QueryInterface(riid, new IntPtr((void*)ppv));
		}
		else
		{
			// Gives a negative failure code and clears the caller's out pointer with a 64-bit zero
			// write, so the pointer is never left holding a stale value.
			result = -2147467261;
			*(long*)ppv = 0L;
		}
		return result;
	}

	internal static unsafe int QueryInterface(ValueSetObject obj, _GUID* iid, void** ppv)
	{
		int result;
		if ((object)obj != null)
		{
			ComObject comObject = obj.ToComObject();
			if ((object)comObject != null)
			{
				Guid riid = ash(iid);
				result = comObject.QueryInterface(riid, new IntPtr((void*)ppv));
			}
			else
			{
				// Uses a different failure code from the null-obj case when the value set has no
				// underlying COM object.
				result = -2147467259;
				*(long*)ppv = 0L;
			}
		}
		else
		{
			result = -2147467261;
			*(long*)ppv = 0L;
		}
		return result;
	}

	internal static unsafe ComObject ToComObject(IUnknown* unkObject)
	{
		if (unkObject == null)
		{
			// Throws here, whereas ToComInterface wraps a null pointer as a null inner object.
			throw new ArgumentNullException("unkObject");
		}
		return new ComObject(new IntPtr((void*)unkObject));
	}

	internal static unsafe AsyncTaskProgress ToAsyncTaskProgress(IUnknown* unkObject)
	{
		if (unkObject == null)
		{
			throw new ArgumentNullException("unkObject");
		}
		return new AsyncTaskProgress(new IntPtr((void*)unkObject));
	}

	internal static unsafe DateTime ToDateTime(DateTime_Type* v)
	{
		// Reads the first 8 bytes of the struct as tick count with UTC kind. DateTime throws
		// ArgumentOutOfRangeException if that count is outside its range.
		return new DateTime(*(long*)v, DateTimeKind.Utc);
	}

	internal static unsafe ComInterface<T> ToComInterface<T>(IUnknown* unkObject)
	{
		object unknwn;
		if (unkObject == null)
		{
			unknwn = null;
		}
		else
		{
			IntPtr ptr = new IntPtr((void*)unkObject);
			// GetObjectForIUnknown returns the runtime-callable wrapper for the native object.
			unknwn = Marshal.GetObjectForIUnknown(ptr);
		}
		return new ComInterface<T>(unknwn);
	}

	internal static unsafe int QueryInterface<T>(ComInterface<T> obj, _GUID* iid, void** ppv)
	{
		int result;
		if ((object)obj != null)
		{
			Guid riid = ash(iid);
			result = asj((object)obj.InnerObject, riid, new IntPtr((void*)ppv));
		}
		else
		{
			result = -2147467261;
			*(long*)ppv = 0L;
		}
		return result;
	}

	internal static FrameRate_Type ToFrameRateType(Rational tc)
	{
		return bat(tc.Num, tc.Den, false);
	}

	internal static TimeCode_Type ToTimeCodeType(TimeCode tc)
	{
		long a_ = tc.Step;
		return bbe(tc.Value, a_, tc.Scale);
	}

	internal static TimeCode_Type ToNativeTimeCode(TimeCode tc)
	{
		// Produces exactly what ToTimeCodeType does for the same input.
		long a_ = tc.Step;
		return bbe(tc.Value, a_, tc.Scale);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasOrientationChange(ValueItem[] properties)
	{
		bool flag = false;
		if (properties != null)
		{
			// Scans every item, and a match is never reset. The result is true if any key is
			// rotation or flip, and false for a null or empty array.
			for (int i = 0; i < properties.Length; i++)
			{
				if (properties[i].Key == MediaParam.MediaFrameRotation)
				{
					flag = true;
				}
				else
				{
					flag = ((properties[i].Key == MediaParam.MediaFrameFlip) || flag);
				}
			}
		}
		return flag;
	}
}
