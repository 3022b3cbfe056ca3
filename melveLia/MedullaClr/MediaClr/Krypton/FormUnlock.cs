using melveLia.pApplication;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The unlock dialog under the studio's name: the calibration programs' one, and what the
  /// studio asks of it: the product's name and offline activation, and the licence held.
  /// </summary>
  public class FormUnlock : melveLia.Calib.Krypton.FormUnlock
  {
    /// <summary>The product's name shown for an offline activation.</summary>
    public static string OfflineProductName { get; set; }

    public static bool OfflineSupported { get; set; }

    /// <summary>
    /// The licence of the activation the application service holds; none is Unregistered.
    /// </summary>
    public static LicenseKind GetLicenseType( ApplicationServiceComponent applicationService)
    {
      if( applicationService?.Application == null)
        return LicenseKind.Unregistered;
      IProductActivaten activation = applicationService.GetApplicationObject( typeof( IProductActivaten)) as IProductActivaten;
      return activation == null ? LicenseKind.Unregistered : activation.LicensedAs;
    }
  }
}
