/*
 * Draws a set of video formats as nested rectangles that share the top-left padding corner, all
 * scaled by one zoom so the largest screen size fits the client area. A click on a rectangle
 * selects its format and raises SelectedFormatChanged. OnPaintBackground recomputes the resolution
 * extremes and the zoom, then OnPaint draws fields, outlines, a dotted mark for the selection and
 * the optional Text. Field colours run from blue through green to red by format size, with alpha
 * chosen from a state derived from selection and hover. Mouse enter, move and leave drive the
 * tracking state that finds the hovered format and shows its tooltip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

using melveLia.UI.Video;
using ComponentFactory.Krypton.Toolkit;



namespace melveLia.UI.Controls
{
    /// <summary>
    /// Zeichnet verschachtelte Rechtecke auf den verfügbaren Bereich, die jeweils einem Videoformat entsprechen.
    /// 
    /// Bewegt man die Maus über ein Rechteck, werden die Daten des Formats als Tooltip angezeigt.
    /// Per Mausklick wird das Format unter der Maus ausgewählt.
    /// </summary>
    public class VideoFormatAreaControl : UserControl
    {
        /// <summary>
        /// Collection order matters: hit testing returns the first format containing the point, and
        /// fields are painted from last to first.
        /// </summary>
        private VideoFormatCollection mFormats = new VideoFormatCollection();
        private VideoFormat mSelectedFormat;
        /// <summary>
        /// Format currently under the mouse while tracking, or null.
        /// </summary>
        private VideoFormat mTrackingFormat;
        /// <summary>
        /// Control pixels per screen pixel, recomputed on every background paint.
        /// </summary>
        private double Zoom = 1;
        
        /// <summary>
        /// Per-dimension extremes over all formats, used for zoom, text placement and field
        /// colours.
        /// </summary>
        private Size MaximalResolution;
        private Size MinimumResolution;
        
        
        /// <summary>
        /// Filters repeated move events at the same point; (-1,-1) on enter makes the first move
        /// always count.
        /// </summary>
        private Point LastMouseLocation;
        private bool mTracking;
        private string mText;

        private IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
     

        public VideoFormatAreaControl()
        {
            InitializeComponent();
            
            this.Disposed += new EventHandler(VideoFormatAreaControl_Disposed);
            
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            
        }
        
      
      

        private void VideoFormatAreaControl_Disposed(object sender, EventArgs e)
        {
            // Dropping all handlers on disposal releases the subscribers' references.
            SelectedFormatChanged = null; // Avoid memory leaks;
        }
         
        #region SelectedFormatChanged Event
        /// <summary>
        /// Das gewählte Format hat sich geändert
        /// </summary>
        public event EventHandler SelectedFormatChanged;        

        /// <summary>
        /// Das gewählte Format hat sich geändert
        /// </summary>
        /// <param name="e">leer</param>
        public virtual void OnSelectedFormatChanged(EventArgs e)
        {
            if (SelectedFormatChanged != null)
                SelectedFormatChanged(this, e);

        }  
        #endregion
        


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public VideoFormatCollection Formats { get {return mFormats;}}
        public VideoFormat SelectedFormat
        {
            get { return mSelectedFormat; }
            set
            {
                // If the helper reports equal resolution and aspect for the old and new value,
                // nothing changes and no event is raised.
                if (!VideoFormat.EqualResolutionWithAspect(mSelectedFormat, value))
                {
                    mSelectedFormat = value;
                    Invalidate();
                    OnSelectedFormatChanged(EventArgs.Empty);
                }
            }
        }
       
        /// <summary>
        /// Drawn as a translucent caption over the formats; changing it repaints.
        /// </summary>
        public string Text
        {
            get { return mText; }
            set
            {
                if (mText != value)
                {
                    mText = value;
                    Invalidate();
                }
            }
        }

       
        private VideoFormat TrackingFormat
        {
            get { return mTrackingFormat; }
            set
            {
                // Repaints only when the hovered format actually changes.
                if (value != mTrackingFormat)
                {
                    mTrackingFormat = value;
                    Invalidate();
                }
            }
        }
        private bool Tracking
        {
            get { return mTracking; }
            set { 
                // Leaving tracking hides the tooltip; entering it shows nothing until the next
                // mouse move.
                mTracking = value;
                if (!mTracking)
                {
                    toolTip.Active = false;
                }
            }
        }

        private void UpdateTooltip()
        {

            if (Tracking)
            {
                if (TrackingFormat == null)
                {
                    toolTip.Active = false;
                }
                else
                {

                    
                    // Places the tooltip 10 px left of and 32 px below the cursor so it does not
                    // cover the pointer.
                    Point pos = PointToClient(MousePosition);
                    pos.X -= 10;
                    pos.Y += 32;
                    
                    
                    string desc = string.Format("Pixel: {0}, {1}\nPAR: {2}", TrackingFormat.Width, TrackingFormat.Height, TrackingFormat.PixelRatioAspect);

                    toolTip.ToolTipTitle = TrackingFormat.Text;
                    toolTip.Active = true;
                    // int.MaxValue as the duration keeps the tooltip up until it is deactivated.
                    toolTip.Show(desc, this, pos, int.MaxValue);
                    return;

                }

            }
           
            return;
        }

        private void UpdateMaximalResolution()
        {
          
             // Seeds the search: min starts at 16000x16000 and max at 320x200, so the max never
             // drops below 320x200. Width and height are tracked separately; for 720x576 and
             // 1920x1080 the result is min 720x576 and max 1920x1080.
             MinimumResolution = new Size(16000, 16000);
             MaximalResolution = new Size(320, 200);
                               
            foreach (VideoFormat fmt in Formats)
            {
                if (fmt.ScreenWidth > MaximalResolution.Width)
                    MaximalResolution.Width = fmt.ScreenWidth;
                if (fmt.ScreenHeight > MaximalResolution.Height)
                    MaximalResolution.Height = fmt.ScreenHeight;

                if (fmt.ScreenWidth < MinimumResolution.Width)
                    MinimumResolution.Width = fmt.ScreenWidth;
                if (fmt.ScreenHeight < MinimumResolution.Height)
                    MinimumResolution.Height = fmt.ScreenHeight;
            }

            // For the default 257x179 with padding 2 and max 1920x1080: 253/1920 ≈ 0.132 and
            // 175/1080 ≈ 0.162. Taking the smaller, 0.132, makes both the widest and tallest
            // formats fit.
            double xzoom = (double)(Width - Padding.Horizontal) / MaximalResolution.Width;
            double yzoom = (double)(Height - Padding.Vertical) / MaximalResolution.Height;

            Zoom = Math.Min(xzoom, yzoom);

        }

        private Rectangle FormatBounds(VideoFormat fmt)
        {
             Padding pad = Padding;
             // Every rectangle starts at the padding corner, so smaller formats nest inside larger
             // ones; the cast truncates.
             return new Rectangle(pad.Left, pad.Top, (int)(((double)fmt.ScreenWidth) * Zoom), (int)(((double)fmt.ScreenHeight) * Zoom));
            
        }
        private VideoFormat FormatAtLocation(Point p)
        {
            VideoFormat result = null;
            // Because the rectangles nest, a point in a small one also lies in every larger one,
            // so the smallest is found only when the collection lists formats smallest first.
            foreach (VideoFormat fmt in Formats)
            {
               Rectangle ar = FormatBounds(fmt);
                if (ar.Contains(p)) return fmt;
            }
            return result;
        }
        private void DrawBackground(Graphics g, Rectangle bounds, IPalette palette, bool enabled)
        {
            

            // Both gradient stops and the angle come from the Krypton global palette's TextBoxForm
            // style for the current enabled state.
            Color c1 = palette.GetBackColor1(PaletteBackStyle.TextBoxForm, enabled?PaletteState.Normal:PaletteState.Disabled);
           Color c2 = palette.GetBackColor2(PaletteBackStyle.TextBoxForm, enabled ? PaletteState.Normal : PaletteState.Disabled);
            float ang = palette.GetBackColorAngle(PaletteBackStyle.TextBoxForm, enabled ? PaletteState.Normal : PaletteState.Disabled);

            using (Brush b = new LinearGradientBrush(bounds, c1, c2, ang))
            {
                g.FillRectangle(b, bounds);
            }
        }

        private void DrawText( Graphics g, IPalette palette, bool enabled)
        {
            
               if (!string.IsNullOrEmpty(Text))
                     {
                // The text box spans the maximum resolution; the text is centred horizontally and
                // its bottom sits on the box's bottom edge. The font size is Height/10 in integer
                // division, 17 for a height of 179.
                Rectangle bounds = new Rectangle(Padding.Left, Padding.Top, (int)(((double)MaximalResolution.Width) * Zoom), (int)(((double)MaximalResolution.Height) * Zoom));

                var c = palette.GetContentShortTextColor1(PaletteContentStyle.LabelNormalControl, enabled ? PaletteState.Normal : PaletteState.Disabled);

                using (Font font = new Font(FontFamily.GenericSansSerif, Height / 10, FontStyle.Bold))
                {
                    var size = g.MeasureString(Text, font);

                    // Alpha 100 lets the formats show through the caption.
                    using (Brush brush = new SolidBrush(Color.FromArgb(100, c)))
                    {
                        g.DrawString(Text, font,
                                        brush, bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height));
                    }
                }

            }        
      }
        
        /// <summary>
        /// Laps a and b
        /// </summary>
        /// <param name="f">0 means color a only, 1 means color b only, value between means mixing</param>
        /// <returns></returns>
        private Color Lap(Color a, Color b, double f)
        {
             // NaN comes from a 0/0 in FieldColor, for example when all formats have the same
             // size. The factor is clamped to 0..1, so Lap(black, white, 0.5) gives 127 per
             // channel after truncating 127.5.
             if (double.IsNaN(f)) f = 0;
             f = Math.Min(f,1);
             f = Math.Max(f,0);
            return Color.FromArgb(
                (int)(a.A+(b.A-a.A)*f),
                (int)(a.R+(b.R-a.R)*f),
                (int)(a.G+(b.G-a.G)*f),
                (int)(a.B+(b.B-a.B)*f)
                );

        }
        /// <summary>
        /// Returns Disabled when the control is disabled. Otherwise a format matching the selection
        /// by resolution and pixel aspect gets CheckedNormal, the hovered format gets Pressed, and
        /// everything else Normal.
        /// </summary>
        private PaletteState State(VideoFormat fmt, bool hideSelectByTracking)
        {
            var state = PaletteState.Disabled;
            
            if (Enabled)
            {                        		        
                // With hideSelectByTracking set, as for fields, the selection highlight is skipped
                // while the mouse is over the control, so hover colouring takes over; outlines and
                // marks pass false.
                if (!Tracking || !hideSelectByTracking)
                {
                    if  ((SelectedFormat != null) 
                        &&(fmt != null) 
                        && (SelectedFormat.Resolution == fmt.Resolution)
                        && (SelectedFormat.PixelRatioAspect == fmt.PixelRatioAspect))
                        
                        {                            
                        return PaletteState.CheckedNormal;
                       }
                }
                if (Tracking && (mTrackingFormat != null)   
                    && (fmt != null)  
                    && (fmt.Resolution == mTrackingFormat.Resolution)
                    && (fmt.PixelRatioAspect == mTrackingFormat.PixelRatioAspect))
                {                    
                    state = PaletteState.Pressed;                                                                          
                }
                else
                {
                    state = PaletteState.Normal;
                }
            }		
            return state;		
		}

        /// <summary>
        /// Picks a colour by the square root of the pixel area, blending blue to green up to the
        /// midpoint of the smallest and largest values, then green to red.
        /// </summary>
        private Color FieldColor(VideoFormat fmt)
        {
            var c0 = Color.FromArgb(0, 60, 255);
            var c2 = Color.FromArgb(0, 255, 60);
            var c3 = Color.FromArgb(255, 0, 0);
            
            // Example: min 720x576 gives 643 and max 1920x1080 gives 1440, so wmed is 1041. A
            // 1280x720 format gives 960, which falls below wmed, so the factor is
            // (960-643)/(1041-643) ≈ 0.80, mostly green.
            long w = (long)Math.Sqrt(fmt.ScreenHeight * fmt.ScreenWidth);
            long wmin = (long)Math.Sqrt(MinimumResolution.Height * MinimumResolution.Width);
            long wmax = (long)Math.Sqrt(MaximalResolution.Height * MaximalResolution.Width);
            long wmed = (wmax + wmin) / 2;

            if (w > wmed)
            {
                return Lap(c2, c3, (double)(w - wmed) / (wmax - wmed));             
            }
            else
            {
                return Lap(c0, c2, (double)(w - wmin) / (wmed - wmin));             
            }
        }
        private void DrawFormatField(VideoFormat fmt, Graphics g, Rectangle bounds, IPalette palette, bool enabled)
        {
            
            // Hintergrund des Formats in Abhängigkeit vom status (normal, kontrastfarbe, ausgewählt, selektiert)
            Rectangle rect = FormatBounds(fmt);
            
              // Passes true so that hovering replaces the selection highlight in the fill.
              PaletteState state = State(fmt,true);
              Color c0 = FieldColor(fmt);              
              Color c1 = c0, c2 = c0;

              switch (state)
          {
            
              // Alpha rises from Normal (50) through CheckedNormal (200/220) to Pressed (240/250),
              // each with a lighter second stop blended toward white.
              case (PaletteState.Normal):
                    c1 = Color.FromArgb(50, c0);
                    c2 = Color.FromArgb(50, Lap(c0, Color.White, 0.2));
                    
                    break;
              case (PaletteState.CheckedNormal):
                    c1 = Color.FromArgb(200, c0);
                    c2 = Color.FromArgb(220, Lap(c0, Color.White,0.6));
                   
                    break;
              case (PaletteState.Pressed):
                    c1 = Color.FromArgb(240, c0);
                    c2 = Color.FromArgb(250, Lap(c0, Color.White, 0.4));
                    
                    break;
              // Disabled and Tracking keep both stops at the opaque field colour.
              case (PaletteState.Disabled): // nothing special
                    break;                 
              case (PaletteState.Tracking): // nothing special
                    break;  

                    
    }      
                   // Fills diagonally at a 50-degree gradient angle; translucent fills of nested
                   // fields add up where they overlap.
                   using (Brush b = new LinearGradientBrush(rect, c1, c2, 50))
                   {
                       g.FillRectangle(b, rect);
                    }
      }

        private void DrawFormatLines(VideoFormat fmt, Graphics g, Rectangle bounds, IPalette palette, bool enabled)
        {
            PaletteState state = State(fmt,false);
            // The selected format gets no thin outline, because DrawFormatMarks draws a dotted one
            // for it instead.
            if (state == PaletteState.CheckedNormal) return;

            Rectangle rect = FormatBounds(fmt);

            Color c1 = palette.GetBackColor1(PaletteBackStyle.Control, state);
            using (Pen pen = new Pen(Color.FromArgb(100,c1)))
            {
                g.DrawRectangle(pen, rect);
            }
        }

        private void DrawFormatMarks(VideoFormat fmt, Graphics g, Rectangle bounds, IPalette palette, bool enabled)
        {
            if (fmt != null)
            {
                PaletteState state = State(fmt,false);
                Rectangle rect = FormatBounds(fmt);
                Color c1 = palette.GetBackColor1(PaletteBackStyle.Control, state);
                // A 3 px dotted outline in the palette colour for the format's state.
                using (Pen pen = new Pen(c1, 3))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, rect);
                }
            }
        }

       
        private void DrawFormats(Graphics g, Rectangle bounds, IPalette palette, bool enabled)
        {
            // Painted last to first, so earlier formats land on top; with smallest-first order the
            // small fields stay visible over the large ones.
            int i = Formats.Count;
            while (--i >= 0)            
                DrawFormatField(Formats[i], g, bounds, palette,enabled);

            foreach (VideoFormat fmt in Formats) DrawFormatLines(fmt, g, bounds, palette, enabled);
            // The selection mark goes on top of everything; a null selection draws nothing.
            DrawFormatMarks(this.SelectedFormat, g, bounds,palette, enabled);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            GraphicsState state = e.Graphics.Save();
            // The extremes and zoom are computed here because the background is painted before
            // OnPaint, which relies on them.
            UpdateMaximalResolution();
            try
            {
                IPalette palette = KryptonManager.GetPaletteForMode(PaletteMode.Global);
                DrawBackground(e.Graphics, ClientRectangle, palette,this.Enabled);            
            }
            finally
            {
                e.Graphics.Restore(state);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsState state = e.Graphics.Save();
            try
            {
                IPalette palette = KryptonManager.GetPaletteForMode(PaletteMode.Global);
                // Anti-aliasing applies to the format drawing; the text hint is set just before
                // the caption.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                DrawFormats(e.Graphics, ClientRectangle, palette, this.Enabled);
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                DrawText(e.Graphics, palette, this.Enabled);
            }
            finally
            {
                e.Graphics.Restore(state);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Resets the last location so the first move after entering always updates tracking.
            LastMouseLocation = new Point(-1, -1);
            Tracking = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            Tracking = false;
            Invalidate();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Skips move events that repeat the same location.
            if (LastMouseLocation != e.Location)
            {
                LastMouseLocation = e.Location;
                if (Tracking)
                {
                    TrackingFormat = FormatAtLocation(e.Location);
                    UpdateTooltip();
                }
                
                
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            toolTip.Active = false;
            // Clearing the field directly skips the repaint that TrackingFormat would trigger; the
            // tooltip is hidden either way.
            mTrackingFormat = null;
            VideoFormat fmt = FormatAtLocation(e.Location);
            // A click outside all rectangles keeps the current selection.
            if (fmt != null)
            {
                SelectedFormat = fmt;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltip lives in components and is disposed with them; ShowAlways lets it show even
        /// when the form is not active.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            this.toolTip.ToolTipTitle = "Text";
            // 
            // VideoFormatAreaControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "VideoFormatAreaControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(257, 179);
            this.ResumeLayout(false);
        }
     }
}
