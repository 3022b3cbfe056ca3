/*
 * Supplies FrameViewControl's drawing helpers, scroll-slider logic, coordinate mappings and the
 * routing of input and notifications to its list of editors. Painting helpers fill the client area
 * for error, extra-text and empty states, center overlay text, and draw playback statistics from
 * the playback timing fields. Scroll handling keeps mScrollOffset or mSphericalOffset in step with
 * AutoScrollPosition, and raises DisableNotifyCount for the length of each update. Editors are
 * painted from first to last, while mouse and key events go from last to first and stop at the
 * first editor that marks them handled. The world-to-display matrices map a world space that is 2
 * units high onto the pixels of the virtual draw bounds, around their centre.
 */
using melveLia.MedullaClr.MediaClr.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.FormControls {


//============================================================================

public partial class FrameViewControl : UserControl, ISupportInitialize, IAppKeyCodeHandler
    {

//============================================================================

        void DrawBackgoundImage(Graphics g)
            {
            // Nothing is drawn without an image or when the layout is None; every other layout
            // goes through the scaling below.
            if(BackgroundImage != null && BackgroundImageLayout != ImageLayout.None)
                {
                // The target rectangle starts at the image's own pixel size and is scaled with
                // rounding: a 200x100 image at scale 1.5 becomes 300x150.
                var r = new Rectangle(Point.Empty, BackgroundImage.Size);
                r.Width  = (int)(r.Width  * BackgroundImageScale + 0.5f);
                r.Height = (int)(r.Height * BackgroundImageScale + 0.5f);
                ImageAttributes ia = null;
                ColorMatrix cm = null;
                // Stretch and Zoom keep the rectangle at the origin. Every other layout centers it
                // in the client area and then shifts it by BackgroundImageOffset. For example,
                // with a 300-wide image in an 800-wide client, X = (800-300)/2 = 250 plus the
                // offset.
                switch(BackgroundImageLayout)
                    {
                    case ImageLayout.Stretch:
                    case ImageLayout.Zoom:
                        break;
                    default:
                        r.X = (ClientSize.Width  - r.Width )/2 + BackgroundImageOffset.X;
                        r.Y = (ClientSize.Height - r.Height)/2 + BackgroundImageOffset.Y;
                        break;
                    }
                // A color matrix is built only when opacity or color saturation differ from 1, so
                // the plain case draws without ImageAttributes.
                if(BackgroundImageOpacity != 1.0f || BackgroundImageColors != 1.0f)
                    {
                    cm = new ColorMatrix();
                    // Matrix33 scales the alpha channel, so BackgroundImageOpacity 0.5 draws the
                    // image half transparent.
                    cm.Matrix33 = BackgroundImageOpacity;
                    // Each output channel mixes its own input with the other two. With f=1 the
                    // diagonal is 1 and the off-diagonal terms are 0, which is the identity. With
                    // f=0 every term is 0.333, which gives a gray average. With f=0.5 the diagonal
                    // is about 0.667 and each cross term about 0.167.
                    var f = BackgroundImageColors;
                    cm.Matrix00 = 0.333f + f * 0.667f;
                    cm.Matrix11 = 0.333f + f * 0.667f;
                    cm.Matrix22 = 0.333f + f * 0.667f;
                    cm.Matrix01 = 0.333f * (1.0f - f);
                    cm.Matrix02 = 0.333f * (1.0f - f);
                    cm.Matrix10 = 0.333f * (1.0f - f);
                    cm.Matrix12 = 0.333f * (1.0f - f);
                    cm.Matrix20 = 0.333f * (1.0f - f);
                    cm.Matrix21 = 0.333f * (1.0f - f);
                    }
                if(cm != null)
                    {
                    if(ia == null)
                        ia = new ImageAttributes();
                    ia.SetColorMatrix(cm);
                    }
                g.CompositingQuality = CompositingQuality.HighQuality;

                // The whole source image in pixels is drawn into r, so any scaling comes from the
                // size of r. A null ia draws the colors unchanged.
                g.DrawImage(BackgroundImage, r, 
                    0, 0, BackgroundImage.Width, BackgroundImage.Height, GraphicsUnit.Pixel, ia);
                }
            }
        
        /// <summary>
        /// Fills the whole client area with a background chosen by style, then centers text on it.
        /// Error uses white text on dark red. ExtraText uses ExtraTextFgColor on
        /// EmptyBackgroundColor. Every other style uses EmptyBackgroundForeColor and also draws the
        /// background image.
        /// </summary>
        void DrawStyleTextFrame(Graphics g, StyleType style, string text)
            {
            Color fgColor;
            switch(style)
                {
                case StyleType.Error:
                    fgColor = Color.White;
                    using(Brush brsBg = new SolidBrush(Color.DarkRed))
                        g.FillRectangle(brsBg, ClientRectangle);
                    break;
                case StyleType.ExtraText:
                    fgColor = ExtraTextFgColor;
                    using(Brush brsBg = new SolidBrush(EmptyBackgroundColor))
                        g.FillRectangle(brsBg, ClientRectangle);
                    break;
                default:
                    fgColor = EmptyBackgroundForeColor;
                    using(Brush brsBg = new SolidBrush(EmptyBackgroundColor))
                        g.FillRectangle(brsBg, ClientRectangle);
                    DrawBackgoundImage(g);
                    break;
                }
            // Centered both ways within ClientRectangle; a null or empty text leaves only the
            // background.
            if(!String.IsNullOrEmpty(text))
                {
                var sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                using(Brush brs = new SolidBrush(fgColor))
                    g.DrawString(text, Font, brs, ClientRectangle, sf);
                }
            }
            
            
        /// <summary>
        /// Draws an overlay box centered on the control using its full Width and Height. The
        /// overlay's own font is used when set, otherwise the control's Font.
        /// </summary>
        void DrawOverlayTextFrame(Graphics g, Overlay ol)
            {
            Font font = ol.Font == null ? Font : ol.Font;
            SizeF fsz = g.MeasureString(ol.Text, font);
            // The measured float size is truncated after adding 1, so the box never ends up
            // smaller than the text.
            Size sz = new Size((int)(fsz.Width+1), (int)(fsz.Height+1));
            Rectangle r = new Rectangle();
            r.X = (Width - sz.Width) / 2;
            r.Y = (Height- sz.Height)/ 2;
            r.Width = sz.Width;
            r.Height = sz.Height;
            
            // Transparent means no background box. Otherwise the box grows by the overlay padding
            // on each side, and the text rectangle r stays centered inside it. The box is drawn
            // even for empty text, sized by MeasureString of that text.
            if(ol.BgColor != Color.Transparent)
                {
                Rectangle r2 = r;
                r2.Width  += ol.Padding.Horizontal;
                r2.Height += ol.Padding.Vertical;
                r2.X -= ol.Padding.Left;
                r2.Y -= ol.Padding.Top;
                using(Brush brs = new SolidBrush(ol.BgColor))
                    g.FillRectangle(brs, r2);
                }
            if(!String.IsNullOrEmpty(ol.Text))
                {
                var sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // A Transparent foreground color falls back to the control's ForeColor.
                using(Brush brs = new SolidBrush(ol.FgColor == Color.Transparent ? ForeColor : ol.FgColor))
                    g.DrawString(ol.Text, font, brs, r, sf);
                }
            }
            

        /// <summary>
        /// Returns only a size at location (0,0); the caller positions it. With Font.Height 13 this
        /// gives 195 wide and (13+4+6)*5+5+30 = 150 high, room for the header line plus five text
        /// lines with their bars.
        /// </summary>
        Rectangle GetPlayStatisticsBounds()
            {
            Rectangle r = new Rectangle();
            r.Width  = Font.Height * 15;
            r.Height = (Font.Height + 4 + 6) * 5 + 5 + 30;
            return r;
            }
            

        /// <summary>
        /// Draws a black panel with a header line, a queue bar and five labelled timing rows. Each
        /// timed row is followed by a red bar 6 pixels high. Any exception during drawing is
        /// reported through Medulla.DebugException instead of escaping the paint.
        /// </summary>
        void DrawPlayStatistics(Graphics g, Rectangle bounds)
            {
            try
                {
                Brush brs = Brushes.White;
                Brush brsBg = Brushes.Black;
                int p = Font.Height + 1;
                int yP = bounds.Y + 30;
                int barheight = 6;
                int barDist = 4;
                // Bars are at most this long, 2 pixels less than the panel width from
                // GetPlayStatisticsBounds.
                int barLength = Font.Height*15-2;
                int queue = PlayFrames.Count;
                int pb = (int)Math.Floor(mPlaybackFrameStep);
                // The playback speed is capped at 1 so faster-than-normal playback doesn't raise
                // the shown rate. Without a MediaPlayback the factor is 1.
                double speedcap = (MediaPlayback == null) ? 1 : Math.Min(1, MediaPlayback.PlaybackSpeed);
                // The rate is divided by the whole-number frame step, so a step of 2 halves the
                // shown rate.
                string s = String.Format("Rate:{0:0.00}  Queue:{1}  DelF:{2}", PlaybackRateTime*speedcap/pb, queue, PlaybackDeleteUnusedFrameCount);
                string s2= String.Format("{0:0.0} ms (Frame to Frame)", (PlaybackCurrDisplayFrameTime-PlaybackPredDisplayFrameTime)*1000);
                string s3= String.Format("{0:0.0} ms (Frame rendering)", PlaybackAvgRenderFrameTime*1000);
                string s4= String.Format("{0:0.0} ms (Blt Frame)", PlaybackAvgDisplayFrameTime*1000);
                string s5= String.Format("{0} Frame-Delta ({1:0.0}) {2}", PlaybackCurrDisplayFrameNumber-PlaybackPredDisplayFrameNumber, mPlaybackFrameStep, PlaybackIsRealtime ? "(real-time)" : "");
                string s6= String.Format("Render-Size:  {0} x {1}  [1/{2}]", PlaybackRenderSize.Width, PlaybackRenderSize.Height, 1/MaximumPlaybackRenderScale);
                g.FillRectangle(brsBg, bounds);
                g.DrawString(s, Font, brs, bounds.Location);
                // The queue bar is proportional to PlayFrames.Count out of MaxPlayFrameCount+1. It
                // turns cyan once more than four frames are queued and is red otherwise.
                g.FillRectangle(queue > 4 ? Brushes.Cyan : Brushes.Red, bounds.X, bounds.Y+p, queue*barLength / (MaxPlayFrameCount+1), barheight);
                g.DrawString(s2, Font, brs, bounds.X, yP);
                yP += p;
                // Time bars use 3000 pixels per second, so a 10 ms interval gives a 30 pixel bar,
                // cut off at barLength.
                g.FillRectangle(Brushes.Red, bounds.X, yP, Math.Min(barLength, (int)((PlaybackCurrDisplayFrameTime-PlaybackPredDisplayFrameTime)*3000)), barheight);
                yP += barheight; 
                yP += barDist; 
                g.DrawString(s3, Font, brs, bounds.X, yP);
                yP += p;
                g.FillRectangle(Brushes.Red, bounds.X, yP, Math.Min(barLength, (int)(PlaybackAvgRenderFrameTime*3000)), barheight);
                yP += barheight; 
                yP += barDist;
                g.DrawString(s4, Font, brs, bounds.X, yP);
                yP += p;
                g.FillRectangle(Brushes.Red, bounds.X, yP, Math.Min(barLength, (int)(PlaybackAvgDisplayFrameTime*3000)), barheight);
                yP += barheight; 
                yP += barDist;
                g.DrawString(s5, Font, brs, bounds.X, yP);
                yP += p;
                // The frame-delta bar is 4 pixels per frame number advanced since the previous
                // displayed frame.
                g.FillRectangle(Brushes.Red, bounds.X, yP, Math.Min(barLength, 4*(PlaybackCurrDisplayFrameNumber-PlaybackPredDisplayFrameNumber)), barheight);
                yP += barheight; 			
                yP += barDist;
                g.DrawString(s6, Font, brs, bounds.X, yP);
                yP += p;
                yP += barDist;
                }
            catch(Exception ex)
                {
                Medulla.DebugException(ex);
                }
            }

        /// <summary>
        /// Real-time means the displayed frame number advanced by exactly one since the previous
        /// frame, and no recorded step in mPlaybackFrameStepArray is above 1. Any skipped frame in
        /// the history returns false.
        /// </summary>
        bool IsRealtimePlayback()
            {
            if(PlaybackCurrDisplayFrameNumber != PlaybackPredDisplayFrameNumber+1)
                return false;
            int i = mPlaybackFrameStepArray.Length;
            while(--i >= 0)
                if(mPlaybackFrameStepArray[i] > 1)
                    return false;
            return true;
            }

        /// <summary>
        /// Forwards to Metric, which picks the view-specific update. ScrollSlider_NormalView and
        /// ScrollSlider_SphericalView call back through here with null.
        /// </summary>
        void UpdateScrollSliders(DisplayOption dis)
            {
            Metric.UpdateScrollSliders(dis);
            }

        /// <summary>
        /// Does nothing unless AutoScroll is on. A non-null dis resizes the scroll area to the
        /// virtual draw bounds plus ScrollEnlargement. With null, the current AutoScrollMinSize is
        /// kept and only the offset is clamped and reapplied.
        /// </summary>
        void UpdateScrollSliders_NormalDisplay(DisplayOption dis)
            {
            if(AutoScroll)
                {
                try
                    {
                    // DisableNotifyCount is raised while the scroll properties are set and lowered
                    // in finally, so it returns to its old value even if a step throws.
                    DisableNotifyCount += 1;
                    var nb = GetFrameDisplayRectangle();
                    if(dis != null)
                        {
                        AutoScrollMinSize = new Size
                            (
                            dis.VirtualDrawBounds.Size.Width  + ScrollEnlargement.Horizontal,
                            dis.VirtualDrawBounds.Size.Height + ScrollEnlargement.Vertical
                            );
                        }
                    // x0 and y0 are the positions that center the scroll area on the frame display
                    // rectangle; mScrollOffset is kept relative to them.
                    int x0 = nb.X + (nb.Width  - AutoScrollMinSize.Width ) / 2;
                    int y0 = nb.Y + (nb.Height - AutoScrollMinSize.Height) / 2;
                    // ar and ab are how far the scroll area extends past the client size, and 0
                    // when it fits.
                    int ar = Math.Max(0, AutoScrollMinSize.Width  - ClientSize.Width );
                    int ab = Math.Max(0, AutoScrollMinSize.Height - ClientSize.Height);
                    // Clamps the offset so it does not go below -ar. For example, with ar = 300 an
                    // offset of -500 becomes -300, while a positive offset passes through
                    // unchanged.
                    mScrollOffset.X = -Math.Min(ar, -mScrollOffset.X);
                    mScrollOffset.Y = -Math.Min(ab, -mScrollOffset.Y);
                    // AutoScrollPosition is set with positive values, hence the negation of offset
                    // plus center.
                    AutoScrollPosition = new Point(-(mScrollOffset.X + x0), -(mScrollOffset.Y + y0));
                    // Normal display always resets any spherical rotation to zero.
                    if(MediaDisplay != null)
                        MediaDisplay.SetSphericalViewRotation(0, 0);
                    }
                finally
                    {
                    DisableNotifyCount -= 1;
                    }
                }
            }

        /// <summary>
        /// The scroll range is the maximum rotation in degrees plus the client size, so the slider
        /// travel equals rotdeg. The offset is wrapped into a half-range on each side, and the view
        /// rotation is derived from it.
        /// </summary>
        void UpdateScrollSliders_SphericalDisplay(DisplayOption dis)
           {
            try
                {
                var rotdeg = GetMaximumSphericalDisplayRotationDEG();
                DisableNotifyCount += 1;
                Size zone = new Size(rotdeg.X + ClientSize.Width, rotdeg.Y + ClientSize.Height);
                AutoScrollMinSize = new Size(zone.Width-1, zone.Height-1);
                // Wraps the offset into [-r/2, r/2). With r = 360 and an offset of 200:
                // (200+540)%360 = 20, and 20-180 = -160. The added 3r/2 keeps the left operand of
                // % non-negative for offsets down to -3r/2.
                mSphericalOffset.X = (mSphericalOffset.X + rotdeg.X*3/2)%rotdeg.X - rotdeg.X/2;
                mSphericalOffset.Y = (mSphericalOffset.Y + rotdeg.Y*3/2)%rotdeg.Y - rotdeg.Y/2;
                // Shifting by r/2 turns the centered offset into a scroll position from 0 to r;
                // ScrollSlider_SphericalView reverses this.
                AutoScrollPosition = new Point(mSphericalOffset.X + rotdeg.X/2, mSphericalOffset.Y + rotdeg.Y/2);
                if(MediaDisplay != null)
                    {
                    // The degree offsets become radians divided by SphericalSliderScale. The
                    // vertical offset is passed as the first argument and the horizontal as the
                    // second.
                    MediaDisplay.SetSphericalViewRotation(
                        (float)(mSphericalOffset.Y * Math.PI / 180) / SphericalSliderScale, 
                        (float)(mSphericalOffset.X * Math.PI / 180) / SphericalSliderScale);
                    }
                }
            finally
                {
                DisableNotifyCount -= 1;
                }
            }

        /// <summary>
        /// The flag is cleared before the update, so a request raised during the update is not
        /// lost.
        /// </summary>
        void ExtraUpdateSliders()
            {
            NeedUpdateSliders = false;
            UpdateScrollSliders(LastDisplayOption);
            }
            
        /// <summary>
        /// AutoScrollPosition reads back negative coordinates, so subtracting the centering origin
        /// recovers the offset that UpdateScrollSliders_NormalDisplay stores. Passing null then
        /// clamps and reapplies it without resizing the scroll area.
        /// </summary>
        void ScrollSlider_NormalView(ScrollEventArgs e)
            {
            var nb = GetFrameDisplayRectangle();
            int x0 = nb.X + (nb.Width  - AutoScrollMinSize.Width ) / 2;
            int y0 = nb.Y + (nb.Height - AutoScrollMinSize.Height) / 2;
            mScrollOffset.X = AutoScrollPosition.X - x0;
            mScrollOffset.Y = AutoScrollPosition.Y - y0;
            UpdateScrollSliders(null);
            }
            
        void ScrollSlider_SphericalView(ScrollEventArgs e)
            {
            var rotdeg = GetMaximumSphericalDisplayRotationDEG();
            // Reverses the mapping in UpdateScrollSliders_SphericalDisplay: negate the read-back
            // position and subtract half the range.
            mSphericalOffset.X = -AutoScrollPosition.X - rotdeg.X/2;
            mSphericalOffset.Y = -AutoScrollPosition.Y - rotdeg.Y/2;
            UpdateScrollSliders(null);
            }
            
        /// <summary>
        /// Returns null when there is no normal frame for the current time code. Otherwise it
        /// returns a bitmap created from that frame for the current DisplayFieldType.
        /// </summary>
        public Bitmap GetCurrentSavableBitmap()
            {
            var frm = GetNormalFrame(CurrentTimeCode, CurrentTC);
            Bitmap bmp = null;
            if(frm != null)
                bmp = frm.CreateBitmap(DisplayFieldType);
            return bmp;
            }
            
        /// <summary>
        /// A FrameToBitmap delegate, when set, replaces the frame's own bitmap conversion.
        /// </summary>
        void UpdateBitmapFromDisplayFrame()
            {
            if(FrameToBitmap != null)
                {
                FrameBitmap = FrameToBitmap(DisplayFrame);
                }
            else
                {
                FrameBitmap = DisplayFrame.CreateBitmap(DisplayFieldType);
                }
            }
            
        /// <summary>
        /// Stops the progress timer before dropping the progress object.
        /// </summary>
        void ReleaseAsyncFrameProgess()
            {
            AsyncFrameProgessTimer.Stop();
            AsyncFrameProgress = null;
            }

        /// <summary>
        /// Ignored while playing. A null ap clears the stored progress but does not start the
        /// timer.
        /// </summary>
        void BeginAsyncFrameProgess(IAsyncProgress ap)
            {
            if(!Playing)
                {
                AsyncFrameProgress = ap;
                if(ap != null)
                    AsyncFrameProgessTimer.Start();
                }
            }

        /// <summary>
        /// Recomputes DisplayFrameStatus from the async progress. It is not pending with no
        /// progress, finished progress, playback or no media. It is pending at 1.0 when progress
        /// can't be assessed, and pending at cur/max otherwise, or 1.0 when max &lt;= 0.
        /// </summary>
        void UpdateDisplayFrameStatus()
            {
            NeedUpdateDisplayFrameStatus = false;
            var ap = AsyncFrameProgress;
            // The old pending state is kept so that only a real change updates the cursor and
            // notifies editors.
            var statwasnotdone = DisplayFrameStatus.Pending;
            if(ap==null || !ap.Pending || Playing || Media==null)
                {
                DisplayFrameStatus = new DisplayFrameStatusType(false, 1.0f);
                }
            else
                {
                if(!ap.Assessable)
                    {
                    DisplayFrameStatus = new DisplayFrameStatusType(true, 1.0f);
                    }
                else
                    {
                    long cur, max;
                    ap.GetProgress(out cur, out max);
                    DisplayFrameStatus = new DisplayFrameStatusType(true, max <= 0 ? 1.0f : (float)cur/(float)max);
                    // Only assessable progress triggers a redraw of the pending frame, so the
                    // shown fraction can advance.
                    RefreshPendingFrame();
                    }
                }
            if(statwasnotdone != DisplayFrameStatus.Pending)
                {
                Cursor = DisplayFrameStatus.Pending ? Cursors.AppStarting : Cursors.Default;
                EditorFramePendingChanged(EventArgs.Empty);
                }
            // On the move from pending to done, the timer stops and the finished frame is redrawn.
            if(statwasnotdone && !DisplayFrameStatus.Pending)
                {
                AsyncFrameProgessTimer.Stop();
                RefreshFrame();
                }
            }

        /// <summary>
        /// Notifies every editor, whether or not it is enabled or visible.
        /// </summary>
        void OnDisplayPropertyChanged()
            {
            foreach(var ed in Editors)
                ed.OnDisplayPropertyChanged(this, EventArgs.Empty);
            }

//============================================================================

        void CreateMediaDisplay()
            {
            // If the display component is unavailable, no MediaDisplay is created; the flag defers
            // the message shown by ShowDirectMsg.
            if(MediaDisplayClr.TestAvailable())
                MediaDisplay = new MediaDisplayClr();
            else
                NeedShowDirectMsg = true;
            }

                
        void ShowDirectMsg()
            {
            // The relative path is resolved against the process's current directory. When the
            // setup program exists, the user can start it with the /Q argument. Otherwise only an
            // error message is shown.
            string fn = @"DirectX9\dxwebsetup.exe";
            if(File.Exists(fn))
                {
                if(MessageBox.Show("The required Windows component DirectX 9c is not yet installed.\r\n\r\nStart installation now?\r\n\r\n(The application must then be restarted)", "melveLia",
                    MessageBoxButtons.OKCancel,MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                    try
                        {
                        ProcessStartInfo pi = new ProcessStartInfo();
                        pi.Arguments = "/Q";
                        pi.FileName = fn;
                        Process p = Process.Start(pi);
                        }
                    catch(Exception ex)
                        {
                        // A failed start is reported through Medulla.VerboseException rather than
                        // thrown.
                        Medulla.VerboseException(ex);
                        }
                    }
                }
            else
                MessageBox.Show("DirectX 9c not available\r\nPlease install it first.\r\n\r\nhttps://www.vendor.example/support/files/dxwebsetup.exe", "melveLia", 
                    MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        
        /// <summary>
        /// Paints editors in list order, so later ones appear on top; nothing is drawn before a
        /// display option exists. The graphics state is saved once and restored after each visible
        /// editor, so a transform or clip set by one does not reach the next.
        /// </summary>
        void EditorPaint(SmartGraphics sg)
            {
            if(Editors.Count > 0)
                {
                if(LastDisplayOption == null)
                    return;
            
                var g = sg.Graphics;
                var gs = g.Save();
                for(int i=0; i<Editors.Count; i++)
                    {
                    if(Editors[i].Visible)
                        {
                        Editors[i].OnPaint(this, g);
                        g.Restore(gs);
                        }
                    }
                }
            }

        /// <summary>
        /// Offers the press from the last editor to the first, the reverse of the paint order, so
        /// the topmost editor sees it first. Focus is cleared up front and goes to the editor that
        /// handled the event, unless that editor is no longer in Editors after its handler ran.
        /// </summary>
        public bool EditorMouseDown(MouseEventArgs e)
            {
            var ee = new EditorMouseEventArgs(e);
            
            FocusedEditor = null;

            // A disabled editor is skipped, but the Handled check still runs after it.
            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnMouseDown(this, ee);
                if(ee.Handled)
                    {
                    if(Editors.Contains(ed))
                        FocusedEditor = ed;
                    else if(FocusedEditor == ed)
                        FocusedEditor = null;
                    break;
                    }
                }
            return ee.Handled;
            }
            
        /// <summary>
        /// Same top-down order as EditorMouseDown, without changing focus.
        /// </summary>
        public bool EditorMouseUp(MouseEventArgs e)
            {
            var ee = new EditorMouseEventArgs(e);
            
            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnMouseUp(this, ee);
                if(ee.Handled)
                    break;
                }
            return ee.Handled;
            }
            
        public bool EditorMouseMove(MouseEventArgs e)
            {
            // Moves are not dispatched until a display option exists.
            if(LastDisplayOption == null)
                return false;
            var ee = new EditorMouseEventArgs(e);

            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnMouseMove(this, ee);
                if(ee.Handled)
                    break;
                }
            return ee.Handled;
            }
            
        public bool EditorMouseWheel(MouseEventArgs e)
            {
            // The wheel direction comes from the shared MouseWheelForward setting and is passed as
            // 1 or -1 with the event.
            int wheel_dir = MediaSingletonComponent.Singleton.MouseWheelForward ? 1 : -1;
            var ee = new EditorMouseEventArgs(e, wheel_dir);
            
            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnMouseWheel(this, ee);
                if(ee.Handled)
                    break;
                }
            
            return ee.Handled;
            }
            
        /// <summary>
        /// Works like EditorMouseDown, including the focus rules.
        /// </summary>
        public bool EditorMouseDoubleClick(MouseEventArgs e)
            {
            var ee = new EditorMouseEventArgs(e);
            
            FocusedEditor = null;

            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnMouseDoubleClick(this, ee);
                if(ee.Handled)
                    {
                    if(Editors.Contains(ed))
                        FocusedEditor = ed;
                    else if(FocusedEditor == ed)
                        FocusedEditor = null;
                    break;
                    }
                }
            return ee.Handled;
            }

        /// <summary>
        /// Key events follow the same last-to-first order and stop at the first editor that sets
        /// Handled.
        /// </summary>
        public bool EditorKeyDown(KeyEventArgs e)
            {
            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnKeyDown(this, e);
                if(e.Handled)
                    break;
                }
            return e.Handled;
            }
            
        public bool EditorKeyUp(KeyEventArgs e)
            {
            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnKeyUp(this, e);
                if(e.Handled)
                    break;
                }
            return e.Handled;
            }
            
        public bool EditorKeyPress(KeyPressEventArgs e)
            {
            for(int i=Editors.Count; --i >= 0; )
                {
                var ed = Editors[i];
                if(ed.Enabled)
                    ed.OnKeyPress(this, e);
                if(e.Handled)
                    break;
                }
            return e.Handled;
            }

        /// <summary>
        /// Unlike the other input methods this one runs from the first editor to the last. It stops
        /// at the first one that marks the key as an input key.
        /// </summary>
        public bool EditorPreviewKeyDown(PreviewKeyDownEventArgs e)
            {
            foreach(var ed in Editors)
                {
                if(ed.Enabled)
                    ed.OnPreviewKeyDown(this, e);
                if(e.IsInputKey)
                    break;
                }
            return e.IsInputKey;
            }
            
        /// <summary>
        /// Focus and hover notifications go to every editor, whether or not it is enabled.
        /// </summary>
        public void EditorEnter(EventArgs e)
            {
            foreach(var ed in Editors)
                ed.OnEnter(this, e);
            }
            
        public void EditorLeave(EventArgs e)
            {
            foreach(var ed in Editors)
                ed.OnLeave(this, e);
            }
            
        public void EditorMouseEnter(EventArgs e)
            {
            foreach(var ed in Editors)
                ed.OnMouseEnter(this, e);
            }
            
        public void EditorMouseLeave(EventArgs e)
            {
            foreach(var ed in Editors)
                ed.OnMouseLeave(this, e);
            }
            
        public void EditorFramePendingChanged(EventArgs e)
            {
            foreach(var ed in Editors)
                ed.OnFramePendingChanged(this, e);
            }

        public void EditorPlayingChanged(EventArgs e)
            {
            foreach(var ed in Editors)
                ed.OnPlayingChanged(this, e);
            }

        /// <summary>
        /// Wraps the drag data, raises OnExtraDragOver, and copies the chosen effect back to the
        /// original event so Windows Forms sees it.
        /// </summary>
        void DragOver_ValueSetData(DragEventArgs e, DragValueSetData data)
            {
            var ee = new DragValueEventArgs(e, data); 
            OnExtraDragOver(ee);
            e.Effect = ee.Effect;
            }

        /// <summary>
        /// Same as the drag-over path, for the drop.
        /// </summary>
        void DragDrop_ValueSetData(DragEventArgs e, DragValueSetData data)
            {
            var ee = new DragValueEventArgs(e, data);
            OnExtraDragDrop(ee);
            e.Effect = ee.Effect;
            }

        /// <summary>
        /// Empty or null text clears any overlay. Otherwise an error overlay replaces the current
        /// one.
        /// </summary>
        public void DisplayError(string text)
            {
            if(string.IsNullOrEmpty(text))
                CurrentOverlay = null;
            else
                CurrentOverlay = new Overlay(text, StyleType.Error);
            }

        /// <summary>
        /// Empty text clears only an extra-text overlay, so an error overlay stays. Non-empty text
        /// always replaces the current overlay.
        /// </summary>
        public void DisplayExtraText(string text)
            {
            if(string.IsNullOrEmpty(text))
                {
                if(CurrentOverlayStyle == StyleType.ExtraText)
                    CurrentOverlay = null;
                }
            else
                CurrentOverlay = new Overlay(text, StyleType.ExtraText);
            }

        public void ClearDisplayText()
            {
            CurrentOverlay = null;
            }
        
        /// <summary>
        /// Returns world units per pixel, with the world spanning 2 units across the displayed
        /// height. For a 540-pixel-high draw area this is 2/540 ≈ 0.0037. At 90 or 270 degrees the
        /// width is used because the image is turned. Draw bounds under 8 pixels, or no display
        /// option, give 1.
        /// </summary>
        public float GetWorldUnitPixelHeightScale()
            {
            if(LastDisplayOption == null  ||  LastDisplayOption.VirtualDrawBounds.Width < 8  ||  LastDisplayOption.VirtualDrawBounds.Height < 8)
                {
                return 1;
                }

            switch(DisplayOrientationAngle)
                {
                case 90:
                case 270:
                    return 2.0f / LastDisplayOption.VirtualDrawBounds.Width;
                default:
                    return 2.0f / LastDisplayOption.VirtualDrawBounds.Height;
                }
            }
            
        public Matrix GetWorldToDisplayUnitMatrix()
            {
            // For missing or tiny draw bounds a nearly zero scale is returned instead of a real
            // mapping.
            if(LastDisplayOption == null  ||  LastDisplayOption.VirtualDrawBounds.Width < 8  ||  LastDisplayOption.VirtualDrawBounds.Height < 8)
                {
                return new Matrix(1e-6f, 0, 0, 1e-6f, 0, 0);
                }
            float pixelwidth = GetWorldUnitPixelHeightScale();
            // The inverse is pixels per world unit, 270 for the 540-pixel example.
            float invpixelwidth = 1/pixelwidth;
            
            int angle = DisplayOrientationAngle;
            float originx = LastDisplayOption.VirtualDrawBounds.Width / 2.0f;
            float originy = LastDisplayOption.VirtualDrawBounds.Height / 2.0f;
            // While stopped, the origin includes the draw bounds' position; during playback only
            // the half size is used.
            if(!Playing)
                {
                originx += LastDisplayOption.VirtualDrawBounds.X;
                originy += LastDisplayOption.VirtualDrawBounds.Y;
                }

            Matrix mat;
            // The matrix scales by pixels per world unit, turns by the display orientation and
            // then moves to the origin. For example, at 90 degrees world (x, y) maps to (inv*y +
            // originx, -inv*x + originy).
            switch(angle)
                {
                case 90:
                    mat = new Matrix(0, -invpixelwidth, invpixelwidth, 0, originx, originy);
                    break;
                case 180:
                    mat = new Matrix(-invpixelwidth, 0, 0, -invpixelwidth, originx, originy);
                    break;
                case 270:
                    mat = new Matrix(0, invpixelwidth, -invpixelwidth, 0, originx, originy);
                    break;
                default:
                    mat = new Matrix(invpixelwidth, 0, 0, invpixelwidth, originx, originy);
                    break;
                }
            return mat;
            }

        /// <summary>
        /// The inverse of GetWorldToDisplayUnitMatrix, for mapping display pixels back to world
        /// units.
        /// </summary>
        public Matrix GetDisplayToWorldUnitMatrix()
            {
            var mat = GetWorldToDisplayUnitMatrix();
            if(mat != null)
                mat.Invert();
            return mat;
            }
            
        public PointF GetWorldUnitPixel()
            {
            return Metric.GetWorldUnitPixel();
            }

        /// <summary>
        /// Both axes share the same height-based scale; tiny or missing draw bounds give (1,1).
        /// </summary>
        PointF GetWorldUnitPixel_NormalView()
            {
            if(LastDisplayOption == null  ||  LastDisplayOption.VirtualDrawBounds.Width < 8  ||  LastDisplayOption.VirtualDrawBounds.Height < 8)
                {
                return new PointF(1,1);
                }

            float scale = GetWorldUnitPixelHeightScale();
            return new PointF(scale, scale);
            }

        PointF GetWorldUnitPixel_SphericalView()
            {
            if(LastDisplayOption == null  ||  LastDisplayOption.VirtualDrawBounds.Width < 8  ||  LastDisplayOption.VirtualDrawBounds.Height < 8)
                {
                return new PointF(1,1);
                }

            // The spherical view uses 0.65 times the normal world-units-per-pixel.
            float scale = 0.65f * GetWorldUnitPixelHeightScale();
            return new PointF(scale, scale);
            }

        /// <summary>
        /// Returns pixels per world unit on both axes. The size guard checks VideoFrameBounds,
        /// while the scale itself comes from the virtual draw bounds.
        /// </summary>
        public PointF GetVideoFrameUnitPixel()
            {
            if(LastDisplayOption == null  ||  LastDisplayOption.VideoFrameBounds.Width < 8  ||  LastDisplayOption.VideoFrameBounds.Height < 8)
                {
                return new PointF(1,1);
                }
            float invpixelwidth = 1.0f / GetWorldUnitPixelHeightScale();
            return new PointF(invpixelwidth, invpixelwidth);
            }
            
        public float GetDisplayAspectRatio()
            {
            if(LastDisplayOption == null  ||  LastDisplayOption.VirtualDrawBounds.Width < 8  ||  LastDisplayOption.VirtualDrawBounds.Height < 8)
                {
                return 1;
                }

            // Height over width, so 1920x1080 gives 0.5625; tiny or missing bounds give 1.
            return (float)LastDisplayOption.VirtualDrawBounds.Height / LastDisplayOption.VirtualDrawBounds.Width;
            }

        public void HideCursor()
            {
            Cursor = HiddenCursor;
            }

        public void ShowCursor()
            {
            Cursor = Cursors.Default;
            }
            
        public void ShowCursor(Cursor cr)
            {
            Cursor = cr;
            }

        /// <summary>
        /// Hides the base method with a public wrapper that calls the base ResetCursor.
        /// </summary>
        public new void ResetCursor()
            {
            base.ResetCursor();
            }

        /// <summary>
        /// Draws the frame-step history as orange-red bars on a transparent bitmap. Samples are
        /// averaged in groups of avg_n so the groups fit the width. For example, 1000 samples at
        /// width 200 give avg_n 5 and 200 columns. 100 samples give avg_n 1 and 100 columns, each 2
        /// pixels wide.
        /// </summary>
        public Bitmap CreatePlayingPerformanceImage(Size sz)
            {
            var bmp = new Bitmap(sz.Width, sz.Height, PixelFormat.Format32bppArgb);
            int avg_n = Math.Max(1, mPlaybackFrameStepArray.Length / sz.Width);
            int pc = mPlaybackFrameStepArray.Length / avg_n;
            double dt = (SystemTime - PlaybackSysTime);
            double dt2 = PlaybackRateTime;
            
            using(var g = Graphics.FromImage(bmp))
                {
                g.CompositingQuality = CompositingQuality.HighSpeed;
                g.FillRectangle(Brushes.Transparent, 0, 0, sz.Width, sz.Height);
                using(var brs = new SolidBrush(Color.OrangeRed))
                    {
                    for(int i=0; i<pc; i++)
                        {
                        float v = mPlaybackFrameStepArray[i*avg_n];
                        for(int j=1; j<avg_n; j++)
                            v += mPlaybackFrameStepArray[i*avg_n + j];
                        v /= avg_n;
                        // One is subtracted so a normal step of 1 counts as zero. A bar is drawn
                        // only when the average step is above 2.
                        v = Math.Max(0, v-1);
                        if(v > 1)
                            {
                            int x = i*sz.Width / pc;
                            int x2 = (i+1) * sz.Width / pc;
                            // The bar height is a third of the image height per unit of v, at
                            // least 1 pixel, and it is centered vertically.
                            int h = (int)(sz.Height * v * 0.33f);
                            h = Math.Max(1, h);
                            g.FillRectangle(brs, x, (sz.Height - h)/2, x2 - x, h);
                            }
                        }
                    }
                }
            return bmp;
            }

        /// <summary>
        /// Only with ImageZoomViaDecoder, this pumps messages until DisplayFrameStatus stops being
        /// pending. It returns only once something processed during DoEvents clears the status, and
        /// other event handlers can run inside this loop.
        /// </summary>
        public void WaitForPendingFrame()
            {
            if(ImageZoomViaDecoder)
                {
                while(DisplayFrameStatus.Pending)
                    Application.DoEvents();
                }
            }
            
        public void RefreshAfterTimeSlide()
            {
            // Each call lowers the counter. A refresh happens while it is still at or above zero,
            // or once it drops below -5, which also resets it to 0. Starting from 0, the calls
            // reach -1 through -5 without a refresh, and the sixth call refreshes.
            RefreshAfterTimeSlideEnableCount -= 1;
            if(RefreshAfterTimeSlideEnableCount >= 0 || RefreshAfterTimeSlideEnableCount < -5)
                {
                if(RefreshAfterTimeSlideEnableCount < -5)
                    RefreshAfterTimeSlideEnableCount = 0;
                Refresh();
                }
            }
            
//============================================================================

        }

//============================================================================
}
