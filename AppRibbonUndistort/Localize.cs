/*
 * Supplies the user-facing strings of the ribbon application in the language of the running
 * system. On the first read of any public Txt_ property, the private TextArray getter calls
 * CreateTextArray. That method reads the two-letter language and country codes from an external
 * helper and picks one of thirteen per-language table builders, or a placeholder table when both
 * codes are empty. The chosen 70-entry array is kept in mTextArray for the rest of the process, so
 * later reads are plain index lookups and a culture change after the first read is not seen. Every
 * table must keep the same entry order, because each public property returns a fixed position.
 */
using System;

namespace AppRibbonUndistort
{

	// HINT: The Class Localize allows to replace the hard coded default Text at run-time
	// with the alternative Text, shown as Txt_Sample below.
	//
	// How to use: After creation of a new Form or User Control just write
	// e.g. Localize.Txt_Button_OK_97ABBC6C9B994939AC9F569081855120
	// instead of the hard coded Text "OK" into each Button's Text property.
	//
	// Maintenance: After each change of the Ribbon just call
	// AppRibbonUndistortProj.exe Localize /Update
	// in the Solution Directory
	// to update this Class with texts of new Controls.
	//
	// If a Text changes over time its key, e.g. Txt_Button_OK_97ABBC6C9B994939AC9F569081855120
	// must be replaced by the new Name of the Control after the recent Ribbon Update.
	//
	public static class Localize
	{
		#region Text Table
		/// <summary>
		/// Cache of the active text table. It stays null until the first TextArray read fills it,
		/// and no shown code ever resets it, so the language in effect at that first moment holds
		/// for the rest of the process.
		/// </summary>
		private static string[] mTextArray = null;

