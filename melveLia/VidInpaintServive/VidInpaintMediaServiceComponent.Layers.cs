using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// The layers' transactions, selection, groups and keyframes with the layer orientation.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		/// <summary>
		/// Two keyframes closer than this (seconds) stand at the same time.
		/// </summary>
		internal const double KeyframeTimeTolerance = 1e-4;

		private readonly List<VidServiceTransactionClr> mTransactions = new List<VidServiceTransactionClr>();
		private readonly Dictionary<Guid, ClassificationItem> mClassificationItems = new Dictionary<Guid, ClassificationItem>();

		/// <summary>
		/// Where committed transactions are written.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(typeof(MedullaUndoServiceComponentClr), "null")]
		public MedullaUndoServiceComponentClr UndoService { get; set; }

		/// <summary>
		/// Raised when the selected layers are to be brought into view.
		/// </summary>
		public event EventHandler EnsureVisibleSelectedLayer;

		/// <summary>
		/// The classes a detector tells apart, by id.
		/// </summary>
		[Browsable(false)]
		public IDictionary<Guid, ClassificationItem> ClassificationItems
		{
			get { return mClassificationItems; }
		}

		#region Transactions

		/// <summary>
		/// Opens a transaction on the layers of the clip shown; it stays the open one until it is
		/// committed or aborted.
		/// </summary>
		public VidServiceTransactionClr CreateTransaction()
		{
			VidServiceTransactionClr trans = new VidServiceTransactionClr(this, CurrentUnit);
			mTransactions.Add(trans);
			return trans;
		}

		/// <summary>
		/// The innermost transaction still open, or null.
		/// </summary>
		internal VidServiceTransactionClr OpenTransaction
		{
			get { return mTransactions.Count == 0 ? null : mTransactions[mTransactions.Count - 1]; }
		}

		/// <summary>
		/// Notes a change in the transaction given, else in the open one; with none open it
		/// goes to the undo protocol as a section of its own.
		/// </summary>
		internal void RecordCommand(VidServiceTransactionClr trans, string text)
		{
			if (trans == null)
				trans = OpenTransaction;
			if (trans != null && trans.IsOpen)
				trans.AddCommand(text);
			else
				WriteUndoSection(text, new[] { text });
		}

		/// <summary>
		/// Called by a transaction when it ends: committed with its commands, or aborted (null)
		/// after it put the layers back.
		/// </summary>
		internal void EndTransaction(VidServiceTransactionClr trans, string sectionName, List<string> commands)
		{
			mTransactions.Remove(trans);
			if (commands == null)
			{
				OnLayerModified();
				OnMaskModified();
				return;
			}
			VidServiceTransactionClr outer = OpenTransaction;
			if (outer != null)
			{
				if (outer.SectionName == null && sectionName != null)
					outer.BeginSection(sectionName);
				foreach (string c in commands)
					outer.AddCommand(c);
			}
			else if (commands.Count > 0)
			{
				WriteUndoSection(sectionName ?? commands[0], commands);
			}
		}

		private void WriteUndoSection(string name, IEnumerable<string> commands)
		{
			// A change the protocol notes is a change of the project.
			if (ProjectManager != null)
				ProjectManager.TouchCurrentProject();
			if (UndoService == null)
				return;
			UndoService.BeginSection(name);
			foreach (string c in commands)
				UndoService.AddTextCmd(Guid.Empty, c);
			UndoService.CommitSection();
		}

		#endregion

		#region Layers

		private VidInpaintUnitStandIn.Layer FindCurrentLayer(Guid layerID)
		{
			VidInpaintUnitStandIn u = CurrentUnit;
			return u == null ? null : u.FindLayer(layerID);
		}

		/// <summary>
		/// Adds a layer to the clip shown in the transaction and hands back its id; Guid.Empty
		/// when no clip is shown. A disabled range spans the whole clip (from the time shown with
		/// NewLayerAtCursor).
		/// </summary>
		public Guid AddLayer(VidServiceTransactionClr trans, AddLayerParams p)
		{
			var u = CurrentUnit;
			if (u == null)
				return Guid.Empty;
			TimeBounds range = p.LayerRange;
			if (TimeBounds.IsDisabledOrInvalid(range))
				range = TimeBounds.FromFromAbsValue(NewLayerAtCursor ? mMediaProperty.MediaTimeCode : mMediaProperty.MediaStartTimeCode, mMediaProperty.MediaEndTimeCode);
			var layer = new VidInpaintUnitStandIn.Layer();
			layer.LayerID = Guid.NewGuid();
			layer.MixMode = (int)p.LayerMixMode;
			layer.Start = range.Start.Time;
			layer.Duration = range.Duration.Time;
			layer.ClassificationID = p.ClassificationID;
			layer.Probability = p.Probability;
			u.AddLayer(layer);
			RecordCommand(trans, "Add Layer");
			if (p.Select != SelectBehavierType.Undef)
				SelectOnly(u, new[] { layer.LayerID }, null);
			OnLayerModified();
			if (LayerAdded != null)
				LayerAdded(this, EventArgs.Empty);
			if (p.Select == SelectBehavierType.Force)
				SelectedLayerEnsureVisible();
			return layer.LayerID;
		}

		/// <summary>
		/// The ids of the selected layers of the clip shown, in layer order.
		/// </summary>
		public Guid[] FindSelectedLayers()
		{
			return Array.ConvertAll(SelectedLayers(false), l => l.LayerID);
		}

		[Browsable(false)]
		public int SelectedLayerCount
		{
			get { return FindSelectedLayers().Length; }
		}

		/// <summary>
		/// Selects these layers and unselects the others unless unselect is given, in which case
		/// only those are unselected.
		/// </summary>
		private static bool SelectOnly(VidInpaintUnitStandIn u, Guid[] select, Guid[] unselect)
		{
			bool changed = false;
			foreach (var l in u.Layers)
			{
				bool sel = l.Selected;
				if (Array.IndexOf(select, l.LayerID) >= 0)
					sel = true;
				else if (unselect == null || Array.IndexOf(unselect, l.LayerID) >= 0)
					sel = false;
				if (sel != l.Selected)
				{
					l.Selected = sel;
					changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// Selects exactly these layers of the clip shown.
		/// </summary>
		public void SelectOnlyLayers(VidServiceTransactionClr trans, Guid[] layerIDs)
		{
			var u = CurrentUnit;
			if (u != null && SelectOnly(u, layerIDs, null))
				OnLayerModified();
		}

		/// <summary>
		/// Selects the first layers and unselects the second, leaving the others as they are.
		/// </summary>
		public void SelectOnlyLayers(Guid[] select, Guid[] unselect)
		{
			var u = CurrentUnit;
			if (u != null && SelectOnly(u, select, unselect ?? new Guid[0]))
				OnLayerModified();
		}

		public void SelectedLayerEnsureVisible()
		{
			if (EnsureVisibleSelectedLayer != null)
				EnsureVisibleSelectedLayer(this, EventArgs.Empty);
		}

		/// <summary>
		/// Makes the layers members of the group headed by groupID, placed just before the head.
		/// </summary>
		public void JoinToLayerGroup(VidServiceTransactionClr trans, Guid groupID, Guid[] layerIDs)
		{
			var u = CurrentUnit;
			if (u == null || u.FindLayer(groupID) == null)
				return;
			foreach (Guid id in layerIDs)
			{
				var l = u.FindLayer(id);
				if (l == null || id == groupID)
					continue;
				u.RemoveLayer(id);
				l.LayerGroupID = groupID;
				u.InsertLayer(u.IndexOfLayer(groupID), l);
			}
			RecordCommand(trans, "Join Layer Group");
			OnLayerModified();
		}

		/// <summary>
		/// The ids of the layers of the clip shown that are visible and span the time.
		/// </summary>
		public Guid[] FindAllVisibleLayersAtTime(TimeCode tc)
		{
			return FindVisibleLayersAtTime(tc, false);
		}

		public Guid[] FindSelectedVisibleLayersAtTime(TimeCode tc)
		{
			return FindVisibleLayersAtTime(tc, true);
		}

		private Guid[] FindVisibleLayersAtTime(TimeCode tc, bool onlySelected)
		{
			var u = CurrentUnit;
			if (u == null)
				return new Guid[0];
			double t = tc.Time;
			var found = Array.FindAll(u.Layers, l => l.Visible && (l.Selected || !onlySelected)
				&& t >= l.Start - KeyframeTimeTolerance && t < l.Start + l.Duration - KeyframeTimeTolerance);
			return Array.ConvertAll(found, l => l.LayerID);
		}

		/// <summary>
		/// The layers' descriptions at the time (null for an id the clip shown lacks).
		/// </summary>
		public LayerDesciption[] GetLayerDesciptionsFor(Guid[] layerIDs, TimeCode tc)
		{
			return Array.ConvertAll(layerIDs, GetLayerDesciptionFor);
		}

		#endregion

		#region Keyframes and orientation

		private double CurrentTime
		{
			get { return mMediaProperty == null ? 0 : mMediaProperty.MediaTimeCode.Time; }
		}

		/// <summary>
		/// Adds a keyframe at the time shown, holding the orientation and values the layer has
		/// there; an existing keyframe at that time is kept. Hands back the keyframe's id.
		/// </summary>
		public Guid AddKeyframe(VidServiceTransactionClr trans, Guid layerID)
		{
			var l = FindCurrentLayer(layerID);
			if (l == null)
				return Guid.Empty;
			var k = AddKeyframeAt(l, CurrentTime);
			RecordCommand(trans, "Add Keyframe");
			OnLayerModified();
			return k.KeyframeID;
		}

		private static VidInpaintUnitStandIn.Keyframe AddKeyframeAt(VidInpaintUnitStandIn.Layer l, double time)
		{
			var k = l.FindKeyframe(time, KeyframeTimeTolerance);
			if (k != null)
				return k;
			var before = l.Keyframes.FindLast(o => o.Time <= time) ?? (l.Keyframes.Count > 0 ? l.Keyframes[0] : null);
			k = before == null ? new VidInpaintUnitStandIn.Keyframe() : before.Clone();
			k.KeyframeID = Guid.NewGuid();
			k.Time = time;
			k.Orientation = InterpolateOrientation(l, time).ToArray();
			SetKeyframeValues(l, k);
			l.AddKeyframe(k);
			return k;
		}

		/// <summary>
		/// The orientation between the keyframes around the time; the nearest one's outside
		/// them, the plain one without keyframes.
		/// </summary>
		private static LayerOrientation InterpolateOrientation(VidInpaintUnitStandIn.Layer l, double time)
		{
			var keys = l.Keyframes;
			if (keys.Count == 0)
				return new LayerOrientation();
			int next = keys.FindIndex(k => k.Time > time);
			if (next < 0)
				return LayerOrientation.FromArray(keys[keys.Count - 1].Orientation);
			if (next == 0)
				return LayerOrientation.FromArray(keys[0].Orientation);
			var a = keys[next - 1];
			var b = keys[next];
			float t = (float)((time - a.Time) / (b.Time - a.Time));
			return LayerOrientation.Interpolate(LayerOrientation.FromArray(a.Orientation), LayerOrientation.FromArray(b.Orientation), t);
		}

		/// <summary>
		/// The layer's orientation at the time shown.
		/// </summary>
		public LayerOrientation GetLayerInterpolateOrientation(Guid layerID)
		{
			return GetLayerInterpolateOrientation(layerID, mMediaProperty == null ? TimeCode.Zero : mMediaProperty.MediaTimeCode);
		}

		public LayerOrientation GetLayerInterpolateOrientation(Guid layerID, TimeCode tc)
		{
			var l = FindCurrentLayer(layerID);
			return l == null ? new LayerOrientation() : InterpolateOrientation(l, tc.Time);
		}

		/// <summary>
		/// Sets the layer's orientation at the time, in the keyframe there (added if missing),
		/// noted in the open transaction (a recording), else in a section of its own.
		/// </summary>
		public void SetLayerKeyframeOrientation(Guid layerID, TimeCode tc, LayerOrientation orientation)
		{
			var l = FindCurrentLayer(layerID);
			if (l == null)
				return;
			AddKeyframeAt(l, tc.Time).Orientation = orientation.ToArray();
			RecordCommand(null, "Change Orientation");
			OnLayerModified();
		}

		/// <summary>
		/// Gives every keyframe of the layer the orientation's pivot (each keyframe keeping where
		/// the layer stands) and its depth.
		/// </summary>
		public void AdaptAllLayerKeyframeOrientation(VidServiceTransactionClr trans, Guid layerID, LayerOrientation orientation)
		{
			var l = FindCurrentLayer(layerID);
			if (l == null)
				return;
			foreach (var k in l.Keyframes)
			{
				LayerOrientation o = LayerOrientation.FromArray(k.Orientation);
				MaskLayerMath.ChangeOrientationCenter(o, orientation.Center.X, orientation.Center.Y);
				o.Depth = orientation.Depth;
				k.Orientation = o.ToArray();
			}
			RecordCommand(trans, "Adapt Keyframes");
			OnLayerModified();
		}

		#endregion
	}
}
