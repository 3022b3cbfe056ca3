using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// Context menu item that selects an image out of range-groups: a combo box chooses the group
	/// and a KryptonContextMenuImageSelectSwitcher shows the images of the chosen group.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonContextMenuGroupedImageSelect : KryptonContextMenuItemBase
	{
		private readonly KryptonContextMenuImageSelectSwitcher mSwitcher = new KryptonContextMenuImageSelectSwitcher();
		private readonly KryptonBreadCrumb mBreakCrumb = new KryptonBreadCrumb();

		public event EventHandler SelectedImageChanged;
		public event EventHandler SelectedGroupChanged;
		public event EventHandler<ImageSelectEventArgs> TrackingImage;

		public KryptonContextMenuGroupedImageSelect()
		{
			mSwitcher.SelectedImageChanged += Switcher_SelectedImageChanged;
			mSwitcher.SelectedGroupChanged += Switcher_SelectedGroupChanged;
			mSwitcher.TrackingImage += Switcher_TrackingImage;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The switcher's events are unhooked before it is disposed, so it keeps no handler
				// pointing back at this item.
				mSwitcher.SelectedImageChanged -= Switcher_SelectedImageChanged;
				mSwitcher.SelectedGroupChanged -= Switcher_SelectedGroupChanged;
				mSwitcher.TrackingImage -= Switcher_TrackingImage;
				mSwitcher.Dispose();
				mBreakCrumb.Dispose();
			}
			base.Dispose(disposing);
		}

		public KryptonImageSelectRangeGroupCollection Groups { get { return mSwitcher.Groups; } }
		public ImageList ImageList { get { return mSwitcher.ImageList; } set { mSwitcher.ImageList = value; } }
		public IImageList KryptonImageList { get { return mSwitcher.KryptonImageList; } set { mSwitcher.KryptonImageList = value; } }
		public IImageList KryptonAnimImageList { get { return mSwitcher.KryptonAnimImageList; } set { mSwitcher.KryptonAnimImageList = value; } }
		public int SelectedImageIndex { get { return mSwitcher.SelectedImageIndex; } set { mSwitcher.SelectedImageIndex = value; } }
		public Image SelectedImage { get { return mSwitcher.SelectedImage; } }
		public KryptonImageSelectRangeGroup SelectedGroup { get { return mSwitcher.SelectedGroup; } set { mSwitcher.SelectedGroup = value; } }
		public int SelectedGroupIndex { get { return mSwitcher.SelectedGroupIndex; } set { mSwitcher.SelectedGroupIndex = value; } }
		public int LineItems { get { return mSwitcher.LineItems; } set { mSwitcher.LineItems = value; } }
		public bool ShowToolTip { get { return mSwitcher.ShowToolTip; } set { mSwitcher.ShowToolTip = value; } }
		public Color BackgroundColor { get { return mSwitcher.BackgroundColor; } set { mSwitcher.BackgroundColor = value; } }
		public KryptonContextMenuPositionH HorizontalTooltipPosition { get { return mSwitcher.HorizontalTooltipPosition; } set { mSwitcher.HorizontalTooltipPosition = value; } }
		public KryptonContextMenuPositionV VerticalTooltipPosition { get { return mSwitcher.VerticalTooltipPosition; } set { mSwitcher.VerticalTooltipPosition = value; } }
		public KryptonTrackingController TrackingController { get; set; }

		/// <summary>Gets or sets the label shown before the group combo box.</summary>
		public string ComboboxLabel { get; set; } = "";

		/// <summary>Gets the bread crumb whose root item shows RootImage and RootText.</summary>
		public KryptonBreadCrumb BreakCrumb { get { return mBreakCrumb; } }
		/// <summary>
		/// These pass through to the bread crumb's root item, so setting them before that item
		/// exists is not possible here.
		/// </summary>
		public Image RootImage { get { return mBreakCrumb.RootItem.Image; } set { mBreakCrumb.RootItem.Image = value; } }
		public string RootText { get { return mBreakCrumb.RootItem.ShortText; } set { mBreakCrumb.RootItem.ShortText = value; } }

		public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
		{
			ViewLayoutStack stack = new ViewLayoutStack();
			// The switcher's items are validated before Groups and SelectedGroupIndex are read for
			// the view.
			mSwitcher.ValidateViewItems();
			// The group combo box, and its heading, appear only with two or more groups. With one
			// group or none, only the switcher's images are shown.
			if (Groups.Count > 1)
			{
				if (!string.IsNullOrEmpty(ComboboxLabel))
					stack.Add(new KryptonContextMenuHeading(ComboboxLabel).GenerateView(provider, this, columns, standardStyle, imageColumn));
				// A new combo box is built on every GenerateView. Its items are the group headings
				// in Groups order, so a combo index is also a group index.
				KryptonContextMenuComboBox combo = new KryptonContextMenuComboBox();
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (KryptonImageSelectRangeGroup group in Groups)
					combo.Items.Add(group.Heading);
				combo.SelectedIndex = SelectedGroupIndex;
				// Picking an entry writes the index back to the switcher, which then shows that
				// group.
				combo.SelectedIndexChanged += delegate { SelectedGroupIndex = combo.SelectedIndex; };
				stack.Add(combo.GenerateView(provider, this, columns, standardStyle, imageColumn));
			}
			stack.Add(mSwitcher.GenerateView(provider, this, columns, standardStyle, imageColumn));
			return stack;
		}

		private void Switcher_SelectedImageChanged(object sender, EventArgs e)
		{
			// A new selection ends any open tracking before listeners are told.
			if (TrackingController != null) TrackingController.AbortTracking();
			if (SelectedImageChanged != null) SelectedImageChanged(this, e);
		}

		private void Switcher_SelectedGroupChanged(object sender, EventArgs e)
		{
			if (SelectedGroupChanged != null) SelectedGroupChanged(this, e);
		}

		private void Switcher_TrackingImage(object sender, ImageSelectEventArgs e)
		{
			// Tracking opens only for a real image index. A negative index is still forwarded to
			// TrackingImage.
			if (TrackingController != null && e.ImageIndex >= 0) TrackingController.OpenTracking();
			// All three events are raised again with this item as sender, not the switcher.
			if (TrackingImage != null) TrackingImage(this, e);
		}
	}
}
