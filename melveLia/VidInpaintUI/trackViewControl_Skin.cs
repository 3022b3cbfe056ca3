/*
 * Draws every part of the timeline with GDI+: tracks with visibility gaps, hatched kernels,
 * keyframe markers, selection, hover and marked outlines, the tracking ready band, keyframe
 * diamonds and the edge knobs. Colors are derived from the track color with Mul and Leap, and
 * group or member tracks get a bricked outline built by ConturPolygon. All members are static, so
 * the colors, pens and brushes are shared by every control instance; TrackSEFgColor is the one
 * value set from outside, by OnPaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
    static internal class Skin
    {
#region |   Colors   |
      public static Color DefaultTrackColor = Color.PaleGreen;
      
      static Color TrackBgColor = Color.DimGray;
      
      public static Color TrackSEFgColor = Color.LightCoral;
      
      static Color KeyframeSelectedBgColor = Color.Yellow;
      
      /// <summary>
      /// Alpha 100 of 255 makes unselected keyframes translucent.
      /// </summary>
      static Color KeyframeBgColor =  Color.FromArgb( 100, Color.Silver);
      
      static Color KeyframeSelectedFgColor = Color.Black;
      
      static Color KeyframeFgColor =  Color.FromArgb( 40, 40, 40);
      
      static Color HoverColor = Color.FromArgb( 170, Color.Red);
      
      static Color EditingFgColor = Color.FromArgb( 200, Color.Cyan);
      
      static Color EditingShadowColor = Color.FromArgb( 140, Color.DimGray);
      
      static Color EditingLockedColor = Color.FromArgb( 140, Color.Brown);
      
      static Color TrackingReadyRangeColor = Color.FromArgb( 255, Color.PaleGreen);

      static Color SelectColor = Color.Yellow;
#endregion
#region |   Pen / Brush setup   |
      static int HoverLineWidth = 2;

      /// <summary>
      /// These brushes and pens are created once and reused; the ones made inside drawing calls are
      /// disposed through using.
      /// </summary>
      static Brush KeyframeSelectedBgColorBrush = new SolidBrush( KeyframeSelectedBgColor);
      
      static Brush KeyframeBgColorBrush = new SolidBrush( KeyframeBgColor);
      
      static Pen KeyframeSelectedFgColorPen = new Pen( KeyframeSelectedFgColor);
      
      static Pen KeyframeFgColorPen = new Pen( KeyframeFgColor);
#endregion
#region |   Color functions   |
      /// <summary>
      /// Linear blend from a to b per channel, alpha included; Leap(black, white, 0.5f) gives gray
      /// 127 because the cast truncates.
      /// </summary>
      internal static Color Leap( Color a, Color b, float proc)
      {
        return Color.FromArgb( (int)(a.A + (b.A - a.A) * proc), 
                              (int)(a.R + (b.R - a.R) * proc), 
                              (int)(a.G + (b.G - a.G) * proc), 
                              (int)(a.B + (b.B - a.B) * proc));
      }
      
      /// <summary>
      /// Scales the color channels and keeps alpha; results above 255 are capped, so 200 × 1.5
      /// gives 255.
      /// </summary>
      internal static Color Mul( Color a, float proc)
      {
        return Color.FromArgb( (int)a.A, 
                              (int)Math.Min( 255, a.R * proc), 
                              (int)Math.Min( 255, a.G * proc), 
                              (int)Math.Min( 255, a.B * proc));
      }
#endregion
#region |   Helpers   |
      /// <summary>
      /// The values act as bits: 1 is top bricks, 2 is bottom bricks and 3 is both.
      /// </summary>
      public enum ConturType { None = 0, TopBriks = 1, BottomBriks = 2, BothBriks = 3 };
      /// <summary>
      /// Builds an outline for a track rectangle in pixels. Plain rectangles give four corners;
      /// brick styles give a crenellated top, bottom or both. Returns null when the rectangle lies
      /// fully outside bounds.
      /// </summary>
      static Point[] ConturPolygon( Rectangle bounds, int left, int top, int width, int height, ConturType contur)
      {
        int     r;
        int     i;

        int trackTop = top;
        int right = left + width;
        int bottom = top + height;

        if( bottom < bounds.Top || 
            top > bounds .Bottom ||
            right < bounds.Left ||
            left > bounds.Right)
        {
          return null;
        }

        if( (contur == ConturType.BottomBriks) || 
            (contur == ConturType.TopBriks) || 
            (contur == ConturType.BothBriks))
        {
          // Rounds top down to an even pixel.
          top &= ~(1);
          bool first = contur == ConturType.TopBriks || contur == ConturType.BothBriks;
          bool last = contur == ConturType.BottomBriks || contur == ConturType.BothBriks;
          // Bricks are at least 16 pixels wide and 3 high; a 16-pixel row gives width 16 and
          // height 5.
          int briksWidth = Math.Max( 16, height * 3 / 4);
          int briksHeight = Math.Max( 3, height / 3);
          int topFirst = top - briksHeight;
          int topLast = top - briksHeight + height;

          List<Point> p = new List<Point>();

          int[] mark = new int[2];
          // Brick indices count from x = 0, so bricks line up across tracks whatever their start.
          int bricksLeft = left / briksWidth;
          int bricksRight = right / briksWidth;

          if( first)
          {
            // combets at the top  
            r = TrackPitch - TrackHeight;
            // The edge alternates between two heights by brick index parity; the top bricks rise
            // into the gap between rows, and r holds that gap.
            mark[0] = trackTop - r;
            mark[1] = topFirst - r;
            i = bricksLeft;
            p.Add( new Point( left, mark[i&1]));
            while( i <= bricksRight)
            {
              r = Math.Max( left, i * briksWidth);
              p.Add( new Point( r, mark[i&1]));
              ++i;
              p.Add( new Point( r, mark[i&1]));
            }
            p.Add( new Point( right, mark[ i & 1]));
          }
          else
          {
            p.Add( new Point( left, trackTop));
            p.Add( new Point( right, trackTop));
          }
          if(last)
          {
            // combets at bottom
            mark[0] = topLast;
            // The bottom alternates between the row bottom and a line one brick height higher,
            // walking right to left so the polygon closes in order.
            mark[1] = bottom;
            i = bricksRight;
            p.Add( new Point( right, mark[i&1]));
            while( i >= bricksLeft)
            {
              r = Math.Max( left, i * briksWidth);
              p.Add( new Point( r, mark[i&1]));
              --i;
              p.Add( new Point( r, mark[i&1]));
            }
            p.Add( new Point( left, mark[i & 1]));
          }
          else
          {
            // line at the bottom
            p.Add( new Point( right, bottom));
            p.Add( new Point( left, bottom));
          }

          return p.ToArray();
        }
        else
        {
          return new Point[]    
          {
            new Point( left, top),
            new Point( right, top),
            new Point( right, bottom),
            new Point( left, bottom)
          };
        }
      }
     
      static Point[] ConturPolygon( RectangleF bounds, float left, float top, float width, float height, ConturType contur)
      {
        // Truncates every value to int and reuses the integer version.
        return ConturPolygon( new Rectangle( (int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height), (int)left, (int)top, (int)width, (int)height, contur);
      }
#endregion
#region |   Polygon Drawing Functions   |      
      /// <summary>
      /// Triangle pointing up, with its apex at x, y.
      /// </summary>
      static void FillUpperTriangle( Graphics g, Brush brush, int x, int y, int size)
      {
        Point[] p = {   
            new Point( x, y),
            new Point( x + size/2, y + size),
            new Point( x - size/2, y + size)
            };
          g.FillPolygon( brush, p);   
      }

      /// <summary>
      /// Triangle pointing down, with its tip at x, y.
      /// </summary>
      static void FillLowerTriangle( Graphics g, Brush brush , int x, int y, int size)
      {
        Point[] p = {   
            new Point( x - size/2, y - size + 1),
            new Point( x + size/2, y - size + 1),
            new Point( x, y)
          };
        g.FillPolygon( brush, p);    
      }

      /// <summary>
      /// Diamond of the given size centered on x, y.
      /// </summary>
      static void FillRaute( Graphics g, Brush brush, int x, int y, int size)
      {
        int s2 = size /2;
        Point[] p = { 
            new Point( x, y - s2),
            new Point( x + s2, y),
            new Point( x, y + s2),
            new Point( x - s2, y),
            new Point( x, y - s2)
          };
        g.FillPolygon( brush, p); 
      }

      static void DrawRaute( Graphics g, Pen p, int x, int y, int size)
      {
        int s2 = size / 2;
        Point[] pt = {    
            new Point( x, y - s2),
            new Point( x + s2, y),
            new Point( x, y + s2),
            new Point( x - s2, y),
            new Point( x, y - s2)
          };
        g.DrawPolygon( p, pt); 
      }
#endregion
#region |    Rectangle Drawing Functions     |

      static void DrawRectangle( Graphics g, Pen pen, float left, float top, float width, float height, ConturType contur)
      {
        // Only the three brick styles use a polygon, clipped against the visible clip area;
        // anything else draws a plain rectangle.
        if( (contur == ConturType.None) || 
            (contur != ConturType.BottomBriks) && 
            (contur != ConturType.TopBriks) && 
            (contur != ConturType.BothBriks))
        {
          g.DrawRectangle( pen, left, top, width, height);
        }
        else
        {
          Point[] p = ConturPolygon( g.VisibleClipBounds, left, top, width, height, contur);
          if( p != null)
            g.DrawPolygon( pen, p);
        }
      }

      static void FillRectangle( Graphics g, Brush brush, float left, float top, float width, float height, ConturType contur)
      {
        if( (contur == ConturType.None) || 
            (contur != ConturType.BottomBriks) && 
            (contur != ConturType.TopBriks) && 
            (contur != ConturType.BothBriks))
        {
          g.FillRectangle( brush, left, top, width, height);
        }
        else
        {
          Point[] p = ConturPolygon( g.VisibleClipBounds, left, top, width, height, contur);
          if( p != null)
            g.FillPolygon( brush, p);
        }
      }

      static void FillRectangle( Graphics g, Brush brush, float left, float top, float width, float height, VisibleLocation[] vl, ConturType contur)
      {
        // With one location or none, the whole rectangle is filled.
        if( vl == null || vl.Length <= 1)
        {
          FillRectangle( g, brush, left, top, width, height, contur);
        }
        else
        {
          // Walks the locations in order. A switch to hidden fills from the last visible start to
          // that x, a switch to visible records the new start, and a trailing visible run fills to
          // the right edge. Across 0–100 with visible at 10 and hidden at 50, 0–50 is filled,
          // because the first run starts at the left edge.
          float right = left + width;
          bool m = vl[0].Visible;
          float start = float.MinValue;
          for( int n = 0; n < vl.Length; ++n)
          {
            if( m != vl[n].Visible)
            {
              if( !vl[n].Visible)
              {
                float fillLeft = start;
                float fillRight = vl[n].XPixelLocation;
                if( fillLeft < left)
                  fillLeft = left;
                if( fillRight > right)
                  fillRight = right;
                if( fillLeft < fillRight)
                  FillRectangle( g, brush, fillLeft, top, fillRight - fillLeft, height, contur);
              }
              if( !m)
                start = vl[n].XPixelLocation;
              m = vl[n].Visible;
            }
          }
          if( m)
          {
            float fillLeft = start;
            float fillRight = right;
            if( fillLeft < left)
              fillLeft = left;
            if( fillLeft < fillRight)
              FillRectangle( g, brush, fillLeft, top, fillRight - fillLeft, height, contur);
          }
        }
      }

      static void FillRectangle( Graphics g, Brush brush, RectangleF rect, VisibleLocation[] vl, ConturType contur)
      {
        FillRectangle( g, brush, rect.Left, rect.Top, rect.Width, rect.Height, vl, contur);
      }
#endregion
#region |   Track Drawing   |
#region    |   Track One At Screen   |
      /// <summary>
      /// Draws one track in rect, after limiting rect to the visible clip widened by 16 pixels.
      /// TrackBob passes the VisibleDsc markers as visibleKeyframes and the keyframe time codes as
      /// simpleKeyframes. Layers in order: body, kernel hatch, simple keyframe columns, visibility
      /// triangles, selection or marked outline, selected keyframe diamonds, hover outline.
      /// </summary>
      public static void DrawTrack( Graphics g, RectangleF rect, double pixelPerFrame, RectangleF kernelRect, VisibleLocation[] visibleKeyframes, VisibleLocation[] simpleKeyframes, Color trackColor, ConturType contur, bool kernelVisible, bool hover, bool enabled, bool selected, bool editing, bool marked, bool locked)
      {
        RectangleF clipBounds = g.VisibleClipBounds;
        clipBounds.Inflate( 16, 0);
        rect.Intersect( clipBounds);
        if( rect.Width <= 0 || rect.Height <= 0)
          return;

        kernelRect.Intersect( clipBounds);
        
        int left = (int)clipBounds.Left;
        int right = (int)clipBounds.Right;
        bool isSE = simpleKeyframes != null && simpleKeyframes.Length > 0;

        Color bgColor = trackColor;
        Color fgColor = trackColor;
        
        g.SmoothingMode = SmoothingMode.HighSpeed;

        // Background
        float factor;
        // Selected tracks are drawn brighter; locked tracks use a zigzag hatch on black.
        if( locked)
          factor = selected ? 0.95f : 0.7f;
        else
          factor = selected ? 0.9f : 0.6f;

        fgColor = Skin.Mul( trackColor, factor);

        if( locked)
        {
          using( Brush brush = new HatchBrush( HatchStyle.ZigZag, fgColor, Color.Black))
            FillRectangle( g, brush, rect, visibleKeyframes, contur);
        }
        else
        { 
          if( editing)
          {
            // Editing first fills the whole rect, gaps included, with the track color at alpha 80.
            using( Brush brush = new SolidBrush( Color.FromArgb( 80, trackColor)))
              g.FillRectangle( brush, rect);
          }
          using( Brush brush = new SolidBrush( fgColor))
            FillRectangle( g, brush, rect, visibleKeyframes, contur);

          if( kernelVisible)
          {
            Color hatchKernelFg = Skin.Mul( trackColor, selected ? 0.6f : 0.4f);
            using( Brush brush = new HatchBrush( HatchStyle.DiagonalCross, hatchKernelFg, Color.Transparent))
            {
              float inKernelLeft = rect.Left;
              // Hatches the body left of the kernel and right of it and leaves the kernel plain;
              // Max keeps each part from starting before the body.
              float inKernelRight = Math.Max( rect.Left, kernelRect.Left);
              float outKernelLeft = Math.Max( rect.Left, kernelRect.Right);
              float outKernelRight = rect.Right;
              FillRectangle( g, brush, inKernelLeft, rect.Top, inKernelRight - inKernelLeft, rect.Height, visibleKeyframes, contur);
              FillRectangle( g, brush, outKernelLeft, rect.Top, outKernelRight - outKernelLeft, rect.Height, visibleKeyframes, contur);
            }
          }
        }

        if( isSE)
        {
          int top = (int)rect.Top;
          int height = (int)rect.Height;
          int pixPF = (int)pixelPerFrame;
          
          bgColor = Skin.Mul( Color.DarkCyan, 0.6f);

          using( Brush brush = new SolidBrush( bgColor))
          {
            // Columns are skipped when a frame is 0.1 pixel wide or less; otherwise each column is
            // at least 2 pixels wide.
            if( pixelPerFrame > 0.1f)
            { 
              int pixW = Math.Max( pixPF, 2);
              for( int n = 0; n < simpleKeyframes.Length; ++n)
              {
                int left2 = (int)simpleKeyframes[n].XPixelLocation;
               g.FillRectangle( brush, left2, top, pixW, height);
              }
            }
          }
        }

        if( visibleKeyframes != null)
        {
          // Black keyframes
          fgColor = Skin.Leap( trackColor, Color.White, 0.8f);
          fgColor = Skin.Mul( fgColor, selected ? 1.0f : 0.6f);

          using( Brush brush = new SolidBrush( fgColor))
          {
            // The triangle width is 30 percent of the height, made odd by setting the low bit;
            // height 16 gives 4, which becomes 5.
            int cw = (int)(rect.Height * 0.3f) | 1;
            int top = (int)rect.Top - 1;
            int bottom =(int)rect.Bottom;
            
            for( int n = 0; n < visibleKeyframes.Length; ++n)
            {
              int x = (int)visibleKeyframes[n].XPixelLocation;
              if( x >= left && x <= right)
              {
                // Visible markers point up from the top edge; hidden ones point down to the bottom
                // edge.
                if( visibleKeyframes[n].Visible)
                  Skin.FillUpperTriangle( g, brush, x, top, cw);
                else
                  Skin.FillLowerTriangle( g, brush, x, bottom, cw);
              }
            }
          }
        }

        // Highlight selection
        bool drawed = false;
        if( selected || editing ) 
        {
          bgColor = Skin.Leap( trackColor, SelectColor, 0.9f);
          fgColor = Color.FromArgb( 220, bgColor);
          
          using( Pen pen = new Pen( fgColor, 2))
          {
            // The outline is dotted when locked, dashed when only selected and solid while
            // editing.
            if( locked)
              pen.DashStyle = DashStyle.Dot;
            else if( !editing)
              pen.DashStyle = DashStyle.Dash;

            DrawRectangle( g, pen, rect.X, rect.Y, rect.Width - 1, rect.Height, contur);
            drawed = true;
          }
        }
        else if( marked )
        {
          using( Pen pen = new Pen( Color.FromArgb( 200, trackColor), 2))
          { 
            DrawRectangle( g, pen, rect.X, rect.Y, rect.Width - 1, rect.Height, contur);
            drawed = true;
          }
        }
        
        if( isSE && selected)
        { 
          int top = (int)rect.Top;
          int height = (int)rect.Height;
          int pixelWidth = (int)pixelPerFrame;
          int lastX = Int32.MinValue;
          // A diamond is skipped when it would overlap the previous one; lastX moves past the
          // right tip of each diamond drawn.
          int size = MosaicKeyframeSize;

          bgColor = Color.Silver;
          using( Pen imgColor = new Pen( Color.FromArgb( 190, bgColor)))
          using( Brush fillColor = new SolidBrush( bgColor))
          {
            for( int n = 0; n < simpleKeyframes.Length; ++n)
            {
              int x = (int)(simpleKeyframes[n].XPixelLocation);
              x += pixelWidth / 2;
            
              if( x > lastX)
              {
                int y = top;
                
                g.DrawLine( imgColor, x, top, x, top + height);
                FillRaute( g, fillColor, x, y, size);
                DrawRaute( g, Pens.Black, x, y, size);

                lastX = x + size/2;
              }
            }
          }
        }
        
        if( hover)
        {
          using( Pen p = new Pen( HoverColor, HoverLineWidth))
          { 
            DrawRectangle( g, p, rect.X, rect.Y, rect.Width, rect.Height, contur);
            drawed = true;
          }
        }

        // Bricked tracks get a black outline when no other outline was drawn.
        if( !drawed && contur != ConturType.None)
        {
          // Black if nothing is visible
          DrawRectangle( g, Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height, contur);
        }
      }

      /// <summary>
      /// Fills the middle half of the row height in the ready color; nothing is drawn while
      /// editing.
      /// </summary>
      public static void DrawTrack_Tracking( Graphics g, RectangleF rect, Color trackColor, bool hover, bool enabled, bool selected, bool editing, bool marked)
      {
        RectangleF clipBounds = g.VisibleClipBounds;
        clipBounds.Inflate( 16, 0);
        rect.Intersect( clipBounds);
        rect.Y += rect.Height / 4;
        rect.Height /= 2;

        if( !editing)
        {
          using( Brush brush = new SolidBrush( Mul( TrackingReadyRangeColor, selected ? 0.85f : 0.4f)))
            g.FillRectangle( brush, rect);
        }
      }
#endregion
#region    |   Keyframes   |
      /// <summary>
      /// Diamond around center; the editing look fills one pixel up and left and draws the outline
      /// at the original place.
      /// </summary>
      public static void DrawKeyframe( Graphics g, PointF center, bool selected, bool hover, bool enabled, bool editing)
      {
        int x = (int)center.X;
        int y = (int)center.Y;
        Point[] p = {   
            new Point( x - TrackViewControl.KeyframeWidth/2, y),
            new Point( x, y - TrackViewControl.KeyframeHeight/2),
            new Point( x + TrackViewControl.KeyframeWidth/2, y),
            new Point( x, y + TrackViewControl.KeyframeHeight/2),
            new Point( x - TrackViewControl.KeyframeWidth/2, y)
            };

        g.SmoothingMode = SmoothingMode.HighSpeed;

        if( editing)
        { 
          g.TranslateTransform( -1, -1);
          using( Brush brush = new SolidBrush( EditingFgColor))
            g.FillPolygon( brush, p);
          
          // Translating back restores the Graphics transform for later drawing.
          g.TranslateTransform( 1, 1);
          using( Pen pen = new Pen( EditingShadowColor))
            g.DrawPolygon( pen, p);
        }
        else
        { 
          // Fill triangle
          g.FillPolygon( selected ? KeyframeSelectedBgColorBrush : KeyframeBgColorBrush, p);

          // Outline
          g.DrawPolygon( selected ? KeyframeSelectedFgColorPen : KeyframeFgColorPen, p);

          // Hover
          if( hover)
          {
            using( Pen p2 = new Pen( HoverColor, HoverLineWidth))
              g.DrawPolygon( p2, p);
          }
        }
      }
#endregion
      /// <summary>
      /// A block with one slanted top corner: the start knob's top-left corner and the end knob's
      /// top-right corner are cut in by a quarter of the height. Editing uses the editing color;
      /// otherwise the shared knob color is used, darkened to 70 percent unless hovered.
      /// </summary>
      public static void DrawTrackSEKnob( Graphics g, RectangleF rect, bool selected, bool hover, bool enabled, bool editing, HitType type)
      { 
        Color fillColor;
        RectangleF clipBounds = g.VisibleClipBounds;
        clipBounds.Inflate( 16, 0);
        rect.Intersect( clipBounds);

        if( rect.Width <= 0 || rect.Height <= 0)
          return;

        if( editing)
          fillColor = EditingFgColor;
        else
        {
          fillColor = TrackSEFgColor;
          if( !hover)
            fillColor = Mul( fillColor, 0.7f);
        }

        // fat spear
        float left = rect.X;
        float top = rect.Y;
        float right = rect.Right;
        float bottom = rect.Bottom;
        float sw = rect.Height / 4;

        bool flipped = type == HitType.TrackStart;
        float skewLeft = type == HitType.TrackStart ? sw : 0;
        float skewRight = flipped ? 0 : -sw;

        PointF[] p = {  
                      new PointF( left + skewLeft, top),
                      new PointF( right + skewRight, top),
                      new PointF( right, top + sw*2),
                      new PointF( right, bottom),
                      new PointF( left, bottom),
                      new PointF( left, top + sw*2)
                      };
        
        using( Brush brush = new SolidBrush( fillColor))
          g.FillPolygon( brush, p);
      }
#endregion
    }
  }
}
