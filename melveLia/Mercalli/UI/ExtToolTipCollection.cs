/*
 * Typed list of tooltip items that can look up the item bound to a given control.
 */
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Mercalli.UI {
   public class ExtToolTipCollection : TypedCollection<ExtToolTipItem> {
      /// <summary>
      /// Scans in order and compares by reference, so the first match wins; a null control or no
      /// match returns null.
      /// </summary>
      public ExtToolTipItem FindControlItem(System.Windows.Forms.Control ctrl) {
         if (ctrl != null) {
            foreach (ExtToolTipItem eti in this) {
               if (ctrl == eti.Control) {
                  return eti;
               }
            }
         }
         return null;
      }
   }
}
