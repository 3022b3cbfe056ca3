/*
 * Lets the user pick a grid size in three ways: with the mouse on an inner WallGridCellsControl,
 * by typing into a text box, or from a drop-down of preset sizes. The public properties hold no
 * state of their own; they read and write the inner control, and its GridString and TryParse also
 * format and parse all grid text here. Each event from the inner control first brings the text box
 * up to date and then is raised again with this page as the sender. The constructor must run
 * InitializeComponent before it attaches the preset drop-down button to the text box, and that
 * button is cleared again on Disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    public class WallGridCellsPageControl : UserControl
    {
        #region Private fields

        /// <summary>
        /// The context menu is constructed with this container, so Dispose(true) releases the menu
        /// together with the container.
        /// </summary>
        private IContainer components = null;
        private WallGridCellsControl wallGridCellsControl;
        private KryptonTextBox gridTextBox;
        private KryptonContextMenu presetContextMenu;
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private KryptonContextMenuItem kryptonContextMenuItem1;
        private KryptonContextMenuItem kryptonContextMenuItem2;
        private KryptonContextMenuItem kryptonContextMenuItem3;
        private KryptonPanel kryptonPanel;
        private KryptonContextMenuItem kryptonContextMenuItem4;
        private KryptonContextMenuItem kryptonContextMenuItem5;
        private KryptonContextMenuItem kryptonContextMenuItem6;

        /// <summary>
        /// Built in the constructor rather than in InitializeComponent, so the components container
        /// does not own it; it is removed from the text box's ButtonSpecs when the control is
        /// disposed.
        /// </summary>
        private ButtonSpecAny mSpec;

        #endregion //Private fields

        #region Protected methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose; the finalizer path
            // (disposing false) skips them and goes straight to the base class.
            if ( disposing && components != null )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ( )
        {
		    // The container has to exist before the context menu below, because the menu's
		    // constructor receives it.
		    this.components = new System.ComponentModel.Container();
		    this.gridTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
		    this.presetContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
		    this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
		    this.kryptonContextMenuItem1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
		    this.kryptonContextMenuItem2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
		    this.kryptonContextMenuItem3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
		    this.kryptonContextMenuItem4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
		    this.kryptonContextMenuItem5 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
		    this.kryptonContextMenuItem6 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
		    this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
		    this.wallGridCellsControl = new melveLia.UI.Controls.WallGridCellsControl();
		    ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
		    // Layout stays suspended while children are sized and placed, and is resumed at the
		    // end of the method.
		    this.kryptonPanel.SuspendLayout();
		    this.SuspendLayout();

		    // With AcceptsReturn set, Enter reaches gridTextBox_KeyPress as '\r', where it is
		    // handled as the command to apply the typed grid.
		    this.gridTextBox.AcceptsReturn = true;
		    this.gridTextBox.Location = new System.Drawing.Point(3, 234);
		    this.gridTextBox.Name = "gridTextBox";
		    this.gridTextBox.Size = new System.Drawing.Size(108, 20);
		    this.gridTextBox.TabIndex = 1;
		    // This text is shown only until one of the grid event handlers replaces it with
		    // GridString output.
		    this.gridTextBox.Text = "0;0";
		    this.gridTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		    this.gridTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridTextBox_KeyPress);
		    // The menu holds a single item group laid out horizontally, so the six presets appear
		    // side by side in one row.
		    this.presetContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {this.kryptonContextMenuItems1});
		    this.kryptonContextMenuItems1.ImageColumn = false;
		    this.kryptonContextMenuItems1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {this.kryptonContextMenuItem1, this.kryptonContextMenuItem2, this.kryptonContextMenuItem3, this.kryptonContextMenuItem4, this.kryptonContextMenuItem5, this.kryptonContextMenuItem6});
		    this.kryptonContextMenuItems1.Orientation = System.Windows.Forms.Orientation.Horizontal;
		    this.kryptonContextMenuItem1.ImageColumnVisible = false;
		    this.kryptonContextMenuItem1.SubMenuIndicatorVisible = false;
		    // Each preset's Text doubles as its data: ContextMenuItem_Click passes it to
		    // SetGrid(string), so every text here must be accepted by TryParse, or the click
		    // quietly does nothing.
		    this.kryptonContextMenuItem1.Text = "1;1";
		    // All six presets share one handler, which tells them apart only by the Text of the
		    // sender.
		    this.kryptonContextMenuItem1.Click += new System.EventHandler(this.ContextMenuItem_Click);
		    this.kryptonContextMenuItem2.ImageColumnVisible = false;
		    this.kryptonContextMenuItem2.SubMenuIndicatorVisible = false;
		    this.kryptonContextMenuItem2.Text = "2;2";
		    this.kryptonContextMenuItem2.Click += new System.EventHandler(this.ContextMenuItem_Click);
		    this.kryptonContextMenuItem3.ImageColumnVisible = false;
		    this.kryptonContextMenuItem3.SubMenuIndicatorVisible = false;
		    this.kryptonContextMenuItem3.Text = "3;3";
		    this.kryptonContextMenuItem3.Click += new System.EventHandler(this.ContextMenuItem_Click);
		    this.kryptonContextMenuItem4.ImageColumnVisible = false;
		    this.kryptonContextMenuItem4.SubMenuIndicatorVisible = false;
		    this.kryptonContextMenuItem4.Text = "4;4";
		    this.kryptonContextMenuItem4.Click += new System.EventHandler(this.ContextMenuItem_Click);
		    this.kryptonContextMenuItem5.ImageColumnVisible = false;
		    this.kryptonContextMenuItem5.SubMenuIndicatorVisible = false;
		    this.kryptonContextMenuItem5.Text = "5;5";
		    this.kryptonContextMenuItem5.Click += new System.EventHandler(this.ContextMenuItem_Click);
		    this.kryptonContextMenuItem6.ImageColumnVisible = false;
		    this.kryptonContextMenuItem6.SubMenuIndicatorVisible = false;
		    this.kryptonContextMenuItem6.Text = "6;6";
		    this.kryptonContextMenuItem6.Click += new System.EventHandler(this.ContextMenuItem_Click);
		    // The text box keeps its default anchoring at the bottom left, while the grid below is
		    // anchored on all four sides, so only the grid grows when the panel is resized.
		    this.kryptonPanel.Controls.Add(this.gridTextBox);
		    this.kryptonPanel.Controls.Add(this.wallGridCellsControl);
		    this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
		    this.kryptonPanel.Name = "kryptonPanel";
		    this.kryptonPanel.Size = new System.Drawing.Size(317, 257);
		    this.kryptonPanel.TabIndex = 2;
		    this.wallGridCellsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)  | System.Windows.Forms.AnchorStyles.Left)  | System.Windows.Forms.AnchorStyles.Right)));
		    this.wallGridCellsControl.AutoAdjustFields = true;
		    // These designer values match the DefaultValue attributes on the wrapper properties
		    // below (12;12, 8;8, 40;40, 0;0 and true), so the designer sees the page's own
		    // properties as unchanged.
		    this.wallGridCellsControl.CellSize = new System.Drawing.Size(12, 12);
		    this.wallGridCellsControl.GridFields = new System.Drawing.Size(8, 8);
		    this.wallGridCellsControl.Location = new System.Drawing.Point(3, 3);
		    this.wallGridCellsControl.MaximumGrid = new System.Drawing.Size(40, 40);
		    this.wallGridCellsControl.MinimumGrid = new System.Drawing.Size(0, 0);
		    this.wallGridCellsControl.Name = "wallGridCellsControl";
		    // SelectedGrid has no DefaultValue attribute, so the designer always serializes this 4
		    // by 3 starting grid.
		    this.wallGridCellsControl.SelectedGrid = new System.Drawing.Size(4, 3);
		    this.wallGridCellsControl.Size = new System.Drawing.Size(311, 225);
		    this.wallGridCellsControl.TabIndex = 0;
		    // A double click on the grid is passed on as this page's own DoubleClick.
		    this.wallGridCellsControl.DoubleClick += new System.EventHandler(this.wallGridCellsControl_DoubleClick);
		    // These three grid events keep the text box in step with the grid and are then raised
		    // again from this page.
		    this.wallGridCellsControl.TrackingGridChanged += new System.EventHandler(this.wallGridCellsControl_TrackingGridChanged);
		    this.wallGridCellsControl.TrackingStatusChanged += new System.EventHandler(this.wallGridCellsControl_TrackingStatusChanged);
		    this.wallGridCellsControl.SelectedGridChanged += new System.EventHandler(this.wallGridCellsControl_SelectedGridChanged);
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.kryptonPanel);
		    this.Name = "WallGridCellsPageControl";
		    this.Size = new System.Drawing.Size(317, 257);
		    ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
		    this.kryptonPanel.ResumeLayout(false);
		    this.kryptonPanel.PerformLayout();
		    this.ResumeLayout(false);
        }
        #endregion


        #region Class constructor
        /// <summary>
        /// Initializes a new instance of the WallGridCellsPageControl class.
        /// </summary>
        public WallGridCellsPageControl ( )
		{
		    // Required for Windows.Forms Class Composition Designer support
		    this.InitializeComponent();
		
		    // Raised whenever the control is about to be disposed
		    this.Disposed += new System.EventHandler(this.WallGridCellsPageControl_Disposed);
		
		
		    // This has to run after InitializeComponent, because it needs both gridTextBox and
		    // presetContextMenu; the down-arrow button opens the preset menu.
		    this.mSpec = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
		    this.mSpec.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
		    this.mSpec.KryptonContextMenu = this.presetContextMenu;
		    this.mSpec.Orientation = ComponentFactory.Krypton.Toolkit.PaletteButtonOrientation.TextDown;
		    this.gridTextBox.ButtonSpecs.Add(this.mSpec);
        }
        #endregion //Class constructor

        #region Private event handlers

        /// <summary>
        /// Removes mSpec, and with it the button's reference to the preset menu, from the text box
        /// while the control is being disposed.
        /// </summary>
        private void WallGridCellsPageControl_Disposed(object sender, EventArgs e)
        {
            gridTextBox.ButtonSpecs.Clear();
        }
        #endregion //Private event handlers


        #region Public properties

        /// <summary>
        /// The event uses explicit accessors over a private delegate field so that this class's
        /// handlers can raise it. The Synchronized attribute locks each add and remove call.
        /// </summary>
        [Category("Grid")]
        public event EventHandler SelectedGridChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            add
            {
                mSelectedGridChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove
            {
                mSelectedGridChanged -= value;
            }
        }
        /// <summary>
        /// Stays null until someone subscribes, which is why every place that raises it checks for
        /// null first.
        /// </summary>
        private EventHandler mSelectedGridChanged;

        [Category("Grid")]
        public event EventHandler TrackingStatusChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            add
            {
                mTrackingStatusChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove
            {
                mTrackingStatusChanged -= value;
            }
        }
        /// <summary>
        /// Raised by wallGridCellsControl_TrackingStatusChanged after the text box has been reset.
        /// </summary>
        private EventHandler mTrackingStatusChanged;

        [Category("Grid")]
        public event EventHandler TrackingGridChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            add
            {
                mTrackingGridChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove
            {
                mTrackingGridChanged -= value;
            }
        }
        /// <summary>
        /// Raised by wallGridCellsControl_TrackingGridChanged after the text box shows the tracking
        /// grid.
        /// </summary>
        private EventHandler mTrackingGridChanged;


        #region SelectedGrid

        /// <summary>
        /// SetGrid writes through this same inner property, so a grid set in code or by the user
        /// goes through one path.
        /// </summary>
        [Category("Grid")]
        public Size SelectedGrid
        {
            get { return wallGridCellsControl.SelectedGrid; }
            set { wallGridCellsControl.SelectedGrid = value; }
        }
        #endregion //SelectedGrid

        #region CellSize

        [System.ComponentModel.DefaultValue(typeof(Size), "12;12")]
        [Category("Grid")]
        public Size CellSize
        {
            get { return wallGridCellsControl.CellSize; }
            set { wallGridCellsControl.CellSize = value; }
        }
        #endregion //CellSize

        #region GridFields

        [System.ComponentModel.DefaultValue(typeof(Size), "8;8")]
        [Category("Grid")]
        public Size GridFields
        {
            get { return wallGridCellsControl.GridFields; }
            set { wallGridCellsControl.GridFields = value; }
        }
        #endregion //GridFields

        #region TrackingStatus

        /// <summary>
        /// Read-only, hidden from the property grid and never serialized, because it only reflects
        /// the inner control's state at run time.
        /// </summary>
        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool TrackingStatus
        {
            get { return wallGridCellsControl.TrackingStatus; }
        }
        #endregion //TrackingStatus

        #region TrackingGrid

        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Size TrackingGrid
        {
            get { return wallGridCellsControl.TrackingGrid; }
        }
        #endregion //TrackingGrid

        #region MinimunGrid

        /// <summary>
        /// The property name is kept as spelled; it reads and writes the inner control's
        /// MinimumGrid.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Size), "0;0")]
        [Category("Grid")]
        public Size MinimunGrid
        {
            get { return wallGridCellsControl.MinimumGrid; }
            set { wallGridCellsControl.MinimumGrid = value; }
        }
        #endregion //MinimunGrid

        #region MaximumGrid

        [System.ComponentModel.DefaultValue(typeof(Size), "40;40")]
        [Category("Grid")]
        public Size MaximumGrid
        {
            get { return wallGridCellsControl.MaximumGrid; }
            set { wallGridCellsControl.MaximumGrid = value; }
        }
        #endregion //MaximumGrid


        #region AutoAdjustFields

        [System.ComponentModel.DefaultValue(true)]
        [Category("Grid")]
        public bool AutoAdjustFields
        {
            get { return wallGridCellsControl.AutoAdjustFields; }
            set { wallGridCellsControl.AutoAdjustFields = value; }
        }
        #endregion //AutoAdjustFields
        #endregion //Public properties


        #region Public methods

        /// <summary>
        /// Formatting is left to the inner control, so the text box, the presets and TryParse all
        /// use one text format.
        /// </summary>
        public string GridString(Size grid)
        {
            return wallGridCellsControl.GridString(grid);
        }

        /// <summary>
        /// Returns the inner control's result unchanged; callers here apply grid only when it
        /// returns true.
        /// </summary>
        public bool TryParse(string txt, out Size grid)
        {
            return wallGridCellsControl.TryParse(txt, out grid);
        }

        #endregion //Public methods

        #region Private methods

        /// <summary>
        /// Every update of the text box goes through here, so its text is always GridString output
        /// and never raw user input.
        /// </summary>
        private void GridText(Size sz)
        {
            gridTextBox.Text = GridString(sz);
        }

        /// <summary>
        /// The overloads chain down to one place: the (int, int) form builds a Size, which is then
        /// assigned to the inner SelectedGrid.
        /// </summary>
        private void SetGrid(int x, int y)
        {
            SetGrid(new Size(x, y));
        }

        private void SetGrid(Size grid)
        {
            wallGridCellsControl.SelectedGrid = grid;
        }

        /// <summary>
        /// If the text does not parse, the selected grid is left as it was and false is returned;
        /// ContextMenuItem_Click ignores this result.
        /// </summary>
        private bool SetGrid(string txt)
        {
            Size grid;
            bool bSet = TryParse(txt, out grid);
            if (bSet)
            {
                SetGrid(grid);
            }
            return bSet;
        }


        #endregion //Private methods

        #region Private event handlers

        /// <summary>
        /// When tracking ends, the text box goes back from the tracking grid written by
        /// wallGridCellsControl_TrackingGridChanged to the grid actually selected, with the text
        /// selected so that typing replaces it.
        /// </summary>
        private void wallGridCellsControl_TrackingStatusChanged(object sender, EventArgs e)
        {
            if (!wallGridCellsControl.TrackingStatus)
            {
                GridText(wallGridCellsControl.SelectedGrid);
                gridTextBox.SelectAll();
            }
            // The inner control's EventArgs are passed on as they are, with this page as the
            // sender.
            if (mTrackingStatusChanged != null)
                mTrackingStatusChanged(this, e);
        }

        private void wallGridCellsControl_SelectedGridChanged(object sender, EventArgs e)
        {
            // The text box is updated before subscribers run, so a handler that reads it sees the
            // new value.
            GridText(wallGridCellsControl.SelectedGrid);
            if (mSelectedGridChanged != null)
                mSelectedGridChanged(this, e);
        }

        private void wallGridCellsControl_TrackingGridChanged(object sender, EventArgs e)
        {
            // Runs on each tracking change, so the text box keeps following the grid under
            // tracking.
            GridText(wallGridCellsControl.TrackingGrid);
            // Focus comes first, so the SelectAll highlight is visible and keystrokes go to the
            // text box.
            gridTextBox.Focus();
            gridTextBox.SelectAll();
            if (mTrackingGridChanged != null) mTrackingGridChanged(this, e);
        }

        private void gridTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter is acted on; every other key is left for the text box to handle normally.
            if (e.KeyChar == '\r')
            {
                // Marking the key handled keeps '\r' out of the text.
                e.Handled = true;

                // An empty box is not an error: the selected grid is written back and partial
                // feedback is given.
                if (String.IsNullOrEmpty(gridTextBox.Text))
                {
                    GridText(wallGridCellsControl.SelectedGrid);
                    gridTextBox.SelectAll();
                    Feedback.PartiallyExecuted();
                }
                else
                {
                    Size grid;
                    // Once parsed, the grid is always applied and focus returns to the grid;
                    // InnerLimits only decides which feedback follows. For example, text that
                    // parses but makes InnerLimits return false still sets SelectedGrid and gives
                    // PartiallyExecuted.
                    if (TryParse(gridTextBox.Text, out grid))
                    {
                        SetGrid(grid);
                        wallGridCellsControl.Focus();
                        if (wallGridCellsControl.InnerLimits(grid))
                            Feedback.Successful();
                        else
                            Feedback.PartiallyExecuted();
                    }
                    else
                        Feedback.Failure();
                }
            }
        }

        private void ContextMenuItem_Click(object sender, EventArgs e)
        {
            // The direct cast assumes the sender is a KryptonContextMenuItem; only the six presets
            // are wired to this handler.
            KryptonContextMenuItem cmi = (KryptonContextMenuItem)sender;
	        SetGrid(cmi.Text);
        }

        private void wallGridCellsControl_DoubleClick(object sender, EventArgs e)
        {
            // OnDoubleClick raises this page's DoubleClick event, so subscribers see a double
            // click on the grid as one on the page.
            OnDoubleClick(e);
        }

        #endregion //Private event handlers
    }
}
