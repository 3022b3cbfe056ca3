/*
 * Presents an image-picker context menu item whose images are split into range groups, with the
 * base switcher showing one group at a time. Each group becomes one KryptonContextMenuItemGroup in
 * Items, holding an optional heading and one KryptonContextMenuImageSelect picker per range.
 * ValidateViewItems builds these lazily whenever NeedMakeItems is set, and every insert, remove or
 * clear on Groups sets it. Setting SelectedImageIndex pushes one shared index to every picker and
 * selects the first group containing it, while a picker's own selection change flows back through
 * that same setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 1591

namespace ComponentFactory.Krypton.Toolkit
{
	/// <summary>
	/// Defines a context menu switcher that provide the image select values from range-groups.
	/// </summary>
	[ToolboxItem(false)]
	public class KryptonContextMenuImageSelectSwitcher : KryptonContextMenuItemSwitcher
	{
	    #region Instance Fields

	    /// <summary>
	    /// The live group collection; its Cleared, Inserted and Removed events are hooked in the
	    /// constructor and mark the built items as stale.
	    /// </summary>
	    private KryptonImageSelectRangeGroupCollection mGroups;
	    /// <summary>
	    /// Every picker made by MakeRangeItems, in creation order, so later changes to the selected
	    /// index or background color can be broadcast to all of them.
	    /// </summary>
	    private List<KryptonContextMenuImageSelect> ImageSelectList;
	    private ImageList _imageList;
	    private IImageList _kryptonImageList;
        private IImageList _kryptonAnimImageList;
	    private int _lineItems;
	    private int _selectedImageIndex;
	    private int _selectedGroupIndex;
	    private bool _toolTips;
        private bool _keepGroupSelect;
        private bool _multipleClick;
        /// <summary>
        /// True while Items does not reflect Groups; it starts true, so the first ValidateViewItems
        /// builds the items.
        /// </summary>
        private bool NeedMakeItems = true;
        private Color mBackgroundColor;
        private KryptonContextMenuPositionH mHorizontalTooltipPosition;
        private KryptonContextMenuPositionV mVerticalTooltipPosition;

	    #endregion

        #region Events

        /// <summary>
		/// Occurs when SelectedImage changed.
		/// </summary>
		public event EventHandler SelectedImageChanged;

        /// <summary>
        /// Tracking of the image
        /// </summary>
	    public event EventHandler<ImageSelectEventArgs> TrackingImage;

		/// <summary>
		/// Occurs when SelectedGroup changed.
		/// </summary>
		public event EventHandler SelectedGroupChanged;

		/// <summary>
		/// Occurs when Groups changed.
		/// </summary>
		public event EventHandler GroupsChanged;

		#endregion

		#region Identity

		/// <summary>
		/// Initialize a new instance of the KryptonContextMenuImageSelectSwitcher class.
		/// </summary>
		public KryptonContextMenuImageSelectSwitcher()
		{
		    // Each default set here matches the DefaultValue attribute on the corresponding
		    // property, such as -1 for both indices and 5 for LineItems.
		    mGroups = new KryptonImageSelectRangeGroupCollection();
            ImageSelectList = new List<KryptonContextMenuImageSelect>();
            _selectedImageIndex = -1;
            _selectedGroupIndex = -1;
            mBackgroundColor = Color.Empty;
            mHorizontalTooltipPosition = KryptonContextMenuPositionH.After;
		    mVerticalTooltipPosition = KryptonContextMenuPositionV.Auto;
		    _lineItems = 5;
		    _imageList = null;
		    _kryptonImageList = null;
            _kryptonAnimImageList = null;
		    _toolTips = false;
		    _keepGroupSelect = true;
		    _multipleClick = true;

			// Any change to the collection must invalidate the built pickers, so all three
			// collection events are observed for the whole life of the switcher.
			mGroups.Cleared += Groups_Cleared;
            mGroups.Inserted += mGroups_Inserted;
            mGroups.Removed += mGroups_Removed;
		}

		/// <summary>
		/// Releases unmanaged and optionally managed resources
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhook events
				SelectedImageChanged = null;
                TrackingImage = null;
				SelectedGroupChanged = null;
				GroupsChanged = null;

				// The switcher detaches before disposing the collection, so nothing the collection
				// raises afterward reaches this switcher.
				mGroups.Cleared -= Groups_Cleared;
                mGroups.Inserted -= mGroups_Inserted;
                mGroups.Removed -= mGroups_Removed;

                mGroups.Dispose();
                // This unhooks and disposes every picker, which the Items list alone does not
                // track.
                ClearImageSelectList();
			}

			base.Dispose(disposing);
		}

        #endregion

		#region Public

		/// <summary>
		/// This returns the live collection and has no setter; the designer serializes its contents
		/// instead of replacing it.
		/// </summary>
		[Category("Data"), Description("Collection of range-group items."),
		    DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public KryptonImageSelectRangeGroupCollection Groups
		{
			get { return mGroups; }
		}

		[Category("Behavior")]
		[Description("Collection of images for display and selection.")]
        [DefaultValue(null)]
        [KryptonPersist]
		public ImageList ImageList
		{
			get { return _imageList; }

			set
			{
				if (_imageList != value)
				{
					// Only pickers built after this change receive the new list, because
					// MakeRangeItems copies it when creating each picker.
					_imageList = value;
					OnPropertyChanged(new PropertyChangedEventArgs("ImageList"));
				}
			}
		}

        /// <summary>
        /// Gets or sets a IImageList base object providing Color images for display and selection.
        /// </summary>
        [Category("Behavior")]
        [Description("Collection of images for display and selection.")]
        [DefaultValue((string)null)]
        public IImageList KryptonImageList
        {
            get { return _kryptonImageList; }
            set
            {
                // Unlike ImageList, this setter raises no PropertyChanged. The value reaches
                // pickers only when MakeRangeItems builds them.
                _kryptonImageList = value;
            }
        }

        /// <summary>
        /// Gets or sets a IImageList base object providing animated images for display and selection.
        /// </summary>
        [Category("Behavior")]
        [Description("Collection of images for display and selection.")]
        [DefaultValue((string)null)]
        public IImageList KryptonAnimImageList
        {
            get { return _kryptonAnimImageList; }
            set
            {
                _kryptonAnimImageList = value;
            }
        }

        [Category("Behavior"), DefaultValue(false), KryptonPersist]
        [Description("Set or Get to show a tool-tip")]
        public bool ShowToolTip
        {
            get { return _toolTips; }
            set
            {
                if (_toolTips != value)
                {
                    _toolTips = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ShowToolTip"));
                }
            }
        }

        [Category("Behavior"), DefaultValue(-1), KryptonPersist]
        [Description("The index of the selected image.")]
        public int SelectedImageIndex
        {
            get { return _selectedImageIndex; }
            set
            {
                if (_selectedImageIndex != value)
                {
                    // The items are built before the index is stored and pushed, so
                    // UpdateImageSelectedIndex has pickers to reach even on first use. If a picker
                    // raises SelectedIndexChanged when set, the handler passes back the same value
                    // and the equality check ends the round trip.
                    ValidateViewItems();
                    _selectedImageIndex = value;
                    UpdateImageSelectedIndex();
                    OnSelectedImageChanged(EventArgs.Empty);
                    // The group follows the image, so the group containing the new index becomes
                    // the one shown.
                    AutoSelectGroup();
                }
            }
        }

	    public KryptonImageSelectRangeGroup SelectedGroup
	    {
            get
            {
                // The getter returns null when no group is selected or the stored index has fallen
                // outside Groups.
                if (_selectedGroupIndex >= 0 && _selectedGroupIndex < Groups.Count)
                    return Groups[_selectedGroupIndex];
                return null;
            }
            set
            {
                int result = -1;
                // A value that is not in Groups gives -1 from IndexOf, which clears the selection
                // instead of throwing.
                if (value != null)
                    result = Groups.IndexOf(value);
                SelectedGroupIndex = result;
            }
	    }

		[Category("Behavior"), DefaultValue(-1), Description("The index of the selected group.")]
		public int SelectedGroupIndex
		{
			get { return _selectedGroupIndex; }

			set
			{
			    // Only the upper bound is checked, so a negative value of any size is stored as it
			    // is and treated as "no group".
			    if (value >= Groups.Count)
			        throw new System.ArgumentOutOfRangeException("value");
                if (_selectedGroupIndex != value)
                {
                    _selectedGroupIndex = value;
                    // While items are stale, only the index is stored; ValidateViewItems applies
                    // it to base.SelectedItem after rebuilding.
                    if (!NeedMakeItems) 
                    {
                        if (_selectedGroupIndex < 0)
                        {
                            // Clearing the group selection still leaves the first item shown when
                            // nothing was shown before.
                            if (base.SelectedItem == null && Items.Count > 0)
                                base.SelectedItem = Items[0];
                        }
                        else 
                        {
                            // One item per group (a hidden group's is empty), so the group index
                            // is the item index.
                            base.SelectedItem = Items[_selectedGroupIndex];
                        }
                    }
                    OnSelectedGroupChanged(EventArgs.Empty);
                }
			}
		}

		[Category("Behavior"), DefaultValue(5), KryptonPersist, Description("Number of items to place on each display line.")]
		public int LineItems
		{
			get
            { 
                return _lineItems; 
            }
			set
			{
                if (_lineItems != value)
                {
                    // The comparison runs before clamping, so setting 0 while the value is 1
                    // stores 1 again yet still raises PropertyChanged.
                    value = Math.Max(1, value);
                    _lineItems = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LineItems"));
                }
			}
		}

        /// <summary>
        /// Gets or sets the color that forms the background of the control.
        /// </summary>
        [Category("Behavior"), DefaultValue(typeof(Color), "Empty")]
        public Color BackgroundColor
        {
            get { return mBackgroundColor; }

            set
            {
                mBackgroundColor = value;
                // This is the only setting applied to pickers that already exist; the other
                // settings reach pickers only when they are rebuilt.
                foreach (KryptonContextMenuImageSelect imageSelect in ImageSelectList)
                {
                    imageSelect.BackgroundColor = mBackgroundColor;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether multiple-click action is allowed.
        /// </summary>
        [Category("Behavior"), DefaultValue(true), KryptonPersist]
        [Description("Indicates if selecting an image via Shift don't closes the context menu.")]
        public bool MultipleClick
        {
            get { return _multipleClick; }

            set
            {
                if (_multipleClick != value)
                {
                    _multipleClick = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MultipleClick"));
                }
            }
        }

        [Category("Behavior"), DefaultValue(typeof(KryptonContextMenuPositionH), "After"), KryptonPersist, Description("Horizontal Tooltip Position")]
        public KryptonContextMenuPositionH HorizontalTooltipPosition
        {
            get { return mHorizontalTooltipPosition; }
            set
            {
                mHorizontalTooltipPosition = value; 
            }
        }

        [Category("Behavior"), DefaultValue(typeof(KryptonContextMenuPositionV), "Auto"), KryptonPersist, Description("Vertival Tooltip Position")]
        public KryptonContextMenuPositionV VerticalTooltipPosition
        {
            get { return mVerticalTooltipPosition; }
            set
            {
                mVerticalTooltipPosition = value; 
            }
        }

        /// <summary>
        /// Gets the selected image.
        /// </summary>
	    public Image SelectedImage
	    {
	        get
	        {
	            // KryptonImageList takes precedence whenever it is set. With 3 images in it and
	            // index 5, the result is null even if ImageList holds 10 images.
	            if (SelectedImageIndex >= 0)
	            {
                    if (this.KryptonImageList != null)
                    {
                        if (SelectedImageIndex < this.KryptonImageList.Images.Count)
                            return this.KryptonImageList.Images[SelectedImageIndex];
                    }
                    else if (ImageList != null && SelectedImageIndex < ImageList.Images.Count)
                        return ImageList.Images[SelectedImageIndex];
	            }
	            return null;
	        }
	    }

        /// <summary>
        /// Validates the view items.
        /// </summary>
        public void ValidateViewItems()
        {
            if (NeedMakeItems)
            {
                // MakeViewItems may set SelectedGroupIndex to 0 while NeedMakeItems is still true,
                // so that setter only stores the index. The next line then shows the matching
                // item, which is why the flag is cleared last.
                MakeViewItems();
                if (SelectedGroupIndex >= 0)
                    base.SelectedItem = Items[SelectedGroupIndex];
                NeedMakeItems = false;
            }
        }

        /// <summary>
        /// Generates the view.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="columns">The columns.</param>
        /// <param name="standardStyle">if set to <c>true</c> [standard style].</param>
        /// <param name="imageColumn">if set to <c>true</c> [image column].</param>
        /// <returns></returns>
        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            ValidateViewItems();
            // When _keepGroupSelect is set and items exist, the menu always opens with a group
            // showing, by default the first one.
            if (_keepGroupSelect && Items.Count > 0 && SelectedGroupIndex < 0)
                SelectedGroupIndex = 0;
            return base.GenerateView(provider, parent, columns, standardStyle, imageColumn);
        }

        #endregion

		#region Protected

		/// <summary>
		/// Raises the SelectedImageChanged event.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected virtual void OnSelectedImageChanged(EventArgs e)
		{
			// Any event to fire?
			if (SelectedImageChanged != null) SelectedImageChanged(this, e);
		}

		/// <summary>
		/// Raises the SelectedGroupChanged event.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected virtual void OnSelectedGroupChanged(EventArgs e)
		{
			// Any event to fire?
			if (SelectedGroupChanged != null) SelectedGroupChanged(this, e);
		}

		/// <summary>
		/// Raises the GroupsChanged event.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected virtual void OnGroupsChanged(EventArgs e)
		{
			// Any event to fire?
			if (GroupsChanged != null) GroupsChanged(this, e);
		}

        /// <summary>
        /// Tracking of image
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTrackingImage(ImageSelectEventArgs e)
        {
            // Any event to fire?
            if (TrackingImage != null) TrackingImage(this, e);
        }

        #endregion

		#region Private

		void Groups_Cleared(object sender, EventArgs e)
		{
            // Only acts when an item or group was selected, and then selects no group; clearing an
            // already empty selection raises no event and leaves NeedMakeItems unchanged.
            if (base.SelectedItem != null || _selectedGroupIndex >= 0)
            {
                NeedMakeItems = true;
                // The setter is bypassed and the field set directly, and the event is raised once
                // by hand.
                base.SelectedItem = null;
                _selectedGroupIndex = -1;
                OnSelectedGroupChanged(EventArgs.Empty);
            }
		}

		void mGroups_Removed(object sender, TypedCollectionEventArgs<KryptonImageSelectRangeGroup> e)
		{
            // The index shifts with its group. With group 3 selected, removing group 1 gives 2
            // without raising an event, while removing group 3 goes through the setter, which
            // raises SelectedGroupChanged.
            NeedMakeItems = true;
            // The group index follows its group; removing the selected group selects none.
            if (e.Index < _selectedGroupIndex)
                _selectedGroupIndex--;
            else if (e.Index == _selectedGroupIndex)
                SelectedGroupIndex = -1;
			// The selected item is dropped when the Groups collection does not contain it.
			if (base.SelectedItem != null && !Groups.Contains((object)base.SelectedItem))
				SelectedItem = null;
		}

		void mGroups_Inserted(object sender, TypedCollectionEventArgs<KryptonImageSelectRangeGroup> e)
		{
            // Insertions mark the view stale; the pickers are rebuilt lazily on the next
            // ValidateViewItems. The group index follows its group, as on removal.
            NeedMakeItems = true;
            // With group 2 selected, inserting at index 2 or 0 moves the selection to 3, while
            // inserting at index 4 leaves it at 2.
            if (e.Index <= _selectedGroupIndex)
                _selectedGroupIndex++;
		}

		/// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		/// <value>The selected item.</value>
		[Browsable(false)]
		protected KryptonContextMenuItemBase SelectedItem
		{
			// This wrapper hides the base selection from the property grid while keeping it
			// reachable to derived classes.
			get { return base.SelectedItem; }
			set { base.SelectedItem = value; }
		}

        void ClearImageSelectList()
        {
            // Handlers are detached before disposal so that discarded pickers can no longer drive
            // SelectedImageIndex or TrackingImage.
            UninstallImageSelectedNotify();
            foreach (KryptonContextMenuImageSelect imageSelect in ImageSelectList)
            {
                imageSelect.Dispose();
            }
            ImageSelectList.Clear();
        }

        void MakeViewItems()
        {
            // Both lists are emptied first, so a rebuild never mixes old and new pickers.
            Items.Clear();
            ClearImageSelectList();
            foreach (KryptonImageSelectRangeGroup group in Groups)
            {
                MakeGroupViewItems(group);
            }
            // The shared index is pushed before the notification handlers are attached, so seeding
            // the new pickers cannot re-enter the SelectedImageImageIndex setter.
            UpdateImageSelectedIndex();
            InstallImageSelectedNotify();
            OnGroupsChanged(EventArgs.Empty);
            // This runs while NeedMakeItems is still true, so only the index is stored here;
            // ValidateViewItems shows the item afterwards.
            if (_keepGroupSelect && Items.Count > 0 && SelectedGroupIndex < 0)
                SelectedGroupIndex = 0;
        }

        void MakeGroupViewItems(KryptonImageSelectRangeGroup group)
        {
            // Every group adds one item, so Items indices match Groups indices; a hidden group's
            // item stays empty.
            KryptonContextMenuItemGroup g = new KryptonContextMenuItemGroup();
            if (group.Visible)
            {
                // The ranges are laid out in order. A group with range "Basic" 0–9 and an unheaded
                // range 10–19 gives a heading, then a picker for 0–9, then a picker for 10–19.
                MakeRangeItems(group.Items, g);
            }
            Items.Add(g);
        }

        void MakeRangeItems(KryptonImageSelectRangeCollection ranges, KryptonContextMenuItemGroup menu)
        {
            foreach (KryptonImageSelectRange range in ranges)
            {
                if (!string.IsNullOrEmpty(range.Heading))
                {
                    // A heading is added only when the range has non-empty text; otherwise the
                    // picker follows the previous item directly.
                    menu.Items.Add(new KryptonContextMenuHeading(range.Heading));
                }
                // Each picker copies the switcher's current settings at creation and is listed in
                // ImageSelectList so that later broadcasts reach it.
                KryptonContextMenuImageSelect img = new KryptonContextMenuImageSelect();
                img.ImageIndexStart = range.ImageIndexStart;
                img.ImageIndexEnd = range.ImageIndexEnd;
                img.ImageList = _imageList;
                img.KryptonImageList = _kryptonImageList;
                img.KryptonAnimImageList = _kryptonAnimImageList;
                img.ShowToolTip = _toolTips;
                img.LineItems = _lineItems;
                img.BackgroundColor = mBackgroundColor;
                img.MultipleClick = _multipleClick;
                img.HorizontalTooltipPosition = HorizontalTooltipPosition;
                img.VerticalTooltipPosition = VerticalTooltipPosition;
                ImageSelectList.Add(img);
                menu.Items.Add(img);
            }
        }

        void UpdateImageSelectedIndex()
        {
            foreach (KryptonContextMenuImageSelect imageSelect in ImageSelectList)
            {
                // Every picker receives the same index, whichever range it covers.
                imageSelect.SelectedIndex = _selectedImageIndex;
            }
        }

        void UpdateImageSelectSettings()
        {
            foreach (KryptonContextMenuImageSelect imageSelect in ImageSelectList)
            {
                imageSelect.BackgroundColor = mBackgroundColor;
                imageSelect.MultipleClick = _multipleClick;
                imageSelect.HorizontalTooltipPosition = HorizontalTooltipPosition;
                imageSelect.VerticalTooltipPosition = VerticalTooltipPosition;
            }
        }

	    void AutoSelectGroup()
	    {
            // The first group that contains the index wins. With groups 0–9 and 10–19, index 12
            // selects group 1, and an index found in no group gives -1.
            int n = -1;
	        for (int i = 0; i < Groups.Count; i++)
	        {
                if (Groups[i].ContainsIndex(_selectedImageIndex))
	            {
	                n = i;
	                break;
	            }
	        }
	        // The result is always below Groups.Count, so the setter's range check does not throw.
	        SelectedGroupIndex = n;
	    }

        void InstallImageSelectedNotify()
        {
            foreach (KryptonContextMenuImageSelect imageSelect in ImageSelectList)
            {
                // Both handlers are attached to every picker after a rebuild, and
                // UninstallImageSelectedNotify removes them before the next rebuild.
                imageSelect.SelectedIndexChanged += ContextMenuImageSelect_SelectedIndexChanged;
                imageSelect.TrackingImage += ContextMenuImageSelect_TrackingImage;
            }
        }

        void UninstallImageSelectedNotify()
        {
            foreach (KryptonContextMenuImageSelect imageSelect in ImageSelectList)
            {
                imageSelect.SelectedIndexChanged -= ContextMenuImageSelect_SelectedIndexChanged;
                imageSelect.TrackingImage -= ContextMenuImageSelect_TrackingImage;
            }
        }

        void ContextMenuImageSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            KryptonContextMenuImageSelect imageSelect = (KryptonContextMenuImageSelect) sender;
            // A click in any picker becomes the shared selection, which then resyncs all pickers
            // and moves the group selection.
            SelectedImageIndex = imageSelect.SelectedIndex;
        }

        void ContextMenuImageSelect_TrackingImage(object sender, ImageSelectEventArgs e)
        {
            // The picker's event arguments are passed on unchanged, but the switcher, not the
            // picker, is reported as the sender.
            OnTrackingImage(e);
        }

		#endregion
	}
}
