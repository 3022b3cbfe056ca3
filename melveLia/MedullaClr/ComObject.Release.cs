namespace melveLia.MedullaClr
{
	public partial class ComObject
	{
		/// <summary>
		/// Lets go of the object held (nothing when it is let go already).
		/// </summary>
		public void Release()
		{
			Dispose();
		}
	}
}
