/*
 * Builds a three-level assortment (clusters, then groups, then items) for a wizard from genome
 * value trees. MakeAssortment resets its outputs, takes the form, page and finish texts from the
 * first value, then for each value creates a Builder and walks ReadClusters, MakeGroups and
 * MakeItems. The Builder carries the current cluster and group down the walk and also a running
 * preview-image index that continues across values. Any exception discards everything built so far
 * and returns false.
 */
using System;
using System.Windows.Forms;

using melveLia.UI;
using melveLia.UI.KryptonWizard.Assortment;

namespace melveLia.Heroglyph.UI
{
	///<summary>
	/// load wizard assortment info 
	///</summary>
	public static class WizardAssortment
	{
		#region Builder
		/// <summary>
		/// Mutable cursor for one walk: Cluster and Group are set before descending and cleared
		/// afterwards.
		/// </summary>
		private class Builder
		{
			public Builder(AssortmentClusterCollection clusters, PresetImageProvider imageProvider, PresetImageList previewImageList)
			{
				Clusters = clusters;
				PreviewImageProvider = imageProvider;
				PreviewImageList = previewImageList;
			}
			internal AssortmentClusterCollection   Clusters;
			internal AssortmentCluster   Cluster;
			internal AssortmentGroup     Group;
			internal int            PreviewImageListIndex;
			internal PresetImageProvider PreviewImageProvider;
			internal PresetImageList     PreviewImageList;
		}
		#endregion

