using System;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.Math3D;
using melveLia.Medulla;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.pSystemClr;

namespace melveLia.VidInpaintServive
{
	using Medulla = melveLia.MedullaClr.Medulla;
	/// <summary>
	/// The layers' parameters: the layer's states (mix mode, enabled, locked) and its effect
	/// values. An effect value without keyframes holds for all times (the layer's own value, else
	/// the parameter's default); with keyframes it is the keyframes' value, between two of them
	/// linear for values of floats (sizes, colours, placements) and the earlier one's for the
	/// others (ids, switches, texts), which before the first keyframe keep the layer's own value.
	/// The value editors (*_Editor) show the value the selected layers share at the time shown
	/// (none when they differ) and write to the selected layers that are not locked.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private sealed class ParameterInfo
		{
			public Guid Type;
			public byte[] Default;
			public EffectParamFilterType Filter;
			/// <summary>
			/// A value set always goes into a keyframe at the time (the layer turns visible or
			/// invisible there).
			/// </summary>
			public bool KeyframedOnly;
		}

		private static readonly Dictionary<Guid, ParameterInfo> ParameterInfos = new Dictionary<Guid, ParameterInfo>
		{
			{ VidInpaintParam.Parameter_LayerExtraVisible, new ParameterInfo { Type = MedullaValueType.SINT8, Default = new byte[] { 1 }, Filter = EffectParamFilterType.EPFF_ExtraVisible, KeyframedOnly = true } },
			{ VidInpaintParam.Parameter_EffectPixelateBlockSize, new ParameterInfo { Type = MedullaValueType.Vector2D32f, Default = FloatBytes(15f, 15f), Filter = EffectParamFilterType.EPFF_PixelBlockSize } },
			{ VidInpaintParam.Parameter_EffectPixelateVidBlurKernel, new ParameterInfo { Type = MedullaValueType.Vector2D32f, Default = FloatBytes(1f, 1f), Filter = EffectParamFilterType.EPFF_PixelateVideoBlurKernel } },
			{ VidInpaintParam.Parameter_BoldSize, new ParameterInfo { Type = MedullaValueType.FLOAT32, Default = FloatBytes(0f), Filter = EffectParamFilterType.EPFF_BoldSize } },
			{ VidInpaintParam.Parameter_SoftConturSize, new ParameterInfo { Type = MedullaValueType.FLOAT32, Default = FloatBytes(0f), Filter = EffectParamFilterType.EPFF_SoftConturSize } },
			{ VidInpaintParam.Parameter_EffectBarColor, new ParameterInfo { Type = MediaParam.ValueType_RGBA32f, Default = FloatBytes(0f, 0f, 0f, 0f), Filter = EffectParamFilterType.EPFF_BarColor } },
			{ VidInpaintParam.Parameter_EffectOutlineColor, new ParameterInfo { Type = MediaParam.ValueType_RGBA32f, Default = FloatBytes(1f, 1f, 1f, 0f), Filter = EffectParamFilterType.EPFF_OutlineColor } },
			{ VidInpaintParam.Parameter_EffectOutlineThickness, new ParameterInfo { Type = MedullaValueType.FLOAT32, Default = FloatBytes(0f), Filter = EffectParamFilterType.EPFF_OutlineThickness } },
			{ VidInpaintParam.Parameter_EffectSymbolFileName, new ParameterInfo { Type = MedullaValueType.UniString, Default = new byte[0], Filter = EffectParamFilterType.EPFF_SymbolFileName } },
			{ VidInpaintParam.Parameter_EffectSymbolLocation, new ParameterInfo { Type = MediaParam.ValueType_Orientation3D, Default = FloatBytes(0f, 0f, 0f, 1f, 1f, 1f, 0f, 0f, 0f, 0f, 0f, 0f), Filter = EffectParamFilterType.EPFF_SymbolOrientation } },
			{ VidInpaintParam.Parameter_EffectOpacity, new ParameterInfo { Type = MedullaValueType.FLOAT32, Default = FloatBytes(1f) } },
			{ VidInpaintParam.Parameter_LookupDuration, new ParameterInfo { Type = MedullaValueType.FLOAT32, Default = FloatBytes(2f), Filter = EffectParamFilterType.EPFF_SearchRadius } },
			{ VidInpaintParam.Parameter_LookupModulo, new ParameterInfo { Type = MedullaValueType.FLOAT32, Default = FloatBytes(0.25f), Filter = EffectParamFilterType.EPFF_FrameModulo } },
			{ VidInpaintParam.Parameter_InpainterMethod, new ParameterInfo { Type = MedullaValueType.GUID, Default = VidInpaintParam.VidPaiInpainterMethod_HomographyPhoto.ToByteArray(), Filter = EffectParamFilterType.EPFF_InPaintMethod } },
			{ VidInpaintParam.Parameter_InpaintAdjustImage, new ParameterInfo { Type = MedullaValueType.GUID, Default = VidInpaintParam.VidPaiInpaintAdjustImage_Simple.ToByteArray(), Filter = EffectParamFilterType.EPFF_InPaintMethod } },
		};

