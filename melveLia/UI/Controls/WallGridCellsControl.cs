/*
 * A Windows Forms picker that draws a field of cells and lets the user choose a width-by-height
 * block counted from the top-left cell. Each paint centres a Metric in the client area, then draws
 * the background, outlines each field cell, fills the selected block and, while the mouse hovers,
 * overlays the tracked block. Mouse enter starts tracking from the current selection. Mouse move
 * turns the pointer into a cell count through HitTest, caps it and clamps it with Truncate, and a
 * click copies the tracked size into SelectedGrid. WallGridCellsMenuItem hosts the control in a
 * Krypton tool strip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace melveLia.UI.Controls
{
    [DefaultEvent("SelectedGridChanged")]
    public class WallGridCellsControl : UserControl
    {
        #region Private Structures

        /// <summary>
        /// Layout geometry shared by painting and hit testing; Bounds is recomputed on every paint,
        /// so HitTest always works against the layout of the most recent paint.
        /// </summary>
        struct Metric
        {
            public Rectangle Bounds;
            public Size CellSize;
            public Padding CellMargine;

            /// <summary>
            /// One cell step is CellSize plus both margins; with 16 px cells and margin 1 the step
            /// is 18, so cell (2,1) starts at Bounds.X + 37, Bounds.Y + 19.
            /// </summary>
            public Point LocationOf(int x, int y)
            {
                return new Point(
                    Bounds.X + x * (CellSize.Width + CellMargine.Horizontal) + CellMargine.Left,
                    Bounds.Y + y * (CellSize.Height + CellMargine.Vertical) + CellMargine.Top);
            }
        }

        #endregion

        #region Private Fields

        private bool mTrackingStatus = false;
        private bool mAutoAdjustFields = false;
        private IContainer components = null;
        /// <summary>
        /// Selected block size in cells, measured from the top-left cell; Width and Height are
        /// counts, not indexes.
        /// </summary>
        private Size mSelectedGrid = new Size(4, 3);
        /// <summary>
        /// Size of the block under the pointer; it is drawn only while mTrackingStatus is true.
        /// </summary>
        private Size mTrackingGrid = new Size(0, 0);
        /// <summary>
        /// Number of cells drawn across and down; it also caps the hover block in OnMouseMove.
        /// </summary>
        private Size mGridFields = new Size(8, 8);
        private Size mMinimumGrid = new Size(0, 0);
        private Size mMaximumGrid = new Size(40, 40);
        /// <summary>
        /// CellSize and CellMargine are set in the constructor and properties; Bounds is filled
        /// only by the Paint handler.
        /// </summary>
        private Metric mMetric = new Metric();

        #endregion

        #region Contructor

        public WallGridCellsControl()
        {
            InitializeComponent();

            // Set some sane defaults
            mMetric.CellSize = new Size(16, 16);
            // Margin 1 on every side leaves a 2 px gap between neighbouring cells and an 18 px
            // step.
            mMetric.CellMargine = new Padding(1);

            // Supress some of the normal windows forms stuff
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // ResizeRedraw is needed because the grid is re-centred on each paint; without it a
            // resize would leave parts painted at the old position.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Not selectable, so the control never takes focus and all input comes from the mouse.
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Events

        [Category("Grid")]
        public event EventHandler SelectedGridChanged;

        [Category("Grid")]
        public event EventHandler CellSizeChanged;

        [Category("Grid")]
        public event EventHandler GridFieldsChanged;
        
        [Category("Grid")]
        public event EventHandler TrackingStatusChanged;

        [Category("Grid")]
        public event EventHandler TrackingGridChanged;

        #endregion

        #region Public Setter/Getter

        [Category("Grid")]
        public Size SelectedGrid
        {
            get { return mSelectedGrid; }
            // Out-of-range values throw rather than being clamped. The field is stored before
            // AdjustGridFields and the event run, so both read the new selection.
            set
            {
                if (!InnerLimits(value))
                {
                    throw new ArgumentOutOfRangeException("SelectedGrid");
                }
                if (mSelectedGrid != value)
                {
                    mSelectedGrid = value;
                    Invalidate();
                    // AdjustGridFields may set GridFields, so GridFieldsChanged can fire before
                    // SelectedGridChanged.
                    if (AutoAdjustFields) AdjustGridFields();
                    if (SelectedGridChanged != null) SelectedGridChanged(this, EventArgs.Empty);
                }
            }
        }

        [Category("Grid")]
        [DefaultValue(typeof(Size), "16;16")]
        public Size CellSize
        {
            get { return mMetric.CellSize; }
            // Only the drawn cell size changes; the margin stays, so the step grows with it and
            // hit testing follows after the next paint.
            set
            {
                if (mMetric.CellSize != value)
                {
                    mMetric.CellSize = value;
                    Invalidate();
                    if (CellSizeChanged != null) CellSizeChanged(this, EventArgs.Empty);
                }
            }
        }

        [Category("Grid")]
        [DefaultValue(typeof(Size), "8;8")]
        public Size GridFields
        {
            get { return mGridFields; }
            // Stored as given with no limit check; only AdjustGridFields clamps field counts.
            set
            {
                if (mGridFields != value)
                {
                    mGridFields = value;
                    Invalidate();
                    if (GridFieldsChanged != null) GridFieldsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Runtime hover state set by the mouse handlers, so it is hidden from the designer and not
        /// serialized.
        /// </summary>
        [Category("Grid")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean TrackingStatus
        {
            get { return mTrackingStatus; }
            set
            {
                if (mTrackingStatus != value)
                {
                    mTrackingStatus = value;
                    Invalidate();
                    if (TrackingStatusChanged != null) TrackingStatusChanged(this, EventArgs.Empty);
                }
            }
        }

        [Category("Grid")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size TrackingGrid
        {
            get { return mTrackingGrid; }
            set
            {
                // Negative parts become zero, e.g. (-3, 5) is stored as (0, 5).
                Size t = new Size(Math.Max(value.Width, 0), Math.Max(value.Height, 0));
                if (mTrackingGrid != t)
                {
                    mTrackingGrid = t;
                    Invalidate();
                    if (TrackingGridChanged != null) TrackingGridChanged(this, EventArgs.Empty);
                }
            }
        }

        [Category("Grid")]
        [DefaultValue(typeof(Size), "0;0")]
        public Size MinimumGrid
        {
            get { return mMinimumGrid; }
            // Stored without re-checking SelectedGrid; the limits take effect on the next
            // SelectedGrid assignment or Truncate call.
            set { mMinimumGrid = value;  }
        }

        [Category("Grid")]
        [DefaultValue(typeof(Size), "40;40")]
        public Size MaximumGrid
        {
            get { return mMaximumGrid; }
            set { mMaximumGrid = value;  }
        }

        [Category("Grid")]
        [DefaultValue(false)]
        public Boolean AutoAdjustFields
        {
            get { return mAutoAdjustFields; }
            set
            {
                mAutoAdjustFields = value;
            }
        }

        #endregion

        #region Public Methodes

        /// <summary>
        /// Writes "width;height", e.g. 4 by 3 gives "4;3", the form TryParse reads back.
        /// </summary>
        public String GridString(Size grid)
        {
            return String.Format("{0};{1}", grid.Width, grid.Height);
        }

        /// <summary>
        /// One number gives a square ("5" is 5 by 5); two parts split on ';' are trimmed and give
        /// width and height (" 4 ; 3 " is 4 by 3). Null, empty, three or more parts, or a
        /// non-integer part return false with grid at 1 by 1. Limits are not checked.
        /// </summary>
        public Boolean TryParse(String txt, out Size grid)
        {
            Boolean result = false;
            grid = new Size(1, 1);
            if (!String.IsNullOrEmpty(txt))
            {
                Char[] separator = {';'};
                String[] forms = txt.Split(separator);
                if (forms.Length == 1)
                {
                    int x;
                    if (int.TryParse(forms[0].Trim(), out x))
                    {
                        grid = new Size(x, x);
                        result = true;
                    }
                }
                else if (forms.Length == 2)
                {
                    int x;
                    int y;
                    if (int.TryParse(forms[0].Trim(), out x) && int.TryParse(forms[1].Trim(), out y))
                    {
                        grid = new Size(x, y);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both ends are inclusive; with the defaults each dimension may be 0 through 40.
        /// </summary>
        public Boolean InnerLimits(Size grid)
        {
            if (grid.Width < MinimumGrid.Width)
                return false;
            if (grid.Height < MinimumGrid.Height)
                return false;
            if (grid.Width > MaximumGrid.Width)
                return false;
            if (grid.Height > MaximumGrid.Height)
                return false;
            return true;
        }

        /// <summary>
        /// Clamps each dimension into the minimum and maximum; with the defaults (45, -2) becomes
        /// (40, 0). The maximum checks run last, so they win if the minimum exceeds the maximum.
        /// </summary>
        public Size Truncate(Size grid)
        {
            Size result = grid;
            if (result.Width < MinimumGrid.Width)
                result.Width = MinimumGrid.Width;
            if (grid.Height < MinimumGrid.Height)
                result.Height = MinimumGrid.Height;
            if (grid.Width > MaximumGrid.Width)
                result.Width = MaximumGrid.Width;
            if (grid.Height > MaximumGrid.Height)
                result.Height = MaximumGrid.Height;
            return result;
        }

        /// <summary>
        /// Keeps at least one free column and row past the selection: fields 8 by 8 with a
        /// selection 8 wide become 9 wide. The result is clamped by Truncate and assigned through
        /// GridFields, which raises its event.
        /// </summary>
        public void AdjustGridFields()
        {
            Size fields = GridFields;
            Size selectedGrid = SelectedGrid;
            // adjust horizontal fields count
            if (selectedGrid.Width >= fields.Width)
                fields.Width = SelectedGrid.Width + 1;
            if (selectedGrid.Height >= fields.Height)
                fields.Height = SelectedGrid.Height + 1;
            // Shrinks by one step of 5 per call once the selection is more than 10 short of a
            // field count above 12: 20 fields with a selection 6 wide become 15.
            if (fields.Width > 12)
            {
                if (SelectedGrid.Width < fields.Width - 10)
                    fields.Width -= 5;
            }
            if (fields.Height > 12)
            {
                if (SelectedGrid.Height < fields.Height - 10)
                    fields.Height -= 5;
            }
            GridFields = Truncate(fields);
        }

        #endregion

        #region Mouse Event Handler

        /// <summary>
        /// The field is written directly so the overlay starts equal to the selection without
        /// raising TrackingGridChanged; setting TrackingStatus afterwards triggers the repaint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (Enabled)
            {
                mTrackingGrid = SelectedGrid;
                TrackingStatus = true;
            }
        }

        /// <summary>
        /// Runs even when disabled, so the overlay always goes away once the pointer leaves.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            TrackingStatus = false;
        }

        /// <summary>
        /// Commits through the SelectedGrid setter, so the range check, auto-adjust and event all
        /// apply.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if ((Enabled) && (TrackingStatus))
                SelectedGrid = TrackingGrid;
        }

        /// <summary>
        /// Pointer positions outside Bounds leave TrackingGrid unchanged. Inside, the count is
        /// capped at the field count and then clamped to the limits.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point location;
            if ((Enabled) && (TrackingStatus) && (HitTest(e.Location, out location)))
            {
                location.X = Math.Min(location.X, mGridFields.Width);
                location.Y = Math.Min(location.Y, mGridFields.Height);
                TrackingGrid = Truncate(new Size(location));
            }
        }

        #endregion

        #region Internal Helper

        /// <summary>
        /// Returns cell counts, not indexes. Three quarters of a cell is added before dividing by
        /// the step, so a column counts once the pointer passes its first quarter. With 16 px cells
        /// and margin 1, an offset of 5 gives (5+12)/18 = 0 and an offset of 6 gives 1. Bounds
        /// keeps the client width and height with only its origin moved, so points right of or
        /// below the grid can return counts above the field count.
        /// </summary>
        public Boolean HitTest(Point location, out Point cell)
        {
            cell = new Point(0);
            if (mMetric.Bounds.Contains(location))
            {
                cell.X = (location.X - mMetric.Bounds.X + mMetric.CellSize.Width * 3 / 4) / (mMetric.CellSize.Width + mMetric.CellMargine.Horizontal);
                cell.Y = (location.Y - mMetric.Bounds.Y + mMetric.CellSize.Height * 3 / 4) / (mMetric.CellSize.Height + mMetric.CellMargine.Vertical);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Palette colours are looked up per role: area background, border for outlines, pressed
        /// for the selection, normal for hovered cells already selected, and tracking for hovered
        /// cells beyond it. Disabled swaps every role except tracking to the disabled state. Layers
        /// are painted in order, each covering the ones before.
        /// </summary>
        private void DrawBackgroud(Graphics g, Rectangle clipRectangle, IPalette palette, Metric m)
        {
            // get palette settings
            PaletteBackStyle areaStyle = (PaletteBackStyle)57;
            Color ba1 = palette.GetBackColor1(areaStyle, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            Color ba2 = palette.GetBackColor2(areaStyle, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            float baa = palette.GetBackColorAngle(areaStyle, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            Color bc1 = palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            Color bc2 = palette.GetBackColor2(PaletteBackStyle.ButtonStandalone, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            float bca = palette.GetBackColorAngle(PaletteBackStyle.ButtonStandalone, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            Color tc1 = palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, PaletteState.Tracking);
            Color tc2 = palette.GetBackColor2(PaletteBackStyle.ButtonStandalone, PaletteState.Tracking);
            float tca = palette.GetBackColorAngle(PaletteBackStyle.ButtonStandalone, PaletteState.Tracking);
            Color sc1 = palette.GetBackColor1(PaletteBackStyle.ButtonStandalone, Enabled ? PaletteState.Pressed : PaletteState.Disabled);
            Color sc2 = palette.GetBackColor2(PaletteBackStyle.ButtonStandalone, Enabled ? PaletteState.Pressed : PaletteState.Disabled);
            float sca = palette.GetBackColorAngle(PaletteBackStyle.ButtonStandalone, Enabled ? PaletteState.Pressed : PaletteState.Disabled);
            Color bra1 = palette.GetBorderColor1(PaletteBorderStyle.ButtonStandalone, Enabled ? PaletteState.Normal : PaletteState.Disabled);
            // save current graphics settings
            GraphicsState s = g.Save();
            // Anti-aliasing is set inside the saved state and undone by Restore at the end, so the
            // caller's Graphics settings come back unchanged.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // draw backgroud
            using (Brush brush = new LinearGradientBrush(ClientRectangle, ba1, ba2, baa))
            {
                // The gradient spans the whole client rectangle while only the clip area is
                // filled, so partial repaints line up with the full gradient.
                g.FillRectangle(brush, clipRectangle);
            }
            // draw grid
            using(Pen pen = new Pen(bra1, 1))
            {
                for (int y = 0; y < mGridFields.Height; y++)
                {
                    for (int x = 0; x < mGridFields.Width; x++)
                    {
                        Rectangle r = new Rectangle(m.LocationOf(x, y), m.CellSize);
                        g.DrawRectangle(pen, r);
                    }
                }
            }
            // draw selected grid
            for (int y = 0; y < mSelectedGrid.Height; y++)
            {
                for (int x = 0; x < mSelectedGrid.Width; x++)
                {
                    Rectangle r = new Rectangle(m.LocationOf(x, y), m.CellSize);
                    using (Brush brush = new LinearGradientBrush(r, sc1, sc2, sca))
                    {
                        g.FillRectangle(brush, r);
                    }
                }
            }
            // draw tracking
            if (TrackingStatus)
            {
                for (int y = 0; y < mTrackingGrid.Height; y++)
                {
                    for (int x = 0; x < mTrackingGrid.Width; x++)
                    {
                        Rectangle r = new Rectangle(m.LocationOf(x, y), m.CellSize);
                        // Hovered cells inside the selection get normal colours and new cells get
                        // tracking colours. Selected cells outside the hover keep their pressed
                        // fill, so the user sees what a click would keep, add or drop.
                        if ((x < mSelectedGrid.Width) && (y < mSelectedGrid.Height))
                        {
                            using (Brush brush = new LinearGradientBrush(r, bc1, bc2, bca))
                            {
                                g.FillRectangle(brush, r);
                            }
                        }
                        else
                        {
                            using (Brush brush = new LinearGradientBrush(r, tc1, tc2, tca))
                            {
                                g.FillRectangle(brush, r);
                            }
                        }
                    }
                }
            }
            // restore graphics
            g.Restore(s);
        }

        /// <summary>
        /// The global Krypton palette is fetched on every paint, so a theme change shows on the
        /// next redraw. Centring with the default 333 by 212 size and 8 by 8 fields: w = h = 144, X
        /// moves by 94 and Y by 34. HitTest reads the Bounds written here.
        /// </summary>
        private void WallGridCellsControl_Paint(object sender, PaintEventArgs e)
        {
            // get palette curren active
            IPalette p = KryptonManager.GetPaletteForMode(PaletteMode.Global);
            // calculate and center bounds
            mMetric.Bounds = ClientRectangle;
            int w = mGridFields.Width * (mMetric.CellSize.Width + mMetric.CellMargine.Horizontal);
            int h = mGridFields.Height * (mMetric.CellSize.Height + mMetric.CellMargine.Vertical);
            mMetric.Bounds.X += (mMetric.Bounds.Width - w) / 2;
            mMetric.Bounds.Y += (mMetric.Bounds.Height - h) / 2;
            // call some helper
            DrawBackgroud(e.Graphics, e.ClipRectangle, p, mMetric);
        }

        #endregion

        #region Misc

        /// <summary>
        /// Disposes the container, if one exists, before the base control releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets designer sizing and scaling and hooks Paint to WallGridCellsControl_Paint, which
        /// draws the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // WallGridCellsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WallGridCellsControl";
            this.Size = new System.Drawing.Size(333, 212);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WallGridCellsControl_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Wraps a new picker so it can sit in a Krypton tool strip or menu. The 200 by 200 minimum
    /// leaves room for the default 8 by 8 grid, which needs 144 px.
    /// </summary>
    public class WallGridCellsMenuItem : KryptonToolStripControlHost
    {
        public WallGridCellsMenuItem() : base(new WallGridCellsControl())
        {
            Control.MinimumSize = new Size(200, 200);
        }

        /// <summary>
        /// Hides the base Control property and returns it typed as the picker; the constructor
        /// always passes a picker, so the cast succeeds.
        /// </summary>
        public WallGridCellsControl Control
        {
            get { return base.Control as WallGridCellsControl; }
        }
    }
}
