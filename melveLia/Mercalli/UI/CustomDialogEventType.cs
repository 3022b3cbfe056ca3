/*
 * Four named cases; Auto is the zero value, and so the default.
 */
namespace melveLia.Mercalli.UI {
   public enum CustomDialogEventType {
      Auto,
      None,
      Event,
      Close
   }
}
