/*
 * Provides the application's interface texts in a language picked from the operating system's
 * two-letter language and country codes. The first read of any public property goes through the
 * private TextArray getter, which calls CreateTextArray once. CreateTextArray joins the two codes,
 * tries the region-specific matches before the language-only ones, and passes control to one
 * builder that fills a 103-slot string array. That array is cached in mTextArray, so the codes are
 * read once and every later lookup is a plain array index. Each public property reads one fixed
 * index, so every builder has to put the same message at the same index.
 */
using melveLia;
using melveLia.pMedullaClr;

namespace VideoTriumviratApp
{
    /// <summary>
    /// Static, so all callers share one cached table. Nothing in the class clears mTextArray, so a
    /// language or country change after the first read only shows up in a new process.
    /// </summary>
    public static class Localize
    {
        /// <summary>
        /// Holds the table that CreateTextArray returned. It stays null until the first property
        /// read and is never replaced after that, so every slot a property reads comes from the
        /// same language.
        /// </summary>
        private static string[] mTextArray;

        /// <summary>
        /// Picks one builder from the current language and country and returns its freshly built
        /// array. The region tests (zhcn, zhtw, kokr, ptbr) must stay ahead of the language-only
        /// tests, or the pt test would catch Brazilian Portuguese before ptbr is tried. Each branch
        /// returns at once, so exactly one builder runs.
        /// </summary>
        static string[] CreateTextArray()
        {
            // Both codes come from the library's own Localize class and not from this one; the
            // fully qualified name is needed because this class is also called Localize. Their
            // casing is not assumed anywhere, which is why every comparison below ignores case.
            string twoLetterLanguageName = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
            string twoLetterCountryName = melveLia.pSystemClr.Localize.TwoLetterCountryName;
            // The codes are joined with no separator: language "pt" and country "BR" give "ptBR",
            // which matches the ptbr test. If both codes are null, the C# string concatenation
            // treats each as empty and yields "" rather than null.
            string countryName = twoLetterLanguageName + twoLetterCountryName;
            // InvariantCultureIgnoreCase makes "zhCN", "ZHCN" and "zhcn" all match, so the case
            // the library returns does not matter.
            if (string.Equals(countryName, "zhcn", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Language zh with country CN gets the simplified Chinese table; the language-only
                // zh branch further down returns this same table for other Chinese-speaking
                // countries.
                return CreateTextArray_zhcn();
            }
            else if (string.Equals(countryName, "zhtw", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Only the exact pair zh and TW reaches the traditional Chinese table; a pair such
                // as "zhHK" fails every region test and lands on the zh branch, which returns the
                // simplified table.
                return CreateTextArray_zhtw();
            }
            else if (string.Equals(countryName, "kokr", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Korean with country KR; the language-only ko branch below returns the same
                // builder, so any Korean country code gets the Korean table.
                return CreateTextArray_kokr();
            }
            else if (string.Equals(countryName, "ptbr", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Brazilian Portuguese has its own table; Portuguese with any other country, for
                // example "ptPT", fails this test and falls through to the pt branch.
                return CreateTextArray_ptbr();
            }
            else if (string.Equals(twoLetterLanguageName, "en", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // English here is chosen on purpose; it is also the fallback in the final else, so
                // the two branches must return the same builder.
                return CreateTextArray_en();
            }
            else if (string.Equals(twoLetterLanguageName, "de", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_de();
            }
            else if (string.Equals(twoLetterLanguageName, "es", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_es();
            }
            else if (string.Equals(twoLetterLanguageName, "nl", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_nl();
            }
            else if (string.Equals(twoLetterLanguageName, "pl", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_pl();
            }
            else if (string.Equals(twoLetterLanguageName, "fr", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_fr();
            }
            else if (string.Equals(twoLetterLanguageName, "it", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_it();
            }
            else if (string.Equals(twoLetterLanguageName, "pt", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_pt();
            }
            else if (string.Equals(twoLetterLanguageName, "ja", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Japanese has no region-specific test, so any country code paired with ja gets
                // this table.
                return CreateTextArray_ja();
            }
            else if (string.Equals(twoLetterLanguageName, "zh", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Chinese with a country other than CN or TW falls back to the simplified table
                // instead of English.
                return CreateTextArray_zhcn();
            }
            else if (string.Equals(twoLetterLanguageName, "ko", System.StringComparison.InvariantCultureIgnoreCase))
            {
                // Any Korean language code reaches the Korean table, even when the country is not
                // KR.
                return CreateTextArray_kokr();
            }
            else if (string.IsNullOrEmpty(countryName))
            {
                // With no codes at all, the placeholder table is returned instead of English, so
                // every text shows its slot number.
                return CreateTextArray_NULL();
            }
            // default
            else
            {
                // Any other language, for example "ru", gets English. So does an empty language
                // code with a non-empty country: "" plus "US" gives "US", which is not empty.
                return CreateTextArray_en();
            }
        }

        /// <summary>
        /// Builds the English table, which is also the fallback for every unlisted language. Each
        /// of the 103 slots is written once, and the index of each slot must match the property
        /// that reads it below.
        /// </summary>
        static string[] CreateTextArray_en()
        {
            // The size 103 must equal the loop bound in CreateTextArray_NULL and be one more than
            // the highest index a property reads, 102. An array too small throws
            // IndexOutOfRangeException on the last assignments, and any slot left unwritten stays
            // null.
            string[] array = new string[103];

            // This entry is a regular literal, not a verbatim @ string, because it needs the \r\n
            // escape to break into two lines; inside an @ string the backslashes would be kept as
            // text.
            array[0] = "Required audio/video codec not installed.\r\nPlease click OK to install the recommended codec package.";
array[1] = @"Open Media-Bin";
array[2] = @"Version History";
array[3] = @"Start";
// The prompt in the empty drop area is split in two with CR LF, as in slot 0.
array[4] = "Drop Media into the black area or\r\nclick here to open Media";
array[5] = @"Disabled";
array[6] = @"Cancel";
array[7] = @"Compare View";
array[8] = @"The chosen stabilization-options require a re-analysis of the video.";
array[9] = @"Sec.";
array[10] = @"OK";
array[11] = @"File(s)";
array[12] = @"Clear";
// The frame-rate unit is a short fragment with no spaces around it; other tables localize it, for
// example "i/s" in French and "q/s" in Brazilian Portuguese.
array[13] = @"f/s";
array[14] = @"larger file size";
array[15] = @"Analyze Video";
array[16] = @"Clear Media-Bin";
array[17] = @"View Source";
array[18] = @"Download Installer";
array[19] = @"Import";
array[20] = @"Strong";
array[21] = @"Vertical Compare";
array[22] = @"Brightness";
array[23] = @"Rotate 90° CCW";
array[24] = @"Dashboard";
// Slot 25 breaks lines with \n only, without \r, and escapes its inner double quotes as \", which
// is only possible in a regular literal.
array[25] = "Defishr is currently not installed.\n\nThe Calibration utility used to create a custom camera profile is sold\nseperatly as part of melveLia Defishr.\n\nHint:\nSave 20% now on melveLia Defishr.\nEnter Couponcode \"prodrenalin20\" during checkout on the vendor-shop.example webstore.";
array[26] = @"compute-intensive";
array[27] = @"Open project";
array[28] = "Export failed.\r\nPlease contact customer support for more help.";
array[29] = @"Error";
array[30] = @"Lower Field First";
array[31] = @"File";
array[32] = @"Video FX Presets";
array[33] = @"Export Optimized Media";
array[34] = @"Setup";
array[35] = @"Export All Selected Media-Bin Items";
array[36] = @"Clip Adjustments";
array[37] = @"Stabilize Video";
array[38] = @"Horizontal Compare";
array[39] = @"Stop";
array[40] = @"to";
array[41] = @"No Video loaded";
array[42] = @"Camera";
array[43] = @"Range";
array[44] = @"All";
array[45] = @"Selected File(s)";
array[46] = @"Medium";
array[47] = @"Output Media-Bin";
array[48] = @"High";
array[49] = @"White Balance";
array[50] = @"Quality";
array[51] = @"For performing the video stabilization the video must be analyzed first.";
// Slot 52 repeats the English text of slot 46, but the two slots are kept apart because other
// languages need different words: Spanish uses "Medio" in slot 46 and "Media" in slot 52.
array[52] = @"Medium";
array[53] = @"Save project";
array[54] = @"Save Media-Bin";
array[55] = @"Low";
array[56] = @"Launch Defishr's Calibrator tool, used to create a new camera profile.";
// The longest English entry. It is built from \n breaks, and its embedded quotes are escaped with
// \"; turning it into an @ string would need each quote doubled as "" and the \n escapes rewritten
// as real line breaks.
array[57] = "Welcome to melveLia ProDrenalin!\n\nTo get started, drag one or more video files into this field or click \"Import Media\".\nTrim the video by dragging the blue IN and OUT markers to the desired points on the timeline.\n\nIf your media ...\n... contains Fish-Eye, select a Profile in the \"Fish-Eye Removal\" section above.\n... is shaky, check the \"Stabilize Video\" box (optional set \"Rolling-Shutter Correction\" to remove unwanted skew and wobble effects).\n... needs some color adjustment select a \"Video FX preset\" or fine-tune  in the \"Clip Adjustments\" tab.\n... is upside down or off-axis you can manually adjust with \"Virtual Camera Adjustment\".\n\nTo save your video click the Export tab, select format for export, quality level and click the \"Start Export\" button.\nIf your video needs some Denoise click the Export tab and see options \"Denoise-Filter\".";
array[58] = @"Files";
array[59] = @"Media Bin";
array[60] = @"Contrast";
array[61] = @"Rolling-Shutter Compensation";
array[62] = @"Information";
array[63] = @"Optimized Media";
array[64] = @"Click here to analyze the video";
array[65] = @"Upper Field First";
array[66] = @"Progressive";
array[67] = @"recommended";
array[68] = @"View Mode";
array[69] = @"Create Camera Profile";
array[70] = @"Open";
array[71] = @"Virtual Camera Adjustment";
array[72] = @"Saturation";
array[73] = @"Edit";
array[74] = @"smaller file size";
array[75] = @"Export Media";
array[76] = @"Duration";
array[77] = @"Video";
// Slot 78 repeats the English text of slot 55, yet German fills 55 with "Niedrig" and 78 with
// "Schwach", so neither slot can stand in for the other.
array[78] = @"Low";
array[79] = @"Project";
array[80] = @"Import Media files";
array[81] = @"View Result";
array[82] = @"Stabilization";
array[83] = @"Save";
array[84] = @"Fish-Eye Removal";
array[85] = @"Media file";
array[86] = @"Update available";
// Slot 87 is a multi-paragraph notice with \n breaks and \" quotes, like slots 25 and 57.
array[87] = "Due to the intensive rendering needed, \"Denoise Filter\" options are visible\nonly after Export. You can view the before and after result using the splitscreen\noption after the Export.\n\nHint:\nTo see the Denoising detail best, you should view the side-by-side splitscreen\nin largest size possible.";
array[88] = @"Import Media";
array[89] = @"View Optimized";
array[90] = @"Export";
array[91] = @"Start export";
array[92] = @"Export stabilized Media";
array[93] = @"Pan Shot Smoothing";
array[94] = @"par";
array[95] = @"Denoise Filter";
array[96] = @"Rotate 90° CW";
array[97] = @"Settings";
array[98] = @"Additional Correction";
array[99] = @"Export Files into another Directory";
// The number of seconds is written into the sentence of each language and not filled in from code,
// so changing it means editing all fourteen builders.
array[100] = @"Only 10 seconds of video may be exported in Demo Version.";
array[101] = @"Exporting Cancel";
array[102] = @"With activated Compare View this restriction does not apply.";

            // A new array comes back on each call; only the TextArray getter keeps one, in
            // mTextArray.
            return array;
        }

        /// <summary>
        /// German table, in the same index order as the English one. Inner quotation marks use the
        /// typographic „ and “ characters, which need no escaping even in verbatim strings.
        /// </summary>
        static string[] CreateTextArray_de()
        {
            string[] array = new string[103];

            // A regular literal because of the \r\n escape, as in the English slot 0.
            array[0] = "Notwendiger Audio/Video Codec ist nicht installiert.\r\nBitte OK klicken, um das empfohlene Codec-Paket zu installieren.";
array[1] = @"Medienablage öffnen";
array[2] = @"Versionsgeschichte";
array[3] = @"Start";
array[4] = "Medien im schwarzen Bereich ablegen oder\r\nhier Klicken, um Medien zu öffnen";
array[5] = @"Ausgeschaltet";
array[6] = @"Abbrechen";
array[7] = @"Vergleichsansicht";
array[8] = @"Die ausgewählten Stabilisierungs-Optionen erfordern eine erneute Analyse des Videos.";
array[9] = @"Sek.";
array[10] = @"Ok";
array[11] = @"Datei(en)";
array[12] = @"Löschen";
array[13] = @"f/s";
array[14] = @"größere Dateigröße";
array[15] = @"Video analysieren";
array[16] = @"Medienablage leeren";
array[17] = @"Original anzeigen";
array[18] = @"Installationsprogramm herunterladen";
array[19] = @"Import";
array[20] = @"Stark";
array[21] = @"Vertikal vergleichen";
array[22] = @"Helligkeit";
array[23] = @"Rotation um 90° gegen den Uhrzeigersinn";
array[24] = @"Armaturen";
// The German quotes „ and “ are ordinary characters, so this entry needs no \" escapes, only the
// \n breaks.
array[25] = "Defishr ist derzeit nicht installiert.\n\nDas Kalibrierungstool zur Erzeugung von Kameraprofilen ist eine Funktion\nvon melveLia Defishr.\n\nEmpfehlung:\nDefishr 20% günstiger kaufen!\nEinfach Rabattcode „prodrenalin20“ im Warenkorb des www.vendor-shop.example Shops eingeben.";
array[26] = @"rechenintensiv";
array[27] = @"Projekt öffnen";
array[28] = "Export fehlgeschlagen.\r\nBitte wenden sie sich an den Support.";
array[29] = @"Fehler";
array[30] = @"Unteres Halbbild zuerst";
array[31] = @"Datei";
array[32] = @"Video FX Vorlagen";
array[33] = @"Optimierte Medien exportieren";
array[34] = @"Einrichten";
array[35] = @"Alle gewählten Einträge der Medienablage exportieren.";
array[36] = @"Clip-Einstellungen";
array[37] = @"Video stabilisieren";
array[38] = @"Horizontal vergleichen";
array[39] = @"Stopp";
array[40] = @"bis";
array[41] = @"Kein Video geladen";
array[42] = @"Kamera";
array[43] = @"Bereich";
array[44] = @"Alle";
array[45] = @"Ausgewählte Datei(en)";
array[46] = @"Mittel";
array[47] = @"Ausgabe Medienablage";
array[48] = @"Hoch";
array[49] = @"Weißabgleich";
array[50] = @"Qualität";
array[51] = @"Zur Durchführung der Video-Stabilisierung muss das Video zuerst analysiert werden.";
array[52] = @"Mittel";
array[53] = @"Projekt sichern";
array[54] = @"Medienablage speichern";
// "Niedrig" in slot 55 and "Schwach" in slot 78 show why the two slots that read "Low" in English
// are kept separate.
array[55] = @"Niedrig";
array[56] = @"Startet Defishr's Kalibrierungstool zur Erstellung neuer Kameraprofile.";
// Mixes typographic quotes with one escaped \" quote; both end up as plain characters in the text.
array[57] = "Herzlich Willkommen zu melveLia ProDrenalin!\n\nZiehen Sie einfach ein Video/Bild in diesen Bereich oder klicken Sie auf „Medium importieren“.\nSetzen Sie Start und Endpunkt in der Zeitachse, indem Sie die blauen Marker entsprechend verschieben.\n\nFalls Ihre Medien ...\n... unerwünschte Fischaugeneffekte enthalten, wählen Sie einfach ein Kameraprofil unter „Fischauge-Entfernung“.\n... verwackelt sind, aktivieren Sie „Video stabilisieren“ (und evtl. „Rolling-Shutter Korrrektur“ zur Reduzierung von Wabbeln oder Verzerrungen).\n... Farb-/Kontrastkorrekturen benötigen, wählen Sie eine Einstellung unter „Video-FX-Vorlagen“. Detaileinstellungen unter „Clip-Einstellungen“.\n... „auf dem Kopf\" oder schräg aufgenommen wurden, korrigieren Sie die Lage unter „Virtuelle Kamera Anpassungen“.\n\nUm Ihr Video wieder abzuspeichern, wechseln Sie auf „Export“, wählen das gewünschte Format und klicken\nauf „Export startet“. Falls Ihr Video zusätzlich noch entrauscht werden soll, wählen Sie einen der „Rauschfilter“.";
array[58] = @"Dateien";
array[59] = @"Medienablage";
array[60] = @"Kontrast";
array[61] = @"Rolling-Shutter Korrektur";
array[62] = @"Information";
array[63] = @"Optimierte Medien";
array[64] = @"Klicken Sie hier, um das Video zu analysieren";
array[65] = @"Oberes Halbbild zuerst";
array[66] = @"Progressiv";
array[67] = @"empfohlen";
array[68] = @"Ansicht";
array[69] = @"Kameraprofil erzeugen";
array[70] = @"Öffnen";
array[71] = @"Virtuelle Kamera Anpassungen";
array[72] = @"Sättigung";
array[73] = @"Bearbeiten";
array[74] = @"kleinere Dateigröße";
array[75] = @"Medium exportieren";
array[76] = @"Laufzeit";
array[77] = @"Video";
// Slot 78, the second "Low" slot, worded differently from slot 55 in this language.
array[78] = @"Schwach";
array[79] = @"Projekt";
array[80] = @"Mediendateien importieren";
array[81] = @"Ergebnis anzeigen";
array[82] = @"Stabilisierung";
array[83] = @"Speichern";
array[84] = @"Fischauge-Entfernung";
array[85] = @"Mediendatei";
array[86] = @"Update verfügbar";
// Slot 87 is split into lines with \n at different points than in English, since each translation
// chooses its own line breaks.
array[87] = "Bitte beachten: Da der „Rauschfilter“ einen sehr hohen Rechenaufwand erfordern,\nerfolgt die Vorschau nicht im Programm sondern über den Export. Um den Vorher-/Nachher-Effekt\nbeurteilen zu können, aktivieren Sie eine Vergleichsansicht unter „Ansicht“.\n\nEmpfehlung:\nUm den Entrauschen-Effekt optimal zu beurteilen, sollten Sie die Vergleichsansicht später\nin der Wiedergabe in der größtmöglichen Darstellung (also 1:1) betrachten.";
array[88] = @"Medium importieren";
array[89] = @"Verbesserung anzeigen";
array[90] = @"Export";
array[91] = @"Export starten";
array[92] = @"Stabilisiertes Medium exportieren";
array[93] = @"Kameraschwenk glätten";
array[94] = @"par";
array[95] = @"Rauschfilter";
array[96] = @"Rotation um 90° im Uhrzeigersinn";
array[97] = @"Einstellungen";
array[98] = @"Erweiterte Korrekturen";
array[99] = @"Dateien in ein anders Verzeichnis exportieren";
array[100] = @"Die Demoversion kann maximal 10 Sekunden Video exportieren.";
array[101] = @"Exportierung abbrechen";
array[102] = @"Bei aktivierter Vergleichsansicht entfällt diese Einschränkung.";

            return array;
        }

        /// <summary>
        /// Spanish table, reached for any country code with language es. Same 103-slot layout as
        /// English.
        /// </summary>
        static string[] CreateTextArray_es()
        {
            string[] array = new string[103];

            // Two-line codec prompt, using a regular literal because of the \r\n escape.
            array[0] = "El códec de audio/vídeo requerido no está instalado.\r\nPor favor, haga clic en OK para instalar el paquete de códec recomendado.";
array[1] = @"Abrir biblioteca";
array[2] = @"Historial de versiones";
array[3] = @"Iniciar";
array[4] = "Arrastre el archivo hasta el área negra o\r\nhaga clic aquí para abrirlo";
array[5] = @"Desactivado";
array[6] = @"Cancelar";
array[7] = @"Vista de comparación";
array[8] = @"Las opciones de estabilización seleccionadas requieren un nuevo análisis del vídeo.";
array[9] = @"Seg.";
array[10] = @"Ok";
array[11] = @"Archivo(s)";
array[12] = @"Limpiar";
array[13] = @"f/s";
array[14] = @"tamaño de archivo mayor";
array[15] = @"Analizar vídeo";
array[16] = @"Vaciar la biblioteca";
array[17] = @"Visualizar video original";
array[18] = @"Actualizar nueva versión";
array[19] = @"Importar";
array[20] = @"Intenso";
array[21] = @"Comparación vertical";
array[22] = @"Brillo";
array[23] = @"Girar 90º a la izquierda";
array[24] = @"Panel";
array[25] = "Defishr no ha sido instalado.\n\nLa aplicación de Calibración usada para crear un perfil de cámara personalizado\nse vende independientemente como parte de melveLia Defishr.\n\nSugerencia:\nAhorre un 20% ahora en melveLia Defishr.\nIntroduzca el código de descuento \"prodrenalin20\" al finalizar su pedido\nen la tienda online www.vendor-shop.example";
array[26] = @"consumo intenso de los recursos informáticos";
array[27] = @"Abrir proyecto";
array[28] = "Error en la exportación.\r\nPor favor, póngase en contacto con el soporte técnico para obtener ayuda.";
array[29] = @"Error";
array[30] = @"Campo inferior primero";
array[31] = @"Archivo";
array[32] = @"Preajustes de efectos de vídeo";
array[33] = @"Exportar archivo multimedia optimizado";
array[34] = @"Configuración";
array[35] = @"Exportar los elementos seleccionados de la biblioteca.";
array[36] = @"Ajustes de clip";
array[37] = @"Estabilizar vídeo";
array[38] = @"Comparación horizontal";
array[39] = @"Stop";
array[40] = @"a";
array[41] = @"No hay videos cargados";
array[42] = @"Cámara";
array[43] = @"Intervalo";
array[44] = @"Todo";
array[45] = @"Archivo(s) seleccionado(s)";
// "Medio" in slot 46 against "Media" in slot 52 is a case where the two "Medium" slots need
// different words.
array[46] = @"Medio";
array[47] = @"Carpeta de salida";
array[48] = @"Alta";
array[49] = @"Balance de blancos";
array[50] = @"Calidad";
array[51] = @"Para realizar la estabilización de video, primero se tiene que analizar el video.";
array[52] = @"Media";
array[53] = @"Guardar proyecto";
array[54] = @"Guardar en la biblioteca";
array[55] = @"Baja";
array[56] = @"Inicie la herramienta Calibrador de Defishr, que se usa para crear un nuevo perfil de cámara.";
// Long welcome text with \n breaks and \"-escaped quotes; the parenthesized hints stay inside one
// literal.
array[57] = "¡Bienvenido a melveLia ProDrenalin!\n\nPara comenzar, arrastre uno o varios archivos de video aquí o haga clic en \"Importar archivo\".\nRecorte el video arrastrando los marcadores azules hasta los puntos deseados en la línea de tiempo.\n\nSi su archivo...\n... contiene ojo de pez (fisheye), seleccione el perfil \"Eliminar ojo de pez\" en las opciones de arriba.\n... contiene imágenes movidas, active la casilla \"Estabilizar video\" (opcionalmente, puede ajustar \"Corrección de ondulaciones-obturador\" para quitar los efectos de distorsión y temblor).\n... precisa un cierto ajuste de color, seleccione un \"Preajuste de efecto de video\" o un ajuste más preciso en la pestaña \"Ajustes de clip\".\n... está invertido o fuera del eje, puede ajustarlo manualmente con \"Ajuste de cámara virtual\".\n\nPara guardar el video, haga clic en la pestaña Exportar, seleccione un formato de exportación y un nivel de calidad y haga clic en el botón \"Iniciar exportación\".\nSi el video necesita una cierta eliminación de ruido, haga clic en la pestaña Exportar y consulte las opciones \"Filtro reducción de ruido\".";
array[58] = @"Archivos";
array[59] = @"Biblioteca";
array[60] = @"Contraste";
array[61] = @"Corrección del efecto rolling-shutter";
array[62] = @"Información";
array[63] = @"Archivo optimizado";
array[64] = @"Haga clic aquí para analizar el vídeo";
array[65] = @"Campo superior primero";
array[66] = @"Progresivo";
array[67] = @"recomendado";
array[68] = @"Modo de visualización";
array[69] = @"Crear perfil de cámara";
array[70] = @"Abrir";
array[71] = @"Ajuste de cámara virtual";
array[72] = @"Saturación";
array[73] = @"Editar";
array[74] = @"tamaño de archivo menor";
array[75] = @"Exportar archivo";
array[76] = @"Duración";
array[77] = @"Vídeo";
array[78] = @"Bajo";
array[79] = @"Proyecto";
array[80] = @"Importar archivos";
array[81] = @"Visualizar resultado";
array[82] = @"Estabilización";
array[83] = @"Guardar";
array[84] = @"Eliminación de ojo de pez";
array[85] = @"Archivo multimedia";
array[86] = @"Actualización disponible";
// The denoise notice spreads over seven \n-separated lines, a layout chosen by this translation
// alone.
array[87] = "Debido a la intensa renderización necesaria, las opciones de \"Filtro reducción de ruido\"\nsolo están visibles tras la exportación. Puede ver el resultado anterior y posterior con\nla opción de pantalla dividida una vez finalizada la exportación.\n\nSugerencia:\nPara ver mejor el detalle de eliminación de ruido, debe ver la pantalla dividida una\njunto a la otra con el mayor tamaño posible.";
array[88] = @"Importar archivo";
array[89] = @"Visualizar optimizado";
array[90] = @"Exportar";
array[91] = @"Iniciar exportación";
array[92] = @"Exportar archivos estabilizados";
array[93] = @"Suavizar panorámica";
array[94] = @"par";
array[95] = @"Filtro reducción de ruido";
array[96] = @"Girar 90º a la derecha";
array[97] = @"Ajustes";
array[98] = @"Corrección adicional";
array[99] = @"Exportar archivos a otro directorio";
array[100] = @"En la versión de prueba solo se pueden exportar 10 segundos de video.";
array[101] = @"Cancelar exportación";
array[102] = @"Si está activada la vista de comparación, esta restricción no se aplica.";

            // Returns the Spanish table to CreateTextArray, which returns it unchanged to the
            // TextArray getter for caching.
            return array;
        }

        /// <summary>
        /// Dutch table, reached for language nl with any country. Same index order as every other
        /// builder.
        /// </summary>
        static string[] CreateTextArray_nl()
        {
            string[] array = new string[103];

            // The \r\n escape splits the codec prompt into two lines, so this is a regular
            // literal.
            array[0] = "Vereiste audio/videocodec is niet geïnstalleerd\r\nKlik op OK om het aanbevolen codecpakket te installeren.";
array[1] = @"Mediaopslag openen";
array[2] = @"Versielogboek";
array[3] = @"Starten";
array[4] = "Plaats de media in het zwarte gebied of\r\nklik hier om de Media te openen";
array[5] = @"Uitgeschakeld";
array[6] = @"Afbreken";
array[7] = @"Weergave vergelijken";
array[8] = @"De gekozen stabilisatie-opties vereisen een nieuwe analyse van de video.";
array[9] = @"Sec.";
array[10] = @"Ok";
array[11] = @"Bestand(en)";
array[12] = @"Wissen";
array[13] = @"f/s";
array[14] = @"grotere bestandsgrootte";
array[15] = @"Video analyseren";
array[16] = @"Mediaopslag legen";
array[17] = @"Bron weergeven";
array[18] = @"Installer downloaden";
array[19] = @"Importeren";
array[20] = @"Sterk";
array[21] = @"Verticaal vergelijken";
array[22] = @"Helderheid";
array[23] = @"Draai 90° LD";
array[24] = @"Armaturen";
array[25] = "Defishr is nog niet geïnstalleerd.\n\nDe kalibratiefunctie voor het aanmaken van een aangepast cameraprofiel\nwordt afzonderlijk verkocht als een onderdeel van melveLia Defishr.\n\nTip:\nBespaar nu 20% op de aankoop van melveLia Defishr.\nVoer couponcode \"prodrenalin20\" in bij betaling in de webwinkel\nvan www.vendor-shop.example";
array[26] = @"rekenintensief";
array[27] = @"Project openen";
array[28] = "Export mislukt.\r\nNeem contact op met de klantenservice voor meer hulp.";
array[29] = @"Fout";
array[30] = @"Onderste veld eerst";
array[31] = @"Bestand";
array[32] = @"Video FX-voorkeurinstellingen";
array[33] = @"Geoptimaliseerde media exporteren";
array[34] = @"Installatie";
array[35] = @"Alle geselecteerde items van de mediaopslag exporteren.";
array[36] = @"Fragmentaanpassingen";
array[37] = @"Video stabiliseren";
array[38] = @"Horizontale vergelijking";
array[39] = @"Stoppen";
array[40] = @"tot";
array[41] = @"Geen video geladen";
array[42] = @"Camera";
array[43] = @"Bereik";
array[44] = @"alle";
array[45] = @"Geselecteerd(e) bestand(en)";
// Slot 46 reads "Medium" and slot 52 "Midden", another case where the paired slots differ.
array[46] = @"Medium";
array[47] = @"Uitvoer mediaopslag";
array[48] = @"Hoog";
array[49] = @"Witbalans";
array[50] = @"Kwaliteit";
array[51] = @"Voor het uitvoeren van de videostabilisatie, moet de video eerst geanalyseerd worden.";
array[52] = @"Midden";
array[53] = @"Project opslaan";
array[54] = @"Mediaopslag opslaan";
array[55] = @"Laag";
array[56] = @"Start de kalibratiefunctie van Defishr die gebruikt wordt om een nieuw cameraprofiel aan te maken.";
// The Dutch welcome text, built with \n breaks and \" quotes like the other tables' slot 57.
array[57] = "Welkom bij melveLia ProDrenalin!\n\nSleep om te beginnen een of meerdere videobestanden naar dit veld of klik op \"Media importeren\".\nSnijd de video bij door de blauwe IN en OUT-markeringen naar de gewenste punten op de tijdlijn te slepen.\n\nAls uw media ...\n... visoog bevatten, selecteert u een profiel in het bovenstaande gedeelte \"Visoog verwijderen\".\n... schokkerig ogen, schakelt u het selectievakje voor \"Video stabiliseren\" in (optionele instelling \"Rolling-Shuttercorrectie\" om ongewenste onregelmatige en trillende effecten te verwijderen).\n... kleurencorrectie vereisen, selecteert u \"Video FX-voorkeurinstelling\" of perfectioneert u ze op het tabblad \"Fragmentaanpassingen\".\n... ondersteboven of buiten de as staan, kunt u ze handmatig aanpassen met \"Virtuele camera-aanpassing\".\n\nOm uw video op te slaan, klikt u op het tabblad Exporteren, selecteert u de indeling voor exporteren en het kwaliteitsniveau en klikt u vervolgens op de knop \"Exporteren starten\".\nAls er ruis uit de video moet worden verwijderd, klikt u op het tabblad Exporteren en raadpleegt u de opties \"Filter ruisverwijdering\".";
array[58] = @"Files";
array[59] = @"Mediaopslag";
array[60] = @"Contrast";
array[61] = @"Rolling-Shutter compensatie";
array[62] = @"Informatie";
array[63] = @"Geoptimaliseerde media";
array[64] = @"Klik hier om de video te analyseren";
array[65] = @"Bovenste veld eerst";
array[66] = @"Progressief";
array[67] = @"aanbevolen";
array[68] = @"Weergavemodus";
array[69] = @"Cameraprofiel aanmaken";
array[70] = @"Open";
array[71] = @"Virtuele camera-aanpassing";
array[72] = @"Verzadiging";
array[73] = @"Bewerken";
array[74] = @"kleinere bestandsgrootte";
array[75] = @"Media exporteren";
array[76] = @"Duur";
array[77] = @"Video";
array[78] = @"Laag";
array[79] = @"Project";
array[80] = @"Mediabestanden importeren";
array[81] = @"Resultaat weergeven";
array[82] = @"Stabilisatie";
array[83] = @"Opslaan";
array[84] = @"Visoog verwijderen";
array[85] = @"Mediabestand";
array[86] = @"Update beschikbaar";
array[87] = "Als gevolg van intensieve renderingeisen zijn de opties voor \"Filter ruisverwijdering\"\nenkel zichtbaar na exporteren. U kunt enkel voor en na bekijken via de optie gesplitst\nscherm na Exporteren.\n\nTip:\nom de ruisverwijderingsdetails het best te zien, maakt u de naast elkaar getoonde\nschermen best zo groot mogelijk.";
array[88] = @"Import Media";
array[89] = @"Geoptimaliseerd weergeven";
array[90] = @"Exporteren";
array[91] = @"Export starten";
array[92] = @"Gestabiliseerde media exporteren";
array[93] = @"Het gladstrijken van panoramische beelden";
array[94] = @"par";
array[95] = @"Filter ruisverwijdering";
array[96] = @"Draai 90° RD";
array[97] = @"Instellingen";
array[98] = @"Aanvullende correctie";
array[99] = @"Bestanden naar een andere map exporteren";
array[100] = @"Slechts 10 seconden video kunnen geëxporteerd worden naar de demoversie.";
array[101] = @"Export annuleren";
array[102] = @"Als Weergave vergelijken is geactiveerd, is deze beperking niet van toepassing.";

            // Returns the Dutch table.
            return array;
        }

        /// <summary>
        /// Polish table, reached for language pl. Quotes inside the longer texts use the
        /// typographic „ and ” characters, so they need no escaping.
        /// </summary>
        static string[] CreateTextArray_pl()
        {
            string[] array = new string[103];

            array[0] = "Wymagany kodek audio/video nie jest zainstalowany.\r\nNaciśnij OK, aby zainstalować wymagany pakiet kodeków.";
array[1] = @"Otwórz kosz z mediami";
array[2] = @"Version History";
array[3] = @"Start";
array[4] = "Upuść media na czarny obszar\r\nlub kliknij tutaj, aby otworzyć media";
array[5] = @"Wyłączony";
array[6] = @"Anuluj";
array[7] = @"Porównaj widok";
array[8] = @"Wybrane opcje stabilizacji wymagają ponownej analizy pliku video.";
array[9] = @"Sek.";
array[10] = @"OK";
array[11] = @"Plik(i)";
array[12] = @"Wyczyść";
// The frame-rate fragment in slot 13 is "k/s" here; the slot exists so each language can write its
// own unit abbreviation.
array[13] = @"k/s";
array[14] = @"większy rozmiar pliku";
array[15] = @"Analizuj video";
array[16] = @"Opróżnij kosz z mediami";
array[17] = @"Zobacz źródło";
array[18] = @"Download Installer";
array[19] = @"Import";
array[20] = @"Mocny";
array[21] = @"Porównaj pionowo";
array[22] = @"Jasność";
array[23] = @"Obróć o 90° przeciwnie do ruchu wskazówek zegara";
array[24] = @"Struktury wewnętrzne";
// The coupon hint uses „ ” quotes and \n breaks; only the \n escapes require a regular literal.
array[25] = "Program Defishr nie jest obecnie zainstalowany.\n\nNarzędzie do kalibracji służące do tworzenia niestandardowego profilu kamery\njest sprzedawane osobno w ramach programu melveLia Defishr.\n\nWskazówka:\nKup program melveLia Defishr teraz o 20% taniej.\nWprowadź kod „prodrenalin20” podczas płatności za zakup w sklepie\ninternetowym www.vendor-shop.example";
array[26] = @"wymaga dużo mocy obliczeniowej";
array[27] = @"Otwórz projekt";
array[28] = "Eksport nie powiódł się.\r\nAby uzyskać pomoc, prosimy o kontakt z działem obsługi klienta.";
array[29] = @"Błąd";
array[30] = @"Dolne pole najpierw";
array[31] = @"Plik";
array[32] = @"Ustawienia efektów wideo";
array[33] = @"Eksport zoptymalizowanych multimediów";
array[34] = @"Instalacja";
array[35] = @"Eksportuj wszystkie wybrane elementy z kosza z mediami.";
array[36] = @"Korekty klipu";
array[37] = @"Stabilizuj wideo";
array[38] = @"Porównaj poziomo";
array[39] = @"Zatrzymaj";
array[40] = @"do";
array[41] = @"Nie załadowano pliku video";
array[42] = @"Kamera";
array[43] = @"Zasięg";
array[44] = @"Wszystkie";
array[45] = @"Wybrany(/-e) plik(-i)";
array[46] = @"Średni";
array[47] = @"Kosz mediów wyjściowych";
array[48] = @"Wysoka";
array[49] = @"Balans bieli";
array[50] = @"Jakość";
array[51] = @"Aby przeprowadzić stabilizację video, najpierw należy dokonać analizy video.";
array[52] = @"średnia";
array[53] = @"Zapisz projekt";
array[54] = @"Zapisz kosz z mediami";
array[55] = @"niska";
array[56] = @"Uruchom narzędzie Kalibrator programu Defishr służące do tworzenia nowego profilu kamery.";
// The Polish welcome text ends most list items with a semicolon; the punctuation is part of the
// text, and no code adds it.
array[57] = "melveLia ProDrenalin — zapraszamy!\n\nAby rozpocząć pracę, przeciągnij jeden lub więcej plików wideo na to pole lub kliknij przycisk „Importuj multimedia”.\nPrzytnij wideo, przeciągając niebieskie znaczniki POCZĄTEK i KONIEC do odpowiednich punktów na osi czasowej.\n\nJeżeli plik multimedialny...\n... zawiera efekt rybiego oka, wybierz profil w sekcji „Usuwanie efektu rybiego oka” powyżej;\n... zawiera drżący obraz, zaznacz pole wyboru „Stabilizuj wideo” (opcjonalnie ustaw „Korekcję efektu rolling shutter”, aby usunąć niepożądane efekty zakrzywienia i drżenia);\n... wymaga pewnej korekty kolorów, wybierz „Ustawienie efektów wideo” lub dokonaj precyzyjnej korekty na karcie „Korekty klipu”;\n... jest obrócony do góry nogami lub przesunięty względem osi, możesz skorygować go ręcznie przy użyciu funkcji „Wirtualna korekcja kamery”.\n\nAby zapisać plik wideo, kliknij kartę Eksport, wybierz format eksportu i poziom jakości, a następnie kliknij przycisk „Rozpocznij eksport”.\nJeżeli nagranie wideo wymaga odszumienia, kliknij kartę Eksport i wybierz opcje „Filtr odszumiający”.";
array[58] = @"Pliki";
array[59] = @"Kosz z mediami";
array[60] = @"Kontrast";
array[61] = @"Korekta rotacji przesłony";
array[62] = @"Informacje";
array[63] = @"Zoptymalizowane multimedia";
array[64] = @"Kliknij tutaj, aby zanalizować video";
array[65] = @"Górne pole najpierw";
array[66] = @"Progresywnie";
array[67] = @"zalecane";
array[68] = @"Zobacz tryb";
array[69] = @"Tworzenie profilu kamery";
array[70] = @"Otwórz";
array[71] = @"Wirtualna korekcja kamery";
array[72] = @"Nasycenie";
array[73] = @"Edycja";
array[74] = @"mniejszy rozmiar pliku";
array[75] = @"Eksportuj media";
array[76] = @"Czas trwania";
array[77] = @"Video";
array[78] = @"Niski";
array[79] = @"Projekt";
array[80] = @"Imporuj pliki multimedialne";
array[81] = @"Zobacz wynik";
array[82] = @"Stabilizacja";
array[83] = @"Zapisz";
array[84] = @"Usuwanie efektu rybiego oka";
array[85] = @"Plik multimedialny";
array[86] = @"Update available";
array[87] = "Ze względu na wymagane intensywne renderowanie opcje funkcji „Filtr odszumiający”\nsą widoczne dopiero po eksporcie. Wynik sprzed i po operacji można wyświetlić, korzystając\nz opcji podziału ekranu po eksporcie.\n\nWskazówka:\nAby jak najwyraźniej zobaczyć szczegóły odszumiania, podzielony ekran należy wyświetlić\nw jak największym rozmiarze.";
array[88] = @"Import Media";
array[89] = @"Wyświetl po optymalizacji";
array[90] = @"Eksport";
array[91] = @"Rozpocznij eksport";
array[92] = @"Eksportuj ustabilizowane media";
array[93] = @"Wygładzenie ujęć panning";
array[94] = @"par";
array[95] = @"Filtr odszumiający";
array[96] = @"Obróć o 90° zgodnie z ruchem wskazówek zegara";
array[97] = @"Ustawienia";
array[98] = @"Dodatkowa korekta";
array[99] = @"Eksportuj pliki do innego folderu";
array[100] = @"W wersji demo można eksportować tylko 10 sekundy pliku video.";
array[101] = @"Anuluj eksportowanie";
array[102] = @"To ograniczenie nie obowiązuje po aktywacji funkcji Widok porównania.";

            // Returns the Polish table.
            return array;
        }

        /// <summary>
        /// French table, reached for language fr. It uses « » guillemets for quoted names and the
        /// typographic apostrophe ’ in several verbatim entries.
        /// </summary>
        static string[] CreateTextArray_fr()
        {
            string[] array = new string[103];

            array[0] = "Codec audio/vidéo requis n’est pas installé.\r\nCliquez sur OK pour installer le codec package recommandé.";
array[1] = @"Ouvrir dossier médias";
array[2] = @"Historique des versions";
array[3] = @"Démarrer";
array[4] = "Déposez le média dans la section noire ou\r\ncliquez ici pour ouvrir le média";
array[5] = @"Désactivé";
array[6] = @"Annuler";
array[7] = @"Vue comparée";
array[8] = @"Les options de stabilisation choisies requièrent une nouvelle analyse de la vidéo.";
array[9] = @"Sec.";
array[10] = @"Ok";
array[11] = @"Fichier(s)";
array[12] = @"Supprimer";
// "i/s" is the French frame-rate fragment for slot 13.
array[13] = @"i/s";
array[14] = @"fichier de grande taille";
array[15] = @"Analyser vidéo";
array[16] = @"Supprimer dossier médias";
array[17] = @"Vue source";
array[18] = @"Télécharger le programme d'installation";
array[19] = @"Importer";
array[20] = @"Fort";
array[21] = @"Comparaison verticale";
array[22] = @"Luminosité";
array[23] = @"Tourner 90° sens anti-horaire";
array[24] = @"Instruments";
// Guillemets « » need no escaping; this entry uses a regular literal only because of its \n
// breaks.
array[25] = "Defishr n'est as actuellement installé.\n\nL'utilitaire Calibration utilisé pour créer un profil de caméra personnalisé est\nvendu séparément en tant que partie de melveLia Defishr.\n\nAstuce :\nÉconomisez 20 % dès maintenant sur melveLia Defishr.\nSaisissez le code de coupon « prodrenalin20 » lorsque vous passez à la caisse\nsur la boutique Web www.vendor-shop.example";
array[26] = @"calcul intensif";
array[27] = @"Ouvrir projet";
array[28] = "Export échoué.\r\nContactez le service clients pour plus d’aide.";
array[29] = @"Erreur";
array[30] = @"Champ inférieur d’abord";
array[31] = @"Fichier";
array[32] = @"Préréglages Video FX";
array[33] = @"Exporter le fichier multimédia optimisé";
array[34] = @"Paramétrage";
array[35] = @"Exporter tous les objets choisis du dossier médias.";
array[36] = @"Réglages du clip";
array[37] = @"Stabiliser la vidéo";
array[38] = @"Comparaison horizontale";
array[39] = @"Arrêter";
array[40] = @"à";
array[41] = @"Aucune vidéo chargée";
array[42] = @"Caméra";
array[43] = @"Zone";
array[44] = @"Tout";
array[45] = @"Fichier(s) choisi(s)";
array[46] = @"Moyen";
array[47] = @"Output dossier médias";
array[48] = @"Elevée";
array[49] = @"Balance des blancs";
array[50] = @"Qualité";
array[51] = @"Pour réaliser la stabilisation vidéo, il faut d’abord analyser la vidéo.";
array[52] = @"Moyenne";
array[53] = @"Enregistrer projet";
array[54] = @"Sauvegarder dossier médias";
array[55] = @"Faible";
array[56] = @"Lancez l'outil de calibrage de Defishr utilisé pour créer un nouveau profil de caméra.";
array[57] = "Bienvenue dans melveLia ProDrenalin !\n\nPour commencer, faites glisser un ou plusieurs fichiers vidéo dans ce champ ou cliquez sur « Importer des fichiers multimédias ».\nDécoupez la vidéo en faisant glisser les marqueurs DÉBUT et FIN sur les points de votre choix de la chronologie.\n\nSi votre fichier multimédia...\n... comporte de l'ultra grand angle, sélectionnez un profil dans la section « Suppresion de l'ultra grand angle » ci-dessus.\n... est tremblotant, cochez la case « Stabiliser la vidéo » (ensemble optionnel « Correction d'obturateur roulant » pour supprimer les effets d'inclinaison et d'oscillation).\n... nécessite un réglage des couleurs, sélectionnez « Préréglage Video FX » ou réglage fin dans l'onglet « Réglages du clip ».\n... est à l'envers ou désaxé, vous pouvez effectuer un réglage manuel à l'aide de « Réglage de caméra virtuelle ».\n\nPour enregistrer votre vidéo, cliquez sur l'onglet Exporter, sélectionnez le format d'exportation, le niveau de qualité et cliquez sur le bouton « Démarrer l'exportation ».\nSi vous souhaitez supprimer des parasites de votre vidéo, cliquez sur l'onglet Exporter et consultez les options « Filtre antiparasites ».";
array[58] = @"Fichiers";
array[59] = @"Dossier médias";
array[60] = @"Contraste";
array[61] = @"Correction rolling-shutter";
array[62] = @"Information";
array[63] = @"Fichier multimédia optimisé";
array[64] = @"Cliquez ici pour analyser la vidéo";
array[65] = @"Champ supérieur d’abord";
array[66] = @"Progressif";
array[67] = @"recommandé";
array[68] = @"Mode de vue";
array[69] = @"Créer un profil de caméra";
array[70] = @"Ouvrir";
array[71] = @"Réglage de caméra virtuelle";
array[72] = @"Saturation";
array[73] = @"Editer";
array[74] = @"taille de fichier plus petite";
array[75] = @"Exporter médias";
array[76] = @"Durée";
array[77] = @"Vidéo";
array[78] = @"Faible";
array[79] = @"Projet";
array[80] = @"Importer fichiers médias";
array[81] = @"Vue résultat";
array[82] = @"Stabilisation";
array[83] = @"Sauvegarder";
array[84] = @"Suppression de l'ultra grand angle";
array[85] = @"Fichier média";
array[86] = @"Mise à jour disponible";
array[87] = "Comme un rendu intense est nécessaire, les options de « Filtre antiparasites »\nne sont visibles qu'après l'exportation. Après l'exportation, vous pouvez voir\nle résultat avant et après à l'aide de l'option de division de l'écran.\n\nAstuce :\nAfin de mieux voir les détails de la suppression des parasites, vous devez afficher\nl'écran divisé côte à côte dans la grande taille possible.";
array[88] = @"Importer médias";
array[89] = @"Vue optimisée";
array[90] = @"Exporter";
array[91] = @"Début export";
array[92] = @"Exporter médias stabilisés";
array[93] = @"Corriger panoramique";
array[94] = @"par";
array[95] = @"Filtre antiparasites";
array[96] = @"Tourner 90° sens horaire";
array[97] = @"Paramètres";
array[98] = @"Correction additionnelle";
array[99] = @"Export de fichiers dans un autre répertoire";
array[100] = @"Seules 10 secondes de la vidéo peuvent être exportées dans la version démo.";
array[101] = @"Annuler export";
array[102] = @"Cette restriction ne s'applique pas à la Vue comparée.";

            // Returns the French table.
            return array;
        }

        /// <summary>
        /// Italian table, reached for language it. Several short entries are abbreviated, for
        /// example slot 59.
        /// </summary>
        static string[] CreateTextArray_it()
        {
            string[] array = new string[103];

            // Two-line codec prompt with a \r\n escape.
            array[0] = "I codec audio/video necessari non sono installati.\r\nClicca OK per installare il pacchetto di codec raccomandato.";
array[1] = @"Apri la cartella dei file multimed.";
array[2] = @"Cronologia versione";
array[3] = @"Avvio";
array[4] = "Trascina il file multimediale nell'area nera o\r\nclicca qui per aprirlo";
array[5] = @"Disabilitato";
array[6] = @"Annulla";
array[7] = @"Confronta vista";
array[8] = @"L'opzione di stabilizzazione scelta necessita di una nuova analisi del video.";
array[9] = @"Sec.";
array[10] = @"Ok";
array[11] = @"File(s)";
array[12] = @"Pulisci";
array[13] = @"f/s";
array[14] = @"dimensioni file maggiori";
array[15] = @"Analizza video";
array[16] = @"Cancella la cartella dei file multimed.";
array[17] = @"Vedi la sorgente";
array[18] = @"Scaricare programma di installazione";
array[19] = @"Importa";
array[20] = @"Forte";
array[21] = @"Confronto verticale";
array[22] = @"Luminosità";
array[23] = @"Ruota 90° in senso antiorario";
array[24] = @"Strumenti";
array[25] = "Defishr non è attualmente installato.\n\nIl servizio Calibration utilizzato per creare un profilo videocamera\npersonalizzato è venduto separatamente come parte di melveLia Defishr.\n\nIndicatore:\nrisparmia adesso il 20% su melveLia Defishr.\nDurante la verifica, inserire il codice \"prodrenalin20\" nel\nwebstore www.vendor-shop.example";
array[26] = @"tempi lunghi e numerose risorse del computer";
array[27] = @"Apri progetto";
array[28] = "Esportazione fallita.\r\nContattare il Supporto Clienti per ulteriore aiuto.";
array[29] = @"Errore";
array[30] = @"Campo inferiore prima";
array[31] = @"File";
array[32] = @"Preimp. FX video";
array[33] = @"Esporta media ottimizzato";
array[34] = @"Impostazioni";
array[35] = @"Esporta tutti gli elementi selezionati della cartella dei file multimed.";
array[36] = @"Regolazioni clip";
array[37] = @"Stabilizza video";
array[38] = @"Confronto orizzontale";
array[39] = @"Stop";
array[40] = @"a";
array[41] = @"Nessun video caricato";
array[42] = @"Telecamera";
array[43] = @"Gamma";
array[44] = @"Tutti";
array[45] = @"File/s selezionato/i";
array[46] = @"Medio";
array[47] = @"Cart file multimed elab";
array[48] = @"Alto";
array[49] = @"Bilanc. bianco";
array[50] = @"Qualità";
array[51] = @"Per eseguire la stabilizzazione il video deve essere prima analizzato.";
array[52] = @"Media";
array[53] = @"Salva progetto";
array[54] = @"Salva la cartella dei file multimed.";
array[55] = @"Scarso";
array[56] = @"Lanciare lo strumento Calibrator Defishr usato per creare un nuovo profilo videocamera.";
// The Italian welcome text, using \" quotes and \n breaks.
array[57] = "Benvenuto su melveLia ProDrenalin!\n\nPer iniziare, trascinare uno o più file video in questo campo oppure fare clic su \"Importa media\".\nRitagliare il video trascinando i marker IN e OUT in blu sui punti desiderati della timeline.\n\nSe il media ...\n... include FishEye, selezionare un profilo nella precedente sezione \"Rimozione FishEye\".\n... presenta immagini tremolanti, selezionare la casella \"Stabilizza video\" (impostazione opzionale su \"Coorezione rolling shutter\" per rimuovere unwanted effetti di distorsione e oscillazione indesiderato).\n... necessita di una regolazione del colore, selezionare \"Preimp. FX video\" oppure ottimizzare mediale la scheda \"Regolazioni clip\".\n... è capovolto oppure fuori asse, sarà possibile regolarlo manualmente con la funzione \"Regolazione videocamera virtuale\".\n\nPer salvare il video, fare clic sulla scheda Export, selezionare il formato di esportazione e fare clic sul pulsante \"Avvia esportazione\".\nSe il video necessita di una riduzione del rumore, fare clic sulla scheda Export e controllare le opzioni \"Filtro riduzione rumore\".";
array[58] = @"File";
array[59] = @"Cart multimed";
array[60] = @"Contrasto";
array[61] = @"Compensazione rolling-shutter";
array[62] = @"Informazioni";
array[63] = @"Media ottimizzato";
array[64] = @"Clicca qui per analizzare il video";
array[65] = @"Campo superiore prima";
array[66] = @"Progressivo";
array[67] = @"consigliato";
array[68] = @"Modalità vista";
array[69] = @"Crea profilo camera";
array[70] = @"Apri";
array[71] = @"Regolazione camera virtuale";
array[72] = @"Saturazione";
array[73] = @"Modifica";
array[74] = @"dimensioni file minori";
array[75] = @"Esporta file multimed.";
array[76] = @"Durata";
array[77] = @"Video";
array[78] = @"Basso";
array[79] = @"Progetto";
array[80] = @"Importa files multimed.";
array[81] = @"Vedi il risultato";
array[82] = @"Stabilizzazione";
array[83] = @"Salva";
array[84] = @"Rimozione FishEye";
array[85] = @"File multimediale";
array[86] = @"Aggiornamento disponibile";
array[87] = "Considerato il rendering intensivo necessario, le opzioni \"Filtro riduzione rumore\"\nsono visibili soltanto dopo l'esportazione. È possibile visualizzare il risultato precedente\ne quello successivo utilizzando l'opzione di divisione dello schermo dopo l'esportazione.\n\nIndicatore:\nper visualizzare in modo ottimale i dettagli della riduzione del rumore, è consgliabile\nscegliere la suddivisione dello schermo verticalmente.";
array[88] = @"Importa file multimediale";
array[89] = @"Vista ottimizzata";
array[90] = @"Esporta";
array[91] = @"Avvia esportazione";
array[92] = @"Esporta i file multimed. stabilizzati";
array[93] = @"Smorza ripresa panoramica";
array[94] = @"par";
array[95] = @"Filtro riduzione rumore";
array[96] = @"Ruota 90° in senso orario";
array[97] = @"Impostazioni";
array[98] = @"Correzione addizionale";
array[99] = @"Esporta i files in un altro percorso";
array[100] = @"Nella versione Demo possono essere esportati solo 10 secondi di video.";
array[101] = @"Annullamento esportazione";
array[102] = @"Se la vista in modalità confronto è attivata, questa restrizione non si applica.";

            // Returns the Italian table.
            return array;
        }

        /// <summary>
        /// European Portuguese table, reached for language pt when the country is not BR, for
        /// example "ptPT"; the Brazilian pair is caught earlier by the ptbr test.
        /// </summary>
        static string[] CreateTextArray_pt()
        {
            string[] array = new string[103];

            // A regular literal because it contains the \r\n escape.
            array[0] = "O vídeo/áudio codec pretendido não está instalado.\r\nPor favor clique OK para instalar o codec pack recomendado.";
array[1] = @"Abrir Pasta Multimédia";
array[2] = @"Histórico de Versão";
array[3] = @"Começar";
array[4] = "Soltar Multimédia na zona negra ou\r\nclicar aqui para abrir Multimédia";
array[5] = @"Desativado";
array[6] = @"Cancelar";
array[7] = @"Comparar Vista";
array[8] = @"A opção de estabilização escolhida exige uma reanálise do vídeo.";
array[9] = @"Seg.";
array[10] = @"OK";
array[11] = @"Ficheiro(s)";
array[12] = @"Limpar";
array[13] = @"f/s";
array[14] = @"tamanho de ficheiro maior";
array[15] = @"Analisar Vídeo";
array[16] = @"Limpar pasta multimédia";
array[17] = @"Ver Fonte";
array[18] = @"Transferir Instalador";
array[19] = @"Importar";
array[20] = @"Forte";
array[21] = @"Comparação Vertical";
array[22] = @"Brilho";
array[23] = @"Rodar 90° CCW";
array[24] = @"Armações";
array[25] = "O Defishr não se encontra instalado.\n\nO utilitário de Calibração utilizado para criar um perfil de câmara personalizado\né vendido separadamente como parte do melveLia Defishr.\n\nSugestão:\nPoupe 20% agora no melveLia Defishr.\nIntroduza o código promocional \"prodrenalin20\" durante a compra na loja\nvirtual www.vendor-shop.example";
array[26] = @"computação intensiva";
array[27] = @"Abrir projecto";
array[28] = "A exportação falhou.\r\nPor favor, contacte o apoio ao cliente para obter ajuda.";
array[29] = @"Erro";
array[30] = @"Campo inferior primeiro";
array[31] = @"Ficheiro";
array[32] = @"Predefinições de Video FX";
array[33] = @"Exportar Conteúdo Multimédia Otimizado";
array[34] = @"Configurações";
array[35] = @"Exportar todos itens seleccionados na Pasta Multimédia.";
array[36] = @"Ajustes do Clipe";
array[37] = @"Estabilizar Vídeo";
array[38] = @"Comparação Horizontal";
array[39] = @"Parar";
array[40] = @"para";
array[41] = @"Nenhum vídeo carregado";
array[42] = @"Câmer";
array[43] = @"Variação";
array[44] = @"Todos";
array[45] = @"Ficheiro(s) seleccionado(s)";
array[46] = @"Médio";
array[47] = @"Saída de Ficheiros Multimédia";
array[48] = @"Alto";
array[49] = @"Equilíbrio de brancos";
array[50] = @"Qualidade";
array[51] = @"Para realizar a estabilização do vídeo, o vídeo deverá ser primeiro analisado.";
array[52] = @"Médio";
array[53] = @"Gravar projecto";
array[54] = @"Gravar Pasta Multimédia";
array[55] = @"Baixo";
array[56] = @"Iniciar a ferramenta de Calibração do Defishr, utilizada para criar um novo perfil de câmara.";
// Long welcome text built with \n breaks and \"-escaped quotes.
array[57] = "Bem-vindo ao melveLia ProDrenalin!\n\nPara começar, arraste um ou mais ficheiros de vídeo para este campo ou clique em \"Importar Multimédia\".\nRecorte o vídeo arrastando os marcadores azuis ENTRADA e SAÍDA para os pontos pretendidos na linha de tempo.\n\nSe o seu conteúdo multimédia ...\n... contiver Olho de peixe, selecione um Perfil na secção \"Remoção de Olho de peixe\" abaixo.\n... estiver tremido, assinale a caixa de verificação \"Estabilizar Vídeo\" (opcionalmente defina \"Correção Rolling-Shutter (Rotação do obturador)\" para remover efeitos indesejados de inclinação e vibração).\n... necessitar de algum ajuste de cor, selecione uma \"Predefinições de Video FX\" ou ajuste de forma precisa no separador \"Ajustes do clipe\".\n... estiver ao contrário ou fora do eixo, pode ajustá-lo manualmente com o \"Ajuste virtual da câmara\".\n\nPara guardar o seu vídeo, clique no separador Exportar, selecione o formato a exportar, o nível de qualidade e clique no botão \"Iniciar exportação\".\nSe o seu vídeo necessitar de remoção de ruído, clique no separador Exportar e consulte as opções \"Filtro remoção ruído\".";
array[58] = @"Ficheiros";
array[59] = @"Pasta Multimédia";
array[60] = @"Contraste";
array[61] = @"Compensação do obturador de rolamento";
array[62] = @"Informação";
array[63] = @"Conteúdo Multimédia Otimizado";
array[64] = @"Clique aqui para analisar o vídeo";
array[65] = @"Campo superior primeiro";
array[66] = @"Progressivo";
array[67] = @"recomendado";
array[68] = @"Ver Modo";
array[69] = @"Criar perfil da câmara";
array[70] = @"Abrir";
array[71] = @"Ajuste virtual da câmara";
array[72] = @"Saturação";
array[73] = @"Editar";
array[74] = @"tamanho de ficheiro menor";
array[75] = @"Exportar Ficheiro Multimédia";
array[76] = @"Duração";
array[77] = @"Vídeo";
array[78] = @"Baixo";
array[79] = @"Projecto";
array[80] = @"Importar Ficheiros Multimédia";
array[81] = @"Ver Resultado";
array[82] = @"Estabilização";
array[83] = @"Guardar";
array[84] = @"Remoção de Olho de peixe";
array[85] = @"Ficheiro Multimédia";
array[86] = @"Atualização disponível";
array[87] = "Devido à intensiva renderização necessária, as opções do \"Filtro de remoção de ruído\"\napenas estão visíveis após Exportar. Pode visualizar o resultado anterior e posterior\nutilizando a opção de divisão de ecrã após Exportar.\n\nSugestão:\nPara visualizar melhor o detalhe da remoção de ruído, deve visualizar o ecrã dividido\nlado a lado no maior tamanho possível.";
array[88] = @"Importar Ficheiro Multimédia";
array[89] = @"Visualizar otimizado";
array[90] = @"Exportar";
array[91] = @"Começar a Exportar";
array[92] = @"Exportar Ficheiro Multimédia estabilizado";
array[93] = @"Suavização de captura panorâmica";
array[94] = @"par";
array[95] = @"Filtro de remoção de ruído";
array[96] = @"Rodar 90° CW";
array[97] = @"Definições";
array[98] = @"Correcção Adicional";
array[99] = @"Exportar Ficheiros para outro Directório";
array[100] = @"Apenas 10 segundos de vídeo podem ser exportados na versão Demo.";
array[101] = @"Cancelar Exportação";
array[102] = @"Com a Comparação de Vista, esta restrição não se aplica.";

            // Returns the Portuguese table.
            return array;
        }

        /// <summary>
        /// Japanese table, reached for language ja with any country. A few slots keep Latin-script
        /// terms, such as the media bin names.
        /// </summary>
        static string[] CreateTextArray_ja()
        {
            string[] array = new string[103];

            // The full-width Japanese punctuation is ordinary text; the line break still comes
            // from the \r\n escape.
            array[0] = "必要なオーディオ/ビデオコーデックがインストールされていません。\r\nOKをクリックし、推奨コーデックパッケージをインストールしてください。";
array[1] = @"Media-Binを開く";
array[2] = @"バージョン履歴";
array[3] = @"開始";
array[4] = "メディアを黒いエリアにドロップまたは\r\nここをクリックしてメディアを開く";
array[5] = @"無効";
array[6] = @"キャンセル";
array[7] = @"比較表示";
array[8] = @"選択されたスタビライズオプションはビデオの再解析が必要です。";
array[9] = @"秒";
array[10] = @"OK";
array[11] = @"ファイル";
array[12] = @"クリア";
array[13] = @"f/s";
array[14] = @"大きなファイルサイズ";
array[15] = @"ビデオを解析";
array[16] = @"Media-Binをクリア";
array[17] = @"オリジナル表示";
array[18] = @"インストーラ－のダウンロード";
array[19] = @"インポート";
array[20] = @"強";
array[21] = @"縦に比較";
array[22] = @"明るさ";
array[23] = @"反時計回りに 90°回転";
array[24] = @"メーター";
array[25] = "Defishrは現在インストールされていません。\n\nカスタムカメラプロファイル作成のためのキャリブレーションユーティリティは、melveLia Defishrの一部として別売です。\n\nヒント:\nmelveLia Defishrが今なら20%OFF。\nwww.vendor-shop.example ウェブストアにて購入の際、クーポンコード欄にprodrenalin20と入力してください。";
array[26] = @"計算集約型";
array[27] = @"プロジェクトを開く";
array[28] = "エクスポートに失敗しました。\r\nカスタマーサポートへご連絡ください。";
array[29] = @"エラー";
array[30] = @"ボトムフィールド優先";
array[31] = @"ファイル";
array[32] = @"Video FXプリセット";
array[33] = @"最適化したメディアのエクスポート";
array[34] = @"セットアップ";
array[35] = @"Media-Binで選択された全ての項目をエクスポート";
array[36] = @"クリップの調節";
array[37] = @"ビデオをスタビライズ";
array[38] = @"上下に比較";
array[39] = @"停止";
// The range separator in slot 40 is the wave dash "～" here, "to" in English and "-" in Korean;
// each language writes its own joining word in this slot.
array[40] = @"～";
array[41] = @"ビデオが読み込まれていません";
array[42] = @"カメラ";
array[43] = @"範囲";
array[44] = @"すべて";
array[45] = @"選択されたファイル";
array[46] = @"中";
array[47] = @"Media-Binを出力";
array[48] = @"高品質";
array[49] = @"ホワイトバランス";
array[50] = @"品質";
array[51] = @"ビデオのスタビライズを行うには、最初に解析が必要です。";
array[52] = @"標準";
array[53] = @"プロジェクトを保存";
array[54] = @"Media-Binを保存";
array[55] = @"低品質";
array[56] = @"Defishrのキャリブレーターツールを起動し、新しいカメラプロファイルを作成してください。";
// The Japanese welcome text mixes the full-width "！" with ASCII \" quotes; only the quotes and the
// \n breaks need escapes.
array[57] = "melveLia ProDrenalinへようこそ！\n\nまずはじめに、1個以上のビデオファイルをフィールドにドラッグ、または\"インポートメディア\"をクリックしてください。\nタイムライン上のご希望のポイントに青いINとOUTマークをドラッグしてビデオをトリムしてください。\n\nもしあなたのメディアが...\n...フィッシュアイ効果を含んでいたら、\"フィッシュアイ除去\"セクションのプロファイルを選択してください。\n...揺れていたら、\"ビデオをスタビライズ\"をクリックしてください。（オプションの\"ローリングシャッター補正\"で不要なゆがみや揺れを除去できます）\n...少し色の調節が必要なら、\"Video FXプリセット\"を選択、または\"クリップの調節\"タブで微調整できます。\n...逆さまだったり軸がずれていたら、\"バーチャルカメラ調節\"を使って手動で調節できます。\n\nビデオを保存するには、エクスポートタブをクリック、出力フォーマット、品質レベルを選択、そして\"エクスポート開始\"ボタンをクリックします。\nもしノイズ除去が必要な場合は、エクスポートタブをクリックし\"ノイズ除去フィルター\"オプションを見てください。";
array[58] = @"ファイル";
array[59] = @"Media Bin";
array[60] = @"コントラスト";
array[61] = @"ローリングシャッター補正";
array[62] = @"インフォメーション";
array[63] = @"最適化したメディア";
array[64] = @"ここをクリックしてビデオを解析";
array[65] = @"トップフィールド優先";
array[66] = @"プログレッシブ";
array[67] = @"推奨";
array[68] = @"表示モード";
array[69] = @"カメラプロファイルの作成";
array[70] = @"開く";
array[71] = @"バーチャルカメラ調節";
array[72] = @"彩度";
array[73] = @"編集";
array[74] = @"小さいファイルサイズ";
array[75] = @"メディアをエクスポート";
array[76] = @"長さ";
array[77] = @"ビデオ";
array[78] = @"低";
array[79] = @"プロジェクト";
array[80] = @"メディアファイルをインポート";
array[81] = @"結果表示";
array[82] = @"スタビライズ";
array[83] = @"保存";
array[84] = @"フィッシュアイ歪み除去";
array[85] = @"メディアファイル";
array[86] = @"アップデート可能";
array[87] = "Due to the intensive rendering needed, \"ノイズ除去フィルター\"オプションはエクスポートした後でのみご覧いただけます。\n出力後、分割表示オプションを使えば結果のビフォーアフターが確認できます。\n\nヒント:\nノイズ除去の効果を確認するためには、できるだけ大きな横並び分割表示でみることが1番です。";
array[88] = @"メディアをインポート";
array[89] = @"最適化の表示";
array[90] = @"エクスポート";
array[91] = @"出力を開始";
array[92] = @"スタビライズしたメディアのエクスポート";
array[93] = @"パンショット補正";
array[94] = @"par";
array[95] = @"ノイズ除去フィルター";
array[96] = @"時計回りに 90°回転";
array[97] = @"設定";
array[98] = @"追加の補正";
array[99] = @"他のディレクトリにファイルをエクスポートする";
array[100] = @"デモバージョンではビデオは10秒だけエクスポートされます。";
array[101] = @"エクスポートをキャンセル";
array[102] = @"アクティベートされた比較ビューでは、この制限は表示されません。";

            // Returns the Japanese table.
            return array;
        }

        /// <summary>
        /// Simplified Chinese table. CreateTextArray reaches it for zh with CN and also for zh with
        /// any country other than TW.
        /// </summary>
        static string[] CreateTextArray_zhcn()
        {
            string[] array = new string[103];

            // The quotes here are the full-width “ ” characters, so no escaping is needed; the
            // regular literal is only for \r\n.
            array[0] = "未安装所需的音频/视频解码器。\r\n请单击“确定”安装推荐的解码包。";
array[1] = @"打开媒体库";
array[2] = @"版本历史";
array[3] = @"开始";
array[4] = "将媒体拖至黑色区域或\r\n单击此处打开媒体";
array[5] = @"禁用";
array[6] = @"取消";
array[7] = @"对比视图";
array[8] = @"所选稳定选项需要对视频进行重新分析。";
array[9] = @"秒";
array[10] = @"确定";
array[11] = @"文件";
array[12] = @"清除";
// Slot 13 gives the frame-rate unit in Chinese characters, not an abbreviation.
array[13] = @"帧/秒";
array[14] = @"较大的文件";
array[15] = @"分析视频";
array[16] = @"清理媒体库";
array[17] = @"查看源视频";
array[18] = @"下载安装程序";
array[19] = @"导入";
array[20] = @"强";
array[21] = @"垂直对比";
array[22] = @"亮度";
array[23] = @"逆时针旋转90°";
array[24] = @"电枢";
array[25] = "当前未安装 Defishr。\n\n用于创建相机自定义配置文件的校准工具作为\nmelveLia Defishr 的一部分单独销售。\n\n提示：\n使用 melveLia Defishr 可节省 20%。\n在 www.vendor-shop.example 网店付款时输入优惠券号码 prodrenalin20 。";
array[26] = @"计算密集型";
array[27] = @"打开项目";
array[28] = "导出失败。\r\n请联系客户支持获取更多帮助。";
array[29] = @"错误";
array[30] = @"下场优先";
array[31] = @"文件";
array[32] = @"视频 FX 预设";
array[33] = @"导出已优化媒体";
array[34] = @"设置";
array[35] = @"导出所有所选媒体库项目";
array[36] = @"剪辑调整";
array[37] = @"稳定视频";
array[38] = @"水平对比";
array[39] = @"停止";
array[40] = @"至";
array[41] = @"未加载视频";
array[42] = @"相机";
array[43] = @"范围";
array[44] = @"所有";
array[45] = @"所选文件";
array[46] = @"中";
array[47] = @"输出媒体库";
array[48] = @"高";
array[49] = @"白平衡";
array[50] = @"质量";
array[51] = @"为实现视频稳定，必须先对视频进行分析。";
array[52] = @"中";
array[53] = @"保存项目";
array[54] = @"保存媒体库";
array[55] = @"低";
array[56] = @"启动 Defishr 校准工具，用于创建新的相机配置文件。";
array[57] = "欢迎使用 melveLia ProDrenalin！\n\n首先，将一个或多个视频文件拖入此区域中，或单击“导入媒体”。\n拖动时间轴上的蓝色 IN 和 OUT 标记到所需的点以剪辑视频。\n\n如果您的媒体...\n... 包含鱼眼镜头，在上方的“鱼眼镜头去除”部分选择一个配置文件。\n... 出现摇晃的状况，选择“稳定视频”框（可选择设置“滚动快门校正”以消除不必要的歪斜和摇晃效果）。\n... 需要色彩调整，在“剪辑调整”选项卡中选择“视频 FX 预设”或微调。\n... 出现倒置或离轴，可使用“虚拟相机调整”进行手动调整。\n\n要保存视频，请单击“导出”选项卡，选择导出格式、质量标准，并单击“开始导出”按钮。\n如果您的视频需要进行降噪处理，请单击“导出”选项卡并选择“降噪过滤器”选项。";
array[58] = @"文件";
array[59] = @"媒体库";
array[60] = @"对比度";
array[61] = @"滚动快门补偿";
array[62] = @"信息";
array[63] = @"优化媒体";
array[64] = @"单击此处分析视频";
array[65] = @"上场优先";
array[66] = @"逐行扫描";
array[67] = @"建议";
array[68] = @"视图模式";
array[69] = @"创建相机配置文件";
array[70] = @"打开";
array[71] = @"虚拟相机调整";
array[72] = @"饱和度";
array[73] = @"编辑";
array[74] = @"较小的文件";
array[75] = @"导出媒体";
array[76] = @"时长";
array[77] = @"视频";
array[78] = @"低";
array[79] = @"项目";
array[80] = @"导入媒体文件";
array[81] = @"查看结果";
array[82] = @"稳定";
array[83] = @"保存";
array[84] = @"鱼眼镜头去除";
array[85] = @"媒体文件";
array[86] = @"有可用更新";
array[87] = "由于需要密集渲染，只有在导出后才能看到“降噪过滤器”选项。\n您可在导出后使用分屏选项查看前后效果。\n\n提示：\n要最佳地看到降噪细节效果，应使用尽可能最大尺寸查看并排分屏图。";
array[88] = @"导入媒体";
array[89] = @"查看优化视频";
array[90] = @"导出";
array[91] = @"开始导出";
array[92] = @"导出稳定媒体";
array[93] = @"摇摄平滑";
// Slot 94 is translated in full here, while most other tables keep the short "par".
array[94] = @"像素宽高比";
array[95] = @"降噪过滤器";
array[96] = @"顺时针旋转90°";
array[97] = @"设置";
array[98] = @"其他校正";
array[99] = @"将文件导出至另一目录";
// The seconds value is written into each translation, so each language's sentence must be edited
// on its own.
array[100] = @"在演示版中只能导出两秒的视频。";
array[101] = @"导出取消";
array[102] = @"“比较视图”激活时，不受此限制。";

            // Returns the simplified Chinese table.
            return array;
        }

        /// <summary>
        /// Traditional Chinese table, reached only for the exact pair zh and TW. Quoted interface
        /// names use square brackets instead of quotes, so the longer texts need no \" escapes.
        /// </summary>
        static string[] CreateTextArray_zhtw()
        {
            string[] array = new string[103];

            // The \r\n escape splits the prompt; the brackets around the button name are plain
            // characters.
            array[0] = "未安裝所需的音訊/視訊解碼器。\r\n請按一下 [確定]，安裝建議的解碼器套件。";
array[1] = @"開啟媒體匣";
array[2] = @"版本歷程記錄";
array[3] = @"開始";
array[4] = "將媒體放入黑色區域，或是\r\n按一下此處以開啟媒體";
array[5] = @"已停用";
array[6] = @"取消";
array[7] = @"比較檢視";
array[8] = @"選擇的穩定選項需要重新分析視訊。";
array[9] = @"秒";
array[10] = @"確定";
array[11] = @"檔案";
array[12] = @"清除";
array[13] = @"f/s";
array[14] = @"較大的檔案";
array[15] = @"分析視訊";
array[16] = @"清除媒體匣";
array[17] = @"檢視來源";
array[18] = @"下載安裝程式";
array[19] = @"匯入";
array[20] = @"強";
array[21] = @"垂直比較";
array[22] = @"亮度";
array[23] = @"逆時針旋轉 90°";
array[24] = @"儀表板";
array[25] = "目前並未安裝 Defishr。\n\n用以建立自訂相機設定檔的校正公用程式，是\n當成 melveLia Defishr 個別銷售。\n\n提示：\n在 vendor-shop.example 網路商店結帳時，輸入優待券代碼 prodrenalin20 。\n購買 melveLia Defishr，可立即省下 20%。";
array[26] = @"需要大量運算";
array[27] = @"開啟專案";
array[28] = "匯出失敗。\r\n請聯絡客戶支援部門，尋求進一步協助。";
array[29] = @"錯誤";
array[30] = @"較低的欄位優先";
array[31] = @"檔案";
array[32] = @"Video FX 預設效果";
array[33] = @"匯出最佳化的媒體";
array[34] = @"設定";
array[35] = @"匯出所有選取的媒體匣項目";
array[36] = @"調整片段";
array[37] = @"使視訊穩定";
array[38] = @"水平比較";
array[39] = @"停止";
array[40] = @"至";
array[41] = @"未載入任何視訊";
array[42] = @"相機";
array[43] = @"範圍";
array[44] = @"全部";
array[45] = @"選取的檔案";
array[46] = @"中";
array[47] = @"輸出媒體匣";
array[48] = @"高";
array[49] = @"白平衡";
array[50] = @"品質";
array[51] = @"必須先分析視訊，才能執行視訊穩定功能。";
array[52] = @"中";
array[53] = @"儲存專案";
array[54] = @"儲存媒體匣";
array[55] = @"低";
array[56] = @"啟動 Defishr 的校正工具，用以建立新的相機設定檔。";
// The welcome text marks interface names with [ ] brackets, so \n is the only escape it contains.
array[57] = "歡迎使用 melveLia ProDrenalin！\n\n將一或多個視訊檔案拖曳到此欄位，或按一下 [匯入媒體]，即可開始使用。\n在時間軸上將藍色的 [開始] 與 [結束] 標記拖曳到想要的點，即可修剪視訊。\n\n如果媒體...\n... 含有魚眼效果，請在上面的 [移除魚眼效果] 區段中選取設定檔。\n... 晃動不已，請核取 [使視訊穩定] 方塊 (選擇性設定 [修正滾動快門]，移除不想要的扭曲和搖晃效果)。\n... 需要調整一些色彩，請選取 [Video FX 預設效果]，或在 [調整片段] 索引標籤中微調。\n... 上下顛倒或是離軸，您可以使用 [調整虛擬相機] 加以手動調整。\n\n若要儲存視訊，請按一下 [匯出] 索引標籤，選取匯出的格式、品質等級，然後按一下 [開始匯出] 按鈕。\n如果視訊需要去雜訊，請按一下 [匯出] 索引標籤，然後查看 [去雜訊篩選] 選項。";
array[58] = @"檔案";
array[59] = @"媒體匣";
array[60] = @"對比";
array[61] = @"滾動快門補償";
array[62] = @"資訊";
array[63] = @"最佳化的媒體";
array[64] = @"按一下此處以分析視訊";
array[65] = @"較高的欄位優先";
array[66] = @"漸進式";
array[67] = @"建議使用";
array[68] = @"檢視模式";
array[69] = @"建立相機設定檔";
array[70] = @"開啟";
array[71] = @"調整虛擬相機";
array[72] = @"飽和度";
array[73] = @"編輯";
array[74] = @"較小的檔案";
array[75] = @"匯出媒體";
array[76] = @"時間長度";
array[77] = @"視訊";
array[78] = @"低";
array[79] = @"專案";
array[80] = @"匯入媒體檔案";
array[81] = @"檢視結果";
array[82] = @"穩定處理";
array[83] = @"儲存";
array[84] = @"移除魚眼效果";
array[85] = @"媒體檔案";
array[86] = @"可用更新";
array[87] = "由於進行轉譯需要大量資源，所以只有在匯出之後，才會看見 [去雜訊篩選] 選項。\n您可以在匯出之後，使用分割畫面選項檢視前後的結果。\n\n提示：\n您應該儘可能以最大的螢幕來檢視分割畫面，如此最能詳細查看去雜訊的結果。";
array[88] = @"匯入媒體";
array[89] = @"最佳化檢視";
array[90] = @"匯出";
array[91] = @"開始匯出";
array[92] = @"匯出已穩定的媒體";
array[93] = @"平移拍攝平滑處理";
array[94] = @"par";
array[95] = @"去雜訊篩選";
array[96] = @"順時針旋轉 90°";
array[97] = @"設定";
array[98] = @"其他修正";
array[99] = @"將檔案匯出至另一目錄";
array[100] = @"使用示範版只能匯出 10 秒的視訊。";
array[101] = @"取消匯出";
array[102] = @"[比較檢視] 處於啟用時，此限制並不適用。";

            // Returns the traditional Chinese table.
            return array;
        }

        /// <summary>
        /// Korean table, reached for ko with KR and for ko with any other country, through the
        /// language-only branch.
        /// </summary>
        static string[] CreateTextArray_kokr()
        {
            string[] array = new string[103];

            // Korean text with a \r\n break; the single quotes around the button name need no
            // escape.
            array[0] = "필요한 오디오/비디오 코덱이 설치되지 않았습니다.\r\n권장 코덱 패키지를 설치하려면 '확인'을 클릭하십시오.";
array[1] = @"미디어-빈 열기";
array[2] = @"버전 기록";
array[3] = @"시작";
array[4] = "미디어를 검정색 영역에 놓거나\r\n여기를 클릭해서 미디어를 여십시오.";
array[5] = @"비활성화됨";
array[6] = @"취소";
array[7] = @"비교 보기";
array[8] = @"선택한 손떨림 보정 옵션을 사용하려면 비디오를 다시 분석해야 합니다.";
array[9] = @"초";
array[10] = @"확인";
array[11] = @"파일";
array[12] = @"지우기";
array[13] = @"f/s";
array[14] = @"더 큰 파일 크기";
array[15] = @"비디오 분석";
array[16] = @"미디어-빈 삭제";
array[17] = @"소스 보기";
array[18] = @"다운로드 설치 관리자";
array[19] = @"가져오기";
array[20] = @"강하게";
array[21] = @"수직 비교";
array[22] = @"밝기";
array[23] = @"시계 반대 방향으로 90° 회전";
array[24] = @"아마추어";
array[25] = "Defishr이 현재 설치되어 있지 않습니다.\n\n사용자 지정 카메라 프로파일을 만드는 데 사용된 보정 유틸리티는\nmelveLia Defishr의 일부로 별도 판매됩니다.\n\n힌트:\n지금 melveLia Defishr를 20% 할인된 가격으로 구입할 수 있습니다.\nwww.vendor-shop.example webstore에서 결제 시 prodrenalin20 쿠폰 코드를 입력하십시오.";
array[26] = @"연산 집약";
array[27] = @"프로젝트 열기";
array[28] = "내보내기가 실패했습니다.\r\n자세한 도움을 받으려면 고객 지원 센터로 문의하십시오.";
array[29] = @"오류";
array[30] = @"하단 필드 먼저";
array[31] = @"파일";
array[32] = @"비디오 FX 프리셋";
array[33] = @"최적화된 미디어 내보내기";
array[34] = @"설정";
array[35] = @"선택한 모든 미디어-빈 항목 내보내기";
array[36] = @"클립 조정";
array[37] = @"비디오 손떨림 보정";
array[38] = @"수평 비교";
array[39] = @"중지";
// Slot 40 holds a bare hyphen as the Korean range separator.
array[40] = @"-";
array[41] = @"로드된 비디오 없음";
array[42] = @"카메라";
array[43] = @"범위";
array[44] = @"모두";
array[45] = @"선택한 파일";
array[46] = @"중간";
array[47] = @"미디어-빈 출력";
array[48] = @"높음";
array[49] = @"화이트 밸런스";
array[50] = @"품질";
array[51] = @"비디오 손떨림 보정을 수행하려면 먼저 비디오를 분석해야 합니다.";
array[52] = @"중간";
array[53] = @"프로젝트 저장";
array[54] = @"미디어-빈 저장";
array[55] = @"낮음";
array[56] = @"새로운 카메라 프로파일을 만드는 데 사용된 Defishr의 보정 도구를 실행하십시오.";
// The Korean welcome text, using \" quotes and \n breaks.
array[57] = "melveLia ProDrenalin을 이용해 주셔서 감사합니다!\n\n시작하려면 하나 이상의 비디오 파일을 이 필드로 끌어다 놓거나 \"미디어 가져오기\"를 클릭하십시오.\n파란색 입력 및 출력 마커를 타임라인에서 원하는 지점으로 끌어서 비디오를 다듬으십시오.\n\n미디어가...\n... 어안을 포함한 경우, 위의 \"어안 제거\" 섹션에서 프로파일을 선택하십시오.\n... 흔들린 경우, \"비디오 손떨림 보정\" 상자를 선택하십시오(선택적으로 \"롤링-셔터 보정\"을 설정하여 원치 않는 비뚤어짐이나 흔들림 효과를 제거하십시오).\n... 일부 색 조정이 필요한 경우, \"비디오 FX 프리셋\"을 선택하거나 \"클립 조정\" 탭에서 미세 조정하십시오.\n... 상하가 뒤집혔거나 축을 벗어난 경우, \"가상 카메라 조정\"을 사용하여 수동으로 조정할 수 있습니다.\n\n비디오를 저장하려면 내보내기 탭을 클릭하고 내보낼 형식, 품질 레벨을 선택한 후, \"내보내기 시작\" 버튼을 클릭하십시오.\n비디오에서 일부 노이즈를 제거해야 할 경우, 내보내기 탭을 클릭하고 \"노이즈 제거-필터\" 옵션을 참조하십시오.";
array[58] = @"파일";
array[59] = @"미디어 빈";
array[60] = @"대비";
array[61] = @"롤링-셔터 보정";
array[62] = @"정보";
array[63] = @"최적화된 미디어";
array[64] = @"비디오를 분석하려면 여기를 클릭하십시오.";
array[65] = @"상단 필드 먼저";
array[66] = @"프로그레시브";
array[67] = @"권장";
array[68] = @"보기 모드";
array[69] = @"카메라 프로파일 만들기";
array[70] = @"열기";
array[71] = @"가상 카메라 조정";
array[72] = @"채도";
array[73] = @"편집";
array[74] = @"더 작은 파일 크기";
array[75] = @"미디어 내보내기";
array[76] = @"기간";
array[77] = @"비디오";
array[78] = @"낮음";
array[79] = @"프로젝트";
array[80] = @"미디어 파일 가져오기";
array[81] = @"결과 보기";
array[82] = @"손떨림 보정";
array[83] = @"저장";
array[84] = @"어안 제거";
array[85] = @"미디어 파일";
array[86] = @"업데이트 사용 가능";
array[87] = "집중 렌더링이 필요하므로 \"노이즈 제거 필터\" 옵션은 내보내기 후에만 표시됩니다.\n내보내기 이후 분할 화면 옵션을 사용하여 이전/이후 결과를 확인할 수 있습니다.\n\n힌트:\n가장 효과적으로 노이즈 제거 디테일을 보려면 가장 큰 크기로 2분할 화면으로 결과를 확인해야 합니다.";
array[88] = @"미디어 가져오기";
array[89] = @"최적화된 비디오 보기";
array[90] = @"내보내기";
array[91] = @"내보내기 시작";
array[92] = @"안정화된 미디어 내보내기";
array[93] = @"팬 샷 스무딩";
array[94] = @"par";
array[95] = @"노이즈 제거 필터";
array[96] = @"시계 방향으로 90° 회전";
array[97] = @"설정";
array[98] = @"추가 보정";
array[99] = @"다른 디렉토리로 파일 내보내기";
array[100] = @"데모 버전에서는 10초 분량의 비디오만 내보낼 수 있습니다.";
array[101] = @"내보내기 취소";
array[102] = @"비교 보기가 활성화된 상태에서는 이 제한이 적용되지 않습니다.";

            // Returns the Korean table.
            return array;
        }

        /// <summary>
        /// Brazilian Portuguese table, reached only for pt with BR; every other Portuguese country
        /// code gets the European Portuguese table.
        /// </summary>
        static string[] CreateTextArray_ptbr()
        {
            string[] array = new string[103];

            array[0] = "O codec de áudio/vídeo não foi instalado.\r\nClique em OK para instalar o pacote de codec recomendado.";
array[1] = @"Abrir pasta de mídia";
array[2] = @"Histórico de versões";
array[3] = @"Iniciar";
array[4] = "Solte a mídia na área escura ou\r\nclique aqui para abrir a mídia";
array[5] = @"Desativado";
array[6] = @"Cancelar";
array[7] = @"Comparação lado a lado";
array[8] = @"As opções de estabilização escolhidas exigem uma nova análise do vídeo.";
array[9] = @"Seg.";
array[10] = @"OK";
array[11] = @"Arquivo(s)";
array[12] = @"Limpar";
// "q/s" is this table's frame-rate fragment in slot 13.
array[13] = @"q/s";
array[14] = @"tamanho de arquivo maior";
array[15] = @"Analisar vídeo";
array[16] = @"Limpar pasta de mídia";
array[17] = @"Visualizar origem";
array[18] = @"Atualizar nova versão";
array[19] = @"Importar";
array[20] = @"Forte";
array[21] = @"Comparação vertical";
array[22] = @"Brilho";
array[23] = @"Girar 90° para a esquerda";
array[24] = @"Painel";
array[25] = "Defishr não está instalado no momento.\n\nA ferramenta de calibração usada para criar um perfil de câmera personalizado\né vendido separadamente como parte do melveLia Defishr.\n\nDica:\nEconomize 20% agora com o melveLia Defishr.\nIntroduza o código promocional \"prodrenalin20\" ao finalizar seu pedido\nna loja online de vendor-shop.example";
array[26] = @"uso intensivo de recursos do computador";
array[27] = @"Abrir projeto";
array[28] = "Falha na exportação.\r\nEntre em contato com o atendimento ao cliente para obter mais ajuda.";
array[29] = @"Erro";
array[30] = @"Campo inferior primeiro";
array[31] = @"Arquivo";
array[32] = @"Predefinições de efeitos de vídeo";
array[33] = @"Exportar mídia otimizada";
array[34] = @"Configurações";
array[35] = @"Exportar todos os itens selecionados da pasta de mídia.";
array[36] = @"Ajustes de clipe";
array[37] = @"Estabilizar vídeo";
array[38] = @"Comparação horizontal";
array[39] = @"Parar";
array[40] = @"a";
array[41] = @"Nenhum vídeo carregado";
array[42] = @"Câmera";
array[43] = @"Intervalo";
array[44] = @"Todos";
array[45] = @"Arquivo(s) selecionado(s)";
array[46] = @"Médio";
array[47] = @"Saída da Pasta de mídia";
array[48] = @"Alta";
array[49] = @"Equilíbrio de brancos";
array[50] = @"Qualidade";
array[51] = @"Para executar a estabilização do vídeo, primeiro o vídeo deve ser analisado.";
array[52] = @"Média";
array[53] = @"Salvar projeto";
array[54] = @"Salvar na pasta de mídia";
array[55] = @"Baixa";
array[56] = @"Inicia a ferramenta Defishr's Calibrator, usada para criar um novo perfil de câmera.";
// Welcome text with \" quotes and \n breaks, as in the other tables' slot 57.
array[57] = "Bem-vindo ao melveLia ProDrenalin!\n\nPara começar, arraste um ou mais arquivos de vídeo aqui ou clique em \"Importar mídia\".\nRecorte o vídeo arrastando os marcadores azuis até os pontos desejados na linha do tempo.\n\nSe sua mídia...\n... contém olho de peixe (fisheye), selecione um perfil na seção \"Remoção de olho de peixe\" acima.\n... está trêmula, marque a caixa \"Estabilizar vídeo\" (opcionalmente com \"Correção de rolling shutter\" para remover efeitos indesejados de inclinação e oscilação).\n... precisa de ajustes de cor, selecione \"Predefinições de efeitos de vídeo\" ou defina uma configuração precisa em \"Ajustes de clipe\".\n... está de cabeça para baixo ou fora do eixo, ajuste-a manualmente com \"Ajuste de câmera virtual\".\n\nPara salvar seu vídeo, clique na aba Exportar, selecione o formato para exportação, o nível de qualidade e clique no botão \"Iniciar exportação\".\nSe seu vídeo precisa de remoção de ruído, clique na aba Exportar e veja as opções em \"Filtro redução de ruído\".";
array[58] = @"Arquivos";
array[59] = @"Pasta de mídia";
array[60] = @"Contraste";
array[61] = @"Correção de rolling shutter";
array[62] = @"Informações";
array[63] = @"Mídia otimizada";
array[64] = @"Clique aqui para analisar o vídeo";
array[65] = @"Campo superior primeiro";
array[66] = @"Progressivo";
array[67] = @"recomendado";
array[68] = @"Modo de visualização";
array[69] = @"Criar perfil de câmera";
array[70] = @"Abrir";
array[71] = @"Ajuste de câmera virtual";
array[72] = @"Saturação";
array[73] = @"Editar";
array[74] = @"tamanho de arquivo menor";
array[75] = @"Exportação de mídia";
array[76] = @"Duração";
array[77] = @"Vídeo";
array[78] = @"Baixo";
array[79] = @"Projeto";
array[80] = @"Importar arquivos de mídia";
array[81] = @"Visualizar resultado";
array[82] = @"Estabilização";
array[83] = @"Salvar";
array[84] = @"Remoção de olho de peixe";
array[85] = @"Arquivo de mídia";
array[86] = @"Atualização disponível";
array[87] = "Devido à intensa renderização necessária, as opções de \"Filtro redução de ruído\" estarão\nvisíveis apenas após a exportação. Você pode visualizar os resultados de antes e depois\nusando a opção de tela dividida após a exportação.\n\nDica:\nPara ver melhor os detalhes da remoção de ruído, você deve visualizar a tela dividida lado\na lado com o maior tamanho possível.";
array[88] = @"Importar mídia";
array[89] = @"Visualizar vídeo otimizado";
array[90] = @"Exportar";
array[91] = @"Iniciar exportação";
array[92] = @"Exportar mídia estabilizada";
array[93] = @"Suavizar panorâmica";
array[94] = @"par";
array[95] = @"Filtro redução de ruído";
array[96] = @"Girar 90° para a direita";
array[97] = @"Configurações";
array[98] = @"Correções adicionais";
array[99] = @"Exportar arquivos para outro local";
array[100] = @"Apenas 10 segundos de vídeo podem ser exportados com a versão de teste.";
array[101] = @"Cancelar exportação";
// Unlike the other tables, slot 102 here is a regular literal with a \r\n break, so this message
// shows on two lines.
array[102] = "Com o modo de visualização Comparação lado a lado ativado,\r\n esta restrição não se aplica.";

            // Returns the Brazilian Portuguese table.
            return array;
        }


        /// <summary>
        /// Builds a placeholder table for the case where no language or country code is available,
        /// so each screen shows which slot it reads instead of real text.
        /// </summary>
        static string[] CreateTextArray_NULL()
        {
            string[] array = new string[103];

            // Each slot gets its own index between question marks, by string concatenation with
            // the int: slot 0 becomes "?0?", and slot 102 "?102?". The bound 103 must match the
            // size of the other tables.
            for (int i = 0; i < 103; i++) { array[i] = "?" + i + "?"; }

            return array;
        }

        /// <summary>
        /// The only path to the texts. Its first call builds and stores the table, and every later
        /// call returns the stored array. No lock guards the null check, so two threads arriving
        /// first can each build a table, and the later assignment is the one kept.
        /// </summary>
        private static string[] TextArray
        {
            get
            {
                // The null check makes CreateTextArray run only while mTextArray is still unset;
                // once assigned, the language and country codes are not read again.
                if (mTextArray == null) { mTextArray = CreateTextArray(); }
                return mTextArray;
            }
        }

        /// <summary>
        /// Slot 0, the two-line codec prompt. Reading this or any other property can trigger the
        /// one-time table build; with empty culture codes it returns "?0?".
        /// </summary>
        public static string Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC
        {
            // DebuggerStepThrough tells the debugger to step over this getter rather than into it;
            // every getter below carries the same attribute.
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[0]; }
        }

        /// <summary>
        /// Slot 1: "Open Media-Bin" in English, "Medienablage öffnen" in German. Slot 59 holds the
        /// bin's name on its own.
        /// </summary>
        public static string ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[1]; }
        }

        /// <summary>
        /// Slot 2, the version history label; in the placeholder table it reads "?2?".
        /// </summary>
        public static string Button_VersionHistory_158D4807DC464998B876C26C82F2644F
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[2]; }
        }

        /// <summary>
        /// Slot 3: "Start" in English, "開始" in Japanese.
        /// </summary>
        public static string Ribbon_Start_32A47C07C8954B778F499E331D8CC44B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[3]; }
        }

        /// <summary>
        /// Slot 4, a two-line prompt split by CR LF in every table shown.
        /// </summary>
        public static string Button_DropMediaOrClick_83B0D10AABEE4F788691103538F0BE36
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[4]; }
        }

        /// <summary>
        /// Slot 5, the "Disabled" option that opens the list of levels read from slots 20, 46 and
        /// 78.
        /// </summary>
        public static string ListOption_LevelDisabled_0BE2030BD1D74B01A58A64EC8F67E2F7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[5]; }
        }

        /// <summary>
        /// Slot 6: "Cancel" in English, "Abbrechen" in German. Slot 101 holds a longer cancel label
        /// for exporting.
        /// </summary>
        public static string Button_Cancel_689B830B3168400789A26FCD30F786E5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[6]; }
        }

        /// <summary>
        /// Slot 7, the compare view label; slots 21 and 38 hold its vertical and horizontal
        /// variants.
        /// </summary>
        public static string Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[7]; }
        }

