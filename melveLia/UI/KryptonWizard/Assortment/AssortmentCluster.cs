/*
 * Top of a cluster, group and item tree: item preset counts are summed upward through groups to
 * clusters, and disposal runs downward, from the cluster to its group collection, then to each
 * group and its items. A lazy iterator also pulls items out of the tree by group name, walking the
 * current groups each time it is enumerated.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard.Assortment
{
	[DebuggerDisplay( "Text={Text}, Groups={Groups.Count}" )]
	public class AssortmentCluster : IDisposable
	{
		public AssortmentCluster()
		{
			this.Text = "Cluster";
		}
		public AssortmentCluster( string text )
		{
			this.Text = text;
		}
		
		public void Dispose()
		{
			Groups.Dispose();
		}

		private string mText;
		public string Text
		{
			[DebuggerStepThrough]
			get { return mText; }
			set { mText = value; }
		}

		private AssortmentGroupCollection mGroups = new AssortmentGroupCollection();
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AssortmentGroupCollection Groups
		{
			[DebuggerStepThrough]
			get { return mGroups; }
		}

		/// <summary>
		/// Sums the groups' counts, which are themselves sums of item counts; a group with items of
		/// 3 and 2 plus a group with 4 gives 9, and no groups gives 0.
		/// </summary>
		public int PresetCount
		{
			get
			{
				int count = 0;
				foreach( AssortmentGroup group in Groups )
				{
					count += group.PresetCount;
				}
				return count;
			}
		}

		public IEnumerable<AssortmentItem> ItemByGroupName( string groupName )
		{
			return new GroupItemsIterator( this, groupName );
		}

		public class GroupItemsIterator : IEnumerable<AssortmentItem>
		{
			private readonly AssortmentCluster cluster;
			private readonly string GroupName;

            internal GroupItemsIterator(AssortmentCluster outer, string groupName)
			{
				this.cluster = outer;
				this.GroupName = groupName;
			}

			#region IEnumerable<AssortmentItem> Members

			public IEnumerator<AssortmentItem> GetEnumerator()
			{
				foreach( AssortmentGroup group in cluster.Groups )
				{
					// Names match ignoring case under the current culture, unlike FindGroup's
					// exact comparison, and every group with a matching name adds its items in
					// list order.
					if( !string.Equals( group.Text, GroupName, StringComparison.CurrentCultureIgnoreCase ) )
						continue;

					foreach( AssortmentItem item in group.Items )
					{
						yield return item;
					}
				}
			}

			#endregion

			#region IEnumerable Members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			#endregion
		}
	}
}
