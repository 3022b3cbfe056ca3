/*
 * Two named cases; Hidden is the zero value, and so the default.
 */
namespace melveLia.Mercalli.UI {
   public enum CustomDialogOptionType {
      Hidden,
      Important
   }
}
