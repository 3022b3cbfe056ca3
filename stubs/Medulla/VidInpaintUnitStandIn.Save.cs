// Stand-in for the native Medulla engine (not the real library): the video inpainting unit
// written to bytes and read back, as the engine keeps a unit in a project file. The format is
// the stand-in's own: the layers in order with their states, parameter values, keyframes and
// shapes.
using System;
using System.IO;

namespace melveLia.Medulla.SDK.VidInpaint
{
	public sealed unsafe partial class VidInpaintUnitStandIn
	{
		private const int SaveVersion = 2;

		public byte[] Save()
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			w.Write(SaveVersion);
			w.Write(mLayers.Count);
			foreach (Layer l in mLayers)
			{
				w.Write(l.LayerID.ToByteArray());
				w.Write(l.LayerGroupID.ToByteArray());
				w.Write(l.MixMode);
				w.Write(l.Start);
				w.Write(l.Duration);
				w.Write(l.ClassificationID.ToByteArray());
				w.Write(l.Probability);
				w.Write(l.Enabled);
				w.Write(l.Locked);
				w.Write(l.Visible);
				w.Write(l.Selected);
				w.Write(l.Group);
				l.Parameters.Write(w);
				w.Write(l.Keyframes.Count);
				foreach (Keyframe k in l.Keyframes)
				{
					w.Write(k.KeyframeID.ToByteArray());
					w.Write(k.Time);
					WriteFloats(w, k.Orientation);
					k.Values.Write(w);
				}
				w.Write(l.Shapes.Count);
				foreach (Shape s in l.Shapes)
				{
					w.Write(s.ShapeID.ToByteArray());
					w.Write(s.ShapeType.ToByteArray());
					w.Write(s.Thickness);
					WriteFloats(w, s.Points);
				}
			}
			return m.ToArray();
		}

		/// <summary>
		/// Puts the layers saved in the bytes in place of the unit's.
		/// </summary>
		public void Load(byte[] bytes)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(bytes));
			if (r.ReadInt32() != SaveVersion)
				throw new InvalidDataException("inpainting unit");
			mLayers.Clear();
			int count = r.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				Layer l = new Layer();
				l.LayerID = new Guid(r.ReadBytes(16));
				l.LayerGroupID = new Guid(r.ReadBytes(16));
				l.MixMode = r.ReadInt32();
				l.Start = r.ReadDouble();
				l.Duration = r.ReadDouble();
				l.ClassificationID = new Guid(r.ReadBytes(16));
				l.Probability = r.ReadSingle();
				l.Enabled = r.ReadBoolean();
				l.Locked = r.ReadBoolean();
				l.Visible = r.ReadBoolean();
				l.Selected = r.ReadBoolean();
				l.Group = r.ReadBoolean();
				l.Parameters.Read(r);
				int keys = r.ReadInt32();
				for (int n = 0; n < keys; n++)
				{
					Keyframe k = new Keyframe();
					k.KeyframeID = new Guid(r.ReadBytes(16));
					k.Time = r.ReadDouble();
					k.Orientation = ReadFloats(r);
					k.Values.Read(r);
					l.Keyframes.Add(k);
				}
				int shapes = r.ReadInt32();
				for (int n = 0; n < shapes; n++)
				{
					Shape s = new Shape();
					s.ShapeID = new Guid(r.ReadBytes(16));
					s.ShapeType = new Guid(r.ReadBytes(16));
					s.Thickness = r.ReadSingle();
					s.Points = ReadFloats(r);
					l.Shapes.Add(s);
				}
				mLayers.Add(l);
			}
		}

		private static void WriteFloats(BinaryWriter w, float[] values)
		{
			w.Write(values == null ? 0 : values.Length);
			if (values != null)
				foreach (float v in values)
					w.Write(v);
		}

		private static float[] ReadFloats(BinaryReader r)
		{
			float[] values = new float[r.ReadInt32()];
			for (int i = 0; i < values.Length; i++)
				values[i] = r.ReadSingle();
			return values;
		}
	}
}
