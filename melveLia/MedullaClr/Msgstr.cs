namespace melveLia.MedullaClr
{
	public partial class Medulla
	{
		/// <summary>
		/// The engine's interface texts. The programs name it in their using lines; the texts they
		/// show come from their own Localize class.
		/// </summary>
		public static class Msgstr { }
	}
}

namespace melveLia.pSystemClr
{
	/// <summary>
	/// The system library's interface texts, named like the engine's; see Medulla.Msgstr.
	/// </summary>
	public static class Msgstr { }
}
