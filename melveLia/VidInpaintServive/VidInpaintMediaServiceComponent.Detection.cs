using System;
using System.ComponentModel;
using System.Drawing;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// An object the detector found in a frame: its box in frame coordinates.
	/// </summary>
	public class ObjectDetectionShape
	{
		public RectangleF Bounds;
	}

	/// <summary>
	/// What the detector found in the frame at a time.
	/// </summary>
	public class ObjectDetectionFrameInfo
	{
		public TimeCode TC;
		public ObjectDetectionShape[] Shapes = new ObjectDetectionShape[0];
	}

	/// <summary>
	/// The object detection over the frame shown, the depth of objects in stereoscopic clips, and
	/// the steps of the mosaic block size the mask editor asks for.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private VidInpaintDetectorStandIn mDetector;

		public event EventHandler ObjectDetectionStateChanged;
		/// <summary>
		/// Raised when the detector looked at another frame.
		/// </summary>
		public event EventHandler ObjectDetectionFrameChanged;

		[Browsable(false)]
		public bool ObjectDetectionActivated
		{
			get { return mDetector != null; }
		}

		/// <summary>
		/// Starts looking for objects in each frame shown.
		/// </summary>
		public void ActivateObjectDetection()
		{
			if (mDetector != null || !Loaded)
				return;
			mDetector = new VidInpaintDetectorStandIn();
			mMediaProperty.MediaTimeChanged += Detection_MediaTimeChanged;
			if (ObjectDetectionStateChanged != null)
				ObjectDetectionStateChanged(this, EventArgs.Empty);
			Detection_MediaTimeChanged(this, EventArgs.Empty);
		}

		public void DeactivateObjectDetection()
		{
			if (mDetector == null)
				return;
			mDetector = null;
			if (mMediaProperty != null)
				mMediaProperty.MediaTimeChanged -= Detection_MediaTimeChanged;
			if (ObjectDetectionStateChanged != null)
				ObjectDetectionStateChanged(this, EventArgs.Empty);
		}

		private void Detection_MediaTimeChanged(object sender, EventArgs e)
		{
			if (ObjectDetectionFrameChanged != null)
				ObjectDetectionFrameChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The objects found at the time shown; null while detection is off.
		/// </summary>
		public ObjectDetectionFrameInfo GetCurrentObjectDetectionFrameInfo()
		{
			if (mDetector == null || !Loaded)
				return null;
			TimeCode tc = mMediaProperty.MediaTimeCode;
			return new ObjectDetectionFrameInfo
			{
				TC = tc,
				Shapes = Array.ConvertAll(mDetector.Detect(tc.Time), r => new ObjectDetectionShape { Bounds = r })
			};
		}

		/// <summary>
		/// Layers stand at a depth of their own only in stereoscopic clips.
		/// </summary>
		[Browsable(false)]
		public bool ObjectDepthUsed
		{
			get
			{
				VideoStreamInfo vi = mMediaProperty == null ? null : mMediaProperty.VideoStreamInf;
				return vi != null && (vi.FramePacking == MediaParam.FramePacking_S3D_SideBySide || vi.FramePacking == MediaParam.FramePacking_S3D_TopBottom);
			}
		}

		/// <summary>
		/// Makes the mosaic blocks of the selected layers delta pixels larger (smaller for a
		/// negative delta), at least one pixel.
		/// </summary>
		public void AddPixelateBlockSize(float delta)
		{
			Math3D.Point2D size = GetPixelateBlockSize();
			SetPixelateBlockSize(new Math3D.Point2D(Math.Max(1f, size.X + delta), Math.Max(1f, size.Y + delta)));
		}

		public void IncreasePixelateBlockSize()
		{
			AddPixelateBlockSize(1f);
		}

		public void DecreasePixelateBlockSize()
		{
			AddPixelateBlockSize(-1f);
		}

		/// <summary>
		/// The frame shown is drawn again with what was changed.
		/// </summary>
		public void TouchDrawModified()
		{
			TriggerTimerUpdate();
		}
	}
}
