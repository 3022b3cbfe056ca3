using System.Runtime.InteropServices;

namespace melveLia.MedullaClr.MediaClr.f.__l8
{
	/// <summary>
	/// Size is fixed at 16 bytes, while the declared field covers only 8 of them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct CItem 
	{
		private long storage;
	} // end of struct CItem
} // end of namespace melveLia.MedullaClr.MediaClr.f.__l8
