namespace melveLia.UI.FacileCanvas {
    using ComponentFactory.Krypton.Toolkit;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Represents a single selectable component in a <see cref="Display"/>.</summary>
    [DebuggerDisplay("Text={Text} IsGadgetGroup={IsGadgetGroup} Gadgets={Gadgets.Count} Checked={Checked} Tracking={Tracking} Enabled={Enabled}")]
    public class Gadget : Component {

        private GadgetCollection mGadgets;
        private KeyboardNotifyCollection mKeyboard = new KeyboardNotifyCollection();
        private MouseNotifyCollection mMouse = new MouseNotifyCollection();
        private PainterCollection mPainters;
        private HitTesterCollection mHitTesters = new HitTesterCollection();
        private Gadget mParent;
        private RectangleF mBounds = RectangleF.Empty;
        private AnchorStyles mAnchor = (AnchorStyles.Top | AnchorStyles.Left);
        private decimal mPriority;
        private object mTag;
        private string mText;
        private bool mVisible = true;
        private bool mEnabled = true;
        private bool mTracking;
        private bool mChecked;
        private bool mConstantSize;
        private InheritBool mGroupGadget;
        private Padding mMargin = new Padding(0);

        /// <summary>Constructs a <see cref="Gadget"/>.</summary>
        public Gadget() {
            this.mGadgets = new GadgetCollection();
            this.mPainters = new PainterCollection();
            this.InstallNotifies();
        }

        /// <see cref="Component.Dispose(bool)"/>
        protected override void Dispose(bool disposing) {
            // The gadget is detached and its handlers are dropped before the child and painter
            // collections are disposed. Disposing the collections then does not call back into
            // this gadget.
            if (disposing) {
                // Removing from the parent runs OnUninstall through its Removed handler; without
                // a parent, OnUninstall runs here.
                if (this.mParent != null) {
                    this.mParent.Gadgets.Remove(this);
                } else {
                    this.OnUninstall();
                }
                this.UninstallNotifies();
                this.mTag = null;
                this.mParent = null;
                this.ParentChanged = null;
                this.VisibleChanged = null;
                this.EnabledChanged = null;
                this.TrackingChanged = null;
                this.CheckedChanged = null;
                this.BoundsChanged = null;
                this.Click = null;
                if (this.mGadgets != null) {
                    // The children are disposed without a parent: each runs its own OnUninstall
                    // and none removes itself from the collection being disposed.
                    foreach (Gadget g in this.mGadgets) {
                        g.mParent = null;
                    }
                    this.mGadgets.Dispose();
                }
                if (this.mPainters != null) {
                    this.mPainters.Dispose();
                }
                this.mKeyboard.Clear();
                this.mMouse.Clear();
                this.mHitTesters.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>This event is raised when the <see cref="Parent"/> property changes.</summary>
        [Category("Configuration")]
        public event EventHandler ParentChanged;

        /// <summary>This event is raised when the <see cref="Visible"/> property changes.</summary>
        [Category("Behavior")]
        public event EventHandler VisibleChanged;

        /// <summary>This event is raised when the <see cref="Enabled"/> property changes.</summary>
        [Category("Behavior")]
        public event EventHandler EnabledChanged;

        /// <summary>This event is raised when the <see cref="Tracking"/> property changes.</summary>
        [Category("Behavior")]
        public event EventHandler TrackingChanged;

        /// <summary>This event is raised when the <see cref="Checked"/> property changes.</summary>
        [Category("Behavior")]
        public event EventHandler CheckedChanged;

        /// <summary>This event is raised when the <see cref="Bounds"/> property changes.</summary>
        [Category("View")]
        public event EventHandler BoundsChanged;

        /// <summary>This event raised when this <i>gadget</i> is clicked.</summary>
        [Category("Behavior")]
        public event EventHandler Click;

        /// <summary>See <see cref="Click"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnClick(EventArgs e) {
            if (this.Click != null) {
                this.Click(this, e);
            }
        }

        /// <summary>See <see cref="BoundsChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnBoundsChanged(EventArgs e) {
            if (this.BoundsChanged != null) {
                this.BoundsChanged(this, e);
            }
        }

