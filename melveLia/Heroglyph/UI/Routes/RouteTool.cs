/*
 * A floating toolbar gadget that shows a row of image buttons, one for each supported item in its
 * Buttons collection, and places itself at an attached route button. Collection events keep the
 * child gadgets in step: an insert creates a gadget at the same index, and a removal or clear
 * disposes the gadget whose Tag is the item. Layout lines the children up left to right and, when
 * attached, sizes the tool around them. RemoveGui and MakeGui drop and rebuild the children while
 * leaving the items in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Painters;
using melveLia.UI.FacileCanvas.Gadgets;

using melveLia.Heroglyph.UI.Properties;

namespace melveLia.Heroglyph.UI.Routes
{
	[ToolboxItem(false)]
	public class RouteTool : Gadget
	{
		KnobPainter mPainter;

		public RouteTool()
		{
			ConstantSize = true;

			Margin = new Padding(0,14,0,0);

			// The handlers are attached here and detached in Dispose, and they turn item changes
			// into child gadget changes.
			mButtons = new RouteButtonItemCollection();

			mButtons.Clearing += new EventHandler(mButtons_Clearing);
			mButtons.Inserted += new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Inserted);
			mButtons.Removed += new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Removed);

			mPainter = new KnobPainter();
			mPainter.Style.Normal.BackgroundColor = Color.FromArgb(40,Color.DarkBlue);
			mPainter.Style.Normal.BackgroundColor = Color.FromArgb(20,Color.White);
			mPainter.Style.Normal.OutlineColor = Color.Transparent;

			mPainter.Knob = KnobType.Rhombus;

			Painters.Add(mPainter);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				mAttched = null;
				if( mButtons != null ) {
					// Clear runs while the handlers are still attached, so the Clearing handler
					// can remove and dispose the child gadgets first.
					mButtons.Clear();

					mButtons.Clearing -= new EventHandler(mButtons_Clearing);
					mButtons.Inserted -= new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Inserted);
					mButtons.Removed -= new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Removed);
				}
			}
			base.Dispose (disposing);
		}

		RouteButtonItemCollection mButtons;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RouteButtonItemCollection Buttons
		{ 
			get{ 
				return mButtons; 
			}
		}

		RouteButtonItem mAttched;
		public RouteButtonItem Attched
		{
			get{
				return mAttched;
			}
			set{
				// Reassigning the same item skips layout, while a different item or null triggers
				// a new layout.
				if( mAttched != value ) {
					mAttched = value;
					Layout();
				}
			}
		}

		internal void RemoveGui()
		{
			// Removes only the gadgets; the items stay in Buttons so MakeGui can rebuild them.
			foreach( RouteButtonItem item in Buttons ) {
				RemoveButton(item);
			}
		}

		internal void MakeGui()
		{
			// Inserting by index keeps the gadget order the same as the Buttons order.
			for( int i = 0; i < Buttons.Count; ++i ) {
				InsertButton(i,Buttons[i]);
			}

			Layout();
		}

		internal void Layout()
		{
			// When unattached, the current Location is used and Bounds is left unchanged.
			PointF loc = Location;

			const int dist = 4;
			int x = dist;
			int wlargest = 0;

			if( Attched != null ) {
				loc = H.ButtonPoint(Attched).Location;
			}

			// Each child gets its left offset through Margin while sharing loc. For example, two
			// 32x32 buttons get offsets 4 and 37, x ends at 70, and Bounds becomes 74 by 40.
			for( int i = 0; i < Gadgets.Count; ++i ) {
				Gadgets[i].Margin = new Padding( x, Margin.Top + dist, 0,0 );
				Gadgets[i].Location = loc;
				x += (1+(int)Gadgets[i].Size.Width);
				wlargest = Math.Max(wlargest,(int)Gadgets[i].Size.Height);
			}

			if( Attched != null )
				Bounds = new RectangleF( loc.X, loc.Y, x+dist, wlargest+dist*2 );
		}

		Gadget ButtonGadget( RouteButtonItem item )
		{
			// Finds the child whose Tag equals the item, compared with ==, and returns null if
			// there is none.
			foreach( Gadget g in Gadgets ) {
				if( g.Tag is RouteButtonItem ) {
					if( item==( g.Tag as RouteButtonItem) ) { 
						return g;
					}
				}
			}

			return null;
		}

		Gadget MakeAddCurveKnob( RouteButtonItem item )
		{
			ImageGadget ret = new ImageGadget();
			ret.Tag = item;
			ret.Anchor  = AnchorStyles.Top | AnchorStyles.Left;
			ret.NormalImage = Properties.Resources.AddRoute32;
			ret.Size = new SizeF(32,32);
			return ret;
		}

		void RemoveButton( RouteButtonItem item )
		{
			Gadget b = ButtonGadget(item);
			if( b != null ) {
				Gadgets.Remove(b);
				b.Dispose();
			}
		}

		void InsertButton( int index, RouteButtonItem item )
		{
			// Only the two curve knob types get a gadget. Other types insert nothing but still
			// trigger Layout.
			switch( item.Button ) {
			case RouteButtonType.AddCurveKnob:
			case RouteButtonType.CreateCurveKnob:  
				Gadgets.Insert( index, MakeAddCurveKnob(item) );
				break;
			}
			Layout();
		}

		void mButtons_Removed(object sender, ComponentFactory.Krypton.Toolkit.TypedCollectionEventArgs<RouteButtonItem> e)
		{
			RemoveButton(e.Item);
		}

		void mButtons_Inserted(object sender, ComponentFactory.Krypton.Toolkit.TypedCollectionEventArgs<RouteButtonItem> e)
		{
			InsertButton(e.Index,e.Item);
		}

		void mButtons_Clearing(object sender, EventArgs e)
		{
			foreach( RouteButtonItem item in Buttons ) {
				RemoveButton(item);
			}			
		}

	}


	public class RouteToolCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<RouteTool>
	{
	}
}
