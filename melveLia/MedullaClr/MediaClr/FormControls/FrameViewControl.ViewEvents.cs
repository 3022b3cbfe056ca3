/*
 * Implements the media, zoom, scroll, painting, input and file-drop behaviour of the frame view
 * control. SetMedia and CloseMedia swap the current media and keep the service target and stream
 * info in step with it. Zoom, scroll and zero-parallax changes update fields that later paints and
 * point transforms read, such as mScrollOffset, mSphericalOffset and LastDisplayOption. Every
 * mouse and key override first offers the event to the matching Editor handler and passes it to
 * the base class only when that handler does not claim it. Exceptions in paint and input handlers
 * are logged through Medulla.VerboseException instead of being rethrown.
 */
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	public partial class FrameViewControl : UserControl, ISupportInitialize, IAppKeyCodeHandler
	{
		#region Video ------------------------------------------------------

		public void SetMedia (ISuperMedia media, Guid mediaID)
		{
			if (mMedia != media)
			{
				// The service target is closed before the old media, so it never holds media that
				// has already been closed.
				if (MediaServiceTarget != null)
					MediaServiceTarget.Close(false);

				if (AutoCloseMedia)
				{
					DisplayFrame = null;
					if (mMedia != null) mMedia.Close();
				}

				mMedia = media;

				if (MediaServiceTarget != null)
					MediaServiceTarget.OpenMedia(media, mediaID);
			}
			// These two updates run even when the same media is passed again, so calling SetMedia
			// with the current media refreshes stream info and the display.
			UpdateVideoStreamInf();
			UpdateMediaDisplay();
		}

		public void CloseMedia ()
		{
			// Does nothing when no media is set. Unlike SetMedia it does not call
			// UpdateMediaDisplay.
			if (mMedia != null)
			{
				if (MediaServiceTarget != null)
					MediaServiceTarget.Close(false);

				if (AutoCloseMedia)
				{
					DisplayFrame = null;
	 				if (mMedia != null) mMedia.Close();
				}

				mMedia = null;
				UpdateVideoStreamInf();
			}
		}

		#endregion -----------------------------------------------------------

		#region Zero-Parallax Depth -----------------------------------------

		public MediaSphericalDisplayMetricClr CreateSphericalDisplayMetric ()
		{
			// Without a display there is no metric. Non-spherical geometry or missing stream info
			// gives the default capture metric with offset 0. In S3D the offset is IPD scaled by
			// Metric.EyeType, and in mono it is 0.
			if (MediaDisplay == null)
				return null;
			else	
				if (VideoStreamInf == null || DisplayGeometryType != DisplayGeometry.Spherical)
					return MediaDisplay.CreateSphericalDisplayMetric(SphericalVideoCaptureMetric.Default, 0);
					else
					return MediaDisplay.CreateSphericalDisplayMetric(VideoStreamInf.SVCM, S3D ? VideoStreamInf.IPD * Metric.EyeType : 0);
		}

		public void SetZeroParallaxDepth (float value, bool invalideCtrl, bool riseEvents)
		{
			if (mZeroParallaxDepth != value)
			{
				mZeroParallaxDepth = value;
				// The display gets the new depth even before initialization. Events and repaint
				// wait until Initialized is set.
				if (MediaDisplay != null)
					MediaDisplay.ZeroParallaxDepth = value;

				if (Initialized)
				{
					if (riseEvents)
					{
						OnPropertyChanged(new PropertyEventArgs("ZeroParallaxDepth"));
						OnDisplayPropertyChanged();
					}
					if (invalideCtrl)
						Invalidate();
				}
			}
		}

		public void AddZeroParallaxDepth (float add, bool invalideCtrl)
		{
			// The result is clamped to 0.1..30 before it is applied; for example 29.9 + 0.5
			// becomes 30.
			float	v = mZeroParallaxDepth + add;
			v = System.Math.Max(0.1f, v);
			v = System.Math.Min(30.0f, v);
			SetZeroParallaxDepth(v, invalideCtrl, true);
		}

		public void AddZeroParallaxDepth ()
		{
			// The step is 4% of the current depth, so changes stay proportional: 2.0 goes to 2.08
			// here and to 1.92 in SubZeroParallaxDepth. At the 0.1 floor the step is only 0.004.
			float	v = mZeroParallaxDepth * 4;
			AddZeroParallaxDepth(0.01f * v, true);
		}

		public void SubZeroParallaxDepth ()
		{
			float	v = mZeroParallaxDepth * 4;
			AddZeroParallaxDepth(-0.01f * v, true);
		}

		#endregion -------------------------------------------------------

		#region ScrollView

		public void SetDisplayZoomWithEnlargement (float zoom, Point zoomCenter)
		{
			// Zoom is clamped to 0.1..10. Above 1 the view gets a 200 pixel scroll margin on each
			// side; at 1 or below it gets none.
			zoom = System.Math.Max(0.1f, zoom);
			zoom = System.Math.Min(10.0f, zoom);
			try
			{
				// Redraw suspension and the DisableTimerEvent counter are undone in the finally
				// block, so an exception cannot leave the control frozen.
				Medulla.WindowsControlUpdate.Suspend(this);
				DisableTimerEvent++;
				if (zoom > 1)
					ScrollEnlargement = new Padding(200);
				else
					ScrollEnlargement = new Padding(0);

				if (zoomCenter == Point.Empty)
					DisplayScale = zoom;
				else
				{
					// mouse zoom

					// previous state: display zoom center
					Matrix	matrix = GetDisplayToWorldUnitMatrix();
					PointF[] pts = { zoomCenter };
					matrix.TransformPoints(pts);
					DisplayScale = zoom;
					// Refreshes LastDisplayOption so the world-to-display matrix reflects the new
					// scale before the point is mapped back.
					UpdateLastDisplayOption();

					// after zoom: where is display zoom center?
					matrix = GetWorldToDisplayUnitMatrix();
					matrix.TransformPoints(pts);

					// shift mouse zoom center
					mScrollOffset	= new Point(
						mScrollOffset.X + (zoomCenter.X - (int) pts[0].X),
						mScrollOffset.Y + (zoomCenter.Y - (int) pts[0].Y));
				}

				UpdateScrollSliders(LastDisplayOption);
			}
			finally
			{
				DisableTimerEvent--;
				Medulla.WindowsControlUpdate.Resume(this, false);
			}
			// Invalidate runs after Resume so the repaint is not swallowed while updates are
			// suspended.
			Invalidate();
		}

		public void AddDisplayZoom (float zoom)
		{
			// The zoom factor multiplies the current scale. Example: 1.0 becomes 1.2 with
			// AddDisplayZoom and goes back to 1.0 with SubDisplayZoom, and the scroll margin is
			// dropped again.
			SetDisplayZoomWithEnlargement(DisplayScale * zoom, Point.Empty);
		}

		public void AddDisplayZoom ()
		{
			AddDisplayZoom(1.2f);
		}

		public void SubDisplayZoom ()
		{
			AddDisplayZoom(1/1.2f);
		}

		public void ScrollView (int dx, int dy)
		{
			// Scrolling is delegated to Metric; the normal and spherical variants below move
			// different offsets.
			Metric.ScrollView(dx, dy);
		}

		private void ScrollView_NormalView (int dx, int dy)
		{
			mScrollOffset.X	+= dx;
			mScrollOffset.Y	+= dy;

			UpdateScrollSliders(null);
			OnDisplayPropertyChanged();
		}

		private void ScrollView_SphericalView (int dx, int dy)
		{
			// The sign is the opposite of the normal view, so the same dx turns the spherical
			// offset the other way.
			mSphericalOffset.X	-= dx;
			mSphericalOffset.Y	-= dy;

			UpdateScrollSliders(null);
			OnDisplayPropertyChanged();
		}

		public void ScrollLeft  ()
		{
			// A positive dx moves the view left. Horizontal steps are 60 pixels and vertical steps
			// are 45.
			ScrollView(60, 0);
		}

		public void ScrollRight ()
		{
			ScrollView(-60, 0);
		}

		public void ScrollUp ()
		{
			ScrollView(0, 45);
		}

		public void ScrollDown ()
		{
			ScrollView(0, -45);
		}
		#endregion

		#region TransformPoints ---------------------------------------------

		public void TransformPoints (TranslationMode mode, PointF[] pts)
		{
			Metric.TransformPoints(mode, pts);
		}

		public PointF TransformPoint (TranslationMode mode, PointF v)
		{
			// Wraps a single point in an array because Metric works on arrays in place.
			PointF[] pts = { v };
			Metric.TransformPoints(mode, pts);
			return pts[0];
		}

		private void TransformPoints_NormalView (TranslationMode mode, PointF[] pts)
		{
			switch (mode)
			{
				case TranslationMode.DisplayToWorld:
					GetDisplayToWorldUnitMatrix().TransformPoints(pts);
					break;
				case TranslationMode.WorldToDisplay:
					GetWorldToDisplayUnitMatrix().TransformPoints(pts);
					break;
				default:
					// Any mode other than the two directions throws.
					throw new Exception("Unsupported mode: " + mode.ToString());
			}
		}

		private void TransformPoints_SphericalView (TranslationMode mode, PointF[] pts)
		{
			// Points are left unchanged until a display option has been computed by a paint.
			if (LastDisplayOption == null)
				return;

			switch (mode)
			{
				case TranslationMode.DisplayToWorld:
					{
						// DisplayView -> WorldFace
						float	worldToDisplay	= 2.0f / (float) LastDisplayOption.VirtualDrawBounds.Width;
						float	aspect			= (float) LastDisplayOption.VirtualDrawBounds.Height / LastDisplayOption.VirtualDrawBounds.Width;
						for (int i = 0; i < pts.Length; i++)
						{
							pts[i].X =  pts[i].X * worldToDisplay - 1;
							pts[i].Y = (pts[i].Y * worldToDisplay) - aspect;
						}
					}
					break;
				case TranslationMode.WorldToDisplay:
					{
						// WorldFace -> DisplayView
						float	displayToWorld	= 0.5f * (float) LastDisplayOption.VirtualDrawBounds.Width;
						float	aspect			= (float) LastDisplayOption.VirtualDrawBounds.Height / LastDisplayOption.VirtualDrawBounds.Width;
						for (int i = 0; i < pts.Length; i++)
						{
							pts[i].X = (pts[i].X + 1)			* displayToWorld;
							pts[i].Y = (pts[i].Y + aspect)		* displayToWorld;
						}
					}
					break;
				default:
					throw new Exception("Unsupported mode: " + mode.ToString());
			}
		}

		public static TranslationMode InvertTranslationMode (TranslationMode m)
		{
			switch (m)
			{
				case TranslationMode.DisplayToWorld:
					return TranslationMode.WorldToDisplay;

				case TranslationMode.WorldToDisplay:
					return TranslationMode.DisplayToWorld;

				default:
					throw new Exception("Unsupported mode: " + m.ToString());
			}
		}
		#endregion
		#region  Frame Update

		public override void Refresh ()
		{
			if (DbgPrintGraphics)
				Debug.WriteLine("FrameViewControl::Refresh");

			// During playback nothing is refreshed. Otherwise the base refresh happens only when
			// RefreshFrame reports a new frame.
			if (!IsPlayback)
				if (RefreshFrame())
					base.Refresh();
		}

		/// <summary>
		/// Declared without override, so it hides Control.Invalidate. Only calls made through a
		/// FrameViewControl reference reach this filter.
		/// </summary>
		public void Invalidate ()
		{
			if (DbgPrintGraphics)
				Debug.WriteLine("FrameViewControl::Invalidate");

			// Force mode sets the displayed time code to MaxValue, so no current frame can match
			// it and the next paint fetches a new one.
			if (!IsPlayback || !PlayThreadEnabled)
			{
				if (InvalidateMode == InvalidateModeType.Force)
					DisplayFrameTimeCode = double.MaxValue;

				base.Invalidate();
			}
		}

		/// <summary>
		/// Bypasses the playback and force-mode filtering of Invalidate and Refresh.
		/// </summary>
		internal void OnlyInvalidate() {
			base.Invalidate();
		}
		internal void OnlyRefresh() {
			base.Refresh();
		}
		#endregion -----------------------------------------------

		#region Overridden Appearence

		protected override void OnSizeChanged(EventArgs e)
		{
			if (DbgPrintGraphics)
				Debug.WriteLine("FrameViewControl::OnSizeChanged");

			base.OnSizeChanged(e);
			// Resize work starts only after the control has loaded. Sliders are marked for
			// recalculation instead of being rebuilt on every size step.
			if (CtrlLoaded)
			{
				NeedUpdateSliders = true;
				if (ImageZoomViaDecoder)
					Invalidate();

				if (AsynRefresh)
				{
					RedrawRequired = true;
					base.Refresh();
				}
			}
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			if (ImageZoomViaDecoder && CtrlLoaded)
				Invalidate();
			base.OnScroll(se);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Disposing)
				return;

			if (DbgPrintGraphics)
				Debug.WriteLine("FrameViewControl::OnPaint");

			try
			{
				// use design mode as marker for unit tests...
				if (MediaService == null || DesignMode)
				{
					// Without a media service, or in design mode, the frame is painted through
					// SmartGraphics with no media display.
					OnPreFrameDisplayFrame(EventArgs.Empty);

					using (var sg = new SmartGraphics(null, e.Graphics))
					{
						if (DisplayFrame == null)
							DrawStyleTextFrame(sg.Graphics, StyleType.Normal, null);
						else
						{
							if (AsynRefresh)
								PaintFrameAsync(sg);
							else
								PaintFrameSync(sg);
						}
						sg.Present();
					}
				}
				else
				{
					// Priority order: overlay text, then the no-media text, then the frame. While
					// a playback thread exists this handler paints no frame.
					if (!string.IsNullOrEmpty(CurrentOverlayText))
						DrawStyleTextFrame(e.Graphics, CurrentOverlayStyle, CurrentOverlayText);
					else
						if (Media == null)
							DrawStyleTextFrame(e.Graphics, StyleType.Normal, ShowDefaultNoMediaText ? (
								string.IsNullOrEmpty(NoMediaText) ? (Localize.Txt_Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC + "?") : NoMediaText ) : (""));
					else 
						if (PlaybackThread == null)
					{
						OnPreFrameDisplayFrame(EventArgs.Empty);

						using (var sg = new SmartGraphics(MediaDisplay, e.Graphics))
						{
							if (AsynRefresh)
								PaintFrameAsync(sg);
							else
								PaintFrameSync(sg);

								// Editor graphics, the extra overlay and the border are drawn over
								// the frame before Present, so all of them appear together.
								EditorPaint(sg);

							if (ExtraOverlay != null)
									DrawOverlayTextFrame(sg.Graphics, ExtraOverlay);

								PaintBorder(sg.Graphics);
							sg.Present();
						}
					}
				}
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The background is erased only when no media display exists, so the erase does not
			// paint over the display's output.
			if (MediaDisplay == null)
				base.OnPaintBackground(e);
		}

		protected override void OnClick (EventArgs e)
		{
			bool	handled = false;
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnClick");

				// An enabled overlay gets the click first. When it reports handled, Click
				// subscribers are not raised.
				if (CurrentOverlay != null && Enabled)
						handled = CurrentOverlay.OnClick(e);
				if (!handled)
					base.OnClick(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (DbgPrintGraphics)
				Debug.WriteLine("FrameViewControl::OnVisibleChanged");

			base.OnVisibleChanged(e);
			// Becoming visible marks a redraw as required, which also hides the "Video reading..."
			// text while a frame is pending.
			if (Visible)
				RedrawRequired = true;
		}

		#endregion ---------------------------------------------------------------

		#region Handle create/destroy -----
		protected override void OnHandleCreated(EventArgs e)
		{
			// The media display is created before base.OnHandleCreated and opened on the handle
			// after it. If creation fails or yields nothing, MediaDisplayAllowed is cleared so
			// later handle re-creations do not try again.
			if (MediaDisplayAllowed && MediaDisplay == null && !Medulla.IsInDesigner)
			{
				try
				{
					CreateMediaDisplay();
					if (MediaDisplay == null)
						MediaDisplayAllowed = false;
					else
					{
						SetStyle(ControlStyles.OptimizedDoubleBuffer, false);			// for vista ?? otherwise we have weir artefacts
						SetStyle(ControlStyles.ResizeRedraw, false);					// for vista ?? otherwise we have weir artefacts 
					}

				}
				catch (Exception ex) {
					MediaDisplayAllowed = false;
					Medulla.VerboseException(ex);
				}
			}
			base.OnHandleCreated(e);

			if (MediaDisplay != null)
				MediaDisplay.Open(Handle);
		}

		protected override void OnHandleDestroyed(EventArgs e) 
		{ 
			if (MediaDisplay != null)
			{
				MediaDisplay.Close();
			}
			base.OnHandleDestroyed(e);

			// Disposing makes OnPaint return at once. The frame references are released after the
			// display is closed.
			Disposing = true;
			FrameBitmap = null;
			DisplayFrame = null;
		}

		#endregion


		#region WndProc / Mouse Events ----

		protected override void WndProc(ref Message m)
		{
			// Swallows exactly one context-menu message after an editor has consumed the mouse
			// press or release.
			if (IgnoreNextOpenContextMenu && m.Msg == 123)	// Windows.h WM_CONTEXTMENU
				IgnoreNextOpenContextMenu = false;
			else
				base.WndProc(ref m);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseDown");

				IgnoreNextOpenContextMenu = EditorMouseDown(e);

				if (!IgnoreNextOpenContextMenu)
					base.OnMouseDown(e);

				// Keeps the two most recent presses. Index 0 is the current press and index 1 the
				// previous one, which OnMouseUp uses to detect double clicks.
				LastMouseDownButtons	= e.Button;
				LastMouseDownLocation1	= LastMouseDownLocation0;
				LastMouseDownLocation0	= e.Location;
				LastMouseDownTime1		= LastMouseDownTime0;
				LastMouseDownTime0		= Performence.PerformanceTime();
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try	
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseUp");

				// When the standard double-click style is off, double clicks are detected here by
				// hand.
				if (!this.GetStyle(ControlStyles.StandardDoubleClick))
				{
					double	thisTime = Performence.PerformanceTime();
					if (DbgPrintMouseEvents)
						Debug.WriteLine("Check Dbg  LastDownTime:" + (thisTime - LastMouseDownTime1) + "  lastDbl:" + (thisTime - LastDoubleClickTime));
					// A double click fires when the previous press was at the same location, the
					// button matches the current press, and the previous press is within the
					// double-click interval. The last reported double click must be older than
					// that interval, so a triple click fires only once.
					if (LastMouseDownLocation1 == e.Location && LastMouseDownButtons == e.Button
						&& thisTime - LastMouseDownTime1 < DoubleClickIntervalTime
						&& thisTime - LastDoubleClickTime > DoubleClickIntervalTime)
						{
						if (DbgPrintMouseEvents)
							Debug.WriteLine("FrameViewControl::OnMouseUp MouseDoubleClick");

						EditorMouseDoubleClick(e);
						LastDoubleClickTime = Performence.PerformanceTime();
					}
				}

				// The mouse-up result overwrites the flag set on mouse-down, so only the release
				// decides whether the following context menu is suppressed.
				IgnoreNextOpenContextMenu = EditorMouseUp(e);

				if (!IgnoreNextOpenContextMenu)
					base.OnMouseUp(e);

			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseMove");

				// Every keyboard and mouse override below follows the same rule: the editor
				// handler runs first, and the base event is raised only when it returns false.
				if (!EditorMouseMove(e))
					base.OnMouseMove(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			try
			{
				if (!EditorKeyDown(e))
					base.OnKeyDown(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			try
			{
				if (!EditorKeyUp(e))
					base.OnKeyUp(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			try
			{
				if (!EditorKeyPress(e))
					base.OnKeyPress(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			try
			{
				if (!EditorPreviewKeyDown(e))
					base.OnPreviewKeyDown(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseDoubleClick");

				if (!EditorMouseDoubleClick(e))
					base.OnMouseDoubleClick(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseWheel");

				if (!EditorMouseWheel(e))
					base.OnMouseWheel(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			try
			{
				// Enter and leave always reach both the editor and the base class; the editor
				// cannot suppress them.
				EditorLeave(e);
				base.OnLeave(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			try
			{
				EditorEnter(e);
				base.OnEnter(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseEnter");
				EditorMouseEnter(e);
				base.OnMouseEnter(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			try
			{
				if (DbgPrintMouseEvents)
					Debug.WriteLine("FrameViewControl::OnMouseLeave");
				EditorMouseLeave(e);
				base.OnMouseLeave(e);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
			}
		}

		#endregion

		#region Drag'n'Drop ---------------
		protected override void OnDragEnter(DragEventArgs dragEvent)
		{
			base.OnDragEnter(dragEvent);
			Medulla.DragImageList.DragEnter(this, dragEvent.X, dragEvent.Y);
		}
		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			Medulla.DragImageList.DragLeave(this);
		}
		protected override void OnDragOver(DragEventArgs e)
		{
			// Drag feedback applies only when a media bin service exists. File lists get Copy if
			// at least one file passes the quick load check, and None otherwise.
			DataObject	dataObject = e.Data as DataObject;
			if (dataObject != null)
				if (MediaBinService != null)
			{
				if (dataObject.ContainsFileDropList())
				{
					StringCollection	fnList = dataObject.GetFileDropList();
					e.Effect = DragDropEffects.None;
					foreach (string fn in fnList)
						if (MediaServiceComponent.QuickCanLoadCheck(fn))
						{
							e.Effect = DragDropEffects.Copy;
							break;
						}
				}
				else
				{
					// Non-file data is handled only when it is value-set data.
					var v = DragValueSetData.From(e.Data);
					if (v != null)
						DragOver_ValueSetData(e, v);
					}
				}
		}
		protected override void OnDragDrop(DragEventArgs e)
		{
			DataObject	dataObject = e.Data as DataObject;
			if (dataObject != null)
				if (MediaBinService != null)
			{
				// Each dropped file is checked once and logged. Files that fail are ignored, and
				// the report is written as one verbose event.
				if (dataObject.ContainsFileDropList())
				{
					StringBuilder			report = new StringBuilder();
					List<string>			valid = new List<string>();
					StringCollection		fnList = dataObject.GetFileDropList();
					report.AppendLine(string.Format("FileDropList #{0}", fnList.Count));

					foreach (string fn in fnList)
					{
						var check = MediaServiceComponent.QuickCanLoadCheck(fn);
						Medulla.VerboseWriteLine("QuickCanLoadCheck: " + fn + " " + check.ToString());
						if (check)
						{
							valid.Add(fn);
							report.AppendLine("\tQuick-Loadable " + fn);
						}
						else
							report.AppendLine("\tNot-Loadable " + fn + " ignored");
					}

					Medulla.VerboseEvent("FrameViewControl " + report.ToString());

					if (AutoDetectImageSequence)
					{
						// With sequence detection on, the valid names go through
						// ConvertImageSequenceFileNames and the result is added only if it is
						// non-empty.
						var arr = valid.ToArray();
						arr = MediaServiceComponent.ConvertImageSequenceFileNames(arr, false);
						if (arr.Length > 0)
						{
							AddMediaEventArgs ea = new AddMediaEventArgs(arr);
							OnAddMedia(ea);
							// AddMedia subscribers can take over the drop by setting Handled or
							// stop it with Error; otherwise the files go to the media bin.
							if (!ea.Error && !ea.Handled)
								MediaBinService.AddMediaRange(arr);
						}
					}
					else
					if (valid.Count != 0)
					{
						AddMediaEventArgs ea = new AddMediaEventArgs(valid.ToArray());
						OnAddMedia(ea);
						if (!ea.Error && !ea.Handled)
							MediaBinService.AddMediaRange(valid);
					}
				}
				else
				{
					DragValueSetData v = DragValueSetData.From(e.Data);
					if (v != null)
					{
						Medulla.VerboseEvent("DragDrop DragValueSetData");
						DragDrop_ValueSetData(e, v);
					}
					else
						Medulla.VerboseEvent("DragDrop unknown data");
				}
			}
		}
		#endregion

		#region Rendering

		private ISuperVidFrame GetNormalFrame (double time, TimeCode tc)
		{
			ISuperVidFrame	frame = null;
			// Captured before rendering. Waiting is set only when the control was neither playing
			// nor already waiting, and the finally block clears it only in that same case.
			bool			modalWaiting = !Playing && !Waiting;
			if (Media != null)
			{
				try
				{
					// A disabled or invalid time code is rebuilt from the time in seconds.
					if (TimeCode.IsDisabledOrInvalid(tc))
						tc = TimeCode.FromSeconds(time);

					StartNormalRenderFrame();
					if (modalWaiting)
						Waiting = true;

					// A GetFrame delegate, when set, replaces decoding by the media.
					if (GetFrame != null)
						frame = GetFrame(Media, time);
					else
					{
						DisplayFrameParams	dfp = Metric.GetDecodeDisplayFrameParams();

						frame = Media.GetDisplayVideoFrame(dfp, tc, MediaParam.MediaFormat_BGR_UNIT8, S3DEyeMask);
						// The decode scale is copied to the frame only when it is positive.
						if (frame != null && dfp.FrameScale > 0)
						{
							frame.Scale	= dfp.FrameScale;
						}
					}
				}
				finally
				{
					EndNormalRenderFrame();
					if (modalWaiting)
						Waiting = false;
				}
			}
			return frame;
		}

		#endregion

		void PaintFrameAsync (SmartGraphics sg)
		{
			// Error text has priority over any frame.
			if (!string.IsNullOrEmpty(InternalErrorText))
				DrawStyleTextFrame(sg.Graphics, StyleType.Error, InternalErrorText);
			else
				if (DisplayFrame == null)
				{
					if (!RedrawRequired)					// don't show while a new bitmap is on its way ...
						DrawStyleTextFrame(sg.Graphics, StyleType.ExtraText, "Video reading...");
				}
				else
				{
					// Without DirectX graphics the GDI bitmap is painted. The DirectX path
					// recomputes LastDisplayOption, which the spherical point transform relies on.
					if (sg.DXG == null)
						PaintBitmap(sg.Graphics, DisplayFrame.VideoFrameInf, FrameBitmap, DisplayFrame.Scale);
					else
					{
						LastDisplayOption = GetDisplayOption(Media == null ? null : Media.VideoStreamInf, DisplayFrame.VideoFrameInf, DisplayFrame.Scale);
						sg.DXG.DrawBitmap(DisplayFrame.Frame, DisplayFieldType, LastDisplayOption.DrawBounds);
						DrawDxOverlayGrid(sg.DXG, LastDisplayOption.DrawBounds);
					}
				}
		}

		#region Save current frame

		private void SetImageFileNameDateStamp (string fileName)
		{
            try
            {
				if (MediaProperty != null 
					&& MediaProperty.MediaFileInf != null 
					&& !MedullaDateTime.IsDisabledOrInvalid(MediaProperty.MediaFileInf.CaptureDateTime))
				{
					MedullaDateTime	mdt = MediaProperty.MediaFileInf.CaptureDateTime;
					// The relative media time is added to the capture time, so the file date
					// matches the saved frame and not the start of the clip.
					if (!TimeCode.IsDisabledOrInvalid(MediaProperty.RelativeMediaTimeCode))
						mdt.AddSeconds(MediaProperty.RelativeMediaTimeCode.Time);

					DateTime dt = mdt.ToLocaleDateTime();
					// Failures while setting file times are only logged; the saved image is kept.
					File.SetCreationTimeUtc(fileName, dt);
					File.SetLastWriteTimeUtc(fileName, dt);
				}
            }
            catch (Exception ex)
            {
				Medulla.VerboseException(ex);
            }


		}

		string GetDefaultSaveFrameFileName ()
		{
			if (Media != null)
			{
				string mediaFileName = MediaFileName;
				if (!string.IsNullOrEmpty(mediaFileName))
				{
					string 	displayFileName = Path.GetFileNameWithoutExtension(mediaFileName);

					// Example: "clip.mov" at 01:02:03:04 gives "clip__01-02-03-04". Both ':' and
					// the drop-frame ';' become '-', which file names accept. With no media or no
					// file name the result is "".
					if (!TimeCode.IsDisabledOrInvalid(CurrentTC))
					{
						string		tcText = MedullaMedia.SmpteTimeCodeTextFrom(CurrentTC, MediaSingletonComponent.Singleton.TimeCodeFormat);
						tcText = tcText.Replace(':', '-');
						tcText = tcText.Replace(';', '-');

						displayFileName += "__";
						displayFileName += tcText;
					}
					return displayFileName;																		
				}
			}
			return "";
		}

		public void SaveCurrentFrame ()
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				string	defaultFileName = GetDefaultSaveFrameFileName();

				dlg.Filter = "Jpeg|*.jpg";
				dlg.OverwritePrompt = true;
				if (!string.IsNullOrEmpty(defaultFileName))
					dlg.FileName = defaultFileName;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// Waits for any pending frame so the saved image matches the current position.
					// The date stamp is applied only when saving succeeded.
					WaitForPendingFrame();
					if (SaveJpgFrame(dlg.FileName))
						SetImageFileNameDateStamp(dlg.FileName);
				}
			}
		}

		public bool SaveJpgFrame (string fileName)
		{
			bool	ok = false;
			Bitmap	bitmap = null;
			bool	oldReduceEditFrameSize = ReduceEditFrameSize;
			bool	oldImageZoomViaDecoder = ImageZoomViaDecoder;

			try
			{
				// Best Quality is full source
				if (ReduceEditFrameSize || ImageZoomViaDecoder)
				{
					ReduceEditFrameSize = false;
					if (DisplayScale < 1.1f)
						ImageZoomViaDecoder = false;
				}

				bitmap = GetCurrentSavableBitmap();
				if (bitmap != null)
				{
						// ok, bitmap image is present
						var mssi = MSSaveImage.NewPaintOverlayArgs(bitmap);
						
						// The save-image handler runs twice: first with overlay args for the
						// bitmap, then with JPEG save args built from the bitmap held by the
						// overlay args. The file is written only when the second call leaves
						// Status at 0.
						OnSaveImageHandler(mssi);
						var param = MSSaveImage.NewSaveJpgImageArgs(mssi.BM, fileName);

						OnSaveImageHandler(param);
						if (param.Status == 0)
							 MSSaveImage.SaveJpgImage(param);
						ok = true;
				}

				return ok;
			}
			catch (Exception ex)
			{
				Medulla.VerboseException(ex);
				return ok;
			}
			finally
			{
				ReduceEditFrameSize = oldReduceEditFrameSize;
				ImageZoomViaDecoder = oldImageZoomViaDecoder;
				if (bitmap != null)
					bitmap.Dispose();
			}
		}
		#endregion
	}
}
