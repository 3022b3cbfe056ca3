 using System;
using System.Collections.Generic;

namespace melveLia.UI.FacileCanvas
{
    /// <summary>
    /// Collection optimized for the pfurpose of Hittesting Gadgets
    /// </summary>
    /// <remarks>The list sorts gadgets, gadgets with lower priority will got first</remarks>
    public class HitTestGadgets
    {
        // the gadgets by oder
        public List<Gadget> Values = new List<Gadget>();
        // reference gedget by priorities
        private List<decimal> Pris = new List<decimal>();

        /// <summary>
        /// Values and Pris are kept in step: index n of one always belongs to index n of the other.
        /// </summary>
        public int Count { get { return (Values.Count); } }

        public void Add(decimal pri, Gadget g)
        {
            int n = 0;

            // A new entry goes after every entry of equal priority, so equal priorities keep their
            // order of insertion; lower values come first.
            while (n < Pris.Count)
            {
                if (pri < Pris[n])
                    break;

                n += 1;
            }

            // Both lists take the same index so the pairing stays intact.
            Values.Insert(n, g);
            Pris.Insert(n, pri);
        }

        public void Clear()
        {
            Pris.Clear();
            Values.Clear();
        }
    }
}
