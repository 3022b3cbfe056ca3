/*
 * Ten kinds; None is zero, so an unset field holds None.
 */
namespace melveLia.Mercalli.UI {
   public enum FlighAmatureType {
      None,
      Roll,
      Sensor,
      PlaneTranslation,
      GForce,
      Suppress,
      Wind,
      LeftVolt,
      RightVolt,
      Test
   }
}
