/*
 * Turns a Krypton combo box, standalone or inside a ribbon group, into a font picker whose full
 * list is built only on the first drop-down. Until then the box holds at most one plain string
 * item for the selected ID. On the first drop-down, MakeComboboxItems reads the font list from the
 * window manager's values and splits the entries by the "pfnt." prefix. BuildComboboxItems then
 * lays them out as favorites followed by the two groups, each group under a header row whose Tag
 * is null. Owner-drawn rows show a per-font sample image, cached in FontInfoList until the
 * drop-down closes, and DisableNotifyCount keeps changes made in code from raising
 * SelectedFontChanged through the index handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using System.ComponentModel;
using melveLia.Heroglyph.UI;

namespace melveLia.Heroglyph.UI.Components
{
	public class FontNameComboboxExtensionComponent : Component, IWindowManagerRef
	{
		private IContainer	components;
		private WindowManagerComponent	mWindowManagerComponent;
		private WindowManager	mWindowManager;
		private KryptonComboBox	mComboBox;
		private KryptonRibbonGroupComboBox	mRibbonComboBox;


		/// <summary>
		/// Stays true until the first drop-down. While it is true, or HasFonts is false, the ID
		/// setter manages a single placeholder string item instead of searching the built list.
		/// </summary>
		private	bool	NeedFontList	= true;
		private bool	HasFonts;
		/// <summary>
		/// A counter rather than a flag, so suppressions can nest. The index-changed handler acts
		/// only when the counter is zero.
		/// </summary>
		private	int		DisableNotifyCount;
		/// <summary>
		/// The width is reserved at the right edge of each font row for the sample. The height is
		/// passed to the image provider as the nominal image height.
		/// </summary>
		private	Size	NominalImageSize	= new Size(320, 28);
		private Padding	ImagePadding	= new Padding(16,2,1,2);
		private	Padding	BarTextPadding	= new Padding(16,6,1,1);

		public FontNameComboboxExtensionComponent()
		{
			this.InitializeComponent();
			this.Disposed += new EventHandler(FontComboboxExtensionComponent_Disposed);
		}
		public FontNameComboboxExtensionComponent(IContainer container)
		{
			container.Add(this);
			this.InitializeComponent();
			this.Disposed += new EventHandler(FontComboboxExtensionComponent_Disposed);
		}
		/// <summary>
		/// Releases cached images and the provider and drops all subscribers. Each reference
		/// property is set to null so its setter runs Uninstall or unregisters from the
		/// WindowManagerComponent.
		/// </summary>
		private void FontComboboxExtensionComponent_Disposed(object sender, EventArgs e)
		{
			this.Disposed -= FontComboboxExtensionComponent_Disposed;
			this.CleanupImages();
			this.SelectedFontChanged = null;
			this.ComboBox = null;
			this.RibbonComboBox = null;
			this.WindowManager = null;
			this.WindowManagerComponent = null;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		/// <summary>
		/// Reverses Install. It does nothing when the wrapper or its inner ComboBox is null,
		/// matching Install's guard.
		/// </summary>
		private void Uninstall(KryptonComboBox cb)
		{
			if ((cb == null) || (cb.ComboBox == null))
				return;
			cb.ComboBox.DrawItem	-= OnDrawItem;
			cb.ComboBox.MeasureItem	-= ComboBox_MeasureItem;
			cb.DropDown				-= this.FontsCombobox_DropDown;
			cb.DropDownClosed		-= this.FontsCombobox_DropDownClosed;
			cb.SelectedIndexChanged -= this.mComboBox_SelectedIndexChanged;
		}
		/// <summary>
		/// Besides hooking the handlers, this forces DropDownList style, so the value can only be
		/// chosen from items and never typed.
		/// </summary>
		private void Install(KryptonComboBox cb)
		{
			if ((cb == null) || (cb.ComboBox == null))
				return;
			cb.ComboBox.DrawItem	+= OnDrawItem;
			cb.ComboBox.MeasureItem	+= ComboBox_MeasureItem;
			cb.DropDown				+= this.FontsCombobox_DropDown;
			cb.DropDownClosed		+= this.FontsCombobox_DropDownClosed;
			cb.SelectedIndexChanged += this.mComboBox_SelectedIndexChanged;
			cb.DropDownStyle		 = ComboBoxStyle.DropDownList;
			cb.DropDownWidth		 = 600;
			cb.DropDownHeight		 = 600;
			cb.UseMnemonic			 = false;
		}

		/// <summary>
		/// Header rows, which have an empty ID, only grow by the bar padding. Every other row,
		/// including placeholder rows when FontInfoList is null, is widened by 320+17=337 and made
		/// at least 28+4=32 pixels high.
		/// </summary>
		private void ComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			if (FontInfoList != null && string.IsNullOrEmpty(this.IDNameFromComboboxItem(e.Index)))
			{
				e.ItemHeight += this.BarTextPadding.Vertical;
			}
			else
			{
				e.ItemWidth  += this.NominalImageSize.Width + this.ImagePadding.Horizontal;
				e.ItemHeight	= Math.Max(e.ItemHeight, this.NominalImageSize.Height + this.ImagePadding.Vertical);
			}
		}

		private void FontsCombobox_DropDownClosed(object sender, EventArgs e)
		{
			this.CleanupImages();
		}

		private void FontsCombobox_DropDown(object sender, EventArgs e)
		{
			if (NeedFontList)
			{
				// The ID is read before Items.Clear, because InternalSelectedFontIDName reads the
				// live items and would return the placeholder afterwards.
				string txtSel = this.InternalSelectedFontIDName;

				// Cleared before loading, so the build is attempted once even if it throws.
				NeedFontList = false;
				try
				{
					CurCombobox.UseWaitCursor = true;
					CurCombobox.Items.Clear();
					CurCombobox.Items.Add("Loading ...");
					// Shows the "Loading ..." row while the list is built, without raising
					// SelectedFontChanged.
					SetSelectedIndexWithoutNotify(0);
					MakeComboboxItems();
					// Restores the previous choice by ID in the new layout. An ID that is not
					// found leaves the selection as BuildComboboxItems left it.
					if (HasFonts && !string.IsNullOrEmpty(txtSel))
					{
						int idx = FindComboboxIDName(txtSel);
						if (idx >= 0)
							SetSelectedIndexWithoutNotify(idx);
					}
				}
				finally
				{
					CurCombobox.UseWaitCursor = false;
				}
			}
		}
		/// <summary>
		/// One entry per font in source order. ImageValue is the lazily made sample, which
		/// CleanupImages disposes.
		/// </summary>
		private struct FontInfo
		{
			public string IDName;
			public melveLiaIntuiUiV1.IImageValue ImageValue;
		}

		/// <summary>
		/// Runs only while FontInfoList is null and a combo box exists. FontInfoList follows the
		/// source order, not the combo order; FindFontIDName bridges the two when drawing.
		/// </summary>
		private void MakeComboboxItems()
		{
			if (FontInfoList == null && CurCombobox != null)
			{
				using (ComponentFactory.Krypton.Toolkit.WaitCursorSpan span = new ComponentFactory.Krypton.Toolkit.WaitCursorSpan())
				{
					melveLiaIntuiUiV1.IGenomeValue	iFInfo = this.WindowManager.Values[EnumValues.FontList];
					if (iFInfo != null)
					{
						melveLiaIntuiUiV1.IGenomeValue iFonts = iFInfo.GetValue("Fonts");
						{
							try
							{
								int	idx		= 0;

								// The provider name comes from the font list values and replaces
								// the "FontSample" default.
								ImageProviderName	= iFInfo.ReadString("ImageProvider");

								this.FontInfoList	= new FontInfo[iFonts.Count];

								this.Fonts			= new List<KryptonListItem>();
								this.StdFonts		= new List<KryptonListItem>();
								this.PFntFonts		= new List<KryptonListItem>();

								if (iFonts.Begin())
								{
									do
									{
										string		fntName	= iFonts.ReadString("Name");
										string		fntID	= iFonts.ReadString("IDName");
										KryptonListItem	itm = MakeComboboxItem(fntName, fntID);

										FontInfoList[idx].IDName	= fntID;
										idx ++;
										if (fntID.StartsWith("pfnt."))
										{
											PFntFonts.Add(itm);
										}
										else
										{
											StdFonts.Add(itm);
										}
									}
									while(iFonts.Next());
								}

								// Fonts holds the prefixed group first, then the standard group.
								// FindFontItem searches this list for favorites.
								this.Fonts.AddRange(this.PFntFonts);
								this.Fonts.AddRange(this.StdFonts);
								BuildComboboxItems();
								// Header rows count too, so this is true whenever at least one
								// group produced rows.
								HasFonts = CurCombobox.Items.Count > 0;
							}
							catch(Exception error)
							{
								// With FontInfoList null again, the getters and handlers that test
								// it treat the list as not built.
								this.FontInfoList = null;
								WindowManager.HandleError(error);
							}
							finally
							{
								if (iFonts != null)
									iFonts.Dispose();
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Scans backwards and ignores case. It returns -1 when no entry matches, because the loop
		/// ends at -1.
		/// </summary>
		private int FindFontIDName(string idName)
		{
			int	i	= 0;
			i = this.FontInfoList.Length;
			while((i = i-1) >= 0)
			{
				if (this.FontInfoList[i].IDName.Equals(idName, StringComparison.CurrentCultureIgnoreCase))
					break;
			}
			return i;
		}
		/// <summary>
		/// Scans forward and returns the first match, so a favorite row wins over the same font
		/// further down in its group. It returns -1 when absent, and passing that on clears the
		/// selection.
		/// </summary>
		private int FindComboboxIDName(string idName)
		{
			int	i	= 0;
			i = 0;
			while(i < CurCombobox.Items.Count)
			{
				KryptonListItem	itm = (KryptonListItem)(CurCombobox.Items[i]);
				if (idName.Equals(IDNameFromComboboxItem(itm), StringComparison.CurrentCultureIgnoreCase))
					return i;
				i ++;
			}
			return -1;
		}

		/// <summary>
		/// Uses an exact string comparison and returns null until MakeComboboxItems has created
		/// Fonts.
		/// </summary>
		private KryptonListItem FindFontItem(string	idName)
		{
			if(this.Fonts == null)
			{
				return null;
			}
			foreach(KryptonListItem itm in this.Fonts)
			{
				if (this.IDNameFromComboboxItem(itm) == idName)
				{
					return itm;
				}
			}
			return null;
		}

		private bool ExistsIDName(string idName)
		{
			return	(FindFontItem(idName) != null);
		}
		private KryptonListItem MakeComboboxItem(string text, string id)
		{
			KryptonListItem	itm = new KryptonListItem(text);
			itm.Tag		= id;
			return	itm;
		}
		/// <summary>
		/// A null Tag is the marker that every drawing and selection path uses to recognise a
		/// header row.
		/// </summary>
		private KryptonListItem MakeComboboxBarItem(string txt)
		{
			KryptonListItem	itm = new KryptonListItem(txt);
			itm.Tag		= null;
			return	itm;
		}
		/// <summary>
		/// Returns an empty string for both a header row and a missing item, so callers test with
		/// IsNullOrEmpty.
		/// </summary>
		private string IDNameFromComboboxItem(KryptonListItem itm)
		{
			if ((itm == null) || (itm.Tag == null))
				return "";
			return (string)itm.Tag;
		}
		private string IDNameFromComboboxItem(int comboBoxIndex)
		{
			if (comboBoxIndex < 0)
				return "";
			return IDNameFromComboboxItem((KryptonListItem)CurCombobox.Items[comboBoxIndex]);
		}
		/// <summary>
		/// Headers use English titles unless a WindowManager supplies localized text. The counter
		/// is raised because clearing and refilling Items can move SelectedIndex.
		/// </summary>
		private void BuildComboboxItems()
		{
			string	favTitle		= "Favorites";
			string	pfntFontTitle	= "melveLia Fonts";
			string	stdFontTitle	= "System Fonts";

			if (WindowManager != null)
			{
				favTitle		= WindowManager.LocalizedText(EnumTxt.Favorites);
				pfntFontTitle	= WindowManager.LocalizedText(EnumTxt.melveLiaFonts);
				stdFontTitle	= WindowManager.LocalizedText(EnumTxt.SystemFonts);
			}

			DisableNotifyCount ++;
			try
			{
				CurCombobox.Items.Clear();
				if(this.mFavoriteFonts.Count > 0)
				{
					CurCombobox.Items.Add(MakeComboboxBarItem(favTitle + ":"));
					// Favorites reuse the same KryptonListItem instances that also appear in their
					// groups, so a favorite font shows twice.
					foreach(string	fPath in this.mFavoriteFonts)
					{
						CurCombobox.Items.Add(FindFontItem(fPath));
					}
				}
				if(PFntFonts.Count > 0)
				{
					CurCombobox.Items.Add(MakeComboboxBarItem(pfntFontTitle + ":"));
					CurCombobox.Items.AddRange(PFntFonts.ToArray());
				}
				if(StdFonts.Count > 0)
				{
					CurCombobox.Items.Add(MakeComboboxBarItem(stdFontTitle + ":"));
					CurCombobox.Items.AddRange(StdFonts.ToArray());
				}
			}
			finally
			{
				DisableNotifyCount --;
			}
		}
		/// <summary>
		/// The sample is right-aligned and vertically centred. For a 32-high row with a 28-high
		/// image, y = top + (32-28)/2 = top + 2, and x = left + width - 320.
		/// </summary>
		private void DrawDropDownFontNameItem(string idName, DrawItemEventArgs e)
		{
			Image	img = this.ItemImage(FindFontIDName(idName));

			if (img != null)
			{
				int	x,y;
				x = e.Bounds.X;
				y = e.Bounds.Y;
				x += e.Bounds.Width  - this.NominalImageSize.Width;
				y += (e.Bounds.Height - img.Height) / 2;
				e.Graphics.DrawImage(img, new Point(x, y));
			}
		}
		/// <summary>
		/// Fills the row with the box's back colour, then draws bold, underlined text offset 16
		/// right and 6 down by BarTextPadding.
		/// </summary>
		private void DrawDropDownBarItem(string	txt, DrawItemEventArgs e)
		{
			Point txtPt	= e.Bounds.Location;
			Font  font	= new Font(e.Font, FontStyle.Bold|FontStyle.Underline);

			txtPt.X += this.BarTextPadding.Left;
			txtPt.Y += this.BarTextPadding.Top;

			e.Graphics.FillRectangle(new SolidBrush(this.CurCombobox.BackColor), e.Bounds);
			e.Graphics.DrawString(txt, font, new SolidBrush(this.CurCombobox.ForeColor), txtPt);
		}
		private void DrawDropDownItem(DrawItemEventArgs e)
		{
			KryptonListItem itm = (KryptonListItem)CurCombobox.Items[e.Index];

			if (itm.Tag == null)
			{
				DrawDropDownBarItem(itm.GetShortText(), e);
				return;
			}

			DrawDropDownFontNameItem(IDNameFromComboboxItem(itm), e);
		}


		/// <summary>
		/// The edit portion of the closed box is left to default drawing. Any exception while
		/// drawing a drop-down row is discarded, leaving that row as drawn so far.
		/// </summary>
		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;

			if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
			{
				try
				{
					DrawDropDownItem(e);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// When the user lands on a header row, the selection moves to the next row without a
		/// notification. Favorites are then updated, which may rebuild the list and restore the
		/// selection, and the event is raised last.
		/// </summary>
		private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if ((this.DisableNotifyCount == 0) && !this.DesignMode)
			{
				if (this.FontInfoList != null)
				{
					if (this.CurCombobox.SelectedIndex >= 0)
					{
						KryptonListItem itm = (KryptonListItem)CurCombobox.Items[this.CurCombobox.SelectedIndex];
						if(itm.Tag == null)	// Bar-Item
						{
							// A header in the last row has no row after it, so it stays selected.
							if (this.CurCombobox.Items.Count > (CurCombobox.SelectedIndex + 1))
							{
								SetSelectedIndexWithoutNotify(CurCombobox.SelectedIndex + 1);
							}
						}
					}
				}
				if(this.AutoAppendFavoriteFont && (CurCombobox.SelectedIndex >= 0))
				{
					string	idName = IDNameFromComboboxItem(CurCombobox.SelectedIndex);
					this.AddFavoriteFont(idName);
				}
				OnSelectedFontChanged(e);
			}
		}

		[Description("Die Eigenschaft SelectedFontName wurde verändert -- Font wurde ausgewählt")]
		public event EventHandler		SelectedFontChanged;
		protected virtual void OnSelectedFontChanged(EventArgs e)
		{
			if (this.SelectedFontChanged != null)
				SelectedFontChanged(this, e);
		}

		/// <summary>
		/// Does nothing when no combo box is attached.
		/// </summary>
		private void SetSelectedIndexWithoutNotify(int idx)
		{
			if (CurCombobox != null)
			{
				DisableNotifyCount ++;
				CurCombobox.SelectedIndex = idx;
				DisableNotifyCount --;
			}
		}

		/// <summary>
		/// A ribbon combo box takes precedence over the standalone one. The result is null when the
		/// chosen box has no inner ComboBox, and every caller checks for that.
		/// </summary>
		private KryptonComboBox CurCombobox
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				KryptonComboBox cb	= null;
				if (mRibbonComboBox != null)
					cb = mRibbonComboBox.ComboBox;
				if (cb == null)
					cb = mComboBox;
				if ((cb != null) && (cb.ComboBox == null))
					cb = null;
				return	cb;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return	this.mWindowManager;
			}
			set
			{
				this.mWindowManager = value;
			}
		}
		/// <summary>
		/// Unregisters from the old manager component before registering with the new one, so the
		/// component is listed with at most one of them.
		/// </summary>
		public WindowManagerComponent WindowManagerComponent
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.mWindowManagerComponent;
			}
			set
			{
				if (this.mWindowManagerComponent != null)
				{
					this.mWindowManagerComponent.Remove(this);
				}
				this.mWindowManagerComponent = value;
				if (this.mWindowManagerComponent != null)
				{
					this.mWindowManagerComponent.Add(this);
				}
			}
		}
		/// <summary>
		/// Moves the event handlers from the old box to the new one. The same pattern applies to
		/// RibbonComboBox through its inner box.
		/// </summary>
		public KryptonComboBox ComboBox
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return	mComboBox;
			}
			set
			{
				if (mComboBox != null)
					Uninstall(mComboBox);
				mComboBox	= value;
				if (mComboBox != null)
					Install(mComboBox);
			}
		}
		public KryptonRibbonGroupComboBox RibbonComboBox
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return	mRibbonComboBox;
			}
			set
			{
				if (mRibbonComboBox != null)
					Uninstall(mRibbonComboBox.ComboBox);
				mRibbonComboBox	= value;
				if (mRibbonComboBox != null)
					Install(mRibbonComboBox.ComboBox);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string SelectedFontIDName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return InternalSelectedFontIDName;
			}
			// Ignored when no combo box is attached. An accepted non-empty ID is also pushed into
			// favorites when auto-append is on.
			set
			{
				if (CurCombobox == null)
					return;

				InternalSelectedFontIDName	= value;

				if(AutoAppendFavoriteFont && !string.IsNullOrEmpty(value))
				{
					AddFavoriteFont(value);
				}
			}
		}
		[Browsable(false)]
		public bool Enabled
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (CurCombobox != null) && CurCombobox.Enabled;
			}
			set
			{
				if (CurCombobox != null)
					CurCombobox.Enabled = value;
			}
		}
		/// <summary>
		/// Rebuilds the items only when the favorites list actually changed.
		/// </summary>
		public void AddFavoriteFont(string idName)
		{
			if (InternalAddFavoriteFont(idName))
			{
				this.RebuildComboboxItemAfterFavoriteMofifing();
			}
		}
		/// <summary>
		/// The rebuild returns early while the font list is not built, so the cleared favorites
		/// show up at the next build.
		/// </summary>
		public void ClearFavoriteFonts()
		{
			mFavoriteFonts.Clear();
			RebuildComboboxItemAfterFavoriteMofifing();
		}


		private FontInfo[]		FontInfoList;
		private	List<KryptonListItem>	Fonts		= null;
		private	List<KryptonListItem>	StdFonts	= null;
		private	List<KryptonListItem>	PFntFonts	= null;

		/// <summary>
		/// Caps the favorites list. The newest entry is kept at the front.
		/// </summary>
		private int				MaxFavoriteFontItems	= 8;
		private bool			AutoAppendFavoriteFont	= true;
		private List<string>	mFavoriteFonts			= new List<string>();
		private	string			ImageProviderName		= "FontSample";

		private	melveLiaIntuiUiV1.IImageProvider ImageProvider;

		/// <summary>
		/// Before the build, this returns the box's Text. After the build, it returns the selected
		/// row's Tag ID, or an empty string when a header or nothing is selected.
		/// </summary>
		private	string	InternalSelectedFontIDName
		{
			get
			{
				if (CurCombobox == null)
					return "";
				int	idx	= CurCombobox.SelectedIndex;
				if (idx < 0)
					return "";
				if (this.FontInfoList == null)
					return CurCombobox.Text;
				return IDNameFromComboboxItem(idx);
			}
			set
			{
				if (CurCombobox == null)
					return;

				// In placeholder mode, for example with value "Arial" and no items, it adds
				// "Arial", selects index 0 and raises the event. An equal first item changes
				// nothing.
				if (NeedFontList || !HasFonts)
				{
					if (string.IsNullOrEmpty(value))
					{
						if (CurCombobox.Items.Count > 0)
						{
							CurCombobox.Items.Clear();
							OnSelectedFontChanged(EventArgs.Empty);
						}
						return;
					}
					else
					{
						if (CurCombobox.Items.Count == 0)
						{
							CurCombobox.Items.Add(value);
							SetSelectedIndexWithoutNotify(0);
							OnSelectedFontChanged(EventArgs.Empty);
							return;
						}
						else
						{
							if ((string)(CurCombobox.Items[0]) != value)
							{
								DisableNotifyCount ++;
								CurCombobox.Items[0] = value;
								DisableNotifyCount --;
								SetSelectedIndexWithoutNotify(0);
								OnSelectedFontChanged(EventArgs.Empty);
								return;
							}
						}
					}
				}
				else
				{
					// Once built, an empty value clears the selection. An ID that is not found
					// gives idx -1, which also clears the selection and raises the event if
					// something was selected.
					if (string.IsNullOrEmpty(value))
					{
						if (CurCombobox.SelectedIndex >= 0)
						{
							SetSelectedIndexWithoutNotify(-1);
							OnSelectedFontChanged(EventArgs.Empty);
						}
						return;
					}
					else
					{
						int	idx = FindComboboxIDName(value);
						if (idx != CurCombobox.SelectedIndex)
						{
							SetSelectedIndexWithoutNotify(idx);
							OnSelectedFontChanged(EventArgs.Empty);
							return;
						}
					}
				}

			}
		}
		/// <summary>
		/// Rejects an ID that is already listed (exact match) or that no built font has. Inserting
		/// into a list of 8 gives 9 entries, and RemoveAt(8) drops the oldest.
		/// </summary>
		private bool	InternalAddFavoriteFont(string	idName)
		{
			if (mFavoriteFonts.IndexOf(idName) >= 0)
				return false;
			if (ExistsIDName(idName) == false)
				return false;
			this.mFavoriteFonts.Insert(0, idName);
			while(mFavoriteFonts.Count > MaxFavoriteFontItems)
			{
				mFavoriteFonts.RemoveAt(MaxFavoriteFontItems);
			}
			return true;
		}
		/// <summary>
		/// Rebuilding adds or removes favourite rows above the current item. The selection is
		/// looked up again by ID from the end, so it stays on the same font in its group. A header
		/// row is shifted by the change in count; no selection stays empty.
		/// </summary>
		private void RebuildComboboxItemAfterFavoriteMofifing()
		{
			if (FontInfoList == null)
				return;
			if (CurCombobox == null)
				return;
			// The index, count and ID are captured first, because BuildComboboxItems replaces
			// every item.
			int	oldSel = CurCombobox.SelectedIndex;
			int	oldCnt = CurCombobox.Items.Count;
			string	oldID = IDNameFromComboboxItem(oldSel);
			this.BuildComboboxItems();
			int	newSel = -1;
			if (!string.IsNullOrEmpty(oldID))
			{
				for (int i = CurCombobox.Items.Count - 1; i >= 0; i--)
				{
					if (oldID.Equals(IDNameFromComboboxItem(i), StringComparison.CurrentCultureIgnoreCase))
					{
						newSel = i;
						break;
					}
				}
			}
			else if (oldSel >= 0)
			{
				// For example, with oldSel 3, oldCnt 20 and a new count of 22, newSel is 5,
				// clamped to the last index.
				newSel = Math.Max(-1, Math.Min(oldSel + (CurCombobox.Items.Count - oldCnt), CurCombobox.Items.Count - 1));
			}
			SetSelectedIndexWithoutNotify(newSel);
		}

		#region Images
		/// <summary>
		/// The provider is looked up by name on first use and kept until CleanupImages. Each font's
		/// image value is made once, a missing value yields a 1×1 bitmap, and MakeImage runs on
		/// every draw.
		/// </summary>
		private System.Drawing.Image ItemImage(int fontInfoIndex)
		{
			if (ImageProvider == null)
			{
				ImageProvider = this.WindowManager.ImageProvider(ImageProviderName);
				if (ImageProvider == null)
					return null;
			}

			if (FontInfoList[fontInfoIndex].ImageValue == null)
			{
				using (melveLiaIntuiUiV1.IImageValueProvider prov = ImageProvider.ImageValueProviderFromName(FontInfoList[fontInfoIndex].IDName))
				{
					prov.NominalHeight = NominalImageSize.Height;
					FontInfoList[fontInfoIndex].ImageValue = prov.MakeImageValue();
				}
			}

			if (FontInfoList[fontInfoIndex].ImageValue == null)
				return new Bitmap(1,1);

			return melveLia.UI.Picture.Provide.MakeImage(this.FontInfoList[fontInfoIndex].ImageValue);
		}

		/// <summary>
		/// Runs when the drop-down closes and on dispose. It frees every cached sample and the
		/// provider, so the next drop-down recreates them on demand.
		/// </summary>
		private void CleanupImages()
		{
			if (FontInfoList != null)
			{
				for(int i = 0; i < FontInfoList.Length; i ++)
				{
					if (FontInfoList[i].ImageValue != null)
					{
						FontInfoList[i].ImageValue.Dispose();
						FontInfoList[i].ImageValue = null;
					}
				}
			}
			if (ImageProvider != null)
			{
				ImageProvider.Dispose();
				ImageProvider = null;
			}
		}
		#endregion

	}
}
