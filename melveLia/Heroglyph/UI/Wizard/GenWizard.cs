using System;
using System.ComponentModel;

using melveLia.UI.KryptonWizard;
using melveLia.UI.KryptonWizard.Assortment;

namespace melveLia.Heroglyph.UI.Wizard
{
	/// <summary>
	/// The generic wizard: fills its assortment page with the collection the engine names
	/// (clusters, groups and items, each item a job to perform) and hands out the chosen item.
	/// </summary>
	public class GenWizard : WizardComponent
	{
		private PresetImageProvider mPreviewImageProvider;
		private PresetImageList mPreviewImageList;
		private WizardDescription mDescription;

		public GenWizard()
		{
		}

		public GenWizard(IContainer container)
			: base(container)
		{
		}

		[Browsable(false)]
		public WindowManager WindowManager { get; set; }

		/// <summary>The engine value that holds the collection.</summary>
		public EnumValues Assortment { get; set; }

		[Browsable(false)]
		public AssortmentWizardPage AssortmentPage { get; set; }

		public WizardDescription Description
		{
			get { return mDescription ?? (mDescription = new WizardDescription(WindowManager)); }
		}

		/// <summary>Fills the page; false when there is nothing to choose from.</summary>
		public bool GenerateAssortments()
		{
			DiscardPreviews();
			// Without the engine's collection there is nothing to choose from.
			if (AssortmentPage == null || WindowManager == null || Assortment == EnumValues.Unknown ||
				!WindowManager.ValuesApplication[Assortment].Exists("clusters"))
				return false;
			WizardDescription description = Description;
			WizardAssortment.MakeAssortment(WindowManager, Assortment, AssortmentPage.Clusters,
				out mPreviewImageProvider, out mPreviewImageList, ref description);
			return AssortmentPage.Clusters.Count > 0;
		}

		public WizardAssortmentInfo SelectedItemInfo
		{
			get
			{
				AssortmentItem item = AssortmentPage == null ? null : AssortmentPage.SelectedItem;
				return item == null ? null : item.Object as WizardAssortmentInfo;
			}
		}

		/// <summary>The chosen item with the items of its group and its place among them.</summary>
		public WizardAssortmentPerformInfo GetPerformInfo()
		{
			WizardAssortmentPerformInfo info = new WizardAssortmentPerformInfo();
			info.SelectedInfo = SelectedItemInfo;
			AssortmentItem item = AssortmentPage == null ? null : AssortmentPage.SelectedItem;
			if (item != null && item.Group != null) {
				info.GroupInfos = new WizardAssortmentInfo[item.Group.Items.Count];
				for (int i = 0; i < info.GroupInfos.Length; i++) {
					info.GroupInfos[i] = item.Group.Items[i].Object as WizardAssortmentInfo;
					if (item.Group.Items[i] == item)
						info.PresetIndex = i;
				}
			}
			return info;
		}

		void DiscardPreviews()
		{
			if (mPreviewImageList != null)
				((IDisposable)mPreviewImageList).Dispose();
			if (mPreviewImageProvider != null)
				mPreviewImageProvider.Dispose();
			mPreviewImageList = null;
			mPreviewImageProvider = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DiscardPreviews();
			base.Dispose(disposing);
		}
	}
}