		private readonly Dictionary<Guid, MediaParameterSelectionEditor> mEditors = new Dictionary<Guid, MediaParameterSelectionEditor>();
		private uint mEffectParamModifiedCounter;
		private bool mLastTrackingEnabled;

		/// <summary>
		/// Raised when a value the editors show may have changed: a parameter, the layers or their
		/// selection, the clip or the time shown.
		/// </summary>
		public event EventHandler EffectParamModified;

		/// <summary>
		/// Counts each EffectParamModified.
		/// </summary>
		[Browsable(false)]
		public uint EffectParamModifiedCounter
		{
			get { return mEffectParamModifiedCounter; }
		}

		private void OnEffectParamModified()
		{
			mEffectParamModifiedCounter++;
			if (EffectParamModified != null)
				EffectParamModified(this, EventArgs.Empty);
			// Whether the tracker can start follows the selection.
			bool trackingEnabled = TrackingEnabled;
			if (trackingEnabled != mLastTrackingEnabled)
			{
				mLastTrackingEnabled = trackingEnabled;
				if (TrackingStateChanged != null)
					TrackingStateChanged(this, EventArgs.Empty);
			}
		}

		private void MediaProperty_MediaTimeChanged(object sender, EventArgs e)
		{
			OnEffectParamModified();
		}

		#region Values of a layer

		private static byte[] FloatBytes(params float[] v)
		{
			byte[] b = new byte[v.Length * 4];
			Buffer.BlockCopy(v, 0, b, 0, b.Length);
			return b;
		}

		private static float[] Floats(byte[] b)
		{
			float[] v = new float[b.Length / 4];
			Buffer.BlockCopy(b, 0, v, 0, v.Length * 4);
			return v;
		}

		private static bool SameBytes(byte[] a, byte[] b)
		{
			if (a.Length != b.Length)
				return false;
			for (int n = 0; n < a.Length; n++)
				if (a[n] != b[n])
					return false;
			return true;
		}

		/// <summary>
		/// Values of floats go linearly from keyframe to keyframe; the others step.
		/// </summary>
		private static bool Interpolated(Guid type)
		{
			return type == MedullaValueType.FLOAT32 || type == MedullaValueType.Vector2D32f
				|| type == MediaParam.ValueType_RGBA32f || type == MediaParam.ValueType_Orientation3D;
		}

		private static bool IsLayerState(Guid id)
		{
			return id == VidInpaintParam.Parameter_LayerMixMode || id == VidInpaintParam.Parameter_LayerEnabled || id == VidInpaintParam.Parameter_LayerLocked;
		}

