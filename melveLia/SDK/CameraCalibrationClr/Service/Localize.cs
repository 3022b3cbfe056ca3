/*
 * Supplies three interface texts in the language reported by melveLia.pSystemClr.Localize: a
 * profile-selection entry and error and information titles. The table is built on the first read
 * of any text property and kept in a static field, so a later language change is not picked up.
 * Every table holds three entries, and the public properties read fixed indices 0 to 2.
 */
namespace melveLia.SDK.CameraCalibrationClr.Service
{
   /// <summary>
   /// Contains all the localizations
   /// </summary>
   public static class Localize
   {
      /// <summary>
      /// Create TextArray dependending on Localize settings.
      /// </summary>
      private static string[] CreateTextArray()
      {
         System.String Language = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
         System.String Country = melveLia.pSystemClr.Localize.TwoLetterCountryName;
         // Used only to detect that both language and country are missing. Concatenation treats
         // null as empty, so this is empty only when both are null or empty.
         System.String CountryAndLanguage = Language + Country;
         
         // Case is ignored, so "EN" or "De" match too. A null Language matches none of these
         // checks without throwing.
         if (string.Equals(Language, "en", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_en();
         }
         if (string.Equals(Language, "de", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_de();
         }
         if (string.Equals(Language, "es", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_es();
         }
         if (string.Equals(Language, "nl", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_nl();
         }
         if (string.Equals(Language, "pl", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_pl();
         }
         if (string.Equals(Language, "fr", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_fr();
         }
         if (string.Equals(Language, "it", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_it();
         }
         if (string.Equals(Language, "pt", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_pt();
         }
         if (string.Equals(Language, "ja", System.StringComparison.InvariantCultureIgnoreCase))
         {
           return CreateTextArray_ja();
         }

         // Reached only for a language not listed above. With neither language nor country known
         // the placeholder table is used; any other language falls back to English.
         if (string.IsNullOrEmpty(CountryAndLanguage))
         {
            return CreateTextArray_NULL();
         }
         return CreateTextArray_en();
      }
      private static string[] CreateTextArray_en()
      {
         return new string[]{"*** Select Profile ***","Error","Information"};
      }
      private static string[] CreateTextArray_de()
      {
         return new string[]{"*** Profil wählen ***","Fehler","Information"};
      }
      private static string[] CreateTextArray_es()
      {
         // Languages other than German and Japanese reuse the English profile-selection text and
         // translate only the two titles.
         return new string[]{"*** Select Profile ***","Error","Información"};
      }
      private static string[] CreateTextArray_nl()
      {
         return new string[]{"*** Select Profile ***","Fout","Informatie"};
      }
      private static string[] CreateTextArray_pl()
      {
         return new string[]{"*** Select Profile ***","Błąd","Informacje"};
      }
      private static string[] CreateTextArray_fr()
      {
         return new string[]{"*** Select Profile ***","Erreur","Information"};
      }
      private static string[] CreateTextArray_it()
      {
         return new string[]{"*** Select Profile ***","Errore","Informazioni"};
      }
      private static string[] CreateTextArray_pt()
      {
         return new string[]{"*** Select Profile ***","Erro","Informação"};
      }
      private static string[] CreateTextArray_ja()
      {
         return new string[]{"*** プロファイルを選択 ***","エラー","インフォメーション"};
      }
      private static string[] mTextArray;
      /// <summary>
      /// Fallbacktext, wenn im IDE kein PSystem-Pfad verfügbar ist
      /// </summary>
      private static string[] CreateTextArray_NULL()
      {
         // Produces "?0?", "?1?" and "?2?", so each shown text still reveals which index was
         // requested.
         string[] lTextArray_NULL = new string[3];
         for ( int i = 0; i < 3; i++)
         {
            lTextArray_NULL[i] = string.Format( "?{0}?", i );
         }
         return lTextArray_NULL;
      }
      
      private static string[] TextArray
      {
         get
         {	 
		    if ( mTextArray == null )
            {
               mTextArray = CreateTextArray();
            }
            return mTextArray;
         }
      }
      /// <summary>
      /// Index 0 of the table; indices 1 and 2 below are the error and information titles. Every
      /// table must keep entries in this order.
      /// </summary>
      public static string Txt_ListOption_SelectProfile_92B85110EF3C43769EC30E5553568D2B
      {
         get
         {
            return TextArray[ 0 ];
         }
      }
      public static string Txt_Title_Error_7866AE3950D24762939DF1163877635E
      {
         get
         {
            return TextArray[ 1 ];
         }
      }
      public static string Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
      {
         get
         {
            return TextArray[ 2 ];
         }
      }
   }
}
