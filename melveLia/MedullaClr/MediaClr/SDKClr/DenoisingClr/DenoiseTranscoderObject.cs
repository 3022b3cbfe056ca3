/*
 * Carries the settings of one transcode job: source and target file names, a source preview and
 * cut-in and cut-out time codes, all stored without checks. Disposal in either mode goes through
 * Cleanup into OnCleanup, and the public Dispose then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

using melveLia.Medulla;
using melveLia.Medulla.Media;
using melveLia.Medulla.Base;
using melveLia.Medulla.Render;
using melveLia.Medulla.Drive;
using melveLia.Medulla.Scene3d;
using melveLia.Medulla.SDK.Denoising;

using melveLia.MedullaClr;
using melveLia.MedullaClr.Base;
using melveLia.MedullaClr.Media;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr
{
	public partial class DenoiseTranscoderObject : IDisposable
	{
		unsafe IMediaTranscoderProcess *mTranscoderProcess;
		Guid mSplitscreenMode;

		string mSourceFileName;
		string mTargetFileName;
		DenoisePreviewObject mSourcePreview;
		TimeCode mCutIn;
		TimeCode mCutOut;

		public string SourceFileName
		{
			get
			{
				return mSourceFileName;
			}
			set
			{
				mSourceFileName = value;
			}
		}
		public string TargetFileName
		{
			get
			{
				return mTargetFileName;
			}
			set
			{
				mTargetFileName = value;
			}
		}
		public DenoisePreviewObject SourcePreview
		{
			get
			{
				return mSourcePreview;
			}
			set
			{
				mSourcePreview = value;
			}
		}
		public TimeCode CutIn
		{
			get
			{
				return mCutIn;
			}
			set
			{
				mCutIn = value;
			}
		}
		public TimeCode CutOut
		{
			get
			{
				return mCutOut;
			}
			set
			{
				mCutOut = value;
			}
		}

		private void Cleanup()
		{
			OnCleanup();
		}

		#region IDisposable Members

		/// <summary>
		/// Both branches call the same Cleanup, so whatever OnCleanup does must also hold up when
		/// reached from a finalizer, where other managed objects may already be gone.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Releasing managed resources
				Cleanup();
			}
			else
			{
				// Releasing unmanaged resources.
				// If disposing equals false, the method has been called by the
				// runtime from inside the finalizer and you should not reference
				// other objects. Only unmanaged resources can be disposed.
				Cleanup();
			}
		}

		public void Dispose()
		{
			// Finalization is suppressed only after Dispose(true) returns, so if cleanup throws,
			// the finalizer can still run.
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
