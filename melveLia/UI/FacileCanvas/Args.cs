using System;
using System.Windows.Forms;
using System.Drawing;
using DWORD = System.UInt32;
using System.Diagnostics;

namespace melveLia.UI.FacileCanvas
{
    #region Gadget Args
    /// <summary>
    /// Events for gadgets
    /// </summary>
    [DebuggerDisplay("Gadget={Gadget} Display={Display}")]
    public class GadgetArgs : EventArgs
    {
        // gadget who notyfied event
        private Gadget mGadget = null;
        public Gadget Gadget {get{return(mGadget);} set{mGadget=value;}}

        // display hosting the gadget, display define the view transformation
        public Display Display {get{return(this.Gadget!=null?this.Gadget.Display:null);}}

        // the viewrectangle in which the component is placed.
        public RectangleF ViewPaintBounds
        {
            // Throws when Gadget is null, because there is no null check before ModelBounds is
            // called.
            get
            {
                // get the model bounds
                RectangleF mbounds = this.Gadget.ModelBounds();

                // transform it to view
                return (this.Display.ViewRectangle(mbounds));
            }
        }
    }

    /// <summary>
    /// The Paint event argument passed to gadgets, when canvas is Painted
    /// </summary>
    public class PaintArgs : GadgetArgs
    {
        // the rectangle to repaint
        public RectangleF RefreshBounds;
        // the graphics to repaint, the Matrix is set to identic
        public Graphics Graphics;

        /// <summary>
        /// Create a new PaintArgs for this gadgets
        /// </summary>
        public PaintArgs MakeGadgetOwner(Gadget g)
        {
            // The copy keeps the refresh area and Graphics and swaps only the gadget, so a child
            // draws into the same clip as its owner.
            PaintArgs x = new PaintArgs();
            x.Gadget = g;
            x.RefreshBounds = this.RefreshBounds;
            x.Graphics = this.Graphics;
            return (x);
        }

        // indicate if the view rectangle part over the refresh bounds
        public bool Contains(RectangleF viewRect)
        {
            // An empty rectangle counts as overlapping, so a gadget with no known bounds is always
            // painted.
            if (viewRect.IsEmpty)
                return(true);

            // Edges that only touch count as overlapping because the comparisons are strict.
            if (viewRect.Left > this.RefreshBounds.Right)
                return (false);

            if (viewRect.Top > this.RefreshBounds.Bottom)
                return(false);

            if (viewRect.Right < this.RefreshBounds.Left)
                return (false);

            if (viewRect.Bottom < this.RefreshBounds.Top)
                return(false);

            return(true);
        }
    }

    /// <summary>
    /// Create a new Event Arg passed during HitTest.
    /// The purpose of the HitTest is to feed the Gadgets collection
    /// with Gadgets realy under the mouse.
    /// </summary>
    public class HitTestArgs : GadgetArgs
    {
        /// <summary>
        /// The Location of the Mouse
        /// </summary>
        public PointF Location;

        /// <summary>
        /// The collecting Gadgetes
        /// </summary>
        public HitTestGadgets Gadgets;

        // the tolerance in Pixel for intersering gadgets
        static private int Toleranz=4;

        // constructor
        public HitTestArgs()
        {
            // build a default new HitTestGadgetCollection
            Gadgets = new HitTestGadgets();
        }

        // constructor
        public HitTestArgs(HitTestGadgets gads)
        {
            // build a HittestGadgetsCollection for this agrs
            Gadgets = gads;
        }

        /// <summary>
        /// The copy shares the same HitTestGadgets instance, so every gadget tested in one pass
        /// adds to a single result list.
        /// </summary>
        public HitTestArgs MakeGadgetOwner(Gadget g)
        {
            HitTestArgs x = new HitTestArgs(this.Gadgets);
            x.Gadget = g;
            x.Location = this.Location;
            return(x);
        }

        // indicate if the view rectangle part over the refresh bounds
        public bool Contains(RectangleF viewRect, int more)
        {
            // An empty rectangle always matches, just as in PaintArgs.Contains.
            if (viewRect.IsEmpty)
                return(true);

            // The rectangle is widened by more pixels on each side; with more = 4 and the location
            // at (10,10), a rectangle whose left edge is 14 still matches.
            if (viewRect.Left > this.Location.X + more)
                return (false);

            if (viewRect.Top > this.Location.Y+more)
                return(false);

            if (viewRect.Right < this.Location.X-more)
                return (false);

            if (viewRect.Bottom < this.Location.Y-more)
                return(false);

            return(true);
        }

        // indicate if the view rectangle part over the location (with tolerance)
        public bool Contains(RectangleF viewRect)
        {
            return (Contains(viewRect, Toleranz));
        }

        // indicate the distance from the location to rectangle
        public int GapToRectangle(RectangleF viewRect)
        {
            // An empty rectangle gives a gap of 0, the best rank, so gadgets without bounds always
            // make it into the collection.
            if (viewRect.IsEmpty)
                return(0);

            // find the nearest distance in pixel
            float gap=0.0f;

            // init with the distance to left
            gap = Math.Max(0, viewRect.Left - this.Location.X);

            // update distance to top
            gap = Math.Max(gap, viewRect.Top - this.Location.Y);

            // update distance to left
            gap = Math.Max(gap, this.Location.X - viewRect.Right);

            // update distance to bottom
            gap = Math.Max(gap, this.Location.Y - viewRect.Bottom);

            // bounding the distance
            return ((int)Math.Min(gap, Toleranz+1));
        }

