using melveLia.UI.FacileCanvas.Painters;
using System.Drawing;

namespace melveLia.UI.FacileCanvas.HitTesters
{
	/// <summary>
	/// <see cref="KnobHitTester"/> is used to test knob gadgets.
	/// </summary>
	public class KnobHitTester : HitTester
	{
        private KnobType mDesign;

        /// <summary>
        /// Get or set the knob design type.
        /// </summary>
        public KnobType Knob
        {
            get { return mDesign; }
            set { mDesign = value; }
        }

		/// <summary>
		/// Every knob design is hit-tested as its bounding rectangle, so the corners outside a
		/// circle still register hits.
		/// </summary>
		public override void HitTest(HitTestArgs args)
		{
            switch (Knob)
            {
                case KnobType.Cycle:
                case KnobType.CycleFilled:
                case KnobType.Rectangle:
                case KnobType.RectangleFilled:
                default:
                    args.AutoAddRectangleGadget();
                    break;
            }
		}
	}
}
