/*
 * Renders video frames for the control: it works out where a frame goes inside the padded client
 * area, paints a single still frame on the UI side, and runs the playback loop that paints queued
 * frames on time. PaintFrameSync paints through DirectX (SmartGraphics.DXG), a GDI device context,
 * or the FrameToBitmap/DrawBitmap hooks, and stores the geometry it used in LastDisplayOption.
 * PlaybackTriggerThreadFunc takes PlayFrames from the head of the queue, waits until each one is
 * due, and paints it through PaintFrameSyncThread. PaintFrameSyncThread then moves the handled
 * frames into DelPlayFrames. Both PlayFrames and DelPlayFrames are only touched while holding the
 * CS lock, and the loop also updates the running playback statistics fields and
 * mPlaybackFrameStep.
 */
using melveLia.MedullaClr;
using melveLia.MedullaClr.ContainerClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using AppKeyCodeHandlerResult = melveLia.MedullaClr.MediaClr.Service.AppKeyCodeHandlerResult;
using System.Xml.Linq;
using System.Security;
using static melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl : UserControl, ISupportInitialize, IAppKeyCodeHandler
    {
        /// <summary>
        /// Paints one queued playback frame to the DirectX target if one is given, otherwise to the
        /// HDC, and returns true only when a blit was actually issued. A blit needs a non-null
        /// frame, a usable target, readable frame info and skipBlt false. Whether or not anything
        /// was drawn, the frame is tracked in the frame-number statistics, appended to UglyFrames
        /// and, together with anything already in that list, taken out of PlayFrames.
        /// </summary>
        private bool PaintFrameSyncThread(MediaDXGraphicsClr dxg, IntPtr HDC, PlayFrame displayFrame, List<PlayFrame> UglyFrames, bool skipBlt, ref DisplayOption displayOption, out TimeCode paintedTimeCode)
        {
            bool painted = false;
            paintedTimeCode = TimeCode.Disabled;

            if (displayFrame != null)
            {
                // The timecode is reported back even when nothing gets drawn, so the caller can
                // still tell which frame was handled.
                paintedTimeCode = displayFrame.TimeCode;
                if (HDC != IntPtr.Zero || dxg != null)
                {
                    VideoFrameInfo vidInf = MedullaMedia.GetVideoFrameInfo(displayFrame.Frame);

                    if (vidInf != null)
                    {
                        // Geometry is based on the playback stream info at scale 1.0, because the
                        // decoded frame is expected at its native playback size.
                        DisplayOption displayOpt = GetDisplayOption(PlaybackVideoInfo, vidInf, 1.0f);

                        int diffw = displayOpt.DrawBounds.Width - vidInf.Size.Width;
                        int diffh = displayOpt.DrawBounds.Height - vidInf.Size.Height;
                        // Snaps the draw size back to the frame's own size when they differ by 4
                        // px or less, so the blit is 1:1 and not scaled, and keeps it centred.
                        // Example: bounds 1922x1082 for a 1920x1080 frame gives diffw = diffh = 2,
                        // so the size becomes 1920x1080 and X and Y each move by 1.
                        if (Math.Abs(diffw) <= 4 && Math.Abs(diffh) <= 4)
                        {
                            displayOpt.DrawBounds.Width -= diffw;
                            displayOpt.DrawBounds.Height -= diffh;
                            displayOpt.DrawBounds.X += diffw / 2;
                            displayOpt.DrawBounds.Y += diffh / 2;
                        }

                        double bltStartT = SystemTime;

                        // A skipped blit pulls the average toward 0.01 as if the blit had cost 10
                        // ms. This lets the average fall below the skip threshold so that later
                        // frames are blitted again. Example: an average of 0.05 becomes (0.35 +
                        // 0.01) / 8 = 0.045.
                        if (skipBlt)
                        {
                            // Stats for skiped un-used Frame
                            PlaybackAvgDisplayFrameTime = (PlaybackAvgDisplayFrameTime * 7 + 0.01) / 8;
                        }
                        else
                        {
                            painted = true;
                            if (dxg != null)
                            {
                                dxg.DrawBitmap(displayFrame.Frame, DisplayFieldType, displayOpt.DrawBounds);
                                DrawDxOverlayGrid(dxg, displayOpt.DrawBounds);
                            }
                            else
                            {
                                MedullaMedia.DrawBitmap(displayFrame.Frame, DisplayFieldType, HDC, displayOpt.DrawBounds);
                            }

                            // Stats
                            PlaybackPredDisplayFrameTime = PlaybackCurrDisplayFrameTime;
                            // Keeps the start time of the previous blit and of this one; their
                            // difference is the frame-to-frame interval written to the verbose log
                            // below.
                            PlaybackCurrDisplayFrameTime = bltStartT;

                            bltStartT = SystemTime - bltStartT;

                            // Exponential moving average with weight 1/8 for the newest blit.
                            // Example: an average of 0.02 and a blit of 0.04 give (0.14 + 0.04) /
                            // 8 = 0.0225.
                            PlaybackAvgDisplayFrameTime = (PlaybackAvgDisplayFrameTime * 7 + bltStartT) / 8;
                        }

                        // The caller's display option is only replaced when frame info was
                        // available, so it can stay null for this iteration.
                        displayOption = displayOpt;
                    }
                }

                // Frame-number tracking runs even when there was no drawing target or no frame
                // info.
                PlaybackPredDisplayFrameNumber = PlaybackCurrDisplayFrameNumber;
                PlaybackCurrDisplayFrameNumber = displayFrame.TimeCode.FrameNumber;

                if (displayFrame != null)
                {
                    // Every handled frame is queued for retirement, painted or not, so it cannot
                    // be dequeued and shown again.
                    UglyFrames.Add(displayFrame);
                }

                PlaybackDisplayPFrame = displayFrame;

                if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.DrawBitmap) == VerboseFlagsType.DrawBitmap)
                {
                    Medulla.VerboseWriteLine("+++ PaintFrameSyncThread Paint: " + PlaybackSmpteTimeCodeTextFromTime(paintedTimeCode) + "  FrameElaps:" + Math.Round(PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime, 4));
                }
            }
            // Runs even when displayFrame is null, so frames left in UglyFrames from an earlier
            // call are still retired.
            if (UglyFrames.Count > 0)
            {
                // PlayFrames and DelPlayFrames are shared with other code that takes CS, so both
                // changes happen together under the lock.
                lock (CS)
                {
                    foreach (PlayFrame frm in UglyFrames)
                    {
                        if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.RemoveUglyFrame) == VerboseFlagsType.RemoveUglyFrame)
                        {
                            Medulla.VerboseWriteLine("PaintFrameSyncThread Remove UglyFrame: " + PlaybackSmpteTimeCodeTextFromTime(frm.TimeCode));
                        }
                        // Retired frames go to DelPlayFrames rather than being disposed here; this
                        // method does no disposal of its own.
                        DelPlayFrames.Add(frm);
                        PlayFrames.Remove(frm);
                    }
                }
                // Clearing the list empties the caller's reusable list before the next frame.
                UglyFrames.Clear();
            }
            return painted;
        }

        /// <summary>
        /// Paints the frame at CurrentTimeCode for the normal (non-playback) paint path. It fetches
        /// a new frame only when the timecode has moved or no frame is cached, draws it (or an
        /// error text if none could be read), raises the display-changed event and forces a garbage
        /// collection.
        /// </summary>
        private void PaintFrameSync(SmartGraphics sg)
        {
            ISuperVidFrame dspf = DisplayFrame;

            // Timecodes closer than 1e-6 count as equal, which avoids re-decoding because of
            // floating-point noise.
            if (dspf == null || Math.Abs(DisplayFrameTimeCode - CurrentTimeCode) > 0.000001)
            {
                // Without Media the cached DisplayFrame (possibly null) is painted as it is.
                if (Media != null)
                {
                    DisplayFrameTimeCode = CurrentTimeCode;
                    InternalErrorText = null;

                    // The old display frame and its cached bitmap are released before the new
                    // frame is fetched, so two full frames are not held at once.
                    ClearDisplayFrame();

                    if (mFrameBitmap != null)
                    {
                        mFrameBitmap.Dispose();
                        mFrameBitmap = null;
                    }

                    dspf = GetNormalFrame(CurrentTimeCode, CurrentTC);

                    // A frame that is still being produced asynchronously replaces any earlier
                    // progress tracking.
                    if (dspf != null && dspf.AsyncProgress != null)
                    {
                        ReleaseAsyncFrameProgess();

                        BeginAsyncFrameProgess(dspf.AsyncProgress);
                    }
                }
            }
            // Returning here also skips OnDisplayFrameChanged and GC.Collect.
            if (dspf == null)
            {
                DrawStyleTextFrame(sg.Graphics, StyleType.Error, Localize.Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776);
                return;
            }
            else
            {
                Bitmap bitmap = null;

                // With neither hook set, the frame is drawn natively with no intermediate Bitmap.
                if (FrameToBitmap == null && DrawBitmap == null)
                {
                    var g = (Graphics)null;
                    var hdc = IntPtr.Zero;
                    try
                    {
                        // The frame's own Scale is passed in, so a reduced-size decoded frame is
                        // stretched back to the layout of the full-size frame.
                        LastDisplayOption = GetDisplayOption(Media == null ? null : Media.VideoStreamInf, dspf.VideoFrameInf, dspf.Scale);

                        if (sg.DXG != null)
                        {
                            sg.DXG.DrawBitmap(dspf.Frame, DisplayFieldType, LastDisplayOption.DrawBounds);
                            DrawDxOverlayGrid(sg.DXG, LastDisplayOption.DrawBounds);
                            // Tells the SmartGraphics that the DirectX surface has to be
                            // presented.
                            sg.NeedPresent();

                        }
                        else
                        {
                            g = sg.Graphics;
                            if (g != null)
                            {
                                hdc = g.GetHdc();
                            }
                            if (hdc != IntPtr.Zero)
                            {
                                MedullaMedia.DrawBitmap(dspf.Frame, DisplayFieldType, hdc, LastDisplayOption.DrawBounds);
                                // The HDC is released before PaintBorder, because GDI+ drawing
                                // calls on g are not allowed while a device context obtained
                                // through GetHdc is still held.
                                g.ReleaseHdc(hdc);
                                hdc = IntPtr.Zero;
                                PaintBorder(g);
                            }
                        }
                    }
                    finally
                    {
                        // Only releases a device context that is still held, which happens when
                        // the native draw threw before the normal release.
                        if (hdc != IntPtr.Zero)
                        {
                            g.ReleaseHdc(hdc);
                        }
                    }
                }
                else
                {
                    // The FrameToBitmap hook takes priority over the frame's own conversion; the
                    // DrawBitmap hook is applied later inside PaintBitmap.
                    if (FrameToBitmap != null)
                    {
                        bitmap = FrameToBitmap(dspf);
                    }
                    else
                    {
                        bitmap = dspf.CreateBitmap(this.DisplayFieldType);
                    }

                    PaintBitmap(sg.Graphics, dspf.VideoFrameInf, bitmap, dspf.Scale);

                    PaintBorder(sg.Graphics);

                    // The bitmap is disposed after each paint, so the hooks must not keep it.
                    if (bitmap != null)
                    {
                        bitmap.Dispose();
                    }
                }
            }

            OnDisplayFrameChanged(dspf);

            // Forces a collection after every still-frame paint, which frees large frame buffers
            // released above sooner.
            GC.Collect();
        }

        /// <summary>
        /// Client area minus Padding. Example: an 800x600 control with 10 px padding on every side
        /// gives (10, 10, 780, 580).
        /// </summary>
        private Rectangle GetFrameDisplayRectangle()
        {
            return new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
        }

        /// <summary>
        /// Delegates to Metric, which decides the layout; the _NormalDisplay and _SphericalDisplay
        /// variants below are the per-mode calculations.
        /// </summary>
        private DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
        {
            return Metric.GetDisplayOption(vidInf, frameInf, frameScale);
        }

        private void DrawDxOverlayGrid(MediaDXGraphicsClr g, Rectangle bounds)
        {
            // The sphere grid is only drawn on the DirectX path, only for spherical content with
            // the overlay enabled and a non-empty RealDisplayType.
            if (Spherical && ShowSphereOverlayGrid && RealDisplayType != Guid.Empty)
            {
                g.DrawSphereGrid(0, bounds);
            }

        }

        /// <summary>
        /// Flat-view layout: the frame's display-aspect size is shrunk to fit the padded area
        /// (never enlarged here), then scaled by DisplayScale, centred and shifted by ScrollOffset.
        /// VirtualDrawBounds is the whole frame on screen, and DrawBounds narrows to the ROI when
        /// the frame carries one.
        /// </summary>
        private DisplayOption GetDisplayOption_NormalDisplay(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
        {
            DisplayOption displayOpt = new DisplayOption();

            // With no size information at all, an empty DisplayOption is returned.
            if (vidInf == null && frameInf == null)
                return displayOpt;

            Rectangle frameArea;
            Rectangle rect;

            // Stream info wins over frame info for both pixel aspect and size.
            Rational pixAspect = vidInf != null ? vidInf.PixelAspectRatio : frameInf.PixelAspectRatio;
            Size size;

            if (vidInf != null)
            {
                size = vidInf.Size;
            }
            else
            {
                // A frame decoded at reduced scale is measured back at full size. Example: a
                // 960x540 frame with frameScale 0.5 counts as 1920x1080.
                size = frameInf.Size;
                size.Width = (int)(size.Width / frameScale);
                size.Height = (int)(size.Height / frameScale);
            }

            rect = new Rectangle(0, 0, size.Width, size.Height);

            // Non-square pixels always stretch one axis and never shrink the other. Example:
            // 720x576 with a 16:15 ratio becomes 768x576; a ratio below 1 enlarges the height
            // instead.
            if (pixAspect.Num > 0 && pixAspect.Den > 0)
            {
                if (pixAspect.Num > pixAspect.Den)
                {
                    rect.Width = (rect.Width * (int)pixAspect.Num) / (int)pixAspect.Den;
                }

                if (pixAspect.Num < pixAspect.Den)
                {
                    rect.Height = (rect.Height * (int)pixAspect.Den) / (int)pixAspect.Num;
                }
            }
            displayOpt.VideoFrameBounds = rect;

            // A quarter-turn orientation swaps width and height for the on-screen box, while
            // VideoFrameBounds keeps the unrotated size.
            if (DisplayOrientation == MediaParam.DisplayOrientation_R90 || DisplayOrientation == MediaParam.DisplayOrientation_R270)
            {
                displayOpt.DrawBounds = new Rectangle(0, 0, rect.Height, rect.Width);
            }
            else
            {
                displayOpt.DrawBounds = rect;
            }

            frameArea = GetFrameDisplayRectangle();

            int width = displayOpt.DrawBounds.Width;
            int height = displayOpt.DrawBounds.Height;

            // Fits the width first, then the height, keeping the aspect ratio. Example: 1920x1080
            // in a 960x720 area becomes 960x540, and the height check then does nothing.
            if (width > frameArea.Width)
            {
                displayOpt.DrawBounds.Height = (height * frameArea.Width) / width;
                displayOpt.DrawBounds.Width = frameArea.Width;
                width = displayOpt.DrawBounds.Width;
                height = displayOpt.DrawBounds.Height;
            }

            if (height > frameArea.Height)
            {
                displayOpt.DrawBounds.Width = (width * frameArea.Height) / height;
                displayOpt.DrawBounds.Height = frameArea.Height;
            }

            // DisplayScale is applied after fitting, so values above 1 can make the frame larger
            // than the area; centring then gives negative X and Y.
            displayOpt.DrawBounds.Width = (int)(displayOpt.DrawBounds.Width * DisplayScale);
            displayOpt.DrawBounds.Height = (int)(displayOpt.DrawBounds.Height * DisplayScale);
            displayOpt.DrawBounds.X = (frameArea.X + (frameArea.Width - displayOpt.DrawBounds.Width) / 2);
            displayOpt.DrawBounds.Y = (frameArea.Y + (frameArea.Height - displayOpt.DrawBounds.Height) / 2);

            // ScrollOffset moves the frame after centring, for panning a zoomed frame.
            displayOpt.DrawBounds.X += this.ScrollOffset.X;
            displayOpt.DrawBounds.Y += this.ScrollOffset.Y;

            // VirtualDrawBounds keeps the whole frame's on-screen rectangle before any ROI
            // cropping.
            displayOpt.VirtualDrawBounds = displayOpt.DrawBounds;

            // For a frame that covers only a region of interest, the draw box moves by the ROI
            // origin and takes the ROI size. Without a VirtualSize these are raw pixels; with one
            // they are scaled to screen.
            if (frameInf != null && frameInf.ROI != Rectangle.Empty)
            {
                if (frameInf.VirtualSize == SizeF.Empty)
                {
                    displayOpt.DrawBounds.X -= frameInf.ROI.X;
                    displayOpt.DrawBounds.Y -= frameInf.ROI.Y;
                    displayOpt.DrawBounds.Width = frameInf.ROI.Width;
                    displayOpt.DrawBounds.Height = frameInf.ROI.Height;
                }
                else
                {
                    // The screen-per-virtual-unit ratio on each axis. Example: a 960 px virtual
                    // draw width and a VirtualSize width of 1920 give rateX 0.5, so an ROI 400
                    // wide is drawn 200 wide.
                    float rateX = displayOpt.VirtualDrawBounds.Width / frameInf.VirtualSize.Width;
                    float rateY = displayOpt.VirtualDrawBounds.Height / frameInf.VirtualSize.Height;
                    displayOpt.DrawBounds.X -= (int)(frameInf.ROI.X * rateX);
                    displayOpt.DrawBounds.Y -= (int)(frameInf.ROI.Y * rateY);
                    displayOpt.DrawBounds.Width = (int)(frameInf.ROI.Width * rateX);
                    displayOpt.DrawBounds.Height = (int)(frameInf.ROI.Height * rateY);
                }
            }
            return displayOpt;
        }

        /// <summary>
        /// Spherical layout: the same aspect-corrected VideoFrameBounds as the flat view, but
        /// DrawBounds always fills the whole padded area. Rotation, DisplayScale and ScrollOffset
        /// are not applied.
        /// </summary>
        private DisplayOption GetDisplayOption_SphericalDisplay(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
        {
            DisplayOption displayOpt = new DisplayOption();

            if (vidInf == null && frameInf == null)
                return displayOpt;

            Rectangle frameArea;
            Rectangle rect;

            Rational pixAspect = vidInf != null ? vidInf.PixelAspectRatio : frameInf.PixelAspectRatio;
            Size size;

            if (vidInf != null)
            {
                size = vidInf.Size;
            }
            else
            {
                size = frameInf.Size;
                size.Width = (int)(size.Width / frameScale);
                size.Height = (int)(size.Height / frameScale);
            }

            rect = new Rectangle(0, 0, size.Width, size.Height);

            if (pixAspect.Num > 0 && pixAspect.Den > 0)
            {
                if (pixAspect.Num > pixAspect.Den)
                {
                    rect.Width = (rect.Width * (int)pixAspect.Num) / (int)pixAspect.Den;
                }

                if (pixAspect.Num < pixAspect.Den)
                {
                    rect.Height = (rect.Height * (int)pixAspect.Den) / (int)pixAspect.Num;
                }
            }

            displayOpt.VideoFrameBounds = rect;

            displayOpt.DrawBounds = rect;

            frameArea = GetFrameDisplayRectangle();

            // With the box equal to the area, the centring below reduces to the area's own X and
            // Y.
            displayOpt.DrawBounds.Width = frameArea.Width;
            displayOpt.DrawBounds.Height = frameArea.Height;
            displayOpt.DrawBounds.X = (frameArea.X + (frameArea.Width - displayOpt.DrawBounds.Width) / 2);
            displayOpt.DrawBounds.Y = (frameArea.Y + (frameArea.Height - displayOpt.DrawBounds.Height) / 2);


            displayOpt.VirtualDrawBounds = displayOpt.DrawBounds;

            // The ROI handling is the same as in the flat layout, measured against the full-area
            // virtual bounds.
            if (frameInf != null && frameInf.ROI != Rectangle.Empty)
            {
                if (frameInf.VirtualSize == SizeF.Empty)
                {
                    displayOpt.DrawBounds.X -= frameInf.ROI.X;
                    displayOpt.DrawBounds.Y -= frameInf.ROI.Y;
                    displayOpt.DrawBounds.Width = frameInf.ROI.Width;
                    displayOpt.DrawBounds.Height = frameInf.ROI.Height;
                }
                else
                {
                    float rateX = displayOpt.VirtualDrawBounds.Width / frameInf.VirtualSize.Width;
                    float rateY = displayOpt.VirtualDrawBounds.Height / frameInf.VirtualSize.Height;
                    displayOpt.DrawBounds.X -= (int)(frameInf.ROI.X * rateX);
                    displayOpt.DrawBounds.Y -= (int)(frameInf.ROI.Y * rateY);
                    displayOpt.DrawBounds.Width = (int)(frameInf.ROI.Width * rateX);
                    displayOpt.DrawBounds.Height = (int)(frameInf.ROI.Height * rateY);
                }
            }
            return displayOpt;
        }

        /// <summary>
        /// Layout from stream info only, as if for a full-size frame with no ROI.
        /// </summary>
        private DisplayOption GetDisplayOption(VideoStreamInfo vidInf)
        {
            return GetDisplayOption(vidInf, null, 1.0f);
        }

        /// <summary>
        /// Does nothing without Media, so LastDisplayOption keeps its previous value.
        /// </summary>
        private void UpdateLastDisplayOption()
        {
            if (Media != null)
            {
                LastDisplayOption = GetDisplayOption(Media.VideoStreamInf, null, 1.0f);
            }
        }

        /// <summary>
        /// Delegates to Metric to pick the decode size for playback.
        /// </summary>
        private Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled)
        {
            return Metric.GetOptimalDisplayFrameSize(vidInf, extaScale, scaleEnabled);
        }

        /// <summary>
        /// Decode size for flat playback: the native size shrunk to fit the area, then multiplied
        /// by extaScale and DisplayScale (at most 1). The result is capped at
        /// MaximumPlaybackRenderScale and aligned. If scaling is off or the pixel aspect is
        /// invalid, the native size is returned unchanged.
        /// </summary>
        private Size GetOptimalDisplayFrameSize_NormalView(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled)
        {
            Rectangle frameArea = GetFrameDisplayRectangle();

            Size size = vidInf.Size;

            if (scaleEnabled && vidInf.PixelAspectRatio.Num > 0L && vidInf.PixelAspectRatio.Den > 0L)
            {
                double pixAspect = vidInf.PixelAspectRatio.Rate;
                double scale = 1.0;

                // The area is treated as at least 128x64, so a tiny or collapsed control does not
                // make the decode size collapse as well.
                frameArea.Width = Math.Max(128, frameArea.Width);
                frameArea.Height = Math.Max(64, frameArea.Height);

                // The width test uses the aspect-corrected width; the height needs no correction
                // because pixel aspect stretching is horizontal here.
                if (frameArea.Width < size.Width * pixAspect)
                {
                    scale = Math.Min(scale, frameArea.Width / (size.Width * pixAspect));
                }

                if (frameArea.Height < size.Height)
                {
                    scale = Math.Min(scale, frameArea.Height / (double)size.Height);
                }

                // DisplayScale can only reduce the decode size in this view; zooming in does not
                // raise the decode resolution.
                scale *= extaScale;
                scale *= Math.Min(1.0f, DisplayScale);

                scale = Math.Min(MaximumPlaybackRenderScale, scale);

                // Interlaced material is scaled only by powers of two. Example: a scale of 0.4
                // gives log2(2.5) = 1.32, floored to 1, so the scale is 0.5. A scale of 1.5 gives
                // floor(-0.58) = -1, so the scale is 2.
                if (vidInf.Interlaced)
                {
                    double scale2 = Math.Log(1.0 / scale, 2.0);
                    scale2 = Math.Floor(scale2);
                    scale = 1 / Math.Pow(2, scale2);
                }

                // Rounds to the nearest pixel, then rounds the width up to a multiple of 4 and the
                // height up to an even number. Example: 1918 * 0.5 = 959 becomes 960.
                size.Width = (int)(size.Width * scale + 0.5);
                size.Height = (int)(size.Height * scale + 0.5);

                size.Width = (size.Width + 3) & ~3;
                size.Height = (size.Height + 1) & ~1;
            }

            return size;
        }

        /// <summary>
        /// Decode size for spherical playback: only the width is fitted to the area, and
        /// SphericalDisplayTextureScale is used in place of DisplayScale. The cap, the interlace
        /// rule and the alignment match the flat view.
        /// </summary>
        private Size GetOptimalDisplayFrameSize_SphericalView(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled)
        {
            Rectangle frameArea = GetFrameDisplayRectangle();

            Size size = vidInf.Size;

            if (scaleEnabled && vidInf.PixelAspectRatio.Num > 0L && vidInf.PixelAspectRatio.Den > 0L)
            {
                double pixAspect = vidInf.PixelAspectRatio.Rate;
                double scale = 1.0;

                frameArea.Width = Math.Max(128, frameArea.Width);
                frameArea.Height = Math.Max(64, frameArea.Height);

                if (frameArea.Width < size.Width * pixAspect)
                {
                    scale = Math.Min(scale, frameArea.Width / (size.Width * pixAspect));
                }

                scale *= extaScale;
                scale *= SphericalDisplayTextureScale;

                scale = Math.Min(MaximumPlaybackRenderScale, scale);

                if (vidInf.Interlaced)
                {
                    double scale2 = Math.Log(1.0 / scale, 2.0);
                    scale2 = Math.Floor(scale2);
                    scale = 1 / Math.Pow(2, scale2);
                }

                size.Width = (int)(size.Width * scale + 0.5);
                size.Height = (int)(size.Height * scale + 0.5);

                size.Width = (size.Width + 3) & ~3;
                size.Height = (size.Height + 1) & ~1;
            }

            return size;
        }

        /// <summary>
        /// Returns what does the Edit View Display need or what it does display currently
        /// </summary>
        private DisplayFrameParams GetDecodeDisplayFrameParams_View(bool shperical)
        {

            // Decoder-side zoom: the decoder is asked for the frame at its on-screen scale,
            // clipped to the part that is visible in the window.
            if (ImageZoomViaDecoder)
            {
                VideoStreamInfo vidInf = Media.VideoStreamInf;
                DisplayOption displayOpt = GetDisplayOption(vidInf);

                Size size = vidInf.Size;

                SizeF scaleImageMatrix=SizeF.Empty;
                Rectangle ROIImageMatrix=Rectangle.Empty;

                Size wndSize = this.ClientSize;
                // Screen pixels per source pixel, taken from the full-frame virtual bounds.
                float ScaleX = (float)displayOpt.VirtualDrawBounds.Width / vidInf.Size.Width;
                float ScaleY = (float)displayOpt.VirtualDrawBounds.Height / vidInf.Size.Height;

                scaleImageMatrix.Width = vidInf.Size.Width * ScaleX;
                scaleImageMatrix.Height = vidInf.Size.Height * ScaleY;

                ROIImageMatrix = displayOpt.VirtualDrawBounds;

                // A negative draw origin means the frame is scrolled past the window edge; its
                // magnitude is the first visible source offset. Example: X = -200, width 3840 in a
                // 1280 px window gives ROI X 200 and width min(1280, 3640) = 1280.
                ROIImageMatrix.X = Math.Max(0, -ROIImageMatrix.X);
                ROIImageMatrix.Y = Math.Max(0, -ROIImageMatrix.Y);
                ROIImageMatrix.Width = Math.Min(wndSize.Width, ROIImageMatrix.Width - ROIImageMatrix.X);
                ROIImageMatrix.Height = Math.Min(wndSize.Height, ROIImageMatrix.Height - ROIImageMatrix.Y);

                // The decode size follows the on-screen size but never exceeds the native size, so
                // zooming in does not ask for upscaled output.
                size.Width = Math.Min(vidInf.Size.Width, (int)scaleImageMatrix.Width);
                size.Height = Math.Min(vidInf.Size.Height, (int)scaleImageMatrix.Height);

                // Only the vertical scale is passed as the scale value.
                return new DisplayFrameParams(size, scaleImageMatrix, ROIImageMatrix, ScaleY);
            }
            // Reduced edit size: the scale is chosen so that the frame still covers the window on
            // both axes, then limited to the pause render cap and never above 1.
            if (ReduceEditFrameSize)
            {
                Size size = Media.VideoStreamInf.Size;
                Size wndSize = this.ClientSize;

                float maxScale = 1.0f;

                // The larger ratio is taken, so the frame covers the window rather than fitting
                // inside it. Example: 1920x1080 in 960x600 gives max(0.5, 0.556) = 0.556.
                maxScale = (float)wndSize.Width / size.Width;
                maxScale = Math.Max(maxScale, (float)wndSize.Height / size.Height);

                // For spherical content DisplayScale only counts when it zooms in, while the flat
                // view always applies it.
                if (shperical && this.DisplayScale > 1)
                {
                    maxScale *= this.DisplayScale;
                }
                else if (!shperical)
                {
                    maxScale *= this.DisplayScale;
                }
                if (shperical)
                {
                    maxScale *= SphericalDisplayTextureScale;
                }
                maxScale = Math.Min(this.MaximumPauseRenderScale, maxScale);

                maxScale = Math.Min(1.0f, maxScale);

                // Adds 1.5, truncates and clears the low bit, giving an even size. Example: 1080 *
                // 0.5556 = 600.0 gives 601.5, then 601, then 600.
                size.Width = ((int)((size.Width * maxScale) + 1.5f)) & ~1;
                size.Height = ((int)((size.Height * maxScale) + 1.5f)) & ~1;
                return new DisplayFrameParams(size, maxScale);
            }
            // With neither option enabled, Empty tells the caller there is no size preference.
            return DisplayFrameParams.Empty;
        }

        /// <summary>
        /// Draws an already converted bitmap using the current layout, with an optional outline
        /// around the full frame, through Graphics.DrawImage or the DrawBitmap hook. The hatched
        /// client border is added afterwards. A null bitmap only produces an error text, with no
        /// border.
        /// </summary>
        private void PaintBitmap(Graphics g, VideoFrameInfo vidInf, Bitmap bitmap, float frameScale)
        {
            if (bitmap == null)
            {
                DrawStyleTextFrame(g, StyleType.Error, "Could not create bitmap");
                return;
            }
            else
            {
                LastDisplayOption = GetDisplayOption(Media == null ? null : Media.VideoStreamInf, vidInf, frameScale);
                Rectangle virtBounds = LastDisplayOption.VirtualDrawBounds;
                Rectangle bounds = LastDisplayOption.DrawBounds;
                // The outline is drawn around VirtualDrawBounds, so it frames the whole frame even
                // when only an ROI is drawn. It is offset by half the pen width so that the pen
                // stays outside the image.
                if (BorderColor != Color.Transparent && BorderSize > 0)
                {
                    Rectangle frameBounds;
                    frameBounds = new Rectangle(virtBounds.X - (BorderSize + 1) / 2, virtBounds.Y - (BorderSize + 1) / 2,
                                    virtBounds.Width + BorderSize, virtBounds.Height + BorderSize);

                    using (var pen = new Pen(BorderColor, BorderSize))
                    {
                        g.DrawRectangle(pen, frameBounds);
                    }
                }

                // The hook receives the target bounds and the client rectangle and takes over the
                // actual drawing.
                if (DrawBitmap == null)
                {
                    g.DrawImage(bitmap, bounds);
                }
                else
                {
                    DrawBitmap(new DrawBitmapParam(g, bitmap, bounds, this.ClientRectangle));
                }
            }

            PaintBorder(g);
        }

        /// <summary>
        /// Fills hatched strips of BorderSize width along all four client edges, drawn over any
        /// image content near the edges. The SmoothingMode it sets stays on the Graphics for later
        /// drawing.
        /// </summary>
        private void PaintBorder(Graphics g)
        {
            if (BorderSize > 0 && BorderColor != Color.Transparent)
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;

                using (var brush = new HatchBrush(BorderHatchStyle, BorderColor, Color.Black))
                {
                    Rectangle bounds = this.ClientRectangle;
                    int borderSize = BorderSize;

                    g.FillRectangle(brush, bounds.Left, bounds.Top, bounds.Width, borderSize);
                    g.FillRectangle(brush, bounds.Left, bounds.Bottom - borderSize, bounds.Width, borderSize);
                    g.FillRectangle(brush, bounds.Left, bounds.Top, borderSize, bounds.Height);
                    g.FillRectangle(brush, bounds.Right - borderSize, bounds.Top, borderSize, bounds.Height);
                }
            }
        }

        /// <summary>
        /// Draws the same border on a Graphics taken from the DirectX graphics object.
        /// </summary>
        private void PaintBorder(MediaDXGraphicsClr dxg)
        {
            if (BorderSize > 0 && BorderColor != Color.Transparent && dxg != null)
            {
                PaintBorder(dxg.CreateGraphics());
            }
        }


        /// <summary>
        /// Rounds the timecode down to a frame number that is a multiple of mPlaybackFrameStep.
        /// Example: frame 107 with a step of 4 becomes frame 104.
        /// </summary>
        private void RoundPlaybackTC(ref TimeCode tc)
        {
            var framenum = tc.Value / tc.Step;

            framenum -= (framenum % (int)this.mPlaybackFrameStep);

            tc.Value = framenum * tc.Step;
        }

        /// <summary>
        /// Playback display loop, run while Playing. Each iteration resyncs the clock if it
        /// drifted, takes the head of PlayFrames, waits until the frame is due, paints it and
        /// presents or overlays on the window. It then updates statistics and recovers from stalls.
        /// It owns a Graphics for the control and one offscreen statistics bitmap, and disposes
        /// both on exit.
        /// </summary>
        private void PlaybackTriggerThreadFunc()
        {
            // The time of the last successful paint, used to detect a stall of more than a second.
            double playbackStartTimer = SystemTime;
            List<PlayFrame> UglyFrames = new List<PlayFrame>();
            // The last timecode used for resync; it is reset to Disabled after each paint, so that
            // resync condition only re-arms after a new sync.
            TimeCode lastSyncTC = PlaybackStartTimeCode;
            TimeCode lastPlaybackTC = TimeCode.Disabled;

            Graphics g = this.CreateGraphics();
            int lostFrameCount = 0;
            // The frame duration captured at start; it sets the skip threshold and the early-paint
            // window.
            double lastPlayTime = PlaybackFrameTime;

            // The statistics overlay bitmap; it is created once at the size of the first
            // statistics bounds and reused afterwards.
            Bitmap offscreenBmp = null;

            // Some delay for time to start the media play
            Thread.Sleep(50);
            while(Playing)
            {
                TimeCode currentTC = GetCurrentPlaybackTimeCode();

                double spd = MediaPlayback == null ? 1.0 : MediaPlayback.PlaybackSpeed;
                // The drift tolerance grows with speed: 1.0 at normal or slower speed, and 3.0 at
                // triple speed.
                double setp = Math.Max(1.0, spd);
                bool paintFrame = false;
                bool needPaintBorder = false;

                TimeCode realtimeTC = MediaProperty.MediaTimeCode;

                // Resync when the media clock and the playback clock differ by more than setp, or
                // when the playback clock jumped by more than setp since the last painted frame.
                bool diffArbitrary = Math.Abs(realtimeTC.Time - currentTC.Time) > setp;
                bool diffArbitrary2 = !TimeCode.IsDisabledOrInvalid(lastPlaybackTC) && Math.Abs(lastPlaybackTC.Time - currentTC.Time) > setp;

                if ((!TimeCode.IsDisabledOrInvalid(lastSyncTC) && lastSyncTC != realtimeTC) || realtimeTC == PlaybackStartTimeCode || diffArbitrary || diffArbitrary2)
                {
                    int index=-1;

                    lock (CS)
                    {
                        // Looks for the first place where frame times go backwards, meaning the
                        // queue contains frames from before a jump. Example: times 10.00, 10.04,
                        // 10.08, 2.00 give index 3.
                        for(int i=1;i<PlayFrames.Count;i++)
                        {
                            if(PlayFrames[i-1].Time > PlayFrames[i].Time)
                            {
                                index = i;
                                break;
                            }
                        }
                        if(index>0)
                        {
                            // Removes the head of the queue index times, so that every frame
                            // before the break goes to DelPlayFrames and the queue starts at the
                            // new position.
                            for(int i= index-1;i >=0;i--)
                            {
                                PlayFrame frame = PlayFrames[0];
                                DelPlayFrames.Add(frame);
                                PlayFrames.Remove(frame);
                            }
                        }
                    }

                    if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.ResetPlayTimer) == VerboseFlagsType.ResetPlayTimer)
                    {
                        Medulla.VerboseWriteLine("PlaybackTriggerThreadFunc: Reset Playtimer: " + MedullaMedia.SmpteTimeCodeTextFrom(currentTC) + " Real:" + MedullaMedia.SmpteTimeCodeTextFrom(realtimeTC) + " LastRestTC:" + MedullaMedia.SmpteTimeCodeTextFrom(lastSyncTC) + " TimeBrkIndex:" + index);
                    }

                    UpdatePlaybackTime();
                    // Forgets the last painted timecode, so the next frame is not mistaken for a
                    // repeat and no jump is measured across the resync.
                    lastPlaybackTC = TimeCode.Disabled;

                    lastSyncTC = realtimeTC;

                    UpdatePlaybackTime();
                    currentTC = GetCurrentPlaybackTimeCode();
                }

                TimeCode paintedTC = TimeCode.Disabled;

                double dspTime = 0; // Time for next switch diaplay
                double totalTime = PlaybackDurationTime;
                // How far ahead frames are forecast: 60% of the total duration, kept between 0.8
                // and 5, times setp. Example: 3 s gives 1.8; 20 s at double speed gives 10.
                MaxForecastTime = Math.Min(5, Math.Max(0.8, totalTime * 0.6)) * setp;


                PlayFrame dspFrame = null;
                DisplayOption displayOption = null;
                // Dequeues under the lock; from here on the frame belongs to this thread and is
                // retired by PaintFrameSyncThread.
                lock(CS)
                {
                    if (PlayFrames.Count>0)
                    {
                        dspFrame = PlayFrames[0];
                        PlayFrames.RemoveAt(0);
                    }
                }

                // Nothing is queued, or the head repeats the frame just painted: the loop waits 15
                // ms. A repeated frame taken from the queue is not retired here.
                if (dspFrame == null || lastPlaybackTC == dspFrame.TimeCode)
                {
                    Thread.Sleep(15);
                }
                else
                {
                    MediaDXGraphicsClr dxg = null;
                    IntPtr hdc = IntPtr.Zero;

                    // Skips the blit when blitting has been averaging more than 91% of a frame
                    // period. Example: a 0.04 frame time gives a threshold of 0.0364.
                    bool skipBlt = PlaybackAvgDisplayFrameTime > lastPlayTime * 0.91;

                    // DirectX is used when a MediaDisplay exists; otherwise the loop draws through
                    // the window's device context.
                    if (MediaDisplay != null)
                    {
                        dxg = MediaDisplay.CreateGraphics();
                    }
                    else
                    {
                        hdc = g.GetHdc();
                    }

                    dspTime = dspFrame.Time - currentTC.Time;

                    // The frame is late, or more than half a second plus one frame ahead: the
                    // playback clock jumps to the frame and it is painted at once.
                    if (dspTime < 0 || dspTime >= 0.5 + lastPlayTime)
                    {
                        UpdatePlaybackTimeTo(dspFrame.TimeCode);
                        paintFrame = PaintFrameSyncThread(dxg, hdc, dspFrame, UglyFrames, skipBlt, ref displayOption, out paintedTC);
                    }
                    else
                    {
                        // fire event early because the frames are repeatedly skipped and can not be painted
                        // this should be fired exactly once per decoded frame, except for the last frame
                        if (DisplayFrameChanged != null && FireDisplayFrameEventOnPlayback && dspTime > 0.01)
                        {
                            // The frame's ReallyDispose flag is cleared before its image is passed
                            // to event handlers.
                            dspFrame.ReallyDispose = false;
                            OnDisplayFrameChanged(new DisplayFrameEventArgs(new SuperVidFrame(dspFrame.Frame), dspFrame.TimeCode));
                        }

                        // Waits up to 1000 rounds for the frame to come due. It sleeps 1 ms only
                        // when more than 25 ms remain and spins for the last stretch, for tighter
                        // timing. It stops once the frame is due or more than 1 s away.
                        for (int i = 0; i < 1000; i++)
                        {
                            currentTC = GetCurrentPlaybackTimeCode();

                            dspTime = dspFrame.Time - currentTC.Time;

                            if (dspTime <= 0 || dspTime > 1.0)
                            {
                                break;
                            }

                            if (dspTime > 0.025)
                            {
                                Thread.Sleep(1);
                            }
                        }
                        // A frame still more than 0.5 ahead after waiting is handled but not
                        // drawn.
                        paintFrame = PaintFrameSyncThread(dxg, hdc, dspFrame, UglyFrames, dspTime > 0.5, ref displayOption, out paintedTC);
                    }

                    // The device context is given back before GDI+ drawing on g below.
                    if (hdc != IntPtr.Zero)
                    {
                        g.ReleaseHdc(hdc);
                    }

                    if (dxg != null)
                    {
                        // DirectX: present only when something was drawn, then draw the border and
                        // statistics with GDI on top. The DirectX graphics are closed every time.
                        if (paintFrame)
                        {
                            dxg.Present();

                            PaintBorder(g);
                            if (offscreenBmp != null)
                            {
                                g.DrawImageUnscaled(offscreenBmp, 0, 0);
                            }
                        }

                        dxg.Close();

                    }
                    else
                    {
                        PaintBorder(g);

                        if (offscreenBmp != null)
                        {
                            g.DrawImageUnscaled(offscreenBmp, 0, 0);
                        }
                    }
                }
                // Runs on every iteration, whether or not a frame was painted.
                StorePlayingDisplayFrameState();

                PlaybackIsRealtime = IsRealtimePlayback();

                if (displayOption != null)
                {
                    LastDisplayOption = displayOption;
                }
                // The statistics are drawn into the offscreen bitmap after this iteration's paint,
                // so the window shows them on the next painted iteration.
                if (PlayDetailsViewVisible)
                {
                    Rectangle rect = GetPlayStatisticsBounds();

                    if (offscreenBmp == null)
                    {
                        offscreenBmp = new Bitmap(rect.Width, rect.Height, g);
                    }
                    using (var offg = Graphics.FromImage(offscreenBmp))
                    {
                        DrawPlayStatistics(offg, rect);
                    }
                }
                double t = SystemTime;
                // A paint counts as progress: it restarts the stall timer and clears lastSyncTC so
                // the next resync check starts fresh.
                if (paintFrame)
                {
                    playbackStartTimer = t;
                    lastSyncTC = TimeCode.Disabled;
                }
                else
                {
                    // No paint for over a second while the queue is over its limit: the whole
                    // queue is dropped and mPlaybackFrameStep is increased, so RoundPlaybackTC
                    // later moves in coarser steps.
                    if (t - playbackStartTimer > 1.0)
                    {
                        lock (CS)
                        {
                            if (PlayFrames.Count > MaxPlayFrameCount)
                            {
                                if (Medulla.Verbose)
                                {
                                    Medulla.VerboseWriteLine("PlaybackTriggerThreadFunc Reset PlayFrames");
                                }

                                this.mPlaybackFrameStep++;
                                DelPlayFrames.AddRange(PlayFrames);
                                PlayFrames.Clear();
                            }
                        }
                    }
                }
                if (paintFrame)
                {
                    currentTC = paintedTC;
                }

                // Counts consecutive iterations with no paint that reported a timecode different
                // from the last painted one; a paint resets the count.
                if (paintFrame)
                {
                    lostFrameCount = 0;
                }
                else if (!TimeCode.ValueEquals(lastPlaybackTC, paintedTC))
                {
                    lostFrameCount++;
                }

                if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.PlayStat) == VerboseFlagsType.PlayStat)
                {
                    Medulla.VerboseWriteLine("PlaybackTriggerThreadFunc " + MedullaMedia.SmpteTimeCodeTextFrom(currentTC) + " Waited: " + Math.Round(dspTime, 4) + " Step:" + this.mPlaybackFrameStep + " LostFrame:" + lostFrameCount + (paintFrame?" Painted":"") + (needPaintBorder?" corrected-TC":""));
                }

                // Only painted frames count as the last playback timecode, which drives both the
                // repeat check and the jump check.
                if (paintFrame)
                {
                    lastPlaybackTC = paintedTC;
                }
            }

            // Cleanup after Playing turns false: the offscreen bitmap and the control Graphics
            // created at the start are disposed.
            if (offscreenBmp != null)
            {
                offscreenBmp.Dispose();
            }
            g.Dispose();
        }
    }
}
