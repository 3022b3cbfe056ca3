using System;
using System.Drawing;
using melveLia.Medulla;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// The engine calls the frame view's playback makes on native objects: its render thread holds
	/// the media, its decoder and the frames it decodes as engine objects.
	/// </summary>
	public unsafe partial class MedullaMedia
	{
		/// <summary>
		/// Draws the frame into the bounds of the device context.
		/// </summary>
		public static void DrawBitmap(IMediaFrame frame, DeinterlaceModeType fields, IntPtr hdc, Rectangle bounds)
		{
			using (Bitmap bitmap = CreateBitmap(frame, fields))
			{
				if (bitmap == null)
					return;
				using (Graphics g = Graphics.FromHdc(hdc))
					g.DrawImage(bitmap, bounds);
			}
		}

		public static void DrawBitmap(ComObject frame, DeinterlaceModeType fields, IntPtr hdc, Rectangle bounds)
		{
			DrawBitmap(FrameOf(frame), fields, hdc, bounds);
		}

		public static VideoFrameInfo GetVideoFrameInfo(ComObject frame)
		{
			return GetVideoFrameInfo(FrameOf(frame));
		}

		internal static IMediaFrame FrameOf(ComObject frame)
		{
			return frame == null ? null : NativeObject.Target<IMediaFrame>(frame.Pointer.ToPointer());
		}

		/// <summary>
		/// An engine object for a managed one; the caller holds its one reference.
		/// </summary>
		internal static ComObject Wrap(object target)
		{
			if (target == null)
				return null;
			IUnknown* p = NativeObject.Create<IUnknown>(target);
			ComObject result = new ComObject(p);
			NativeObject.Release(p);
			return result;
		}

		public static ComObject GetVidCpuFrameDecoderFromMedia(ComObject media)
		{
			IMedia m = media == null ? null : NativeObject.Target<IMedia>(media.Pointer.ToPointer());
			return Wrap(m == null ? null : GetVideoCpuFrameDecoder(m));
		}

		/// <summary>
		/// The frame at the time (seconds) from the decoder, at its own size.
		/// </summary>
		public static ComObject GetVideoFrameFormDecoder(ComObject decoder, double time, Guid format, Guid purpose, uint s3dEyeMask)
		{
			return GetVideoFrameFormDecoder(decoder, time, format, purpose, Size.Empty, s3dEyeMask);
		}

		public static ComObject GetVideoFrameFormDecoder(ComObject decoder, double time, Guid format, Guid purpose, Size size, uint s3dEyeMask)
		{
			var d = decoder == null ? null : NativeObject.Target<IMediaVideoCpuFrameDecoder>(decoder.Pointer.ToPointer());
			return d == null ? null : Wrap(d.GetFrame(time, size, format, purpose));
		}

		/// <summary>
		/// Locks the frame's pixels once and lets them go, so it is decoded before it is shown.
		/// </summary>
		public static bool TryLockUnlockFrame(ComObject frame)
		{
			IMediaFrame f = FrameOf(frame);
			return f != null && f.Bitmap != null;
		}
	}

	public partial class SuperVidFrame
	{
		public SuperVidFrame(ComObject frame) : this(MedullaMedia.FrameOf(frame))
		{
		}
	}

	public partial class SuperDisplayVidFrame
	{
		public SuperDisplayVidFrame(ComObject frame) : this(MedullaMedia.FrameOf(frame), null)
		{
		}
	}
}

namespace melveLia.MedullaClr
{
	public unsafe partial class ComObject
	{
		/// <summary>
		/// An engine object for the media the wrapper holds.
		/// </summary>
		public static ComObject FromIUnknown(MediaClr.IMedia media, Guid iid)
		{
			return MediaClr.MedullaMedia.Wrap(media);
		}
	}

	public partial struct MedullaDateTime
	{
		public void AddSeconds(double seconds)
		{
			Value = Value.AddSeconds(seconds);
		}

		public DateTime ToLocaleDateTime()
		{
			return Value.ToLocalTime();
		}
	}

	public partial class MedullaSerialization
	{
		/// <summary>
		/// Goes to the page pageID, a list of elements, under the parent's page.
		/// </summary>
		public void CreateEnum(MedullaSerialization parent, Guid pageID)
		{
			Create(parent, pageID);
		}
	}
}
