/*
 * String helpers that test UI text and that read or rewrite a "+Marker_" prefix on a file name.
 */
namespace melveLia.UI
{
	public static class Ut
	{
		/// <summary>
		/// Returns true at the first letter, digit or punctuation character. Whitespace, control
		/// characters and symbols such as '+' do not count, so " + " gives false.
		/// </summary>
		public static bool ContainsVisibleChars(string txt)
		{
			if (string.IsNullOrEmpty(txt))
				return false;
			foreach (char c in txt)
			{
				if (char.IsLetterOrDigit(c))
					return true;
				if (char.IsPunctuation(c))
					return true;
			}
			return false;
		}


		public static ConditionMarker MarkerFromFileName(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return ConditionMarker.Unknown;

			string fn = System.IO.Path.GetFileName(fileName);
			// Only the file-name part is checked, case-insensitively, so "+issues.jpg" also counts
			// as Issue.
			if (fn.StartsWith("+Issue", System.StringComparison.InvariantCultureIgnoreCase))
				return ConditionMarker.Issue;
			if (fn.StartsWith("+Solved", System.StringComparison.InvariantCultureIgnoreCase))
				return ConditionMarker.Solved;

			return ConditionMarker.None;
		}

		public static string ChangeMarkerFromFileName(string fileName, ConditionMarker marker)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new System.NullReferenceException("fileName");
			string dir = System.IO.Path.GetDirectoryName(fileName);
			string fn = System.IO.Path.GetFileName(fileName);
			// Strips an existing marker up to and including the first '_' or '-', then adds the
			// new prefix. For example, "+Issue_a.jpg" with Solved becomes "+Solved_a.jpg", and
			// with None it becomes "a.jpg".
			if (fn[0] == '+')
			{
				int iStart = fn.IndexOfAny(new char[] { '_', '-' });
				if (iStart < 0)
					throw new System.Exception("Not a valid Marker at: " + fn);
				fn = fn.Substring(iStart + 1);
			}
			if (marker != ConditionMarker.None)
				fn = "+" + marker + "_" + fn;
			return System.IO.Path.Combine(dir, fn);
		}
	}
}
