namespace melveLia.MedullaClr
{
	public partial class ClipboardValueSetData
	{
		/// <summary>
		/// Writes the keys and types as debug lines, and with values the value set as well.
		/// </summary>
		public void DebugPrint(int indent, bool values)
		{
			string pad = new string(' ', indent * 2);
			Medulla.DebugWriteLine(pad + "ClipboardValueSetData" + (cutting_ ? " (cut)" : ""));
			for (int i = 0; i < keys_.Length; i++)
				Medulla.DebugWriteLine(pad + "  " + keys_[i] + " : " + types_[i]);
			if (values && Stream_ != null)
			{
				using (ValueSet vs = ToValueSet())
					vs.DebugPrint(indent + 1);
			}
		}
	}
}
