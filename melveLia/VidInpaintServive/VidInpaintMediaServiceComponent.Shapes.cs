using System;
using System.ComponentModel;
using System.Drawing;
using melveLia.Medulla.SDK.VidInpaint;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// A mask shape of a layer as the views read it: its type (VidInpaintShapeType_*), its line
	/// thickness and its points in layer coordinates (a PointF[]; a rectangle's are its left-top
	/// and right-bottom corners).
	/// </summary>
	public class ShapeDesciption
	{
		public Guid ShapeID;
		public Guid ShapeType;
		public float Thickness;
		public object Data;
	}

	/// <summary>
	/// The mask shapes of the layers.
	/// </summary>
	public partial class VidInpaintMediaServiceComponent
	{
		private uint mShapeModifiedCounter;

		/// <summary>
		/// Raised when a layer's shapes changed.
		/// </summary>
		public event EventHandler MaskModified;

		/// <summary>
		/// Counts each change of the shapes.
		/// </summary>
		[Browsable(false)]
		public uint ShapeModifiedCounter
		{
			get { return mShapeModifiedCounter; }
		}

		private void OnMaskModified()
		{
			mShapeModifiedCounter++;
			if (MaskModified != null)
				MaskModified(this, EventArgs.Empty);
		}

		private static float[] ToFloats(PointF[] points)
		{
			float[] v = new float[points.Length * 2];
			for (int i = 0; i < points.Length; i++)
			{
				v[i * 2] = points[i].X;
				v[i * 2 + 1] = points[i].Y;
			}
			return v;
		}

		private static PointF[] ToPoints(float[] v)
		{
			PointF[] points = new PointF[v.Length / 2];
			for (int i = 0; i < points.Length; i++)
				points[i] = new PointF(v[i * 2], v[i * 2 + 1]);
			return points;
		}

		private Guid AddShape(VidServiceTransactionClr trans, Guid layerID, Guid shapeType, PointF[] points, float thickness, bool notify, string command)
		{
			var l = FindCurrentLayer(layerID);
			if (l == null)
				return Guid.Empty;
			var s = new VidInpaintUnitStandIn.Shape { ShapeType = shapeType, Thickness = thickness, Points = ToFloats(points) };
			l.Shapes.Add(s);
			RecordCommand(trans, command);
			if (notify)
				OnMaskModified();
			return s.ShapeID;
		}

		/// <summary>
		/// Adds a line drawn through the points (layer coordinates) with the dot size as its
		/// width; notify raises MaskModified.
		/// </summary>
		public Guid AddLinesShape(VidServiceTransactionClr trans, Guid layerID, PointF[] points, float dotSize, bool notify)
		{
			return AddShape(trans, layerID, VidInpaintParam.VidInpaintShapeType_Lines, points, dotSize, notify, "Add Line Shape");
		}

		public Guid AddPolygonShape(VidServiceTransactionClr trans, Guid layerID, PointF[] points, bool notify)
		{
			return AddShape(trans, layerID, VidInpaintParam.VidInpaintShapeType_Polygon, points, 0f, notify, "Add Polygon Shape");
		}

		public Guid AddRectangleShape(VidServiceTransactionClr trans, Guid layerID, PointF lt, PointF rb, bool notify)
		{
			return AddShape(trans, layerID, VidInpaintParam.VidInpaintShapeType_Rectangle, new[] { lt, rb }, 0f, notify, "Add Rectangle Shape");
		}

		/// <summary>
		/// The ids of the layer's shapes.
		/// </summary>
		public Guid[] FindAllShapes(Guid layerID)
		{
			var l = FindCurrentLayer(layerID);
			return l == null ? new Guid[0] : l.Shapes.ConvertAll(s => s.ShapeID).ToArray();
		}

		/// <summary>
		/// The layer's shapes. Their points are always handed out as copies, which the caller
		/// may change (copy).
		/// </summary>
		public ShapeDesciption[] GetShapeDsc(Guid layerID, bool copy)
		{
			var l = FindCurrentLayer(layerID);
			if (l == null)
				return new ShapeDesciption[0];
			return l.Shapes.ConvertAll(s => new ShapeDesciption { ShapeID = s.ShapeID, ShapeType = s.ShapeType, Thickness = s.Thickness, Data = ToPoints(s.Points) }).ToArray();
		}

		/// <summary>
		/// Removes every shape of the layer, in a section of the undo protocol of its own unless
		/// a transaction is open.
		/// </summary>
		public void RemoveLayerShapes(Guid layerID)
		{
			var l = FindCurrentLayer(layerID);
			if (l == null || l.Shapes.Count == 0)
				return;
			l.Shapes.Clear();
			RecordCommand(null, "Remove Shapes");
			OnMaskModified();
		}
	}
}
