/*
 * Edits one RoutePath's travel speed, travel-line style, auto-animate flag, and in/out effect
 * presets and durations in a WinForms panel. Assigning Path also subscribes to its route's
 * PathChanged event through PathRoute. Update copies the path's values into the widgets, and each
 * widget handler writes its value back into the path and then calls TouchPath to raise the path's
 * change notification. DisableNotifyCount is shared by all of these, so that changes made by this
 * control's own code do not echo back as edits or refreshes. Both Path and WindowManager must be
 * set before the editing panel is enabled.
 */
#region using...

using System;
using System.ComponentModel;
using System.Diagnostics;

using melveLia.UI;
using melveLia.UI.Controls;

using melveLia.Heroglyph.UI.Routes;
using melveLia.Heroglyph.UI.Components;

using ComponentFactory.Krypton.Toolkit;
#endregion
namespace melveLia.Heroglyph.UI.Controls
{
    public class RoutePathCurveOptionControl
        : System.Windows.Forms.UserControl
        , IRoutePathOptionControl
    {
        /// <summary>
        /// Is nonzero while Update or TouchPath runs, and handlers act only when it is zero. It is
        /// a counter and not a flag, so nested raises unwind correctly.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// Set once in the Disposed handler, so the property setters skip Localize, Update and the
        /// route lookup while references are cleared.
        /// </summary>
        private bool InnerDisposing;

        public RoutePathCurveOptionControl()
        {
            Disposed += new EventHandler(RoutePathCurveOptionControl_Disposed);

            InitializeComponent();
            // Runs with Path still null, so UpdateControlStat leaves the main panel disabled.
            Update();
        }

        void RoutePathCurveOptionControl_Disposed(object sender, EventArgs e)
        {
            // Must come first: with it set, the Path setter no longer touches PathRoute, which is
            // why PathRoute is cleared explicitly below to drop the route subscription.
            this.InnerDisposing = true;
            this.Path = null;
            this.PathRoute = null;
            this.WindowManager = null;

            // Assigning null to the event fields drops every subscriber.
            this.ClosePreview = null;
            this.ActivateNextItem = null;
            this.ActivatePrevItem = null;
        }

        public event EventHandler ClosePreview;

        public virtual void OnClosePreview(EventArgs e)
        {
            if (this.ClosePreview != null)
                this.ClosePreview(this, e);
        }

        private WindowManager mWindowManager;
        public WindowManager WindowManager
        {
            [DebuggerStepThrough]
            get { return this.mWindowManager; }
            set
            {
                // Forwarded on every assignment, even an unchanged one, because the preset gears
                // read the window manager through this component.
                this.windowManagerComponent.WindowManager = value;

                if (this.mWindowManager != value)
                {
                    this.mWindowManager = value;

                    if (!this.InnerDisposing)
                    {
                        // Localize dereferences WindowManager, so it runs only for a non-null
                        // value. Update still runs, to re-evaluate the panel's enabled state.
                        if (value != null)
                            this.Localize();

                        this.Update();
                    }
                }
            }
        }

        private RoutePath mPath;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RoutePath Path
        {
            [DebuggerStepThrough]
            get { return this.mPath; }
            set
            {
                if (this.mPath != value)
                {
                    this.mPath = value;

                    if (!this.InnerDisposing)
                    {
                        // The route is read once, when the path is assigned.
                        if (this.mPath != null)
                            this.PathRoute = this.mPath.Route;
                        else
                            this.PathRoute = null;

                        this.Update();
                    }
                }
            }
        }

        private Route mPathRoute;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Route PathRoute
        {
            [DebuggerStepThrough]
            get { return this.mPathRoute; }
            private set
            {
                if (this.mPathRoute != value)
                {
                    // Unsubscribes from the old route before switching, so at most one route is
                    // being listened to.
                    if (this.mPathRoute != null)
                        this.mPathRoute.PathChanged -= this.Route_PathChanged;

                    this.mPathRoute = value;

                    if (this.mPathRoute != null)
                        this.mPathRoute.PathChanged += this.Route_PathChanged;
                }
            }
        }

        /// <summary>
        /// Converts between the stored TravelSpeed and the shown speed. Update multiplies by it and
        /// the speed handler divides, so with a factor of 2 a stored 30 shows as 60, and entering
        /// 80 stores 40.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float SpeedFactor { [DebuggerStepThrough] get { return RoutePath.ScreenSpeedFactor(this.WindowManager); } }

        private void Localize()
        {
            // Requires a non-null WindowManager, and the setter ensures that.
            string suffix_sec = this.WindowManager.LocalizedText(EnumTxt.Sec);

            headerGroup.ValuesPrimary.Heading = this.WindowManager.LocalizedText(EnumTxt.Travel_RouteStatus);
            speedGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.Travel_TravelingSpeed);
            lineStyleGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.Style);
            drawLineCheckBox.Text = this.WindowManager.LocalizedText(EnumTxt.Travel_AutoAnimatePath);
            inFxGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.InEffect);
            outFxGroupBox.Values.Heading = this.WindowManager.LocalizedText(EnumTxt.OutEffect);

            inFxDurationNumeric.UnitText = suffix_sec;
            outFxDurationNumeric.UnitText = suffix_sec;
        }

        /// <summary>
        /// Ignores notifications raised while Update or TouchPath is running, including the ones
        /// TouchPath causes itself.
        /// </summary>
        void Route_PathChanged(object sender, EventArgs e)
        {
            if (this.DisableNotifyCount == 0)
                this.Update();
        }

        public void Update()
        {
            // Raised before any widget is assigned, so the ValueChanged and SelectedPresetChanged
            // handlers fired by these assignments do not write back into Path.
            ++this.DisableNotifyCount;
            this.UpdateControlStat();

            try
            {
                // Enabled only when both Path and WindowManager are non-null, so the Path reads
                // below are guarded by this check.
                if (this.mainTableLayoutPanel.Enabled)
                {
                    // Clamped to the designer's range of 1 to 10000, because assigning an
                    // out-of-range Value would throw. For example, a computed 0.2 becomes 1.
                    decimal value = (decimal)(float)(this.Path.TravelSpeed * this.SpeedFactor);
                    value = Math.Max(value, speedNumericUpDown.Minimum);
                    value = Math.Min(value, speedNumericUpDown.Maximum);
                    this.speedNumericUpDown.Value = value;

                    // Mirrors the travel-line handler, where an empty selection turns
                    // ShowTravelPath off.
                    if (!this.Path.ShowTravelPath)
                        this.travelLinePresetDropButtonGear.SelectedPreset = "";
                    else
                        this.travelLinePresetDropButtonGear.SelectedPreset = this.Path.TravelLineStyle;

                    this.drawLineCheckBox.Checked = this.Path.AutoAnimatePath;

                    this.inFxPresetDropButtonGear.SelectedPreset = this.Path.PathInFX;
                    this.outFxPresetDropButtonGear.SelectedPreset = this.Path.PathOutFX;

                    this.inFxDurationNumeric.Value = this.Path.PathInDuration;
                    this.outFxDurationNumeric.Value = this.Path.PathOutDuration;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the panel disabled. A later Update re-enables it
                // through UpdateControlStat.
                melveLia.UI.Protocol.WriteException(ex);

                this.mainTableLayoutPanel.Enabled = false;
            }
            finally
            {
                // Runs in finally, so the counter is restored even after an exception.
                --this.DisableNotifyCount;
            }
        }

        /// <summary>
        /// Raises the path's change notification with the counter raised, so a PathChanged that
        /// comes back to Route_PathChanged does not re-read the values mid-edit.
        /// </summary>
        private void TouchPath()
        {
            DisableNotifyCount++;
            try
            {
                if (this.Path != null)
                    this.Path.OnPathChanged(EventArgs.Empty);
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// The effect pickers are disabled while AutoAnimatePath is on, and stay enabled when there
        /// is no path.
        /// </summary>
        private void UpdateControlStat()
        {
            this.mainTableLayoutPanel.Enabled = this.Path != null && this.WindowManager != null;

            this.effecTableLayoutPanel.Enabled = this.Path == null || !this.Path.AutoAnimatePath;
        }

        private void speedNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.DisableNotifyCount == 0 && this.Path != null)
            {
                // Inverse of the conversion in Update: the shown value is divided by SpeedFactor.
                this.Path.TravelSpeed = (float)(float)this.speedNumericUpDown.Value / this.SpeedFactor;
                this.TouchPath();
            }
        }

        private void travelLinePresetDropButtonGear_SelectedPresetChanged(object sender, EventArgs e)
        {
            if (this.DisableNotifyCount == 0 && this.Path != null)
            {
                this.Path.TravelLineStyle = this.travelLinePresetDropButtonGear.SelectedPreset;
                // An empty selection, such as after a reset, hides the travel line. Any style
                // shows it.
                this.Path.ShowTravelPath = !string.IsNullOrEmpty(this.Path.TravelLineStyle);
                this.TouchPath();
            }
        }

        /// <summary>
        /// All three drop buttons share this handler, and each opening is passed on as ClosePreview
        /// with the same args.
        /// </summary>
        private void dropButton_DropDown(object sender, ContextPositionMenuArgs e)
        {
            this.OnClosePreview(e);
        }

        private void drawLineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Assumes Path is set. The checkbox sits in mainTableLayoutPanel, which
            // UpdateControlStat disables when Path is null.
            if (this.DisableNotifyCount == 0)
            {
                this.Path.AutoAnimatePath = this.drawLineCheckBox.Checked;
                // Re-evaluated right away, so the effect pickers lock or unlock as soon as the
                // flag changes.
                this.UpdateControlStat();
                this.TouchPath();
            }
        }

        /// <summary>
        /// Shared by the in and out gears. Both values are written each time, whichever gear fired.
        /// </summary>
        private void fxPresetDropButtonGear_SelectedPresetChanged(object sender, EventArgs e)
        {
            if (this.DisableNotifyCount == 0)
            {
                this.Path.PathInFX = this.inFxPresetDropButtonGear.SelectedPreset;
                this.Path.PathOutFX = this.outFxPresetDropButtonGear.SelectedPreset;
                this.UpdateControlStat();
                this.TouchPath();
            }
        }

        /// <summary>
        /// Shared by both duration fields. Per the designer settings, each goes up to 30 in steps
        /// of 0.5.
        /// </summary>
        private void fxDurationNumeric_ValueChanged(object sender, EventArgs e)
        {
            if (this.DisableNotifyCount == 0)
            {
                this.Path.PathInDuration = this.inFxDurationNumeric.Value;
                this.Path.PathOutDuration = this.outFxDurationNumeric.Value;
                this.UpdateControlStat();
                this.TouchPath();
            }
        }

        public event EventHandler ActivateNextItem;
        public event EventHandler ActivatePrevItem;

        /// <summary>
        /// Always reports true, and assignments to it are ignored. The same holds for
        /// PrevItemEnabled.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NextItemEnabled { [DebuggerStepThrough] get { return true; } set { } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrevItemEnabled { [DebuggerStepThrough] get { return true; } set { } }

        /// <summary>
        /// Raises ActivatePrevItem with this control as sender.
        /// </summary>
        private void PrevItemButtonSpec_Click(object sender, EventArgs e)
        {
            if (this.ActivatePrevItem != null)
                this.ActivatePrevItem(this, e);
        }

        private void NextItemButtonSpec_Click(object sender, EventArgs e)
        {
            if (this.ActivateNextItem != null)
                this.ActivateNextItem(this, e);
        }

        /// <summary>
        /// base.Dispose raises Disposed, which runs the cleanup handler that was attached in the
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Owns the three preset gears and the window-manager component, which are created with it
        /// in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoutePathCurveOptionControl));
            this.headerGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.speedGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.speedNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lineStyleGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.travelLinePresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
            this.drawLineCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.effectGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.effecTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.inFxGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.inFxPresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
            this.inFxDurationNumeric = new melveLia.UI.Controls.NumericControl();
            this.outFxGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.outFxPresetDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
            this.outFxDurationNumeric = new melveLia.UI.Controls.NumericControl();
            this.travelLinePresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
            this.windowManagerComponent = new melveLia.Heroglyph.UI.Components.WindowManagerComponent(this.components);
            this.inFxPresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
            this.outFxPresetDropButtonGear = new melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).BeginInit();
            this.headerGroup.Panel.SuspendLayout();
            this.headerGroup.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox.Panel)).BeginInit();
            this.speedGroupBox.Panel.SuspendLayout();
            this.speedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineStyleGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineStyleGroupBox.Panel)).BeginInit();
            this.lineStyleGroupBox.Panel.SuspendLayout();
            this.lineStyleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.effectGroup.Panel)).BeginInit();
            this.effectGroup.Panel.SuspendLayout();
            this.effectGroup.SuspendLayout();
            this.effecTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inFxGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inFxGroupBox.Panel)).BeginInit();
            this.inFxGroupBox.Panel.SuspendLayout();
            this.inFxGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outFxGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outFxGroupBox.Panel)).BeginInit();
            this.outFxGroupBox.Panel.SuspendLayout();
            this.outFxGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerGroup
            // 
            this.headerGroup.AutoCollapseArrow = false;
            this.headerGroup.AutoSize = true;
            this.headerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupClient;
            this.headerGroup.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.GroupBorder;
            this.headerGroup.HeaderVisiblePrimary = false;
            this.headerGroup.HeaderVisibleSecondary = false;
            this.headerGroup.Location = new System.Drawing.Point(0, 0);
            this.headerGroup.Name = "headerGroup";
            // 
            // headerGroup.Panel
            // 
            this.headerGroup.Panel.AutoScroll = true;
            this.headerGroup.Panel.Controls.Add(this.mainTableLayoutPanel);
            this.headerGroup.Size = new System.Drawing.Size(299, 570);
            this.headerGroup.TabIndex = 1;
            this.headerGroup.ValuesPrimary.Heading = "";
            this.headerGroup.ValuesPrimary.Image = null;
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.AutoSize = true;
            this.mainTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.Controls.Add(this.speedGroupBox, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.lineStyleGroupBox, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.drawLineCheckBox, 0, 2);
            this.mainTableLayoutPanel.Controls.Add(this.effectGroup, 0, 3);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 4;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(293, 564);
            this.mainTableLayoutPanel.TabIndex = 1;
            // 
            // speedGroupBox
            // 
            this.speedGroupBox.AutoSize = true;
            this.speedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speedGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupPanel;
            this.speedGroupBox.Location = new System.Drawing.Point(8, 3);
            this.speedGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.speedGroupBox.Name = "speedGroupBox";
            // 
            // speedGroupBox.Panel
            // 
            this.speedGroupBox.Panel.Controls.Add(this.speedNumericUpDown);
            this.speedGroupBox.Size = new System.Drawing.Size(277, 57);
            this.speedGroupBox.TabIndex = 0;
            this.speedGroupBox.Values.Heading = "Speed";
            this.speedGroupBox.Visible = false;
            // 
            // speedNumericUpDown
            // 
            this.speedNumericUpDown.AlwaysActive = false;
            this.speedNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.speedNumericUpDown.DecimalPlaces = 1;
            this.speedNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.speedNumericUpDown.Location = new System.Drawing.Point(102, 7);
            this.speedNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.speedNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speedNumericUpDown.Name = "speedNumericUpDown";
            this.speedNumericUpDown.Size = new System.Drawing.Size(69, 22);
            this.speedNumericUpDown.TabIndex = 1;
            this.speedNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.speedNumericUpDown.ThousandsSeparator = true;
            this.speedNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.speedNumericUpDown.ValueChanged += new System.EventHandler(this.speedNumericUpDown_ValueChanged);
            // 
            // lineStyleGroupBox
            // 
            this.lineStyleGroupBox.AutoSize = true;
            this.lineStyleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineStyleGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupPanel;
            this.lineStyleGroupBox.Location = new System.Drawing.Point(8, 66);
            this.lineStyleGroupBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.lineStyleGroupBox.Name = "lineStyleGroupBox";
            // 
            // lineStyleGroupBox.Panel
            // 
            this.lineStyleGroupBox.Panel.Controls.Add(this.travelLinePresetDropButton);
            this.lineStyleGroupBox.Size = new System.Drawing.Size(277, 125);
            this.lineStyleGroupBox.TabIndex = 1;
            this.lineStyleGroupBox.Values.Heading = "Style";
            // 
            // travelLinePresetDropButton
            // 
            this.travelLinePresetDropButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.travelLinePresetDropButton.AutoSize = true;
            this.travelLinePresetDropButton.ButtonImageSize = new System.Drawing.Size(90, 80);
            this.travelLinePresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ContextMenu;
            this.travelLinePresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.travelLinePresetDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.travelLinePresetDropButton.LineItems = 8;
            this.travelLinePresetDropButton.Location = new System.Drawing.Point(82, 11);
            this.travelLinePresetDropButton.MinimumSize = new System.Drawing.Size(108, 86);
            this.travelLinePresetDropButton.Name = "travelLinePresetDropButton";
            this.travelLinePresetDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("travelLinePresetDropButton.RootImage")));
            this.travelLinePresetDropButton.RootText = " ";
            this.travelLinePresetDropButton.SelectedGroup = null;
            this.travelLinePresetDropButton.Size = new System.Drawing.Size(108, 86);
            this.travelLinePresetDropButton.Splitter = false;
            this.travelLinePresetDropButton.TabIndex = 2;
            this.travelLinePresetDropButton.UnselectedImage = null;
            this.travelLinePresetDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.dropButton_DropDown);
            // 
            // drawLineCheckBox
            // 
            this.mainTableLayoutPanel.SetColumnSpan(this.drawLineCheckBox, 2);
            this.drawLineCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawLineCheckBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.drawLineCheckBox.Location = new System.Drawing.Point(16, 214);
            this.drawLineCheckBox.Margin = new System.Windows.Forms.Padding(16, 20, 8, 3);
            this.drawLineCheckBox.Name = "drawLineCheckBox";
            this.drawLineCheckBox.Size = new System.Drawing.Size(269, 19);
            this.drawLineCheckBox.TabIndex = 4;
            this.drawLineCheckBox.Values.Text = "Draw Line";
            this.drawLineCheckBox.CheckedChanged += new System.EventHandler(this.drawLineCheckBox_CheckedChanged);
            // 
            // effectGroup
            // 
            this.effectGroup.AutoSize = true;
            this.effectGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.effectGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupPanel;
            this.effectGroup.Location = new System.Drawing.Point(8, 239);
            this.effectGroup.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.effectGroup.Name = "effectGroup";
            // 
            // effectGroup.Panel
            // 
            this.effectGroup.Panel.Controls.Add(this.effecTableLayoutPanel);
            this.effectGroup.Size = new System.Drawing.Size(277, 300);
            this.effectGroup.TabIndex = 5;
            // 
            // effecTableLayoutPanel
            // 
            this.effecTableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.effecTableLayoutPanel.AutoSize = true;
            this.effecTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.effecTableLayoutPanel.ColumnCount = 1;
            this.effecTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.effecTableLayoutPanel.Controls.Add(this.inFxGroupBox, 0, 0);
            this.effecTableLayoutPanel.Controls.Add(this.outFxGroupBox, 0, 1);
            this.effecTableLayoutPanel.Location = new System.Drawing.Point(75, 0);
            this.effecTableLayoutPanel.Name = "effecTableLayoutPanel";
            this.effecTableLayoutPanel.RowCount = 2;
            this.effecTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.effecTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.effecTableLayoutPanel.Size = new System.Drawing.Size(134, 295);
            this.effecTableLayoutPanel.TabIndex = 0;
            // 
            // inFxGroupBox
            // 
            this.inFxGroupBox.AutoSize = true;
            this.inFxGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inFxGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupPanel;
            this.inFxGroupBox.Location = new System.Drawing.Point(3, 3);
            this.inFxGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.inFxGroupBox.Name = "inFxGroupBox";
            // 
            // inFxGroupBox.Panel
            // 
            this.inFxGroupBox.Panel.Controls.Add(this.inFxPresetDropButton);
            this.inFxGroupBox.Panel.Controls.Add(this.inFxDurationNumeric);
            this.inFxGroupBox.Panel.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.inFxGroupBox.Size = new System.Drawing.Size(128, 135);
            this.inFxGroupBox.TabIndex = 0;
            this.inFxGroupBox.Values.Heading = "In - FX";
            // 
            // inFxPresetDropButton
            // 
            this.inFxPresetDropButton.AutoSize = true;
            this.inFxPresetDropButton.ButtonImageSize = new System.Drawing.Size(90, 80);
            this.inFxPresetDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Alternate;
            this.inFxPresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ContextMenu;
            this.inFxPresetDropButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inFxPresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.inFxPresetDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.inFxPresetDropButton.LineItems = 8;
            this.inFxPresetDropButton.Location = new System.Drawing.Point(8, 0);
            this.inFxPresetDropButton.MinimumSize = new System.Drawing.Size(108, 86);
            this.inFxPresetDropButton.Name = "inFxPresetDropButton";
            this.inFxPresetDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("inFxPresetDropButton.RootImage")));
            this.inFxPresetDropButton.RootText = " ";
            this.inFxPresetDropButton.SelectedGroup = null;
            this.inFxPresetDropButton.ShowImageToopTips = true;
            this.inFxPresetDropButton.Size = new System.Drawing.Size(108, 88);
            this.inFxPresetDropButton.Splitter = false;
            this.inFxPresetDropButton.TabIndex = 6;
            this.inFxPresetDropButton.UnselectedImage = null;
            this.inFxPresetDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.dropButton_DropDown);
            // 
            // inFxDurationNumeric
            // 
            this.inFxDurationNumeric.AutoSize = true;
            this.inFxDurationNumeric.BackColor = System.Drawing.Color.Transparent;
            this.inFxDurationNumeric.DecimalPlaces = 1;
            this.inFxDurationNumeric.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.inFxDurationNumeric.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.inFxDurationNumeric.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.inFxDurationNumeric.Location = new System.Drawing.Point(8, 88);
            this.inFxDurationNumeric.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.inFxDurationNumeric.Name = "inFxDurationNumeric";
            this.inFxDurationNumeric.ResetValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.inFxDurationNumeric.ResetVisible = false;
            this.inFxDurationNumeric.Size = new System.Drawing.Size(108, 24);
            this.inFxDurationNumeric.TabIndex = 7;
            this.inFxDurationNumeric.UnitText = "sec.";
            this.inFxDurationNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.inFxDurationNumeric.ValueChanged += new System.EventHandler(this.fxDurationNumeric_ValueChanged);
            // 
            // outFxGroupBox
            // 
            this.outFxGroupBox.AutoSize = true;
            this.outFxGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outFxGroupBox.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupPanel;
            this.outFxGroupBox.Location = new System.Drawing.Point(3, 149);
            this.outFxGroupBox.Name = "outFxGroupBox";
            // 
            // outFxGroupBox.Panel
            // 
            this.outFxGroupBox.Panel.Controls.Add(this.outFxPresetDropButton);
            this.outFxGroupBox.Panel.Controls.Add(this.outFxDurationNumeric);
            this.outFxGroupBox.Panel.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.outFxGroupBox.Size = new System.Drawing.Size(128, 143);
            this.outFxGroupBox.TabIndex = 1;
            this.outFxGroupBox.Values.Heading = "Out - Fx";
            // 
            // outFxPresetDropButton
            // 
            this.outFxPresetDropButton.AutoSize = true;
            this.outFxPresetDropButton.ButtonImageSize = new System.Drawing.Size(90, 80);
            this.outFxPresetDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Alternate;
            this.outFxPresetDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ContextMenu;
            this.outFxPresetDropButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outFxPresetDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.outFxPresetDropButton.DropDownPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.outFxPresetDropButton.LineItems = 8;
            this.outFxPresetDropButton.Location = new System.Drawing.Point(8, 0);
            this.outFxPresetDropButton.MinimumSize = new System.Drawing.Size(108, 86);
            this.outFxPresetDropButton.Name = "outFxPresetDropButton";
            this.outFxPresetDropButton.RootImage = ((System.Drawing.Image)(resources.GetObject("outFxPresetDropButton.RootImage")));
            this.outFxPresetDropButton.RootText = " ";
            this.outFxPresetDropButton.SelectedGroup = null;
            this.outFxPresetDropButton.ShowImageToopTips = true;
            this.outFxPresetDropButton.Size = new System.Drawing.Size(108, 96);
            this.outFxPresetDropButton.Splitter = false;
            this.outFxPresetDropButton.TabIndex = 6;
            this.outFxPresetDropButton.UnselectedImage = null;
            this.outFxPresetDropButton.DropDown += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs>(this.dropButton_DropDown);
            // 
            // outFxDurationNumeric
            // 
            this.outFxDurationNumeric.AutoSize = true;
            this.outFxDurationNumeric.BackColor = System.Drawing.Color.Transparent;
            this.outFxDurationNumeric.DecimalPlaces = 1;
            this.outFxDurationNumeric.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outFxDurationNumeric.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.outFxDurationNumeric.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.outFxDurationNumeric.Location = new System.Drawing.Point(8, 96);
            this.outFxDurationNumeric.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.outFxDurationNumeric.Name = "outFxDurationNumeric";
            this.outFxDurationNumeric.ResetValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outFxDurationNumeric.ResetVisible = false;
            this.outFxDurationNumeric.Size = new System.Drawing.Size(108, 24);
            this.outFxDurationNumeric.TabIndex = 7;
            this.outFxDurationNumeric.UnitText = "sec.";
            this.outFxDurationNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outFxDurationNumeric.ValueChanged += new System.EventHandler(this.fxDurationNumeric_ValueChanged);
            // 
            // travelLinePresetDropButtonGear
            // 
            this.travelLinePresetDropButtonGear.DropButton = this.travelLinePresetDropButton;
            this.travelLinePresetDropButtonGear.NormalImageSize = new System.Drawing.Size(54, 48);
            this.travelLinePresetDropButtonGear.Preset = EnumValues.PresetTravelLineDesign;
            this.travelLinePresetDropButtonGear.ResetButtonVisible = true;
            this.travelLinePresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
            this.travelLinePresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
            this.travelLinePresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.travelLinePresetDropButtonGear_SelectedPresetChanged);
            // 
            // windowManagerComponent
            // 
            this.windowManagerComponent.WindowManager = null;
            // 
            // inFxPresetDropButtonGear
            // 
            this.inFxPresetDropButtonGear.DropButton = this.inFxPresetDropButton;
            this.inFxPresetDropButtonGear.NormalImageSize = new System.Drawing.Size(54, 48);
            this.inFxPresetDropButtonGear.Preset = EnumValues.PresetTravelLineInEffect;
            this.inFxPresetDropButtonGear.ResetButtonVisible = true;
            this.inFxPresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
            this.inFxPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
            this.inFxPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.fxPresetDropButtonGear_SelectedPresetChanged);
            // 
            // outFxPresetDropButtonGear
            // 
            this.outFxPresetDropButtonGear.DropButton = this.outFxPresetDropButton;
            this.outFxPresetDropButtonGear.NormalImageSize = new System.Drawing.Size(54, 48);
            this.outFxPresetDropButtonGear.Preset = EnumValues.PresetTravelLineOutEffect;
            this.outFxPresetDropButtonGear.ResetButtonVisible = true;
            this.outFxPresetDropButtonGear.TooltipImageSize = new System.Drawing.Size(120, 120);
            this.outFxPresetDropButtonGear.WindowManagerComponent = this.windowManagerComponent;
            this.outFxPresetDropButtonGear.SelectedPresetChanged += new System.EventHandler(this.fxPresetDropButtonGear_SelectedPresetChanged);
            // 
            // RoutePathCurveOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(0, 570);
            this.Controls.Add(this.headerGroup);
            this.Name = "RoutePathCurveOptionControl";
            this.Size = new System.Drawing.Size(299, 570);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).EndInit();
            this.headerGroup.Panel.ResumeLayout(false);
            this.headerGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroup)).EndInit();
            this.headerGroup.ResumeLayout(false);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox.Panel)).EndInit();
            this.speedGroupBox.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedGroupBox)).EndInit();
            this.speedGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineStyleGroupBox.Panel)).EndInit();
            this.lineStyleGroupBox.Panel.ResumeLayout(false);
            this.lineStyleGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineStyleGroupBox)).EndInit();
            this.lineStyleGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.effectGroup.Panel)).EndInit();
            this.effectGroup.Panel.ResumeLayout(false);
            this.effectGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectGroup)).EndInit();
            this.effectGroup.ResumeLayout(false);
            this.effecTableLayoutPanel.ResumeLayout(false);
            this.effecTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inFxGroupBox.Panel)).EndInit();
            this.inFxGroupBox.Panel.ResumeLayout(false);
            this.inFxGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inFxGroupBox)).EndInit();
            this.inFxGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outFxGroupBox.Panel)).EndInit();
            this.outFxGroupBox.Panel.ResumeLayout(false);
            this.outFxGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outFxGroupBox)).EndInit();
            this.outFxGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown speedNumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton travelLinePresetDropButton;
        /// <summary>
        /// Each gear binds a drop button to a preset list and to windowManagerComponent. Its
        /// SelectedPresetChanged event drives the matching handler above.
        /// </summary>
        private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent travelLinePresetDropButtonGear;
        private melveLia.Heroglyph.UI.Components.WindowManagerComponent windowManagerComponent;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox drawLineCheckBox;
        private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton inFxPresetDropButton;
        private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton outFxPresetDropButton;
        private melveLia.UI.Controls.NumericControl outFxDurationNumeric;
        private melveLia.UI.Controls.NumericControl inFxDurationNumeric;
        private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent inFxPresetDropButtonGear;
        private melveLia.Heroglyph.UI.Components.PresetDropButtonGearComponent outFxPresetDropButtonGear;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox speedGroupBox;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox lineStyleGroupBox;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup effectGroup;
        private System.Windows.Forms.TableLayoutPanel effecTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox inFxGroupBox;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox outFxGroupBox;
    }
}
