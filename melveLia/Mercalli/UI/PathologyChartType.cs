/*
 * Six chart kinds; None is zero, the default for unset fields.
 */
namespace melveLia.Mercalli.UI {
   public enum PathologyChartType {
      None,
      TranslationXYCorrection,
      TranslationZCorrection,
      RotationXYCorrection,
      RotationZCorrection,
      RollershutterCorrection
   }
}
