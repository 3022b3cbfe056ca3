/*
 * A canvas gadget that holds one child gadget per start or end button of each path in a Route. It
 * rebuilds them whenever Route or Mode changes, or when UpdateEdges is called. Each child is a
 * DrawEdgeGadget, placed at its path's start or end point and styled either as a hidden-text knob
 * or as a number label showing the path's 1-based index. A rebuild reads the currently checked
 * buttons first and re-checks the matching new children. All query and selection methods cast
 * every child to DrawEdgeGadget, so any other child type makes them throw InvalidCastException.
 */
namespace melveLia.Heroglyph.UI.Routes
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using melveLia.UI;
    using melveLia.UI.FacileCanvas;
    using melveLia.UI.FacileCanvas.Gadgets;


    [ToolboxItem(false)]
    public class RouteCurveButtonsFacileGadget : Gadget
        {

        /// <summary>
        /// Used for every child, knobs and numbers alike.
        /// </summary>
        private StylePack    mKnobStyle;
        private Route        mRoute;
        /// <summary>
        /// Backing field of Mode.
        /// </summary>
        private RouteButtonsMode mEdges;

        public RouteCurveButtonsFacileGadget( StylePack polygonStyle )
            {
            mKnobStyle    = polygonStyle;
            }

        protected override void Dispose(bool disposing)
            {
            // Setting Route to null through the property runs UpdateEdges, which removes all
            // children, but only if a route was set.
            if(disposing)
                Route = null; 
            base.Dispose (disposing);
            }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Route Route { 
            get { return mRoute; }
            set {
                // Assigning the same route does not rebuild. After a route's paths change, call
                // UpdateEdges directly.
                if(mRoute != value)
                    {
                    mRoute = value;
                    UpdateEdges();
                    }
                }
            }

        public RouteButtonsMode Mode
            {
            get { return mEdges; }
            set 
                {
                if(mEdges != value)
                    {
                    mEdges = value;
                    UpdateEdges();
                    }
                }
            }

        /// <summary>
        /// One button on one path. Its location and text are computed once in the constructor from
        /// the path's current points, so they only follow later edits when UpdateEdges creates new
        /// children.
        /// </summary>
        internal class DrawEdgeGadget : TextGadget
            {
            RouteButtonItem mButtonItem;

            public DrawEdgeGadget(StylePack style, RouteButtonItem buttonItem)
                : base (style)
                {
                mButtonItem = buttonItem;
                UpdateEdge();
                }

            public RoutePath Path { get { return ButtonItem.Path; } }
            public RouteButtonType Button { get { return ButtonItem.Button; } }
            public RouteButtonItem ButtonItem { get { return mButtonItem; } }

            private void UpdateEdge()
                {
                switch(this.Button)
                    {
                    case RouteButtonType.StartKnob:
                        KnobStyle();
                        Location        = H.PathStartPoint( Path ).Location;
                        break;
                    case RouteButtonType.EndKnob:
                        KnobStyle();
                        Location        = H.PathEndPoint( Path ).Location;
                        break;
                    case RouteButtonType.StartNumber:
                        NumberStyle();
                        // PathIndex is shown 1-based, so index 0 displays "1", and the start and
                        // end labels of a path show the same number.
                        Text            = String.Format( "{0}", this.ButtonItem.PathIndex + 1);
                        Location        = H.PathStartPoint( Path ).Location;
                        break;
                    case RouteButtonType.EndNumber:
                        NumberStyle();
                        Text            = String.Format( "{0}", this.ButtonItem.PathIndex + 1);
                        Location        = H.PathEndPoint( Path ).Location;
                        break;
                        }
                }

            void NumberStyle()
                {
                Anchor              = AnchorStyles.Left; 
                Orthogonal          = true; 
                Padding             = new Padding(1); 
                Margin              = new Padding(8);
                Knob                = KnobType.None; 
                Orthogonal          = true;
                TextOffset          = new PointF(0.5f, -0.5f);
                }

            void KnobStyle()
                {
                // Knob buttons hide their text. Both styles set Knob to None.
                ShowText            = false; 
                Anchor              = AnchorStyles.None;
                Knob                = KnobType.None; 
                }
            }

        public RouteButtonItemCollection Buttons
            {
            // Builds a new collection on each call, in child order.
            get {
                RouteButtonItemCollection buttons   = new RouteButtonItemCollection();
                foreach(Gadget g in this.Gadgets)
                    {
                    DrawEdgeGadget g2              = (DrawEdgeGadget)g;
                    buttons.Add ( g2.ButtonItem );
                    }
                return buttons;
                }
            }

        public RouteButtonItemCollection SelectedButtons
            {
            get {
                RouteButtonItemCollection buttons   = new RouteButtonItemCollection();
                // Same as Buttons but limited to the base class's CheckedGadgets.
                foreach(Gadget g in this.CheckedGadgets)
                    {
                    DrawEdgeGadget g2              = (DrawEdgeGadget)g;
                    buttons.Add ( g2.ButtonItem );
                    }
                return buttons;
                }
            }

        public RouteButtonItemCollection ButtonsOfPath( RoutePath path )
            {
            RouteButtonItemCollection buttons   = new RouteButtonItemCollection();
            foreach(Gadget g in Gadgets)
                {
                DrawEdgeGadget              g2   = (DrawEdgeGadget)g;
                // Paths are compared with ==.
                if(g2.Path == path)
                    buttons.Add ( g2.ButtonItem );
                }
            return buttons;
            }

        public RoutePath PathOfGadget( Gadget memberGadget )
            {
            // A gadget of another type throws InvalidCastException, and null throws
            // NullReferenceException when Path is read.
            DrawEdgeGadget                      g = (DrawEdgeGadget)memberGadget;
            return g.Path;
            }

        public RouteButtonItem ButtonOfGadget( Gadget memberGadget )
            {
            DrawEdgeGadget                      g = (DrawEdgeGadget)memberGadget;
            return g.ButtonItem;
            }

        // shows or hides knobs of route
        public void UpdateEdges()
            {
            // Mode None just removes every child, whatever the route.
            if(Mode == RouteButtonsMode.None)
                {
                Gadgets.Clear();
                return;
                }
            // The selection is read before Clear so the new children can be re-checked. Every
            // rebuild creates new RouteButtonItem instances, so restoring depends on how the
            // collection's IndexOf matches them. Right after Route is replaced, the selection
            // comes from the old route's children.
            RouteButtonItemCollection selectedButtons = 
                (Route!=null) ? SelectedButtons : null;
            Gadgets.Clear();
            if(this.Route != null)
                {
                switch(this.Mode)
                    {
                    case RouteButtonsMode.None:
                        break;
                    case RouteButtonsMode.CurveStartEndKnobs:
                        MakeEdges_CurveStartEndKnobs( selectedButtons );
                        break;
                    case RouteButtonsMode.CurveStartEndNumbers:
                        MakeEdges_CurveStartEndNumbers( selectedButtons );
                        break;
                    case RouteButtonsMode.CurveStartKnobs:
                        MakeEdges_CurveStartKnobs( selectedButtons );
                        break;
                    case RouteButtonsMode.CurveStartNumbers:
                        MakeEdges_CurveStartNumbers( selectedButtons );
                        break;
                    }
                }
            }

        public void SelectButton( RouteButtonItem button, Boolean selectState )
            {
            // Does nothing when no child holds this button. The match uses == on ButtonItem.
            DrawEdgeGadget g                    = EdgeGadget(button);
            if(g != null)
                g.Checked                         = selectState;
            }
        public void SelectButton( RouteButtonItem button )
            {
            SelectButton( button, true );
            }
        public void UnselectButton( RouteButtonItem button )
            {
            SelectButton( button, false );
            }
        public void SelectButtons( RouteButtonItemCollection buttons )
            {
            // Only checks the given buttons and leaves the others as they are.
            foreach(RouteButtonItem n in buttons)
                SelectButton( n );
            }
        public void SelectPath( RoutePath path )
            {
            foreach(Gadget g in Gadgets)
                {
                DrawEdgeGadget              g2    = (DrawEdgeGadget)g;
                // Checks every button of the path and unchecks all the others.
                g2.Checked                      = g2.Path == path;
                }
            }

        DrawEdgeGadget EdgeGadget( RouteButtonItem button )
            {
            foreach(Gadget g in Gadgets)
                {
                DrawEdgeGadget              g2   = (DrawEdgeGadget)g;
                if(g2.ButtonItem == button)
                    return g2;
                }
            return null;
            }

        void mRoute_PathChanged(object sender, EventArgs e)
            {
            UpdateEdges();
            }

        void UpdateEdgeSelect( DrawEdgeGadget g, RouteButtonItemCollection selectedButtons )
            {
            // selectedButtons is non-null here because the MakeEdges methods only run when Route
            // is set.
            g.Checked     = selectedButtons.IndexOf(g.ButtonItem) >= 0;
            }

        #region ---------------- make buttons ---------------

        /// <summary>
        /// Gives each path a start knob, and an end knob only if it has more than one point. Paths
        /// with 1 and 3 points give 3 children.
        /// </summary>
        void MakeEdges_CurveStartEndKnobs( RouteButtonItemCollection selectedButtons )
            {
            foreach(RoutePath p in Route.Pathes)
                {
                DrawEdgeGadget  g               = new DrawEdgeGadget(mKnobStyle, new RouteButtonItem(RouteButtonType.StartKnob, p));
                UpdateEdgeSelect( g, selectedButtons );
                Gadgets.Add(g);
                if(p.Points.Count > 1)
                    {
                    g                            = new DrawEdgeGadget(mKnobStyle,  new RouteButtonItem(RouteButtonType.EndKnob, p));
                    UpdateEdgeSelect( g, selectedButtons );
                    Gadgets.Add(g);
                    }
                }
            }

        /// <summary>
        /// Same rule as the knobs, with number labels instead.
        /// </summary>
        void MakeEdges_CurveStartEndNumbers( RouteButtonItemCollection selectedButtons )
            {
            foreach(RoutePath p in Route.Pathes)
                {
                DrawEdgeGadget  g               = new DrawEdgeGadget(mKnobStyle, new RouteButtonItem(RouteButtonType.StartNumber, p));
                UpdateEdgeSelect( g, selectedButtons );
                Gadgets.Add(g);
                if(p.Points.Count > 1)
                    {
                    g                            = new DrawEdgeGadget(mKnobStyle,  new RouteButtonItem(RouteButtonType.EndNumber, p));
                    UpdateEdgeSelect( g, selectedButtons );
                    Gadgets.Add(g);
                    }
                }
            }

        /// <summary>
        /// Start knobs only, one per path.
        /// </summary>
        void MakeEdges_CurveStartKnobs( RouteButtonItemCollection selectedButtons )
            {
            foreach(RoutePath p in Route.Pathes)
                {
                DrawEdgeGadget  g               = new DrawEdgeGadget(mKnobStyle, new RouteButtonItem(RouteButtonType.StartKnob, p));
                UpdateEdgeSelect( g, selectedButtons );
                Gadgets.Add(g);
                }
            }

        /// <summary>
        /// Start numbers only, one per path.
        /// </summary>
        void MakeEdges_CurveStartNumbers( RouteButtonItemCollection selectedButtons )
            {
            foreach(RoutePath p in Route.Pathes)
                {
                DrawEdgeGadget  g               = new DrawEdgeGadget(mKnobStyle,  new RouteButtonItem(RouteButtonType.StartNumber, p));
                UpdateEdgeSelect( g, selectedButtons );
                Gadgets.Add(g);
                }
            }

        #endregion
        }

}