		#region WizardAssortment static methods
		/// <summary>
		/// The preview image provider is resolved only while it is still null, so the first value
		/// with an "images" key supplies it and later values reuse it through the ref parameters.
		/// Returns null when the value has no "clusters" key, which skips that value.
		/// </summary>
		private static Builder NewBuilder(WindowManager wm, melveLiaIntuiUiV1.IGenomeValue value, AssortmentClusterCollection clusters,
			ref PresetImageProvider previewImageProvider, ref PresetImageList previewImageList)
		{
			Builder builder = null;
			melveLiaIntuiUiV1.IGenomeValue gv = value;
			if (gv == null) { throw new NullReferenceException("IGenomeValue"); }
			if ((previewImageProvider == null) && gv.Exists("images"))
			{
				string refString = gv.ReadString("images");
				previewImageProvider = wm.PresetImageProvider(refString);
				if (previewImageProvider != null)
				{
					previewImageList = new PresetImageList(previewImageProvider, true);
                }
			}
			// If no usable "images" entry has produced a list by now, this throws, and
			// MakeAssortment's catch turns it into a false result.
			if (previewImageList == null) { throw new NullReferenceException("PresetImageList"); }
			if (gv.Exists("clusters"))
			{
				builder = new Builder(clusters, previewImageProvider, previewImageList);
			}
			return builder;
		}
		///<summary>
		/// Make a genomic IGenomeValue value array from EnumValues
		///</summary>
		private static melveLiaIntuiUiV1.IGenomeValue[] GenomeValueOf(WindowManager wm, EnumValues evalue)
		{
			// Wraps the single application value for the given enum key so the array overload can
			// be used.
			return new melveLiaIntuiUiV1.IGenomeValue[] {
				wm.ValuesApplication[evalue]
			};
		}
		///<summary>
		/// Make assortment from wm and EnumValues input
		///</summary>
		public static bool MakeAssortment(WindowManager wm, EnumValues value, AssortmentClusterCollection clusters, 
			out PresetImageProvider previewImageProvider, out PresetImageList previewImageList, ref WizardDescription description)
		{
			return MakeAssortment(wm, GenomeValueOf(wm, value), clusters, out previewImageProvider, out previewImageList, ref description);
		}
		///<summary>
		/// Make assortment from IGenomeValue values defaults.gv
		///</summary>
		public static bool MakeAssortment(WindowManager wm, melveLiaIntuiUiV1.IGenomeValue[] values, AssortmentClusterCollection clusters, 
			out PresetImageProvider previewImageProvider, out PresetImageList previewImageList, ref WizardDescription description)
		{
			// A caller-supplied description is kept; only keys present in the first value
			// overwrite its texts.
			if (description == null)
			{
				description = new WizardDescription(wm);
			}
			// Outputs and clusters are reset first, so nothing left over from an earlier call
			// survives.
			previewImageProvider = null;
			previewImageList = null;
			clusters.Clear();
			// Null or empty input returns true with an empty cluster collection.
			if ((values != null) && (values.Length > 0))
			{
				if (values[0].Exists("title"))
				{
					description.FormTitle = values[0].ReadString("title");
				}
				if (values[0].Exists("header"))
				{
					description.PageTitle = values[0].ReadString("header");
				}
				if (values[0].Exists("finish"))
				{
					description.FinishButtonText = values[0].ReadString("finish");
				}
				// Shared across values so preview indices keep counting, e.g. a first value adding
				// previews 0, 1 and 2 makes the next value start at 3.
				int previewImageListIndex = 0;
				try
				{
					foreach (melveLiaIntuiUiV1.IGenomeValue gv in values)
					{
						Builder builder = NewBuilder(wm, gv, clusters, ref previewImageProvider, ref previewImageList);
						if (builder != null)
						{
							builder.PreviewImageListIndex = previewImageListIndex;
							ReadClusters(builder, gv);
							previewImageListIndex = builder.PreviewImageListIndex;
						}
					}
				}
				catch (Exception exception)
				{
					// The partly built clusters and the preview outputs are discarded, so callers
					// never see half an assortment.
					WindowManager.HandleError(exception);
					clusters.Clear();
					previewImageProvider = null;
					previewImageList = null;
					return false;
				}
			}
			return true;
		}
		///<summary>
		/// Make assortment items
		///</summary>
		public static AssortmentItem MakeAssortmentItem(WizardAssortmentInfo inf)
		{
			return new AssortmentItem(inf.Text)
			{
				Object = inf,
				LargeImage = inf.LargeImage
			};
		}
		///<summary>
		/// Make WizardAssortmentInfo from genomic value
		///</summary>
		private static WizardAssortmentInfo MakeInfo(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
		{
			var res = new WizardAssortmentInfo();
			res.Text = value.ReadString("text");
			res.ImageName = value.ReadString("icon");
			res.PerformObjectType = value.ReadString("type");
			// A "param" directory is kept as a genome subtree owned by the info; otherwise the
			// parameter is read as a string.
			if (value.IsDir("param"))
			{
				melveLiaIntuiUiV1.IGenomeValue gv = value.GetValue("param");
				if (gv != null)
				{
					res.PerformObjectParam = gv;
				}
			}
			else
			{
				res.PerformObjectParam = value.ReadString("param");
			}
			return res;
		}
		///<summary>
		/// Make assortment items from genomic value
		///</summary>
		private static void MakeItems(Builder builder, melveLiaIntuiUiV1.IGenomeValue value, string clusterName, string groupName)
		{
			if (value.IsDir("items"))
			{
				melveLiaIntuiUiV1.IGenomeValue items = value.GetValue("items");
				if (items != null)
				{
					// Holds an info whose item has not been added yet, so the finally block
					// releases its subtree parameter only if an exception interrupts that item.
					WizardAssortmentInfo info = null;
					try
					{
						// Begin and Next move items over its child entries, and the reads below
						// apply to the current child; a false Begin means no items.
						if (items.Begin())
						{
							do
							{
								info = MakeInfo(builder, items);
								if (info != null)
								{
									string idString = items.ReadString("id");
									AssortmentItem item = MakeAssortmentItem(info);
									info.ClusterText = clusterName;
									info.GroupText = groupName;
									item.PresetCount = items.ReadInt32("PresetCount");
									item.FilterTags = items.ReadString("filtertags");
									// A preview is registered only with a provider, a non-empty id
									// and a "preview" key; each AddID is paired with the current
									// index, e.g. index 3 goes to this item and the counter
									// becomes 4.
									if (((builder.PreviewImageProvider != null) && !String.IsNullOrEmpty(idString)) && items.Exists("preview"))
									{
										builder.PreviewImageProvider.AddID(idString);
										item.PreviewImageIndex = builder.PreviewImageListIndex;
										builder.PreviewImageListIndex++;
										item.PreviewImageList = builder.PreviewImageList;
									}
									builder.Group.Items.Add(item);
									info = null;
								}
							}
							while (items.Next());
						}
					}
					finally
					{
						if (info != null && info.PerformObjectParam is melveLiaIntuiUiV1.IGenomeValue)
						{
							((melveLiaIntuiUiV1.IGenomeValue)info.PerformObjectParam).Dispose();
							info.PerformObjectParam = null;
						}
						// The iterator is released even when building an item fails.
						items.Dispose();
					}
				}
			}
			else
			{
				// The group is still added, just with no items.
				Protocol.TrackingWarn("no Dir 'items'");
			}
		}
		///<summary>
		/// Make assortment groups from genomic value
		///</summary>
		private static void MakeGroups(Builder builder, melveLiaIntuiUiV1.IGenomeValue value, string clusterName)
		{
			if (value.IsDir("groups"))
			{
				melveLiaIntuiUiV1.IGenomeValue groups = value.GetValue("groups");
				if (groups != null)
				{
					try
					{
						if (groups.Begin())
						{
							do
							{
								string groupText = groups.ReadString("text");
								AssortmentGroup group = new AssortmentGroup(groupText);
								// MakeItems adds to builder.Group, so it must be set first; it is
								// cleared again once the group is added.
								builder.Group = group;
								MakeItems(builder, groups, clusterName, groupText);
								builder.Cluster.Groups.Add(group);
								builder.Group = null;
							}
							while (groups.Next());
						}
					}
					finally
					{
						groups.Dispose();
					}
				}
			}
			else
			{
				Protocol.TrackingWarn("no Dir 'groups'");
			}
		}
		///<summary>
		/// Read all assortment cluster
		///</summary>
		private static void ReadClusters(Builder builder, melveLiaIntuiUiV1.IGenomeValue value)
		{
			// No "clusters" entry only logs a warning, and the cluster collection stays unchanged
			// for this value.
			melveLiaIntuiUiV1.IGenomeValue clusters = value.GetValue("clusters");
			if (clusters != null)
			{
				try
				{
					if (clusters.Begin())
					{
						do
						{
							string text = clusters.ReadString("text");
							AssortmentCluster cluster = new AssortmentCluster(text);
							builder.Cluster = cluster;
							MakeGroups(builder, clusters, text);
							builder.Cluster = null;
							// The cluster is added only after all its groups have been built.
							builder.Clusters.Add(cluster);
						}
						while (clusters.Next());
					}
				}
				finally
				{
					clusters.Dispose();
				}
			}
			else
			{
				Protocol.TrackingWarn("no Dir 'clusters'");
			}
		}
		#endregion
	} // static class WizardAssortment
} // namespace melveLia.Heroglyph.UI
