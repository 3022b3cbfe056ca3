/*
 * Edits a RoutePath's travel speed and its sightseeing pauses at the start and end through three
 * numeric boxes. Assigning Path, WindowManager or SelectedItem calls Update, which copies the
 * path's values into the boxes while DisableNotifyCount is raised, so the boxes' ValueChanged
 * handlers do not write them back. When the user edits a box, the handler writes the value to the
 * path and then calls TouchPath, which raises the path's change notification. The route's
 * PathChanged event triggers Update only when the control did not start the change itself.
 * Disposal clears the path, the window manager, the selection and the event subscribers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Heroglyph.UI.Routes;
using melveLia.UI;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Windows;
using melveLia.Garnet;

namespace melveLia.Heroglyph.UI.Controls
{
    public partial class RoutePathTimingOptionControl : UserControl, IRoutePathOptionControl
    {

        /// <summary>
        /// Nonzero while the control is writing to its own boxes or raising a path change; every
        /// handler here does nothing while it is nonzero. It is a counter so that nested raise and
        /// lower pairs stay balanced.
        /// </summary>
        int DisableNotifyCount = 0;
        /// <summary>
        /// When true, the setters only store the new value and skip Localize and Update.
        /// </summary>
        bool InnerDisposing = false;

        public RoutePathTimingOptionControl()
        {
            this.InitializeComponent();

            // The control listens to its own Disposed event so it can release the route
            // subscription and its event subscribers.
            this.Disposed += new EventHandler(RoutePathTimingOptionControl_Disposed);
        }

        void RoutePathTimingOptionControl_Disposed(object sender, EventArgs e)
        {
            this.Disposed -= new EventHandler(RoutePathTimingOptionControl_Disposed);

            // Going through the Path setter removes Route_PathChanged from the old route's
            // PathChanged event.
            this.Path = null;
            this.WindowManager = null;
            this.SelectedItem = null;
            this.mActivateNextItem = null;
            this.mActivatePrevItem = null;
            this.mClosePreview = null;
        }

        private event EventHandler mClosePreview;
        public event EventHandler ClosePreview
        {
            add { this.mClosePreview += value; }
            remove { this.mClosePreview -= value; }
        }

        public virtual void OnClosePreview(EventArgs e)
        {
            // The delegate is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null call.
            var h = this.mClosePreview;
            if (h != null)
                h(this, e);
        }

        private WindowManager mWindowManager = null;
        public WindowManager WindowManager
        {
            get { return this.mWindowManager; }
            set {
                if (this.mWindowManager != value)
                {
                    this.mWindowManager = value;
                    // Keeps the designer's windowManagerComponent in step with this property.
                    this.windowManagerComponent.WindowManager = value;
                    if (!this.InnerDisposing)
                    {
                        // Localize reads from the window manager, so it runs only when one is set.
                        // Update still runs on null so that the panel gets disabled.
                        if (value != null)
                            this.Localize();
                       
                        this.Update();
                    }
                }
            }
        }

        private RoutePath mPath = null;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RoutePath Path
        {
            get { return this.mPath; }
            set
            {
                if (this.mPath != value)
                {
                    // Unsubscribes from the old path's route before the swap, so the old route no
                    // longer refreshes this control.
                    if ((this.mPath != null) && (this.mPath.Route != null))
                        this.mPath.Route.PathChanged -= new EventHandler(this.Route_PathChanged);

                    this.mPath = value;

                    // Subscribes to the new path's route so that changes made elsewhere refresh
                    // the boxes.
                    if (this.mPath != null)
                        this.mPath.Route.PathChanged += new EventHandler(this.Route_PathChanged);

                    if (!this.InnerDisposing)
                        this.Update();
                }
            }
        }

        private RouteButtonItem mSelectedItem = null;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RouteButtonItem SelectedItem
        {
            get { return this.mSelectedItem; }
            set
            {
                if (this.mSelectedItem != value)
                {
                    this.mSelectedItem = value;
                    if (!this.InnerDisposing)
                        this.Update();
                }
            }
        }
        
        Route Route
        {
            get { return (this.Path == null) ? null : this.Path.Route; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        float SightseeingStartPause
        {
            get { return this.Path.SightseeingStartPointPause; }
            set { this.Path.SightseeingStartPointPause = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        float SightseeingEndPause
        {
            get { return this.Path.SightseeingEndPointPause; }
            set { this.Path.SightseeingEndPointPause = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        float SpeedFactor
        {
            // Update multiplies the stored speed by this factor for display, and the speed handler
            // divides by it. For example, with a factor of 2 a TravelSpeed of 3 shows as 6.0, and
            // entering 8 stores 4.
            get { return RoutePath.ScreenSpeedFactor(this.WindowManager); }
        }

        void Localize()
        {
            // The same seconds text is used for both unit labels.
            String unitText = this.WindowManager.LocalizedText(EnumTxt.Sec);


            this.speedGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.Travel_TravelingSpeed);
            this.pauseGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.Travel_SightseeingPause);
            this.pauseStartUnitLabel.Text = unitText;
            this.pauseEndUnitLabel.Text = unitText;
            this.pauseGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.Travel_SightseeingPause);
            this.pauseStartUnitLabel.Text = unitText;
            this.pauseEndUnitLabel.Text = unitText;
            this.pauseStartLabel.Text = this.WindowManager.LocalizedText(EnumTxt.Travel_Delay);
            this.pauseEndLabel.Text = this.WindowManager.LocalizedText(EnumTxt.Travel_HoldAtEnd);
        }

        void UpdateControlStates()
        {
            // The panel is enabled only when a path, a window manager and a selected item are all
            // set. Update checks the panel's Enabled state, so this call must come before it. The
            // start pause box is disabled for the path at index 0.
            if ((this.Path != null)
            && (this.WindowManager != null)
            && (this.SelectedItem != null))
            {
                this.tableLayoutPanel.Enabled = true;
                this.sightseeingStartPauseNumericUpDown.Enabled = this.Path.Index != 0;
            }
            else
                this.tableLayoutPanel.Enabled = false;
        }

        void Route_PathChanged(object sender, EventArgs e)
        {
            // Skipped while the control is raising the change itself, so an edit does not trigger
            // a reload.
            if ((DisableNotifyCount == 0))
                this.Update();
        }

        public void Update()
        {
            // The counter is raised before any box is touched, so setting Value does not send the
            // values back to the path through the handlers.
            this.DisableNotifyCount++;
            this.UpdateControlStates();
            try
            {
                if (this.tableLayoutPanel.Enabled)
                {
                    // A button type other than the two knobs updates neither the header nor the
                    // knob state.
                    switch (this.SelectedItem.Button)
                    {
                        case RouteButtonType.StartKnob:
                            this.UpdateStartKnob();
                            break;
                        case RouteButtonType.EndKnob:
                            this.UpdateEndKnob();
                            break;
                    };

                    Decimal speed = (Decimal)(this.Path.TravelSpeed * this.SpeedFactor);
                    // Values are clamped first because NumericUpDown.Value throws outside Minimum
                    // and Maximum. For example, a displayed speed of 0.4 becomes 1, and a start
                    // pause of 7000 becomes 6000. The pause boxes keep the default minimum of 0.
                    speed = Math.Max(speed, this.speedNumericUpDown.Minimum);
                    speed = Math.Min(speed, this.speedNumericUpDown.Maximum);
                    this.speedNumericUpDown.Value = speed;

                    Decimal startPause = (Decimal)this.SightseeingStartPause;
                    startPause = Math.Max(startPause, this.sightseeingStartPauseNumericUpDown.Minimum);
                    startPause = Math.Min(startPause, this.sightseeingStartPauseNumericUpDown.Maximum);
                    this.sightseeingStartPauseNumericUpDown.Value = startPause;

                    Decimal endPause = (Decimal)this.SightseeingEndPause;
                    endPause = Math.Max(endPause, this.sightseeingEndPauseNumericUpDown.Minimum);
                    endPause = Math.Min(endPause, this.sightseeingEndPauseNumericUpDown.Maximum);
                    this.sightseeingEndPauseNumericUpDown.Value = endPause;
                }
            }
            catch (Exception exception)
            {
                // Any failure while loading is logged and the panel is disabled. The finally block
                // still lowers the counter.
                Protocol.WriteException(exception);
                this.tableLayoutPanel.Enabled = false;
            }
            finally
            {
                this.DisableNotifyCount--;
            }
        }

        void UpdateEndKnob()
        {
            if ((this.Path != null) && (this.Route != null))
            {
                // For the end knob, this overrides the state set by UpdateControlStates. The start
                // pause box is disabled when this path is the route's last one: with 3 paths,
                // index 2 gives 2 + 1 == 3, so it is disabled.
                this.sightseeingStartPauseNumericUpDown.Enabled = this.Path.Index + 1 != this.Route.Pathes.Count;
            }
        }

        void UpdateStartKnob()
        {
            String routeName = "Route";
            String pointText = "Startpoint";
            if ((this.Path != null) && (this.Route != null))
            {
                this.headerGroup.ValuesPrimary.Heading = pointText;
                // The index is shown 1-based, so index 0 reads "Route #1".
                this.headerGroup.ValuesPrimary.Description = String.Format("{0} #{1}",
                    routeName, this.Path.Index + 1);
            }
        }

        void TouchPath()
        {
            // The counter stays raised while the path raises its change notification, so if that
            // notification reaches Route_PathChanged, it does not call Update.
            this.DisableNotifyCount++;
            try
            {
                if (this.Path != null)
                    this.Path.OnPathChanged(EventArgs.Empty);
            }
            finally { this.DisableNotifyCount--; }
        }

        void sightseeingPauseNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Both pause boxes share this handler, so both values are written on every change,
            // whichever box changed.
            if ((DisableNotifyCount == 0) && (this.Path != null))
            {
                this.SightseeingStartPause = (float)this.sightseeingStartPauseNumericUpDown.Value;
                this.SightseeingEndPause = (float)this.sightseeingEndPauseNumericUpDown.Value;
                // Re-evaluates the enabled state after the write and before the change
                // notification is raised.
                this.UpdateControlStates();
                this.TouchPath();
            }
        }

        void speedNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (this.Path != null))
            {
                // Dividing by SpeedFactor turns the displayed speed back into the path's stored
                // units.
                this.Path.TravelSpeed = ((float)this.speedNumericUpDown.Value) / SpeedFactor;
                this.TouchPath();
            }
        }

        private event EventHandler mActivateNextItem;
        public event EventHandler ActivateNextItem
        {
            add { this.mActivateNextItem += value; }
            remove { this.mActivateNextItem -= value; }
        }

        private event EventHandler mActivatePrevItem;
        public event EventHandler ActivatePrevItem
        {
            add { this.mActivatePrevItem += value; }
            remove { this.mActivatePrevItem -= value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool NextItemEnabled
        {
            // Always reports true, and any value assigned is discarded.
            get { return true; }
            set {  }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool PrevItemEnabled
        {
            get { return true; }
            set {  }
        }

        private void PrevItemButtonSpec_Click(object sender, EventArgs e)
        {
            // Passes the click on as ActivatePrevItem, with this control as the sender.
            var h = this.mActivatePrevItem;
            if (h != null)
                h(this, e);
        }

        private void NextItemButtonSpec_Click(object sender, EventArgs e)
        {
            // Passes the click on as ActivateNextItem, with this control as the sender.
            var h = this.mActivateNextItem;
            if (h != null)
                h(this, e);
        }
    }
}
