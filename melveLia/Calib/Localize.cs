namespace melveLia.Calib
{
   /// <summary>
   /// The texts of the clip export; the titles are those of the calibration SDK.
   /// </summary>
   public static class Localize
   {
      public static string Txt_Dialog_CouldNotCreateTargetFile_1B3F2836BAFD4D2C97169292B3753E63
      {
         get { return "Could not create the target file"; }
      }
      public static string Txt_Dialog_OverwriteFile_4DD86998496749E0A80E8F0AADFE416E
      {
         get { return "The file already exists. Overwrite it?"; }
      }
      /// <summary>
      /// The titles come from the SDK's Localize, so these dialogs share its captions. The message
      /// texts here are fixed English.
      /// </summary>
      public static string Txt_Title_Error_7866AE3950D24762939DF1163877635E
      {
         get { return melveLia.SDK.CameraCalibrationClr.Service.Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E; }
      }
      public static string Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
      {
         get { return melveLia.SDK.CameraCalibrationClr.Service.Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8; }
      }
   }
}