        /// <summary>See <see cref="CheckedChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnCheckedChanged(EventArgs e) {
            if (this.CheckedChanged != null) {
                this.CheckedChanged(this, e);
            }
        }

        /// <summary>See <see cref="TrackingChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnTrackingChanged(EventArgs e) {
            if (this.TrackingChanged != null) {
                this.TrackingChanged(this, e);
            }
        }

        /// <summary>See <see cref="EnabledChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnEnabledChanged(EventArgs e) {
            if (this.EnabledChanged != null) {
                this.EnabledChanged(this, e);
            }
        }

        /// <summary>See <see cref="VisibleChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnVisibleChanged(EventArgs e) {
            if (this.VisibleChanged != null) {
                this.VisibleChanged(this, e);
            }
        }

        /// <summary>See <see cref="ParentChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        public virtual void OnParentChanged(EventArgs e) {
            if (this.ParentChanged != null) {
                this.ParentChanged(this, e);
            }
        }

        /// <summary>Indicates whether the current gadget is a containing gadget (i.e. whether the current gadget contains any other gadgets).</summary>
        [Category("Configuration")]
        public bool IsGadgetGroup {
            get {
                // An explicit True or False overrides the child count. Inherit treats the gadget
                // as a group only while it has at least one child.
                switch (this.GroupGadget) {
                    case InheritBool.False: return false;
                    case InheritBool.True: return true;
                    default: return (this.mGadgets.Count > 0);
                }
            }
        }

        /// <summary>Determines whether the <see cref="Gadget"/> is always a containing <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        [DefaultValue(InheritBool.Inherit)]
        public InheritBool GroupGadget {
            get {
                return this.mGroupGadget;
            }
            set {
                this.mGroupGadget = value;
            }
        }

        /// <summary>Determine the text of the <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        public string Text {
            get {
                return this.mText;
            }
            set {
                this.mText = value;
            }
        }

        /// <summary>The <see cref="GadgetCollection"/> containing this <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GadgetCollection Gadgets {
            get {
                return this.mGadgets;
            }
        }

        /// <summary>The <see cref="MouseNotifyCollection"/> contained in this <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MouseNotifyCollection Mouse {
            get {
                return this.mMouse;
            }
        }

        /// <summary>The <see cref="KeyboardNotifyCollection"/> contained in this <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KeyboardNotifyCollection Keyboard {
            get {
                return this.mKeyboard;
            }
        }

        /// <summary>The <see cref="PainterCollection"/> contained in this <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PainterCollection Painters {
            get {
                return this.mPainters;
            }
        }

        /// <summary>The <see cref="HitTesterCollection"/> contained in this <see cref="Gadget"/> used to determine whether the <see cref="Gadget"/> is hit or not.</summary>
        [Category("Configuration"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HitTesterCollection HitTesters {
            get {
                return this.mHitTesters;
            }
        }

        /// <summary>The <see cref="Gadget"/> containing this <see cref="Gadget"/>.</summary>
        [Category("Configuration"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Gadget Parent {
            get {
                return this.mParent;
            }
            set {
                // The guard stops a repeat assignment from removing and re-adding the gadget,
                // which would run OnUninstall and OnInstall again.
                if (this.mParent != value) {
                    if (this.mParent != null) {
                        // Removing from the old parent's collection also fires its Removed
                        // handler, which clears mParent through SetParentCore and calls
                        // OnUninstall.
                        this.mParent.Gadgets.Remove(this);
                    }
                    this.mParent = value;
                    if (this.mParent != null) {
                        // Adding to the new parent's collection fires its Inserted handler, which
                        // calls SetParentCore(this) and OnInstall.
                        this.mParent.Gadgets.Add(this);
                    }
                }
            }
        }

        /// <summary>Determines whether the <see cref="Gadget"/> is visible (i.e. drawn or not).</summary>
        [Category("Behavior")]
        [DefaultValue(true), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Visible {
            get {
                // The effective value is ANDed up the parent chain, so hiding an ancestor hides
                // every descendant while their own flags stay unchanged.
                return (this.mVisible && ((this.Parent != null) ? this.Parent.Visible : true));
            }
            set {
                if (this.mVisible != value) {
                    this.mVisible = value;
                    this.OnVisibleChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }

        /// <summary>Determines whether the <see cref="Gadget"/> is in usable state.</summary>
        [Category("Behavior")]
        [DefaultValue(true), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Enabled {
            get {
                // The effective value is ANDed up the parent chain, so disabling an ancestor
                // disables every descendant for painting, hit testing and input.
                return (this.mEnabled && ((this.Parent != null) ? this.Parent.Enabled : true));
            }
            set {
                if (this.mEnabled != value) {
                    this.mEnabled = value;
                    this.OnEnabledChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }

        /// <summary>Determines whether the cursor is <i>over</i> the <see cref="Gadget"/> - inner logic only.</summary>
        [Category("Behavior")]
        [DefaultValue(false), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Tracking {
            get {
                return this.mTracking;
            }
            set {
                if (this.mTracking != value) {
                    this.mTracking = value;
                    this.OnTrackingChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }

        /// <summary>Determines whether the <see cref="Gadget"/> is <i>checked</i> or not.</summary>
        /// <remarks>Used with any toggle <see cref="Gadget"/>.</remarks>
        [Category("Behavior")]
        [DefaultValue(false), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Checked {
            get {
                return this.mChecked;
            }
            set {
                if (this.mChecked != value) {
                    this.mChecked = value;
                    this.OnCheckedChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }

        /// <summary>The <see cref="Display"/> this <see cref="Gadget"/> was drawn in.</summary>
        [Category("View"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Display Display {
            get {
                // Walks up to the root and returns it only if the root is itself a Display.
                // Otherwise it returns null, and then ModelBounds is Empty and Invalidate does
                // nothing.
                return (this.Parent != null) ? this.Parent.Display : this as Display;
            }
        }

        /// <summary>Determines the bounds of the <see cref="Gadget"/> (excluding <see cref="Margin"/> <see cref="Padding"/>) in <i>model coordinates</i>.</summary>
        [Category("View"), Browsable(true)]
        [DefaultValue(typeof(RectangleF), "Empty")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public RectangleF Bounds {
            get {
                return this.GetBounds();
            }
            set {
                this.SetBounds(value.X, value.Y, value.Width, value.Height, BoundsSpecified.All);
            }
        }

        /// <summary>
        /// Bounds is serialized when it is not empty. Location and Size are hidden.
        /// </summary>
        private bool ShouldSerializeBounds() {
            return (this.mBounds != RectangleF.Empty);
        }

        /// <summary>Determines the location of the <see cref="Gadget"/> in <i>model coordinates</i>.</summary>
        [Category("View")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointF Location {
            get {
                return this.mBounds.Location;
            }
            set {
                // Only X and Y are applied. The zero width and height are ignored because of
                // BoundsSpecified.Location.
                this.SetBounds(value.X, value.Y, 0, 0, BoundsSpecified.Location);
            }
        }

        /// <summary>Determines the size of the <see cref="Gadget"/> in <i>model coordinates</i>.</summary>
        [Category("View")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SizeF Size {
            get {
                return this.mBounds.Size;
            }
            set {
                // Only Width and Height are applied. The zero X and Y are ignored because of
                // BoundsSpecified.Size.
                this.SetBounds(0, 0, value.Width, value.Height, BoundsSpecified.Size);
            }
        }

        /// <summary>Determines how should the <see cref="Gadget"/> respond to size changes.</summary>
        [Category("Behavior"), Browsable(true)]
        [DefaultValue(AnchorStyles.Left | AnchorStyles.Top)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AnchorStyles Anchor {
            get {
                return this.mAnchor;
            }
            set {
                if (this.mAnchor != value) {
                    // The old area is invalidated before the change and the new area after,
                    // because changing the anchor moves the drawn rectangle and both areas need a
                    // redraw.
                    this.Invalidate();
                    this.mAnchor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>Determines the <see cref="Gadget"/> priority.</summary>
        /// <remarks>Lower priorities are to drawn/hit-tested first.</remarks>
        [Category("Behavior"), Browsable(true)]
        [DefaultValue(typeof(decimal), "0")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public decimal Priority {
            get {
                return this.mPriority;
            }
            set {
                this.mPriority = value;
            }
        }

        /// <summary>Determine some user-defined information attached to a <see cref="Gadget"/>.</summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public object Tag {
            get {
                return this.mTag;
            }
            set {
                this.mTag = value;
            }
        }

        private bool ShouldSerializeTag() {
            return (this.Tag != null);
        }

        /// <summary>Determines whether the <see cref="Gadget"/> drawn respects <see cref="Display.MapWidth"/> ands <see cref="Display.MapHeight"/> relative to this specific <see cref="Gadget"/>.</summary>
        /// <remarks>If a <see cref="Gadget"/> is <see cref="ConstantSize"/>, its position are bounds are calculated relative to current zoom level.</remarks>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ConstantSize {
            get {
                return this.mConstantSize;
            }
            set {
                if (this.mConstantSize != value) {
                    // The old area is invalidated before the change and the new area after,
                    // because switching ConstantSize changes the drawn size at the current zoom.
                    this.Invalidate();
                    this.mConstantSize = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>Determines the <i>screen</i> <see cref="Padding"/> to apply to the <see cref="Gadget"/>. <see cref="Gadget"/> drawn will be <see cref="Padding.Inflate(RectangleF, Padding)"/>'d by the amount specified in <paramref name="Margin"/> <i>screen</i> units.</summary>
        [Category("View"), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Padding Margin {
            get {
                return this.mMargin;
            }
            set {
                if (this.mMargin != value) {
                    this.mMargin = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Checks only All, which Padding sets to -1 when the four sides differ. A nonzero but
        /// uneven margin is therefore still serialized.
        /// </summary>
        private bool ShouldSerializeMargin() {
            return ((this.Margin.All != 0));
        }

        protected virtual PaintArgs MakePaintArgs(PaintArgs args) {
            return args.MakeGadgetOwner(this);
        }

        protected virtual HitTestArgs MakeHitTestArgs(HitTestArgs args) {
            return args.MakeGadgetOwner(this);
        }

        protected virtual KeyboardArgs MakeKeyboardArgs(KeyboardArgs args) {
            return args.MakeGadgetOwner(this);
        }

        protected virtual MouseArgs MakeMouseArgs(MouseArgs args) {
            return args.MakeGadgetOwner(this);
        }

        /// <summary>
        /// Returns the drawn rectangle in model coordinates, or Empty when the gadget is not
        /// attached to a Display. Location is the anchor point, and Anchor decides which edge or
        /// centre sits on it.
        /// </summary>
        public virtual RectangleF ModelBounds() {
            if (this.Display == null) {
                return RectangleF.Empty;
            }
            float x, y;
            float w = this.mBounds.Width;
            float h = this.mBounds.Height;
            // With ConstantSize, the stored width and height are screen units, so they are mapped
            // back through the inverse view matrix. The drawn size then stays fixed as the zoom
            // changes. TransformVectors ignores translation, so only scale and rotation apply.
            if (this.ConstantSize) {
                var pts = new PointF[] { new PointF(w, h) };
                this.Display.InverseViewMatrix.TransformVectors(pts);
                w = pts[0].X;
                h = pts[0].Y;
            }
            PointF mode;
            SizeF size;
            // Margins are screen units, so they are converted to model units the same way. The
            // left and top margins shift the anchor point. All four margins widen the size used
            // for anchoring.
            if (this.Margin.Left != 0 || this.Margin.Top != 0 || this.Margin.Right != 0 || this.Margin.Bottom != 0) {
                var mpts = new PointF[] { new PointF(this.Margin.Left, this.Margin.Top), new PointF(this.Margin.Right, this.Margin.Bottom) };
                this.Display.InverseViewMatrix.TransformVectors(mpts);
                mode = new PointF(this.mBounds.X + mpts[0].X, this.mBounds.Y + mpts[0].Y);
                // Example at zoom 2, with Margin Left=4 and Right=6: mpts gives 2 and 3 model
                // units, so a width of 10 is anchored as 15.
                size = new SizeF(w + mpts[0].X + mpts[1].X, h + mpts[0].Y + mpts[1].Y);
            } else {
                mode = this.mBounds.Location;
                size = new SizeF(w, h);
            }
            // Only the horizontal anchor bits are kept. Left alone pins the left edge and Right
            // alone pins the right edge. Both or neither centre the rectangle on the point.
            // Example: X=100, width 20 centred gives x=90.
            switch (this.Anchor & (AnchorStyles.Left | AnchorStyles.Right)) {
                case AnchorStyles.Left:
                    x = mode.X;
                    break;
                case AnchorStyles.Right:
                    x = mode.X - size.Width;
                    break;
                default:
                    x = mode.X - size.Width / 2.0f;
                    break;
            }
            // The vertical anchor follows the same rule with Top and Bottom. Top|Bottom, or
            // neither, centres vertically.
            switch (this.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) {
                case AnchorStyles.Top:
                    y = mode.Y;
                    break;
                case AnchorStyles.Bottom:
                    y = mode.Y - size.Height;
                    break;
                default:
                    y = mode.Y - size.Height / 2.0f;
                    break;
            }
            // The result uses the unmargined w and h even though the margin-widened size placed
            // it. The margin only shifts where the rectangle lands.
            return new RectangleF(x, y, w, h);
        }

        /// <summary>Called internally to set the <see cref="Gadget"/>s <see cref="Parent"/> property.</summary>
        /// <param name="g">The <see cref="Parent"/> to set.</param>
        protected void SetParentCore(Gadget g) {
            // Sets the back reference without touching any collection. The collection handlers use
            // it, because going through Parent would add or remove again and recurse.
            this.mParent = g;
            this.OnParentChanged(EventArgs.Empty);
        }

        /// <summary>Invalidates the <see cref="Gadget.ModelBounds"/> region of the <see cref="Gadget"/> in <see cref="Display"/>.</summary>
        public void Invalidate() {
            this.Invalidate(this.ModelBounds());
        }

        /// <summary>Invalidates a specific region of the <see cref="Gadget"/> in <see cref="Display"/>.</summary>
        /// <param name="modelRect">The region that needs redraw in <i>model coordinates</i>.</param>
        public virtual void Invalidate(RectangleF modelRect) {
            Display display = this.Display;
            if (display != null) {
                display.Invalidate(modelRect);
            }
        }

        /// <summary>Simulates a click event by firing a <see cref="Click"/> event.</summary>
        public virtual void PerformClick() {
            this.OnClick(EventArgs.Empty);
        }

        public virtual void ShowCursor(CursorArgs args) {
            // do nothing here
        }

        /// <summary>Set the <see cref="Bounds"/> property without invoking <see cref="OnBoundsChanged"/> event.</summary>
        /// <param name="rect">The new <see cref="Bounds"/> value.</param>
        protected void SetInternalBounds(RectangleF rect) {
            this.mBounds = rect;
        }

        /// <summary>Same as <see cref="Bounds"/>.</summary>
        /// <returns>Returns the bounds.</returns>
        public virtual RectangleF GetBounds() {
            return this.mBounds;
        }

        /// <summary>Same as <see cref="Bounds"/> property where <see cref="Bounds"/> = (new RectangleF(<paramref name="x"/>, <paramref name="y"/>, <paramref name="width"/>, <paramref name="height"/>))</summary>
        /// <param name="x">The <i>x</i> coordinate.</param>
        /// <param name="y">The <i>y</i> coordinate.</param>
        /// <param name="width">The <paramref name="width"/> of the <see cref="Gadget"/>.</param>
        /// <param name="height">The <paramref name="height"/> of the <see cref="Gadget"/>.</param>
        /// <param name="spc"><see cref="BoundsSpecified"/> used to do specific operation on a gadget.</param>
        public virtual void SetBounds(float x, float y, float width, float height, BoundsSpecified spc) {
            // Only the components selected by spc and actually different are copied. If nothing
            // changes, no redraw and no event occur.
            bool changed = false;
            var oldBounds = this.mBounds;
            var newBounds = this.mBounds;
            if ((spc & BoundsSpecified.X) != 0 && oldBounds.X != x) {
                changed = true;
                newBounds.X = x;
            }
            if ((spc & BoundsSpecified.Y) != 0 && oldBounds.Y != y) {
                changed = true;
                newBounds.Y = y;
            }
            if ((spc & BoundsSpecified.Width) != 0 && oldBounds.Width != width) {
                changed = true;
                newBounds.Width = width;
            }
            if ((spc & BoundsSpecified.Height) != 0 && oldBounds.Height != height) {
                changed = true;
                newBounds.Height = height;
            }
            if (changed) {
                // Invalidating before and after the assignment redraws both the vacated area and
                // the newly covered one.
                this.Invalidate();
                this.mBounds = newBounds;
                this.Invalidate();
                this.OnBoundsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// These subscriptions keep each child's parent link and install state in step with the
        /// collection, and repaint when painters change.
        /// </summary>
        private void InstallNotifies() {
            this.mGadgets.Inserted += new TypedHandler<Gadget>(this.mGadgets_Inserted);
            this.mGadgets.Removed += new TypedHandler<Gadget>(this.mGadgets_Removed);
            this.mGadgets.Clearing += new EventHandler(this.mGadgets_Clearing);
            this.mPainters.Inserted += new TypedHandler<Painter>(this.mDraw_Inserted);
            this.mPainters.Removed += new TypedHandler<Painter>(this.mDraw_Removed);
            this.mPainters.Clearing += new EventHandler(this.mDraw_Clearing);
        }

        private void UninstallNotifies() {
            if (this.mGadgets != null) {
                this.mGadgets.Inserted -= new TypedHandler<Gadget>(this.mGadgets_Inserted);
                this.mGadgets.Removed -= new TypedHandler<Gadget>(this.mGadgets_Removed);
                this.mGadgets.Clearing -= new EventHandler(this.mGadgets_Clearing);
            }
            if (this.mPainters != null) {
                this.mPainters.Inserted -= new TypedHandler<Painter>(this.mDraw_Inserted);
                this.mPainters.Removed -= new TypedHandler<Painter>(this.mDraw_Removed);
                this.mPainters.Clearing -= new EventHandler(this.mDraw_Clearing);
            }
        }

        /// <summary>Called when the <see cref="Gadget"/> is <i>installed</i> into a <see cref="Display"/>.</summary>
        protected virtual void OnInstall() {
            // intentionally don't do anything
        }

        /// <summary>Called when the <see cref="Gadget"/> is <i>uninstalled</i> from a <see cref="Display"/>.</summary>
        protected virtual void OnUninstall() {
            // intentionally don't do anything
        }

        public virtual void OnPaint(PaintArgs args) {
            if (this.Visible) {
                if (this.IsGadgetGroup) {
                    // Children are painted before this gadget's own painters, so the group's
                    // painters draw on top of its children.
                    foreach (Gadget g in this.Gadgets) {
                        g.OnPaint(args);
                    }
                }
                if (this.Painters.Count > 0) {
                    RectangleF bounds = this.Bounds;
                    // Painters run when the view rectangle of the bounds meets the paint area.
                    // Zero or negative sizes skip that test and always paint.
                    if (bounds.Width <= 0 || bounds.Height <= 0 || args.Contains(this.Display.ViewRectangle(bounds))) {
                        PaintArgs p = this.MakePaintArgs(args);
                        foreach (Painter painter in this.Painters) {
                            painter.Paint(p);
                        }
                    }
                }
            }
        }

        public virtual void OnHitTest(HitTestArgs args) {
            if (this.Enabled) {
                if (this.IsGadgetGroup) {
                    // Children are tested first, then this gadget's own testers. Testing happens
                    // only when the gadget is enabled and its bounds contain the point.
                    foreach (Gadget g in this.Gadgets) {
                        g.OnHitTest(args);
                    }
                }
                if (this.HitTesters.Count > 0 && (args.Contains(this.Bounds))) {
                    HitTestArgs t = this.MakeHitTestArgs(args);
                    foreach (HitTester hit in this.HitTesters) {
                        hit.HitTest(t);
                    }
                }
            }
        }

        /// <summary>
        /// Children get the event first, and this gadget's own handlers see it only if no child
        /// marked it handled.
        /// </summary>
        public virtual void OnKeyboard(KeyboardArgs args) {
            this.PassKeyboardToGadgets(args);
            this.PassToKeyboardHandlers(args);
        }

        public virtual void OnMouse(MouseArgs args) {
            this.PassMouseToGadgets(args);
            this.PassToMouseHandlers(args);
        }

        protected void PassKeyboardToGadgets(KeyboardArgs args) {
            if (this.IsGadgetGroup && this.Enabled && !args.Handled) {
                // A snapshot is iterated so a handler can add or remove children without breaking
                // the loop. Dispatch stops at the first child that sets Handled.
                foreach (Gadget gadget in this.Gadgets.ToArray()) {
                    if (!args.Handled) {
                        gadget.OnKeyboard(args);
                    }
                }
            }
        }

        protected void PassMouseToGadgets(MouseArgs args) {
            if (this.IsGadgetGroup && this.Enabled && !args.Handled) {
                foreach (var gadget in this.Gadgets.ToArray()) {
                    if (!args.Handled) {
                        gadget.OnMouse(args);
                    }
                }
            }
        }

        protected void PassKeyboardToCheckedGadgets(KeyboardArgs args) {
            if (this.IsGadgetGroup && this.Enabled && !args.Handled) {
                // CheckedGadgets is gathered recursively and includes this gadget itself when it
                // is checked, so this call can reach itself and descendants at any depth.
                foreach (Gadget gadget in this.CheckedGadgets) {
                    if (!args.Handled) {
                        gadget.OnKeyboard(args);
                    }
                }
            }
        }

        protected void PassMouseToCheckedGadgets(MouseArgs args) {
            if (this.IsGadgetGroup && this.Enabled && !args.Handled) {
                foreach (var gadget in this.CheckedGadgets) {
                    if (!args.Handled) {
                        gadget.OnMouse(args);
                    }
                }
            }
        }

        protected void PassToMouseHandlers(MouseArgs args) {
            if (this.Mouse.Count > 0 && this.Enabled && !args.Handled) {
                // Handlers get a copy owned by this gadget. Only Handled is copied back to the
                // caller's args.
                MouseArgs args0 = this.MakeMouseArgs(args);
                // A snapshot is iterated so a handler can change the collection. Once one handler
                // sets Handled, the rest are skipped.
                foreach (MouseNotify de in this.Mouse.ToArray()) {
                    if (!args0.Handled) {
                        de.OnEvent(args0);
                    }
                }
                args.Handled = args0.Handled;
            }
        }

        protected void PassToKeyboardHandlers(KeyboardArgs args) {
            if (this.Keyboard.Count > 0 && this.Enabled && !args.Handled) {
                // Handlers get a copy owned by this gadget. Only Handled is copied back to the
                // caller's args.
                KeyboardArgs args0 = this.MakeKeyboardArgs(args);
                foreach (KeyboardNotify de in this.Keyboard.ToArray()) {
                    if (!args0.Handled) {
                        de.OnEvent(args0);
                    }
                }
                args.Handled = args0.Handled;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <see cref="Tracking"/> (ie. <i>hot</i>).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection TrackingGadgets {
            get {
                // Every call builds a new collection. Descendants come first, in depth-first
                // post-order, and the gadget itself can be included.
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return g.Tracking; });
                return ret;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <see cref="Visible"/>.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection VisibleGadgets {
            get {
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return g.Visible; });
                return ret;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <i>not</i> <see cref="Visible"/>.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection UnvisibleGadgets {
            get {
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return !g.Visible; });
                return ret;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <see cref="Enabled"/>.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection EnabledGadgets {
            get {
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return g.Enabled; });
                return ret;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <i>not</i> <see cref="Enabled"/>.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection DisabledGadgets {
            get {
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return !g.Enabled; });
                return ret;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <see cref="Checked"/>.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection CheckedGadgets {
            get {
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return g.Checked; });
                return ret;
            }
        }

        /// <summary>A collection of <see cref="Gadget"/>s that are <i>not</i> <see cref="Checked"/>.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GadgetCollection UncheckedGadgets {
            get {
                GadgetCollection ret = new GadgetCollection();
                this.CollectGadgets(ret, delegate(Gadget g) { return !g.Checked; });
                return ret;
            }
        }

        public HitTestGadgets GadgetsAtPosition(PointF viewPosition) {
            HitTestArgs args = new HitTestArgs();
            args.Location = viewPosition;
            this.CollectHitTest(args);
            return args.Gadgets;
        }

        public Gadget GadgetAtPosition(PointF viewPosition) {
            HitTestArgs args = new HitTestArgs();
            args.Location = viewPosition;
            this.CollectHitTest(args);
            // Returns the first entry of the sorted hit results, or null when nothing was hit.
            return (args.Gadgets.Count > 0) ? args.Gadgets.Values[0] : null;
        }

        /// <summary>
        /// Traverses depth-first post-order: children are collected before this gadget, which is
        /// tested against the predicate too.
        /// </summary>
        public virtual void CollectGadgets(GadgetCollection g, Predicate<Gadget> predicate) {
            if (this.IsGadgetGroup) {
                foreach (Gadget gadget in this.Gadgets) {
                    gadget.CollectGadgets(g, predicate);
                }
            }
            if (predicate(this)) {
                g.Add(this);
            }
        }

        /// <summary>
        /// Children are visited in reverse order, so later-added ones are tested first. Unlike
        /// OnHitTest, this ignores Enabled and does not check bounds before running the testers.
        /// </summary>
        public virtual void CollectHitTest(HitTestArgs hitTest) {
            if (this.IsGadgetGroup) {
                int index = this.Gadgets.Count;
                while (--index >= 0) {
                    this.Gadgets[index].CollectHitTest(hitTest);
                }
            }
            if (this.HitTesters.Count > 0) {
                HitTestArgs args = hitTest.MakeGadgetOwner(this);
                foreach (HitTester hitTester in this.HitTesters) {
                    hitTester.HitTest(args);
                }
            }
        }

        /// <summary>
        /// A snapshot of the children is used so the action can change the tree. Each child is
        /// handled before its parent.
        /// </summary>
        public void ForEachGadget(Predicate<Gadget> predicate, Action<Gadget> action) {
            if (this.IsGadgetGroup) {
                var arr = this.Gadgets.ToArray();
                foreach (var gadget in arr) {
                    gadget.ForEachGadget(predicate, action);
                }
            }
            if (predicate(this)) {
                action(this);
            }
        }

        public void ForEachGadget(Action<Gadget> action) {
            if (this.IsGadgetGroup) {
                var arr = this.Gadgets.ToArray();
                foreach (var gadget in arr) {
                    gadget.ForEachGadget(action);
                }
            }
            action(this);
        }

        private void mGadgets_Clearing(object sender, EventArgs e) {
            // Parent links are cleared before the collection empties, because Clear raises no
            // Removed event for each item.
            foreach (Gadget data in this.mGadgets) {
                data.SetParentCore(null);
                data.OnUninstall();
            }
        }

        private void mGadgets_Removed(object sender, TypedCollectionEventArgs<Gadget> e) {
            e.Item.SetParentCore(null);
            e.Item.OnUninstall();
        }

        private void mGadgets_Inserted(Object sender, TypedCollectionEventArgs<Gadget> e) {
            e.Item.SetParentCore(this);
            e.Item.OnInstall();
        }

        private void mDraw_Clearing(object sender, EventArgs e) {
            this.Invalidate();
        }

        private void mDraw_Removed(object sender, TypedCollectionEventArgs<Painter> e) {
            this.Invalidate();
        }

        private void mDraw_Inserted(object sender, TypedCollectionEventArgs<Painter> e) {
            this.Invalidate();
        }

        public override string ToString() {
            // Falls back to the type name when Text is null.
            return string.Format("Gadget: \"{0}\" Group: {1} Checked: {2} Tracking: {3} Enabled: {4}", (this.Text == null) ? this.GetType().ToString() : this.Text, this.IsGadgetGroup, this.Checked, this.Tracking, this.Enabled);
        }
    }
}
