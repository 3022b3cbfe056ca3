/*
 * Four named results; Cancel is zero, so an unset result reads Cancel.
 */
namespace melveLia.Mercalli.UI {
   public enum CustomDialogResult {
      Cancel,
      OK,
      Link,
      OptionA
   }
}
