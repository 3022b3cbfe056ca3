/*
 * Shows a wizard page that lets the user pick an assortment item: a tree of clusters on the left,
 * a grouped list of the chosen cluster's items (or of all clusters) in the middle, and an optional
 * info panel on the right. OnActivated builds the tag list, the tree and the per-cluster counts;
 * selecting a tree node rebuilds the list, and selecting a list item updates the wizard's Next
 * button, the preview and, after a timer delay, the info control. The Filter property narrows both
 * the counts in the tree and the items in the list, and it only triggers a rebuild while a
 * navigation is attached between OnActivated and OnDeactivated. Counts are exposed through
 * PresetTotalCount and PresetAvailCount, whose setters raise events only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;

namespace melveLia.UI.KryptonWizard.Assortment
{
	public partial class AssortmentWizardPage : System.Windows.Forms.UserControl, IPage
	{
		#region Private members.

		private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
		private AssortmentClusterCollection mClusters = new AssortmentClusterCollection();
		private Size mLargeImageSize = new Size(32, 32);
		private Size mSmallImageSize = new Size(16, 16);
		/// <summary>
		/// Maps each filter tag in lower case to the spelling first seen for it; rebuilt by
		/// BuildTagList on every activation.
		/// </summary>
		private Dictionary<string, string> mFilterTags = new Dictionary<string, string>();
		private string mRootText = "All";
		private bool mAutoEnableNextIfSelected = true;
		private bool mPerformNextViaDoubleClick = true;
		/// <summary>
		/// Compared with != in the Filter setter, so assigning an equal filter causes no rebuild.
		/// </summary>
		private AssortmentFilter mFilter = default(AssortmentFilter);
		private WizardComponent mWizard;
		/// <summary>
		/// Non-null only between OnActivated and OnDeactivated; the Filter setter uses it to decide
		/// whether to rebuild the views at once.
		/// </summary>
		private INavigation Navigation;
		private AssortmentCluster mSelectedCluster;
		/// <summary>
		/// Parent of all cluster nodes; it has no Tag, so selecting it leaves SelectedCluster null
		/// and the list shows every cluster.
		/// </summary>
		private System.Windows.Forms.TreeNode mRootTreeNode;
		/// <summary>
		/// Set first in Control_Disposed so that the InfoControl and HeaderControl setters skip
		/// layout calls on a control being torn down.
		/// </summary>
		private bool Disposing;
		private Control mInfoControl;
		private Control mHeaderControl;
		private int mPresetTotalCount;
		private int mPresetAvailCount;

		#endregion

		#region public methods

		public AssortmentWizardPage()
		{
            InitializeComponent();

            // Cleanup runs from the Disposed event instead of the designer's Dispose override.
            this.Disposed += new EventHandler(Control_Disposed);
		}

		private void Control_Disposed(object sender, EventArgs e)
		{
			// Must come before InfoControl = null below, because that setter checks this flag
			// before suspending and resuming layout.
			Disposing = true;
			Clusters.Dispose();
			SelectedCluster = null;
			Wizard = null;
			// Goes through the setter, which disposes the current info control and puts the
			// placeholder back.
			InfoControl = null;

			// Clearing the events means no outside handler is called by anything that still runs
			// after disposal.
			SelectedItemChanged = null;
			InfoPageVisibleChanged = null;
			OpenInfoControl = null;
			CloseInfoControl = null;
			PresetTotalCountChanged = null;
			PresetAvailCountChanged = null;
			FilterTagsChanged = null;
			FilterMatch = null;
		}

		/// <summary>
		/// Gibt die Seite zurück, auf der dieses UsrControl liegt.
		/// </summary>
		private ComponentFactory.Krypton.Navigator.KryptonPage KryptonPage
		{
			get
			{
				// Null when the page is not hosted directly in a navigator page, in which case
				// PageTitle reads as "" and ignores writes.
				ComponentFactory.Krypton.Navigator.KryptonPage pg = Parent as ComponentFactory.Krypton.Navigator.KryptonPage;
				return pg;
			}
		}

		/// <summary>
		/// Tritt ein, wenn eine andere Dekorations-Kategorie selektiert wurde.
		/// </summary>
		[System.ComponentModel.Category("Status")]
		public event System.EventHandler SelectedItemChanged;

		/// <summary>
		/// Führt zum Auslösen des SelectedItemChanged-Ereignisses.
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnSelectedItemValueChanged(EventArgs e)
		{
			if (this.SelectedItemChanged != null)
				this.SelectedItemChanged(this, e);
		}

		/// <summary>
		/// Tritt ein, wenn die Sichtbarkeit der InfoPage geändert wurde.
		/// </summary>
		[System.ComponentModel.Category("InfoControl")]
		public event System.EventHandler InfoPageVisibleChanged;

		/// <summary>
		/// Führt zum Auslösen des InfoPageVisibleChanged-Ereignisses.
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnInfoPageVisibleChanged(EventArgs e)
		{
			if (this.InfoPageVisibleChanged != null)
				this.InfoPageVisibleChanged(this, e);
		}

		/// <summary>
		/// Tritt ein, wenn das InfoControl angezeigt wird.
		/// </summary>
		[System.ComponentModel.Category("InfoControl")]
		public event System.EventHandler OpenInfoControl;

		public virtual void OnOpenInfoControl(EventArgs e)
		{
			if (this.OpenInfoControl != null)
				this.OpenInfoControl(this, e);
		}

		/// <summary>
		/// Tritt ein, wenn das InfoControl nicht mehr gebraucht wird.
		/// </summary>
		[System.ComponentModel.Category("InfoControl")]
		public event System.EventHandler CloseInfoControl;

		public virtual void OnCloseInfoControl(EventArgs e)
		{
			if (this.CloseInfoControl != null)
				this.CloseInfoControl(this, e);
		}

		[System.ComponentModel.Category("InfoControl")]
		[System.ComponentModel.Description("Switch-Icon zum Ein/Ausblenden des InfoControls anzeigen")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(typeof(bool), "false")]
		public bool InfoPageSwitcher
		{
			// Backed directly by the button's visibility; the designer starts it hidden.
			get { return this.showInfoButton.Visible; }
			set { this.showInfoButton.Visible = value; }
		}

		/// <summary>
		/// Gibt den Wert an, ob die InfoPage eingeblendet ist.
		/// </summary>
		[System.ComponentModel.Category("InfoControl")]
		[System.ComponentModel.DefaultValue(typeof(bool), "false")]
		[System.ComponentModel.Browsable(true)]
		public bool InfoPageVisible
		{
			// The panel flag is stored inverted: visible means Panel2 is not collapsed.
			get { return !this.infoSplitContainer.Panel2Collapsed; }
			set 
			{
				// From here on, value holds the wanted collapsed state; for example, setting true
				// yields false, which expands Panel2 and shows the right-pointing icon.
				value = !value;
				if (this.infoSplitContainer.Panel2Collapsed != value)
				{
					this.infoSplitContainer.Panel2Collapsed = value;
					if (value)
						showInfoButton.Values.Image = melveLia.UI.KryptonWizard.Properties.Resources.ShowLeftInfo16;
					else 
						showInfoButton.Values.Image = melveLia.UI.KryptonWizard.Properties.Resources.ShowRightInfo16;

					// Runs only when the state really changed, so the info control is opened or
					// closed and the event fires once per switch.
					UpdateInfoControl();
					OnInfoPageVisibleChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gibt das Info-Control an, das rechts neben den Dekorationskategorien angezeigt wird.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control InfoControl
		{
			get
			{
				return mInfoControl;
			}
			set
			{
				// The page owns the info control: a replaced control is removed and disposed, and
				// the placeholder label takes its place while nothing else is set.
				if (mInfoControl != value)
				{
					// Den eigenen Platzhalter entfernen.
					if (!Disposing)
						this.infoSplitContainer.Panel2.SuspendLayout();
					if (mInfoControl != null)
					{
						this.infoSplitContainer.Panel2.Controls.Remove(mInfoControl);
						mInfoControl.Dispose();
						AddInfoControl(this.defaultInfoControl);
					}
					mInfoControl = value;
					if (mInfoControl != null)
					{
						// Kept hidden while it is added inside the suspended layout and shown only
						// after ResumeLayout, so it appears at its final position.
						mInfoControl.Visible = false;
						// Also removes the placeholder that was just re-added when an old control
						// was swapped for a new one.
						this.infoSplitContainer.Panel2.Controls.Remove(this.defaultInfoControl);
						AddInfoControl(mInfoControl);
					}
					if (!Disposing)
					{
						// Den User-Control in die SplitterPanel einfügen
						// und es an den Benutzer anzeigen.
						this.infoSplitContainer.Panel2.ResumeLayout(true);
						if (mInfoControl != null)
							mInfoControl.Visible = true;
					}
				}
			}
		}

		[System.ComponentModel.Category("InfoControl")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(typeof(int), "120")]
		public int InfoControlWidth
		{
			get
			{
				// Includes the splitter bar; with a width of 430 and a splitter distance of 260
				// this returns 170.
				return this.infoSplitContainer.Width - this.infoSplitContainer.SplitterDistance;
			}
			set
			{
				// The width is measured from the right edge, so 120 on a 430-pixel container puts
				// the splitter at 310.
				this.infoSplitContainer.SplitterDistance = this.infoSplitContainer.Width - value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public Control HeaderControl
		{
			get
			{
				return mHeaderControl;
			}
			set
			{
				// Unlike InfoControl, a replaced header control is only removed, not disposed.
				if (mHeaderControl != value)
				{
					System.Windows.Forms.Control panel = this.infoSplitContainer.Panel1;
					if (!Disposing)
						panel.SuspendLayout();

					if (mHeaderControl != null)
						panel.Controls.Remove(mHeaderControl);

					mHeaderControl = value;

					if (mHeaderControl != null)
					{
						// Docked at the top of the list panel, above the table with the content
						// label and list.
						mHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
						panel.Controls.Add(mHeaderControl);
					}

					if (!Disposing)
						panel.ResumeLayout(true);
				}
			}
		}

		/// <summary>
		/// Gibt die Clusterkollektion an.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Assortment")]
		public AssortmentClusterCollection Clusters
		{
			get
			{
				return mClusters;
			}
		}

		/// <summary>
		/// Gibt die selektierte Dekoration an.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Assortment")]
		public AssortmentItem SelectedItem
		{
			get
			{
				System.Windows.Forms.ListViewItem item = null;

				// The designer sets MultiSelect to false, so at most one item is selected and the
				// first one is the selection.
				if (this.listView.SelectedItems.Count > 0)
					item = this.listView.SelectedItems[0];

				if (item != null)
					return item.Tag as AssortmentItem;

				return null;
			}
		}

		/// <summary>
		/// Gibt den selektierten Cluster an.
		/// </summary>
		public AssortmentCluster SelectedCluster
		{
			get
			{
				return this.mSelectedCluster;
			}
			private set
			{
				this.mSelectedCluster = value;
			}
		}

		/// <summary>
		/// Gibt die Größe der großen Symbole in den Dekorationskategorien an.
		/// </summary>
		[System.ComponentModel.Category("Assortment")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Size), "32;32")]
		public Size LargeImageSize
		{
			get
			{
				return this.mLargeImageSize;
			}
			set
			{
				this.mLargeImageSize = value;
			}
		}

		/// <summary>
		/// Gibt die Größe der kleinen Symbole in den Dekorationskategorien an.
		/// </summary>
		[System.ComponentModel.Category("Assortment")]
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Size), "16;16")]
		public Size SmallImageSize
		{
			get
			{
				return this.mSmallImageSize;
			}
			set
			{
				this.mSmallImageSize = value;
			}
		}

		[System.ComponentModel.DefaultValue("All")]
		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.Category("Assortment")]
		public string RootText
		{
			get
			{
				return mRootText;
			}
			set
			{
				mRootText = value;
				// Updates the existing root node directly, so the tree need not be rebuilt for a
				// new caption.
				if (mRootTreeNode != null)
					mRootTreeNode.Text = mRootText;
			}
		}

		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.Category("Assortment")]
		[System.ComponentModel.DefaultValue("Category")]
		public string CategoryText
		{
			get
			{
				return this.categoryLabel.Text;
			}
			set
			{
				this.categoryLabel.Text = value;
			}
		}

		[System.ComponentModel.Category("Assortment")]
		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.DefaultValue("Content")]
		public string ContentText
		{
			get
			{
				return this.contentLabel.Text;
			}
			set
			{
				this.contentLabel.Text = value;
			}
		}

		[System.ComponentModel.Category("Assortment")]
		[System.ComponentModel.DefaultValue(true)]
		public bool CategoryVisible
		{
			get
			{
				return !this.splitContainer.Panel1Collapsed;
			}
			set
			{
				// Stored inverted in the split container, as with ContentVisible below.
				this.splitContainer.Panel1Collapsed = !value;
			}
		}

		[System.ComponentModel.Category("Assortment")]
		[System.ComponentModel.DefaultValue(true)]
		public bool ContentVisible
		{
			get
			{
				return !this.splitContainer.Panel2Collapsed;
			}
			set
			{
				this.splitContainer.Panel2Collapsed = !value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public int PresetTotalCount
		{
			get
			{
				return this.mPresetTotalCount;
			}
			set
			{
				// Raises the event only on a real change; UpdateTreeNodeExtentens writes this on
				// every refresh.
				if (mPresetTotalCount != value)
				{
					mPresetTotalCount = value;
					OnPresetTotalCountChanged(EventArgs.Empty);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PresetAvailCount
		{
			get
			{
				return this.mPresetAvailCount;
			}
			set
			{
				if (mPresetAvailCount != value)
				{
					mPresetAvailCount = value;
					OnPresetAvailCountChanged(EventArgs.Empty);
				}
			}
		}

		[System.ComponentModel.Category("Status")]
		public event EventHandler PresetTotalCountChanged;

		public virtual void OnPresetTotalCountChanged(EventArgs e)
		{
			if (this.PresetTotalCountChanged != null)
				this.PresetTotalCountChanged(this, e);
		}

		[System.ComponentModel.Category("Status")]
		public event EventHandler PresetAvailCountChanged;

		public virtual void OnPresetAvailCountChanged(EventArgs e)
		{
			if (this.PresetAvailCountChanged != null)
				this.PresetAvailCountChanged(this, e);
		}

		[System.ComponentModel.Category("Status")]
		public event EventHandler FilterTagsChanged;

		public virtual void OnFilterTagsChanged(EventArgs e)
		{
			if (this.FilterTagsChanged != null)
				this.FilterTagsChanged(this, e);
		}

		public IEnumerable<string> FilterTags
		{
			get
			{
				// Yields the lower-case keys, so tags that differ only in case appear once.
				return this.mFilterTags.Keys;
			}
		}

		/// <summary>
		/// Passed to FilterMatch handlers, which set Match to accept an item that the built-in
		/// pattern search rejected.
		/// </summary>
		public class FilterMatchArgs : EventArgs
		{
			public bool Match { get; set; }
			public AssortmentItem Item { get; set; }
			public string[] IncludePatterns { get; set; }

			/// <summary>
			/// Case-insensitive substring search that slides the pattern over the text and compares
			/// from its last character backwards. For pattern "em" and text "Item", max is 2;
			/// positions 0 and 1 fail on the first comparison, position 2 matches 'm' then 'e', j
			/// drops to -1 and the result is true. A pattern longer than the text gives max below
			/// zero and false; an empty pattern returns true at position 0.
			/// </summary>
			public static bool MatchString(string pattern, string text)
			{
				int max = text.Length - pattern.Length;
				if (max >= 0)
				{
					for (int i = 0; i <= max; i++)
					{
						int j = pattern.Length;
						while (--j >= 0)
							if (char.ToLower(pattern[j]) != char.ToLower(text[i + j]))
								break;

						if (j < 0)
							return true;
					}
				}
				return false;
			}

			/// <summary>
			/// True as soon as any one pattern occurs in the text; an empty array gives false.
			/// </summary>
			public static bool MatchString(string[] patterns, string text)
			{
				foreach (string p in patterns)
				{
					if (MatchString(p, text))
						return true;
				}
				return false;
			}
		}

		public event EventHandler<FilterMatchArgs> FilterMatch;

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AssortmentFilter Filter
		{
			get
			{
				return this.mFilter;
			}
			set
			{
				// The rebuild only happens while the page is active; otherwise the new filter is
				// simply stored and applied by the next OnActivated.
				if (this.mFilter != value)
				{
					this.mFilter = value;
					if (this.Navigation != null)
					{
						// Counts come first, then the list, then a delayed info update and the
						// selection notifications, because rebuilding the list clears the
						// selection.
						UpdateTreeNodeExtentens();
						BuildListViewItems();
						StartDelayedUpdateInfoControl();
						OnSelectedIndexChanged();
					}
				}
			}
		}

		/// <summary>
		/// Gibt den Wizard an.
		/// </summary>
		[System.ComponentModel.Category("Wizard")]
		public WizardComponent Wizard
		{
			get
			{
				return mWizard;
			}
			set
			{
				this.mWizard = value;
			}
		}

		/// <summary>
		/// Gibt den Status der Navigationsknöpfe in diese Seite an.
		/// </summary>
		[System.ComponentModel.Category("Wizard")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageNavigationStatus PageNavigationStatus
		{
			get
			{
				return this.mNavigationStatus;
			}
		}

		/// <summary>
		/// Gibt den Titel der Seite an.
		/// </summary>
		[System.ComponentModel.Category("Wizard")]
		public string PageTitle
		{
			get
			{
				ComponentFactory.Krypton.Navigator.KryptonPage pg = KryptonPage;
				if (pg != null)
					return pg.TextTitle;

				return "";
			}
			set
			{
				ComponentFactory.Krypton.Navigator.KryptonPage pg = KryptonPage;
				if (pg != null)
					pg.TextTitle = value;
			}
		}

		/// <summary>
		/// Gibt eine Dekoration mit dem angegebenen Namen der Gruppe zurück.
		/// </summary>
		/// <param name="groupName">Name der Dekorationsgruppe.</param>
		/// <returns>Falls vorhanden eine Dekoration.</returns>
		public IEnumerable<AssortmentItem> ItemByGroupName(string groupName)
		{
			// Searches only the selected cluster; with the root node selected it searches every
			// cluster.
			if (this.SelectedCluster != null)
				return this.SelectedCluster.ItemByGroupName(groupName);
			else
				return this.Clusters.ItemByGroupName(groupName);
		}

		#region IPage Member

		public void OnActivated(INavigation navi)
		{
            BuildTagList(); // vor Navigation, da Eventhandler augelöst werden.
			// Handlers of FilterTagsChanged raised by BuildTagList may set Filter; while
			// Navigation is still null that only stores the filter, and the calls below then apply
			// it once.
			this.Navigation = navi;
			this.largeIconViewNavigatorButtonSpecs.Navigation = navi;
			// Takes over the view chosen through the navigator's button specs.
			this.listView.View = this.largeIconViewNavigatorButtonSpecs.View;

			// Runs before BuildTreeViewItems, which recomputes the extents again once the new
			// nodes exist.
			this.UpdateTreeNodeExtentens();
			this.BuildTreeViewItems();
			this.UpdateWizardNavigation();
		}

		public void OnDeactivated(INavigation navi)
		{
			// After this, Filter changes are stored without touching the tree or the list until
			// the next activation.
			this.largeIconViewNavigatorButtonSpecs.Navigation = null;
			this.Navigation = null;
		}

		/// <summary>
		/// Bestätigt den zuletzt vorgenommenen Auswahl des Anwenders
		/// </summary>
		/// <returns>Gibt <B>true</B> wenn der vorgenommene Prozess fortgeführt werden kann oder <b>false</b> falls ein Fehler 
		/// den vorgenommenen Prozess unterbricht. Der ggf. gerade aktuelle Assistent wird nicht verlassen.</returns>
		public bool Apply()
		{
			return true;
		}

		/// <summary>
		/// Einzelne Auswahl des Anwenders rückgängig machen.
		/// </summary>
		public void Undo()
		{
		}

		#endregion

		/// <summary>
		/// Appends two sample clusters to whatever Clusters already holds; it does not clear the
		/// collection.
		/// </summary>
		public void MakeDemoAssortment()
        {
            AssortmentItem itemA = new AssortmentItem("Item A", melveLia.UI.KryptonWizard.Properties.Resources.NavBack16);
            AssortmentItem itemB = new AssortmentItem("Item B", melveLia.UI.KryptonWizard.Properties.Resources.NavCancel16);
            AssortmentItem itemC = new AssortmentItem("Item C", melveLia.UI.KryptonWizard.Properties.Resources.NavFinish16);
            AssortmentItem itemD = new AssortmentItem("Item D", melveLia.UI.KryptonWizard.Properties.Resources.NavNext16);

            AssortmentGroup groupA = new AssortmentGroup("Group A");
            AssortmentGroup groupB = new AssortmentGroup("Group B");
            AssortmentGroup groupC = new AssortmentGroup("Group C");

            groupA.Items.Add(itemA);
            groupA.Items.Add(itemB);
            groupB.Items.Add(itemC);
            groupC.Items.Add(itemD);

            AssortmentCluster clusterA = new AssortmentCluster("Cluster A");
            clusterA.Groups.Add(groupA);
            clusterA.Groups.Add(groupB);

            AssortmentCluster clusterB = new AssortmentCluster("Cluster B");
            clusterB.Groups.Add(groupC);

            this.Clusters.Add(clusterA);
            this.Clusters.Add(clusterB);
        }

        #endregion

        #region Build Tree/ListView functions

        private void BuildTreeViewItems()
		{
			System.Windows.Forms.TreeNode selNode = null;
			treeView.Nodes.Clear();

			// The root node is rebuilt on each call, so RootText changes before activation are
			// picked up here.
			mRootTreeNode = new System.Windows.Forms.TreeNode(this.mRootText);
			foreach (AssortmentCluster cluster in Clusters)
			{
				System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(cluster.Text);
				TreeNodeExtent ext = new TreeNodeExtent();
				ext.Cluster = cluster;
				node.Tag = ext;

				// Reference comparison keeps the previously chosen cluster selected when the tree
				// is rebuilt.
				if (object.ReferenceEquals(SelectedCluster, cluster))
					selNode = node;

				mRootTreeNode.Nodes.Add(node);
			}
			treeView.Nodes.Add(mRootTreeNode);

			UpdateTreeNodeExtentens();

			treeView.ExpandAll();
            // Without a previously selected cluster the root node is chosen, which lists items of
            // all clusters.
            if (selNode == null)
                selNode = mRootTreeNode;

			if (selNode != null)
				treeView.SelectedNode = selNode;
		}

		/// <summary>
		/// Per-cluster data stored in a tree node's Tag: the cluster itself, the summed preset
		/// count of its items that pass the filter, and the summed count of all its items, both
		/// read by treeView_DrawNode.
		/// </summary>
		private class TreeNodeExtent
		{
			public AssortmentCluster Cluster;
			public int PresetCount;
			public int PresetTotalCount;
		}

		private System.Windows.Forms.ListViewItem MakeListViewItem(AssortmentItem item)
		{
			System.Windows.Forms.ImageList largeImageList = listView.LargeImageList;
			System.Windows.Forms.ImageList smallImageList = listView.SmallImageList;
			System.Windows.Forms.ListViewItem ltvi = new System.Windows.Forms.ListViewItem();
			ltvi.Tag = item;
			ltvi.Text = item.Text;
			// Items with more than one preset show the count on a second line, for example "Item
			// A\n(3)".
			if (item.PresetCount > 1)
				ltvi.Text = string.Format("{0}\n({1})", item.Text, item.PresetCount);

			if (item.LargeImage != null && largeImageList != null)
			{
				// The index is the count before the add, so it points at the image added next; the
				// same image goes into both lists so one index is valid for large and small views.
				ltvi.ImageIndex = largeImageList.Images.Count;
				largeImageList.Images.Add(item.LargeImage);
				smallImageList.Images.Add(item.LargeImage);
			}
			return ltvi;
		}

		private System.Windows.Forms.ListViewGroup MakeListViewGroup(AssortmentGroup group)
		{
			System.Windows.Forms.ListViewGroup ltvg = new System.Windows.Forms.ListViewGroup(group.Text);
			return ltvg;
		}

		/// <summary>
		/// Whole-string comparison ignoring case under the current culture, unlike the substring
		/// search used for patterns.
		/// </summary>
		private bool MatchFullString(string txt, string[] tokens)
		{
			foreach (string s in tokens)
				if (string.Equals(txt, s, StringComparison.CurrentCultureIgnoreCase))
					return true;

			return false;
		}

		/// <summary>
		/// The tag filter and the pattern filter must both pass when both are set; within each, one
		/// hit is enough. For tags ["Red"], patterns ["item"] and an item with tags "blue; red" and
		/// text "Item A", two filters are used, both match, and 2 &gt;= 2 gives true. With no tags
		/// and no patterns every item passes.
		/// </summary>
		private bool IsFilterMatching(AssortmentItem item)
		{
			int numberOfFilterUsed = 0;
			int numberOfFilterMatched = 0;

			bool bHasIncludePatterns = mFilter.IncludePatterns != null && mFilter.IncludePatterns.Length > 0;
			bool bHasIncludeTags = mFilter.IncludeTags != null && mFilter.IncludeTags.Length > 0;

			if (bHasIncludePatterns == false && bHasIncludeTags == false)
				return true;

			if (bHasIncludeTags)
			{
				numberOfFilterUsed++;
				// An item without tags can never pass an active tag filter.
				if (string.IsNullOrEmpty(item.FilterTags))
					return false;

				// Item tags are a semicolon-separated list whose entries are trimmed before
				// comparison.
				foreach (string s in item.FilterTags.Split(';'))
				{
					string txt = s.Trim();
					bool match = MatchFullString(txt, mFilter.IncludeTags);
					if (match)
					{
						numberOfFilterMatched++;
						break;
					}
				}
			}

			if (bHasIncludePatterns)
			{
				numberOfFilterUsed++;
				if (FilterMatchArgs.MatchString(mFilter.IncludePatterns, item.Text))
				{
					numberOfFilterMatched++;
				}
				else if (FilterMatch != null)
				{
					FilterMatchArgs args = new FilterMatchArgs();
					args.IncludePatterns = mFilter.IncludePatterns;
					args.Item = item;
					FilterMatch(this, args);
					if (args.Match)
						numberOfFilterMatched++;
				}
			}

			return numberOfFilterMatched >= numberOfFilterUsed;
		}

		/// <summary>
		/// Adds the cluster's matching items to the list and returns their summed preset count,
		/// with each item counting at least 1; a PresetCount of 0 adds 1, one of 3 adds 3.
		/// </summary>
		private int BuildListViewItemGroups(AssortmentCluster cluster, Dictionary<string, ListViewGroup> groupDic)
		{
			int presetAvailCount = 0;
			foreach (AssortmentGroup group in cluster.Groups)
			{
				ListViewGroup lvg;
				// Groups are shared by caption, so same-named groups from different clusters merge
				// into one list group when all clusters are shown.
				if (groupDic.ContainsKey(group.Text))
				{
					lvg = groupDic[group.Text];
				}
				else
				{
					lvg = MakeListViewGroup(group);
					groupDic.Add(group.Text, lvg);
					// The list group is added even if no item of the group passes the filter.
					listView.Groups.Add(lvg);
				}
				foreach (AssortmentItem item in group.Items)
				{
					if (this.IsFilterMatching(item))
					{
						ListViewItem lvi = MakeListViewItem(item);
						lvg.Items.Add(lvi);
						listView.Items.Add(lvi);
						presetAvailCount += Math.Max(item.PresetCount, 1);
					}
				}
			}
			return presetAvailCount;
		}

		private void BuildListViewItems()
		{
			Dictionary<string, ListViewGroup> groupDic = new Dictionary<string, ListViewGroup>();
			// Fresh image lists are made on every rebuild with the current image sizes, since
			// MakeListViewItem only appends to them.
			ImageList largeImageList = new ImageList();
			ImageList smallImageList = new ImageList();
			largeImageList.ImageSize = mLargeImageSize;
			largeImageList.ColorDepth = ColorDepth.Depth32Bit;
			smallImageList.ImageSize = mSmallImageSize;
			smallImageList.ColorDepth = ColorDepth.Depth32Bit;
			// Clearing the items also clears the selection, so callers update navigation and the
			// info control afterwards.
			listView.Items.Clear();
			listView.Groups.Clear();
			listView.LargeImageList = largeImageList;
			listView.SmallImageList = smallImageList;

			if (SelectedCluster != null)
			{
				// The setter raises PresetAvailCountChanged only if the sum differs from the last
				// build.
				PresetAvailCount = BuildListViewItemGroups(SelectedCluster, groupDic);
			}
			else
			{
				int presetAvailCount = 0;
				foreach (AssortmentCluster cluster in Clusters)
				{
					presetAvailCount += BuildListViewItemGroups(cluster, groupDic);
				}

				PresetAvailCount = presetAvailCount;
			}
		}

		#endregion 

		#region build active filter tags
		
		private void SelectedClusterFromTreeView()
		{
			AssortmentCluster cluster = null;

			System.Windows.Forms.TreeNode node = treeView.SelectedNode;
			if (node != null && node.Tag != null)
			{
				// Cluster nodes always carry a TreeNodeExtent, so the cast holds for every node
				// with a Tag; the root has none.
				TreeNodeExtent ext = (TreeNodeExtent)node.Tag;
				cluster = ext.Cluster;
			}
			SelectedCluster = cluster;
		}

		private void BuildTagList()
		{
			mFilterTags.Clear();

			foreach (AssortmentCluster cluster in Clusters)
			{
				foreach (AssortmentGroup group in cluster.Groups)
				{
					foreach (AssortmentItem item in group.Items)
					{
						if (string.IsNullOrEmpty(item.FilterTags) == false)
						{
							foreach (string s in item.FilterTags.Split(';'))
							{
								string txt = s.Trim();
								// Keys are compared in lower case, so "Red" and "red" count as one
								// tag and the first spelling is kept as the value; for "Red; red
								// ;BLUE" the keys are "red" and "blue".
								if (mFilterTags.ContainsKey(txt.ToLower()) == false)
									mFilterTags.Add(txt.ToLower(), txt);
							}
						}
					}
				}
			}

			OnFilterTagsChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Recomputes both counts of one cluster and reports whether either changed. For items with
		/// preset counts 0, 2 and 1 the total is 1 + 2 + 1 = 4; if only the item with 2 passes the
		/// filter, PresetCount becomes 2 and the node is drawn as "2 / 4".
		/// </summary>
		private bool UpdateTreeNodeExtent(TreeNodeExtent ext)
		{
			bool bChanged = false;
			int presetCount = 0;
			int presetTotalCount = 0;

			foreach (AssortmentGroup group in ext.Cluster.Groups)
			{
				foreach (AssortmentItem item in group.Items)
				{
					// Items with a preset count of 0 or less still count as one preset.
					int pc = Math.Max(item.PresetCount, 1);
					presetTotalCount += pc;
					if (IsFilterMatching(item))
						presetCount += pc;
				}
			}

			if (ext.PresetTotalCount != presetTotalCount)
			{
				bChanged = true;
				ext.PresetTotalCount = presetTotalCount;
			}

			if (ext.PresetCount != presetCount)
			{
				bChanged = true;
				ext.PresetCount = presetCount;
			}

			return bChanged;
		}

		/// <summary>
		/// Refreshes every cluster node and repaints the tree only if some count changed, because
		/// the counts are drawn by treeView_DrawNode.
		/// </summary>
		private void UpdateTreeNodeExtentens()
		{
			bool bInvalidate = false;

			if (mRootTreeNode != null)
			{
				int totalPresetCount = 0;
				foreach (System.Windows.Forms.TreeNode node in mRootTreeNode.Nodes)
				{
					TreeNodeExtent ext = (TreeNodeExtent)node.Tag;

					if (UpdateTreeNodeExtent(ext))
						bInvalidate = true;

					// PresetTotalCount is the sum of the filtered counts of all clusters, not of
					// their unfiltered totals.
					totalPresetCount += ext.PresetCount;
				}
				this.PresetTotalCount = totalPresetCount;
			}

			if (bInvalidate)
				this.treeView.Invalidate();
		}

		private void UpdateTreeViewVisible()
		{
			// Collapses the category pane when there are no clusters (the root node's children,
			// which are built only once the page is activated, after its Load).
			bool bCollapsed = Clusters.Count == 0;
			if (this.splitContainer.Panel1Collapsed != bCollapsed)
			{
				this.splitContainer.Panel1Collapsed = bCollapsed;
			}
		}

		#endregion

		#region wizard navigation and info control functions

		private void UpdateWizardNavigation()
		{
			// The field starts as true and is not changed in this class, so Next follows whether a
			// list item is selected.
			if (mAutoEnableNextIfSelected)
				this.PageNavigationStatus.NextEnabled = this.SelectedItem != null ? ComponentFactory.Krypton.Toolkit.InheritBool.True : ComponentFactory.Krypton.Toolkit.InheritBool.False;
		}

		private void UpdateInfoControl()
		{
			// The info control is requested only while the right panel is shown and an item is
			// selected.
			if (!this.infoSplitContainer.Panel2Collapsed && listView.SelectedItems.Count > 0)
			{
				OnOpenInfoControl(EventArgs.Empty);
			}
			else
			{
				// for automatic closing set CloseInfoControl = null.
				if (InfoControl != null)
				{
					// With a CloseInfoControl handler the host decides what to do; without one the
					// setter disposes the control and restores the placeholder.
					if (CloseInfoControl != null)
						OnCloseInfoControl(EventArgs.Empty);
					else
						InfoControl = null;
				}
			}
		}

		private void StartDelayedUpdateInfoControl()
		{
			// Stopping before starting restarts the interval, so several quick changes lead to a
			// single UpdateInfoControl call after the last one; the designer leaves the interval
			// at the Windows Forms default of 100 ms.
			delayInfoControlTimer.Stop();
			delayInfoControlTimer.Start();
		}

		private void OnSelectedIndexChanged()
		{
			// Verzögert anzeigen, denn passieren im Info-Control können unter Umständen Exceptions auftreten.
			StartDelayedUpdateInfoControl();

			if (SelectedItemChanged != null)	// Falls ein Ereignis existiert, ein Mediator verbindet WizardPage zu einer InfoPage
				SelectedItemChanged(this, EventArgs.Empty);
			else if (this.Wizard != null)		// also close preview
				this.Wizard.ClosePreview();

			UpdateWizardNavigation();
		}

		/// <summary>
		/// Centres a control that is neither anchored nor docked inside the info panel; in a 160 by
		/// 188 panel a 38 by 34 label lands at (61, 77).
		/// </summary>
		private void AddInfoControl(Control ctrl)
		{
			if (!Disposing)
			{
				if (ctrl.Anchor == AnchorStyles.None && ctrl.Dock == DockStyle.None)
				{
					Rectangle rc = this.infoSplitContainer.Panel2.Bounds;
					Size size = ctrl.Size;
					ctrl.Location = new Point((rc.Width - size.Width) / 2, (rc.Height - size.Height) / 2);
				}
			}
			// The control is added even during disposal; only the positioning is skipped then.
			this.infoSplitContainer.Panel2.Controls.Add(ctrl);
		}

		#endregion

		#region preview functions

		public void ClosePreview()
		{
			if (this.Wizard != null)
				this.Wizard.ClosePreview();
		}

		private void UpdatePreview(AssortmentItem item)
		{
			if (this.Wizard != null)
			{
				// Items without a preview image list or with a negative index close any open
				// preview.
				if (item == null || item.PreviewImageList == null || item.PreviewImageIndex < 0)
					this.Wizard.ClosePreview();
				else
					this.Wizard.OpenPreview(item.PreviewImageList, item.PreviewImageIndex);
			}
		}


		#endregion

		#region UI-control related function

        private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The old preview belongs to an item that is no longer in the list after the rebuild
			// below.
			ClosePreview();

			SelectedClusterFromTreeView();
			BuildListViewItems();
			// The rebuild leaves no item selected, so this turns Next off when auto-enabling is
			// active.
			UpdateWizardNavigation();
			StartDelayedUpdateInfoControl();
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// unfortunately this control changes the HoverSelection to false if a user selects an item.
			this.listView.HoverSelection = false;
			OnSelectedIndexChanged();
		}

		private void listView_DoubleClick(object sender, EventArgs e)
		{
			// Goto next page if there's selected item.
			if (mPerformNextViaDoubleClick)
			{
				if (this.SelectedItem != null && this.Wizard != null)
					this.Wizard.PerformWizardNext();
			}
			else
			{
				// With double-click navigation off, the click is passed on as the page's own
				// DoubleClick event.
				this.OnDoubleClick(e);
			}
		}

		private void listView_Click(object sender, EventArgs e)
		{
			UpdatePreview(this.SelectedItem);
		}

		private void listView_ItemMouseHover(object sender, System.Windows.Forms.ListViewItemMouseHoverEventArgs e)
		{
			// Hovering previews an item without selecting it; leaving the selection unchanged
			// keeps the Next state as it is.
			UpdatePreview(e.Item.Tag as AssortmentItem);
		}

		private void AssortmentWizardPage_Load(object sender, EventArgs e)
		{
            // The tree is not a Krypton control, so its colours are taken from the current global
            // palette to match the rest of the page.
            this.treeView.BackColor = ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetBackColor1(ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
            this.treeView.ForeColor = ComponentFactory.Krypton.Toolkit.KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(ComponentFactory.Krypton.Toolkit.PaletteContentStyle.LabelNormalPanel, ComponentFactory.Krypton.Toolkit.PaletteState.Normal);
			
            // The listView shall have the same look as treeView.
            this.listView.BackColor = this.treeView.BackColor;
            this.listView.ForeColor = this.treeView.ForeColor;

            // Causes relayout caused by splitter(resize) on initialisation on showInfoButton.
            // Signed splitter(resize) occurs on restore from minize process or 
            // opening previously closed (parent)form caused by startup with other then default system color schema.
            this.Relayout_InfoSplitContainer_Panel1_Width = this.infoSplitContainer.Panel1.Width;
            // The 500 ms timer is not stopped anywhere in this class, so it keeps watching the
            // panel width for as long as the page exists.
            this.reLayoutTimer.Start();

			// At design time the category pane stays visible even without clusters.
			if (!this.DesignMode)
				UpdateTreeViewVisible();
		}

		private void largeIconViewNavigatorButtonSpecs_ViewChanged(object sender, EventArgs e)
		{
			this.listView.View = this.largeIconViewNavigatorButtonSpecs.View;
		}

		private void delayInfoControlTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer a one-shot that StartDelayedUpdateInfoControl arms
			// again.
			delayInfoControlTimer.Stop();
			UpdateInfoControl();
		}

		private void showInfoButton_Click(object sender, EventArgs e)
		{
			// Goes through the property so the icon, the info control and InfoPageVisibleChanged
			// are all updated.
			InfoPageVisible = !InfoPageVisible;
		}

		/// <summary>
		/// Last seen width of the list panel; reLayoutTimer_Tick compares against it to detect a
		/// splitter move or resize.
		/// </summary>
		private int Relayout_InfoSplitContainer_Panel1_Width = 0;
		private void reLayoutTimer_Tick(object sender, EventArgs e)
		{
            if (this.Relayout_InfoSplitContainer_Panel1_Width != this.infoSplitContainer.Panel1.Width)
            {
                this.Relayout_InfoSplitContainer_Panel1_Width = this.infoSplitContainer.Panel1.Width;

                // some UI controls (e.g. KryptonButton) in the left panel require a (realy) distant relayout. 
                // They hardly relayout there content after visiblity switch. 
                // A quite image processing or even a (real) generated image processing (from code) cannot be executed. 
                // The redraw result is missing/faulty.
                // A distant switch (closing - panel visible) does not effect such a problem.
                int tems = this.infoSplitContainer.SplitterDistance;
                // Moving the splitter one pixel and back changes nothing visible but forces the
                // panel and its children to lay out again.
                this.infoSplitContainer.SplitterDistance = tems + 1;
                this.infoSplitContainer.SplitterDistance = tems;
            }
		}

        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The root node has no extent, so it is drawn with the plain colours and without a
            // count.
            TreeNodeExtent ext = e.Node.Tag as TreeNodeExtent;

            bool isentryFocused = ((e.State & TreeNodeStates.Focused) != 0);
            bool isEntrySelected = ((e.State & TreeNodeStates.Selected) != 0);

            Color foreColor = this.treeView.ForeColor;
            Color backColor = this.treeView.BackColor;

            // determination of custom colors
            if (isentryFocused)
            {
                foreColor = SystemColors.HighlightText;
                backColor = SystemColors.Highlight;
            }
            else if (isEntrySelected)
            {
                foreColor = SystemColors.HighlightText;
                backColor = SystemColors.Highlight;
            }
            else if (ext != null)
            {
                // Unselected clusters are grey when no item passes the filter and dark purple when
                // only some do.
                if (ext.PresetCount == 0)
                    foreColor = Color.Gray;
                else if (ext.PresetCount != ext.PresetTotalCount)
                    foreColor = Color.FromArgb(80, 0, 80);
            }

            //determination bounds, for text and second string
            Rectangle entryBounds = new Rectangle(e.Bounds.Left, e.Bounds.Top, this.treeView.Width - e.Bounds.Left, e.Bounds.Height);

            // The whole row up to the tree's right edge is cleared, so the count drawn after the
            // text never overlaps old pixels.
            using (Brush backBrush = new SolidBrush(this.treeView.BackColor))
                e.Graphics.FillRectangle(backBrush, entryBounds);

            TextFormatFlags textFormatflags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
            // The list view's font is used so both panes share one look.
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, e.Node.Text, this.listView.Font, e.Bounds, foreColor, backColor, textFormatflags);

            if (ext != null)
            {
                SizeF nodeSize = e.Graphics.MeasureString(e.Node.Text, this.listView.Font);

                // The count starts right after the measured text width and runs to the right edge
                // of the tree.
                int dif = e.Bounds.Left + (int)nodeSize.Width;
                Rectangle bounds2 = new Rectangle(e.Bounds.Left + (int)nodeSize.Width, e.Bounds.Top, this.treeView.Width - dif, e.Bounds.Height);

                // determination size and text
                string text;
                // A partial match shows "matching / total", for example "2 / 4"; otherwise only
                // the single count is shown.
                if (ext.PresetCount != ext.PresetTotalCount)
                    text = string.Format("{0} / {1}", ext.PresetCount, ext.PresetTotalCount);
                else
                    text = string.Format("{0}", ext.PresetCount);

                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, text, this.listView.Font, bounds2, Color.Gray, this.treeView.BackColor, textFormatflags);
            }
        }
        #endregion

        #region implicit IPage interface impl

		/// <summary>
		/// Gibt an, ob die Seite angezeigt wird.
		/// </summary>
		bool IPage.Visible
		{
			// Explicit implementation that maps the interface's Visible onto the control's own
			// visibility.
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}


        #endregion

	}
}
