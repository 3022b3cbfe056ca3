/*
 * Four-level setting; an unassigned field defaults to Ignore, the zero member.
 */
namespace melveLia.Mercalli.UI {
   public enum CheckInstalledWeight {
      Ignore,
      ShouldInstalledAndAvailable,
      ShouldAvailableButNotInstalled,
      MustInstalledAndAvailable
   }
}