		/// <summary>
		/// Chooses the table by testing the most specific codes first: four language-plus-country
		/// pairs, then eleven language-only codes, then the empty-code case, and finally English
		/// for anything still unmatched. Every test uses InvariantCultureIgnoreCase, so 'ZH' with
		/// 'cn' reaches the same branch as 'zh' with 'CN'. Each call builds a fresh array; keeping
		/// it is left to TextArray, which calls this at most once while the cache is filled.
		/// </summary>
		private static string[] CreateTextArray()
		{
			string lLanguage;
			// Two-letter language code as delivered by the melveLia.pSystemClr.Localize helper.
			// Only this value is used for the language-only checks further down.
			lLanguage = melveLia.pSystemClr.Localize.TwoLetterLanguageName;

			// The country code only matters for the four combined pair tests below, for instance
			// to tell Brazilian Portuguese from other Portuguese. It has no effect once the
			// language-only tests start.
			string lTwoLetterCountryName;
			lTwoLetterCountryName = melveLia.pSystemClr.Localize.TwoLetterCountryName;

			// The two codes are joined with no separator, giving keys such as 'pt' + 'BR' =
			// 'ptBR'. If either code is null, C# string concatenation treats it as empty, so null
			// plus null yields an empty string rather than throwing, and that empty key is what
			// the placeholder check further down looks for.
			string lLanguageCountry = lLanguage + lTwoLetterCountryName;

			// We need special Language Codes for SimplifiedChinese and ChineseTraditional
			// http://msdn.microsoft.com/en-us/library/system.globalization.cultureinfo.twoletterisolanguagename(v=vs.110).aspx

			// Simplified Chinese
			if (string.Equals(lLanguageCountry, "zhCN", StringComparison.InvariantCultureIgnoreCase))
			{
				// Reached for 'zh' + 'CN'. The later language-only 'zh' test returns this same
				// builder, so Chinese regions without a pair test of their own also end up with
				// the simplified table.
				return CreateTextArray_zhcn();
			}

			// Chinese Traditional
			if (string.Equals(lLanguageCountry, "zhTW", StringComparison.InvariantCultureIgnoreCase))
			{
				// Only the exact pair 'zhTW' selects the traditional table. This test has to run
				// before the language-only 'zh' test; placed after it, a Taiwan system would
				// receive the simplified table, because 'zh' would match first.
				return CreateTextArray_zhtw();
			}

			// Korean
			if (string.Equals(lLanguageCountry, "koKR", StringComparison.InvariantCultureIgnoreCase))
			{
				// Any 'ko' language reaches the same Korean builder further down, with or without
				// this pair test. For 'ko' + 'KR' the result is the same either way; the only
				// difference is which branch returns it.
				return CreateTextArray_kokr();
			}

			// Brazilian Portuguese (specialization needed to avoid overwriting by the more common pt.txt)
			if (string.Equals(lLanguageCountry, "ptBR", StringComparison.InvariantCultureIgnoreCase))
			{
				// Must stay ahead of the 'pt' language test. With 'pt' + 'BR' this returns the
				// Brazilian table, while 'pt' + 'PT', or Portuguese with any other country, skips
				// this branch and falls through to the European Portuguese table.
				return CreateTextArray_ptbr();
			}

			// From here on only the language code counts. 'en' with any country, or with no
			// country at all, yields the English table; for example 'en' + 'GB' gives the key
			// 'enGB', which no pair test knows, and lands here.
			if (string.Equals(lLanguage, "en", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_en();
			}

			// 'de' + 'AT' or 'de' + 'CH' forms 'deAT' or 'deCH'. No pair test knows these keys, so
			// both reach this branch and share the German table with 'de' + 'DE'.
			if (string.Equals(lLanguage, "de", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_de();
			}

			// All Spanish regions share one table because no pair test separates them; 'es' + 'MX'
			// and 'es' + 'ES' both return the same array.
			if (string.Equals(lLanguage, "es", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_es();
			}

			// Dutch for any country, so 'nl' + 'BE' receives the same table as 'nl' + 'NL'.
			if (string.Equals(lLanguage, "nl", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_nl();
			}

			// Polish is matched by language alone, so the country code has no effect on the result
			// here.
			if (string.Equals(lLanguage, "pl", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_pl();
			}

			// French for every region, e.g. 'fr' + 'CA' and 'fr' + 'FR' both end up with this
			// table.
			if (string.Equals(lLanguage, "fr", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_fr();
			}

			// Italian is matched by language alone; 'it' + 'CH' gets the same table as 'it' +
			// 'IT'.
			if (string.Equals(lLanguage, "it", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_it();
			}

			// Portuguese outside Brazil ends here. 'pt' + 'BR' never arrives, since the pair test
			// above already returned the Brazilian table.
			if (string.Equals(lLanguage, "pt", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_pt();
			}

			// Japanese has only this language test; any 'ja' system, whatever its country code,
			// uses the Japanese table.
			if (string.Equals(lLanguage, "ja", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_ja();
			}

			// Catches Chinese regions without their own pair test, for example 'zh' + 'HK' =
			// 'zhHK' or 'zh' + 'SG' = 'zhSG', and gives them the simplified table, the same one
			// 'zhCN' receives.
			if (string.Equals(lLanguage, "zh", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_zhcn();
			}

			// Korean with a country other than 'KR', or with no country, still receives the Korean
			// table through this language-only test.
			if (string.Equals(lLanguage, "ko", StringComparison.InvariantCultureIgnoreCase))
			{
				return CreateTextArray_kokr();
			}

			// Reached only when no language test matched. The combined key is empty only when both
			// codes were null or empty; a language of '' with country 'US' gives 'US', which is
			// not empty, so that case skips this and falls through to English.
			if (String.IsNullOrEmpty(lLanguageCountry))
			{
				// The placeholder table makes each text show its own index, so a screen with no
				// usable culture information still shows which slot each control reads.
				return CreateTextArray_NULL();
			}

			// Fallback for every other language, e.g. 'sv' + 'SE' = 'svSE' matches none of the
			// tests above and gets the English table.
			return CreateTextArray_en();
		}

		/// <summary>
		/// English table, used for 'en' and for every language with no table of its own. The
		/// trailing comment on each entry gives its index and the property that returns it, and the
		/// getters' own trailing comments quote the wording from this table, so they show English
		/// even when another table is active.
		/// </summary>
		private static string[] CreateTextArray_en() // English
		{
			//
			// Info: When you choose for Example as follows:
			// Control in Ribbon --> Text (en) = "Open Tool"
			// Control in Ribbon --> Text ... = "Options"
			// Control in Ribbon --> Text ... = "Color"
			// 
			// Select the longest string for the respective language (e.g.: "Fokalaenge kalibrieren" for German).
			//
			// The Text in the Form will be set to the longest string (e.g.: "Color").
			// After Completion of the Form the Button's Width will be set exactly to their respective String Length.
			// That makes the Text Fit optimally (Adjust Button's Widths automatically).
			//
			return new[] {
				"Required audio/video codec not installed.\r\nPlease click OK to install the recommended codec package.", // 0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Open Media-Bin", // 1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Version History", // 2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Start", // 3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Cancel", // 4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Compare View", // 5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Sec.", // 6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"OK", // 7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"File(s)", // 8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Clear", // 9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", // 10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"larger file size", // 11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Clear Media-Bin", // 12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"View Source", // 13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Download Installer", // 14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Rotate 90° CCW", // 15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"compute-intensive", // 16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Open project", // 17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Export failed.\r\nPlease contact customer support for more help.", // 18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Error", // 19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analyze Calibration Video", // 20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl Startup\n\n- Load of Camera Profiles skipped", // 21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Export All Selected Media-Bin Items", // 22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Stop", // 23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"to", // 24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Range", // 25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"All", // 26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Selected File(s)", // 27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Output Media-Bin", // 28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"High", // 29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Quality", // 30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Medium", // 31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Save project", // 32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Save Media-Bin", // 33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Low", // 34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Launch Defishr's Calibrator tool, used to create a new camera profile.", // 35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Welcome to melveLia Defishr!\n\nTo get started, drag a video file into the media bin or click Import Media.\nSelect a Camera Profile from the drop down list.\n\nIf your camera is not in the list, use the Calibrator tool to create one.\n\nTo save the corrected video, simply click Export.", // 36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibrator", // 37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Media Bin", // 38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"View the corrected video", // 39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Control", // 40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Camera Profile", // 41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Information", // 42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Edit an existing profile or add new camera profile.", // 43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"recommended", // 44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"View Mode", // 45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Open", // 46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Edit", // 47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"smaller file size", // 48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Export Media", // 49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"View side-by-side comparison of source and corrected video.", // 50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Duration", // 51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Project", // 52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Import Media files", // 53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"View Result", // 54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Save", // 55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Media file", // 56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Update available", // 57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Import Media", // 58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Export", // 59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Start export", // 60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", // 61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Rotate 90° CW", // 62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Settings", // 63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Additional Correction", // 64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Export Files into another Directory", // 65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"View the source, uncorrected video.", // 66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Only 10 seconds of video may be exported in Demo Version.", // 67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Exporting Cancel", // 68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"With activated Compare View this restriction does not apply." // 69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}



		/// <summary>
		/// German table, chosen for 'de' with any country code. Its entries carry the same index
		/// comments as English; two texts that are one line in English can span several lines here,
		/// for instance the welcome text, which has more '\n' breaks.
		/// </summary>
		private static string[] CreateTextArray_de() // German
		{
			//
			// Info: When you choose for Example as follows:
			// Control in Ribbon --> Text (en) = "Open Tool"
			// Control in Ribbon --> Text ... = "Options"
			// Control in Ribbon --> Text ... = "Color"
			// 
			// Select the longest string for the respective language (e.g.: "Fokalaenge kalibrieren" for German).
			//
			// The Text in the Form will be set to the longest string (e.g.: "Color").
			// After Completion of the Form the Button's Width will be set exactly to their respective String Length.
			// That makes the Text Fit optimally (Adjust Button's Widths automatically).
			//
			return new[] {
				"Notwendiger Audio/Video Codec ist nicht installiert.\r\nBitte OK klicken, um das empfohlene Codec-Paket zu installieren.", // 0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Medienablage öffnen", // 1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Versionsgeschichte", // 2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Start", // 3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Abbrechen", // 4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Vergleichsansicht", // 5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Sek.", // 6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"Ok", // 7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Datei(en)", // 8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Löschen", // 9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", // 10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"größere Dateigröße", // 11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Medienablage leeren", // 12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Original anzeigen", // 13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Installationsprogramm herunterladen", // 14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Rotation um 90° gegen den Uhrzeigersinn", // 15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"rechenintensiv", // 16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Projekt öffnen", // 17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Export fehlgeschlagen.\r\nBitte wenden sie sich an den Support.", // 18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Fehler", // 19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Kalibrierungs-Video analysiere", // 20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Strg-Start\n\n- es werden keine Kamera-Profile geladen", // 21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Alle gewählten Einträge der Medienablage exportieren.", // 22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Stopp", // 23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"bis", // 24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Bereich", // 25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Alle", // 26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Ausgewählte Datei(en)", // 27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Ausgabe Medienablage", // 28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Hoch", // 29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Qualität", // 30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Mittel", // 31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Projekt sichern", // 32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Medienablage speichern", // 33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Niedrig", // 34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Startet Defishr's Kalibrierungstool zur Erstellung neuer Kameraprofile.", // 35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Herzlich Willkommen zu melveLia Defishr!\n\nZum Start ziehen Sie einfach eine Video- oder Fotodatei in die Medienablage,\noder klicken Sie auf \"Medium importieren\".\nWählen Sie ein Kamera-Profil aus dem oberen Drop-Down-Menue.\n\nFalls Ihre Kamera nicht aufgelistet ist, verwenden Sie den Kalibrator, um\nein eigenes Profil zu erstellen, welches Sie dann für Ihre Aufnahmen anwenden.\n\nUm ein korrigiertes Video zu speichern, klicken Sie oben auf Export.", // 36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Kalibrator", // 37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Medienablage", // 38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Korrigiertes Video anzeigen", // 39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Steuerung", // 40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Kameraprofil", // 41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Information", // 42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Ein existierendes Profil bearbeiten oder ein neues erstellen.", // 43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"empfohlen", // 44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Ansicht", // 45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Öffnen", // 46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Bearbeiten", // 47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"kleinere Dateigröße", // 48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Medium exportieren", // 49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Vergleichsansicht Originalvideo und korrigiertes Video.", // 50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Laufzeit", // 51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Projekt", // 52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Mediendateien importieren", // 53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Ergebnis anzeigen", // 54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Speichern", // 55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Mediendatei", // 56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Update verfügbar", // 57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Medium importieren", // 58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Export", // 59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Export starten", // 60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", // 61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Rotation um 90° im Uhrzeigersinn", // 62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Einstellungen", // 63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Erweiterte Korrekturen", // 64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Dateien in ein anders Verzeichnis exportieren", // 65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Das unveränderte Originalvideo anzeigen.", // 66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Die Demoversion kann maximal 10 Sekunden Video exportieren.", // 67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Exportierung abbrechen", // 68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Bei aktivierter Vergleichsansicht entfällt diese Einschränkung." // 69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Spanish table, selected for any 'es' language code regardless of country, e.g. 'es' +
		/// 'AR'.
		/// </summary>
		private static string[] CreateTextArray_es() // Spanish
		{
			// Indices run from 0 to 69 in the same order as the English table. The property name
			// in each trailing comment is the quickest way to check alignment after an edit; a
			// missing line would shift every later entry onto the wrong property.
			return new[] {
				"El códec de audio/vídeo requerido no está instalado.\r\nPor favor, haga clic en OK para instalar el paquete de códec recomendado.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Abrir biblioteca", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Historial de versiones", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Iniciar", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Cancelar", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Vista de comparación", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Seg.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"Ok", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Archivo(s)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Limpiar", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"tamaño de archivo mayor", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Vaciar la biblioteca", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Visualizar video original", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Actualizar nueva versión", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Girar 90º a la izquierda", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"consumo intenso de los recursos informáticos", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Abrir proyecto", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Error en la exportación.\r\nPor favor, póngase en contacto con el soporte técnico para obtener ayuda.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Error", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analizar la calibración del video", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl+Inicio\n\n- Se ha omitido la carga de los perfiles de cámara", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Exportar los elementos seleccionados de la biblioteca.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Stop", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"a", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Intervalo", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Todo", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Archivo(s) seleccionado(s)", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Carpeta de salida", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Alta", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Calidad", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Media", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Guardar proyecto", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Guardar en la biblioteca", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Baja", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Inicie la herramienta Calibrador de Defishr, que se usa para crear un nuevo perfil de cámara.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"¡Bienvenido a melveLia Defishr!\n\nPara comenzar, arrastre un archivo de video a la biblioteca o haga clic en Importar multimedia.\nSeleccione un Perfil de cámara en la lista desplegable.\n\nSi la cámara no se encuentra en la lista, utilice la herramienta Calibrador para crear una.\n\nPara guardar el video corregido, solo tiene que hacer clic en Exportar.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibrador", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Biblioteca", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Ver el vídeo corregido", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Control", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Perfil de cámara", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Información", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Edite un perfil existente o añada un nuevo perfil de cámara.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"recomendado", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Modo de visualización", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Abrir", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Editar", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"tamaño de archivo menor", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Exportar archivo", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Ver comparación lado a lado entre el vídeo original y corregido.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Duración", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Proyecto", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Importar archivos", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Visualizar resultado", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Guardar", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Archivo multimedia", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Actualización disponible", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Importar archivo", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Exportar", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Iniciar exportación", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Girar 90º a la derecha", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Ajustes", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Corrección adicional", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Exportar archivos a otro directorio", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Visualizar el video original sin correcciones.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"En la versión de prueba solo se pueden exportar 10 segundos de video.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Cancelar exportación", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Si está activada la vista de comparación, esta restricción no se aplica." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Dutch table, selected for any 'nl' language code.
		/// </summary>
		private static string[] CreateTextArray_nl() // Dutch
		{
			// Entry count must stay at 70; an array shorter than that makes the getters with the
			// highest indices throw IndexOutOfRangeException on a Dutch system only, which is easy
			// to miss when testing in English.
			return new[] {
				"Vereiste audio/videocodec is niet geïnstalleerd\r\nKlik op OK om het aanbevolen codecpakket te installeren.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Mediaopslag openen", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Versielogboek", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Starten", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Afbreken", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Weergave vergelijken", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Sec.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"Ok", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Bestand(en)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Wissen", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"grotere bestandsgrootte", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Mediaopslag legen", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Bron weergeven", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Installer downloaden", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Draai 90° LD", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"rekenintensief", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Project openen", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Export mislukt.\r\nNeem contact op met de klantenservice voor meer hulp.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Fout", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Calibratievideo analyseren", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl Opstarten\n\n- Laden van cameraprofielen overgeslagen", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Alle geselecteerde items van de mediaopslag exporteren.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Stoppen", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"tot", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Bereik", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"alle", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Geselecteerd(e) bestand(en)", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Uitvoer mediaopslag", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Hoog", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Kwaliteit", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Midden", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Project opslaan", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Mediaopslag opslaan", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Laag", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Start de kalibratiefunctie van Defishr die gebruikt wordt om een nieuw cameraprofiel aan te maken.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Welkom bij melveLia Defishr!\n\nSleep om te starten een videobestand in de mediabin of klik op Media importeren.\nSelecteer een cameraprofiel uit de vervolgkeuzelijst.\n\nAls uw camera zich niet in de lijst bevindt, gebruikt u het calibratiegereedschao om er een te maken.\n\nKlik op Exporteren om de bijgewerkte video op te slaan.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibrator", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Mediaopslag", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"De gecorrigeerde video weergeven", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Besturing", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Cameraprofiel", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Informatie", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Bewerk een bestaand profiel of voeg een nieuw cameraprofiel toe.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"aanbevolen", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Weergavemodus", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Open", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Bewerken", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"kleinere bestandsgrootte", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Media exporteren", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Toon vergelijking van bron en gecorrigeerde video naast elkaar.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Duur", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Project", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Mediabestanden importeren", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Resultaat weergeven", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Opslaan", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Mediabestand", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Update beschikbaar", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Import Media", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Exporteren", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Export starten", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Draai 90° RD", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Instellingen", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Aanvullende correctie", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Bestanden naar een andere map exporteren", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Toon de niet-gecorrigeerde bonvideo.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Slechts 10 seconden video kunnen geëxporteerd worden naar de demoversie.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Export annuleren", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Als Weergave vergelijken is geactiveerd, is deze beperking niet van toepassing." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Polish table, selected for any 'pl' language code.
		/// </summary>
		private static string[] CreateTextArray_pl() // Polish
		{
			// Same 70 positions as English. Some entries here hold the English wording, so a
			// Polish system shows those few texts in English while the rest are Polish.
			return new[] {
				"Wymagany kodek audio/video nie jest zainstalowany.\r\nNaciśnij OK, aby zainstalować wymagany pakiet kodeków.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Otwórz kosz z mediami", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Version History", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Start", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Anuluj", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Porównaj widok", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Sek.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"OK", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Plik(i)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Wyczyść", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"k/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"większy rozmiar pliku", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Opróżnij kosz z mediami", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Zobacz źródło", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Download Installer", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Obróć o 90° przeciwnie do ruchu wskazówek zegara", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"wymaga dużo mocy obliczeniowej", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Otwórz projekt", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Eksport nie powiódł się.\r\nAby uzyskać pomoc, prosimy o kontakt z działem obsługi klienta.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Błąd", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analizuj wideo kalibracyjne", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Uruchomienie z Ctrl\n\n- Ładowanie profilu kamery pominięte", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Eksportuj wszystkie wybrane elementy z kosza z mediami.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Zatrzymaj", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"do", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Zasięg", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Wszystkie", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Wybrany(/-e) plik(-i)", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Kosz mediów wyjściowych", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Wysoka", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Jakość", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"średnia", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Zapisz projekt", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Zapisz kosz z mediami", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"niska", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Uruchom narzędzie Kalibrator programu Defishr służące do tworzenia nowego profilu kamery.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"melveLia Defishr — zapraszamy!\n\nAby rozpocząć pracę, przeciągnij plik wideo na obszar multimediów lub kliknij przycisk „Importuj multimedia”.\nWybierz Profil kamery z listy rozwijanej.\n\nJeżeli kamery nie ma na liście, utwórz ją narzędziem Kalibrator.\n\nAby zapisać skorygowane wideo, kliknij przycisk Eksportuj.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Kalibrator", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Kosz z mediami", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Wyświetl skorygowane wideo", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Kontroluj", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Profil kamery", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Informacje", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Edytuj istniejący profil lub dodaj nowy profil kamery.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"zalecane", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Zobacz tryb", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Otwórz", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Edycja", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"mniejszy rozmiar pliku", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Eksportuj media", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Wyświetl porównanie wideo źródłowego i skorygowanego obok siebie.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Czas trwania", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Projekt", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Imporuj pliki multimedialne", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Zobacz wynik", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Zapisz", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Plik multimedialny", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Update available", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Import Media", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Eksport", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Rozpocznij eksport", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Obróć o 90° zgodnie z ruchem wskazówek zegara", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Ustawienia", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Dodatkowa korekta", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Eksportuj pliki do innego folderu", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Wyświetl źródłowe, nieskorygowane wideo.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"W wersji demo można eksportować tylko 10 sekundy pliku video.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Anuluj eksportowanie", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"To ograniczenie nie obowiązuje po aktywacji funkcji Widok porównania." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// French table, selected for any 'fr' language code, e.g. 'fr' + 'BE'.
		/// </summary>
		private static string[] CreateTextArray_fr() // French
		{
			// Positions 0 to 69 line up with the English table. Entry 10 here is 'i/s' rather than
			// 'f/s', which shows that even short unit strings are taken from the table and not
			// from fixed code.
			return new[] {
				"Codec audio/vidéo requis n’est pas installé.\r\nCliquez sur OK pour installer le codec package recommandé.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Ouvrir dossier médias", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Historique des versions", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Démarrer", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Annuler", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Vue comparée", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Sec.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"Ok", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Fichier(s)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Supprimer", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"i/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"fichier de grande taille", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Supprimer dossier médias", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Vue source", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Télécharger le programme d'installation", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Tourner 90° sens anti-horaire", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"calcul intensif", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Ouvrir projet", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Export échoué.\r\nContactez le service clients pour plus d’aide.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Erreur", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analyser la vidéo de calibrage", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Démarrage Ctrl\n\n- Chargement des profils de caméra ignoré", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Exporter tous les objets choisis du dossier médias.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Arrêter", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"à", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Zone", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Tout", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Fichier(s) choisi(s)", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Output dossier médias", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Elevée", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Qualité", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Moyenne", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Enregistrer projet", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Sauvegarder dossier médias", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Faible", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Lancez l'outil de calibrage de Defishr utilisé pour créer un nouveau profil de caméra.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Bienvenue dans melveLia Defishr !\n\nPour commencer, glissez un fichier vidéo dans la corbeille multimédia ou cliquez sur Importer des fichiers multimédias.\nSélectionnez un profil de caméra dans la liste déroulante.\n\nSi votre caméra ne figure pas dans la liste, utilisez l'outil Calirateur pour en créer une.\n\nPour enregistrer la vidéo corrigée, cliquez simplement sur Exporter.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibrateur", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Dossier médias", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Afficher la vidéo corrigée", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Contrôle", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Profil de la caméra", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Information", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Modifier un profil existant ou ajouter un nouveau profil de caméra.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"recommandé", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Mode de vue", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Ouvrir", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Editer", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"taille de fichier plus petite", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Exporter médias", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Comparaison côte-à-côte de la source et de la vidéo corrigée.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Durée", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Projet", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Importer fichiers médias", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Vue résultat", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Sauvegarder", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Fichier média", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Mise à jour disponible", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Importer médias", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Exporter", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Début export", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Tourner 90° sens horaire", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Paramètres", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Correction additionnelle", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Export de fichiers dans un autre répertoire", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Afficher la source, vidéo non corrigée.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Seules 10 secondes de la vidéo peuvent être exportées dans la version démo.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Annuler export", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Cette restriction ne s'applique pas à la Vue comparée." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Italian table, selected for any 'it' language code.
		/// </summary>
		private static string[] CreateTextArray_it() // Italian
		{
			// Order and count follow the English table exactly. Several entries use a shortened
			// abbreviated form ending in a period, and the index comments still mark which
			// property reads each one.
			return new[] {
				"I codec audio/video necessari non sono installati.\r\nClicca OK per installare il pacchetto di codec raccomandato.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Apri la cartella dei file multimed.", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Cronologia versione", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Avvio", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Annulla", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Confronta vista", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Sec.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"Ok", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"File(s)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Pulisci", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"dimensioni file maggiori", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Cancella la cartella dei file multimed.", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Vedi la sorgente", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Scaricare programma di installazione", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Ruota 90° in senso antiorario", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"tempi lunghi e numerose risorse del computer", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Apri progetto", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Esportazione fallita.\r\nContattare il Supporto Clienti per ulteriore aiuto.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Errore", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analizza video di calibrazione", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Avvio Ctrl\n\n- Caricamento profili videocamera ignorato", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Esporta tutti gli elementi selezionati della cartella dei file multimed.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Stop", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"a", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Gamma", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Tutti", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"File/s selezionato/i", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Cart file multimed elab", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Alto", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Qualità", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Media", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Salva progetto", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Salva la cartella dei file multimed.", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Scarso", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Lanciare lo strumento Calibrator Defishr usato per creare un nuovo profilo videocamera.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Benvenuto su melveLia Defishr!\n\nPer iniziare, trascinare un file video nel cestino multimediale oppure fare clic su Importa media.\nSelezionare un profilo videocamera dall'elenco a discesa.\n\nSe la videocamera non è nell'elenco, utilizzare lo strumento Calibratore per crearne una.\n\nPer salvare il video corretto, è sufficiente fare clic su Esporta.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibratore", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Cart multimed", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Visualizza il video corretto", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Controllo", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Profilo videocamera", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Informazioni", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Modificare un profilo esistente o aggiungere un nuovo profilo videocamera.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"consigliato", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Modalità vista", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Apri", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Modifica", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"dimensioni file minori", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Esporta file multimed.", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Visualizzare il confronto affiancato della fonte e del video corretto.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Durata", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Progetto", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Importa files multimed.", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Vedi il risultato", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Salva", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"File multimediale", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Aggiornamento disponibile", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Importa file multimediale", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Esporta", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Avvia esportazione", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Ruota 90° in senso orario", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Impostazioni", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Correzione addizionale", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Esporta i files in un altro percorso", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Visualizzare la fonte, video non corretto.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Nella versione Demo possono essere esportati solo 10 secondi di video.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Annullamento esportazione", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Se la vista in modalità confronto è attivata, questa restrizione non si applica." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// European Portuguese table. It is reached for 'pt' with any country except 'BR', which
		/// the pair test sends to the Brazilian builder instead.
		/// </summary>
		private static string[] CreateTextArray_pt() // Portuguese
		{
			// 70 entries in English order. Compared with the Brazilian table, many entries differ,
			// for example entry 3 and entry 8, which is why the two builders are kept separate.
			return new[] {
				"O vídeo/áudio codec pretendido não está instalado.\r\nPor favor clique OK para instalar o codec pack recomendado.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Abrir Pasta Multimédia", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Histórico de Versão", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Começar", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Cancelar", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Comparar Vista", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Seg.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"OK", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Ficheiro(s)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Limpar", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"tamanho de ficheiro maior", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Limpar pasta multimédia", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Ver Fonte", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Transferir Instalador", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Rodar 90° CCW", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"computação intensiva", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Abrir projecto", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"A exportação falhou.\r\nPor favor, contacte o apoio ao cliente para obter ajuda.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Erro", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analisar Vídeo de Calibração", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Arrancar Ctrl\n\n- Carregamento de Perfis de Câmara ignorado", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Exportar todos itens seleccionados na Pasta Multimédia.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Parar", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"para", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Variação", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Todos", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Ficheiro(s) seleccionado(s)", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Saída de Ficheiros Multimédia", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Alto", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Qualidade", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Médio", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Gravar projecto", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Gravar Pasta Multimédia", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Baixo", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Iniciar a ferramenta de Calibração do Defishr, utilizada para criar um novo perfil de câmara.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Bem-vindo ao melveLia Defishr!\n\nPara iniciar, arraste um ficheiro de vídeo para o armazenamento de multimédia ou clique\nem Importar Multimédia. Selecione um Perfil de Câmara a partir da lista pendente.\n\nSe a sua câmara não estiver na lista, utilize a ferramenta de Calibração para criar uma.\n\nPara guardar o vídeo corrigido, clique em Exportar.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibração", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Pasta Multimédia", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Visualizar o vídeo corrigido", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Controlar", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Perfil da câmara", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Informação", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Editar um perfil existente ou adicionar um novo perfil de câmara.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"recomendado", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Ver Modo", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Abrir", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Editar", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"tamanho de ficheiro menor", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Exportar Ficheiro Multimédia", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Vista lado a lado de comparação de origem e vídeo corrigido.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Duração", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Projecto", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Importar Ficheiros Multimédia", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Ver Resultado", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Guardar", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Ficheiro Multimédia", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Atualização disponível", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Importar Ficheiro Multimédia", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Exportar", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Começar a Exportar", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Rodar 90° CW", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Definições", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Correcção Adicional", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Exportar Ficheiros para outro Directório", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Visualizar a origem, vídeo não corrigido.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Apenas 10 segundos de vídeo podem ser exportados na versão Demo.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Cancelar Exportação", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Com a Comparação de Vista, esta restrição não se aplica." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Japanese table, selected for any 'ja' language code.
		/// </summary>
		private static string[] CreateTextArray_ja() // Japanese
		{
			// Same index layout as English. A few entries keep Latin-script words such as
			// 'Media-Bin' or 'OK', so those texts look alike in both tables.
			return new[] {
				"必要なオーディオ/ビデオコーデックがインストールされていません。\r\nOKをクリックし、推奨コーデックパッケージをインストールしてください。", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Media-Binを開く", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"バージョン履歴", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"開始", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"キャンセル", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"比較表示", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"秒", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"OK", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"ファイル", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"クリア", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"大きなファイルサイズ", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Media-Binをクリア", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"オリジナル表示", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"インストーラ－のダウンロード", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"反時計回りに 90°回転", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"計算集約型", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"プロジェクトを開く", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"エクスポートに失敗しました。\r\nカスタマーサポートへご連絡ください。", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"エラー", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"キャリブレーションビデオを解析", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl Startup\n\n- カメラプロファイルの読み込みはスキップされました", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Media-Binで選択された全ての項目をエクスポート", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"停止", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"～", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"範囲", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"すべて", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"選択されたファイル", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Media-Binを出力", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"高品質", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"品質", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"標準", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"プロジェクトを保存", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Media-Binを保存", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"低品質", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Defishrのキャリブレーターツールを起動し、新しいカメラプロファイルを作成してください。", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"melveLia Defishrへようこそ！\n\nまず最初にmedia binにビデオファイルをドラッグするか「インポートメディア」をクリックしてください。\nドロップダウンリストからカメラプロファイルを選択してください。\n\nもしあなたのカメラがリストに表示されない場合は、キャリブレーターツールを使って作成してください。\n\n修正されたビデオを保存するには、「エクスポート」をクリックしてください。", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"キャリブレーター", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Media Bin", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"修正されたビデオを表示", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"コントロール", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"カメラプロファイル", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"インフォメーション", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"既存のプロファイルの編集または新しいカメラプロファイルの追加", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"推奨", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"表示モード", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"開く", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"編集", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"小さいファイルサイズ", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"メディアをエクスポート", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"ソースと修正されたビデオの水平比較表示", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"長さ", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"プロジェクト", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"メディアファイルをインポート", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"結果表示", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"保存", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"メディアファイル", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"アップデート可能", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"メディアをインポート", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"エクスポート", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"出力を開始", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"時計回りに 90°回転", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"設定", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"追加の補正", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"他のディレクトリにファイルをエクスポートする", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"ソース、修正されていないビデオを表示", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"デモバージョンではビデオは10秒だけエクスポートされます。", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"エクスポートをキャンセル", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"アクティベートされた比較ビューでは、この制限は表示されません。" //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Simplified Chinese table. It serves 'zh' + 'CN' and, through the language-only 'zh'
		/// test, every Chinese region without its own pair test.
		/// </summary>
		private static string[] CreateTextArray_zhcn() // Chinese Simplified
		{
			// Entries 0 to 69 follow the English order; entry 7 here is the local word rather than
			// 'OK', and entry 10 is a local unit, so callers cannot assume any entry equals its
			// English text.
			return new[] {
				"未安装所需的音频/视频解码器。\r\n请单击“确定”安装推荐的解码包。", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"打开媒体库", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"版本历史", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"开始", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"取消", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"对比视图", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"秒", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"确定", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"文件", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"清除", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"帧/秒", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"较大的文件", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"清理媒体库", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"查看源视频", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"下载安装程序", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"逆时针旋转90°", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"计算密集型", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"打开项目", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"导出失败。\r\n请联系客户支持获取更多帮助。", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"错误", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"分析校准视频", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl 启动\n\n- 已跳过“加载相机配置文件”", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"导出所有所选媒体库项目", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"停止", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"至", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"范围", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"所有", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"所选文件", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"输出媒体库", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"高", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"质量", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"中", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"保存项目", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"保存媒体库", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"低", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"启动 Defishr 校准工具，用于创建新的相机配置文件。", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"欢迎使用 melveLia Defishr！\n\n首先，将视频文件拖入媒体库或单击“导入媒体”。\n从下拉列表中选择“相机配置文件”。\n\n如果您的相机不在列表中，请使用校准工具创建一个。\n\n要保存已更正的视频，只需单击“导出”。", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"校准工具", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"媒体库", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"查看已更正的视频", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"控制", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"相机配置文件", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"信息", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"编辑现有配置文件或添加新相机配置文件。", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"建议", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"视图模式", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"打开", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"编辑", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"较小的文件", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"导出媒体", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"并排查看原视频和已更正视频的比较。", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"时长", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"项目", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"导入媒体文件", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"查看结果", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"保存", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"媒体文件", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"有可用更新", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"导入媒体", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"导出", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"开始导出", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"像素宽高比", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"顺时针旋转90°", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"设置", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"其他校正", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"将文件导出至另一目录", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"查看未更正的原视频。", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"在演示版中只能导出两秒的视频。", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"导出取消", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"“比较视图”激活时，不受此限制。" //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Traditional Chinese table, reached only by the exact pair 'zh' + 'TW'.
		/// </summary>
		private static string[] CreateTextArray_zhtw() // Chinese Traditional
		{
			// 70 positions aligned with English. Several texts put button names in square
			// brackets, so their length differs from the simplified table even where the meaning
			// is the same.
			return new[] {
				"未安裝所需的音訊/視訊解碼器。\r\n請按一下 [確定]，安裝建議的解碼器套件。", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"開啟媒體匣", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"版本歷程記錄", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"開始", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"取消", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"比較檢視", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"秒", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"確定", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"檔案", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"清除", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"較大的檔案", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"清除媒體匣", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"檢視來源", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"下載安裝程式", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"逆時針旋轉 90°", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"需要大量運算", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"開啟專案", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"匯出失敗。\r\n請聯絡客戶支援部門，尋求進一步協助。", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"錯誤", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"分析校正視訊", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl 啟動\n\n- 略過載入相機設定檔", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"匯出所有選取的媒體匣項目", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"停止", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"至", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"範圍", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"全部", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"選取的檔案", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"輸出媒體匣", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"高", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"品質", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"中", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"儲存專案", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"儲存媒體匣", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"低", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"啟動 Defishr 的校正工具，用以建立新的相機設定檔。", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"歡迎使用 melveLia Defishr！\n\n將視訊檔案拖曳到媒體匣，或按一下 [匯入媒體]，即可開始使用。\n選取下拉式清單中的 [相機設定檔]。\n\n如果您的相機不在清單中，請使用校正工具加以建立。\n\n只要按一下 [匯出]，即可儲存校正後的視訊。", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"校正", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"媒體匣", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"檢視校正後的視訊", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"控制", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"相機設定檔", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"資訊", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"編輯現有設定檔，或是新增相機設定檔。", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"建議使用", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"檢視模式", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"開啟", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"編輯", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"較小的檔案", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"匯出媒體", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"並排檢視以比較來源與校正後的視訊。", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"時間長度", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"專案", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"匯入媒體檔案", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"檢視結果", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"儲存", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"媒體檔案", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"可用更新", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"匯入媒體", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"匯出", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"開始匯出", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"順時針旋轉 90°", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"設定", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"其他修正", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"將檔案匯出至另一目錄", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"檢視未經校正的來源視訊", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"使用示範版只能匯出 10 秒的視訊。", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"取消匯出", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"[比較檢視] 處於啟用時，此限制並不適用。" //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Korean table, reached by 'ko' + 'KR' and by any other 'ko' language code.
		/// </summary>
		private static string[] CreateTextArray_kokr() // Korean
		{
			// Same layout as the English table. Entry 24 here is a bare hyphen, the shortest value
			// any table holds for that position.
			return new[] {
				"필요한 오디오/비디오 코덱이 설치되지 않았습니다.\r\n권장 코덱 패키지를 설치하려면 '확인'을 클릭하십시오.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"미디어-빈 열기", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"버전 기록", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"시작", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"취소", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"비교 보기", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"초", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"확인", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"파일", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"지우기", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"f/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"더 큰 파일 크기", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"미디어-빈 삭제", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"소스 보기", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"다운로드 설치 관리자", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"시계 반대 방향으로 90° 회전", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"연산 집약", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"프로젝트 열기", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"내보내기가 실패했습니다.\r\n자세한 도움을 받으려면 고객 지원 센터로 문의하십시오.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"오류", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"보정 비디오 분석", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl 시동\n\n- 카메라 프로필 로드 건너뜀", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"선택한 모든 미디어-빈 항목 내보내기", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"중지", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"-", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"범위", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"모두", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"선택한 파일", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"미디어-빈 출력", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"높음", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"품질", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"중간", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"프로젝트 저장", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"미디어-빈 저장", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"낮음", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"새로운 카메라 프로파일을 만드는 데 사용된 Defishr의 보정 도구를 실행하십시오.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"melveLia Defishr를 이용해 주셔서 감사합니다!\n\n시작하려면 비디오 파일을 미디어 빈에 끌어다 놓거나 '미디어 가져오기'를 클릭하십시오.\n드롭다운 목록에서 '카메라 프로필'을 선택하십시오.\n\n카메라가 목록에 없으면 보정 도구를 사용하여 만드십시오.\n\n보정된 비디오를 저장하려면 '내보내기'를 클릭하기만 하면 됩니다.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"보정 도구", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"미디어 빈", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"보정된 비디오 보기", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"제어", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"카메라 프로필", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"정보", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"기존 프로필을 편집하거나 새 카메라 프로필을 추가하십시오.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"권장", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"보기 모드", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"열기", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"편집", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"더 작은 파일 크기", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"미디어 내보내기", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"원본 및 보정된 비디오의 2분할 비교를 확인하십시오.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"기간", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"프로젝트", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"미디어 파일 가져오기", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"결과 보기", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"저장", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"미디어 파일", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"업데이트 사용 가능", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"미디어 가져오기", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"내보내기", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"내보내기 시작", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"시계 방향으로 90° 회전", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"설정", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"추가 보정", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"다른 디렉토리로 파일 내보내기", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"보정되지 않은 원본 비디오를 확인하십시오.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"데모 버전에서는 10초 분량의 비디오만 내보낼 수 있습니다.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"내보내기 취소", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"비교 보기가 활성화된 상태에서는 이 제한이 적용되지 않습니다." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Brazilian Portuguese table, reached only by 'pt' + 'BR'; the pair test has to run before
		/// the plain 'pt' test for this builder to be used.
		/// </summary>
		private static string[] CreateTextArray_ptbr() // Brazilian Portuguese
		{
			// Indices 0 to 69 as in English. Entry 69 here contains a '\r\n' break, so this text
			// spans two lines while the other tables keep it on one.
			return new[] {
				"O codec de áudio/vídeo não foi instalado.\r\nClique em OK para instalar o pacote de codec recomendado.", //0 Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC 
				"Abrir pasta de mídia", //1 Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4 
				"Histórico de versões", //2 Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F 
				"Iniciar", //3 Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B 
				"Cancelar", //4 Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5 
				"Comparação lado a lado", //5 Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239 
				"Seg.", //6 Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 
				"OK", //7 Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC 
				"Arquivo(s)", //8 Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617 
				"Limpar", //9 Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA 
				"q/s", //10 Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755 
				"tamanho de arquivo maior", //11 Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0 
				"Limpar pasta de mídia", //12 Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C 
				"Visualizar origem", //13 Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153 
				"Atualizar nova versão", //14 Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07 
				"Girar 90° para a esquerda", //15 Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C 
				"uso intensivo de recursos do computador", //16 Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768 
				"Abrir projeto", //17 Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD 
				"Falha na exportação.\r\nEntre em contato com o atendimento ao cliente para obter mais ajuda.", //18 Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2 
				"Erro", //19 Txt_Title_Error_7866AE3950D24762939DF1163877635E 
				"Analisar vídeo de calibração", //20 Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0 
				"Ctrl+Início\n\n- Ignorado o carregamento dos perfis de câmera", //21 Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE 
				"Exportar todos os itens selecionados da pasta de mídia.", //22 Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6 
				"Parar", //23 Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5 
				"a", //24 Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9 
				"Intervalo", //25 Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E 
				"Todos", //26 Txt_Standard_All_D8EA5B65003B44BD971652C20725D398 
				"Arquivo(s) selecionado(s)", //27 Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4 
				"Saída da Pasta de mídia", //28 Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E 
				"Alta", //29 Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9 
				"Qualidade", //30 Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3 
				"Média", //31 Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1 
				"Salvar projeto", //32 Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A 
				"Salvar na pasta de mídia", //33 Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9 
				"Baixa", //34 Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD 
				"Inicia a ferramenta Defishr's Calibrator, usada para criar um novo perfil de câmera.", //35 Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C 
				"Bem-vindo ao melveLia Defishr!\n\nPara começar, arraste um arquivo de vídeo para a pasta de mídia ou clique em Importar mídia.\nSelecione um perfil de câmera na lista suspensa.\n\nSe sua câmera não estiver na lista, use a ferramenta Calibrador para criar um perfil.\n\nPara salvar o vídeo corrigido, basta clicar em Exportar.", //36 Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37 
				"Calibrador", //37 Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7 
				"Pasta de mídia", //38 Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090 
				"Visualizar o vídeo corrigido", //39 Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8 
				"Controle", //40 Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11 
				"Perfil de câmera", //41 Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494 
				"Informações", //42 Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 
				"Editar um perfil existente ou adicionar um novo perfil de câmera.", //43 Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259 
				"recomendado", //44 Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD 
				"Modo de visualização", //45 Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786 
				"Abrir", //46 Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B 
				"Editar", //47 Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685 
				"tamanho de arquivo menor", //48 Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963 
				"Exportação de mídia", //49 Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828 
				"Ver a comparação lado a lado do vídeo de origem e o vídeo corrigido.", //50 Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3 
				"Duração", //51 Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888 
				"Projeto", //52 Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230 
				"Importar arquivos de mídia", //53 Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B 
				"Visualizar resultado", //54 Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355 
				"Salvar", //55 Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC 
				"Arquivo de mídia", //56 Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797 
				"Atualização disponível", //57 Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15 
				"Importar mídia", //58 Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127 
				"Exportar", //59 Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366 
				"Iniciar exportação", //60 Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF 
				"par", //61 Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A 
				"Girar 90° para a direita", //62 Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD 
				"Configurações", //63 Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914 
				"Correções adicionais", //64 Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED 
				"Exportar arquivos para outro local", //65 Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E 
				"Visualizar o vídeo de origem não corrigido.", //66 Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0 
				"Apenas 10 segundos de vídeo podem ser exportados com a versão de teste.", //67 Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC 
				"Cancelar exportação", //68 Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D 
				"Com o modo de visualização Comparação lado a lado ativado,\r\n esta restrição não se aplica." //69 Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF 
			};
		}

		/// <summary>
		/// Builds the placeholder table used when both culture codes are null or empty. Each slot
		/// holds its own index between question marks, e.g. slot 7 becomes '?7?', so any screen
		/// shows which position a control reads instead of a real word.
		/// </summary>
		private static string[] CreateTextArray_NULL()
		{
			// The size 70 is a literal here; it matches the tables above, so an entry added to
			// those tables also needs this size and the loop bound raised, or the new getter
			// throws on the placeholder path.
			string[] lTextArray = new string[70];
			// Runs i from 0 through 69; 0x0 is zero written in hexadecimal and the step is a plain
			// increment.
			for (int i = 0x0; i < 70; i = (i + 1))
			{
				// The verbatim format string puts the index between two question marks, so i = 12
				// gives '?12?' and i = 0 gives '?0?'.
				lTextArray[i] = string.Format(@"?{0}?", i);
			}
			// Every slot is filled by the loop, so no placeholder entry is null.
			return lTextArray;
		}


		/// <summary>
		/// Lazy accessor through which every public property reads. The first read builds the table
		/// via CreateTextArray and stores it; every later read returns the stored array directly,
		/// so the cost of picking a language is paid once.
		/// </summary>
		private static string[] TextArray
		{
			get
			{
				// A null cache means no text has been read yet in this process; after the first
				// fill this test is false for good, since no shown code sets the field back to
				// null.
				if (mTextArray == null)
				{
					// The language is chosen here, on the first read, not when the class loads; a
					// culture that changes before the first read is honored, one that changes
					// afterwards is not.
					mTextArray = CreateTextArray();
				}

				// Returns the shared array itself, so all properties index the same instance.
				return mTextArray;
			}
		}

		#endregion

		/// <summary>
		/// Entry 0, a codec notice. The '\r\n' inside each table's text splits it into two lines
		/// when displayed. On a system with no language or country code this returns '?0?'.
		/// </summary>
		public static string Txt_Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC
		{
			// DebuggerStepThrough makes the debugger step over this getter, so stepping into a
			// line that reads a text skips the lookup; every property below carries the same
			// attribute.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The first call anywhere in the process triggers the table build through
				// TextArray; the trailing comment shows only the English wording, not the value on
				// other systems.
				return TextArray[0]; // "Required audio/video codec not installed.\r\nPlease click OK to install the recommended codec package."
			}
		}

		/// <summary>
		/// Entry 1, a tooltip for opening the media bin. On an 'fr' system the first read selects
		/// the French table and this returns its entry 1; with the placeholder table it returns
		/// '?1?'.
		/// </summary>
		public static string Txt_ToolTip_OpenMediaBin_FFCCD205328248DF9043EEDAE63C6EB4
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[1]; // "Open Media-Bin"
			}
		}

		/// <summary>
		/// Entry 2. For 'es' + 'MX' the key 'esMX' matches no pair test, so the Spanish table
		/// supplies this value; the placeholder table gives '?2?'.
		/// </summary>
		public static string Txt_Button_VersionHistory_158D4807DC464998B876C26C82F2644F
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[2]; // "Version History"
			}
		}

		/// <summary>
		/// Entry 3, the start caption. Under 'pt' + 'BR' the Brazilian table answers and under 'pt'
		/// + 'PT' the European Portuguese one, and the two tables hold different words here.
		/// </summary>
		public static string Txt_Ribbon_Start_32A47C07C8954B778F499E331D8CC44B
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[3]; // "Start"
			}
		}

		/// <summary>
		/// Entry 4, the cancel caption. It is a separate slot from entry 68, so changing one leaves
		/// the other as it was; with the placeholder table this yields '?4?'.
		/// </summary>
		public static string Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[4]; // "Cancel"
			}
		}

		/// <summary>
		/// Entry 5. The same wording is quoted inside entry 69 in several tables, including English
		/// and German, so renaming it in one slot and not the other leaves the two texts out of
		/// step.
		/// </summary>
		public static string Txt_Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[5]; // "Compare View"
			}
		}

		/// <summary>
		/// Entry 6, an abbreviated seconds unit. A 'ja' system reads it from the Japanese table
		/// through the language-only test, where it is a single character; the placeholder table
		/// gives '?6?'.
		/// </summary>
		public static string Txt_Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[6]; // "Sec."
			}
		}

		/// <summary>
		/// Entry 7. Casing varies by table, 'OK' in English and 'Ok' in German and several others,
		/// and the Chinese and Korean tables hold local words, so the returned value cannot be
		/// assumed to equal the literal 'OK'.
		/// </summary>
		public static string Txt_Standard_OK_4B30E11389C74079AD88185F4EF21BAC
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[7]; // "OK"
			}
		}

		/// <summary>
		/// Entry 8, a plural-or-singular file label; in English and several other tables it marks
		/// the optional plural in parentheses. Placeholder value: '?8?'.
		/// </summary>
		public static string Txt_Status_Files_54CB0514D9924F779443C7EBCC2C7617
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[8]; // "File(s)"
			}
		}

		/// <summary>
		/// Entry 9, the clear caption, a slot of its own and separate from entry 12, the tooltip
		/// for clearing the media bin.
		/// </summary>
		public static string Txt_Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[9]; // "Clear"
			}
		}

		/// <summary>
		/// Entry 10, a frames-per-second unit. It differs across tables, for example 'i/s' in
		/// French, 'q/s' in Brazilian and 'k/s' in Polish, so it cannot be treated as a fixed
		/// token.
		/// </summary>
		public static string Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[10]; // "f/s"
			}
		}

		/// <summary>
		/// Entry 11, paired with entry 48 for the opposite file-size hint; both are lowercase in
		/// English, so they read as fragments inside a longer phrase rather than as captions.
		/// </summary>
		public static string Txt_Status_LargerFileSize_06F0101A1C4D41AE98185253E4BEFFF0
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[11]; // "larger file size"
			}
		}

		/// <summary>
		/// Entry 12, the tooltip for clearing the media bin. On an 'it' system the Italian table
		/// answers; with the placeholder table it returns '?12?'.
		/// </summary>
		public static string Txt_ToolTip_ClearMediaBin_43312C1DA4C244BB8AD545F1FFEFE89C
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[12]; // "Clear Media-Bin"
			}
		}

		/// <summary>
		/// Entry 13, the caption for viewing the source video; entry 66 holds the longer
		/// informational text for the same view.
		/// </summary>
		public static string Txt_Button_ViewSource_91738D2011B74C6EA696F722140DA153
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[13]; // "View Source"
			}
		}

		/// <summary>
		/// Entry 14, the installer download caption. With 'de' + 'DE' the German value is among the
		/// longest captions in its table, which matters wherever a width is fitted to the text.
		/// </summary>
		public static string Txt_Button_DownloadInstaller_E9F4F42113CE4A94945437A309AF8D07
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[14]; // "Download Installer"
			}
		}

		/// <summary>
		/// Entry 15, counter-clockwise rotation; its clockwise partner is entry 62, and both tables
		/// must keep the two in these positions so the two rotate controls do not swap texts.
		/// </summary>
		public static string Txt_ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[15]; // "Rotate 90° CCW"
			}
		}

		/// <summary>
		/// Entry 16, a lowercase status fragment. On a 'ko' + 'KR' system the Korean table supplies
		/// it; with the placeholder table it returns '?16?'.
		/// </summary>
		public static string Txt_Status_ComputeIntensive_6BC33837449947D5BFB025F8BD241768
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[16]; // "compute-intensive"
			}
		}

		/// <summary>
		/// Entry 17, title text for opening a project, matched by entry 32 for saving one.
		/// </summary>
		public static string Txt_Title_OpenProject_01B86E3967E7405194185BAE018952BD
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[17]; // "Open project"
			}
		}

