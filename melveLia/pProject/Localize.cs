/*
 * Supplies seven fixed user texts about opening, saving and changed projects in the language that
 * pSystemClr.Localize reports. On first use TextArray calls CreateTextArray, which picks one
 * per-language table by the language-plus-country pair or by the language alone, and caches it in
 * mTextArray. Each public property returns one fixed slot of that cached array, so all tables must
 * hold their texts in the same order and number. When both codes are empty a placeholder table is
 * used, and any other unmatched language gets English.
 */
using System;
using System.Diagnostics;

namespace melveLia.pProject
{
    // Title: Localize
    // Description:
    // Localized texts for project through target language selection

    public static class Localize
    {
        /// <summary>
        /// Null until TextArray is first read, then never reset, so a later change of the reported
        /// language is not picked up.
        /// </summary>
        private static String[] mTextArray;

        /// <summary>
        /// Checks the exact language-plus-country pairs first, then the language alone, then the
        /// empty case, and returns English for anything left.
        /// </summary>
        private static String[] CreateTextArray()
        {
            String language = pSystemClr.Localize.TwoLetterLanguageName;
            String country = pSystemClr.Localize.TwoLetterCountryName;
            String both = language + country;

            // Comparisons ignore case under the invariant culture, so language zh and country TW
            // give zhTW, which matches zhtw and selects the traditional table.
            if (String.Equals(both, "kokr", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_kokr();
            if (String.Equals(both, "zhtw", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhtw();
            if (String.Equals(both, "zhcn", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhcn();

            if (String.Equals(language, "en", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_en();
            if (String.Equals(language, "de", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_de();
            if (String.Equals(language, "es", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_es();
            if (String.Equals(language, "nl", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_nl();
            if (String.Equals(language, "pl", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_pl();
            if (String.Equals(language, "fr", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_fr();
            if (String.Equals(language, "it", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_it();
            if (String.Equals(language, "pt", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_pt();
            if (String.Equals(language, "ja", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_ja();
            // ko and zh with any other country land here, e.g. zh with SG gives zhSG, which misses
            // the pair checks above and then matches zh, selecting the zhcn table.
            if (String.Equals(language, "ko", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_kokr();
            if (String.Equals(language, "zh", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_zhcn();
            if (String.Equals(language, "tr", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_tr();
            if (String.Equals(language, "ru", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_ru();
            if (String.Equals(language, "sv", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_sv();
            if (String.Equals(language, "no", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_no();
            if (String.Equals(language, "nn", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_no();
            if (String.Equals(language, "nb", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_no();
            if (String.Equals(language, "da", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_da();
            if (String.Equals(language, "fi", StringComparison.InvariantCultureIgnoreCase)) return CreateTextArray_fi();

            // Reached only when no language matched; if both codes are null or empty the
            // concatenation is empty and placeholders are used, while a lone country such as US,
            // or an unlisted language such as hu with HU, gets English.
            if (String.IsNullOrEmpty(both)) return CreateTextArray_NULL();

            return CreateTextArray_en();
        }

        /// <summary>
        /// Slot order shared by every table and read by the properties below: 0
        /// continue-with-unsaved-changes prompt, 1 open title, 2 file, 3 modified-save prompt, 4
        /// all, 5 save title, 6 files; the CRLF and six spaces in slot 3 put the question on a
        /// second, indented line.
        /// </summary>
        private static String[] CreateTextArray_en()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Open project",
                                 "File",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "All",
                                 "Save project",
                                 "Files" };
        }

        /// <summary>
        /// Selected for the language de whatever the country, for example de with AT or CH.
        /// </summary>
        private static String[] CreateTextArray_de()
        {
            return new String[]{ "Wollen Sie mit den letzten ungesicherte Änderungen weiterarbeiten?",
                                 "Projekt öffnen",
                                 "Datei",
                                 "Projekt wurde verändert.\r\n      Zuvor speichern?",
                                 "Alle",
                                 "Projekt sichern",
                                 "Dateien" };
        }

        /// <summary>
        /// Selected by the language es alone, so every country with that language gets this one
        /// table.
        /// </summary>
        private static String[] CreateTextArray_es()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Abrir proyecto",
                                 "Archivo",
                                 "El proyecto ha sido modificado.\r\n      ¿Desea guardarlo?",
                                 "Todo",
                                 "Guardar proyecto",
                                 "Archivos" };
        }

        /// <summary>
        /// Like every table except kokr, zhtw and zhcn, this one is matched only by the language
        /// code.
        /// </summary>
        private static String[] CreateTextArray_nl()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Project openen",
                                 "Bestand",
                                 "Project werd gewijzigd.\r\n      Eerst opslaan?",
                                 "alle",
                                 "Project opslaan",
                                 "Files" };
        }

        private static String[] CreateTextArray_pl()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Otwórz projekt",
                                 "Plik",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Wszystkie",
                                 "Zapisz projekt",
                                 "Pliki" };
        }

        private static String[] CreateTextArray_fr()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Ouvrir projet",
                                 "Fichier",
                                 "Le projet a été modifié.\r\n      Voulez-vous enregistrer vos modifications ?",
                                 "Tout",
                                 "Enregistrer projet",
                                 "Fichiers" };
        }

        private static String[] CreateTextArray_it()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Apri progetto",
                                 "File",
                                 "Il progetto è stato modificato.\r\n      Salvare ?",
                                 "Tutti",
                                 "Salva progetto",
                                 "File" };
        }

        /// <summary>
        /// Chosen for pt with any country code.
        /// </summary>
        private static String[] CreateTextArray_pt()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Abrir projecto",
                                 "Ficheiro",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Todos",
                                 "Gravar projecto",
                                 "Ficheiros" };
        }

        private static String[] CreateTextArray_ja()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "プロジェクトを開く",
                                 "ファイル",
                                 "プロジェクトが修正されました。\r\n      変更を保存しますか ?",
                                 "すべて",
                                 "プロジェクトを保存",
                                 "ファイル" };
        }

        /// <summary>
        /// Reached for the pair ko plus KR and for ko with any other country.
        /// </summary>
        private static String[] CreateTextArray_kokr()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "프로젝트 열기",
                                 "파일",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "모두",
                                 "프로젝트 저장",
                                 "파일" };
        }

        /// <summary>
        /// Reached only by the exact pair zh plus TW, since zh alone leads to zhcn.
        /// </summary>
        private static String[] CreateTextArray_zhtw()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                  "開啟專案",
                                  "檔案",
                                  "專案已修改。\r\n      是否要儲存您所做的變更 ?",
                                  "全部",
                                  "儲存專案",
                                  "檔案" };
        }

        /// <summary>
        /// Serves zh plus CN and also zh with any country other than TW.
        /// </summary>
        private static String[] CreateTextArray_zhcn()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "打开项目",
                                 "文件",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "所有",
                                 "保存项目",
                                 "文件" };
        }

        private static String[] CreateTextArray_tr()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Proje aç",
                                 "Dosya",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Tüm",
                                 "Proje kaydet",
                                 "Dosyalar" };
        }

        private static String[] CreateTextArray_ru()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Открыть проект",
                                 "Файл",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Все",
                                 "Сохранить проект",
                                 "Файлы" };
        }

        private static String[] CreateTextArray_sv()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Öppna projekt",
                                 "Fil",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Alla",
                                 "Spara projekt",
                                 "Filer" };
        }

        /// <summary>
        /// Shared by the three language codes no, nn and nb.
        /// </summary>
        private static String[] CreateTextArray_no()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Åpne prosjekt",
                                 "Fil",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Alle",
                                 "Lagre prosjekt",
                                 "Filer" };
        }

        private static String[] CreateTextArray_da()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Åbn projekt",
                                 "Fil",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Alle",
                                 "Gem projekt",
                                 "Filer" };
        }

        /// <summary>
        /// Matched by fi, the last language check before the empty test and the English fallback.
        /// </summary>
        private static String[] CreateTextArray_fi()
        {
            return new String[]{ "Do you want to continue working with the last unsaved changes?",
                                 "Avaa projekti",
                                 "Tiedosto",
                                 "The project has been modified.\r\n      Do you want to save your changes?",
                                 "Kaikki",
                                 "Tallenna projekti",
                                 "Tiedostot" };
        }

        /// <summary>
        /// Fills the seven slots with ?0? through ?6?, so each shown text reveals its slot index;
        /// the count must equal the length of the other tables.
        /// </summary>
        private static String[] CreateTextArray_NULL()
        {
            String[] textArray = new String[7];

            for (Int32 index = 0; index < 7; index++)
            {
                textArray[index] = String.Format("?{0}?", index);
            }

            return textArray;
        }

        #region Localized Texts

        /// <summary>
        /// Builds the table on the first read and returns the cached array afterwards; every
        /// property below reads through here.
        /// </summary>
        private static String[] TextArray
        {
            get
            {
                if (mTextArray == null) mTextArray = CreateTextArray();
                return mTextArray;
            }
        }

        #endregion
        #region Resource methods

        /// <summary>
        /// Each getter indexes TextArray with a fixed slot, so the first call of any of them
        /// triggers the language choice; a table shorter than seven entries would make the later
        /// getters throw IndexOutOfRangeException.
        /// </summary>
        public static String Dialog_ContinueProject_E140430729614678A174C3C6C06DA65A
        {
            // Lets the debugger step over this one-line getter instead of into it.
            [DebuggerStepThrough]
            get { return TextArray[0]; }
        }

        public static String Title_OpenProject_01B86E3967E7405194185BAE018952BD
        {
            [DebuggerStepThrough]
            get { return TextArray[1]; }
        }

        public static String Standard_File_0C425A44CFE648869E04074431CCF19E
        {
            [DebuggerStepThrough]
            get { return TextArray[2]; }
        }

        /// <summary>
        /// Slot 3 holds a line break, so a caller showing it gets the text on two lines.
        /// </summary>
        public static String Dialog_ProjectModifiedWantSave_B36B575F2D1346EC98CFAD81BA7CD586
        {
            [DebuggerStepThrough]
            get { return TextArray[3]; }
        }

        public static String Standard_All_D8EA5B65003B44BD971652C20725D398
        {
            [DebuggerStepThrough]
            get { return TextArray[4]; }
        }

        public static String Title_SaveProject_8ADB5777069B444080D079BD6EC4931A
        {
            [DebuggerStepThrough]
            get { return TextArray[5]; }
        }

        /// <summary>
        /// Slot 6 is the last index; adding a text means adding slot 7 to every table and raising
        /// the placeholder count.
        /// </summary>
        public static String Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89
        {
            [DebuggerStepThrough]
            get { return TextArray[6]; }
        }

        #endregion
    }
}
