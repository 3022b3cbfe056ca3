/*
 * Draws a timeline ruler for a media position and lets the user edit it with mouse and keyboard:
 * tick marks and time labels across a visible display window, a needle for the current time,
 * cut-in and cut-out markers, and the band between them. Time values come from a linked
 * PositionComponent when one is set, and from local fields otherwise. The component's change
 * events trigger repaints, and marker edits are written back to it. Mouse down hit-tests the
 * pointer into an edit mode, and each mouse move turns the pixel into a time. That time goes
 * through AutoMoveRuler, which scrolls the display window and snaps and clamps the time. Mouse up
 * ends the edit. All pixel-to-time conversion and tick-step choice is delegated to TimeMetric.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

using melveLia.Mercalli.DShow;
using melveLia.Mercalli.Core;
using DirectShowLib;
using DirectShowLib.DES;
using DirectShowLib.Sbe;
using melveLia.Mercalli.UI.Properties;


namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Implements ISupportInitialize so that designer code can set many properties between
    /// BeginInit and EndInit. Most property setters skip Invalidate while IsInitializing is set,
    /// and EndInit repaints once.
    /// </summary>
    public class RulerControl : UserControl, ISupportInitialize
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Result of HitTest for a client point. It drives both the edit mode chosen on mouse down
        /// and the hover cursor.
        /// </summary>
        internal enum HitType
        {
            Non,
            CurrentKnob,
            CutInKnob, 
            CutOutKnob,
            CutRange
        }

        /// <summary>
        /// Edit modes used with mouse edit 
        /// </summary>
        internal enum EditMode
        {
            None, 
            MouseMoveCurrentNeedle,
            MouseMoveCutIn, 
            MouseMoveCutOut, 
            MouseMoveCutRange
        }

        /// <summary>
        /// my Bob items
        /// </summary>
        RulerBobItem mCutInBob;
        RulerBobItem mCutOutBob;

        /// <summary>
        /// Initialization for design mode without files
        /// </summary>
        bool IsInitializing = false;

        /// <summary>
        /// my DisplayTime
        /// </summary>
        decimal mDisplayStart = 0.0M;
        /// <summary>
        /// mDisplayStart, mDisplayEnd, mCurrent and mDuration are only what the getters return
        /// while Position is null. Once a component is linked, the getters read from it instead,
        /// though the setters still update these fields.
        /// </summary>
        decimal mDisplayEnd = 10.0M;

        /// <summary>
        /// Common position handling for LineSeeker, RulerControl and more
        /// </summary>
        melveLia.Mercalli.DShow.PositionComponent mPositionComp;

        // my current position
        decimal mCurrent = 5.0M;

        // my duration
        decimal mDuration = 10.0M;

        /// <summary>
        /// Edit Mode
        /// </summary>
        EditMode mEdit;
        /// <summary>
        /// Last hit result seen while moving with no button pressed. UpdateCursor reads it only
        /// when Edit is None.
        /// </summary>
        HitType mHoverType;

        /// <summary>
        /// Layout
        /// </summary>
        Padding mRulerPadding = new Padding(10);
        /// <summary>
        /// Only Top, Left, Right and Vertical are used. CutIOBounds takes Top as the band's y and
        /// Vertical (Top + Bottom) as its height, so the default 2 and 4 give a 6-pixel band
        /// starting at y = 2.
        /// </summary>
        Padding mCutIOPadding = new Padding(10, 2, 10, 4);
        int mRulerLabelSpace = 2;

        Color mNoniusColor = Color.DimGray;
        Color mNoniusLineColor = Color.Silver;
        Color mNoniusTextColor = Color.Silver;

        Color mCurrentNeedleColor = Color.Red;
        Image mCurrentKnobImage;
        /// <summary>
        /// Added to the knob image position in DrawNeedle after the image has been centred on the
        /// needle and on the ruler's top edge.
        /// </summary>
        Point mCurrentKnobOffset = new Point();

        Color mRangeColor = Color.DarkGoldenrod;

        /// <summary>
        /// Gloss values are fractions: GlossStart and GlossHeight scale the client height, and
        /// GlossOpacity scales the alpha at the bottom of the gloss gradient.
        /// </summary>
        float mGlossOpacity = 0.05f;
        float mGlossStart = 0.0f;
        float mGlossHeight = 0.7f;

        bool mCutIOVisible = true;
        /// <summary>
        /// Set by the Edit setter. While true, OnPaint skips the needle.
        /// </summary>
        bool mInternalHideNeedle = false;

        bool mAutoSnap = true;

        /// <summary>
        /// Order matters here. Init must create the two bobs before DefaultDesign assigns their
        /// images.
        /// </summary>
        public RulerControl()
        {
            InitializeComponent();
            Init();
            // SupportsTransparentBackColor has to be enabled before BackColor is set to
            // Transparent, because WinForms rejects a transparent back color on a control without
            // that style. ResizeRedraw makes every resize repaint the whole ruler.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BackColor = Color.Transparent;

            // DefaultDesign runs last, so its values replace the field initialisers. In particular
            // the needle colour changes from Red to Transparent.
            DefaultDesign();
        }

        /// <summary>
        /// Creates the cut-in and cut-out bobs, tags their types, and hooks their TimeChanged
        /// events so that marker edits reach Position. Each bob also gets a back reference to this
        /// ruler, which DrawBob requires before drawing it.
        /// </summary>
        void Init()
        {
            mCutInBob = new RulerBobItem();
            mCutOutBob = new RulerBobItem();

            mCutInBob.Type = RulerBobType.CutIn;
            mCutOutBob.Type = RulerBobType.CutOut;

            mCutInBob.TimeChanged += new EventHandler(mCutInBob_TimeChanged);
            mCutOutBob.TimeChanged += new EventHandler(mCutOutBob_TimeChanged);

            mCutInBob.Ruler = this;
            mCutOutBob.Ruler = this;
        }

        /// <summary>
        /// Assigns the built-in resource images and offsets. Because the needle line becomes
        /// transparent, by default only the knob image marks the current time.
        /// </summary>
        void DefaultDesign()
        {
            mCurrentKnobImage = Resources.NeedleKnob24;

            mCutInBob.NormalImage = Resources.CutIOKnob16;
            mCutOutBob.NormalImage = Resources.CutIOKnob16;

            mCutInBob.ImageOffset = new Point(0, -5);
            mCutOutBob.ImageOffset = new Point(0, -5);

            mCurrentNeedleColor = Color.Transparent;
        }

        /// <summary>
        /// Disposes the two bobs created in Init. It is called from Dispose only when disposing is
        /// true.
        /// </summary>
        void Cleanup()
        {
            if (mCutInBob != null)
            {
                mCutInBob.Dispose();
            }
            if (mCutOutBob != null)
            {
                mCutOutBob.Dispose();
            }
        }

        #region clean up

        /// <summary>
        /// Releases the designer container first, then the bobs, then lets the base control free
        /// its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                Cleanup();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        /// <summary>
        /// Event call back
        /// </summary>
        void mCutInBob_TimeChanged(object sender, EventArgs e)
        {
            // Pushes a cut-in change made in this control to the linked component. With no
            // Position the new time stays only in the bob.
            if (Position != null)
            {
                Position.CutIn = CutIn.Time;                
            }
        }

        void mCutOutBob_TimeChanged(object sender, EventArgs e)
        {
            if (Position != null)
            {
                Position.CutOut = CutOut.Time;                
            }
        }

        /// <summary>
        /// Called by designer code before a batch of property sets. Setters that check
        /// IsInitializing stop invalidating until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            // One Invalidate here covers all property changes suppressed during initialisation.
            IsInitializing = false;

            Invalidate();
        }


        /// <summary>
        /// remote position component that can inject data into this control
        /// </summary>
        [Category("Linking")]
        public PositionComponent Position
        {
            [DebuggerStepThrough]
            get
            {
                return mPositionComp;
            }
            set
            {
                // Handlers are detached from the previous component before the swap, so the old
                // component no longer repaints or reconfigures this control. Removing a new
                // EventHandler for the same method works because delegates compare equal by target
                // and method.
                if (mPositionComp != null)
                {
                    mPositionComp.ClipChanged -= new EventHandler(mPositionComp_ClipChanged);
                    mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged);
                    mPositionComp.DisplayChanged -= new EventHandler(mPositionComp_DisplayChanged);
                    mPositionComp.RangeChanged -= new EventHandler(mPositionComp_RangeChanged);
                    mPositionComp.StatusChanged -= new EventHandler(mPositionComp_StatusChanged);
                }

                mPositionComp = value;

                if (mPositionComp != null)
                {
                    // Enabled is copied from the component only outside the designer, so a
                    // design-time instance stays editable. At run time ClipChanged keeps it in
                    // sync through UpdateStat.
                    if (!DesignMode)
                    {
                        Enabled = mPositionComp.Enabled;
                    }

                    mPositionComp.ClipChanged += new EventHandler(mPositionComp_ClipChanged);
                    mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged);
                    mPositionComp.DisplayChanged += new EventHandler(mPositionComp_DisplayChanged);
                    mPositionComp.RangeChanged += new EventHandler(mPositionComp_RangeChanged);
                    mPositionComp.StatusChanged += new EventHandler(mPositionComp_StatusChanged);
                }
            }
        }

        /// <summary>
        /// Only the cut-in marker follows CutInEnabled for both visibility and editability. The
        /// cut-out marker is left as it is.
        /// </summary>
        void mPositionComp_StatusChanged(object sender, EventArgs e)
        {
            CutIn.Visible = Position.CutInEnabled;
            CutIn.Enabled = Position.CutInEnabled;
            Invalidate();
        }

        /// <summary>
        /// Copies the component's range into the bobs so the markers are drawn where the component
        /// has them.
        /// </summary>
        void mPositionComp_RangeChanged(object sender, EventArgs e)
        {
            CutIn.Time = Position.CutIn;
            CutOut.Time = Position.CutOut;
            Invalidate();
        }

        void mPositionComp_DisplayChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        void mPositionComp_CurrentChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Runs UpdateStat only outside the designer, matching the Enabled handling in the Position
        /// setter.
        /// </summary>
        void mPositionComp_ClipChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                UpdateStat();
            }
        }

        /// <summary>
        /// Begin Property
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public decimal DisplayStart
        {
            [DebuggerStepThrough]
            get
            {
                // With no linked component this falls back to the local field, so the ruler can be
                // previewed in the designer with its default 0 to 10 window.
                if (Position == null)
                {
                    return mDisplayStart;
                }

                return Position.DisplayStart;
            }
            set
            {
                // Redraw is triggered by comparing with the local field, not with Position's
                // value. When linked, the repaint for a change normally comes from the component's
                // DisplayChanged event.
                if (mDisplayStart != value)
                {
                    mDisplayStart = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
                // The value is forwarded even when the local field did not change, because the
                // component may hold a different value from the stale local copy.
                if (Position != null)
                {
                    Position.DisplayStart = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public decimal DisplayEnd
        {
            [DebuggerStepThrough]
            get
            {
                if (Position == null)
                {
                    return mDisplayEnd;
                }

                return Position.DisplayEnd;
            }
            set
            {
                if (mDisplayEnd != value)
                {
                    mDisplayEnd = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
                if (Position != null)
                {
                    Position.DisplayEnd = value;
                }
            }
        }

        /// <summary>
        /// Current Position
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public decimal Current
        {
            [DebuggerStepThrough]
            get
            {
                if (Position == null)
                {
                    return mCurrent;
                }

                return Position.Current;
            }
            set
            {
                if (mCurrent != value)
                {
                    mCurrent = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
                if (Position != null)
                {
                    Position.Current = value;
                }
            }
        }

        /// <summary>
        /// movie duration (zero if unspecified)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Edit")]
        public decimal Duration
        {
            [DebuggerStepThrough]
            get
            {
                if (Position == null)
                {
                    return mDuration;
                }
                return Position.Duration;
            }
            set
            {
                // Unlike DisplayStart, DisplayEnd and Current, this setter does not forward to
                // Position. While a component is linked, its Duration is what the getter returns.
                if (mDuration != value)
                {
                    mDuration = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// padding of the ruler region
        /// </summary>
        [Category("Design")]
        public Padding RulerPadding
        {
            [DebuggerStepThrough]
            get
            {
                return mRulerPadding;
            }
            set
            {
                if (mRulerPadding != value)
                {
                    mRulerPadding = value;

                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        [Category("Design")]
        public Padding CutIOPadding
        {
            [DebuggerStepThrough]
            get
            {
                return mCutIOPadding;
            }
            set
            {
                if (mCutIOPadding != value)
                {
                    mCutIOPadding = value;

                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }


        /// <summary>
        /// Spacing between RulerLabels and RullerRect in Points
        /// </summary>
        [Category("Design")]
        [Browsable(true)]
        [DefaultValue(2)]
        public int RulerLabelSpace
        {
            [DebuggerStepThrough]
            get
            {
                return mRulerLabelSpace;
            }
            set
            {
                if (mRulerLabelSpace != value)
                {
                    mRulerLabelSpace = value;
                    // Invalidates even during initialisation, unlike most other setters.
                    Invalidate();
                    
                }
            }
        }

        EditMode Edit
        {
            [DebuggerStepThrough]
            get
            {
                return mEdit;
            }
            set
            {
                if (mEdit != value)
                {
                    mEdit = value;
                    // The needle is hidden only while a cut-in or cut-out knob is being dragged.
                    // It stays visible for needle and range drags.
                    switch (mEdit)
                    {
                        case EditMode.None:
                            InternalHideNeedle = false;
                            break;
                        case EditMode.MouseMoveCurrentNeedle:
                            InternalHideNeedle = false;
                            break;
                        case EditMode.MouseMoveCutIn:
                            InternalHideNeedle = true;
                            break;
                        case EditMode.MouseMoveCutOut:
                            InternalHideNeedle = true;
                            break;
                        case EditMode.MouseMoveCutRange:
                            InternalHideNeedle = false;
                            break;
                    }

                    // A new edit mode can change the cursor, for example the SizeWE cursor while
                    // dragging a cut knob.
                    UpdateCursor();

                }
            }
        }

        HitType Hover
        {
            [DebuggerStepThrough]
            get
            {
                return mHoverType;
            }
            set
            {
                // The cursor depends on the hover type when no edit is running, and the change of
                // hover also triggers a repaint.
                if (mHoverType != value)
                {
                    mHoverType = value;
                    UpdateCursor();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Nonius color
        /// </summary>
        [Category("Design")]
        [DefaultValue(typeof(Color), "DimGray")]
        [Browsable(true)]
        public Color NoniusColor
        {
            [DebuggerStepThrough]
            get
            {
                return mNoniusColor;
            }
            set
            {
                if (mNoniusColor != value)
                {
                    mNoniusColor = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Nonius- Linien color
        /// </summary>
        [Category("Design")]
        [DefaultValue(typeof(Color), "Silver")]
        [Browsable(true)]
        public Color NoniusLineColor
        {
            [DebuggerStepThrough]
            get
            {
                return mNoniusLineColor;
            }
            set
            {
                if (mNoniusLineColor != value)
                {
                    mNoniusLineColor = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Nonius- Text color
        /// </summary>
        [Category("Design")]
        [DefaultValue(typeof(Color), "Silver")]
        [Browsable(true)]
        public Color NoniusTextColor
        {
            [DebuggerStepThrough]
            get
            {
                return mNoniusTextColor;
            }
            set
            {
                if (mNoniusTextColor != value)
                {
                    mNoniusTextColor = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Needle color
        /// </summary>
        [Category("Design")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Browsable(true)]
        public Color CurrentNeedleColor
        {
            [DebuggerStepThrough]
            get
            {
                return mCurrentNeedleColor;
            }
            set
            {
                if (mCurrentNeedleColor != value)
                {
                    mCurrentNeedleColor = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Needle grip image
        /// </summary>
        [Category("Design")]
        public Image CurrentKnobImage
        {
            [DebuggerStepThrough]
            get
            {
                return mCurrentKnobImage;
            }
            set
            {
                if (mCurrentKnobImage != value)
                {
                    mCurrentKnobImage = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        [Category("Design")]
        public Point CurrentKnobOffset
        {
            [DebuggerStepThrough]
            get
            {
                return mCurrentKnobOffset;
            }
            set
            {
                if (mCurrentKnobOffset != value)
                {
                    mCurrentKnobOffset = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }


        /// <summary>
        /// Range indicator color
        /// </summary>
        [Category("Design")]
        [DefaultValue(typeof(Color), "DarkGoldenrod")]
        [Browsable(true)]
        public Color RangeColor
        {
            [DebuggerStepThrough]
            get
            {
                return mRangeColor;
            }
            set
            {
                if (mRangeColor != value)
                {
                    mRangeColor = value;
                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        [Category("Design")]
        [DefaultValue(typeof(float), "0.05")]
        [Browsable(true)]
        public float GlossOpacity
        {
            [DebuggerStepThrough]
            get
            {
                return mGlossOpacity;
            }
            // Multiplied by 255 to give an alpha in DrawGloss. Color.FromArgb throws for alpha
            // outside 0 to 255, so values must stay within 0.0 to 1.0.
            set
            {
                if (mGlossOpacity != value)
                {
                    mGlossOpacity = value;

                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }
        [Category("Design")]
        [DefaultValue(typeof(float), "0.0")]
        [Browsable(true)]
        public float GlossStart
        {
            [DebuggerStepThrough]
            get
            {
                return mGlossStart;
            }
            set
            {
                if (mGlossStart != value)
                {
                    mGlossStart = value;

                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        [Category("Design")]
        [DefaultValue(typeof(float), "0.7")]
        [Browsable(true)]
        public float GlossHeight
        {
            [DebuggerStepThrough]
            get
            {
                return mGlossHeight;
            }
            set
            {
                // Scales the client height to give the gloss rectangle's height. A value that
                // truncates the height to zero pixels makes the LinearGradientBrush constructor in
                // DrawGloss throw.
                if (mGlossHeight != value)
                {
                    mGlossHeight = value;

                    if (!IsInitializing)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// CutIn / CutOut
        /// </summary>
        [Category("Extra")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RulerBobItem CutIn
        {
            // Content serialisation lets the designer write the bob's own properties, such as
            // images and offsets, instead of replacing the object.
            get
            {
                return mCutInBob;
            }
        }

        [Category("Extra")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RulerBobItem CutOut
        {
            get
            {
                return mCutOutBob;
            }
        }

        [Category("Extra")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        public bool CutIOVisible
        {
            [DebuggerStepThrough]
            get
            {
                return mCutIOVisible;
            }
            set
            {
                if (mCutIOVisible != value)
                {
                    mCutIOVisible = value;
                    // Controls both drawing of the cut range and bobs and whether HitTest reports
                    // cut knobs or the range.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Needle might not be used while editing to allow a lucky aim
        /// </summary>
        bool InternalHideNeedle
        {
            [DebuggerStepThrough]
            get
            {
                return mInternalHideNeedle;
            }
            set
            {
                if (mInternalHideNeedle != value)
                {
                    mInternalHideNeedle = value;
                    Invalidate();
                }
            }
        }

        [Category("Edit")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Description("Die Nadel rastet auf die CutIO-Position ein")]
        public bool AutoSnap
        {
            [DebuggerStepThrough]
            get
            {
                return mAutoSnap;
            }
            // Read only in OnMouseMove, and only while dragging the needle. Holding Alt suppresses
            // snapping even when this is true.
            set
            {
                mAutoSnap = value;
            }
        }

        #region Calulated Bounds


        Rectangle RulerBounds
        {
            get
            {
                Padding pad = RulerPadding;
                // The client area minus RulerPadding. For a 300 by 60 client and the default
                // padding of 10, this gives x = 10, y = 10, width 280, height 40. Ticks, needle,
                // bobs and all pixel-to-time conversions use it.
                return new Rectangle(pad.Left, RulerPadding.Top, ClientSize.Width - RulerPadding.Horizontal, ClientSize.Height - RulerPadding.Vertical);
            }
        }

        Rectangle CutIOBounds
        {
            get
            {
                Padding pad = CutIOPadding;
                // The height is the padding's vertical sum, not the client height minus padding.
                // With defaults on a 300 pixel wide control this is x = 10, y = 2, width 280,
                // height 6.
                return new Rectangle(pad.Left, CutIOPadding.Top, ClientSize.Width - CutIOPadding.Horizontal, CutIOPadding.Vertical);
            }
        }

        Rectangle CutInClickBox
        {
            get
            {
                Rectangle rtl = RulerBounds;
                int x = (int)TimeToPixelPosition(CutIn.Time, rtl);
                // A 16 by 20 box centred horizontally on the marker's pixel and anchored to the
                // top of the control, independent of RulerPadding.
                return new Rectangle(x - 8, 0, 16, 20);
            }
        }

        Rectangle CutOutClickBox
        {
            get
            {
                Rectangle rtl = RulerBounds;
                int x = (int)TimeToPixelPosition(CutOut.Time, rtl);
                return new Rectangle(x - 8, 0, 16, 20);
            }
        }

        Rectangle CurrentKnobClickBox
        {
            get
            {
                Rectangle rtl = RulerBounds;
                int x = (int)TimeToPixelPosition(Current, rtl);
                // The needle's grab box is 16 pixels wide and 120 tall starting at y = 4. HitTest
                // checks it first, so it wins wherever it overlaps a cut knob.
                return new Rectangle(x - 8, 4, 16, 120);
            }
        }

        Rectangle CutRangeClickBox
        {
            get
            {
                Rectangle rtl = RulerBounds;
                int x1 = (int)TimeToPixelPosition(CutIn.Time, rtl);
                int x2 = (int)TimeToPixelPosition(CutOut.Time, rtl);
                // Spans from one pixel left of cut-in to one pixel right of cut-out. Example:
                // cut-in at 50 and cut-out at 150 give x = 49, width 102. When cut-out lies left
                // of cut-in, the width is negative and Contains never matches.
                return new Rectangle(x1 - 1, 0, x2 - x1 + 2, 20);
            }
        }

        #endregion

        #region Mouse Handling

        /// <summary>
        /// Mirrors the component's Enabled state. OnEnabledChanged then resets any running edit and
        /// updates the cursor.
        /// </summary>
        void UpdateStat()
        {
            if (Position == null)
            {
                return;
            }

            Enabled = Position.Enabled;
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Stored before the Enabled check so that a later range drag measures its first step
            // from the press point.
            mLastMouseLocation = e.Location;
            if (Enabled)
            {
                // The component is told to allow seeking before the click changes any time.
                EnableSeeking();
                // Taking focus lets the Left and Right keys reach OnKeyDown afterwards.
                Focus();

                // Every hit except the range jumps the needle to the clicked time straight away.
                // For cut knobs, Edit is set first, so the needle is already hidden for the drag.
                switch (HitTest(e.Location))
                {
                    case HitType.Non:
                        Edit = EditMode.MouseMoveCurrentNeedle;
                        SetCurrent(TimeFormPixelPosition(e.X));
                        break;
                    case HitType.CurrentKnob:
                        Edit = EditMode.MouseMoveCurrentNeedle;
                        SetCurrent(TimeFormPixelPosition(e.X));
                        break;
                    case HitType.CutInKnob:
                        Edit = EditMode.MouseMoveCutIn;
                        SetCurrent(TimeFormPixelPosition(e.X));
                        break;
                    case HitType.CutOutKnob:
                        Edit = EditMode.MouseMoveCutOut;
                        SetCurrent(TimeFormPixelPosition(e.X));
                        break;
                    // A range drag keeps the current time. MoveCutRange only moves by the
                    // pointer's later displacement.
                    case HitType.CutRange:
                        Edit = EditMode.MouseMoveCutRange;
                        break;
                }
            }
            
           
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends any drag whichever button was released, which also restores the needle and the
            // cursor.
            Edit = EditMode.None;

        }

        Point mLastMouseLocation = new Point();

        protected override void OnMouseMove(MouseEventArgs e)
        {
            switch (Edit)
            {
                case EditMode.MouseMoveCurrentNeedle:
                    
                    decimal time = TimeFormPixelPosition(e.X);

                    // Snapping is checked on every move while dragging the needle, unless Alt is
                    // held at that moment.
                    if (AutoSnap && (Control.ModifierKeys & Keys.Alt) == 0)
                    {
                        // The tolerance is the time spanned by the 8 pixels to the right of the
                        // pointer, so snapping stays about the same on screen at any zoom.
                        // FindBotAtTime checks cut-in first, so it wins when both markers are in
                        // reach.
                        RulerBobItem b = FindBotAtTime(time, TimeFormPixelPosition(e.X + 8) - time);
                        if (b != null)
                        {
                            time = b.Time;
                        }
                    }
                    SetCurrent(time);
                    break;
                
                case EditMode.MouseMoveCutIn:
                    // The cut marker and the needle both follow the pointer. SetCutIn and
                    // SetCutOut also push the opposite marker along if they would cross.
                    SetCutIn(TimeFormPixelPosition(e.X));
                    SetCurrent(TimeFormPixelPosition(e.X));                           
                    break;
                
                case EditMode.MouseMoveCutOut:
                    SetCutOut(TimeFormPixelPosition(e.X));
                    SetCurrent(TimeFormPixelPosition(e.X));                        
                    break;
                
                case EditMode.MouseMoveCutRange:
                    // The range moves by the time difference between the previous and the current
                    // pointer x, not by an absolute position, so grabbing anywhere inside the band
                    // keeps that offset.
                    MoveCutRange(TimeFormPixelPosition(e.X) - TimeFormPixelPosition(mLastMouseLocation.X));                    
                    break;

                default:
                    // Hover is updated only while no button is held, so a press that started
                    // outside any edit does not change the hover cursor mid-drag.
                    if (e.Button == MouseButtons.None)
                    {
                        Hover = HitTest(e.Location);
                    }
                    break;
            }

            // Updated on every move, including hover moves, so each range-drag step measures from
            // the last event.
            mLastMouseLocation = e.Location;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (Enabled)
            {
                // Double-clicking the band asks the component for its full range, and
                // double-clicking a knob sends that marker to its end of the clip.
                switch (HitTest(e.Location))
                {
                    case HitType.CutRange:
                        FullCutIORange();
                        break;
                    case HitType.CutInKnob:
                        ResetCutIn();
                        break;
                    case HitType.CutOutKnob:
                        ResetCutOut();
                        break;
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Disabling mid-drag cancels the edit so no further mouse moves change times.
            if (!Enabled)
            {
                Edit = EditMode.None;
            }

            UpdateCursor();
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Left empty so WinForms does not clear the control before OnPaint. OnPaint paints the
        /// parent's background itself, which keeps the transparent corners outside the rounded
        /// shape.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            
            // Calls the base background painting directly. With a transparent BackColor this draws
            // the parent beneath the control before the black rounded body is filled.
            base.OnPaintBackground(e);
            
            DrawBackground(e.Graphics, ClientRectangle);
            DrawRuler(e.Graphics);

            // Layers are painted back to front: body, ruler, cut band, bobs, needle, gloss and
            // border. When disabled, only the markers and needle are left out.
            if (Enabled)
            {
                if (CutIOVisible)
                {
                    DrawCutIORange(e.Graphics);
                    DrawBob(e.Graphics, CutIn);
                    DrawBob(e.Graphics, CutOut);
                }
                if (!InternalHideNeedle)
                {
                    DrawNeedle(e.Graphics, Current);
                }
            }
            DrawGloss(e.Graphics, ClientRectangle);
            DrawBorder(e.Graphics, ClientRectangle);

        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    // Left and Right are normally navigation keys that move focus. Marking them as
                    // input keys routes them to OnKeyDown instead.
                    e.IsInputKey = true;
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    FrameBackward();
                    // Refresh repaints synchronously, so the needle moves before the next key
                    // repeat arrives.
                    Refresh();
                    break;
                case Keys.Right:
                    FrameForward();
                    Refresh();
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius)
        {
            // The bounds are narrowed by one pixel so the right and bottom edges fall inside the
            // area being filled or stroked.
            bounds.Width -= 1;
            bounds.Height -= 1;

            GraphicsPath path = new GraphicsPath();
            // Each corner arc uses a radius by radius bounding box, so the visible corner radius
            // is half the argument. GraphicsPath joins each arc to the following line
            // automatically.
            path.AddArc(bounds.Left, bounds.Top, radius, radius, 180.0f, 90.0f);
            path.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
            path.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270.0f, 90.0f);
            path.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
            path.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0.0f, 90.0f);
            path.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
            path.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90.0f, 90.0f);
            path.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
            path.CloseFigure();

            return path;
        }

        decimal FixTimeStep(Graphics g, int pixWidth)
        {
            decimal timeStep = 1.0M;
            int fixlimit = 5;

            // Runs five times with fixlimit going 4 down to 0. The label format depends on the
            // step and the step depends on label width, so repeated passes let the two settle. The
            // first pass measures with a step of 1.
            while (--fixlimit >= 0)
            {
                SizeF size = NominalRulerLabelSize(g, timeStep);
                // The minimum spacing passed to TimeMetric is two label widths plus 8 pixels. For
                // example, a 30 pixel wide label asks for at least 68 pixels between numbered
                // ticks.
                timeStep = TimeMetric.TimeStep(pixWidth, (int)(size.Width * 2.0f + 8), DisplayStart, DisplayEnd);
            }
            return timeStep;
        }

        private void DrawGloss(Graphics g, Rectangle bounds)
        {
            // For a 60 pixel tall client with GlossStart 0 and GlossHeight 0.7, the gloss covers y
            // = 0 with a height of 42. Both results are truncated to whole pixels.
            bounds.Y = (int)(bounds.Top + bounds.Height * GlossStart);
            bounds.Height = (int)(bounds.Height * GlossHeight);

            Color c1 = Color.FromArgb(100, Color.White);
            // The gradient fades from alpha 100 at the top to GlossOpacity times 255 at the
            // bottom. The default 0.05 gives 12, because 12.75 is truncated.
            Color c2 = Color.FromArgb((int)(GlossOpacity * 255), Color.White);

            // An angle of 90 degrees makes the gradient run top to bottom over the gloss
            // rectangle.
            using (Brush b = new LinearGradientBrush(bounds, c1, c2, 90.0f, false))
            {
                using (GraphicsPath path = CreateRoundRectanglePath(g, bounds, 6))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(b, path);
                }
            }
        }

        void DrawBackground(Graphics g, Rectangle bounds)
        {
            using (Brush b = new SolidBrush(Color.Black))
            {
                using (GraphicsPath path = CreateRoundRectanglePath(g, bounds, 6))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPath(b, path);
                }
            }
        }

        void DrawBorder(Graphics g, Rectangle bounds)
        {
            // The bounds are shrunk here and again inside CreateRoundRectanglePath, so the 2 pixel
            // pen stays within the client area on the right and bottom.
            bounds.Width -= 1;
            bounds.Height -= 1;

            using (Pen p = new Pen(Color.Black, 2f))
            {
                using (GraphicsPath path = CreateRoundRectanglePath(g, bounds, 6))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawPath(p, path);
                }
            }
        }

        /// <summary>
        /// Draw Ruler</summary>
        void DrawRuler(Graphics g)
        {
            Rectangle bounds = RulerBounds;

            // The upper half of the ruler holds ticks and the lower half holds labels. With a 40
            // pixel ruler, major ticks are 20 tall, minor ticks are 10 tall starting 2 pixels
            // lower, and labels begin at y + 20 + RulerLabelSpace.
            int noniusHeight = bounds.Height / 2;

            decimal timeStepNumberStep = FixTimeStep(g, bounds.Width);

            using (Brush b = new SolidBrush(NoniusColor))
            {
                g.FillRectangle(b, bounds.Left, bounds.Top, bounds.Width, 1);
            }

            using (Pen p = new Pen(NoniusColor))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                // Minor ticks use a fifth of the labelled step. A step of 1 second draws a minor
                // tick every 0.2 seconds.
                DrawRulerNonius(g, new Rectangle(bounds.Left, bounds.Top + 2, bounds.Width, noniusHeight / 2), p, timeStepNumberStep / 5.0M);
            }

            using (Pen p = new Pen(NoniusLineColor))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                DrawRulerNonius(g, new Rectangle(bounds.Left, bounds.Top, bounds.Width, noniusHeight), p, timeStepNumberStep);
            }

            using (Brush b = new SolidBrush(NoniusTextColor))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Labels get RulerPadding so DrawRulerLabel can let edge labels extend into the
                // padding instead of being cut off.
                DrawRulerLabel(g, new Rectangle(bounds.Left, bounds.Top + noniusHeight + RulerLabelSpace, bounds.Width, noniusHeight), RulerPadding, b, timeStepNumberStep);
            }
        }

        void DrawNeedle(Graphics g, decimal time)
        {
            Rectangle bounds = RulerBounds;
            float x = TimeToPixelPosition(time, bounds);

            // One pixel of slack past the right edge keeps a marker at the very end of the window
            // drawn despite rounding.
            if (x >= bounds.Left && x <= bounds.Right + 1)
            {

                g.SmoothingMode = SmoothingMode.HighSpeed;

                using (Pen p = new Pen(CurrentNeedleColor))
                {
                    // The line sits one pixel right of the computed x. The knob image is centred
                    // on x with a further half-pixel shift left.
                    g.DrawLine(p, x + 1, bounds.Top, x + 1, bounds.Bottom);
                }
                if (CurrentKnobImage != null)
                {
                    // The knob image is centred horizontally on the needle and vertically on the
                    // ruler's top edge, then moved by CurrentKnobOffset.
                    g.DrawImage(CurrentKnobImage,
                        x - CurrentKnobImage.Width / 2 - 0.5f + mCurrentKnobOffset.X,
                        bounds.Top - CurrentKnobImage.Height / 2 + mCurrentKnobOffset.Y);
                }
            }
        }

        void DrawBob(Graphics g, RulerBobItem bob)
        {
            if (bob == null)
            {
                return;
            }

            if (!bob.Visible)
            {
                return;
            }

            // A bob is drawn only once Init has linked it to a ruler.
            if (bob.Ruler == null)
            {
                return;
            }

            Rectangle bounds = RulerBounds;
            float x = TimeToPixelPosition(bob.Time, bounds);

            if (x >= bounds.Left && x <= bounds.Right + 1)
            {
                if (bob.NormalImage != null)
                {
                    // Centred on the marker's x and on the ruler's top edge, then moved by
                    // ImageOffset. The default offset of (0, -5) lifts the cut knobs 5 pixels.
                    g.DrawImage(bob.NormalImage,
                        x - bob.NormalImage.Width / 2 + bob.ImageOffset.X,
                        bounds.Top - bob.NormalImage.Height / 2 + bob.ImageOffset.Y);
                }
            }
        }

        void DrawCutIORange(Graphics g)
        {
            Rectangle bounds = RulerBounds;
            Rectangle cutio = CutIOBounds;

            float cin = TimeToPixelPosition(CutIn.Time, bounds);
            float cout = TimeToPixelPosition(CutOut.Time, bounds);

            // A reversed range draws no band at all.
            if (cin > cout)
            {
                return;
            }

            // The band is drawn only when some part of it overlaps the ruler horizontally.
            // Vertically it uses CutIOBounds, not RulerBounds.
            if (cout >= bounds.Left && cin <= bounds.Right + 1)
            {

                g.SmoothingMode = SmoothingMode.HighSpeed;

                using (Brush b = new SolidBrush(RangeColor))
                {
                    g.FillRectangle(b, cin, cutio.Top, cout - cin, cutio.Height);
                }
            }
        }

        void DrawRulerNonius(Graphics g, Rectangle bounds, Pen p, decimal timeStep)
        {
            decimal t = DisplayStart;
            // Starts one step before the window, rounded to a multiple of the step, so the first
            // tick at or left of DisplayStart is not missed. Example: DisplayStart 3.3 with step 1
            // gives Round(2.3) = 2, then 3, 4 and so on; ticks that map outside the bounds are
            // skipped. Decimal Math.Round rounds halves to even.
            t = ((Math.Round((DisplayStart - timeStep) / timeStep)) * timeStep);

            for (; t <= DisplayEnd; t += timeStep)
            {
                float x = TimeToPixelPosition(t, bounds);

                if (x >= bounds.Left && x <= bounds.Right + 1)
                {
                    g.DrawLine(p, x, bounds.Top, x, bounds.Bottom);
                }
            }

        }

        void DrawRulerLabel(Graphics g, Rectangle bounds, Padding pad, Brush b, decimal timeStep)
        {
            decimal t = DisplayStart;
            string format = RulerLabelFormat(timeStep);

            // Uses the same start rule as DrawRulerNonius, so every major tick gets a matching
            // label.
            t = ((Math.Round((DisplayStart - timeStep) / timeStep)) * timeStep);

            for (; t <= DisplayEnd; t += timeStep)
            {
                string s = string.Format(format, t);                
                float x = TimeToPixelPosition(t, bounds);
                // Measured with the control's Font, the same font used in NominalRulerLabelSize,
                // so label spacing and drawing agree.
                SizeF size = g.MeasureString(s, Font);

                if (x >= bounds.Left && x <= bounds.Right + 1)
                {
                    x -= size.Width / 2;

                    // The label is centred on its tick, then clamped so it never extends past the
                    // ruler plus its padding. At the left edge it starts at the control's padding
                    // origin, and at the right edge it ends at the padding's outer edge.
                    if (x < bounds.Left - pad.Left)
                    {
                        x = bounds.Left - pad.Left;
                    }
                    else if (x + size.Width > bounds.Right + pad.Right)
                    {
                        x = bounds.Right + pad.Right - size.Width;
                    }

                    g.DrawString(s, Font, b, x, bounds.Top);
                }

            }
        }


        SizeF NominalRulerLabelSize(Graphics g, decimal timeStep)
        {
            // Measures the label for DisplayEnd as a representative width. This is usually the
            // widest value in the window, since labels grow with the number of integer digits.
            return g.MeasureString(string.Format(RulerLabelFormat(timeStep), DisplayEnd), Font);
        }

        string RulerLabelFormat(decimal timeStep)
        {
            // Decimal places follow the step: two up to 0.01, one up to 0.1, none from 5 up, and
            // otherwise one with "#0.0". Example: a step of 2 prints 4 as "4.0", and a step of 5
            // prints 10 as "10".
            if (timeStep <= 0.01M)
            {
                return "{0:0.00}";
            }
            if (timeStep <= 0.1M)
            {
                return "{0:0.0}";
            }
            if (timeStep >= 5.0M)
            {
                return "{0:#0}";
            }
            return "{0:#0.0}";

        }

        #endregion

        #region Time Conversion


        /// <summary>
        /// Maps a client x to a time within the current display window, using the ruler's left and
        /// right edges as the pixel range. Points outside the ruler are handed to TimeMetric
        /// unchanged.
        /// </summary>
        decimal TimeFormPixelPosition(int position)
        {
            Rectangle bounds = RulerBounds;
            return TimeMetric.PixelPositionToTime(position, DisplayStart, DisplayEnd, bounds.Left, bounds.Right);
        }

        float TimeToPixelPosition(decimal time, Rectangle bounds)
        {
            return TimeMetric.TimeToPixelPosition(time, DisplayStart, DisplayEnd, bounds.Left, bounds.Right);
        }

        #endregion

        #region Wrapper

        void EnableSeeking()
        {
            if (Position != null)
            {
                Position.EnableSeeking();
            }
        }

        void FrameForward()
        {
            if (Position != null)
            {
                Position.FrameForward();
            }
        }
        void FrameBackward()
        {
            if (Position != null)
            {
                Position.FrameBackward();
            }
        }


        #endregion

        #region edit helper

        decimal TimeFixFrame(decimal time)
        {
            // Without a linked component, 0 is passed as the frame rate.
            return TimeMetric.SnapTimeToNearFrame(time, Position != null ? Position.Fps : 0.0M);
        }

        RulerBobItem FindBotAtTime(decimal time, decimal toleranz)
        {
            // Cut-in is tested first, so when both markers are within tolerance the needle snaps
            // to cut-in. The range is inclusive on both ends.
            if (this.CutIn.Time >= time - toleranz && this.CutIn.Time <= time + toleranz)
            {
                return CutIn;
            }
            if (this.CutOut.Time >= time - toleranz && this.CutOut.Time <= time + toleranz)
            {
                return CutOut;
            }
            return null;
        }

        HitType HitTest(Point location)
        {
            // Order decides overlaps: needle knob first, then cut-out, cut-in, and finally the
            // range. Cut targets count only when CutIOVisible is set and the relevant bob is
            // Editable.
            Rectangle x1 = CurrentKnobClickBox;

            if (x1.Contains(location))
            {
                return HitType.CurrentKnob;
            }


            if (CutIOVisible && CutOut.Editable)
            {
                Rectangle x2 = CutOutClickBox;
                if (x2.Contains(location))
                {
                    return HitType.CutOutKnob;
                }
            }
            if (CutIOVisible && CutIn.Editable)
            {
                Rectangle x3 = CutInClickBox;
                if (x3.Contains(location))
                {
                    return HitType.CutInKnob;
                }
            }

            // The range can be grabbed only when both markers are editable, because a range drag
            // moves both.
            if (CutIOVisible && CutIn.Editable && CutOut.Editable)
            {
                Rectangle x4 = CutRangeClickBox;
                if (x4.Contains(location))
                {
                    return HitType.CutRange;
                }
            }
            return HitType.Non;
        }

        void UpdateCursor()
        {
            // An active edit decides the cursor. With no edit the hover type decides, and with
            // neither the default cursor is used.
            Cursor cursor = Cursors.Default;
            if (Enabled)
            {
                switch (Edit)
                {
                    case EditMode.MouseMoveCurrentNeedle:
                        cursor = Cursors.Hand;
                        break;
                    case EditMode.MouseMoveCutIn:
                        cursor = Cursors.SizeWE;
                        break;
                    case EditMode.MouseMoveCutOut:
                        cursor = Cursors.SizeWE;
                        break;
                    case EditMode.MouseMoveCutRange:
                        cursor = Cursors.Hand;
                        break;
                    case EditMode.None:
                    default:
                        switch (Hover)
                        {
                            case HitType.CurrentKnob:
                                cursor = Cursors.Hand;
                                break;
                            case HitType.CutInKnob:
                                cursor = Cursors.SizeWE;
                                break;
                            case HitType.CutOutKnob:
                                cursor = Cursors.SizeWE;
                                break;
                            case HitType.CutRange:
                                cursor = Cursors.Hand;
                                break;
                        }
                        break;
                }
            }
            else
            {
                // A disabled ruler shows the wait cursor, even when it was disabled because its
                // component has nothing loaded.
                cursor = Cursors.WaitCursor;
            }

            Cursor = cursor;
        }

        decimal AutoMoveRuler(decimal time)
        {
            // The window edges are snapped to frames before comparing. Both the scroll limits and
            // the final clamp use these captured values, not the shifted window.
            decimal displayStart = TimeFixFrame(DisplayStart);
            decimal displayEnd = TimeFixFrame(DisplayEnd);

            // Scrolls left by the distance the time lies before the window, but never beyond time
            // 0. Example: with DisplayStart 2 and DisplayEnd 6 on frame times and time -1, delta
            // is -3, limited to -2, so the window becomes 0 to 4.
            if (time < DisplayStart)
            {
                decimal delta = time - displayStart;
                delta = Math.Max(delta, -displayStart);
                DisplayEnd += delta;
                DisplayStart += delta;
            }
            else if (time > displayEnd)
            {
                decimal delta = time - displayEnd;
                // Scrolls right, but not past Duration. Example: window 2 to 6, Duration 8 and
                // time 9 give delta 3, limited to 2, so the window becomes 4 to 8. DisplayEnd is
                // set before DisplayStart in both branches.
                delta = Math.Min(delta, Duration - DisplayEnd);
                DisplayEnd += delta;
                DisplayStart += delta;
            }

            // The returned time is snapped, then clamped to the window as it was before any
            // scroll. On a scrolling call the result stays at the old edge, and a following move
            // reaches the newly shown range.
            time = TimeFixFrame(time);
            time = Math.Max(time, displayStart);
            time = Math.Min(time, displayEnd);

            return time;
        }

        void SetCurrent(decimal time)
        {
            // Every mouse-driven change of the current time goes through AutoMoveRuler, so the
            // needle always lands on a frame inside the window and the view follows the pointer.
            Current = AutoMoveRuler(time);
        }

        void SetCutIn(decimal time)
        {
            if (CutIn.Editable)
            {
                CutIn.Time = AutoMoveRuler(time);

                // A cut-in dragged past cut-out pushes cut-out along. Cut-out receives the raw
                // time, not the snapped value stored in cut-in.
                if (CutOut.Time < time)
                {
                    CutOut.Time = time;
                }
            }
        }

        void SetCutOut(decimal time)
        {
            // No Editable check here. Cut-out drags start only when HitTest found an editable
            // cut-out knob. A cut-in that lies later is pulled back to the raw time.
            CutOut.Time = AutoMoveRuler(time);

            if (CutIn.Time > time)
            {
                CutIn.Time = time;
            }
        }

        void MoveCutRange(decimal time)
        {
            decimal newTime = CutIn.Time + time;

            // Limits the shift so cut-in cannot go below zero. Example: cut-in 1 and a shift of
            // -1.5 give -0.5, so the shift becomes -1.
            if (newTime < 0)
            {
                time = -CutIn.Time;
            }

            newTime = CutOut.Time + time;

            // Limits the shift so cut-out cannot pass Duration. When Duration is zero, this limit
            // does not apply.
            if (Duration > 0 && newTime > Duration)
            {
                time = Duration - CutOut.Time;
            }

            // The shifted cut-in goes through AutoMoveRuler for scrolling, frame snapping and
            // clamping, and the shift is recomputed from the result. Applying that one shift to
            // both markers keeps the range length.
            time = AutoMoveRuler(CutIn.Time + time) - CutIn.Time;

            // A non-editable cut-in stays put while cut-out still moves by the shift.
            if (CutIn.Editable)
            {
                CutIn.Time += time;
            }
            CutOut.Time += time;
        }

        void FullCutIORange()
        {
            if (Position != null)
            {
                // The component decides what the full range is. The markers follow when it raises
                // RangeChanged.
                Position.ResetRange();
            }
        }

        void ResetCutIn()
        {
            // Sets cut-in directly to the clip start, with no snapping or window scrolling. The
            // TimeChanged handler passes it on to Position.
            CutIn.Time = 0;
        }

        void ResetCutOut()
        {
            // Sets cut-out to Duration, which is the component's duration when one is linked, or
            // the local fallback of 10 otherwise.
            CutOut.Time = Duration;
        }

        #endregion


    }
}
