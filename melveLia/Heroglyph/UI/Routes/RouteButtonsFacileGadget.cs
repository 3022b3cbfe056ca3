/*
 * Keeps the child gadgets of this gadget in step with its Buttons collection. Inserting an item
 * builds gadgets for its button type, removing an item disposes the gadgets tagged with it, and
 * clearing empties the child gadgets. Each child's Tag holds its RouteButtonItem, which is how
 * gadgets are traced back to buttons. EnableClickEvents chooses between interactive knob gadgets
 * and passive mark gadgets. Tick animates create-curve knobs by pulsing their size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Painters;
using melveLia.UI.FacileCanvas.Gadgets;

namespace melveLia.Heroglyph.UI.Routes
{
    [ToolboxItem(false)]
    public class RouteButtonsFacileGadget : Gadget
    {
        /// <summary>
        /// Style used for start and end knobs and for mark gadgets; teach knobs use
        /// RouteFacileStyle.TeachStyle instead.
        /// </summary>
        private StylePack mStyle;
        private RouteButtonItemCollection mButtons;
        /// <summary>
        /// Read only when an item is inserted, so changing it later does not rebuild gadgets that
        /// already exist; set it before adding buttons.
        /// </summary>
        private bool mEnableClickEvents;

        public RouteButtonsFacileGadget(StylePack markStyle)
        {
            mStyle = markStyle;

            mButtons = new RouteButtonItemCollection();
            mButtons.Clearing += new EventHandler(mButtons_Clearing);
            mButtons.Inserted += new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Inserted);
            mButtons.Removed += new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Removed);
        }

        protected override void Dispose(bool disposing)
        {
            // Buttons are cleared while the handlers are still attached, so clearing notifications
            // still reach this gadget before the handlers are detached.
            if(disposing && mButtons != null)
            {
                mButtons.Clear();
                // suspend event binding
                mButtons.Clearing -= new EventHandler(mButtons_Clearing);
                mButtons.Inserted -= new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Inserted);
                mButtons.Removed -= new ComponentFactory.Krypton.Toolkit.TypedHandler<RouteButtonItem>(mButtons_Removed);
            }
            base.Dispose(disposing);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RouteButtonItemCollection Buttons { [System.Diagnostics.DebuggerStepThrough]get { return mButtons; } }

        public bool EnableClickEvents { [System.Diagnostics.DebuggerStepThrough]get { return mEnableClickEvents; } set { mEnableClickEvents = value; } }

        /// <summary>
        /// Each call resizes every create-curve knob from the clock, so the caller must call it
        /// repeatedly to animate. Every child is expected to carry a RouteButtonItem Tag, as all
        /// gadgets built here do.
        /// </summary>
        public void Tick()
        {
            // curve knob pumping
            RouteButtonItem item;
            foreach (Gadget g in Gadgets)
            {
                item = ButtonOfGadget(g);
                if (item.Button == RouteButtonType.CreateCurveKnob)
                    TickCreateCurveKnob(g);
            }
        }

        private void TickCreateCurveKnob(Gadget G)
        {
            // DateTime ticks are 100 ns, so dividing by 333333 gives steps of about 33 ms; the
            // size 5 + ts % 40 grows from 5 to 44 over about 1.33 s, then snaps back to 5.
            long ts = System.DateTime.Now.Ticks / 333333;
            long a = 5 + ts % 40;
            G.Size = new SizeF(a, a);
        }

        public RouteButtonItem ButtonOfGadget(Gadget memberGadget)
        {
            return memberGadget.Tag as RouteButtonItem;
        }

        private void MakeGadgets(RouteButtonItem item)
        {
            // StartKnob and EndKnob become clickable knobs or marks, AddCurveKnob gets a teach
            // knob only when clicks are enabled, CreateCurveKnob gets a teach knob or a mark, and
            // CurvePointKnob, StartNumber and EndNumber get no gadget.
            switch (item.Button)
            {
                case RouteButtonType.StartKnob:
                case RouteButtonType.EndKnob:
                    if (EnableClickEvents)
                        Gadgets.Add(MakeKnobGadget(H.ButtonPoint(item), item));
                    else
                        Gadgets.Add(MakeMarkGadget(H.ButtonPoint(item), item));
                    break;
                case RouteButtonType.AddCurveKnob:
                    if (EnableClickEvents)
                        Gadgets.Add(MakeTeachKnobGadget(H.ButtonPoint(item), item));
                    break;
                case RouteButtonType.CreateCurveKnob:
                    if (EnableClickEvents)
                        Gadgets.Add(MakeTeachKnobGadget(H.ButtonPoint(item), item));
                    else
                        Gadgets.Add(MakeMarkGadget(H.ButtonPoint(item), item));
                    break;
                case RouteButtonType.CurvePointKnob:
                    break;
                case RouteButtonType.StartNumber:
                case RouteButtonType.EndNumber:
                    break;
            }
        }

        private void RemoveGadgets(RouteButtonItem item)
        {
            // Iterates over a snapshot so removal does not modify the collection being enumerated;
            // Tag is compared by reference, and every gadget tagged with the item is removed and
            // disposed.
            foreach (Gadget g in Gadgets.ToArray())
            {
                if (g.Tag == item)
                {
                    Gadgets.Remove(g);
                    g.Dispose();
                }
            }
        }

        private KnobGadget MakeKnobGadget(RoutePoint routePoint, RouteButtonItem item)
        {
            // Only Location is set, so the knob keeps its default size at the route point.
            KnobGadget kg = new KnobGadget(mStyle)
            {
                Knob = KnobType.Circle,
                Tag = item,
                ConstantSize = true,
                Anchor = AnchorStyles.None,
                Location = routePoint.Location,
            };
            return kg;
        }

        private KnobGadget MakeTeachKnobGadget(RoutePoint routePoint, RouteButtonItem item)
        {
            // The bounds are 12 by 12 with their top-left corner at the route point.
            KnobGadget kg = new KnobGadget(RouteFacileStyle.TeachStyle)
            {
                Knob = KnobType.CircleX,
                Tag = item,
                ConstantSize = true,
                Anchor = AnchorStyles.None,
                Bounds = new RectangleF(routePoint.X, routePoint.Y, 12, 12),
                HoverCursor = Resources.TargetCrossCursor
            };
            return kg;
        }

        private Gadget MakeMarkGadget(RoutePoint routePoint, RouteButtonItem item)
        {
            // A plain Gadget drawn by a CircleX KnobPainter in the mark style, 28 by 28 from the
            // route point.
            Gadget g = new Gadget();
            KnobPainter painter = new KnobPainter(mStyle) { Knob = KnobType.CircleX };
            g.Tag = item;
            g.ConstantSize = true;
            g.Anchor = AnchorStyles.None;
            g.Bounds = new RectangleF(routePoint.X, routePoint.Y, 28, 28);
            g.Painters.Add(painter);
            return g;
        }

        private void mButtons_Removed(object sender, ComponentFactory.Krypton.Toolkit.TypedCollectionEventArgs<RouteButtonItem> e)
        {
            RemoveGadgets(e.Item);
        }

        private void mButtons_Inserted(object sender, ComponentFactory.Krypton.Toolkit.TypedCollectionEventArgs<RouteButtonItem> e)
        {
            MakeGadgets(e.Item);
        }

        private void mButtons_Clearing(object sender, EventArgs e)
        {
            // Removes all child gadgets at once rather than each button's gadgets one by one.
            Gadgets.Clear();
        }
    }
}
