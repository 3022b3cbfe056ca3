/*
 * Three dialog kinds; Normal is the zero value, and so the default.
 */
namespace melveLia.Mercalli.UI {
   public enum CustomDialogType {
      Normal,
      Information,
      Error
   }
}
