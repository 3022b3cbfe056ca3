namespace melveLia.MedullaClr
{
   /// <summary>
   /// Online product activation of a serial: SetSerial, then StartAsyncValidating, then
   /// CheckAsyncValidating until it gives 0 or 1, then GetPAStatus (0 accepted, 1 refused).
   /// </summary>
   public interface IPAUtil
   {
      int SetSerial(string serial);
      int StartAsyncValidating();
      int CheckAsyncValidating();
      int GetPAStatus();
   }
}
