/*
 * Shows each preset of a PresetProjectCollection as a numbered list item with a lazily built
 * preview image, inside a custom ListBoxControl that fills the control. Assigning Presets rebuilds
 * every item through MakeItems, which asks WindowManager for an image provider, so WindowManager
 * must be set before a non-null collection is assigned. The DisableNotifyCount counter is shared
 * by the property setters, MakeItems and the inner list's event handlers; while it is above zero,
 * the list's selection and tracking changes are not raised as this control's events.
 * PresetViewLayout sizes every item when the inner list raises its Layout event.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.UI;
using melveLia.UI.Controls;
using melveLia.Heroglyph.UI.Productions;
using melveLia.UI.Picture;

namespace melveLia.Heroglyph.UI.Controls
{
	public partial class ProductionPresetListBoxControl : System.Windows.Forms.UserControl, IWindowManagerRef
	{
		/// <summary>
		/// The setter unregisters this control from the previous component before registering it
		/// with the new one.
		/// </summary>
		private melveLia.Heroglyph.UI.Components.WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;
		/// <summary>
		/// This is a counter rather than a flag, so a nested increment, such as a SelectedIndex
		/// assignment made while MakeItems runs, cannot re-enable notifications early.
		/// </summary>
		private int DisableNotifyCount;
		/// <summary>
		/// Owned by this control: ClearImageLists disposes it and MakeItems creates a fresh one for
		/// each rebuild.
		/// </summary>
		private PresetImageProvider ListProvider;
		private PresetProjectCollection mPresets;

		public ProductionPresetListBoxControl()
		{
			InitializeComponent();
			Disposed += new System.EventHandler(OnDisposed);
			// PresetViewItem.ListBox finds its owning control through this Tag.
			listBox.Tag = this;
			listBox.SelectedIndexChanged += new System.EventHandler(OnListBoxSelectedIndexChanged);
		}

		private void OnDisposed(object sender, EventArgs e)
		{
			listBox.Tag = null;
			listBox.SelectedIndexChanged -= new System.EventHandler(OnListBoxSelectedIndexChanged);
			// Disposes every item and the shared image provider.
			ClearImageLists();
		}

		public event EventHandler SelectedIndexChanged;
		public event EventHandler TrackingIndexChanged;

		public virtual void OnTrackingIndexChanged(EventArgs e)
		{
			if (TrackingIndexChanged != null) TrackingIndexChanged(this, e);
		}

		public virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			get { return mWindowManager; }
			set
			{
				mWindowManager = value;
			}
		}

		public melveLia.Heroglyph.UI.Components.WindowManagerComponent WindowManagerComponent
		{
			get { return mWindowManagerComponent; }
			// Assigning the same component removes and then re-adds this control.
			set
			{
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Remove(this);
				mWindowManagerComponent = value;
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Add(this);
			}
		}

		#region Presets linking
		[Category("Linking")]
		[Browsable(true)]
		public PresetProjectCollection Presets
		{
			get { return mPresets; }
			set
			{
				// Only a different collection triggers a rebuild; changes made inside the current
				// collection are not picked up here.
				if (mPresets != value)
				{
					mPresets = value;
					MakeItems();
				}
			}
		}
		#endregion

		#region Tracking/Selection
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[Category("Behavior")]
		public int SelectedIndex
		{
			get { return listBox.SelectedIndex; }
			set
			{
				// The inner list's SelectedIndexChanged fires while the counter is raised, so a
				// selection made in code raises no SelectedIndexChanged from this control.
				DisableNotifyCount++;
				listBox.SelectedIndex = value;
				DisableNotifyCount--;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Behavior")]
		[Browsable(false)]
		public int TrackingIndex
		{
			get { return listBox.TrackingIndex; }
		}

		[Browsable(true)]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(PresetProject), "null")]
		public PresetProject SelectedPreset
		{
			get
			{
				// Returns null for -1 and for any index past the end of Presets.
				if (Presets != null && SelectedIndex >= 0 && SelectedIndex < Presets.Count)
					return Presets[SelectedIndex];
				return null;
			}
			set
			{
				// A null preset, a null Presets or a preset that is not in the collection leaves
				// -1, which clears the selection.
				int index = -1;
				if (value != null && Presets != null)
					index = Presets.IndexOf(value);
				SelectedIndex = index;
			}
		}
		#endregion

		[Browsable(true)]
		public ComponentFactory.Krypton.Toolkit.KryptonContextMenu KryptonContextMenu
		{
			get { return listBox.KryptonContextMenu; }
			set
			{
				listBox.KryptonContextMenu = value;
			}
		}

		#region Selection
		PresetViewItem SelectedListBoxItem
		{
			get { return listBox.SelectedListBoxItem as PresetViewItem; }
		}

		void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				DisableNotifyCount++;
				DisableNotifyCount--;
			}
		}

		#endregion
		/// <summary>
		/// Drops the cached preview of the selected item and repaints only that item's rectangle,
		/// so GetImage rebuilds the image on the next paint.
		/// </summary>
		public void RefreshSelectedItem()
		{
			PresetViewItem item = SelectedListBoxItem;
			if (item != null)
			{
				item.ClearImage();
				listBox.Invalidate(listBox.GetItemRectangle(listBox.SelectedIndex));
			}
		}

		#region Item Creation
		void ClearImageLists()
		{
			// items are views only, the images will allocate by platform;
			// items do not own this images, only release.
			foreach (ListBoxItem item in listBox.Items)
				item.Dispose();
			// Cleared only after each item has been disposed.
			listBox.Items.Clear();

			if (ListProvider != null)
			{
				ListProvider.Dispose();
				ListProvider = null;
			}
		}

		/// <summary>
		/// Builds the items only when no provider exists, as after ClearImageLists or when the last
		/// build had no Presets.
		/// </summary>
		void UpdateItems()
		{
			// create it if zero
			if (ListProvider == null)
				MakeItems();
		}

		void MakeItems()
		{
			try
			{
				// BeginUpdate and the counter are undone in the finally block, so a failure while
				// building still resumes painting and restores notifications.
				listBox.BeginUpdate();
				DisableNotifyCount++;

				// Clearing the items can change the selection; the raised counter keeps that
				// change from being reported.
				ClearImageLists();

				if (Presets != null)
				{
					melveLiaIntuiUiV1.IImageProvider projectProvider = this.WindowManager.ProjectImageProvider();
					// Each rebuild wraps the window manager's project provider in a new caching
					// provider.
					ListProvider = new PresetImageProvider(projectProvider);
					ListProvider.Caching = true;
					for (int i = 0; i < Presets.Count; i++)
					{
						ListProvider.AddID(Presets[i].FileName);
						// Item numbers are 1-based: the preset at index 0 shows 1.
						listBox.Items.Add(new PresetViewItem(this.WindowManager, ListProvider, Presets[i], i + 1));
					}
				}
			}
			finally
			{
				DisableNotifyCount--;
				listBox.EndUpdate();
			}
		}
		#endregion

		#region ListBox events
		private void listBox_Layout(object sender, ListBoxControl.LayoutEventArgs e)
		{
			// Every layout is built with proportional sizing on, using the list's size limits and
			// factor.
			e.Layout = new PresetViewLayout(listBox.Palette, e.State, e.Offset, e.ItemSize, listBox.MinimalContentSize, listBox.MaximalContentSize, listBox.ProportionalFactor, true);
		}

		private void listBox_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				// The counter guards against re-entry: a subscriber that changes the selection
				// while handling the event is not notified again.
				DisableNotifyCount++;
				OnSelectedIndexChanged(e);
				DisableNotifyCount--;
			}
		}

		private void listBox_TrackingIndexChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				DisableNotifyCount++;
				OnTrackingIndexChanged(e);
				DisableNotifyCount--;
			}
		}

		private void listBox_DoubleClick(object sender, EventArgs e)
		{
			// The inner list covers the whole control, so double-clicks are raised again as this
			// control's own events.
			OnDoubleClick(e);
		}

		private void listBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OnMouseDoubleClick(e);
		}
		#endregion

		#region Item
		#region PresetViewItem
		/// <summary>
		/// A list item that keeps one preset and renders its preview on demand from the shared
		/// provider.
		/// </summary>
		class PresetViewItem : ListBoxItem
		{
			WindowManager WindowManager;

			PresetImageProvider ImageProvider;
			bool mVisible;

			public PresetViewItem(Heroglyph.UI.WindowManager wm, PresetImageProvider provider, Heroglyph.UI.Productions.PresetProject preset, int number)
			{
				Initialize(wm, provider);
				Preset = preset;
				NumberDisplay = true;
				Number = number;
			}

			public bool Initialize(Heroglyph.UI.WindowManager wm, PresetImageProvider provider)
			{
				WindowManager = wm;
				ImageProvider = provider;
				return true;
			}

			public override void Dispose()
			{
				base.Dispose();
			}

			public string FileName { get { return Preset.FileName; } }
			public PresetProject Preset { get; set; }
			/// <summary>
			/// Changing visibility drops the cached image, so it is rebuilt on the next paint.
			/// </summary>
			public bool Visible
			{
				get { return mVisible; }
				set
				{
					if (mVisible != value)
					{
						mVisible = value;
						ClearImage();
					}
				}
			}

			/// <summary>
			/// Reaches the owning control through the Tag set in its constructor.
			/// </summary>
			internal ProductionPresetListBoxControl ListBox { get { return base.ListBox.Tag as ProductionPresetListBoxControl; } }

			/// <summary>
			/// The source image is disposed once the decorated copy is made, so callers must pass
			/// an image nobody else holds.
			/// </summary>
			Image ToImage(Image img, ImageDecoraterCollection decos)
			{
				Image ret = melveLia.UI.Picture.Provide.MakeImage(img, img.Size, decos);
				img.Dispose(); // source from provider!
				return ret;
			}

			Image MakePreviewImage()
			{
				ImageDecoraterCollection decos = new ImageDecoraterCollection();
				// Cached, final sized source image. 
				Image source = ImageProvider.MakeItem(FileName, ContentSize, false, -1, true);
				ConditionMarker marker = Ut.MarkerFromFileName(FileName);

				// The checkerboard is always added first; Error or RepairRequired adds a red Issue
				// sign, FixedByRDT a green Solved sign, and any other marker adds no sign.
				decos.Add(ImageHatchBackgroundDecor.MakeSmallCheckerBoard());
				if (marker == ConditionMarker.Error || marker == ConditionMarker.RepairRequired)
					decos.Add(new ImageIssueSignDecor("Issue", Color.Red));
				else if (marker == ConditionMarker.FixedByRDT)
					decos.Add(new ImageIssueSignDecor("Solved", Color.Green));

				return ToImage(source, decos);
			}
			internal void ClearImage()
			{
				// A null Image makes GetImage build a new preview on the next paint.
				Image = null;
			}

			public override void SetContentSizeCore(Size size)
			{
				// Dropping the image before resizing makes the next preview use the new content
				// size.
				ClearImage();
				base.SetContentSizeCore(size);
			}
			public override Image GetImage(ComponentFactory.Krypton.Toolkit.PaletteState state)
			{
				// Previews are made lazily, only for items that get painted.
				if (Image == null)
					Image = MakePreviewImage();
				return base.GetImage(state);
			}
		}
		#endregion PresetViewItem

		#region PresetViewLayout
		/// <summary>
		/// Computes the rectangles of one item: the number and tool column on the left, the preview
		/// content to its right.
		/// </summary>
		class PresetViewLayout : ListBoxItemLayout
		{
			private Rectangle mNumberBounds;
			private Rectangle mContentBounds;
			private Rectangle mShortBounds;
			private Rectangle mLongBounds;
			private Rectangle mToolBounds;
			private Rectangle mHighlightBounds;

			private Size mToolSize;
			private Size mSize;

			public PresetViewLayout(ComponentFactory.Krypton.Toolkit.IPalette palette, ComponentFactory.Krypton.Toolkit.PaletteState state, Point offset, Size size, Size minimalSize, Size maximalSize, decimal proportinalFactor, bool proportional) 
			{
				const int maxHeight = 180 + 30;
				const int dh = 6;		// top and bottom space
				const int nh = 20;		// number string height
				// Evaluates to 26, so mToolSize is 20 by 24.
				const int th = 28 + dh - 8;		// width left tool area
				const int lw = 28;		// tool area height
				int th_height;		// height tool area
				int nh_pos_y;			// y pos number string
				int short_text_height = 0;		// short height 
				int long_text_height = 0;		// long height string
				int lw_pos_y;			// y pos long string

				mToolSize = new Size(th - dh, lw - 4);

				// The minimum is applied before the maximum, so the maximum wins if the two
				// conflict.
				if (size.Width < minimalSize.Width)
					size.Width = minimalSize.Width;
				if (size.Height < minimalSize.Height)
					size.Height = minimalSize.Height;
				// Moves all of the item's rectangles down by 3 pixels.
				offset.Y += 3;

				if (size.Width > maximalSize.Width)
					size.Width = maximalSize.Width;
				if (size.Height > maximalSize.Height)
					size.Height = maximalSize.Height;

				// Both text heights stay 0, so no space is set aside for text.
				Size cs = new Size(size.Width - th, size.Height - short_text_height - long_text_height);
				if (proportional)
				{
					// With factor 1.64 and a 150 by 150 item, cs becomes 124 by 75, since 124 /
					// 1.64 is 75.6, truncated; the content is then 112 by 63 and Size is 150 by
					// 81.
					cs.Height = (int)(cs.Width / proportinalFactor);

					if (cs.Height > maxHeight)
					{
						// A 400-pixel-wide item gives cs 374 by 228, which is too tall, so cs
						// becomes 344 by 210 and Size becomes 370 by 216.
						cs.Width = (int)(maxHeight * proportinalFactor);
						cs.Height = maxHeight;
					}
				}

				th_height = lw;
				nh_pos_y = offset.Y + nh;
				lw_pos_y = offset.Y + cs.Height;

				Rectangle content_bounds = new Rectangle(offset.X + th, offset.Y + dh, cs.Width - (dh * 2), cs.Height - (dh * 2));

				Rectangle short_bounds = new Rectangle(offset.X + th, lw_pos_y, cs.Width, short_text_height);
				Rectangle number_bounds = new Rectangle(offset, new Size(mToolSize.Width, nh));
				Rectangle tool_bounds = new Rectangle(offset.X, nh_pos_y, th, th_height);

				mNumberBounds = number_bounds;
				mToolBounds = tool_bounds;
				mContentBounds = content_bounds;
				mShortBounds = short_bounds;
				// The long-text bounds are the short-text bounds moved down by the short-text
				// height; both are 0 pixels high here.
				mLongBounds = short_bounds;
				mLongBounds.Y += short_text_height;

				// The highlight starts at the tool width of 20 pixels, not at the 26-pixel column
				// where the content begins.
				mHighlightBounds = new Rectangle(offset.X + mToolSize.Width, offset.Y, cs.Width, cs.Height + short_text_height + long_text_height);
				mSize = new Size(cs.Width + th, cs.Height + short_text_height + long_text_height + dh);
			}


			public override Rectangle ShortTextBounds { get { return mShortBounds; } }
			public override Rectangle LongTextBounds { get { return mLongBounds; } }
			public override Rectangle ContentBounds { get { return mContentBounds; } }
			public override Size Size { get { return mSize; } }
			public override Rectangle HighlightBounds { get { return mHighlightBounds; } }
			public override Rectangle NumberBounds { get { return mNumberBounds; } }
			/// <summary>
			/// Tools are stacked downward 26 pixels apart, starting 20 pixels below the offset:
			/// tool 0 at offset.Y + 20, tool 1 at offset.Y + 46.
			/// </summary>
			public override Rectangle ToolBounds(int toolIndex) { return new Rectangle(mToolBounds.Left, mToolBounds.Top + toolIndex * (mToolSize.Height + 2), mToolSize.Width, mToolSize.Height); }
		}
		#endregion
		#endregion
	}
}