		/// <summary>
		/// Entry 18, a two-line export failure text; the '\r\n' in each table splits the failure
		/// line from the support hint.
		/// </summary>
		public static string Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[18]; // "Export failed.\r\nPlease contact customer support for more help."
			}
		}

		/// <summary>
		/// Entry 19, an error title. For 'sv' + 'SE' no test matches, so the English fallback table
		/// supplies this value.
		/// </summary>
		public static string Txt_Title_Error_7866AE3950D24762939DF1163877635E
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[19]; // "Error"
			}
		}

		/// <summary>
		/// Entry 20, the caption for analysing a calibration video. Placeholder value: '?20?'.
		/// </summary>
		public static string Txt_Button_AnalyzeCalibrationVideo_5658D14145B44DDEA61090364B4A16E0
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[20]; // "Analyze Calibration Video"
			}
		}

		/// <summary>
		/// Entry 21, a startup notice whose texts put '\n\n' between the heading and the detail
		/// line, giving one blank line in between.
		/// </summary>
		public static string Txt_Dialog_CtrtStartupInf_1A30194C8D154269A91572B007D38CBE
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[21]; // "Ctrl Startup\n\n- Load of Camera Profiles skipped"
			}
		}

		/// <summary>
		/// Entry 22, the tooltip for exporting every checked media bin item. With 'nl' + 'BE' the
		/// Dutch table answers because only the language is tested.
		/// </summary>
		public static string Txt_ToolTip_ExportCheckedItemes_32FBEF4D4A3C43A1BE7C1E2E384447C6
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[22]; // "Export All Selected Media-Bin Items"
			}
		}

		/// <summary>
		/// Entry 23, the stop caption, a slot separate from entry 68, which cancels an export.
		/// </summary>
		public static string Txt_Button_Stop_5FF87A5B957143D986DC831CCBF109E5
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[23]; // "Stop"
			}
		}

		/// <summary>
		/// Entry 24, the connective between the two ends of a range, used together with entry 25.
		/// Its length varies from one character (the Korean hyphen, the Japanese wave dash) to four
		/// ('para' in Portuguese).
		/// </summary>
		public static string Txt_Status_RangeTo_4428D15E872441BD98C6464393C761F9
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[24]; // "to"
			}
		}

		/// <summary>
		/// Entry 25, the range label that entry 24 goes with. Placeholder value: '?25?'.
		/// </summary>
		public static string Txt_Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[25]; // "Range"
			}
		}

		/// <summary>
		/// Entry 26, the word for 'all'. On a 'zh' + 'HK' system the key 'zhHK' falls through to
		/// the language-only 'zh' test, so the simplified Chinese value is returned.
		/// </summary>
		public static string Txt_Standard_All_D8EA5B65003B44BD971652C20725D398
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[26]; // "All"
			}
		}

		/// <summary>
		/// Entry 27, a selected-files label; several tables mark optional plural endings with
		/// parentheses or slashes.
		/// </summary>
		public static string Txt_Status_SelectedFiles_C4FEDB67144B4192A4B6BF010FC23DE4
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[27]; // "Selected File(s)"
			}
		}

		/// <summary>
		/// Entry 28, the title of the output media bin, a slot separate from entry 38, the source
		/// media bin title.
		/// </summary>
		public static string Txt_Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[28]; // "Output Media-Bin"
			}
		}

		/// <summary>
		/// Entry 29, the highest of three list options; entries 31 and 34 hold the other two, and
		/// entry 30 is the label they appear under.
		/// </summary>
		public static string Txt_ListOption_High_5C2ADF6DE71047BF9DE1A33BF94AE0F9
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[29]; // "High"
			}
		}

		/// <summary>
		/// Entry 30, the quality label that entries 29, 31 and 34 belong to. Placeholder value:
		/// '?30?'.
		/// </summary>
		public static string Txt_Status_Quality_37FB9E6E0F2E463D8DD7CD1B6725EDA3
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[30]; // "Quality"
			}
		}

		/// <summary>
		/// Entry 31, the middle list option between entries 29 and 34.
		/// </summary>
		public static string Txt_ListOption_Medium_14500D74AA4248B5AF364477BFE18DC1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[31]; // "Medium"
			}
		}

		/// <summary>
		/// Entry 32, title text for saving a project, the counterpart of entry 17.
		/// </summary>
		public static string Txt_Title_SaveProject_8ADB5777069B444080D079BD6EC4931A
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[32]; // "Save project"
			}
		}

		/// <summary>
		/// Entry 33, the tooltip for saving the media bin; entry 55 is the shorter save caption.
		/// </summary>
		public static string Txt_ToolTip_SaveMediaBin_A38F1B783E2C484A82C30F30FBC1FFC9
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[33]; // "Save Media-Bin"
			}
		}

		/// <summary>
		/// Entry 34, the lowest list option. On a 'ja' system the Japanese table supplies it; with
		/// the placeholder table it returns '?34?'.
		/// </summary>
		public static string Txt_ListOption_Low_2461427BDF3244F78B7CC06A0E93D7DD
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[34]; // "Low"
			}
		}

		/// <summary>
		/// Entry 35, the calibrator tooltip, a full sentence, unlike entry 37, which holds only the
		/// short calibrator caption.
		/// </summary>
		public static string Txt_ToolTip_OpenCalibrator_EB0C017EC9DF4B9F9ADCCB57E6B74F2C
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[35]; // "Launch Defishr's Calibrator tool, used to create a new camera profile."
			}
		}

		/// <summary>
		/// Entry 36, the welcome text. Its lines are separated by '\n', with '\n\n' marking
		/// paragraph gaps; the trailing comment here is cut short with '...', so the full text is
		/// only found in the tables.
		/// </summary>
		public static string Txt_Dialog_WelcomeDefishr_65BCD08219994D6BBC470928494EEE37
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[36]; // "Welcome to melveLia Defishr!..."
			}
		}

		/// <summary>
		/// Entry 37, the short calibrator caption. With 'pt' + 'PT' the European Portuguese table
		/// answers; with the placeholder table '?37?'.
		/// </summary>
		public static string Txt_Button_OpenCalibrator_D14E088CD82C47B08812F8E8AA8685C7
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[37]; // "Calibrator"
			}
		}

		/// <summary>
		/// Entry 38, the media bin title; the Japanese table keeps the Latin wording here, so that
		/// system shows the same text as English for this slot.
		/// </summary>
		public static string Txt_Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[38]; // "Media Bin"
			}
		}

		/// <summary>
		/// Entry 39, the informational text for the corrected view, one of three sibling texts with
		/// entries 50 and 66.
		/// </summary>
		public static string Txt_Info_ViewCorrectedVideo_9E874C8FE8C94A34A766EE9691E126B8
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[39]; // "View the corrected video"
			}
		}

		/// <summary>
		/// Entry 40, a control title. For 'fr' + 'CH' the French table answers because only the
		/// language is tested.
		/// </summary>
		public static string Txt_Title_Control_9171429012574F90AAA4FA9389D9DF11
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[40]; // "Control"
			}
		}

		/// <summary>
		/// Entry 41, the camera profile title. Placeholder value: '?41?'.
		/// </summary>
		public static string Txt_Title_CameraProfile_726EF19290B946B0BE9E8B032D982494
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[41]; // "Camera Profile"
			}
		}

		/// <summary>
		/// Entry 42, an information title. The English and German tables hold the same word here,
		/// so on those two systems this slot looks alike.
		/// </summary>
		public static string Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[42]; // "Information"
			}
		}

		/// <summary>
		/// Entry 43, the tooltip for editing or adding a camera profile; entry 47 is the short edit
		/// caption.
		/// </summary>
		public static string Txt_ToolTip_EditExistingProfile_D0F0FC9B3A044D6D84520B457D623259
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[43]; // "Edit an existing profile or add new camera profile."
			}
		}

		/// <summary>
		/// Entry 44, a lowercase tag, in most tables the same case as entries 11 and 48, so it
		/// reads as a fragment placed beside other text.
		/// </summary>
		public static string Txt_Status_Recommended_023876A66C1947E1992604A62DF2D4DD
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[44]; // "recommended"
			}
		}

		/// <summary>
		/// Entry 45, the view mode title. On a 'pl' system the Polish table answers; the
		/// placeholder table gives '?45?'.
		/// </summary>
		public static string Txt_Title_ViewMode_C132DBAB88844B24A750E26902D98786
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[45]; // "View Mode"
			}
		}

		/// <summary>
		/// Entry 46, the open caption, a slot separate from entry 17, the project-opening title.
		/// </summary>
		public static string Txt_Button_Open_956EBBAE2A8F413AB65FE8EEAA4F6D6B
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[46]; // "Open"
			}
		}

		/// <summary>
		/// Entry 47, the edit caption. With 'it' + 'IT' the Italian table supplies it.
		/// </summary>
		public static string Txt_Button_Edit_3A3E98B6035F4DB5BD6BEE317044D685
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[47]; // "Edit"
			}
		}

		/// <summary>
		/// Entry 48, the file-size hint opposite to entry 11; the two must stay in these slots or
		/// the hints appear reversed.
		/// </summary>
		public static string Txt_Status_SmallerFileSize_D27973B7E2C14DFCA821F715E7C41963
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[48]; // "smaller file size"
			}
		}

		/// <summary>
		/// Entry 49, the export media title; entry 59 is the ribbon export caption and entry 60 the
		/// caption that starts an export.
		/// </summary>
		public static string Txt_Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[49]; // "Export Media"
			}
		}

		/// <summary>
		/// Entry 50, the side-by-side comparison text, alongside entries 39 and 66. Placeholder
		/// value: '?50?'.
		/// </summary>
		public static string Txt_Info_ViewCompareVideo_EF290EC06029474BAA69A6AE417752F3
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[50]; // "View side-by-side comparison of source and corrected video."
			}
		}

		/// <summary>
		/// Entry 51, a duration label. On a 'ko' system with any country the Korean table answers.
		/// </summary>
		public static string Txt_Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[51]; // "Duration"
			}
		}

		/// <summary>
		/// Entry 52, the project word, a slot separate from entries 17 and 32 that name project
		/// actions.
		/// </summary>
		public static string Txt_Standard_Project_6579A3CF10694AB8AF7183CF3841A230
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[52]; // "Project"
			}
		}

		/// <summary>
		/// Entry 53, the tooltip for importing media files; entry 58 is the shorter caption for the
		/// same action.
		/// </summary>
		public static string Txt_ToolTip_ImportMedia_07ACA4D1D5F74FB49F9943ED2A66AA4B
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[53]; // "Import Media files"
			}
		}

		/// <summary>
		/// Entry 54, the view result caption. With 'es' + 'ES' the Spanish table supplies it; the
		/// placeholder table gives '?54?'.
		/// </summary>
		public static string Txt_Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[54]; // "View Result"
			}
		}

		/// <summary>
		/// Entry 55, the save caption. In the European Portuguese table it differs from the word
		/// used in entries 32 and 33, so the slots are not interchangeable.
		/// </summary>
		public static string Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[55]; // "Save"
			}
		}

		/// <summary>
		/// Entry 56, the media file term. For 'en' + 'AU' the key 'enAU' reaches the language-only
		/// 'en' test and English is returned.
		/// </summary>
		public static string Txt_Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[56]; // "Media file"
			}
		}

		/// <summary>
		/// Entry 57, the update title. Some tables hold the English wording here; the placeholder
		/// table gives '?57?'.
		/// </summary>
		public static string Txt_Title_UpdateAvailable_7E38B9E2EA8149ABA83D7F6ADBBF6A15
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[57]; // "Update available"
			}
		}

		/// <summary>
		/// Entry 58, the import media caption, the short form of the tooltip in entry 53.
		/// </summary>
		public static string Txt_Button_ImportMedia_2D7461E58A9F4249B74614AC2C3E5127
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[58]; // "Import Media"
			}
		}

		/// <summary>
		/// Entry 59, the ribbon export caption. The German and English tables hold the same word
		/// here.
		/// </summary>
		public static string Txt_Ribbon_Export_EE10F5E582424723B7394877C93C7366
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[59]; // "Export"
			}
		}

		/// <summary>
		/// Entry 60, the caption that starts an export; entry 68 holds the caption that cancels
		/// one.
		/// </summary>
		public static string Txt_Button_StartExport_F87F22E704724E27941CF0E745F209DF
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[60]; // "Start export"
			}
		}

		/// <summary>
		/// Entry 61; most tables hold the same three letters as English, while the simplified
		/// Chinese table holds its own wording. Placeholder value: '?61?'.
		/// </summary>
		public static string Txt_Unit_ShortPar_8FA0A5EDC5F64FC38C2D6691D452473A
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[61]; // "par"
			}
		}

		/// <summary>
		/// Entry 62, clockwise rotation, the partner of entry 15; swapping the two slots in any one
		/// table would swap the tooltips only on systems using that table.
		/// </summary>
		public static string Txt_ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[62]; // "Rotate 90° CW"
			}
		}

		/// <summary>
		/// Entry 63, the settings title. On a 'de' system the German table supplies it; with the
		/// placeholder table '?63?'.
		/// </summary>
		public static string Txt_Title_Settings_EFF8F7F4404C48188C82016167BEC914
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[63]; // "Settings"
			}
		}

		/// <summary>
		/// Entry 64, the ribbon caption for additional correction, read from the table chosen on
		/// the first lookup.
		/// </summary>
		public static string Txt_Ribbon_AdditionalCorrection_5EE92FF62EE44D02B8441915AD22F5ED
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[64]; // "Additional Correction"
			}
		}

		/// <summary>
		/// Entry 65, the caption for exporting to another directory; in several tables it is among
		/// the longer captions.
		/// </summary>
		public static string Txt_Button_ExportFilesToDirectory_E3617BF866E14A3CB976FF62D59E821E
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[65]; // "Export Files into another Directory"
			}
		}

		/// <summary>
		/// Entry 66, the informational text for the uncorrected source view, the sibling of entries
		/// 39 and 50.
		/// </summary>
		public static string Txt_Info_ViewSourceVideo_EFD5E3F95DCD4BE79ABA51656BF9D6A0
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[66]; // "View the source, uncorrected video."
			}
		}

		/// <summary>
		/// Entry 67, the demo export restriction notice; entry 69 holds the exception to it, so the
		/// two are read as a pair.
		/// </summary>
		public static string Txt_Dialog_ExportRestrict2Sec_122804FB4FC14355935B420C9E9613BC
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[67]; // "Only 10 seconds of video may be exported in Demo Version."
			}
		}

		/// <summary>
		/// Entry 68, the caption for cancelling an export, separate from entry 4 and entry 23.
		/// Placeholder value: '?68?'.
		/// </summary>
		public static string Txt_Button_StopExporting_4AEC0BFB8C7C418A817F0BA07A78EE1D
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[68]; // "Exporting Cancel"
			}
		}

		/// <summary>
		/// Highest index, 69, so every table needs at least 70 entries or this getter throws
		/// IndexOutOfRangeException. In the Brazilian table the text contains a '\r\n' break and
		/// spans two lines.
		/// </summary>
		public static string Txt_Dialog_ExportRestrict2SecSplitscreen_E43369FECDA848C599AF926EC1224AEF
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return TextArray[69]; // "With activated Compare View this restriction does not apply."
			}
		}
	}
}
