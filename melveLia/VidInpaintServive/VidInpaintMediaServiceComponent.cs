using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.SDKClr.VidInpaintClr;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// The inpainting service of a project: it links the source media bin and the media property,
	/// keeps the list of places that still need editing, and the layers of each clip's inpainting
	/// unit with the content records taken of them. Here only what the built controls use.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent : Component, ISupportInitialize
	{
		private IContainer components;
		private MediaPropertyComponent mMediaProperty;
		private MediaBinComponent mSourceMediaBin;
		private readonly ContainerCollection<NeedEditItem> mNeedEditItems = new ContainerCollection<NeedEditItem>();
		private IVidInpaintProjectExt mVIProjectExt = new VidInpaintProjectExt();
		private readonly Dictionary<Guid, List<ContentRecord>> mContentRecords = new Dictionary<Guid, List<ContentRecord>>();
		private uint mLayerModifiedCounter;
		private uint mContentRecordModifiedCounter;

		public VidInpaintMediaServiceComponent()
		{
			components = new Container();
		}

		public VidInpaintMediaServiceComponent(IContainer container) : this()
		{
			container.Add(this);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				mNeedEditItems.Dispose();
				RedrawRequired = null;
			}
			base.Dispose(disposing);
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		public MediaPropertyComponent MediaProperty
		{
			get { return mMediaProperty; }
			set
			{
				if (mMediaProperty == value)
					return;
				if (mMediaProperty != null)
				{
					mMediaProperty.MediaChanged -= MediaProperty_MediaChanged;
					mMediaProperty.MediaTimeChanged -= MediaProperty_MediaTimeChanged;
				}
				mMediaProperty = value;
				if (mMediaProperty != null)
				{
					mMediaProperty.MediaChanged += MediaProperty_MediaChanged;
					mMediaProperty.MediaTimeChanged += MediaProperty_MediaTimeChanged;
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent SourceMediaBin
		{
			get { return mSourceMediaBin; }
			set { mSourceMediaBin = value; }
		}

		[Browsable(false)]
		public IContainerCollection<NeedEditItem> NeedEditItems
		{
			get { return mNeedEditItems; }
		}

		/// <summary>
		/// Raised when the frame shown must be drawn again.
		/// </summary>
		public event EventHandler RedrawRequired;

		/// <summary>
		/// Brings the view up to the current clip and time at once, without waiting for the timer.
		/// </summary>
		public void TriggerTimerUpdate()
		{
			if (RedrawRequired != null)
				RedrawRequired(this, EventArgs.Empty);
		}

		private void MediaProperty_MediaChanged(object sender, EventArgs e)
		{
			if (MediaChanged != null)
				MediaChanged(this, EventArgs.Empty);
			// The layers shown are another clip's now.
			OnLayerModified();
		}

		/// <summary>
		/// Raised when the clip shown changes.
		/// </summary>
		public event EventHandler MediaChanged;

		/// <summary>
		/// Raised when a layer was added, after LayerModified.
		/// </summary>
		public event EventHandler LayerAdded;

		public event EventHandler LayerModified;

		public event EventHandler ContentRecordModified;

		/// <summary>
		/// True when a clip is shown, whose unit holds the layers.
		/// </summary>
		[Browsable(false)]
		public bool Loaded
		{
			get { return mMediaProperty != null && mMediaProperty.CaretClip != null; }
		}

		/// <summary>
		/// The project's inpainting units, one for each clip.
		/// </summary>
		[Browsable(false)]
		public IVidInpaintProjectExt VIProjectExt
		{
			get { return mVIProjectExt; }
			set { mVIProjectExt = value; }
		}

		/// <summary>
		/// Counts each change of the layers, so views can tell whether to read them again.
		/// </summary>
		[Browsable(false)]
		public uint LayerModifiedCounter
		{
			get { return mLayerModifiedCounter; }
		}

		/// <summary>
		/// Counts each change of the content records, the current one included.
		/// </summary>
		[Browsable(false)]
		public uint ContentRecordModifiedCounter
		{
			get { return mContentRecordModifiedCounter; }
		}

		private static unsafe VidInpaintUnitStandIn UnitOf(ComObject unit)
		{
			return ComObject.IsNullOrEmpty(unit) ? null : VidInpaintUnitStandIn.From(unit.Pointer.ToPointer());
		}

		private VidInpaintUnitStandIn CurrentUnit
		{
			get { return Loaded ? UnitOf(mVIProjectExt.GetVidInpaintUnitFor(mMediaProperty.CaretClip, true)) : null; }
		}

		/// <summary>
		/// The number of layers a unit holds; 0 for none.
		/// </summary>
		public int GetUnitLayerCount(ComObject unit)
		{
			var u = UnitOf(unit);
			return u == null ? 0 : u.LayerCount;
		}

		/// <summary>
		/// The number of layers of the clip shown.
		/// </summary>
		[Browsable(false)]
		public int LayerCount
		{
			get
			{
				var u = CurrentUnit;
				return u == null ? 0 : u.LayerCount;
			}
		}

		/// <summary>
		/// Adds a layer to the clip shown, in a transaction of its own, and hands back its id;
		/// Guid.Empty when no clip is shown.
		/// </summary>
		public Guid AddLayer(AddLayerParams p)
		{
			VidServiceTransactionClr trans = CreateTransaction();
			trans.BeginSection("Add Layer");
			try
			{
				Guid id = AddLayer(trans, p);
				trans.Commit();
				return id;
			}
			catch
			{
				trans.Abort();
				throw;
			}
		}

		private void OnLayerModified()
		{
			UpdateRenderable();
			mLayerModifiedCounter++;
			if (LayerModified != null)
				LayerModified(this, EventArgs.Empty);
			OnContentRecordModified();
			OnEffectParamModified();
		}

		private void OnContentRecordModified()
		{
			mContentRecordModifiedCounter++;
			if (ContentRecordModified != null)
				ContentRecordModified(this, EventArgs.Empty);
		}

		/// <summary>
		/// The layer of the clip shown with that id; null when it holds none.
		/// </summary>
		public LayerDesciption GetLayerDesciptionFor(Guid layerID)
		{
			var u = CurrentUnit;
			var layer = u == null ? null : u.FindLayer(layerID);
			if (layer == null)
				return null;
			return new LayerDesciption
			{
				LayerID = layer.LayerID,
				LayerGroupID = layer.LayerGroupID,
				MixMode = (LayerMixModeType)layer.MixMode,
				LayerRange = new TimeBounds(TimeCode.FromSeconds(layer.Start), TimeCode.FromSeconds(layer.Duration)),
				ClassificationID = layer.ClassificationID,
				Probability = layer.Probability,
				Enabled = layer.Enabled,
				Locked = layer.Locked,
				Visible = layer.Visible,
				Selected = layer.Selected,
				Group = layer.Group,
				ShapeCount = layer.Shapes.Count,
				MaskBoldSize = GetLayerFLOAT32(layer, VidInpaintParam.Parameter_BoldSize)
			};
		}

		/// <summary>
		/// The content of a clip's unit now: layers with a detected class count as AI's, the others
		/// as drawn by hand; Add layers are masks, Sub layers exclude.
		/// </summary>
		private ContentRecord MakeContentRecord(MediaClip clip, Guid eventID)
		{
			var record = new ContentRecord { Time = DateTime.Now, Event = eventID };
			var u = UnitOf(mVIProjectExt.GetVidInpaintUnitFor(clip, false));
			if (u == null)
				return record;
			foreach (var layer in u.Layers)
			{
				var owner = layer.ClassificationID != Guid.Empty ? record.AI : record.Manual;
				if (layer.MixMode == (int)LayerMixModeType.Add)
					owner.MaskLayerCount++;
				else if (layer.MixMode == (int)LayerMixModeType.Sub)
					owner.ExcludeLayerCount++;
				if (!layer.Enabled)
					owner.DisabledLayerCount++;
				if (!layer.Visible)
					owner.UnvisibleLayerCount++;
				owner.TotalKeyframeCount += layer.KeyframeCount;
				owner.TotalDuration += layer.Duration;
				if (layer.ClassificationID != Guid.Empty)
					record.AI = owner;
				else
					record.Manual = owner;
			}
			return record;
		}

		/// <summary>
		/// The content of the clip shown now; null when no clip is shown.
		/// </summary>
		public ContentRecord CurrentSelectedContentRecord()
		{
			return Loaded ? MakeContentRecord(mMediaProperty.CaretClip, Guid.Empty) : null;
		}

		/// <summary>
		/// Keeps the content of a clip now, under an event (an export, the layers a detector added).
		/// </summary>
		public void AddContentRecord(MediaClip clip, Guid eventID)
		{
			List<ContentRecord> records;
			if (!mContentRecords.TryGetValue(clip.GID, out records))
				mContentRecords[clip.GID] = records = new List<ContentRecord>();
			records.Add(MakeContentRecord(clip, eventID));
			OnContentRecordModified();
		}

		/// <summary>
		/// The content records kept for the clip shown, oldest first.
		/// </summary>
		public ContentRecord[] GetContentRecords()
		{
			List<ContentRecord> records;
			if (!Loaded || !mContentRecords.TryGetValue(mMediaProperty.CaretClip.GID, out records))
				return new ContentRecord[0];
			return records.ToArray();
		}
	}
}
