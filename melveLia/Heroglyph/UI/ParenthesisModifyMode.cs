/*
 * Three modify modes; Unknown is zero and so the default.
 */
namespace melveLia.Heroglyph.UI
{
	public enum ParenthesisModifyMode
	{
		Unknown = 0,
		Effectdatas = 1,
		Designdatas = 2
	}
}
