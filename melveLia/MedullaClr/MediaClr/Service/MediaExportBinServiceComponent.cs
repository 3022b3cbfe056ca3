using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// Links an export's source bin and target bin, and tells whether a target must be made
	/// again: a target is up to date while the export settings (the identities set) and its
	/// source and range are those it was made with.
	/// </summary>
	public class MediaExportBinServiceComponent : Component, IMediaExportClipRequest, ISupportInitialize
	{
		private MediaBinComponent mSourceMediaBin;
		private MediaBinComponent mTargetMediaBin;
		/// <summary>
		/// The dictionary is sorted, so IdentityOf lists the identities in one fixed key order.
		/// With a varying order, the same settings could give a different string and make every
		/// target due again.
		/// </summary>
		private readonly SortedDictionary<Guid, byte[]> mIdentities = new SortedDictionary<Guid, byte[]>();
		/// <summary>
		/// Finished targets are kept by full path, with case ignored. Two spellings of one path
		/// share an entry.
		/// </summary>
		private readonly Dictionary<string, string> mFinished = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public MediaExportBinServiceComponent()
		{
		}

		public MediaExportBinServiceComponent(IContainer container)
		{
			container.Add(this);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public event EventHandler SourceClipsChanged;
		public event EventHandler TargetClipsChanged;
		public event EventHandler TranscodeRequiredChanged;

		public void OnTranscodeRequiredChanged(EventArgs e)
		{
			if (TranscodeRequiredChanged != null)
				TranscodeRequiredChanged(this, e);
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent SourceMediaBin
		{
			get { return mSourceMediaBin; }
			set
			{
				if (mSourceMediaBin == value)
					return;
				if (mSourceMediaBin != null)
					mSourceMediaBin.BinClipsChanged -= SourceMediaBin_BinClipsChanged;
				mSourceMediaBin = value;
				if (mSourceMediaBin != null)
					mSourceMediaBin.BinClipsChanged += SourceMediaBin_BinClipsChanged;
				// SourceClipsChanged is raised on every change of bin, including a change to null,
				// so listeners read SourceClips again.
				SourceMediaBin_BinClipsChanged(this, EventArgs.Empty);
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent TargetMediaBin
		{
			get { return mTargetMediaBin; }
			set
			{
				if (mTargetMediaBin == value)
					return;
				if (mTargetMediaBin != null)
					mTargetMediaBin.BinClipsChanged -= TargetMediaBin_BinClipsChanged;
				mTargetMediaBin = value;
				if (mTargetMediaBin != null)
					mTargetMediaBin.BinClipsChanged += TargetMediaBin_BinClipsChanged;
				TargetMediaBin_BinClipsChanged(this, EventArgs.Empty);
			}
		}

		[Browsable(false)]
		public IMediaClipCollection SourceClips
		{
			get { return mSourceMediaBin == null ? null : mSourceMediaBin.BinClips; }
		}

		[Browsable(false)]
		public IMediaClipCollection TargetClips
		{
			get { return mTargetMediaBin == null ? null : mTargetMediaBin.BinClips; }
		}

		private void SourceMediaBin_BinClipsChanged(object sender, EventArgs e)
		{
			if (SourceClipsChanged != null)
				SourceClipsChanged(this, EventArgs.Empty);
		}

		private void TargetMediaBin_BinClipsChanged(object sender, EventArgs e)
		{
			if (TargetClipsChanged != null)
				TargetClipsChanged(this, EventArgs.Empty);
		}

		#region IMediaExportClipRequest

		/// <summary>
		/// Sets the part of the export settings kept under id; a change makes every target due.
		/// </summary>
		public void SetExportIdentity(Guid id, byte[] identity, string name)
		{
			byte[] old;
			// The contents are compared through Base64, because two byte arrays compare by
			// reference. Setting an equal identity again raises nothing.
			if (mIdentities.TryGetValue(id, out old) && Convert.ToBase64String(old) == Convert.ToBase64String(identity))
				return;
			mIdentities[id] = identity;
			OnTranscodeRequiredChanged(EventArgs.Empty);
		}

		/// <summary>
		/// A string identity is kept as its UTF-8 bytes.
		/// </summary>
		public void SetExportIdentity(Guid id, string identity, string name)
		{
			SetExportIdentity(id, Encoding.UTF8.GetBytes(identity), name);
		}

		public MediaClip NewTranscodeTargetClipFrom(MediaClip sourceClip, string targetFileName)
		{
			MediaClip target = new MediaClip(targetFileName);
			// The target gets the source's properties and offset, but not its cut or mark ranges.
			sourceClip.CopyPropertiesTo(target);
			return target;
		}

		public bool TranscodeRequired(MediaClip sourceClip, MediaClip targetClip)
		{
			string made;
			// A target is due when it was never finished here, or when its source, cut range or
			// any identity has changed since.
			return !mFinished.TryGetValue(targetClip.GetFullFileName(), out made) || made != IdentityOf(sourceClip, targetClip);
		}

		/// <summary>
		/// Keeps what the target was made of, and reads the made file's stream infos into it, so
		/// the target bin shows them.
		/// </summary>
		public void TranscodeFinished(MediaClip sourceClip, MediaClip targetClip)
		{
			mFinished[targetClip.GetFullFileName()] = IdentityOf(sourceClip, targetClip);
			// Stream infos are read in every case. The property event goes out only when the
			// target belongs to the target bin.
			if (MediaBinComponent.PerformUpdateClipStreamInfo(targetClip, true) && mTargetMediaBin != null && mTargetMediaBin.BinClips.Contains(targetClip))
				mTargetMediaBin.OnClipPropertyChanged(new MediaClipEventArgs(targetClip, MediaBinComponent.ClipProperty_MediaOrStream));
		}

		private string IdentityOf(MediaClip sourceClip, MediaClip targetClip)
		{
			StringBuilder s = new StringBuilder();
			s.Append(sourceClip.GetFullFileName()).Append(';');
			// The source's last write time is part of the identity, so saving the source again
			// makes the target due. A missing source leaves only its path.
			if (File.Exists(sourceClip.GetFullFileName()))
				s.Append(File.GetLastWriteTimeUtc(sourceClip.GetFullFileName()).Ticks).Append(';');
			// The target's cut range is used, not the source's.
			s.Append(targetClip.CutInTimeCode.Time).Append(';').Append(targetClip.CutOutTimeCode.Time).Append(';');
			foreach (KeyValuePair<Guid, byte[]> p in mIdentities)
				s.Append(p.Key).Append('=').Append(Convert.ToBase64String(p.Value)).Append(';');
			return s.ToString();
		}

		#endregion
	}
}
