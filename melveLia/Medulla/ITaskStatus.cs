/*
 * Defines an opaque 8-byte value type whose sequential layout holds one private long.
 */
using System.Runtime.InteropServices;

// ################################################################
namespace melveLia.Medulla
{
	// ----------------------------------------------------------------
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ITaskStatus
	{
		/// <summary>
		/// This long alone fills the 8 bytes fixed by the StructLayout Size.
		/// </summary>
		long can;

	}
}
