/*
 * Shows each path of a route as a selectable polygon gadget on a canvas and maps the canvas
 * selection back to route paths or their indices. Setting Route rebuilds the child gadgets through
 * UpdateCurves, which carries the checked state across the rebuild by path index. Paths with no
 * points get no gadget. The selection properties read the inherited checked gadgets, so they
 * reflect whatever the canvas currently has checked.
 */
using System;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Gadgets;
using melveLia.UI.FacileCanvas.Animations;
using System.Collections;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Routes
{
    [ToolboxItem(false)]
    public class RouteCurvesFacileGadget : Gadget
    {
        private StylePack mPolygonStyle;
        private Route mRoute;

        public RouteCurvesFacileGadget(StylePack polygonStyle)
        {
            mPolygonStyle = polygonStyle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing Route runs UpdateCurves, which empties the child gadgets before base
                // disposal.
                Route = null;
            }
            
            base.Dispose(disposing);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Route Route
        {
            get { return mRoute; }
            set
            {
                // Assigning the route already held skips the rebuild; any other value, including
                // null, rebuilds every curve.
                if (mRoute != value)
                {
                    mRoute = value;
                    UpdateCurves();
                }
            }
        }

        public RoutePath SelectedPath
        {
            get
            {
                // The first curve gadget in CheckedGadgets order wins. Null comes back when none
                // is checked.
                foreach (Gadget memberGadget in CheckedGadgets)
                {
                    if (memberGadget is DrawCurveGadget)
                    {
                        DrawCurveGadget dpg = (DrawCurveGadget)memberGadget;
                        return dpg.Path;
                    }
                }
                return null;
            }
        }

        public RoutePath[] SelectedPathes
        {
            get
            {
                // The local list shadows the inherited property, so base. is needed to reach the
                // canvas's checked gadgets.
                ArrayList CheckedGadgets = new ArrayList();
                foreach (Gadget memberGadget in base.CheckedGadgets)
                {
                    if (memberGadget is DrawCurveGadget)
                    {
                        DrawCurveGadget dpg = (DrawCurveGadget)memberGadget;
                        CheckedGadgets.Add(dpg.Path);
                    }
                }
                return (RoutePath[])CheckedGadgets.ToArray(typeof(RoutePath));
            }
        }

        public int[] SelectedIndices
        {
            get
            {
                ArrayList CheckedGadgets = new ArrayList();
                foreach (Gadget memberGadget in base.CheckedGadgets)
                {
                    if (memberGadget is DrawCurveGadget)
                    {
                        DrawCurveGadget dpg = (DrawCurveGadget)memberGadget;
                        // Indices are positions in Route.Pathes, not among gadgets, because empty
                        // paths get no gadget. For example, with paths [A (no points), B] and B
                        // checked, the result is {1}.
                        CheckedGadgets.Add(Route.Pathes.IndexOf(dpg.Path));
                    }
                }
                return (int[])CheckedGadgets.ToArray(typeof(int));
            }
        }

        public void SelectPath(RoutePath path)
        {
            DrawCurveGadget PG = PathGadget(path);
            // Checks only the gadget drawing path and unchecks all others. If path has no gadget,
            // PG is null and everything ends up unchecked.
            Gadgets.ForEach(delegate(Gadget g) { g.Checked = (g == PG); });
        }

        private DrawCurveGadget PathGadget(RoutePath path)
        {
            foreach (Gadget memberGadget in Gadgets)
            {
                if (memberGadget is DrawCurveGadget)
                {
                    DrawCurveGadget dpg = (DrawCurveGadget)memberGadget;
                    if (dpg.Path == path) return dpg;
                }
            }
            return null;
        }

        void mRoute_PathChanged(object sender, EventArgs e)
        {
            UpdateCurves();
        }

        public void UpdateCurves()
        {
            // Selection must be read before Gadgets.Clear, since it is derived from the gadgets
            // that Clear removes.
            int[] Sel = null;
            if (Route != null) Sel = SelectedIndices;

            Gadgets.Clear();
            if (Route != null)
            {
                // Z counts every path, including skipped empty ones, so it stays aligned with the
                // indices saved in Sel. For example, with Sel = {2} and paths 0 and 1 empty, the
                // path at index 2 is checked again.
                int Z = 0;
                foreach (RoutePath Path in Route.Pathes)
                {
                    if (Path.Points.Count > 0)
                    {
                        DrawCurveGadget dpg = new DrawCurveGadget(mPolygonStyle, Path);
                        if (Sel != null && Sel.Length > 0)
                        {
                            foreach (int S in Sel)
                            {
                                if (S == Z)
                                {
                                    dpg.Checked = true;
                                    break;
                                }
                            }
                        }
                        Gadgets.Add(dpg);
                    }
                    Z++;
                }
            }
        }

        public RoutePath PathOfGadget(Gadget memberGadget)
        {
            // The cast throws InvalidCastException when the gadget is not a curve gadget.
            DrawCurveGadget dpg = (DrawCurveGadget)memberGadget;
            return dpg.Path;
        }

        public RouteButtonItem ButtonOfGadget(Gadget memberGadget)
        {
            DrawCurveGadget dpg = (DrawCurveGadget)memberGadget;
            // Each call builds a new button item for the gadget's path.
            RouteButtonItem BI = new RouteButtonItem(dpg.Path);
            return BI;

        }


        public class DrawCurveGadget : PolygonGadget
        {
            private RoutePath mRoutePath;

            public DrawCurveGadget(StylePack style, RoutePath path)
                : base(style)
            {
                mRoutePath = path;
                // The polygon is filled from the path once here; later point changes need another
                // UpdatePath call.
                UpdatePath();
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public RoutePath Path
            {
                get { return mRoutePath; }
            }

            public void UpdatePath()
            {
                // Rebuilds vertices from the path points in order, then invalidates so the new
                // shape is redrawn.
                Polygon.Clear();
                if (Path != null)
                {
                    foreach (RoutePoint P in Path.Points)
                    {
                        Vertex V = new Vertex();
                        V.Location = P.Location;
                        Polygon.Add(V);
                    }
                }
                Invalidate();
            }
        }
    }
}
