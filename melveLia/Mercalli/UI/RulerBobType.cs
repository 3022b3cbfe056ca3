/*
 * Three kinds; Unknown is zero, so a new RulerBobItem's Type is Unknown.
 */
namespace melveLia.Mercalli.UI {
   public enum RulerBobType {
      Unknown,
      CutIn,
      CutOut
   }
}