		private static Guid TypeOf(Guid id)
		{
			if (id == VidInpaintParam.Parameter_LayerMixMode)
				return MedullaValueType.GUID;
			if (IsLayerState(id))
				return MedullaValueType.SINT8;
			ParameterInfo info;
			if (!ParameterInfos.TryGetValue(id, out info))
				throw new ArgumentException("Unknown parameter " + id, "id");
			return info.Type;
		}

		private static List<VidInpaintUnitStandIn.Keyframe> KeysOf(VidInpaintUnitStandIn.Layer l, Guid id)
		{
			return l.Keyframes.FindAll(k => k.Values.Contains(id, Guid.Empty));
		}

		private static byte[] OwnValue(VidInpaintUnitStandIn.Layer l, Guid id)
		{
			return l.Parameters.GetBytes(id, TypeOf(id)) ?? ParameterInfos[id].Default;
		}

		/// <summary>
		/// The layer's value of the parameter at the time (seconds).
		/// </summary>
		private static byte[] LayerValue(VidInpaintUnitStandIn.Layer l, Guid id, double time)
		{
			if (id == VidInpaintParam.Parameter_LayerMixMode)
			{
				Guid mode = l.MixMode == (int)LayerMixModeType.Add ? VidInpaintParam.VidInpaintMixMode_Add
					: l.MixMode == (int)LayerMixModeType.Sub ? VidInpaintParam.VidInpaintMixMode_Sub : Guid.Empty;
				return mode.ToByteArray();
			}
			if (id == VidInpaintParam.Parameter_LayerEnabled)
				return new byte[] { (byte)(l.Enabled ? 1 : 0) };
			if (id == VidInpaintParam.Parameter_LayerLocked)
				return new byte[] { (byte)(l.Locked ? 1 : 0) };
			Guid type = TypeOf(id);
			List<VidInpaintUnitStandIn.Keyframe> keys = KeysOf(l, id);
			if (keys.Count == 0)
				return OwnValue(l, id);
			VidInpaintUnitStandIn.Keyframe at = keys.Find(k => Math.Abs(k.Time - time) <= KeyframeTimeTolerance);
			if (at != null)
				return at.Values.GetBytes(id, type);
			int next = keys.FindIndex(k => k.Time > time);
			if (next == 0)
				return Interpolated(type) ? keys[0].Values.GetBytes(id, type) : OwnValue(l, id);
			if (next < 0)
				return keys[keys.Count - 1].Values.GetBytes(id, type);
			VidInpaintUnitStandIn.Keyframe a = keys[next - 1], b = keys[next];
			if (!Interpolated(type))
				return a.Values.GetBytes(id, type);
			float[] va = Floats(a.Values.GetBytes(id, type)), vb = Floats(b.Values.GetBytes(id, type));
			float t = (float)((time - a.Time) / (b.Time - a.Time));
			for (int n = 0; n < va.Length; n++)
				va[n] += (vb[n] - va[n]) * t;
			return FloatBytes(va);
		}

		/// <summary>
		/// The layer's FLOAT32 parameter at the time shown.
		/// </summary>
		private float GetLayerFLOAT32(VidInpaintUnitStandIn.Layer l, Guid id)
		{
			return Floats(LayerValue(l, id, CurrentTime))[0];
		}

		/// <summary>
		/// Gives a keyframe just added the values the layer has at its time.
		/// </summary>
		private static void SetKeyframeValues(VidInpaintUnitStandIn.Layer l, VidInpaintUnitStandIn.Keyframe k)
		{
			foreach (Guid id in k.Values.Keys)
				if (ParameterInfos.ContainsKey(id))
					k.Values.SetBytes(id, TypeOf(id), LayerValue(l, id, k.Time));
		}

		private static bool TimeInvariantOf(VidInpaintUnitStandIn.Layer l, Guid id)
		{
			return IsLayerState(id) || (!ParameterInfos[id].KeyframedOnly && KeysOf(l, id).Count == 0);
		}

