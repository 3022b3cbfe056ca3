/*
 * Paints the inpainter's temporal search window on a time ruler around the needle. It draws a
 * checkered strip over the lookup range, clipped to the clip's cut-in and cut-out, plus labels for
 * the distance to each end and a translucent strip and vertical line at every sampled candidate
 * frame. The lookup duration, step and inpainter method are cached from the media service each
 * time its EffectParamModified event fires, and the ruler is then repainted. Nothing is painted
 * during playback, when the duration or step is not positive, or for the photo and average
 * inpainter methods.
 */
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace melveLia.VidInpaintUI
{
  using Medulla = melveLia.MedullaClr.Medulla;
  // Handles duration of 0 :
  //  No points to be displayed.
  //
  // Handles duration > visible range ([timeVisibleStartTime, timeVisibleEndTime]) :
  //  No vertical lines and helper markers at points out of visible range.

  public class TimelineSearchRadiusPainter : TimeRulerControl.ExternalPainterBase
  {
    /// <summary>
    /// Filled from the service editors by the EffectParamModified handler. Both stay zero until the
    /// first event, and while zero nothing is painted.
    /// </summary>
    float LookupDuration = 0f;
    float LookupModulo = 0f;
    Guid InpainterMethod = Guid.Empty;

    void PrvDispose()
    {
      VidInpaintMediaService = null;
    }

    VidInpaintMediaServiceComponent mVidInpaintMediaService = null;
    /// <summary>
    /// The setter moves the EffectParamModified subscription from the old service to the new one,
    /// so at most one service drives this painter; setting null only unsubscribes.
    /// </summary>
    public VidInpaintMediaServiceComponent VidInpaintMediaService
    {
      [DebuggerStepThrough] get { return mVidInpaintMediaService; }
      set
      {
        if (mVidInpaintMediaService != value)
        {
          if (mVidInpaintMediaService != null)
          {
            mVidInpaintMediaService.EffectParamModified -= mVidInpaintMediaService_EffectParamModified;
          }

          mVidInpaintMediaService = value;

          if (mVidInpaintMediaService != null)
          {
            mVidInpaintMediaService.EffectParamModified += mVidInpaintMediaService_EffectParamModified;
          }
        }
      }
    }

    /// <summary>
    /// When the service is not renderable, only the method changes, to the photo method. That stops
    /// painting while the cached duration and step stay as they were.
    /// </summary>
    void mVidInpaintMediaService_EffectParamModified(object sender, EventArgs e) {      
      try
      {
        if (VidInpaintMediaService.Renderable)
        {
          LookupDuration = VidInpaintMediaService.LookupDuration_Editor.GetFLOAT32();
          LookupModulo = VidInpaintMediaService.LookupModulo_Editor.GetFLOAT32();
          InpainterMethod = VidInpaintMediaService.InpainterMethod_Editor.GetGuid();
        }
        else {
          InpainterMethod = VidInpaintParam.VidPaiInpainterMethod_Photo;
        }

        Ruler.Invalidate();
      }
      catch (Exception ex)
      {
        Medulla.DebugException(ex);
      }
    }

    /// <summary>
    /// Uses the playback service's state if there is one, otherwise the media property's; false if
    /// neither exists.
    /// </summary>
    bool Playing
    {
      get
      {
        if (Ruler.PlaybackService != null)
          return Ruler.PlaybackService.Playing;

        if (Ruler.MediaProperty != null)
          return Ruler.MediaProperty.Playing;

        return false;
      }
    }

    public override int MoreHeaderHeight
    {
      get
      {
        return Ruler.HeaderFont != null ? Ruler.HeaderFont.Height : 0;
      }
    }

    /// <summary>
    /// The Point holds a pixel span, not a coordinate: X is the left pixel of the frame containing
    /// t after rounding to frame time, and Y is X plus the frame's pixel width.
    /// </summary>
    private void AddFrameTime(List<Point> frames, double t, int framePixWidth)
    {
      double tFrame = Ruler.RoundToFrameTime(t);

      int iFrameStart = Ruler.TimeToPixelPosition32(tFrame);
      int iFrameEnd = iFrameStart + framePixWidth;

      frames.Add(new Point(iFrameStart, iFrameEnd));
    }


    /// <summary>
    /// When the painter is detached from its ruler, PrvDispose also drops the service subscription.
    /// </summary>
    public override void OnRulerChanged(EventArgs e)
    {
      if (Ruler == null)
        PrvDispose();
    }

    public override void OnDrawTimeCursor(TimeRulerControl.ExPaintEventArgs e)
    {
      if (!Playing && LookupDuration > 0 && LookupModulo > 0f && Ruler.HeaderFont != null && Ruler.MediaProperty != null)
      if (InpainterMethod != VidInpaintParam.VidPaiInpainterMethod_Photo && InpainterMethod != VidInpaintParam.VidPaiInpainterMethod_Average){
        var clippedLevel = Ruler.MediaProperty.ClippedLevel;

        double t = Ruler.NeedleTime;

        double period = 1d / Ruler.FrameRate;

        double tStart = t - LookupDuration;
        double tEnd = t + LookupDuration;

        // Example: needle t = 5s, LookupDuration = 2s, cut-in 0s and cut-out 6s give the window 3s
        // to 6s.
        double tVisibleStart = Math.Max(clippedLevel.CutInTimeCode.Time, tStart);
        double tVisibleEnd = Math.Min(clippedLevel.CutOutTimeCode.Time, tEnd);

        int iStartSearchTime = Ruler.TimeToPixelPosition32(tVisibleStart);
        int iEndSearchTime = Ruler.TimeToPixelPosition32(tVisibleEnd);

        int iFrameStart = Ruler.TimeToPixelPosition32(t);
        int iFrameEnd = Ruler.TimeToPixelPosition32(t + period);
        // Pixel width of one frame at the needle; every candidate span reuses it.
        int iFrameWidth = iFrameEnd - iFrameStart;

        Rectangle boundaryBounds = Ruler.DisplayHoverNeedleBounds;

        int frameHeight = 8;

        int timelinePointTop = boundaryBounds.Y + Ruler.HeaderFont.Height + 4;

        int spikeMiddle = Ruler.DisplayHoverNeedleBounds.Bottom;

        var spikeColor = Color.FromArgb(160, Ruler.NeedleColor);
        var spikeColor2 = Color.FromArgb(80, Ruler.NeedleColor);

        // The step is never shorter than one frame. Example: at 25 fps the period is 0.04s; a
        // modulo of 0.5s samples every 0.5s, and a modulo of 0.01s samples every 0.04s.
        double sampleStep = Math.Max(period, (double)LookupModulo);

        var nonius_Font = Ruler.NoniusFont;

        if (tVisibleStart < tVisibleEnd)
        {
          using (var strip_Brush = new SolidBrush(spikeColor))
          {
            #region Search range
            // An 8 by 8 tile with red top-left and bottom-right quadrants on black; the
            // TextureBrush repeats it to make the checkered search-range bar.
            using (var pattern_Bitmap = new Bitmap(frameHeight, frameHeight, PixelFormat.Format24bppRgb))
            {
              using (var pattern_Graphics = Graphics.FromImage(pattern_Bitmap))
              {
                pattern_Graphics.FillRectangle(Brushes.Black, 0, 0, frameHeight, frameHeight);
                pattern_Graphics.FillRectangle(Brushes.Red, 0, 0, frameHeight / 2, frameHeight / 2);
                pattern_Graphics.FillRectangle(Brushes.Red, frameHeight / 2, frameHeight / 2, frameHeight / 2, frameHeight / 2);
              }

              using (var pattern_Brush = new TextureBrush(pattern_Bitmap))
              {
                e.Graphics.FillRectangle(pattern_Brush, iStartSearchTime, timelinePointTop, iEndSearchTime - iStartSearchTime, frameHeight);
              }
            }
            #endregion


            #region ValueDisplay
            if (nonius_Font != null)
            {
              string format = "{0:0.00}s";
              string sLookupDuration = String.Format(format, LookupDuration);

              SizeF runningTimeTextSize = e.Graphics.MeasureString(sLookupDuration, nonius_Font);

              // Labels are drawn only if twice the measured width of the duration text fits inside
              // the window plus the needle frame.
              if (runningTimeTextSize.Width * 2 < (iEndSearchTime - iStartSearchTime + iFrameWidth))
              {
                using (SolidBrush white_Brush = new SolidBrush(Color.Silver))
                {
                  int fullTimeWidth = (int)runningTimeTextSize.Width;
                  int fullTimeHeight = (int)runningTimeTextSize.Height;
                  int textMargin = 2;

                  int textY = timelinePointTop - fullTimeHeight + textMargin - 1;
                  int fullTimeLeft = 0;

                  // Space left of the needle frame minus the text width; a positive leftover
                  // centres the label in that gap. Example: window starts at pixel 100, needle
                  // frame at 200, text 40 wide: leftover 60, so the label spans 130 to 170.
                  fullTimeLeft = iFrameStart - iStartSearchTime - fullTimeWidth;
                  if (fullTimeLeft > 0)
                  {
                    // The left label shows the clipped distance back to the window start, not
                    // LookupDuration.
                    sLookupDuration = string.Format(format, t - tVisibleStart);
                    fullTimeLeft = iStartSearchTime + fullTimeLeft / 2;
                    e.Graphics.FillRectangle(strip_Brush, fullTimeLeft, textY, fullTimeWidth, fullTimeHeight - textMargin);
                    e.Graphics.DrawString(sLookupDuration, nonius_Font, white_Brush, fullTimeLeft, textY);
                  }

                  fullTimeLeft = iEndSearchTime - iFrameEnd - fullTimeWidth;
                  if (fullTimeLeft > 0)
                  {
                    // The right label shows the distance to the clipped window end, centred
                    // between the end of the needle frame and the window end.
                    sLookupDuration = string.Format(format, tVisibleEnd - t);
                    fullTimeLeft = iFrameEnd + fullTimeLeft / 2;
                    e.Graphics.FillRectangle(strip_Brush, fullTimeLeft, textY, fullTimeWidth, fullTimeHeight - textMargin);
                    e.Graphics.DrawString(sLookupDuration, nonius_Font, white_Brush, fullTimeLeft, textY);
                  }
                }
              }
            }
            #endregion


            var allCandidates = new List<Point>();

            int fontHeight = Ruler.HeaderFont.Height;

            int timelinePointMiddle = timelinePointTop + frameHeight;
            int spikeTop = timelinePointMiddle + fontHeight * 2 / 3;

            #region Draw strip fillings

            // The gradient runs vertically from the stronger to the weaker needle colour over the
            // strip height; tiling repeats it at any x.
            using (var strip_GradientBrush = new LinearGradientBrush(new Rectangle(0, timelinePointMiddle - 1, 8, spikeTop - timelinePointMiddle + 2), spikeColor, spikeColor2, LinearGradientMode.Vertical))
            {
              // Starting below the window ensures this differs from tVisibleStart when no backward
              // sample lands in range.
              double lastSampleTime = tVisibleStart - 1;

              strip_GradientBrush.WrapMode = WrapMode.Tile;

              // Samples walk backwards from one step before the needle, so this part of the list
              // is built in descending order and reversed below. The needle frame itself is never
              // a candidate.
              double t2 = t - sampleStep;

              while (t2 >= tVisibleStart)
              {
                if (t2 <= tVisibleEnd)
                {
                  lastSampleTime = t2;
                  AddFrameTime(allCandidates, t2, iFrameWidth);
                }

                t2 -= sampleStep;
              }

              // The window start gets a span unless a backward sample landed exactly on it.
              if (tVisibleStart != lastSampleTime)
              {
                AddFrameTime(allCandidates, tVisibleStart, iFrameWidth);
              }

              allCandidates.Reverse();

              double t1 = t + sampleStep;

              while (t1 < tVisibleEnd)
              {
                if (t1 >= tVisibleStart)
                {
                  lastSampleTime = t1;
                  AddFrameTime(allCandidates, t1, iFrameWidth);
                }
                t1 += sampleStep;
              }

              // The last frame before the window end is added in the same way, so both window
              // edges get a marker.
              if (tVisibleEnd - period != lastSampleTime)
              {
                AddFrameTime(allCandidates, tVisibleEnd - period, iFrameWidth);
              }

              // Candidates are now in ascending time. A span whose start pixel lies at or before
              // the end of the current run is merged into that run, so each pixel is filled once
              // and overlaps are not darkened by the translucent brush. Every run is at least one
              // pixel wide.
              if (allCandidates.Count > 0)
              {
                int firstCandidateX = allCandidates[0].X;
                int firstCandidateY = allCandidates[0].Y;
                for (int i = 1; i < allCandidates.Count; i++)
                {
                  if (allCandidates[i].X <= firstCandidateY)
                  {
                    firstCandidateY = allCandidates[i].Y; // avoid xor
                  }
                  else
                  {
                    e.Graphics.FillRectangle(strip_GradientBrush, firstCandidateX, timelinePointMiddle, Math.Max(1, firstCandidateY - firstCandidateX), spikeTop - timelinePointMiddle);

                    // paint more visible strips
                    firstCandidateX = allCandidates[i].X;
                    firstCandidateY = allCandidates[i].Y;
                  }
                }

                e.Graphics.FillRectangle(strip_GradientBrush, firstCandidateX, timelinePointMiddle, Math.Max(1, firstCandidateY - firstCandidateX), spikeTop - timelinePointMiddle);
              }
            }
            #endregion


            #region Draw strip outlines
            // spike lines
            using (Pen needleColor_Pen = new Pen(spikeColor))
            {
              e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;

              // Each candidate gets a vertical line at its start pixel, running from the strip
              // down to 4 pixels above the bottom of the hover needle bounds.
              for (int candidate_sri = 0; candidate_sri < allCandidates.Count; candidate_sri++)
              {
                e.Graphics.DrawLine(
                  needleColor_Pen,
                  allCandidates[candidate_sri].X,
                  timelinePointMiddle,
                  allCandidates[candidate_sri].X,
                  spikeMiddle - 4);
              }
            }
            #endregion
          }
        }
      }
    }
  }
}
