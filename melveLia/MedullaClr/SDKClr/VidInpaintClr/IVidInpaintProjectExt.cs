/*
 * Defines an interface for getting, optionally creating, setting and clearing video inpaint units
 * tied to media clips, passed as COM objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.SDKClr.VidInpaintClr;
using melveLia.VidInpaintServive;

namespace melveLia.MedullaClr.SDKClr.VidInpaintClr
{
	public interface IVidInpaintProjectExt
	{
		// Methods
		ComObject GetVidInpaintUnitFor(MediaClip clip, [MarshalAs(UnmanagedType.U1)] bool create);
		void SetVidInpaintUnitFor(MediaClip clip, ComObject unit);
		/// <summary>
		/// Takes no clip argument, unlike the getter and setter.
		/// </summary>
		void ClearVidInpaintUnit();
	}
}