		/// <summary>
		/// Sets the value at the time: the layer's own value while it has no keyframes, else the
		/// keyframe's there (added if missing).
		/// </summary>
		private static void SetLayerValue(VidInpaintUnitStandIn.Layer l, Guid id, Guid type, byte[] bytes, double time)
		{
			if (id == VidInpaintParam.Parameter_LayerMixMode)
			{
				Guid mode = new Guid(bytes);
				if (mode == VidInpaintParam.VidInpaintMixMode_Add)
					l.MixMode = (int)LayerMixModeType.Add;
				else if (mode == VidInpaintParam.VidInpaintMixMode_Sub)
					l.MixMode = (int)LayerMixModeType.Sub;
			}
			else if (id == VidInpaintParam.Parameter_LayerEnabled)
				l.Enabled = bytes[0] != 0;
			else if (id == VidInpaintParam.Parameter_LayerLocked)
				l.Locked = bytes[0] != 0;
			else if (TimeInvariantOf(l, id))
				l.Parameters.SetBytes(id, type, bytes);
			else
				AddKeyframeAt(l, time).Values.SetBytes(id, type, bytes);
		}

		/// <summary>
		/// Time invariant: the value shown at the time holds for all times and the keyframes lose
		/// the parameter. Not: the value becomes a keyframe at the time.
		/// </summary>
		private static void SetLayerTimeInvariant(VidInpaintUnitStandIn.Layer l, Guid id, bool invariant, double time)
		{
			if (IsLayerState(id) || invariant == TimeInvariantOf(l, id) && !(invariant && ParameterInfos[id].KeyframedOnly))
				return;
			Guid type = TypeOf(id);
			byte[] value = LayerValue(l, id, time);
			if (invariant)
			{
				foreach (var k in KeysOf(l, id))
					k.Values.Remove(id);
				if (!ParameterInfos[id].KeyframedOnly)
					l.Parameters.SetBytes(id, type, value);
			}
			else
			{
				AddKeyframeAt(l, time).Values.SetBytes(id, type, value);
			}
		}

		private static bool InRange(VidInpaintUnitStandIn.Keyframe k, TimeBounds bounds)
		{
			return k.Time >= bounds.Start.Time - KeyframeTimeTolerance && k.Time <= bounds.End.Time + KeyframeTimeTolerance;
		}

		#endregion

		#region The selected layers

		/// <summary>
		/// The selected layers of the clip shown; with editable, those not locked.
		/// </summary>
		private VidInpaintUnitStandIn.Layer[] SelectedLayers(bool editable)
		{
			var u = CurrentUnit;
			if (u == null)
				return new VidInpaintUnitStandIn.Layer[0];
			return Array.FindAll(u.Layers, l => l.Selected && !(editable && l.Locked));
		}

		/// <summary>
		/// The layers a change of the parameter goes to: the layer states change on every selected
		/// layer, the effect values only on those not locked.
		/// </summary>
		private VidInpaintUnitStandIn.Layer[] EditedLayers(Guid id)
		{
			return SelectedLayers(!IsLayerState(id));
		}

		/// <summary>
		/// The value the selected layers share at the time shown; Guid.Empty (no value) when none
		/// is selected or their values differ.
		/// </summary>
		internal Guid GetSelectionValue(Guid id, out byte[] bytes)
		{
			bytes = null;
			foreach (var l in SelectedLayers(false))
			{
				byte[] v = LayerValue(l, id, CurrentTime);
				if (bytes == null)
					bytes = v;
				else if (!SameBytes(bytes, v))
				{
					bytes = null;
					break;
				}
			}
			return bytes == null ? Guid.Empty : TypeOf(id);
		}

		internal void SetSelectionValue(Guid id, Guid type, byte[] bytes)
		{
			if (type != TypeOf(id))
				throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
			var layers = EditedLayers(id);
			foreach (var l in layers)
				SetLayerValue(l, id, type, bytes, CurrentTime);
			ParametersModified(layers, "Change Parameter");
		}

