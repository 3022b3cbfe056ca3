/*
 * Draws a list view whose items take their pictures from an external IImageList and their colours
 * and hover/selection backgrounds from the global Krypton palette. In icon views a drop-down
 * button is drawn on the selected item and raises ItemButtonClick. The palette is read once in the
 * constructor. The drop-down symbol size is also measured once there, and ItemButtonMetrics reuses
 * it for hit-testing and drawing. Mouse moves update HotItem, which repaints the item it leaves
 * and the one it enters. Left clicks on the button are taken in WndProc before the base list view
 * sees them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
	public class ListViewControl : System.Windows.Forms.ListView
	{
		/// <summary>
		/// Receives only a size from IImageList_FormatChanged and is assigned as both Large and
		/// Small list, so the list view sizes item cells to the external images; no image is added
		/// to it here.
		/// </summary>
		private ImageList				mLargeImageList;
		private IImageList				mIImageList;
		private IPalette				mPalette;
		private PaletteRedirect			mPaletteRedirect;
		private PaletteContentStyle		mContentStyle;
		private PaletteBorderStyle		mBorderStyle;
		private PaletteBackStyle		mBackStyle;
		private Size					mDropDownSymbolSize;
		/// <summary>
		/// Item under the mouse, or null; drawn with the tracking palette state.
		/// </summary>
		private ListViewItem			mHotItem;
		private	bool					mItemButtonVisible = true;
		/// <summary>
		/// State the drop-down button is painted in; changing it repaints the first selected item.
		/// </summary>
		private PaletteState			mItemButtonState = PaletteState.Normal;
		/// <summary>
		/// Set at the start of disposing so the IImageList and HotItem setters skip redraws and the
		/// format refresh while references are cleared.
		/// </summary>
		private bool					Innerdisposing;
		#region ItemButtonClick
		[Category("ListView")]
		public event EventHandler ItemButtonClick;
		public virtual void OnItemButtonClick(EventArgs e)
		{
			if(ItemButtonClick != null)
				ItemButtonClick(this, e);
		}
		#endregion

		#region Constructor
		public ListViewControl()
		{
			mLargeImageList = new ImageList();
			// Captured once; nothing in this class reads the global palette again, so later
			// palette changes do not reach this control.
			mPalette = KryptonManager.CurrentGlobalPalette;
			mPaletteRedirect = new PaletteRedirect(mPalette);
			// Written through base because this class hides ForeColor and BackColor with setters
			// that ignore assignments.
			base.BackColor = mPalette.GetBackColor1(
				PaletteBackStyle.InputControlStandalone, 
				PaletteState.Normal);
			base.ForeColor = mPalette.GetContentShortTextColor1(
				PaletteContentStyle.LabelNormalControl, 
				PaletteState.Normal);
			IRenderer renderer = mPalette.GetRenderer();
			ViewLayoutContext context = new ViewLayoutContext(
				this,
				renderer
				);
			// Measured once and reused by ItemButtonMetrics for every item button.
			mDropDownSymbolSize = renderer.RenderGlyph.GetDropDownButtonPreferredSize(
				context, 
				mPalette, 
				PaletteState.Normal, 
				VisualOrientation.Top);
		}
		#endregion

		#region Public overridden
		protected override void Dispose(bool disposing)
		{
			if(disposing == true)
			{
				// Must come before the assignments below so their setters do no drawing on a
				// control that is going away.
				Innerdisposing = true;
				IImageList = null;
				mLargeImageList = null;
				LargeImageList = null;
				SmallImageList = null;
				HotItem = null;
				ItemButtonClick = null;
			}
			base.Dispose (disposing);
		}
		#endregion

		#region IImageList
		[Category("ListView")]
		public IImageList IImageList
		{
			[DebuggerStepThrough]
			get
			{
				return mIImageList;
			}
			set
			{
				// Unhook the old list before switching so its format changes no longer resize this
				// control.
				if(mIImageList != null)
				{
					mIImageList.FormatChanged -=new EventHandler(IImageList_FormatChanged);
				}
				mIImageList = value;
				if(mIImageList != null)
				{
					mIImageList.FormatChanged +=new EventHandler(IImageList_FormatChanged);
					// Applies the new list's image size at once instead of waiting for its first
					// FormatChanged.
					if(!Innerdisposing)
						IImageList_FormatChanged(this,null);
				}
			}
		}
		private void IImageList_FormatChanged(object sender,EventArgs e)
		{
			// Null after Dispose, when a late FormatChanged has nothing to resize.
			if(mLargeImageList != null) 
			{
				mLargeImageList.ImageSize = mIImageList.ImageSize;
				LargeImageList = mLargeImageList;
				SmallImageList = mLargeImageList;
			}
        }
        #endregion

        #region ItemBackStyle
        [DefaultValue(default(PaletteBackStyle))]
        [Category("ListView Item")]
		public PaletteBackStyle ItemBackStyle
		{
			[DebuggerStepThrough]
			get
			{
				return mBackStyle;
			}
			set
			{
				mBackStyle = value;
			}
		}
		#endregion

		#region ItemBorderStyle
		[DefaultValue(default(PaletteBorderStyle))]
		[Category("ListView Item")]
		public PaletteBorderStyle ItemBorderStyle
		{
			[DebuggerStepThrough]
			get
			{
				return mBorderStyle;
			}
			set
			{
				mBorderStyle = value;
			}
		}
		#endregion
		
		#region ItemContentStyle
		[DefaultValue(default(PaletteContentStyle))]
		[Category("ListView Item")]
		public PaletteContentStyle ItemContentStyle
		{
			[DebuggerStepThrough]
			get
			{
				return mContentStyle;
			}
			set
			{
				mContentStyle = value;
			}
		}
		#endregion

		#region ItemButtonVisible
		[DefaultValue(true)]
		[Category("ListView Item")]
		public bool ItemButtonVisible
		{
			[DebuggerStepThrough]
			get
			{
				return mItemButtonVisible;
			}
			set
			{
				mItemButtonVisible = value;
			}
		}
		#endregion

		#region ItemButtonState
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public PaletteState ItemButtonState
		{
			[DebuggerStepThrough]
			get
			{
				return mItemButtonState;
			}
			set
			{
				// Redraws only on a real change, and only the first selected item, which is the
				// one that carries the button when exactly one item is selected.
				if(mItemButtonState != value)
				{
					mItemButtonState = value;
					if(SelectedIndices.Count > 0)
						this.RedrawItems(SelectedIndices[0], SelectedIndices[0], false);
				}
			}
		}
		#endregion

		#region HotItem
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ListViewItem HotItem
		{
			[DebuggerStepThrough]
			get
			{
				return mHotItem;	
			}
			set
			{
				if(mHotItem != value)
				{
					if(mHotItem != null)
					{
						// A removed item has Index -1, so there is no row left to repaint.
						if(mHotItem.Index >= 0)
							if(!Innerdisposing)
								this.RedrawItems(mHotItem.Index, mHotItem.Index, true); 
					}
					mHotItem = value;
					if(mHotItem != null)
					{
						if(mHotItem.Index >= 0)
							if(!Innerdisposing)
								this.RedrawItems(mHotItem.Index, mHotItem.Index, false); 
					}
				}	
			}
		}
        #endregion

        #region ForeColor, BackColor
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color ForeColor
        {
            // Assignments are ignored so the palette colours set in the constructor stay in place.
            set { }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color BackColor
        {
            set { }
        }
        #endregion


        #region Private utils
        private GraphicsPath RoundedPath(RectangleF bounds,float radius)
		{
			// Initialize a new graphics path
			GraphicsPath gp = new GraphicsPath();
			// Every caller in this class passes 0, so the path is always a plain rectangle.
			if(radius <= 0)
			{
				gp.AddRectangle(bounds);
				return gp;
			}

			// Get the diameter and radius
			float diameter = radius * 2f;

			// Create the arc rectangle
			RectangleF arc = new RectangleF(bounds.Location,
				new SizeF(diameter, diameter));

			// Top left arc
			gp.AddArc(arc, 180, 90);

			// Top right arc
			arc.X = bounds.Right - diameter;
			gp.AddArc(arc, 270, 90);

			// Bottom right arc
			arc.Y = bounds.Bottom - diameter;
			gp.AddArc(arc, 0f, 90f);

			// Bottom left arc
			arc.X = bounds.Left;
			gp.AddArc(arc, 90f, 90f);

			// Close the drawing figure
			gp.CloseFigure();

			return gp;
		}
		protected void DrawBackground(Graphics g,Rectangle bounds,IPaletteBack pb,PaletteState state)
		{
			using(GraphicsPath gp = RoundedPath(bounds,0f))
			{
				IRenderer renderer = mPalette.GetRenderer();
				RenderContext context = new RenderContext(this,g,bounds,renderer);
				renderer.RenderStandardBack.DrawBack(
					context, 
					bounds, 
					gp, 
					pb, 
					VisualOrientation.Top, 
					state,
					null);
			}
		}
		private bool DrawBackground(Graphics g,Rectangle bounds,ListViewItemStates state,int itemIndex)
		{
			// Disabled is used as a "no custom background" marker; Hot is checked first, so a
			// hovered selected item draws as Tracking.
			PaletteState _state = PaletteState.Disabled;
			if((state & ListViewItemStates.Hot) != 0)
				_state = PaletteState.Tracking;
			else if((state & ListViewItemStates.Selected) != 0)
				_state = PaletteState.Pressed;
			if(_state != PaletteState.Disabled)
			{
				PaletteTripleRedirect triple = new PaletteTripleRedirect(
					mPaletteRedirect,
					ItemBackStyle,
					ItemBorderStyle,
					ItemContentStyle
					);
				DrawBackground(g,bounds,triple.PaletteBack,_state);
				return true;
			}
			// False tells the caller to fall back to the default list view background.
			return false;
		}
        #endregion

        #region popup menu button property, utils
        private bool ItemButtonMetrics(int itemIndex,out Rectangle symRect,out Rectangle buttonRect)
		{
			symRect = Rectangle.Empty;
			buttonRect = Rectangle.Empty;
			// Only SmallIcon and LargeIcon produce rectangles; other views and out-of-range
			// indexes return false with both rectangles empty.
			if(itemIndex >= 0 && itemIndex < Items.Count)
			{
				int BUTTON_PAD = ((View == View.LargeIcon) ? 6 : 4);
				switch(View)
				{
					case View.SmallIcon:
					case View.LargeIcon:
					{
                        System.Drawing.Size ddSize = mDropDownSymbolSize;
						Rectangle itemRect = Items[itemIndex].Bounds;
						// Example in LargeIcon view (pad 6) with item bounds 0,0,100,80 and a
						// 10x10 symbol: the symbol is at 87,35 size 10x10, and the button is at
						// 84,0 size 16x80, so the symbol sits centred in the button strip at the
						// item's right edge.
						symRect = new Rectangle(
							itemRect.Left + itemRect.Width - ddSize.Width -BUTTON_PAD/2,
							itemRect.Top + (itemRect.Height - ddSize.Height) / 2,
							ddSize.Width,ddSize.Height
							);
						buttonRect = new Rectangle(
							itemRect.Left + itemRect.Width - (ddSize.Width + BUTTON_PAD),
							itemRect.Top,
							ddSize.Width + BUTTON_PAD,itemRect.Height
							);
						return true;
					}
				}
			}
			return false;
		}
		private bool IsItemButtonRect(Point pt)
		{
			Rectangle symRect,buttonRect;
			// The button exists only when it is enabled and exactly one item is selected.
			if(ItemButtonVisible && 
				SelectedIndices.Count == 1 && 
				ItemButtonMetrics(SelectedIndices[0],out symRect,out buttonRect))
			{
				if(buttonRect.Contains(pt))
					return true;
			}
			return false;
		}
		private void DrawItemContexMenuButton(Graphics g,int itemIndex,PaletteState state)
		{
			// Create paint elements
			IRenderer renderer = mPalette.GetRenderer();
			PaletteTripleRedirect triple = new PaletteTripleRedirect(
				mPaletteRedirect,
				PaletteBackStyle.PanelClient,
				PaletteBorderStyle.ControlClient,
				PaletteContentStyle.LabelGroupCaption
				);

			// Draw button areas
			Rectangle symRect,buttonRect;
			// The return value is not checked, so the button is drawn into whatever rectangles the
			// metrics return for this view.
			ItemButtonMetrics(itemIndex,out symRect,out buttonRect);
			RenderContext context = new RenderContext(this,g,symRect,renderer);
			using(GraphicsPath gp = RoundedPath(buttonRect,0))
			{
				renderer.RenderStandardBack.DrawBack(
					context, 
					buttonRect, 
					gp,
					triple.PaletteBack,
					VisualOrientation.Top, 
					state,
					null);
			}
			
			renderer.RenderStandardBorder.DrawBorder(
				context,
				buttonRect,
				triple.PaletteBorder,
				VisualOrientation.Top,
				state);

			// Draw glyph into center of the button
			renderer.RenderGlyph.DrawDropDownButton(
				context,
				symRect,
				mPalette,
				state,
				VisualOrientation.Top);
		}
        #endregion

        #region Public overridden -- drawing functions
        protected virtual void DrawImageItem(DrawListViewItemEventArgs e,Image img)
		{	
			if(img == null)
				return;
			// Selection is taken from the item itself rather than e.State, and hover from HotItem,
			// so the look follows this control's own tracking.
			ListViewItemStates state = e.State;
			if(e.Item.Selected)
				state |= ListViewItemStates.Selected;
			else
				state &= ~ListViewItemStates.Selected;
			if(HotItem == e.Item)
				state |= ListViewItemStates.Hot;
			Rectangle bounds = e.Bounds;

            // Shrinking by 1 pixel on each side leaves a gap between neighbouring highlighted
            // items.
            bounds.X += 1; bounds.Y += 1; bounds.Width -= 2; bounds.Height -= 2;
			if(!DrawBackground(e.Graphics,bounds,state,e.ItemIndex))
                e.DrawBackground();
			switch(View)
			{
				case View.LargeIcon:
					e.Graphics.DrawImage(
                        img,
                        e.Bounds.X + (e.Bounds.Width - img.Width) / 2,
                        e.Bounds.Y + (e.Bounds.Height - img.Height) / 2
                        );
					e.DrawText(
						TextFormatFlags.Bottom | 
						TextFormatFlags.HorizontalCenter
						);
					break;
				case View.SmallIcon:
                    if ((state & ListViewItemStates.Selected) != 0)
                    {
                        // A selected small icon is drawn at the top-left, 10 pixels smaller each
                        // way, for example 32x32 shrinks to 22x22, with the text placed at the
                        // bottom centre.
                        e.Graphics.DrawImage(
                            img,
                            new Rectangle(
                                e.Bounds.Location,
                                new Size(img.Width - 10, img.Height - 10)));
                        e.DrawText( TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
                    }
					else
                    {
                        e.Graphics.DrawImage(
                        img,
                        e.Bounds.X,
                        e.Bounds.Y + (e.Bounds.Height - img.Height) / 2
                        );
                        e.DrawText( TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                    }
					break;
				default:
					e.Graphics.DrawImage(
						img,
                        e.Bounds.X + (e.Bounds.Width - img.Width) / 2,
						e.Bounds.Y + (e.Bounds.Height - img.Height) / 2
						);
					e.DrawText();
					break;
			}

			// Draw contex menu button on selected
			if((state & ListViewItemStates.Selected) != 0)
				if(ItemButtonVisible)
					DrawItemContexMenuButton(e.Graphics,e.ItemIndex,ItemButtonState);
		}
		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			if(IImageList != null)
			{
				// Images are matched by item index, not ImageIndex; an item past the end of the
				// image list is not drawn by this method.
				if(e.ItemIndex >= 0 && e.ItemIndex < IImageList.Images.Count)
				{
					Image img = IImageList.Images[e.ItemIndex];
					DrawImageItem(e,img);
				}
			}
			else
			{
				// Ask the list view to draw each sub item for us
				e.DrawDefault = true;
			}
		}
        #endregion

        #region event handling
        protected override void OnMouseMove(MouseEventArgs e)
		{
			// GetItemAt returns null off any item, which clears the hover highlight.
			HotItem = GetItemAt(e.X,e.Y);
			base.OnMouseMove (e);
		}

		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case 0x201: // WM_LBUTTONDOWN:
				{
					// LParam packs the client x in the low 16 bits and the client y in the high 16
					// bits.
					int x = (int)m.LParam & 0xFFFF;
					int y = (int)m.LParam >> 16;
					if(IsItemButtonRect(new Point(x,y)))
					{
						OnItemButtonClick(EventArgs.Empty);
						// Returning without calling base keeps the click on the button from
						// reaching the list view's own click handling.
						return;
					}
				} break;
				case 0x203: //WM_LBUTTONDBLCLK:
				{
					int x = (int)m.LParam & 0xFFFF;
					int y = (int)m.LParam >> 16;
					// Double clicks on the button are swallowed as well, so the list view never
					// receives them.
					if(IsItemButtonRect(new Point(x,y)))
						return;
				} break;
			}
			base.WndProc (ref m);
		}
        #endregion
    }
}
