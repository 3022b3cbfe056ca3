/*
 * Supplies the user-interface strings of one part of the program in the language reported by
 * melveLia.pSystemClr.Localize. On first use, CreateTextArray reads the two-letter language and
 * country codes. It picks one builder method, which fills a 45-slot string array, and the
 * TextArray property keeps that array for every later call. Each public property returns one fixed
 * slot of the array, so slot numbers act as keys that every builder must share. The builders and
 * the properties must therefore agree slot by slot, and all builders must keep the same size.
 */
using System;
using System.Diagnostics;
using melveLia.pSystemClr;


namespace melveLia.Calib.Krypton
{

	/// <summary>
	/// Static class, so there is one table per process: the language chosen on first access serves
	/// every caller until the process ends.
	/// </summary>
	public static class Localize
	{

		/// <summary>
		/// Holds the cached table. It is null until TextArray first builds it, and after that it is
		/// never set again.
		/// </summary>
		private static string[] mTextArray;

		/// <summary>
		/// Maps the current language and country to one builder, using a fixed order of checks
		/// whose first match wins. Language-plus-country pairs are tested before plain languages,
		/// because "pt" or "zh" alone would otherwise take cases meant for ptbr or zhtw. If nothing
		/// matches, the result is English, unless the combined code is empty.
		/// </summary>
		private static string[] CreateTextArray()
		{
			// Both codes come from the pSystemClr Localize class, not from System.Globalization
			// directly; this fully qualified name is needed because this class is also called
			// Localize.
			string aLanguageName = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
			string aCountryName = melveLia.pSystemClr.Localize.TwoLetterCountryName;
			// C# string concatenation treats a null operand as empty. So if either code is null,
			// the result is just the other code, and it is empty only when both are missing.
			// Example: language "pt" and country "BR" give "ptBR".
			string aLanguageCountry = aLanguageName + aCountryName;
			// InvariantCultureIgnoreCase makes "zhCN", "ZHCN" and "zhcn" all match. string.Equals
			// with a null first argument returns false here rather than throwing.
			if(string.Equals(aLanguageCountry, "zhcn", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_zhcn();
			// Only the exact pair zh+TW reaches the zhtw table. Other Chinese countries, such as
			// zh+HK, fall through to the plain "zh" check further down and get zhcn.
			if(string.Equals(aLanguageCountry, "zhtw", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_zhtw();
			// Korea is checked as a pair, although every other "ko" country also ends in the same
			// kokr table through the later plain "ko" check.
			if(string.Equals(aLanguageCountry, "kokr", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_kokr();
			// Must stay ahead of the plain "pt" check. For example, "ptBR" returns here, while
			// "ptPT" fails this test and continues to CreateTextArray_pt.
			if(string.Equals(aLanguageCountry, "ptbr", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_ptbr();
			// From here on, only the language code is compared, so the country is ignored. For
			// example, "enGB", "enUS" and "en" with no country all get the English table.
			if(string.Equals(aLanguageName, "en", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_en();
			if(string.Equals(aLanguageName, "de", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_de();
			if(string.Equals(aLanguageName, "es", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_es();
			if(string.Equals(aLanguageName, "nl", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_nl();
			if(string.Equals(aLanguageName, "pl", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_pl();
			if(string.Equals(aLanguageName, "fr", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_fr();
			if(string.Equals(aLanguageName, "it", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_it();
			if(string.Equals(aLanguageName, "pt", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_pt();
			if(string.Equals(aLanguageName, "ja", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_ja();
			// Catches Chinese with any country other than TW, and also Chinese with no country at
			// all ("zh" alone). All of these use the zhcn table.
			if(string.Equals(aLanguageName, "zh", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_zhcn();
			// Catches Korean with a country other than KR, or with none, and uses the same table
			// as the koKR pair.
			if(string.Equals(aLanguageName, "ko", StringComparison.InvariantCultureIgnoreCase))
				return CreateTextArray_kokr();
			// Reached only when neither code is usable, because both are null or empty. An empty
			// language with a country such as "US" gives "US", which is not empty, and so falls to
			// the English default below.
			if(string.IsNullOrEmpty(aLanguageCountry))
				return CreateTextArray_NULL();
			// Any language not listed above, such as sv with SE, ends here and gets English text
			// rather than placeholders.
			return CreateTextArray_en(); // default
		}

		/// <summary>
		/// English table. It is used for any "en" language and as the fallback for every unlisted
		/// language. Its slot order defines what each public property returns in all other tables.
		/// </summary>
		private static string[] CreateTextArray_en()
		{
			// The size 45 must equal the highest slot read by the properties plus one. A smaller
			// array makes the last getters throw IndexOutOfRangeException, and a slot left
			// unassigned returns null.
			string[] aText = new string[45];
			aText[0] = "Edit";
			aText[1] = @"Purchase the full version";
			aText[2] = "Enter Activation Code";
			aText[3] = @"Load";
			aText[4] = @"Cancel";
			// Multi-line messages use regular string literals, because their \r\n escapes are
			// turned into line breaks. In an @ verbatim literal the same characters would appear
			// as a backslash sequence instead.
			aText[5] = "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.";
			aText[6] = "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.";
			// Slot 7 is the short frame-rate unit read by Txt_Unit_ShortFps. Some tables replace
			// it with a local abbreviation.
			aText[7] = @"f/s";
			aText[8] = @"Zoom";
			aText[9] = @"Shift X";
			aText[10] = @"Pan";
			aText[11] = @"Shift Y";
			aText[12] = @"Name";
			aText[13] = @"Add";
			aText[14] = @"Click here to Enter the Online-Shop...";
			aText[15] = @"Click to Play";
			aText[16] = @"Error";
			aText[17] = @"Resolution";
			aText[18] = "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.";
			// Slots 19 and 24 are a pair, read by the CutIn and CutOut properties. Other tables
			// render them as start/end positions, so keep the two consistent when editing.
			aText[19] = @"In";
			aText[20] = @"Save Camera Profile";
			aText[21] = @"Activate";
			aText[22] = @"Invalid Activation Code";
			aText[23] = @"Path";
			aText[24] = @"Out";
			aText[25] = @"Load Camera Profile";
			aText[26] = @"Information";
			aText[27] = @"Reset";
			aText[28] = @"Activation could not be performed.";
			aText[29] = @"Activation code unlocks demo version to full version.";
			aText[30] = @"Tilt";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Rectified Angular Aperture";
			aText[33] = @"Roll";
			aText[34] = @"Duration";
			aText[35] = @"Angular Aperture";
			aText[36] = @"Save";
			aText[37] = @"Continue with Demo Version";
			aText[38] = @"Help";
			aText[39] = @"Serial number unlocks demo version to full version.";
			// Slot 41 is read by Txt_Unit_ShortPar. Most tables keep "par" unchanged, while the
			// zhcn table stores its own text here.
			aText[40] = @"Lens";
			aText[41] = @"par";
			aText[42] = @"OK";
			aText[43] = @"Remove";
			aText[44] = @"Successfully unlocked!";
			return aText;
		}

		/// <summary>
		/// German table, reached for language "de" with any country or none.
		/// </summary>
		private static string[] CreateTextArray_de()
		{
			// Same 45-slot layout as the English table. A string added to one table needs the same
			// slot in every table, including the NULL placeholder table.
			string[] aText = new string[45];
			aText[0] = "Bearbeiten";
			aText[1] = @"Vollversion kaufen";
			aText[2] = "Aktivierungscode eingeben";
			aText[3] = @"Laden";
			aText[4] = @"Abbrechen";
			// A regular literal again, so that \r\n splits the dialog text into three lines.
			// Umlauts are stored directly in the source, so the file's encoding must preserve
			// them.
			aText[5] = "Sollte das Problem weiter bestehen, wenden Sie sich bitte an\r\nIhren Händler oder customerservice@vendor.example und halten Sie\r\ndie Daten zu Ihrem Kauf bereit.";
			aText[6] = "Es konnte keine Verbindung zu www.vendor.example hergestellt werden.\r\nPrüfen Sie bitte:\r\n- Ihre Firewall-Einstellungen für dieses Programm.";
			aText[7] = @"f/s";
			aText[8] = @"Zoom";
			aText[9] = @"Verschiebung X";
			aText[10] = @"Schwenk";
			aText[11] = @"Verschiebung Y";
			aText[12] = @"Name";
			aText[13] = @"Hinzufügen";
			aText[14] = @"Hier gelangen Sie zum Online-Shop...";
			aText[15] = @"Klick für Wiedergabe";
			aText[16] = @"Fehler";
			aText[17] = @"Auflösung";
			aText[18] = "Die Lizenz wird durch den Hersteller aktiviert.\r\nEs wird eine Verbindung zu www.vendor.example hergestellt.\r\nEventuell muss das in Ihrer Firewall genehmigt werden.";
			aText[19] = @"Startposition";
			aText[20] = @"Kameraprofil speichern";
			aText[21] = @"Aktivieren";
			aText[22] = @"Falsche oder ungültige Aktivierungscode";
			aText[23] = @"Pfad";
			aText[24] = @"Endposition";
			aText[25] = @"Kameraprofil laden";
			aText[26] = @"Information";
			aText[27] = @"Zurücksetzen";
			aText[28] = @"Aktivierung konnte nicht durchgeführt werden.";
			aText[29] = @"der Aktivierungscode ändert eine Demoversion in eine Vollversion.";
			aText[30] = @"Neigung";
			aText[31] = @"Nur in der Kaufversion möglich.";
			aText[32] = @"Entzerrter Öffnungswinkel";
			aText[33] = @"Rollen";
			aText[34] = @"Laufzeit";
			aText[35] = @"Öffnungswinkel";
			aText[36] = @"Speichern";
			aText[37] = @"Mit der Demoversion weiter arbeiten";
			aText[38] = @"Hilfe";
			aText[39] = @"Die Seriennummer ändert eine Demoversion in eine Vollversion.";
			aText[40] = @"Linse";
			aText[41] = @"par";
			aText[42] = @"Ok";
			aText[43] = @"Entfernen";
			aText[44] = @"Erfolgreich freigeschaltet!";
			return aText;
		}

		/// <summary>
		/// Spanish table, reached for language "es" with any country, for example both es+ES and
		/// es+MX.
		/// </summary>
		private static string[] CreateTextArray_es()
		{
			string[] aText = new string[45];
			aText[0] = "Editar";
			aText[1] = @"Adquiera la versión completa";
			aText[2] = "Introducir clave de licencia";
			aText[3] = @"Cargar";
			aText[4] = @"Cancelar";
			aText[5] = "Si el problema persiste, favor de contactar a su proveedor o\r\nenvíenos sus datos de compra a la dirección customerservice@vendor.example";
			aText[6] = "No fue posible establecer conexión con www.vendor.example\r\nRecomendación:\r\n- Compruebe la configuración de su Firewall.";
			aText[7] = @"f/s";
			aText[8] = @"Zoom";
			aText[9] = @"Desplazamiento X";
			aText[10] = @"Panorámica";
			aText[11] = @"Desplazamiento Y";
			aText[12] = @"Nombre";
			aText[13] = @"Añadir";
			aText[14] = @"Haga clic aquí para entrar en la tienda online...";
			aText[15] = @"Haga clic para reproducir";
			aText[16] = @"Error";
			aText[17] = @"Resolución";
			aText[18] = "La licencia ha sido activada por el fabricante.\r\nUna conexión está siendo realizada con www.vendor.example\r\nEs posible que deba configurar su firewall.";
			aText[19] = @"Corte inicial";
			aText[20] = @"Guardar perfil de cámara";
			aText[21] = @"Activar";
			aText[22] = @"Clave de licencia inválida";
			aText[23] = @"Ruta";
			aText[24] = @"Corte final";
			aText[25] = @"Cargar perfil de cámara";
			aText[26] = @"Información";
			aText[27] = @"Restablecer";
			aText[28] = @"No se pudo realizar la activación.";
			aText[29] = @"La clave de licencia activará la versión completa del programa.";
			aText[30] = @"Inclinación";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Apertura angular rectificada";
			aText[33] = @"Rotación";
			aText[34] = @"Duración";
			aText[35] = @"Apertura angular";
			aText[36] = @"Guardar";
			aText[37] = @"Continuar con la versión de demostración";
			aText[38] = @"Ayuda";
			aText[39] = @"La clave de producto desbloquea la versión de prueba y activa la versión completa.";
			aText[40] = @"Objetivo";
			aText[41] = @"par";
			aText[42] = @"Ok";
			aText[43] = @"Eliminar";
			aText[44] = @"¡Clave de producto activada correctamente!";
			return aText;
		}

		/// <summary>
		/// Dutch table, reached for language "nl" with any country.
		/// </summary>
		private static string[] CreateTextArray_nl()
		{
			string[] aText = new string[45];
			aText[0] = "Bewerken";
			aText[1] = @"De volledige versie kopen";
			aText[2] = "Voer activeringscode in";
			aText[3] = @"Laden";
			aText[4] = @"Afbreken";
			aText[5] = "Neem contact op met uw dealer of\r\nmet customerservice@vendor.example en geef de details van uw\r\naankoop indien het probleem aanhoudt.";
			aText[6] = "Kan geen verbinding maken met www.vendor.example.\r\nControleer:\r\n - Uw firewallinstellingen voor dit programma.";
			aText[7] = @"f/s";
			aText[8] = @"Zoom";
			aText[9] = @"Shift X";
			aText[10] = @"Pan";
			aText[11] = @"Shift Y";
			aText[12] = @"Naam";
			aText[13] = @"Toevoegen";
			aText[14] = @"Klik hier om de onlineshop te bezoeken...";
			aText[15] = @"Klik op Afspelen";
			aText[16] = @"Fout";
			aText[17] = @"Resolutie";
			aText[18] = "De licentie is geactiveerd door de fabrikant.\r\nEr wordt een verbinding gemaakt met www.vendor.example.\r\nMogelijk moet u goedkeuring instellen voor uw firewall.";
			aText[19] = @"In";
			aText[20] = @"Cameraprofiel opslaan";
			aText[21] = @"Activeren";
			aText[22] = @"Ongeldige activeringscode";
			aText[23] = @"Pad";
			aText[24] = @"Out";
			aText[25] = @"Cameraprofiel laden";
			aText[26] = @"Informatie";
			aText[27] = @"Herstellen";
			aText[28] = @"Activering kan niet worden uitgevoerd.";
			aText[29] = @"Activeringscode ontgrendelt demoversie tot volledige versie.";
			aText[30] = @"Tilt";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Gecorrigeerde openingshoek";
			aText[33] = @"Rol";
			aText[34] = @"Duur";
			aText[35] = @"Openingshoek";
			aText[36] = @"Opslaan";
			aText[37] = @"Doorgaan met de demoversie";
			aText[38] = @"Help";
			aText[39] = @"Met het serienummer wordt de demoversie omgezet in een volledige versie.";
			aText[40] = @"Lens";
			aText[41] = @"par";
			aText[42] = @"Ok";
			aText[43] = @"Verwijderen";
			aText[44] = @"Succesvol ontgrendeld!";
			return aText;
		}

		/// <summary>
		/// Polish table, reached for language "pl". Several slots here hold the same text as the
		/// English table, and those are returned as they are.
		/// </summary>
		private static string[] CreateTextArray_pl()
		{
			string[] aText = new string[45];
			aText[0] = @"Edycja";
			aText[1] = @"Kup pełną wersję";
			aText[2] = "Enter Activation Code";
			aText[3] = @"Załaduj";
			aText[4] = @"Anuluj";
			aText[5] = "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.";
			aText[6] = "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.";
			// Slot 7 holds a Polish unit abbreviation where most tables use the English one.
			aText[7] = @"k/s";
			aText[8] = @"Przybliżenie";
			aText[9] = @"Przesunięcie w poziomie";
			aText[10] = @"Przesunięcie";
			aText[11] = @"Przesunięcie w pionie";
			aText[12] = @"Nazwa";
			aText[13] = @"Dodaj";
			aText[14] = @"Kliknij tutaj, aby przejść do sklepu internetowego...";
			aText[15] = @"Kliknij, aby odtworzyć";
			aText[16] = @"Błąd";
			aText[17] = @"Rozdzielczość";
			aText[18] = "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.";
			aText[19] = @"Wejście";
			aText[20] = @"Zapisywanie profilu kamery";
			aText[21] = "Activate";
			aText[22] = "Invalid Activation Code";
			aText[23] = @"Ścieżka";
			aText[24] = @"Wyjście";
			aText[25] = @"Ładowanie profilu kamery";
			aText[26] = @"Informacje";
			aText[27] = @"Resetuj";
			aText[28] = "Activation could not be performed.";
			aText[29] = "Activation code unlocks demo version to full version.";
			aText[30] = @"Przechylenie";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Naprawiona apertura kątowa";
			aText[33] = @"Poruszenie";
			aText[34] = @"Czas trwania";
			aText[35] = @"Apertura kątowa";
			aText[36] = @"Zapisz";
			aText[37] = "Continue with Demo Version";
			aText[38] = @"Help";
			aText[39] = @"Numer seryjny odblokuje wersję demo do pełnej wersji.";
			aText[40] = @"Obiektyw";
			aText[41] = @"par";
			aText[42] = @"OK";
			aText[43] = @"Usuń";
			aText[44] = @"Odblokowano pomyślnie!";
			return aText;
		}

		/// <summary>
		/// French table, reached for language "fr" with any country, for example fr+FR or fr+CA.
		/// </summary>
		private static string[] CreateTextArray_fr()
		{
			string[] aText = new string[45];
			aText[0] = "Editer";
			aText[1] = @"Achetez la version complète";
			aText[2] = "Entrer le code d'activation";
			aText[3] = @"Charger";
			aText[4] = @"Annuler";
			aText[5] = "Si le problème persiste contacter votre revendeur ou\r\ncustomerservice@vendor.example et donnez-vous les\r\ndétails de votre achat.";
			aText[6] = "Connexion a www.vendor.example impossible.\r\nVérifiez :\r\n- Paramètres du pare-feu de ce programme.";
			// Slot 7 is localized for French as well, so code that parses or compares unit labels
			// cannot rely on one spelling.
			aText[7] = @"i/s";
			aText[8] = @"Zoom";
			aText[9] = @"Déplacer selon X";
			aText[10] = @"Panoramique";
			aText[11] = @"Déplacer selon Y";
			aText[12] = @"Nom";
			aText[13] = @"Ajouter";
			aText[14] = @"Cliquez ici pour entrer dans la boutique en ligne...";
			aText[15] = @"Cliquer pour lire";
			aText[16] = @"Erreur";
			aText[17] = @"Résolution";
			aText[18] = "La licence est activée par le fabricant.\r\nUne connexion est établie sur www.vendor.example.\r\nL'approbation du pare-feu peut être requise.";
			aText[19] = @"In";
			aText[20] = @"Enregistrer le profil de la caméra";
			aText[21] = @"Activer";
			aText[22] = @"Code d'activation invalide";
			aText[23] = @"Chemin";
			aText[24] = @"Out";
			aText[25] = @"Charger le profil de la caméra";
			aText[26] = @"Information";
			aText[27] = @"Réinitialiser";
			aText[28] = @"Activation impossible.";
			aText[29] = @"Le code d'activation passe de la vesion démo à la version complète.";
			aText[30] = @"Basculement";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Ouverture angulaire rectifiée";
			aText[33] = @"Mouv. de roulis";
			aText[34] = @"Durée";
			aText[35] = @"Ouverture angulaire";
			aText[36] = @"Sauvegarder";
			aText[37] = @"Continuer avec la version de démonstration";
			aText[38] = @"Aide";
			aText[39] = @"Numéro de série transforme la version démo en version complète.";
			aText[40] = @"Objectif";
			aText[41] = @"par";
			aText[42] = @"Ok";
			aText[43] = @"Supprimer";
			aText[44] = @"Déblocage réussi !";
			return aText;
		}

		/// <summary>
		/// Italian table, reached for language "it" with any country.
		/// </summary>
		private static string[] CreateTextArray_it()
		{
			string[] aText = new string[45];
			aText[0] = "Modifica";
			aText[1] = @"Acquista la versione completa";
			aText[2] = "Inserire codice di attivazione";
			aText[3] = @"Carica";
			aText[4] = @"Annulla";
			aText[5] = "Se il problema persiste, contattare il rivenditore o\r\ncustomerservice@vendor.example e fornire i dati d'acquisto.";
			// This message uses only one \r\n, so the check hint stays on the same line as the
			// previous word rather than forming a list line.
			aText[6] = "Impossibile connettersi a www.vendor.example.\r\nControllare: - Le impostazioni del firewall per questo programma.";
			aText[7] = @"f/s";
			aText[8] = @"Zoom";
			aText[9] = @"Scorri X";
			aText[10] = @"Movimento orizzontale";
			aText[11] = @"Scorri Y";
			aText[12] = @"Nome";
			aText[13] = @"Aggiungi";
			aText[14] = @"Clicca qui per accedere allo Shop Online...";
			aText[15] = @"Riproduci";
			aText[16] = @"Errore";
			aText[17] = @"Risoluzione";
			aText[18] = "La licenza è attivata dal produttore.\r\nViene eseguita una connessione a www.vendor.example.\r\nPotrebbe essere necessaria l'approvazione nel firewall in uso.";
			aText[19] = @"In";
			aText[20] = @"Salva profilo videocamera";
			aText[21] = @"Attivare";
			aText[22] = @"Codice di attivazione non valido";
			aText[23] = @"Percorso";
			aText[24] = @"Out";
			aText[25] = @"Carica profilo videocamera";
			aText[26] = @"Informazioni";
			aText[27] = @"Reimposta";
			aText[28] = @"Impossibile eseguire l'attivazione.";
			aText[29] = @"Il codice di attivazione sblocca la versione demo nella versione completa.";
			aText[30] = @"Movimento verticale";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Apertura angolare corretta";
			aText[33] = @"Rollio";
			aText[34] = @"Durata";
			aText[35] = @"Apertura angolare";
			aText[36] = @"Salva";
			aText[37] = @"Continuare con la versione Demo";
			aText[38] = @"Aiuto";
			aText[39] = @"Il numero seriale trasforma la versione demo in versione completa.";
			aText[40] = @"Obiettivo";
			aText[41] = @"par";
			aText[42] = @"Ok";
			aText[43] = @"Rimuovi";
			aText[44] = @"Sblocco avvenuto con successo!";
			return aText;
		}

		/// <summary>
		/// Portuguese table for every "pt" country except BR, which CreateTextArray catches first
		/// and sends to the ptbr table.
		/// </summary>
		private static string[] CreateTextArray_pt()
		{
			string[] aText = new string[45];
			aText[0] = "Editar";
			aText[1] = @"Comprar versão completa";
			aText[2] = "Introduzir chave de licença";
			aText[3] = @"Carregar";
			aText[4] = @"Cancelar";
			aText[5] = "Se o problema persistir, por favor, entre em contato com o seu\r\nvendedor ou envie-nos os detalhes da compra para customerservice@vendor.example.";
			aText[6] = "Não foi possível estabelecer a conexão com www.vendor.example\r\nRecomendação:\r\n- Verifique a configuração da sua firewall.";
			aText[7] = @"f/s";
			aText[8] = @"Zoom";
			aText[9] = @"Shift X";
			aText[10] = @"Panorâmica";
			aText[11] = @"Shift Y";
			aText[12] = @"Nome";
			aText[13] = @"Adicionar";
			aText[14] = @"Clique aqui para entrar na Loja Online ...";
			aText[15] = @"Clique para Reproduzir";
			aText[16] = @"Erro";
			aText[17] = @"Resolução";
			aText[18] = "A licença foi ativada pelo fabricante.\r\nEstá a ser feita uma conexão a www.vendor.example\r\nÉ possível que seja necessário configurar a sua firewall.";
			aText[19] = @"Em";
			aText[20] = @"Guardar Perfil da câmara";
			aText[21] = @"Ativar";
			aText[22] = @"Chave de licença inválida";
			aText[23] = @"Caminho";
			aText[24] = @"Fora";
			aText[25] = @"Carregar perfil da câmara";
			aText[26] = @"Informação";
			aText[27] = @"Repor";
			aText[28] = @"Não foi possível ativar a licença.";
			aText[29] = @"A chave de licença ativará a versão completa do programa.";
			aText[30] = @"Inclinação";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Abertura angular retificada";
			aText[33] = @"Rolar";
			aText[34] = @"Duração";
			aText[35] = @"Abertura Angular";
			aText[36] = @"Guardar";
			aText[37] = @"Continue with Demo Version";
			aText[38] = @"Ajuda";
			aText[39] = @"O número de série desbloqueia a versão de demonstração para a versão completa.";
			aText[40] = @"Lente";
			aText[41] = @"par";
			aText[42] = @"OK";
			aText[43] = @"Remover";
			aText[44] = @"Desbloqueado com êxito!";
			return aText;
		}

		/// <summary>
		/// Japanese table, reached for language "ja" with any country.
		/// </summary>
		private static string[] CreateTextArray_ja()
		{
			string[] aText = new string[45];
			aText[0] = @"編集";
			aText[1] = @"フルバージョンを購入";
			aText[2] = @"シリアル番号を入力";
			aText[3] = @"読み込み";
			aText[4] = @"キャンセル";
			// Slot 5 is an @ literal with no escapes, so this message is one line. The other
			// tables break it into several lines.
			aText[5] = @"もし問題が続くようであれば、代理店またはproDADカスタマーサービスへ、購入の詳細と共にご連絡ください。";
			aText[6] = "www.vendor.exampleへの接続を確立できませんでした。\r\n以下の点をご確認ください:\r\n- このプログラムへのファイアウォール設定";
			aText[7] = @"f/s";
			aText[8] = @"ズーム";
			aText[9] = @"X移動";
			aText[10] = @"パン";
			aText[11] = @"Y移動";
			aText[12] = @"名前";
			aText[13] = @"追加";
			aText[14] = @"ここをクリックしてオンラインショップへ進む...";
			aText[15] = @"クリックして再生";
			aText[16] = @"エラー";
			aText[17] = @"解像度";
			aText[18] = "ライセンスの認証を行います。\r\nwww.vendor.exampleへの接続を行いますのでファイアウォールをご利用の場合はアクセス許可を与えてください。";
			aText[19] = @"イン点";
			aText[20] = @"カメラプロファイルを保存";
			aText[21] = @"アクティベート";
			aText[22] = @"無効なシリアル番号です";
			aText[23] = @"パス";
			aText[24] = @"アウト点";
			aText[25] = @"カメラプロファイルを読み込み";
			aText[26] = @"インフォメーション";
			aText[27] = @"リセット";
			aText[28] = @"アクティベーションを行うことができませんでした。";
			aText[29] = @"シリアル番号を入力すると、デモバージョンからフルバージョンになります。";
			aText[30] = @"傾き";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"開口角が修正されました";
			aText[33] = @"ロール";
			aText[34] = @"長さ";
			aText[35] = @"開口角";
			aText[36] = @"保存";
			aText[37] = @"デモバージョンで続ける";
			aText[38] = @"ヘルプ";
			aText[39] = @"シリアルナンバーを入力するとフルバージョンとしてお使いいただけます。";
			aText[40] = @"レンズ";
			aText[41] = @"par";
			aText[42] = @"OK";
			aText[43] = @"除去";
			aText[44] = @"ロック解除されました！";
			return aText;
		}

		/// <summary>
		/// Simplified Chinese table. It is reached by zh+CN and by every other "zh" case except
		/// zh+TW, including "zh" with no country.
		/// </summary>
		private static string[] CreateTextArray_zhcn()
		{
			string[] aText = new string[45];
			aText[0] = @"编辑";
			aText[1] = @"购买完整版";
			aText[2] = "Enter Activation Code";
			aText[3] = @"加载";
			aText[4] = @"取消";
			aText[5] = "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.";
			aText[6] = "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.";
			// Slot 7 holds a Chinese unit label instead of an abbreviation.
			aText[7] = @"帧/秒";
			aText[8] = @"变焦";
			aText[9] = @"移动 X";
			aText[10] = @"摇镜头";
			aText[11] = @"移动 Y";
			aText[12] = @"名称";
			aText[13] = @"添加";
			aText[14] = @"单击此处进入网店...";
			aText[15] = @"单击进行播放";
			aText[16] = @"错误";
			aText[17] = @"分辨率";
			aText[18] = "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.";
			aText[19] = @"剪切开始位置";
			aText[20] = @"保存相机配置文件";
			aText[21] = @"激活";
			aText[22] = "Invalid Activation Code";
			aText[23] = @"路径";
			aText[24] = @"剪切结束位置";
			aText[25] = @"加载相机配置文件";
			aText[26] = @"信息";
			aText[27] = @"重置";
			aText[28] = "Activation could not be performed.";
			aText[29] = "Activation code unlocks demo version to full version.";
			aText[30] = @"倾斜";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"校正孔径张角";
			aText[33] = @"翻转";
			aText[34] = @"时长";
			aText[35] = @"孔径张角";
			aText[36] = @"保存";
			aText[37] = @"继续使用演示版";
			aText[38] = @"Help";
			aText[39] = @"序列号可将演示版解锁为完整版。";
			aText[40] = @"透镜";
			// Slot 41 differs here from the "par" kept by the other language tables.
			aText[41] = @"像素宽高比";
			aText[42] = @"确定";
			aText[43] = @"删除";
			aText[44] = @"成功解锁！";
			return aText;
		}

		/// <summary>
		/// Traditional Chinese table, reached only by the exact pair zh+TW.
		/// </summary>
		private static string[] CreateTextArray_zhtw()
		{
			string[] aText = new string[45];
			aText[0] = @"編輯";
			aText[1] = @"購買完整版";
			aText[2] = "Enter Activation Code";
			aText[3] = @"載入";
			aText[4] = @"取消";
			aText[5] = "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.";
			aText[6] = "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.";
			aText[7] = @"f/s";
			aText[8] = @"縮放";
			aText[9] = @"移位 X";
			aText[10] = @"平移";
			aText[11] = @"移位 Y";
			aText[12] = @"名稱";
			aText[13] = @"新增";
			aText[14] = @"按一下此處以進入線上商店...";
			aText[15] = @"按一下即可播放";
			aText[16] = @"錯誤";
			aText[17] = @"解析度";
			aText[18] = "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.";
			aText[19] = @"開始";
			aText[20] = @"儲存相機設定檔";
			aText[21] = @"啟動";
			aText[22] = "Invalid Activation Code";
			aText[23] = @"路徑";
			aText[24] = @"結束";
			aText[25] = @"載入相機設定檔";
			aText[26] = @"資訊";
			aText[27] = @"重設";
			aText[28] = "Activation could not be performed.";
			aText[29] = "Activation code unlocks demo version to full version.";
			aText[30] = @"傾斜";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"修正的孔徑角";
			aText[33] = @"捲動";
			aText[34] = @"時間長度";
			aText[35] = @"孔徑角";
			aText[36] = @"儲存";
			aText[37] = @"繼續使用示範版";
			aText[38] = @"Help";
			aText[39] = @"序號可將示範版解除鎖定，成為完整版。";
			aText[40] = @"鏡頭";
			aText[41] = @"par";
			aText[42] = @"確定";
			aText[43] = @"移除";
			aText[44] = @"成功解除鎖定！";
			return aText;
		}

		/// <summary>
		/// Korean table, reached by ko+KR and by any other Korean case.
		/// </summary>
		private static string[] CreateTextArray_kokr()
		{
			string[] aText = new string[45];
			aText[0] = @"편집";
			aText[1] = @"정식 버전 구입";
			aText[2] = "Enter Activation Code";
			aText[3] = @"로드";
			aText[4] = @"취소";
			aText[5] = "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.";
			aText[6] = "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.";
			aText[7] = @"f/s";
			aText[8] = @"확대/축소";
			aText[9] = @"X 이동";
			aText[10] = @"팬";
			aText[11] = @"Y 이동";
			aText[12] = @"이름";
			aText[13] = @"추가";
			aText[14] = @"온라인 매장으로 이동하려면 여기를 클릭하십시오...";
			aText[15] = @"클릭하여 재생";
			aText[16] = @"오류";
			aText[17] = @"해상도";
			aText[18] = "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.";
			aText[19] = @"입력";
			aText[20] = @"카메라 프로파일 저장";
			aText[21] = @"활성화";
			aText[22] = "Invalid Activation Code";
			aText[23] = @"경로";
			aText[24] = @"출력";
			aText[25] = @"카메라 프로파일 로드";
			aText[26] = @"정보";
			aText[27] = @"재설정";
			aText[28] = "Activation could not be performed.";
			aText[29] = "Activation code unlocks demo version to full version.";
			aText[30] = @"경사도";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"보정된 개구각";
			aText[33] = @"롤";
			aText[34] = @"기간";
			aText[35] = @"개구각";
			aText[36] = @"저장";
			aText[37] = @"데모 버전 계속 사용";
			aText[38] = @"Help";
			aText[39] = @"일련 번호를 입력하면 데모 버전이 정식 버전으로 업그레이드됩니다.";
			aText[40] = @"렌즈";
			aText[41] = @"par";
			aText[42] = @"확인";
			aText[43] = @"제거";
			aText[44] = @"성공적으로 잠금이 해제되었습니다!";
			return aText;
		}

		/// <summary>
		/// Brazilian Portuguese table, reached only by the exact pair pt+BR. Every other Portuguese
		/// setting uses CreateTextArray_pt.
		/// </summary>
		private static string[] CreateTextArray_ptbr()
		{
			string[] aText = new string[45];
			aText[0] = "Editar";
			aText[1] = @"Comprar a versão completa";
			aText[2] = "Introduzir chave de licença";
			aText[3] = @"Carregar";
			aText[4] = @"Cancelar";
			aText[5] = "Se o problema persistir, por favor, entre em contato com o seu\r\nvendedor ou envie-nos os detalhes da compra para customerservice@vendor.example.";
			aText[6] = "Não foi possível establecer conexão com www.vendor.example\r\nRecomendação:\r\n- Comprove a configuração do seu firewall.";
			// Slot 7 uses a Portuguese unit abbreviation here, while the pt table keeps the
			// English one.
			aText[7] = @"q/s";
			aText[8] = @"Zoom";
			aText[9] = @"Deslocamento X";
			aText[10] = @"Panorâmica";
			aText[11] = @"Deslocamento Y";
			aText[12] = @"Nome";
			aText[13] = @"Adicionar";
			aText[14] = @"Clique aqui para entrar na loja online...";
			aText[15] = @"Clique para reproduzir";
			aText[16] = @"Erro";
			aText[17] = @"Resolução";
			aText[18] = "A licença foi ativada pelo fabricante.\r\nUma conexão está sendo feita com www.vendor.example\r\nÉ possível que seja necessário configurar seu firewall.";
			aText[19] = @"Corte inicial";
			aText[20] = @"Salvar perfil de câmera";
			aText[21] = @"Ativar";
			aText[22] = @"Chave de licença inválida";
			aText[23] = @"Localização";
			aText[24] = @"Corte final";
			aText[25] = @"Carregar perfil de câmera";
			aText[26] = @"Informações";
			aText[27] = @"Redefinir";
			aText[28] = @"Não foi possível ativar a licença.";
			aText[29] = @"A chave de licença ativará a versão completa do programa.";
			aText[30] = @"Inclinação";
			aText[31] = @"Only available in the purchased version.";
			aText[32] = @"Abertura angular retificada";
			aText[33] = @"Rolagem";
			aText[34] = @"Duração";
			aText[35] = @"Abertura angular";
			aText[36] = @"Salvar";
			aText[37] = @"Continuar com a versão de demonstração";
			aText[38] = @"Ajuda";
			aText[39] = @"A chave de licença desbloqueia a versão de teste e ativa a versão completa.";
			aText[40] = @"Objetiva";
			aText[41] = @"par";
			aText[42] = @"OK";
			aText[43] = @"Remover";
			aText[44] = @"Chave de licença ativada corretamente!";
			return aText;
		}

		/// <summary>
		/// Placeholder table, used when no language or country is reported. Each slot shows its own
		/// index between question marks, so a screen shows which property fed each label. For
		/// example, slot 7 yields "?7?" and slot 44 yields "?44?".
		/// </summary>
		private static string[] CreateTextArray_NULL()
		{
			string[] aText = new string[45];
			// The bound 45 matches the array size, so every slot gets a placeholder and no getter
			// returns null.
			for(int r = 0; r < 45; r++)
				aText[r] = string.Format("?{0}?", r);
			return aText;
		}

		/// <summary>
		/// Lazy accessor through which every public property reads. The first read builds the table
		/// and stores it in mTextArray. Later reads return the same array, so changes to the
		/// reported language after first use have no effect.
		/// </summary>
		private static string[] TextArray
		{
			get
			{
				// The null test is the only sign that no table has been built yet. No builder
				// returns null, so a built table is never rebuilt.
				if(mTextArray == null)
					mTextArray = CreateTextArray();
				return mTextArray;
			}
		}


		/// <summary>
		/// Each getter below reads one fixed slot. DebuggerStepThrough makes the debugger step over
		/// these one-line getters instead of stopping inside them. The identifiers have to match
		/// the ones that callers use.
		/// </summary>
		public static string Txt_Title_EditCameraIntrinsicPresets_40AED301F1F74DC99CC211CE9EC4AE06
		{ [DebuggerStepThrough] get { return TextArray[0]; } }

		public static string Txt_Title_PurchaseFullVersion_2343FD030C87485CB8E23D3C5EF03CD3
		{ [DebuggerStepThrough] get { return TextArray[1]; } }

		/// <summary>
		/// Slot 2 holds the same English text in the pl, zhcn, zhtw and kokr tables. Those tables
		/// return it unchanged.
		/// </summary>
		public static string Txt_Info_EnterActivationCode_C2EED205FE8D47149DC06347A47B59F5
		{ [DebuggerStepThrough] get { return TextArray[2]; } }

		public static string Txt_Button_Load_88580706BCA44F20B3615BC8B5CE21B5
		{ [DebuggerStepThrough] get { return TextArray[3]; } }

		public static string Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5
		{ [DebuggerStepThrough] get { return TextArray[4]; } }

		/// <summary>
		/// Slot 5 can contain line breaks, so it suits a multi-line message area rather than a
		/// single-line label.
		/// </summary>
		public static string Txt_Dialog_SendEmailInCaseOfProblems_4836E70D8FC445D09641213C8B119392
		{ [DebuggerStepThrough] get { return TextArray[5]; } }

		/// <summary>
		/// Slot 6 is also multi-line in most tables: it has a first line, a "check" line and a
		/// dash-prefixed item.
		/// </summary>
		public static string Txt_Dialog_CouldNotConnectMelveLia_251017119EBD4A2189717EB737D49667
		{ [DebuggerStepThrough] get { return TextArray[6]; } }

		/// <summary>
		/// Slot 7 holds the short frame-rate unit, for example "f/s" in English and "i/s" in
		/// French.
		/// </summary>
		public static string Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755
		{ [DebuggerStepThrough] get { return TextArray[7]; } }

		public static string Txt_Standard_Zoom_3B9D2A22A61D4718ACC361C78BC8B6F0
		{ [DebuggerStepThrough] get { return TextArray[8]; } }

		/// <summary>
		/// Slots 9 and 11 form an X/Y pair. The tables keep the axis letter at the end or the start
		/// of the text, depending on the language.
		/// </summary>
		public static string Txt_Title_ShiftX_FDA754279B4A4B019E2E26750772BBFD
		{ [DebuggerStepThrough] get { return TextArray[9]; } }

		public static string Txt_Standard_Pan_7F6C2B2D7466427FAFBE1F2AB3BCB9A7
		{ [DebuggerStepThrough] get { return TextArray[10]; } }

		public static string Txt_Title_ShiftY_CF49B82E32C44EC8AE31101E4E18D8B4
		{ [DebuggerStepThrough] get { return TextArray[11]; } }

		public static string Txt_Status_Name_7422BD323035441BA283237680AD7490
		{ [DebuggerStepThrough] get { return TextArray[12]; } }

		public static string Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4
		{ [DebuggerStepThrough] get { return TextArray[13]; } }

		public static string Txt_Button_ClickEnterShop_B5D75A34529E47648D51453DE2D23DCA
		{ [DebuggerStepThrough] get { return TextArray[14]; } }

		public static string Txt_Button_ClickToPlay_19575239BB4D4EE88F14C8837F6B428C
		{ [DebuggerStepThrough] get { return TextArray[15]; } }

		public static string Txt_Title_Error_7866AE3950D24762939DF1163877635E
		{ [DebuggerStepThrough] get { return TextArray[16]; } }

		public static string Txt_Status_Resolution_BF1E38441A4D4253B5CFC048356DDA65
		{ [DebuggerStepThrough] get { return TextArray[17]; } }

		/// <summary>
		/// Slot 18 is the multi-line notice shown around online activation. In several tables it
		/// holds the English text.
		/// </summary>
		public static string Txt_Status_OnlineActivationInfo_18695C537A914A77B1A9C0BC2FB68C03
		{ [DebuggerStepThrough] get { return TextArray[18]; } }

		/// <summary>
		/// Slot 19: the start marker of a cut range. For example, English "In", German
		/// "Startposition", Spanish "Corte inicial".
		/// </summary>
		public static string Txt_Status_CutIn_21D24A5643A749AA8D99F25D0490445B
		{ [DebuggerStepThrough] get { return TextArray[19]; } }

		public static string Txt_Title_SaveCameraPreset_A4CAA96640BE4EB09CE860B5B1D65C0F
		{ [DebuggerStepThrough] get { return TextArray[20]; } }

		/// <summary>
		/// Slot 21 holds the activate action label. Pair it with slot 22 when showing the result of
		/// an invalid code.
		/// </summary>
		public static string Txt_Status_Activate_01178768D56A4820BB46DCB93A8512A0
		{ [DebuggerStepThrough] get { return TextArray[21]; } }

		public static string Txt_Dialog_InvalidActivationCode_965C3C7F63F64B7BBE794268D1B34DCB
		{ [DebuggerStepThrough] get { return TextArray[22]; } }

		public static string Txt_Status_Path_A9B5DE7FC4F04387B6610AC00C8741E3
		{ [DebuggerStepThrough] get { return TextArray[23]; } }

		/// <summary>
		/// Slot 24 is the end marker that matches slot 19. For example, English "Out", German
		/// "Endposition", Spanish "Corte final".
		/// </summary>
		public static string Txt_Status_CutOut_788B2384E756456480D5579D4236E5EA
		{ [DebuggerStepThrough] get { return TextArray[24]; } }

		public static string Txt_Title_LoadCameraPreset_540ED48503F6427FAB1605B0427F5E82
		{ [DebuggerStepThrough] get { return TextArray[25]; } }

		public static string Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
		{ [DebuggerStepThrough] get { return TextArray[26]; } }

		public static string Txt_Standard_Reset_83D71C9C2DB84826A215D37A87233CF7
		{ [DebuggerStepThrough] get { return TextArray[27]; } }

		public static string Txt_Dialog_CouldNotActivate_8FE728B1713F42688C210526E42DA916
		{ [DebuggerStepThrough] get { return TextArray[28]; } }

		public static string Txt_Info_ActivationUnlocksDemo_2B30D7B2A18D434CBFE70750B3A5A68F
		{ [DebuggerStepThrough] get { return TextArray[29]; } }

		public static string Txt_Standard_Tilt_99AA70B9DE884EB3B0E91E1C273ECCC2
		{ [DebuggerStepThrough] get { return TextArray[30]; } }

		/// <summary>
		/// Slot 31 holds the same English sentence in every language table except the German one.
		/// </summary>
		public static string Txt_Dialog_PurchaseVersionRequired_99EA9CB97A8147258EFE6162C96E6C7C
		{ [DebuggerStepThrough] get { return TextArray[31]; } }

		/// <summary>
		/// Slot 32 holds the corrected angular aperture label. It sits next to slot 35, which holds
		/// the plain angular aperture label.
		/// </summary>
		public static string Txt_Status_UndistortAngularAperture_4AEC0ABE88CD4E57825AF19F0A1DF343
		{ [DebuggerStepThrough] get { return TextArray[32]; } }

		public static string Txt_Standard_Roll_8C7247C32FBC4F5FB6C258C06E1535A0
		{ [DebuggerStepThrough] get { return TextArray[33]; } }

		public static string Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
		{ [DebuggerStepThrough] get { return TextArray[34]; } }

		public static string Txt_Status_AngularAperture_2DEFF8D7D317489CA61AACB2822B1571
		{ [DebuggerStepThrough] get { return TextArray[35]; } }

		public static string Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC
		{ [DebuggerStepThrough] get { return TextArray[36]; } }

		/// <summary>
		/// Slot 37 holds English text in the pt and pl tables as well as in the English table.
		/// </summary>
		public static string Txt_Info_ContinueDemoVersion_4DDE59E467EC40048147173FBCDAA26D
		{ [DebuggerStepThrough] get { return TextArray[37]; } }

		public static string Txt_Button_Help_8E65DFE59D674F8C8062FD024C3407D7
		{ [DebuggerStepThrough] get { return TextArray[38]; } }

		/// <summary>
		/// Slot 39 mentions a serial number, while slot 29 mentions an activation code. The es and
		/// ptbr tables phrase both as a license key.
		/// </summary>
		public static string Txt_Info_SerialUnlocksDemo_94C67FE6F88D4229AAA6E8AC288BA3A7
		{ [DebuggerStepThrough] get { return TextArray[39]; } }

		public static string Txt_Standard_Lens_916860EC15F84BE9854CE22CFA694E22
		{ [DebuggerStepThrough] get { return TextArray[40]; } }

		/// <summary>
		/// Slot 41 is a short unit label that is "par" in every table except zhcn and the NULL
		/// placeholder table.
		/// </summary>
		public static string Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A
		{ [DebuggerStepThrough] get { return TextArray[41]; } }

		/// <summary>
		/// Slot 42 holds the confirm button text. Its casing differs between tables, for example
		/// "OK" in English and "Ok" in German.
		/// </summary>
		public static string Txt_Button_OK_86600CEF9A984B30BC1B0126BE826387
		{ [DebuggerStepThrough] get { return TextArray[42]; } }

		public static string Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78
		{ [DebuggerStepThrough] get { return TextArray[43]; } }

		/// <summary>
		/// Slot 44 is the highest slot that is read, which is why every table is created with 45
		/// entries. A new property needs slot 45 and larger arrays in all builders.
		/// </summary>
		public static string Txt_Dialog_SuccessfullyUnlocked_EE6F2DFA6A1E437796AC7077BE201254
		{ [DebuggerStepThrough] get { return TextArray[44]; } }

	}

}
