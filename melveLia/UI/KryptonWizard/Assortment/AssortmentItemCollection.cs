/*
 * Item list tied to one group that keeps each item's Group link in step with membership: set on
 * insert, cleared on removal, cleared for all items before a clear, and on disposal the group link
 * is dropped before each item is disposed.
 */
using System;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard.Assortment
{
	public class AssortmentItemCollection : TypedCollection<AssortmentItem>
	{
		public AssortmentItemCollection( AssortmentGroup grp )
		{
			this.Group = grp;
		}

		public AssortmentGroup Group { get; private set; }

		public override void Dispose()
		{
			this.Group = null;
			foreach( AssortmentItem item in this )
			{
				item.Dispose();
			}
			base.Dispose();
		}

		protected override void OnInserted( TypedCollectionEventArgs<AssortmentItem> e )
		{
			e.Item.Group = Group;
			base.OnInserted( e );
		}

		protected override void OnRemoved( TypedCollectionEventArgs<AssortmentItem> e )
		{
			e.Item.Group = null;
			base.OnRemoved( e );
		}

		protected override void OnClearing( EventArgs e )
		{
			// Links are cleared here, before the base clear runs, while the items can still be
			// enumerated.
			foreach( AssortmentItem item in this )
			{
				item.Group = null;
			}
			base.OnClearing( e );
		}

		/// <summary>
		/// Exact, case-sensitive text match; the first hit wins, and null is returned if none
		/// matches.
		/// </summary>
		public AssortmentItem FindItem( string txt )
		{
			foreach( AssortmentItem item in this )
			{
				if( item.Text == txt )
					return item;
			}
			return null;
		}

		public int GetPresetCount()
		{
			int count = 0;
			foreach( AssortmentItem item in this )
			{
				count += item.PresetCount;
			}
			return count;
		}
	}
}
