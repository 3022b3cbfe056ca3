/*
 * Defines the helper types nested in the frame view control: the frame status value, a disposable
 * wrapper that pairs a decoded frame with its time code, clickable text overlays, and the editor
 * hierarchy that receives the view's forwarded paint, mouse and keyboard calls with the view
 * passed in. The default editor zooms with the wheel, drags the canvas, maps Home/End/I/O to
 * in/out commands and shows a progress bar while a frame is pending. The magnifier editor draws an
 * enlarged patch of the frame bitmap under the cursor. SmartGraphics creates its drawing surface
 * lazily and needs Present after drawing. The two metric classes route each geometry-dependent
 * operation to the view's normal or spherical method. The rest are event arguments, enums and
 * delegate signatures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using melveLia.MedullaClr;
using System.Windows.Forms;
using System.Drawing.Imaging;
using melveLia.MedullaClr.MediaClr;
using System.Runtime.InteropServices;
using System.Diagnostics;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl : UserControl, System.ComponentModel.ISupportInitialize, IAppKeyCodeHandler
    {
        /// <summary>
        /// Identifiers made from fixed literals, so every run produces the same Guid values; they
        /// are created once, when the type is initialized.
        /// </summary>
        private static readonly Guid MIDI_HrzScroll_ID = new Guid("9BD01807-2A29-4708-BF4E-3C7594754909");
        private static readonly Guid MIDI_VrtScroll_ID = new Guid("19C2C6D3-4CFE-422e-A8CF-67E72358E29A");
        private static readonly Guid MIDI_Zoom_ID = new Guid("24C68D03-B872-4b89-A173-60E1C607A918");
        private static readonly Guid MIDI_ZeroParallaxDepth_ID = new Guid("C92CCA11-DC1A-4f31-883A-1CF6275C14CC");

        /// <summary>
        /// Built once from an embedded resource byte array and shared by every control instance,
        /// because the field is static readonly.
        /// </summary>
        static readonly Cursor HiddenCursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.BlankCursor));
        static readonly float SphericalDisplayTextureScale = 1.25f;
        static readonly int RefreshAfterTimeSlideEnableCountDefault = 3;
        /// <summary>
        /// Read once during type initialization, so a later change to the system double-click
        /// setting is not seen by this value.
        /// </summary>
        static readonly double DoubleClickIntervalTime = Medulla.GetDoubleClickTime();

        // /////////////////////////////////////////////////////////////////////////////

        static readonly Guid ID_FrameViewSettings = new Guid("{A777B9B5-B918-42ee-8600-FD76D18764E9}");
        /// <summary>
        /// Fixed keys that sit beside ID_FrameViewSettings; like the other Guids here, each is
        /// created once per process.
        /// </summary>
        static readonly Guid ID_MaximumPauseRenderScale = new Guid("{40CF9DEF-2144-4515-9CF6-4B968D01CFD7}");
        static readonly Guid ID_MaximumPlaybackRenderScale = new Guid("{663A65D3-2EC9-4639-8BD2-008DD134CA88}");
        static readonly Guid ID_PlayDetailsViewVisible = new Guid("{251E6688-8126-4a67-A8FF-AC18C0C1EF68}");
        static readonly Guid ID_ReducePlaybackFrameSizeAtLowSpeedEnabled = new Guid("{C99C3B56-3444-456c-B94F-07816AA14DFD}");
        static readonly Guid ID_UseHighPlaybackRateEnabled = new Guid("{8BD27686-3E54-46ae-937A-89A881BA828B}");
        static readonly Guid ID_ShowSphereOverlayGrid = new Guid("{887B29FA-418A-41b0-8364-1359AE463F92}");

        /// <summary>
        /// Frame status reported by the view: whether a frame is still pending and how far it has
        /// progressed. Equality compares Progress only while Pending is true.
        /// </summary>
        public struct DisplayFrameStatusType
        {
            public bool Pending;
            public float Progress;

            public DisplayFrameStatusType(bool pending, float progress)
            {
                Pending = pending;
                Progress = progress;
            }

            public override bool Equals(object obj)
            {
                // Rejects null or a boxed value of another type before the unboxing cast, which
                // would otherwise throw InvalidCastException.
                if(obj == null || !(obj is DisplayFrameStatusType) )
                {
                    return false;
                }
                return IsEqual(this, (DisplayFrameStatusType) obj);
            }

            public override int GetHashCode()
            {
                return Pending.GetHashCode() + Progress.GetHashCode();
            }

            public static bool IsEqual(DisplayFrameStatusType a, DisplayFrameStatusType b)
            {
                // Example: (false, 0.3) equals (false, 0.9) because Progress is ignored when
                // nothing is pending, while (true, 0.3) and (true, 0.9) are unequal.
                return a.Pending == b.Pending &&  (!a.Pending || a.Progress == b.Progress);
            }

            public static bool operator==(DisplayFrameStatusType a, DisplayFrameStatusType b)
            {
                return IsEqual(a, b);
            }

            public static bool operator!=(DisplayFrameStatusType a, DisplayFrameStatusType b)
            {
                 return !IsEqual(a, b);
            }

        }

        /// <summary>
        /// The debugger shows the frame's time instead of the type name.
        /// </summary>
        [ DebuggerDisplay("Time:{Time}") ]
        class PlayFrame : IDisposable
        {
            public TimeCode TimeCode;
            public ComObject Frame;
            /// <summary>
            /// When this is set to false, Dispose leaves Frame untouched, and whoever still holds
            /// that ComObject stays responsible for releasing it.
            /// </summary>
            public bool ReallyDispose = true;

            public PlayFrame(TimeCode tc, ComObject frame)
            {
                TimeCode = tc;
                Frame = frame;
            }

            /// <summary>
            /// Shortcut to the time stored in the TimeCode.
            /// </summary>
            public double Time { get { return TimeCode.Time; } }

            public void Dispose()
            {
                if(Frame != null && ReallyDispose)
                {
                    Frame.Dispose();
                }
            }
        }

        /// <summary>
        /// Text label with a style. Colors start Transparent, Font starts null and Padding starts
        /// empty until the caller sets them.
        /// </summary>
        public class Overlay
        {
            public string Text;
            public Color FgColor;
            public Color BgColor;
            public Font Font;
            public StyleType Style;
            public Padding Padding;
            public object Tag;

            public event EventHandler Click;

            public Overlay(string text, StyleType style)
            {
                Text = text;
                Style = style;
                FgColor = Color.Transparent;
                BgColor = Color.Transparent;
                Font = null;
                Padding = Padding.Empty;
            }

            public Overlay(string text) : this(text, StyleType.Normal)
            {
            }

            /// <summary>
            /// Raises Click with the overlay as sender and returns true only if at least one
            /// handler was subscribed, which tells the caller whether the click was consumed.
            /// </summary>
            internal bool OnClick(EventArgs e)
            {
                if(Click != null)
                {
                    Click(this, e);
                }
                return Click != null;
            }

        }

        /// <summary>
        /// Base for pluggable editors. Every handler receives the view as a parameter, so an editor
        /// stores no view reference. Subclasses release resources by overriding Dispose(bool): the
        /// finalizer passes false, while the public Dispose passes true and suppresses
        /// finalization, so managed objects should be touched only when disposing is true.
        /// </summary>
        public abstract class EditorBase : IDisposable
        {
            public bool Enabled = true;
            public bool Visible = true;

            protected EditorBase()
            {
            }

            ~EditorBase()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {

            }

            /// <summary>
            /// Paint and input hooks are empty by default; a subclass overrides only what it needs
            /// and can call the base to keep the shared key handling.
            /// </summary>
            public virtual void OnPaint(FrameViewControl view, Graphics g)
            {
            }

            public virtual void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e)
            {
            }

            public virtual void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e)
            {
            }

            public virtual void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e)
            {
            }

            public virtual void OnMouseDoubleClick(FrameViewControl view, EditorMouseEventArgs e)
            {
            }

            public virtual void OnMouseWheel(FrameViewControl view, EditorMouseEventArgs e)
            {
            }

            public virtual void OnKeyUp(FrameViewControl view, KeyEventArgs e)
            {
            }

            public virtual void OnKeyPress(FrameViewControl view, KeyPressEventArgs e)
            {
            }

            public virtual void OnEnter(FrameViewControl view, EventArgs e)
            {
            }

            public virtual void OnLeave(FrameViewControl view, EventArgs e)
            {
            }

            public virtual void OnMouseEnter(FrameViewControl view, EventArgs e)
            {
            }

            public virtual void OnMouseLeave(FrameViewControl view, EventArgs e)
            {
            }

            /// <summary>
            /// Setting IsInputKey makes WinForms raise KeyDown for these keys instead of treating
            /// them as navigation or dialog keys. Playback keys are claimed only when the view has
            /// a MediaPlayback, and track keys only when it has a MediaBinService; otherwise normal
            /// handling is left alone.
            /// </summary>
            public virtual void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e)
            {
                switch(e.KeyCode)
                {
                    case Keys.MediaPlayPause:
                    case Keys.Space:
                    case Keys.MediaStop:
                    case Keys.Play:
                    {
                        if(view != null && view.MediaPlayback != null)
                        {
                            e.IsInputKey = true;
                            return;
                        }
                        break;
                    }
                    
                    case Keys.MediaNextTrack:
                    case Keys.MediaPreviousTrack:
                    {
                        if(view != null && view.MediaBinService != null)
                        {
                            e.IsInputKey = true;
                        }
                        break;
                    }
                }
            }

            /// <summary>
            /// Return, Space and MediaPlayPause toggle playback. Handled and SuppressKeyPress
            /// together stop further processing and the KeyPress event. Subclasses call this first
            /// and check e.Handled before their own keys.
            /// </summary>
            public virtual void OnKeyDown(FrameViewControl view, KeyEventArgs e)
            {
                Medulla.VerboseEvent("EditorBase Key: " + e.Modifiers.ToString() + "+" + e.KeyCode.ToString());

                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Space:
                    case Keys.MediaPlayPause:
                    {
                        // Control is excluded, so Ctrl with these keys falls through unhandled to
                        // a subclass or the view.
                        if(view != null && view.MediaPlayback != null && !e.Control)
                        {
                            view.MediaPlayback.TogglePlayback();
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                        break;
                    }
                }
            }

            /// <summary>
            /// Notification hooks with empty defaults; DefaultEditor uses OnFramePendingChanged to
            /// show and hide its progress bar.
            /// </summary>
            public virtual void OnFramePendingChanged(FrameViewControl view, EventArgs e)
            {

            }

            public virtual void OnPlayingChanged(FrameViewControl view, EventArgs e)
            {

            }

            public virtual void OnDisplayPropertyChanged(FrameViewControl view, EventArgs e)
            {

            }

            /// <summary>
            /// Forwards to the view's private repaint helpers; a nested type can reach private
            /// members of FrameViewControl, so editors call these rather than the view directly.
            /// </summary>
            public void OnlyInvalidate(FrameViewControl view)
            {
                view.OnlyInvalidate();
            }

            public void OnlyRefresh(FrameViewControl view)
            {
                view.OnlyRefresh();
            }
        }

        /// <summary>
        /// Mouse arguments with a Handled flag that an editor sets to mark the event as consumed.
        /// </summary>
        public class EditorMouseEventArgs : MouseEventArgs
        {
            public bool Handled;

            public EditorMouseEventArgs(MouseButtons mouseButtons, int clicks, int x, int y, int delta) : base(mouseButtons, clicks, x, y, delta)
            {
            }

            /// <summary>
            /// The dir factor scales the wheel delta. For example, Delta 120 with dir -1 gives
            /// -120, which reverses the wheel direction seen by editors.
            /// </summary>
            public EditorMouseEventArgs(MouseEventArgs e, int dir) : this(e.Button, e.Clicks, e.X, e.Y, e.Delta * dir)
            {
            }

            public EditorMouseEventArgs(MouseEventArgs e) : this(e, 1)
            {
            }
        }

        /// <summary>
        /// Layout computed for one displayed frame. InstantMagnifierEditor uses DrawBounds as the
        /// client-space rectangle that the whole frame bitmap is stretched into.
        /// </summary>
        class DisplayOption
        {
            public Rectangle DrawBounds;                            // Client...
            public Rectangle VirtualDrawBounds;                     // Client...
            public Rectangle VideoFrameBounds;                      // Datum...

            public DisplayOption()
            {
            }
        }

        public class EditorCollection : ContainerCollection<EditorBase>
        {
            public EditorCollection()
            {
            }
        }

        /// <summary>
        /// Standard editor: wheel zoom, canvas dragging with the middle button or Ctrl+Shift,
        /// in/out keys, and a progress bar while a frame is pending.
        /// </summary>
        public class DefaultEditor : EditorBase
        {
            /// <summary>
            /// True from a canvas-moving mouse down until the next mouse up;
            /// LastViewMoveMousePosition holds the previous drag point used to compute each scroll
            /// delta.
            /// </summary>
            private bool ViewMoveMode = false;
            private Point LastViewMoveMousePosition;
            /// <summary>
            /// Exists only while the view reports a pending frame; it is null otherwise.
            /// </summary>
            private MediaProgressBar ProgressBar;

            public DefaultEditor() : base()
            {
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    UnistallProgressBar();
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Does nothing if a bar is already installed. Height is (font height + 2) / 3 in
            /// integer math, e.g. a font height of 13 gives 5. The bar spans the full width at the
            /// bottom edge of the view. The view must have a parent.
            /// </summary>
            void InstallProgressBar(FrameViewControl view)
            {
                if (ProgressBar == null)
                {
                    var r = view.ClientRectangle;
                    var par = view.Parent;
                    int barH = (view.Font.Height + 2) / 3; // one third of current displayed string height
                    ProgressBar = new MediaProgressBar();
                    ProgressBar.ForeColor = Color.Gold;
                    ProgressBar.BackColor = Color.DimGray;

                    ProgressBar.Location = new Point(0, r.Height - barH);
                    ProgressBar.Style = ProgressBarStyle.Marquee;
                    ProgressBar.Size = new Size(r.Width, barH);

                    // The bar is added to the view's parent, not the view, so its location is
                    // converted from view client coordinates through screen coordinates into the
                    // parent's client coordinates.
                    ProgressBar.Location = view.PointToScreen(ProgressBar.Location);
                    ProgressBar.Location = par.PointToClient(ProgressBar.Location);

                    par.Controls.Add(ProgressBar);

                    // Puts the bar above its siblings, including the view, so it is drawn over the
                    // frame.
                    ProgressBar.BringToFront();
                }
            }

            /// <summary>
            /// Removes the bar from whatever parent holds it, disposes it and clears the field, so
            /// the next pending frame installs a fresh one; it does nothing when no bar exists.
            /// </summary>
            void UnistallProgressBar()
            {
                if (ProgressBar != null)
                {
                    ProgressBar.Parent.Controls.Remove(ProgressBar);
                    ProgressBar.Dispose();
                    ProgressBar = null;
                }
            }

            /// <summary>
            /// True when both Ctrl and Shift are held, whatever the button, or when the middle
            /// button is pressed. The modifier test reads the static Control.ModifierKeys, i.e. the
            /// current keyboard state, and e may be null.
            /// </summary>
            public static bool IsMovingCanvas(FrameViewControl view, EditorMouseEventArgs e)
            {
                return ((ModifierKeys & Keys.Control) != 0 && (ModifierKeys & Keys.Shift) != 0) || (e != null && (e.Button & MouseButtons.Middle) != 0);
            }

            /// <summary>
            /// Each wheel step multiplies or divides the current scale by 1.125; a delta of zero
            /// counts as zoom out. Results within [1/1.1, 1.1] snap to exactly 1.0. For example,
            /// 0.95 × 1.125 = 1.06875 snaps to 1.0, while 1.0 × 1.125 = 1.125 stays. The mouse
            /// location is passed along with the new scale.
            /// </summary>
            public override void OnMouseWheel(FrameViewControl view, EditorMouseEventArgs e)
            {
                const float NoWheelUp_Range = 1.1f;
                const float ZoomFactor = 1.125f;
                var zoom = (e.Delta > 0) ? view.DisplayScale * ZoomFactor : view.DisplayScale / ZoomFactor;
                if(zoom <= NoWheelUp_Range && zoom >= (1.0f / NoWheelUp_Range) )
                {
                    zoom = 1.0f;
                }
                Medulla.VerboseEvent("DefaultEditor MouseWheel Zoom: " + zoom.ToString());
                view.SetDisplayZoomWithEnlargement(zoom, e.Location);
                e.Handled = true;
            }

            public override void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e)
            {
                base.OnPreviewKeyDown(view, e);
                if(!e.IsInputKey)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                        case Keys.End:
                        case Keys.I:
                        case Keys.O:
                        {
                            e.IsInputKey = view.MediaProperty != null;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// After the base has had the key, these four keys call the in/out navigation and
            /// marking commands on MediaProperty. Each key is handled only when MediaProperty
            /// exists.
            /// </summary>
            public override void OnKeyDown(FrameViewControl view, KeyEventArgs e)
            {
                base.OnKeyDown(view, e);
                if (!e.Handled)
                {
                    Medulla.VerboseEvent("DefaultEditor Key: " + e.Modifiers.ToString() + "+" + e.KeyCode.ToString());
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                        {
                            if (view.MediaProperty != null)
                            {
                                view.MediaProperty.GotoIn();
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                            break;
                        }

                        case Keys.End:
                        {
                            if (view.MediaProperty != null)
                            {
                                view.MediaProperty.GotoOut();
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                            break;
                        }

                        case Keys.I:
                        {
                            if (view.MediaProperty != null)
                            {
                                view.MediaProperty.SetInAtCurrent();
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                            break;
                        }

                        case Keys.O:
                        {
                            if (view.MediaProperty != null)
                            {
                                view.MediaProperty.SetOutAtCurrent();
                                e.Handled = true;
                                e.SuppressKeyPress = true;
                            }
                            break;
                        }
                    }
                }

            }

            /// <summary>
            /// A canvas-moving press starts drag mode, records the start point and shows the move
            /// cursor; any other press goes to the empty base handler.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e)
            {
                Medulla.VerboseEvent("DefaultEditor MouseDown: " + Control.ModifierKeys.ToString() + "+" + e.Button.ToString());

                if (IsMovingCanvas(view, e))
                {
                    e.Handled = true;
                    ViewMoveMode = true;
                    LastViewMoveMousePosition = e.Location;
                    view.Cursor = Cursors.NoMove2D;
                    return;
                }

                base.OnMouseDown(view, e);
            }

            /// <summary>
            /// Outside drag mode, the move cursor appears only as a hint while the drag condition
            /// holds. In drag mode the view scrolls by the delta since the last point, e.g. last
            /// (100,50) and now (110,45) gives ScrollView(10, -5), and then the whole view is
            /// invalidated.
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e)
            {
                if (!ViewMoveMode)
                {
                    if (IsMovingCanvas(view, e))
                    {
                        view.Cursor = Cursors.NoMove2D;
                    }
                    base.OnMouseMove(view, e);
                    return;
                }

                if (LastViewMoveMousePosition != e.Location)
                {
                    view.ScrollView(e.Location.X - LastViewMoveMousePosition.X, e.Location.Y - LastViewMoveMousePosition.Y);
                    LastViewMoveMousePosition = e.Location;
                    view.Invalidate();
                }
                e.Handled = true;
                view.Cursor = Cursors.NoMove2D;
            }

            /// <summary>
            /// Releasing any button ends drag mode and restores the default cursor; outside drag
            /// mode the event goes to the base.
            /// </summary>
            public override void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e)
            {
                Medulla.VerboseEvent("DefaultEditor MouseUp: " + Control.ModifierKeys.ToString() + "+" + e.Button.ToString());

                if (!ViewMoveMode)
                {
                    base.OnMouseUp(view, e);
                    return;
                }

                e.Handled = true;
                ViewMoveMode = false;
                view.Cursor = Cursors.Default;
            }

            /// <summary>
            /// Keeps the progress bar in step with DisplayFrameStatus.Pending: it is installed when
            /// a frame becomes pending and removed when it is no longer pending.
            /// </summary>
            public override void OnFramePendingChanged(FrameViewControl view, EventArgs e)
            {
                if (view.DisplayFrameStatus.Pending)
                {
                    InstallProgressBar(view);
                }
                else
                {
                    UnistallProgressBar();
                }
            }

        }

        /// <summary>
        /// While the pointer is inside the view and playback is stopped, paints a TargetSize box
        /// around the cursor that shows the frame bitmap at Scale times its on-screen size. A left
        /// drag scrolls the view, and holding any other button hides the box.
        /// </summary>
        public class InstantMagnifierEditor : EditorBase
        {
            public Size TargetSize = new Size(120, 120);
            public float Scale = 2f;

            /// <summary>
            /// InnerControl follows mouse enter and leave. ExtraHide is set by a non-left press and
            /// cleared by any release. LastPosition is both the magnifier center and the origin of
            /// the drag.
            /// </summary>
            private bool ViewMoveMode = false;
            private bool InnerControl = false;
            private bool ExtraHide = false;
            private Point LastPosition;

            //クランプして返します。
            private static RectangleF MoveInner(RectangleF r, RectangleF frame)
            {

                // Moves r without resizing it so that it lies inside frame. For frame X 0..100 and
                // width 30: X -10 becomes 0 and X 90 becomes 70. The right and bottom checks run
                // last, so an r wider than frame ends up aligned to frame's right edge.
                if (r.Left < frame.Left)
                {
                    r.X = frame.Left;
                }

                if (r.Top < frame.Top)
                {
                    r.Y = frame.Top;
                }

                if (r.Right > frame.Right)
                {
                    r.X = frame.Right - r.Width;
                }

                if (r.Bottom > frame.Bottom)
                {
                    r.Y = frame.Bottom - r.Height;
                }

                return r;
            }

            public InstantMagnifierEditor() : base()
            {
            }

            /// <summary>
            /// The magnifier is never drawn during playback, so a repaint is requested only while
            /// paused.
            /// </summary>
            public override void OnMouseEnter(FrameViewControl view, EventArgs e)
            {
                InnerControl = true;
                if (!view.Playing)
                {
                    OnlyInvalidate(view);
                }
            }

            public override void OnMouseLeave(FrameViewControl view, EventArgs e)
            {
                InnerControl = false;
                if (!view.Playing)
                {
                    OnlyInvalidate(view);
                }
            }

            /// <summary>
            /// A left press takes keyboard focus and starts a drag from this point. Any other
            /// button sets ExtraHide, so the box disappears until the button is released.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e)
            {
                if ((e.Button & MouseButtons.Left) != 0)
                {
                    view.Focus();
                    e.Handled = true;
                    ViewMoveMode = true;
                    LastPosition = e.Location;
                }
                else
                {
                    ExtraHide = true;
                }

                if (!view.Playing)
                {
                    OnlyInvalidate(view);
                }
            }

            public override void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e)
            {
                if (ViewMoveMode)
                {
                    e.Handled = true;
                    ViewMoveMode = false;
                }
                ExtraHide = false;

                if (!view.Playing)
                {
                    OnlyInvalidate(view);
                }
            }

            /// <summary>
            /// Acts only when the editor is visible, playback is stopped and the pointer has
            /// actually moved. During a drag it scrolls by the delta and invalidates the view;
            /// otherwise it moves the box and refreshes right away, so the box follows the cursor.
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e)
            {
                if (Visible)
                {
                    if (!view.Playing && LastPosition != e.Location)
                    {
                        if (ViewMoveMode)
                        {
                            view.ScrollView(e.Location.X - LastPosition.X, e.Location.Y - LastPosition.Y);
                            LastPosition = e.Location;
                            view.Invalidate();
                        }
                        else
                        {
                            LastPosition = e.Location;
                            OnlyRefresh(view);
                        }
                    }
                }
            }

            /// <summary>
            /// Maps the cursor into bitmap pixels as (cursor − DrawBounds origin) × bitmap size /
            /// DrawBounds size. Example: DrawBounds X 100, width 800, bitmap width 1600, cursor X
            /// 300 gives source X 400. The source width is 120 × 1600 / 800 / 2 = 120 bitmap pixels
            /// drawn into 120 client pixels, where they would normally take 60, so they appear
            /// twice as large.
            /// </summary>
            public override void OnPaint(FrameViewControl view, Graphics g)
            {
                bool setFlag = false;
                if (InnerControl && !view.Playing && Visible && !ExtraHide)
                {
                    var dOpt = view.LastDisplayOption;
                    var bm = view.FrameBitmap;
                    if (bm != null && dOpt != null)
                    {
                        var r = view.ClientRectangle;
                        var frame = new Rectangle(Point.Empty, bm.Size);
                        var srcWorldRag =
                              new PointF((float)(LastPosition.X - dOpt.DrawBounds.X) * bm.Width / dOpt.DrawBounds.Width
                                        , (float)(LastPosition.Y - dOpt.DrawBounds.Y) * bm.Height / dOpt.DrawBounds.Height );
                        // Shrinks the client rectangle by one pixel on each side; only the
                        // destination box is clamped to it.
                        r.Inflate(-1, -1);

                        var targetSize = new SizeF((float)TargetSize.Width * bm.Width / dOpt.DrawBounds.Width / Scale
                                                  , (float)TargetSize.Height * bm.Height / dOpt.DrawBounds.Height / Scale);
                        var src = MoveInner(new RectangleF( srcWorldRag.X - targetSize.Width / 2
                                                             , srcWorldRag.Y - targetSize.Height / 2
                                                             , targetSize.Width, targetSize.Height), frame);

                        // The destination box is centered on the cursor using integer halves of
                        // TargetSize (60 for 120) and is clamped inside the shrunken client area.
                        var dr = MoveInner(new RectangleF(LastPosition.X - TargetSize.Width / 2, LastPosition.Y - TargetSize.Height / 2, TargetSize.Width, TargetSize.Height), r);

                        setFlag = true;

                        g.DrawImage(bm, dr, src, GraphicsUnit.Pixel);
                        using (Pen p = new Pen(Color.Black, 2))
                        {
                            g.DrawRectangle(p, (int)dr.X, (int)dr.Y, (int)dr.Width, (int)dr.Height);
                        }
                    }
                }

                // Every paint either hides or shows the cursor: it is hidden only when the
                // magnifier box was drawn in this pass.
                if (setFlag)
                {
                    view.HideCursor();
                }
                else
                {
                    view.ShowCursor();
                }
            }
        }

        // /////////////////////////////////////////////////////////////////////////////
        public class PointTransformer
        {
            /// <summary>
            /// The view and direction are fixed at construction; Inverse builds a new transformer
            /// for the same view with InvertTranslationMode applied to the mode.
            /// </summary>
            private TranslationMode Mode;
            private FrameViewControl View;

            /// <summary>
            /// A null view throws ArgumentNullException; the mode is not checked.
            /// </summary>
            public PointTransformer(FrameViewControl view, TranslationMode mode)
            {
                if (view == null)
                {
                    throw new ArgumentNullException("view");
                }
                View = view;
                Mode = mode;
            }

            public PointTransformer Inverse()
            {
                return new PointTransformer(View, InvertTranslationMode(Mode));
            }

            public void TransformPoints(PointF[] pts)
            {
                View.TransformPoints(Mode, pts);
            }

            public PointF TransformPoint(PointF pts)
            {
                return View.TransformPoint(Mode, pts);
            }
        }

        // /////////////////////////////////////////////////////////////////////////////
        class SmartGraphics : IDisposable
        {
            /// <summary>
            /// mDXGfx comes from the display and is null when no display was given. mDXG is a
            /// drawing Graphics created from it on demand. mG is the caller's Graphics, used when
            /// there is no display. mNeedPresent records that drawing happened since the last
            /// Present.
            /// </summary>
            MediaDXGraphicsClr mDXGfx;
            Graphics mDXG;
            Graphics mG;
            bool mNeedPresent;

            public SmartGraphics(MediaDisplayClr dis, Graphics g)
            {
                mDXGfx = (dis == null) ? null : dis.CreateGraphics();
                mG = g;
                mNeedPresent = false;
            }

            public SmartGraphics(Graphics g) : this(null, g)
            {
            }

            /// <summary>
            /// Closes the display graphics object only; mG is left to its caller.
            /// </summary>
            public void Dispose()
            {
                if(mDXGfx != null)
                {
                    mDXGfx.Close();
                    mDXGfx = null;
                }
            }

            /// <summary>
            /// Clears the cached drawing Graphics so that the next Graphics access creates a new
            /// one and marks a present as needed again. Present on the display object is called
            /// only if something was requested since the last present.
            /// </summary>
            public void Present()
            {
                mDXG = null;
                if (mDXGfx != null && mNeedPresent)
                {
                    mNeedPresent = false;
                    mDXGfx.Present();
                }
            }

            public void NeedPresent()
            {
                mNeedPresent = true;
            }

            public MediaDXGraphicsClr DXG { get { return mDXGfx; } }

            /// <summary>
            /// The first access after construction or after Present creates the display-backed
            /// Graphics and flags a present as needed. Without a display it returns mG. The
            /// expected order is: get Graphics, draw, then Present.
            /// </summary>
            public Graphics Graphics
            {
                get
                {
                    if(mDXGfx != null && mDXG == null)
                    {
                        NeedPresent();
                        mDXG = mDXGfx.CreateGraphics();
                    }

                    return (mDXG == null) ? mG : mDXG;
                }
            }


        }


        // /////////////////////////////////////////////////////////////////////////////

        abstract class SmartMetric : IDisposable
        {
            /// <summary>
            /// Set once by the constructor; Dispose clears it, so any member implementation called
            /// after Dispose dereferences null.
            /// </summary>
            public FrameViewControl View { get; private set; }

            private int mEyeType;

            public SmartMetric(FrameViewControl view, int eyeType)
            { 
                View = view;
                mEyeType = eyeType;
            }

            public void Dispose()
            {
                View = null;
            }

            /// <summary>
            /// Each abstract member is one geometry-dependent operation; the two subclasses differ
            /// only in which view method each one calls.
            /// </summary>
            public abstract DisplayGeometry DisplayGeometry { get; }
            public abstract DisplayOption GetDisplayOption(VideoStreamInfo vidInf , VideoFrameInfo frameInf, float frameScale);
            public abstract void UpdateScrollSliders(DisplayOption dis);
            public abstract void OnScrollSliders(ScrollEventArgs e);
            public abstract Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extraScale, bool scaleEnabled);
            public abstract DisplayFrameParams GetDecodeDisplayFrameParams();
            public abstract void ScrollView(int dx, int dy);
            public abstract void TransformPoints(TranslationMode mode, PointF[] pts);
            public abstract PointF GetWorldUnitPixel();

            public virtual int EyeType { get { return mEyeType; } }
        }

        class NormalMetric : SmartMetric
        {
            /// <summary>
            /// Forwards every operation to the view's normal-display methods; the eye type defaults
            /// to 0.
            /// </summary>
            public NormalMetric(FrameViewControl view, int eyeType = 0) : base(view , eyeType)
            {
            }

            public override DisplayGeometry DisplayGeometry { get { return DisplayGeometry.Normal; } }

            public override DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
            {
                return View.GetDisplayOption_NormalDisplay(vidInf, frameInf, frameScale);
            }

            public override void UpdateScrollSliders(DisplayOption dis)
            {
                View.UpdateScrollSliders_NormalDisplay(dis);
            }

            public override void OnScrollSliders(ScrollEventArgs e)
            {
                View.ScrollSlider_NormalView(e);
            }

            public override Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extraScale, bool scaleEnabled)
            {
                return View.GetOptimalDisplayFrameSize_NormalView(vidInf, extraScale, scaleEnabled);
            }

            public override DisplayFrameParams GetDecodeDisplayFrameParams()
            {
                // The false argument selects the non-spherical decode parameters; SphericalMetric
                // passes true.
                return View.GetDecodeDisplayFrameParams_View(false);
            }

            public override void ScrollView(int dx, int dy)
            {
                View.ScrollView_NormalView(dx, dy);
            }

            public override void TransformPoints(TranslationMode mode, PointF[] pts)
            {
                View.TransformPoints_NormalView(mode, pts);
            }

            public override PointF GetWorldUnitPixel()
            {
                return View.GetWorldUnitPixel_NormalView();
            }
        }

        class SphericalMetric : SmartMetric
        {
            /// <summary>
            /// Same dispatch as NormalMetric but to the spherical methods; here the eye type has to
            /// be given.
            /// </summary>
            public SphericalMetric(FrameViewControl view, int eyeType) : base(view , eyeType)
            {
            }

            public override DisplayGeometry DisplayGeometry { get { return DisplayGeometry.Spherical; } }

            public override DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
            {
                return View.GetDisplayOption_SphericalDisplay(vidInf, frameInf, frameScale);
            }

            public override void UpdateScrollSliders(DisplayOption dis)
            {
                View.UpdateScrollSliders_SphericalDisplay(dis);
            }

            public override void OnScrollSliders(ScrollEventArgs e)
            {
                View.ScrollSlider_SphericalView(e);
            }

            public override Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extraScale, bool scaleEnabled)
            {
                return View.GetOptimalDisplayFrameSize_SphericalView(vidInf, extraScale, scaleEnabled);
            }

            public override DisplayFrameParams GetDecodeDisplayFrameParams()
            {
                return View.GetDecodeDisplayFrameParams_View(true);
            }

            public override void ScrollView(int dx, int dy)
            {
                View.ScrollView_SphericalView(dx, dy);
            }

            public override void TransformPoints(TranslationMode mode, PointF[] pts)
            {
                View.TransformPoints_SphericalView(mode, pts);
            }

            public override PointF GetWorldUnitPixel()
            {
                return View.GetWorldUnitPixel_SphericalView();
            }
        }

        /// <summary>
        /// Bundles what a DrawBitmapCall needs: the target Graphics, the bitmap, the rectangle the
        /// bitmap is stretched into, and the client rectangle.
        /// </summary>
        public struct DrawBitmapParam
        {
            public Bitmap Bitmap;
            public Graphics G;
            public Rectangle BitmapBounds;
            public Rectangle ClientRectangle;

            public DrawBitmapParam(Graphics g, Bitmap bm, Rectangle bitmapBounds, Rectangle clientRect)
            {
                G = g;
                Bitmap =  bm;
                BitmapBounds = bitmapBounds;
                ClientRectangle = clientRect;
            }

            public void DrawBitmap()
            {
                G.DrawImage(Bitmap, BitmapBounds);
            }

            /// <summary>
            /// Maps bitmap pixels to drawing coordinates. With the default prepend order a point is
            /// scaled first and then translated: bounds X 10 and width 400 with a 200-pixel bitmap
            /// maps pixel 50 to 10 + 50 × 2 = 110. The returned Matrix is IDisposable and belongs
            /// to the caller.
            /// </summary>
            public System.Drawing.Drawing2D.Matrix GetBitmapWorldMatrix()
            {
                var m = new System.Drawing.Drawing2D.Matrix();
                m.Translate(BitmapBounds.X, BitmapBounds.Y);
                m.Scale(BitmapBounds.Width / (float)Bitmap.Width, BitmapBounds.Height / (float)Bitmap.Height);
                return m;
            }

            /// <summary>
            /// Horizontal scale only; the vertical scale can differ when the bounds do not keep the
            /// bitmap's aspect ratio.
            /// </summary>
            public float BitmapScale { get { return BitmapBounds.Width / (float)Bitmap.Width; } }
        }

        /// <summary>
        /// Unknown is 0 and so is the default value; the metric classes report Normal or Spherical.
        /// </summary>
        public enum DisplayGeometry
        {
            Unknown = 0,
            Normal,
            Spherical,
        }

        /// <summary>
        /// Direction of a point mapping; PointTransformer.Inverse swaps between the two directions.
        /// </summary>
        public enum TranslationMode
        {
            Unknown,
            DisplayToWorld,
            WorldToDisplay,
        }


        /// <summary>
        /// Overlay style; the one-argument Overlay constructor uses Normal.
        /// </summary>
        public enum StyleType
        {
            Normal,
            Error,
            ExtraText,
        }

        public enum InvalidateModeType
        {
            NewRenderFrame,
            CacheRenderFrame,
            Force
        }

        /// <summary>
        /// A composite flag also sets its group bit, so SyncRender = Render | 8 = 4104 and turning
        /// it on also turns on Render. Default = 0x7F | 4096 | 8192 | 32768 = 45183, which contains
        /// every bit used by the other members.
        /// </summary>
        [ FlagsAttribute ]
        public enum VerboseFlagsType
        {
            Trigger                             = 1 << 0,
            Render                              = 1 << 12,
            Paint                               = 1 << 13,
            PlaybackFrameStep                   = 1 << 15,
            ResetPlayTimer                      = Trigger | 1 << 1,
            PlayStat                            = Trigger | 1 << 2,
            SyncRender                          = Render | 1 << 3,
            FrameRendered                       = Render | 1 << 4,
            DrawBitmap                          = Paint | 1 << 5,
            RemoveUglyFrame                     = 1 << 6,
            Default                             = 0x7F | Render | Paint | PlaybackFrameStep,
        }

        /// <summary>
        /// Error and Handled start false; handlers set them to report the outcome back to the
        /// raiser.
        /// </summary>
        public class AddMediaEventArgs : EventArgs
        {
            public string[] FileNames;
            public bool Error;
            public bool Handled;

            public AddMediaEventArgs(string[] fn)
            {
                FileNames = fn;
                Error = false;
                Handled = false;
            }
        }

        public class DisplayFrameEventArgs : EventArgs
        {
            public ISuperVidFrame Frame;
            public TimeCode TC;

            public DisplayFrameEventArgs(ISuperVidFrame frame, TimeCode tc)
            {
                Frame = frame;
                TC = tc;
            }
        }

        /// <summary>
        /// Copies effect, key state and position from a WinForms drag event; DragEventArgs X and Y
        /// are screen coordinates, so Location is in screen coordinates and not client coordinates.
        /// </summary>
        public class DragValueEventArgs : EventArgs
        {
            public DragValueSetData Data;
            public DragDropEffects Effect;
            public Point Location;
            public Int32 KeyState;

            public DragValueEventArgs(DragEventArgs e, DragValueSetData dr)
            {
                Effect = e.Effect;
                KeyState = e.KeyState;
                Location = new Point(e.X, e.Y);
                Data = dr;
            }
        }

        public class PropertyEventArgs : EventArgs
        {
            public string Name;

            public PropertyEventArgs(string fn)
            {
                Name = fn;
            }
        }

        /// <summary>
        /// Callback signatures: fetching a frame of a media item at a time given in double,
        /// converting a frame to a Bitmap, drawing with a DrawBitmapParam passed by value, and
        /// creating a media item from a master media.
        /// </summary>
        public delegate SuperVidFrame GetFrameCall(ISuperMedia media, double tc);
        public delegate Bitmap FrameToBitmapCall(ISuperVidFrame frame);
        public delegate void DrawBitmapCall(DrawBitmapParam view);
        public delegate ISuperMedia CreateMediaCall(ISuperMedia masterMedia);

    }
}
