using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.TranscodeClr;
using melveLia.MedullaClr.SDKClr.VidInpaintClr;
using melveLia.pProject;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// What the studio asks of the service: its links to the program's media services and project,
	/// how the frame is shown, the layers' order, groups and ranges, the project's serialization,
	/// the user's settings and the export of a clip.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private static readonly Guid PageID = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b80");
		private static readonly Guid Key_ClipID = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b81");
		private static readonly Guid Key_Unit = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b82");
		private static readonly Guid ClassificationPageID = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b83");
		private static readonly Guid NeedEditPageID = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b84");
		private static readonly Guid Key_Name = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b85");
		private static readonly Guid Key_ID = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b86");
		private static readonly Guid Key_Time = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b87");
		private static readonly Guid ID_ChessboardBackground = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b88");
		private static readonly Guid ID_NewLayerAtCursor = new Guid("6a1d8c52-93e4-5f07-b2a1-0c4e5f6a7b89");

		private ProjectManagerComponent mProjectManager;
		private bool mChessboardBackground;
		private bool mWaiting;
		private bool mRenderable;
		private int DisableNotifyingCount;
		private readonly Dictionary<Guid, string> mParamDisplayName = new Dictionary<Guid, string>();

		#region Links

		[Category("Linking")]
		[DefaultValue(typeof(MediaServiceComponent), "null")]
		public MediaServiceComponent MediaService { get; set; }

		[Category("Linking")]
		[DefaultValue(typeof(MediaPlaybackComponent), "null")]
		public MediaPlaybackComponent MediaPlayback { get; set; }

		[Category("Linking")]
		[DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
		public MediaExportBinServiceComponent ExportBinService { get; set; }

		/// <summary>
		/// The project manager: each project it opens hands the service its inpainting units.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(typeof(ProjectManagerComponent), "null")]
		public ProjectManagerComponent ProjectManager
		{
			get { return mProjectManager; }
			set
			{
				if (mProjectManager == value)
					return;
				if (mProjectManager != null)
					mProjectManager.CurrentProjectChanged -= ProjectManager_CurrentProjectChanged;
				mProjectManager = value;
				if (mProjectManager != null)
					mProjectManager.CurrentProjectChanged += ProjectManager_CurrentProjectChanged;
			}
		}

		private void ProjectManager_CurrentProjectChanged(object sender, EventArgs e)
		{
			IProject project = mProjectManager.CurrentProject;
			var ext = project == null ? null : project.GetObject(typeof(IVidInpaintProjectExt)) as IVidInpaintProjectExt;
			if (ext != null)
				VIProjectExt = ext;
			UpdateRenderable();
		}

		#endregion

		#region View

		/// <summary>
		/// The engine's frame operator the frames are rendered through.
		/// </summary>
		[Browsable(false)]
		public Guid RenderOperatorClsid { get; set; }

		/// <summary>
		/// Frames of the view are rendered apart from the playback's.
		/// </summary>
		[DefaultValue(false)]
		public bool DetachedViewRendering { get; set; }

		/// <summary>
		/// The picture exports of the tryout carry.
		/// </summary>
		[DefaultValue(null)]
		public Image WatermarkImage { get; set; }

		/// <summary>
		/// The names the effect parameters are shown under, by parameter id.
		/// </summary>
		[Browsable(false)]
		public Dictionary<Guid, string> ParamDisplayName
		{
			get { return mParamDisplayName; }
		}

		public event EventHandler BackgroundViewTypeChanged;

		/// <summary>
		/// Areas the inpainting leaves empty show a chessboard instead of black.
		/// </summary>
		[DefaultValue(false)]
		public bool ChessboardBackground
		{
			get { return mChessboardBackground; }
			set
			{
				if (mChessboardBackground == value)
					return;
				mChessboardBackground = value;
				if (BackgroundViewTypeChanged != null)
					BackgroundViewTypeChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler RenderableChanged;

		/// <summary>
		/// True when the clip shown has an enabled layer, so that there is something to render.
		/// </summary>
		[Browsable(false)]
		public bool Renderable
		{
			get { return mRenderable; }
		}

		private void UpdateRenderable()
		{
			var u = CurrentUnit;
			bool renderable = u != null && Array.Exists(u.Layers, l => l.Enabled);
			if (renderable == mRenderable)
				return;
			mRenderable = renderable;
			if (RenderableChanged != null && DisableNotifyingCount == 0)
				RenderableChanged(this, EventArgs.Empty);
		}

		public event EventHandler WaitingChanged;

		/// <summary>
		/// True while the service works on something that takes a while (reading a project).
		/// </summary>
		[Browsable(false)]
		public bool Waiting
		{
			get { return mWaiting; }
			private set
			{
				if (mWaiting == value)
					return;
				mWaiting = value;
				if (WaitingChanged != null)
					WaitingChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The media the frame view shows: the clip shown opened anew, its frames rendered
		/// through the inpainting (which is the engine's work: here the frames pass as they are).
		/// Null when no clip is shown.
		/// </summary>
		public ISuperMedia CreateTargetMedia()
		{
			if (MediaService == null || MediaService.Media == null)
				return null;
			return MediaService.CreateMedia(MediaService.Media.Path);
		}

		/// <summary>
		/// Raised when an edit drawn along the playback must stop.
		/// </summary>
		public event EventHandler AbortTapedEdit;

		/// <summary>
		/// Raised when the licence allows no more tracked layers.
		/// </summary>
		public event EventHandler TrackCountExceeded;

		public static void SystemSound_Beep()
		{
			System.Media.SystemSounds.Beep.Play();
		}

		#endregion

		#region Notifying

		/// <summary>
		/// Holds back the service's notifications (while a project is read); each call needs an
		/// EnableNotifying.
		/// </summary>
		public void DisableNotifying()
		{
			DisableNotifyingCount++;
		}

		public void EnableNotifying()
		{
			if (DisableNotifyingCount > 0)
				DisableNotifyingCount--;
		}

		/// <summary>
		/// Enables the notifications and, with SyncAll, tells the views of every change at once.
		/// </summary>
		public void EnableNotifyingAndSync(bool SyncAll)
		{
			EnableNotifying();
			if (SyncAll && DisableNotifyingCount == 0)
				SyncTriggerAfterLoadPrj();
		}

		/// <summary>
		/// Tells the views that the layers may all have changed (after a project was read).
		/// </summary>
		public void SyncTriggerAfterLoadPrj()
		{
			OnLayerModified();
			OnMaskModified();
			TriggerTimerUpdate();
		}

		/// <summary>
		/// A new or read project is in place: what was being edited stops.
		/// </summary>
		public void OnAfterProjectEstablished(EventArgs e)
		{
			if (AbortTapedEdit != null)
				AbortTapedEdit(this, e);
			if (TrackingActivated)
				StopTracking(false);
			UpdateRenderable();
		}

		/// <summary>
		/// Ends the work of the service when the program closes.
		/// </summary>
		public void Close()
		{
			if (TrackingActivated)
				StopTracking(false);
			if (IsOrientationRecording)
				AbortOrientationRecording();
			while (OpenTransaction != null)
				OpenTransaction.Abort();
		}

		#endregion

		#region Layer order, groups and ranges

		/// <summary>
		/// A new layer starts at the time shown rather than at the clip's start.
		/// </summary>
		[DefaultValue(false)]
		public bool NewLayerAtCursor { get; set; }

		private void ChangeLayers(string name, Func<VidInpaintUnitStandIn, bool> change)
		{
			var u = CurrentUnit;
			if (u == null)
				return;
			VidServiceTransactionClr trans = CreateTransaction();
			trans.BeginSection(name);
			if (change(u))
			{
				RecordCommand(trans, name);
				trans.Commit();
				OnLayerModified();
			}
			else
			{
				trans.Abort();
			}
		}

		/// <summary>
		/// Moves the selected layers by steps places in the layer order: negative toward the top.
		/// A group moves with its members.
		/// </summary>
		public void MoveLayerOrder(int steps)
		{
			ChangeLayers("Move Layer", u =>
			{
				var layers = new List<VidInpaintUnitStandIn.Layer>(u.Layers);
				bool moved = false;
				for (int n = 0; n < Math.Abs(steps); n++)
				{
					bool up = steps < 0;
					for (int i = up ? 1 : layers.Count - 2; up ? i < layers.Count : i >= 0; i += up ? 1 : -1)
					{
						int j = up ? i - 1 : i + 1;
						if (layers[i].Selected && !layers[j].Selected)
						{
							var l = layers[i];
							layers[i] = layers[j];
							layers[j] = l;
							moved = true;
						}
					}
				}
				if (moved)
				{
					foreach (var l in layers)
						u.RemoveLayer(l.LayerID);
					foreach (var l in layers)
						u.AddLayer(l);
				}
				return moved;
			});
		}

		/// <summary>
		/// True when two or more selected layers belong to no group yet.
		/// </summary>
		public bool RuntimeCanGroupLayers()
		{
			var u = CurrentUnit;
			return u != null && Array.FindAll(u.Layers, l => l.Selected && !l.Group && l.LayerGroupID == Guid.Empty).Length >= 2;
		}

		/// <summary>
		/// True when a selected layer is a group or a member of one.
		/// </summary>
		public bool RuntimeCanUngroupLayers()
		{
			var u = CurrentUnit;
			return u != null && Array.Exists(u.Layers, l => l.Selected && (l.Group || l.LayerGroupID != Guid.Empty));
		}

		/// <summary>
		/// Puts the layers into a new group: a head layer spanning their time, placed where the
		/// first of them stood, with the layers as its members.
		/// </summary>
		public void GroupLayers(Guid[] layerIDs)
		{
			var u = CurrentUnit;
			if (u == null)
				return;
			var members = Array.FindAll(u.Layers, l => Array.IndexOf(layerIDs, l.LayerID) >= 0 && !l.Group && l.LayerGroupID == Guid.Empty);
			if (members.Length < 2)
				return;
			VidServiceTransactionClr trans = CreateTransaction();
			trans.BeginSection("Group Layers");
			double start = double.MaxValue, end = double.MinValue;
			foreach (var l in members)
			{
				start = Math.Min(start, l.Start);
				end = Math.Max(end, l.Start + l.Duration);
			}
			var head = new VidInpaintUnitStandIn.Layer { LayerID = Guid.NewGuid(), Group = true, MixMode = members[0].MixMode, Start = start, Duration = end - start, Selected = true };
			u.InsertLayer(u.IndexOfLayer(members[0].LayerID), head);
			JoinToLayerGroup(trans, head.LayerID, Array.ConvertAll(members, l => l.LayerID));
			trans.Commit();
			OnLayerModified();
		}

		/// <summary>
		/// Dissolves the groups the layers head or belong to: the members stay as plain layers,
		/// the head layers go.
		/// </summary>
		public void UngroupLayers(Guid[] layerIDs)
		{
			ChangeLayers("Ungroup Layers", u =>
			{
				var groups = new List<Guid>();
				foreach (var l in u.Layers)
					if (Array.IndexOf(layerIDs, l.LayerID) >= 0)
						groups.Add(l.Group ? l.LayerID : l.LayerGroupID);
				groups.Remove(Guid.Empty);
				if (groups.Count == 0)
					return false;
				foreach (var l in u.Layers)
					if (groups.Contains(l.LayerGroupID))
						l.LayerGroupID = Guid.Empty;
				foreach (Guid id in groups)
					u.RemoveLayer(id);
				return true;
			});
		}

		/// <summary>
		/// Removes the layers that are not locked (a group's head takes its members along); false
		/// when none was removed.
		/// </summary>
		public bool RemoveLayers(Guid[] layerIDs)
		{
			bool removed = false;
			ChangeLayers("Delete Layer", u =>
			{
				foreach (var l in u.Layers)
					if (!l.Locked && (Array.IndexOf(layerIDs, l.LayerID) >= 0 || Array.IndexOf(layerIDs, l.LayerGroupID) >= 0))
						removed |= u.RemoveLayer(l.LayerID);
				return removed;
			});
			if (removed && AbortTapedEdit != null)
				AbortTapedEdit(this, EventArgs.Empty);
			return removed;
		}

		/// <summary>
		/// Removes the keyframes after the time shown from the layers that are not locked; false
		/// when there were none.
		/// </summary>
		public bool RemoveKeyframesToEnd(Guid[] layerIDs)
		{
			double time = CurrentTime;
			bool removed = false;
			ChangeLayers("Delete Keyframes", u =>
			{
				foreach (var l in u.Layers)
					if (!l.Locked && Array.IndexOf(layerIDs, l.LayerID) >= 0)
						removed |= l.Keyframes.RemoveAll(k => k.Time > time + KeyframeTimeTolerance) > 0;
				return removed;
			});
			return removed;
		}

		public void SetSelectedLayersCutInFromCurrentTime()
		{
			SetSelectedLayersCut(true);
		}

		public void SetSelectedLayersCutOutFromCurrentTime()
		{
			SetSelectedLayersCut(false);
		}

		/// <summary>
		/// Moves the start (cut in) or the end (cut out) of the selected, unlocked layers to the
		/// time shown; a layer the time lies outside of keeps its range.
		/// </summary>
		private void SetSelectedLayersCut(bool cutIn)
		{
			double time = CurrentTime;
			ChangeLayers(cutIn ? "Layer In" : "Layer Out", u =>
			{
				bool changed = false;
				foreach (var l in u.Layers)
				{
					if (!l.Selected || l.Locked)
						continue;
					double end = l.Start + l.Duration;
					if (cutIn && time < end)
					{
						l.Start = time;
						l.Duration = end - time;
						changed = true;
					}
					else if (!cutIn && time > l.Start)
					{
						l.Duration = time - l.Start;
						changed = true;
					}
				}
				return changed;
			});
		}


		/// <summary>
		/// A layer as the timeline shows it: its range, its place in a group, its states and its
		/// keyframes' times.
		/// </summary>
		public class LayerTrack
		{
			internal VidInpaintUnitStandIn.Layer Layer;
			public Guid LayerID { get { return Layer.LayerID; } }
			public double Start { get { return Layer.Start; } }
			public double Duration { get { return Layer.Duration; } }
			public bool IsGroup { get { return Layer.Group; } }
			public bool IsMember { get { return Layer.LayerGroupID != Guid.Empty; } }
			/// <summary>A layer that paints (not one that protects the video).</summary>
			public bool AddMode { get { return Layer.MixMode != (int)LayerMixModeType.Sub; } }
			public bool Selected { get { return Layer.Selected; } }
			public bool Enabled { get { return Layer.Enabled; } }
			public bool Locked { get { return Layer.Locked; } }
			public double[] KeyframeTimes { get { return Layer.Keyframes.ConvertAll(k => k.Time).ToArray(); } }

			/// <summary>
			/// The keyframes (id, time) that set the parameter; all of them for Guid.Empty.
			/// </summary>
			public IEnumerable<KeyValuePair<Guid, double>> Keyframes(Guid parameterID)
			{
				foreach (var k in Layer.Keyframes)
					if (parameterID == Guid.Empty || k.Values.Contains(parameterID, Guid.Empty))
						yield return new KeyValuePair<Guid, double>(k.KeyframeID, k.Time);
			}
		}

		/// <summary>
		/// The layers of the clip shown in layer order.
		/// </summary>
		public LayerTrack[] GetLayerTracks()
		{
			var u = CurrentUnit;
			if (u == null)
				return new LayerTrack[0];
			return Array.ConvertAll(u.Layers, l => new LayerTrack { Layer = l });
		}

		/// <summary>
		/// Gives an unlocked layer a new time range (seconds); its keyframes stay at their times.
		/// </summary>
		public void SetLayerRange(Guid layerID, double start, double duration)
		{
			ChangeLayers("Layer Range", u =>
			{
				var l = u.FindLayer(layerID);
				if (l == null || l.Locked || (l.Start == start && l.Duration == duration))
					return false;
				l.Start = start;
				l.Duration = Math.Max(0, duration);
				return true;
			});
		}

		#endregion

		#region Presets of layers

		/// <summary>
		/// The layers a preset of layers holds: a unit saved as bytes.
		/// </summary>
		private static VidInpaintUnitStandIn UnitOfPreset(ComObject preset)
		{
			var unit = new VidInpaintUnitStandIn();
			using (var values = new ValueSetObject(preset))
				unit.Load(Convert.FromBase64String(values.GetString(Key_Unit)));
			return unit;
		}

		/// <summary>
		/// Adds the layers a preset holds (a unit saved as bytes) to the clip shown, as new
		/// layers.
		/// </summary>
		public void CBPasteLayers(ComObject preset, Guid dataType)
		{
			var u = CurrentUnit;
			if (u == null || preset == null)
				return;
			var source = UnitOfPreset(preset);
			ChangeLayers("Paste Layers", unit =>
			{
				var ids = new List<Guid>();
				foreach (var l in source.Layers)
				{
					l.LayerID = Guid.NewGuid();
					l.LayerGroupID = Guid.Empty;
					l.Group = false;
					unit.AddLayer(l);
					ids.Add(l.LayerID);
				}
				SelectOnly(unit, ids.ToArray(), null);
				return ids.Count > 0;
			});
		}

		/// <summary>
		/// Gives the selected layers the keyframes a preset holds (those of the first layer of a
		/// saved unit), at their times.
		/// </summary>
		public void CBPasteEffectKeyframes(ComObject preset, Guid dataType)
		{
			var u = CurrentUnit;
			if (u == null || preset == null)
				return;
			var source = UnitOfPreset(preset);
			if (source.LayerCount == 0)
				return;
			var keys = source.Layers[0].Keyframes;
			ChangeLayers("Paste Keyframes", unit =>
			{
				bool changed = false;
				foreach (var l in unit.Layers)
				{
					if (!l.Selected || l.Locked)
						continue;
					foreach (var k in keys)
					{
						var copy = k.Clone();
						copy.KeyframeID = Guid.NewGuid();
						l.Keyframes.RemoveAll(o => Math.Abs(o.Time - k.Time) <= KeyframeTimeTolerance);
						l.AddKeyframe(copy);
						changed = true;
					}
				}
				return changed;
			});
		}

		#endregion

		#region Project

		/// <summary>
		/// Reads a project file for the serialization pages.
		/// </summary>
		public static MedullaSerialization LoadProjectBinSerialization(string fileName)
		{
			return MedullaSerialization.BinaryLoadFromObject(System.IO.File.ReadAllBytes(fileName));
		}

		/// <summary>
		/// Writes each bin clip's inpainting unit (its layers) to a page of the writer.
		/// </summary>
		public void SerializeMediaBinClips(MedullaSerialization writer, AsyncTaskProgress progress)
		{
			var units = new List<KeyValuePair<Guid, VidInpaintUnitStandIn>>();
			if (mSourceMediaBin != null && mSourceMediaBin.BinClips != null)
				foreach (MediaClip clip in mSourceMediaBin.BinClips)
				{
					var u = UnitOf(mVIProjectExt.GetVidInpaintUnitFor(clip, false));
					if (u != null && u.LayerCount > 0)
						units.Add(new KeyValuePair<Guid, VidInpaintUnitStandIn>(clip.GID, u));
				}
			WritePage(writer, PageID, units, (elements, unit) =>
			{
				elements.SetGuid(Key_ClipID, unit.Key);
				elements.SetString(Key_Unit, Convert.ToBase64String(unit.Value.Save()));
			});
		}

		/// <summary>
		/// Reads the units of the clips the bin just read (importInfo tells each clip's new id).
		/// With merge the layers a clip lacks are added to its unit, and the clip is counted in
		/// the import's Meta_ModifiedClipIDs; else the read unit takes the clip's place.
		/// </summary>
		public void DeserializeMediaBinClips(MedullaSerialization reader, ImportMediaClipCollectionInfo importInfo, bool merge, AsyncTaskProgress progress)
		{
			Waiting = true;
			try
			{
				var map = ImportMediaClipCollectionInfo.MakeOriginalGIDMap(importInfo.ClipInfos ?? new ImportMediaClipInfo[0]);
				ReadPage(reader, PageID, elements =>
				{
					ImportMediaClipInfo ci;
					if (!map.TryGetValue(elements.GetGuid(Key_ClipID), out ci))
						return;
					MediaClip clip = mSourceMediaBin == null ? null : mSourceMediaBin.BinClips.FindByGID(ci.CurrentGID);
					if (clip == null)
						return;
					byte[] bytes = Convert.FromBase64String(elements.GetString(Key_Unit));
					var u = UnitOf(mVIProjectExt.GetVidInpaintUnitFor(clip, true));
					if (!merge)
					{
						u.Load(bytes);
						return;
					}
					var read = new VidInpaintUnitStandIn();
					read.Load(bytes);
					bool added = false;
					foreach (var l in read.Layers)
						if (u.FindLayer(l.LayerID) == null)
						{
							u.AddLayer(l);
							added = true;
						}
					if (added)
						importInfo.AddMetaGuidSetItem(VidInpaintParam.Meta_ModifiedClipIDs, clip.GID);
				});
			}
			finally
			{
				Waiting = false;
			}
		}

		/// <summary>
		/// Writes a page of the writer, an element for each item.
		/// </summary>
		private static void WritePage<T>(MedullaSerialization writer, Guid pageID, IEnumerable<T> items, Action<ValueSetObject, T> write)
		{
			using (var page = new MedullaSerialization())
			{
				page.Create(writer, pageID);
				foreach (T item in items)
				{
					using (ValueSetObject elements = page.ObtainElements())
						write(elements, item);
					page.CommitContinue();
				}
				page.CommitFinished();
			}
		}

		/// <summary>
		/// Reads each element of a page of the reader, when the page is there.
		/// </summary>
		private static void ReadPage(MedullaSerialization reader, Guid pageID, Action<ValueSetObject> read)
		{
			using (var page = new MedullaSerialization())
			{
				if (!page.OpenIfExist(reader, pageID))
					return;
				int count = page.GetCount();
				for (int i = 0; i < count; i++)
				{
					page.Select(i);
					using (ValueSetObject elements = page.ObtainElements())
						read(elements);
				}
			}
		}

		public void SerializeClassificationItems(MedullaSerialization writer)
		{
			WritePage(writer, ClassificationPageID, mClassificationItems.Values, (elements, item) =>
			{
				elements.SetGuid(Key_ID, item.ID);
				elements.SetString(Key_Name, item.Name ?? "");
			});
		}

		public void DeserializeClassificationItems(MedullaSerialization reader)
		{
			mClassificationItems.Clear();
			ReadPage(reader, ClassificationPageID, elements =>
			{
				var item = new ClassificationItem(elements.GetString(Key_Name), elements.GetGuid(Key_ID));
				mClassificationItems[item.ID] = item;
			});
		}

		/// <summary>
		/// Writes the places still to edit (clip and time; the detector's boxes are not kept).
		/// </summary>
		public void SerializeNeedEditItems(MedullaSerialization writer)
		{
			WritePage(writer, NeedEditPageID, mNeedEditItems, (elements, item) =>
			{
				elements.SetGuid(Key_ClipID, item.ClipID);
				elements.SetFLOAT64(Key_Time, item.TC.Time);
			});
		}

		public void DeserializeNeedEditItems(MedullaSerialization reader)
		{
			mNeedEditItems.Clear();
			ReadPage(reader, NeedEditPageID, elements =>
				mNeedEditItems.Add(new NeedEditItem(elements.GetGuid(Key_ClipID), TimeCode.FromSeconds(elements.GetFLOAT64(Key_Time)))));
		}

		#endregion

		#region Settings

		/// <summary>
		/// Reads the user's view settings of the service.
		/// </summary>
		public void LoadSettings()
		{
			if (!MedullaClr.Medulla.EnvReadable)
				return;
			bool value;
			MedullaClr.Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_ChessboardBackground, out value, ChessboardBackground);
			ChessboardBackground = value;
			MedullaClr.Medulla.PersistentEnvarcGetBool(Envarc_Location.User, ID_NewLayerAtCursor, out value, NewLayerAtCursor);
			NewLayerAtCursor = value;
		}

		public void SaveSettings()
		{
			if (!MedullaClr.Medulla.Envwriteable)
				return;
			MedullaClr.Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_ChessboardBackground, ChessboardBackground);
			MedullaClr.Medulla.PersistentEnvarcSetBool(Envarc_Location.User, ID_NewLayerAtCursor, NewLayerAtCursor);
		}

		#endregion

		#region Export

		/// <summary>
		/// The export of a clip with its layers inpainted (the engine's work: here the frames pass
		/// as they are), between the cut points; in tryout mode cut short.
		/// </summary>
		public IMediaTranscoderClr CreateMediaClipTranscoder(MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs e)
		{
			MediaTranscoderConfigClr c = e.Config;
			return new MediaProcessTranscoderClr(c.SourceClip.GetFullFileName(), c.TargetClip.GetFullFileName(), c.CutIn, c.CutOut, c.TryoutMode, c.EncodeProfile);
		}

		/// <summary>
		/// Ties the clip's unit to the export that was just made of it, as its content record.
		/// </summary>
		public void UpdateExportIdentity(MediaClip clip)
		{
			if (clip != null && mVIProjectExt.GetVidInpaintUnitFor(clip, false) != null)
				TriggerTimerUpdate();
		}

		#endregion
	}
}
