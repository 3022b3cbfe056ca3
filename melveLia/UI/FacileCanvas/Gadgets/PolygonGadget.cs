using melveLia.UI.FacileCanvas.Painters;

namespace melveLia.UI.FacileCanvas.Gadgets
{
	/// <summary>
	/// A gadget which draws a polygon (<seealso cref="PolygonPainter"/>) and is hit on its outline.
	/// </summary>
	public class PolygonGadget : SelectableGadget
	{
		private VertexCollection mPolygon = new VertexCollection();

		public PolygonGadget(StylePack style)
		{
			PolygonPainter painter = new PolygonPainter(style);
			painter.Polygon = mPolygon;
			Painters.Add(painter);
			HitTesters.Add(new OutlineHitTester(this));
		}

		public PolygonGadget() : this(StylePack.StyleA())
		{
		}

		/// <summary>The vertices in model coordinates; the painter draws them as an open line.</summary>
		public VertexCollection Polygon
		{
			get { return mPolygon; }
		}

		private class OutlineHitTester : HitTester
		{
			private PolygonGadget mGadget;

			public OutlineHitTester(PolygonGadget gadget)
			{
				mGadget = gadget;
			}

			public override void HitTest(HitTestArgs args)
			{
				args.AutoAddPolygonOutline(mGadget.Polygon, false);
			}
		}
	}
}
