// Stand-in for the native Medulla engine (not the real library): what the video inpainting
// unit keeps of each layer besides its states: its keyframes (a time, the layer's orientation
// and the parameter values there), its mask shapes (in layer coordinates), whether it heads a
// group, and copies of all layers so that a transaction can be rolled back.
using System;
using System.Collections.Generic;

namespace melveLia.Medulla.SDK.VidInpaint
{
	public sealed unsafe partial class VidInpaintUnitStandIn
	{
		/// <summary>
		/// A keyframe of a layer: its time in seconds, the layer's orientation there (translate
		/// x, y, depth, center x, y, scale x, y, rotation x, y, z) and parameter values.
		/// </summary>
		public sealed class Keyframe
		{
			public const int OrientationLength = 10;

			public Guid KeyframeID = Guid.NewGuid();
			public double Time;
			public float[] Orientation = new float[OrientationLength];
			public ValueSetStandIn Values = new ValueSetStandIn();

			public Keyframe Clone()
			{
				Keyframe k = (Keyframe)MemberwiseClone();
				k.Orientation = (float[])Orientation.Clone();
				k.Values = new ValueSetStandIn();
				k.Values.CopyFrom(Values);
				return k;
			}
		}

		/// <summary>
		/// A mask shape: its type, line thickness and points (x, y pairs in layer coordinates).
		/// </summary>
		public sealed class Shape
		{
			public Guid ShapeID = Guid.NewGuid();
			public Guid ShapeType;
			public float Thickness;
			public float[] Points;

			public Shape Clone()
			{
				Shape s = (Shape)MemberwiseClone();
				s.Points = (float[])Points.Clone();
				return s;
			}
		}

		public sealed partial class Layer
		{
			/// <summary>
			/// True for a group's head layer; its members carry its id as LayerGroupID.
			/// </summary>
			public bool Group;

			/// <summary>
			/// Sorted by time.
			/// </summary>
			public List<Keyframe> Keyframes = new List<Keyframe>();
			public List<Shape> Shapes = new List<Shape>();
			/// <summary>
			/// The values of the parameters that have no keyframes (those with keyframes are in the
			/// keyframes' values).
			/// </summary>
			public ValueSetStandIn Parameters = new ValueSetStandIn();

			public int KeyframeCount
			{
				get { return Keyframes.Count; }
			}

			/// <summary>
			/// The keyframe at that time (within tolerance seconds), or null.
			/// </summary>
			public Keyframe FindKeyframe(double time, double tolerance)
			{
				return Keyframes.Find(k => Math.Abs(k.Time - time) <= tolerance);
			}

			/// <summary>
			/// Inserts the keyframe in time order.
			/// </summary>
			public void AddKeyframe(Keyframe k)
			{
				int i = Keyframes.FindIndex(o => o.Time > k.Time);
				Keyframes.Insert(i < 0 ? Keyframes.Count : i, k);
			}

			/// <summary>
			/// A deep copy: keyframes, shapes and parameter values are copied.
			/// </summary>
			public Layer Clone()
			{
				Layer l = (Layer)MemberwiseClone();
				l.Keyframes = Keyframes.ConvertAll(k => k.Clone());
				l.Shapes = Shapes.ConvertAll(s => s.Clone());
				l.Parameters = new ValueSetStandIn();
				l.Parameters.CopyFrom(Parameters);
				return l;
			}
		}

		/// <summary>
		/// Copies of the layers as they are now.
		/// </summary>
		public Layer[] Snapshot()
		{
			return mLayers.ConvertAll(l => l.Clone()).ToArray();
		}

		/// <summary>
		/// Puts back the layers of a snapshot.
		/// </summary>
		public void Restore(Layer[] snapshot)
		{
			mLayers.Clear();
			foreach (Layer l in snapshot)
				mLayers.Add(l.Clone());
		}

		public int IndexOfLayer(Guid layerID)
		{
			return mLayers.FindIndex(l => l.LayerID == layerID);
		}

		public void InsertLayer(int index, Layer layer)
		{
			mLayers.Insert(index, layer);
		}
	}
}
