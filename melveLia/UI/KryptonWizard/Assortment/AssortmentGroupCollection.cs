/*
 * List of groups that disposes every group before its base disposal, finds the first group whose
 * text matches exactly or returns null, and sums the groups' preset counts.
 */
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard.Assortment
{
	public class AssortmentGroupCollection : TypedCollection<AssortmentGroup>
	{
		public override void Dispose()
		{
			foreach( AssortmentGroup group in this )
			{
				group.Dispose();
			}
			base.Dispose();
		}

		public AssortmentGroup FindGroup( string txt )
		{
			foreach( AssortmentGroup group in this )
			{
				if( group.Text == txt )
					return group;
			}
			return null;
		}

		public int GetPresetCount()
		{
			int count = 0;
			foreach( AssortmentGroup group in this )
			{
				count += group.PresetCount;
			}
			return count;
		}
	}
}
