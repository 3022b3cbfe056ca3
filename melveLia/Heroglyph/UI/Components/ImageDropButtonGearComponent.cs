using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using melveLia.UI.Picture;

namespace melveLia.Heroglyph.UI.Components
{
	/// <summary>
	/// Binds an image drop button to a list of picture files: the pictures offered and those the
	/// user imports, shown through the engine's picture reading. The selection is told by path.
	/// </summary>
	public class ImageDropButtonGearComponent : Component, IWindowManagerRef
	{
		/// <summary>The picture files offered; a path is listed once.</summary>
		public class ImagePathCollection : List<string>
		{
			internal event EventHandler Changed;

			public void AddPath(string path)
			{
				// Null, empty and already listed paths are ignored and raise no Changed, so each
				// path is listed once.
				if (string.IsNullOrEmpty(path) || Contains(path))
					return;
				Add(path);
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}

			/// <summary>
			/// new hides List.Clear. Called through a List&lt;string&gt; reference, the base Clear
			/// runs and Changed is not raised; Add and Remove never raise it.
			/// </summary>
			public new void Clear()
			{
				base.Clear();
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>The pictures of the files, read by the engine and fitted to the list's size.</summary>
		private class FileImageList : KryptonBaseImageList
		{
			private readonly ImageDropButtonGearComponent mGear;
			private Size mSize;
			private ColorDepth mColorDepth = ColorDepth.Depth32Bit;

			public FileImageList(ImageDropButtonGearComponent gear, Size size)
			{
				mGear = gear;
				mSize = size;
			}

			protected override int Count
			{
				get { return mGear.Images.Count; }
			}

			protected override Image this[int index]
			{
				get
				{
					Image image = null;
					// Without a window manager, or for an index out of range, the error picture is
					// shown in its place.
					if (mGear.WindowManager != null && index >= 0 && index < mGear.Images.Count)
						image = mGear.WindowManager.ImageCache.LoadImage(mGear.Images[index]);
					// Each picture is made at this list's size: 32×32 for the button and 120×120
					// for the tooltip, by default.
					return image == null ? Provide.MakeErrorImage(mSize) : Provide.MakeImage(image, mSize);
				}
				// Pictures come only from the files, so setting one is refused.
				set { throw new NotSupportedException(); }
			}

			protected override ColorDepth GetCoreColorDepth() { return mColorDepth; }
			protected override void SetCoreColorDepth(ColorDepth colorDepth) { mColorDepth = colorDepth; }
			protected override Size GetCoreImageSize() { return mSize; }
			/// <summary>
			/// A new size raises a format change, so the pictures are made again.
			/// </summary>
			protected override void SetCoreImageSize(Size size) { mSize = size; OnFormatChanged(EventArgs.Empty); }
		}

		private WindowManagerComponent mWindowManagerComponent;
		private WindowManager mWindowManager;
		private KryptonImageSelectDropButton mDropButton;
		private readonly ImagePathCollection mImages = new ImagePathCollection();
		private FileImageList normalImageList;
		private FileImageList tooltipImageList;
		private Size mNormalImageSize = new Size(32, 32);
		private Size mTooltipImageSize = new Size(120, 120);
		private bool mResetButton;
		/// <summary>
		/// This stays above zero while this code sets the index itself. The SelectedImageChanged
		/// from those sets is not passed on as a user choice, and a counter keeps nested sets
		/// silent.
		/// </summary>
		private int DisableNotifyCount;
		private KryptonContextMenuSeparator mExtendedSeparatorItem;
		private KryptonContextMenuItems mExtendedMenuItems;
		private KryptonContextMenuItem mExtendedResetItem;

		public ImageDropButtonGearComponent()
		{
			Init();
		}

		public ImageDropButtonGearComponent(IContainer container)
		{
			container.Add(this);
			Init();
		}

		/// <summary>Builds the reset row shown after a separator under the pictures.</summary>
		private void Init()
		{
			Disposed += ImageDropButtonGearComponent_Disposed;
			mImages.Changed += mImages_Changed;
			mExtendedSeparatorItem = new KryptonContextMenuSeparator();
			mExtendedMenuItems = new KryptonContextMenuItems();
			mExtendedMenuItems.Orientation = Orientation.Horizontal;
			mExtendedMenuItems.ImageColumn = false;
			mExtendedResetItem = new KryptonContextMenuItem();
			mExtendedResetItem.Image = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardDelete16;
			mExtendedResetItem.SubMenuIndicatorVisible = false;
			mExtendedResetItem.Click += mExtendedResetItem_Click;
			mExtendedMenuItems.Items.Add(mExtendedResetItem);
		}

		private void ImageDropButtonGearComponent_Disposed(object sender, EventArgs e)
		{
			Disposed -= ImageDropButtonGearComponent_Disposed;
			// The setter unhooks the button, takes the reset row out of its menu and disposes the
			// image lists.
			DropButton = null;
			mExtendedResetItem.Click -= mExtendedResetItem_Click;
			mExtendedMenuItems.Dispose();
			WindowManagerComponent = null;
			SelectedImagePathChanged = null;
		}

		public event EventHandler SelectedImagePathChanged;

		public virtual void OnSelectedImagePathChanged(EventArgs e)
		{
			if (SelectedImagePathChanged != null)
				SelectedImagePathChanged(this, e);
		}

		[Category("Definition")]
		public KryptonImageSelectDropButton DropButton
		{
			get { return mDropButton; }
			set
			{
				if (mDropButton != null)
					UninstallDropButton();
				mDropButton = value;
				if (mDropButton != null)
					InstallDropButton();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImagePathCollection Images
		{
			get { return mImages; }
		}

		/// <summary>
		/// The default must match the field's initial value, so the designer omits an unchanged
		/// size.
		/// </summary>
		[DefaultValue(typeof(Size), "32;32")]
		public Size NormalImageSize
		{
			get { return mNormalImageSize; }
			// A new size takes effect only when the image lists are next built.
			set { mNormalImageSize = value; }
		}

		[DefaultValue(typeof(Size), "120;120")]
		public Size TooltipImageSize
		{
			get { return mTooltipImageSize; }
			set { mTooltipImageSize = value; }
		}

		[DefaultValue(false)]
		public bool ResetButtonVisible
		{
			get { return mResetButton; }
			set { mResetButton = value; }
		}

		/// <summary>
		/// The selected picture's path, empty for none. A path set that is not listed yet is added,
		/// so an imported picture stays selectable; setting it raises no change.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedImagePath
		{
			get
			{
				int index = mDropButton == null ? -1 : mDropButton.SelectedImageIndex;
				return index >= 0 && index < mImages.Count ? mImages[index] : "";
			}
			set
			{
				if (mDropButton == null)
					return;
				// A path not yet listed is added here, and the Changed that follows rebuilds the
				// lists; an empty value adds nothing.
				mImages.AddPath(value);
				try
				{
					++DisableNotifyCount;
					// By now the value is listed, so IndexOf finds it; an empty value clears the
					// selection.
					mDropButton.SelectedImageIndex = string.IsNullOrEmpty(value) ? -1 : mImages.IndexOf(value);
				}
				finally
				{
					--DisableNotifyCount;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager
		{
			get { return mWindowManager; }
			set
			{
				// The pictures are read through the window manager, so the lists are rebuilt;
				// without a manager no lists are set.
				mWindowManager = value;
				UpdateImageLists();
			}
		}

		[DefaultValue((string)null)]
		[Category("Definition")]
		public WindowManagerComponent WindowManagerComponent
		{
			get { return mWindowManagerComponent; }
			set
			{
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Remove(this);
				mWindowManagerComponent = value;
				if (mWindowManagerComponent != null)
					mWindowManagerComponent.Add(this);
			}
		}

		/// <summary>Lists a picture file and, if select is set, chooses it as the user would.</summary>
		public void ImportPath(string path, bool select)
		{
			if (string.IsNullOrEmpty(path))
				return;
			mImages.AddPath(path);
			if (select)
			{
				SelectedImagePath = path;
				// The setter raises nothing, so the change is announced here as a user choice
				// would be.
				OnSelectedImagePathChanged(EventArgs.Empty);
			}
		}

		private void InstallDropButton()
		{
			mDropButton.SelectedImageChanged += mDropButton_SelectedImageChanged;
			mDropButton.DropDown += mDropButton_DropDown;
			// The separator and reset row join the button's own context menu and are taken out
			// again on uninstall.
			mDropButton.KryptonContextMenu.Items.Add(mExtendedSeparatorItem);
			mDropButton.KryptonContextMenu.Items.Add(mExtendedMenuItems);
			UpdateImageLists();
		}

		private void UninstallDropButton()
		{
			mDropButton.SelectedImageChanged -= mDropButton_SelectedImageChanged;
			mDropButton.DropDown -= mDropButton_DropDown;
			if (mDropButton.KryptonContextMenu != null)
			{
				mDropButton.KryptonContextMenu.Items.Remove(mExtendedSeparatorItem);
				mDropButton.KryptonContextMenu.Items.Remove(mExtendedMenuItems);
			}
			// The lists are detached before they are disposed, so the button never holds a
			// disposed list.
			mDropButton.ImageSelect.KryptonImageList = null;
			mDropButton.ImageSelect.KryptonAnimImageList = null;
			DisposeImageLists();
		}

		private void DisposeImageLists()
		{
			if (normalImageList != null)
				normalImageList.Dispose();
			if (tooltipImageList != null)
				tooltipImageList.Dispose();
			normalImageList = null;
			tooltipImageList = null;
		}

		/// <summary>
		/// Shows the listed pictures in one range; the selection is kept by path, as indexes move
		/// when the list is made anew.
		/// </summary>
		private void UpdateImageLists()
		{
			if (mDropButton == null || DesignMode)
				return;
			// The selection is read before the lists are cleared, and it is restored by path
			// afterwards.
			string selected = SelectedImagePath;
			try
			{
				++DisableNotifyCount;
				mDropButton.ImageSelect.KryptonImageList = null;
				mDropButton.ImageSelect.KryptonAnimImageList = null;
				DisposeImageLists();
				mDropButton.ImageSelect.Groups.Clear();
				if (mWindowManager != null)
				{
					KryptonImageSelectRange range = new KryptonImageSelectRange();
					range.ImageIndexStart = 0;
					// With no paths the range runs from 0 to -1.
					range.ImageIndexEnd = mImages.Count - 1;
					KryptonImageSelectRangeGroup group = new KryptonImageSelectRangeGroup();
					group.Items.Add(range);
					mDropButton.ImageSelect.Groups.Add(group);
					normalImageList = new FileImageList(this, mNormalImageSize);
					tooltipImageList = new FileImageList(this, mTooltipImageSize);
					mDropButton.ImageSelect.KryptonImageList = normalImageList;
					mDropButton.ImageSelect.KryptonAnimImageList = tooltipImageList;
				}
				// A path that is no longer listed, or an empty one, gives -1, which means no
				// selection.
				mDropButton.SelectedImageIndex = mImages.IndexOf(selected);
			}
			finally
			{
				--DisableNotifyCount;
			}
		}

		private void mImages_Changed(object sender, EventArgs e)
		{
			UpdateImageLists();
		}

		private void mExtendedResetItem_Click(object sender, EventArgs e)
		{
			// Clearing the index raises SelectedImageChanged, whose handler tells the listeners.
			mDropButton.SelectedImageIndex = -1;
		}

		private void mDropButton_DropDown(object sender, ContextPositionMenuArgs e)
		{
			if (mWindowManager != null)
				mExtendedResetItem.Text = mWindowManager.LocalizedText(EnumTxt.ResetAttributs);
			// Reset is offered only while a picture is selected. Its visibility follows
			// ResetButtonVisible each time the menu drops down.
			mExtendedResetItem.Enabled = mDropButton.SelectedImageIndex >= 0;
			mExtendedResetItem.Visible = mResetButton;
		}

		private void mDropButton_SelectedImageChanged(object sender, EventArgs e)
		{
			// Only choices made on the button itself are passed on.
			if (DisableNotifyCount == 0 && !DesignMode)
				OnSelectedImagePathChanged(e);
		}
	}
}