        // returns true if location intersects one of the strokes
        public bool IntersectPolygonOutline(PointF[] viewPoints)
        {
            // loop over polygon
            PointF pjunk;
            // Only consecutive points are tested, so with one point or none nothing is hit;
            // closing the shape is left to the points passed in.
            for(int n = 1; n < viewPoints.Length; n++)
            {
                // test for intersection
                if (M.Intersect_CircleLine(viewPoints[n-1], viewPoints[n],
                                           this.Location, Toleranz, out pjunk))
                    return(true);
            }

            // A stroke matches when it passes within Toleranz pixels of the location.
            return(false);
        }

        // add the gadget to the collection based on priority and distnace
        public void AddGadget(Gadget g, int gap)
        {
            // only if within tolerance
            if (gap < Toleranz)
            {
                // calculate a priority for the gadget to be in the resulting collection
                decimal pri = (decimal)Math.Max(gap, 0);
                // Gadget priority outweighs distance: each priority step moves the value by 4000
                // while the gap stays between 0 and 3. With gap 2 and priority 1 the value is
                // -3998, which sorts ahead of priority 0 at gap 0, so higher Priority ends up
                // first in the list.
                pri = pri + (decimal)(-1000*Toleranz)*g.Priority;

                // add it to our collection
                this.Gadgets.Add(pri, g);
            }
        }

        // add the gadget based on its rectangle
        public void AutoAddRectangleGadget(RectangleF viewRect)
        {
            // add it based on gaps to rectnagle
            AddGadget(this.Gadget, GapToRectangle(viewRect));
        }


        // add the gadget based on its rectangle
        public void AutoAddRectangleGadget()
        {
            // add it based on rectangle to view rectangle
            AutoAddRectangleGadget(this.ViewPaintBounds);
        }

        // Autodetect the outline of a polygon, hence the gadget will add if the
        // distance is small enough
        public void AutoAddPolygonOutline(VertexCollection polygon, bool closeContour)
        {
            // check for invalid points
            if (polygon == null ||
                polygon.Count < 2 ||
                this.Contains(this.ViewPaintBounds) == false)
                return;

            // transform polygon to screen
            PointF[] vp;

            // check contour closed
            if (closeContour)
                vp = polygon.TransformPolygonPoints(this.Display.ViewMatrix);
            else
                vp = polygon.TransformPoints(this.Display.ViewMatrix);

            // check if point intersects the outline of polygon
            if (this.IntersectPolygonOutline(vp))
                this.AddGadget(this.Gadget, 0);
        }
    }

    /// <summary>
    /// The Event Argument passed to a mouse message, when handled correctly the
    /// the routing of the event is stopped. 
    /// </summary>
    public class MouseArgs : GadgetArgs
    {
        /// <summary>
        /// A gadget sets Handled to stop the event from being routed any further.
        /// </summary>
        public bool Handled = false;
        public Message Message;
        public Point Position;
        public MouseButtons Button;
        public Keys Keys;
        public int WheelDelta;

        public bool Shift {get{return ((Keys & Keys.Shift) != 0);}}

        /// <summary>
        /// Handled is carried over, so a copy made after the event was handled starts out handled.
        /// </summary>
        public MouseArgs MakeGadgetOwner(Gadget g)
        {
            MouseArgs x = new MouseArgs();
            x.Gadget = g;
            x.Handled = this.Handled;
            x.Message = this.Message;
            x.Position = this.Position;
            x.Button = this.Button;
            x.Keys = this.Keys;
            x.WheelDelta = this.WheelDelta;
            return(x);
        }
    }

    /// <summary>
    /// The keyboard event argument
    /// </summary>
    public class KeyboardArgs : GadgetArgs
    {
        public bool Handled = false;
        public Message Message;
        public Keys KeyCode;
        public Keys Modifiers;
        public char PressChar;

        public bool Shift {get{return ((Modifiers & Keys.Shift) != 0);}}

        /// <summary>
        /// Every field is copied so a child gadget sees the same key event its owner received.
        /// </summary>
        public KeyboardArgs MakeGadgetOwner(Gadget g)
        {
            KeyboardArgs x = new KeyboardArgs();
            x.Gadget = g;
            x.Handled = this.Handled;
            x.Message = this.Message;
            x.KeyCode = this.KeyCode;
            x.Modifiers = this.Modifiers;
            x.PressChar = this.PressChar;
            return(x);
        }
    }

    /// <summary>
    /// Cursorargs the cursor argument passed to a cursor event
    /// </summary>
    public class CursorArgs
    {
        /// <summary>
        /// Starts as the default cursor, so when no handler changes it the cursor is reset to the
        /// default.
        /// </summary>
        private Cursor mCursor=Cursors.Default;
        public Cursor Cursor {get{return(mCursor);} set{mCursor=value;}}
    }
    #endregion
}
