// Stand-in for the native Medulla engine (not the real library): its download of a program's
// version text from the maker's update server. That server can't be had, so no network call is
// made and the answer is always that no version text is there (no update).
namespace melveLia.Medulla
{
	public static class UpdateCheckStandIn
	{
		/// <summary>
		/// The UTF-8 text at the address; null, as nothing is downloaded here.
		/// </summary>
		public static string DownloadUtf8String(string url)
		{
			return null;
		}
	}
}