		/// <summary>
		/// True unless a selected layer has keyframes of the parameter.
		/// </summary>
		internal bool GetSelectionTimeInvariant(Guid id)
		{
			foreach (var l in SelectedLayers(false))
				if (!TimeInvariantOf(l, id))
					return false;
			return true;
		}

		internal void SetSelectionTimeInvariant(Guid id, bool invariant)
		{
			var layers = EditedLayers(id);
			foreach (var l in layers)
				SetLayerTimeInvariant(l, id, invariant, CurrentTime);
			ParametersModified(layers, invariant ? "Remove Keyframes" : "Add Keyframe");
		}

		/// <summary>
		/// Whether the selected layers hold keyframes of the parameter in the range: True for
		/// all, False for none, Ambivalent for some.
		/// </summary>
		internal Guid SelectionContainsKeyframes(Guid id, TimeBounds bounds)
		{
			int with = 0, count = 0;
			foreach (var l in SelectedLayers(false))
			{
				count++;
				if (KeysOf(l, id).Exists(k => InRange(k, bounds)))
					with++;
			}
			return with == 0 ? Medulla.ValueStatusParam_False : with == count ? Medulla.ValueStatusParam_True : Medulla.ValueStatusParam_Ambivalent;
		}

		/// <summary>
		/// Adds keyframes at the range's start and end, each with the value the layer has there.
		/// </summary>
		internal void SelectionAddKeyframes(Guid id, TimeBounds bounds)
		{
			double start = bounds.Start.Time, end = bounds.End.Time;
			Guid type = TypeOf(id);
			var layers = EditedLayers(id);
			foreach (var l in layers)
			{
				byte[] atStart = LayerValue(l, id, start), atEnd = LayerValue(l, id, end);
				AddKeyframeAt(l, start).Values.SetBytes(id, type, atStart);
				AddKeyframeAt(l, end).Values.SetBytes(id, type, atEnd);
			}
			ParametersModified(layers, "Add Keyframes");
		}

		/// <summary>
		/// Removes the parameter from the keyframes in the range; a layer left without keyframes
		/// of it keeps the value it showed at the time shown.
		/// </summary>
		internal void SelectionDeleteKeyframes(Guid id, TimeBounds bounds)
		{
			Guid type = TypeOf(id);
			var layers = EditedLayers(id);
			foreach (var l in layers)
			{
				byte[] now = LayerValue(l, id, CurrentTime);
				foreach (var k in KeysOf(l, id))
					if (InRange(k, bounds))
						k.Values.Remove(id);
				if (KeysOf(l, id).Count == 0 && !ParameterInfos[id].KeyframedOnly)
					l.Parameters.SetBytes(id, type, now);
			}
			ParametersModified(layers, "Delete Keyframes");
		}

