/*
 * Provides a tracing IPerformObject whose every member writes a Trace line and otherwise does
 * nothing. It also provides a static helper that drives any job object through whichever of
 * IWindowManagerRef and IPerformObject it implements.
 */
using System;
using System.Diagnostics;
using melveLiaIntuiUiV1;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI
{
	/// <summary>
	/// Helper Debug Print Class.
	/// </summary>
	public class DebugPrintPerformObject : IDisposable, IWindowManagerRef, IPerformObject
	{
		public DebugPrintPerformObject()
		{
			Trace.WriteLine("new DebugPrintPerformObject");
		}

		#region IDisposable Member

		public void Dispose()
		{
			Trace.WriteLine("DebugPrintPerformObject.Dispose()");
		}

		#endregion

		#region IWindowManagerRef Member

		public WindowManager WindowManager
		{
			get
			{
				// This always returns null. The setter only traces and stores nothing.
				return null;
			}
			set
			{
				Trace.WriteLine("DebugPrintPerformObject.set_WindowManager");
			}
		}

		#endregion

		#region IPerformObject Member

		public object PerformObjectParam
		{
			set
			{
				Trace.WriteLine( "DebugPrintPerformObject.set_PerformObjectParam : "+value );
			}
		}

		public melveLia.UI.Video.VideoFormat VideoFormat {
			get {
				return null;
			}
			set {
			}
		}

		public void Perform()
		{
			Trace.WriteLine("DebugPrintPerformObject.Perform()");
		}

		#endregion
	}

	/// <summary>
	/// Helper PerformObject Class.
	/// </summary>
	public class PerformObject
	{
		public static void SetValue(object job, object param)
		{
			if (job is IPerformObject) {
				((IPerformObject)job).PerformObjectParam = param;
			}
		}

		/// <summary>
		/// The window manager is assigned first, then the parameter and video format, and Perform
		/// is called last. A job implementing neither interface is ignored.
		/// </summary>
		public static void Perform(object job, WindowManager wm, VideoFormat videoFormat, object param)
		{
			if (job is IWindowManagerRef) {
				((IWindowManagerRef)job).WindowManager = wm;
			}

			if (job is IPerformObject) {
				((IPerformObject)job).PerformObjectParam = param;
				((IPerformObject)job).VideoFormat = videoFormat;
				((IPerformObject)job).Perform();
			}
		}
	}
}
