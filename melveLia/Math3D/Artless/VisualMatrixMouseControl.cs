/*
 * A Windows Forms control that turns mouse drags, double clicks and wheel turns into changes of a
 * Matrix4ModifierComponent's matrix, and paints a small preview of that matrix. The control holds
 * three exchangeable helpers: a draw helper, an edit helper and a modify helper. Each is swapped
 * by its mode property and all read shared state back through Control. A mouse event passes from
 * the control to the edit helper, which turns pixel positions into zoom-corrected 2D points and
 * hands them to whichever modify helper is current. That helper changes the modifier, and the
 * modifier's MatrixChanged event triggers a repaint through the current draw helper.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using melveLia.Math3D;

namespace melveLia.Math3D.Artless
{
    /// <summary>
    /// A mouse-based Matrix4 Control for three dimensions (simple widget),
    /// based on screen coordinates (mouse pointer). <br />
    /// It works on a <see cref="melveLia.Math3D.Matrix4ModifierComponent"/>.
    /// Drawing and modification are done by exchangeable helper classes,
    /// selected by <see cref="melveLia.Math3D.Artless.VisualMatrixMouseControl.DrawMode"/> and
    /// <see cref="melveLia.Math3D.Artless.VisualMatrixMouseControl.ModifyMode"/>. <br />
    /// <table border="1">
    /// <tr><th>Mouse Action Property</th><th>Point/Topic</th><th>Description</th></tr>
    /// 
    /// <tr><td>EditMode</td><td>Planar-Mouse</td><td>
    /// Moving the mouse with the left button pressed gives a translation or a rotation in the target matrix. 
    /// Holding SHIFT when pressing the button restricts the movement to one axis. 
    /// The axis is determined by the first movement and kept until the button is pressed again. <br />
    /// If <see cref="melveLia.Math3D.Artless.VisualMatrixMouseControl.ModifyMode"/>= 
    /// <see cref="melveLia.Math3D.Artless.VisualMatrixMouseControl.ModifyModeType.Rotation"/> 
    /// then a simulated trackball will be used. <br />
    /// The display zoom is taken into account.</td></tr>
    /// 
    /// <tr><td>ModifyMode</td><td>Rotation</td>
    /// <td>Deals as a trackball. With SHIFT all movements of the current drag are restricted to 
    /// one axis detected by the first movement.</td></tr>
    /// 
    /// <tr><td>ModifyMode</td><td>Translation</td>
    /// <td>Translation via mouse. With SHIFT all movements of the current drag are restricted to 
    /// one axis detected by the first movement.</td></tr>
    /// 
    /// </table>
    /// 
    /// </summary>
    public class VisualMatrixMouseControl : UserControl, ISupportInitialize
    {
        #region Init & Dispose and initial values

        private IContainer components;

        /// <summary>
        /// Repaints from MatrixChanged happen only while this is zero; no shown code changes it.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// Set between BeginInit and EndInit; while true, setters store values without calling
        /// Invalidate.
        /// </summary>
        private bool Initializing;

        /// <summary>
        /// The current draw, modify and edit helpers. They are only replaced through the private
        /// Draw, Modify and Edit properties, which dispose the old helper and attach the new one to
        /// this control.
        /// </summary>
        private DrawRoot mDraw;
        private ModifyRoot mModify;
        private EditRoot mEdit;

        /// <summary>
        /// These mode fields start at the first enum value, which matches the None defaults
        /// declared on the mode properties and the do-nothing helpers created in the constructor.
        /// </summary>
        private EditModeType mEditMode;
        private DrawModeType mDrawMode;
        private ModifyModeType mModifyMode;
        private Matrix4Order mModifyOrder;
        /// <summary>
        /// External component whose matrix is edited and shown; every paint and mouse path does
        /// nothing while it is null.
        /// </summary>
        private Matrix4ModifierComponent mMatrix4Modifier;

        /// <summary>
        /// Zoom that PlanarTranslationModify.OnReset restores DisplayZoom to.
        /// </summary>
        private float mDisplayZoomBase = 1;
        /// <summary>
        /// Current zoom, changed by the mouse wheel through ModifyRoot.OnMoveDepth and used in both
        /// world-to-screen matrices and in PlanarMouseEdit's point scaling.
        /// </summary>
        private float mDisplayZoom = 1;
        /// <summary>
        /// Displayed world range per axis; half of each X and Y span scales mouse movement in the
        /// modify helpers (for -1..1 the half span is 1).
        /// </summary>
        private float mMinimumX = -1;
        private float mMinimumY = -1;
        private float mMinimumZ = -1;
        private float mMaximumX = 1;
        private float mMaximumY = 1;
        private float mMaximumZ = 1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases only the designer container; the helpers are not disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VisualMatrixMouseControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MinimumSize = new System.Drawing.Size(80, 80);
            this.Name = "VisualMatrixMouseControl";
            this.Size = new System.Drawing.Size(146, 146);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        public VisualMatrixMouseControl()
        {
            // Must run before SetStyle and the helper assignments so the designer size and colors
            // are in place first.
            InitializeComponent();
            // Double buffering plus AllPaintingInWmPaint make the preview paint without flicker,
            // and StandardDoubleClick lets OnMouseDoubleClick fire so a double click can reset the
            // modifier.
            SetStyle(
                ControlStyles.OptimizedDoubleBuffer // * Must be set for anti-aliasing on pictures, because base.OnPaint
                | ControlStyles.ResizeRedraw        // * Resize redraw
                | ControlStyles.Selectable          // * Handles keys 
                | ControlStyles.AllPaintingInWmPaint// * Mouse-Leave seems to need this clipping
                | ControlStyles.StandardDoubleClick, true); // * Needs double click handled in control

            // Base helpers do nothing, so the control is inert until DrawMode, EditMode and
            // ModifyMode are set.
            Draw = new DrawRoot();
            Edit = new EditRoot();
            Modify = new ModifyRoot();
        }


        #endregion

        #region ISupportInitialize Members

        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            // Suppresses Invalidate in the property setters and in the MatrixChanged handler while
            // the designer applies values.
            Initializing = true;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            // Only clears the flag; a repaint happens on the next Invalidate or change.
            Initializing = false;
        }
        #endregion

        #region Roots
        /// <summary>
        /// Disposing the old helper clears its Control reference before the new helper is attached
        /// and the control repainted.
        /// </summary>
        private DrawRoot Draw
        {
            get { return mDraw; }
            set
            {
                if (mDraw != value)
                {
                    if (mDraw != null) mDraw.Dispose();
                    mDraw = value;
                    if (mDraw != null) mDraw.Control = this;
                    // No repaint while initializing; otherwise the new drawing shows at once.
                    if (!Initializing) Invalidate();
                }
            }
        }
        /// <summary>
        /// Swapping the modify helper does not repaint, because only drawing depends on it;
        /// EditRoot.Modify reads this property on every event, so edits go to the new helper
        /// immediately.
        /// </summary>
        private ModifyRoot Modify
        {
            get { return mModify; }
            set
            {
                if (mModify != value)
                {
                    if (mModify != null) mModify.Dispose();
                    mModify = value;
                    if (mModify != null) mModify.Control = this;
                }
            }
        }
        /// <summary>
        /// The old edit helper is disposed, so any drag state it held (direction filter, last
        /// location) is dropped when the mode changes.
        /// </summary>
        private EditRoot Edit
        {
            get { return mEdit; }
            set
            {
                if (mEdit != value)
                {
                    if (mEdit != null) mEdit.Dispose();
                    mEdit = value;
                    if (mEdit != null) mEdit.Control = this;
                }
            }
        }
        #endregion

        #region Public Properties Modi
        /// <summary>
        /// Kind of mouse-editing
        /// </summary>
        [Browsable(true)]
        [DefaultValue(EditModeType.None)]
        [Category("Config")]
        public EditModeType EditMode
        {
            get { return mEditMode; }
            set
            {
                if (mEditMode != value)
                {
                    mEditMode = value;
                    // Unknown values fall back to a do-nothing EditRoot, so the Edit property is
                    // never left null by this setter.
                    switch (value)
                    {
                        case EditModeType.PlanarMouse: Edit = new PlanarMouseEdit(); break;
                        default: Edit = new EditRoot(); break; 
                    }
                }
            }
        }


        /// <summary>
        /// Kind of drawing in the control
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DrawModeType.None)]
        [Category("Config")]
        public DrawModeType DrawMode
        {
            get { return mDrawMode; }
            set
            {
                if (mDrawMode != value)
                {
                    mDrawMode = value;
                    // Each draw mode maps to one helper; None and unlisted values get the empty
                    // DrawRoot.
                    switch (value)
                    {
                        case DrawModeType.Translation2DGrid: Draw = new Translation2DGridDraw(); break;
                        case DrawModeType.RotationAnchor2DGrid: Draw = new RotationAnchor2DGridDraw(); break;
                        case DrawModeType.SphereGrid: Draw = new SphereGridDraw(); break;
                        default: Draw = new DrawRoot(); break;
                    }
                }
            }
        }

        /// <summary>
        /// Kind of modification the mouse has effect on
        /// </summary>
        [Browsable(true)]
        [DefaultValue(ModifyModeType.None)]
        [Category("Config")]
        public ModifyModeType ModifyMode
        {
            get { return mModifyMode; }
            set
            {
                if (mModifyMode != value)
                {
                    mModifyMode = value;
                    // Rotation uses the trackball helper, Translation and RotationAnchor use
                    // planar helpers; anything else gets ModifyRoot, which only handles wheel
                    // zoom.
                    switch (value)
                    {
                        case ModifyModeType.Rotation: Modify = new TrackballRotationModify(); break;
                        case ModifyModeType.Translation: Modify = new PlanarTranslationModify(); break;
                        case ModifyModeType.RotationAnchor: Modify = new PlanarRotationAnchorModify(); break;
                        default: Modify = new ModifyRoot(); break;
                    }
                }
            }
        }

        /// <summary>
        /// Specifies the order of new modifications of the internal matrix
        /// </summary>
        [DefaultValue(typeof(Matrix4Order), "Append")]
        [Category("Config")]
        public Matrix4Order ModifyOrder
        {
            // Passed to Matrix4Modifier.MultiplyMatrix by the rotation and translation helpers;
            // the anchor helper does not use it.
            get { return mModifyOrder; }
            set { mModifyOrder = value; }
        }

        #endregion

        #region Public connection to the modifier and the embedded matrix

        /// <summary>
        /// Component with matrix modifications like Translation, Rotation, RotationAnchor
        /// </summary>
        [Category("Config")]
        public Matrix4ModifierComponent Matrix4Modifier
        {
            get { return mMatrix4Modifier; }
            set
            {
                // Assigning the same instance does nothing, so the handler is never attached
                // twice; the old modifier is unhooked before the new one is hooked.
                if (mMatrix4Modifier != value)
                {
                    if (mMatrix4Modifier != null) mMatrix4Modifier.MatrixChanged -= new System.EventHandler(mMatrix4Modifier_MatrixChanged);
                    mMatrix4Modifier = value;
                    if (mMatrix4Modifier != null) mMatrix4Modifier.MatrixChanged += new System.EventHandler(mMatrix4Modifier_MatrixChanged);
                }
            }
        }


        #region remote matrix Event
        void mMatrix4Modifier_MatrixChanged(object sender, System.EventArgs e)
        {
            // Repaints whenever the external matrix changes, including changes this control made
            // itself through a modify helper.
            if (!Initializing && DisableNotifyCount == 0) this.Invalidate();
        }
        #endregion

        #endregion

        #region Public Properties Display
        /// <summary>
        /// Zoom factor to display, when the view is reset.
        /// </summary>
        /// <example>1.00</example>
        [Description("Basis; nach einem Reset")]
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "1")]
        public float DisplayZoomBase
        {
            get { return mDisplayZoomBase; }
            set
            {
                // Changing the base zoom only repaints; it does not change DisplayZoom.
                if (mDisplayZoomBase != value)
                {
                    mDisplayZoomBase = value;
                    if (!Initializing) Invalidate();
                }
            }
        }

        /// <summary>
        /// Zoom factor to display
        /// </summary>
        /// <example>1.00</example>
        [Description("Durch das Mouse.Wheel änderbar")]
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "1")]
        public float DisplayZoom
        {
            get { return mDisplayZoom; }
            set
            {
                // No range check here; the wheel path computes Math.Log of this value.
                if (mDisplayZoom != value)
                {
                    mDisplayZoom = value;
                    if (!Initializing) Invalidate();
                }
            }
        }

        /// <summary>
        /// Minimum value of X displayable in point3D
        /// </summary>
        /// <example>-1.00</example>
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "-1")]
        public float MinimumX
        {
            get { return mMinimumX; }
            set
            {
                if (mMinimumX != value)
                {
                    mMinimumX = value;
                    if (!Initializing) Invalidate();
                }
            }
        }
        /// <summary>
        /// Minimum value of Y displayable in point3D
        /// </summary>
        /// <example>-1.00</example>
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "-1")]
        public float MinimumY
        {
            get { return mMinimumY; }
            set
            {
                if (mMinimumY != value)
                {
                    mMinimumY = value;
                    if (!Initializing) Invalidate();
                }
            }
        }
        /// <summary>
        /// Minimum value of Z displayable in point3D
        /// </summary>
        /// <example>-1.00</example>
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "-1")]
        public float MinimumZ
        {
            get { return mMinimumZ; }
            set
            {
                if (mMinimumZ != value)
                {
                    mMinimumZ = value;
                    if (!Initializing) Invalidate();
                }
            }
        }
        /// <summary>
        /// Maximum value of X displayable in point3D
        /// </summary>
        /// <example>1.00</example>
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "1")]
        public float MaximumX
        {
            get { return mMaximumX; }
            set
            {
                if (mMaximumX != value)
                {
                    mMaximumX = value;
                    if (!Initializing) Invalidate();
                }
            }
        }
        /// <summary>
        /// Maximum value of Y displayable in point3D
        /// </summary>
        /// <example>1.00</example>
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "1")]
        public float MaximumY
        {
            get { return mMaximumY; }
            set
            {
                if (mMaximumY != value)
                {
                    mMaximumY = value;
                    if (!Initializing) Invalidate();
                }
            }
        }
        /// <summary>
        /// Maximum value of Z displayable in point3D
        /// </summary>
        /// <example>1.00</example>
        [Category("Display")]
        [Browsable(true)]
        [DefaultValue(typeof(float), "1")]
        public float MaximumZ
        {
            get { return mMaximumZ; }
            set
            {
                if (mMaximumZ != value)
                {
                    mMaximumZ = value;
                    if (!Initializing) Invalidate();
                }
            }
        }
        #endregion
        #region Public Properties only Display in System.Drawing
        /// <summary>
        /// Minimum values in 3D-space being displayed
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point3D Minimum3D { get { return new Point3D(MinimumX, MinimumY, MinimumZ); } set { MinimumX = value.X; MinimumY = value.Y; MinimumZ = value.Z; } }
        
        /// <summary>
        /// Maximum values in 3D-space being displayed
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point3D Maximum3D { get { return new Point3D(MaximumX, MaximumY, MaximumZ); } set { MaximumX = value.X; MaximumY = value.Y; MaximumZ = value.Z; } }
        #endregion

        #region Public Methods Draw/Edit
        /// <summary>
        /// Draw the Control (in the specified graphics)
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Draw != null && Matrix4Modifier != null)
            {
                // The graphics state is saved and restored around the helper call, so antialiasing
                // and any transforms the helper sets do not leak into later painting.
                System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Painting is skipped entirely while no modifier is connected, because every draw
                // helper reads Matrix4Modifier.
                Draw.OnPaint(e.Graphics, ClientRectangle);
                e.Graphics.Restore(state);
            }
        }

        /// <summary>
        /// On mouse down: Pass the mousemessage to the editor
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Takes focus on every press, even when no editor or modifier is present.
            Focus();
            if (Edit != null && Matrix4Modifier != null) Edit.OnMouseDown(e);
        }

        /// <summary>
        /// On mouse up: Pass the mousemessage to the editor
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Edit != null && Matrix4Modifier != null) Edit.OnMouseUp(e);
        }
        /// <summary>
        /// On mouse move: Pass the mousemessage to the editor
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Edit != null && Matrix4Modifier != null) Edit.OnMouseMove(e);
        }

        /// <summary>
        /// On mouse double click: Pass the mousemessage to the editor
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (Edit != null && Matrix4Modifier != null) Edit.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// On mouse wheel: Pass the mousemessage to the editor
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (Edit != null && Matrix4Modifier != null) Edit.OnMouseWheel(e);
        }


        #endregion


        #region Roots

        /// <summary>
        /// Base of all helpers: it holds the back reference to the owning control, forwards its
        /// display settings, and builds the world-to-screen matrices. Every forwarding property
        /// reads Control on each call, so values are always current.
        /// </summary>
        private class Root : IDisposable
        {
            /// <summary>
            /// Both the finalizer and Dispose only drop the control reference; a helper holds no
            /// other resources.
            /// </summary>
            ~Root()
            {
                Control = null;
            }
            public void Dispose()
            {
                Control = null;
            }
            #region Basic
            public VisualMatrixMouseControl Control
            {
                get;
                set;
            }
            #endregion

            #region Public Properties remote Display and Control
            /// <summary>
            /// Read-only mirrors of the owning control's settings, used by the draw and modify
            /// helpers.
            /// </summary>
            public Matrix4ModifierComponent Matrix4Modifier { get { return Control.Matrix4Modifier; } }
            public float MinimumX { get { return Control.MinimumX; } }
            public float MinimumY { get { return Control.MinimumY; } }
            public float MinimumZ { get { return Control.MinimumZ; } }
            public float MaximumX { get { return Control.MaximumX; } }
            public float MaximumY { get { return Control.MaximumY; } }
            public float MaximumZ { get { return Control.MaximumZ; } }
            public float DisplayZoom { get { return Control.DisplayZoom; } }

            #endregion

            #region desired Matrix
            /// <summary>
            /// Maps world X/Y to client pixels. It scales by zoom times half the client size, then
            /// moves the origin to the center. With a 146x146 client and zoom 1, world (-1,-1) maps
            /// to (0,0), (0,0) to (73,73) and (1,0) to (146,73). Y is not flipped, so world +Y
            /// points down on screen.
            /// </summary>
            public Matrix4 WorldPointXYToScreenPointMatrix()
            {
                Matrix4 m = Matrix4.Identity;
                Size size = Control.ClientSize;
                // Width and Height are ints, so the halves use integer division: a 145-pixel width
                // gives 72, not 72.5.
                float x = size.Width / 2;
                float y = size.Height / 2;
                m.Scale(DisplayZoom * x, DisplayZoom * y, 1, Matrix4Order.Append);
                // Appended after the scale, so the scale works around the world origin before the
                // shift to the center.
                m.Translate(size.Width / 2, size.Height / 2, 0, Matrix4Order.Append);
                return m;
            }

            /// <summary>
            /// Same scale as WorldPointXYToScreenPointMatrix but without the shift to the center,
            /// so it maps movement deltas rather than positions.
            /// </summary>
            public Matrix4 WorldVectorXYToScreenVectorMatrix()
            {
                Matrix4 m = Matrix4.Identity;
                Size size = Control.ClientSize;
                float x = size.Width / 2;
                float y = size.Height / 2;
                m.Scale(DisplayZoom * x, DisplayZoom * y, 1, Matrix4Order.Append);
                return m;
            }
            #endregion

            #region Map UV using matrix
            /// <summary>
            /// Perspective mapping: transform by the projection, divide by Z, then apply the screen
            /// matrix. A Z of exactly 0 is treated as 1 to avoid dividing by zero, so such a point
            /// is mapped without perspective.
            /// </summary>
            public Point2D MapUV(Matrix4 screenMatrix, Matrix4 projMatrix, Point3D p)
            {
                Point3D p1 = projMatrix.TransformPoint(p);
                if (p1.Z == 0) p1.Z = 1;
                // After this division Z is 1 and X/Y are the projected coordinates; for example
                // (0.6, 0.3, 3) becomes (0.2, 0.1, 1).
                p1 /= p1.Z;
                p1 = screenMatrix * p1;
                return new Point2D(p1.X, p1.Y);
            }
            /// <summary>
            /// Plain affine mapping with no perspective divide; only X and Y of the result are
            /// kept.
            /// </summary>
            public Point2D MapUV(Matrix4 m, Point3D p)
            {
                Point3D p1 = m.TransformPoint(p);
                return new Point2D(p1.X, p1.Y);
            }
            /// <summary>
            /// Lifts a 2D point to 3D and maps it through the same matrix.
            /// </summary>
            public Point2D MapUV(Matrix4 m, Point2D p)
            {
                return MapUV(m, new Point3D(p));
            }
            #endregion


        }

        #endregion

        #region Drawing

        /// <summary>
        /// Type of drawing
        /// </summary>
        public enum DrawModeType
        {
            /// <summary>
            /// No drawing
            /// </summary>
            None = 0,
            /// <summary>
            /// 2D-Translation-grid formed as cross.
            /// </summary>
            [Description("Verschiebung als 2D-Feld")]
            Translation2DGrid,
            /// <summary>
            /// 2D-Rotation-anchorpoint grid formed as cross
            /// </summary>
            [Description("Rotations-Ankerpunkt als 2D-Feld")]
            RotationAnchor2DGrid,
            /// <summary>
            /// Horizontal-Vertical Sphere-grid formed as cross, projected on a sphere.
            /// </summary>
            [Description("Feld auf einer Kugel bewegen")]
            SphereGrid,
        }


        /// <summary>
        /// Draw helpers receive the Graphics and client rectangle from the control's OnPaint; the
        /// base helper draws nothing and supplies the shared drawing primitives.
        /// </summary>
        private class DrawRoot : Root
        {
            public virtual void OnPaint(Graphics g, System.Drawing.Rectangle clientRectangle)
            {
            }

            #region Foundation draw
            /// <summary>
            /// Dashed, semi-transparent white lines through the client center mark the screen
            /// origin.
            /// </summary>
            public void DrawCenterScreenCross(Graphics g, Rectangle clientRect)
            {
                using (Pen p = new Pen(System.Drawing.Color.FromArgb(80, System.Drawing.Color.White)))
                {
                    // Integer midpoint; for a client rectangle of 0..146 the lines sit at 73.
                    int x = (clientRect.Left + clientRect.Right) / 2;
                    int y = (clientRect.Top + clientRect.Bottom) / 2;
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(p, clientRect.Left, y, clientRect.Right, y);
                    g.DrawLine(p, x, clientRect.Top, x, clientRect.Bottom);
                }
            }

            /// <summary>
            /// Draws a plus sign with arms of size pixels each way at the screen position of
            /// center. center is first put through m, then through the world-to-screen matrix.
            /// </summary>
            public void DrawHaarCross(Graphics g, Rectangle clientRect, int size, Matrix4 m, Point2D center, Color color)
            {
                // m is applied to the point first and the screen mapping second, so a translation
                // in m moves the cross in world units before zoom and centering.
                Matrix4 m1 = WorldPointXYToScreenPointMatrix() * m;
                using (Pen p = new Pen(color))
                {
                    Point2D p1 = MapUV(m1, center);
                    g.DrawLine(p, p1.X - size, p1.Y, p1.X + size, p1.Y);
                    g.DrawLine(p, p1.X, p1.Y - size, p1.X, p1.Y + size);
                }

            }
            #endregion
        }
        /// <summary>
        /// Shows the modifier's translation as a red cross moved away from the screen center.
        /// </summary>
        private class Translation2DGridDraw : DrawRoot
        {
            public override void OnPaint(Graphics g, Rectangle clientRectangle)
            {
                DrawCenterScreenCross(g, clientRectangle);

                // Cross in the center to show the translation 
                Matrix4 m = Matrix4.TranslationMatrix(Matrix4Modifier.Translation3D);
                // Point2D.Origin moved by the translation matrix lands at the translation's X/Y;
                // with a 146-pixel client and zoom 1, a translation X of 0.5 puts the cross about
                // 36 pixels right of center.
                DrawHaarCross(g, clientRectangle, 5, m, Point2D.Origin, System.Drawing.Color.Red);

            }
        }
        /// <summary>
        /// Same as the translation view, but the red cross follows the modifier's RotationAnchor.
        /// </summary>
        private class RotationAnchor2DGridDraw : DrawRoot
        {
            public override void OnPaint(Graphics g, Rectangle clientRectangle)
            {
                DrawCenterScreenCross(g, clientRectangle);

                // Cross in the center to show the translation of the anchor-point
                Matrix4 m = Matrix4.TranslationMatrix(Matrix4Modifier.RotationAnchor);
                // Five-pixel arms give a 10-pixel cross.
                DrawHaarCross(g, clientRectangle, 5, m, Point2D.Origin, System.Drawing.Color.Red);

            }
        }
        /// <summary>
        /// Paints a grid patch seen in perspective and turned by the rotation part of the
        /// modifier's matrix, plus a red stub showing where the full matrix (rotation and
        /// translation) moves the origin. zoomFactor and pushBack place the patch in front of the
        /// viewer so the divide by Z in MapUV gives perspective.
        /// </summary>
        private class SphereGridDraw : DrawRoot
        {
            public override void OnPaint(Graphics g, Rectangle clientRectangle)
            {

                DrawCenterScreenCross(g, clientRectangle);

                // The patch is shifted by zoomFactor, rotated, then shifted by pushBack -
                // zoomFactor, so a point on the patch plane with no rotation ends at Z = 3 and all
                // its coordinates are divided by 3.
                float zoomFactor = 2f;
                float pushBack = 3;

                // Globe as a grid-area and its scale
                float globeScale = 1.6f;
                // Scales the grid's X and Y by 1.6 before projection.
                Matrix4 globeM  = Matrix4.Matrix2x2(globeScale, 0.0f, 0.0f, globeScale);

                // rotation part of the modifier matrix, turns the globe
                Matrix4 rot = Matrix4Modifier.Matrix.RotationMatrix();

                // Umrechnung von WELT zu SCREEN:
                Matrix4 pxpy_to_sxsy = WorldPointXYToScreenPointMatrix();

                // Projection
                Matrix4 proj = globeM * Matrix4.TranslationMatrix(0, 0, zoomFactor) * rot * Matrix4.TranslationMatrix(0, 0, pushBack - zoomFactor);

                // final matrix, with rotation or translation handling their resulting drawing 
                // * rot = rot-globe
                // * translation = translate-globe
                Matrix4 modifiedScreen = globeM * Matrix4.TranslationMatrix(0, 0, zoomFactor) * Matrix4Modifier.Matrix *
                    Matrix4.TranslationMatrix(0, 0, pushBack - zoomFactor);

                // The grid lies in the Z = 0 plane; each cell is 0.3 units wide.
                float uvZ = 0.0f;
                // Indices -4..3 give 8x8 cells from -1.2 to 1.2 before globe scaling.
                float sizeUV = 0.3f;
                using (Pen pFore = new Pen(Color.FromArgb(160, Color.Orange)))
                using (Brush bFill = new SolidBrush(Color.FromArgb(40, Color.White)))
                {

                    // Grid um den Ursprung herum erstellen
                    for (int x = -4; x < 4; x++)
                    {
                        // Each cell draws only its top and left edge, so neighbouring cells do not
                        // draw shared edges twice; the missing outer right and bottom edges are
                        // drawn after the loops.
                        for (int y = -4; y < 4; y++)
                        {
                            // The corners of cell (x,y) go in the order (x,y), (x+1,y), (x+1,y+1),
                            // (x,y+1), so the fill polygon goes round the cell; the names scrBL
                            // and scrBR do not match these positions.
                            Point2D scrTL = MapUV(pxpy_to_sxsy, proj, new Point3D(x * sizeUV, y * sizeUV, uvZ));
                            Point2D scrTR = MapUV(pxpy_to_sxsy, proj, new Point3D((x + 1) * sizeUV, y * sizeUV, uvZ));
                            Point2D scrBL = MapUV(pxpy_to_sxsy, proj, new Point3D((x + 1) * sizeUV, (y + 1) * sizeUV, uvZ));
                            Point2D scrBR = MapUV(pxpy_to_sxsy, proj, new Point3D(x * sizeUV, (y + 1) * sizeUV, uvZ));
                            // The first line is the edge along X at row y, the second the edge
                            // along Y at column x.
                            g.DrawLine(pFore, scrTL.X, scrTL.Y, scrTR.X, scrTR.Y);
                            g.DrawLine(pFore, scrTL.X, scrTL.Y, scrBR.X, scrBR.Y);
                            // The translucent white fill is drawn after the edges, so overlapping
                            // fills brighten where cells overlap after projection.
                            g.FillPolygon(bFill,
                                new PointF[] { new PointF(scrTL.X,scrTL.Y), new PointF(scrTR.X , scrTR.Y), 
                                    new PointF(scrBL.X, scrBL.Y), new PointF(scrBR.X, scrBR.Y) } );
                        }
                    }

                    //Letzte Ecke noch zeichnen
                    Point2D p4a = MapUV(pxpy_to_sxsy, proj, new Point3D(4 * sizeUV, -4 * sizeUV, uvZ));
                    // p4a, p4b and p4c are corners of the grid; the two lines close the right edge
                    // (x = 4) and the bottom edge (y = 4) that the loop leaves open.
                    Point2D p4b = MapUV(pxpy_to_sxsy, proj, new Point3D(4 * sizeUV, 4 * sizeUV, uvZ));
                    Point2D p4c = MapUV(pxpy_to_sxsy, proj, new Point3D(-4 * sizeUV, 4 * sizeUV, uvZ));
                    g.DrawLine(pFore, p4a.X, p4a.Y, p4b.X, p4b.Y);
                    g.DrawLine(pFore, p4c.X, p4c.Y, p4b.X, p4b.Y);
                }

                // Red axis-cross
                using (Pen pAxes = new Pen(Color.Red))
                {

                    int radius = 2;
                    // Unlike the grid, these use the full modifier matrix, so translation also
                    // moves the red marker.
                    Point2D scrRZ = MapUV(pxpy_to_sxsy, modifiedScreen, new Point3D(0, 0, uvZ));
                    // A point half a unit toward negative Z, so the line shows the direction of
                    // the local Z axis after the matrix.
                    Point2D scrWZ = MapUV(pxpy_to_sxsy, modifiedScreen, new Point3D(0, 0, uvZ - 0.5f));

                    // The filled dot of radius 2 marks the far end of the stub.
                    g.DrawLine(pAxes, scrRZ.X, scrRZ.Y, scrWZ.X, scrWZ.Y);
                    g.FillEllipse(pAxes.Brush, scrWZ.X - radius, scrWZ.Y - radius, radius * 2, radius * 2);
                }
            }
        }
        #endregion

        #region EditRoots

        /// <summary>
        /// Type of editing
        /// </summary>
        public enum EditModeType
        {
            /// <summary>
            /// No editing
            /// </summary>
            None,
            /// <summary>
            /// Mouse-edit horizontal and vertical
            /// </summary>
            [Description("Die Maus-Position wird horizontal und vertikal erfasst")]
            PlanarMouse
        }

        /// <summary>
        /// Edit helpers get the control's mouse events after the null checks in the control. The
        /// base helper resets on double click and zooms on the wheel, and all edits go through
        /// Control.Modify.
        /// </summary>
        private class EditRoot : Root
        {
            #region Shift/Ctrl/Alt
            /// <summary>
            /// Reads the modifier keys at the moment of the call, not at the time the mouse event
            /// was raised.
            /// </summary>
            public bool ShiftPressed
            {
                get { return ((ModifierKeys & Keys.Shift) != 0); }
            }
            public bool CtrlPressed
            {
                get { return ((ModifierKeys & Keys.Control) != 0); }
            }
            public bool AltPressed
            {
                get { return ((ModifierKeys & Keys.Alt) != 0); }
            }
            #endregion

            /// <summary>
            /// Read on every call, so a ModifyMode change takes effect on the next mouse event
            /// without recreating the edit helper.
            /// </summary>
            public ModifyRoot Modify { get { return Control.Modify; } }

            #region Mouse-Event Handlers
            public virtual void OnMouseDown(MouseEventArgs e)
            {
            }
            public virtual void OnMouseUp(MouseEventArgs e)
            {
            }
            public virtual void OnMouseMove(MouseEventArgs e)
            {
            }
            public virtual void OnMouseDoubleClick(MouseEventArgs e)
            {
                // A double click resets the current modify helper; with ModifyRoot this does
                // nothing.
                Modify.OnReset();
            }
            public virtual void OnMouseWheel(MouseEventArgs e)
            {
                float dir = 0;
                // Only the sign of Delta counts: one notch (120) or a fast double notch (240) both
                // give one step of +1, and zero gives 0.
                if (e.Delta > 0) dir = 1; else if (e.Delta < 0) dir = -1;
                // The default OnMoveDepth sets zoom to exp(log(zoom) + dir/10), that is it
                // multiplies by e^0.1 ≈ 1.105 per step up or divides by it per step down: 1
                // becomes about 1.105, then 1.221. A direction of 0 leaves the zoom as it is.
                Modify.OnMoveDepth(dir);
            }

            #endregion

        }

        /// <summary>
        /// Turns left-button drags into pairs of points for Modify.OnMove2D. It corrects for zoom,
        /// can lock the drag to one axis with SHIFT, passes whether ALT was held at press time, and
        /// records whether a drag was still moving when released.
        /// </summary>
        private class PlanarMouseEdit: EditRoot
        {
            /// <summary>
            /// Pointer position at the previous move or press; the start point of the next movement
            /// step.
            /// </summary>
            private System.Drawing.Point LatestLocation;
            /// <summary>
            /// Matrix returned by the latest OnMove2D; reset to identity on each press.
            /// </summary>
            private Matrix4 LastModifyMatrix;

            // To support shift, that only one direction will be modified, till the next mouse down. Then the direction detection will be reset.
            private bool DetectDirectionFilter;
            /// <summary>
            /// 0 = no lock, 1 = vertical only (X pinned to center), 2 = horizontal only (Y pinned
            /// to center).
            /// </summary>
            private int DetectFilter;

            // Set on mouse up, if the last modification happened just before.
            private bool AnimateEnabled;
            /// <summary>
            /// True when ALT was held at press time; passed as the alternative flag to OnMove2D for
            /// the whole drag.
            /// </summary>
            private bool Alternative;
            /// <summary>
            /// Time of the last edit step, compared on release against a 0.1 second window.
            /// </summary>
            private System.DateTime LastEditTime;

            /// <summary>
            /// standard constructor
            /// </summary>
            public PlanarMouseEdit()
            {
                // Replaced with identity on the first press, before any move uses it.
                LastModifyMatrix = new Matrix4(0);
                LastEditTime = System.DateTime.Now;
            }

            #region Mouse-Event Handlers

            public override void OnMouseDown(MouseEventArgs e)
            {
                // Starting from the press point, the first move step goes from here to the new
                // pointer position.
                LatestLocation = e.Location;
                // Until a move changes it, the release check sees identity and AnimateEnabled
                // stays false.
                LastModifyMatrix.SetIdentity();

                DetectDirectionFilter = false;
                DetectFilter = 0;
                AnimateEnabled = false;
                Alternative = false;
                LastEditTime = System.DateTime.Now;

                // SHIFT only arms detection; the axis is chosen on the first move with the left
                // button and kept until the next press.
                if ((ModifierKeys & Keys.Shift) != 0)
                {
                    DetectDirectionFilter = true;
                }
                // ALT is sampled once per press and stays fixed for the drag.
                if ((ModifierKeys & Keys.Alt) != 0)
                {
                    Alternative = true;
                }
            }

            public override void OnMouseUp(MouseEventArgs e)
            {
                // Only if there was a modifying mouse move just before mouse up.
                if ((System.DateTime.Now - LastEditTime).TotalSeconds > 0.1)
                {
                    // A pause over 0.1 seconds between the last move and release counts as
                    // stopped.
                    AnimateEnabled = false;
                }
                else
                {
                    // Within 0.1 seconds it is set only when the last step actually changed the
                    // matrix.
                    AnimateEnabled = !LastModifyMatrix.IsIdentity;
                }
            }

            public override void OnMouseMove(MouseEventArgs e)
            {
                // Moves without the left button only update LatestLocation, so a later drag starts
                // from the current position.
                if ((e.Button & MouseButtons.Left) != 0)
                {
                    // Basis zur Darstellungsumrechnung (beachtet auch Zoom)
                    float zoomFactor = Control.DisplayZoom;
                    Size size = Control.ClientSize;
                    // Float center, so odd sizes give a half-pixel center such as 72.5 for 145.
                    Point2D center = new Point2D(size.Width / 2f, size.Height / 2f);
                    Point2D start = new Point2D(LatestLocation);
                    Point2D end = new Point2D(e.Location);

                    // The axis is picked from the pointer's distance to the control center, not
                    // from the drag start. With center (73,73) and pointer at (80,100), dx = 7 and
                    // dy = 27, so the lock becomes vertical-only (1). If the pointer is exactly at
                    // the center, detection waits for a later move.
                    if (DetectDirectionFilter)
                    {
                        float dx = System.Math.Abs(end.X - center.X);
                        float dy = System.Math.Abs(end.Y - center.Y);

                        if (dx > 0 || dy > 0)
                        {
                            DetectDirectionFilter = false;
                            // Ties (dx == dy) choose the horizontal lock (2).
                            if (dx < dy)
                            {
                                DetectFilter = 1;
                            }
                            else
                            {
                                DetectFilter = 2;
                            }
                        }
                    }

                    // Pinning both points of one coordinate to the center makes that component of
                    // the step zero, so only the other axis moves.
                    switch (DetectFilter)
                    {
                        case 1:
                            start.X = center.X;
                            end.X = center.X;
                            break;

                        case 2:
                            start.Y = center.Y;
                            end.Y = center.Y;
                            break;
                    }
                    // Marks this step as recent for the release check.
                    LastEditTime = System.DateTime.Now;
                    // Offsets from the center are divided by the zoom so a drag covers the same
                    // world distance at any zoom. At zoom 2 with center (73,73), pointer (93,73)
                    // is passed as (83,73).
                    LastModifyMatrix = Modify.OnMove2D(center + (start - center) / zoomFactor, center + (end - center) / zoomFactor, Alternative);
                }
                // Updated on every move, even without a button, so each step is the difference
                // from the previous event.
                LatestLocation = e.Location;
            }

            /// <summary>
            /// The press before a double click has already reset the drag state; this also makes
            /// the last edit time recent.
            /// </summary>
            public override void OnMouseDoubleClick(MouseEventArgs e)
            {
                LastEditTime = System.DateTime.Now;
                // Base OnMouseDoubleClick calls OnReset a second time; the shown resets set fixed
                // values, so the repeat gives the same state.
                Modify.OnReset();
                base.OnMouseDoubleClick(e);
            }
            #endregion

        }

        #endregion

        #region ModifyRoots (Rotation/Translation)
        /// <summary>
        /// Type of modification
        /// </summary>
        public enum ModifyModeType
        {
            /// <summary>
            /// No modification
            /// </summary>
            None,

            /// <summary>
            /// Euler-Rotation
            /// </summary>
            [Description("Trackball simulieren, um eine Rotation abzubilden")]
            Rotation,

            /// <summary>
            /// 2D-Location
            /// </summary>
            [Description("X/Y verschieben")]
            Translation,

            /// <summary>
            /// 2D-Rotationanchor
            /// </summary>
            [Description("Rotations-Ankerpunkt X/Y verschieben")]
            RotationAnchor,
        }

        /// <summary>
        /// Modify helpers turn 2D point pairs from the edit helper into matrix changes on the
        /// modifier. This base helper changes nothing on a move or reset and only zooms on the
        /// wheel.
        /// </summary>
        private class ModifyRoot: Root
        {
            public virtual void OnReset()
            {
            }

            /// <summary>
            /// Returns identity, so PlanarMouseEdit's release check sees no change and
            /// AnimateEnabled stays false.
            /// </summary>
            public virtual Matrix4 OnMove2D(Point2D oldLocation, Point2D newLocation, bool alternative)
            {
                return Matrix4.Identity;
            }

            /// <summary>
            /// Not suitable for Modifier
            /// </summary>
            public virtual void OnMoveDepth(float deltaSteps)
            {
                // Standard wheel method: SetDisplayZoom and reDraw!
                Control.DisplayZoom = (float)System.Math.Exp(System.Math.Log(Control.DisplayZoom) + deltaSteps / 10);
            }
        }

        /// <summary>
        /// Rotation based solely on the mouse2D trackball movements
        /// </summary>
        private class TrackballRotationModify : ModifyRoot
        {

            #region Mouseinput to Ausgabehandling

            /// <summary>
            /// Double click clears all Euler angles; translation and zoom stay as they are.
            /// </summary>
            public override void OnReset()
            {
                // Only the rotation is cleared here.
                Matrix4Modifier.EulerAngles = Point3D.Origin;
            }
            /// <summary>
            /// Stretches the points' offsets from the control center by half of each displayed
            /// range, builds an incremental trackball rotation from old to new, and multiplies it
            /// into the modifier's matrix using ModifyOrder. The step matrix is returned to the
            /// edit helper.
            /// </summary>
            public override Matrix4 OnMove2D(Point2D oldLocation, Point2D newLocation, bool alternative)
            {
                // Rotation
                float zx = (Control.MaximumX - Control.MinimumX) / 2;
                // With the default -1..1 ranges both halves are 1, so the points reach the
                // trackball unchanged.
                float zy = (Control.MaximumY - Control.MinimumY) / 2;

                // Point2D operators are applied with z as a second point; with z = (1,1) the
                // stretch has no effect.
                Point2D z = new Point2D(zx, zy);

                // Darstellungsfläche
                Point2D center = new Point2D(Control.ClientSize.Width / 2, Control.ClientSize.Height / 2);

                // Subtract the center, multiply, add the center back, so the stretch acts around
                // the center and not around the client's top-left corner.
                oldLocation -= center;
                oldLocation *= z;
                oldLocation += center;

                newLocation -= center;
                newLocation *= z;
                newLocation += center;

                // The trackball gets the client size together with the stretched points.
                Matrix4 trackball = TrackballAxisSimulation.TrackMatrix(
                    new System.Drawing.PointF(oldLocation.X, oldLocation.Y),
                    new System.Drawing.PointF(newLocation.X, newLocation.Y), Control.ClientSize);

                    // Each move step is multiplied in on its own, so the rotations of a drag add
                    // up in the modifier.
                    Matrix4Modifier.MultiplyMatrix(trackball, Control.ModifyOrder);
                // Returned so the edit helper can tell whether anything changed.
                return trackball;
            }
            #endregion
        }

        /// <summary>
        /// Translation based solely on the mouse2D movements
        /// </summary>
        private class PlanarTranslationModify : ModifyRoot
        {
            #region Mouseinput to Ausgabehandling

            /// <summary>
            /// Clears X/Y translation and returns the zoom to DisplayZoomBase.
            /// </summary>
            public override void OnReset()
            {
                Matrix4Modifier.Translation2D = Point2D.Origin;
                // Zoom changes invalidate the control only when the value differs and
                // initialization is over.
                Control.DisplayZoom = Control.DisplayZoomBase;
            }
            /// <summary>
            /// Converts the pixel step into a world translation. The step is scaled by half of each
            /// range, then divided by zoom times half the client size through the inverted vector
            /// matrix. With a 146-pixel width, zoom 1 and range -1..1, a 73-pixel drag to the right
            /// gives a change of 1.0 in X.
            /// </summary>
            public override Matrix4 OnMove2D(Point2D oldLocation, Point2D newLocation, bool alternative)
            {
                // Translation
                float zTranslationX = (Control.MaximumX - Control.MinimumX) / 2;
                // Wider ranges move further per pixel: with -2..2 the same 73 pixels give 2.0.
                float zTranslationY = (Control.MaximumY - Control.MinimumY) / 2;

                // World-To-Screen Stretch (beachtet auch Zoom)
                Matrix4 matrixOuter = WorldVectorXYToScreenVectorMatrix();

                // Umkehrung: Screen-To-Screen oder Mouse-To-World wenn eine komplette Screenmatrix eingesetzt würde
                Matrix4 matrixOuterInverse = matrixOuter.Inverse();

                // Bewegung in Wertebereich umrechnen
                Point3D change = matrixOuterInverse.TransformPoint(zTranslationX * (newLocation.X - oldLocation.X), zTranslationY * (newLocation.Y - oldLocation.Y), 0);

                // Z is always 0, so only X and Y move.
                Matrix4 translation = Matrix4.TranslationMatrix(change);

                    // Multiplied into the modifier's matrix according to ModifyOrder rather than
                    // set directly.
                    Matrix4Modifier.MultiplyMatrix(translation, Control.ModifyOrder);
                return translation;
            }

            #endregion
        }

        /// <summary>
        /// RotationAnchor based solely on the mouse2D movements
        /// </summary>
        private class PlanarRotationAnchorModify : ModifyRoot
        {
            #region Mouseinput to Ausgabehandling

            /// <summary>
            /// Clears the anchor and sets the zoom to exactly 1 instead of DisplayZoomBase.
            /// </summary>
            public override void OnReset()
            {
                Matrix4Modifier.RotationAnchor = Point3D.Origin;
                // Triggers a repaint only when the zoom was not already 1.
                Control.DisplayZoom = 1;
            }
            /// <summary>
            /// Uses the same pixel-to-world conversion as PlanarTranslationModify, but moves the
            /// rotation anchor instead of the matrix.
            /// </summary>
            public override Matrix4 OnMove2D(Point2D oldLocation, Point2D newLocation, bool alternative)
            {
                // Translation
                float zTranslationX = (Control.MaximumX - Control.MinimumX) / 2;
                float zTranslationY = (Control.MaximumY - Control.MinimumY) / 2;

                // World-To-Screen Stretch (beachtet auch Zoom)
                Matrix4 matrixOuter = WorldVectorXYToScreenVectorMatrix();

                // Umkehrung: Screen-To-Screen oder Mouse-To-World wenn eine komplette Screenmatrix eingesetzt würde
                Matrix4 matrixOuterInverse = matrixOuter.Inverse();

                // Bewegung in Wertebereich umrechnen
                Point3D change = matrixOuterInverse.TransformPoint(zTranslationX * (newLocation.X - oldLocation.X), zTranslationY * (newLocation.Y - oldLocation.Y), 0);

                // Built only as the return value for the edit helper; the modifier does not
                // receive it.
                Matrix4 translation = Matrix4.TranslationMatrix(change);

                // Added directly, so ModifyOrder has no effect in this mode; a 73-pixel drag at
                // zoom 1 on a 146-pixel control moves the anchor by 1.0 in X.
                Matrix4Modifier.RotationAnchor += change;
                // A zero drag gives an identity translation, which the release check treats as no
                // change.
                return translation;
            }

            #endregion
        }
        #endregion 
    }

}