		private static unsafe float[] ReadFloats(ValueSet vs, Guid key, Guid type, int count)
		{
			float[] v = new float[count];
			fixed (float* p = v)
				if (vs.GetData(key, type, (IntPtr)p, count * 4) != count * 4)
					throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "vs");
			return v;
		}

		/// <summary>
		/// Changes the keyframes of the parameter in the range (EvaluateValue_*): each part of the
		/// value becomes value * Mul + Add, kept within Min and Max; a part whose Mul is 0 stays
		/// as it is.
		/// </summary>
		internal void SelectionEvalKeyframeValue(Guid id, ValueSet vs)
		{
			Guid type = TypeOf(id);
			if (type != MedullaValueType.FLOAT32 && type != MedullaValueType.Vector2D32f)
				throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "id");
			int count = type == MedullaValueType.FLOAT32 ? 1 : 2;
			TimeBounds bounds = MediaParameterSelectionEditor.BoundsOf(vs);
			float[] mul = ReadFloats(vs, Medulla.EvaluateValue_Mul, type, count);
			float[] add = ReadFloats(vs, Medulla.EvaluateValue_Add, type, count);
			float[] min = ReadFloats(vs, Medulla.EvaluateValue_Min, type, count);
			float[] max = ReadFloats(vs, Medulla.EvaluateValue_Max, type, count);
			var layers = EditedLayers(id);
			foreach (var l in layers)
			{
				foreach (var k in KeysOf(l, id))
				{
					if (!InRange(k, bounds))
						continue;
					float[] v = Floats(k.Values.GetBytes(id, type));
					for (int n = 0; n < count; n++)
						if (mul[n] != 0f)
							v[n] = Math.Max(min[n], Math.Min(max[n], v[n] * mul[n] + add[n]));
					k.Values.SetBytes(id, type, FloatBytes(v));
				}
			}
			ParametersModified(layers, "Change Keyframes");
		}

		/// <summary>
		/// Sets a layer state (enabled, locked) of the layers in the transaction.
		/// </summary>
		internal void SetLayerState(VidServiceTransactionClr trans, Guid[] layerIDs, Guid id, bool value)
		{
			var layers = new List<VidInpaintUnitStandIn.Layer>();
			foreach (Guid layerID in layerIDs)
			{
				var l = FindCurrentLayer(layerID);
				if (l == null)
					continue;
				SetLayerValue(l, id, MedullaValueType.SINT8, new byte[] { (byte)(value ? 1 : 0) }, CurrentTime);
				layers.Add(l);
			}
			if (layers.Count == 0)
				return;
			RecordCommand(trans, id == VidInpaintParam.Parameter_LayerLocked ? (value ? "Lock Layer" : "Unlock Layer") : (value ? "Enable Layer" : "Disable Layer"));
			OnLayerModified();
		}

		private void ParametersModified(VidInpaintUnitStandIn.Layer[] layers, string command)
		{
			if (layers.Length == 0)
				return;
			RecordCommand(null, command);
			OnLayerModified();
		}

		#endregion

		#region Editors

		private MediaParameterSelectionEditor EditorOf(Guid id)
		{
			MediaParameterSelectionEditor editor;
			if (!mEditors.TryGetValue(id, out editor))
				mEditors[id] = editor = new MediaParameterSelectionEditor(this, id);
			return editor;
		}

		[Browsable(false)]
		public MediaParameterSelectionEditor LayerMixMode_Editor { get { return EditorOf(VidInpaintParam.Parameter_LayerMixMode); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor LayerEnabled_Editor { get { return EditorOf(VidInpaintParam.Parameter_LayerEnabled); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor LayerLocked_Editor { get { return EditorOf(VidInpaintParam.Parameter_LayerLocked); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor LayerExtraVisible_Editor { get { return EditorOf(VidInpaintParam.Parameter_LayerExtraVisible); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectPixelateBlockSize_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectPixelateBlockSize); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectPixelateVidBlurKernel_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectPixelateVidBlurKernel); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor BoldSize_Editor { get { return EditorOf(VidInpaintParam.Parameter_BoldSize); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor SoftConturSize_Editor { get { return EditorOf(VidInpaintParam.Parameter_SoftConturSize); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectBarColor_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectBarColor); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectOutlineColor_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectOutlineColor); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectOutlineThickness_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectOutlineThickness); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectSymbolFileName_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectSymbolFileName); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectSymbolLocation_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectSymbolLocation); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor EffectOpacity_Editor { get { return EditorOf(VidInpaintParam.Parameter_EffectOpacity); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor LookupDuration_Editor { get { return EditorOf(VidInpaintParam.Parameter_LookupDuration); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor LookupModulo_Editor { get { return EditorOf(VidInpaintParam.Parameter_LookupModulo); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor InpainterMethod_Editor { get { return EditorOf(VidInpaintParam.Parameter_InpainterMethod); } }
		[Browsable(false)]
		public MediaParameterSelectionEditor InpaintAdjustImage_Editor { get { return EditorOf(VidInpaintParam.Parameter_InpaintAdjustImage); } }

		#endregion

		#region The selection's values

		/// <summary>
		/// The first selected layer's value at the time shown; the default without one.
		/// </summary>
		private float[] FirstSelectedFloats(Guid id)
		{
			var layers = SelectedLayers(false);
			return Floats(layers.Length == 0 ? ParameterInfos[id].Default : LayerValue(layers[0], id, CurrentTime));
		}

		private void SetSelectionFloats(Guid id, params float[] v)
		{
			SetSelectionValue(id, TypeOf(id), FloatBytes(v));
		}

		public Point2D GetPixelateBlockSize()
		{
			float[] v = FirstSelectedFloats(VidInpaintParam.Parameter_EffectPixelateBlockSize);
			return new Point2D(v[0], v[1]);
		}

		public void SetPixelateBlockSize(Point2D size)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_EffectPixelateBlockSize, size.X, size.Y);
		}

		public Point2D GetPixelateVideoBlurKernel()
		{
			float[] v = FirstSelectedFloats(VidInpaintParam.Parameter_EffectPixelateVidBlurKernel);
			return new Point2D(v[0], v[1]);
		}

		public void SetPixelateVideoBlurKernel(Point2D kernel)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_EffectPixelateVidBlurKernel, kernel.X, kernel.Y);
		}

		public float GetMaskBold()
		{
			return FirstSelectedFloats(VidInpaintParam.Parameter_BoldSize)[0];
		}

		public void SetMaskBold(float value)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_BoldSize, value);
		}

		public float GetMaskSoft()
		{
			return FirstSelectedFloats(VidInpaintParam.Parameter_SoftConturSize)[0];
		}

		public void SetMaskSoft(float value)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_SoftConturSize, value);
		}

		/// <summary>
		/// Red, green, blue and alpha (W), each 0..1.
		/// </summary>
		public Point4D GetBarColor()
		{
			float[] v = FirstSelectedFloats(VidInpaintParam.Parameter_EffectBarColor);
			return new Point4D(v[0], v[1], v[2], v[3]);
		}

		public void SetBarColor(Point4D color)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_EffectBarColor, color.X, color.Y, color.Z, color.W);
		}

		public Point4D GetOutlineColor()
		{
			float[] v = FirstSelectedFloats(VidInpaintParam.Parameter_EffectOutlineColor);
			return new Point4D(v[0], v[1], v[2], v[3]);
		}

		public void SetOutlineColor(Point4D color)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_EffectOutlineColor, color.X, color.Y, color.Z, color.W);
		}

		public float GetOutlineThickness()
		{
			return FirstSelectedFloats(VidInpaintParam.Parameter_EffectOutlineThickness)[0];
		}

		public void SetOutlineThickness(float value)
		{
			SetSelectionFloats(VidInpaintParam.Parameter_EffectOutlineThickness, value);
		}

		/// <summary>
		/// The inpainting method of the first selected layer; Guid.Empty without one.
		/// </summary>
		public Guid GetInpaintMethod()
		{
			var layers = SelectedLayers(false);
			return layers.Length == 0 ? Guid.Empty : new Guid(LayerValue(layers[0], VidInpaintParam.Parameter_InpainterMethod, CurrentTime));
		}

		/// <summary>
		/// The selected layers turn visible or invisible at the time shown.
		/// </summary>
		public void SetLayerExtraVisible(bool visible)
		{
			SetSelectionValue(VidInpaintParam.Parameter_LayerExtraVisible, MedullaValueType.SINT8, new byte[] { (byte)(visible ? 1 : 0) });
		}

		/// <summary>
		/// The depth (metres) of the first selected layer's object at the time shown; 1 without
		/// one.
		/// </summary>
		public float GetObjectDepth()
		{
			float depth;
			GetObjectDepth(out depth);
			return depth;
		}

		/// <summary>
		/// False when no layer is selected.
		/// </summary>
		public bool GetObjectDepth(out float depth)
		{
			var layers = SelectedLayers(false);
			depth = layers.Length == 0 ? 1f : InterpolateOrientation(layers[0], CurrentTime).Depth;
			return layers.Length != 0;
		}

		/// <summary>
		/// Sets the object depth of the selected layers: in all their keyframes, or only in the
		/// one at the time shown (added if missing).
		/// </summary>
		public void SetObjectDepth(float depth, bool allKeyframes)
		{
			var layers = SelectedLayers(true);
			foreach (var l in layers)
			{
				var at = AddKeyframeAt(l, CurrentTime);
				foreach (var k in l.Keyframes)
				{
					if (k != at && !allKeyframes)
						continue;
					LayerOrientation o = LayerOrientation.FromArray(k.Orientation);
					o.Depth = depth;
					k.Orientation = o.ToArray();
				}
			}
			ParametersModified(layers, "Object Depth");
		}

		/// <summary>
		/// True when a selected layer is locked.
		/// </summary>
		[Browsable(false)]
		public bool LayerLocked
		{
			get { return Array.Exists(SelectedLayers(false), l => l.Locked); }
		}

		/// <summary>
		/// The number of selected layers that head a group.
		/// </summary>
		[Browsable(false)]
		public int SelectedLayerGroupHeaders
		{
			get { return Array.FindAll(SelectedLayers(false), l => l.Group).Length; }
		}

		/// <summary>
		/// The number of selected layers that are members of a group.
		/// </summary>
		[Browsable(false)]
		public int SelectedLayerMembers
		{
			get { return Array.FindAll(SelectedLayers(false), l => !l.Group && l.LayerGroupID != Guid.Empty).Length; }
		}

		#endregion

		#region Presets

		/// <summary>
		/// The effect values of the first selected layer at the time shown, those the filter
		/// names (all without one), as a value set; null without a selected layer.
		/// </summary>
		public ComObject CreatePreset(EffectParamFilterType? filter)
		{
			var layers = SelectedLayers(false);
			if (layers.Length == 0)
				return null;
			EffectParamFilterType flags = filter ?? EffectParamFilterType.EPFF_All;
			using (ValueSetObject vs = new ValueSetObject())
			{
				vs.Create();
				foreach (var p in ParameterInfos)
				{
					if ((p.Value.Filter & flags) == 0)
						continue;
					byte[] v = LayerValue(layers[0], p.Key, CurrentTime);
					unsafe
					{
						fixed (byte* b = v)
							vs.SetData(p.Key, p.Value.Type, (IntPtr)b, v.Length);
					}
				}
				vs.SetSINT32(Medulla.ValueKey_DataFilter, (int)flags);
				return vs.ToComObject();
			}
		}

		/// <summary>
		/// Sets the preset's values on the selected layers that are not locked, at the time shown,
		/// as one undoable step named name; false when there is none to set them on.
		/// </summary>
		public bool ApplyPreset(ComObject preset, string name)
		{
			var layers = SelectedLayers(true);
			if (preset == null || layers.Length == 0)
				return false;
			VidServiceTransactionClr trans = CreateTransaction();
			try
			{
				trans.BeginSection(name);
				using (ValueSetObject vs = new ValueSetObject(preset))
				{
					foreach (Guid id in vs.GetKeys())
					{
						ParameterInfo info;
						if (!ParameterInfos.TryGetValue(id, out info))
							continue;
						int size = vs.GetData(id, info.Type, IntPtr.Zero, 0);
						if (size < 0)
							continue;
						byte[] v = new byte[size];
						unsafe
						{
							fixed (byte* b = v)
								vs.GetData(id, info.Type, (IntPtr)b, size);
						}
						foreach (var l in layers)
							SetLayerValue(l, id, info.Type, v, CurrentTime);
					}
				}
				RecordCommand(trans, "Apply Preset");
				trans.Commit();
			}
			catch
			{
				trans.Abort();
				throw;
			}
			OnLayerModified();
			return true;
		}

		#endregion
	}
}
