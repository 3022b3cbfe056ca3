/*
 * Three states; Normal is the zero value, and so the default.
 */
namespace melveLia.Mercalli.UI {
   public enum FlighAmatureStatus {
      Normal, Active, Warn
   }
}
