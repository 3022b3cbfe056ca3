/*
 * A named group that owns an item collection built with this group, so inserted items point back
 * to it; disposing the group disposes those items.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard.Assortment
{
	[DebuggerDisplay( "Text={Text}, Items={Items.Count}" )]
	public class AssortmentGroup : IDisposable
	{
		public AssortmentGroup()
			: this("Group")
		{ }
		public AssortmentGroup( string text )
		{
			this.mItems = new AssortmentItemCollection( this );
			this.Text = text;
		}

		public void Dispose()
		{
			Items.Dispose();
		}

		private string mText;
		public string Text
		{
			[DebuggerStepThrough]
			get { return mText; }
			set { mText = value; }
		}

		private AssortmentItemCollection mItems;
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AssortmentItemCollection Items
		{
			[DebuggerStepThrough]
			get { return mItems; }
		}

		/// <summary>
		/// Total of the item preset counts, e.g. items with 1, 0 and 5 give 6; an empty group gives
		/// 0.
		/// </summary>
		public int PresetCount
		{
			get
			{
				int count = 0;
				foreach( AssortmentItem item in Items )
				{
					count += item.PresetCount;
				}
				return count;
			}
		}

	}
}