        /// <summary>
        /// Slot 8, the message that the chosen stabilization options need a fresh analysis of the
        /// video.
        /// </summary>
        public static string Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[8]; }
        }

        /// <summary>
        /// Slot 9, the short seconds unit: "Sec." in English and "秒" in the Chinese and Japanese
        /// tables.
        /// </summary>
        public static string Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[9]; }
        }

        /// <summary>
        /// Slot 10: "OK" or "Ok" depending on the table, and "確定" in traditional Chinese.
        /// </summary>
        public static string Standard_OK_4B30E11389C74079AD88185F4EF21BAC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[10]; }
        }

        /// <summary>
        /// Slot 11, the plural-capable "File(s)" label; slot 31 holds the singular and slot 58 the
        /// plural.
        /// </summary>
        public static string Status_Files_54CB0514D9924F779443C7EBCC2C7617
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[11]; }
        }

        /// <summary>
        /// Slot 12: "Clear" in English, "Löschen" in German.
        /// </summary>
        public static string Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[12]; }
        }

        /// <summary>
        /// Slot 13, the frame-rate fragment, which changes from table to table: "f/s", "i/s", "k/s"
        /// or "q/s".
        /// </summary>
        public static string Unit_ShortFps_230AB11961204AB98A3C794A47E61755
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[13]; }
        }

        /// <summary>
        /// Slot 14, the "larger file size" hint, paired with slot 74 for smaller.
        /// </summary>
        public static string Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[14]; }
        }

        /// <summary>
        /// Slot 15, the analyze button text; slot 64 holds the longer click-here prompt.
        /// </summary>
        public static string Button_AnalyzeVideo_03949C1ADCA44ABFA4A66AF817F34BE5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[15]; }
        }

        /// <summary>
        /// Slot 16, clearing the media bin; the English builder writes "Clear Media-Bin" here.
        /// </summary>
        public static string ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[16]; }
        }

        /// <summary>
        /// Slot 17: "View Source" in English and "Original anzeigen" in German.
        /// </summary>
        public static string Button_ViewSource_91738D2011B74C6EA696F722140DA153
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[17]; }
        }

        /// <summary>
        /// Slot 18, the installer download label; in the placeholder table it reads "?18?".
        /// </summary>
        public static string Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[18]; }
        }

        /// <summary>
        /// Slot 19, the short import label, distinct from slots 80 and 88.
        /// </summary>
        public static string Standard_Import_E3FB4723298D4C608E8A914F39861D92
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[19]; }
        }

        /// <summary>
        /// Slot 20, the strongest level: "Strong" in English, "Stark" in German.
        /// </summary>
        public static string ListOption_LevelStrong_338B662302B348D5A1F6D421BCF2D348
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[20]; }
        }

        /// <summary>
        /// Slot 21: "Vertical Compare" in English, "縦に比較" in Japanese.
        /// </summary>
        public static string Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[21]; }
        }

        /// <summary>
        /// Slot 22, the brightness label.
        /// </summary>
        public static string Title_Brightness_05591A2A3DF84654980CA58A7394CA18
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[22]; }
        }

        /// <summary>
        /// Slot 23, counter-clockwise rotation; slot 96 holds the clockwise one.
        /// </summary>
        public static string ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[23]; }
        }

        /// <summary>
        /// Slot 24: "Dashboard" in English, "Armaturen" in German.
        /// </summary>
        public static string Title_Amatures_76C88F313A2547E096434113D55BFE51
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[24]; }
        }

        /// <summary>
        /// Slot 25, a multi-paragraph notice built from \n line breaks with no \r.
        /// </summary>
        public static string Dialog_CalibratorNotInstalled_A9680034679741A59B6BDDAAF3541814
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[25]; }
        }

        /// <summary>
        /// Slot 26, a short "compute-intensive" qualifier, which some languages render as a whole
        /// phrase.
        /// </summary>
        public static string Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[26]; }
        }

        /// <summary>
        /// Slot 27, the open-project title; slot 53 holds the save counterpart.
        /// </summary>
        public static string Title_OpenProject_01B86E3967E7405194185BAE018952BD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[27]; }
        }

        /// <summary>
        /// Slot 28, a two-line export failure message split by CR LF.
        /// </summary>
        public static string Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[28]; }
        }

        /// <summary>
        /// Slot 29, the error title: "Error", "Fehler" or "エラー".
        /// </summary>
        public static string Title_Error_7866AE3950D24762939DF1163877635E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[29]; }
        }

        /// <summary>
        /// Slot 30, the lower-field-first option; slot 65 holds the upper-field one and slot 66 the
        /// progressive one.
        /// </summary>
        public static string Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[30]; }
        }

        /// <summary>
        /// Slot 31, the singular file label.
        /// </summary>
        public static string Standard_File_0C425A44CFE648869E04074431CCF19E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[31]; }
        }

        /// <summary>
        /// Slot 32, the video FX presets title, partly left in English in several tables.
        /// </summary>
        public static string Title_VideoFXPresets_636290440B7746D1AFD7A45A4438ABC3
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[32]; }
        }

        /// <summary>
        /// Slot 33: "Export Optimized Media" in English.
        /// </summary>
        public static string Title_ExportImprovedMedia_F116534775CD4765926299F1408530E4
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[33]; }
        }

        /// <summary>
        /// Slot 34: "Setup" in English, "Einrichten" in German.
        /// </summary>
        public static string Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[34]; }
        }

        /// <summary>
        /// Slot 35, the tooltip for exporting all selected media bin items; several tables end it
        /// with a period and English does not.
        /// </summary>
        public static string ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[35]; }
        }

        /// <summary>
        /// Slot 36, the clip adjustments title that the welcome text in slot 57 refers to.
        /// </summary>
        public static string Title_ClipAdjustments_7424EF54D8B645C2A5479B6B0A2378AB
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[36]; }
        }

        /// <summary>
        /// Slot 37, the stabilize checkbox text: "Stabilize Video" in English.
        /// </summary>
        public static string Checkbox_StabilizeVideo_8C652255066A489CA4F1E0EBE3F438E1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[37]; }
        }

        /// <summary>
        /// Slot 38: "Horizontal Compare" in English.
        /// </summary>
        public static string Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[38]; }
        }

        /// <summary>
        /// Slot 39, the stop label; slot 101 holds the export-specific cancel text.
        /// </summary>
        public static string Button_Stop_5FF87A5B957143D986DC831CCBF109E5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[39]; }
        }

        /// <summary>
        /// Slot 40, the range separator: "to" in English, "～" in Japanese and "-" in Korean.
        /// </summary>
        public static string Status_RangeTo_4428D15E872441BD98C6464393C761F9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[40]; }
        }

        /// <summary>
        /// Slot 41, shown when no video is loaded.
        /// </summary>
        public static string Status_NoVideoLoaded_8BD35B60657D487D9BDCC8F10FE68332
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[41]; }
        }

        /// <summary>
        /// Slot 42, the camera label; the European Portuguese table writes "Câmer" here.
        /// </summary>
        public static string Title_Camera_5F4B0E615D534247AF8F851E7FB61B70
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[42]; }
        }

        /// <summary>
        /// Slot 43, the range label that slot 40's separator works with.
        /// </summary>
        public static string Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[43]; }
        }

        /// <summary>
        /// Slot 44: "All" in English, "alle" in lower case in Dutch.
        /// </summary>
        public static string Standard_All_D8EA5B65003B44BD971652C20725D398
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[44]; }
        }

        /// <summary>
        /// Slot 45, the selected-files label.
        /// </summary>
        public static string Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[45]; }
        }

        /// <summary>
        /// Slot 46, the first "Medium" slot, which Spanish fills with "Medio" while slot 52 gets
        /// "Media".
        /// </summary>
        public static string ListOption_LevelMedium_A6815F6A9B914542BAA38ABD419DBCEF
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[46]; }
        }

        /// <summary>
        /// Slot 47: "Output Media-Bin" in English.
        /// </summary>
        public static string Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[47]; }
        }

        /// <summary>
        /// Slot 48, the high quality option, which pairs with slots 52 and 55 in the quality list.
        /// </summary>
        public static string ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[48]; }
        }

        /// <summary>
        /// Slot 49, the white balance title.
        /// </summary>
        public static string Title_WhiteBalance_A6CF606E834A484BB0D0490DEFE3A791
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[49]; }
        }

        /// <summary>
        /// Slot 50, the quality label.
        /// </summary>
        public static string Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[50]; }
        }

        /// <summary>
        /// Slot 51, the message that the video must be analyzed before stabilization.
        /// </summary>
        public static string Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[51]; }
        }

        /// <summary>
        /// Slot 52, the second "Medium" slot, kept apart from slot 46 so languages can word it
        /// differently, as Dutch does with "Midden".
        /// </summary>
        public static string ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[52]; }
        }

        /// <summary>
        /// Slot 53, the save-project title.
        /// </summary>
        public static string Title_SaveProject_8ADB5777069B444080D079BD6EC4931A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[53]; }
        }

        /// <summary>
        /// Slot 54, the save-media-bin tooltip.
        /// </summary>
        public static string ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[54]; }
        }

        /// <summary>
        /// Slot 55, the low quality option; German uses "Niedrig" here but "Schwach" in slot 78.
        /// </summary>
        public static string ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[55]; }
        }

        /// <summary>
        /// Slot 56, the tooltip for launching the calibrator tool.
        /// </summary>
        public static string ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[56]; }
        }

        /// <summary>
        /// Slot 57, the welcome text, the longest entry in each table and built from \n breaks.
        /// </summary>
        public static string Dialog_Welcome_694E3580CE5F4D9BBA5EA23E599E9887
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[57]; }
        }

        /// <summary>
        /// Slot 58, the plural files label; the Dutch table writes "Files" here.
        /// </summary>
        public static string Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[58]; }
        }

        /// <summary>
        /// Slot 59, the media bin title used on its own, without a verb.
        /// </summary>
        public static string Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[59]; }
        }

        /// <summary>
        /// Slot 60, the contrast title.
        /// </summary>
        public static string Title_Contrast_85B6E88FAC0A464BB2C1083731D4260F
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[60]; }
        }

        /// <summary>
        /// Slot 61, the rolling-shutter checkbox text, worded differently in each table.
        /// </summary>
        public static string Checkbox_RollingShutterCompenstation_0FFC9F970711413986AB717F49604E6F
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[61]; }
        }

        /// <summary>
        /// Slot 62, the information title.
        /// </summary>
        public static string Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[62]; }
        }

        /// <summary>
        /// Slot 63, the optimized media title, distinct from slot 33's export action.
        /// </summary>
        public static string Title_OptimizedMedia_84E01E9DF55D4AE48F5BD47823776718
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[63]; }
        }

        /// <summary>
        /// Slot 64, the longer prompt asking to click to analyze, beside slot 15's short button
        /// text.
        /// </summary>
        public static string Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[64]; }
        }

        /// <summary>
        /// Slot 65, upper field first; placeholder "?65?".
        /// </summary>
        public static string Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[65]; }
        }

        /// <summary>
        /// Slot 66: "Progressive" in English, "プログレッシブ" in Japanese.
        /// </summary>
        public static string Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[66]; }
        }

        /// <summary>
        /// Slot 67, the lower-case "recommended" tag.
        /// </summary>
        public static string Status_Recommended_023876A66C1947E1992604A62DF2D4DD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[67]; }
        }

        /// <summary>
        /// Slot 68, the view mode title.
        /// </summary>
        public static string Title_ViewMode_C132DBAB88844B24A750E26902D98786
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[68]; }
        }

        /// <summary>
        /// Slot 69, which reads "Create Camera Profile" in English; its tooltip text sits in slot
        /// 56.
        /// </summary>
        public static string Button_OpenCalibrator_CC40B5AE51784FFFA3F1561D879BCA3D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[69]; }
        }

        /// <summary>
        /// Slot 70, the short open label.
        /// </summary>
        public static string Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[70]; }
        }

        /// <summary>
        /// Slot 71, the virtual camera adjustment title that the welcome text in slot 57 names.
        /// </summary>
        public static string Title_VirtualCameraAdjustment_2C45E6AF031D4B9799E5F75DDB073DD7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[71]; }
        }

        /// <summary>
        /// Slot 72, the saturation title.
        /// </summary>
        public static string Title_Saturation_43BA3BB12E8B4E33A75C9533DB2863FC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[72]; }
        }

        /// <summary>
        /// Slot 73, the edit label.
        /// </summary>
        public static string Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[73]; }
        }

        /// <summary>
        /// Slot 74, the "smaller file size" hint, paired with slot 14.
        /// </summary>
        public static string Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[74]; }
        }

        /// <summary>
        /// Slot 75, the export media title.
        /// </summary>
        public static string Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[75]; }
        }

        /// <summary>
        /// Slot 76, the duration label.
        /// </summary>
        public static string Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[76]; }
        }

        /// <summary>
        /// Slot 77, the video label.
        /// </summary>
        public static string Status_Video_60FC82C9018647CDABE68F0E2D490F1B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[77]; }
        }

        /// <summary>
        /// Slot 78, the second "Low" slot, separate from slot 55 so German can use "Schwach".
        /// </summary>
        public static string ListOption_LevelLow_7AC8DBCA6E184676A8963086C5AC2336
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[78]; }
        }

        /// <summary>
        /// Slot 79, the project label.
        /// </summary>
        public static string Standard_Project_6579A3CF10694AB8AF7183CF3841A230
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[79]; }
        }

        /// <summary>
        /// Slot 80, the import tooltip: "Import Media files" in English.
        /// </summary>
        public static string ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[80]; }
        }

        /// <summary>
        /// Slot 81, the view-result label.
        /// </summary>
        public static string Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[81]; }
        }

        /// <summary>
        /// Slot 82, the stabilization title.
        /// </summary>
        public static string Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[82]; }
        }

        /// <summary>
        /// Slot 83, the short save label.
        /// </summary>
        public static string Button_Save_67F953D850B04A04A1E695635DE0A0BC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[83]; }
        }

        /// <summary>
        /// Slot 84, the fish-eye removal title, worded in every table to match the welcome text in
        /// slot 57.
        /// </summary>
        public static string Title_RemoveFishEye_88FFDBD8E09D4B2FB84D86C68575512B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[84]; }
        }

        /// <summary>
        /// Slot 85, the singular media file label.
        /// </summary>
        public static string Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[85]; }
        }

        /// <summary>
        /// Slot 86, the update-available title; placeholder "?86?".
        /// </summary>
        public static string Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[86]; }
        }

        /// <summary>
        /// Slot 87, a multi-line notice about the denoise filter options, split with \n.
        /// </summary>
        public static string Dialog_VideoImprovingNeedRender_FBFAE3E200944C45B6C07D9C66237743
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[87]; }
        }

        /// <summary>
        /// Slot 88, the import media button text that slot 57's welcome text mentions.
        /// </summary>
        public static string Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[88]; }
        }

        /// <summary>
        /// Slot 89, the view-optimized label.
        /// </summary>
        public static string Button_ViewOptimized_2B2B83E56F2049EE9A3B518674AB552E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[89]; }
        }

        /// <summary>
        /// Slot 90, the export label: "Export", "エクスポート" or "내보내기".
        /// </summary>
        public static string Ribbon_Export_EE10F5E582424723B7394877C93C7366
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[90]; }
        }

        /// <summary>
        /// Slot 91, the start-export button text.
        /// </summary>
        public static string Button_StartExport_F87F22E704724E27941CF0E745F209DF
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[91]; }
        }

        /// <summary>
        /// Slot 92, the title for exporting stabilized media.
        /// </summary>
        public static string Title_ExportStabilizedMedia_F3536DEA3A5C4CAD94686A26AA05F0FE
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[92]; }
        }

        /// <summary>
        /// Slot 93, pan shot smoothing.
        /// </summary>
        public static string Button_PanShotSmoothing_0EF5FCEA2CAF40F9A16512FE618E93C2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[93]; }
        }

        /// <summary>
        /// Slot 94, the short "par" fragment, which every table shown keeps except simplified
        /// Chinese, which writes it out.
        /// </summary>
        public static string Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[94]; }
        }

        /// <summary>
        /// Slot 95, which reads "Denoise Filter" in English.
        /// </summary>
        public static string Title_VideoImproving_714DA7F16E664E7B8850D0992815D06C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[95]; }
        }

        /// <summary>
        /// Slot 96, clockwise rotation, paired with slot 23.
        /// </summary>
        public static string ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[96]; }
        }

        /// <summary>
        /// Slot 97, the settings title.
        /// </summary>
        public static string Title_Settings_EFF8F7F4404C48188C82016167BEC914
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[97]; }
        }

        /// <summary>
        /// Slot 98: "Additional Correction" in English.
        /// </summary>
        public static string Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[98]; }
        }

        /// <summary>
        /// Slot 99, exporting files into another directory.
        /// </summary>
        public static string Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[99]; }
        }

        /// <summary>
        /// Slot 100, the demo export limit message; the seconds value is fixed in each
        /// translation's text and not filled in by code.
        /// </summary>
        public static string Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[100]; }
        }

        /// <summary>
        /// Slot 101, the cancel-export label.
        /// </summary>
        public static string Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[101]; }
        }

        /// <summary>
        /// Slot 102 is the highest index any property reads, so every table needs at least 103
        /// slots; the Brazilian Portuguese text here spans two lines.
        /// </summary>
        public static string Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return TextArray[102]; }
        }
    }
}
