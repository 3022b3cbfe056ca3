using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.pProject;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// A bin of media clips: the clips, the selected ones and the caret clip, whose media the
	/// linked media service opens and the linked media property shows. The clips are saved to and
	/// read from a project file.
	/// </summary>
	[DefaultEvent("BinClipsChanged")]
	public class MediaBinComponent : Component, ISupportInitialize
	{
		public const string ClipProperty_OffsetTimeCode = "OffsetTimeCode";
		public const string ClipProperty_MediaOrStream = "MediaOrStream";
		public const string ClipProperty_TimeRange = "TimeRange";
		public const string ClipProperty_MarkRange = "MarkRange";

		private static readonly Guid PageID = new Guid("3a9d5e71-6c2b-4f08-a1d4-8e7f6a5b4c31");

		private IMediaClipCollection mBinClips;
		private readonly MediaClipCollection mSelectedClips = new MediaClipCollection();
		private readonly MediaClipCollection mBinCaretClips = new MediaClipCollection();
		private MediaClip mCaretClip;
		private bool Initialized = true;
		private int DisableNotifyCount;
		private bool PendingBinClips, PendingSelected, PendingCaret;
		private int mTouchCount;

		public MediaBinComponent()
		{
			Defaults();
			mSelectedClips.Modifiled += SelectedClips_Modifiled;
		}

		public MediaBinComponent(IContainer container) : this()
		{
			container.Add(this);
		}

		public event EventHandler BinClipsChanged;
		public event EventHandler SelectedClipsChanged;
		public event EventHandler CaretClipChanged;
		public event EventHandler TouchCountChanged;
		public event EventHandler<MediaClipEventArgs> ClipPropertyChanged;
		public event EventHandler<MediaClipEventArgs> BinClipAdded;
		public event EventHandler<MediaClipEventArgs> BinClipRemoved;

		[Category("Linking")]
		public MediaServiceComponent CaretMediaService { get; set; }

		[Category("Linking")]
		public MediaPropertyComponent CaretMediaProperty { get; set; }

		[Category("Linking")]
		public IProjectManager ProjectManager { get; set; }

		[Category("Linking")]
		public melveLia.MedullaClr.MedullaUndoServiceComponentClr UndoService { get; set; }

		[DefaultValue(true)]
		public bool MultiSelectEnabled { get; set; } = true;

		public bool AllowIdenticalFileNames { get; set; }

		public bool EditTimeRangeForAllClips { get; set; }

		public bool Config_UndoRecord_MarkIO { get; set; }

		/// <summary>
		/// Whether a saved project keeps the bin's media; a bin of transcoded clips does not.
		/// </summary>
		[DefaultValue(true)]
		public bool ExportMediaEnabled { get; set; } = true;

		[Browsable(false)]
		public int TouchCount
		{
			get { return mTouchCount; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IMediaClipCollection BinClips
		{
			get { return mBinClips; }
			set
			{
				if (value == null)
					value = new MediaClipCollection();
				if (mBinClips == value)
					return;
				if (mBinClips != null)
				{
					mBinClips.Modifiled -= BinClips_Modifiled;
					mBinClips.ItemInserted -= BinClips_ItemInserted;
					mBinClips.ItemRemoved -= BinClips_ItemRemoved;
				}
				mBinClips = value;
				mBinClips.Modifiled += BinClips_Modifiled;
				mBinClips.ItemInserted += BinClips_ItemInserted;
				mBinClips.ItemRemoved += BinClips_ItemRemoved;
				BinClips_Modifiled(this, EventArgs.Empty);
			}
		}

		[Browsable(false)]
		public IMediaClipCollection SelectedClips
		{
			get { return mSelectedClips; }
		}

		/// <summary>
		/// The caret clip alone, as a collection.
		/// </summary>
		[Browsable(false)]
		public IMediaClipCollection BinCaretClips
		{
			get { return mBinCaretClips; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MediaClip CaretClip
		{
			get { return mCaretClip; }
			set
			{
				if (value != null && !mBinClips.Contains(value))
					value = null;
				if (mCaretClip == value)
					return;
				mCaretClip = value;
				mBinCaretClips.Clear();
				if (value != null)
					mBinCaretClips.Add(value);
				OpenCaretClip();
				Raise(ref PendingCaret, CaretClipChanged);
			}
		}

		/// <summary>
		/// An empty bin, no selection and no caret clip.
		/// </summary>
		public void Defaults()
		{
			BinClips = new MediaClipCollection();
		}

		public void ClearBin()
		{
			ClearBin(true);
		}

		/// <summary>
		/// Removes every clip; touchProject marks the project as changed when there were clips.
		/// </summary>
		public void ClearBin(bool touchProject)
		{
			bool had = mBinClips.Count > 0;
			mBinClips.Clear();
			if (touchProject && had)
				Touch();
		}

		/// <summary>
		/// Adds a clip for each media file that opens (a repeated name only when identical names
		/// are allowed) and makes the first one added the caret clip. The clips added are returned.
		/// </summary>
		public MediaClip[] AddMediaRange(IEnumerable<string> fileNames)
		{
			List<MediaClip> added = new List<MediaClip>();
			foreach (string fileName in fileNames)
			{
				if (!AllowIdenticalFileNames && (mBinClips.ContainsFileName(fileName) || added.Exists(c => string.Equals(c.FileName, fileName, StringComparison.OrdinalIgnoreCase))))
					continue;
				MediaClip clip = new MediaClip(fileName);
				if (!PerformUpdateClipStreamInfo(clip, true))
					continue;
				added.Add(clip);
			}
			if (added.Count > 0)
			{
				mBinClips.AddRange(added);
				CaretClip = added[0];
				Touch();
			}
			return added.ToArray();
		}

		public MediaClip AddMedia(string fileName)
		{
			MediaClip[] added = AddMediaRange(new string[] { fileName });
			return added.Length > 0 ? added[0] : null;
		}

		public void RemoveSelectedClips()
		{
			mBinClips.RemoveRange(mSelectedClips.ToArray());
			Touch();
		}

		/// <summary>
		/// Puts a copy of the caret clip, as a clip of its own, right after it; makeCaret makes the
		/// copy the caret clip.
		/// </summary>
		public void DuplicateCaretClip(bool makeCaret)
		{
			if (mCaretClip == null)
				return;
			MediaClip copy = mCaretClip.Clone();
			copy.ForceOverwriteGID(Guid.NewGuid());
			mBinClips.Insert(mBinClips.IndexOf(mCaretClip) + 1, copy);
			if (makeCaret)
				CaretClip = copy;
			Touch();
		}

		/// <summary>
		/// Reads the stream infos of the clip's media, when it has none or force is set; false
		/// when the media does not open.
		/// </summary>
		public static bool PerformUpdateClipStreamInfo(MediaClip clip, bool force)
		{
			if (!force && clip.VideoStreamInf != null)
				return true;
			using (SuperMedia media = SuperMedia.FromPath(clip.GetFullFileName(), clip.CryptType, clip.CryptKey))
			{
				if (media == null)
				{
					clip.Status = MediaClip.StatusType.Offline;
					return false;
				}
				clip.SetMediaInfos(media.MediaFileInf, media.VideoStreamInf, media.AudioStreamInf);
				clip.Status = MediaClip.StatusType.Ready;
				return true;
			}
		}

		/// <summary>
		/// Makes the first clip the caret clip when none is.
		/// </summary>
		public void AutoChooseCaretClip()
		{
			if (CaretClip == null && mBinClips.Count > 0)
				CaretClip = mBinClips[0];
		}

		public bool SelectNextOrFirstClip()
		{
			return SelectClipAt(CaretClip == null ? 0 : (mBinClips.IndexOf(CaretClip) + 1) % Math.Max(1, mBinClips.Count));
		}

		public bool SelectPredOrFirstClip()
		{
			int i = CaretClip == null ? 0 : mBinClips.IndexOf(CaretClip) - 1;
			return SelectClipAt(i < 0 ? 0 : i);
		}

		/// <summary>
		/// Selects the clip at the index and makes it the caret clip; false when there is none.
		/// </summary>
		private bool SelectClipAt(int index)
		{
			if (index >= mBinClips.Count)
				return false;
			MediaClip clip = mBinClips[index];
			mSelectedClips.Clear();
			mSelectedClips.Add(clip);
			CaretClip = clip;
			return true;
		}

		/// <summary>
		/// Tells the listeners that a property of the clip changed; the caret clip whose media
		/// changed is opened again.
		/// </summary>
		public void OnClipPropertyChanged(MediaClipEventArgs e)
		{
			Touch();
			if (e.Clip == mCaretClip && e.PropertyName == ClipProperty_MediaOrStream)
				OpenCaretClip();
			if (ClipPropertyChanged != null)
				ClipPropertyChanged(this, e);
		}

		/// <summary>
		/// Sets a property of each clip; touchProject marks the project as changed, recordUndo
		/// writes the change into the history.
		/// </summary>
		public void SetProperty(IEnumerable<MediaClip> clips, Guid key, object value, bool touchProject, bool recordUndo)
		{
			if (recordUndo && UndoService != null)
				UndoService.BeginSection("Set Property");
			foreach (MediaClip clip in clips)
			{
				clip.Properties[key] = value;
				if (recordUndo && UndoService != null)
					UndoService.AddTextCmd(key, clip.FileName);
				if (ClipPropertyChanged != null)
					ClipPropertyChanged(this, new MediaClipEventArgs(clip));
			}
			if (recordUndo && UndoService != null)
				UndoService.CommitSection();
			if (touchProject)
				Touch();
		}

		public void SetCutInOut(MediaClip clip, TimeCode cutIn, TimeCode cutOut)
		{
			clip.SetCutInOut(cutIn, cutOut);
			OnClipPropertyChanged(new MediaClipEventArgs(clip, ClipProperty_TimeRange));
		}

		public void SetMarkInOut(MediaClip clip, TimeCode markIn, TimeCode markOut)
		{
			clip.SetMarkInOut(markIn, markOut);
			OnClipPropertyChanged(new MediaClipEventArgs(clip, ClipProperty_MarkRange));
		}

		#region Project file

		/// <summary>
		/// Writes the bin's clips to a page of the writer, one element each; info may rename the
		/// files written.
		/// </summary>
		public void SerializeBinClips(MedullaSerialization writer, ExportMediaClipCollectionInfo info)
		{
			using (MedullaSerialization page = new MedullaSerialization())
			{
				page.Create(writer, PageID);
				foreach (MediaClip bin in mBinClips)
				{
					MediaClip clip = bin;
					ExportMediaClipInfo overwrite;
					if (info != null && info.ClipOverwrite != null && info.ClipOverwrite.TryGetValue(bin.GID, out overwrite))
					{
						clip = bin.Clone();
						clip.FileName = overwrite.OutFileName;
						clip.SetCryptType(overwrite.CryptType, overwrite.CryptKey);
					}
					using (ValueSetObject elements = page.ObtainElements())
						clip.SerializeValue(elements);
					page.CommitContinue();
				}
				page.CommitFinished();
			}
		}

		/// <summary>
		/// Reads the clips of a project file into the bin. A clip whose id is in the bin already
		/// is skipped (IgnoreExistClips) or gets a new id; new clips are left out when
		/// IgnoreNewClips is set. info.ClipInfos tells each clip's old and new id.
		/// </summary>
		public void DeserializeBinClips(MedullaSerialization reader, ImportMediaClipCollectionInfo info)
		{
			List<ImportMediaClipInfo> infos = new List<ImportMediaClipInfo>();
			List<MediaClip> added = new List<MediaClip>();
			using (MedullaSerialization page = new MedullaSerialization())
			{
				if (page.OpenIfExist(reader, PageID))
				{
					int count = page.GetCount();
					for (int i = 0; i < count; i++)
					{
						page.Select(i);
						MediaClip clip = new MediaClip();
						using (ValueSetObject elements = page.ObtainElements())
							clip.DeserializeValue(elements);
						ImportMediaClipInfo ci = new ImportMediaClipInfo { OriginalGID = clip.GID, CurrentGID = clip.GID };
						bool exists = mBinClips.FindByGID(clip.GID) != null;
						if (exists)
						{
							if (info.IgnoreExistClips)
							{
								infos.Add(ci);
								continue;
							}
							clip.ForceOverwriteGID(Guid.NewGuid());
							ci.CurrentGID = clip.GID;
						}
						else if (info.IgnoreNewClips)
						{
							info.AddMeta_IgnoredNewClip(clip.GID);
							continue;
						}
						PerformUpdateClipStreamInfo(clip, true);
						info.AddMeta_NewClip(clip.GID);
						infos.Add(ci);
						added.Add(clip);
					}
				}
			}
			info.ClipInfos = infos.ToArray();
			if (added.Count > 0)
			{
				if (info.InsertIndex < 0)
					mBinClips.AddRange(added);
				else
					for (int i = 0; i < added.Count; i++)
						mBinClips.Insert(Math.Min(info.InsertIndex + i, mBinClips.Count), added[i]);
			}
			if (info.SetCaretClip && added.Count > 0)
				CaretClip = added[0];
		}

		#endregion

		#region Notify

		public void DisableNotify()
		{
			DisableNotifyCount++;
		}

		public void EnableNotify()
		{
			DisableNotifyCount--;
		}

		/// <summary>
		/// Raises the events held back while notifying was disabled.
		/// </summary>
		public void RaiseEventsAfterDeserializeClips()
		{
			if (DisableNotifyCount > 0)
				return;
			Flush(ref PendingBinClips, BinClipsChanged);
			Flush(ref PendingSelected, SelectedClipsChanged);
			Flush(ref PendingCaret, CaretClipChanged);
		}

		private void Raise(ref bool pending, EventHandler handler)
		{
			pending = true;
			if (DisableNotifyCount == 0 && Initialized)
				Flush(ref pending, handler);
		}

		private void Flush(ref bool pending, EventHandler handler)
		{
			if (!pending)
				return;
			pending = false;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void Touch()
		{
			mTouchCount++;
			if (ProjectManager != null && ProjectManager.CurrentProject != null)
				ProjectManager.CurrentProject.Touch();
			if (TouchCountChanged != null)
				TouchCountChanged(this, EventArgs.Empty);
		}

		private void BinClips_ItemInserted(object sender, melveLia.pSystemClr.ContainerClr.ContainerCollectionItemEventArgs<MediaClip> e)
		{
			if (BinClipAdded != null)
				BinClipAdded(this, new MediaClipEventArgs(e.Item));
		}

		private void BinClips_ItemRemoved(object sender, melveLia.pSystemClr.ContainerClr.ContainerCollectionItemEventArgs<MediaClip> e)
		{
			if (BinClipRemoved != null)
				BinClipRemoved(this, new MediaClipEventArgs(e.Item));
		}

		private void BinClips_Modifiled(object sender, EventArgs e)
		{
			// Clips no longer in the bin leave the selection and the caret.
			foreach (MediaClip clip in mSelectedClips.ToArray())
				if (!mBinClips.Contains(clip))
					mSelectedClips.Remove(clip);
			if (mCaretClip != null && !mBinClips.Contains(mCaretClip))
				CaretClip = null;
			Raise(ref PendingBinClips, BinClipsChanged);
		}

		private void SelectedClips_Modifiled(object sender, EventArgs e)
		{
			foreach (MediaClip clip in mBinClips)
				clip.Selected = mSelectedClips.Contains(clip);
			Raise(ref PendingSelected, SelectedClipsChanged);
		}

		/// <summary>
		/// Opens the caret clip's media in the caret media service, or closes it; the caret media
		/// property takes the clip's cut and goes to its in. A clip opened without stream infos (a
		/// file written after it was added) takes the media's.
		/// </summary>
		private void OpenCaretClip()
		{
			if (CaretMediaService == null || DesignMode)
				return;
			if (mCaretClip == null)
				CaretMediaService.Close();
			else if (!CaretMediaService.IsClipLoaded(mCaretClip))
			{
				mCaretClip.Status = CaretMediaService.OpenFromFileName(mCaretClip);
				if (CaretMediaProperty != null)
				{
					CaretMediaProperty.SetCutInOut(mCaretClip.CutInTimeCode, mCaretClip.CutOutTimeCode, false, true);
					CaretMediaProperty.GotoCutIn();
				}
				ISuperMedia media = CaretMediaService.Media;
				if (mCaretClip.Status == MediaClip.StatusType.Ready && mCaretClip.VideoStreamInf == null && media != null)
				{
					mCaretClip.SetMediaInfos(media.MediaFileInf, media.VideoStreamInf, media.AudioStreamInf);
					if (ClipPropertyChanged != null)
						ClipPropertyChanged(this, new MediaClipEventArgs(mCaretClip, ClipProperty_MediaOrStream));
				}
			}
		}

		#endregion

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
		}
	}
}
