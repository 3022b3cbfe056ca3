using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Heroglyph.UI.Routes;

namespace melveLia.Heroglyph.UI.Controls
{
    /// <summary>
    /// The options of the item selected on the route: a curve shows the curve options, a start or
    /// end knob the timing options, no item a blank page. Both pages step through the items.
    /// </summary>
    public class RoutePathOptionControl : UserControl, IRoutePathOptionControl
    {
        private RoutePathCurveOptionControl curveOptionControl = new RoutePathCurveOptionControl();
        private RoutePathTimingOptionControl timingOptionControl = new RoutePathTimingOptionControl();
        private RouteButtonItem mSelectedItem;

        public RoutePathOptionControl()
        {
            // Both pages stay children and start hidden; ShowPage makes at most one visible.
            foreach (Control page in new Control[] { curveOptionControl, timingOptionControl })
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                Controls.Add(page);
            }
            // Page events are raised again with this control as sender, so listeners see one
            // source whichever page is showing.
            curveOptionControl.ActivateNextItem += (s, e) => OnActivateNextItem(e);
            curveOptionControl.ActivatePrevItem += (s, e) => OnActivatePrevItem(e);
            curveOptionControl.ClosePreview += (s, e) => OnClosePreview(e);
            timingOptionControl.ActivateNextItem += (s, e) => OnActivateNextItem(e);
            timingOptionControl.ActivatePrevItem += (s, e) => OnActivatePrevItem(e);
            timingOptionControl.ClosePreview += (s, e) => OnClosePreview(e);
        }

        public event EventHandler ActivateNextItem;
        public event EventHandler ActivatePrevItem;
        public event EventHandler ClosePreview;

        protected virtual void OnActivateNextItem(EventArgs e)
        {
            // No handler may be attached, so the event is checked for null before raising.
            if (ActivateNextItem != null)
                ActivateNextItem(this, e);
        }

        protected virtual void OnActivatePrevItem(EventArgs e)
        {
            if (ActivatePrevItem != null)
                ActivatePrevItem(this, e);
        }

        protected virtual void OnClosePreview(EventArgs e)
        {
            if (ClosePreview != null)
                ClosePreview(this, e);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            // Getters read the timing page, and setters write both pages, so the two always hold
            // the same value.
            get { return timingOptionControl.WindowManager; }
            set
            {
                curveOptionControl.WindowManager = value;
                timingOptionControl.WindowManager = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RoutePath Path
        {
            get { return timingOptionControl.Path; }
            set
            {
                curveOptionControl.Path = value;
                timingOptionControl.Path = value;
            }
        }

        /// <summary>The item whose options are shown; it chooses the page.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RouteButtonItem SelectedItem
        {
            get { return mSelectedItem; }
            set
            {
                mSelectedItem = value;
                // Only the timing page gets the selection, including null and curve items.
                timingOptionControl.SelectedItem = value;
                // Null shows the blank page, a curve the curve page, and every other button type
                // the timing page.
                if (value == null)
                    ActiveBlankPage();
                else if (value.Button == RouteButtonType.Curve)
                    ShowPage(curveOptionControl);
                else
                    ShowPage(timingOptionControl);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NextItemEnabled
        {
            get { return timingOptionControl.NextItemEnabled; }
            set
            {
                curveOptionControl.NextItemEnabled = value;
                timingOptionControl.NextItemEnabled = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrevItemEnabled
        {
            get { return timingOptionControl.PrevItemEnabled; }
            set
            {
                curveOptionControl.PrevItemEnabled = value;
                timingOptionControl.PrevItemEnabled = value;
            }
        }

        public void ActiveBlankPage()
        {
            ShowPage(null);
        }

        /// <summary>
        /// A null page hides both pages, which is what the blank page is.
        /// </summary>
        private void ShowPage(Control page)
        {
            curveOptionControl.Visible = page == curveOptionControl;
            timingOptionControl.Visible = page == timingOptionControl;
        }
    }
}
