using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI
{
	///<summary>
	/// collection of AssortmentFilterDescription
	///</summary>
	public class AssortmentFilterDescriptionCollection : TypedCollection<AssortmentFilterDescription>
	{
		/// <summary>
		/// Disposes every description, detaching their subscribers, before disposing the collection
		/// itself.
		/// </summary>
		public override void Dispose()
		{
			foreach (AssortmentFilterDescription descr in this)
			{
				descr.Dispose();
			}
			base.Dispose();
		} // Dispose()
	} // class AssortmentFilterDescriptionCollection
} // namespace melveLia.Heroglyph.UI
