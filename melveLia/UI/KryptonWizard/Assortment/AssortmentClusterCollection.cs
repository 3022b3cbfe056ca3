/*
 * List of clusters that disposes each cluster before its own base disposal, finds a cluster by
 * exact text, totals presets across all clusters, and yields every item from same-named groups
 * across all clusters.
 */
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.UI.KryptonWizard.Assortment
{
	public class AssortmentClusterCollection : TypedCollection<AssortmentCluster>
	{
		public override void Dispose()
		{
			foreach( AssortmentCluster cluster in this )
			{
				cluster.Dispose();
			}
			base.Dispose();
		}

		/// <summary>
		/// Returns the first cluster whose text equals txt by case-sensitive ordinal comparison, or
		/// null when none matches.
		/// </summary>
		public AssortmentCluster FindCluster( string txt )
		{
			foreach( AssortmentCluster cluster in this )
			{
				if( cluster.Text == txt )
					return cluster;
			}
			return null;
		}
		
		public IEnumerable<AssortmentItem> ItemByGroupName( string groupName )
		{
			return new GroupItemsIterator( this, groupName );
		}

		public int GetPresetCount()
		{
			int count = 0;
			foreach( AssortmentCluster cluster in this )
			{
				count += cluster.PresetCount;
			}
			return count;
		}

		public class GroupItemsIterator : IEnumerable<AssortmentItem>
		{
			private readonly AssortmentClusterCollection clusters;
			private readonly string GroupName;

            internal GroupItemsIterator(AssortmentClusterCollection outer, string groupName)
			{
				this.clusters = outer;
				this.GroupName = groupName;
			}

			#region IEnumerable<AssortmentItem> Members

			/// <summary>
			/// Nothing is read until enumeration starts; each cluster's own group-name filter is
			/// reused, so items come cluster by cluster in list order and are matched ignoring
			/// case.
			/// </summary>
			public IEnumerator<AssortmentItem> GetEnumerator()
			{
				foreach( AssortmentCluster cluster in clusters )
				{
					foreach( AssortmentItem item in cluster.ItemByGroupName( GroupName ) )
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
