// Stand-in for the native Medulla engine (not the real library): its SDK units (stabiliser,
// denoiser, colour filter), their render operators and the transcode process that applies
// them. Stabilising, denoising and filtering are native work that is not rebuilt: frames pass
// through unchanged, an analysis walks the frames and keeps no motion data, and the target is
// written by ffmpeg (TranscoderStandIn). The product licence is always refused.
using System;
using System.Runtime.InteropServices;
using melveLia.Medulla.Media;

namespace melveLia.Medulla
{
	/// <summary>
	/// A GUID as the engine lays it out (16 bytes).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct _GUID { long mLow, mHigh; }

	/// <summary>
	/// The product activation library: it holds no licence and grants none.
	/// </summary>
	public static class ProductLicenceStandIn
	{
		public static bool CheckLicence(string product)
		{
			return false;
		}

		public static void CloseSupportLibrary()
		{
		}
	}

	/// <summary>
	/// An SDK unit: the settings the engine applies to one clip, and the time range (seconds)
	/// its analysis has walked, or none.
	/// </summary>
	public sealed unsafe class SdkUnitStandIn
	{
		public bool OperationEnabled;
		public bool RollingShutterCompensation;
		public Guid Profile;
		/// <summary>The colour filter's contrast, brightness, saturation and white balance offsets.</summary>
		public float[] FilterCBS = new float[4];
		public double AnalyzedFrom = -1, AnalyzedTo = -1;

		public static IUnknown* Create()
		{
			return NativeObject.Create<IUnknown>(new SdkUnitStandIn());
		}

		public static SdkUnitStandIn From(IntPtr p)
		{
			return NativeObject.Target<SdkUnitStandIn>((void*)p);
		}

		/// <summary>
		/// The analysis has walked all of [from, to].
		/// </summary>
		public bool Analyzed(double from, double to)
		{
			return AnalyzedFrom >= 0 && AnalyzedFrom <= from + 1e-6 && AnalyzedTo >= to - 1e-6;
		}
	}
}

namespace melveLia.Medulla.Mercalli
{
	/// <summary>
	/// The identity of a stabiliser unit as the engine keeps it (opaque).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	public struct CLocalMercalliIdentity { long mData; }

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct CGlobMercalliIdentity { long mData; }
}

namespace melveLia.Medulla.SDK.Mercalli
{

	/// <summary>
	/// The stabiliser over one clip's unit; its analysis iterator steps frame by frame.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct CDeshaker
	{
		private IUnknown mUnknown;

		/// <summary>
		/// An analysis of [from, to] seconds at the frame rate, recorded in the unit at its end.
		/// </summary>
		public static CDeshaker* Create(IntPtr unit)
		{
			return SdkUnitStandIn.From(unit) == null ? null : (CDeshaker*)NativeObject.Create<IUnknown>(SdkUnitStandIn.From(unit));
		}

		public AnalysisIterator* analyze(double from, double to, double frameRate)
		{
			fixed (CDeshaker* p = &this)
				return (AnalysisIterator*)NativeObject.Create<IUnknown>(new Analysis(NativeObject.Target<SdkUnitStandIn>(p), from, to, frameRate));
		}

		public void free(int flags)
		{
			fixed (CDeshaker* p = &this)
				NativeObject.Release(p);
		}

		private sealed class Analysis
		{
			public SdkUnitStandIn Unit;
			public double From, To;
			public long Frame, Frames;
			public bool Aborted;

			public Analysis(SdkUnitStandIn unit, double from, double to, double frameRate)
			{
				Unit = unit;
				From = from;
				To = to;
				Frames = Math.Max(1, (long)Math.Round((to - from) * frameRate));
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct AnalysisIterator
		{
			private IUnknown mUnknown;

			private Analysis Target
			{
				get { fixed (AnalysisIterator* p = &this) return NativeObject.Target<Analysis>(p); }
			}

			/// <summary>
			/// 0 after a frame, 1 when all are done (the range is then recorded), negative when
			/// aborted.
			/// </summary>
			public int next()
			{
				Analysis a = Target;
				if (a.Aborted)
					return unchecked((int)0x80004004);
				if (a.Frame < a.Frames && ++a.Frame < a.Frames)
					return 0;
				a.Unit.AnalyzedFrom = a.From;
				a.Unit.AnalyzedTo = a.To;
				return 1;
			}

			public int run()
			{
				int hr;
				while ((hr = next()) == 0) { }
				return hr;
			}

			public void abort()
			{
				Target.Aborted = true;
			}

			public float getProgress()
			{
				Analysis a = Target;
				return (float)a.Frame / a.Frames;
			}

			public void free(int flags)
			{
				fixed (AnalysisIterator* p = &this)
					NativeObject.Release(p);
			}
		}
	}
}

namespace melveLia.Medulla.SDK.Denoising
{
	[StructLayout(LayoutKind.Sequential)] public struct IDenoiserUnit { IUnknown mUnknown; }
}

namespace melveLia.Medulla.Media
{
	[StructLayout(LayoutKind.Sequential)] public struct IMediaStream { IUnknown mUnknown; }

	[StructLayout(LayoutKind.Sequential)] public struct IMediaRenderFrameOperator { IUnknown mUnknown; }

	/// <summary>
	/// The engine's render operators over a video stream: the stand-in hands the source stream
	/// on, so frames pass through.
	/// </summary>
	public static unsafe class MediaOperatorStandIn
	{
		public static int CreateOperatorVideoStream(IMediaStream* source, IMediaStream* second, IMediaRenderFrameOperator* op, IMediaStream** target)
		{
			if (source == null || target == null)
				return unchecked((int)0x80004003);
			NativeObject.AddRef(source);
			*target = source;
			return 0;
		}
	}

	/// <summary>
	/// A transcode of a source through the units into a target: begin, next until it is not
	/// 0, finish.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct IMediaTranscoderProcess
	{
		private IUnknown mUnknown;

		/// <summary>
		/// The part [start, end] seconds of the source (a negative end: to its end), encoded at
		/// the quality of the profile (MediaParam's encode profiles).
		/// </summary>
		public static IMediaTranscoderProcess* Create(string source, string target, double start, double end, Guid profile = default(Guid))
		{
			return NativeObject.Create<IMediaTranscoderProcess>(new TranscoderStandIn { Source = source, Target = target, Start = start, End = end, Profile = profile });
		}

		private TranscoderStandIn Target
		{
			get { fixed (IMediaTranscoderProcess* p = &this) return NativeObject.Target<TranscoderStandIn>(p); }
		}

		public int begin() { return Target.Begin(); }

		public int next() { return Target.Step(); }

		public int finish() { return Target.Wait() < 0 ? unchecked((int)0x80004005) : 0; }

		public void abort() { Target.Abort(); }

		public float getProgress()
		{
			long done, total;
			Target.GetProgress(out done, out total);
			return total > 0 ? (float)done / total : 0;
		}

		public void free(int flags)
		{
			fixed (IMediaTranscoderProcess* p = &this)
				NativeObject.Release(p);
		}
	}
}
