/*
 * Supplies every user-facing string of the calibrator UI in the current interface language through
 * static read-only properties. On the first property read, the private TextArray getter calls
 * CreateTextArray, which reads the language and country codes from pSystemClr.Localize, picks one
 * of the per-language builders and caches the 68-entry array it returns in mTextArray. Each public
 * property then returns one fixed slot of that cached array, so slot order is the contract shared
 * by all builders and getters. Unrecognized languages fall back to English, and an empty
 * language-plus-country code yields numbered placeholder strings.
 */
using System;
using System.Diagnostics;

namespace AppRibbonCalibrator
{
    /// <summary>
    /// Static holder with no instance state. The language is fixed at the first text lookup, and
    /// nothing here resets mTextArray, so a later change of the interface language is not picked
    /// up.
    /// </summary>
    public static class Localize
    {
        /// <summary>
        /// Cache for the selected language table. It is null until the TextArray getter first runs,
        /// and afterwards holds the same array for all later reads. Only that getter writes it.
        /// </summary>
        static string[] mTextArray = null;
        /// <summary>
        /// Kreiert das TextArray abhängig von der Oberflächenprache
        /// </summary>
        static private string[] CreateTextArray()
        {
            // Reads the two codes once per call. With language "pt" and country "BR", LN becomes
            // "ptBR". A null part contributes nothing to the string concatenation, so null plus
            // "BR" gives "BR", and null plus null gives an empty string.
            string NameLang = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
            string NameCountry = melveLia.pSystemClr.Localize.TwoLetterCountryName;
            // The combined code is used only for the four regional variants tested first. All
            // comparisons ignore case, so "zhCN", "ZHCN" and "zhcn" reach the same branch.
            string LN = NameLang + NameCountry;
            // The regional checks must stay ahead of the language-only checks. A Chinese-Taiwan UI
            // yields "zhtw" and has to meet the Traditional Chinese branch here; otherwise the
            // plain "zh" test further down would send it to the Simplified Chinese table.
            if (String.Equals(LN, "zhcn", StringComparison.InvariantCultureIgnoreCase))
            {
                // Simplified Chinese table. It is also reached from the language-only "zh" test
                // further down, so it serves every Chinese region except "tw".
                return CreateTextArray_zhcn();
            }
            else if (String.Equals(LN, "zhtw", StringComparison.InvariantCultureIgnoreCase))
            {
                // Traditional Chinese table, chosen only when the country part is "tw". Any other
                // Chinese country code falls through to the "zh" branch below and gets Simplified
                // Chinese.
                return CreateTextArray_zhtw();
            }
            else if (String.Equals(LN, "kokr", StringComparison.InvariantCultureIgnoreCase))
            {
                // Korean table for "ko" plus "kr". Korean with another country still reaches the
                // same builder through the language-only "ko" test further down.
                return CreateTextArray_kokr();
            }
            else if (String.Equals(LN, "ptbr", StringComparison.InvariantCultureIgnoreCase))
            {
                // Brazilian Portuguese table. "pt" plus "PT" gives "ptpt", which does not match
                // here and continues to the European Portuguese table chosen by the language-only
                // "pt" test.
                return CreateTextArray_ptbr();
            }
            else if (String.Equals(NameLang, "en", StringComparison.InvariantCultureIgnoreCase))
            {
                // From here on only the language part is compared. Any English region, for example
                // "en" plus "GB" giving "engb", lands on the English table.
                return CreateTextArray_en();
            }
            else if (String.Equals(NameLang, "de", StringComparison.InvariantCultureIgnoreCase))
            {
                // German for every country, so "de" plus "AT" and "de" plus "CH" share this table.
                return CreateTextArray_de();
            }
            else if (String.Equals(NameLang, "es", StringComparison.InvariantCultureIgnoreCase))
            {
                // Spanish for every country. "es" plus "MX" gives "esmx", which no regional test
                // lists, so it is served here.
                return CreateTextArray_es();
            }
            else if (String.Equals(NameLang, "nl", StringComparison.InvariantCultureIgnoreCase))
            {
                // Dutch for any country, for example "nl" plus "BE".
                return CreateTextArray_nl();
            }
            else if (String.Equals(NameLang, "pl", StringComparison.InvariantCultureIgnoreCase))
            {
                // Polish for any country code.
                return CreateTextArray_pl();
            }
            else if (String.Equals(NameLang, "fr", StringComparison.InvariantCultureIgnoreCase))
            {
                // French for any country, for example "fr" plus "CA" giving "frca".
                return CreateTextArray_fr();
            }
            else if (String.Equals(NameLang, "it", StringComparison.InvariantCultureIgnoreCase))
            {
                // Italian for any country code.
                return CreateTextArray_it();
            }
            else if (String.Equals(NameLang, "pt", StringComparison.InvariantCultureIgnoreCase))
            {
                // Portuguese that failed the "ptbr" test above, for example "pt" plus "PT", gets
                // the European Portuguese table rather than the Brazilian one.
                return CreateTextArray_pt();
            }
            else if (String.Equals(NameLang, "ja", StringComparison.InvariantCultureIgnoreCase))
            {
                // Japanese has no regional variant, so the country part is ignored.
                return CreateTextArray_ja();
            }
            else if (String.Equals(NameLang, "zh", StringComparison.InvariantCultureIgnoreCase))
            {
                // Chinese with a country other than "cn" or "tw", for example "zh" plus "HK"
                // giving "zhhk", takes the Simplified Chinese table.
                return CreateTextArray_zhcn();
            }
            else if (String.Equals(NameLang, "zh", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_zhtw();
            }
            else if (String.Equals(NameLang, "ko", StringComparison.InvariantCultureIgnoreCase))
            {
                // Korean with a country other than "kr" reuses the Korean table.
                return CreateTextArray_kokr();
            }
            else if (String.Equals(NameLang, "pt", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_ptbr();
            }
            else if (String.IsNullOrEmpty(LN))
            {
                // Reached only when both codes are empty or null, because only then is LN empty.
                // The placeholder table shows "?n?" instead of real text, so an unresolved locale
                // is visible on screen rather than silently shown in English.
                return CreateTextArray_NULL();
            }
            else
            {
                // Every other non-empty code, for example "sv" plus "SE", falls back to English.
                // So does a lone country code with an empty language, such as "" plus "US",
                // because LN is then "US" and not empty.
                return CreateTextArray_en();
            }
        }

        /// <summary>
        /// English table, which is also the fallback for unlisted languages. Its slot order defines
        /// the index each public property reads, and every other builder keeps the same order and
        /// size.
        /// </summary>
        static private string[] CreateTextArray_en()
        {
            // The size of 68 equals the highest getter index, 67, plus one, and matches the loop
            // bound in CreateTextArray_NULL. A slot left unassigned would stay null, and its
            // getter would then return null.
            string[] TextArray = new string[68];
            TextArray[0] = "Not enough frames available";
            TextArray[1] = "Start";
            TextArray[2] = "Cancel";
            TextArray[3] = "Profile Name";
            TextArray[4] = "Compare View";
            TextArray[5] = "Scanning Video";
            TextArray[6] = "Grid Histogram";
            TextArray[7] = "Optimizing";
            TextArray[8] = "Sec.";
            TextArray[9] = "Tips for recording calibration video";
            TextArray[10] = "File(s)";
            // The escaped \n\n sequences become real line breaks, so whoever shows this text
            // receives a two-paragraph message.
            TextArray[11] = "The Calibration couldn´t be finished without errors.\n\nPlease try to rerecord the calibration video as shown in following video.";
            TextArray[12] = "Name the Camera Profile and click OK to create.";
            TextArray[13] = "Clear";
            TextArray[14] = "f/s";
            TextArray[15] = "New Profile";
            TextArray[16] = "View Source";
            TextArray[17] = "Detection Quality";
            TextArray[18] = "Learn more about how to interprete this histogram";
            TextArray[19] = "Error";
            // Slots 19 and 21 hold the same English word but are separate entries, read by
            // Txt_Status_Error and Txt_Title_Error respectively, so a translation may word them
            // differently.
            TextArray[20] = "Anamorph, S3D or Interlaced video is not currently supported.";
            TextArray[21] = "Error";
            TextArray[22] = "Analyze Calibration Video";
            TextArray[23] = "Status";
            TextArray[24] = "Good camera profile detected";
            TextArray[25] = "Ctrl Startup\n\n- Load of Camera Profiles skipped";
            TextArray[26] = "Video analyzing";
            TextArray[27] = "Distortion Grid";
            TextArray[28] = "Camera profile creation";
            TextArray[29] = "Calibration Grid";
            TextArray[30] = "to";
            TextArray[31] = "Range";
            TextArray[32] = "All";
            TextArray[33] = "Selected File(s)";
            TextArray[34] = "Analyzes a video file loaded after shooting the \"Calibration Grid\"\nto create the camera profile.";
            TextArray[35] = "of";
            TextArray[36] = "Media Bin";
            TextArray[37] = "View the corrected video";
            TextArray[38] = "Camera Profile";
            TextArray[39] = "Information";
            TextArray[40] = "BAD";
            TextArray[41] = "View Mode";
            TextArray[42] = "Cancled";
            TextArray[43] = "Customize Camera";
            TextArray[44] = "Bad camera profile detected";
            TextArray[45] = "Edit";
            TextArray[46] = "Parameter";
            TextArray[47] = "Calibration grid captured incomplete";
            TextArray[48] = "View side-by-side comparison of source and corrected video.";
            TextArray[49] = "BAD named profiles can be used but results are probably not perfect.";
            TextArray[50] = "Duration";
            TextArray[51] = "Instruction Video";
            TextArray[52] = "View Result";
            TextArray[53] = "Tips";
            TextArray[54] = "Angular Aperture";
            TextArray[55] = "Media file";
            TextArray[56] = "Import Media";
            TextArray[57] = "Finished";
            // Slot 58 stays "par" in most tables; only the Simplified Chinese builder gives it a
            // translated text.
            TextArray[58] = "par";
            TextArray[59] = "OK";
            TextArray[60] = "Graph";
            // The escaped quotes surround UI labels inside the welcome text, and the \n sequences
            // split it into paragraphs.
            TextArray[61] = "Welcome to melveLia Calibrator!\n\nClick \"Calibration Grid\" and then record a video on your camera of this grid (be sure the grid fills the viewfinder/screen).\n\n\"Import\" the recorded video file and click \"Analyze Calibration Video\".\nThe Calibrator will automatically detect the camera intrinsic.\nFinally click \"Edit\" to rename/delete the new added profile.";
            TextArray[62] = "Additional Correction";
            TextArray[63] = "Detected Frames";
            TextArray[64] = "Bad Calibration Grid Recording";
            TextArray[65] = "View the source, uncorrected video.";
            TextArray[66] = "Edit an existing profile or add new camera profile.";
            TextArray[67] = "Distortion Characteristic";
            return TextArray;
        }
        /// <summary>
        /// German table. Its indices line up one-to-one with the English builder; for example, slot
        /// 2 "Abbrechen" is what Txt_Button_Cancel returns on a German UI.
        /// </summary>
        static private string[] CreateTextArray_de()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Nicht genügend Bilder vorhanden";
            TextArray[1] = "Start";
            TextArray[2] = "Abbrechen";
            TextArray[3] = "Profilname";
            TextArray[4] = "Vergleichsansicht";
            TextArray[5] = "Video untersuchen";
            TextArray[6] = "Gitter-Diagramm";
            TextArray[7] = "Optimierung";
            TextArray[8] = "Sek.";
            TextArray[9] = "Tipps zur Aufzeichnung von Kalibrierungs-Videos";
            TextArray[10] = "Datei(en)";
            TextArray[11] = "Die Kalibrierung konnte nicht fehlerfrei abgeschlossen werden.\n\nBitte versuchen Sie, das Kalibrierungsvideo so zu erstellen, wie im folgenden Video gezeigt wird.";
            TextArray[12] = "Benennen Sie das Kameraprofil und klicken sie OK.";
            TextArray[13] = "Löschen";
            TextArray[14] = "f/s";
            TextArray[15] = "Neues Profil";
            TextArray[16] = "Original anzeigen";
            TextArray[17] = "Qualität der Erkennung";
            TextArray[18] = "Lernen Sie hier das Histogramm zu deuten";
            TextArray[19] = "Fehler";
            TextArray[20] = "Anamorph, S3D oder Interlaced Video wird derzeit nicht unterstützt.";
            TextArray[21] = "Fehler";
            TextArray[22] = "Kalibrierungs-Video analysiere";
            TextArray[23] = "Status";
            TextArray[24] = "Gutes Kameraprofil ermittelt";
            TextArray[25] = "Strg-Start\n\n- es werden keine Kamera-Profile geladen";
            TextArray[26] = "Videoanalyse";
            TextArray[27] = "Verzerrungs-Gitter";
            TextArray[28] = "Kameraprofil Erstellung";
            TextArray[29] = "Muster zur Kalibrierung";
            TextArray[30] = "bis";
            TextArray[31] = "Bereich";
            TextArray[32] = "Alle";
            TextArray[33] = "Ausgewählte Datei(en)";
            TextArray[34] = "Analysiert die Video-Aufzeichnung des Musters zur Kalibrierung,\num das Kameraprofil zu erstellen.";
            TextArray[35] = "von";
            TextArray[36] = "Medienablage";
            TextArray[37] = "Korrigiertes Video anzeigen";
            TextArray[38] = "Kameraprofil";
            TextArray[39] = "Information";
            TextArray[40] = "SCHLECHT";
            TextArray[41] = "Ansicht";
            TextArray[42] = "Abgebrochen";
            TextArray[43] = "Kamera einstellen";
            TextArray[44] = "Schlechtes Kameraprofil ermittelt";
            TextArray[45] = "Bearbeiten";
            TextArray[46] = "Parameter";
            TextArray[47] = "Muster zur Kalibrierung unvollständig erfasst";
            TextArray[48] = "Vergleichsansicht Originalvideo und korrigiertes Video.";
            TextArray[49] = "Als SCHLECHT eingestufte Profile können testweise verwendet werden, jedoch sind Ergebnisse evtl. nicht optimal.";
            TextArray[50] = "Laufzeit";
            TextArray[51] = "Video-Anleitung";
            TextArray[52] = "Ergebnis anzeigen";
            TextArray[53] = "Tipps";
            TextArray[54] = "Öffnungswinkel";
            TextArray[55] = "Mediendatei";
            TextArray[56] = "Medium importieren";
            TextArray[57] = "Beendet";
            TextArray[58] = "par";
            TextArray[59] = "Ok";
            TextArray[60] = "Graph";
            TextArray[61] = "Herzlich Willkommen zu melveLia Kalibrator!\n\nKlicken Sie auf das Tab \"Muster zur Kalibrierung\" und zeichnen Sie ein Video davon auf. (Das Kalibrierungs-Muster muss dabei vollständig und flächenfüllend aufgezeichnet werden.)\n\nMit Klick auf \"Import\" ein Kalibrierungsvideo laden und per Klick auf \"Kalibrierungs-Video analysieren\" Vorgang starten. Das Profil für die Kamera-Optik wird automatisch erkannt.\nDanach klicken Sie \"Bearbeiten\", um ein Kameraprofil zu ergänzen oder umzubenennen.";
            TextArray[62] = "Erweiterte Korrekturen";
            TextArray[63] = "Erkannte Bilder";
            TextArray[64] = "Schlechte Aufzeichnung des Musters zur Kalibrierung";
            TextArray[65] = "Das unveränderte Originalvideo anzeigen.";
            TextArray[66] = "Ein Profil bearbeiten oder ein neues erstellen.";
            TextArray[67] = "Charakteristik der Verkrümmung";
            return TextArray;
        }
        /// <summary>
        /// Spanish table, chosen for any "es" language regardless of country. It uses the same
        /// 68-slot layout as the English builder.
        /// </summary>
        static private string[] CreateTextArray_es()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "No hay suficientes fotogramas disponibles";
            TextArray[1] = "Iniciar";
            TextArray[2] = "Cancelar";
            TextArray[3] = "Nombre del perfil";
            TextArray[4] = "Vista de comparación";
            TextArray[5] = "Explorando vídeo";
            TextArray[6] = "Histograma de cuadrícula";
            TextArray[7] = "Optimizando";
            TextArray[8] = "Seg.";
            TextArray[9] = "Sugerencias para grabar vídeo de calibración";
            TextArray[10] = "Archivo(s)";
            TextArray[11] = "La calibración no se ha compleado correctamente.\n\nIntente volver a grabar el video de calibración como se muestra en el siguiente video.";
            TextArray[12] = "Asigne un nombre al perfil de cámara y haga clic en aceptar para crear.";
            TextArray[13] = "Limpiar";
            TextArray[14] = "f/s";
            TextArray[15] = "Nuevo perfil";
            TextArray[16] = "Visualizar video original";
            TextArray[17] = "Calidad de detección";
            TextArray[18] = "Conozca más sobre cómo interpretar este histograma";
            TextArray[19] = "Error";
            TextArray[20] = "En la actualidad, video anamórfico, S3D o entrelazado no son compatibles.";
            TextArray[21] = "Error";
            TextArray[22] = "Analizar la calibración del video";
            TextArray[23] = "Estado";
            TextArray[24] = "Se ha detectado un buen perfil de cámara";
            TextArray[25] = "Ctrl+Inicio\n\n- Se ha omitido la carga de los perfiles de cámara";
            TextArray[26] = "Análisis de vídeo";
            TextArray[27] = "Cuadrícula de distorsión";
            TextArray[28] = "Creación de perfil de cámara";
            TextArray[29] = "Cuadrícula de calibración";
            TextArray[30] = "a";
            TextArray[31] = "Intervalo";
            TextArray[32] = "Todo";
            TextArray[33] = "Archivo(s) seleccionado(s)";
            TextArray[34] = "Analiza un archivo de video cargado después grabar la \"Cuadrícula de calibración\"\npara crear el perfil de cámara.";
            TextArray[35] = "de";
            TextArray[36] = "Biblioteca";
            TextArray[37] = "Ver el vídeo corregido";
            TextArray[38] = "Perfil de cámara";
            TextArray[39] = "Información";
            TextArray[40] = "MAL";
            TextArray[41] = "Modo de visualización";
            TextArray[42] = "Cancelado";
            TextArray[43] = "Personalizar cámara";
            TextArray[44] = "Se ha detectado un mal perfil de cámara";
            TextArray[45] = "Editar";
            TextArray[46] = "Parámetro";
            TextArray[47] = "No se ha completado la captura de la cuadrícula de calibración";
            TextArray[48] = "Ver comparación lado a lado entre el vídeo original y corregido.";
            TextArray[49] = "Los perfiles marcados como MAL se pueden usar, pero los resultados probablemente no sean perfectos.";
            TextArray[50] = "Duración";
            TextArray[51] = "Video tutorial";
            TextArray[52] = "Visualizar resultado";
            TextArray[53] = "Sugerencias";
            TextArray[54] = "Apertura angular";
            TextArray[55] = "Archivo multimedia";
            TextArray[56] = "Importar archivo";
            TextArray[57] = "Finalizado";
            TextArray[58] = "par";
            TextArray[59] = "Ok";
            TextArray[60] = "Gráfico";
            TextArray[61] = "¡Bienvenido al Calibrador melveLia!\n\nHaga clic en \"Cuadrícula de calibración\" y grabe un video de esta cuadrícula con la cámara (asegúrese de que la cuadrícula ocupe todo el visor/pantalla).\n\nSeleccione \"Importar\" el archivo de video grabado y haga clic en \"Analizar video de calibración\".\nEl Calibrador detectará automáticamente la cámara intrínseca.\nFinalmente, haga clic en \"Editar\" para renombrar/eliminar el nuevo perfil añadido.";
            TextArray[62] = "Corrección adicional";
            TextArray[63] = "Fotogramas detectados";
            TextArray[64] = "Grabación de la cuadrícula de calibración incorrecta";
            TextArray[65] = "Visualizar el video original sin correcciones.";
            TextArray[66] = "Editar un perfil existente o añadir un nuevo perfil de cámara.";
            TextArray[67] = "Características de distorsión";
            return TextArray;
        }
        /// <summary>
        /// Dutch table with the shared 68-slot layout. Slot 56 holds the same text as the English
        /// table, so that label reads identically on both UIs.
        /// </summary>
        static private string[] CreateTextArray_nl()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Onvoldoende frames beschikbaar";
            TextArray[1] = "Starten";
            TextArray[2] = "Afbreken";
            TextArray[3] = "Profielnaam";
            TextArray[4] = "Weergave vergelijken";
            TextArray[5] = "Video scannen";
            TextArray[6] = "Rasterhistogram";
            TextArray[7] = "Optimaliseren";
            TextArray[8] = "Sec.";
            TextArray[9] = "Tips voor opname calibratievideo";
            TextArray[10] = "Bestand(en)";
            TextArray[11] = "De calibratie kon niet zonder fouten worden voltooid.\n\nProbeer de calibratievideo opnieuw op te nemen zoals getoond in de volgende video.";
            TextArray[12] = "Geef het cameraprofiel een naam en klik op OK om het te maken.";
            TextArray[13] = "Wissen";
            TextArray[14] = "f/s";
            TextArray[15] = "Nieuw profiel";
            TextArray[16] = "Bron weergeven";
            TextArray[17] = "Detectiekwaliteit";
            TextArray[18] = "Leer hoe u dit histogram moet interpreteren";
            TextArray[19] = "Fout";
            TextArray[20] = "Anamorph, S3D of geïnterlinieerde video worden momenteel niet ondersteund.";
            TextArray[21] = "Fout";
            TextArray[22] = "Calibratievideo analyseren";
            TextArray[23] = "Status";
            TextArray[24] = "Goed cameraprofiel gedetecteerd";
            TextArray[25] = "Ctrl Opstarten\n\n- Laden van cameraprofielen overgeslagen";
            TextArray[26] = "Videoanalyse";
            TextArray[27] = "Vervorming raster";
            TextArray[28] = "Cameraprofiel maken";
            TextArray[29] = "Calibratieraster";
            TextArray[30] = "tot";
            TextArray[31] = "Bereik";
            TextArray[32] = "alle";
            TextArray[33] = "Geselecteerd(e) bestand(en)";
            TextArray[34] = "Analyseert een videobestand na opname van het \"Calibratieraster\"\nom het cameraprofiel te maken.";
            TextArray[35] = "van";
            TextArray[36] = "Mediaopslag";
            TextArray[37] = "De gecorrigeerde video weergeven";
            TextArray[38] = "Cameraprofiel";
            TextArray[39] = "Informatie";
            TextArray[40] = "SLECHT";
            TextArray[41] = "Weergavemodus";
            TextArray[42] = "Geannuleerd";
            TextArray[43] = "Camera aanpassen";
            TextArray[44] = "Slecht cameraprofiel gedetecteerd";
            TextArray[45] = "Bewerken";
            TextArray[46] = "Parameter";
            TextArray[47] = "Vastgelegd calibratieraster onvoltooid";
            TextArray[48] = "Toon vergelijking van bron en gecorrigeerde video naast elkaar.";
            TextArray[49] = "SLECHT genoemde profielen kunnen gebruikt worden, maar de resultaten zijn:mogelijk niet perfect.";
            TextArray[50] = "Duur";
            TextArray[51] = "Instructievideo";
            TextArray[52] = "Resultaat weergeven";
            TextArray[53] = "Tips";
            TextArray[54] = "Openingshoek";
            TextArray[55] = "Mediabestand";
            TextArray[56] = "Import Media";
            TextArray[57] = "Voltooid";
            TextArray[58] = "par";
            TextArray[59] = "Ok";
            TextArray[60] = "Grafiek";
            TextArray[61] = "Welkom bij de calibrator van melveLia !\n\nKlik op \"Calibratieraster\" en neem vervolgens een video van dit raster op uw camera op (zorg ervoor dat het raster het scherm van de beeldzoeker vult).\n\n\"Importeer\" het opgenomen videobestand en klik op \"Calibratievideo analyseren\".\nDe calibrator zal de camera automatisch detecteren.\nKlik ten slotte op \"Bewerken\" om het nieuw toegevoegde profiel te wijzigen of te herbenoemen.";
            TextArray[62] = "Aanvullende correctie";
            TextArray[63] = "Gedetecteerde frames";
            TextArray[64] = "Slechte opname van calibratieraster";
            TextArray[65] = "Toon de niet-gecorrigeerde bonvideo.";
            TextArray[66] = "Bewerk een bestaand profiel of voeg een nieuw cameraprofiel toe.";
            TextArray[67] = "Vervorming eigenschappen";
            return TextArray;
        }
        /// <summary>
        /// Polish table. The unit in slot 14 reads "k/s" here, where the English table has "f/s".
        /// </summary>
        static private string[] CreateTextArray_pl()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Za mało dostępnych klatek";
            TextArray[1] = "Start";
            TextArray[2] = "Anuluj";
            TextArray[3] = "Nazwa profilu";
            TextArray[4] = "Porównaj widok";
            TextArray[5] = "Skanowanie wideo";
            TextArray[6] = "Histogram siatkowy";
            TextArray[7] = "Optymalizowanie";
            TextArray[8] = "Sek.";
            TextArray[9] = "Wskazówki nagrywania wideo kalibracyjnego";
            TextArray[10] = "Plik(i)";
            TextArray[11] = "Kalibracja zakończyła się z błędami.\n\nSpróbuj nagrać wideo kalibracyjne tak, jak pokazano na następującym wideo.";
            TextArray[12] = "Nazwij Profil kamery i kliknij przycisk OK, aby go utworzyć.";
            TextArray[13] = "Wyczyść";
            TextArray[14] = "k/s";
            TextArray[15] = "Nowy profil";
            TextArray[16] = "Zobacz źródło";
            TextArray[17] = "Jakość wykrywania";
            TextArray[18] = "Więcej informacji o interpretacji tego histogramu";
            TextArray[19] = "Błąd";
            TextArray[20] = "Wideo anamorficzne, S3D i z przeplotem nie jest obecnie obsługiwane.";
            TextArray[21] = "Błąd";
            TextArray[22] = "Analizuj wideo kalibracyjne";
            TextArray[23] = "Status";
            TextArray[24] = "Wykryto dobry profil kamery";
            TextArray[25] = "Uruchomienie z Ctrl\n\n- Ładowanie profilu kamery pominięte";
            TextArray[26] = "Analizowanie video";
            TextArray[27] = "Siatka zniekształceń";
            TextArray[28] = "Tworzenie profilu kamery";
            TextArray[29] = "Siatka kalibracji";
            TextArray[30] = "do";
            TextArray[31] = "Zasięg";
            TextArray[32] = "Wszystkie";
            TextArray[33] = "Wybrany(/-e) plik(-i)";
            TextArray[34] = "Analizuje film wideo załadowany po nagraniu „Siatki kalibracji”\nw celu utworzenia profilu kamery.";
            TextArray[35] = "z";
            TextArray[36] = "Kosz z mediami";
            TextArray[37] = "Wyświetl skorygowane wideo";
            TextArray[38] = "Profil kamery";
            TextArray[39] = "Informacje";
            TextArray[40] = "ZŁY";
            TextArray[41] = "Zobacz tryb";
            TextArray[42] = "Anulowano";
            TextArray[43] = "Dostosuj kamerę";
            TextArray[44] = "Wykryto zły profil kamery";
            TextArray[45] = "Edycja";
            TextArray[46] = "Parametr";
            TextArray[47] = "Niepełna rejestracja siatki kalibracji";
            TextArray[48] = "Wyświetl porównanie wideo źródłowego i skorygowanego obok siebie.";
            TextArray[49] = "ZŁYCH nazwanych profili można używać, ale wyniki będą prawdopodobnie niedoskonałe.";
            TextArray[50] = "Czas trwania";
            TextArray[51] = "Wideo instruktażowe";
            TextArray[52] = "Zobacz wynik";
            TextArray[53] = "Wskazówki";
            TextArray[54] = "Apertura kątowa";
            TextArray[55] = "Plik multimedialny";
            TextArray[56] = "Import Media";
            TextArray[57] = "Zakończono";
            TextArray[58] = "par";
            TextArray[59] = "OK";
            TextArray[60] = "Wykres";
            TextArray[61] = "melveLia Kalibrator — zapraszamy!\n\nKliknij kartę „Siatka kalibracji”, a następnie nagraj kamerą wideo tej siatki (siatka musi wypełnić wizjer lub ekran).\n\nKliknij „Importuj”, aby zaimportować nagrany plik wideo, a następnie kliknij „Analizuj wideo kalibracyjne”.\nKalibrator automatycznie wykryje właściwości kamery.\nNa zakończenie kliknij „Edytuj”, aby zmienić nazwę nowo dodanego profilu lub go usunąć.";
            TextArray[62] = "Dodatkowa korekta";
            TextArray[63] = "Wykryte klatki";
            TextArray[64] = "Złe nagranie siatki kalibracji";
            TextArray[65] = "Wyświetl źródłowe, nieskorygowane wideo.";
            TextArray[66] = "Edytuj istniejący profil lub dodaj nowy profil kamery.";
            TextArray[67] = "Charakterystyka zniekształceń";
            return TextArray;
        }
        /// <summary>
        /// French table. Slot 14 reads "i/s", and slot 35 uses "sur" where English uses "of".
        /// </summary>
        static private string[] CreateTextArray_fr()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Pas assez d'images disponibles";
            TextArray[1] = "Démarrer";
            TextArray[2] = "Annuler";
            TextArray[3] = "Nom du profil";
            TextArray[4] = "Vue comparée";
            TextArray[5] = "Balayage de la vidéo";
            TextArray[6] = "Histogramme de la grille";
            TextArray[7] = "Optimisation";
            TextArray[8] = "Sec.";
            TextArray[9] = "Conseils pour l'enregistrement d'une vidéo de calibrage";
            TextArray[10] = "Fichier(s)";
            TextArray[11] = "Le calibrage n'a pas été en mesure de se terminer sans erreur.\n\nVeuillez réessayer d'enregistrer la vidéo de calibrage, comme indiqué dans la vidéo suivante.";
            TextArray[12] = "Donnez un nom au profil de la caméra et cliquez sur OK pour le créer.";
            TextArray[13] = "Supprimer";
            TextArray[14] = "i/s";
            TextArray[15] = "Nouveau profil";
            TextArray[16] = "Vue source";
            TextArray[17] = "Qualité de détection";
            TextArray[18] = "Découvrez-en plus sur la manière d'interpréter cet histogramme";
            TextArray[19] = "Erreur";
            TextArray[20] = "Les vidéos anamorphiques, S3D et entrelacées ne sont pas actuellement prises en charge.";
            TextArray[21] = "Erreur";
            TextArray[22] = "Analyser la vidéo de calibrage";
            TextArray[23] = "État";
            TextArray[24] = "Bon profil de caméra détecté";
            TextArray[25] = "Démarrage Ctrl\n\n- Chargement des profils de caméra ignoré";
            TextArray[26] = "Analyse vidéo";
            TextArray[27] = "Grille de distorsion";
            TextArray[28] = "Création d'un profil de caméra";
            TextArray[29] = "Grille de calibrage";
            TextArray[30] = "à";
            TextArray[31] = "Zone";
            TextArray[32] = "Tout";
            TextArray[33] = "Fichier(s) choisi(s)";
            TextArray[34] = "Analyse un fichier vidéo chargé après la prise de vue de la « Grille de calibrage »\npour créer le profil de la caméra.";
            TextArray[35] = "sur";
            TextArray[36] = "Dossier médias";
            TextArray[37] = "Afficher la vidéo corrigée";
            TextArray[38] = "Profil de la caméra";
            TextArray[39] = "Information";
            TextArray[40] = "MAUVAIS";
            TextArray[41] = "Mode de vue";
            TextArray[42] = "Annulé";
            TextArray[43] = "Personnaliser la caméra";
            TextArray[44] = "Mauvais profil de caméra détecté";
            TextArray[45] = "Editer";
            TextArray[46] = "Paramètre";
            TextArray[47] = "Grille de calibrage capturée incomplète";
            TextArray[48] = "Comparaison côte-à-côte de la source et de la vidéo corrigée.";
            TextArray[49] = "Les profils nommés MAUVAIS peuvent être utilisés, mais les résultats ne seront probablement pas parfaits.";
            TextArray[50] = "Durée";
            TextArray[51] = "Vidéo d'instructions";
            TextArray[52] = "Vue résultat";
            TextArray[53] = "Conseils";
            TextArray[54] = "Ouverture angulaire";
            TextArray[55] = "Fichier média";
            TextArray[56] = "Importer médias";
            TextArray[57] = "Terminé";
            TextArray[58] = "par";
            TextArray[59] = "Ok";
            TextArray[60] = "Graphique";
            TextArray[61] = "Bienvenue dans Calibreur melveLia !\n\nCliquez sur « Grille de calibrage », puis enregistrez une vidéo de cette grille sur votre caméra (Assurez-vous que la grille occupe tout le viseur/l'écran.).\n\n« Importer » le fichier vidéo enregistré et cliquez sur « Analyser la vidéo de calibrage ».\nLe calibreur détecte automatiquement la caméra intrinsèque.\nEnfin, cliquez sur « Modifier » pour renommer/supprimer le nouveau profil ajouté.";
            TextArray[62] = "Correction additionnelle";
            TextArray[63] = "Images détectées";
            TextArray[64] = "Mauvais enregistrement de la grille de calibrage";
            TextArray[65] = "Afficher la source, vidéo non corrigée.";
            TextArray[66] = "Modifier un profil existant ou ajouter un nouveau profil de caméra.";
            TextArray[67] = "Caractéristiques de la distorsion";
            return TextArray;
        }
        /// <summary>
        /// Italian table. It keeps the shared layout, so, for example, slot 45 "Modifica" is what
        /// Txt_Button_Edit returns.
        /// </summary>
        static private string[] CreateTextArray_it()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Fotogrammi disponibili non sufficienti";
            TextArray[1] = "Avvio";
            TextArray[2] = "Annulla";
            TextArray[3] = "Nome profilo";
            TextArray[4] = "Confronta vista";
            TextArray[5] = "Scansione video";
            TextArray[6] = "Istogramma a griglia";
            TextArray[7] = "Ottimizzazione";
            TextArray[8] = "Sec.";
            TextArray[9] = "Suggerimenti per la registrazione del video di calibrazione";
            TextArray[10] = "File(s)";
            TextArray[11] = "Impossibile completare la calibrazione senza errori.\n\nProvare a registrare di nuovo il video di calibrazione come mostrato nel video seguente.";
            TextArray[12] = "Denominare il Profilo videocamera e fare clic su OK per creare.";
            TextArray[13] = "Pulisci";
            TextArray[14] = "f/s";
            TextArray[15] = "Nuovo profilo";
            TextArray[16] = "Vedi la sorgente";
            TextArray[17] = "Qualità rilevamento";
            TextArray[18] = "Scopri come interpretare questo istogramma";
            TextArray[19] = "Errore";
            TextArray[20] = "Il video Anamorph, S3D o interlacciato non è supportato correntemente.";
            TextArray[21] = "Errore";
            TextArray[22] = "Analizza video di calibrazione";
            TextArray[23] = "Stato";
            TextArray[24] = "Profilo videocamera valido rilevato";
            TextArray[25] = "Avvio Ctrl\n\n- Caricamento profili videocamera ignorato";
            TextArray[26] = "Analisi video";
            TextArray[27] = "Griglia distorsione";
            TextArray[28] = "Creazione profilo videocamera";
            TextArray[29] = "Griglia calibrazione";
            TextArray[30] = "a";
            TextArray[31] = "Gamma";
            TextArray[32] = "Tutti";
            TextArray[33] = "File/s selezionato/i";
            TextArray[34] = "Analizza un file video caricato dopo la ripresa della \"Griglia di calibrazione\"\nper creare il profilo videocamera.";
            TextArray[35] = "di";
            TextArray[36] = "Cart multimed";
            TextArray[37] = "Visualizza il video corretto";
            TextArray[38] = "Profilo videocamera";
            TextArray[39] = "Informazioni";
            TextArray[40] = "NEGATIVO";
            TextArray[41] = "Modalità vista";
            TextArray[42] = "Annullato";
            TextArray[43] = "Personalizza videocamera";
            TextArray[44] = "Profilo videocamera negativo rilevato";
            TextArray[45] = "Modifica";
            TextArray[46] = "Parametro";
            TextArray[47] = "Griglia di calibrazione catturata non completa";
            TextArray[48] = "Visualizzare il confronto affiancato della fonte e del video corretto.";
            TextArray[49] = "I profili indicati come NEGATIVO possono essere usati, ma probabilmente i risultati non saranno perfetti.";
            TextArray[50] = "Durata";
            TextArray[51] = "Video intrusione";
            TextArray[52] = "Vedi il risultato";
            TextArray[53] = "Suggerimenti";
            TextArray[54] = "Apertura angolare";
            TextArray[55] = "File multimediale";
            TextArray[56] = "Importa file multimediale";
            TextArray[57] = "Finito";
            TextArray[58] = "par";
            TextArray[59] = "Ok";
            TextArray[60] = "Graf.";
            TextArray[61] = "Benvenuto su Calibratore melveLia!\n\nFare clic su \"Griglia di calibrazione\" e registrare un video nella videocamera di questa griglia (verificare che la griglia riempia il mirino/la schermata).\n\nUsare \"Importa\" per importare il file video registrato e fare clic su \"Analizza video di calibrazione\".\nIl Calibratore rileverà automaticamente la videocamera intrinseca.\nInfine, fare clic su \"Modifica\" per rinominare/eliminare il nuovo profilo aggiunto.";
            TextArray[62] = "Correzione addizionale";
            TextArray[63] = "Fotogrammi rilevati";
            TextArray[64] = "Registrazione griglia di calibrazione negativa";
            TextArray[65] = "Visualizzare la fonte, video non corretto.";
            TextArray[66] = "Modificare un profilo esistente o aggiungere un nuovo profilo videocamera.";
            TextArray[67] = "Caratteristica distorsione";
            return TextArray;
        }
        /// <summary>
        /// European Portuguese table, reached by the language-only "pt" test. It differs from the
        /// Brazilian builder slot by slot; for example, slot 10 is "Ficheiro(s)" here and
        /// "Arquivo(s)" there.
        /// </summary>
        static private string[] CreateTextArray_pt()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Sem fotogramas suficientes disponíveis";
            TextArray[1] = "Começar";
            TextArray[2] = "Cancelar";
            TextArray[3] = "Nome do perfil";
            TextArray[4] = "Comparar Vista";
            TextArray[5] = "A analisar vídeo";
            TextArray[6] = "Histograma de grelha";
            TextArray[7] = "A otimizar";
            TextArray[8] = "Seg.";
            TextArray[9] = "Sugestões para gravação de vídeo de calibração";
            TextArray[10] = "Ficheiro(s)";
            TextArray[11] = "Não foi possível concluir a Calibração sem erros.\n\nTente regravar o vídeo de calibração conforme exibido no vídeo seguinte.";
            TextArray[12] = "Atribua um nome ao Perfil da Câmara e clique em OK para criar.";
            TextArray[13] = "Limpar";
            TextArray[14] = "f/s";
            TextArray[15] = "Novo Perfil";
            TextArray[16] = "Ver Fonte";
            TextArray[17] = "Qualidade de Deteção";
            TextArray[18] = "Saber mais sobre como interpretar este histograma";
            TextArray[19] = "Erro";
            TextArray[20] = "O vídeo anamorfo, S3D ou entrelaçado não é neste momento suportado.";
            TextArray[21] = "Erro";
            TextArray[22] = "Analisar Vídeo de Calibração";
            TextArray[23] = "Estado";
            TextArray[24] = "Detetado bom perfil de câmara";
            TextArray[25] = "Arrancar Ctrl\n\n- Carregamento de Perfis de Câmara ignorado";
            TextArray[26] = "Análise do Vídeo";
            TextArray[27] = "Grelha de Distorção";
            TextArray[28] = "Criação de perfil de câmara";
            TextArray[29] = "Grelha de Calibração";
            TextArray[30] = "para";
            TextArray[31] = "Variação";
            TextArray[32] = "Todos";
            TextArray[33] = "Ficheiro(s) seleccionado(s)";
            TextArray[34] = "Analisa um ficheiro de vídeo carregado após gravar a \"Grelha de Calibração\"\npara criar o perfil de câmara.";
            TextArray[35] = "de";
            TextArray[36] = "Pasta Multimédia";
            TextArray[37] = "Visualizar o vídeo corrigido";
            TextArray[38] = "Perfil da câmara";
            TextArray[39] = "Informação";
            TextArray[40] = "ERRO";
            TextArray[41] = "Ver Modo";
            TextArray[42] = "Cancelado";
            TextArray[43] = "Personalizar Câmara";
            TextArray[44] = "Detetado mau perfil de câmara";
            TextArray[45] = "Editar";
            TextArray[46] = "Parâmetro";
            TextArray[47] = "Grelha de calibração capturada de forma incompleta";
            TextArray[48] = "Vista lado a lado de comparação de origem e vídeo corrigido.";
            TextArray[49] = "Os perfis com o nome ERRO podem ser utilizados mas os resultados não serão provavelmente perfeitos.";
            TextArray[50] = "Duração";
            TextArray[51] = "Vídeo de Instrução";
            TextArray[52] = "Ver Resultado";
            TextArray[53] = "Sugestões";
            TextArray[54] = "Abertura Angular";
            TextArray[55] = "Ficheiro Multimédia";
            TextArray[56] = "Importar Ficheiro Multimédia";
            TextArray[57] = "Concluído";
            TextArray[58] = "par";
            TextArray[59] = "OK";
            TextArray[60] = "Gráfico";
            TextArray[61] = "Bem-vindo ao Calibrador do melveLia!\n\nClique em \"Grelha de Calibração\" e de seguida grave um vídeo na sua câmara desta grelha (certifique-se de que a grelha preenche o ecrã/mira).\n\n\"Importe\" o ficheiro de vídeo gravado e clique em \"Analisar Vídeo de Calibração\".\nO Calibrador irá detetar automaticamente a câmara relacionada.\nPor fim clique em \"Editar\" para renomear/eliminar o novo perfil adicionado.";
            TextArray[62] = "Correcção Adicional";
            TextArray[63] = "Fotogramas detetados";
            TextArray[64] = "Gravação da Grelha de Calibração com Erro";
            TextArray[65] = "Visualizar a origem, vídeo não corrigido.";
            TextArray[66] = "Editar um perfil existente ou adicionar um novo perfil de câmara.";
            TextArray[67] = "Característica de Distorção";
            return TextArray;
        }
        /// <summary>
        /// Japanese table. Slots 30 and 35 hold the symbols "～" and "/" instead of words, and slot
        /// 36 keeps the English "Media Bin".
        /// </summary>
        static private string[] CreateTextArray_ja()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "十分なフレーム数がありません";
            TextArray[1] = "開始";
            TextArray[2] = "キャンセル";
            TextArray[3] = "プロファイル名";
            TextArray[4] = "比較表示";
            TextArray[5] = "ビデオを解析";
            TextArray[6] = "グリッドヒストグラム";
            TextArray[7] = "最適化";
            TextArray[8] = "秒";
            TextArray[9] = "キャリブレーションビデオを記録するためのTips";
            TextArray[10] = "ファイル";
            TextArray[11] = "最適なキャリブレーションを行うことができませんでした。\n\n次のビデオのようにキャリブレーション映像を記録してください。";
            TextArray[12] = "カメラプロファイル名を入力し、「OK」をクリックしてください。";
            TextArray[13] = "クリア";
            TextArray[14] = "f/s";
            TextArray[15] = "新しいプロファイル";
            TextArray[16] = "オリジナル表示";
            TextArray[17] = "検出レベル";
            TextArray[18] = "このヒストグラムについて";
            TextArray[19] = "エラー";
            TextArray[20] = "アナモルフィック、S3D、またはインターレースビデオは現在サポートされていません。";
            TextArray[21] = "エラー";
            TextArray[22] = "キャリブレーションビデオを解析";
            TextArray[23] = "ステータス";
            TextArray[24] = "適切なカメラプロファイルが検出されました";
            TextArray[25] = "Ctrl Startup\n\n- カメラプロファイルの読み込みはスキップされました";
            TextArray[26] = "ビデオ解析中";
            TextArray[27] = "ディストーショングリッド";
            TextArray[28] = "カメラプロファイルの作成";
            TextArray[29] = "キャリブレーショングリッド";
            TextArray[30] = "～";
            TextArray[31] = "範囲";
            TextArray[32] = "すべて";
            TextArray[33] = "選択されたファイル";
            TextArray[34] = "「キャリブレーショングリッド」を撮影した後ビデオファイルを読み込んで解析し、カメラプロファイルを作成してください。";
            TextArray[35] = "/";
            TextArray[36] = "Media Bin";
            TextArray[37] = "修正されたビデオを表示";
            TextArray[38] = "カメラプロファイル";
            TextArray[39] = "インフォメーション";
            TextArray[40] = "不適";
            TextArray[41] = "表示モード";
            TextArray[42] = "中止";
            TextArray[43] = "カスタマイズカメラ";
            TextArray[44] = "最適ではないカメラプロファイルが検出されました";
            TextArray[45] = "編集";
            TextArray[46] = "パラメーター";
            TextArray[47] = "キャリブレーショングリッドの取り込みが完了していません";
            TextArray[48] = "ソースと修正されたビデオの水平比較表示";
            TextArray[49] = "最適ではないプロファイルが使われているため十分な結果が得られない可能性があります。";
            TextArray[50] = "長さ";
            TextArray[51] = "インストラクションビデオ";
            TextArray[52] = "結果表示";
            TextArray[53] = "Tips";
            TextArray[54] = "開口角";
            TextArray[55] = "メディアファイル";
            TextArray[56] = "メディアをインポート";
            TextArray[57] = "完了";
            TextArray[58] = "par";
            TextArray[59] = "OK";
            TextArray[60] = "グラフ";
            TextArray[61] = "proDADキャリブレーターへようこそ！\n\n「キャリブレーショングリッド」をクリックし、この格子模様をあなたのカメラで撮影してください。（格子が画面いっぱいになるように撮影してください）\n\n撮影したビデオファイルをインポートし「キャリブレーションビデオの解析」をクリックしてください。\nキャリブレーターはカメラの特性を自動的に検出します。\n最後に「編集」をクリックすると新しいプロファイルのリネーム/削除ができます。";
            TextArray[62] = "追加の補正";
            TextArray[63] = "検出されたフレーム";
            TextArray[64] = "最適ではないキャリブレーショングリッドが記録されました";
            TextArray[65] = "ソース、修正されていないビデオを表示";
            TextArray[66] = "既存のプロファイルの編集または新しいカメラプロファイルの追加";
            TextArray[67] = "歪み特性";
            return TextArray;
        }
        /// <summary>
        /// Simplified Chinese table, shared by the "zhcn" branch and the language-only "zh" branch.
        /// Slot 14 reads "帧/秒".
        /// </summary>
        static private string[] CreateTextArray_zhcn()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "可用帧不足";
            TextArray[1] = "开始";
            TextArray[2] = "取消";
            TextArray[3] = "配置文件名称";
            TextArray[4] = "对比视图";
            TextArray[5] = "正在扫描视频";
            TextArray[6] = "网格直方图";
            TextArray[7] = "正在优化";
            TextArray[8] = "秒";
            TextArray[9] = "录制校准视频的小窍门";
            TextArray[10] = "文件";
            TextArray[11] = "校准已完成，但有错误。\n\n请按照以下视频中的方法尝试再次录制校准视频。";
            TextArray[12] = "命名相机配置文件，然后单击“确定”创建。";
            TextArray[13] = "清除";
            TextArray[14] = "帧/秒";
            TextArray[15] = "新配置文件";
            TextArray[16] = "查看源视频";
            TextArray[17] = "检测质量";
            TextArray[18] = "了解更多有关如何理解此立方图的信息";
            TextArray[19] = "错误";
            TextArray[20] = "目前不支持 Anamorph、S3D 或隔行扫描视频。";
            TextArray[21] = "错误";
            TextArray[22] = "分析校准视频";
            TextArray[23] = "状态";
            TextArray[24] = "检测到良好的相机配置文件";
            TextArray[25] = "Ctrl 启动\n\n- 已跳过“加载相机配置文件”";
            TextArray[26] = "视频分析";
            TextArray[27] = "失真网格";
            TextArray[28] = "相机配置文件创建";
            TextArray[29] = "校准网格";
            TextArray[30] = "至";
            TextArray[31] = "范围";
            TextArray[32] = "所有";
            TextArray[33] = "所选文件";
            TextArray[34] = "拍摄“校准网格”后分析加载的视频文件\n以创建相机配置文件。";
            TextArray[35] = "/";
            TextArray[36] = "媒体库";
            TextArray[37] = "查看已更正的视频";
            TextArray[38] = "相机配置文件";
            TextArray[39] = "信息";
            TextArray[40] = "不良";
            TextArray[41] = "视图模式";
            TextArray[42] = "已取消";
            TextArray[43] = "自定义相机";
            TextArray[44] = "检测到不良的相机配置文件";
            TextArray[45] = "编辑";
            TextArray[46] = "参数";
            TextArray[47] = "已捕获的校准网格不完整";
            TextArray[48] = "并排查看原视频和已更正视频的比较。";
            TextArray[49] = "定义为不良的配置文件可以使用，但可能不能获得最佳结果。";
            TextArray[50] = "时长";
            TextArray[51] = "教学视频";
            TextArray[52] = "查看结果";
            TextArray[53] = "小窍门";
            TextArray[54] = "孔径张角";
            TextArray[55] = "媒体文件";
            TextArray[56] = "导入媒体";
            TextArray[57] = "已完成";
            TextArray[58] = "像素宽高比";
            TextArray[59] = "确定";
            TextArray[60] = "图形";
            TextArray[61] = "欢迎使用 melveLia 校准工具！\n\n单击“校准网格”，然后在相机上录制此网格的视频（确保网格充满取景器/屏幕）。\n\n“导入”已录制的视频文件，然后单击“分析校准视频”。\n校准工具会自动检测内置相机。\n最后单击“编辑”重命名/删除新增的配置文件。";
            TextArray[62] = "其他校正";
            TextArray[63] = "检测到的帧";
            TextArray[64] = "正在录制不良校准网格";
            TextArray[65] = "查看未更正的原视频。";
            TextArray[66] = "编辑现有配置文件或添加新相机配置文件。";
            TextArray[67] = "失真特性";
            return TextArray;
        }
        /// <summary>
        /// Traditional Chinese table, reached only through the regional "zhtw" test.
        /// </summary>
        static private string[] CreateTextArray_zhtw()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "可用的畫格不足";
            TextArray[1] = "開始";
            TextArray[2] = "取消";
            TextArray[3] = "設定檔名稱";
            TextArray[4] = "比較檢視";
            TextArray[5] = "掃描視訊";
            TextArray[6] = "格線分佈圖";
            TextArray[7] = "最佳化";
            TextArray[8] = "秒";
            TextArray[9] = "錄製校正視訊的祕訣";
            TextArray[10] = "檔案";
            TextArray[11] = "發生錯誤而無法完成校正。\n\n請嘗試錄製校正視訊，如下列視訊所示。";
            TextArray[12] = "命名相機設定檔，然後按一下 [確定] 來建立。";
            TextArray[13] = "清除";
            TextArray[14] = "f/s";
            TextArray[15] = "新設定檔";
            TextArray[16] = "檢視來源";
            TextArray[17] = "偵測品質";
            TextArray[18] = "深入了解如何解譯此分佈圖";
            TextArray[19] = "錯誤";
            TextArray[20] = "目前不支援變形、S3D 或交錯式視訊。";
            TextArray[21] = "錯誤";
            TextArray[22] = "分析校正視訊";
            TextArray[23] = "狀態";
            TextArray[24] = "偵測到有效的相機設定檔";
            TextArray[25] = "Ctrl 啟動\n\n- 略過載入相機設定檔";
            TextArray[26] = "視訊分析";
            TextArray[27] = "扭曲格線";
            TextArray[28] = "建立相機設定檔";
            TextArray[29] = "校正格線";
            TextArray[30] = "至";
            TextArray[31] = "範圍";
            TextArray[32] = "全部";
            TextArray[33] = "選取的檔案";
            TextArray[34] = "在拍攝 [校正格線] 後，分析載入的視訊檔案，\n已建立相機設定檔。";
            TextArray[35] = "/";
            TextArray[36] = "媒體匣";
            TextArray[37] = "檢視校正後的視訊";
            TextArray[38] = "相機設定檔";
            TextArray[39] = "資訊";
            TextArray[40] = "不良";
            TextArray[41] = "檢視模式";
            TextArray[42] = "已取消";
            TextArray[43] = "自訂相機";
            TextArray[44] = "偵測到無效的相機設定檔";
            TextArray[45] = "編輯";
            TextArray[46] = "參數";
            TextArray[47] = "擷取的校正格線不完整";
            TextArray[48] = "並排檢視以比較來源與校正後的視訊。";
            TextArray[49] = "可以使用不良命名的設定檔，但結果可能不理想。";
            TextArray[50] = "時間長度";
            TextArray[51] = "教學視訊";
            TextArray[52] = "檢視結果";
            TextArray[53] = "祕訣";
            TextArray[54] = "孔徑角";
            TextArray[55] = "媒體檔案";
            TextArray[56] = "匯入媒體";
            TextArray[57] = "已完成";
            TextArray[58] = "par";
            TextArray[59] = "確定";
            TextArray[60] = "圖表";
            TextArray[61] = "歡迎使用 melveLia 校正工具！\n\n按一下 [校正格線]，然後利用相機錄製此格線的視訊 (務必讓格線填滿取景器/螢幕)。\n\n[匯入] 錄製的視訊檔案，然後按一下 [分析校正視訊]。\n校正工具將自動偵測相機的內建設定。\n最後，按一下 [編輯]，重新命名/刪除新增的設定檔。";
            TextArray[62] = "其他修正";
            TextArray[63] = "偵測到的畫格";
            TextArray[64] = "校正格線錄製品質不佳";
            TextArray[65] = "檢視未經校正的來源視訊";
            TextArray[66] = "編輯現有設定檔，或是新增相機設定檔。";
            TextArray[67] = "扭曲特性";
            return TextArray;
        }
        /// <summary>
        /// Korean table, reached from both the "kokr" and the "ko" branches. Slot 30 uses "-" as
        /// its range connector.
        /// </summary>
        static private string[] CreateTextArray_kokr()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "사용 가능한 프레임이 부족합니다.";
            TextArray[1] = "시작";
            TextArray[2] = "취소";
            TextArray[3] = "프로필 이름";
            TextArray[4] = "비교 보기";
            TextArray[5] = "비디오 스캔 중";
            TextArray[6] = "그리드 히스토그램";
            TextArray[7] = "최적화 중";
            TextArray[8] = "초";
            TextArray[9] = "보정 비디오 기록을 위한 팁";
            TextArray[10] = "파일";
            TextArray[11] = "오류 없이 보정을 완료할 수 없습니다.\n\n다음 비디오에 표시된 대로 보정을 다시 기록해 보십시오.";
            TextArray[12] = "카메라 프로필 이름을 지정하고 '확인'을 클릭하여 생성하십시오.";
            TextArray[13] = "지우기";
            TextArray[14] = "f/s";
            TextArray[15] = "새 프로필";
            TextArray[16] = "소스 보기";
            TextArray[17] = "검색 품질";
            TextArray[18] = "이 히스토그램 해석 방법에 대한 자세한 내용";
            TextArray[19] = "오류";
            TextArray[20] = "아나모프, S3D 또는 인터레이스 비디오는 현재 지원되지 않습니다.";
            TextArray[21] = "오류";
            TextArray[22] = "보정 비디오 분석";
            TextArray[23] = "상태";
            TextArray[24] = "양호한 카메라 프로필 발견";
            TextArray[25] = "Ctrl 시동\n\n- 카메라 프로필 로드 건너뜀";
            TextArray[26] = "비디오 분석 중";
            TextArray[27] = "왜곡 그리드";
            TextArray[28] = "카메라 프로필 생성";
            TextArray[29] = "보정 그리드";
            TextArray[30] = "-";
            TextArray[31] = "범위";
            TextArray[32] = "모두";
            TextArray[33] = "선택한 파일";
            TextArray[34] = "\"보정 그리드\" 촬영 후 로드된 비디오 파일을 분석하여\n카메라 프로필을 생성하십시오.";
            TextArray[35] = "/";
            TextArray[36] = "미디어 빈";
            TextArray[37] = "보정된 비디오 보기";
            TextArray[38] = "카메라 프로필";
            TextArray[39] = "정보";
            TextArray[40] = "잘못됨";
            TextArray[41] = "보기 모드";
            TextArray[42] = "취소됨";
            TextArray[43] = "카메라 사용자 지정";
            TextArray[44] = "잘못된 카메라 프로필 발견";
            TextArray[45] = "편집";
            TextArray[46] = "매개변수";
            TextArray[47] = "보정 그리드 캡처 미완료";
            TextArray[48] = "원본 및 보정된 비디오의 2분할 비교를 확인하십시오.";
            TextArray[49] = "잘못 명명된 프로필을 사용할 수 있지만 결과가 완전하지 않을 수 있습니다.";
            TextArray[50] = "기간";
            TextArray[51] = "지침 비디오";
            TextArray[52] = "결과 보기";
            TextArray[53] = "팁";
            TextArray[54] = "개구각";
            TextArray[55] = "미디어 파일";
            TextArray[56] = "미디어 가져오기";
            TextArray[57] = "완료";
            TextArray[58] = "par";
            TextArray[59] = "확인";
            TextArray[60] = "그래프";
            TextArray[61] = "melveLia 보정 도구를 이용해 주셔서 감사합니다!\n\n\"보정 그리드\"를 클릭한 다음, 카메라에서 이 그리드에 대한 비디오를 기록하십시오(그리드가 뷰파인더/화면에 채워지도록 하십시오).\n\n기록된 비디오를 \"가져오고\" \"보정 비디오 분석\"을 클릭하십시오.\n보정 도구가 자동으로 카메라 고유의 특성을 감지합니다.\n마지막으로 \"편집\"을 클릭하여 새로 추가된 프로필의 이름을 바꾸거나 삭제하십시오.";
            TextArray[62] = "추가 보정";
            TextArray[63] = "검색된 프레임";
            TextArray[64] = "잘못된 보정 그리드 기록";
            TextArray[65] = "보정되지 않은 원본 비디오를 확인하십시오.";
            TextArray[66] = "기존 프로필을 편집하거나 새 카메라 프로필을 추가하십시오.";
            TextArray[67] = "왜곡 특성";
            return TextArray;
        }
        /// <summary>
        /// Brazilian Portuguese table, reached only through the regional "ptbr" test. Slot 14 reads
        /// "q/s".
        /// </summary>
        static private string[] CreateTextArray_ptbr()
        {
            string[] TextArray = new string[68];
            TextArray[0] = "Não há quadros suficientes disponíveis";
            TextArray[1] = "Iniciar";
            TextArray[2] = "Cancelar";
            TextArray[3] = "Nome do perfil";
            TextArray[4] = "Comparação lado a lado";
            TextArray[5] = "Digitalizando vídeo";
            TextArray[6] = "Histograma de grade";
            TextArray[7] = "Otimizando";
            TextArray[8] = "Seg.";
            TextArray[9] = "Dicas para gravar o vídeo de calibração";
            TextArray[10] = "Arquivo(s)";
            TextArray[11] = "A calibração não pôde ser concluída corretamente.\n\nTente gravar novamente o vídeo de calibração conforme indicado no vídeo a seguir.";
            TextArray[12] = "Dê um nome ao perfil de câmera e clique em OK para criar.";
            TextArray[13] = "Limpar";
            TextArray[14] = "q/s";
            TextArray[15] = "Novo perfil";
            TextArray[16] = "Visualizar origem";
            TextArray[17] = "Qualidade de detecção";
            TextArray[18] = "Saiba mais sobre como interpretar este histograma";
            TextArray[19] = "Erro";
            TextArray[20] = "Vídeos anamórficos, S3D ou com varredura entrelaçada não são suportados no momento.";
            TextArray[21] = "Erro";
            TextArray[22] = "Analisar vídeo de calibração";
            TextArray[23] = "Status";
            TextArray[24] = "Detectado um bom perfil de câmera";
            TextArray[25] = "Ctrl+Início\n\n- Ignorado o carregamento dos perfis de câmera";
            TextArray[26] = "Análise de vídeo";
            TextArray[27] = "Grade de distorção";
            TextArray[28] = "Criação do perfil de câmera";
            TextArray[29] = "Grade de calibração";
            TextArray[30] = "a";
            TextArray[31] = "Intervalo";
            TextArray[32] = "Todos";
            TextArray[33] = "Arquivo(s) selecionado(s)";
            TextArray[34] = "Analisa um vídeo carregado depois de gravar a \"grade de calibração\"\npara criar o perfil de câmera.";
            TextArray[35] = "de";
            TextArray[36] = "Pasta de mídia";
            TextArray[37] = "Visualizar o vídeo corrigido";
            TextArray[38] = "Perfil de câmera";
            TextArray[39] = "Informações";
            TextArray[40] = "MAU";
            TextArray[41] = "Modo de visualização";
            TextArray[42] = "Cancelado";
            TextArray[43] = "Personalizar câmera";
            TextArray[44] = "Detectado um mau perfil de câmera";
            TextArray[45] = "Editar";
            TextArray[46] = "Parâmetro";
            TextArray[47] = "A grade de calibração capturada está incompleta";
            TextArray[48] = "Ver a comparação lado a lado do vídeo de origem e o vídeo corrigido.";
            TextArray[49] = "Os perfis marcados como MAU podem ser usados, mas os resultados provavelmente não serão perfeitos.";
            TextArray[50] = "Duração";
            TextArray[51] = "Vídeo tutorial";
            TextArray[52] = "Visualizar resultado";
            TextArray[53] = "Dicas";
            TextArray[54] = "Abertura angular";
            TextArray[55] = "Arquivo de mídia";
            TextArray[56] = "Importar mídia";
            TextArray[57] = "Concluído";
            TextArray[58] = "par";
            TextArray[59] = "OK";
            TextArray[60] = "Gráfico";
            TextArray[61] = "Bem-vindo ao melveLia Calibrator!\n\nClique em \"Grade de calibração\" e grave um vídeo dessa grade com sua câmera (assegure-se de que a grade preencha o visualizador/tela).\n\nImporte o arquivo de vídeo gravado e clique em \"Analisar vídeo de calibração\".\nO Calibrador detectará automaticamente a câmera intrínseca.\nPor fim, clique em \"Editar\" para renomear/excluir o novo perfil adicionado.";
            TextArray[62] = "Correções adicionais";
            TextArray[63] = "Fotogramas detectados";
            TextArray[64] = "Gravação incorreta da grade de calibração";
            TextArray[65] = "Visualizar o vídeo de origem não corrigido.";
            TextArray[66] = "Editar um perfil existente ou adicionar um novo perfil de câmera.";
            TextArray[67] = "Características de distorção";
            return TextArray;
        }

        /// <summary>
        /// Placeholder table for an empty locale code. Each slot receives its own index wrapped in
        /// question marks, so slot 5 becomes "?5?" and every label on screen names the slot that
        /// fed it.
        /// </summary>
        static private string[] CreateTextArray_NULL()
        {
            string[] TextArray = new string[68];
            // The bound of 68 must track the array length used by the language builders, or the
            // trailing getters would index past the end.
            for (int i = 0; i < 68; i++)
            {
                TextArray[i] = String.Format("?{0}?", i);
            }
            return TextArray;
        }
        /// <summary>
        /// Lazy cache. The first read from any public property triggers CreateTextArray, and later
        /// reads return mTextArray unchanged. The locale is therefore sampled once; switching the
        /// interface language afterwards leaves the earlier table in place.
        /// </summary>
        static private string[] TextArray
        {
            get
            {
                // Null means the table is not built yet. Every builder returns a non-null array,
                // so after one build this branch is not entered again.
                if (mTextArray == null)
                {
                    mTextArray = CreateTextArray();
                }
                return mTextArray;
            }
        }

        /// <summary>
        /// Slot 0. On an English UI this returns "Not enough frames available"; with an empty
        /// locale code it returns "?0?". DebuggerStepThrough on the getter makes the debugger step
        /// over its body.
        /// </summary>
        public static string Txt_Status_InsufficientFrames_9B6C4706EF4C4A89A82335C943965F39
        {
            [DebuggerStepThrough]
            get { return TextArray[0]; }
        }
        
        /// <summary>
        /// Slot 1, "Start" in English and German alike, "Iniciar" in Spanish and Brazilian
        /// Portuguese.
        /// </summary>
        public static string Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B
        {
            [DebuggerStepThrough]
            get { return TextArray[1]; }
        }
        
        /// <summary>
        /// Slot 2. For example, it yields "Cancel" in English and "Abbrechen" in German.
        /// </summary>
        public static string Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5
        {
            [DebuggerStepThrough]
            get { return TextArray[2]; }
        }
        
        /// <summary>
        /// Slot 3, the profile-name label; "Profilname" in German.
        /// </summary>
        public static string Txt_Status_ProfileName_5CED6F0CA85347FA826211AEA61800CB
        {
            [DebuggerStepThrough]
            get { return TextArray[3]; }
        }
        
        /// <summary>
        /// Slot 4, "Compare View" in English; the Brazilian table words it as "Comparação lado a
        /// lado".
        /// </summary>
        public static string Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239
        {
            [DebuggerStepThrough]
            get { return TextArray[4]; }
        }
        
        /// <summary>
        /// Slot 5, "Scanning Video" in English.
        /// </summary>
        public static string Txt_Status_ScanningVideo_BCF8870D661343DB9EB0920EB10FE721
        {
            [DebuggerStepThrough]
            get { return TextArray[5]; }
        }
        
        /// <summary>
        /// Slot 6, "Grid Histogram" in English, "Gitter-Diagramm" in German.
        /// </summary>
        public static string Txt_Title_GridHistogram_14C7CC1097B84329A6E575DBA60DA921
        {
            [DebuggerStepThrough]
            get { return TextArray[6]; }
        }
        
        /// <summary>
        /// Slot 7, "Optimizing" in English.
        /// </summary>
        public static string Txt_Status_Optimizing_B964FA1098C3458CA80BC7D3BE3764DD
        {
            [DebuggerStepThrough]
            get { return TextArray[7]; }
        }
        
        /// <summary>
        /// Slot 8, the short seconds unit: "Sec." in English, "Sek." in German, "秒" in Japanese and
        /// both Chinese tables.
        /// </summary>
        public static string Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13
        {
            [DebuggerStepThrough]
            get { return TextArray[8]; }
        }
        
        /// <summary>
        /// Slot 9, the text about tips for recording the calibration video.
        /// </summary>
        public static string Txt_Button_TipsRecordingCalibVideo_C2330113B67D46C88B872AF587DDFE13
        {
            [DebuggerStepThrough]
            get { return TextArray[9]; }
        }
        
        /// <summary>
        /// Slot 10, "File(s)" in English; Japanese and the Chinese and Korean tables drop the
        /// plural marker.
        /// </summary>
        public static string Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617
        {
            [DebuggerStepThrough]
            get { return TextArray[10]; }
        }
        
        /// <summary>
        /// Slot 11, a multi-line message whose two paragraphs are separated by an embedded blank
        /// line.
        /// </summary>
        public static string Txt_Dialog_Calibrationfailed_DB6C10161C5F4030875923168CC87A3B
        {
            [DebuggerStepThrough]
            get { return TextArray[11]; }
        }
        
        /// <summary>
        /// Slot 12, the prompt asking for a camera profile name before confirming with OK.
        /// </summary>
        public static string Txt_Info_NameCameraProfile_07AE4E17874D4218AA2581EC2B38D9F9
        {
            [DebuggerStepThrough]
            get { return TextArray[12]; }
        }
        
        /// <summary>
        /// Slot 13, "Clear" in English, "Löschen" in German.
        /// </summary>
        public static string Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA
        {
            [DebuggerStepThrough]
            get { return TextArray[13]; }
        }
        
        /// <summary>
        /// Slot 14, the frames-per-second unit; it varies by table, for example "f/s" in English,
        /// "i/s" in French, "q/s" in Brazilian Portuguese.
        /// </summary>
        public static string Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755
        {
            [DebuggerStepThrough]
            get { return TextArray[14]; }
        }
        
        /// <summary>
        /// Slot 15, which holds "New Profile" in English regardless of the property name.
        /// </summary>
        public static string Txt_Status_Cam_0CCAB11D1E3E47F0AA86CB87A79EED30
        {
            [DebuggerStepThrough]
            get { return TextArray[15]; }
        }
        
        /// <summary>
        /// Slot 16, "View Source" in English, "Original anzeigen" in German.
        /// </summary>
        public static string Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153
        {
            [DebuggerStepThrough]
            get { return TextArray[16]; }
        }
        
        /// <summary>
        /// Slot 17, "Detection Quality" in English.
        /// </summary>
        public static string Txt_Status_QualityIndex_8EF448213EF945E2AA02DE7DF5D1E225
        {
            [DebuggerStepThrough]
            get { return TextArray[17]; }
        }
        
        /// <summary>
        /// Slot 18, the link-style text about interpreting the histogram.
        /// </summary>
        public static string Txt_Button_LearnMoreHistogram_129E7F23AD734E43841B7418CA91B1C9
        {
            [DebuggerStepThrough]
            get { return TextArray[18]; }
        }
        
        /// <summary>
        /// Slot 19. It has the same English text as slot 21, but it is read separately here.
        /// </summary>
        public static string Txt_Status_Error_5510A324DF7D423E90115A50F43A92C7
        {
            [DebuggerStepThrough]
            get { return TextArray[19]; }
        }
        
        /// <summary>
        /// Slot 20, the message that anamorphic, S3D or interlaced video is not supported.
        /// </summary>
        public static string Txt_Dialog_NotSupportedAnamorphS3DInterlace_3D9B183500284149A8E988E8AD3F9584
        {
            [DebuggerStepThrough]
            get { return TextArray[20]; }
        }
        
        /// <summary>
        /// Slot 21, the error title, kept apart from slot 19 so the two can be worded
        /// independently.
        /// </summary>
        public static string Txt_Title_Error_7866AE3950D24762939DF1163877635E
        {
            [DebuggerStepThrough]
            get { return TextArray[21]; }
        }
        
        /// <summary>
        /// Slot 22, "Analyze Calibration Video" in English.
        /// </summary>
        public static string Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0
        {
            [DebuggerStepThrough]
            get { return TextArray[22]; }
        }
        
        /// <summary>
        /// Slot 23, "Status" in English, "Estado" in Spanish.
        /// </summary>
        public static string Txt_Status_Status_6B29EB411B064F87938E548717DC72D4
        {
            [DebuggerStepThrough]
            get { return TextArray[23]; }
        }
        
        /// <summary>
        /// Slot 24, the message that a good camera profile was detected.
        /// </summary>
        public static string Txt_Status_GoodIntrinsic_37440C45D21C4ECA89BAC5479E4AE365
        {
            [DebuggerStepThrough]
            get { return TextArray[24]; }
        }
        
        /// <summary>
        /// Slot 25, a two-part text split by an embedded blank line that reports that loading
        /// camera profiles was skipped.
        /// </summary>
        public static string Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE
        {
            [DebuggerStepThrough]
            get { return TextArray[25]; }
        }
        
        /// <summary>
        /// Slot 26, "Video analyzing" in English, "Videoanalyse" in German.
        /// </summary>
        public static string Txt_Title_VideoAnalyzing_D1BED152E77346258E0FC087AED9B72A
        {
            [DebuggerStepThrough]
            get { return TextArray[26]; }
        }
        
        /// <summary>
        /// Slot 27, "Distortion Grid" in English.
        /// </summary>
        public static string Txt_Title_DistortionGrid_A480775598B34276B2222FC35CE80426
        {
            [DebuggerStepThrough]
            get { return TextArray[27]; }
        }
        
        /// <summary>
        /// Slot 28, which holds "Camera profile creation" in English.
        /// </summary>
        public static string Txt_Status_CalculatingIntrinsic_49A5F95AB6BA4E4E85B8C64CE29BC764
        {
            [DebuggerStepThrough]
            get { return TextArray[28]; }
        }
        
        /// <summary>
        /// Slot 29, "Calibration Grid" in English. The same wording appears inside the welcome and
        /// analysis texts in slots 61 and 34.
        /// </summary>
        public static string Txt_Title_CalibrationGrid_56577E5D7A334AE3B89EA9A384F9C5C8
        {
            [DebuggerStepThrough]
            get { return TextArray[29]; }
        }
        
        /// <summary>
        /// Slot 30, the range connector: "to" in English, "bis" in German, "～" in Japanese, "-" in
        /// Korean.
        /// </summary>
        public static string Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9
        {
            [DebuggerStepThrough]
            get { return TextArray[30]; }
        }
        
        /// <summary>
        /// Slot 31, "Range" in English, "Bereich" in German.
        /// </summary>
        public static string Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E
        {
            [DebuggerStepThrough]
            get { return TextArray[31]; }
        }
        
        /// <summary>
        /// Slot 32, "All" in English; note the lowercase "alle" in the Dutch table.
        /// </summary>
        public static string Txt_Standard_All_D8EA5B65003B44BD971652C20725D398
        {
            [DebuggerStepThrough]
            get { return TextArray[32]; }
        }
        
        /// <summary>
        /// Slot 33, "Selected File(s)" in English.
        /// </summary>
        public static string Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4
        {
            [DebuggerStepThrough]
            get { return TextArray[33]; }
        }
        
        /// <summary>
        /// Slot 34, a two-line description of the video analysis; the line break comes from the
        /// embedded \n.
        /// </summary>
        public static string Txt_Info_AnalyzesVideoFile_A74B347C7D5849DD9C0DAEA6964AAFE5
        {
            [DebuggerStepThrough]
            get { return TextArray[34]; }
        }
        
        /// <summary>
        /// Slot 35: "of" in English, "von" in German, "sur" in French, and "/" in Japanese, Chinese
        /// and Korean.
        /// </summary>
        public static string Txt_Standard_RangeOf_FDD45983E1F341958D45893CDE5F7E1D
        {
            [DebuggerStepThrough]
            get { return TextArray[35]; }
        }
        
        /// <summary>
        /// Slot 36, "Media Bin" in English; the Japanese table keeps the same English text.
        /// </summary>
        public static string Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090
        {
            [DebuggerStepThrough]
            get { return TextArray[36]; }
        }
        
        /// <summary>
        /// Slot 37, "View the corrected video" in English.
        /// </summary>
        public static string Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8
        {
            [DebuggerStepThrough]
            get { return TextArray[37]; }
        }
        
        /// <summary>
        /// Slot 38, "Camera Profile" in English.
        /// </summary>
        public static string Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494
        {
            [DebuggerStepThrough]
            get { return TextArray[38]; }
        }
        
        /// <summary>
        /// Slot 39, "Information" in English and German.
        /// </summary>
        public static string Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
        {
            [DebuggerStepThrough]
            get { return TextArray[39]; }
        }
        
        /// <summary>
        /// Slot 40, the uppercase bad-profile marker: "BAD", "SCHLECHT", "MAUVAIS", and so on. Slot
        /// 49 refers to the same word in each table.
        /// </summary>
        public static string Txt_Status_BAD_063FB4A716E44895A8ECE831222F0269
        {
            [DebuggerStepThrough]
            get { return TextArray[40]; }
        }
        
        /// <summary>
        /// Slot 41, "View Mode" in English.
        /// </summary>
        public static string Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786
        {
            [DebuggerStepThrough]
            get { return TextArray[41]; }
        }
        
        /// <summary>
        /// Slot 42, which holds the English text "Cancled" as written, "Abgebrochen" in German.
        /// </summary>
        public static string Txt_Status_Cancled_287BF6ABAAEE4AC9AB28E2C931E88D12
        {
            [DebuggerStepThrough]
            get { return TextArray[42]; }
        }
        
        /// <summary>
        /// Slot 43, "Customize Camera" in English.
        /// </summary>
        public static string Txt_Title_CustomizeCamera_078583AD2A3343BD8C0387546DCED9C4
        {
            [DebuggerStepThrough]
            get { return TextArray[43]; }
        }
        
        /// <summary>
        /// Slot 44, the message that a bad camera profile was detected.
        /// </summary>
        public static string Txt_Status_BadIntrinsic_945E6FAEABEA4A79B775CC4F1705E9CE
        {
            [DebuggerStepThrough]
            get { return TextArray[44]; }
        }
        
        /// <summary>
        /// Slot 45, "Edit" in English; slot 61's welcome text refers to the same button.
        /// </summary>
        public static string Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685
        {
            [DebuggerStepThrough]
            get { return TextArray[45]; }
        }
        
        /// <summary>
        /// Slot 46, "Parameter" in English, German and Dutch.
        /// </summary>
        public static string Txt_Title_Parameter_45DA52B7A642422BA93C4597268F2F09
        {
            [DebuggerStepThrough]
            get { return TextArray[46]; }
        }
        
        /// <summary>
        /// Slot 47, which holds "Calibration grid captured incomplete" in English.
        /// </summary>
        public static string Txt_Status_ModeratelyCalibVideo_B6747FB850EE4DD5B0B599BF73FCCA09
        {
            [DebuggerStepThrough]
            get { return TextArray[47]; }
        }
        
        /// <summary>
        /// Slot 48, the description of the side-by-side comparison of source and corrected video.
        /// </summary>
        public static string Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3
        {
            [DebuggerStepThrough]
            get { return TextArray[48]; }
        }
        
        /// <summary>
        /// Slot 49, the warning that profiles marked with the slot 40 word can be used but may give
        /// imperfect results.
        /// </summary>
        public static string Txt_Dialog_WarnBadProfileSave_716444C42FEF461A99B9BE75ACE3F1B8
        {
            [DebuggerStepThrough]
            get { return TextArray[49]; }
        }
        
        /// <summary>
        /// Slot 50, "Duration" in English, "Laufzeit" in German.
        /// </summary>
        public static string Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
        {
            [DebuggerStepThrough]
            get { return TextArray[50]; }
        }
        
        /// <summary>
        /// Slot 51, "Instruction Video" in English.
        /// </summary>
        public static string Txt_Title_InstructionVideo_C3A9F1D0E8D44664B77D0E020671C7C8
        {
            [DebuggerStepThrough]
            get { return TextArray[51]; }
        }
        
        /// <summary>
        /// Slot 52, "View Result" in English.
        /// </summary>
        public static string Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355
        {
            [DebuggerStepThrough]
            get { return TextArray[52]; }
        }
        
        /// <summary>
        /// Slot 53, "Tips" in English, and the same word in German as "Tipps".
        /// </summary>
        public static string Txt_Title_Tips_22D494D491DA4C508ED1496195B03C46
        {
            [DebuggerStepThrough]
            get { return TextArray[53]; }
        }
        
        /// <summary>
        /// Slot 54, "Angular Aperture" in English, "Öffnungswinkel" in German.
        /// </summary>
        public static string Txt_Status_AngularAperture_2DEFF8D7D317489CA61AACB2822B1571
        {
            [DebuggerStepThrough]
            get { return TextArray[54]; }
        }
        
        /// <summary>
        /// Slot 55, "Media file" in English.
        /// </summary>
        public static string Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797
        {
            [DebuggerStepThrough]
            get { return TextArray[55]; }
        }
        
        /// <summary>
        /// Slot 56, "Import Media" in English; the Dutch and Polish tables carry the same English
        /// text.
        /// </summary>
        public static string Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127
        {
            [DebuggerStepThrough]
            get { return TextArray[56]; }
        }
        
        /// <summary>
        /// Slot 57, "Finished" in English, "Beendet" in German.
        /// </summary>
        public static string Txt_Status_Finished_CC77A7E9D6E544358C16DEB484A3FF7A
        {
            [DebuggerStepThrough]
            get { return TextArray[57]; }
        }
        
        /// <summary>
        /// Slot 58, "par" in every table except Simplified Chinese, which holds a translated text.
        /// </summary>
        public static string Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A
        {
            [DebuggerStepThrough]
            get { return TextArray[58]; }
        }
        
        /// <summary>
        /// Slot 59: "OK" in English, "Ok" in German, "確定" in Traditional Chinese.
        /// </summary>
        public static string Txt_Button_OK_86600CEF9A984B30BC1B0126BE826387
        {
            [DebuggerStepThrough]
            get { return TextArray[59]; }
        }
        
        /// <summary>
        /// Slot 60, "Graph" in English and German, shortened to "Graf." in Italian.
        /// </summary>
        public static string Txt_Title_Graph_FCAD19F461324B82B0625778818212E7
        {
            [DebuggerStepThrough]
            get { return TextArray[60]; }
        }
        
        /// <summary>
        /// Slot 61, the longest entry: a multi-paragraph welcome text with embedded line breaks and
        /// quoted button labels.
        /// </summary>
        public static string Txt_Dialog_WelcomeCalibrator_290832F5A09B4B178ED6B3A7459444BF
        {
            [DebuggerStepThrough]
            get { return TextArray[61]; }
        }
        
        /// <summary>
        /// Slot 62, "Additional Correction" in English.
        /// </summary>
        public static string Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED
        {
            [DebuggerStepThrough]
            get { return TextArray[62]; }
        }
        
        /// <summary>
        /// Slot 63, "Detected Frames" in English.
        /// </summary>
        public static string Txt_Status_DetectedFrames_77A24EF7119746C5B0032C14DE322C48
        {
            [DebuggerStepThrough]
            get { return TextArray[63]; }
        }
        
        /// <summary>
        /// Slot 64, "Bad Calibration Grid Recording" in English.
        /// </summary>
        public static string Txt_Status_BadCalibVideo_8FD7C5F9BDE54A28AC5D65B0AC53B9AE
        {
            [DebuggerStepThrough]
            get { return TextArray[64]; }
        }
        
        /// <summary>
        /// Slot 65, the description of viewing the uncorrected source video.
        /// </summary>
        public static string Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0
        {
            [DebuggerStepThrough]
            get { return TextArray[65]; }
        }
        
        /// <summary>
        /// Slot 66, the description of editing an existing profile or adding a new one.
        /// </summary>
        public static string Txt_Info_EditExistingProfile_29CA53FA732845B6B423BB1DE1204A9B
        {
            [DebuggerStepThrough]
            get { return TextArray[66]; }
        }
        
        /// <summary>
        /// Slot 67, the last index. It must stay below the 68-entry array size used by every
        /// builder, so adding a string means extending all of them.
        /// </summary>
        public static string Txt_Title_DistortionCharacteristic_A05D67FCE2B343B4AAAE86DF226484BF
        {
            [DebuggerStepThrough]
            get { return TextArray[67]; }
        }
    }
}
