namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// DeshakeGraphDesc
	/// </summary>
	public struct DeshakeGraphDesc
	{
		/// <summary>
		/// bypass mode
		/// </summary>
		public bool Bypass;
	} // public struct DeshakeGraphDesc
} // namespace melveLia.Mercalli.DShow
